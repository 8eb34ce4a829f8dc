// Stand-in for the remote services the report code calls by name through WebServiceHelper: the
// branches' PDF web services (PDFWS, the *PDFWebService settings) and the pathology/TCT picture
// service (GetBLTCTPic, GetBLTCTPicByKeyId). It answers from the files of its Files folder, which
// the IIS stand-in also serves as the folder of pre-made PDFs: a report is Files/<barcode>.pdf, the
// pictures of a key Files/<key>_<n>.<ext> (n from 1); with no file the answer is empty.
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Web.Services;
using System.Xml.Serialization;

namespace PdfServiceStandIn
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class PdfService : WebService
    {
        [WebMethod] public byte[] GetPicFromComputer(string barCode, string yytm, string reportType) { return Pdf(barCode); }
        [WebMethod] public byte[] GetBLTCTReport(int simpleid, string barCode, string reportType) { return Pdf(barCode); }
        [WebMethod] public byte[] GetBLTCTReportforEnglish(int simpleid, string barCode, string reportType, int printEnglish) { return Pdf(barCode); }
        [WebMethod] public byte[] GetTitleBLTCTReport(int simpleid, string barCode, string reportType, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetTitleBLTCTReportForBglx(int simpleid, string barCode, string reportType, string title, string bglx) { return Pdf(barCode); }
        [WebMethod] public byte[] GetTitleBLTCTReportForNanJing(int simpleid, string barCode, string reportType, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetTitleBLTCTReportForZhengZhou(int simpleid, string barCode, string reportType, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetZYWReportByWebService(int simpleid, string barCode, string reportType, string title, string other) { return Pdf(barCode); }
        [WebMethod] public byte[] GetTSReport(string year, string barCode, int sampleid, string yearMonth, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetTSENReport(string year, string barCode, int sampleid, string yearMonth, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetCroTSReport(string year, string barCode, int sampleid, string yearMonth, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetWswReport(string year, string barCode, string bh, string yearMonth, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetSWBNSReport(string ybid, string bglx, string title) { return Pdf(ybid); }
        [WebMethod] public byte[] GetPDFReport(string barCode, string bglx, string reportType) { return Pdf(barCode); }
        [WebMethod] public byte[] GetPDFReport2(string barCode, string bglx, string reportType, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetPDFReportCell(string barCode, string bglx, string reportType, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetPDFReport_WHTS(string barCode, string bglx, string reportType, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetTitlePDFReport(string barCode, string bglx, string reportType, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetPDFReportForArea(string barCode) { return Pdf(barCode); }
        [WebMethod] public byte[] GetTitlePDFReportForArea(string barCode, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetCGPDFReportForArea(string type, string barCode) { return Pdf(barCode); }
        [WebMethod] public byte[] GetTitleCGPDFReportForArea(string type, string barCode, string title) { return Pdf(barCode); }
        [WebMethod] public byte[] GetLxPDFReportForArea(string bglx, string barCode) { return Pdf(barCode); }
        [WebMethod] public byte[] GetTitleLxPDFReportForArea(string bglx, string barCode, string title) { return Pdf(barCode); }
        [WebMethod] public bool GetBLLxPDFReportForArea(string bglx, string barCode) { return Pdf(barCode) != null; }
        [WebMethod] public string GetBLTCTPic(string ybid, string bzid, string type, int index) { return Pic(ybid, index); }
        [WebMethod] public string GetBLTCTPicByKeyId(string keyId, string type, int index) { return Pic(keyId, index); }

        private static string Folder { get { return Path.Combine(HostingEnvironment.ApplicationPhysicalPath, "Files"); } }

        private static byte[] Pdf(string barCode)
        {
            string path = Path.Combine(Folder, barCode + ".pdf");
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>
        /// The picture index (from 1) of the key's pictures with their count, as the PicEntity XML
        /// the report code reads; a count of 0 and no picture when the key has none.
        /// </summary>
        private static string Pic(string key, int index)
        {
            string[] files = Directory.GetFiles(Folder, key + "_*").OrderBy(f => f).ToArray();
            PicEntity pic = new PicEntity { TotalCount = files.Length, CurrentRecord = index, BarCode = key };
            if (index >= 1 && index <= files.Length)
                pic.Pic = File.ReadAllBytes(files[index - 1]);
            StringWriter xml = new StringWriter();
            new XmlSerializer(typeof(PicEntity)).Serialize(xml, pic);
            return xml.ToString();
        }
    }

    public class PicEntity
    {
        public int TotalCount;
        public int CurrentRecord;
        public byte[] Pic;
        public string BarCode;
    }
}
