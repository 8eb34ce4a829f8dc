// Stand-in for DevExpress XtraReports: bar code symbologies, drawn into a PDF through iTextSharp (Code 128) and QRCoder (QR code).
using System.Collections;
using iTextSharp.text;
using iTextSharp.text.pdf;
using QRCoder;

namespace DevExpress.XtraPrinting.Barcode
{
    internal enum Symbology
    {
        QRCode,
        Code128
    }

    internal static class BarCodePainter
    {
        /// <summary>Draws text as a bar code filling the box (points, PDF origin bottom left).</summary>
        internal static void Draw(PdfContentByte cb, Symbology symbology, string text, float llx, float lly, float width, float height)
        {
            if (string.IsNullOrEmpty(text) || width <= 0 || height <= 0)
                return;
            if (symbology == Symbology.Code128)
            {
                Barcode128 code = new Barcode128();
                code.Code = text;
                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(code.CreateTemplateWithBarcode(cb, BaseColor.Black, BaseColor.Black));
                image.ScaleAbsolute(width, height);
                image.SetAbsolutePosition(llx, lly);
                cb.AddImage(image);
                return;
            }
            QRCodeData data = new QRCodeGenerator().CreateQrCode(text, QRCodeGenerator.ECCLevel.M);
            int count = data.ModuleMatrix.Count;
            float module = System.Math.Min(width, height) / count;
            float left = llx + (width - module * count) / 2;
            float top = lly + (height + module * count) / 2;
            cb.SaveState();
            cb.SetColorFill(BaseColor.Black);
            for (int row = 0; row < count; row++)
            {
                BitArray bits = data.ModuleMatrix[row];
                for (int col = 0; col < count; col++)
                {
                    if (bits[col])
                        cb.Rectangle(left + col * module, top - (row + 1) * module, module, module);
                }
            }
            cb.Fill();
            cb.RestoreState();
        }
    }
}
