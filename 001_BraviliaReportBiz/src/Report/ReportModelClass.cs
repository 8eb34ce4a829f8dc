/*
 * Declares ReportModelClass with no members, so it keeps no state and does nothing.
 */
namespace Bravilia.Report.Biz.Report
{
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraPrinting;
    using DevExpress.Data;

    using Bravilia.Report.Configuration;

    public class ReportModelClass
    {
    }
}
