using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// Microbiology report data (proc_XJDetailQuery*): sample, results and result details.
    /// </summary>
    public class XJDataSet : DataSet
    {
        public XJDataSet()
        {
            DataSetName = "XJDataSet";
            Tables.Add("xj_ybxx");
            Tables.Add("xj_xmcdz");
            Tables.Add("xj_xmcdz_detail");
        }
    }
}
