/*
 * Builds PDF lab reports with DevExpress XtraReports. The entry points GetXGRNAPdfFileReport,
 * GetClinicalReport_MixedTest, GetClinicalReport_ProductTest and GetClinicalReport_YNProductTest
 * resolve a .repx template, load it and fill a DataSet through the data-access fields. They then
 * adjust template controls and rows, bind the data and return the path from
 * CommonHelper.GetPDFFilePath. Template paths come first from the database template table
 * (GetTemplatePath with the two Convert… lookups), then from hard-coded source and tag rules when
 * that finds nothing, and source-specific overrides may then replace either. GetXGRNAReportData or
 * DSClinicalReport_ProductTest fetches rows and sets header, signature and explanation content,
 * and SetReportContent rewrites text for the language the tag selects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Bravilia.Report.DAL;
using System.Xml;
using DevExpress.XtraReports.UI;
using System.Configuration;
using Bravilia.Report.Configuration;
using System.Web;
using DevExpress.XtraPrinting;
using System.IO;
using System.Drawing;

using System.Web.Security;

using System.Globalization;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Web.Configuration;
using static Bravilia.Report.Model.ReportDetailEnum;
using Bravilia.Report.Model;
using Bravilia.Utilities.Extensions;
using DevExpress.XtraReports.Parameters;
using Bravilia.Utilities;
namespace Bravilia.Report.Biz.Report
{
    /// <summary>
    /// Each instance holds its own data-access objects. The constructor picks the connection area
    /// for two of them, so the area is fixed when the instance is created.
    /// </summary>
    public class ClinicalXGRNAReport
    {
        /// <summary>
        /// Report-center lookups (source, customer code, summary, first-print time) keyed by a
        /// yqdh/cdrq/ybbh triple. The constructor replaces this default instance with an
        /// area-specific one.
        /// </summary>
        DA_ReportCenter reportCenter = new DA_ReportCenter();
        /// <summary>
        /// Parameter, template-table and report-data access. The constructor also replaces this
        /// one, so the field initializer only matters until the constructor body runs.
        /// </summary>
        ReportWebBiz report = new ReportWebBiz("Connection");
        /// <summary>
        /// The constructor never touches this field. Explanation text, the IsQM signature code and
        /// signature images always go through this default instance, whatever area is passed.
        /// </summary>
        ReportDA reportDa = new ReportDA();
        /// <summary>
        /// Used only as the hand-off in GetXGRNAPdfFileReport when no template path is found. It is
        /// always bound to "Connection", not to the constructor's area.
        /// </summary>
        ClinicalReport _ClinicalReport = new ClinicalReport("Connection");
        /// <summary>
        /// The area string (default "Connection") selects the connection for report and
        /// reportCenter. The field initializers build default instances first, and these
        /// assignments replace them.
        /// </summary>
        public ClinicalXGRNAReport(string area= "Connection")
        {
            report = new ReportWebBiz(area);
            reportCenter = new DA_ReportCenter(area);
        }
        /// <summary>
        /// Produces one PDF for a single-tube result and returns its file path, or an empty string
        /// when iflag_Result is -1. The three key strings are '$'-separated lists: only their first
        /// items drive the report-center lookup, while the full arrays go to GetXGRNAReportData.
        /// When no template path can be resolved, the whole request goes to
        /// ClinicalReport.GetClinicalReport with the original strings.
        /// </summary>
        public string GetXGRNAPdfFileReport(string yqdhs, string cdrqs, string ybbhs, string pagetype, string bglx, HttpContext context,int iflag_Result)
        {
            if (iflag_Result == -1)
            {
                return string.Empty;
            }
            // Splitting "A$B$" gives three items, the last one empty. Only index 0 is read
            // directly here, so an input with no '$' still works as a one-item array.
            string[] yqdh = yqdhs.Split('$');
            string[] cdrq = cdrqs.Split('$');
            string[] ybbh = ybbhs.Split('$');

            // Defaults used when the request has no value: title and tag "1". Source "本地" is kept
            // when the report-center lookup returns no row, and that value matches none of the
            // source-specific template rules below.
            string title = "1";
            string merage = "1";
            string tag = "1";
            string source = "本地";
            string byh = "";
            string khdh = "";
            string ReportCenterId = "";
            string ReportSummary = "";

            string pdfFileName = "";

            // Reads source, ybid, customer code, report-center Id and summary from the first row.
            // The Id later forms the first part of the QR payload, and the summary feeds the 上饶
            // template rule.
            DataSet dsSource_khdh = reportCenter.GetReportSourceAndKhdh(yqdh[0], cdrq[0], ybbh[0]);
            if(dsSource_khdh.Tables[0].Rows.Count>0)
            {
                source=dsSource_khdh.Tables[0].Rows[0]["Source"].ToString();
                byh = dsSource_khdh.Tables[0].Rows[0]["ybid"].ToString();
                khdh = dsSource_khdh.Tables[0].Rows[0]["Khdh"].ToString();
                ReportCenterId = dsSource_khdh.Tables[0].Rows[0]["Id"].ToString();
                ReportSummary = dsSource_khdh.Tables[0].Rows[0]["ReportSummary"].ToString();
            }
            // Query-string values override the defaults. An empty value keeps the default because
            // IsNullOrEmpty is checked first.
            if (!string.IsNullOrEmpty(context.Request["title"]))
            {
                title = context.Request["title"];
            }
            if (!string.IsNullOrEmpty(context.Request["merage"]))
            {
                merage = context.Request["merage"];
            }
            if (!string.IsNullOrEmpty(context.Request["tag"]))
                tag = context.Request["tag"];
            var tempyqdh = yqdh[0] + "$";
            var tempcdrq = cdrq[0] + "$";
            var tempybbh = ybbh[0] + "$";
            // Three 新冠报告V2 parameters control the 单采 prefix on beizhu. bgd_bz switches between
            // hide-list mode (empty or Y) and show-list mode; the other two hold customer codes
            // written as (CODE) groups.
            var bgd_bz_hide = report.GetLisParmValue("bgd_bz_hide", "新冠报告V2", true, 2);
            var bgd_bz = report.GetLisParmValue("bgd_bz", "新冠报告V2", true, 2);
            var bgd_bz_show = report.GetLisParmValue("bgd_bz_show", "新冠报告V2", true, 2);
            string templatePath = null;
            WebConfigApplicationSettings config = new WebConfigApplicationSettings();
            // Resolution order is the database template table first, then the hard-coded
            // GetXGRNATemplatePath rules when that yields nothing. After that come the source
            // overrides below, each replacing whatever was found before it.
            templatePath = GetTemplatePath(source, khdh, tag, bglx);

            if (String.IsNullOrEmpty(templatePath))
            {
                templatePath = GetXGRNATemplatePath(title, tag, source, khdh);
            }
            // 三明 with a ybid beginning with "3" switches to a no-LOGO variant chosen by tag: 3
            // gives 中英文, 21 gives 纯英文, and any other tag the Chinese one. This runs after the
            // database lookup, so it wins over a customer-specific template row.
            if (source =="三明" && byh.Substring(0, 1) == "3")
            {
                if (tag == "3")
                {
                    templatePath = config.RptPath + "rptCGRoutineA4-centerForjl_sco_中英文冠状cgxg02-没LOGO.repx";
                }
                else if (tag == "21")
                {
                    templatePath = config.RptPath + "rptCGRoutineA4-centerForjl_sco_纯英文冠状cgxg02-没LOGO.repx";
                }
                else
                {
                    templatePath = config.RptPath + "rptCGRoutineA4-centerForjl_sco_冠状cgxg02-没LOGO.repx";
                }

            }
            // 上饶 switches to the A5 simplified layout only when the summary contains all four
            // substrings. A summary missing any one of them keeps the earlier template.
            if (source=="上饶")
            {
                if(ReportSummary.Contains("组合") && ReportSummary.Contains("新型冠状病毒核酸检测") && ReportSummary.Contains("N基因") && ReportSummary.Contains("ORF1ab基因"))
                {
                    templatePath = config.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx";
                }
            }
            // For 沈阳 customer H64007 with title 1, the lookup is redone with an empty customer
            // code, so ConvertTemplatePath skips its customer tiers and uses the bglx or generic
            // rows. If that finds nothing, templatePath becomes empty and the request goes to the
            // clinical hand-off at the end.
            if(source=="沈阳" && khdh.ToUpper()=="H64007" &&title=="1")
            {
                
                templatePath = GetTemplatePath(source, "", tag, bglx);
                
            }
            if (!string.IsNullOrEmpty(templatePath))
            {
                // The print is logged before the template is loaded, with the full path and its
                // file name, under the signed-in user's name.
                LogHelper.WriterDbOperationLog(context.User.Identity.Name, LogOperationType.Print, LogOperationTypeStatus.Success, GetType(), templatePath, byh, Path.GetFileName(templatePath), "", "", "");
                XtraReport xt = ReportClass.LoadReportFile(templatePath);

                // Positional arguments are childtubecount 0, IsFlag "0" (run the signature check),
                // strprintotion "1", printotion "1", and printype taken from title. So title "1"
                // fills the header from the XML hospital config, while other titles take the
                // branch that limits signatures by IsQM and hides the LOGO.
                DataSet _ds = GetXGRNAReportData(ref xt, source, yqdh, cdrq, ybbh, 0, "0", "1", "1", title, 1, bglx.Trim(), context);
                if (_ds != null && _ds.Tables.Count > 0)
                {
                    //根据系统参数配置的来判断
                    foreach (DataRow dr in _ds.Tables["lis_ybxx"].Rows)
                    {
                        if (string.IsNullOrEmpty(bgd_bz) || bgd_bz.ToUpper() == "Y")
                        {

                            if (!bgd_bz_hide.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                            {
                                dr["beizhu"] = "此样本为单采样本。" + dr["beizhu"];
                            }
                        }
                        else
                        {

                            if (!string.IsNullOrEmpty(bgd_bz_show) && bgd_bz_show.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                            {
                                dr["beizhu"] = "此样本为单采样本。" + dr["beizhu"];
                            }
                        }
                        // The QR control is looked up per row, but its payload depends only on
                        // ReportCenterId, source and the template path, so every row writes the
                        // same URL. Templates without xrBarCode1 skip the whole step.
                        XRBarCode xrBarCode1 = (XRBarCode)xt.FindControl("xrBarCode1", true);
                        if (xrBarCode1 != null)
                        {
                            // When the QRcodeOfficialHostUrl parameter is empty, the barcode is
                            // hidden instead of printing a link with no host.
                            string OfficialVarifyConnectUrl = report.GetReportParmValue("QRcodeOfficialHostUrl", true, "bgd");
                            if (!string.IsNullOrEmpty(OfficialVarifyConnectUrl))
                            {
                                string AreaCode = ReportDataVerifyHelper.GetAreaRegionByName(source.Trim());
                                string GroupCode = "XG_RNA_CHS";
                                // GroupCode follows the template file name. The checks run 中英文,
                                // then 纯英文, then 日文, and the first hit wins. The 南宁 layout, whose
                                // name contains none of these, is forced to the bilingual code
                                // afterwards.
                                if (templatePath.Contains("中英文冠状"))
                                {
                                    GroupCode = "XG_RNA_CHSEN";
                                }
                                else if (templatePath.Contains("纯英文冠状"))
                                {
                                    GroupCode = "XG_RNA_EN";
                                }
                                else if (templatePath.Contains("日文冠状"))
                                {
                                    GroupCode = "XG_RNA_JPN";
                                }
                                if (source == "南宁" && templatePath.Contains("rptCGMethodA4-elwin2newGZ_冠状"))
                                {
                                    GroupCode = "XG_RNA_CHSEN";
                                }
       
                                // The payload is ReportCenterId|AreaCode|GroupCode; for example,
                                // Id 42 with a Chinese-only template gives "42|<area>|XG_RNA_CHS".
                                // It is encrypted with AESClassHelper and added as the code query
                                // value to the host URL, which becomes both the barcode text and
                                // its link.
                                string connectstr = ReportCenterId+ "|" + AreaCode + "|" + GroupCode;
                                string codeEncrypt = Utilities.Encrypt.AESClassHelper.Encrypt(connectstr, "<QR_CODE_AES_KEY>");
                                string VarifyConnectUrl = string.Format("{0}?code={1}", OfficialVarifyConnectUrl, codeEncrypt);
                                xrBarCode1.NavigateUrl = VarifyConnectUrl;
                                xrBarCode1.Text = VarifyConnectUrl;
                                // The verification URL and the plain payload are logged together,
                                // so the log ties an encrypted code back to its report-center Id.
                                LogHelper.WriterDbOperationLog(context.User.Identity.Name, LogOperationType.PrintVarifyCode, LogOperationTypeStatus.Success, GetType(), VarifyConnectUrl, byh, connectstr, "", "", "");
                            }
                            else
                            {
                                xrBarCode1.Visible = false;
                            }
                        }
                        
                    }
                }

                // Language rewriting runs with childtubecount 0, so inside SetReportContent the 天津
                // single-tube rule applies to these reports.
                _ds = SetReportContent(_ds, ref xt, source, khdh, tag, title, 0,bglx);

                xt.DataSource = _ds;

                // The GUID with its dashes removed (32 hex characters) gives each print its own
                // PDF name. GetPDFFilePath also receives the customer code.
                string guid = System.Guid.NewGuid().ToString().Replace("-", "");
                pdfFileName = CommonHelper.GetPDFFilePath(xt, guid, context, khdh);
                return pdfFileName;
            }
            else
            {
       // Reached only when every template rule left the path empty. The unsplit key strings and
       // pagetype are passed unchanged to the clinical report builder.
       pdfFileName = _ClinicalReport.GetClinicalReport(yqdhs, cdrqs, ybbhs, pagetype, bglx, context);
                return pdfFileName;
            }
        }

        /// <summary>
        /// Rewrites the bound DataSet and some template controls for the language chosen by tag,
        /// and returns the same DataSet. The tag may first be changed locally (天津 single tube, 南宁,
        /// cgxg02(sy)); GetXGRNAReportData never sees that change, because it reads the request's
        /// tag. Tables lis_ybxx and lis_xmcdz are indexed by name, so a DataSet lacking them throws
        /// in any branch that needs them.
        /// </summary>
        public DataSet SetReportContent(DataSet ds, ref XtraReport reportModel, string source, string khdh, string tag, string title, int childtubecount,string bglx)
        {
            // 天津 customers listed in the '|'-separated openChEnXGRNA app setting get the bilingual
            // rewrite for tag 1 only when childtubecount is 1 or less; mixed tubes keep tag 1. The
            // setting must exist whenever source is 天津, because Split is called on it directly.
            if (source == "天津" && ConfigurationManager.AppSettings["openChEnXGRNA"].Split('|').stringContainArray(khdh))
            {
                if (tag == "1")
                {
                    if (childtubecount > 1)
                    {
                    }
                    else
                    {
                        tag = "3";
                    }
                }
            }
            // 南宁 always gets the bilingual rewrite. For bglx cgxg02(sy) the other two tests are
            // substring checks: source must occur in "广州,天津" and tag in ",1,2,", so tags 1 and 2
            // switch to 3.
            if (source== "南宁" || (bglx=="cgxg02(sy)"&&"广州,天津".Contains(source) && ",1,2,".Contains(tag)))
            {
                tag = "3";
            }
            switch (tag)
            {
                // Bilingual rewrite, only for title 1. Chinese values keep their text and gain an
                // English form, taken from an *_en column when one is filled, or produced by
                // BaseInfoToCHSEnglish.
                case "3":
                
                   
                    if (title == "1")
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // brxb becomes a string column, whatever type the query gave it, so
                            // the "中(En)"-style text can be stored; the column moves last.
                            ClinicalReport.ToStringColumn(ds.Tables["lis_ybxx"], "brxb");
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                // brxb and nllx pass through BaseInfoToCHSEnglish with the "()"
                                // style, and the result replaces the original cell value.
                                string brxb = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["brxb"].ToString(), dr_Type: "()");
                                string nllx = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["nllx"].ToString(), dr_Type: "()");
                                dr["nllx"] = nllx;
                                dr["brxb"] = brxb;
                                // A filled brxzmc_en column (IndexOf above 0) wins. Otherwise only
                                // the value 外观正常 gets a fixed "(Normal)", and other brxz values
                                // stay unchanged.
                                if (ds.Tables["lis_ybxx"].Columns.IndexOf("brxzmc_en") > 0 && !string.IsNullOrEmpty(dr["brxzmc_en"].ToString()))
                                {
                                    dr["brxz"] = dr["brxz"] + "(" + dr["brxzmc_en"].ToString() + ")";
                                }
                                else
                                {
                                    if (dr["brxz"].ToString() == "外观正常")
                                    {
                                        dr["brxz"] = dr["brxz"] + "(Normal)";
                                    }
                                }
                                // Sample type follows the same pattern: bbzlmc_en when filled,
                                // else fixed suffixes for 分泌物 or 咽拭子 ("(Throat swab)") and for 鼻拭子
                                // ("(Nasal swab)"). Any other value is left as it is.
                                if (ds.Tables["lis_ybxx"].Columns.IndexOf("bbzlmc_en") > 0 && !string.IsNullOrEmpty(dr["bbzlmc_en"].ToString()))
                                {
                                    dr["bblx"] = dr["bblx"] + "(" + dr["bbzlmc_en"].ToString() + ")";
                                }
                                else
                                {
                                    if(dr["bblx"].ToString() == "分泌物"|| dr["bblx"].ToString() == "咽拭子")
                                    {
                                        dr["bblx"] = dr["bblx"] + "(Throat swab)";
                                    }
                                    if (dr["bblx"].ToString() == "鼻拭子")
                                    {
                                        dr["bblx"] = dr["bblx"] + "(Nasal swab)";
                                    }

                                }
                            }
                            // In result rows, item name, result, reference, method and jcx each
                            // get a second line. 南宁 instead keeps the Chinese in the row and puts
                            // the other text in separate places: xmmc_en in the row, and the
                            // xmcdz_en and ckz_en template cells.
                            foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                            {

                                // The item name containing the full-width-parenthesis text gets
                                // the fixed line "2019-nCoV RNA". Other items use engmc when the
                                // table has that column.
                                if (dr["xmmc"] != null && dr["xmmc"].ToString().IndexOf("新型冠状病毒（2019-nCov）核酸检测") != -1)
                                {
                                    dr["xmmc"] = dr["xmmc"] + "\r\n" + "2019-nCoV RNA";
                                }
                                else if (dr["xmmc"] != null && ds.Tables["lis_xmcdz"].Columns.Contains("engmc") && dr["engmc"] != null)
                                {
                                    if (source == "南宁")
                                    {
                                        // For 南宁 the row must also have an xmmc_en column; the
                                        // engmc index check does not cover it, so the query has to
                                        // return both columns.
                                        if (ds.Tables["lis_xmcdz"].Columns.IndexOf("engmc") > 0)
                                        {
                                            dr["xmmc_en"] =  dr["engmc"].ToString();
                                        }
                                    }
                                    else { 
                                        dr["xmmc"] = dr["xmmc"] + "\r\n" + dr["engmc"].ToString();
                                    }
                                }
                              
                                if (dr["xmcdz"] != null)
                                {
                                    if (source == "南宁")
                                    {
                                        // xmcdz_en is a single template control, not a bound
                                        // column, so with several result rows it ends up showing
                                        // the last row's converted value.
                                        XRTableCell xrTableCell_xmcdz_en = (XRTableCell)reportModel.FindControl("xmcdz_en", true);
                                        if (xrTableCell_xmcdz_en != null)
                                        {
                                            xrTableCell_xmcdz_en.Text = xrTableCell_xmcdz_en.Text = ReportDataConverHelper.BaseInfoToEnglish(dr["xmcdz"].ToString());
                                        }
                                    }
                                    else
                                    {
                                        // Sources other than 南宁 get the original and converted
                                        // text joined by CR LF in the same cell.
                                        dr["xmcdz"] = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["xmcdz"].ToString(),"\r\n");
                                    }
                                   
                                }
                                if (dr["ckz"] != null)
                                {
                                    if (source == "南宁")
                                    {
                                        XRTableCell xrTableCell_ckz_en = (XRTableCell)reportModel.FindControl("ckz_en", true);
                                        if (xrTableCell_ckz_en != null)
                                        {
                                            xrTableCell_ckz_en.Text = ReportDataConverHelper.BaseInfoToEnglish(dr["ckz"].ToString());
                                        }
                                    }
                                    else
                                    {
                                        // The reference value is handled the same way as the
                                        // result: a template cell for 南宁, an in-row CR LF join for
                                        // everyone else.
                                        dr["ckz"] = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["ckz"].ToString(),"\r\n");
                                    }
                                   
                                }
                                if (dr["syff"] != null)
                                {
                                    // For the method, an engsyff value is appended on its own
                                    // line. Without one, the text goes through
                                    // BaseInfoToCHSEnglish.
                                    if (ds.Tables["lis_xmcdz"].Columns.Contains("engsyff") && !string.IsNullOrEmpty(dr["engsyff"].ToString()))
                                    {
                                        dr["syff"] = dr["syff"] + "\r\n" + dr["engsyff"].ToString();
                                    }
                                    else { 
                                    dr["syff"] = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["syff"].ToString(),"\r\n");
                                    }
                                }
                                  // jcx is optional and is read only when the column exists.
                                  // engjcx, when filled, supplies the second line; otherwise
                                  // BaseInfoToCHSEnglish does.
                                  if (ds.Tables["lis_xmcdz"].Columns.Contains("jcx") && dr["jcx"] != null)
                                {
                                    if (ds.Tables["lis_xmcdz"].Columns.Contains("engjcx") && !string.IsNullOrEmpty(dr["engjcx"].ToString()))
                                    {
                                        dr["jcx"] = dr["jcx"] + "\r\n" + dr["engjcx"].ToString();
                                    }
                                    else
                                    {
                                        dr["jcx"] = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["jcx"].ToString(), "\r\n");
                                    }
                                }
                            }
                        }
                    }

                    break;
             
                // Korean variant, title 1 only. Instead of replacing text, it adds *_Korean string
                // columns beside the originals. Columns.Add throws DuplicateNameException if a
                // column already exists, so this must run only once per DataSet.
                case "5":
                    if (title == "1")
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // When the bgd_Korean parameter returns rows, bblx and brxz also get
                            // Korean forms. Without it, those two columns stay empty, while sex
                            // and age type are still filled.
                            DataTable typeEn = report.GetBraviliaReportParmInfo(",1,", "bgd_Korean");
                            // The Korean sample columns are added once before the loop, so any
                            // number of lis_ybxx rows works.
                            ds.Tables["lis_ybxx"].Columns.Add("nllx_Korean");
                            ds.Tables["lis_ybxx"].Columns["nllx_Korean"].DataType = Type.GetType("System.String");
                            ds.Tables["lis_ybxx"].Columns.Add("brxb_Korean");
                            ds.Tables["lis_ybxx"].Columns["brxb_Korean"].DataType = Type.GetType("System.String");
                            ds.Tables["lis_ybxx"].Columns.Add("brxz_Korean");
                            ds.Tables["lis_ybxx"].Columns["brxz_Korean"].DataType = Type.GetType("System.String");
                            ds.Tables["lis_ybxx"].Columns.Add("bblx_Korean");
                            ds.Tables["lis_ybxx"].Columns["bblx_Korean"].DataType = Type.GetType("System.String");
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                //韩语

                                string brxb = ReportDataConverHelper.BaseInfoToKorean(dr["brxb"].ToString(), dr_Type: "()");
                                string nllx = ReportDataConverHelper.BaseInfoToKorean(dr["nllx"].ToString(), dr_Type: "()");
                                dr["nllx_Korean"] = nllx;
                                dr["brxb_Korean"] = brxb;
                                if (typeEn != null && typeEn.Rows.Count > 0)
                                {
                                    dr["bblx_Korean"] = ReportDataConverHelper.BaseInfoToKorean(dr["bblx"].ToString());
                                    dr["brxz_Korean"] = ReportDataConverHelper.BaseInfoToKorean(dr["brxz"].ToString());
                                }
                            }
                            ds.Tables["lis_xmcdz"].Columns.Add("ckz_Korean");
                            ds.Tables["lis_xmcdz"].Columns["ckz_Korean"].DataType = Type.GetType("System.String");
                            ds.Tables["lis_xmcdz"].Columns.Add("xmcdz_Korean");
                            ds.Tables["lis_xmcdz"].Columns["xmcdz_Korean"].DataType = Type.GetType("System.String");
                            ds.Tables["lis_xmcdz"].Columns.Add("xmmc_Korean");
                            ds.Tables["lis_xmcdz"].Columns["xmmc_Korean"].DataType = Type.GetType("System.String");
                            // Result rows always get a Korean item name, and result and reference
                            // are filled from their Chinese values.
                            foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                            {
                                dr["xmmc_Korean"] = ReportDataConverHelper.BaseInfoToKorean(dr["xmmc"].ToString());
                                if (dr["xmcdz"] != null)
                                {
                                    dr["xmcdz_Korean"] = ReportDataConverHelper.BaseInfoToKorean(dr["xmcdz"].ToString());
                                }
                                if (dr["ckz"] != null)
                                {
                                    dr["ckz_Korean"] = ReportDataConverHelper.BaseInfoToKorean(dr["ckz"].ToString());
                                }
                            }
                        }
                    }
                    break;
                // English-only variant. Unlike tags 3 and 5 it does not depend on title, and it
                // replaces values outright instead of extending them.
                case "21":
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // brxb is made a string column first, as in the bilingual branch, so the
                        // converted text can be stored whatever the column's original type.
                        ClinicalReport.ToStringColumn(ds.Tables["lis_ybxx"], "brxb");
                        foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                        {
                            string brxb = ReportDataConverHelper.BaseInfoToEnglish(dr["brxb"].ToString());
                            string nllx = ReportDataConverHelper.BaseInfoToEnglish(dr["nllx"].ToString());
                            dr["nllx"] = nllx;
                            dr["brxb"] = brxb;

                        }

                        foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                        {
                      
                            if (dr["xmcdz"] != null)
                            {
                                dr["xmcdz"] = ReportDataConverHelper.BaseInfoToEnglish(dr["xmcdz"].ToString());
                            }
                            if (dr["ckz"] != null)
                            {
                                dr["ckz"] = ReportDataConverHelper.BaseInfoToEnglish(dr["ckz"].ToString());
                            }
                            if (dr["syff"] != null)
                            {
         
                                // The method text becomes engsyff when that column has a value;
                                // otherwise BaseInfoToEnglish converts the Chinese text.
                                if (ds.Tables["lis_xmcdz"].Columns.Contains("engsyff") && !string.IsNullOrEmpty(dr["engsyff"].ToString()))
                                {
                                    dr["syff"] = dr["engsyff"].ToString() ?? "";
                                }
                                else
                                {
                                    dr["syff"] = ReportDataConverHelper.BaseInfoToEnglish(dr["syff"].ToString());
                                }
                            }
                        }
                    }
                    break;
                // Tag 11 fills fixed template cells from each sample row instead of rewriting most
                // columns, so with several sample rows each control ends with the last row's
                // values.
                case "11":
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                        {
                            // An empty yytm becomes "/" so the bound cell does not print blank.
                            if (string.IsNullOrEmpty(dr["yytm"].ToString()))
                            {
                                dr["yytm"] = "/";
                            }
                            XRTableCell xrTableCSRQ = (XRTableCell)reportModel.FindControl("xrcellcsrq", true);
                            if (xrTableCSRQ != null)
                            {
                                // csrq is reformatted as yyyy.MM.dd. A non-empty value that
                                // DateTime.Parse cannot read throws, which aborts the report
                                // build.
                                if (!string.IsNullOrEmpty(dr["csrq"].ToString()))
                                {
                                    xrTableCSRQ.Text = DateTime.Parse(dr["csrq"].ToString()).ToString("yyyy.MM.dd");
                                }
                                else
                                {
                                    xrTableCSRQ.Text = "/";
                                }
                            }
                            XRTableCell xrTableHZ = (XRTableCell)reportModel.FindControl("xrTableCellhz", true);
                            // The ID number is shown only for certificatestype "1". Any other
                            // type, or an empty number, prints "/".
                            if (!string.IsNullOrEmpty(dr["sfzid"].ToString()) && dr["certificatestype"].ToString() == "1")
                            {
                                if (xrTableHZ != null)
                                {
                                    xrTableHZ.Text = dr["sfzid"].ToString();
                                }
                            }
                            else
                            {
                                if (xrTableHZ != null)
                                {
                                    xrTableHZ.Text = "/";
                                }
                            }
                            // Sex maps 男 to Male, 女 to Female and anything else to "/". An empty
                            // brxb leaves the cell's template text untouched.
                            if (!string.IsNullOrEmpty(dr["brxb"].ToString()))
                            {
                                XRTableCell xrTableCellbrxb = (XRTableCell)reportModel.FindControl("xrTableCellbrxb", true);
                                if (xrTableCellbrxb != null)
                                {
                                    if (dr["brxb"].ToString() == "男")
                                    {
                                        xrTableCellbrxb.Text = "Male";
                                    }
                                    else if (dr["brxb"].ToString() == "女")
                                    {
                                        xrTableCellbrxb.Text = "Female";
                                    }
                                    else
                                    {
                                        xrTableCellbrxb.Text = "/";
                                    }
                                }
                            }
                            // Both checkboxes are set checked whenever the template has them,
                            // regardless of the data.
                            XRCheckBox xrCheckBox1 = (XRCheckBox)reportModel.FindControl("xrCheckBox1", true);
                            if (xrCheckBox1 != null)
                            {
                                xrCheckBox1.Checked = true;
                            }
                            XRCheckBox xrCheckBox2 = (XRCheckBox)reportModel.FindControl("xrCheckBox2", true);
                            if (xrCheckBox2 != null)
                            {
                                xrCheckBox2.Checked = true;
                            }
                            XRTableCell xrcelljfrq = (XRTableCell)reportModel.FindControl("xrTableCelljfrq", true);
                            if (xrcelljfrq != null)
                            {
                                // The issue date is the first print time from the report center,
                                // looked up by this row's own keys. When that time is empty or no
                                // record is found, the current time is used. "d MMMM,yyyy" in
                                // en-US gives the day without a leading zero, the full month name,
                                // a comma and a four-digit year.
                                DataSet ds_tem_firstprintDate = reportCenter.GetReportSourceAndKhdh(dr["yqdh"].ToString(), dr["cdrq"].ToString(), dr["ybbh"].ToString());
                                if (ds_tem_firstprintDate != null && ds_tem_firstprintDate.Tables.Count > 0 && ds_tem_firstprintDate.Tables[0].Rows.Count > 0)
                                {
                                    if (!string.IsNullOrEmpty(ds_tem_firstprintDate.Tables[0].Rows[0]["firstprintdatetime"].ToString()))
                                    {
                                        xrcelljfrq.Text = DateTime.Parse(ds_tem_firstprintDate.Tables[0].Rows[0]["firstprintdatetime"].ToString()).ToString("d MMMM,yyyy", new CultureInfo("en-us"));
                                    }
                                    else
                                    {
                                        xrcelljfrq.Text = DateTime.Now.ToString("d MMMM,yyyy", new CultureInfo("en-us"));
                                    }
                                }
                                else
                                {
                                    xrcelljfrq.Text = DateTime.Now.ToString("d MMMM,yyyy", new CultureInfo("en-us"));
                                }
                            
                            }
                            // Report date and collection time get the prefixes ① and ②, and each
                            // is set only when its column has a value.
                            XRLabel xrLabeljdsj = (XRLabel)reportModel.FindControl("xrLabeljdsj", true);
                            if (xrLabeljdsj != null && !string.IsNullOrEmpty(dr["bgrq"].ToString()))
                            {
                                xrLabeljdsj.Text ="① "+ DateTime.Parse(dr["bgrq"].ToString()).ToString("d MMMM,yyyy", new CultureInfo("en-us"));
                            }
                            XRLabel xrLabelcjsj = (XRLabel)reportModel.FindControl("xrLabelcjsj", true);
                            if (xrLabelcjsj != null && !string.IsNullOrEmpty(dr["cjtime"].ToString()))
                            {
                                DateTime cjsj;
                                // Whether the time is shown depends on the cjtime of the first row
                                // of the first table. A time of exactly 00:00 prints the date
                                // alone; anything else adds HH:mm.
                                if (DateTime.TryParse(ds.Tables[0].Rows[0]["cjtime"].ToString(), out cjsj))
                                {
                                    if (cjsj.ToString("HH:mm") == "00:00")
                                    {
                                        xrLabelcjsj.Text = "② " + DateTime.Parse(dr["cjtime"].ToString()).ToString("d MMMM,yyyy", new CultureInfo("en-us"));
                                    }
                                    else
                                    {
                                        xrLabelcjsj.Text = "② " + DateTime.Parse(dr["cjtime"].ToString()).ToString("d MMMM,yyyy HH:mm", new CultureInfo("en-us"));
                                    }
                                }
                               
                            }
                        }

                        // The single result label gets Negative for 阴性 and Positive for 阳性. Other
                        // values leave it unchanged, and the last matching result row decides.
                        foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                        {
                            XRLabel xrLabeljg = (XRLabel)reportModel.FindControl("xrLabeljg", true);
                            if (xrLabeljg != null && !string.IsNullOrEmpty(dr["xmcdz"].ToString()))
                            {
                                if (dr["xmcdz"] != null)
                                {
                                    if (dr["xmcdz"].ToString() == "阴性")
                                    {
                                        xrLabeljg.Text = "Negative";
                                    }
                                    if (dr["xmcdz"].ToString() == "阳性")
                                    {
                                        xrLabeljg.Text = "Positive";
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Other tags change only 广州 customer R61023, relabelling two cells for ID number
                // and mobile number.
                default:
                    if (khdh == "R61023"  &&  source=="广州")
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                         
                            foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                            {
                                XRTableCell xrTableCell_sfzhm = (XRTableCell)reportModel.FindControl("xrTableCell58", true);
                                if (xrTableCell_sfzhm != null)
                                {
                                    xrTableCell_sfzhm.Text = "身份证号码：";
                                    // The width grows by 60 to fit the longer label. The break
                                    // below limits this to one pass, so several result rows do not
                                    // keep widening the cell.
                                    xrTableCell_sfzhm.WidthF = xrTableCell_sfzhm.WidthF + 60;
                                }

                                XRTableCell xrTableCell_yytm = (XRTableCell)reportModel.FindControl("xrCellYYTM", true);
                                if (xrTableCell_yytm != null)
                                {
                                    xrTableCell_yytm.Text = "手机号码：";
                                }
                                break;
                            }
                        }
                    }
                    break;
            }

            return ds;
        }


        /// <summary>
        /// Fetches sample and result rows through ClinicalRptBP and prepares the template around
        /// them: signature paths, explanation text, header (hospital XML or customer data),
        /// watermark and LOGO, time format and the phone cell. It returns the DataSet for binding.
        /// When the first table has no rows it returns the data unchanged and touches no control.
        /// The source argument may be replaced by the report-center value.
        /// </summary>
        public DataSet GetXGRNAReportData(ref XtraReport reportModel, string source, string[] yqdh, string[] cdrq, string[] ybbh, int childtubecount, string IsFlag, string strprintotion, string printotion, string printype, int iDisBP,string bglx,HttpContext context,string xmdhlist="")
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode individuationNode = null;
            // The ReportConfigUrl app setting is a virtual path resolved with Server.MapPath, and
            // a load failure is rethrown to the caller.
            string path = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
            try
            {
                xmlDoc.Load(context.Server.MapPath(path));

            }
            catch (Exception e)
            {
                throw e;
            }
            XmlNode individuationNode1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation");
            DataSet reprotData = null;



            // The full key arrays are passed, so several '$'-joined samples can appear in one
            // DataSet. Header values below still come from its first row.
            reprotData = report.ClinicalRptBP(yqdh, cdrq, ybbh, strprintotion);

           

            string ybid1 = "";
            string hostipal = "";
            string brphone = "";
            string zysx = "";
            string secretary = "";
            string approver = "";
            if (reprotData.Tables[0].Rows.Count > 0)
            {
                hostipal = reprotData.Tables[0].Rows[0]["byh"].ToString();
                brphone = reprotData.Tables[0].Rows[0]["yytm"].ToString();
                // ybid1 is the first six characters of ybid, so a ybid shorter than six characters
                // makes Substring throw. It is the customer key for the XML config, IsQM, the
                // watermark rule and the send-button settings.
                ybid1 = reprotData.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);
                WebConfigApplicationSettings _config = new WebConfigApplicationSettings();
                // Only IsFlag "0" checks signatures. Each of jyys, shys and pzr becomes SignPath +
                // trimmed name + Signature. If CheckSignatureEx accepts that path, the row stores
                // it with its Disp flag "1"; otherwise the name stays and the flag is "0". The
                // last accepted path per role is kept in secretary, zysx and approver for the
                // non-title branch.
                switch (IsFlag)
                {
                    case "0":
                        foreach (DataRow dr in reprotData.Tables[0].Rows)
                        {
                            string jyys, shys, pzr;
                            jyys = _config.SignPath + dr["jyys"].ToString().Trim() + _config.Signature;
                            shys = _config.SignPath + dr["shys"].ToString().Trim() + _config.Signature;
                            pzr = _config.SignPath + dr["pzr"].ToString().Trim() + _config.Signature;
                            if (ReportClass.CheckSignatureEx(jyys))
                            {
                                dr["IsJYYSDisp"] = "1";
                                dr["jyys"] = jyys;
                                secretary = jyys;
                            }
                            else
                            {

                                dr["IsJYYSDisp"] = "0";
                            }
                            if (ReportClass.CheckSignatureEx(shys))
                            {
                                dr["IsSHYSDisp"] = "1";
                                dr["shys"] = shys;
                                zysx = shys;




                            }
                            else
                            {

                                dr["IsSHYSDisp"] = "0";
                            }

                            if (ReportClass.CheckSignatureEx(pzr))
                            {
                                dr["IsPZRDisp"] = "1";
                                dr["pzr"] = pzr;
                                approver = pzr;
                            }
                            else
                            {

                                dr["IsPZRDisp"] = "0";
                            }
                        }
                        break;
                }


                #region   病例报告单报表模板根据医院编号，报告参数（是否显示）动态设置表头LOGO

                if (ybid1 != "" || ybid1 != string.Empty)
                {
                    GroupHeaderBand GroupHeader1 = (GroupHeaderBand)reportModel.FindControl("GroupHeader1", true);
                    XRTableCell cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                    XRTableCell cellHosNameEN = (XRTableCell)reportModel.FindControl("cellHosNameEN", true);


                    // Source and customer code are read again from the report center and trimmed.
                    // This source replaces the parameter for the rest of the method, including the
                    // 南宁, 北京, 天津 and 南京 rules.
                    DataSet ds_tem = reportCenter.GetReportSourceAndKhdh(yqdh[0], cdrq[0], ybbh[0]);
                    string khdh = "";
                    if (ds_tem.Tables[0].Rows.Count > 0)
                    {
                        source = ds_tem.Tables[0].Rows[0]["Source"].ToString().Trim();
                        khdh = ds_tem.Tables[0].Rows[0]["khdh"].ToString().Trim();
                    }
                    // Any exception while building the explanation is caught and discarded below.
                    // In that case the explanation cell keeps whatever it had, and printing
                    // continues.
                    try
                    {
                        // The A4新版 parameter chooses the explanation source. "YES" in any case
                        // reads the advice column through GetExplain2; anything else reads the
                        // zysx column through GetExplain.
                        var showExplain = report.GetLisParmValue("A4新版", "bgd", true, 2);
                        showExplain = string.IsNullOrEmpty(showExplain) ? "" : showExplain;
                        StringBuilder sbAdvice = new StringBuilder();
                        if (reprotData !=null && reprotData.Tables.Count > 0 && reprotData.Tables.Contains("lis_xmcdz") && reprotData.Tables["lis_xmcdz"].Rows.Count > 0)
                        {

                            // Explanations are gathered for each result row and deduplicated by
                            // substring. Advice example: rows "A","B","A" build "A\r", then
                            // "A\rB\r", and the third row is skipped as already present. The '\r'
                            // is added only when the row is not the last of its dataset, and the
                            // zysx path adds no separator. A dataset whose first row has empty
                            // text is skipped entirely.
                            foreach (DataRow row in reprotData.Tables["lis_xmcdz"].Rows)
                            {

                                string rr = row["yqdh"].ToString();
                                string yy = row["cdrq"].ToString();
                                string oo = row["ybbh"].ToString();
                                DataSet dsadvice = null;
                                if (showExplain.ToUpper() == "YES")
                                {
                                    dsadvice = reportDa.GetExplain2(rr, yy, oo);
                                    if (dsadvice != null && dsadvice.Tables.Count > 0 && dsadvice.Tables[0].Rows.Count > 0 && dsadvice.Tables[0].Rows[0]["advice"].ToString() != "")
                                    {
                                        for (int i = 0; i < dsadvice.Tables[0].Rows.Count; i++)
                                        {
                                            if (sbAdvice.ToString().IndexOf(dsadvice.Tables[0].Rows[i]["advice"].ToString().Trim()) == -1)
                                            {
                                                sbAdvice.Append(dsadvice.Tables[0].Rows[i]["advice"].ToString());
                                                if (i < dsadvice.Tables[0].Rows.Count - 1)
                                                {
                                                    sbAdvice.Append('\r');
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    dsadvice = reportDa.GetExplain(rr, yy, oo);
                                    if (dsadvice != null && dsadvice.Tables.Count > 0 && dsadvice.Tables[0].Rows.Count > 0 && dsadvice.Tables[0].Rows[0]["zysx"].ToString() != "")
                                    {
                                        for (int i = 0; i < dsadvice.Tables[0].Rows.Count; i++)
                                        {
                                            if (sbAdvice.ToString().IndexOf(dsadvice.Tables[0].Rows[i]["zysx"].ToString().Trim()) == -1)
                                            {
                                                sbAdvice.Append(dsadvice.Tables[0].Rows[i]["zysx"].ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        // Text is written only when both the explanation cell and its table exist
                        // and something was collected; otherwise the template text stays.
                        XRTableCell Explain_01 = (XRTableCell)reportModel.FindControl("Explain_01", true);
                        XRTable xrTable_explain = (XRTable)reportModel.FindControl("xrTable_explain", true);
                        if (Explain_01 != null && xrTable_explain != null && !string.IsNullOrEmpty(sbAdvice.ToString()))
                        {
                            // 天津 bilingual customers whose collected text equals the fixed method
                            // sentence (compared with CR and LF removed) get an English sentence
                            // on a new line for single tubes. Mixed tubes (childtubecount above 1)
                            // leave the cell as the template has it.
                            if (source == "天津" && ConfigurationManager.AppSettings["openChEnXGRNA"].Split('|').stringContainArray(khdh)
                                && sbAdvice.ToString().Replace("\n", "").Replace("\r", "") == "本报告检测结果所使用的检测方法为实时荧光RT-PCR技术，检测新型冠状病毒（2019-nCoV）的ORFlab和编码核衣壳蛋白基因N。")
                            {
                                if (childtubecount > 1)
                                {
                                    
                                }
                                else
                                {
                                    Explain_01.Text = sbAdvice.ToString()+ Environment.NewLine+"The novel coronavirus ORFlab and encoding nucleocapsid protein gene N were detected by RT-PCR.";
                                }
                            }
                            else
                            {
                                // 南宁 prints the heading, the trimmed explanation and a numbered
                                // English list. When the text contains 内标已检出, a reference-gene
                                // line comes first, so the list has four items instead of three.
                                if (source == "南宁")
                                {
                                    string sy_value = "";
                                    if (!string.IsNullOrEmpty(sbAdvice.ToString()) && sbAdvice.ToString().Contains("内标已检出"))
                                    {
                                        sy_value = "1.The reference gene(N gene) has been detected." + Environment.NewLine;
                                        sy_value = sy_value + "2.The novel coronavirus (2019-nCoV) ORFlab and encoding nucleocapsid protein gene N were used to detect the new coronavirus (RT-PCR)." + Environment.NewLine;
                                        sy_value = sy_value + "3.The detection limit of the kit is 500 copies / ml." + Environment.NewLine;
                                        sy_value = sy_value + "4.This report is only responsible for this specimen. Negative result does not rule out the possibility infection of 2019-nCoV. Positive result should be considered in combination with clinic. It is recommended to take specimen again if the result is doubtful.";
                                    }
                                    else
                                    {

                                        sy_value = sy_value + "1.The novel coronavirus (2019-nCoV) ORFlab and encoding nucleocapsid protein gene N were used to detect the new coronavirus (RT-PCR)." + Environment.NewLine;
                                        sy_value = sy_value + "2.The detection limit of the kit is 500 copies / ml." + Environment.NewLine;
                                        sy_value = sy_value + "3.This report is only responsible for this specimen. Negative result does not rule out the possibility infection of 2019-nCoV. Positive result should be considered in combination with clinic. It is recommended to take specimen again if the result is doubtful.";
                                    }
                                    Explain_01.Text = "建议和解释：" + Environment.NewLine + sbAdvice.ToString().Trim() + Environment.NewLine + sy_value;

                                }
                                else if (source == "北京" && context.Request["tag"] == "3")
                                {
                                    // 北京 with the request's tag 3 appends one English method
                                    // sentence. Every other case puts the 建议和解释： heading on its
                                    // own line before the text.
                                    Explain_01.Text = sbAdvice.ToString() + Environment.NewLine + "The novel coronavirus ORFlab and encoding nucleocapsid protein gene N were detected by RT-PCR.";
                                }
                                else
                                {
                                    Explain_01.Text = Environment.NewLine + "建议和解释：" + Environment.NewLine + sbAdvice.ToString();
                                }
                            }
                            
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // printype "1" (callers pass title here) fills the header from the hospital
                    // XML config. Other values limit signatures by the IsQM code, may show
                    // customer data, hide the LOGO and put byh in the header.
                    if (printype == "1")
                    {
                       
                            string[] xmlHospitalInfo = null;
                            xmlHospitalInfo = ReadXml.GetXmlRptConfig(context, source, ybid1, reprotData);
                            if (xmlHospitalInfo != null)
                        {

                            // Indices 0 to 6 are read: Chinese name, English name, address,
                            // CellYouBian value, phone, fax and web. The length check needs at
                            // least seven entries; a shorter array leaves the header untouched.
                            if (xmlHospitalInfo.Length > 6)
                            {

                                if (cellHosNameCN != null)
                                {
                                    cellHosNameCN.Text = xmlHospitalInfo[0].ToString().Trim();

                                }
                                // When the request's tag is 21, the Chinese hospital name is
                                // blanked right after it was filled.
                                if (context.Request["tag"] == "21" && cellHosNameCN != null)
                                {
                                    cellHosNameCN.Text = "";
                                }
                                
                                cellHosNameEN = (XRTableCell)reportModel.FindControl("cellHosNameEN", true);
                                if (cellHosNameEN != null)
                                {
                                    cellHosNameEN.Text = xmlHospitalInfo[1];
                                }
                                XRTableCell CellYouBian = (XRTableCell)reportModel.FindControl("CellYouBian", true);
                                if (CellYouBian != null)
                                    CellYouBian.Text = xmlHospitalInfo[3].ToString().Trim();
                                XRTableCell CellAddress = (XRTableCell)reportModel.FindControl("CellAddress", true);
                                // The address depends on the request's tag: 21 uses the English
                                // parameter, 3 the bilingual parameter with the XML address as
                                // fallback, 5 the Korean parameter, and 11 a fixed text for 上海 and
                                // the English parameter elsewhere. For 21, 5 and 11 there is no
                                // fallback, so an empty parameter leaves the cell blank.
                                if (context.Request["tag"] == "21")
                                {
                                    if (CellAddress != null)
                                    {
                                        CellAddress.Text = GetReportParmInfo(ReportProperty.英文地址);
                                    }
                                }
                                else if (context.Request["tag"] == "3")
                                {
                                    if (CellAddress != null)
                                    {
                                        string hotelAddress = GetReportParmInfo(ReportProperty.中英文地址);
                                        if (!string.IsNullOrEmpty(hotelAddress))
                                        {
                                            CellAddress.Text = hotelAddress;
                                        }
                                        else
                                        {
                                            CellAddress.Text = xmlHospitalInfo[2].ToString().Trim();
                                        }
                                    }
                                }
                                else if (context.Request["tag"] == "5")
                                {
                                    if (CellAddress != null)
                                    {
                                        CellAddress.Text = GetReportParmInfo(ReportProperty.韩文地址);
                                    }
                                }
                                else if (context.Request["tag"] == "11")
                                {
                                    if (CellAddress != null)
                                    {
                                        if (source == "上海")
                                        {
                                            CellAddress.Text = "Building 1, 100 Example Road";
                                        }
                                        else
                                        {
                                            CellAddress.Text = GetReportParmInfo(ReportProperty.英文地址);
                                        }
                                    }
                                }
                                else
                                {
                              

                                    if (CellAddress != null)
                                    {
                                        //只有南宁、广州中英文的地址显示纳检查报告平台的表头的url地址信息
                                        if(source=="南宁" || (bglx == "cgxg02(sy)" && "广州,天津".Contains(source) && ",1,2,".Contains(context.Request["tag"] ?? string.Empty)))
                                        {
                                            string hotelAddress = GetReportParmInfo(ReportProperty.中英文地址);
                                            if (!string.IsNullOrEmpty(hotelAddress))
                                            {
                                                CellAddress.Text = hotelAddress;
                                            }
                                            else
                                            {
                                                CellAddress.Text = xmlHospitalInfo[2].ToString().Trim();
                                            }
                                        }
                                        else
                                        {
                                            CellAddress.Text = xmlHospitalInfo[2].ToString().Trim();
                                        }
                                    }
                                  
                                }


                                XRTableCell CellPhone = (XRTableCell)reportModel.FindControl("CellPhone", true);
                                if (CellPhone != null) CellPhone.Text = xmlHospitalInfo[4].ToString().Trim();
                                XRTableCell CellFax = (XRTableCell)reportModel.FindControl("CellFax", true);
                                if (CellFax != null) CellFax.Text = xmlHospitalInfo[5].ToString().Trim();
                                XRTableCell CellWebAddress = (XRTableCell)reportModel.FindControl("CellWebAddress", true);
                                if (CellWebAddress != null) CellWebAddress.Text = xmlHospitalInfo[6].ToString().Trim();
                            }
                        }
                     
                    }
                    else
                    {
                        // IsQM yields a code that decides which recorded signatures reappear: jyys
                        // for 1 to 4, shys for 1, 2, 5 and 6, and pzr for 1, 4, 5 and 7. Example:
                        // code "5" shows shys and pzr and hides jyys.
                        string isShowQM = reportDa.IsQM(ybid1);
                        foreach (DataRow dr in reprotData.Tables[0].Rows)
                        {
                            // All three are cleared first, so a signature appears only when the
                            // IsFlag pass recorded a path and the code allows that role. With no
                            // recorded path or an unlisted code, none is shown.
                            dr["pzr"] = "";
                            dr["jyys"] = "";
                            dr["shys"] = "";
                            dr["IsPZRDisp"] = "0";
                            dr["IsJYYSDisp"] = "0";
                            dr["IsSHYSDisp"] = "0";
                            if (!string.IsNullOrEmpty(secretary))
                            {
                                if (isShowQM == "1" || isShowQM == "2" || isShowQM == "3" || isShowQM == "4")
                                {
                                    dr["IsJYYSDisp"] = "1";
                                    dr["jyys"] = secretary;
                                }
                                else
                                {
                                    dr["IsJYYSDisp"] = "0";
                                }
                            }
                            else
                            {
                                dr["IsJYYSDisp"] = "0";
                            }
                            if (!string.IsNullOrEmpty(zysx))
                            {
                                if (isShowQM == "1" || isShowQM == "2" || isShowQM == "5" || isShowQM == "6")
                                {
                                    dr["IsSHYSDisp"] = "1";
                                    dr["shys"] = zysx;
                                }
                                else
                                {
                                    dr["IsSHYSDisp"] = "0";
                                }
                            }
                            else
                            {
                                dr["IsSHYSDisp"] = "0";
                            }
                            if (!string.IsNullOrEmpty(approver))
                            {
                                if (isShowQM == "1" || isShowQM == "4" || isShowQM == "5" || isShowQM == "7")
                                {
                                    dr["IsPZRDisp"] = "1";
                                    dr["pzr"] = approver;
                                }
                                else
                                {
                                    dr["IsPZRDisp"] = "0";
                                }
                            }
                            else
                            {
                                dr["IsPZRDisp"] = "0";
                            }


                        }


                        //客户地址电话
                        string showKHInfo = report.GetLisParmValue("显示客户信息", "bgd", true, 2);
                        // Customers listed as (KHDH) in the 显示客户信息 parameter get address and phone
                        // from their own customer record, written over the header cells.
                        if (showKHInfo.Contains("(" + khdh + ")"))
                        {
                            DataTable dt_khInfo = report.GetHospitalInfoByKhdh(khdh);
                            string address = "";
                            string lxdh = "";
                            if (dt_khInfo != null && dt_khInfo.Rows.Count > 0)
                            {
                                address = dt_khInfo.Rows[0]["address"].ToString();
                                lxdh = dt_khInfo.Rows[0]["lxdh"].ToString();
                                XRTableCell CellAddress = (XRTableCell)reportModel.FindControl("CellAddress", true);
                                if (CellAddress != null)
                                {
                                    CellAddress.Text = address;
                                }

                                XRTableCell CellPhone = (XRTableCell)reportModel.FindControl("CellPhone", true);
                                if (CellPhone != null)
                                {
                                    CellPhone.Text = lxdh;
                                }
                            }
                        }

                        // The watermark image is removed unless ybid1 is H64007 and source is 沈阳.
                        if (ybid1 != "H64007" || source != "沈阳")
                        {
                            if (reportModel.Watermark.Image != null)
                            {
                                reportModel.Watermark.Image = null;
                            }
                        }

                        //隐藏LOGO
                        if (reportModel.FindControl("adiconlogo", true) != null)
                        {
                            // The LOGO picture is hidden for all prints that did not take the
                            // title branch.
                            XRPictureBox adiconlogo = (XRPictureBox)reportModel.FindControl("adiconlogo", true);
                            adiconlogo.Visible = false;
                        }
                        // xrTableCellbh may be a table cell in one template and a label in
                        // another. Each cast is tried in its own try block, so the matching one
                        // hides the control and the failing cast is ignored.
                        if (reportModel.FindControl("xrTableCellbh", true) != null)
                        {
                            try
                            {
                                ((XRTableCell)reportModel.FindControl("xrTableCellbh", true)).Visible = false;
                            }
                            catch
                            {
                            }
                            try
                            {
                                ((XRLabel)reportModel.FindControl("xrTableCellbh", true)).Visible = false;
                            }
                            catch
                            {
                            }
                        }

                        // The header name becomes byh from the first sample row instead of the XML
                        // hospital name.
                        cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                        if (cellHosNameCN != null)
                        {
                            cellHosNameCN.Text = hostipal;
                        }
                    }

                    //根据客户编号  报告供文配置控制 默认卡发送表头功能按钮
                    ClinicalReport clinicalReport = new ClinicalReport("Connection");
                    // Send-button visibility is set from the loaded XML config for ybid1, with
                    // individuationNode passed as null.
                    clinicalReport.SetShowOrHiddenSendCom(ybid1, reportModel, individuationNode, xmlDoc);
                    #endregion

                    try
                    {
                        // When the first row's collection time is exactly midnight, the first
                        // binding's format is switched to date-only. Failures are rethrown with
                        // the 采集时间显示格式： prefix before the message.
                        XRTableCell xrTableCJTime = (XRTableCell)reportModel.FindControl("xrTableCJTime", true);
                        if (xrTableCJTime != null)
                        {

                            DateTime cjsj;
                            if (DateTime.TryParse(reprotData.Tables[0].Rows[0]["cjtime"].ToString(), out cjsj))
                            {
                                if (cjsj.ToString("HH:mm") == "00:00")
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
                    // For 南京, the two reference-range headers are relabelled 检测下限, but only cells
                    // that still show 参考区间.
                    if (source.Trim() == "南京")
                    {
                        XRTableCell xrTableCell130 = (XRTableCell)reportModel.FindControl("xrTableCell130", true);
                        if (xrTableCell130 != null && xrTableCell130.Text.Trim() == "参考区间")
                        {
                            xrTableCell130.Text = "检测下限";
                        }
                        XRTableCell xrTableCell93 = (XRTableCell)reportModel.FindControl("xrTableCell93", true);
                        if (xrTableCell93 != null && xrTableCell93.Text.Trim() == "参考区间")
                        {
                            xrTableCell93.Text = "检测下限";
                        }
                    }
                    try
                    {
                        // An empty or "/" phone hides the phone cell and adds its width to the
                        // beizhu cell. Otherwise the cell shows 联系电话: plus the number. Exceptions
                        // here, such as a missing brphone column, are swallowed.
                        var brphone1 = reprotData.Tables[0].Rows[0]["brphone"].ToString();
                        XRTableCell xrTableCell_brphone = (XRTableCell)reportModel.FindControl("xrTableCell_brphone", true);
                        if (xrTableCell_brphone != null)
                        {
                            if (string.IsNullOrEmpty(brphone1) || brphone1 == "/")
                            {
                                xrTableCell_brphone.Visible =false;
                                XRTableCell xrTableCell_beizhu = (XRTableCell)reportModel.FindControl("xrTableCell_beizhu", true);
                                if (xrTableCell_beizhu != null)
                                {
                                    xrTableCell_beizhu.WidthF = xrTableCell_beizhu.WidthF + xrTableCell_brphone.WidthF;
                                }
                            }
                            else
                            {
                                xrTableCell_brphone.Visible = true;
                                xrTableCell_brphone.Text = "联系电话:"+ brphone1;
                            }
                        }
                        
                    } catch (Exception e)
                    {

                    }
                }
            }
            // The caller binds this DataSet after running SetReportContent on it.
            return reprotData;

        }

        /// <summary>
        /// Hard-coded template choice, used when the database lookup finds none. Later if-blocks
        /// overwrite earlier results, so the last matching rule wins. Example: 深圳, title 1, tag 1
        /// first gets the A4 冠状 template from the switch, then the 1/2/4 rule replaces it with the
        /// A5 ADXX one. Sources and tags that match no rule return an empty string.
        /// </summary>
        public string GetXGRNATemplatePath(string title, string tag, string source, string khdh)
        {
            string templatePath = "";
            WebConfigApplicationSettings _config = new WebConfigApplicationSettings();
            switch (source.Trim())
            {
                case "广州":
                case "长春":
                case "成都":
                case "上海":
                case "杭州":
                case "南昌":
                case "福州":
                case "武汉":
                case "重庆":
                case "云南":
                case "长沙":
                case "郑州":
                case "沈阳":
                case "南京":
                case "西安":
                case "衢州":
                case "青岛":
                case "深圳":
                case "合肥":
                     // Inside the switch, tags other than 3 give the A4 冠状 layout, except 郑州, 沈阳,
                     // 南京 and 西安, which stay empty here and are filled by the A5 rules below or
                     // remain empty. Tag 3 gives the 中英文 layout, with a separate file for 广州
                     // customer R11050.
                     if (title == "1" && tag != "3")
                     {
                        if (source != "郑州" && source != "沈阳" && source != "南京" && source != "西安")
                        {
                            templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_冠状.repx";
                        }
                    }
                    else if (title == "1" && tag == "3")
                    {

                        templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_中英文冠状.repx";
                        if (source.Trim() == "广州" && khdh.ToUpper() == "R11050")
                        {
                            templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_R11050_中英文冠状.repx";
                        }
                    }
                    // Tags 21 and 5 first received the plain layout above and are replaced here by
                    // 纯英文 and 中韩双语.
                    if (title == "1" && tag == "21")
                    {
                        templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_纯英文冠状.repx";
                    }
                    if (title == "1" && tag == "5")
                    {
                        templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_中韩双语冠状.repx";
                    }

                    break;
            }
            // For tags 1, 2 and 4 the A5 simplified layouts apply whatever the title: ADXX for the
            // listed sources and 郑州, ADSM for 三明, and the _冠状 ADXX variant for 合肥.
            if ((source == "济南" || source == "商丘" || source == "西安" || source == "沈阳" || source == "深圳") && (tag == "1" || tag == "2" || tag == "4"))
            {
                templatePath = _config.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx";
            }
            if (source == "郑州" && (tag == "1" || tag == "2" || tag == "4"))
            {
                templatePath = _config.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx";
            }
            if (source == "三明" && (tag == "1" || tag == "2" || tag == "4"))
            {
                templatePath = _config.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADSM 常规项目简化报告A5版3.1.repx";
            }
            if (source == "合肥" && (tag == "1" || tag == "2" || tag == "4"))
            {
                templatePath = _config.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1_冠状.repx";
            }
            // 天津 and 南宁 ignore tag and title here. 天津 picks the bilingual DX0000 file for
            // customers in openChEnXGRNA and its A4 layout for everyone else.
            if (source.Trim() == "天津")
            {
                if (ConfigurationManager.AppSettings["openChEnXGRNA"].Split('|').stringContainArray(khdh))
                {
                    templatePath = _config.RptPath + "DX0000_A4_中英文报告.repx";
                 
                }
                else
                {
                     templatePath = _config.RptPath + "rptA4MethodModel—QR-D.LA005-152-ADTJ-ADFullCenter 常规项目新版报告A4版1.1.repx";
                }
            }
            if (source == "南宁")
            {
                templatePath = _config.RptPath + "rptCGMethodA4-elwin2newGZ_冠状.repx";
            }
            // 北京 maps tags 1, 2 and 4 to its own A4 file and tag 3 to the bilingual A4 file.
            if (source == "北京" && (tag == "1" || tag == "2" || tag == "4"))
            {
                templatePath = _config.RptPath + "rptCGRoutineA4-centerForbj.repx";
            }
            if (source == "北京" && tag == "3")
            {
                templatePath = _config.RptPath + "A4_中英文报告.repx";
            }
            //日文的模板
            if (tag == "11")
            {
                // Tag 11 overrides every earlier choice for any source, including 天津 and 南宁.
                templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_日文冠状.repx";
            }
            return templatePath;
        }

        /// <summary>
        /// Produces the PDF for one child tube of a mixed or single collection and returns its
        /// path, or an empty string when iflag_Result is -1. drItem carries the child's own patient
        /// fields and barcode; it is read without null checks once lis_ybxx has rows, so it must be
        /// supplied. Title and tag come straight from the request, and unlike GetXGRNAPdfFileReport
        /// there is no hand-off when the template path ends up empty.
        /// </summary>
        public string GetClinicalReport_MixedTest(string t_ReportCenterId,string source, int childtubecount,int iflag_Result, string yqdhs, string cdrqs, string ybbhs, string pagetype, string bglx, HttpContext context,  string xmdhlist = "", DataRow drItem= null,string khdh="")
        {
            if (iflag_Result == -1)
            {
                return string.Empty;
            }
            string[] yqdh = yqdhs.Split('$');
            string[] cdrq = cdrqs.Split('$');
            string[] ybbh = ybbhs.Split('$');
            string yqdhs1 = yqdhs;
            string gXQj = string.Empty;
            string gXQjj = string.Empty;


            var tempyqdh = yqdh[0] + "$";
            var tempcdrq = cdrq[0] + "$";
            var tempybbh = ybbh[0] + "$";


            XtraReport xt = new XtraReport();

            WebConfigApplicationSettings _config = new WebConfigApplicationSettings();
            string templatePath = "";
            var bgd_bz_hide = report.GetLisParmValue("bgd_bz_hide", "新冠报告V2", true, 2);
            var bgd_bz = report.GetLisParmValue("bgd_bz", "新冠报告V2", true, 2);
            var bgd_bz_show = report.GetLisParmValue("bgd_bz_show", "新冠报告V2", true, 2);
            var showdoctor = report.GetLisParmValue("混检送检医生", "bgd", true, 2);
            string khdh1 = "";
            string khzhdh = "";
            // khdh1 comes from the first row of drItem's table: childbarcode, or Ybid when
            // childbarcode is empty. It drives only the 三明 no-LOGO rule and the print log.
            if (drItem != null && drItem.ItemArray.Length > 0)
            {
                khdh1 = string.IsNullOrEmpty(drItem.Table.Rows[0]["childbarcode"].ToString()) ? drItem.Table.Rows[0]["Ybid"].ToString() : drItem.Table.Rows[0]["childbarcode"].ToString();
            }

            // The tag is cast from the request, so a missing tag is null, which GetTemplatePath's
            // switch sends to its default 中文 case.
            templatePath = GetTemplatePath(source, khdh, (string)context.Request["tag"], bglx);
            if (source =="三明" && khdh1.Substring(0, 1) == "3")
            {
                if (context.Request["tag"] == "3")
                {
                    templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_中英文冠状cgxg02-没LOGO.repx";
                }
                else if (context.Request["tag"] == "21")
                {
                    templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_纯英文冠状cgxg02-没LOGO.repx";
                }
                else
                {
                    templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_冠状cgxg02-没LOGO.repx";
                }

            }
            // With no database template, tubes counted above 1 use the mixed-collection map and
            // single tubes use the hard-coded single rules.
            if (string.IsNullOrEmpty(templatePath))
            {
                if (childtubecount > 1)
                {
                    templatePath = GetXGRNAMixedTemplatePath(source, khdh, context);
                }
                else {
                    templatePath = GetXGRNATemplatePath((string)context.Request["title"], (string)context.Request["tag"], source, khdh);
                }
            }
            if(source=="上饶")
            {
                // The 上饶 summary is fetched here, because this method receives no report-center
                // row. The A5 layout needs all four substrings.
                DataSet dsSource_khdh = reportCenter.GetReportSourceAndKhdh(yqdh[0], cdrq[0], ybbh[0]);
                if (dsSource_khdh.Tables[0].Rows.Count > 0)
                {
                    khzhdh = dsSource_khdh.Tables[0].Rows[0]["ReportSummary"].ToString();
                }
                if (khzhdh.Contains("组合")&&khzhdh.Contains("新型冠状病毒核酸检测")&& khzhdh.Contains("N基因")&&khzhdh.Contains("ORF1ab基因"))
                {
                    templatePath = _config.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx";
                }

            }
            if (source== "沈阳"&& khdh.ToUpper()=="H64007" && (string)context.Request["title"] == "1")
            {

                templatePath = GetTemplatePath(source, "", (string)context.Request["tag"], bglx);

            }
            var tramp = bglx.Trim().StartsWith("cgxg");
            // The log records the child's barcode (or Ybid) instead of the parent byh.
            LogHelper.WriterDbOperationLog(context.User.Identity.Name, LogOperationType.Print, LogOperationTypeStatus.Success, GetType(), templatePath, khdh1, Path.GetFileName(templatePath), "", "", "");
            xt = ReportClass.LoadReportFile(templatePath);
            // childtubecount is passed on so the 天津 explanation rule can tell mixed tubes from
            // single ones.
            DataSet _ds = GetXGRNAReportData(ref xt, source, yqdh, cdrq, ybbh, childtubecount, "0", "1", "1", (string)context.Request["title"], 1, bglx.Trim(), context);

            if (_ds != null && _ds.Tables.Count > 0)
            {
                //根据系统参数配置的来判断
                foreach (DataRow dr in _ds.Tables["lis_ybxx"].Rows)
                {

                    // khdh is re-derived from the first six characters of the row's ybid (when
                    // longer than six) before ybid may be overwritten further down. The remark
                    // lists, SetReportContent and the PDF call therefore use the parent sample's
                    // prefix.
                    if (_ds.Tables["lis_ybxx"].Columns.Contains("ybid") && dr["ybid"].ToString().Length > 6)
                    {
                        khdh = dr["ybid"].ToString().Substring(0, 6);
                    }
                    // Patient fields come from drItem and overwrite whatever the parent sample row
                    // had.
                    dr["Brxm"] = drItem["PatientName"].ToString();
                    dr["brxb"] = drItem["PatientSex"].ToString();
                    dr["brnl"] = drItem["PatientAge"].ToString();
                    dr["nllx"] = drItem["AgeType"].ToString();
                    dr["brphone"] = drItem["PatientPhone"].ToString();
                    dr["sfzid"] = drItem["IdNumber"].ToString();
                    dr["braddress"] = drItem["HomeAddress"].ToString();
                    dr["yytm"] = drItem["HospitalSpecial"].ToString().Trim();
                    //添加一个送检单位 
                    if (drItem.Table.Columns.Contains("PatientSection"))
                    {
                        dr["khks"] = drItem["PatientSection"].ToString().Trim();
                    }

                    // Optional fields are copied only when both tables have the column. An empty
                    // birth date is stored as DBNull, which a typed date column accepts where an
                    // empty string would throw.
                    if (_ds.Tables["lis_ybxx"].Columns.Contains("worktype") && drItem.Table.Columns.Contains("ChidWorkType"))
                    {
                        dr["worktype"] = drItem["ChidWorkType"].ToString();
                    }
                    if (_ds.Tables["lis_ybxx"].Columns.Contains("csrq") && drItem.Table.Columns.Contains("childbirthdate"))
                    {
                        if (string.IsNullOrEmpty(drItem["childbirthdate"].ToString()))
                        {
                            dr["csrq"] = DBNull.Value;
                        }
                        else
                        {
                            dr["csrq"] = drItem["childbirthdate"].ToString();
                        }
                    }

                    // The sending doctor is taken from drItem only when the 混检送检医生 parameter is
                    // exactly "Y" and the name is not empty.
                    if (showdoctor == "Y")
                    {
                        if (_ds.Tables["lis_ybxx"].Columns.Contains("sjys") && drItem.Table.Columns.Contains("doctorname"))
                        {
                            if (!string.IsNullOrEmpty(drItem["doctorname"].ToString()))
                            {
                                dr["sjys"] = drItem["doctorname"].ToString();
                            }
                        }
                    }
                    //采检时间
                    if (_ds.Tables["lis_ybxx"].Columns.Contains("cjtime") && drItem.Table.Columns.Contains("cjtime"))
                    {
                        if (!string.IsNullOrEmpty(drItem["cjtime"].ToString()))
                        {
                            dr["cjtime"] = drItem["cjtime"].ToString();
                        }
                    }
                    string remark = "";
                    string homeaddress = "";

                    if (drItem.Table.Columns.Contains("remark"))
                    {
                        remark= drItem["remark"].ToString();
                    }
                    // For bglx not starting with cgxg, the home address and phone are appended to
                    // the remark, after one and two spaces.
                    if (!bglx.Trim().StartsWith("cgxg"))
                    {
                        homeaddress =" "+ drItem["HomeAddress"].ToString()+ "  "+ drItem["PatientPhone"].ToString();
                    }
                    // The prefix depends on tube count. Above 1 it is the ratio text, so
                    // childtubecount 10 gives 此样本混采比例为“10:1”。 followed by a space; otherwise it is
                    // 单采. The bgd_bz hide and show lists decide whether any prefix is added, and
                    // the result replaces beizhu instead of extending it.
                    if (childtubecount > 1)
                    {
                        if ((string.IsNullOrEmpty(bgd_bz) || bgd_bz.ToUpper() == "Y") && !bgd_bz_hide.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                        {
                            remark = $"此样本混采比例为“{childtubecount}:1”。 " + remark + homeaddress;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(bgd_bz_show) && bgd_bz_show.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                            {
                                remark = $"此样本混采比例为“{childtubecount}:1”。 " + remark + homeaddress; ;
                            }
                            else {
                                remark =  remark + homeaddress;
                            }
                        }
                   
                    }
                    else { 
                        if ((string.IsNullOrEmpty(bgd_bz) || bgd_bz.ToUpper() == "Y") && !bgd_bz_hide.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                    {
                            remark ="此样本为单采样本。" + remark + homeaddress;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(bgd_bz_show) && bgd_bz_show.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                        {
                                remark = "此样本为单采样本。" + remark + homeaddress;
                            }
                            else
                            {
                                remark = remark + homeaddress;
                            }
                        }
                    }
                    // 长春 customer F11072 also gets drItem's recieveman and SampleAddress appended.
                    if (source == "长春" && khdh== "F11072")
                    {
                        remark = remark + " " + drItem["recieveman"].ToString() + "  " + drItem["SampleAddress"].ToString(); 
                    }
                    dr["beizhu"] = remark;
                    XRBarCode xrBarCode1 = (XRBarCode)xt.FindControl("xrBarCode1", true);
                    if (xrBarCode1 != null)
                    {
                        string OfficialVarifyConnectUrl = report.GetReportParmValue("QRcodeOfficialHostUrl", true, "bgd"); ;
                        if (!string.IsNullOrEmpty(OfficialVarifyConnectUrl))
                        {
                            string AreaCode = ReportDataVerifyHelper.GetAreaRegionByName(source.Trim());
                            string GroupCode = "XG_RNA_CHS";
                            if (templatePath.Contains("中英文冠状"))
                            {
                                GroupCode = "XG_RNA_CHSEN";
                            }
                            else if (templatePath.Contains("纯英文冠状"))
                            {
                                GroupCode = "XG_RNA_EN";
                            }
                            else if (templatePath.Contains("日文冠状"))
                            {
                                GroupCode = "XG_RNA_JPN";
                            }
                            if (source == "南宁" && templatePath.Contains("rptCGMethodA4-elwin2newGZ_冠状"))
                            {
                                GroupCode = "XG_RNA_CHSEN";
                            }
                            // The payload adds the child barcode after an underscore, e.g.
                            // "42_C01|<area>|XG_RNA_CHS", so each tube of one report-center record
                            // gets its own QR code.
                            string connectstr = t_ReportCenterId+ "_" + drItem["childbarcode"].ToString()+"|"+ AreaCode + "|" + GroupCode;
                            string codeEncrypt = Utilities.Encrypt.AESClassHelper.Encrypt(connectstr, "<QR_CODE_AES_KEY>");
                            string VarifyConnectUrl = string.Format("{0}?code={1}", OfficialVarifyConnectUrl, codeEncrypt);
                            xrBarCode1.NavigateUrl = VarifyConnectUrl;
                            xrBarCode1.Text = VarifyConnectUrl;
                            LogHelper.WriterDbOperationLog(context.User.Identity.Name, LogOperationType.PrintVarifyCode, LogOperationTypeStatus.Success, GetType(), VarifyConnectUrl, drItem["childbarcode"].ToString(), connectstr, "", "", "");
                        }
                        else
                        {
                            xrBarCode1.Visible = false;
                        }
                    }
                    if (string.IsNullOrEmpty(dr["yytm"].ToString()))
                    {
                        dr["yytm"] = "/";
                    }
                    // brbq is set to "/". The child barcode goes into a dedicated ChildybidValue
                    // cell, or, when the template lacks one, overwrites ybid in the row.
                    XRTableCell ChildybidLable = (XRTableCell)xt.FindControl("ChildybidLable", true);
                    dr["brbq"] = "/";
                    if (ChildybidLable != null)
                    {
                        ChildybidLable.Text = "采样条码: ";
                    }
                    XRTableCell ChildybidValue = (XRTableCell)xt.FindControl("ChildybidValue", true);
                    if (ChildybidValue != null)
                    {
                        ChildybidValue.Text= drItem["ChildBarcode"].ToString();
                    }
                    else
                    {
                        dr["ybid"] = drItem["ChildBarcode"].ToString();

                    }
                }
            }

            // Tag and title for the language rewrite also come from the request, and
            // childtubecount lets 天津 keep tag 1 for mixed tubes.
            _ds =SetReportContent(_ds, ref xt, source, khdh, (string)context.Request["tag"],(string)context.Request["title"], childtubecount,bglx);

            xt.DataSource = _ds;
            string guid = System.Guid.NewGuid().ToString().Replace("-", "").ToString();
            string filePath = CommonHelper.GetPDFFilePath(xt, guid,context, khdh);

            return filePath;


        }


        /// <summary>
        ///  混采模板
        /// </summary>
        /// <param name="source"></param>
        /// <param name="khdh"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public string GetXGRNAMixedTemplatePath(string source, string khdh, HttpContext context)
        {
            // Starts from the 北京-style A4 file, and the listed sources switch to their A5 or A4 冠状
            // layouts. The request's tag then overrides the choice: 3 (北京 has its own file), 21, 5
            // and 11. Only one tag value can match, so at most one override applies.
            WebConfigApplicationSettings _config = new WebConfigApplicationSettings();
            string templatePath = _config.RptPath + "rptCGRoutineA4-centerForbj.repx";
            if (source == "济南" || source == "郑州" || source == "西安"|| source == "商丘")
            {
                templatePath = _config.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx";
            }
            else if (source == "三明")
            {
                templatePath = _config.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADSM 常规项目简化报告A5版3.1.repx";
            }
            else if (source == "沈阳")
            {
                templatePath = _config.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx";
            }
            else if (source == "合肥")
            {
                templatePath = _config.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1_冠状.repx";
            }
            else if (source == "南京")
            {
                templatePath = _config.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx";
            }
            else if (source == "南宁")
            {
                templatePath = _config.RptPath + "rptCGMethodA4-elwin2newGZ_冠状.repx";
            }
            else if (source == "成都" || source == "广州" || source == "南昌" || source == "上海" || source == "福州" || source == "长沙" || source == "重庆" || source == "长沙" || source == "衢州" || source == "云南" || source == "青岛")
            {
                templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_冠状.repx";
            }
            if ((string)context.Request["tag"] == "3")
            {
                if (source == "北京")
                {
                    templatePath = _config.RptPath + "A4_中英文报告.repx";
                }
                else
                {
                    templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_中英文冠状.repx";
                }
            }

            if ((string)context.Request["tag"] == "21")
            {
                templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_纯英文冠状.repx";
            }
            if ((string)context.Request["tag"] == "5")
            {
                templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_中韩双语冠状.repx";
            }

            if ((string)context.Request["tag"] == "11")
            {
                templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_日文冠状.repx";
            }

            return templatePath;
        }

        /// <summary>
        /// Looks up a template file name in the database table for the listed sources and returns
        /// it prefixed with RptPath, or an empty string. The tag picks the language (3 中英文, 21 纯英文,
        /// 11 日文, anything else 中文), and a bglx containing ORFLAB (case-sensitive) switches to the
        /// 核酸物表检测 rows. Example: a lookup returning X.repx yields RptPath + "X.repx"; a name
        /// without .repx, or a source outside the list, yields "".
        /// </summary>
        public string GetTemplatePath(string source, string khdh, string tag, string bglx)
        {

            string templatePath = "";
            DataTable dt;

            switch (source)
            {
                case "长春":
                case "南京":
                case "深圳":
                case "上海":
                case "云南":
                case "衢州":
                case "三明":
                case "上饶":
                case "西安":
                case "北京":
                case "广州":
                case "杭州":
                case "合肥":
                case "武汉":
                case "青岛":
                case "重庆":
                case "南昌":
                case "沈阳":
                case "天津":
                case "福州":
                case "成都":
                case "厦门":
                case "长沙":
                case "南宁":
                case "济南":
                case "商丘":
                case "苏州":
                case "黑龙江":
                    // The whole template table is read on every call, and when it has no rows the
                    // path stays empty.
                    dt = report.GetReportTemplate();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        switch (tag)
                        {
                            case "3":
                                if (bglx.Trim().Contains("ORFLAB"))
                                {
                                    templatePath = ConvertProductXGRNATemplatePath(dt, TemplateLanguage.中英文.ToString(), bglx, khdh);
                                }
                                else
                                {
                                    templatePath = ConvertTemplatePath(dt, TemplateLanguage.中英文.ToString(), bglx, khdh);

                                }
                                break;
                            case "21":
                                if (bglx.Trim().Contains("ORFLAB"))
                                {
                                    templatePath = ConvertProductXGRNATemplatePath(dt, TemplateLanguage.纯英文.ToString(), bglx, khdh);
                                }
                                else
                                {
                                    templatePath = ConvertTemplatePath(dt, TemplateLanguage.纯英文.ToString(), bglx, khdh);
                                }
                                break;
                            case "11":
                                if (bglx.Trim().Contains("ORFLAB"))
                                {
                                    templatePath = ConvertProductXGRNATemplatePath(dt, TemplateLanguage.日文.ToString(), bglx, khdh);
                                }
                                else
                                {
                                    templatePath = ConvertTemplatePath(dt, TemplateLanguage.日文.ToString(), bglx, khdh);
                                }
                                break;
                            default:
                                if (bglx.Trim().Contains("ORFLAB"))
                                {
                                    templatePath = ConvertProductXGRNATemplatePath(dt, "中文", bglx, khdh);
                                }
                                else
                                {
                                    templatePath = ConvertTemplatePath(dt, "中文", bglx, khdh);
                                }
                                break;

                        }

                    }
                    break;
                default:
                    templatePath = "";
                    break;
            }

            if (templatePath.Contains(".repx"))
            {
                WebConfigApplicationSettings _config = new WebConfigApplicationSettings();
                templatePath = _config.RptPath + templatePath;
                return templatePath;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Four-tier search over 核酸检测 rows of the requested language, taking the first matching
        /// row's FileName: customer code plus bglx, customer code alone, bglx alone, then rows with
        /// no Group1. Customer matching is LIKE '%code%', a substring match. Example: an empty khdh
        /// with bglx set skips the first two tiers, and if no row has that bglx the generic tier
        /// answers.
        /// </summary>
        public string ConvertTemplatePath(DataTable dt, string XmChildType, string bglx, string khdh = "")
        {
            string value = "";
            DataRow[] drs_tempType = null;
            if (!string.IsNullOrEmpty(khdh) && !string.IsNullOrEmpty(bglx))
            {
                //根据客户代号和报告类型返回模板的名称
                drs_tempType = dt.Select("Khdh like '%" + khdh + "%' and Group1='" + bglx + "'   and XmType='核酸检测' and XmChildType='" + XmChildType + "' ");
                if (drs_tempType != null && drs_tempType.Length > 0)
                {
                    value = drs_tempType[0]["FileName"].ToString();
                    return value;

                }
            }
            if (!string.IsNullOrEmpty(khdh))
            {
                drs_tempType = dt.Select("Khdh like '%" + khdh + "%' and XmType='核酸检测' and XmChildType='" + XmChildType + "' ");
                if (drs_tempType != null && drs_tempType.Length > 0)
                {
                    value = drs_tempType[0]["FileName"].ToString();
                    return value;
                }
            }
            // The bglx tier does not return, but a hit leaves drs_tempType non-empty, so the
            // generic tier below is skipped.
            if (!string.IsNullOrEmpty(bglx))
            {
                drs_tempType = dt.Select("Group1='" + bglx + "' and XmType='核酸检测' and XmChildType='" + XmChildType + "' ");
                if (drs_tempType != null && drs_tempType.Length > 0)
                {
                    value = drs_tempType[0]["FileName"].ToString();

                }
            }
            // Also reached when khdh and bglx are both empty (drs_tempType still null). This tier
            // takes only rows whose Group1 is null or empty.
            if (drs_tempType == null || drs_tempType.Length == 0)
            {
                drs_tempType = dt.Select(" XmType='核酸检测' and XmChildType='" + XmChildType + "' and isnull(Group1,'')='' ");
                if (drs_tempType != null && drs_tempType.Length > 0)
                {
                    value = drs_tempType[0]["FileName"].ToString();
                }
            }

            return value;

        }

        /// <summary>
        /// Same four tiers over 核酸物表检测 rows, with two differences: customer codes must match
        /// exactly, and the last tier ignores Group1.
        /// </summary>
        public string ConvertProductXGRNATemplatePath(DataTable dt, string XmChildType, string bglx, string khdh = "")
        {
            string value = "";
            DataRow[] drs_tempType = null;
            if (!string.IsNullOrEmpty(khdh) && !string.IsNullOrEmpty(bglx))
            {
                //根据客户代号和报告类型返回模板的名称
                drs_tempType = dt.Select("Khdh='" + khdh + "' and Group1='" + bglx + "'   and XmType='核酸物表检测' and XmChildType='" + XmChildType + "' ");
                if (drs_tempType != null && drs_tempType.Length > 0)
                {
                    value = drs_tempType[0]["FileName"].ToString();
                    return value;

                }
            }
            if (!string.IsNullOrEmpty(khdh))
            {
                drs_tempType = dt.Select("Khdh='" + khdh + "' and XmType='核酸物表检测' and XmChildType='" + XmChildType + "' ");
                if (drs_tempType != null && drs_tempType.Length > 0)
                {
                    value = drs_tempType[0]["FileName"].ToString();
                    return value;
                }
            }
            if (!string.IsNullOrEmpty(bglx))
            {
                drs_tempType = dt.Select("Group1='" + bglx + "' and XmType='核酸物表检测' and XmChildType='" + XmChildType + "' ");
                if (drs_tempType != null && drs_tempType.Length > 0)
                {
                    value = drs_tempType[0]["FileName"].ToString();

                }
            }
            if (drs_tempType == null || drs_tempType.Length == 0)
            {
                drs_tempType = dt.Select(" XmType='核酸物表检测' and XmChildType='" + XmChildType + "' ");
                if (drs_tempType != null && drs_tempType.Length > 0)
                {
                    value = drs_tempType[0]["FileName"].ToString();
                }
            }

            return value;

        }

        /// <summary>
        /// 获取报告常量
        /// </summary>
        /// <param name="rp1"></param>
        /// <returns></returns>
        public string GetReportParmInfo(ReportProperty rp1)
        {
            // The parameter table is read on every call. The enum name maps to a dh code (英文地址
            // dz2, 中英文地址 dz_chsen, 韩文地址 dz3), and the first row with that dh and lx bgd supplies
            // mc. Other enum values and missing rows return "".
            DataTable dt = report.GetReportParmInfo(true, 2);
            string value = "";
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow[] drs = null; ;

                string rp = "";
                switch (rp1.ToString())
                {
                    case "英文地址":
                        rp = "dz2";
                        break;
                    case "中英文地址":
                        rp = "dz_chsen";
                        break;
                    case "韩文地址":
                        rp = "dz3";
                        break;
                    default:
                        break;
                }
                if (!string.IsNullOrEmpty(rp))
                {
                    drs = dt.Select("dh='" + rp + "'  and lx='bgd'  ");
                    if (drs != null && drs.Length > 0)
                    {
                        value = drs[0]["mc"].ToString();
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Produces the PDF for a product-surface test and returns its path, or an empty string
        /// when iflag_Result is -1. DSClinicalReport_ProductTest is called without khdh, so its
        /// Q03015 branch is not taken from here. There is no SetReportContent step, so no language
        /// rewriting happens.
        /// </summary>
        public string GetClinicalReport_ProductTest(string source, int childtubecount, int iflag_Result, string yqdhs, string cdrqs, string ybbhs, string pagetype, string bglx, HttpContext context,  DataRow drItem = null,string xmdhlist="",string khdh="")
        {
            if (iflag_Result == -1)
            {
                return string.Empty;
            }
            string[] yqdh = yqdhs.Split('$');
            string[] cdrq = cdrqs.Split('$');
            string[] ybbh = ybbhs.Split('$');
            string yqdhs1 = yqdhs;
            string gXQj = string.Empty;
            string gXQjj = string.Empty;

            var tempyqdh = yqdh[0] + "$";
            var tempcdrq = cdrq[0] + "$";
            var tempybbh = ybbh[0] + "$";


            XtraReport xt = new XtraReport();

            WebConfigApplicationSettings _config = new WebConfigApplicationSettings();
            string templatePath = "";

            var bgd_bz_hide = report.GetLisParmValue("bgd_bz_hide", "新冠报告V2", true, 2);
            var bgd_bz = report.GetLisParmValue("bgd_bz", "新冠报告V2", true, 2);
            var bgd_bz_show = report.GetLisParmValue("bgd_bz_show", "新冠报告V2", true, 2);
            // The template is the database lookup, else the 物检冠状 layout. 三明 customers whose code
            // starts with 3 get the no-LOGO variant even over a database match.
            templatePath = GetTemplatePath(source, khdh, (string)context.Request["tag"], bglx);
            if (string.IsNullOrEmpty(templatePath))
            {

                templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_物检冠状.repx";
            }
            if(source == "三明" && khdh.StartsWith("3"))
            {
               
                templatePath = _config.RptPath + "rptCGRoutineA4-centerForjl_sco_物检冠状-没LOGO.repx";
                
            }
            xt = ReportClass.LoadReportFile(templatePath);
            string printotion = "1";
            DataSet _ds = DSClinicalReport_ProductTest(ref xt, source, yqdh, cdrq, ybbh, "0", "1", printotion, "1", 1, bglx.Trim(), context);
            if (_ds != null && _ds.Tables.Count > 0)
            {
                //根据系统参数配置的来判断
                foreach (DataRow dr in _ds.Tables["lis_ybxx"].Rows)
                {

                    // With drItem, the remark is built as in the mixed method but homeaddress
                    // stays empty. drItem's columns then fill the product fields, e.g. PatientName
                    // to ProductName, idnumber to SampleAddressBH and HSCode, and homeaddress to
                    // ProductType and ContainerNo.
                    if (drItem != null)
                    {
                        string remark = "";
                        string homeaddress = "";
                        if (drItem.Table.Columns.Contains("remark"))
                        {
                            remark = drItem["remark"].ToString();
                        }
                        if (childtubecount > 1)
                        {
                            if ((string.IsNullOrEmpty(bgd_bz) || bgd_bz.ToUpper() == "Y") && !bgd_bz_hide.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                            {
                                remark = $"此样本混采比例为“{childtubecount}:1”。 " + remark + homeaddress;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(bgd_bz_show) && bgd_bz_show.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                                {
                                    remark = $"此样本混采比例为“{childtubecount}:1”。 " + remark + homeaddress; ;
                                }
                                else
                                {
                                    remark = remark + homeaddress;
                                }
                            }

                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(bgd_bz) || bgd_bz.ToUpper() == "Y") && !bgd_bz_hide.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                            {
                                remark = "此样本为单采样本。" + remark + homeaddress;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(bgd_bz_show) && bgd_bz_show.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                                {
                                    remark = "此样本为单采样本。" + remark + homeaddress;
                                }
                                else
                                {
                                    remark = remark + homeaddress;
                                }
                            }
                        }
                        dr["beizhu"] = remark;
                  
                        // The child barcode goes into ChildybidValue when the template has it;
                        // otherwise it overwrites ybid in the row.
                        XRTableCell ChildybidValue = (XRTableCell)xt.FindControl("ChildybidValue", true);
                        if (ChildybidValue != null)
                        {
                            ChildybidValue.Text = drItem["ChildBarcode"].ToString();
                        }
                        else
                        {
                            dr["ybid"] = drItem["ChildBarcode"].ToString();

                        }

                        dr["ProductName"] = drItem["PatientName"].ToString();
                        dr["SampleAddressBH"] = drItem["idnumber"].ToString();
                        dr["ProductBatchNumber"] = drItem["ChildNationality"].ToString();
                        dr["SampleType"] = drItem["sampletype"].ToString();
                        dr["SampleBH"] = drItem["patientphone"].ToString();
                        dr["ProductType"] = drItem["homeaddress"].ToString();
                        dr["SoureAreaName"] = drItem["doctorname"].ToString();
                        // An empty childbirthdate leaves ProductionTime as fetched.
                        if (!string.IsNullOrEmpty(drItem["childbirthdate"].ToString()))
                        {
                            dr["ProductionTime"] = drItem["childbirthdate"].ToString();
                        }

                        dr["CollectSamplePerson"] = drItem["recieveman"].ToString();
                        dr["SampleAddress"] = drItem["SampleAddress"].ToString();
                        dr["ToTestUnit"] = drItem["patientsection"].ToString();
                        if (_ds.Tables["lis_ybxx"].Columns.Contains("HSCode") && drItem.Table.Columns.Contains("idnumber"))
                        {
                            dr["HSCode"] = drItem["idnumber"].ToString();
                        }
                        if (_ds.Tables["lis_ybxx"].Columns.Contains("ContainerNo") && drItem.Table.Columns.Contains("homeaddress"))
                        {
                            dr["ContainerNo"] = drItem["homeaddress"].ToString();
                        }

                    }
                    else
                    {

                        // Without drItem, the 单采 prefix is added to the existing beizhu under the
                        // same hide and show rules as GetXGRNAPdfFileReport.
                        if ((string.IsNullOrEmpty(bgd_bz) || bgd_bz.ToUpper() == "Y"))
                        {

                        
                            if (!bgd_bz_hide.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                            {
                                dr["beizhu"] = "此样本为单采样本。"+ dr["beizhu"];
                            }
                        }
           
                        else
                        {
                        
                              if (!string.IsNullOrEmpty(bgd_bz_show) && bgd_bz_show.ToUpper().Contains("(" + khdh.ToUpper() + ")"))
                            {
                                dr["beizhu"] = "此样本为单采样本。" + dr["beizhu"];
                            }
                        }
                    }
                }
            }
            
            xt.DataSource = _ds;
            var guid = System.Guid.NewGuid().ToString().Replace("-", "").ToString();
      
            string filePath = CommonHelper.GetPDFFilePath(xt, guid, context,khdh);

            return filePath;


        }
        /// <summary>
        /// Fetches product-test rows and prepares the header and time formats. Customer Q03015 uses
        /// GetYNSpecialProductybxx with only the first key triple; other customers use
        /// ClinicalRptBP_ProductTest with the full arrays. When the first table is empty, the data
        /// is returned without touching any control.
        /// </summary>
        public DataSet DSClinicalReport_ProductTest(ref XtraReport reportModel, string source, string[] yqdh, string[] cdrq, string[] ybbh, string IsFlag, string strprintotion, string printotion, string printype, int iDisBP, string bglx, HttpContext context, string xmdhlist = "",string khdh = "")
        {

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode individuationNode = null;
            
            string path = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
            try
            {
                xmlDoc.Load(context.Server.MapPath(path));

            }
            catch (Exception e)
            {
                throw e;
            }
            DataSet reprotData = null;

            if (khdh == "Q03015")
            {//物表批次订单打印获取的数据格式与物表散批打印不一样单独处理
                reprotData = report.GetYNSpecialProductybxx(yqdh[0], cdrq[0], ybbh[0]);
            }
            else
            {
                reprotData = report.ClinicalRptBP_ProductTest(yqdh, cdrq, ybbh, strprintotion);
            
            }
            string ybid1 = "";
            string hostipal = "";
            string brphone = "";
            if (reprotData.Tables[0].Rows.Count > 0)
            {
                hostipal = reprotData.Tables[0].Rows[0]["byh"].ToString();
                brphone = reprotData.Tables[0].Rows[0]["yytm"].ToString();
                // As in GetXGRNAReportData, ybid must have at least six characters for this
                // Substring.
                ybid1 = reprotData.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);
                WebConfigApplicationSettings _config = new WebConfigApplicationSettings();
                //物表签名不需要检查
                reprotData.Tables[0].Rows[0]["IsJYYSDisp"] = "1";
                // Only the first row gets signature paths, and all three Disp flags are set to 1
                // without checking that the signature files exist.
                reprotData.Tables[0].Rows[0]["jyys"] = _config.SignPath + reprotData.Tables[0].Rows[0]["jyys"].ToString().Trim() + _config.Signature;
                reprotData.Tables[0].Rows[0]["IsSHYSDisp"] = "1";
                reprotData.Tables[0].Rows[0]["shys"] = _config.SignPath + reprotData.Tables[0].Rows[0]["shys"].ToString().Trim() + _config.Signature;
                reprotData.Tables[0].Rows[0]["IsPZRDisp"] = "1";
                reprotData.Tables[0].Rows[0]["pzr"] = _config.SignPath + reprotData.Tables[0].Rows[0]["pzr"].ToString().Trim() + _config.Signature;


                #region   病例报告单报表模板根据医院编号，报告参数（是否显示）动态设置表头LOGO

                if (ybid1 != "" || ybid1 != string.Empty)
                {

                    GroupHeaderBand GroupHeader1 = (GroupHeaderBand)reportModel.FindControl("GroupHeader1", true);
                    XRTableCell cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                    XRTableCell cellHosNameEN = (XRTableCell)reportModel.FindControl("cellHosNameEN", true);
                    XRTableCell cellHosNameCN1 = (XRTableCell)reportModel.FindControl("cellHosNameCN1", true);


                    // With printype 1 the header comes from the hospital XML config. The English
                    // name is written only when the template has the English cell, and in that
                    // case the Chinese name is written a second time.
                    if (printype == "1")
                    {

                        string[] xmlHospitalInfo = null;

                        xmlHospitalInfo = ReadXml.GetXmlRptConfig(context, source, ybid1, reprotData);
                        if (xmlHospitalInfo != null)
                        {

                            if (xmlHospitalInfo.Length > 6)
                            {

                                if (cellHosNameCN != null) cellHosNameCN.Text = xmlHospitalInfo[0].ToString().Trim();
                                if (cellHosNameEN != null)
                                {
                                    cellHosNameCN.Text = xmlHospitalInfo[0].ToString().Trim();
                                    cellHosNameEN.Text = xmlHospitalInfo[1].ToString().Trim();
                                }
                                XRTableCell CellAddress = (XRTableCell)reportModel.FindControl("CellAddress", true);
                                if (CellAddress != null)
                                {
                                    CellAddress.Text = xmlHospitalInfo[2].ToString().Trim();
                                }
                                XRTableCell CellYouBian = (XRTableCell)reportModel.FindControl("CellYouBian", true);
                                if (CellYouBian != null) CellYouBian.Text = xmlHospitalInfo[3].ToString().Trim();
                                XRTableCell CellPhone = (XRTableCell)reportModel.FindControl("CellPhone", true);
                                if (CellPhone != null) CellPhone.Text = xmlHospitalInfo[4].ToString().Trim();
                                XRTableCell CellFax = (XRTableCell)reportModel.FindControl("CellFax", true);
                                if (CellFax != null) CellFax.Text = xmlHospitalInfo[5].ToString().Trim();
                                XRTableCell CellWebAddress = (XRTableCell)reportModel.FindControl("CellWebAddress", true);
                                if (CellWebAddress != null) CellWebAddress.Text = xmlHospitalInfo[6].ToString().Trim();
                            }
                        }
                    }
                    ClinicalReport clinicalReport = new ClinicalReport("Connection");
                    clinicalReport.SetShowOrHiddenSendCom(ybid1, reportModel, individuationNode, xmlDoc);
                    #endregion

                    try
                    {
                        XRTableCell xrTableCJTime = (XRTableCell)reportModel.FindControl("xrTableCJTime", true);
                        if (xrTableCJTime != null)
                        {

                            DateTime cjsj;
                            if (DateTime.TryParse(reprotData.Tables[0].Rows[0]["cjtime"].ToString(), out cjsj))
                            {
                                if (cjsj.ToString("HH:mm") == "00:00")
                                {
                                    ((XRBinding)xrTableCJTime.DataBindings.FirstOrDefault()).FormatString = "{0:yyyy-MM-dd}";
                                }
                            }

                        }

                        // Sampling time follows the same midnight rule as collection time, using
                        // the SamplingTime column of the first row.
                        XRTableCell xrTableCellcyrq = (XRTableCell)reportModel.FindControl("xrTableCellcyrq", true);
                        if (xrTableCellcyrq != null)
                        {

                            DateTime cyrq;
                            if (DateTime.TryParse(reprotData.Tables[0].Rows[0]["SamplingTime"].ToString(), out cyrq))
                            {
                                if (cyrq.ToString("HH:mm") == "00:00")
                                {
                                    ((XRBinding)xrTableCellcyrq.DataBindings.FirstOrDefault()).FormatString = "{0:yyyy-MM-dd}";
                                }
                            }

                        }

                    }
                    catch (Exception ex)
                    {

                        throw new Exception("采集时间显示格式：" + ex.Message, ex.InnerException);

                    }
                }
            }

            return reprotData;


        }

        /// <summary>
        /// Produces the Q03015 surface-test PDF from a fixed template and returns its path, with no
        /// iflag_Result check. Results come from GetYNSpecialProductJg, keyed by the first row's
        /// yytm, its sampling date and the customer code, instead of per sample.
        /// </summary>
        public string GetClinicalReport_YNProductTest(string source, int childtubecount,  string yqdhs, string cdrqs, string ybbhs, string pagetype, string bglx, HttpContext context, DataRow drItem = null, string xmdhlist = "", string khdh = "")
        {

            string[] yqdh = yqdhs.Split('$');
            string[] cdrq = cdrqs.Split('$');
            string[] ybbh = ybbhs.Split('$');
            string yqdhs1 = yqdhs;
            string gXQj = string.Empty;
            string gXQjj = string.Empty;

 

            var tempyqdh = yqdh[0] + "$";
            var tempcdrq = cdrq[0] + "$";
            var tempybbh = ybbh[0] + "$";


            XtraReport xt = new XtraReport();

            WebConfigApplicationSettings _config = new WebConfigApplicationSettings();

            string templatePath = _config.RptPath + "rptCGRoutineA4-centerYxq-YN-Q03015物品表面.repx";

            xt = ReportClass.LoadReportFile(templatePath);
            string printotion = "1";
            // khdh is passed here, so the Q03015 batch branch of the data method is taken when the
            // caller supplies that code.
            DataSet _ds = DSClinicalReport_ProductTest(ref xt, source, yqdh, cdrq, ybbh, "0", "1", printotion, "1", 1, bglx.Trim(), context, "", khdh);
            if (_ds != null && _ds.Tables.Count > 0)
            {

                // An empty cyrq is sent as 1900-1-1; otherwise it is normalised to yyyy-MM-dd
                // before the lookup.
                string cyrq = "1900-1-1";
                if(!string.IsNullOrEmpty(_ds.Tables["lis_ybxx"].Rows[0]["cyrq"].ToString()))
                    cyrq = DateTime.Parse(_ds.Tables["lis_ybxx"].Rows[0]["cyrq"].ToString()).ToString("yyyy-MM-dd");
                //获取数据集
                DataTable dtJB1 = report.GetYNSpecialProductJg(_ds.Tables["lis_ybxx"].Rows[0]["yytm"].ToString(), cyrq, khdh);
                //数据添加到新的数据集；
                foreach(DataRow dr in _ds.Tables["lis_ybxx"].Rows)
                {
                    // Copy gives a table owned by no DataSet, which Tables.Add requires. The
                    // rename lets the template bind it as lis_xmcdz.
                    DataTable dt = dtJB1.Copy();

                    dt.TableName = "lis_xmcdz";
                    _ds.Tables.Add(dt);
                }
                            
             }



            // The remark always states a 10:1 ratio before the first row's beizhu. Exceptions in
            // this block are swallowed, and the PDF is written whatever happened inside it.
            try
            {
                //配置为10：1
                XRTableCell xrCellRemark = (XRTableCell)xt.FindControl("xrCellRemark", true);
                if (xrCellRemark != null)
                {
                    xrCellRemark.Text = "此样本混采比例为“10:1”。 " + _ds.Tables[0].Rows[0]["beizhu"].ToString();
                }

                xt.DataSource = _ds;
            }
            catch(Exception e)
            {

            }
            var guid = System.Guid.NewGuid().ToString().Replace("-", "").ToString();

            string filePath = CommonHelper.GetPDFFilePath(xt, guid, context, khdh);

            return filePath;


        }


        /// <summary>
        /// 显示签名图片
        /// </summary>
        /// <param name="dzqm"></param>
        /// <returns></returns>

        public Image GetSign(string dzqm)
        {
            // Loads a signature image by name from the first row's dzqm column; no row, or a value
            // that is not a byte array, throws. The MemoryStream is left open, because GDI+ needs
            // it for the life of an Image made by FromStream.
            DataSet ds = reportDa.GetImgaeByName(dzqm);
            byte[] myByte = new byte[0];
            myByte = (byte[])ds.Tables[0].Rows[0]["dzqm"];
            MemoryStream stre = new MemoryStream(myByte);
            Image img = System.Drawing.Image.FromStream(stre);
            return img;
        }
    }
}
