using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Bravilia.Report.Biz.Report
{
    /// <summary>
    /// Builds one PDF file out of others: each MergeFile appends all pages of a PDF to it.
    /// </summary>
    public class PDFCeator
    {
        private readonly string filePath;

        public PDFCeator(string filePath)
        {
            this.filePath = filePath;
        }

        public void MergeFile(string pdfPath)
        {
            string tempPath = filePath + ".tmp";
            using (FileStream stream = new FileStream(tempPath, FileMode.Create))
            {
                Document document = new Document();
                PdfCopy copy = new PdfCopy(document, stream);
                document.Open();
                foreach (string source in File.Exists(filePath) ? new[] { filePath, pdfPath } : new[] { pdfPath })
                {
                    PdfReader reader = new PdfReader(source);
                    for (int page = 1; page <= reader.NumberOfPages; page++)
                    {
                        copy.AddPage(copy.GetImportedPage(reader, page));
                    }
                    reader.Close();
                }
                document.Close();
            }
            File.Delete(filePath);
            File.Move(tempPath, filePath);
        }
    }
}
