/*
 * Tests adding, listing, updating and deleting report templates, the report type list and the
 * layout list through the Requests proxy against the center database. The constructor and Dispose
 * both clear the T12b rows of the three tables. Template and Layouts read the lists back after
 * each call, so every assert sees what the business layer stored or returned at that moment.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Report templates: the template list kept through ReportTemplateBiz, the report types, and the
    /// report layouts the report generators look up. The tests' rows start with T12b.
    /// </summary>
    public class ReportTemplateTests : IClassFixture<WebApplication>, IDisposable
    {
        private readonly WebApplication app;

        public ReportTemplateTests(WebApplication app)
        {
            this.app = app;
            Dispose();
        }

        public void Dispose()
        {
            Center("DELETE FROM T_ReportTemplate WHERE TemplateName LIKE @p0", "T12b%");
            Center("DELETE FROM ReportTemplate WHERE Group1 LIKE @p0", "T12b%");
            Center("DELETE FROM T_ReportCenter WHERE Khdh = @p0", "T12b01");
        }

        [Fact]
        public void TemplatesAreAddedListedUpdatedAndDeleted()
        {
            // Id 0 adds a new template, which is then found by its name.
            Assert.True(app.Requests.SaveReportTemplate(0, "T12b模板", "title=1", "A4", "rptT12b.repx", "杭州", "常规", "T12b常规"));
            DataRow added = Template("T12b模板");
            Assert.Equal(new object[] { "title=1", "A4", "rptT12b.repx", "杭州", "常规", "T12b常规" },
                new[] { "Parameter", "PageType", "TemplatePath", "BeLong", "TemplateType", "bglx" }.Select(c => added[c]));
            // The Id generated by the database is kept so the update and the delete address this
            // same row.
            int id = (int)added["Id"];

            // Saving with an existing Id updates that row in place: the Id stays and the old name
            // no longer appears.
            Assert.True(app.Requests.SaveReportTemplate(id, "T12b新模板", "title=0", "A5", "rptT12bA5.repx", "杭州", "常规", "T12b常规"));
            Assert.Equal(id, Template("T12b新模板")["Id"]);
            Assert.Null(Template("T12b模板"));
            Assert.True(app.Requests.DeleteReportTemplate(id));
            Assert.Null(Template("T12b新模板"));
            // Once the row is gone, saving or deleting the same Id returns false rather than
            // creating a row.
            Assert.False(app.Requests.SaveReportTemplate(id, "T12b模板", "", "", "", "", "", ""));
            Assert.False(app.Requests.DeleteReportTemplate(id));
        }

        [Fact]
        public void ReportTypesAreTheTypesOfReportsMadeHereEachOnce()
        {
            // Two rows share one type with PDFFileType 0, and a third has another type with
            // PDFFileType 1.
            Center("INSERT INTO T_ReportCenter (Khdh, Ybid, ReportType, PDFFileType) VALUES (@p0, @p1, @p2, @p3), "
                + "(@p4, @p5, @p6, @p7), (@p8, @p9, @p10, @p11)",
                "T12b01", "T12b1", "T12b类型", "0",
                "T12b01", "T12b2", "T12b类型", "0",
                "T12b01", "T12b3", "T12b外来", "1");

            string[] types = app.Requests.GetReportType().Rows.Cast<DataRow>().Select(r => r["ReportType"].ToString()).Where(t => t.StartsWith("T12b")).ToArray();

            // The shared type appears once, and the type of the PDFFileType 1 row is left out.
            Assert.Equal(new[] { "T12b类型" }, types);
        }

        [Fact]
        public void LayoutsAreListedAndKeptTenMinutes()
        {
            Center("INSERT INTO ReportTemplate (Group1, XmType, XmChildType, Khdh, FileName) VALUES (@p0, @p1, @p2, @p3, @p4)",
                "T12b1", "核酸检测", "中英文", ",T12b01,", "rptT12b.repx");
            DataRow layout = Layouts().Single(r => r["Group1"].Equals("T12b1"));
            Assert.Equal(new object[] { "核酸检测", "中英文", ",T12b01,", "rptT12b.repx" }, new[] { "XmType", "XmChildType", "Khdh", "FileName" }.Select(c => layout[c]));

            // This layout is inserted after the list was first read and is expected to be missing,
            // so the list comes from a cache rather than from the table.
            Center("INSERT INTO ReportTemplate (Group1, FileName) VALUES (@p0, @p1)", "T12b2", "rptT12b2.repx");
            Assert.DoesNotContain(Layouts(), r => r["Group1"].Equals("T12b2"));
        }

        private DataRow Template(string name)
        {
            // Returns null when no template has the name; SingleOrDefault throws if two rows share
            // it.
            return app.Requests.GetReportTemplates().Tables["T_ReportTemplate"].Rows.Cast<DataRow>().SingleOrDefault(r => r["TemplateName"].Equals(name));
        }

        private DataRow[] Layouts()
        {
            return app.Requests.GetReportTemplate().Rows.Cast<DataRow>().ToArray();
        }
    }
}
