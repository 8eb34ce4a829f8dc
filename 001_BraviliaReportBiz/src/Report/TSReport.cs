/*
 * Builds a TS report PDF for one sample. GetTsReport takes the part of the sample id before "$",
 * looks up the template id and an optional picture through the report field's ReportWebBiz, picks
 * a layout file path from app settings and loads it into a new XtraReport. BindTSReport then
 * fetches the detail DataSet, turns signer names into signature file paths, expands packed sub
 * rows into dtTemp, and fills header cells from branch and customer settings in an XML file. The
 * filled DataSet becomes the report's DataSource, and CommonHelper.GetPDFFilePath returns the
 * path. The layout must be loaded before binding, because binding finds controls in it.
 */
using System;
using System.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using log4net;
using System.Web;
using Bravilia.Report.Configuration;
using System.Xml;
using System.Drawing;
using System.IO;
using System.Configuration;

namespace Bravilia.Report.Biz.Report
{
    /// <summary>
    /// TS报告
    /// </summary>
    public class TSReport
    {
        /// <summary>
        /// Every database query in this class goes through this instance, built from the connection
        /// or area name given to the constructor.
        /// </summary>
        private ReportWebBiz report;
        public TSReport()
        {
            report = new ReportWebBiz("Connection");
        }
        /// <summary>
        /// A call with no argument resolves to the parameterless constructor above, and both end up
        /// with a "Connection" ReportWebBiz.
        /// </summary>
        public TSReport(string area = "Connection")
        {
            report = new ReportWebBiz(area);
        }
        /// <summary>
        /// Only the ybid value, not the user name, selects the X12005 layout here, and only for
        /// report 25. Its first six characters are passed on, so ybid must be at least six
        /// characters long or Substring throws.
        /// </summary>
        public string GetTsReport(string simpleid, HttpContext context, string ybid)
        {
            string reportid = string.Empty;
            XtraReport reportModel = new XtraReport();
            WebConfigApplicationSettings settings = new WebConfigApplicationSettings();
            // For "A1$B2", AssyNum[0] is "A1". An id without "$" gives a one-element array holding
            // the whole id, so index 0 always exists. The full simpleid, not AssyNum[0], is what
            // BindTSReport queries.
            string[] AssyNum = simpleid.Split('$');
            // An empty report id, returned when no template row exists, makes the key "sp_" and
            // matches none of the special cases below.
            reportid = GetTSReportId(AssyNum[0]);
            byte[] rptImage = GetTSReportImage(AssyNum[0]);
            // For report id "9" the key is "sp_9". The setting's value is a file name under
            // settings.RptPath, joined with a backslash.
            string configKey = "sp_" + reportid;
            string reportPath = ConfigurationManager.AppSettings[configKey];

            string path1 = settings.RptPath + "\\" + reportPath;
            // Each special case replaces both reportPath and path1. When none matches, the generic
            // "sp_" layout stays.
            if (context.User.Identity.Name.ToUpper().Trim() == "KL2004" && reportid == "9")
            {
                reportPath = ConfigurationManager.AppSettings["kl2004"];
                path1 = settings.RptPath + "\\" + reportPath;
            }
            if (ybid.ToUpper() == "X12005" && reportid == "25")
            {
                reportPath = ConfigurationManager.AppSettings["X12005_TS_25"];
                path1 = settings.RptPath + "\\" + reportPath;
            }
            // The layout must be loaded before BindTSReport, which looks up named cells and
            // picture boxes in this model.
            reportModel.LoadLayout(path1);

            // "0" is passed as IsFlag, so the signature and sub-row handling in BindTSReport
            // always runs for these callers.
            DataSet ds = BindTSReport(ref reportModel, simpleid, reportid, "0", context, rptImage);  //加载数据 			                     
            ((DevExpress.XtraReports.UI.XtraReportBase)(reportModel)).DataSource = ds; //绑定数据

            // The DataSource is set only after binding has finished changing the rows, including
            // the signature paths and the cleared byh values.
            return CommonHelper.GetPDFFilePath(reportModel, simpleid, context, ybid.Substring(0, 6));
        }
        /// <summary>
        /// This overload reads every override from the logged-in user name. For X12005 the
        /// templates for reports 25, 1, 21 and 7 each have their own setting. The reportid checks
        /// exclude one another, so at most one override fires.
        /// </summary>
        public string GetTsReport(string simpleid, HttpContext context)
        {
            string reportid = string.Empty;
            XtraReport reportModel = new XtraReport();
            WebConfigApplicationSettings settings = new WebConfigApplicationSettings();
            string[] AssyNum = simpleid.Split('$');
            reportid = GetTSReportId(AssyNum[0]);
            byte[] rptImage = GetTSReportImage(AssyNum[0]);
            string configKey = "sp_" + reportid;
            string reportPath = ConfigurationManager.AppSettings[configKey];

            string path1 = settings.RptPath + "\\" + reportPath;
            if (context.User.Identity.Name.ToUpper().Trim() == "KL2004" && reportid == "9")
            {
                reportPath = ConfigurationManager.AppSettings["kl2004"];
                path1 = settings.RptPath + "\\" + reportPath;
            }
            if (context.User.Identity.Name.ToUpper().Trim() == "X12005" && reportid == "25")
            {
                reportPath = ConfigurationManager.AppSettings["X12005_TS_25"];
                path1 = settings.RptPath + "\\" + reportPath;
            }
            if (context.User.Identity.Name.ToUpper().Trim() == "X12005" && reportid == "1")
            {
                reportPath = ConfigurationManager.AppSettings["X12005_TS_1"];
                path1 = settings.RptPath + "\\" + reportPath;
            }
            if (context.User.Identity.Name.ToUpper().Trim() == "X12005" && reportid == "21")
            {
                reportPath = ConfigurationManager.AppSettings["X12005_TS_21"];
                path1 = settings.RptPath + "\\" + reportPath;
            }
            if (context.User.Identity.Name.ToUpper().Trim() == "X12005" && reportid == "7")
            {
                reportPath = ConfigurationManager.AppSettings["X12005_TS_7"];
                path1 = settings.RptPath + "\\" + reportPath;
            }
            reportModel.LoadLayout(path1);

            DataSet ds = BindTSReport(ref reportModel, simpleid, reportid, "0", context, rptImage);  //加载数据 			                     
            ((DevExpress.XtraReports.UI.XtraReportBase)(reportModel)).DataSource = ds; //绑定数据

            // An empty string is passed where the other overload passes the first six characters
            // of ybid.
            return CommonHelper.GetPDFFilePath(reportModel, simpleid, context, "");
        }
        /// <summary>
        /// 绑定TS报告数据
        /// </summary>
        /// <param name="reportModel"></param>
        /// <param name="id"></param>
        /// <param name="typeid"></param>
        /// <param name="IsFlag"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public DataSet BindTSReport(ref XtraReport reportModel, string id, string typeid, string IsFlag, HttpContext context, byte[] rptImage)
        {
            // medCode stays "" when the detail query returns no rows, and then every header step
            // below is skipped.
            string medCode = "";
            DataSet dsTemp = new DataSet();
            WebConfigApplicationSettings settings = new WebConfigApplicationSettings();
            // Samples whose template id equals the "wsid" setting use the second detail query. The
            // same comparison later keeps them out of the sub-row expansion.
            if (typeid == System.Configuration.ConfigurationManager.AppSettings["wsid"])
                dsTemp = report.GetSpecialDetail2(id);
            else
                dsTemp = report.GetSpecialDetail(id);

            string xmlPath = System.Configuration.ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();

            // Both null and an empty first table return dsTemp unchanged. Tables[0] is read
            // without a count check, so a non-null DataSet must hold at least one table.
            if (dsTemp != null && dsTemp.Tables[0].Rows.Count > 0)
            {
                // The customer code is the first six characters of ybid, so ybid must be at least
                // six long. Its first character later picks the branch, for example "176008" gives
                // "1".
                medCode = dsTemp.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);
                // Only "0" has work to do. Any other flag skips straight to the header settings.
                switch (IsFlag)
                {
                    case "0":
                        foreach (DataRow r in dsTemp.Tables["dtSpecialDetail"].Rows)
                        {
                            #region 判断签名是否存在
                            // For each of jyys, shys and pzr, the candidate path is SignPath +
                            // trimmed name + Signature. When CheckSignatureEx accepts it, the
                            // Is…Disp flag becomes "1" and the column holds the full path.
                            // Otherwise the flag is "0" and the column keeps the bare name.
                            if (ReportClass.CheckSignatureEx(settings.SignPath + r["jyys"].ToString().Trim() + settings.Signature) == true)
                            {
                                r["IsJYYSDisp"] = "1";
                                r["jyys"] = settings.SignPath + r["jyys"].ToString().Trim() + settings.Signature;
                            }
                            else
                            {
                                r["IsJYYSDisp"] = "0";
                            }
                            if (ReportClass.CheckSignatureEx(settings.SignPath + r["shys"].ToString().Trim() + settings.Signature) == true)
                            {
                                r["IsSHYSDisp"] = "1";
                                r["shys"] = settings.SignPath + r["shys"].ToString().Trim() + settings.Signature;
                            }
                            else
                            {
                                r["IsSHYSDisp"] = "0";
                            }
                            if (ReportClass.CheckSignatureEx(settings.SignPath + r["pzr"].ToString().Trim() + settings.Signature) == true)
                            {
                                r["IsPZRDisp"] = "1";
                                r["pzr"] = settings.SignPath + r["pzr"].ToString().Trim() + settings.Signature;
                            }
                            else
                            {
                                r["IsPZRDisp"] = "0";
                            }
                            #endregion
                        }
                        // Runs only for non-wsid samples that have a non-empty dtSub table. dtTemp
                        // must already exist in the DataSet with the columns set below, because
                        // NewRow is called on it directly.
                        if (typeid != System.Configuration.ConfigurationManager.AppSettings["wsid"] && dsTemp.Tables.Count > 1 && dsTemp.Tables["dtSub"] != null && dsTemp.Tables["dtSub"].Rows.Count > 0)
                        {
                            foreach (DataRow r in dsTemp.Tables["dtSub"].Rows)
                            {
                                // The packed text is split on carriage returns only. A "\r\n"
                                // break leaves "\n" at the start of the next part, and Trim
                                // removes it.
                                var strArrary = r["a"].ToString().Trim().Split('\r');
                                // Rows with fewer than six parts are skipped, and parts after the
                                // sixth are ignored. For example, "1\rA\rB\rC\rD\rE" fills Number
                                // "1" through CK "E".
                                if (strArrary != null && strArrary.Length > 5)
                                {
                                    var newRow = dsTemp.Tables["dtTemp"].NewRow();
                                    newRow["Number"] = strArrary[0].ToString().Trim();
                                    newRow["JCBZ"] = strArrary[1].ToString().Trim();
                                    newRow["En"] = strArrary[2].ToString().Trim();
                                    newRow["Result"] = strArrary[3].ToString().Trim();
                                    newRow["Loop"] = strArrary[4].ToString().Trim();
                                    newRow["CK"] = strArrary[5].ToString().Trim();
                                    // The id column must hold an integer string, because int.Parse
                                    // throws on anything else and stops the whole binding.
                                    newRow["id"] = int.Parse(r["id"].ToString().Trim());
                                    dsTemp.Tables["dtTemp"].Rows.Add(newRow);
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
                // Every branch and customer lookup below is keyed on medCode.
                if (medCode != "" || medCode != string.Empty)
                {
                    //绑定医院配置
                    string[] hospitalConfig = null;
                    string provinceCode = "";
                    // The label is swapped only for customer 176008, and only when the cell still
                    // shows exactly "门诊/住院号:".
                    XRTableCell xrTabCell72 = (XRTableCell)reportModel.FindControl("xrTableCell72", true);
                    if (xrTabCell72 != null && medCode.ToUpper().Trim() == "176008" && xrTabCell72.Text == "门诊/住院号:")
                        xrTabCell72.Text = "病  历  号 :";
                    //报告加图信息
                    if (rptImage != null)
                    {
                        // When a picture exists, the layout must contain xrPictureBox6, because
                        // the result of FindControl is used without a null check. The bytes are
                        // stored in Tag and are decoded only when the box prints.
                        XRPictureBox xrpic1 = (XRPictureBox)reportModel.FindControl("xrPictureBox6", true);
                        xrpic1.Tag = rptImage;
                        xrpic1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(pic_BeforePrint);
                    }

                    //绑定医院配置存储表
                    if (dsTemp.Tables.IndexOf("configureInfo") < 0)
                    {
                        // The table gets fourteen untyped columns and is added only when the
                        // DataSet lacks it, so an existing configureInfo table is reused as it is
                        // before ReadXml.ReadRptConfig receives dsTemp.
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
                        dsTemp.Tables.Add(dt);
                    }
                    //根据UPS自定义地址 读取XML文件
                    XmlDocument xmlDoc = new XmlDocument();//创建对象实例
                    // A null resolver means no external DTDs or entities are fetched while the
                    // configuration file loads.
                    xmlDoc.XmlResolver = null;
                    try
                    {
                        // ReportConfigUrl is a virtual path, mapped to a physical file by the
                        // current request. A load failure is rethrown and stops the report.
                        xmlDoc.Load(context.Server.MapPath(xmlPath));//加载XML文件
                    }
                    catch (Exception xe)
                    {
                        throw xe;
                    }

                    XmlNode N = null;
                    // Only the first character of the customer code chooses the branch node. The
                    // comparison is upper-cased, so "x" and "X" land in the same case.
                    provinceCode = medCode.Substring(0, 1);
                    switch (provinceCode.ToUpper())
                    {
                        case "1":  //杭州
                            {
                                // The two-argument call gives the array used below for the address
                                // cells. The second call passes the report title for the same
                                // node, and its return value is not kept.
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Hangzhou']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "2":  //南京
                            {
                                // 2K1002, HZ1001, HZ9001 and KZ0001 get no branch config, so
                                // hospitalConfig stays null. Any code without a case also leaves
                                // it null, and the address cells below then keep their layout
                                // text.
                                if(medCode != "2K1002")
                                {
                                    N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanjing']");
                                    hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                    ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                }
                                break;
                            }
                        case "3":  //福州                            
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Fuzhou']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp,N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "4":  //济南                            
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Jinan']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp,N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "5":  //合肥                            
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Hefei']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp,N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "6":   //上海                            
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shanghai']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp,N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "7":   //南昌                            
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanchang']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        // Branch "8" gets its configuration read, but the address, zip, phone, fax
                        // and web cells below skip it, so they keep the text in the layout.
                        case "8":  //北部分公司                        
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='AllBranchCompany']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp,N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        // Several letters share a node: X and Z read Changsha, F and G Changchun,
                        // B, C and D Beijing, and R and U Guangzhou.
                        case "X":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changsha']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "Z":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changsha']");//修改智能XML,再次统一读取
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "F":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changchun']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "G":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changchun']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "N":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Zhengzhou']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "B":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Beijing']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "C":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Beijing']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "D":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Beijing']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "W":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Wuhan']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                break;
                            }
                        case "H":
                            {
                                // isFlag is true only for HZ9001, so every "H" code except HZ1001
                                // and HZ9001 reads the Shenyang node.
                                if (medCode != "HZ1001")
                                {
                                    bool isFlag = medCode != "HZ9001" ? false : true;
                                    if (!isFlag)
                                    {
                                        N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shenyang']");
                                        hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                        ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                    }
                                }
                                break;
                            }
                        case "K":
                            {
                                if (medCode != "KZ0001")
                                {
                                    N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Chengdu']");
                                    hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                    ReadXml.ReadRptConfig(dsTemp, N, "串联质谱（MS/MS）检测报告");
                                }
                                break;
                            }
                        // R, U and Q make only the two-argument call and skip the titled second
                        // call that every other branch makes.
                        case "R":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Guangzhou']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                break;
                            }
                        case "U":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Guangzhou']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                break;
                            }
                        case "Q":
                            {
                                N = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Yunnan']");
                                hospitalConfig = ReadXml.ReadRptConfig(dsTemp, N);
                                break;
                            }
                        default:
                            break;
                    }
                    // Both name cells take title_1 and title_2 from the first detail row whether
                    // or not a branch matched. The customer settings further down may override
                    // them.
                    XRTableCell cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                    XRTableCell cellHosNameEN = (XRTableCell)reportModel.FindControl("cellHosNameEN", true);
                    if (cellHosNameCN != null)
                        cellHosNameCN.Text = dsTemp.Tables[0].Rows[0]["title_1"].ToString();
                    if (cellHosNameEN != null)
                        cellHosNameEN.Text = dsTemp.Tables[0].Rows[0]["title_2"].ToString();

