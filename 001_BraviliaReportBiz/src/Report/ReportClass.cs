/*
 * Loads DevExpress report layouts and checks that signature or picture files exist on disk. Each
 * LoadReportFile overload creates a fresh XtraReport and loads a saved layout from a path or
 * stream. CheckSignatureEx differs from the plain existence checks: for a missing file it fetches
 * the image bytes from the database by file name, writes them to that path as a bitmap and returns
 * true, so later calls find the file.
 */
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.XtraReports.UI;
using Bravilia.Report.DAL;
using System.IO;

namespace Bravilia.Report.Biz.Report
{
    public class ReportClass
    {

        public static XtraReport LoadReportFile(string spath)
        {
            XtraReport xr = new XtraReport();
            xr.LoadLayout(spath);
            return xr;
        }

        public static XtraReport LoadReportFile(Stream sStream)
        {
            XtraReport xr = new XtraReport();
            xr.LoadLayout(sStream);
            return xr;
        }

        public XtraReport LoadReportFile(string spath, DataSet ds)
        {
            XtraReport xr = new XtraReport();
            xr.LoadLayout(spath);

            return xr;
        }


        public static bool CheckSignatureEx(string filepath)
        {
            System.Web.UI.Page page = new System.Web.UI.Page();
            ReportDA rda = new ReportDA();
            DataSet ds = new DataSet();
            byte[] dt = new byte[0];
            try
            {
                if (File.Exists(filepath) == false)
                {
                    // The lookup key is the file name without folder or extension, e.g.
                    // C:/sig/A01.bmp queries A01, and the bytes come from the dzqm column of the
                    // first returned row.
                    ds = rda.GetImgaeByName(Path.GetFileNameWithoutExtension(filepath));

                    if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                    {
                        dt = (byte[])ds.Tables[0].Rows[0]["dzqm"];
                    }
                    else
                    {
                        // No rows means there is no stored image, so the signature is reported
                        // missing and no file is created.
                        return false;
                    }

                    System.IO.MemoryStream ms = new System.IO.MemoryStream(dt);
                    System.Drawing.Image im = System.Drawing.Image.FromStream(ms);
                    // Whatever image format the stored bytes hold, the file is written as BMP at
                    // the requested path, so the next call takes the existing-file branch.
                    im.Save(filepath, System.Drawing.Imaging.ImageFormat.Bmp);
                    ms.Close();
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch
            {
                // Any exception, including a DataSet with no tables, bytes that cannot be decoded
                // or a failed write, is reported as false rather than thrown.
                return false;
            }
        }

        public static bool CheckSignatureCS(string filepath)
        {
            try
            {
                if (File.Exists(filepath) == false)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch
            {
                return false;
            }
        }


        public bool CheckSignature(string filepath)
        {
            System.Web.UI.Page page = new System.Web.UI.Page();
            try
            {
                if (File.Exists(page.Server.MapPath(filepath)) == false)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 检查图片是否存在
        /// </summary>
        /// <param name="filepath">文件名字</param>
        /// <returns></returns>
        public bool CheckPic(string filepath)
        {
            if (File.Exists(filepath) == false)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        private static Bitmap LoadImage(string name)
        {
            Bitmap b = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("图片文件"));

            // Pure magenta pixels in the embedded image become transparent.
            b.MakeTransparent(Color.Magenta);
            return b;
        }


    }
}
