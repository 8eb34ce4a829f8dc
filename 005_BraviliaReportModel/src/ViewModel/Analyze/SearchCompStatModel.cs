/*
 * Holds a set of search values and a message as plain settable strings, with no logic beyond
 * default values.
 */
namespace Bravilia.Report.Model.ViewModel.Analyze
{
    public class SearchCompStatModel
    {
        /// <summary>
        /// Only varLProjects, varProjects, varPlUnion and Message start as empty strings; every
        /// other property stays null until a caller assigns it.
        /// </summary>
        public SearchCompStatModel()
        {
            varLProjects = "";
            varProjects = "";
            varPlUnion = "";
            Message = "";
        }

        public string BeginCdrq { get; set; }


        public string EndCdrq { get; set; }


        public string BeginCyrq { get; set; }


        public string EndCyrq { get; set; }


        public string varLargeAreas { get; set; }


        public string varSmallAreas { get; set; }


        public string varCitys { get; set; }


        public string varBusiusers { get; set; }


        public string varHospitals { get; set; }


        public string Values { get; set; }


        public string varLProjects { get; set; }


        public string varProjects { get; set; }


        public string varPlUnion { get; set; }


        public string Message { get; set; }


        /// <summary>
        /// UserId and DbChildId get no default, so code reading them must allow for null.
        /// </summary>
        public string UserId { get; set; }

        public string DbChildId { get; set; }
    }
}
