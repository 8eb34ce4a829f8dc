/*
 * Implements ITctReport by returning, unchanged, the dataset that ReportDA loads for the given id.
 */
using System.Web;
using Bravilia.Report.DAL;
using System.Data;
using DevExpress.XtraPrinting;
namespace Bravilia.Report.Biz
{
    public class SecondTctReport : ITctReport
    {

        public DataSet TctReport(string finterid)
        {
            Bravilia.Report.DAL.ReportDA rddal = new ReportDA();
            return rddal.GetTCTSecondTctReportByID(finterid);
        }
    }
}
