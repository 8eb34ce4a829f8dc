using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// TCT report data of the ka variant (proc_CGtctQueryDetailka).
    /// </summary>
    public class DSGJTL : DataSet
    {
        public DSGJTL()
        {
            DataSetName = "DSGJTL";
            Tables.Add("dtGJTL");
        }
    }
}
