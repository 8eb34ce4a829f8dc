/*
 * Builds delayed-report and returned-specimen notices for clinical and pathology results as
 * DevExpress XtraReports and renders them to PDF. Each PDF entry point loads a template whose path
 * is the configured RptPath plus an app setting. It then calls the matching binding method, which
 * fetches a DataSet and rewrites template controls, and hands the model to
 * CommonHelper.GetPDFFilePath. Both binding methods swap doctor codes for signature image paths
 * when those files exist, and pick institution header text by the first six characters of the
 * first row's ybid. They also set notice titles for the delayed ("y") or returned ("t") status.
 * The model is passed by ref and edited in place, so binding must run after the template loads and
 * before DataSource is assigned and the PDF is produced.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using Bravilia.Report.DAL;
using Bravilia.Report.Model;
using Bravilia.Report.Biz.Report;
using DevExpress.XtraReports.UI;
using System.IO;
using System.Data.SqlClient;
using System.Xml;
using Bravilia.Report.Configuration;
using System.Linq;

namespace Bravilia.Report.Biz.Report
{
    /// <summary>
    /// 研究报告
    /// </summary>
    public class YCReport
    {
        /// <summary>
        /// Data access built in the constructor for the chosen area. The clinical detail query goes
        /// through this instance; BindBLReport creates its own.
        /// </summary>
        private ReportWebBiz report = null;
        /// <summary>
        /// Used once per clinical binding to read the specimen status (ybzt) that decides between
        /// delayed and returned titles.
        /// </summary>
        Bravilia.Report.DAL.DA_ReportCenter reportCenter = new Bravilia.Report.DAL.DA_ReportCenter();
               /// <summary>
        /// 研究报告
        /// </summary>
        public YCReport(string area = "Connection")
        {
            // The area string, "Connection" by default, is handed to ReportWebBiz and governs only
            // the clinical query made through this field.
            report = new ReportWebBiz(area);
        }
        #region PDF格式临床报告
        /// <summary>
        /// 取得临床研究报告 PDF格式
        /// </summary>
        /// <param name="yqdhs">医嘱单号集合</param>
        /// <param name="cdrqs">采取日期集合</param>
        /// <param name="pagetype">页面类型 0区域页面；1取消核收；2二次接收；3二次核收</param>
        /// <param name="bglx">报告类型 HPV23  HPV24为行业新模板，需要克隆行数据</param>
        /// <returns></returns>
        public string GetYCClinicalReport(string ybzts,string yqdhs, string cdrqs, string ybbhs, string pagetype, string bglx, HttpContext context)
        {
            // The three lists are split on '$', so "A$B" gives two entries each. The status lookup
            // in DSYCClinicalReport reads only the first entry of each list.
            string[] arryqdh = yqdhs.Split('$');
            string[] arrcdrq = cdrqs.Split('$');
            string[] arrybbh = ybbhs.Split('$');
            string strflag = "1";
            string printType = "1";
            XtraReport reportModel = new XtraReport();
            String masterReportUrl = "";
            Bravilia.Report.Configuration.WebConfigApplicationSettings webConfig = new Bravilia.Report.Configuration.WebConfigApplicationSettings();
            string IsFlag = "1";
            // Template path is the report folder setting followed by the MasterReportYC app
            // setting.
            masterReportUrl = webConfig.RptPath + System.Configuration.ConfigurationManager.AppSettings["MasterReportYC"];
            reportModel = ReportClass.LoadReportFile(masterReportUrl);
            IsFlag = "1";
            // Positional mapping into DSYCClinicalReport. IsFlag gets "0", so signature images are
            // resolved. strprintotion gets printType "1". printotion gets this method's IsFlag
            // "1", so the group header keeps the template grouping. printype gets strflag "1", so
            // the general-copy header branch runs. iDisBP is 1.
            var ds = DSYCClinicalReport(ref reportModel, arryqdh, arrcdrq, arrybbh, "0", printType, IsFlag, strflag, 1, bglx.Trim(), context);
            // DataSource is set only after binding, because binding edits rows (signature paths,
            // HPV summaries) and template controls that the render reads.
            reportModel.DataSource = ds;
            int num = 0; ;
            var rnd = new Random();// 产生随机数
            num = CommonHelper.Rand(rnd);

            // The PDF name is a new GUID with hyphens removed, 32 hex characters, so each request
            // gets a distinct name. The empty last argument is passed through to GetPDFFilePath.
            return CommonHelper.GetPDFFilePath(reportModel, Guid.NewGuid().ToString().Replace("-", ""), context, "");
        }
        #endregion PDF格式临床报告
        #region 绑定临床研究报告
        /// <summary>
        /// 绑定临床研究报告
        /// </summary>
        /// <param name="yqdh">医嘱单号</param>
        /// <param name="cdrq">采取日期</param>
        /// <param name="IsFlag">报告类型</param>
        /// <param name="printotion">打印分类1:第一联打印，2:第二联打印</param>
        /// <param name="printype">打印联数 1: 通用联， 2：申请医师联， 3：病理医师联, 4：科主任联, 9：换联打印</param>
        /// <param name="iDisBP">处理BN_Report文件是否显示，0不显示，1显示</param>
        /// <param name="context">context</param>
        /// <param name="bglx">报告类型</param>
        /// <returns>DataSet </returns>
        public DataSet DSYCClinicalReport(ref XtraReport reportModel, string[] yqdh, string[] cdrq, string[] ybbh, string IsFlag, string strprintotion, string printotion, string printype, int iDisBP, string bglx, HttpContext context)
        {
            // The configuration XML is loaded first because every later header, title and
            // sending-hospital decision reads nodes from it. A missing or malformed file ends the
            // binding with the load exception.
            XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file
            // references.
            xmlDoc.XmlResolver = null;
            XmlNode xmlNode = null;
            // ReportConfigUrl must exist in app settings; a missing key makes ToString throw
            // before anything is loaded.
            String rptConfigUrl = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
            try
            {
                xmlDoc.Load(context.Server.MapPath(rptConfigUrl));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            DataSet ds = null;
            // Table 0 supplies the per-row header, doctor and result columns edited below. Table 1
            // holds item rows matched by yqdh, cdrq and ybbh, which the HPV summary reads and
            // extends.
            ds = report.GetYCChinicalDetail(yqdh, cdrq, ybbh);

            string specialitem = "";
            string copyCom = "";
            string strybid = "";
            string strcjtime = "";
            // With no rows in Table 0, nothing is edited and the DataSet is returned as fetched,
            // so the template keeps its design-time texts.
            if ((ds.Tables[0].Rows.Count > 0))
            {
                // Header decisions use the first row only. byh is the fallback institution name
                // when no customer config matches, and the first six characters of ybid form the
                // institution code (specialitem).
                copyCom = ds.Tables[0].Rows[0]["byh"].ToString();
                strybid = ds.Tables[0].Rows[0]["yytm"].ToString();
                // Substring(0, 6) requires ybid to be at least six characters long; a shorter
                // value throws ArgumentOutOfRangeException.
                specialitem = ds.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);
                strcjtime = ds.Tables[0].Rows[0]["cjtime"].ToString();
                WebConfigApplicationSettings webConfig = new WebConfigApplicationSettings();

                // Only IsFlag "0" resolves signatures and HPV summaries. Any other value goes
                // straight to the header logic with doctor columns as fetched.
                switch (IsFlag)
                {
                    case "0":
                        //根据医师代码，判断是否存在该用户，以及该用户是否存在签照。  如果存在，改变报告单里面签照显示标志。
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Signature path is SignPath + trimmed doctor code + Signature. When
                            // CheckSignatureEx accepts it, the flag becomes "1" and the code
                            // column is overwritten with the path, so later readers of jyys see a
                            // path, not a code.
                            if (ReportClass.CheckSignatureEx(webConfig.SignPath + dr["jyys"].ToString().Trim() + webConfig.Signature))
                            {
                                dr["IsJYYSDisp"] = "1";
                                dr["jyys"] = webConfig.SignPath + dr["jyys"].ToString().Trim() + webConfig.Signature;
                            }
                            else
                            {
                                // Without a signature file the code stays in the column and the
                                // display flag is "0".
                                dr["IsJYYSDisp"] = "0";
                            }
                            // Same rule for the pzr column and its IsPZRDisp flag.
                            if (ReportClass.CheckSignatureEx(webConfig.SignPath + dr["pzr"].ToString().Trim() + webConfig.Signature))
                            {
                                dr["IsPZRDisp"] = "1";
                                dr["pzr"] = webConfig.SignPath + dr["pzr"].ToString().Trim() + webConfig.Signature;
                            }
                            else
                            {
                                dr["IsPZRDisp"] = "0";
                            }
                            // Same rule for the shys column and its IsSHYSDisp flag.
                            if (ReportClass.CheckSignatureEx(webConfig.SignPath + dr["shys"].ToString().Trim() + webConfig.Signature))
                            {
                                dr["IsSHYSDisp"] = "1";
                                dr["shys"] = webConfig.SignPath + dr["shys"].ToString().Trim() + webConfig.Signature;
                            }
                            else
                            {
                                dr["IsSHYSDisp"] = "0";
                            }
                            // The HPV23 and HPV24 templates need a summary sentence in LowResult
                            // plus a marker row in Table 1. The comparison is trimmed and
                            // case-insensitive, so "hpv23 " matches.
                            if (bglx.Trim().Equals("HPV23", StringComparison.CurrentCultureIgnoreCase) || bglx.Trim().Equals("HPV24", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Filter values are placed inside single quotes as text. Each
                                // matching Table 1 row is one typed item belonging to this Table 0
                                // row.
                                DataRow[] rows = ds.Tables[1].Select("yqdh ='" + dr["yqdh"] + "' AND cdrq='" + dr["cdrq"] + "' AND ybbh='" + dr["ybbh"] + "'");
                                // When no items match, LowResult is left as is and no marker row
                                // is added.
                                if (rows.Length > 0)
                                {
                                    // The marker row takes Table 1's schema now but is added only
                                    // after the summary text is built.
                                    DataRow dr1 = ds.Tables[1].NewRow();
                                    string Highhpvstr = "";
                                    string Lowhpvstr = "";
                                    int hpvsum = 0;
                                    int hpvsumyin = 0;
                                    foreach (DataRow dr2 in rows)
                                    {
                                        // Only the exact text "阳性" counts as positive. Any other
                                        // value, including a blank, counts toward hpvsumyin.
                                        if (dr2["xmcdz"].ToString()=="阳性")
                                        {
                                                // Each positive item appends "<xmmc> 阳性," to
                                                // LowResult. A DBNull column concatenates as empty
                                                // text, so the first append starts a fresh string.
                                                dr["LowResult"] = dr["LowResult"] + dr2["xmmc"].ToString() + " " + dr2["xmcdz"].ToString() + ",";
                                                hpvsum++;
                                            
                                        }
                                        else
                                        {
                                            hpvsumyin++;
                                        }
                                    }
                                    dr["HighHPV"] = dr["HighHPV"] + Highhpvstr.Trim(',');
                                    dr["LowHPV"] = dr["LowHPV"] + Lowhpvstr.Trim(',');
                                    // When every matched item is non-positive, the all-negative
                                    // sentence is appended. Example: three items, none "阳性", make
                                    // hpvsumyin 3, equal to rows.Length.
                                    if (rows.Length == hpvsumyin)
                                    {
                                        dr["LowResult"] = dr["LowResult"] + "全部为阴性。";
                                    }
                                    // With at least one positive, the remaining-types-negative
                                    // sentence follows the list. Example: from an empty LowResult,
                                    // HPV16 positive and two others not yields "HPV16
                                    // 阳性,其余所见HPV型别为阴性。". Because rows is non-empty, exactly one of
                                    // the two sentences is added.
                                    if (hpvsum > 0)
                                    { dr["LowResult"] = dr["LowResult"] + "其余所见HPV型别为阴性。"; }
                                    // The marker row copies the three keys of its Table 0 row and
                                    // sets xmdh "HPV" and xmmc "PC ●", so it sits with that
                                    // specimen's items. Its other columns stay at their defaults.
                                    dr1["xmmc"] = "PC ●";
                                    dr1["yqdh"] = dr["yqdh"];
                                    dr1["cdrq"] = dr["cdrq"];
                                    dr1["ybbh"] = dr["ybbh"];
                                    dr1["xmdh"] = "HPV";
                                    // Adding to Table 1 while looping over Table 0 is allowed. A
                                    // later Table 0 row with the same three keys also selects this
                                    // marker row, and its blank xmcdz counts as non-positive.
                                    ds.Tables[1].Rows.Add(dr1);
                                }
                            }
                        }
                        break;
                }
                if (specialitem != "" || specialitem != String.Empty)
                {
                    // CustomerInfo receives the string array ReadXml builds from the chosen config
                    // node. Which indexes are read depends on the branch below.
                    String[] CustomerInfo = null;

                    #region 取医疗机构信息
                    //添加医疗机构信息 
                    string hospid = "";
                    // Both cells are searched through nested bands; a template without the cell
                    // yields null.
                    XRTableCell cellcomcn = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                    XRTableCell cellcomen = (XRTableCell)reportModel.FindControl("cellHosNameEN", true);
                    // The first character of the institution code picks the regional node in the
                    // general-copy branch; for example, "R20001" gives "R".
                    hospid = specialitem.Substring(0, 1);           //医疗机构代码首位

                    //修改分组依据Name属性为ybid
                    GroupHeaderBand ghBand = (GroupHeaderBand)reportModel.FindControl("GroupHeader1", true);
                    // With printotion "2", the group header groups by ybid alone, replacing the
                    // template's group fields, so each ybid value starts a new group.
                    if (ghBand != null && printotion == "2")
                    {
                        GroupFieldCollection groupFields = ghBand.GroupFields;
                        groupFields.Clear();
                        groupFields.Add(new GroupField("ybid"));
                    }
                    #region 延迟（退检）标题
                    try
                    {
                        // Status is read for the first specimen only, at index 0 of each list,
                        // even when several were requested. The result sets the titles for the
                        // whole report.
                        DataSet dsysqm = reportCenter.GetReportSourceAndKhdh(yqdh[0], cdrq[0], ybbh[0]);
                        // Defaults to "y", so a missing status row produces the delayed notice.
                        string ybzt = "y";
                        if (dsysqm != null && dsysqm.Tables != null && dsysqm.Tables[0].Rows.Count > 0)
                        {
                            ybzt = dsysqm.Tables[0].Rows[0]["ybzt"].ToString();
                            // A status containing "t" ends as "t" even if it also contains "y",
                            // because the "t" test runs second. A status containing neither is
                            // kept as is and matches neither branch, leaving the template titles.
                            if (ybzt.Contains("y"))
                            {
                                ybzt = "y";
                            }
                            if (ybzt.Contains("t"))
                            {
                                ybzt = "t";
                            }
                        }
                        // Any of these cells missing from the template is null and is skipped
                        // below.
                        XRTableCell xrTableCellYBZT = (XRTableCell)reportModel.FindControl("cellHosNameCN_YCorTJ", true);
                        XRTableCell xrTableCellYBZTInfo = (XRTableCell)reportModel.FindControl("cellExplain_YCorTJ", true);
                        XRTableCell xrTableCellPrintDate = (XRTableCell)reportModel.FindControl("cellbgrq_YC", true);
                        XRTableCell xrTableCellRYybrq = (XRTableCell)reportModel.FindControl("cellbgrq_YCField", true);
                        XRTableCell xrTablecellWJBH = (XRTableCell)reportModel.FindControl("xrTableCellWJBH", true);
                        // Delayed notice: sets the title and reason label, and the document number
                        // cell when YCBGWJBH is configured.
                        if (ybzt == "y")
                        {
                            if (xrTableCellYBZT != null)
                            {
                                xrTableCellYBZT.Text = "延迟报告通知单";
                            }
                            if (xrTableCellYBZTInfo != null)
                            {
                                xrTableCellYBZTInfo.Text = "报告延迟发放原因：";
                            }
                            if (xrTablecellWJBH != null && ConfigurationManager.AppSettings["YCBGWJBH"] != null)
                            {
                                xrTablecellWJBH.Text = ConfigurationManager.AppSettings["YCBGWJBH"].ToString();
                            }
                        }
                        // Returned notice: also blanks the report date label and value, and takes
                        // its document number from TJBGWJBH.
                        if (ybzt == "t")
                        {
                            if (xrTableCellYBZT != null)
                            {
                                xrTableCellYBZT.Text = "退检报告通知单";
                            }
                            if (xrTableCellYBZTInfo != null)
                            {
                                xrTableCellYBZTInfo.Text = "报告退检原因与建议：";
                            }
                            if (xrTableCellPrintDate != null)
                            {
                                xrTableCellPrintDate.Text = "";
                            }
                            if (xrTableCellRYybrq != null)
                            {
                                xrTableCellRYybrq.Text = "";
                            }
                            if (xrTablecellWJBH != null && ConfigurationManager.AppSettings["TJBGWJBH"] != null)
                            {
                                xrTablecellWJBH.Text = ConfigurationManager.AppSettings["TJBGWJBH"].ToString();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The new exception carries the caught message behind a fixed prefix and
                        // passes on the caught exception's InnerException, not the caught
                        // exception itself.
                        throw new Exception("调用延迟（退检）报告模板发生异常：" + ex.Message, ex.InnerException);
                    }
                    #endregion
                    try
                    {
                        #region 采集时间显示格式处理
                        XRTableCell xrTableCJTime = (XRTableCell)reportModel.FindControl("xrTableCJTime", true);
                        if (xrTableCJTime != null)
                        {
                            DateTime dt;
                            // When the collection time parses and its clock part is exactly
                            // midnight, the first binding's format drops the time. A value at
                            // 00:00 prints the date only; one at 08:30 keeps the template format.
                            if (DateTime.TryParse(strcjtime, out dt))
                            {
                                // A cell with no data binding makes FirstOrDefault return null.
                                // Setting FormatString then throws, and the catch below rewraps
                                // it.
                                if (dt.ToString("HH:mm") == "00:00")
                                {
                                    ((XRBinding)xrTableCJTime.DataBindings.FirstOrDefault()).FormatString = "{0:yyyy-MM-dd}";
                                }
                            }
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("采集时间显示格式：" + ex.Message, ex.InnerException);
                    }
                    try
                    {
                        #region  更换报告图片
                        // Two institution codes get their own logo file from the signature folder.
                        // The template logo stays if the picture box is absent or the file check
                        // fails.
                        if (specialitem.ToUpper().Trim() == "R20001" || specialitem.ToUpper().Trim() == "R31032")
                        {
                            XRPictureBox adiconlogo = (XRPictureBox)reportModel.FindControl("adiconlogo", true);
                            if (adiconlogo != null)
                            {
                                String imageUrl = webConfig.SignPath + "zhongxinR20001.png";
                                if (specialitem.ToUpper().Trim() == "R31032")
                                {
                                    imageUrl = webConfig.SignPath + "zhongxinR31032.png";
                                }
                                if (ReportClass.CheckSignatureEx(imageUrl))
                                {
                                    adiconlogo.ImageUrl = imageUrl;
                                }
                            }
                        }
                        #endregion 更换报告图片
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("更换LOGO信息异常说明：" + ex.Message, ex.InnerException);
                    }
                    // printype "1" (general copy) takes header text from a regional hospital node.
                    // Every other value uses the per-customer node keyed by the full six-character
                    // code.
                    if (printype == "1")
                    {
                        #region 通用联打印
                        // Some regions exclude listed codes, such as "2K1002", "KZ0001", "HZ1001"
                        // or XZZ995–XZZ999, leaving CustomerInfo null. Unlisted first characters
                        // also leave it null. In both cases the header cells keep template text
                        // unless the override below matches.
                        switch (hospid.ToUpper())
                        {
                            case "1":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Hangzhou']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "2":
                                if (specialitem != "2K1002")
                                {
                                    xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanjing']");
                                    CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                }
                                break;
                            case "3":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Fuzhou']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "4":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Jinan']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "5":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Hefei']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "6":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shanghai']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "7":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanchang']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "8":
                                // Region "8" is split by code. A "8A02" prefix, or a fifth
                                // character of "0" or "1", uses the Nanjing node; anything else
                                // uses Changsha. Example: "8B0103" has '0' at index 4 and goes to
                                // Nanjing, while "8B0123" has '2' and goes to Changsha.
                                if (specialitem.Substring(0, 4) == "8A02" || specialitem.Substring(4, 1) == "1" || specialitem.Substring(4, 1) == "0")
                                {
                                    xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanjing']");
                                    CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                }
                                else
                                {
                                    xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changsha']");
                                    CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                }
                                break;
                            case "X":
                                if (specialitem != "XZZ995" && specialitem != "XZZ996" && specialitem != "XZZ997" && specialitem != "XZZ998" && specialitem != "XZZ999")
                                {
                                    xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changsha']");
                                    CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                }
                                break;
                            case "F":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changchun']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "G":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Special']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "N":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Zhengzhou']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "B":
                            case "C":
                            case "D":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Beijing']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "W"://武汉
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Wuhan']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "H":
                                if (specialitem != "HZ1001" && specialitem != "HZ9001")
                                {
                                    xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shenyang']");
                                    CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                }
                                break;
                            case "K"://四川省
                                if (specialitem != "KZ0001")
                                {
                                    xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Chengdu']");
                                    CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                }
                                break;
                            case "R":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Guangzhou']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "Q":
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Yunnan']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            case "A"://陕西省
                                xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Xian']");
                                CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                                break;
                            default:

                                break;
                        }
                        #region  更换LOGO信息
                        {
                            // specialitem already holds six characters, so this equals it. It is
                            // compared against the override node's id list.
                            string special = specialitem.Substring(0, 6);
                            // The VelraRex node, when present with an id attribute, overrides any
                            // regional choice for the codes it lists.
                            xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='VelraRex']");
                            if (xmlNode != null && xmlNode.Attributes["id"] != null)
                            {
                                // Entries are split on commas and compared as is apart from case,
                                // so spaces around an entry count as part of it.
                                List<string> ids = xmlNode.Attributes["id"].Value.Split(',').ToList();
                                var cnt = ids.Where(p => p.Equals(special, StringComparison.CurrentCultureIgnoreCase));
                                // A match replaces CustomerInfo even when a regional node was
                                // chosen above.
                                if (cnt.Count() > 0)
                                    CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                            }
                        }
                        #endregion 更换LOGO信息
                        //验证是否按照医院设置报告信息
                        if ((CustomerInfo != null) && CustomerInfo.Length > 6)
                        {
                            if ((cellcomcn != null))
                            {
                                cellcomcn.Text = CustomerInfo[0].ToString().Trim();
                            }
                            if ((cellcomen != null))
                            {
                                cellcomen.Text = CustomerInfo[1].ToString().Trim();
                            }
                            XRTableCell CellAddress = (XRTableCell)reportModel.FindControl("CellAddress", true);
                            if ((CellAddress != null))
                            {
                                CellAddress.Text = CustomerInfo[2].ToString().Trim();
                            }
                            XRTableCell CellYouBian = (XRTableCell)reportModel.FindControl("CellYouBian", true);
                            if ((CellYouBian != null))
                            {
                                CellYouBian.Text = CustomerInfo[3].ToString().Trim();
                            }
                            XRTableCell CellPhone = (XRTableCell)reportModel.FindControl("CellPhone", true);
                            if ((CellPhone != null))
                            {
                                CellPhone.Text = CustomerInfo[4].ToString().Trim();
                            }
                            XRTableCell CellFax = (XRTableCell)reportModel.FindControl("CellFax", true);
                            if ((CellFax != null))
                            {
                                CellFax.Text = CustomerInfo[5].ToString().Trim();
                            }
                            XRTableCell CellWebAddress = (XRTableCell)reportModel.FindControl("CellWebAddress", true);
                            if ((CellWebAddress != null))
                            {
                                CellWebAddress.Text = CustomerInfo[6].ToString().Trim();
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Non-general copies look up a customer node keyed by the six-character
                        // code, which is placed inside the XPath quotes as text.
                        xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/customer[@key='" + specialitem + "']");
                        //根据医疗机构代码，修改报告对应的报告标题配置信息。
                        CustomerInfo = ReadXml.ReadRptConfig(ds, xmlNode);
                        if (CustomerInfo != null)
                        {
                            // Copies 2, 3 and 9 keep signatures but let the customer config
                            // override them. Any other value besides "1" strips every signature in
                            // the branch below.
                            if (printype == "2" || printype == "3" || printype == "9")
                            {
                                //设置医师签名信息
                                cellcomcn = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                                // In this branch the institution name always comes from index 0.
                                cellcomcn.Text = CustomerInfo[0].ToString().Trim();
                                //定制报告单
                                if (CustomerInfo.Length > 5)
                                {
                                    foreach (DataRow dr in ds.Tables[0].Rows)
                                    {
                                        // Index 1 "true" turns overrides on. Index 2 "true" with a
                                        // non-empty index 5 replaces pzr with that text and clears
                                        // its image flag. Non-empty indexes 3 and 4 do the same
                                        // for jyys and shys.
                                        if (CustomerInfo[1].ToString().Trim().ToLower() == "true")
                                        {
                                            if (CustomerInfo[2].ToString().Trim().ToLower() == "true")
                                            {
                                                if (CustomerInfo[5].ToString() != null && CustomerInfo[5].ToString() != "")
                                                {
                                                    dr["IsPZRDisp"] = "0";
                                                    dr["pzr"] = CustomerInfo[5].ToString().Trim();
                                                }
                                            }
                                            else
                                            {
                                                // Index 2 not "true" blanks the pzr column and its
                                                // flag, so no approver appears on these copies.
                                                dr["IsPZRDisp"] = "0";
                                                dr["pzr"] = "";
                                            }
                                            if (CustomerInfo[3].ToString() != null && CustomerInfo[3].ToString() != "")
                                            {
                                                dr["IsJYYSDisp"] = "0";
                                                dr["jyys"] = CustomerInfo[3].ToString().Trim();
                                            }
                                            if (CustomerInfo[4].ToString() != null && CustomerInfo[4].ToString() != "")
                                            {
                                                dr["IsSHYSDisp"] = "0";
                                                dr["shys"] = CustomerInfo[4].ToString().Trim();
                                            }
                                        }
                                        else
                                        {
                                            // Index 1 not "true" keeps the doctor columns but
                                            // clears all three display flags, so no signature
                                            // image is shown.
                                            dr["IsPZRDisp"] = "0";
                                            dr["IsJYYSDisp"] = "0";
                                            dr["IsSHYSDisp"] = "0";
                                        }
                                    }
                                }//CustomerInfo.Length
                            }
                            //标识0组建定制临床类报告，
                            else
                            {
                                // Every row loses its doctor columns and flags, as the two lines
                                // above this branch state.
                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    dr["pzr"] = "";
                                    dr["jyys"] = "";
                                    dr["shys"] = "";
                                    dr["IsPZRDisp"] = "0";
                                    dr["IsJYYSDisp"] = "0";
                                    dr["IsSHYSDisp"] = "0";
                                }
                                // The name comes from index 0, and the logo and xrTableCellbh are
                                // hidden when the template has them.
                                cellcomcn = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                                cellcomcn.Text = CustomerInfo[0].ToString().Trim();
                                if (reportModel.FindControl("adiconlogo", true) != null)
                                {
                                    XRPictureBox xrpicture = (XRPictureBox)reportModel.FindControl("adiconlogo", true);
                                    xrpicture.Visible = false;
                                }
                                if (reportModel.FindControl("xrTableCellbh", true) != null)
                                {
                                    (reportModel.FindControl("xrTableCellbh", true) as XRControl).Visible = false;
                                }
                            }
                        }
                        else
                        {
                            // With no customer config, the same stripping applies, but the
                            // institution name falls back to byh from the first data row.
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                dr["pzr"] = "";
                                dr["jyys"] = "";
                                dr["shys"] = "";
                                dr["IsPZRDisp"] = "0";
                                dr["IsJYYSDisp"] = "0";
                                dr["IsSHYSDisp"] = "0";
                            }
                            cellcomcn = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                            cellcomcn.Text = copyCom;
                            if (reportModel.FindControl("adiconlogo", true) != null)
                            {
                                XRPictureBox xrpicture = (XRPictureBox)reportModel.FindControl("adiconlogo", true);
                                xrpicture.Visible = false;
                            }
                            if (reportModel.FindControl("xrTableCellbh", true) != null)
                            {
                                (reportModel.FindControl("xrTableCellbh", true) as XRControl).Visible = false;
                            }
                        }
                    }

                    // After the branch, the customer node is read again to decide whether the
                    // center title gives way to the customer's name.
                    xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/customer[@key='" + specialitem + "']");

                    // isShowCenterTitle "false", in any case, puts the node's name attribute into
                    // the Chinese title and empties the English one. A matched node must carry
                    // isShowCenterTitle, because reading Value on a missing attribute throws
                    // NullReferenceException.
                    if (cellcomcn != null && cellcomen != null && xmlNode != null && xmlNode.Attributes["isShowCenterTitle"].Value != null && xmlNode.Attributes["isShowCenterTitle"].Value.ToLower() == "false")
                    {
                        cellcomcn.Text = xmlNode.Attributes["name"].Value.Trim();
                        cellcomen.Text = "";
                    }
                    else
                    {
                        // Otherwise the config is loaded again from disk, and the twotitle node
                        // for the code supplies the English title when its blIsShow is "true".
                        xmlDoc = new System.Xml.XmlDocument();
                        xmlDoc.XmlResolver = null;
                        try
                        {
                            xmlDoc.Load(context.Server.MapPath(rptConfigUrl));
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/twotitle/customer[@key='" + specialitem + "']");
                        // A matched twotitle node must carry blIsShow and name for this test to
                        // run without throwing.
                        if (cellcomen != null && xmlNode != null && xmlNode.Attributes["blIsShow"].Value != null && xmlNode.Attributes["blIsShow"].Value.ToLower() == "true")
                            cellcomen.Text = xmlNode.Attributes["name"].Value.Trim();
                    }

                    //是否对“送检医院”进行处理
                    xmlNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/customer[@key='" + specialitem + "']");
                    // isShowSJHosp "false" clears the sending-hospital label. A matched customer
                    // node must carry this attribute for the same reason as above.
                    if (xmlNode != null && xmlNode.Attributes["isShowSJHosp"].Value != null && xmlNode.Attributes["isShowSJHosp"].Value.ToLower() == "false")
                    {
                        XRTableCell xrcellSendCom = (XRTableCell)reportModel.FindControl("xrcellSendCom", true);
                        XRTableCell xrcellSendComValue = (XRTableCell)reportModel.FindControl("xrcellSendComValue", true);
                        if (xrcellSendCom != null)
                        {
                            xrcellSendCom.Text = "";
                        }
                        if (xrcellSendComValue != null)
                        {
                            // When the value cell exists it is hidden; the byh column is blanked
                            // in every row only when the template lacks that cell.
                            xrcellSendComValue.Visible = false;
                        }
                        else
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                dr["byh"] = "";
                            }
                        }
                    }
                    #endregion
                }
            }



            // Rows and the report model are both edited in place. The caller must assign this
            // DataSet as the model's DataSource for the edits to appear.
            return ds;
        }

        #endregion 绑定临床研究报告
        #region PDF格式病理报告
        /// <summary>
        /// 取得PDF格式病理报告
        /// </summary>
        /// <param name="simpleid">医嘱编号</param>
        /// <param name="context">上下文</param>
        /// <returns></returns>
        public string GetYCBLReport(string simpleid, string reportmodeltype, string pagetype, HttpContext context, string ybzt, string source)
        {
            XtraReport reportModel = new XtraReport();
            String masterReportUrl = "";
            Bravilia.Report.Configuration.WebConfigApplicationSettings webConfig = new Bravilia.Report.Configuration.WebConfigApplicationSettings();
            // The template is the BLReportYC setting under the report folder. A returned-specimen
            // variant is found by replacing "延迟" in this path.
            masterReportUrl = webConfig.RptPath + System.Configuration.ConfigurationManager.AppSettings["BLReportYC"];
            // 根据申请单患者信息调整报告路径
            if (ybzt.Trim() == "t" && System.IO.File.Exists(masterReportUrl.Replace("延迟", "退检")))
            {
                // For ybzt "t" after trimming, the path with "延迟" replaced by "退检" is used only if
                // that file exists; otherwise the delayed template serves both. BindBLReport
                // compares ybzt as passed, without trimming.
                masterReportUrl = masterReportUrl.Replace("延迟", "退检");
            }
            // 装载病理报告模板.
            try
            {
                reportModel = ReportClass.LoadReportFile(masterReportUrl);
                // Passes IsFlag "0", so doctor signatures are resolved, and an empty ReportType,
                // so the general pathology query runs.
                DataSet ds = BindBLReport(source, ref reportModel, simpleid, "0", context, ybzt, "");
                reportModel.DataSource = ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The PDF name is built from simpleid rather than a fresh GUID, and the empty last
            // argument is passed through.
            return CommonHelper.GetPDFFilePath(reportModel, simpleid, context, "");
        }
        /// <summary>
        /// 取得PDF格式病理报告
        /// </summary>
        /// <param name="ybid">医嘱编号</param>
        /// <param name="context">上下文</param>
        /// <returns></returns>
        public string GetYCFZBLReport(string ybid, string reporttype, HttpContext context, string ybzt, string source)
        {

            XtraReport reportModel = new XtraReport();
            String masterReportUrl = "";
            String xbzdmasterReportUrl = "";
            Bravilia.Report.Configuration.WebConfigApplicationSettings webConfig = new Bravilia.Report.Configuration.WebConfigApplicationSettings();
            xbzdmasterReportUrl = webConfig.XbzdTemplate;
            masterReportUrl = webConfig.RptPath + System.Configuration.ConfigurationManager.AppSettings["BLReportYC"];
            // 根据申请单患者信息调整报告路径
            if (ybzt.Trim() == "t" && System.IO.File.Exists(masterReportUrl.Replace("延迟", "退检")))
            {
                masterReportUrl = masterReportUrl.Replace("延迟", "退检");
            }
            // 装载病理报告模板.
            try
            {
                reportModel = ReportClass.LoadReportFile(masterReportUrl);
                // reporttype is forwarded, so the exact text "分子病理" switches BindBLReport to the
                // molecular pathology query.
                DataSet ds = BindBLReport(source, ref reportModel, ybid, "0", context, ybzt, reporttype);
                reportModel.DataSource = ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Named after ybid, with its first six characters as the last argument. ybid needs at
            // least six characters or Substring throws.
            return CommonHelper.GetPDFFilePath(reportModel, ybid, context, ybid.Substring(0, 6));
        }
        #endregion PDF格式病理报告
        #region 绑定病理报告
        /// <summary>
        /// 绑定病理报告
        /// </summary>
        /// <param name="reportModel">报告对象</param>
        /// <param name="ybbh">医嘱编号</param>
        /// <param name="IsFlag">IsFalg</param>
        /// <param name="context">context</param>
        /// <returns></returns>
        public DataSet BindBLReport(string source, ref XtraReport reportModel, string ybbh, string IsFlag, HttpContext context, string ybzt, string ReportType = "")
        {
            // Builds its own ReportWebBiz on the "Connection" area instead of using the instance
            // field, so the constructor's area does not affect pathology queries.
            ReportWebBiz report = new ReportWebBiz("Connection");
            DataSet ds = null;

            // The exact text "分子病理" selects the molecular pathology detail query. Any other value,
            // including the empty default, selects the general pathology query.
            if (ReportType == "分子病理")
            {
                ds = report.GetYCfzblxReportDetail(ybbh);
            }
            else
            {
                ds = report.GetYCPathologyReportDetail(ybbh);
            }
            try
            {
                // Copies the first lis_ycb row's shsj into the first t_bljbxxb row's bgtime. If
                // either table or row is missing, the exception is swallowed and bgtime keeps its
                // fetched value.
                ds.Tables["t_bljbxxb"].Rows[0]["bgtime"] = ds.Tables["lis_ycb"].Rows[0]["shsj"];
            }
            catch (Exception ex)


            { }

            XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.XmlResolver = null;
            String rptConfigUrl = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
            // Unlike the clinical path, this load is not wrapped, so its exception reaches the
            // caller directly. ReportConfigUrl must be set.
            xmlDoc.Load(context.Server.MapPath(rptConfigUrl));

            string strybid = "";
            string strbzlbid = "";
            string specialitem = "";
            string copyCom = "";
            string strcjtime = "";
            if ((ds.Tables[0].Rows.Count > 0))
            {
                // The first row drives everything below. Its ybid supplies the institution code,
                // and its cyrq is the collection time checked for midnight.
                strybid = ds.Tables[0].Rows[0]["ybid"].ToString();
                strbzlbid = ds.Tables[0].Rows[0]["bzlbid"].ToString();
                strybid = ds.Tables[0].Rows[0]["ybid"].ToString();
                // Substring(0, 6) requires ybid to have at least six characters.
                specialitem = ds.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);
                strcjtime = ds.Tables[0].Rows[0]["cyrq"].ToString();
                // Hospital data for the code is merged into ds before header lookup, so both the
                // report and GetXmlRptConfig receive it with the pathology tables.
                ds.Merge(HospitalBiz.LoadReportHospital(specialitem));
                WebConfigApplicationSettings webConfig = new WebConfigApplicationSettings();
                switch (IsFlag)
                {
                    case "0":
                        //根据医师代码，判断是否存在该用户，以及该用户是否存在签照。  如果存在，改变报告单里面签照显示标志。
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The diagnosing doctor's signature is resolved for every code, using
                            // the same path rule as the clinical report.
                            if (ReportClass.CheckSignatureEx(webConfig.SignPath + dr["zddoctor"].ToString().Trim() + webConfig.Signature))
                            {
                                dr["IsZDYSDisp"] = "1";
                                dr["zddoctor"] = webConfig.SignPath + dr["zddoctor"].ToString().Trim() + webConfig.Signature;
                            }
                            else
                            {
                                dr["IsZDYSDisp"] = "0";
                            }
                            // Codes starting with "R", in any case, skip the reviewing doctor and
                            // approver lookups, so those columns and flags stay as fetched.
                            if (specialitem.Substring(0, 1).ToUpper() != "R")
                            {
                                if (ReportClass.CheckSignatureEx(webConfig.SignPath + dr["shdoctor"].ToString().Trim() + webConfig.Signature))
                                {
                                    dr["IsSHYSDisp"] = "1";
                                    dr["shdoctor"] = webConfig.SignPath + dr["shdoctor"].ToString().Trim() + webConfig.Signature;
                                }
                                else
                                {
                                    dr["IsSHYSDisp"] = "0";
                                }
                                if (ReportClass.CheckSignatureEx(webConfig.SignPath + dr["pzr"].ToString().Trim() + webConfig.Signature))
                                {
                                    dr["IsPZRDisp"] = "1";
                                    dr["pzr"] = webConfig.SignPath + dr["pzr"].ToString().Trim() + webConfig.Signature;
                                }
                                else
                                {
                                    dr["IsPZRDisp"] = "0";
                                }
                            }
                        }
                        break;
                }

                if (ds.Tables.Count < 1)
                {
                    return ds;
                }

                if (specialitem != "" || specialitem != String.Empty)
                {
                    String[] CustomerInfo = null;

                    #region 取医疗机构信息
                    //添加医疗机构信息
                    CustomerInfo = ReadXml.GetXmlRptConfig(context, source, specialitem, ds);
                    //添加医疗机构信息 
                    XRTableCell cellcomcn = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                    XRTableCell cellcomen = (XRTableCell)reportModel.FindControl("cellHosNameEN", true);
                    if ((cellcomcn != null) && CustomerInfo != null)
                    {
                        cellcomcn.Text = CustomerInfo[0].ToString().Trim();
                    }
                    if ((cellcomen != null) && CustomerInfo != null)
                    {
                        cellcomen.Text = CustomerInfo[1].ToString().Trim();
                    }
                    XRTableCell CellAddress = (XRTableCell)reportModel.FindControl("CellAddress", true);
                    if ((CellAddress != null) && CustomerInfo != null)
                    {
                        CellAddress.Text = CustomerInfo[2].ToString().Trim();
                    }
                    XRTableCell CellPhone = (XRTableCell)reportModel.FindControl("CellPhone", true);
                    if ((CellPhone != null) && CustomerInfo != null)
                    {
                        // Phone is read from index 7 here, not index 4 as in the clinical general
                        // copy. When CellPhone exists, a non-null array must have at least eight
                        // entries.
                        CellPhone.Text = CustomerInfo[7].ToString().Trim();
                    }
                    #endregion
                    try
                    {
                        XRTableCell cellHosNameCN_YCorTJ = (XRTableCell)reportModel.FindControl("cellHosNameCN_YCorTJ", true);
                        XRTableCell cellExplain_YCorTJ = (XRTableCell)reportModel.FindControl("cellExplain_YCorTJ", true);
                        XRTableCell cellbgrq_YC = (XRTableCell)reportModel.FindControl("cellbgrq_YC", true);
                        XRTableCell cellbgrq_YCField = (XRTableCell)reportModel.FindControl("cellbgrq_YCField", true);
                        XRTableCell cell_YCorTJContent = (XRTableCell)reportModel.FindControl("cell_YCorTJContent", true);

                        // Titles follow the ybzt argument as given, not a database lookup. "y"
                        // gives the delayed texts, "t" gives the returned texts with blank report
                        // dates, and any other value keeps the template.
                        if (ybzt == "y")
                        {
                            if (cellHosNameCN_YCorTJ != null)
                            {
                                cellHosNameCN_YCorTJ.Text = "延迟报告通知单";
                            }
                            if (cellExplain_YCorTJ != null)
                            {
                                cellExplain_YCorTJ.Text = "延迟发放原因：";
                            }
                            if (cell_YCorTJContent != null)
                            {
                                cell_YCorTJContent.Text = "延迟内容：";
                            }
                        }
                        if (ybzt == "t")
                        {
                            if (cellHosNameCN_YCorTJ != null)
                            {
                                cellHosNameCN_YCorTJ.Text = "退检报告通知单";
                            }
                            if (cellExplain_YCorTJ != null)
                            {
                                cellExplain_YCorTJ.Text = "退检发放原因：";
                            }
                            if (cellbgrq_YC != null)
                            {
                                cellbgrq_YC.Text = "";
                            }
                            if (cellbgrq_YCField != null)
                            {
                                cellbgrq_YCField.Text = "";
                            }
                            if (cell_YCorTJContent != null)
                            {
                                cell_YCorTJContent.Text = "退检内容：";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rewraps with a fixed prefix, carrying the caught message and its
                        // InnerException.
                        throw new Exception("调用延迟（退检）报告模板发生异常：" + ex.Message, ex.InnerException);
                    }
                    #region 采集时间显示格式处理
                    try
                    {
                        XRTableCell xrTableCJTime = (XRTableCell)reportModel.FindControl("xrTableCJTime", true);
                        if (xrTableCJTime != null)
                        {
                            DateTime dt;
                            // Same midnight rule as the clinical report, applied to cyrq from the
                            // first row. A cell without a binding throws here and is rewrapped.
                            if (DateTime.TryParse(strcjtime, out dt))
                            {
                                if (dt.ToString("HH:mm") == "00:00")
                                {
                                    ((XRBinding)xrTableCJTime.DataBindings.FirstOrDefault()).FormatString = "{0:yyyy-MM-dd}";
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("采集时间显示格式：" + ex.Message, ex.InnerException);
                    }
                    #endregion
                    try
                    {
                        // Same logo swap for the two listed codes as the clinical report, kept
                        // only when the image file check passes.
                        if (specialitem.ToUpper().Trim() == "R20001" || specialitem.ToUpper().Trim() == "R31032")
                        {
                            XRPictureBox adiconlogo = (XRPictureBox)reportModel.FindControl("adiconlogo", true);
                            if (adiconlogo != null)
                            {
                                String imageUrl = webConfig.SignPath + "zhongxinR20001.png";
                                if (specialitem.ToUpper().Trim() == "R31032")
                                {
                                    imageUrl = webConfig.SignPath + "zhongxinR31032.png";
                                }
                                if (ReportClass.CheckSignatureEx(imageUrl))
                                {
                                    adiconlogo.ImageUrl = imageUrl;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("更换LOGO信息异常说明：" + ex.Message, ex.InnerException);
                    }
                }

            }
            // Returned with rows edited in place; the caller assigns it as the model's DataSource
            // before rendering.
            return ds;
        }
        #endregion 绑定病理报告
    }
}
