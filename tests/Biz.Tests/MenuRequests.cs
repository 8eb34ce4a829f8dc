using System.Data;
using Bravilia.Report.Biz;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Menu calls: the report site's menus and their buttons.
    /// </summary>
    public partial class Requests
    {
        public DataTable GetReportMenus(string direction)
        {
            NewContext();
            return new ReportWebBiz().GetReportMenus(direction);
        }

        public DataTable GetReportButtons(string menuid)
        {
            NewContext();
            return new ReportWebBiz().GetReportButtons(menuid);
        }
    }
}
