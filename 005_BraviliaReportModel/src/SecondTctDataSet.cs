using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// TCT report data, second layout (proc_CGtctQueryDetail_Second).
    /// </summary>
    public class SecondTctDataSet : DataSet
    {
        public SecondTctDataSet()
        {
            DataSetName = "SecondTctDataSet";
            Tables.Add("Tct_View_Second");
        }
    }
}
