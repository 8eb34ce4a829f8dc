/*
 * Checks on the LIS and centre databases that each print counter adds one print under its own kind
 * and report key. It also checks that GetNumberByDate counts a login's customers' samples by
 * report type within a period, and that a customer's print log pages newest first over whole days.
 * Dispose runs in the constructor as well as after each test and clears the T12b rows from all
 * four tables written.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// The print counters of the LIS reports, the number of samples of each kind in a period and a
    /// customer's print log. The tests' rows start with T12b.
    /// </summary>
    public class PrintCounterTests : IClassFixture<WebApplication>, IDisposable
    {
        private readonly WebApplication app;

        public PrintCounterTests(WebApplication app)
        {
            this.app = app;
            Dispose();
        }

        public void Dispose()
        {
            Lis("DELETE FROM ReportPrintCount WHERE ReportKey LIKE @p0", "T12b%");
            Lis("DELETE FROM WebPrintLog WHERE Khdh LIKE @p0", "T12b%");
            Lis("DELETE FROM xt_yymc_print WHERE dh LIKE @p0", "T12b%");
            Center("DELETE FROM T_ReportCenter WHERE Khdh LIKE @p0", "T12b%");
        }

        [Fact]
        public void EachCallCountsOnePrintOfItsReport()
        {
            // Each call with its arguments, then the counter and report it counts.
            string[][] calls =
            {
                new[] { "PrintCount", "T12bYq", "7", "2024-03-05", "yb", "T12bYq|2024-03-05|7" },
                new[] { "PrintCount", "T12b8", "XJDetail", "T12b8" },
                new[] { "PrintCount", "T12b9", "细胞", "blprint", "T12b9|细胞" },
                new[] { "Hpv23PrintCount", "T12bH$T12bH$", "2024-03-05$2024-03-06$", "1$2$", "HPV23", "T12bH|2024-03-06|2" },
                new[] { "GSPrintCount", "T12b10", "2", "GS", "T12b10|2" },
                new[] { "WHPrintCount", "T12b10", "3", "WH", "T12b10|3" },
                new[] { "BLPrintCount", "T12b10", "4", "BL", "T12b10|4" },
                new[] { "LAPrintCount", "T12b11", "LA", "T12b11" },
                new[] { "TCTPrintCount", "T12b11", "TCT", "T12b11" },
                new[] { "GPPrintCount", "T12b11", "BLGP", "T12b11" },
                new[] { "SpPrintCount", "T12b11", "sp", "T12b11" },
                new[] { "CqscPrintCount", "T12b11", "cqsc", "T12b11" },
            };
            // Each row holds the method name, then its arguments, then the expected Kind and
            // ReportKey, and Skip(1).Take(Length - 3) picks out the arguments. For example, the
            // GSPrintCount row has 5 entries, so it passes T12b10 and 2.
            foreach (string[] call in calls)
                app.Requests.PrintCount(call[0], call.Skip(1).Take(call.Length - 3).ToArray());
            // The first call is repeated, so its counter must read 2, the first value asserted
            // below.
            app.Requests.PrintCount("PrintCount", "T12bYq", "7", "2024-03-05");

            // As the table shows, most keys join the arguments with |. For kind yb the date comes
            // before the number: T12bYq, 7 and 2024-03-05 gives T12bYq|2024-03-05|7.
            Assert.Equal(new[] { "2", "1", "1", "1", "1", "1", "1", "1", "1", "1", "1", "1" },
                calls.Select(c => Lis("SELECT PrintCount FROM ReportPrintCount WHERE Kind = @p0 AND ReportKey = @p1", c[c.Length - 2], c[c.Length - 1])));
            // The $-separated HPV23 arguments give one print per pair, so there are two HPV23
            // keys. The table checks only the second, T12bH|2024-03-06|2.
            Assert.Equal("2", Lis("SELECT COUNT(*) FROM ReportPrintCount WHERE Kind = @p0 AND ReportKey LIKE @p1", "HPV23", "T12bH|%"));
        }

        [Fact]
        public void SamplesOfTheLoginsCustomersAreCountedByKindInThePeriod()
        {
            // Only customer T12b01 belongs to login T12blogin, so the sample of T12b02 must not be
            // counted.
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                "T12b01", "T12b医院", "T12blogin",
                "T12b02", "T12b other", "T12bother");
            // Sample T12b001 has two rows, one printed. T12b002 falls on the last day, T12b003 is
            // a TCT sample, and T12b004 is dated after the period.
            Center("INSERT INTO T_ReportCenter (Khdh, Ybid, ReportType, Cdrq, PrintCount) VALUES "
                + "(@p0, @p1, @p2, @p3, 1), (@p4, @p5, @p6, @p7, 0), "
                + "(@p8, @p9, @p10, @p11, 0), (@p12, @p13, @p14, @p15, 0), "
                + "(@p16, @p17, @p18, @p19, 1), (@p20, @p21, @p22, @p23, 1)",
                "T12b01", "T12b001", "常规临床", "2024-03-05 09:00",
                "T12b01", "T12b001", "常规临床", "2024-03-05",
                "T12b01", "T12b002", "常规临床", "2024-03-06",
                "T12b01", "T12b003", "TCT", "2024-03-05",
                "T12b01", "T12b004", "常规临床", "2024-03-07",
                "T12b02", "T12b005", "常规临床", "2024-03-05");

            // The period 5 to 6 March includes the row at midnight on the 6th.
            DataSet numbers = app.Requests.GetNumberByDate("T12blogin", "2024-03-05", "2024-03-06");

            // One table comes back per report type, 15 in all, each named by its type, and a type
            // with no samples is still present.
            Assert.Equal(15, numbers.Tables.Count);
            // Each table has one row holding two longs: the number of distinct samples and how
            // many of them were printed. For routine samples that is 2 (T12b001 once, plus
            // T12b002) and 1 (T12b001 printed).
            Assert.Equal(new object[] { 2L, 1L }, numbers.Tables["常规临床"].Rows[0].ItemArray);
            Assert.Equal(new object[] { 1L, 0L }, numbers.Tables["TCT"].Rows[0].ItemArray);
            Assert.Equal(new object[] { 0L, 0L }, numbers.Tables["微生物"].Rows[0].ItemArray);
        }

        [Fact]
        public void CustomersPrintLogIsPagedNewestFirstOverWholeDays()
        {
            // Four prints for T12b01 fall around the period, and one belongs to another customer.
            Lis("INSERT INTO WebPrintLog (PrintSN, Ybid, Khdh, PrintTime) VALUES (@p0, @p1, @p2, @p3), "
                + "(@p4, @p5, @p6, @p7), (@p8, @p9, @p10, @p11), "
                + "(@p12, @p13, @p14, @p15), (@p16, @p17, @p18, @p19)",
                "T12bP1", "T12b1", "T12b01", "2024-03-05 08:00",
                "T12bP2", "T12b2", "T12b01", "2024-03-05 23:30",
                "T12bP3", "T12b3", "T12b01", "2024-03-06 23:59:59",
                "T12bP4", "T12b4", "T12b01", "2024-03-04 23:59",
                "T12bP5", "T12b5", "T12b02", "2024-03-05 12:00");
            // The times of day are dropped, so the period covers the whole of 5 and 6 March. That
            // means 08:00 on the 5th and 23:59:59 on the 6th count, while 23:59 on the 4th does
            // not.
            DateTime from = new DateTime(2024, 3, 5, 15, 0, 0), to = new DateTime(2024, 3, 6, 1, 0, 0);

            DataSet first = app.Requests.GetPrintLogByHId("T12b01", from, to, "2", "1");
            DataSet second = app.Requests.GetPrintLogByHId("T12b01", from, to, "2", "2");

            // With page size 2, page 1 holds the two newest prints, T12b3 then T12b2, and page 2
            // holds the remaining T12b1.
            Assert.Equal(new[] { "T12b3", "T12b2" }, first.Tables["ds"].Rows.Cast<DataRow>().Select(r => r["Ybid"]));
            Assert.Equal(new[] { "T12b1" }, second.Tables["ds"].Rows.Cast<DataRow>().Select(r => r["Ybid"]));
            // allcount is the total across all pages, 3, and not the row count of one page; it
            // comes back as a long.
            Assert.Equal(3L, first.Tables["countDs"].Rows[0]["allcount"]);
        }
    }
}
