using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// GJJC report data (proc_GJJCPrint): sample and items.
    /// </summary>
    public class GJJC : DataSet
    {
        public GJJC()
        {
            DataSetName = "GJJC";
            Tables.Add("lis_ybxx");
            Tables.Add("lis_xmcdz");
        }
    }
}
