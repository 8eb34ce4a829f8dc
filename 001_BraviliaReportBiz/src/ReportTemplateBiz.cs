/*
 * Static pass-through to ReportTemplateDAL for report templates and report types: list, add,
 * update and delete by id. Each call builds a new ReportTemplateDAL and returns its result
 * directly, so nothing is kept between calls. The bool results come straight from the data layer.
 */
namespace Bravilia.Report.Biz
{
    using System.Data;

    using DevExpress.XtraReports.UI;

    using Bravilia.Report.Model;
    using Bravilia.Report.Model.Common;
    using Bravilia.Report.DAL;
    using Bravilia.Utilities;

    public class ReportTemplateBiz
    {
        public static DataSet GetReportTemplate()
        {
            return new ReportTemplateDAL().GetReportTemplate();
        }
        public static bool AddReportTemplate(ReportTemplate.T_ReportTemplateRow row)
        {
            return new ReportTemplateDAL().AddReportTemplate(row);
        }
        public static bool UpdateReportTemplate(ReportTemplate.T_ReportTemplateRow row)
        {
            return new ReportTemplateDAL().UpdateReportTemplate(row);
        }
        public static bool DelteReportTemplate(int id)
        {
            return new ReportTemplateDAL().DelteReportTemplate(id);
        }
        public static DataTable GetReportType()
        {
            return new ReportTemplateDAL().GetReportType();
        }
    }
}
