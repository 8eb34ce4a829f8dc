using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// Delayed routine report data: sample, items and the delay record.
    /// </summary>
    public class DSchangguiYC : DataSet
    {
        public DSchangguiYC()
        {
            DataSetName = "DSchangguiYC";
            Tables.Add("lis_ybxx");
            Tables.Add("lis_xmcdz");
            Tables.Add("lis_ycb");
        }
    }
}
