// Stand-in for DevExpress WinForms controls: the .xlsx writer behind GridView.ExportToXlsx — one
// worksheet in the smallest SpreadsheetML package (System.IO.Compression).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;

namespace DevExpress.XtraGrid
{
    internal static class XlsxWriter
    {
        private const string SheetNamespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        public static void Write(string path, object[] header, IEnumerable<object[]> rows)
        {
            using (FileStream file = File.Create(path))
            using (ZipArchive zip = new ZipArchive(file, ZipArchiveMode.Create))
            {
                AddEntry(zip, "[Content_Types].xml",
                    "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>"
                    + "</Types>");
                AddEntry(zip, "_rels/.rels",
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/>"
                    + "</Relationships>");
                AddEntry(zip, "xl/workbook.xml",
                    "<workbook xmlns=\"" + SheetNamespace + "\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">"
                    + "<sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                AddEntry(zip, "xl/_rels/workbook.xml.rels",
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/>"
                    + "</Relationships>");

                ZipArchiveEntry sheet = zip.CreateEntry("xl/worksheets/sheet1.xml");
                using (XmlWriter writer = XmlWriter.Create(sheet.Open(), new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    writer.WriteStartElement("worksheet", SheetNamespace);
                    writer.WriteStartElement("sheetData", SheetNamespace);
                    int rowNumber = 1;
                    foreach (object[] row in new[] { header }.Concat(rows))
                    {
                        WriteRow(writer, rowNumber++, row);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
            }
        }

        private static void AddEntry(ZipArchive zip, string name, string xml)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
                writer.Write(xml);
            }
        }

        private static void WriteRow(XmlWriter writer, int rowNumber, object[] values)
        {
            writer.WriteStartElement("row", SheetNamespace);
            writer.WriteAttributeString("r", rowNumber.ToString(CultureInfo.InvariantCulture));
            for (int i = 0; i < values.Length; i++)
            {
                object value = values[i];
                if (value == null || value is DBNull) continue;
                writer.WriteStartElement("c", SheetNamespace);
                writer.WriteAttributeString("r", ColumnName(i) + rowNumber.ToString(CultureInfo.InvariantCulture));
                if (value is bool)
                {
                    writer.WriteAttributeString("t", "b");
                    writer.WriteElementString("v", SheetNamespace, (bool)value ? "1" : "0");
                }
                else if (IsNumber(value))
                {
                    writer.WriteElementString("v", SheetNamespace, Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                else
                {
                    // Dates go out as text in one fixed format, whereas DevExpress exports them as
                    // date cells.
                    string text = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
                    writer.WriteAttributeString("t", "inlineStr");
                    writer.WriteStartElement("is", SheetNamespace);
                    writer.WriteElementString("t", SheetNamespace, new string(text.Where(XmlConvert.IsXmlChar).ToArray()));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float;
        }

        private static string ColumnName(int index)
        {
            string name = "";
            for (int n = index + 1; n > 0; n = (n - 1) / 26)
            {
                name = (char)('A' + (n - 1) % 26) + name;
            }
            return name;
        }
    }
}
