/*
 * Implements ITctReport by returning the data set that ReportDA.GetTCTFourReportByID gives for the
 * record id.
 */
using Bravilia.Report.DAL;

namespace Bravilia.Report.Biz
{
    /// <summary>
    /// TCT报告
    /// </summary>
    public class FourTctReport:ITctReport
    {
       
        public System.Data.DataSet TctReport(string finterid)
        {
            ReportDA rDA=new ReportDA();
            return rDA.GetTCTFourReportByID(finterid);
            
        }
    }
}
