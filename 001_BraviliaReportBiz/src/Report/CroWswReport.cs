/*
 * Builds a microbiology result report and exports it as a PDF on the server. GetXjReport logs the
 * print, loads a .repx layout, resolves the sample number from the barcode, and pulls a
 * three-table DataSet from the DAL. It reshapes that data into a main table and a flattened list
 * of culture and susceptibility rows. Doctor names are swapped for signature image paths where the
 * signature check passes. The bound report then goes to GetPDFFilePath, which writes a GUID-named
 * file under the application's File folder and returns its physical path.
 */
using System;
using System.Data; 
using Bravilia.Report.Model;
using Bravilia.Report.DAL;
using Bravilia.Report.Configuration;
using System.IO;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using Bravilia.Utilities;
using System.Web;
using System.Drawing.Printing;
namespace Bravilia.Report.Biz.Report
{
    /// <summary>
    /// 微生物报告单A5
    /// </summary>
    public class CroWswReport
    {
        /// <summary>
        /// One DAL instance per report object serves both the barcode lookup and the detail query.
        /// </summary>
        private CroReportDAL reportDa = new CroReportDAL();

        /// <summary>
        /// Takes the sample barcode in ybid and derives the sample number from it; the ybbh
        /// argument is overwritten before it is used.
        /// </summary>
        public string GetXjReport(string yqdh, string cdrq, string ybbh, string ybid, HttpContext context)
        {
            XtraReport xrReport = new XtraReport();
            WebConfigApplicationSettings c = new WebConfigApplicationSettings();

            string repPath = "";
            try
            {
                // Layout file name is fixed and appended to the configured report folder, so
                // RptPath must end with a path separator.
                repPath = c.RptPath + "rptMethodModel-微生物报告A5.repx";//服务器微生物报告维护路径
                // The log is written before the layout loads, so a print attempt is recorded even
                // if loading or export later fails.
                LogHelper.WriterDbOperationLog(context.User.Identity.Name, LogOperationType.打印报告,
                    LogOperationTypeStatus.正常, this.GetType(), repPath,
                    ybid, System.IO.Path.GetFileName(repPath), "", "", "");
                xrReport.LoadLayout(repPath);
                // Looks up the barcode's sample record; only the first row's ybbh is used.
                DataTable dtyb = GetXjYbxxToDataTable(ybid);
                // Reset so that a barcode with no sample record queries with an empty sample
                // number instead of the caller's value.
                ybbh = "";
                if (dtyb != null && dtyb.Rows.Count > 0)
                    ybbh = dtyb.Rows[0]["ybbh"].ToString();
                // The code expects table 0 (header and signatures), table 1 (culture results) and
                // table 2 (antibiotic results keyed by lxxh).
                DataSet ds = reportDa.GeXJDetailQuerybyelwin(ybbh);

                DataTable dt = null;
                DataTable dtall = null;
                DataSet dsall = new DataSet();
                // Copy() carries over the source rows and schema. The flag columns are then added
                // so the layout can show or hide each signature image.
                if (ds != null && ds.Tables[0] != null)
                {
                    dt = new DataTable("ybxx_main");
                    dt = ds.Tables[0].Copy();
                    dt.Columns.Add("IsJYYSDisp", System.Type.GetType("System.String"));
                    dt.Columns.Add("IsSHYSDisp", System.Type.GetType("System.String"));
                    dt.Columns.Add("IsPZRDisp", System.Type.GetType("System.String"));
                }
                // The main table must be at index 0 of dsall because the signature loop below
                // reads Tables[0].
                dsall.Tables.Add(dt);

                // Flattens table 1 into the four-column list the layout binds to. Changing these
                // columns requires the same change in the .repx template.
                if (ds != null && ds.Tables[1] != null)
                {
                    dtall = new DataTable("ybxx_list");//修改客户端报告模板后，这里需要注意！！！
                    dtall.Columns.Add("title");
                    dtall.Columns.Add("ybjg");
                    dtall.Columns.Add("jg");
                    dtall.Columns.Add("mingan");

                    foreach (System.Data.DataRow drx in ds.Tables[1].Rows)
                    {
                        DataRow drxjg = (DataRow)drx;
                        // Rows with jglx yi, jc or tp, or with lxxh "0", are plain culture results
                        // with no susceptibility table.
                        if (drxjg["jglx"].ToString() == "yi" ||
                            drxjg["jglx"].ToString() == "jc" ||
                            drxjg["jglx"].ToString() == "tp" ||
                            drxjg["lxxh"].ToString() == "0")
                        {
                            // Title row carries ybjg and jg1; the continuation row puts jg2 in the
                            // ybjg column with an empty title.
                            dtall.Rows.Add(new object[] { "培养结果：", drxjg["ybjg"].ToString(), drxjg["jg1"].ToString() });
                            dtall.Rows.Add(new object[] { "", string.Format("{0}", drxjg["jg2"].ToString()) });
                        }
                    }

                    int int_Yamin_i = 0;//药敏标题只显示一次
                    // Organism rows with lxxh 1 to 3 are emitted in lxxh order, each followed by
                    // its own antibiotics.
                    foreach (System.Data.DataRow drx in ds.Tables[1].Select("jglx='ya' and lxxh in (1,2,3)", "lxxh asc"))
                    {
                        DataRow drxjg = (DataRow)drx;
                        // Reset per organism so each organism gets its own header row.
                        int_Yamin_i = 0;
                        dtall.Rows.Add(new object[] { "培养结果：", drxjg["ybjg"].ToString(), drxjg["jg1"].ToString() });
                        // Only checks whether table 2 has any rows at all, so an organism with no
                        // matching antibiotics still gets this row when another organism has some.
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            dtall.Rows.Add(new object[] { "药敏结果：", string.Format("{0}", drxjg["jg2"].ToString()) });
                        }

                        // Example: organism lxxh 1 with two antibiotics yields a culture row, a
                        // susceptibility row, one header row and two antibiotic rows, five in
                        // total.
                        foreach (System.Data.DataRow dr in ds.Tables[2].Rows)
                        {
                            if (dr["lxxh"].ToString() == drxjg["lxxh"].ToString())
                            {
                                int_Yamin_i = int_Yamin_i + 1;
                                if (int_Yamin_i == 1)
                                {
                                    dtall.Rows.Add(new object[] { "", "抗生素", "MIC（ug/ml）", "敏感度" });
                                }
                                dtall.Rows.Add(new object[] { "", dr["ybjg"].ToString(), dr["jg1"].ToString(), dr["jg2"].ToString() });
                            }
                        }
                    }
                    // Added only when table 1 exists; the list becomes table 1 of dsall.
                    dsall.Tables.Add(dtall);
                }
                if (dsall.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow d in dsall.Tables[0].Rows)
                    {
                        // Path is SignPath + trimmed name + Signature, for example SignPath +
                        // "abc" + Signature for a stored name of "abc ".
                        string photojyys = c.SignPath + (d["jyys"].ToString()).Trim() + c.Signature;//签名图片地址
                        string photoshys = c.SignPath + (d["shys"].ToString()).Trim() + c.Signature;//签名图片地址
                        string photopzr = c.SignPath + (d["pzr"].ToString()).Trim() + c.Signature;//签名图片地址
                        
                        // When the check passes, the flag becomes "1" and the name column holds
                        // the image path; otherwise the flag is "0" and the plain name stays.
                        if (ReportClass.CheckSignatureEx(photojyys))
                        {
                            d["IsJYYSDisp"] = "1";
                            d["jyys"] = photojyys;
                        }
                        else
                        {
                            d["IsJYYSDisp"] = "0";
                        }

                        if (ReportClass.CheckSignatureEx(photoshys))
                        {
                            d["IsSHYSDisp"] = "1";
                            d["shys"] = photoshys;
                        }
                        else
                        {
                            d["IsSHYSDisp"] = "0";
                        }

                        if (ReportClass.CheckSignatureEx(photopzr))
                        {
                            d["IsPZRDisp"] = "1";
                            d["pzr"] = photopzr;
                        }
                        else
                        {
                            d["IsPZRDisp"] = "0";
                        }
                    }
                }
                // Both tables are bound together; the layout picks each by its member name.
                xrReport.DataSource = dsall;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so errors from logging, loading or
                // querying reach the caller unchanged.
                throw;
            }
            // GUID without dashes gives a 32-character unique file name, so concurrent prints
            // never overwrite each other's PDF.
            string szReportUrl = GetPDFFilePath(xrReport, Guid.NewGuid().ToString().Replace("-", ""), context);
            return szReportUrl;
        }

        /// <summary>
        /// Pass-through to the DAL; returns the sample record for a barcode.
        /// </summary>
        public DataTable GetXjYbxxToDataTable(string ybid)
        {
            return reportDa.GetXjYbxxToDataTable(ybid);
        }


        
        #region PDF 公共方法

        /// <summary>
        /// 获取PDF报告文件路径
        /// </summary>
        /// <param name="reportModel"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string GetPDFFilePath(XtraReport reportModel, string filename,HttpContext context)
        {

            string pdfFilePath = string.Empty;

            string fileRelativePath = "File/";

            // Output folder is File under the web application's physical root; the returned value
            // is a disk path, not a URL.
            string filePath = HttpRuntime.AppDomainAppPath + "\\" + fileRelativePath;

            try
            {

                // Creates the folder on first export; CreateDirectory succeeds if it already
                // exists.
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath); //创建文件夹
                }

                pdfFilePath = filePath + filename + ".pdf";

                try
                {
                    // Exporting writes the whole bound report to disk, so DataSource must be set
                    // before this call.
                    reportModel.ExportToPdf(pdfFilePath);
                }
                catch (Exception excep)
                {
                    throw excep;
                }
            }
            catch (Exception ep)
            {

                throw ep;
            }

            return pdfFilePath;
        }

        #endregion
    }
}
