using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// Special-test (MS/MS) report data (proc_SpecialDetail).
    /// </summary>
    public class DSMS : DataSet
    {
        public DSMS()
        {
            DataSetName = "DSMS";
            Tables.Add("dtSpecialDetail");
            Tables.Add("dtSub");
            // dtTemp receives the sub-results that the report code splits out of dtSub.a.
            DataTable temp = Tables.Add("dtTemp");
            foreach (string column in new[] { "Number", "JCBZ", "En", "Result", "Loop", "CK" })
            {
                temp.Columns.Add(column);
            }
            temp.Columns.Add("id", typeof(int));
        }
    }
}
