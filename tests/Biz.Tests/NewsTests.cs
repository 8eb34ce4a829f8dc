/*
 * Exercises news items and notices end to end on the LIS database. News items are saved, queried
 * by type and period, changed and deleted through CMInfo; notices are inserted and updated through
 * HospitalWebBiz and read back with their kind's name joined in. The constructor clears leftovers
 * through Dispose and then adds kinds T12n1 and T12n2 under news type T12n, which every test
 * relies on. Titles keeps only rows whose title starts with T12n, so other rows in the shared
 * tables do not disturb the assertions.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// News and notices on the MariaDB schema. The tests write their own items (titles T12n...) and
    /// kinds (T12n1, T12n2) and remove them.
    /// </summary>
    public class NewsTests : IClassFixture<WebApplication>, IDisposable
    {
        private readonly WebApplication app;

        public NewsTests(WebApplication app)
        {
            this.app = app;
            Dispose();
            // Both kinds share NewsType T12n, which is why GetAllTypeList is later expected to
            // count exactly two rows for it.
            Lis("INSERT INTO CM_InfoType (InfoType, InfoTypeName, NewsType) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                "T12n1", "T12n甲", "T12n",
                "T12n2", "T12n乙", "T12n");
        }

        public void Dispose()
        {
            // The T12n% pattern also catches the changed titles T12n改 written by the tests.
            Lis("DELETE FROM CM_PubNews WHERE Title LIKE @p0; DELETE FROM CM_InfoType WHERE InfoType LIKE @p1", "T12n%", "T12n%");
        }

        private static string[] Titles(DataTable table)
        {
            // A DBNull title turns into an empty string through ToString and is then filtered out,
            // so rows without a title do no harm.
            return table.Rows.Cast<DataRow>().Select(r => r["Title"].ToString()).Where(t => t.StartsWith("T12n")).ToArray();
        }

        [Fact]
        public void NewsItemIsSavedFoundChangedAndDeleted()
        {
            DataTable info = new DataTable();
            foreach (string column in new[] { "Title", "AuthorName", "AuthorDept", "PubDate", "ContentFile", "AttachFile", "ObjType", "NewsType", "OptionType", "NewsID", "InfoType", "IsDefault" })
                info.Columns.Add(column);
            // The values follow the column order above. NewsID is left empty so that this save
            // adds a new item.
            info.Rows.Add("T12n新闻", "A", "D", "2026-01-05 10:00:00", "C", "", "00", "T12n", "", "", "T12n1", "1");
            app.Requests.SaveInfo(info);
            // The new item's id is read back by its title, and MAX picks the highest id for that
            // title.
            int id = int.Parse(Lis("SELECT MAX(NewsID) FROM CM_PubNews WHERE Title = @p0", "T12n新闻"));

            // Login T12n01 with January 2026 and kind T12n1 must find the item dated 5 January,
            // and no other T12n title.
            Assert.Equal(new[] { "T12n新闻" }, Titles(app.Requests.GetPubNewsQueryByType("T12n01", "2026-01-01", "2026-01-31", "T12n", "T12n1")));
            Assert.Equal(new[] { "T12n新闻" }, Titles(app.Requests.GetALLPubNewsQuery()));
            Assert.Equal("T12n甲", app.Requests.GetInfoType("T12n").Rows[0]["InfoTypeName"]);
            // With NewsID set to the saved id, the second SaveInfo is expected to change that
            // item, as the GetInfo check below confirms.
            info.Rows[0]["NewsID"] = id;
            info.Rows[0]["Title"] = "T12n改";
            app.Requests.SaveInfo(info);
            Assert.Equal("T12n改", app.Requests.GetInfo(id).Rows[0]["Title"]);
            app.Requests.DeleteInfo(id);
            Assert.Empty(app.Requests.GetInfo(id).Rows);
        }

        [Fact]
        public void NoticeSavedIsListedWithItsKind()
        {
            app.Requests.InsertNotice("A", new DateTime(2026, 1, 5), "T12n通告", "C", "T12n1");
            DataRow notice = app.Requests.GetAllNoticeList().Rows.Cast<DataRow>().Single(r => r["Title"].ToString() == "T12n通告");
            Assert.Equal("T12n甲", notice["InfoTypeName"]);

            app.Requests.UpdateNotice(Convert.ToInt32(notice["NewsID"]), "A", new DateTime(2026, 1, 6), "T12n改", "C", "T12n2");
            // The notice is found again by its NewsID, since its title has just changed.
            notice = app.Requests.GetAllNoticeList().Rows.Cast<DataRow>().Single(r => r["NewsID"].Equals(notice["NewsID"]));
            Assert.Equal("T12n改", notice["Title"]);
            Assert.Equal("T12n乙", notice["InfoTypeName"]);
            // Exactly the two kinds written by the constructor carry NewsType T12n.
            Assert.Equal(2, app.Requests.GetAllTypeList().Rows.Cast<DataRow>().Count(r => r["NewsType"].ToString() == "T12n"));
        }

        [Fact]
        public void NewsIsListedOnceThenKeptForTheSameOperatorAndFilterOnly()
        {
            // Three items of kind T12n1: a default with ObjType 02, a default with ObjType 01 and
            // a non-default with ObjType 02.
            Lis("INSERT INTO CM_PubNews (Title, PubDate, NewsType, InfoType, ObjType, IsDefault) VALUES "
                + "(@p0, @p1, @p2, @p3, @p4, 1), (@p5, @p6, @p7, @p8, @p9, 1), "
                + "(@p10, @p11, @p12, @p13, @p14, 0)",
                "T12n客户默认", "2026-01-05", "T12n", "T12n1", "02",
                "T12n中心默认", "2026-01-05", "T12n", "T12n1", "01",
                "T12n客户", "2026-01-05", "T12n", "T12n1", "02");
            // Both lambdas use the same filter, so the only thing that varies between calls is the
            // login.
            Func<string, string[]> defaults = logid => Titles(app.Requests.GetDefaultPubNewsInfo(logid, "2026-01-01", "2026-01-31", "T12n", "T12n1"));
            Func<string, string[]> news = logid => Titles(app.Requests.GetReportDefaultNewsData(logid, "2026-01-01", "2026-01-31", "T12n", "T12n1"));

            // For login T12n01, defaults returns only the 02 default, and news returns both 02
            // items; the 01 item appears in neither.
            Assert.Equal(new[] { "T12n客户默认" }, defaults("T12n01"));
            Assert.Equal(new[] { "T12n客户", "T12n客户默认" }, news("T12n01"));
            // Once the rows are deleted, the same calls still return the same titles, so the
            // results are kept from the first call for that login and filter.
            Lis("DELETE FROM CM_PubNews WHERE Title LIKE @p0", "T12n%");

            Assert.Equal(new[] { "T12n客户默认" }, defaults("T12n01"));
            Assert.Equal(new[] { "T12n客户", "T12n客户默认" }, news("T12n01"));
            // A different login with the same filter gets nothing, because its first call comes
            // after the rows were deleted.
            Assert.Empty(defaults("t12n.zx"));
            Assert.Empty(news("t12n.zx"));
        }
    }
}
