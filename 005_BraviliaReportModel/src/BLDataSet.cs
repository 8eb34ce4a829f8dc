using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// Pathology report data (proc_CGblQueryDetail).
    /// </summary>
    public class BLDataSet : DataSet
    {
        public BLDataSet()
        {
            DataSetName = "BLDataSet";
            Tables.Add("t_bljbxxb");
        }
    }
}
