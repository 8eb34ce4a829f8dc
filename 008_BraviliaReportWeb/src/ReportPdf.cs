using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Hosting;
using Bravilia.Report.Biz.Report;
using Bravilia.Report.Configuration;
using Bravilia.WebService;
using ICSharpCode.SharpZipLib.Zip;
using Config = Bravilia.Report.Biz.Report.ReportConfig;

namespace Bravilia.Report.Web
{
    /// <summary>
    /// The report PDFs of the web methods: each report routed by its type to its generator, several
    /// sheets joined into one file; a report type with no generator here gives a message instead.
    /// </summary>
    internal static class ReportPdf
    {
        /// <summary>
        /// The appSettings key naming the folder (URL) of the pre-made PDFs of each report type;
        /// other types: allpdf.
        /// </summary>
        private static readonly Dictionary<string, string> Folders = new Dictionary<string, string>
        {
            { "分子病理", "MoceuleDirectory" }, { "流式", "FlowCellPdfPath" }, { "P区", "PGDirectory" },
            { "骨髓", "GSDirectory" }, { "细胞遗传", "CellDirectory" }, { "生殖遗传", "CqscDirectory" }
        };

        /// <summary>
        /// One PDF of the reports (rows of proc_GetReportInfoByIds): a sheet per report, or with
        /// bySample a sheet per barcode holding its reports; title 1 is the centre letterhead, 2 the
        /// customer's; merage the print mode. Null, with the message, when there is no report or a
        /// report has no PDF here.
        /// </summary>
        public static byte[] Of(DataTable reports, bool bySample, string title, string merage, HttpContext context, out string message)
        {
            message = reports.Rows.Count == 0 ? "没有获取到报告单" : null;
            if (message != null)
                return null;
            // The generators read title and merage from the request.
            NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            query["title"] = title;
            query["merage"] = merage;
            HttpContext request = new HttpContext(new SimpleWorkerRequest(context.Request.AppRelativeCurrentExecutionFilePath.Substring(2), query.ToString(), TextWriter.Null)) { User = context.User };
            List<string> files = new List<string>();
            foreach (IGrouping<object, DataRow> sheet in reports.Rows.Cast<DataRow>().GroupBy(r => bySample ? r["Ybid"] : r["Id"]))
            {
                string file = Sheet(sheet.ToList(), title, request, out message);
                if (string.IsNullOrEmpty(file))
                    return null;
                files.Add(file);
            }
            string path = files[0];
            if (files.Count > 1)
            {
                path = Path.Combine(Path.GetDirectoryName(path), Guid.NewGuid().ToString("N") + ".pdf");
                PDFCeator merge = new PDFCeator(path);
                foreach (string file in files)
                    merge.MergeFile(file);
            }
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// The PDF file of one sheet, by the generator of its first report's type; null with the
        /// message when there is none.
        /// </summary>
        private static string Sheet(List<DataRow> rows, string title, HttpContext context, out string message)
        {
            DataRow r = rows[0];
            string type = r["ReportType"].ToString(), source = r["Source"].ToString(), ybid = r["Ybid"].ToString(), sampleid = r["Sampleid"].ToString();
            string yqdhs = Keys(rows, x => x["Yqdh"]), cdrqs = Keys(rows, x => Convert.ToDateTime(x["Cdrq"]).ToString("yyyy-MM-dd HH:mm:ss")), ybbhs = Keys(rows, x => x["Ybbh"]);
            string pagetype = r["PageType"].ToString(), bglx = r["Bglx"].ToString(), ybzt = r["Ybzt"].ToString();
            // The sources listed in UseReportConfig take the letterheads and layouts of the database.
            bool config = Listed("UseReportConfig", source);
            message = null;
            if (r["PDFFileType"].ToString() == "1" || Folders.ContainsKey(type) && type != "分子病理")
                return PreMade(r, title, context, out message);
            if (ybzt == "y" || ybzt == "t" || type == "分子病理")
                return type == "常规报告" ? new YCReport().GetYCClinicalReport(Keys(rows, x => x["Ybzt"]), yqdhs, cdrqs, ybbhs, pagetype, bglx, context)
                    : type == "分子病理" ? new YCReport().GetYCFZBLReport(ybid, type, context, ybzt, source)
                    : new YCReport().GetYCBLReport(sampleid, r["ReportmodelType"].ToString(), pagetype, context, ybzt, source);
            switch (type)
            {
                case "常规报告":
                    if (r["ReportSummary"].ToString().Contains("新型冠状病毒核酸"))
                        return new ClinicalXGRNAReport().GetXGRNAPdfFileReport(yqdhs, cdrqs, ybbhs, pagetype, bglx, context, 0);
                    return config ? new Config.ClinicalReport().GetClinicalReport(yqdhs, cdrqs, ybbhs, pagetype, bglx, context)
                        : new ClinicalReport().GetClinicalReport(yqdhs, cdrqs, ybbhs, pagetype, bglx, context, "");
                case "病理":
                    return config ? new Config.BLReport().GetBLReport(sampleid, r["ReportmodelType"].ToString(), pagetype, context)
                        : new BLReport().GetBLReport(sampleid, r["ReportmodelType"].ToString(), pagetype, context);
                case "TCT":
                    return config ? new Config.TctReport().GetTctReport(sampleid, context) : new TctReport().GetTctReport(sampleid, context);
                case "TS":
                    return config ? new Config.TSReport().GetTsReport(sampleid, context) : new TSReport().GetTsReport(sampleid, context, ybid);
                case "微生物":
                    if (Listed("CroWswReport", source))
                        return new CroWswReport().GetXjReport(yqdhs, cdrqs, ybbhs, ybid, context);
                    return Listed("XjReport", source) ? new WswReport().GetXjReport(yqdhs, cdrqs, ybbhs, ybid, source, title, context)
                        : new WswReport().GetMicroReport(ybbhs, pagetype, context);
            }
            message = type + "暂不支持在线查看";
            return null;
        }

        /// <summary>
        /// A pre-made PDF: from the folder its type's setting names (PDFPathHelper's candidates), or
        /// where that setting is empty from the PDF web service of the barcode's branch; null with
        /// the message when neither has it.
        /// </summary>
        private static string PreMade(DataRow r, string title, HttpContext context, out string message)
        {
            string type = r["ReportType"].ToString(), ybid = r["Ybid"].ToString(), folder;
            folder = ConfigurationManager.AppSettings[Folders.TryGetValue(type, out folder) ? folder : "allpdf"];
            string path = null;
            if (!string.IsNullOrEmpty(folder))
            {
                string url = PDFPathHelper.GetPdfPath(folder, new WebConfigApplicationSettings().YCDirectory, ybid, r["Bglx"].ToString(), r["Bgrq"].ToString(),
                    r["Cdrq"].ToString(), Convert.ToInt32(r["Sampleid"] as string ?? "0"), r["Bh"].ToString(), type, title);
                if (url != "")
                    new WebClient().DownloadFile(url, path = PDFWS.GetGuidMapPath(context, ybid.Substring(0, 6)));
            }
            else
                path = PDFWS.GetTitleReportByWebService(ybid, context, PDFWebServiceFactory.ServiceUrl(ybid.Substring(0, 1), type), title);
            message = path == null ? "没有找到" + type + "的PDF报告" : null;
            return path;
        }

        /// <summary>
        /// Whether the comma-separated list of the appSettings key names the source.
        /// </summary>
        private static bool Listed(string key, string source)
        {
            return (ConfigurationManager.AppSettings[key] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Contains(source);
        }

        /// <summary>
        /// The PDF, or else the message text, zipped as the client unzips it.
        /// </summary>
        public static byte[] Zip(byte[] pdf, string message)
        {
            byte[] content = pdf ?? Encoding.Default.GetBytes(message);
            MemoryStream zip = new MemoryStream();
            using (ZipOutputStream stream = new ZipOutputStream(zip))
            {
                stream.PutNextEntry(new ZipEntry(pdf != null ? "report.pdf" : "message.txt"));
                stream.Write(content, 0, content.Length);
            }
            return zip.ToArray();
        }

        /// <summary>
        /// The '$'-joined report keys of the rows, as the report code takes them.
        /// </summary>
        private static string Keys(IEnumerable<DataRow> rows, Func<DataRow, object> key)
        {
            return string.Join("$", rows.Select(key));
        }
    }
}
