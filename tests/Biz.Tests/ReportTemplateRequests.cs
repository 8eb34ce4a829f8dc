/*
 * Report-template calls for the tests, each starting a fresh HttpContext in the ASP.NET domain
 * before reaching the business layer, with typed results converted for use outside it.
 */
using System.Data;
using Bravilia.Report.Biz;
using Bravilia.Report.Model;

namespace Bravilia.Report.Tests
{
    public partial class Requests
    {
        /// <summary>The templates as an untyped copy (the typed set does not cross application domains).</summary>
        public DataSet GetReportTemplates()
        {
            NewContext();
            DataSet copy = new DataSet();
            // Merge copies the typed set's tables and rows into a plain DataSet.
            copy.Merge(ReportTemplateBiz.GetReportTemplate());
            return copy;
        }

        /// <summary>Adds (id 0) or updates a template: name, parameter, page type, path, owner, type, bglx.</summary>
        public bool SaveReportTemplate(int id, params string[] f)
        {
            NewContext();
            // A new ReportTemplate set supplies the T_ReportTemplate schema, so NewRow returns its
            // typed row.
            DataTable table = new ReportTemplate().Tables["T_ReportTemplate"];
            ReportTemplate.T_ReportTemplateRow row = (ReportTemplate.T_ReportTemplateRow)table.NewRow();
            // The values follow column order, the id and then f[0] to f[6], so fewer than seven
            // strings throws.
            row.ItemArray = new object[] { id, f[0], f[1], f[2], f[3], f[4], f[5], f[6] };
            // An id of 0 adds a new template, and any other id updates that one.
            return id == 0 ? ReportTemplateBiz.AddReportTemplate(row) : ReportTemplateBiz.UpdateReportTemplate(row);
        }

        public bool DeleteReportTemplate(int id)
        {
            NewContext();
            return ReportTemplateBiz.DelteReportTemplate(id);
        }

        public DataTable GetReportType()
        {
            NewContext();
            return ReportTemplateBiz.GetReportType();
        }

        public DataTable GetReportTemplate()
        {
            NewContext();
            return new ReportWebBiz().GetReportTemplate();
        }
    }
}
