/*
 * Two plain data classes with settable string properties and no logic; every property starts as
 * null.
 */
namespace Bravilia.Report.Model.ViewModel.Analyze
{
    public class ChildModelParameter
    {
        public string id { get; set; }
        public string name { get; set; }
    }
    /// <summary>
    /// Shares only id with ChildModelParameter, and neither class derives from the other.
    /// </summary>
    public class ChildModel
    {
        public string id { get; set; }

        public string Departmentname { get; set; }

        public string dh { get; set; }

        public string mc { get; set; }
    }
}
