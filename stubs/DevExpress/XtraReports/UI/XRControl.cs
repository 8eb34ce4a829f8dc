// Stand-in for DevExpress XtraReports: the base of every report element (report, bands, controls) and its data bindings.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// An element of a report. Position and size are in hundredths of an inch, relative to the
    /// element that holds it (band, table, row). Style values left unset are taken from the parent.
    /// </summary>
    public class XRControl
    {
        internal readonly List<XRControl> Children = new List<XRControl>();
        internal XRControl Parent;
        internal string Name;
        internal float LeftF;
        internal float TopF;
        internal Color? OwnForeColor;
        internal BorderSide? OwnBorders;
        internal float? OwnBorderWidth;
        internal TextAlignment? OwnTextAlignment;
        private Font font;

        public XRControl()
        {
            Visible = true;
            Text = "";
            DataBindings = new XRBindingCollection();
        }

        public string Text { get; set; }

        public bool Visible { get; set; }

        public float WidthF { get; set; }

        public float HeightF { get; set; }

        public object Tag { get; set; }

        /// <summary>Exported as a link over the control's area.</summary>
        public string NavigateUrl { get; set; }

        public XRBindingCollection DataBindings { get; private set; }

        public event PrintEventHandler BeforePrint;

        public Font Font
        {
            get { return font ?? (Parent != null ? Parent.Font : XtraReport.DefaultFont); }
            set { font = value; }
        }

        internal Color ForeColor
        {
            get { return OwnForeColor ?? (Parent != null ? Parent.ForeColor : Color.Black); }
        }

        internal BorderSide Borders
        {
            get { return OwnBorders ?? (Parent != null ? Parent.Borders : BorderSide.None); }
        }

        /// <summary>Border and line width in points.</summary>
        internal float BorderWidth
        {
            get { return OwnBorderWidth ?? (Parent != null ? Parent.BorderWidth : 0.75f); }
        }

        internal TextAlignment TextAlignment
        {
            get { return OwnTextAlignment ?? (Parent != null ? Parent.TextAlignment : TextAlignment.TopLeft); }
        }

        /// <summary>
        /// The element named name among the children, or with recursive among all descendants
        /// (depth first); null when there is none.
        /// </summary>
        public XRControl FindControl(string name, bool recursive)
        {
            foreach (XRControl child in Children)
            {
                if (child.Name == name)
                    return child;
                if (recursive)
                {
                    XRControl found = child.FindControl(name, true);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        /// <summary>All descendants of type T, depth first.</summary>
        public IEnumerable<T> AllControls<T>() where T : XRControl
        {
            foreach (XRControl child in Children)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T inner in child.AllControls<T>())
                    yield return inner;
            }
        }

        internal void Add(XRControl child)
        {
            child.Parent = this;
            Children.Add(child);
        }

        /// <summary>Raises BeforePrint; false when a handler cancelled the printing.</summary>
        internal bool RaiseBeforePrint()
        {
            PrintEventArgs e = new PrintEventArgs();
            if (BeforePrint != null)
                BeforePrint(this, e);
            return !e.Cancel;
        }
    }

    /// <summary>
    /// Binds one property of a control (Text, ImageUrl, Image, Checked or NavigateUrl) to a data
    /// member: "column", "table.column" or "Parameters.name".
    /// </summary>
    public class XRBinding : IXRBinding
    {
        internal string PropertyName;
        internal string DataMember;

        /// <summary>A composite format with one argument, e.g. "{0:yyyy-MM-dd}".</summary>
        public string FormatString { get; set; }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
    }
}
