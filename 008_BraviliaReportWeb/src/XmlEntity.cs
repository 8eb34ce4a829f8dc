using System.Data;

namespace Bravilia.Report.Web
{
    /// <summary>
    /// 返回XML实体: one page of rows (Rows), the number of all rows (Records), the number of pages
    /// (Total) and the page shown (PageIndex).
    /// </summary>
    public class XmlEntity
    {
        public int Total { get; set; }

        public string PageIndex { get; set; }

        public int Records { get; set; }

        public DataTable Rows { get; set; }
    }
}
