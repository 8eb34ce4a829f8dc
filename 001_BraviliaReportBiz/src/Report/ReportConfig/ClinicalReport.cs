/*
 * Builds a clinical lab report as a PDF for one or more samples identified by parallel
 * '$'-separated key lists. GetClinicalReport first asks GetReportTemplate for a template path and
 * loads it. DSClinicalReport then fetches the data through the shared ReportWebBiz instance, turns
 * signer names into signature image paths and adds HPV summary rows. RefReport afterwards fills
 * the header, signer and logo areas from the report configuration tables. GetReportTemplate stores
 * the matched category id in the CateId field, and RefCustomerCenterInfo later filters on it, so
 * template selection must run before RefReport on the same instance. Only the first element of
 * each key list drives template choice; the full lists go to the data query.
 */
using System;
using System.Linq;
using Bravilia.Report.Configuration;
using Bravilia.Report.DAL;
using System.Data;
using DevExpress.XtraReports.UI;
using System.Web;
using System.Xml;
using System.Configuration;
using Bravilia.Report.Model;
using Bravilia.Utilities;

namespace Bravilia.Report.Biz.Report.ReportConfig
{
    public class ClinicalReport
    {
        /// <summary>
        /// Data access for report content and item counts, created once per instance with the
        /// connection area given to the constructor and reused by every method here.
        /// </summary>
        private ReportWebBiz report;
        /// <summary>
        /// Set by GetReportTemplate to the Id of the matched category row and read by
        /// RefCustomerCenterInfo, where it is compared against each row's CateId; it stays 0 until
        /// a template lookup has found that row.
        /// </summary>
        int CateId;
        string area;
        public ClinicalReport(string area = "Connection")
        {
            report = new ReportWebBiz(area);
        }
        /// <summary>
        /// Chooses the template file path, prefixed with the configured RptPath; it returns an
        /// empty string when no category row matches the fixed report name and area. Checks run in
        /// a fixed order: the IsXHDB test first, then the item-count merge rule, then a lookup by
        /// report type, with the category row's own template as fallback.
        /// </summary>
        private string GetReportTemplate(string yqdhs, string cdrqs, string ybbhs, string bglx, string pagetype)
        {
            BraviliaConfigDAL acd = new BraviliaConfigDAL();
            string ReportPath = "";
            WebConfigApplicationSettings config = new WebConfigApplicationSettings();

            var result = (from s in acd.GetReportConfig().T_ReportCate 
                          where s.ReportName == "常规报告" && s.BraviliaArea == "杭州"
                          select new { s.Id,s.CateId,s.BraviliaArea,s.ReportName,s.TeportRepx }).FirstOrDefault();
            if (result == null)
            {
                return "";
            }
            // The row's Id, not its CateId, is stored; child template rows are then matched by
            // CateId equal to this value.
            CateId = result.Id;
            // Splitting "A1$A2" gives {"A1","A2"}; only index 0 of each list is used below.
            var yqdh = yqdhs.Split('$');
            var cdrq = cdrqs.Split('$');
            var ybbh = ybbhs.Split('$');
            string QuerySql, QuerySql_yqdh, QuerySql_cdrq, QuerySql_ybbh;
            // Each first key is re-suffixed with "$" before the IsXHDB call; QuerySql_yqdh carries
            // the first cdrq value.
            QuerySql = yqdh[0] + "$";
            QuerySql_yqdh = cdrq[0] + "$";
            QuerySql_ybbh = ybbh[0] + "$";
            // Any positive result from IsXHDB selects the template whose ReportCode is the first
            // fixed code literal, ahead of every other rule.
            int dis_flag = report.IsXHDB(QuerySql, QuerySql_yqdh, QuerySql_ybbh);
            if (dis_flag > 0)
            {
                var ReportPaths = from s in acd.GetReportConfig().T_ReportCate where s.CateId == CateId && s.ReportCode == "血红蛋白电泳" select s.TeportRepx;
                ReportPath = config.RptPath + ReportPaths.First();
                return ReportPath;
            }
            int JustXmCount = report.JustXmCount(yqdh[0], cdrq[0], ybbh[0]);
            // Merge rule: more than 10 items, pagetype "5" and a trimmed bglx other than the three
            // listed codes. Example: count 12, pagetype "5", bglx "HPV23 " trims to "HPV23", which
            // is not excluded, so the merged template is used; with bglx "HPV24" the lookup by
            // report type below runs instead.
            if (JustXmCount > 10 && pagetype == "5" && bglx.Trim() != "HPV12" && bglx.Trim() != "HPV24" && bglx.Trim() != "hpve6")
            {
                var ReportPaths = from s in acd.GetReportConfig().T_ReportCate where s.CateId == CateId && s.ReportCode == "合并模版" select s.TeportRepx;
                ReportPath = config.RptPath + ReportPaths.First();
                return ReportPath;
            }
            else
            {
                // Zero matches and several matches for the trimmed bglx both fall back to the
                // category row's own TeportRepx.
                var ReportPaths = from s in acd.GetReportConfig().T_ReportCate where s.CateId == CateId && s.ReportCode ==bglx.Trim() select s.TeportRepx;
                if (ReportPaths.Count() == 1)
                    return config.RptPath + ReportPaths.First();
                else
                    return config.RptPath+ result.TeportRepx;
            }
        }
        /// <summary>
        /// Returns the path of a generated PDF. GetReportTemplate runs before any data work, so
        /// CateId is set by the time DSClinicalReport reaches RefReport.
        /// </summary>
        public string GetClinicalReport(string yqdhs, string cdrqs, string ybbhs, string pagetype, string bglx, HttpContext context)
        {
            var yqdh = yqdhs.Split('$');
            var cdrq = cdrqs.Split('$');
            var ybbh = ybbhs.Split('$');
            string strprintotion = "1";
            string IsPrintTitle = "1";
            // The "title" value, default "1", ends up as DSClinicalReport's printype argument,
            // which picks the header branch in RefReport; "merage", default "1", becomes its
            // strprintotion argument and is handed to ClinicalRpt.
            if (!string.IsNullOrEmpty(context.Request["title"]))
            {
                strprintotion = context.Request["title"];

            }
            if (!string.IsNullOrEmpty(context.Request["merage"]))
            {
                IsPrintTitle = context.Request["merage"];
            }
            string rptpath = GetReportTemplate(yqdhs, cdrqs, ybbhs, bglx, pagetype);        
            XtraReport reportModel = new XtraReport();
            WebConfigApplicationSettings config = new WebConfigApplicationSettings();
            string printotion = "1";
            // Same merge test as in GetReportTemplate; both branches load the same chosen template
            // and differ only in passing 1 rather than 0 as iDisBP.
            int JustXmCount = report.JustXmCount(yqdh[0], cdrq[0], ybbh[0]);
            if (JustXmCount > 10 && pagetype == "5"&& bglx.Trim() != "HPV12" && bglx.Trim() != "HPV24" &&bglx.Trim() != "hpve6")
            {
                reportModel = ReportClass.LoadReportFile(rptpath);
                printotion = "1";
                // Arguments are positional: IsPrintTitle fills strprintotion, printotion fills
                // printotion and strprintotion fills printype. Controls of reportModel are edited
                // during this call, before the data set is bound as its DataSource.
                DataSet dataSet = DSClinicalReport(ref reportModel, yqdh, cdrq, ybbh, "0", IsPrintTitle, printotion, strprintotion, 1, bglx.Trim(), context);
                reportModel.DataSource = dataSet;
            }
            else
            {
                reportModel = ReportClass.LoadReportFile(rptpath);
                printotion = "1";
                var dataSet = DSClinicalReport(ref reportModel, yqdh, cdrq, ybbh, "0", IsPrintTitle, printotion, strprintotion, 0, bglx.Trim(), context);
                reportModel.DataSource = dataSet;
            }
            int iLogRand = 0;
            Random rd = new Random();
            iLogRand = CommonHelper.Rand(rd);

            // The PDF is named by a fresh GUID with dashes removed, 32 hex characters, so separate
            // requests get distinct names.
            return CommonHelper.GetPDFFilePath(reportModel, Guid.NewGuid().ToString().Replace("-", ""), context, string.Empty);
        }
        /// <summary>
        /// Looks up the first config row whose BraviliaName equals strCom and the first category
        /// row whose BraviliaArea equals it; either ref argument becomes null when nothing matches,
        /// replacing the blank row the caller passed in.
        /// </summary>
        private void RefCenterInfo(string strCom, ref DSReportConfig.T_ReportConfigRow _ReportConfigRow, ref DSReportConfig.T_ReportCateRow _ReportCateRow)
        {
            BraviliaConfigDAL acd = new BraviliaConfigDAL();
            _ReportConfigRow = acd.GetReportConfig().T_ReportConfig.AsEnumerable().Where(f => f.BraviliaName == strCom).FirstOrDefault();
            _ReportCateRow = acd.GetReportConfig().T_ReportCate.AsEnumerable().Where(f => f.BraviliaArea == strCom).FirstOrDefault();
        }
        /// <summary>
        /// Unlike RefCenterInfo, the category row must also belong to the CateId stored by
        /// GetReportTemplate and have ReportName equal to strCom, here the six-character sample-id
        /// prefix, so a customer without its own row yields null.
        /// </summary>
        private void RefCustomerCenterInfo(string strCom, ref DSReportConfig.T_ReportConfigRow _ReportConfigRow, ref DSReportConfig.T_ReportCateRow _ReportCateRow)
        {
            BraviliaConfigDAL acd = new BraviliaConfigDAL();
            _ReportConfigRow = acd.GetReportConfig().T_ReportConfig.AsEnumerable().Where(f => f.BraviliaName == strCom).FirstOrDefault();
            _ReportCateRow = acd.GetReportConfig().T_ReportCate.AsEnumerable().Where(f => f.CateId == CateId && f.ReportName==strCom).FirstOrDefault();
        }
        /// <summary>
        /// Fills header cells and adjusts signer columns in ds.Tables[0] according to printype and
        /// the configuration rows; sHospital is the first row's byh value. Each control is found by
        /// name across the whole report and null-checked, so a template lacking a control is simply
        /// skipped for it.
        /// </summary>
        private void RefReport(ref XtraReport reportModel,string code, string printype, DataSet ds ,string sHospital)
        {
            if (code != "" || code != string.Empty)
            {
                var Band1 = (GroupHeaderBand)reportModel.FindControl("GroupHeader1", true);
                var cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                var cellHosNameEN = (XRTableCell)reportModel.FindControl("cellHosNameEN", true);
                string strCode = code.Substring(0, 1);
                // Blank detached rows serve as starting values; the lookups below replace them
                // with matches or null.
                DSReportConfig.T_ReportCateRow _ReportCateRow = new DSReportConfig().T_ReportCate.NewT_ReportCateRow();
                DSReportConfig.T_ReportConfigRow _ReportConfigRow = new DSReportConfig().T_ReportConfig.NewT_ReportConfigRow();
                // printype如果是1，就是打标准报告，printype如果是2，就是打电子文档
                if (printype == "1")
                {
                    // Standard reports take the center's contact details from the fixed area's
                    // rows; they are written only when both rows were found.
                    RefCenterInfo("杭州", ref _ReportConfigRow, ref _ReportCateRow);
                    if (_ReportConfigRow != null && _ReportCateRow != null)
                    {
                        if (cellHosNameCN != null) cellHosNameCN.Text = _ReportConfigRow.Hospital;
                        if (cellHosNameEN != null) cellHosNameEN.Text = _ReportConfigRow.TitleEnName;
                        var CellAddress = (XRTableCell)reportModel.FindControl("CellAddress", true);
                        if (CellAddress != null) CellAddress.Text = _ReportConfigRow.Address;
                        var CellYouBian = (XRTableCell)reportModel.FindControl("CellYouBian", true);
                        if (CellYouBian != null) CellYouBian.Text = _ReportConfigRow.Zipcode;
                        var CellPhone = (XRTableCell)reportModel.FindControl("CellPhone", true);
                        if (CellPhone != null) CellPhone.Text = _ReportConfigRow.Tel;
                        var CellFax = (XRTableCell)reportModel.FindControl("CellFax", true);
                        if (CellFax != null) CellFax.Text = _ReportConfigRow.Fax;
                        var CellWebAddress = (XRTableCell)reportModel.FindControl("CellWebAddress", true);
                        if (CellWebAddress != null) CellWebAddress.Text = _ReportConfigRow.SiteUrl;
                    }
                    // ShowSJHosp and ShowLogoPic do nothing when the category row is null.
                    ShowSJHosp(ref reportModel, ds, _ReportCateRow);
                    ShowLogoPic(ref reportModel, _ReportCateRow);                   
                }
                else
                {
                    // Other print types use the customer's own category row, keyed by the
                    // sample-id prefix passed in as code.
                    RefCustomerCenterInfo(code, ref _ReportConfigRow, ref _ReportCateRow);
                    if (_ReportCateRow != null)
                    {
                        // For print types "2", "3" and "9" the CN title cell shows sHospital
                        // unless the row sets CustomerTitle.
                        if (printype == "2" || printype == "3" || printype == "9")
                        {
                            cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                            if (cellHosNameCN != null) {
                                cellHosNameCN.Text = sHospital;
                                if (!_ReportCateRow.IsCustomerTitleNull()) {
                                    cellHosNameCN.Text = _ReportCateRow.CustomerTitle;
                                }
                            }
                            if (_ReportCateRow != null)
                            {
                                //是否显示审签
                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    // A "1" flag from DSClinicalReport marks a column that now
                                    // holds a found signature image path. When signatures are
                                    // shown, a custom name from the row replaces that value and
                                    // sets the flag to "0"; without a custom name a "1" flag is
                                    // kept and anything else becomes "0". With IsShowPZR off, pzr
                                    // is blanked.
                                    if (_ReportCateRow.IsShowSignature)
                                    {
                                        if (_ReportCateRow.IsShowPZR)
                                        {
                                            if (!_ReportCateRow.IsCustomPzrNull())
                                            {
                                                dr["IsPZRDisp"] = "0";
                                                dr["pzr"] = _ReportCateRow.CustomPzr;
                                            }
                                        }
                                        else
                                        {
                                            dr["IsPZRDisp"] = "0";
                                            dr["pzr"] = "";
                                        }
                                        if (!_ReportCateRow.IsCustomJyysNull())
                                        {
                                            dr["IsJYYSDisp"] = "0";
                                            dr["jyys"] = _ReportCateRow.CustomJyys;
                                        }
                                        else if (dr["IsJYYSDisp"].ToString() != "1") dr["IsJYYSDisp"] = "0";
                                        if (!_ReportCateRow.IsCustomShysNull())
                                        {
                                            dr["IsSHYSDisp"] = "0";
                                            dr["shys"] = _ReportCateRow.CustomShys;
                                        }
                                        else if (dr["IsSHYSDisp"].ToString() != "1") dr["IsSHYSDisp"] = "0";
                                    }
                                    else
                                    {
                                        // With signatures off only the three flags are cleared;
                                        // the name text stays in the row.
                                        dr["IsPZRDisp"] = "0";
                                        dr["IsJYYSDisp"] = "0";
                                        dr["IsSHYSDisp"] = "0";
                                    }
                                }
                            }                           
                        }
                        else {
                            // Any other print type blanks all three signer names and flags, sets
                            // the title to sHospital and hides the logo and the xrTableCellbh
                            // cell.
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                dr["pzr"] = "";
                                dr["jyys"] = "";
                                dr["shys"] = "";
                                dr["IsPZRDisp"] = "0";
                                dr["IsJYYSDisp"] = "0";
                                dr["IsSHYSDisp"] = "0";
                            }
                            cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                            if (cellHosNameCN != null) cellHosNameCN.Text = sHospital;
                            if (reportModel.FindControl("adiconlogo", true) != null)
                            {
                                var PicBravilia = (XRPictureBox)reportModel.FindControl("adiconlogo", true);
                                PicBravilia.Visible = false;
                            }
                            if (reportModel.FindControl("xrTableCellbh", true) != null)
                            {
                                ((XRTableCell)reportModel.FindControl("xrTableCellbh", true)).Visible = false;
                            }
                        }
                        // Applied after either branch: a row that hides the center title resets
                        // the CN cell to sHospital or CustomerTitle and blanks the EN cell;
                        // blIsShow then puts sHospital into the EN cell.
                        if (!_ReportCateRow.IsShowCenterTitle) {
                            if (cellHosNameCN!=null) {
                                cellHosNameCN.Text = sHospital;
                                if (!_ReportCateRow.IsCustomerTitleNull())
                                {
                                    cellHosNameCN.Text = _ReportCateRow.CustomerTitle;
                                }
                            }
                            if (cellHosNameEN!=null) cellHosNameEN.Text = "";
                        }
                        if (_ReportCateRow.blIsShow)
                        {
                            if (cellHosNameEN != null) cellHosNameEN.Text = sHospital;
                        }
                    }
                    else {
                        // With no customer row the output is stripped the same way as for the
                        // other print types above.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            dr["pzr"] = "";
                            dr["jyys"] = "";
                            dr["shys"] = "";
                            dr["IsPZRDisp"] = "0";
                            dr["IsJYYSDisp"] = "0";
                            dr["IsSHYSDisp"] = "0";
                        }
                        cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                        if (cellHosNameCN != null) cellHosNameCN.Text = sHospital;
                        if (reportModel.FindControl("adiconlogo", true) != null)
                        {
                            var PicBravilia = (XRPictureBox)reportModel.FindControl("adiconlogo", true);
                            if (PicBravilia != null) PicBravilia.Visible = false;
                        }
                        if (reportModel.FindControl("xrTableCellbh", true) != null)
                        {
                            ((XRTableCell)reportModel.FindControl("xrTableCellbh", true)).Visible = false;
                        }
                    }
                    // Running last, ShowLogoPic can make the logo visible again from the row's
                    // LogoImg even after a branch above hid it.
                    ShowSJHosp(ref reportModel, ds, _ReportCateRow);
                    ShowLogoPic(ref reportModel, _ReportCateRow);
                }
            }
        }
        /// <summary>
        /// Sets visibility of the adiconlogo and DbarCode pictures from the row's LogoImg and
        /// LeftImg flags; a null row leaves both untouched.
        /// </summary>
        private void ShowLogoPic(ref XtraReport reportModel, DSReportConfig.T_ReportCateRow _ReportCateRow) {
            //LogoPic
            if (_ReportCateRow != null)
            {
                if (reportModel.FindControl("adiconlogo", true) != null)
                {
                    var PicBravilia = (XRPictureBox)reportModel.FindControl("adiconlogo", true);
                    if (PicBravilia != null) PicBravilia.Visible = _ReportCateRow.LogoImg;
                }
                if (reportModel.FindControl("DbarCode", true) != null)
                {
                    var PicLeftDbarCode = (XRPictureBox)reportModel.FindControl("DbarCode", true);
                    if (PicLeftDbarCode != null) PicLeftDbarCode.Visible = _ReportCateRow.LeftImg;
                }
            }
        }
        /// <summary>
        /// 送检医院控制
        /// </summary>
        /// <param name="reportModel"></param>
        /// <param name="ds"></param>
        /// <param name="_ReportCateRow"></param>
        private void ShowSJHosp(ref XtraReport reportModel, DataSet ds, DSReportConfig.T_ReportCateRow _ReportCateRow)
        {
            // With IsShowSJHosp on, the value cell is shown, or, when the template has no such
            // cell, byh is blanked in every row so the hospital name cannot print elsewhere. With
            // it off, the value cell is hidden.
            if (_ReportCateRow != null)
            {
                var cellSendCom = (XRTableCell)reportModel.FindControl("xrcellSendCom", true);
                var cellSendComValue = (XRTableCell)reportModel.FindControl("xrcellSendComValue", true);
                if (_ReportCateRow.IsShowSJHosp)
                {
                    if (cellSendComValue != null) cellSendComValue.Visible = true;
                    else
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            dr["byh"] = "";
                        }
                    }
                }
                else
                {
                    if (cellSendComValue != null) cellSendComValue.Visible = false;
                }
            }
        }
        /// <summary>
        /// Returns the data set from ClinicalRpt after post-processing; when the first table is
        /// empty it is returned untouched and RefReport never runs. IsFlag "0" resolves signatures
        /// and builds HPV rows; "1" and any other value skip that step.
        /// </summary>
        public DataSet DSClinicalReport(ref XtraReport reportModel, string[] yqdh, string[] cdrq, string[] ybbh, string IsFlag,string strprintotion,string printotion,string printype, int iDisBP,string bglx,HttpContext context)
        {
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver keeps the loader from fetching external entities or DTDs
            // referenced by the file.
            doc.XmlResolver = null;
            XmlNode node = null;
            string filePath = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
            try
            {
                // The file named by the ReportConfigUrl app setting is resolved against the site;
                // a load failure is logged and rethrown, so no report is produced.
                doc.Load(context.Server.MapPath(filePath));
            }
            catch (Exception ex)
            {
                UILogger.Trace(ex);
                throw ex;
            }

            DataSet ds = null;
            ds = report.ClinicalRpt(yqdh, cdrq, ybbh, strprintotion);
            string bh = "";
            string by = "";
            string cb = "";
            if (ds.Tables[0].Rows.Count > 0)
            {
                by = ds.Tables[0].Rows[0]["byh"].ToString();
                cb = ds.Tables[0].Rows[0]["yytm"].ToString();
                bh = ds.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);

                //审签
                WebConfigApplicationSettings config = new WebConfigApplicationSettings();
                switch (IsFlag)
                {
                    case "1":
                        break;
                    case "0":
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Signature path is SignPath + trimmed name + Signature, so name " ab
                            // " checks SignPath+"ab"+Signature. On success the flag becomes "1"
                            // and the name column is replaced by that path; otherwise the flag is
                            // "0" and the name kept. pzr and shys follow the same steps.
                            if (ReportClass.CheckSignatureEx(config.SignPath + ds.Tables[0].Rows[i]["jyys"].ToString().Trim() + config.Signature))
                            {
                                ds.Tables[0].Rows[i]["IsJYYSDisp"] = "1";
                                ds.Tables[0].Rows[i]["jyys"] = config.SignPath + ds.Tables[0].Rows[i]["jyys"].ToString().Trim() + config.Signature;
                            }
                            else
                            {
                                ds.Tables[0].Rows[i]["IsJYYSDisp"] = "0";
                            }
                            if (ReportClass.CheckSignatureEx(config.SignPath + ds.Tables[0].Rows[i]["pzr"].ToString().Trim() + config.Signature))
                            {
                                ds.Tables[0].Rows[i]["IsPZRDisp"] = "1";
                                ds.Tables[0].Rows[i]["pzr"] = config.SignPath + ds.Tables[0].Rows[i]["pzr"].ToString().Trim() + config.Signature;
                            }
                            else
                            {
                                ds.Tables[0].Rows[i]["IsPZRDisp"] = "0";
                            }
                            if (ReportClass.CheckSignatureEx(config.SignPath + ds.Tables[0].Rows[i]["shys"].ToString().Trim() + config.Signature))
                            {
                                ds.Tables[0].Rows[i]["IsSHYSDisp"] = "1";
                                ds.Tables[0].Rows[i]["shys"] = config.SignPath + ds.Tables[0].Rows[i]["shys"].ToString().Trim() + config.Signature;
                            }
                            else
                            {
                                ds.Tables[0].Rows[i]["IsSHYSDisp"] = "0";
                            }
                            //HPV 23/24基因 填补数据
                            if (bglx.Trim().Equals("HPV23", StringComparison.CurrentCultureIgnoreCase)||
                                bglx.Trim().Equals("HPV24", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Detail rows in Tables[1] are matched on this row's yqdh, cdrq
                                // and ybbh, with the values quoted inside the filter expression.
                                DataRow[] dr = ds.Tables[1].Select("yqdh ='" + ds.Tables[0].Rows[i]["yqdh"] + "' AND cdrq='" + ds.Tables[0].Rows[i]["cdrq"] + "' AND ybbh='" + ds.Tables[0].Rows[i]["ybbh"] + "'");
                                if (dr.Length > 0)
                                {
                                    DataRow workRow = ds.Tables[1].NewRow();
                                    string HighResult = "";
                                    string LowHResult = "";
                                    int i_high = 0;
                                    int i_low = 0;
                                    for (int j = 0; j < dr.Length; j++)
                                    {
                                        // Each detail whose xmcdz equals the fixed positive
                                        // literal appends "xmmc xmcdz," to LowResult and counts
                                        // toward i_high; every other detail counts toward i_low.
                                        if (dr[j]["xmcdz"].ToString() == "阳性")
                                        {
                                            ds.Tables[0].Rows[i]["LowResult"] += dr[j]["xmmc"].ToString()+" " + dr[j]["xmcdz"].ToString() + ",";
                                            i_high++;
                                        }
                                        else
                                        {
                                            i_low++;
                                        }
                                    }
                                    ds.Tables[0].Rows[i]["HighHPV"] += HighResult.Trim(',');
                                    ds.Tables[0].Rows[i]["LowHPV"] += LowHResult.Trim(',');
                                    // If no detail is positive the all-negative sentence is
                                    // appended; if any is positive the remaining-negative sentence
                                    // follows the list. Example: three details with one positive
                                    // give i_high 1 and i_low 2, so LowResult gains that item, its
                                    // result and a comma, then the second sentence.
                                    if (dr.Length == i_low)
                                    {
                                        ds.Tables[0].Rows[i]["LowResult"] += "全部为阴性。";
                                    }
                                    if (i_high > 0)
                                    {
                                        ds.Tables[0].Rows[i]["LowResult"] += "其余所见HPV型别为阴性。";
                                    }
                                    // One extra detail row keyed to this sample, with xmmc "PC ●"
                                    // and xmdh "HPV", is added for each sample that had matches;
                                    // Tables[1] grows while the loop continues over Tables[0].
                                    workRow["xmmc"] = "PC ●";
                                    workRow["yqdh"] = ds.Tables[0].Rows[i]["yqdh"];
                                    workRow["cdrq"] = ds.Tables[0].Rows[i]["cdrq"];
                                    workRow["ybbh"] = ds.Tables[0].Rows[i]["ybbh"];
                                    workRow["xmdh"] = "HPV";
                                    ds.Tables[1].Rows.Add(workRow);
                                }
                            }
                        }             
                        break;
                }
                // RefReport runs whatever IsFlag is, but only when the first table has rows, and
                // after the signature paths are set so its custom names override them.
                RefReport(ref reportModel, bh, printype, ds, by);
            }
            return ds;
        }
    }
}
