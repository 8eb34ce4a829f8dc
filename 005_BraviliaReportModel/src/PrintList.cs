using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// Print list of one hospital: the report rows (T_ReportCenter, filled by the DAL) and the
    /// customer header row (KhInfo, added by the client before printing).
    /// </summary>
    public class PrintList : DataSet
    {
        public PrintList()
        {
            DataSetName = "PrintList";
            Tables.Add("T_ReportCenter");
            DataTable khInfo = Tables.Add("KhInfo");
            khInfo.Columns.Add("Khdh");
            khInfo.Columns.Add("yymc");
            khInfo.Columns.Add("Sjks");
        }

        public DataTable T_ReportCenter
        {
            get { return Tables["T_ReportCenter"]; }
        }
    }
}
