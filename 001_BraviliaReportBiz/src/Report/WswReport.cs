/*
 * Builds microbiology report PDFs with DevExpress XtraReports. ReportWebBiz supplies the sample
 * and result tables, and a layout file is loaded. Rows then get signature image paths and display
 * flags, and header data is read from the XML file named by the ReportConfigUrl app setting. The
 * bound report is exported to a PDF whose absolute path is returned. GetXjReport renders one fixed
 * layout for a single sample id, while GetMicroReport splits $-joined sample numbers, retitles
 * result rows, sorts samples into up to three template groups and calls BindMicroReport once per
 * non-empty group, which picks the template, fills configureInfo and signatures, and exports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using Bravilia.Report.DAL;
using Bravilia.Report.Model;
using Bravilia.Utilities;
using System.IO;
using System.Configuration;
using System.Web;
using System.Xml;
using Bravilia.Report.Configuration;

namespace Bravilia.Report.Biz.Report
{
    /// <summary>
    /// Each instance owns one ReportWebBiz built from the constructor's area string. Its methods
    /// otherwise work on per-call objects; the filepath field is the one piece of state, and only
    /// BindMicroReport writes it.
    /// </summary>
    public class WswReport
    {
        /// <summary>
        /// Data layer for every query here. In GetXjReport a local XtraReport with the same name
        /// hides this field, so the data calls there go through this.report.
        /// </summary>
        private ReportWebBiz report;
        /// <summary>
        /// BindMicroReport sets this from CommonHelper.GetPDFFilePath and returns it. GetXjReport
        /// and GetMicroReport declare locals of the same name and leave this field untouched.
        /// </summary>
        private string filepath = String.Empty;

        /// <summary>
        /// A call with no arguments binds here rather than to the optional-parameter constructor
        /// below. Both end with the same ReportWebBiz("Connection").
        /// </summary>
        public WswReport()
        {
            report = new ReportWebBiz("Connection");
        }

        /// <summary>
        /// Passes area straight to ReportWebBiz. Because the parameterless constructor takes
        /// no-argument calls, this one is reached only when an area is supplied.
        /// </summary>
        public WswReport(string area = "Connection")
        {
            report = new ReportWebBiz(area);
        }

        /// <summary>
        /// 获取微生物报告路径
        /// </summary>
        /// <param name="ybid">样本id</param>
        /// <returns>微生物报告路径</returns>
        public string GetXjReport(string yqdh, string cdrq, string ybbh, string ybid,string source, string title, HttpContext context)
        {
            XtraReport report = new XtraReport();
            var setting = new WebConfigApplicationSettings();
            string reportPath = "";
            try
            {
                // Always loads the same A5 layout under RptPath, whatever source or title hold.
                // The start of the select is logged against the current user name, with ybid and
                // the layout file name.
                reportPath = setting.RptPath + "rptMethodModel-微生物肥达氏报告A5.repx";
                LogHelper.WriterDbOperationLog(context.User.Identity.Name, LogOperationType.DbSelect,
                      LogOperationTypeStatus.Start, GetType(), reportPath, ybid, Path.GetFileName(reportPath), "", "", "");
                report.LoadLayout(reportPath);
                //读取写和信的数据

                DataTable yb = this.report.GetXjYbxxToDataTable(ybid);
                // The sample number for the detail query comes from the first row of the ybid
                // lookup. With no rows it stays "" and GeXJDetailToDataTable is called with that
                // empty string.
                string ybh = "";
                if (yb != null && yb.Rows.Count > 0)
                {
                    ybh = yb.Rows[0]["ybbh"].ToString();
                }
                DataTable xjList = this.report.GeXJDetailToDataTable(ybh);
                DataTable xj_ybxx = null;
                DataTable xj_list = null;
                DataSet ds = new DataSet();
                if (yb != null && yb != null)
                {
                    xj_ybxx = new DataTable("xj_ybxx");
                    // Copy returns a new table with yb's name, schema and rows and replaces the
                    // table created on the line before, so the first table in ds carries yb's own
                    // name.
                    xj_ybxx = yb.Copy();
                    // The row loop below fills these three flag columns with "1" or "0", which
                    // tells the layout whether to show each signature image.
                    xj_ybxx.Columns.Add("IsJYYSDisp", Type.GetType("System.String"));
                    xj_ybxx.Columns.Add("IsSHYSDisp", Type.GetType("System.String"));
                    xj_ybxx.Columns.Add("IsPZRDisp", Type.GetType("System.String"));


                    xj_list = new DataTable("xj_list");
                    xj_list = xjList.Copy();
                }
                // Order matters: the loop below treats ds.Tables[0] as the sample table, and the
                // time cells read its first row.
                ds.Tables.Add(xj_ybxx);
                ds.Tables.Add(xj_list);

                var byh = "";
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading the config does not fetch external DTDs or entities.
                doc.XmlResolver = null;
                XmlNode node = null;
                // The ReportConfigUrl app setting must exist, or ToString throws
                // NullReferenceException. Its value is a virtual path mapped through
                // Server.MapPath, and a missing or malformed file fails the whole call.
                string xmlUrl = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
                try
                {
                    doc.Load(context.Server.MapPath(xmlUrl));
                }
                catch (Exception err)
                {
                    throw err;
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // For each sample row this sets signatures, the image controls, the hospital
                    // header and the time formats. The control edits act on report-wide controls,
                    // so with several rows the last row's settings remain.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Each signature path is SignPath + trimmed name + Signature. With
                        // SignPath P and Signature X, a jyys of " abc " gives P + "abc" + X.
                        string signJYYS = setting.SignPath + row["jyys"].ToString().Trim() + setting.Signature;
                        string signSHYS = setting.SignPath + row["shys"].ToString().Trim() + setting.Signature;
                        string signPZR = setting.SignPath + row["pzr"].ToString().Trim() + setting.Signature;
                        // When CheckSignatureEx accepts the path, the name column is overwritten
                        // with that path and the flag is set to "1". Otherwise the flag is "0" and
                        // the column keeps the plain name.
                        if (ReportClass.CheckSignatureEx(signJYYS))
                        {
                            row["IsJYYSDisp"] = "1";
                            row["jyys"] = signJYYS;
                        }
                        else
                        {
                            row["IsJYYSDisp"] = "0";
                        }
                        if (ReportClass.CheckSignatureEx(signSHYS))
                        {
                            row["IsSHYSDisp"] = "1";
                            row["shys"] = signSHYS;
                        }
                        else
                        {
                            row["IsSHYSDisp"] = "0"; ;
                        }
                        if (ReportClass.CheckSignatureEx(signPZR))
                        {
                            row["IsPZRDisp"] = "1";
                            row["pzr"] = signPZR;
                        }
                        else
                        {
                            row["IsPZRDisp"] = "0"; ;
                        }

                        // FindControl searches the whole report tree. Visibility changes only when
                        // both controls exist; if either is missing, the layout's defaults stay.
                        XRTable tableWx = (XRTable)report.FindControl("xrTable_wxZhuShi", true);
                        XRPictureBox pign = (XRPictureBox)report.FindControl("xrPictureBox_wxh", true);
                        if (tableWx != null && pign != null)
                        {
                            ReportDA reportDa = new ReportDA();
                            // ReportDA.GetWeiXinImageShow decides show or hide. The image URL
                            // comes from the wxhPath app setting and is read only in the show
                            // branch.
                            bool shows = reportDa.GetWeiXinImageShow();
                            if (shows)
                            {
                                tableWx.Visible = true;
                                pign.Visible = true;
                                pign.ImageUrl = ConfigurationManager.AppSettings["wxhPath"].ToString();
                            }
                            else
                            {
                                tableWx.Visible = false;
                                pign.Visible = false;
                            }
                        }

                        // byh must have at least six characters or Substring throws; only the
                        // first six are kept for the config lookups.
                        byh = row["byh"].ToString().Substring(0, 6);
                        if (byh != "" || byh != String.Empty)
                        {
                            string[] reportInfo = null;
                            XRTableCell cellHosNameCN = (XRTableCell)report.FindControl("cellHosNameCN", true);
                            XRTableCell cellHosNameEN = (XRTableCell)report.FindControl("cellHosNameEN", true);
                            // Header cells are filled only when title is "1"; any other value
                            // leaves the layout's own header text.
                            if (title == "1")
                            {
                                //医院配置信息
                                reportInfo = ReadXml.GetXmlRptConfig(context, source, byh, ds);
                                // GetXmlRptConfig must return at least seven entries. Indices 0 to
                                // 6 go to cellHosNameCN, cellHosNameEN, CellAddress, CellYouBian,
                                // CellPhone, CellFax and CellWebAddress, and a null or shorter
                                // result leaves every header cell unchanged.
                                if (reportInfo != null && reportInfo.Length > 6)
                                {
                                    if (cellHosNameCN != null) cellHosNameCN.Text = reportInfo[0].ToString().Trim();
                                    if (cellHosNameEN != null)
                                    {
                                        cellHosNameCN.Text = reportInfo[0].ToString().Trim();
                                        cellHosNameEN.Text = reportInfo[1].ToString().Trim();
                                    }
                                    XRTableCell CellAddress = (XRTableCell)report.FindControl("CellAddress", true);
                                    if (CellAddress != null)
                                    {
                                        CellAddress.Text = reportInfo[2].ToString().Trim();
                                    }
                                    XRTableCell CellYouBian = (XRTableCell)report.FindControl("CellYouBian", true);
                                    if (CellYouBian != null) CellYouBian.Text = reportInfo[3].ToString().Trim();
                                    XRTableCell CellPhone = (XRTableCell)report.FindControl("CellPhone", true);
                                    if (CellPhone != null) CellPhone.Text = reportInfo[4].ToString().Trim();
                                    XRTableCell CellFax = (XRTableCell)report.FindControl("CellFax", true);
                                    if (CellFax != null) CellFax.Text = reportInfo[5].ToString().Trim();
                                    XRTableCell CellWebAddress = (XRTableCell)report.FindControl("CellWebAddress", true);
                                    if (CellWebAddress != null) CellWebAddress.Text = reportInfo[6].ToString().Trim();
                                }
                            }
                            // Runs whatever title holds. node is still null here, so
                            // SetShowOrHiddenSendCom gets only byh, the report and the loaded
                            // config document to work from.
                            new ClinicalReport("Connection").SetShowOrHiddenSendCom(byh, report, node, doc);

                            // Errors in this block surface with the 采集时间显示格式： prefix in their
                            // message, so their source can be recognised.
                            try
                            {
                                // Both time cells read the first sample row, not the loop's
                                // current row. If the parsed value's time is exactly 00:00, the
                                // cell's first binding switches to a date-only format. A value at
                                // 08:30, or an unparsable string, keeps the layout's format.
                                XRTableCell cell_cj = (XRTableCell)report.FindControl("xrTableCJTime", true);
                                if (cell_cj != null)
                                {
                                    System.DateTime cjrq;
                                    if (System.DateTime.TryParse(ds.Tables[0].Rows[0]["cjtime"].ToString(), out cjrq))
                                    {
                                        if (cjrq.ToString("HH:mm") == "00:00")
                                            ((XRBinding)cell_cj.DataBindings.Cast<IXRBinding>().FirstOrDefault()).FormatString = "{0:yyyy-MM-dd}";
                                    }
                                }
                                XRTableCell cell_cyrq = (XRTableCell)report.FindControl("xrTableCellcyrq", true);
                                if (cell_cyrq != null)
                                {
                                    System.DateTime cyrq;
                                    if (System.DateTime.TryParse(ds.Tables[0].Rows[0]["SamplingTime"].ToString(), out cyrq))
                                    {
                                        if (cyrq.ToString("HH:mm") == "00:00")
                                            ((XRBinding)cell_cyrq.DataBindings.Cast<IXRBinding>().FirstOrDefault()).FormatString = "{0:yyyy-MM-dd}";
                                    }
                                }
                            }
                            catch (Exception err)
                            {
                                throw new Exception("采集时间显示格式：" + err.Message, err.InnerException);
                            }
                        }
                    }
                }
                // Data is bound only after the layout edits above. The outer catch rethrows, so a
                // failure at any earlier step means no PDF is written.
                report.DataSource = ds;
            }
            catch (Exception)
            {
                throw;
            }

            // A GUID with its dashes removed (32 hex characters) names the file, so separate calls
            // write distinct PDFs.
            string filepath = GetPDFFilePath(report, Guid.NewGuid().ToString().Replace("-", ""), context);
            return filepath;
        }

        /// <summary>
        /// Writes the report to File/&lt;filename&gt;.pdf under the application's physical root and
        /// returns that absolute path. The folder is created on first use, and any directory or
        /// export error reaches the caller.
        /// </summary>
        public static string GetPDFFilePath(XtraReport reportModel, string filename, HttpContext context)
        {
            string sAbsoluteFilePath = string.Empty;
            string tempfolder = "File/";
            string dirpath = HttpRuntime.AppDomainAppPath + @"\" + tempfolder;
            try
            {
                // CreateDirectory runs only when the folder is missing, so later calls reuse it.
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath); //创建临时文件夹路径
                }
                sAbsoluteFilePath = dirpath + filename + ".pdf";
                try
                {
                    reportModel.ExportToPdf(sAbsoluteFilePath);
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
            catch (Exception err)
            {
                throw err;
            }

            return sAbsoluteFilePath;

        }

        /// <summary>
        /// 获取微生物报告路径
        /// </summary>
        /// <param name="ybbh">样本编号,用$分割</param>
        /// <returns>微生物报告路径</returns>
        public string GetMicroReport(string ybbh, string pageszie, HttpContext context)
        {
            string filepath = string.Empty;
            // Sample numbers arrive joined by $. For example, "A1$A2" queries A1 and A2, and a
            // trailing $ adds an empty entry.
            string[] ybbhs = ybbh.Split('$');
            DataSet ds = report.MicroorganismDetail(ybbhs);
           
            // Nothing is rendered, and "" is returned, when ds is null or its first table has no
            // rows. The xj_xmcdz table must exist because it is cloned next.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {


                #region 处理微生物检测结果和药敏结果 根据jglx区分

                // table1 shares xj_xmcdz's schema and is a per-sample scratch buffer. It is
                // cleared for each sample, filled with that sample's result rows once their titles
                // are set, then used to add them back.
                DataTable table1 = ds.Tables["xj_xmcdz"].Clone();
                table1.TableName = "xj_xmcdz";

                DataTable xj_ybxx = ds.Tables["xj_ybxx"];
                DataTable xj_xmcdz = ds.Tables["xj_xmcdz"];
                DataTable xj_xmcdz_detail = ds.Tables["xj_xmcdz_detail"];


                // These arrays are reassigned only when their source table has rows, so with an
                // empty table they stay null.
                DataRow[] rows_xj_xmcdz = null;
                DataRow[] rows_xj_xmcdz_detail = null;
                DataRow[] rows_temp = null;
                // The counters decide which template groups are rendered: intCount for model1,
                // intCount1 for model2 and intCount2 for model3. Each matching sampleNos string
                // collects $-joined sample numbers alongside its counter.
                string sampleNos1 = "";
                string sampleNos2 = "";
                string sampleNos = "";
                int intCount1 = 0;
                int intCount2 = 0;
                int intCount = 0;

                if (xj_ybxx != null && xj_ybxx.Rows.Count > 0)
                {
                    for (int i = 0; i < xj_ybxx.Rows.Count; i++)
                    {
                        table1.Clear();

                        // A sample's result rows and detail rows are both matched on its ybbh.
                        if (xj_xmcdz != null && xj_xmcdz.Rows.Count > 0)
                            rows_xj_xmcdz = xj_xmcdz.Select("ybbh='" + xj_ybxx.Rows[i]["ybbh"].ToString() + "'");
                        if (xj_xmcdz_detail != null && xj_xmcdz_detail.Rows.Count > 0)
                            rows_xj_xmcdz_detail = xj_xmcdz_detail.Select("ybbh='" + xj_ybxx.Rows[i]["ybbh"].ToString() + "'");

                        // Samples whose jymdmc contains "+药敏" take the branch that can route rows
                        // to model2 or model3. All other samples count toward model1.
                        if (xj_ybxx.Rows[i]["jymdmc"].ToString().Contains("+药敏"))
                        {
                            if (rows_xj_xmcdz != null && rows_xj_xmcdz.Length > 0)
                            {
                                for (int k = 0; k < rows_xj_xmcdz.Length; k++)
                                {
                                    // jglx values ym, yi and ya get the 培养结果： title, and any other
                                    // value gets 检测结果：. The row is edited in place inside
                                    // xj_xmcdz.
                                    if (rows_xj_xmcdz[k]["jglx"] != null && (rows_xj_xmcdz[k]["jglx"].ToString() == "ym" || rows_xj_xmcdz[k]["jglx"].ToString() == "yi" || rows_xj_xmcdz[k]["jglx"].ToString() == "ya"))
                                        rows_xj_xmcdz[k]["CultureTitle"] = "培养结果：";
                                    else
                                        rows_xj_xmcdz[k]["CultureTitle"] = "检测结果：";

                                    // For a MIC法 row, only the sample's first detail row is
                                    // examined, because the loop breaks after one pass. An empty,
                                    // blank or "NULL" zb counts toward model2; any other zb counts
                                    // toward model3. One such row with zb "" gives intCount1 = 1,
                                    // two give 2, and with no detail rows the row counts toward no
                                    // group.
                                    if (rows_xj_xmcdz[k]["jg2"] != null && rows_xj_xmcdz[k]["jg2"].ToString() == "MIC法")
                                    {
                                        if (rows_xj_xmcdz_detail != null && rows_xj_xmcdz_detail.Length > 0)
                                        {
                                            rows_xj_xmcdz[k]["CountTitle"] = "菌量/菌落计数：";
                                            foreach (DataRow item in rows_xj_xmcdz_detail)
                                            {
                                                if (item["zb"] == null || item["zb"].ToString().Trim() == "" || item["zb"].ToString().ToUpper() == "NULL")
                                                {
                                                    sampleNos1 += xj_ybxx.Rows[i]["ybbh"].ToString() + "$";
                                                    intCount1++;
                                                }
                                                else
                                                {
                                                    sampleNos2 += xj_ybxx.Rows[i]["ybbh"].ToString() + "$";
                                                    intCount2++;
                                                }
                                                break;
                                            }
                                        }
                                        else
                                            rows_xj_xmcdz[k]["CountTitle"] = "";
                                    }
                                    else
                                    {
                                        // Each non-MIC row in a +药敏 sample adds one to the model1
                                        // count.
                                        if (rows_xj_xmcdz_detail != null && rows_xj_xmcdz_detail.Length > 0)
                                            rows_xj_xmcdz[k]["CountTitle"] = "菌量/菌落计数：";
                                        else
                                            rows_xj_xmcdz[k]["CountTitle"] = "";

                                        sampleNos += xj_ybxx.Rows[i]["ybbh"].ToString() + "$";
                                        intCount++;
                                    }

                                    // The NewRow result is replaced by the source row straight
                                    // away, and only its ItemArray is added. table1 therefore
                                    // holds value copies, detached from xj_xmcdz.
                                    DataRow newRow1 = table1.NewRow();
                                    newRow1 = rows_xj_xmcdz[k];
                                    table1.Rows.Add(newRow1.ItemArray);
                                }
                            }
                            else
                            {
                                // A +药敏 sample with no result rows still goes to model1.
                                sampleNos += xj_ybxx.Rows[i]["ybbh"].ToString() + "$";
                                intCount++;
                            }
                        }
                        else
                        {
                            // Without +药敏, every result row gets its titles and is buffered. The
                            // sample then counts toward model1 exactly once, whatever its rows
                            // hold.
                            if (rows_xj_xmcdz != null && rows_xj_xmcdz.Length > 0)
                            {
                                for (int k = 0; k < rows_xj_xmcdz.Length; k++)
                                {
                                    if (rows_xj_xmcdz[k]["jglx"] != null && (rows_xj_xmcdz[k]["jglx"].ToString() == "ym" || rows_xj_xmcdz[k]["jglx"].ToString() == "yi" || rows_xj_xmcdz[k]["jglx"].ToString() == "ya"))
                                        rows_xj_xmcdz[k]["CultureTitle"] = "培养结果：";
                                    else
                                        rows_xj_xmcdz[k]["CultureTitle"] = "检测结果：";
                                    if (rows_xj_xmcdz_detail != null && rows_xj_xmcdz_detail.Length > 0)
                                        rows_xj_xmcdz[k]["CountTitle"] = "菌量/菌落计数：";
                                    else
                                        rows_xj_xmcdz[k]["CountTitle"] = "";

                                    DataRow newRow1 = table1.NewRow();
                                    newRow1 = rows_xj_xmcdz[k];
                                    table1.Rows.Add(newRow1.ItemArray);
                                }
                            }

                            sampleNos += xj_ybxx.Rows[i]["ybbh"].ToString() + "$";
                            intCount++;
                        }
                        // The sample's rows are removed and re-added from table1 in the same
                        // order, which moves that block to the end of xj_xmcdz. After all samples,
                        // the table is grouped in xj_ybxx order. Both branches buffer every
                        // selected row, so table1.Rows[k] lines up with rows_xj_xmcdz[k].
                        if (xj_xmcdz != null && xj_xmcdz.Rows.Count > 0)
                        {
                            if (rows_xj_xmcdz != null && rows_xj_xmcdz.Length > 0 && table1 != null && table1.Rows.Count > 0)
                            {
                                for (int k = 0; k < rows_xj_xmcdz.Length; k++)
                                {
                                    ds.Tables["xj_xmcdz"].Rows.Remove(rows_xj_xmcdz[k]);
                                }
                                for (int k = 0; k < rows_xj_xmcdz.Length; k++)
                                {
                                    DataRow newRow1 = ds.Tables["xj_xmcdz"].NewRow();
                                    newRow1 = table1.Rows[k];
                                    ds.Tables["xj_xmcdz"].Rows.Add(newRow1.ItemArray);
                                }
                            }
                        }
                    }
                }
                #endregion

                // Non-empty groups are bound and exported in the order model1, model2, model3, all
                // from the same ds. The returned path comes from the last group rendered, and a
                // title request value of "2" picks the _hospital key of each template.
                if (intCount > 0)
                {
                    if (context.Request["title"] == "2")
                        filepath = BindMicroReport("model1_hospital", ds, ybbh, pageszie, context);
                    else
                        filepath = BindMicroReport("model1", ds, ybbh, pageszie, context);
                }

                if (intCount1 > 0)
                {
                    if (context.Request["title"] == "2")
                        filepath = BindMicroReport("model2_hospital", ds, ybbh, pageszie, context);
                    else
                        filepath = BindMicroReport("model2", ds, ybbh, pageszie, context);
                }

                if (intCount2 > 0)
                {
                    if (context.Request["title"] == "2")
                        filepath = BindMicroReport("model3_hospital", ds, ybbh, pageszie, context);
                    else
                        filepath = BindMicroReport("model3", ds, ybbh, pageszie, context);
                }
            }
            // Stays empty when ds is null, its first table has no rows, or every counter stayed at
            // zero.
            return filepath;
        }

        /// <summary>
        /// 根据模板类型绑定微生物检验报告,返回报告URL
        /// </summary>
        /// <param name="strPrintType"></param>
        /// <param name="ds"></param>
        /// <param name="ybbh"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public string BindMicroReport(string strPrintType, DataSet ds, string ybbh, string pageszie, HttpContext context)
        {
            // With a null ds nothing is rendered, and the filepath field is returned as it stands.
            if (ds != null)
            {
                // Each template group binds a copy, so the names the next group reads stay as they
                // came from the database.
                ds = ds.Copy();
                XtraReport myReport = new XtraReport();
                var setting = new WebConfigApplicationSettings();

                string rptUrl = "";

                #region 选择报告模版
                //选择报告模版
                string xmlUrl = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                try
                {
                    doc.Load(context.Server.MapPath(xmlUrl));
                }
                catch (Exception err)
                {
                    throw err;
                }

                // A template is chosen only when the microbe node has children. Otherwise rptUrl
                // stays "" when it is passed to ReportClass.LoadReportFile.
                XmlNode root = doc.SelectSingleNode("/rptConfigInfo/templet/microbe");

                if (root != null && root.HasChildNodes)
                {
                    // A pageszie of "4" uses the bare key. Any other value, null included, appends
                    // A5, so model2 looks up type[@key='model2A5']. A missing type node leaves
                    // rptUrl empty.
                    if (pageszie == "4")
                    {
                        XmlNode node1 = doc.SelectSingleNode("/rptConfigInfo/templet/microbe/type[@key='" + strPrintType + "']");
                        if (node1 != null)
                            rptUrl = setting.RptPath + node1.Attributes["value"].Value;
                    }
                    else
                    {
                        XmlNode node1 = doc.SelectSingleNode("/rptConfigInfo/templet/microbe/type[@key='" + strPrintType + "A5']");
                        if (node1 != null)
                            rptUrl = setting.RptPath + node1.Attributes["value"].Value;
                    }

                    // For one specific user name, trimmed and upper-cased, a hospital print type
                    // replaces the configured template with a fixed A5 file under RptPath.
                    if (context.User.Identity.Name.ToUpper().Trim() == "311078" && strPrintType.Contains("hospital"))
                    {
                        rptUrl = setting.RptPath + "WSW_KB-A5_hospital_签名.repx";
                    }
                }
                #endregion

                myReport = ReportClass.LoadReportFile(rptUrl);

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // As in GetXjReport, this takes the first six characters of the first row's
                    // byh, so byh must be at least that long.
                    string byh = ds.Tables[0].Rows[0]["byh"].ToString().Substring(0, 6);

                    // The configureInfo table is added only when the data set has none. One it
                    // already holds is reused, so its schema must match these columns.
                    if (ds.Tables.IndexOf("configureInfo") < 0)
                    {
                        DataTable dt = new DataTable("configureInfo");
                        dt.Columns.Add("codeImgUrl");
                        dt.Columns.Add("logImgUrl");
                        dt.Columns.Add("address");
                        dt.Columns.Add("zipcode");
                        dt.Columns.Add("tel");
                        dt.Columns.Add("fax");
                        dt.Columns.Add("siteUrl");
                        dt.Columns.Add("titleName");
                        dt.Columns.Add("titleEnName");
                        dt.Columns.Add("reportName");
                        dt.Columns.Add("rptRmk1");
                        dt.Columns.Add("rptRmk2");
                        dt.Columns.Add("bltel");
                        dt.Columns.Add("kftel");

                        ds.Tables.Add(dt);
                    }

                    // The config is loaded again into a fresh document. This second document is
                    // the one SetCustomer receives below.
                    doc = new XmlDocument();
                    doc.XmlResolver = null;
                    try
                    {
                        doc.Load(context.Server.MapPath(xmlUrl));
                    }
                    catch (Exception err)
                    {
                        throw err;
                    }

                    // root is dereferenced without a null check on the next line, so the config
                    // must contain the individuation node.
                    root = doc.SelectSingleNode("/rptConfigInfo/individuation");

                    if (root.HasChildNodes)
                    {
                        XmlNode node = null;
                        #region 医院配置信息
                        // The upper-cased first character of byh picks the hospital block. A byh
                        // starting with "b", "C" or "D" reads Beijing, and "N" or "8" reads
                        // Zhengzhou. The exact byh values listed under 2, X, H and K, and any
                        // unlisted first character, skip ReadRptConfig and leave configureInfo as
                        // it was.
                        string keyFirst = byh.Substring(0, 1);
                        switch (keyFirst.ToUpper())
                        {
                            case "1":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Hangzhou']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "2":
                                if (byh != "2K1002")
                                {
                                    node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanjing']");
                                    ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                }
                                break;
                            case "X":
                                if (byh != "XZZ995" && byh != "XZZ996" && byh != "XZZ997" && byh != "XZZ998" && byh != "XZZ999")
                                {
                                    node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changsha']");
                                    ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                }
                                break;
                            case "3":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Fuzhou']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "4":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Jinan']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "5":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Hefei']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "6":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shanghai']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "F":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changchun']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "G":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Special']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "N":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Zhengzhou']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "B":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Beijing']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "7":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanchang']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "C":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Beijing']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "8":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Zhengzhou']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "D":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Beijing']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "H":
                                if (byh != "HZ1001" && byh != "HZ9001")
                                {
                                    node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shenyang']");
                                    ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                }
                                break;
                            case "K":
                                if (byh != "KZ0001")
                                {
                                    node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Chengdu']");
                                    ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                }
                                break;
                            case "R":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Guangzhou']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                            case "W":
                                node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Wuhan']");
                                ReadXml.ReadRptConfig(ds, node, "微生物检验报告");
                                break;
                        }
                        #endregion
                    }


                    // Same signature rule as GetXjReport, except that pzr is built from the
                    // MicroPzr setting for every row, not from the row's own pzr. The IsJYYSDisp,
                    // IsSHYSDisp and IsPZRDisp columns must already be in the first table, because
                    // nothing here adds them.
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        string signJYYS = setting.SignPath + item["jyys"].ToString().Trim() + setting.Signature;
                        string signSHYS = setting.SignPath + item["shys"].ToString().Trim() + setting.Signature;
                        string signPZR = setting.SignPath + setting.MicroPzr.Trim() + setting.Signature;

                        if (ReportClass.CheckSignatureEx(signJYYS))
                        {
                            item["IsJYYSDisp"] = "1";
                            item["jyys"] = signJYYS;
                        }
                        else
                            item["IsJYYSDisp"] = "0";
                        if (ReportClass.CheckSignatureEx(signPZR))
                        {
                            item["IsPZRDisp"] = "1";
                            item["pzr"] = signPZR;
                        }
                        else
                        {
                            item["IsPZRDisp"] = "0";
                        }
                        if (ReportClass.CheckSignatureEx(signSHYS))
                        {
                            item["IsSHYSDisp"] = "1";
                            item["shys"] = signSHYS;
                        }
                        else
                            item["IsSHYSDisp"] = "0";
                    }

                    // The data set must hold an xj_xmcdz_detail table. When that table has no
                    // rows, the xrTableRowTitle row is hidden if the template has one.
                    if (ds.Tables["xj_xmcdz_detail"].Rows.Count == 0)
                    {
                        if (myReport.FindControl("xrTableRowTitle", true) != null)
                        {
                            XRTableRow titlerow = (XRTableRow)myReport.FindControl("xrTableRowTitle", true);
                            titlerow.Visible = false;
                        }
                    }

                    // The report is passed by ref together with the second config document, byh,
                    // the data set and the "micro" tag. The myReport bound below is whatever
                    // SetCustomer leaves in that variable.
                    CommonHelper.SetCustomer(ref myReport, doc, byh, ds, "micro");
                }
                // The copy is bound even when its first table is empty; in that case every step in
                // the block above is skipped.
                myReport.DataSource = ds;

                #region 生成PDF文件，不保存数据库，返回PDF文件的URL
                // The PDF name is ToFileName(ybbh), so all groups from one GetMicroReport call get
                // the same name. CommonHelper.GetPDFFilePath does the export, not the static
                // method in this class.
                filepath = CommonHelper.GetPDFFilePath(myReport, ToFileName(ybbh), context, "");
                #endregion
            }

            return filepath;
        }

        /// <summary>
        /// Replaces each character found in Path.GetInvalidFileNameChars with '_', keeping all
        /// other characters and the length. "A1/B2" becomes "A1_B2", "A1$B2" stays as it is, and a
        /// null name throws.
        /// </summary>
        private static string ToFileName(string name)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            return new string(name.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
