/*
 * Supports report output: a random integer, export of a DevExpress XtraReport to a PDF under a
 * dated folder of the web application, and hiding the submitting-hospital field for customers
 * listed in an XML configuration. GetPDFFilePath maps File/yyyyMMdd/, plus a customer subfolder
 * when one is given, through Server.MapPath, creates it if missing, writes filename.pdf and
 * returns that physical path. SetCustomer reads attributes of one customer node and either hides a
 * report cell or blanks a data column. PDFAttributes is a plain holder of a file name and a write
 * time.
 */
using System;
using System.Linq;
using System.Web;
using DevExpress.XtraReports.UI;
using System.IO;
using System.Xml;
using System.Web.UI;
using System.Data;
using System.Dynamic;
using DevExpress.XtraPrinting;
using Bravilia.Report.Configuration;
using Bravilia.Utilities;
using Bravilia.Report.Model;

namespace Bravilia.Report.Biz.Report
{
    public class CommonHelper
    {
        //4.x 产生随机数值
        public static int Rand(Random tmp)
        {
            // Next excludes its upper bound, so the result runs from 1 to 9999; the caller owns
            // the Random, so its seeding decides the sequence.
            int rand = tmp.Next(1, 10000);
            return rand;
        }

        /// <summary>
        ///  将报告转化为PDF文件，并生成路径
        /// </summary>
        /// <param name="reportModel">报告对象</param>
        /// <param name="filename">文件名称</param>
        /// <param name="context">网页httpcontext</param>
        /// <param name="khdh">客户代号</param>
        /// <returns></returns>
        public static string GetPDFFilePath(XtraReport reportModel, string filename, HttpContext context, string khdh)
        {
            /*
             * 路径说明：
             * 返回临时文件加路径 + 时间（日期年月日）   + 客户代码  +检验所客户代号  +文件名称.pdf
             * File/20150623/客户代码
             * */
            string path = string.Empty;
            string filePath = "";
            if (string.IsNullOrEmpty(khdh))
            {
                // The date folder uses the server's local date at call time, and a relative
                // MapPath resolves against the directory of the current request.
                filePath = context.Server.MapPath("File/" + DateTime.Now.ToString("yyyyMMdd") + "/");
            }
            else
            {
                // khdh is used unchanged as a folder name, so the PDF lands in
                // File/<date>/<khdh>/.
                filePath = context.Server.MapPath("File/" + DateTime.Now.ToString("yyyyMMdd") + "/" + khdh + "/");
            }
            // Errors from creating the folder or exporting the report reach the caller, and no
            // path is returned then.
            try
            {
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                // The returned value is this physical server path, not a URL.
                path = filePath + filename + ".pdf";
                try
                {
                    reportModel.ExportToPdf(path);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return path;
        }

        public static string GetPDFFilePath(XtraReport reportModel, string filename, Page context)
        {
            /*
             * 路径说明：
             * 返回临时文件加路径 + 时间（日期年月日）   + 客户代码  +检验所客户代号  +文件名称.pdf
             * File/20150623/客户代码
             * */
            string path = string.Empty;
            // This overload resolves through the Page's Server and has no customer folder, so all
            // PDFs of one day share File/<date>/.
            string filePath = filePath = context.Server.MapPath("File/" + DateTime.Now.ToString("yyyyMMdd") + "/");
            try
            {
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                path = filePath + filename + ".pdf";
                try
                {
                    reportModel.ExportToPdf(path);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return path;
        }

        /// <summary>
        /// 设置客户特殊需求
        /// </summary>
        /// <param name="reportModel"></param>
        /// <param name="xml"></param>
        /// <param name="code"></param>
        /// <param name="ds"></param>
        /// <param name="type">类型，如：hplc</param>
        public static void SetCustomer(ref XtraReport reportModel, XmlDocument xml, string code, DataSet ds, string type)
        {
            // Only the first customer element whose key equals code is read; when none exists, the
            // report and data are left unchanged.
            XmlNode node = xml.SelectSingleNode("/rptConfigInfo/individuation/customer[@key='" + code + "']");
            // The rule applies only when isShowSJHosp is present and equals false ignoring case;
            // any other value, or no attribute, keeps the hospital shown.
            if (node != null && node.Attributes["isShowSJHosp"] != null && node.Attributes["isShowSJHosp"].Value.Equals("false", StringComparison.CurrentCultureIgnoreCase))
            {
                // reportType is a comma-separated list matched against all or type. Example:
                // "hplc,ts" with type "HPLC" matches, but "hplc, ts" with type "ts" does not,
                // because the split parts are not trimmed.
                if (node.Attributes["reportType"] != null
                    && node.Attributes["reportType"].Value.Split(',').ToList().Where(p => p.Equals("all", StringComparison.CurrentCultureIgnoreCase) || p.Equals(type, StringComparison.CurrentCultureIgnoreCase)).Count() > 0)//该检验所一起且该检测项目下不显示送检医院
                {
                    XRTableCell cellSendCom = (XRTableCell)reportModel.FindControl("xrcellSendCom", true);
                    XRTableCell xrcellSendComValue = (XRTableCell)reportModel.FindControl("xrcellSendComValue", true);
                    // If the report has the value cell, only that cell is hidden. Otherwise the
                    // byh column of every row in the first table is emptied, which needs ds to
                    // hold a table with that column.
                    if (xrcellSendComValue != null)
                    {
                        xrcellSendComValue.Visible = false;//隐藏送检医院
                    }
                    else//否则将送检医院置空
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            dr["byh"] = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A plain holder with no behaviour; nothing in CommonHelper sets or reads it.
        /// </summary>
        public class PDFAttributes
        {
            /// <summary>
            /// 文件名
            /// </summary>
            private string fileName;
            public string FileName
            {
                get { return fileName; }
                set { fileName = value; }
            }

            /// <summary>
            /// 写文件的时间
            /// </summary>
            private DateTime writeTime;
            public DateTime WriteTime
            {
                get { return writeTime; }
                set { writeTime = value; }
            }
        }

    }
}
