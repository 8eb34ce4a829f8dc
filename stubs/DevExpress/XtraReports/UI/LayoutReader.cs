// Stand-in for DevExpress XtraReports: reads the stand-in's own XML layout file (not DevExpress's .repx format).
//
// Layout file format. Lengths are in hundredths of an inch; font sizes and line widths in points.
//
//   <XtraReport DataMember="table" PageWidth="827" PageHeight="1169" Margins="50,50,50,50" Font="宋体,9">
//     <Parameter Name="title" Value="..."/>                   bound as "Parameters.title"
//     <Watermark Image="base64 PNG/JPEG"/>                     printed behind every page
//     <ReportHeaderBand HeightF="100"> controls </ReportHeaderBand>
//     <PageHeaderBand .../> <GroupHeaderBand GroupFields="ybid;zhmc:Descending" .../>
//     <DetailBand .../> <DetailReportBand DataMember="table2"> bands </DetailReportBand>
//     <ReportFooterBand .../> <PageFooterBand .../>
//   </XtraReport>
//
// The root's attributes are all optional (Margins is left,right,top,bottom; Font is
// "name,size[,Bold][,Italic]"; the defaults are A4, half-inch margins and 宋体 9pt; without
// DataMember the first table of the data source is used).
// Bands take Name, HeightF, Visible and PageBreakBefore="true"; a DetailReportBand also takes
// DataMember and holds bands (no page bands); GroupFields are "field[:Ascending|Descending|None]"
// separated by ';' (the default order is Ascending).
// Controls (in a band): XRLabel, XRTable, XRPictureBox, XRBarCode, XRCheckBox, XRLine, with Name,
// LeftF, TopF, WidthF, HeightF, Text, Visible, Font, ForeColor ("#RRGGBB" or a colour name),
// Borders ("None", "All" or sides such as "Left,Bottom"), BorderWidth (points, also a line's width),
// TextAlignment (TopLeft ... BottomRight), NavigateUrl; XRLabel and XRTableCell also WordWrap;
// XRPictureBox also Image (base64), ImageUrl (file path or http(s) address) and Sizing (Normal,
// StretchImage, ZoomImage); XRBarCode also Symbology (QRCode, Code128); XRCheckBox also Checked.
// An XRTable holds XRTableRow elements (HeightF, style attributes), a row XRTableCell elements
// (WidthF, label attributes). Font, ForeColor, Borders, BorderWidth and TextAlignment not given are
// taken from the parent (cell from row, row from table, control from band, band from report).
// Any control may hold <XRBinding PropertyName="Text" DataMember="table.column"
// FormatString="{0:yyyy-MM-dd}"/> elements; PropertyName is Text, ImageUrl, Image (bytes),
// Checked or NavigateUrl; DataMember is "column", "table.column" or "Parameters.name".
// An unknown element, attribute or value is an error.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Barcode;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    internal sealed class LayoutReader
    {
        private static readonly string[] BindableProperties = { "Text", "ImageUrl", "Image", "Checked", "NavigateUrl" };

        private readonly XtraReport report;

        internal LayoutReader(XtraReport report)
        {
            this.report = report;
        }

        internal void Read(Stream stream)
        {
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            XmlElement root = document.DocumentElement;
            if (root.Name != "XtraReport")
                throw Error(root, "the root element must be XtraReport");
            foreach (XmlAttribute attribute in root.Attributes)
            {
                string value = attribute.Value;
                switch (attribute.Name)
                {
                    case "DataMember": report.DataMember = value; break;
                    case "PageWidth": report.PageWidth = Number(attribute); break;
                    case "PageHeight": report.PageHeight = Number(attribute); break;
                    case "Font": report.Font = ParseFont(attribute); break;
                    case "Margins":
                        float[] margins = value.Split(',').Select(m => float.Parse(m, CultureInfo.InvariantCulture)).ToArray();
                        if (margins.Length != 4)
                            throw Error(root, "Margins must be left,right,top,bottom");
                        report.MarginLeft = margins[0];
                        report.MarginRight = margins[1];
                        report.MarginTop = margins[2];
                        report.MarginBottom = margins[3];
                        break;
                    default: throw Error(root, "unknown attribute " + attribute.Name);
                }
            }
            foreach (XmlElement element in root.ChildNodes.OfType<XmlElement>())
            {
                if (element.Name == "Parameter")
                    report.Parameters.Add(new Parameter { Name = element.GetAttribute("Name"), Value = element.GetAttribute("Value") });
                else if (element.Name == "Watermark")
                    report.Watermark.Image = ImageFromBase64(element.GetAttribute("Image"));
                else
                    report.Add(ReadBand(element, true));
            }
        }

        private Band ReadBand(XmlElement element, bool pageBands)
        {
            Band band;
            switch (element.Name)
            {
                case "ReportHeaderBand": band = new ReportHeaderBand(); break;
                case "ReportFooterBand": band = new ReportFooterBand(); break;
                case "GroupHeaderBand": band = new GroupHeaderBand(); break;
                case "DetailBand": band = new DetailBand(); break;
                case "DetailReportBand": band = new DetailReportBand(); break;
                case "PageHeaderBand": band = pageBands ? new PageHeaderBand() : null; break;
                case "PageFooterBand": band = pageBands ? new PageFooterBand() : null; break;
                default: band = null; break;
            }
            if (band == null)
                throw Error(element, "not a band here");
            foreach (XmlAttribute attribute in element.Attributes)
            {
                if (attribute.Name == "PageBreakBefore")
                    band.PageBreakBefore = bool.Parse(attribute.Value);
                else if (attribute.Name == "GroupFields" && band is GroupHeaderBand)
                    ((GroupHeaderBand)band).GroupFields.AddRange(attribute.Value.Split(';').Select(ParseGroupField).ToArray());
                else if (attribute.Name == "DataMember" && band is DetailReportBand)
                    ((DetailReportBand)band).DataMember = attribute.Value;
                else
                    SetCommon(band, attribute);
            }
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                if (band is DetailReportBand)
                    band.Add(ReadBand(child, false));
                else
                    band.Add(ReadControl(child));
            }
            return band;
        }

        private XRControl ReadControl(XmlElement element)
        {
            XRControl control;
            switch (element.Name)
            {
                case "XRLabel": control = new XRLabel(); break;
                case "XRTable": control = new XRTable(); break;
                case "XRPictureBox": control = new XRPictureBox(); break;
                case "XRBarCode": control = new XRBarCode(); break;
                case "XRCheckBox": control = new XRCheckBox(); break;
                case "XRLine": control = new XRLine(); break;
                default: throw Error(element, "not a control");
            }
            SetAttributes(control, element);
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                if (child.Name == "XRBinding")
                {
                    control.DataBindings.Add(ReadBinding(control, child));
                }
                else if (control is XRTable && child.Name == "XRTableRow")
                {
                    XRTableRow row = new XRTableRow();
                    SetAttributes(row, child);
                    foreach (XmlElement cellElement in child.ChildNodes.OfType<XmlElement>())
                    {
                        if (cellElement.Name != "XRTableCell")
                            throw Error(cellElement, "a row holds XRTableCell elements only");
                        XRTableCell cell = new XRTableCell();
                        SetAttributes(cell, cellElement);
                        foreach (XmlElement binding in cellElement.ChildNodes.OfType<XmlElement>())
                        {
                            if (binding.Name != "XRBinding")
                                throw Error(binding, "a cell holds XRBinding elements only");
                            cell.DataBindings.Add(ReadBinding(cell, binding));
                        }
                        row.Add(cell);
                    }
                    control.Add(row);
                }
                else
                {
                    throw Error(child, "not allowed in " + element.Name);
                }
            }
            return control;
        }

        private static void SetAttributes(XRControl control, XmlElement element)
        {
            foreach (XmlAttribute attribute in element.Attributes)
            {
                string value = attribute.Value;
                XRLabel label = control as XRLabel;
                XRPictureBox picture = control as XRPictureBox;
                if (label != null && attribute.Name == "WordWrap")
                    label.WordWrap = bool.Parse(value);
                else if (picture != null && attribute.Name == "Image")
                    picture.Image = ImageFromBase64(value);
                else if (picture != null && attribute.Name == "ImageUrl")
                    picture.ImageUrl = value;
                else if (picture != null && attribute.Name == "Sizing")
                    picture.Sizing = ParseEnum<ImageSizeMode>(attribute);
                else if (control is XRBarCode && attribute.Name == "Symbology")
                    ((XRBarCode)control).Symbology = ParseEnum<Symbology>(attribute);
                else if (control is XRCheckBox && attribute.Name == "Checked")
                    ((XRCheckBox)control).Checked = bool.Parse(value);
                else
                    SetCommon(control, attribute);
            }
        }

        private static void SetCommon(XRControl control, XmlAttribute attribute)
        {
            string value = attribute.Value;
            switch (attribute.Name)
            {
                case "Name": control.Name = value; break;
                case "Text": control.Text = value; break;
                case "Visible": control.Visible = bool.Parse(value); break;
                case "LeftF": control.LeftF = Number(attribute); break;
                case "TopF": control.TopF = Number(attribute); break;
                case "WidthF": control.WidthF = Number(attribute); break;
                case "HeightF": control.HeightF = Number(attribute); break;
                case "NavigateUrl": control.NavigateUrl = value; break;
                case "Font": control.Font = ParseFont(attribute); break;
                case "ForeColor": control.OwnForeColor = ColorTranslator.FromHtml(value); break;
                case "Borders": control.OwnBorders = ParseEnum<BorderSide>(attribute); break;
                case "BorderWidth": control.OwnBorderWidth = Number(attribute); break;
                case "TextAlignment": control.OwnTextAlignment = ParseEnum<TextAlignment>(attribute); break;
                default: throw Error(attribute.OwnerElement, "unknown attribute " + attribute.Name);
            }
        }

        private static XRBinding ReadBinding(XRControl control, XmlElement element)
        {
            XRBinding binding = new XRBinding();
            binding.PropertyName = element.GetAttribute("PropertyName");
            binding.DataMember = element.GetAttribute("DataMember");
            if (element.HasAttribute("FormatString"))
                binding.FormatString = element.GetAttribute("FormatString");
            if (!BindableProperties.Contains(binding.PropertyName))
                throw Error(element, "PropertyName must be one of " + string.Join(", ", BindableProperties));
            if (binding.PropertyName.StartsWith("Image") && !(control is XRPictureBox) || binding.PropertyName == "Checked" && !(control is XRCheckBox))
                throw Error(element, binding.PropertyName + " can't be bound on " + control.GetType().Name);
            return binding;
        }

        private static GroupField ParseGroupField(string text)
        {
            string[] parts = text.Split(':');
            XRColumnSortOrder order = parts.Length > 1
                ? (XRColumnSortOrder)Enum.Parse(typeof(XRColumnSortOrder), parts[1].Trim())
                : XRColumnSortOrder.Ascending;
            return new GroupField(parts[0].Trim(), order);
        }

        private static Font ParseFont(XmlAttribute attribute)
        {
            string[] parts = attribute.Value.Split(',');
            if (parts.Length < 2)
                throw Error(attribute.OwnerElement, "Font must be name,size[,Bold][,Italic]");
            FontStyle style = FontStyle.Regular;
            foreach (string part in parts.Skip(2))
                style |= (FontStyle)Enum.Parse(typeof(FontStyle), part.Trim());
            return new Font(parts[0].Trim(), float.Parse(parts[1], CultureInfo.InvariantCulture), style);
        }

        private static Image ImageFromBase64(string text)
        {
            return Image.FromStream(new MemoryStream(Convert.FromBase64String(text)));
        }

        private static float Number(XmlAttribute attribute)
        {
            return float.Parse(attribute.Value, CultureInfo.InvariantCulture);
        }

        private static T ParseEnum<T>(XmlAttribute attribute) where T : struct
        {
            T value;
            if (!Enum.TryParse(attribute.Value, out value))
                throw Error(attribute.OwnerElement, "bad " + attribute.Name + " value " + attribute.Value);
            return value;
        }

        private static Exception Error(XmlNode node, string message)
        {
            return new InvalidDataException("Report layout, element " + node.Name + ": " + message);
        }
    }
}
