/*
 * Declares MenuBiz with no members, so it holds no state or behavior.
 */
namespace Bravilia.Report.Biz
{
    using DevExpress.XtraReports.UI;

    using Bravilia.Report.Model;



    public class MenuBiz
    {
    }
}