                    XRTableCell CellAddress = (XRTableCell)reportModel.FindControl("CellAddress", true);
                    // Elements 2 to 6 of hospitalConfig fill the address, zip, phone, fax and web
                    // cells in that order, so the array needs at least seven entries. Each cell is
                    // written only when it exists in the layout, a branch was read, and the branch
                    // is not "8".
                    if (CellAddress != null && hospitalConfig != null && provinceCode.ToUpper() != "8")
                        CellAddress.Text = hospitalConfig[2].ToString().Trim();
                    XRTableCell CellYouBian = (XRTableCell)reportModel.FindControl("CellYouBian", true);
                    if (CellYouBian != null && hospitalConfig != null && provinceCode.ToUpper() != "8")
                        CellYouBian.Text = hospitalConfig[3].ToString().Trim();
                    XRTableCell CellPhone = (XRTableCell)reportModel.FindControl("CellPhone", true);
                    if (CellPhone != null && hospitalConfig != null && provinceCode.ToUpper() != "8")
                        CellPhone.Text = hospitalConfig[4].ToString().Trim();
                    XRTableCell CellFax = (XRTableCell)reportModel.FindControl("CellFax", true);
                    if (CellFax != null && hospitalConfig != null && provinceCode.ToUpper() != "8")
                        CellFax.Text = hospitalConfig[5].ToString().Trim();
                    XRTableCell CellWebAddress = (XRTableCell)reportModel.FindControl("CellWebAddress", true);
                    if (CellWebAddress != null && hospitalConfig != null && provinceCode.ToUpper() != "8")
                        CellWebAddress.Text = hospitalConfig[6].ToString().Trim();
                    //绑定部分客户显示样式
                    XmlNode xNode = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/customer[@key='" + medCode + "']");
                    // The customer node is matched on the full six-character code. A matching node
                    // must carry isShowCenterTitle, because a missing attribute is dereferenced
                    // before its Value is checked. "false", in any case, replaces the Chinese
                    // title with the node's name attribute and blanks the English title.
                    if (cellHosNameCN != null && cellHosNameEN != null && xNode != null && xNode.Attributes["isShowCenterTitle"].Value != null && xNode.Attributes["isShowCenterTitle"].Value.ToLower() == "false")
                    {
                        cellHosNameCN.Text = xNode.Attributes["name"].Value.Trim();
                        cellHosNameEN.Text = "";
                        // This is checked only after the title override, and it needs an
                        // isShowSJHosp attribute on the same node. When the value is "false", the
                        // xrcellSendComValue cell is hidden. If the layout has no such cell, byh
                        // is blanked in every row of the first table instead.
                        if (xNode != null && xNode.Attributes["isShowSJHosp"].Value != null && xNode.Attributes["isShowSJHosp"].Value.ToLower() == "false")
                        {
                            XRTableCell xrTabUidCustomerValue = (XRTableCell)reportModel.FindControl("xrcellSendComValue", true);
                            if (xrTabUidCustomerValue != null)
                                xrTabUidCustomerValue.Visible = false;
                            else
                            {
                                foreach (DataRow r in dsTemp.Tables[0].Rows)
                                {
                                    r["byh"] = "";
                                }
                            }
                        }
                    }
                }
            }
            // The same DataSet is returned whether or not it was changed, including null when the
            // detail query gave null.
            return dsTemp;
        }

        private void pic_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The picture bytes come from the Tag set in BindTSReport. They are decoded when the
            // box prints and stretched to its bounds.
            byte[] imageData = ((XRPictureBox)sender).Tag as byte[];
            ((XRPictureBox)sender).Sizing = ImageSizeMode.StretchImage;
            ((XRPictureBox)sender).Image = Image.FromStream(new MemoryStream(imageData));
        }
        /// <summary>
        /// 公共方法，根据配置表获取报告应用模板id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetTSReportId(string id)
        {
            // Returns "" when the query yields no row. Otherwise it takes id_report from the first
            // row only.
            string reportid = string.Empty;
            DataSet ds = new DataSet();
            ds = report.GetReportId(id);
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                reportid = ds.Tables[0].Rows[0]["id_report"].ToString();
            }
            return reportid;
        }
        /// <summary>
        /// 公共方法，根据配置表获取报告图片
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private byte[] GetTSReportImage(string id)
        {
            // Stays null when there is no row. The "as" cast also gives null for a database null,
            // and then BindTSReport hooks no picture.
            byte[] rptImage = null;
            DataSet ds = new DataSet();
            ds = report.GetTSReportImage(id);
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                rptImage = ds.Tables[0].Rows[0]["image1"] as byte[];
            }
            return rptImage;
        }
    }
}
