using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// Routine report data (proc_YBDetailPrintMerge_* and the like): the sample, its items and
    /// their extra tables, each filled by name; tables a procedure does not return stay empty.
    /// </summary>
    public class ClinicalRpt : DataSet
    {
        public ClinicalRpt()
        {
            DataSetName = "ClinicalRpt";
            Tables.Add("lis_ybxx");
            Tables.Add("xt_xmzh");
            Tables.Add("lis_xmcdz");
            Tables.Add("lis_xmcdz_INS");
            Tables.Add("lis_tbz");
            Tables.Add("lis_ycb");
            Tables.Add("lis_zxt");
        }
    }
}
