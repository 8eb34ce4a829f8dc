using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Bravilia.Report.Biz;
using Bravilia.Report.Biz.Report;
using DevExpress.XtraReports.UI;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The business layer as the server runs it: in an ASP.NET application domain whose folder
    /// holds this test's settings as web.config and its assemblies in bin. (Once System.Web has
    /// started in a domain, that domain reads its settings from web.config.)
    /// </summary>
    public sealed class WebApplication : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "BizTests" + Guid.NewGuid().ToString("N"));
        public Requests Requests { get; }

        public WebApplication()
        {
            string bin = Directory.CreateDirectory(Path.Combine(Folder, "bin")).FullName;
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(Folder, "web.config"));
            Requests = (Requests)ApplicationHost.CreateApplicationHost(typeof(Requests), "/", Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Runs business-layer calls inside the application domain, each in a request of its own.
    /// </summary>
    public partial class Requests : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public string ExportReport(string layoutPath, DataSet data, string fileName, string khdh)
        {
            XtraReport report = ReportClass.LoadReportFile(layoutPath);
            report.DataSource = data;
            return CommonHelper.GetPDFFilePath(report, fileName, NewContext(), khdh);
        }

        public string GetBLTCTReportByWebService(int simpleid, string barCode, string reportType)
        {
            return PDFWS.GetBLTCTReportByWebService(simpleid, barCode, NewContext(), reportType);
        }

        public string PdfServiceUrl(string code)
        {
            return Bravilia.WebService.PDFWebServiceFactory.ServiceUrl(code);
        }

        public string GetReportParmValue(string reportKey, bool isApplyCache, string group1)
        {
            NewContext();
            return new ReportWebBiz().GetReportParmValue(reportKey, isApplyCache, group1);
        }

        internal static HttpContext NewContext()
        {
            return HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));
        }
    }
}
