using System.Web.Services;

namespace Bravilia.Report.Web
{
    /// <summary>
    /// 报告单导出服务 of the client's PDF export; its report method comes with the report PDFs.
    /// </summary>
    [WebService(Namespace = "http://www.labreports.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AliPayWebService : System.Web.Services.WebService
    {
    }
}
