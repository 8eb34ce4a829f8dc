/*
 * Checks the TCT, TS and microbiology report PDFs. The constructor writes each type's own LIS rows
 * plus one report-centre row per report. Each test fetches a PDF over SOAP under title "1"
 * (centre) or "2" (customer) and reads its text with ReportPdfTests.Text. TCT and TS reports reach
 * their data through Sampleid, which holds LIS row id 620001 or 620002; the microbiology report
 * reaches its data through Ybbh T62001. Dispose deletes these exact keys rather than prefixes,
 * both before each test and after it.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using Bravilia.Report.Client;
using Xunit;
using static Bravilia.Report.Tests.ReportPdfTests;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The TCT, TS and microbiology report PDFs as the client fetches them, with the centre (title 1) and
    /// the customer (title 2) letterhead, on rows each test writes (codes starting with "2T6", "KT6" or "T6"):
    /// customer 2T6001 (示例第六医院) of the Nanjing branch, its TCT report of 周小芳 (sample 2T6001000001) and
    /// microbiology report of 郑小军 (2T6001000003), the TS report of 吴小宝 (KT6001000002) of customer KT6001
    /// of the Chengdu branch, and that of 孙小宁 (KZ0001000004) of customer KZ0001, which has no branch letterhead.
    /// </summary>
    public class TctTsMicrobeReportTests : IClassFixture<ServedApplication>, IClassFixture<ServedPdfService>, IDisposable
    {
        private const string Centre = "示例医学检验中心";
        private readonly ClientService client;

        /// <summary>
        /// The picture service fixture is taken so its server runs for the TCT picture; the app
        /// fixture supplies the client's address.
        /// </summary>
        public TctTsMicrobeReportTests(ServedApplication app, ServedPdfService pictures)
        {
            // As in the other report tests, running this class constructor keeps the test settings
            // once a SOAP proxy starts System.Web.
            RuntimeHelpers.RunClassConstructor(typeof(ClientWebServiceTests).TypeHandle);
            Dispose();
            client = new ClientService(app.Url + "ClientWebService.asmx");
            // Only 2T6001 gets a letterhead name; the TS customers are given none here.
            Lis("INSERT INTO xt_yymc_print (dh, mc) VALUES (@p0, @p1)", "2T6001", "示例第六医院");
            // @p6 is the number 620001, the finterid that the TCT report's Sampleid points at.
            Lis("INSERT INTO t_tctjbxxb (finterid, ybid, brxm, Bbmyd, Xbblxzd, Zddoctor, pzr) VALUES (@p6, @p0, @p1, @p2, @p3, @p4, @p5)",
                "2T6001000001", "周小芳", "满意", "未见上皮内病变或恶性病变", "T6doc", "T6pzr", 620001);
            // Two TS rows, ids 620001 and 620002 (@p7 + 1), share the titles, conclusion and
            // doctor. The KT6001 report's Sampleid names the first and the KZ0001 report's names
            // the second.
            Lis("INSERT INTO t_tsbg (id, id_report, ybid, brxm, title_1, title_2, jl, jyys) VALUES (@p7, @p1, @p2, @p3, @p0, @p4, @p5, @p6), (@p7 + 1, @p1, @p8, @p9, @p0, @p4, @p5, @p6)",
                Centre, "1", "KT6001000002", "吴小宝", "Example Medical Laboratory Center", "未见异常", "T6doc", 620001, "KZ0001000004", "孙小宁");
            // Each result is one carriage-return separated line, stored against TS row 620001
            // only, so the KZ0001 report has no results.
            Lis("INSERT INTO t_tsbg_jg (id, xh, a) VALUES (@p2, 1, @p0), (@p2, 2, @p1)",
                "1\r苯丙氨酸\rPhe\r45.2\r\r20-100", "2\r酪氨酸\rTyr\r60.1\r\r25-120", 620001);
            Lis("INSERT INTO xj_ybxx (ybbh, byh, brxm, khmc, jymdmc, jyys) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                "T62001", "2T6001000003", "郑小军", "示例第六医院", "尿培养+药敏", "T6doc");
            // This is the culture result of the microbiology sample; the next insert adds its drug
            // line under the same ybbh and xmbh.
            Lis("INSERT INTO xj_xmcdz (ybbh, xmdh, xmbh, lxxh, xmmc, jg, jg2, jglx) VALUES (@p0, @p1, 1, 1, @p2, @p3, @p4, @p5)",
                "T62001", "T6a", "大肠埃希菌", "10^5 CFU/ml", "MIC法", "ym");
            Lis("INSERT INTO xj_xmcdz_detail (ybbh, xmbh, xh, ywmc, mic, jg) VALUES (@p0, 1, 1, @p1, @p2, @p3)",
                "T62001", "氨苄西林", ">=32", "耐药");
            // The fourth row reuses parameters of the second: source @p11, instrument, date,
            // sample number "2", status, type TS and PageType. It differs only in customer,
            // barcode, patient and Sampleid 620002.
            Center("INSERT INTO T_ReportCenter (Source, Khdh, Ybid, Brxm, Yqdh, Cdrq, Ybbh, Ybzt, ReportType, Sampleid, PageType, web, IsReport) VALUES "
                + "(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, 1, 1),"
                + "(@p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21, 1, 1),"
                + "(@p22, @p23, @p24, @p25, @p26, @p27, @p28, @p29, @p30, @p31, @p32, 1, 1),"
                + "(@p11, @p33, @p34, @p35, @p15, @p16, @p17, @p18, @p19, @p36, @p21, 1, 1)",
                "南京", "2T6001", "2T6001000001", "周小芳", "T6yq", "2024-03-05", "1", "s", "TCT", "620001", "4",
                "成都", "KT6001", "KT6001000002", "吴小宝", "T6yq", "2024-03-05", "2", "s", "TS", "620001", "4",
                "南京", "2T6001", "2T6001000003", "郑小军", "T6yq", "2024-03-05", "T62001", "s", "微生物", "", "4",
                "KZ0001", "KZ0001000004", "孙小宁", "620002");
        }

        public void Dispose()
        {
            Lis("DELETE FROM xt_yymc_print WHERE dh = @p0", "2T6001");
            Lis("DELETE FROM t_tctjbxxb WHERE finterid = @p0", 620001);
            // Deletes both TS rows, 620001 and 620002.
            Lis("DELETE FROM t_tsbg WHERE id IN (@p0, @p0 + 1)", 620001);
            Lis("DELETE FROM t_tsbg_jg WHERE id = @p0", 620001);
            Lis("DELETE FROM xj_ybxx WHERE ybbh = @p0", "T62001");
            Lis("DELETE FROM xj_xmcdz WHERE ybbh = @p0", "T62001");
            Lis("DELETE FROM xj_xmcdz_detail WHERE ybbh = @p0", "T62001");
            // The report rows share no single prefix, so three conditions are needed to cover
            // them.
            Center("DELETE FROM T_ReportCenter WHERE Ybid LIKE @p0 OR Ybid LIKE @p1 OR Ybid = @p2", "2T6001%", "KT6001%", "KZ0001000004");
        }

        [Fact]
        public void TctReportHoldsThePatientTheDiagnosisAndTheSlidePictureUnderEitherLetterhead()
        {
            // The picture file is named after the TCT row's finterid plus "_1.png", in the picture
            // service's files folder.
            string picture = Path.Combine(Path.GetDirectoryName(typeof(ServedPdfService).Assembly.Location), "..", "..", "..", "..", "stubs", "PdfService", "Files", "620001_1.png");
            // The bytes written are the PNG encoded in the string; the finally block deletes the
            // file whatever the assertions do.
            File.WriteAllBytes(picture, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
            try
            {
                // Both letterheads render from the same rows. The checks require the patient and
                // diagnosis under the centre heading, and the customer name in place of the
                // centre's under title "2".
                string centre = Report("2T6001000001", "1"), customer = Report("2T6001000001", "2");

                Assert.Contains(Centre, centre);
                Assert.Contains("周小芳", centre);
                Assert.Contains("未见上皮内病变或恶性病变", centre);
                Assert.Contains("示例第六医院", customer);
                Assert.DoesNotContain(Centre, customer);
                Assert.Contains("周小芳", customer);
                // The image check is made on the raw title "1" bytes, because extracted text shows
                // no pictures.
                Assert.Contains("/Subtype/Image", Encoding.ASCII.GetString(client.GetPdfByIds(Id("2T6001000001"), "1")));
            }
            finally
            {
                File.Delete(picture);
            }
        }

        [Fact]
        public void TsReportHoldsThePatientAndTheResultsWithOrWithoutABranchLetterhead()
        {
            string text = Report("KT6001000002", "1");

            Assert.Contains(Centre, text);
            Assert.Contains("吴小宝", text);
            Assert.Contains("苯丙氨酸", text);
            Assert.Contains("45.2", text);
            Assert.Contains("60.1", text);
            Assert.Contains("未见异常", text);
            // The KZ0001 report uses the TS layout but has a customer without a letterhead and no
            // results, so only the patient name is expected.
            Assert.Contains("孙小宁", Report("KZ0001000004", "1"));
        }

        [Fact]
        public void MicrobiologyReportHoldsThePatientTheCultureAndItsDrugsUnderEitherLetterhead()
        {
            // Under title "2", the culture must still appear while the centre name must not.
            string centre = Report("2T6001000003", "1"), customer = Report("2T6001000003", "2");

            Assert.Contains(Centre, centre);
            Assert.Contains("郑小军", centre);
            Assert.Contains("大肠埃希菌", centre);
            Assert.Contains("氨苄西林", centre);
            Assert.Contains("示例第六医院", customer);
            Assert.DoesNotContain(Centre, customer);
            Assert.Contains("大肠埃希菌", customer);
        }

        /// <summary>
        /// Fetches the barcode's report under the given title and returns the text of all its
        /// pages.
        /// </summary>
        private string Report(string ybid, string title)
        {
            return Text(client.GetPdfByIds(Id(ybid), title));
        }

        /// <summary>
        /// Each barcode here has exactly one report row, so looking it up by Ybid alone gives a
        /// single id.
        /// </summary>
        private static string Id(string ybid)
        {
            return Center("SELECT Id FROM T_ReportCenter WHERE Ybid = @p0", ybid);
        }
    }
}
