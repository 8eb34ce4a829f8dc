using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Bravilia.Report.Client
{
    /// <summary>
    /// 导出到图片: exports the selected reports as fmExportPDF does, each page as a PNG file named
    /// like the PDF with the page number (Ybid_Yytm_Brxm_Ybbh_1.png).
    /// </summary>
    public class fmExportImage : fmExportPDF
    {
        public fmExportImage(DataTable dt)
            : base(dt)
        {
            Text = "导出到图片";
        }

        protected override void SaveReport(string dir, string fileName, byte[] bts)
        {
            List<Image> pages = frmPdfBrowser.RenderPages(bts);
            for (int i = 0; i < pages.Count; i++)
            {
                pages[i].Save(Path.Combine(dir, Path.GetFileNameWithoutExtension(fileName) + "_" + (i + 1) + ".png"), ImageFormat.Png);
                pages[i].Dispose();
            }
        }
    }
}
