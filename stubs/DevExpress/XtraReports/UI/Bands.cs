// Stand-in for DevExpress XtraReports: report bands, grouping and the data-bound report base.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraReports.UI
{
    /// <summary>A horizontal strip of a report holding controls; HeightF is its height.</summary>
    public class Band : XRControl
    {
        /// <summary>The band starts a new page unless it would be the first on its page.</summary>
        internal bool PageBreakBefore;
    }

    /// <summary>Printed once before the rows.</summary>
    internal class ReportHeaderBand : Band
    {
    }

    /// <summary>Printed once after the rows.</summary>
    internal class ReportFooterBand : Band
    {
    }

    /// <summary>Printed at the top of every page (of the report only, not of a detail report).</summary>
    internal class PageHeaderBand : Band
    {
    }

    /// <summary>Printed at the bottom of every page (of the report only).</summary>
    internal class PageFooterBand : Band
    {
    }

    /// <summary>Printed once per data row.</summary>
    internal class DetailBand : Band
    {
    }

    /// <summary>
    /// Printed before the first row and again before each row whose GroupFields values differ from
    /// the row before. The rows are first sorted on the group fields. Several group headers nest in
    /// the order they stand in the layout, the first being the outermost.
    /// </summary>
    public class GroupHeaderBand : Band
    {
        public GroupHeaderBand()
        {
            GroupFields = new GroupFieldCollection();
        }

        public GroupFieldCollection GroupFields { get; private set; }
    }

    public enum XRColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public class GroupField
    {
        internal readonly string FieldName;
        internal readonly XRColumnSortOrder SortOrder;

        public GroupField(string fieldName) : this(fieldName, XRColumnSortOrder.Ascending)
        {
        }

        public GroupField(string fieldName, XRColumnSortOrder sortOrder)
        {
            FieldName = fieldName;
            SortOrder = sortOrder;
        }
    }

    public class GroupFieldCollection : Collection<GroupField>
    {
        public void AddRange(GroupField[] fields)
        {
            foreach (GroupField field in fields)
                Add(field);
        }
    }

    /// <summary>
    /// A report or detail report: its bands print over the rows of the DataMember table of the
    /// DataSource (a DataSet or DataTable); with no DataMember the first table is used.
    /// </summary>
    public class XtraReportBase : Band
    {
        internal string DataMember;

        public object DataSource { get; set; }

        internal IEnumerable<Band> Bands
        {
            get { return Children.OfType<Band>(); }
        }

        internal T BandOf<T>() where T : Band
        {
            return Bands.OfType<T>().FirstOrDefault();
        }
    }

    /// <summary>
    /// A report of its own inside a report, printed after the detail rows of its parent, over the
    /// rows of its own DataMember; without a DataSource it uses the one of the report.
    /// </summary>
    internal class DetailReportBand : XtraReportBase
    {
    }
}
