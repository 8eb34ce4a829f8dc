// Stand-in for DevExpress XtraReports: the report controls (label, table, picture, bar code, check box, line).
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Barcode;

namespace DevExpress.XtraReports.UI
{
    /// <summary>Prints its Text in its box; a wrapping label grows downwards to fit the text.</summary>
    public class XRLabel : XRControl
    {
        public XRLabel()
        {
            WordWrap = true;
        }

        public bool WordWrap { get; set; }
    }

    /// <summary>Rows stacked from the table's top; its width is that of its cells.</summary>
    public class XRTable : XRControl
    {
    }

    /// <summary>Cells side by side; a hidden cell takes no room.</summary>
    public class XRTableRow : XRControl
    {
    }

    public class XRTableCell : XRLabel
    {
    }

    /// <summary>Prints Image, or else the picture at ImageUrl (a file path or an http(s) address).</summary>
    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }

        public string ImageUrl { get; set; }

        public ImageSizeMode Sizing { get; set; }
    }

    /// <summary>Prints its Text as a bar code of its symbology.</summary>
    public class XRBarCode : XRControl
    {
        internal Symbology Symbology = Symbology.QRCode;
    }

    /// <summary>A box, ticked when Checked, followed by its Text.</summary>
    public class XRCheckBox : XRControl
    {
        public bool Checked { get; set; }
    }

    /// <summary>A line through the middle of its box: across when wider than high, else down.</summary>
    internal class XRLine : XRControl
    {
    }
}
