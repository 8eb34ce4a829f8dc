using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using Bravilia.Report.Biz.Report;
using ICSharpCode.SharpZipLib.Zip;

namespace Bravilia.Report.Web
{
    /// <summary>
    /// The report PDFs of the web methods: routine reports (常规报告) made by ClinicalReport, several
    /// sheets joined into one file; a report type with no generator here gives a message instead.
    /// </summary>
    internal static class ReportPdf
    {
        /// <summary>
        /// One PDF of the reports (rows of proc_GetReportInfoByIds): a sheet per report, or with
        /// bySample a sheet per barcode holding its reports; title 1 is the centre letterhead, 2 the
        /// customer's; merage the print mode. Null, with the message, when there is no report or a
        /// report has no generator here.
        /// </summary>
        public static byte[] Of(DataTable reports, bool bySample, string title, string merage, HttpContext context, out string message)
        {
            DataRow other = reports.Rows.Cast<DataRow>().FirstOrDefault(r => r["ReportType"].ToString() != "常规报告");
            message = reports.Rows.Count == 0 ? "没有获取到报告单" : other != null ? other["ReportType"] + "暂不支持在线查看" : null;
            if (message != null)
                return null;
            List<string> files = new List<string>();
            foreach (IGrouping<object, DataRow> sheet in reports.Rows.Cast<DataRow>().GroupBy(r => bySample ? r["Ybid"] : r["Id"]))
            {
                DataRow first = sheet.First();
                files.Add(new ClinicalReport().GetClinicalReport(Keys(sheet, r => r["Yqdh"]), Keys(sheet, r => Convert.ToDateTime(r["Cdrq"]).ToString("yyyy-MM-dd HH:mm:ss")),
                    Keys(sheet, r => r["Ybbh"]), first["PageType"].ToString(), first["Bglx"].ToString(), context, title, merage));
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
