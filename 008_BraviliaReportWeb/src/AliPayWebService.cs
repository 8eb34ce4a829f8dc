using System.Data;
using System.Web.Services;
using Bravilia.Report.DAL;

namespace Bravilia.Report.Web
{
    /// <summary>
    /// 报告单导出服务 of the client's PDF export.
    /// </summary>
    [WebService(Namespace = "http://www.labreports.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AliPayWebService : System.Web.Services.WebService
    {
        /// <summary>
        /// 导出: the PDF of the report keyed "id_ybid_title" (title 1 centre, 2 customer letterhead);
        /// null when id and barcode name no finished report that has a generator here.
        /// </summary>
        [WebMethod]
        public byte[] GetPdfByteReport(string key)
        {
            string[] parts = key.Split('_');
            DataTable reports = new DA_ReportCenter().GetReportListById(parts[0]).Tables[0];
            if (reports.Rows.Count == 0 || reports.Rows[0]["Ybid"].ToString() != parts[1])
                return null;
            string message;
            return ReportPdf.Of(reports, false, parts[2], "2", Context, out message);
        }
    }
}
