using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// TCT report data (proc_CGtctQueryDetail_Default).
    /// </summary>
    public class TCTDataSet : DataSet
    {
        public TCTDataSet()
        {
            DataSetName = "TCTDataSet";
            Tables.Add("Tct_View_Default");
        }
    }
}
