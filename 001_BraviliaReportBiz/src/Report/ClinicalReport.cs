/*
 * Turns one or more sample keys into a rendered clinical report PDF. GetClinicalReport reads the
 * source row of the first key and picks a .repx template path through a long chain of area,
 * customer, title, page-type and item-type checks, where a later match overwrites an earlier one.
 * It then loads that file and asks DSClinicalReport for the DataSet. DSClinicalReport fetches the
 * rows and sets signatures, explanations, hospital titles and control visibility on the loaded
 * report. The caller then edits rows and controls further, binds the data and exports through
 * CommonHelper.GetPDFFilePath. Both methods load the XML report configuration named by the
 * ReportConfigUrl setting.
 */
using Bravilia.Report.Configuration;
using Bravilia.Report.DAL;
using Bravilia.Report.Model;
using Bravilia.Utilities;
using Bravilia.Utilities.Encrypt;
using Bravilia.Utilities.Extensions;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Xml;

namespace Bravilia.Report.Biz.Report
{
    /// <summary>
    /// Report builder holding three data-access helpers, which are its only state. The area given
    /// to the constructor picks the variants of report and reportCenter. Every public method reads
    /// request, configuration or database data afresh, so one instance can serve several reports in
    /// turn. The helpers near the end cover merge-print rules, signature images, sub-report merging
    /// and send-company visibility.
    /// </summary>
    public class ClinicalReport
    {
        /// <summary>
        /// Built in the constructor from the area argument. Most data queries and the Is* item-type
        /// checks in this class go through it, including the data sets returned by
        /// DSClinicalReport.
        /// </summary>
        ReportWebBiz report;
        /// <summary>
        /// Created with its default constructor and never rebuilt for an area. It serves
        /// explanations, hospital info, signature blobs, grouping switches and the isQM and IsQM
        /// lookups.
        /// </summary>
        ReportDA reportDa = new ReportDA();
        /// <summary>
        /// This default instance is replaced in the constructor by one built for the area, so after
        /// construction reportCenter always holds the area version.
        /// </summary>
        DA_ReportCenter reportCenter = new DA_ReportCenter();

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The area string is handed unchanged to both ReportWebBiz and DA_ReportCenter. Callers
        /// that pass nothing get "Connection". reportDa is not affected by it.
        /// </summary>
        public ClinicalReport(string area = "Connection")
        {
            report = new ReportWebBiz(area);
            reportCenter = new DA_ReportCenter(area);
        }

        /// <summary>
        /// 是否为冠状项目
        /// </summary>
        /// <param name="areaSource"></param>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        public int IsGuanZhuang(string areaSource, string strYqdh, string strCdrq, string strYbbh, string area = "")
        {
            // Pass-through to ReportWebBiz.IsGuanZhuang. areaSource and area are forwarded as
            // given, and the integer result is returned unchanged.
            return report.IsGuanZhuang(areaSource, strYqdh, strCdrq, strYbbh, area);
        }

        /// <summary>
        /// 是否南宁冠状项目
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsGuanZhuan_NanNing(string strYqdh, string strCdrq, string strYbbh)
        {
            // Pass-through to ReportWebBiz.IsGuanZhuan_NanNing. GetClinicalReport calls the same
            // method with the $ signs removed from the first keys.
            return report.IsGuanZhuan_NanNing(strYqdh, strCdrq, strYbbh);
        }

        /// <summary>
        /// 是否天津冠状项目
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsGuanZhuan_TianJing(string strYqdh, string strCdrq, string strYbbh)
        {
            // Pass-through to ReportWebBiz.IsGuanZhuan_TianJing with the three keys unchanged.
            return report.IsGuanZhuan_TianJing(strYqdh, strCdrq, strYbbh);
        }

        /// <summary>
        /// 获取报告PDF文件
        /// </summary>
        /// <param name="yqdhs">标本编号集合</param>
        /// <param name="cdrqs">采集时间集合</param>
        /// <param name="ybbhs">样品编号集合</param>
        /// <param name="pagetype">4为客户报告</param>
        /// <param name="bglx">报告类型</param>
        /// <param name="context">HttpContext</param>
        /// <param name="xmdhlist">项目代号集合(非必填)</param>
        /// <returns>PDF文件路径</returns>
        public string GetClinicalReport(string yqdhs, string cdrqs, string ybbhs, string pagetype, string bglx, HttpContext context, string xmdhlist = "")
        {
            // The three lists are split on $ and read in parallel, so element i of each names one
            // sample. Only element 0 drives the source lookup, the item-type checks and the
            // template choice, while the full arrays go to the data calls. For example, "A$B"
            // gives two elements, and a trailing $ gives an extra empty one.
            string[] yqdh = yqdhs.Split('$');
            string[] cdrq = cdrqs.Split('$');
            string[] ybbh = ybbhs.Split('$');
            string merage = "1"; //merage=1:合并   merage=2:分开打印  merage=3:按专业打印  merage=4:专项报告
            string title = "1";  //1=中心抬头  2=客户抬头
            // A tag of "3" later selects bilingual templates and bilingual row text for several
            // areas. It also hides the send-company value for 上海 and 深圳.
            string tag = "1";
            DataSet ds;
            // HttpRequest's indexer searches the query string, then the form, cookies and server
            // variables. An empty or absent value keeps the default. This is why the second
            // overload can steer title and merage by rewriting the query.
            if (!string.IsNullOrEmpty(context.Request["title"]))
            {
                title = context.Request["title"];
            }
            if (!string.IsNullOrEmpty(context.Request["merage"]))
            {
                merage = context.Request["merage"];
            }
            if (!string.IsNullOrEmpty(context.Request["tag"]))
            {
                tag = context.Request["tag"];
            }

            // These defaults apply when the source query returns no row: areaSource "本地" and empty
            // khdh, ybid, summary and bgrq. Any later Substring(0, 6) on ybid that is actually
            // reached needs ybid to have six characters. The P3 test in the else branch needs khdh
            // to have two.
            string areaSource = "本地";
            string reportSummary = "";
            string khdh = "", bgrq = "", ybid = "";
            // Only the first key's row is read. Its Source, ybid, Khdh, ReportSummary and bgrq
            // steer the template and the row edits for the whole batch, even when later keys
            // belong elsewhere.
            DataSet dsSource = reportCenter.GetReportSourceAndKhdh(yqdh[0], cdrq[0], ybbh[0]);
            if (dsSource.Tables[0].Rows.Count > 0)
            {
                areaSource = dsSource.Tables[0].Rows[0]["Source"].ToString();
                ybid = dsSource.Tables[0].Rows[0]["ybid"].ToString();
                khdh = dsSource.Tables[0].Rows[0]["Khdh"].ToString();
                reportSummary = dsSource.Tables[0].Rows[0]["ReportSummary"].ToString();
                bgrq = dsSource.Tables[0].Rows[0]["bgrq"].ToString();
            }
            var modelName = "";
            var khdhStr = "";
            var isNewTemplet = false;
            // The Is* checks below take single-key strings ending in $. For example, yqdh[0] "X"
            // becomes "X$". The 合肥, 南宁 and 南京 checks later strip the $ again before calling.
            var yqdhsStr = yqdh[0] + "$";
            var cdrqsStr = cdrq[0] + "$";
            var ybbhsStr = ybbh[0] + "$";


            // A positive xhdbType gates the IsXHDB, IsXQDB, IsXHDBNEW and IsXHDBPT5 queries. When
            // it is 0 those four stay 0 and are not queried at all. IsZXT, below, is queried in
            // every case.
            int xhdbType = report.IsXHOrXQ(yqdh[0], cdrq[0], ybbh[0]);
            int IsXHDB = 0;
            if (xhdbType > 0)
            {
                // With merage "3" and a non-empty xmdhlist, each check uses its _Class variant,
                // which also receives the project list. Any other combination uses the plain check
                // on the first sample.
                if (merage == "3" && !string.IsNullOrEmpty(xmdhlist))
                {
                    IsXHDB = report.IsXHDB_Class(yqdhsStr, cdrqsStr, ybbhsStr, xmdhlist);
                }
                else
                {
                    IsXHDB = report.IsXHDB(yqdhsStr, cdrqsStr, ybbhsStr);
                }
            }
            int IsZXT = 0;
            if (merage == "3" && !string.IsNullOrEmpty(xmdhlist))
            {
                IsZXT = report.IsZXT_Class(yqdhsStr, cdrqsStr, ybbhsStr, xmdhlist);
            }
            else
            {
                IsZXT = report.IsZXT(yqdhsStr, cdrqsStr, ybbhsStr);
            }

            int IsXQDB = 0;
            if (xhdbType > 0)
            {
                if (merage == "3" && !string.IsNullOrEmpty(xmdhlist))
                {
                    IsXQDB = report.IsXQDB_Class(yqdhsStr, cdrqsStr, ybbhsStr, xmdhlist);
                }
                else
                {
                    IsXQDB = report.IsXQDB(yqdhsStr, cdrqsStr, ybbhsStr);
                }
            }
            int IsXHDBNEW = 0;
            if (xhdbType > 0)
            {
                if (merage == "3" && !string.IsNullOrEmpty(xmdhlist))
                {
                    IsXHDBNEW = report.IsXHDBNEW_Class(yqdhsStr, cdrqsStr, ybbhsStr, xmdhlist);
                }
                else
                {
                    IsXHDBNEW = report.IsXHDBNEW(yqdhsStr, cdrqsStr, ybbhsStr);
                }
            }
            int IsXHDBPT5 = 0;
            if (xhdbType > 0)
            {
                if (merage == "3" && !string.IsNullOrEmpty(xmdhlist))
                {
                    IsXHDBPT5 = report.IsXHDBPT5_Class(yqdhsStr, cdrqsStr, ybbhsStr, xmdhlist);
                }
                else
                {
                    IsXHDBPT5 = report.IsXHDBPT5(yqdhsStr, cdrqsStr, ybbhsStr);
                }
            }
            // These run in order, so the last positive check wins: xhdb_pt beats xhdb_new, then
            // xqdb, zxt and xhdb. For example, IsXHDB = 1 and IsZXT = 1 give "zxt". khdhStr is
            // only used as the last key of the new-template lookup.
            if (IsXHDB > 0) khdhStr = "xhdb";
            if (IsZXT > 0) khdhStr = "zxt";
            if (IsXQDB > 0) khdhStr = "xqdb";
            if (IsXHDBNEW > 0) khdhStr = "xhdb_new";
            if (IsXHDBPT5 > 0) khdhStr = "xhdb_pt";

            // The new-template lookup runs only when the UseNewTemplet setting contains areaSource
            // as a substring. isNewTemplet ends true only if GetModelInfo returns a row. Its
            // modelName then replaces the routine template and disables the XHDB and ZXT overrides
            // below.
            if (ConfigurationManager.AppSettings["UseNewTemplet"] != null && ConfigurationManager.AppSettings["UseNewTemplet"].ToString().Contains(areaSource))
            {
                isNewTemplet = false;
                // The lookup key comes from the first sample and the trimmed merage. title,
                // pagetype, the key and khdhStr are all trimmed before GetModelInfo is called, so
                // stray spaces in the request do not break the match.
                var jcffAndYqAndReportKey = reportCenter.GetJcffAndJcyq(yqdh[0], cdrq[0], ybbh[0], merage.Trim());
                var newTemplet = reportCenter.GetModelInfo(areaSource, title.Trim(), pagetype.Trim(), jcffAndYqAndReportKey.Trim(), khdhStr.Trim());
                // A null table and an empty table are treated alike: both leave isNewTemplet false
                // and modelName empty.
                if (newTemplet != null && newTemplet.Rows.Count != 0)
                {
                    isNewTemplet = true;
                    modelName = newTemplet.Rows[0]["modelName"].ToString().Trim();
                }
                else
                {
                    isNewTemplet = false;
                }
            }
            // currentTitle is the key of the routine template node in the XML config. It starts at
            // "4", and the area blocks below run one after another with no else, so a later
            // matching block overwrites an earlier one. For example, 云南 with title "2" and no
            // YNUseA5Templet match ends at "9" whatever pagetype is.
            string currentTitle = "4";

            // For pagetype "5", title "2" gives "9". It gives "19" for khdh V21003, or "20" for 西安
            // samples whose first six ybid characters appear in XAUseDoubleTitle. Any other title
            // gives "8", or "18" for V21003. ybid must have six characters when the 西安 test is
            // reached.
            if (pagetype == "5")
            {
                if (title == "2")
                {
                    if (areaSource.Trim() == "西安" && ConfigurationManager.AppSettings["XAUseDoubleTitle"] != null
                        && ConfigurationManager.AppSettings["XAUseDoubleTitle"].ToString().Contains(ybid.Substring(0, 6)))
                        currentTitle = "20";
                    else
                    {
                        currentTitle = "9";
                        if (khdh == "V21003")
                            currentTitle = "19";
                    }

                }
                else
                {
                    currentTitle = "8";
                    if (khdh == "V21003")
                        currentTitle = "18";
                }
            }

            // The pagetype "4" area blocks from here on do not overlap the pagetype "5" block.
            // Each compares the trimmed area, except 云南 and the 长沙 checks that use the raw value
            // later in this method.
            if ((areaSource.Trim() == "成都" || areaSource.Trim() == "重庆") && pagetype == "4")
            {
                if (title == "2")
                {
                    currentTitle = "14";
                }
                else
                {
                    currentTitle = "13";
                }
            }
            // For 西安 the double-title setting is matched against the first six ybid characters,
            // the same rule as in the pagetype "5" block. A match gives "21" instead of "16". 长春
            // and 北京 use "16" or "15" directly.
            if ((areaSource.Trim() == "长春" ||
                areaSource.Trim() == "北京" ||
                areaSource.Trim() == "西安") &&
                pagetype == "4")
            {
                if (title == "2")
                {
                    if (areaSource.Trim() == "西安" && ConfigurationManager.AppSettings["XAUseDoubleTitle"] != null
                        && ConfigurationManager.AppSettings["XAUseDoubleTitle"].ToString().Contains(ybid.Substring(0, 6)))
                        currentTitle = "21";
                    else
                    { currentTitle = "16"; }
                }
                else
                {
                    currentTitle = "15";
                }
            }
            if (areaSource.Trim() == "南宁" && pagetype == "4")
            {
                if (title == "2")
                {
                    currentTitle = "7";
                }
                else
                {
                    currentTitle = "4";
                }
            }
            // These checks only cover title "1". For 杭州, 广州 or 南昌 with title "2", currentTitle
            // keeps its earlier value, which is "4" when pagetype is "4".
            if ((areaSource.Trim() == "杭州" || areaSource.Trim() == "广州" || areaSource.Trim() == "南昌") && pagetype == "4" && title == "1")
            {
                currentTitle = "17";
            }
            if (areaSource.Trim() == "长沙" && pagetype == "4" && title == "1")
            {
                currentTitle = "6";
            }
            if (areaSource.Trim() == "长沙" && pagetype == "4" && title == "2")
            {
                currentTitle = "2";
            }
            // 云南 is compared without Trim and regardless of pagetype, so it can overwrite a value
            // set by the pagetype "5" block. YNUseA5Templet is matched against the first six ybid
            // characters and picks the A5 keys "18" and "19" over "8" and "9".
            if (areaSource == "云南")
            {
                if (ConfigurationManager.AppSettings["YNUseA5Templet"] != null && ConfigurationManager.AppSettings["YNUseA5Templet"].ToString().Contains(ybid.Substring(0, 6)))
                {
                    if (title == "2")
                    {
                        currentTitle = "19";
                    }
                    else
                    {
                        currentTitle = "18";
                    }
                }
                else
                {
                    if (title == "2")
                    {
                        currentTitle = "9";
                    }
                    else
                    {
                        currentTitle = "8";
                    }
                }
            }
            // 武汉 pagetype "4" ends at "20" or "21". The same keys serve 西安 double-title cases, so
            // both areas resolve to the same routine node for those values.
            if (areaSource.Trim() == "武汉" && pagetype == "4" && title == "1")
            {
                currentTitle = "20";
            }
            if (areaSource.Trim() == "武汉" && pagetype == "4" && title == "2")
            {
                currentTitle = "21";
            }
            // reportModel starts as an empty report. Every branch below replaces it through
            // ReportClass.LoadReportFile before any data is bound.
            XtraReport reportModel = new XtraReport();
            WebConfigApplicationSettings settings = new WebConfigApplicationSettings();
            // crtitle is set to "1" before each DSClinicalReport call and arrives there as
            // printotion. That method regroups GroupHeader1 by ybid only when printotion is "2".
            string crtitle = "1";
            string rptpath = "";
            // ReportConfigUrl is read without a null check. The value is an application-relative
            // path, mapped to a file through Server.MapPath of the current context.
            string rptconfigurl = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
            XmlDocument xmldoc = new XmlDocument(); //创建xmldoc对象
            // Clearing XmlResolver stops the loader from fetching external DTDs or entities named
            // in the file, so only the file itself is parsed.
            xmldoc.XmlResolver = null;
            try
            {
                // A load failure is rethrown, so a missing or malformed config file stops the
                // report before any template is chosen.
                xmldoc.Load(context.Server.MapPath(rptconfigurl));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A template is taken from the config only when the routine node exists and has
            // children. Otherwise rptpath stays empty and only the later overrides can set it.
            XmlNode routinenode = xmldoc.SelectSingleNode("/rptConfigInfo/templet/routine");
            if (routinenode != null)
            {
                if (routinenode.HasChildNodes)
                {
                    // The node is selected by putting currentTitle into the XPath predicate. If no
                    // type node has that key, rptpath stays empty unless a later block sets it.
                    XmlNode Modnode = xmldoc.SelectSingleNode("/rptConfigInfo/templet/routine/type[@key='" + currentTitle + "']");
                    if (Modnode != null)
                    {
                        // Two customer rules take precedence over both the routine value and the
                        // new-template model name: K1F009, only when currentTitle is "2", and any
                        // khdh that contains 8B03 after upper-casing.
                        if (khdh.ToUpper().Trim() == "K1F009" && currentTitle == "2")
                        {
                            rptpath = settings.RptPath + "rptCGCustomerA4-XMZT.repx";
                        }
                        else if (khdh.ToUpper().Trim().IndexOf("8B03") > -1)
                        {
                            rptpath = settings.RptPath + "rptCGNoMethodA4-fzxinhua.repx";
                        }
                        else
                        {
                            if (!isNewTemplet)
                            {
                                // The value attribute of the matched node is a file name appended
                                // to the RptPath setting. Six listed Q-prefixed customers instead
                                // get the A5 simplified files, the centre or customer version by
                                // title.
                                rptpath = settings.RptPath + Modnode.Attributes["value"].Value;
                                if (khdh == "Q72001" || khdh == "Q12027" || khdh == "Q58003" || khdh == "Q58004" || khdh == "QC1009" || khdh == "Q14041")
                                {
                                    if (title == "1")
                                    {
                                        rptpath = settings.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx";
                                    }
                                    else
                                    {
                                        rptpath = settings.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目客户抬头简化报告A5版3.1.repx";
                                    }
                                }
                            }
                            else
                            {
                                // With a new template, the model name from GetModelInfo becomes
                                // the file name. Customer 316033 with title "1" is pinned to one
                                // fixed A4 file instead.
                                rptpath = settings.RptPath + modelName;
                                if (khdh == "316033" && title == "1")
                                {
                                    rptpath = settings.RptPath + "ADFullCenter 常规项目新版报告A4版3.1.repx";
                                }
                            }
                        }
                    }
                }
            }

            // These overrides replace the routine choice, but only for old templates. Here IsXQDB
            // is tested first, then IsXHDBNEW, then IsXHDBPT5. When several are positive, the XQDB
            // file wins, which is the reverse of the khdhStr order used for the new-template
            // lookup.
            if (IsXHDB > 0 && isNewTemplet == false)
            {
                if (IsXQDB > 0)
                {
                    // The _Zhang files go to 杭州, 云南, 广州 and 南昌 with title "1". 西安 customer-title
                    // samples whose ybid prefix is listed in XAUseDoubleTitle get the double-title
                    // file. Everything else gets the plain file of the sub-type.
                    if ((areaSource.Trim() == "杭州" || areaSource.Trim() == "云南"||areaSource.Trim() == "广州" || areaSource.Trim() == "南昌") && title == "1")
                    {
                        rptpath = settings.RptPath + "rptCGCenterA4-XQDB_Zhang.repx";
                    }
                    else if (areaSource.Trim() == "西安" && title == "2" && ConfigurationManager.AppSettings["XAUseDoubleTitle"] != null
                        && ConfigurationManager.AppSettings["XAUseDoubleTitle"].ToString().Contains(ybid.Substring(0, 6)))
                        rptpath = settings.RptPath + "rptCGCenterA4-XQDB（双抬头）.repx";
                    else
                    {
                        rptpath = settings.RptPath + "rptCGCenterA4-XQDB.repx";
                    }
                }
                else if (IsXHDBNEW > 0)
                {
                    if ((areaSource.Trim() == "杭州" || areaSource.Trim() == "云南"||areaSource.Trim() == "广州" || areaSource.Trim() == "南昌") && title == "1")
                    {
                        rptpath = settings.RptPath + "rptCGCenterA4-XHDBNEW_Zhang.repx";
                    }
                    else if (areaSource.Trim() == "西安" && title == "2" && ConfigurationManager.AppSettings["XAUseDoubleTitle"] != null
                        && ConfigurationManager.AppSettings["XAUseDoubleTitle"].ToString().Contains(ybid.Substring(0, 6)))
                        rptpath = settings.RptPath + "rptCGCenterA4-XHDBNEW（双抬头）.repx";
                    else
                    {
                        rptpath = settings.RptPath + "rptCGCenterA4-XHDBNEW.repx";
                    }
                }
                else if (IsXHDBPT5 > 0)
                {
                    // The PT5 sub-type follows the same _Zhang rule first. Outside it, customer
                    // X12005 gets its own centre or customer PT5 file by title. Every other
                    // customer gets the plain PT5 file.
                    if ((areaSource.Trim() == "杭州" || areaSource.Trim() == "云南"||areaSource.Trim() == "广州" || areaSource.Trim() == "南昌") && title == "1")
                    {
                        rptpath = settings.RptPath + "rptCGCenterA4-PT5_Zhang.repx";
                    }
                    else
                    {
                        //西安个性化需求30-12-00014
                        if (khdh.ToUpper().Trim() == "X12005")
                        {
                            if (title == "1")
                                rptpath = settings.RptPath + "rptCGCenterA4-PT5X12005Center.repx";
                            else
                                rptpath = settings.RptPath + "rptCGCenterA4-PT5X12005Customer.repx";
                        }
                        else
                            rptpath = settings.RptPath + "rptCGCenterA4-PT5.repx";
                    }
                }
                else
                {
                    // With IsXHDB positive but no sub-type, X12005 is tested before the area
                    // rules, so that customer keeps its own TB files even in the _Zhang areas.
                    if (khdh.ToUpper().Trim() == "X12005")
                    {
                        if (title == "1")
                        {
                            rptpath = settings.RptPath + "rptCGCenterA4-TBX12005Center.repx";
                        }
                        else
                        {
                            rptpath = settings.RptPath + "rptCGCenterA4-TBX12005Customer.repx";
                        }
                    }
                    else
                    {
                        if ((areaSource.Trim() == "杭州" || areaSource.Trim() == "云南"||areaSource.Trim() == "广州" || areaSource.Trim() == "南昌") && title == "1")
                        {
                            rptpath = settings.RptPath + "rptCGCenterA4-TB2_Zhang.repx";
                        }
                        else if (areaSource.Trim() == "西安" && title == "2" && ConfigurationManager.AppSettings["XAUseDoubleTitle"] != null
                            && ConfigurationManager.AppSettings["XAUseDoubleTitle"].ToString().Contains(ybid.Substring(0, 6)))
                            rptpath = settings.RptPath + "rptCGCenterA4-TB2（双抬头）.repx";
                        else
                        {
                            rptpath = settings.RptPath + "rptCGCenterA4-TB2.repx";
                        }
                    }
                }
            }
            // The ZXT overrides run after the XHDB ones, so a sample positive for both ends with a
            // ZXT template. 福州 and new-template reports keep their earlier choice.
            if (areaSource.Trim() != "福州" && isNewTemplet == false)
            {
                if (IsZXT > 0)
                {
                    if (pagetype == "5")
                    {
                        // When YNUseA5Templet lists the ybid prefix for 云南, the A5 ZXT files named
                        // by the ZXTCenterA5 and ZXTCustomerA5 settings are used, the same as on
                        // the A4 page type below.
                        if (areaSource == "云南" && ConfigurationManager.AppSettings["YNUseA5Templet"] != null && ConfigurationManager.AppSettings["YNUseA5Templet"].ToString().Contains(ybid.Substring(0, 6)))
                        {
                            if (title == "1")
                            {
                                rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCenterA5"];
                            }
                            else
                            {
                                rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCustomerA5"];
                            }
                        }
                        else
                        {
                            if (title == "1")
                            {
                                rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCenter"];
                            }
                            else
                            {
                                if (areaSource.Trim() == "西安" && ConfigurationManager.AppSettings["XAUseDoubleTitle"] != null
                                    && ConfigurationManager.AppSettings["XAUseDoubleTitle"].ToString().Contains(ybid.Substring(0, 6)))
                                    rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCustomerTwoTemplet"];
                                else
                                    rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCustomer"];
                            }
                        }
                        // The six Q-prefixed customers are moved to the A5 ZXT files after the
                        // area choice. This matches the A5 routine files they got above.
                        if (khdh == "Q72001" || khdh == "Q12027" || khdh == "Q14041" || khdh == "Q58003" || khdh == "Q58004" || khdh == "QC1009")
                        {
                            if (title == "1")
                            {
                                rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCenterA5"];
                            }
                            else
                            {
                                rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCustomerA5"];
                            }
                        }
                    }
                    else
                    {
                        if (areaSource == "云南" && ConfigurationManager.AppSettings["YNUseA5Templet"] != null && ConfigurationManager.AppSettings["YNUseA5Templet"].ToString().Contains(ybid.Substring(0, 6)))
                        {
                            if (title == "1")
                            {
                                rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCenterA5"];
                            }
                            else
                            {
                                rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCustomerA5"];
                            }
                        }
                        else
                        {
                            if (title == "1")
                            {
                                // For pagetype other than "5", a missing ZXTCenterA4 or
                                // ZXTCustomerA4 setting leaves rptpath at its earlier value.
                                // Appending a missing value would otherwise leave only the RptPath
                                // folder.
                                if (ConfigurationManager.AppSettings["ZXTCenterA4"] != null)
                                {
                                    rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCenterA4"];
                                }
                            }
                            else
                            {
                                if (ConfigurationManager.AppSettings["ZXTCustomerA4"] != null)
                                {
                                    rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCustomerA4"];

                                }
                            }
                        }
                        if (khdh == "Q72001" || khdh == "Q12027" || khdh == "Q14041" || khdh == "Q58003" || khdh == "Q58004" || khdh == "QC1009")
                        {
                            if (title == "1")
                            {
                                rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCenterA5"];

                            }
                            else
                            {
                                rptpath = settings.RptPath + ConfigurationManager.AppSettings["ZXTCustomerA5"];

                            }
                        }
                    }
                }
            }


            // The report-type overrides compare the trimmed bglx without regard to case. They run
            // after all the template choices above, so an HPV bglx beats the area and item rules.
            // At most one of these four can match a given bglx.
            if (bglx.Trim().Equals("HPV23", StringComparison.CurrentCultureIgnoreCase))
            {
                rptpath = settings.RptPath + ConfigurationManager.AppSettings["hpv23Template"];
            }
            if (bglx.Trim().Equals("HPV24", StringComparison.CurrentCultureIgnoreCase))
            {
                rptpath = settings.RptPath + ConfigurationManager.AppSettings["hpv24Template"];
            }

            if (bglx.Trim().Equals("HPV12", StringComparison.CurrentCultureIgnoreCase))
            {
                rptpath = settings.RptPath + ConfigurationManager.AppSettings["HPV12+2"];//指定HPV模板报告类型"HPV12"
            }
            if (bglx.Trim().Equals("hpve6", StringComparison.CurrentCultureIgnoreCase))
            {
                rptpath = settings.RptPath + ConfigurationManager.AppSettings["hpve6"];//指定HPV模板报告类型"hpve6"
            }
            // From here on the overrides ignore isNewTemplet, so they also replace a new-template
            // model name. This 天津 rule needs pagetype "5", title "2" and the ybid prefix DD0012.
            if (areaSource.Trim() == "天津" && pagetype == "5" && title == "2" && ybid.Substring(0, 6).ToString() == "DD0012")
            {
                rptpath = settings.RptPath + ConfigurationManager.AppSettings["CustomerReport_DD0012"];
            }
            //上海项目
            if (areaSource.Trim() == "上海" && tag == "3")
            {
                // With tag "3", 上海 and 深圳 switch to bilingual files. For title "1", an
                // XHDBNEW-positive sample gets one fixed bilingual panel file in both areas. Other
                // samples get the area's own centre file.
                if (title == "2")
                {
                    rptpath = settings.RptPath + ConfigurationManager.AppSettings["ShangHaiCustomerEn"];
                }
                else
                {
                    if (IsXHDBNEW > 0)
                    {
                        rptpath = settings.RptPath + "QR-D.LA005-329-ADXX 碱性血红蛋白组套中英文报告单.repx";
                    }
                    else
                    {
                        rptpath = settings.RptPath + ConfigurationManager.AppSettings["ShangHaiEn"];
                    }
                }
            }
            // 深圳 names its bilingual files directly, while 上海 reads them from the
            // ShangHaiCustomerEn and ShangHaiEn settings.
            if (areaSource.Trim() == "深圳" && tag == "3")
            {
                if (title == "2")
                {
                    rptpath = settings.RptPath + "QR-D.LA005-134-ADXX 常规项目报告A4、B5版（客户抬头）双语3.1.repx";
                }
                else
                {
                    if (IsXHDBNEW > 0)
                    {
                        rptpath = settings.RptPath + "QR-D.LA005-329-ADXX 碱性血红蛋白组套中英文报告单.repx";
                    }
                    else
                    {
                        rptpath = settings.RptPath + "QR-D.LA005-135-ADXX 常规项目报告A4、B5版双语3.1.repx";
                    }
                }
            }
            // The two 西安 rules key on the first six ybid characters together with the title. The
            // if/else lets at most one of them apply.
            if (areaSource.Trim() == "西安" && ybid.Substring(0, 6).ToString() == "A51001" && title == "1")
            {
                rptpath = settings.RptPath + ConfigurationManager.AppSettings["A51001_A4_DoubleTitle"];
            }
            else if (areaSource.Trim() == "西安" && ybid.Substring(0, 6).ToString() == "A92050" && title == "2")
            {
                rptpath = settings.RptPath + "rptA5MethodModel_A92050Hospital—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx";
            }
            // 南京 with merage "4" uses the file named by NanJingZhuanYong. The same merage value
            // later routes the data fetch to DSClinicalReportZhuanXiang.
            if (areaSource.Trim() == "南京" && merage == "4")
            {
                rptpath = settings.RptPath + ConfigurationManager.AppSettings["NanJingZhuanYong"];
            }
            if (areaSource.Trim() == "成都" && title == "1" && ybid == "K1A005005452")
            {
                rptpath = settings.RptPath + "rptCGRoutineA4-centerZXTA4.repx";
            }
            if (areaSource.Trim() == "成都" && title == "2" && ybid == "K1A005005452")
            {
                rptpath = settings.RptPath + "rptCGRoutineA4-customerZXTA4.repx";
            }
            // JustXmCount gives the item count of the first sample. Above 10 with pagetype "5",
            // the two master routes below skip every later path rewrite and data edit of the else
            // branch and bind straight after IsXJS.
            int IsMasterReport = report.JustXmCount(yqdh[0], cdrq[0], ybbh[0]);
            // First master route: customer 111008 whose bglx is not HPV12, HPV24 or hpve6. HPV23
            // is not excluded. Here bglx is compared after trimming but with case, unlike the HPV
            // overrides above.
            if (IsMasterReport > 10 && pagetype == "5" && bglx.Trim() != "HPV12" && bglx.Trim() != "HPV24" && bglx.Trim() != "hpve6" && khdh.Trim() == "111008")
            {
                if (areaSource.Trim() == "杭州" && title == "1")
                {
                    rptpath = settings.RptPath + ConfigurationManager.AppSettings["MasterReportZhang"];
                }
                else
                {
                    rptpath = settings.RptPath + ConfigurationManager.AppSettings["MasterReport"];
                }
                // The master file replaces any template chosen earlier, including an HPV one. 杭州
                // centre reports use MasterReportZhang instead of MasterReport.
                reportModel = ReportClass.LoadReportFile(rptpath);
                crtitle = "1";
                if (merage == "3" && !string.IsNullOrEmpty(xmdhlist))
                {
                    // The report is loaded before the data call because DSClinicalReport edits the
                    // loaded report's controls through its ref parameter.
                    ds = DSClinicalReport(ref reportModel, khdh, yqdh, cdrq, ybbh, "0", merage, crtitle, title, 1, bglx.Trim(), context, xmdhlist, bgrq, ybid);
                }
                else if (merage == "4")
                {
                    ds = DSClinicalReportZhuanXiang(ref reportModel, yqdh, cdrq, ybbh, merage);
                }
                else
                {
                    ds = DSClinicalReport(ref reportModel, khdh, yqdh, cdrq, ybbh, "0", merage, crtitle, title, 1, bglx.Trim(), context, "", bgrq, ybid);
                }
                // IsXJS regroups six item codes under a synthetic XJS6X sample row. It runs only
                // on the master routes, before the data is bound.
                IsXJS(ref ds);
                reportModel.DataSource = ds;
            }
            else if (IsMasterReport > 10 && pagetype == "5" && yqdhs == "PCR" && (khdh == "177131" || khdh == "177119" || khdh == "177122" || khdh == "177113" || khdh == "177132" || khdh == "177105" || khdh == "177133" || khdh == "177134" || khdh == "177135" || khdh == "177107" || khdh == "177108" || khdh == "177109" || khdh == "177114" || khdh == "177104" || khdh == "112261" || khdh == "177067" || khdh == "177071" || khdh == "177051" || khdh == "177090" || khdh == "177091" || khdh == "177092" || khdh == "177093" || khdh == "177094" || khdh == "177096" || khdh == "177097" || khdh == "177098" || khdh == "177101" || khdh == "177100" || khdh == "177095" || khdh == "177088" || khdh == "177028" || khdh == "177056" || khdh == "177074" || khdh == "1G9026" || khdh == "1G9029" || khdh == "195022"))
            {
                // The second route needs the raw yqdhs argument to equal "PCR" exactly and khdh to
                // be in the listed set. It passes null as ybid, so IsMergePrinting inside
                // DSClinicalReport returns 0 on this route.
                if (areaSource.Trim() == "杭州" && title == "1")
                {
                    rptpath = settings.RptPath + ConfigurationManager.AppSettings["MasterReportZhang"];
                }
                else
                {
                    rptpath = settings.RptPath + ConfigurationManager.AppSettings["MasterReport"];
                }
                reportModel = ReportClass.LoadReportFile(rptpath);
                crtitle = "1";
                if (merage == "3" && !string.IsNullOrEmpty(xmdhlist))
                {
                    ds = DSClinicalReport(ref reportModel, khdh, yqdh, cdrq, ybbh, "0", merage, crtitle, title, 1, bglx.Trim(), context, xmdhlist, bgrq, null);
                }
                else if (merage == "4")
                {
                    ds = DSClinicalReportZhuanXiang(ref reportModel, yqdh, cdrq, ybbh, merage);
                }
                else
                {
                    ds = DSClinicalReport(ref reportModel, khdh, yqdh, cdrq, ybbh, "0", merage, crtitle, title, 1, bglx.Trim(), context, "", bgrq, null);
                }
                IsXJS(ref ds);
                reportModel.DataSource = ds;
                // For 177028 in 杭州, the row font is set after binding. The template must contain
                // xrTableRow6, since the cast result is used without a null check.
                if (khdh == "177028" && areaSource.Trim() == "杭州")
                {
                    XRTableRow xrTableRow6 = (XRTableRow)reportModel.FindControl("xrTableRow6", true);
                    xrTableRow6.Font = new System.Drawing.Font("宋体", 11);
                }
            }
            else
            {
                // The regular route first rewrites the chosen path, then logs, loads and fetches
                // data. It then applies row edits, control overrides and footnotes in a fixed
                // order and binds the data last.
                if (areaSource == "长春" && pagetype == "4")
                {
                    // 长春 pagetype "4" uses the _sco variant of the same file name when two things
                    // hold. The first parameter row's mc must contain the first yqdh in
                    // parentheses, e.g. "(ABC)" for yqdh "ABC", and the current path must contain
                    // Forjl.
                    DataSet dsScoInfo = reportCenter.Gett_parm_info_Sco();
                    if (dsScoInfo != null && dsScoInfo.Tables != null && dsScoInfo.Tables[0].Rows.Count > 0 && dsScoInfo.Tables[0].Rows[0]["mc"].ToString().Contains("(" + yqdh[0] + ")")
                        && rptpath.IndexOf("Forjl") != -1)
                    {
                        rptpath = rptpath.Replace(".repx", "_sco.repx");
                    }

                }
                // Replace-based rewrites only take effect when the current path contains the named
                // file, so each one depends on the choice made earlier. 北京 C91054 on A5 moves from
                // the 05 simplified file to its 07 variant.
                if (areaSource.Trim() == "北京" && pagetype == "5" && khdh == "C91054")
                {
                    if (!(rptpath.IndexOf("rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx") == -1))
                        rptpath = rptpath.Replace("rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx", "rptA5MethodModel—QR-D.LA005-07-ADXX 常规项目简化报告_yxqA5版3.1.repx");
                }

                // For 杭州 A5 with tag "1" and merage "1", a parameter row found for the whole yqdhs
                // string switches the two simplified A5 files to their _syff variants. Other files
                // are left as they are.
                if (areaSource.Trim() == "杭州" && pagetype == "5" && tag == "1" && merage == "1")
                {
                    var dsyqinfo = reportCenter.Gett_parm_info_yqdh(yqdhs);
                    if (dsyqinfo != null && dsyqinfo.Tables != null && dsyqinfo.Tables[0].Rows.Count > 0)
                    {
                        if (!(rptpath.IndexOf("rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx") == -1))
                            rptpath = rptpath.Replace("rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx", "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1_syff.repx");
                        if (!(rptpath.IndexOf("rptA5MethodModel_Hospital—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx") == -1))
                            rptpath = rptpath.Replace("rptA5MethodModel_Hospital—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx", "rptA5MethodModel_Hospital—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1_syff.repx");

                    }
                }

                // openChEnXGRNA is a |-separated customer list, read without a null check and
                // tested with the stringContainArray extension. A match on 天津 A4 selects one fixed
                // bilingual A4 file.
                if (areaSource.Trim() == "天津" && pagetype == "4" && ConfigurationManager.AppSettings["openChEnXGRNA"].Split('|').stringContainArray(khdh))
                {
                    rptpath = settings.RptPath + "DX0000_A4_中英文报告.repx";
                }

                if (areaSource.Trim() == "南京" && pagetype == "5"
                    && (khdh == "221038"
                    || khdh == "221126"))
                {
                    rptpath = settings.RptPath + "221038_A5中英文拆分打印报告单.repx";
                }

                // 合肥 merage "1": IsGuanZhuan receives the keys with $ removed. With result 1 and
                // title "1", _冠状 is inserted before the extension, e.g. a.repx becomes a_冠状.repx.
                if (merage == "1" && areaSource.Trim() == "合肥")
                {
                    int iGuanZhuang = report.IsGuanZhuan(yqdhsStr.Replace("$", ""), cdrqsStr.Replace("$", ""), ybbhsStr.Replace("$", ""));
                    if (iGuanZhuang == 1 && title == "1")
                    {
                        rptpath = rptpath.Replace(".repx", "_冠状.repx");
                    }
                }
                // 南宁 replaces the whole path here rather than suffixing it. The 南宁 data block
                // later recognises exactly this file name.
                if (merage == "1" && areaSource.Trim() == "南宁" && pagetype == "4")
                {
                    int IsGuanZhuang = report.IsGuanZhuan_NanNing(yqdhsStr.Replace("$", ""), cdrqsStr.Replace("$", ""), ybbhsStr.Replace("$", ""));
                    if (IsGuanZhuang == 1 && title == "1")
                        rptpath = settings.RptPath + "rptCGMethodA4-elwin2newGZ_冠状.repx";
                }

                // 南昌 with merage other than "2" switches two known file names to their _zxt
                // variants. Any other file is left as it is.
                if (areaSource.Trim() == "南昌" && merage != "2")
                {
                    rptpath = rptpath.Replace("rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx", "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1_zxt.repx");
                    rptpath = rptpath.Replace("rptCGMethodA4-elwin2newZhang.repx", "rptCGMethodA4-elwin2newZhang_zxt.repx");
                }

                if (merage == "1" && areaSource.Trim() == "广州" && khdh == "R65011")
                {
                    rptpath = rptpath.Replace(".repx", "_R65011.repx");
                }
                // Path.GetFileName isolates the file name, so Replace swaps it while keeping the
                // folder. 长沙 merage "2" A4 gets the merged file this way.
                if (merage == "2" && areaSource == "长沙" && pagetype == "4")
                {
                    rptpath = rptpath.Replace(Path.GetFileName(rptpath), "rptCGNoMethodA4-elwinnew_hebing.repx");
                }

                // X02009 in 长沙 A4 runs after the merage "2" rule, so its own merged or
                // title-specific file wins over the general one.
                if (khdh == "X02009" && areaSource == "长沙" && pagetype == "4")
                {
                    if (merage == "1")
                    {
                        if (title == "1")
                        {
                            rptpath = rptpath.Replace(Path.GetFileName(rptpath), "rptCGNoMethodA4-elwinnew_X02009.repx");
                        }
                        else
                        {
                            rptpath = rptpath.Replace(Path.GetFileName(rptpath), "rptCGCustomerA4-elwin2new_X02009.repx");
                        }
                    }
                    else if (merage == "2")
                    {
                        rptpath = rptpath.Replace(Path.GetFileName(rptpath), "rptCGNoMethodA4-elwinnew_hebing_X02009.repx");
                    }

                }


                // For merage "1", title "1" and tag "3" in the listed areas other than 上海 and 云南,
                // the generic bilingual A4 file replaces the file name, whatever the page type.
                if (merage == "1" && (areaSource.Trim() == "广州" || areaSource.Trim() == "长春"
                    || areaSource.Trim() == "成都" || areaSource.Trim() == "上海"
                    || areaSource.Trim() == "杭州" || areaSource.Trim() == "南昌"
                    || areaSource.Trim() == "福州" || areaSource.Trim() == "武汉"
                    || areaSource.Trim() == "重庆" || areaSource.Trim() == "云南"
                    || areaSource.Trim() == "长沙" || areaSource.Trim() == "郑州"
                    || areaSource.Trim() == "沈阳"
                    ))
                {
                    if (title == "1" && tag == "3")
                    {
                        if (areaSource != "上海" && areaSource != "云南")
                        {
                            rptpath = rptpath.Replace(Path.GetFileName(rptpath), "rptCG_A4_中英文通用报告.repx");
                        }
                    }
                }

                // 上饶 switches to the two-column A5 file above 17 items, as long as the current
                // path still names a simplified A5 file.
                if (areaSource == "上饶" && IsMasterReport > 17 && pagetype == "5" && rptpath.IndexOf("常规项目简化报告A5版") > -1)
                {
                    rptpath = settings.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版-双列3.1.repx";
                }

                if (areaSource.Trim() == "重庆" && pagetype == "5" && khdh.ToUpper() == "V10037")
                {
                    if (title == "1")
                    {
                        rptpath = settings.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx";
                    }
                    else
                    {
                        rptpath = settings.RptPath + "rptA5MethodModel_Hospital—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1.repx";

                    }
                }
                // Customers whose khdh starts with P3, outside 上饶, take their file from the
                // bgd_template parameters under the key SR_CG_A{pagetype}_{title}. Pagetype "5"
                // with title "2" looks for SR_CG_A5_2. An empty ReportValue keeps the earlier
                // path, and khdh must have two characters here.
                if (khdh.ToUpper().Substring(0, 2) == "P3" && areaSource.Trim() != "上饶")
                {
                    DataTable dtps = report.GetBraviliaReportParmInfo(",1,", "bgd_template");
                    if (dtps != null && dtps.Rows.Count > 0)
                    {
                        DataRow[] drs = null;
                        if (!string.IsNullOrEmpty(khdh))
                        {
                            drs = dtps.Select(" ReportKey = 'SR_CG_A" + pagetype + "_" + title + "' ");
                            if (drs != null && drs.Length > 0 && !string.IsNullOrEmpty(drs[0]["ReportValue"].ToString()))
                            {
                                rptpath = settings.RptPath + drs[0]["ReportValue"].ToString();
                            }
                        }
                    }
                }
                // This is an exact match that ignores case. khdh is wrapped in pipes, so "w13068"
                // matches "|W13068|" while a partial code such as "w1306" does not.
                if (areaSource == "武汉" && "|w13067|w13068|w13069|".ToUpper().Contains("|" + khdh.ToUpper() + "|") && pagetype == "4")
                {
                    if (title == "1")
                    {
                        rptpath = settings.RptPath + "rptCGRoutineA4-centerYxq - new_noBraviliaInfo1.repx";
                    }
                }
                // 杭州 A5 reports with more than ten items and the HPV-25 marker in ReportSummary
                // get the two-column file. The 144026 rule below runs second and wins when both
                // apply.
                if (IsMasterReport > 10 && pagetype == "5"
                    && reportSummary.Contains("HPV-25型")
                    && areaSource == "杭州")
                {
                    if (title == "1")
                    {
                        rptpath = settings.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版-双列3.1.repx";
                    }
                    else
                    {
                        rptpath = settings.RptPath + "rptA5MethodModel_Hospital—QR-D.LA005-05-ADXX 常规项目简化报告A5版-双列3.1.repx";
                    }
                }

                // Customer 144026 with the same marker gets the csrq variant in its centre or
                // hospital form, whatever the item count.
                if (areaSource.Trim() == "杭州" && pagetype == "5"
                 && khdh.ToUpper() == "144026"
                 && reportSummary.Contains("HPV-25型"))
                {
                    if (title == "1")
                    {
                        rptpath = settings.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1-csrq.repx";
                    }
                    else
                    {
                        rptpath = settings.RptPath + "rptA5MethodModel_Hospital—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1-csrq.repx";
                    }
                }

                if (areaSource.Trim() == "商丘" && pagetype == "5" && khdh.ToUpper() == "E00037")
                {
                    if (title == "2")
                    {
                        rptpath = settings.RptPath + "rptA5MethodModel_Hospital—QR-D.LA005-05-ADXX 常规项目简化报告A5版3.1-E00037.repx";
                    }
                }
                // 商丘 matches ReportSummary against the item name including its two trailing
                // spaces, so the spaces are part of the key.
                if (IsMasterReport > 15
                    && pagetype == "5"
                    && reportSummary.Contains("血常规五分类  ")
                    && areaSource == "商丘")
                {
                    if (title == "1")
                        rptpath = settings.RptPath + "rptA5MethodModel—QR-D.LA005-05-ADXX 常规项目简化报告A5版-双列3.1.repx";
                    else
                        rptpath = settings.RptPath + "rptA5MethodModel_Hospital—QR-D.LA005-05-ADXX 常规项目简化报告A5版-双列3.1.repx";
                }

                // The chosen path is logged with the caller's identity and ybid before loading, so
                // a failed load still leaves a record of which file was attempted.
                LogHelper.WriterDbOperationLog(context.User.Identity.Name,
                LogOperationType.其他,
                LogOperationTypeStatus.执行成功,
                this.GetType(),
                rptpath, ybid, Path.GetFileName(rptpath), "", "", "");

                // An empty or wrong rptpath surfaces here, since this is the first point where the
                // file is read.
                reportModel = ReportClass.LoadReportFile(rptpath);
                crtitle = "1";
                // These data calls mirror the master routes but pass ybid, which enables the
                // merge-print rule of organization 11008 inside DSClinicalReport.
                if (merage == "3" && !string.IsNullOrEmpty(xmdhlist))
                {
                    ds = DSClinicalReport(ref reportModel, khdh, yqdh, cdrq, ybbh, "0", merage, crtitle, title, 1, bglx.Trim(), context, xmdhlist, bgrq, ybid);
                }
                else if (merage == "4")
                {
                    ds = DSClinicalReportZhuanXiang(ref reportModel, yqdh, cdrq, ybbh, merage);
                }
                else
                {
                    ds = DSClinicalReport(ref reportModel, khdh, yqdh, cdrq, ybbh, "0", merage, crtitle, title, 1, bglx.Trim(), context, "", bgrq, ybid);
                }

                #region 报告数据个性化处理
                // The row edits run after DSClinicalReport, so they overwrite what it set. Any
                // exception is rethrown and stops the report.
                try
                {
                    // For 杭州 customer 115027 on a simplified A5 file, the phone is put in front of
                    // beizhu when IndexOf returns -1 or 0. For example, beizhu "A" with phone
                    // "123" becomes "123 A". A phone of "/" is skipped.
                    if (areaSource == "杭州" && khdh == "115027" && pagetype == "5" && rptpath.IndexOf("常规项目简化报告A5版") > -1)
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                if (dr["beizhu"] != null && dr["brphone"] != null && dr["brphone"].ToString().Trim() != "/")
                                {
                                    if (dr["beizhu"].ToString().IndexOf(dr["brphone"].ToString()) < 1)
                                    {
                                        dr["beizhu"] = dr["brphone"].ToString() + " " + dr["beizhu"].ToString();
                                    }
                                }
                            }
                        }
                    }
                    if (merage == "4" && areaSource.Trim() == "南京")
                    {
                        XRTableCell xrTabletitle = (XRTableCell)reportModel.FindControl("xrTabletitle", true);
                        if (xrTabletitle != null)
                        {
                            xrTabletitle.Text = "启东市" + DateTime.Now.Year + "年61岁以上老年人体检结果反馈单";
                        }
                        XRTableCell xrqdNotice = (XRTableCell)reportModel.FindControl("xrqdNotice", true);
                        if (xrqdNotice != null)
                        {
                            xrqdNotice.Text = DateTime.Now.Year + "年老年人体检结果反馈签收单";
                        }
                    }
                    // For 成都 the phone label is set, and the content cell ends with the phone of
                    // the last lis_ybxx row, or "/" when that phone is empty.
                    if (areaSource.Trim() == "成都")
                    {
                        XRTableCell xrTableCellbrphonetitle = (XRTableCell)reportModel.FindControl("xrTableCellbrphonetitle", true);
                        if (xrTableCellbrphonetitle != null)
                        {
                            xrTableCellbrphonetitle.Text = "联系电话：";
                        }
                        XRTableCell xrTableCellbrphonecontent = (XRTableCell)reportModel.FindControl("xrTableCellbrphonecontent", true);
                        if (xrTableCellbrphonecontent != null)
                        {
                            if (ds != null && ds.Tables.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                                {
                                    xrTableCellbrphonecontent.Text = string.IsNullOrEmpty(dr["brphone"].ToString()) ? "/" : dr["brphone"].ToString();
                                }
                            }
                        }
                    }
                    // For the listed 杭州 and 南京 customers, byh is cleared on every sample row, so
                    // the bound field prints empty.
                    if ((khdh == "112117" || khdh == "142053" || khdh == "101107" || khdh == "171235" || khdh == "171254" || khdh == "112115" || khdh == "112118" || khdh == "112112" || khdh == "171246") && areaSource == "杭州")
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                if (dr["byh"] != null)
                                {
                                    dr["byh"] = "";
                                }
                            }
                        }
                    }
                    if ((khdh == "261080" || khdh == "221247") && areaSource == "南京")
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                if (dr["byh"] != null)
                                {
                                    dr["byh"] = "";
                                }
                            }
                        }
                    }
                    // For 广州 bilingual centre reports, brxb is first retyped to string, so the
                    // converted bilingual text can be stored whatever type the column came with.
                    if (tag == "3" && title == "1" && areaSource == "广州")
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            ToStringColumn(ds.Tables["lis_ybxx"], "brxb");
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                string xb = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["brxb"].ToString(), "()");
                                string nllx = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["nllx"].ToString(), "()");
                                dr["nllx"] = nllx;
                                dr["brxb"] = xb;
                                // Columns.IndexOf returns -1 when the column is absent, and the
                                // test uses > 0, so brxzmc_en counts only when it is not the first
                                // column. Without it, only the exact value 外观正常 gets the word
                                // Normal.
                                if (ds.Tables["lis_ybxx"].Columns.IndexOf("brxzmc_en") > 0)
                                {
                                    dr["brxz"] = dr["brxz"] + " " + dr["brxzmc_en"].ToString();
                                }
                                else if (dr["brxz"].ToString() == "外观正常")
                                {
                                    dr["brxz"] = dr["brxz"] + " Normal";
                                }
                                // bblx gets its English name appended with no separator. Without
                                // bbzlmc_en, only three sample-type names are mapped, each to a
                                // fixed English phrase.
                                if (ds.Tables["lis_ybxx"].Columns.IndexOf("bbzlmc_en") > 0)
                                {
                                    dr["bblx"] = dr["bblx"] + dr["bbzlmc_en"].ToString();
                                }
                                else
                                {
                                    if (dr["bblx"].ToString() == "分泌物" || dr["bblx"].ToString() == "咽拭子")
                                    {
                                        dr["bblx"] = dr["bblx"] + "Throat swab";
                                    }
                                    if (dr["bblx"].ToString() == "鼻拭子")
                                    {
                                        dr["bblx"] = dr["bblx"] + "Nasal swab";
                                    }
                                }
                            }
                            // Item rows get the English name on a new line, with a fixed English
                            // text for the coronavirus item. Result, reference and method are then
                            // made bilingual, separated by CR LF.
                            foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                            {
                                if (dr["xmmc"] != null && dr["xmmc"].ToString().IndexOf("新型冠状病毒（2019-nCov）核酸检测") != -1)
                                {
                                    dr["xmmc"] = dr["xmmc"] + "\r\n2019-nCoV RNA";
                                }
                                else if (dr["xmmc"] != null && dr["engmc"] != null)
                                {
                                    dr["xmmc"] = dr["xmmc"] + "\r\n" + dr["engmc"].ToString();
                                }
                                if (dr["xmcdz"] != null)
                                {
                                    dr["xmcdz"] = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["xmcdz"].ToString(), "\r\n");
                                }
                                if (dr["ckz"] != null)
                                {
                                    dr["ckz"] = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["ckz"].ToString(), "\r\n");
                                }
                                if (dr["syff"] != null)
                                {
                                    // Methods are matched by phrase, so any method text containing
                                    // either phrase gains the English PCR line.
                                    if (dr["syff"].ToString().Contains("实时荧光"))
                                    {
                                        dr["syff"] = dr["syff"] + "\r\nReal-Time Fluorescent PCR";
                                    }
                                    if (dr["syff"].ToString().Contains("荧光定量"))
                                    {
                                        dr["syff"] = dr["syff"] + "\r\nReal-Time Fluorescent PCR";
                                    }
                                }
                            }
                        }
                    }
                    // 天津 customers listed in openChEnXGRNA get the same bilingual edit, but "" is
                    // passed as the separator, so the English text joins the Chinese directly.
                    if (areaSource.Trim() == "天津" && ConfigurationManager.AppSettings["openChEnXGRNA"].Split('|').stringContainArray(khdh))
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            ToStringColumn(ds.Tables["lis_ybxx"], "brxb");
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                string xb = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["brxb"].ToString(), "()");
                                string nllx = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["nllx"].ToString(), "()");
                                dr["nllx"] = nllx;
                                dr["brxb"] = xb;
                                if (dr["brxz"].ToString() == "外观正常")
                                {
                                    dr["brxz"] = dr["brxz"] + " Normal";
                                }
                                if (dr["bblx"].ToString() == "分泌物" || dr["bblx"].ToString() == "咽拭子")
                                {
                                    dr["bblx"] = dr["bblx"] + " Throat swab";
                                }
                            }
                            // A second pass puts a customer prefix on ybid. For example, khdh
                            // DX0003 turns ybid "X1" into "ADJNX1". Other customers get an empty
                            // prefix, so their ybid is unchanged.
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                string prefix = string.Empty;
                                if (khdh == "DX0001") prefix = "ADHD";
                                if (khdh == "DX0002") prefix = "ADNK";
                                if (khdh == "DX0003") prefix = "ADJN";
                                if (khdh == "DX0004") prefix = "ADNH";
                                if (khdh == "DX0005") prefix = "ADJH";
                                if (khdh == "DX0006") prefix = "ADHX";
                                dr["ybid"] = prefix + dr["ybid"];
                            }
                            foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                            {
                                if (dr["xmmc"] != null && dr["xmmc"].ToString().IndexOf("新型冠状病毒（2019-nCov）核酸检测") != -1)
                                {
                                    dr["xmmc"] = dr["xmmc"] + "2019-nCoV RNA";
                                }
                                if (dr["xmcdz"] != null)
                                {
                                    dr["xmcdz"] = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["xmcdz"].ToString(), "");
                                }
                                if (dr["ckz"] != null)
                                {
                                    dr["ckz"] = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["ckz"].ToString(), "");
                                }
                            }
                        }
                    }
                    // This block runs only for the 南宁 coronavirus file chosen above. The bilingual
                    // fields are built as for 广州, and the QR barcode is set inside the row loop,
                    // so the last row's pass decides its final state.
                    if (areaSource.Trim() == "南宁" && rptpath.IndexOf("rptCGMethodA4-elwin2newGZ_冠状.repx") > -1)
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            ToStringColumn(ds.Tables["lis_ybxx"], "brxb");
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                string xb = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["brxb"].ToString(), "()");
                                dr["brxb"] = xb;
                                string nllx = ReportDataConverHelper.BaseInfoToCHSEnglish(dr["nllx"].ToString(), "()");
                                dr["nllx"] = nllx;
                                if (ds.Tables["lis_ybxx"].Columns.IndexOf("brxzmc_en") > 0)
                                {
                                    dr["brxz"] = dr["brxz"] + " " + dr["brxzmc_en"].ToString();
                                }
                                if (ds.Tables["lis_ybxx"].Columns.IndexOf("bbzlmc_en") > 0)
                                {
                                    dr["bblx"] = dr["bblx"] + dr["bbzlmc_en"].ToString();
                                }
                                XRBarCode xrBarCode1 = (XRBarCode)reportModel.FindControl("xrBarCode1", true);
                                if (xrBarCode1 != null)
                                {
                                    // QRcodeOfficialHostUrl is read from the report parameters.
                                    // When it is empty, the barcode is hidden rather than showing
                                    // a link without a host.
                                    string hostUrl = report.GetReportParmValue("QRcodeOfficialHostUrl", true, "bgd");
                                    if (!string.IsNullOrEmpty(hostUrl))
                                    {
                                        string region = ReportDataVerifyHelper.GetAreaRegionByName(areaSource.Trim());
                                        // reportType starts as XG_RNA_CHS and is refined by
                                        // markers in the template path. When the untrimmed area is
                                        // 南宁 and the GZ_冠状 file is used, it is set to
                                        // XG_RNA_CHSEN.
                                        string reportType = "XG_RNA_CHS";
                                        if (rptpath.Contains("中英文冠状"))
                                        {
                                            reportType = "XG_RNA_CHSEN";
                                        }
                                        else if (rptpath.Contains("纯英文冠状"))
                                        {
                                            reportType = "XG_RNA_EN";
                                        }
                                        else if (rptpath.Contains("日文冠状"))
                                        {
                                            reportType = "XG_RNA_JPN";
                                        }
                                        if (areaSource == "南宁" && rptpath.Contains("rptCGMethodA4-elwin2newGZ_冠状"))
                                        {
                                            reportType = "XG_RNA_CHSEN";
                                        }
                                        // The payload joins the id of the first source row, the
                                        // region and the report type with pipes. It is encrypted
                                        // with AESClassHelper.Encrypt and sent as the code query
                                        // value, which is both the link target and the barcode
                                        // text.
                                        string plainCode = dsSource.Tables[0].Rows[0]["id"].ToString() + "|" + region + "|" + reportType;
                                        string code = AESClassHelper.Encrypt(plainCode, "YOUR_AES_KEY_16B");
                                        xrBarCode1.NavigateUrl = string.Format("{0}?code={1}", hostUrl, code);
                                        xrBarCode1.Text = string.Format("{0}?code={1}", hostUrl, code);
                                    }
                                    else
                                    {
                                        xrBarCode1.Visible = false;
                                    }
                                }
                            }
                            // xmmc_en is copied from engmc when that column exists past index 0.
                            // The English result and reference cells are plain text rather than
                            // bound, so after the loop they hold the last row's values.
                            foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                            {
                                if (ds.Tables["lis_xmcdz"].Columns.IndexOf("engmc") > 0)
                                {
                                    dr["xmmc_en"] = dr["engmc"].ToString();
                                }
                                XRTableCell xmcdzEn = (XRTableCell)reportModel.FindControl("xmcdz_en", true);
                                if (xmcdzEn != null)
                                {
                                    xmcdzEn.Text = ReportDataConverHelper.BaseInfoToEnglish(dr["xmcdz"].ToString());
                                }
                                XRTableCell ckzEn = (XRTableCell)reportModel.FindControl("ckz_en", true);
                                if (ckzEn != null)
                                {
                                    ckzEn.Text = ReportDataConverHelper.BaseInfoToEnglish(dr["ckz"].ToString());
                                }
                            }
                        }
                    }
                    // 长春 merage "2" joins the beizhu texts stored for the ybid, skipping "/", each
                    // followed by a space. For example, "a" and "b" give "a b ". That string
                    // replaces beizhu on every sample row.
                    if (merage == "2" && areaSource.Trim() == "长春")
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            DataTable dtBeizhu = reportCenter.GetYbxxBeizhu(ybid);
                            string beizhu = "";
                            foreach (DataRow dr in dtBeizhu.Rows)
                            {
                                if (dr["beizhu"] != null && dr["beizhu"].ToString() != "/")
                                {
                                    beizhu = beizhu + dr["beizhu"].ToString() + " ";
                                }
                            }
                            if (beizhu != "")
                            {
                                if (ds != null && ds.Tables.Count > 0)
                                {
                                    foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                                    {
                                        dr["beizhu"] = beizhu;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                #endregion

                #region 报告配置覆盖全局格式控件
                // The control overrides run after the row edits and change only the loaded
                // template. Failures are rethrown.
                try
                {
                    // For 杭州 A5 with merage "1", the WeChat table and picture are shown or hidden
                    // together by the GetWeiXinImageShow flag, and only when both controls exist.
                    if (merage == "1" && areaSource.Trim() == "杭州" && pagetype == "5")
                    {
                        XRTable xrTable_wxZhuShi = (XRTable)reportModel.FindControl("xrTable_wxZhuShi", true);
                        XRPictureBox xrPictureBox_wxh = (XRPictureBox)reportModel.FindControl("xrPictureBox_wxh", true);

                        if (xrTable_wxZhuShi != null && xrPictureBox_wxh != null)
                        {
                            var reportDA = new ReportDA();
                            var dis = reportDA.GetWeiXinImageShow();
                            if (dis)
                            {
                                xrTable_wxZhuShi.Visible = true;
                                xrPictureBox_wxh.Visible = true;
                            }
                            else
                            {
                                xrTable_wxZhuShi.Visible = false;
                                xrPictureBox_wxh.Visible = false;
                            }
                        }

                        // For one customer and one ybid, any result containing "^" is replaced
                        // with a fixed exponent text.
                        if (khdh == "142026" && ybid == "142026001300")
                            if (ds != null && ds.Tables.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                                {
                                    if (dr["xmcdz"] != null && dr["xmcdz"].ToString().IndexOf("^") != -1)
                                    {
                                        dr["xmcdz"] = "3.8x10^7";
                                    }
                                }
                            }
                    }
                    if (merage == "1" && areaSource.Trim() == "南京")
                    {
                        // 南京 merage "1": when IsGuanZhuan1 gives 1, the two reference headers are
                        // renamed only if they still read 参考区间. Headers with any other text are
                        // left alone.
                        int iGuanZhuang = report.IsGuanZhuan1(yqdhsStr.Replace("$", ""), cdrqsStr.Replace("$", ""), ybbhsStr.Replace("$", ""));
                        if (iGuanZhuang == 1)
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
                    }
                    //北京个性化定制：删除检测方法  需求：02-15-00003
                    if (areaSource.Trim() == "北京" && pagetype == "5" && khdh != "C91054")
                    {
                        //中文
                        XRTableCell xrTableCell30 = (XRTableCell)reportModel.FindControl("xrTableCell30", true);
                        // In the 北京 A5 block, the Chinese, English and bilingual method headers
                        // are blanked only when their text is exactly 检测方法. syff is then emptied
                        // on every item row. C91054 is excluded, matching its own file rewrite
                        // above.
                        if (xrTableCell30 != null && xrTableCell30.Text.Trim() == "检测方法")
                        {
                            xrTableCell30.Text = "";
                        }
                        //英文
                        XRTableCell xrTableCell1 = (XRTableCell)reportModel.FindControl("xrTableCell1", true);
                        if (xrTableCell1 != null && xrTableCell1.Text.Trim() == "检测方法")
                        {
                            xrTableCell1.Text = "";
                        }
                        //中英文
                        XRTableCell xrTableCell14 = (XRTableCell)reportModel.FindControl("xrTableCell14", true);
                        if (xrTableCell14 != null && xrTableCell14.Text.Trim() == "检测方法")
                        {
                            xrTableCell14.Text = "";
                        }
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            foreach (DataRow drow in ds.Tables["lis_xmcdz"].Rows)
                            {
                                if (drow["syff"] != null)
                                {
                                    drow["syff"] = "";
                                }
                            }
                        }
                    }
                    // 天津 customer-title reports relabel the send-company header and put "/" in
                    // xrcellSS. Both cells must exist for either change.
                    if (areaSource.Trim() == "天津" && title == "2")
                    {
                        XRTableCell xrcellSendCom = (XRTableCell)reportModel.FindControl("xrcellSendCom", true);
                        XRTableCell xrcellSS = (XRTableCell)reportModel.FindControl("xrcellSS", true);
                        if (xrcellSendCom != null && xrcellSS != null)
                        {
                            xrcellSendCom.Text = "检 测 单 位:";
                            xrcellSS.Text = "/";
                        }
                    }
                    // 天津 D40041 hides the three send-company cells, each only if present. This
                    // runs after the relabel above, so hiding wins.
                    if (areaSource.Trim() == "天津" && khdh == "D40041")
                    {
                        XRTableCell xrcellSendCom = (XRTableCell)reportModel.FindControl("xrcellSendCom", true);
                        XRTableCell xrcellSS = (XRTableCell)reportModel.FindControl("xrcellSS", true);
                        XRTableCell xrcellSendComValue = (XRTableCell)reportModel.FindControl("xrcellSendComValue", true);
                        if (xrcellSendCom != null)
                        {
                            xrcellSendCom.Visible = false;
                        }
                        if (xrcellSS != null)
                        {
                            xrcellSS.Visible = false;
                        }
                        if (xrcellSendComValue != null)
                        {
                            xrcellSendComValue.Visible = false;
                        }
                    }
                    if (areaSource.Trim() == "天津")
                    {
                        //变更日期格式为：年月日(时分)
                        XRTableCell xrTableCell21 = (XRTableCell)reportModel.FindControl("xrTableCell21", true);
                        // The header cell takes the first sample row's bgrq. DateTime.Parse throws
                        // on an empty or unparseable value, and the outer catch rethrows it.
                        if (xrTableCell21 != null)
                        {
                            xrTableCell21.Text = (DateTime.Parse(ds.Tables["lis_ybxx"].Rows[0]["bgrq"].ToString())).ToString("yyyy-MM-dd HH:mm");
                        }
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // Renaming the original column and adding a string bgrq keeps the
                            // bound field name while changing its type. A value at 08:05 on some
                            // day becomes "yyyy-MM-dd 08:05". The original value survives as
                            // bgrq1.
                            ds.Tables["lis_ybxx"].Columns["bgrq"].ColumnName = "bgrq1";
                            ds.Tables["lis_ybxx"].Columns.Add("bgrq");
                            ds.Tables["lis_ybxx"].Columns["bgrq"].DataType = System.Type.GetType("System.String");
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                dr["bgrq"] = (DateTime.Parse(dr["bgrq1"].ToString())).ToString("yyyy-MM-dd HH:mm");
                            }
                        }
                    }
                    if (areaSource.Trim() == "长春" && title == "2"
                        && (khdh == "G13033" || khdh == "G13031"))
                    {
                        // For two 长春 customers on customer-title reports, a fixed hospital name is
                        // put in cellHosNameCN and the cell is made visible.
                        XRTableCell cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                        if (cellHosNameCN != null)
                        {
                            cellHosNameCN.Visible = true;
                            if (khdh == "G13033")
                                cellHosNameCN.Text = "示例医院一";
                            if (khdh == "G13031")
                                cellHosNameCN.Text = "示例医院一";

                        }
                    }

                    // 西安 A11027 customer title: the send-company cells are hidden when both exist.
                    // When both yytm cells exist, yytm is cleared in the first row and both cells
                    // are blanked.
                    if (areaSource.Trim() == "西安" && title == "2" && khdh == "A11027")
                    {
                        XRTableCell xrcellSendComValue = (XRTableCell)reportModel.FindControl("xrcellSendComValue", true);
                        XRTableCell xrcellSendCom = (XRTableCell)reportModel.FindControl("xrcellSendCom", true);
                        XRTableCell xrCellYYTM = (XRTableCell)reportModel.FindControl("xrCellYYTM", true);
                        XRTableCell xrCellYYTMValue = (XRTableCell)reportModel.FindControl("xrCellYYTMValue", true);
                        if (xrcellSendCom != null && xrcellSendComValue != null)
                        {
                            xrcellSendCom.Visible = false;
                            xrcellSendComValue.Visible = false;
                        }
                        if (xrCellYYTM != null && xrCellYYTMValue != null)
                        {
                            ds.Tables["lis_ybxx"].Rows[0]["yytm"] = "";
                            xrCellYYTM.Text = "";
                            xrCellYYTMValue.Text = "";
                        }
                    }
                    // For one 沈阳 ybid, every item row gets the outsourced-lab footnote naming
                    // S_shosiptal from the source row.
                    if (areaSource.Trim() == "沈阳" && ybid == "H24009024785")
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            string strOutHos = dsSource.Tables[0].Rows[0]["S_shosiptal"].ToString();
                            foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                            {
                                dr["isszBRAVILIA"] = "标有“◎”的项目,受委托实验室为“" + strOutHos + "”";
                            }
                        }
                    }
                    // For 上海 and 青岛, isSSZ becomes true at the first ◎ item and stays true, so
                    // that row and all later rows get the footnote while earlier rows do not. An
                    // empty S_shosiptal leaves every row unchanged.
                    if (areaSource.Trim() == "上海" || areaSource.Trim() == "青岛")
                    {
                        string strOutHos = dsSource.Tables[0].Rows[0]["S_shosiptal"].ToString();
                        bool isSSZ = false;
                        foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                        {
                            if (dr["ywmc"] != null && dr["ywmc"].ToString().Contains("◎") && strOutHos.Trim() != "")
                            {
                                isSSZ = true;
                            }
                            if (isSSZ)
                            {
                                dr["isszBRAVILIA"] = "标有“◎”的项目,受委托实验室为“" + strOutHos + "”";
                            }
                        }
                    }
                    // 南宁 A4: the first ◎ row supplies the short name of its Outhosiptal. That name
                    // is written in 8-point type into xrTableCell13, and the loop stops. Without
                    // both controls, the loop runs on with no effect.
                    if (areaSource.Trim() == "南宁" && pagetype == "4")
                    {
                        string strOutHos = dsSource.Tables[0].Rows[0]["S_shosiptal"].ToString();
                        bool isSSZ = false;
                        string strOutHos1 = "其他单位";
                        foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                        {
                            if (dr["ywmc"] != null && dr["ywmc"].ToString().Contains("◎") && strOutHos.Trim() != "")
                            {
                                strOutHos1 = report.GetCurrentShortHospitalName(dr["Outhosiptal"].ToString());
                                isSSZ = true;
                            }
                            if (isSSZ)
                            {
                                XRTableCell xrTableCell13 = (XRTableCell)reportModel.FindControl("xrTableCell13", true);
                                XRTable xrTable3 = (XRTable)reportModel.FindControl("xrTable3", true);
                                bool isDis = true;
                                if (xrTableCell13 != null && xrTable3 != null)
                                {
                                    xrTableCell13.Font = new System.Drawing.Font("宋体", 8);
                                    xrTableCell13.Text = "标有“◎”的项目，主检实验室为“" + strOutHos1 + "”";
                                    isDis = false;
                                    break;
                                }
                                else if ((xrTableCell13 != null && xrTable3 != null) && isDis)
                                {
                                    xrTableCell13.HeightF = 0;
                                    xrTableCell13.Visible = false;
                                    xrTable3.HeightF = 0;
                                    xrTable3.Visible = false;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                #endregion

                //济南不显示中英文异常提示和填报提示
                if (areaSource.Trim() == "济南" && title == "2")
                {
                    // The 济南 customer-title edit clears both tip columns on item rows, so neither
                    // tip prints.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                        {
                            if (dr["issztip"] != null)
                            {
                                dr["issztip"] = "";
                                dr["isszBRAVILIA"] = "";
                            }
                        }
                    }
                }
                //南昌恢复检测单位栏的合并
                if (areaSource.Trim() == "南昌" && pagetype == "4")
                {
                    // 南昌 A4 turns grouping by zhmc back on, even where DSClinicalReport hid the
                    // group header, and shows both the label and the header.
                    XRLabel LabelZhmcQG = (XRLabel)reportModel.FindControl("LabelZhmcQG", true);
                    GroupHeaderBand GroupHeaderZTMC = (GroupHeaderBand)reportModel.FindControl("GroupHeaderZTMC", false);
                    if (LabelZhmcQG != null && GroupHeaderZTMC != null)
                    {
                        GroupHeaderZTMC.GroupFields.AddRange(new GroupField[] { new GroupField("zhmc", XRColumnSortOrder.Ascending) });
                        LabelZhmcQG.Visible = true;
                        GroupHeaderZTMC.Visible = true;
                    }
                }
                //沈阳客户报告单不显示中英文异常提示和填报提示
                if (areaSource.Trim() == "沈阳" && title == "2")
                {
                    // 沈阳 customer title: asterisks are removed from ywmc, and both tip columns are
                    // cleared on every row.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                        {
                            if (dr["ywmc"] != null)
                            {
                                string s = dr["ywmc"].ToString();
                                if (s.Contains("*"))
                                {
                                    dr["ywmc"] = dr["ywmc"].ToString().Replace("*", "");
                                }
                            }
                            dr["isszBRAVILIA"] = "";
                            dr["issztip"] = "";
                        }
                    }
                }
                if (areaSource.Trim() == "沈阳" && title == "1")
                {
                    // 沈阳 centre title: any ywmc containing "*" sets the footnote text in
                    // xrTableCell14. The text is the same for each match.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                        {
                            if (dr["ywmc"] != null)
                            {
                                string s = dr["ywmc"].ToString();
                                if (s.Contains("*"))
                                {
                                    XRTableCell xrTableCell14 = (XRTableCell)reportModel.FindControl("xrTableCell14", true);
                                    if (xrTableCell14 != null)
                                    {
                                        xrTableCell14.Text = "标有“*”的项目为辽宁省互认项目";
                                    }
                                }
                            }
                        }
                    }
                }
                #region 报告配置覆盖全局格式控件2
                // Exceptions in this region are swallowed, so a failure in one step skips the
                // steps after it without any error reaching the caller.
                try
                {
                    // For 332002, the first MP-IgM row is removed and the loop breaks at once,
                    // since changing Rows inside its own foreach would throw on the next step. The
                    // panel name is then changed only if a row was removed.
                    if (khdh == "332002")
                    {
                        if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                        {
                            var jzMp = false;
                            foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                            {
                                if (ds.Tables["lis_xmcdz"].Columns.Contains("ywmc") && dr["ywmc"].ToString() == "MP-IgM")
                                {
                                    ds.Tables["lis_xmcdz"].Rows.Remove(dr);
                                    jzMp = true;
                                    break;
                                }
                            }
                            foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                            {
                                if (jzMp && ds.Tables["lis_xmcdz"].Columns.Contains("zhmc") && dr["zhmc"].ToString().Trim().IndexOf("呼吸道抗体九项") != -1)
                                {
                                    dr["zhmc"] = "呼吸道抗体八项";
                                }
                            }
                        }

                    }
                    // Footnotes for outsourced (◎) and mutually recognised (★) items on
                    // centre-title reports, skipping 上海 and three fixed files. Each footnote loop
                    // stops at the first row carrying either mark, so ◎ wins only when it comes
                    // before any ★ row.
                    if (areaSource != "上海" && rptpath.IndexOf("rptA4MethodModel—QR-D.LA005-04-ADTJ-ADNoneCenter 常规项目新版报告A4版1.2.repx") == -1 && rptpath.IndexOf("QR-D.LA005-135-ADXX 常规项目报告A4、B5版双语3.1.repx") == -1 && rptpath.IndexOf("QiDongModelnj.repx") == -1)
                        if (title == "1")
                        {
                            if (ds != null && ds.Tables.Count > 0)
                            {

                                XRTableCell xrTableCell7 = null; XRTable xrTable3 = null;

                                // The A5 case, pagetype "5" with no A4 in the path, writes to
                                // xrTableCell7 inside xrTable3. Both controls must exist.
                                if (pagetype == "5" && rptpath.IndexOf("A4") == -1)
                                {
                                    xrTableCell7 = (XRTableCell)reportModel.FindControl("xrTableCell7", true);
                                    xrTable3 = (XRTable)reportModel.FindControl("xrTable3", true);
                                    XRTableCell XrOuthosiptal = (XRTableCell)reportModel.FindControl("XrOuthosiptal", true);
                                    bool bl = true;
                                    if (xrTableCell7 != null && xrTable3 != null)
                                    {
                                        //中心抬头
                                        foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                                        {
                                            if (dr["ywmc"] != null)
                                            {
                                                string s = dr["ywmc"].ToString();
                                                if (s.Contains("◎"))
                                                {
                                                    string strOutHos = "其他单位";
                                                    if (dr["ywmc"] != null)
                                                    {
                                                        strOutHos = dr["Outhosiptal"].ToString();
                                                    }
                                                    // 厦门 moves the note to XrOuthosiptal using
                                                    // shortouthos and empties the main cell. A missing
                                                    // column raises inside the inner try and is ignored.
                                                    if (areaSource == "厦门")
                                                    {
                                                        xrTableCell7.Text = "";
                                                        if (XrOuthosiptal != null)
                                                        {
                                                            try
                                                            {
                                                                XrOuthosiptal.Text = "注：受委托实验室为“" + dr["shortouthos"].ToString() + "”";
                                                            }
                                                            catch (Exception ex)
                                                            {

                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        xrTableCell7.Text = "标有“◎”的项目，受委托实验室为“" + strOutHos + "”";
                                                    }
                                                    bl = false;
                                                    break;
                                                }
                                                else if (s.Contains("★"))
                                                {
                                                    // The ★ text defaults to a fixed sentence. It is
                                                    // replaced by mc of the parameter row dh='hrxsxx',
                                                    // lx='系统' when one exists, and is appended after any
                                                    // existing cell text with a space.
                                                    string strOutHos = "“★”为检验结果互认项目";
                                                    DataTable dtyhys = report.GetReportParmInfo(true, 2);
                                                    if (dtyhys != null && dtyhys.Rows.Count > 0)
                                                    {
                                                        DataRow[] drs = dtyhys.Select(" dh='hrxsxx'  and lx='系统'  ");
                                                        if (drs != null && drs.Length > 0)
                                                        {
                                                            strOutHos = drs[0]["mc"].ToString();
                                                        }
                                                    }
                                                    if (string.IsNullOrEmpty(xrTableCell7.Text))
                                                    {
                                                        xrTableCell7.Text = strOutHos;
                                                    }
                                                    else
                                                    {
                                                        xrTableCell7.Text = xrTableCell7.Text + " " + strOutHos;
                                                    }
                                                    bl = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // When no row carries either mark, the cell and its table are
                                    // hidden and collapsed to zero height, so no blank line is
                                    // printed.
                                    if (xrTableCell7 != null && xrTable3 != null && bl)
                                    {
                                        xrTableCell7.HeightF = 0;
                                        xrTableCell7.Visible = false;
                                        xrTable3.HeightF = 0;
                                        xrTable3.Visible = false;
                                    }
                                }

                                // The A4 case uses the xrcellWeiTuo cells with the same search.
                                // When nothing is marked, the two extra cells and the spacer row
                                // xrTableRow5 are collapsed as well.
                                if (pagetype == "4" && rptpath.IndexOf("A4") != -1)
                                {
                                    XRTableCell xrcellWeiTuo = null;
                                    XRTableCell xrcellWeiTuo1 = null;
                                    XRTableCell xrcellWeiTuo3 = null;
                                    //加空白行
                                    XRTableRow xrTableRow5 = (XRTableRow)reportModel.FindControl("xrTableRow5", true);

                                    xrcellWeiTuo = (XRTableCell)reportModel.FindControl("xrcellWeiTuo", true);
                                    xrcellWeiTuo1 = (XRTableCell)reportModel.FindControl("xrcellWeiTuo1", true);
                                    xrcellWeiTuo3 = (XRTableCell)reportModel.FindControl("xrcellWeiTuo3", true);
                                    XRTableCell XrOuthosiptal = (XRTableCell)reportModel.FindControl("XrOuthosiptal", true);
                                    bool bl = true;

                                    if (xrcellWeiTuo != null)
                                    {
                                        foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                                        {
                                            if (dr["ywmc"] != null)
                                            {
                                                string s = dr["ywmc"].ToString();
                                                if (s.Contains("◎"))
                                                {
                                                    string strOutHos = "其他单位";
                                                    if (dr["ywmc"] != null)
                                                    {
                                                        strOutHos = dr["Outhosiptal"].ToString();
                                                    }
                                                    if (areaSource == "厦门")
                                                    {
                                                        xrcellWeiTuo.Text = "";
                                                        if (XrOuthosiptal != null)
                                                        {
                                                            try
                                                            {
                                                                XrOuthosiptal.Text = "注：受委托实验室为“" + dr["shortouthos"].ToString() + "”";
                                                            }
                                                            catch (Exception ex)
                                                            {

                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        xrcellWeiTuo.Text = "标有“◎”的项目，受委托实验室为“" + strOutHos + "”";
                                                    }
                                                    bl = false;
                                                    break;
                                                }
                                                else if (s.Contains("★"))
                                                {
                                                    string strOutHos = "“★”为检验结果互认项目";
                                                    DataTable dtyhys = report.GetReportParmInfo(true, 2);
                                                    if (dtyhys != null && dtyhys.Rows.Count > 0)
                                                    {
                                                        DataRow[] drs = dtyhys.Select(" dh='hrxsxx'  and lx='系统'  ");
                                                        if (drs != null && drs.Length > 0)
                                                        {
                                                            strOutHos = drs[0]["mc"].ToString();
                                                        }
                                                    }
                                                    if (string.IsNullOrEmpty(xrcellWeiTuo.Text))
                                                    {
                                                        xrcellWeiTuo.Text = strOutHos;
                                                    }
                                                    else
                                                    {
                                                        xrcellWeiTuo.Text = xrcellWeiTuo.Text + " " + strOutHos;
                                                    }
                                                    bl = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (xrcellWeiTuo != null && bl)
                                    {

                                        xrcellWeiTuo.HeightF = 0;
                                        xrcellWeiTuo.Visible = false;
                                        if (xrcellWeiTuo1 != null)
                                        {
                                            xrcellWeiTuo1.HeightF = 0;
                                            xrcellWeiTuo1.Visible = false;
                                        }
                                        if (xrcellWeiTuo3 != null)
                                        {
                                            xrcellWeiTuo3.HeightF = 0;
                                            xrcellWeiTuo3.Visible = false;
                                        }
                                        if (xrTableRow5 != null)
                                        {
                                            xrTableRow5.HeightF = 0;
                                            xrTableRow5.Visible = false;
                                        }
                                    }
                                }
                            }
                        }
                    // On the 上海 bilingual file, the patient fields get bilingual text as for 广州.
                    // Then the same footnote search runs, without the 厦门 case or a title check.
                    if (areaSource == "上海" && rptpath.IndexOf("QR-D.LA005-135-ADXX 常规项目报告A4、B5版双语3.1.repx") > -1)
                    {
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            ToStringColumn(ds.Tables["lis_ybxx"], "brxb");
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                string xb = Bravilia.Utilities.ReportDataConverHelper.BaseInfoToCHSEnglish(dr["brxb"].ToString(), "()");
                                dr["brxb"] = xb;

                                string nllx = Bravilia.Utilities.ReportDataConverHelper.BaseInfoToCHSEnglish(dr["nllx"].ToString(), "()");
                                dr["nllx"] = nllx;

                                if (ds.Tables["lis_ybxx"].Columns.IndexOf("brxzmc_en") > 0)
                                {
                                    dr["brxz"] = dr["brxz"] + " " + dr["brxzmc_en"].ToString();
                                }

                                if (ds.Tables["lis_ybxx"].Columns.IndexOf("bbzlmc_en") > 0)
                                {
                                    dr["bblx"] = dr["bblx"] + dr["bbzlmc_en"].ToString();
                                }
                            }
                        }
                        XRTableCell xrcellWeiTuo = null;
                        XRTableCell xrcellWeiTuo1 = null;
                        XRTableCell xrcellWeiTuo3 = null;
                        //加空白行
                        XRTableRow xrTableRow5 = (XRTableRow)reportModel.FindControl("xrTableRow5", true);

                        xrcellWeiTuo = (XRTableCell)reportModel.FindControl("xrcellWeiTuo", true);
                        xrcellWeiTuo1 = (XRTableCell)reportModel.FindControl("xrcellWeiTuo1", true);
                        xrcellWeiTuo3 = (XRTableCell)reportModel.FindControl("xrcellWeiTuo3", true);
                        bool bl = true;

                        if (xrcellWeiTuo != null)
                        {
                            foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                            {
                                if (dr["ywmc"] != null)
                                {
                                    string s = dr["ywmc"].ToString();
                                    if (s.Contains("◎"))
                                    {
                                        string strOutHos = "其他单位";
                                        if (dr["ywmc"] != null)
                                        {
                                            strOutHos = dr["Outhosiptal"].ToString();
                                        }
                                        xrcellWeiTuo.Text = "标有“◎”的项目，受委托实验室为“" + strOutHos + "”";
                                        bl = false;
                                        break;
                                    }
                                    else if (s.Contains("★"))
                                    {
                                        string strOutHos = "“★”为检验结果互认项目";
                                        DataTable dtyhys = report.GetReportParmInfo(true, 2);
                                        if (dtyhys != null && dtyhys.Rows.Count > 0)
                                        {
                                            DataRow[] drs = dtyhys.Select(" dh='hrxsxx'  and lx='系统'  ");
                                            if (drs != null && drs.Length > 0)
                                            {
                                                strOutHos = drs[0]["mc"].ToString();
                                            }
                                        }
                                        if (string.IsNullOrEmpty(xrcellWeiTuo.Text))
                                        {
                                            xrcellWeiTuo.Text = strOutHos;
                                        }
                                        else
                                        {
                                            xrcellWeiTuo.Text = xrcellWeiTuo.Text + " " + strOutHos;
                                        }
                                        bl = false;
                                        break;
                                    }
                                }
                            }
                        }
                        if (xrcellWeiTuo != null && bl)
                        {
                            xrcellWeiTuo.HeightF = 0;
                            xrcellWeiTuo.Visible = false;
                            if (xrcellWeiTuo1 != null)
                            {
                                xrcellWeiTuo1.HeightF = 0;
                                xrcellWeiTuo1.Visible = false;
                            }
                            if (xrcellWeiTuo3 != null)
                            {
                                xrcellWeiTuo3.HeightF = 0;
                                xrcellWeiTuo3.Visible = false;
                            }

                            if (xrTableRow5 != null)
                            {
                                xrTableRow5.HeightF = 0;
                                xrTableRow5.Visible = false;
                            }
                        }
                    }
                    // Customer-title reports drop the ◎ mark from item names, except on the QiDong
                    // file, so the mark appears only where a footnote can explain it.
                    if (rptpath.IndexOf("QiDongModelnj.repx") == -1)
                        if (title == "2")
                        {
                            if (ds != null && ds.Tables.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                                {
                                    if (dr["ywmc"] != null)
                                    {
                                        string s = dr["ywmc"].ToString();
                                        if (s.Contains("◎"))
                                        {
                                            dr["ywmc"] = dr["ywmc"].ToString().Replace("◎", "");
                                        }
                                    }
                                }
                            }
                        }
                }
                catch (Exception ex)
                { }
                #endregion

                #region 长沙组织图
                // The zxt chart is hidden when lis_zxt has fewer than two rows, for 长沙 A4, 三明 A5
                // and every 南昌 report. A missing table or chart throws, and that error is
                // swallowed.
                try
                {
                    if (areaSource.Trim() == "长沙" && (pagetype == "4"))
                    {
                        if (ds.Tables != null && ds.Tables["lis_zxt"].Rows.Count < 2)
                        {
                            ((XRControl)reportModel.FindControl("xrChart_zxt", true)).HeightF = 0;
                            ((XRControl)reportModel.FindControl("xrChart_zxt", true)).Visible = false;
                        }
                    }

                    if (areaSource.Trim() == "三明" && pagetype == "5")
                    {
                        if (ds.Tables != null && ds.Tables["lis_zxt"].Rows.Count < 2)
                        {
                            ((XRControl)reportModel.FindControl("xrChart_zxt", true)).HeightF = 0;
                            ((XRControl)reportModel.FindControl("xrChart_zxt", true)).Visible = false;
                        }
                    }

                    if (areaSource.Trim() == "南昌")
                    {
                        if (ds.Tables != null && ds.Tables["lis_zxt"].Rows.Count < 2)
                        {
                            ((XRControl)reportModel.FindControl("xrChart_zxt", true)).HeightF = 0;
                            ((XRControl)reportModel.FindControl("xrChart_zxt", true)).Visible = false;
                        }
                    }
                }
                catch (Exception ex) { }
                #endregion

                try
                {
                    //重庆(V12016)隐藏中英文异常提示和填报提示
                    if (areaSource.Trim() == "重庆" && pagetype == "4" && khdh == "V12016")
                    {
                        // 重庆 V12016 A4: both tip cells are cleared and the notice text is replaced
                        // with a fixed sentence. Any error is swallowed.
                        XRTableCell Cell104 = (XRTableCell)reportModel.FindControl("xrTableCell104", true);
                        XRTableCell Cell105 = (XRTableCell)reportModel.FindControl("xrTableCell105", true);
                        XRTableCell xrCellNotice = (XRTableCell)reportModel.FindControl("xrCellNotice", true);
                        if (Cell104 != null && Cell104 != null)
                        {
                            Cell104.Text = "";
                            Cell105.Text = "";
                            xrCellNotice.Text = "本检测结果仅对来样负责，供临床参考。如有疑问请在样品保存期内提出。报告无检验者、审核者签字无效。";
                        }
                    }
                }
                catch (Exception ex)
                { }

                try
                {
                    //个性化修改沈阳专用报告
                    if (areaSource.Trim() == "沈阳" && title == "1")
                    {
                        // 沈阳 centre-title reports show a fixed form number in xrTableCellbh when
                        // the cell exists.
                        XRTableCell cell = (XRTableCell)reportModel.FindControl("xrTableCellbh", true);
                        if (cell != null)
                        {
                            cell.Text = "QR-D.LA005-05-ADSY/V3.4";
                        }
                    }
                }
                catch (Exception ex) { }

                try
                {
                    //长春个性化修改检验结果互认提示
                    if (areaSource.Trim() == "长春" && title == "1")
                    {
                        // 长春 centre title: hrType becomes 1 at the first ★ item. The info cell
                        // text changes only then; otherwise the template text stays.
                        int hrType = 0;
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                            {
                                if (dr["ywmc"] != null)
                                {
                                    string s = dr["ywmc"].ToString();
                                    if (s.Contains("★"))
                                    {
                                        hrType = 1;
                                        break;
                                    }
                                    else
                                    {
                                        hrType = 0;
                                    }
                                }
                            }
                        }
                        XRTableCell xrCellInfo = (XRTableCell)reportModel.FindControl("xrCellInfo", true);
                        if (xrCellInfo != null)
                        {
                            if (hrType == 1)
                            {
                                xrCellInfo.Text = "标“★”为吉林省检验互认项目;报告无检验者、审核者、批准人签字无效。";
                            }
                        }
                    }
                }
                catch (Exception ex) { }

                try
                {
                    //南京个性化修改委托检测提示
                    if (areaSource.Trim() == "南京" && (khdh == "221051" || khdh == "221930"))
                    {
                        // 南京 customers have a fixed delegation sentence appended to the notice
                        // cell. The += keeps the template's notice text first.
                        XRTableCell xrCellInfo = (XRTableCell)reportModel.FindControl("xrCellNotice", true);
                        if (xrCellInfo != null)
                        {
                            xrCellInfo.Text += "此标本由示例医院二委托丙地示例检验所检测";
                        }
                    }
                    if (areaSource.Trim() == "南京" && khdh == "221124")
                    {
                        XRTableCell xrCellInfo = (XRTableCell)reportModel.FindControl("xrCellNotice", true);
                        if (xrCellInfo != null)
                        {
                            xrCellInfo.Text += "此标本由示例医院三委托丙地示例检验所检测";
                        }
                    }
                    //科室统一改为“体检中心”----01-06-00003
                    if (areaSource.Trim() == "南京" && khdh == "261079" && ybid.Substring(6, 1) == "9")
                    {
                        // For 261079 samples whose ybid has "9" at index 6, brbq is set on every
                        // row. ybid must have seven characters here.
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables["lis_ybxx"].Rows)
                            {
                                dr["brbq"] = "体检中心";
                            }
                        }
                    }
                }
                catch (Exception ex) { }

                // Binding comes last, after all row edits and column retyping, so the report reads
                // the final tables.
                reportModel.DataSource = ds;
            }
            // A GUID without dashes names the output. GetPDFFilePath renders reportModel under
            // that name and returns the path. The master routes reach this same line.
            string guid = System.Guid.NewGuid().ToString().Replace("-", "");
            return CommonHelper.GetPDFFilePath(reportModel, guid, context, khdh);
        }

        /// <summary>
        /// 获取报告PDF文件
        /// </summary>
        /// <param name="yqdhs">标本编号集合</param>
        /// <param name="cdrqs">采集时间集合</param>
        /// <param name="ybbhs">样品编号集合</param>
        /// <param name="pagetype">4为客户报告</param>
        /// <param name="bglx">报告类型</param>
        /// <param name="context">HttpContext</param>
        /// <param name="title">抬头类型</param>
        /// <param name="merage">打印方式</param>
        /// <returns>PDF文件路径</returns>
        public string GetClinicalReport(string yqdhs, string cdrqs, string ybbhs, string pagetype, string bglx, HttpContext context, string title, string merage = "1")
        {
            // The report reads the title and print mode from the request, so they are handed on in
            // a request of their own, beside the other values of this one.
            NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            // These values replace any title or merage already in the query, while other query
            // values such as tag pass through. Posted form values are not carried over, because
            // only Url.Query is copied.
            query["title"] = title;
            query["merage"] = merage;
            // SimpleWorkerRequest takes the page path without its leading "~/", hence
            // Substring(2), and writes its output to TextWriter.Null. User is copied so the
            // operation log still names the caller.
            HttpContext request = new HttpContext(new SimpleWorkerRequest(context.Request.AppRelativeCurrentExecutionFilePath.Substring(2), query.ToString(), TextWriter.Null)) { User = context.User };
            // xmdhlist is always empty on this route, so the _Class variants are never chosen from
            // here.
            return GetClinicalReport(yqdhs, cdrqs, ybbhs, pagetype, bglx, request, "");
        }

        /// <summary>
        /// Retypes the column as a string column, each row keeping its value as text.
        /// </summary>
        internal static void ToStringColumn(DataTable dt, string columnName)
        {
            // The column must exist. Its values are copied as text into a new column that takes
            // the old name and sits last in the column order.
            DataColumn oldColumn = dt.Columns[columnName];
            // Renaming first frees the name, so the new string column can be added under it while
            // the old values are still readable.
            oldColumn.ColumnName = columnName + "_src";
            DataColumn newColumn = dt.Columns.Add(columnName, typeof(string));
            foreach (DataRow row in dt.Rows)
            {
                // DBNull becomes "" through ToString, so null values arrive as empty strings.
                // Dates and numbers become text formatted for the current culture.
                row[newColumn] = row[oldColumn].ToString();
            }
            // Removing the renamed column leaves a single string column under the original name.
            dt.Columns.Remove(oldColumn);
        }

        /// <summary>
        /// Moves six item codes into a synthetic sample. When any lis_xmcdz row has one of those
        /// xmdh codes, the first lis_ybxx row is cloned with yqdh XJS6X, and the matching item rows
        /// are re-pointed to it so the report groups them apart. Without a match nothing changes.
        /// </summary>
        private void IsXJS(ref DataSet ds)
        {
            // Matching on xmdh is exact and case-sensitive, so only these spellings move.
            string[] str = { "E2-YP", "FSH-YP", "LH-YP", "PGN-YP", "PRL-YP", "TTE-YP" };
            var rows = from f in ds.Tables["lis_xmcdz"].AsEnumerable()
                       where str.Contains(f["xmdh"].ToString())
                       select f;
            if (rows.Count() > 0)
            {
                // Every column of the first sample row is copied, so the clone shares its cdrq,
                // ybbh and patient fields. lis_ybxx must have a row whenever a match exists.
                DataRow dr = ds.Tables["lis_ybxx"].NewRow();
                foreach (DataColumn col in ds.Tables["lis_ybxx"].Columns)
                {
                    dr[col.ColumnName] = ds.Tables["lis_ybxx"].Rows[0][col.ColumnName];
                }
                dr["yqdh"] = "XJS6X";
                ds.Tables["lis_ybxx"].Rows.Add(dr);
                // Only yqdh changes on the matching rows. An LH-YP row keeps its cdrq and ybbh but
                // now joins to the XJS6X sample.
                for (int i = 0; i < ds.Tables["lis_xmcdz"].Rows.Count; i++)
                {
                    if (str.Contains(ds.Tables["lis_xmcdz"].Rows[i]["xmdh"].ToString()))
                    {
                        ds.Tables["lis_xmcdz"].Rows[i]["yqdh"] = "XJS6X";
                    }
                }
            }
        }

        /// <summary>
        /// 获取报告DataSet
        /// </summary>
        /// <param name="reportModel">报告报表</param>
        /// <param name="khdh">客户代号</param>
        /// <param name="yqdh">标本编号集合</param>
        /// <param name="cdrq">采集时间集合</param>
        /// <param name="ybbh">样品编号集合</param>
        /// <param name="IsFlag">电子签名</param>
        /// <param name="strprintotion">strprintotion:打印方式(2 按医嘱合并打印)</param>
        /// <param name="printype">打印类型（2：客户报告 ， 1：医院报告）</param>
        /// <param name="iDisBP">iDisBP:1项目存在填报提示，0项目不存在填表提示</param>
        /// <param name="xmdhlist">项目代号集合(非必填)</param>
        /// <returns></returns>
        public DataSet DSClinicalReport(ref XtraReport reportModel, string khdh, string[] yqdh, string[] cdrq, string[] ybbh, string IsFlag, string strprintotion, string printotion, string printype, int iDisBP, string bglx, HttpContext context, string xmdhlist = "", string bgrq = null, string ybid = null)
        {
            // The XML config is loaded again for the individuation and twotitle nodes read below.
            // A load error is rethrown.
            XmlDocument xmldoc = new XmlDocument(); //创建xmldoc对象
            xmldoc.XmlResolver = null;
            XmlNode node = null;
            XmlNode node1 = null;
            XmlNode node2 = null;
            string rptconfigurl = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
            // The Organization setting selects query variants below. It is null when unset, which
            // matches neither special case.
            string organization = ConfigurationManager.AppSettings["Organization"];
            try
            {
                xmldoc.Load(context.Server.MapPath(rptconfigurl));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            XmlNode indinode = xmldoc.SelectSingleNode("/rptConfigInfo/individuation");
            DataSet ds = null;

            // K1F009 with printype "2" uses the ZT queries. Otherwise iDisBP 1 selects the BP
            // queries and 0 the plain ones. In each case, merage "3" with a project list uses the
            // _Class query limited to xmdhlist.
            if (khdh.ToUpper().Trim() == "K1F009" && printype == "2")
            {
                if (strprintotion == "3" && !string.IsNullOrEmpty(xmdhlist))
                {
                    ds = report.ClinicalClassZTRpt(yqdh, cdrq, ybbh, strprintotion, xmdhlist);
                }
                else
                {
                    ds = report.ClinicalZTRpt(yqdh, cdrq, ybbh, strprintotion);
                }
            }
            else
            {
                if (iDisBP == 1)
                {
                    if (strprintotion == "3" && !string.IsNullOrEmpty(xmdhlist))
                    {
                        if (khdh == "221038" || khdh == "221126")
                        {
                            ds = report.ClinicalClassRptBP_221038(yqdh, cdrq, ybbh, strprintotion, xmdhlist);
                        }
                        else
                        {
                            ds = report.ClinicalClassRptBP(yqdh, cdrq, ybbh, strprintotion, xmdhlist);
                        }
                    }
                    else
                    {
                        // Organization 1024 uses the LisItem query for merage "2" when bgrq falls
                        // after the fixed cut-off date. A non-empty bgrq that is not a date makes
                        // Convert.ToDateTime throw.
                        if (organization == "1024"
                            && !string.IsNullOrEmpty(bgrq)
                            && Convert.ToDateTime(bgrq) > Convert.ToDateTime("2021-11-11")
                            && strprintotion == "2")
                        {
                            ds = report.ClinicalRptBP_LisItem(yqdh, cdrq, ybbh, strprintotion);
                        }
                        else if (organization == "11008")
                        {
                            // For organization 11008, IsMergePrinting may rewrite strprintotion
                            // unless it is already "2": result 1 gives "2" and result 2 gives "3".
                            // For example, "1" with result 2 becomes "3". The rewritten value is
                            // also seen by the later checks and by GetZhmcCount.
                            int mergeVlue = IsMergePrinting(ybid);
                            if (strprintotion != "2" && mergeVlue != 0)
                            {
                                switch (mergeVlue)
                                {
                                    case 1:
                                        strprintotion = "2"; break;
                                    case 2:
                                        strprintotion = "3"; break;
                                }
                            }
                            ds = report.ClinicalRptBP(yqdh, cdrq, ybbh, strprintotion);
                        }
                        else
                        {
                            ds = report.ClinicalRptBP(yqdh, cdrq, ybbh, strprintotion);
                        }
                    }
                }
                else
                {
                    if (strprintotion == "3" && !string.IsNullOrEmpty(xmdhlist))
                    {
                        ds = report.ClinicalClassRpt(yqdh, cdrq, ybbh, strprintotion, xmdhlist);
                    }
                    else
                    {
                        ds = report.ClinicalRpt(yqdh, cdrq, ybbh, strprintotion);
                    }
                }
            }

            var khdh1 = "";
            var bgdnum = "";
            var yongyinma = "";
            var jySign = "";
            var shSign = "";
            var pzSign = "";
            // All later steps need rows in the first table. With none, ds is returned as fetched
            // and no control is edited.
            if (ds.Tables[0].Rows.Count > 0)
            {
                bgdnum = ds.Tables[0].Rows[0]["byh"].ToString();
                yongyinma = ds.Tables[0].Rows[0]["yytm"].ToString();
                // khdh1 is the first six characters of the first row's ybid. It stands for the
                // customer in the rest of this method instead of the khdh argument, so ybid must
                // have six characters.
                khdh1 = ds.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);
                WebConfigApplicationSettings settings = new WebConfigApplicationSettings();
                #region 电子签名
                // Only IsFlag "0" is handled. Any other value leaves the signature columns as the
                // query returned them.
                switch (IsFlag)
                {
                    case "0":
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            string jy;
                            string sh;
                            string pz;
                            // A signature path is SignPath, plus the person's name, plus the
                            // Signature suffix. When CheckSignatureEx accepts it, the name column
                            // is replaced by the path and the flag set to "1". The last accepted
                            // path per role is kept for customers without an individuation node.
                            jy = settings.SignPath + dr["jyys"].ToString().Trim() + settings.Signature;
                            sh = settings.SignPath + dr["shys"].ToString().Trim() + settings.Signature;
                            pz = settings.SignPath + dr["pzr"].ToString().Trim() + settings.Signature;
                            if (ReportClass.CheckSignatureEx(jy))
                            {
                                dr["IsJYYSDisp"] = "1";
                                dr["jyys"] = jy;
                                jySign = jy;
                            }
                            else
                            {
                                dr["IsJYYSDisp"] = "0";
                            }
                            if (ReportClass.CheckSignatureEx(sh))
                            {
                                dr["IsSHYSDisp"] = "1";
                                dr["shys"] = sh;
                                shSign = sh;
                            }
                            else
                            {
                                dr["IsSHYSDisp"] = "0";
                            }
                            if (ReportClass.CheckSignatureEx(pz))
                            {
                                dr["IsPZRDisp"] = "1";
                                dr["pzr"] = pz;
                                pzSign = pz;
                            }
                            else
                            {
                                dr["IsPZRDisp"] = "0";
                            }
                            // For HPV23 and HPV24, each sample row gathers its item rows from
                            // Tables[1] by yqdh, cdrq and ybbh. Positive items go into LowResult
                            // as "name 阳性,". No positives add the all-negative sentence; any
                            // positive adds the rest-negative one, e.g. "X 阳性,其余所见HPV型别为阴性。".
                            if (bglx.Trim().Equals("HPV23", StringComparison.CurrentCultureIgnoreCase)
                                || bglx.Trim().Equals("HPV24", StringComparison.CurrentCultureIgnoreCase))
                            {
                                DataRow[] drs = ds.Tables[1].Select("yqdh ='" + dr["yqdh"] + "' AND cdrq='" + dr["cdrq"] + "' AND ybbh='" + dr["ybbh"] + "'");
                                if (drs.Length > 0)
                                {
                                    DataRow drNew = ds.Tables[1].NewRow();
                                    string highHpv = "";
                                    string lowHpv = "";
                                    int positive = 0;
                                    int negative = 0;
                                    foreach (DataRow dtemp in drs)
                                    {
                                        if (dtemp["xmcdz"].ToString() == "阳性")
                                        {
                                            dr["LowResult"] += dtemp["xmmc"].ToString() + " " + dtemp["xmcdz"].ToString() + ",";
                                            positive++;
                                        }
                                        else
                                        {
                                            negative += 1;
                                        }
                                    }
                                    dr["HighHPV"] += highHpv.Trim(',');
                                    dr["LowHPV"] += lowHpv.Trim(',');
                                    if (drs.Length == negative)
                                    {
                                        dr["LowResult"] += "全部为阴性。";
                                    }
                                    if (positive > 0)
                                    {
                                        dr["LowResult"] += "其余所见HPV型别为阴性。";
                                    }
                                    // A PC row with xmdh HPV is added to Tables[1] under the same
                                    // sample keys, so the template can print it with that sample's
                                    // items.
                                    drNew["xmmc"] = "PC ●";
                                    drNew["yqdh"] = dr["yqdh"];
                                    drNew["cdrq"] = dr["cdrq"];
                                    drNew["ybbh"] = dr["ybbh"];
                                    drNew["xmdh"] = "HPV";
                                    ds.Tables[1].Rows.Add(drNew);
                                }
                            }
                        }
                        break;
                }
                #endregion
                #region 相关项目重新赋值
                if (khdh1 != "" || khdh1 != string.Empty)
                {
                    string[] customerInfo = null;
                    string[] str7Xian = null;

                    GroupHeaderBand GroupHeader0 = (GroupHeaderBand)reportModel.FindControl("GroupHeader1", true);

                    XRTableCell cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                    XRTableCell cellHosNameEN = (XRTableCell)reportModel.FindControl("cellHosNameEN", true);
                    XRTableCell cellHosNameCN1 = (XRTableCell)reportModel.FindControl("cellHosNameCN1", true);

                    XRTableCell xrcellSendComValue = (XRTableCell)reportModel.FindControl("xrcellSendComValue", true);
                    XRTableCell xrTableCell72 = (XRTableCell)reportModel.FindControl("xrTableCell72", true);
                    // For customer 176008, the outpatient-number label is renamed only when it
                    // still has the template's exact text. Both possible cells are checked.
                    if (xrTableCell72 != null && khdh1.ToUpper().Trim() == "176008" && xrTableCell72.Text == "门诊/住院号:")
                        xrTableCell72.Text = "病  历  号 :";
                    XRTableCell xrTableCell27 = (XRTableCell)reportModel.FindControl("xrTableCell27", true);
                    if (xrTableCell27 != null && khdh1.ToUpper().Trim() == "176008" && xrTableCell27.Text == "门诊/住院号:")
                        xrTableCell27.Text = "病  历  号 :";


                    //标本微量提示
                    DataSet dsSource = reportCenter.GetReportSourceAndKhdh(yqdh[0], cdrq[0], ybbh[0]);
                    // The area is read again here and trimmed, because this method can be called
                    // on its own. It defaults to 本地 when no source row exists.
                    string areaSource = "本地";
                    if (dsSource.Tables[0].Rows.Count > 0)
                    {
                        areaSource = dsSource.Tables[0].Rows[0]["Source"].ToString().Trim();
                    }
                    string sWltj = "";
                    // For 福州 and 三明, each xsyq tip is appended to the template text followed by a
                    // space. For example, tips "a" and "b" add "a b ".
                    if (dsSource.Tables.Count > 0 && dsSource.Tables[0] != null && dsSource.Tables[0].Rows.Count > 0 && (areaSource == "福州" || areaSource == "三明"))
                    {
                        XRTableCell xrTableCellSYYQ = (XRTableCell)reportModel.FindControl("xrTableCellSYYQ", true);
                        //获取微量提示-20220223
                        DataSet ds1 = report.GetXsyqInfo(yqdh[0], cdrq[0], ybbh[0]);
                        if (xrTableCellSYYQ != null)
                        {
                            for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                            {
                                string xsyq = ds1.Tables[0].Rows[i]["xsyq"].ToString();
                                if (i < ds1.Tables[0].Rows.Count)
                                {
                                    xrTableCellSYYQ.Text = xrTableCellSYYQ.Text + xsyq + " ";
                                }
                                else
                                {
                                    xrTableCellSYYQ.Text += xsyq;
                                }
                            }
                        }
                    }

                    // isXHDB is queried again for the first sample. Only the 云南 phone rule below
                    // uses it.
                    int isXHDB = 0;
                    if (strprintotion == "3" && !string.IsNullOrEmpty(xmdhlist))
                    {
                        isXHDB = report.IsXHDB_Class(yqdh[0] + "$", cdrq[0] + "$", ybbh[0] + "$", xmdhlist);
                    }
                    else
                    {
                        isXHDB = report.IsXHDB(yqdh[0] + "$", cdrq[0] + "$", ybbh[0] + "$");
                    }

                    #region 建议和解释
                    try
                    {
                        // Here the new-template flag depends only on UseNewTemplet containing the
                        // area, not on a model row being found as in GetClinicalReport. An area
                        // listed there but without a matching model therefore gets the new
                        // explanation layout on an old template.
                        bool isNewTemplet = false;
                        if (ConfigurationManager.AppSettings["UseNewTemplet"] != null && ConfigurationManager.AppSettings["UseNewTemplet"].ToString().Contains(areaSource))
                        {
                            isNewTemplet = true;
                        }

                        if (!isNewTemplet)
                        {
                            int errNumber = 0;
                            int isCriticalItem = 0;
                            // show017 is the 危急值说明 parameter text. It is appended when any item's
                            // gdbj contains ↑↑ or ↓↓.
                            string show017 = report.GetLisParmValue("危急值说明", "bgd", true, 2);

                            StringBuilder sbExplain = new StringBuilder();
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("lis_xmcdz") && ds.Tables["lis_xmcdz"].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows) //利用for each循环遍历
                                {
                                    string yqtmhValue = dr["yqdh"].ToString();
                                    string cdrqValue = dr["cdrq"].ToString();
                                    string ybbhValue = dr["ybbh"].ToString();
                                    string gdbj = dr["gdbj"].ToString();
                                    if (gdbj.Contains("↑↑") || gdbj.Contains("↓↓")) isCriticalItem = 1;

                                    // Explanations are fetched once per item row, using that row's
                                    // sample keys. With a project list, the _Class query replaces
                                    // the plain result.
                                    DataSet dsExplain = reportDa.GetExplain(yqtmhValue, cdrqValue, ybbhValue);

                                    if (strprintotion == "3" && !string.IsNullOrEmpty(xmdhlist))
                                    {
                                        dsExplain = reportDa.GetClassExplain(yqtmhValue, cdrqValue, ybbhValue, xmdhlist);
                                    }

                                    // A result is skipped whole when its first row's zysx is
                                    // empty, even if later rows have text.
                                    if (dsExplain != null && dsExplain.Tables.Count > 0 && dsExplain.Tables[0].Rows.Count > 0 && dsExplain.Tables[0].Rows[0]["zysx"].ToString() != "")
                                    {
                                        for (int i = 0; i < dsExplain.Tables[0].Rows.Count; i++)
                                        {
                                            // Duplicates are suppressed by substring: a zysx
                                            // already contained in the text built so far is not
                                            // added again.
                                            if (sbExplain.ToString().IndexOf(dsExplain.Tables[0].Rows[i]["zysx"].ToString().Trim()) == -1)
                                            {
                                                // Each row whose lis_ybxx column is "1" writes "一."
                                                // and sets errNumber to 1. A row without "1" writes
                                                // "二." only while errNumber is 1, then sets it to 3.
                                                // A lone CR, char 13, separates entries of one
                                                // result, except after its last row.
                                                if (dsExplain.Tables[0].Rows[i]["lis_ybxx"].ToString().Trim() == "1")
                                                {
                                                    sbExplain.Append("一.");
                                                    errNumber = 1;
                                                }
                                                if (dsExplain.Tables[0].Rows[i]["lis_ybxx"].ToString().Trim() != "1" && errNumber == 1)
                                                {
                                                    sbExplain.Append("二.");
                                                    errNumber = 3;
                                                }
                                                sbExplain.Append(dsExplain.Tables[0].Rows[i]["zysx"].ToString());
                                                if (i < dsExplain.Tables[0].Rows.Count - 1)
                                                {
                                                    sbExplain.Append((char)13);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            XRTableCell Explain_01 = (XRTableCell)reportModel.FindControl("Explain_01", true);
                            XRTable xrTableExplain = (XRTable)reportModel.FindControl("xrTable_explain", true);
                            if (Explain_01 != null && xrTableExplain != null)
                            {
                                // With both headings present, line breaks are indented by three
                                // spaces. The separators added above are a lone CR, so only CR LF
                                // pairs already inside the zysx texts are affected.
                                if (errNumber == 3)
                                {
                                    sbExplain = sbExplain.Replace("\r\n", "\r\n   ");
                                }
                                if (isCriticalItem == 1 && !string.IsNullOrEmpty(show017))
                                {
                                    if (sbExplain.Length > 0)
                                    {
                                        sbExplain.Append((char)13);
                                    }
                                    sbExplain.Append(show017);
                                }
                                if (sbExplain.ToString() != "")
                                {
                                    // The 南宁 coronavirus explanation gets a fixed English
                                    // translation after the Chinese. The variant with the
                                    // reference-gene line is chosen when the text contains 内标已检出.
                                    if (areaSource.Trim() == "南宁" && sbExplain.ToString().IndexOf("检测方法是实时荧光RT-PCR技术，检测新型冠状病毒") != -1)
                                    {
                                        string englishExplain = "";
                                        if (!string.IsNullOrEmpty(sbExplain.ToString()) && sbExplain.ToString().Contains("内标已检出"))
                                        {
                                            englishExplain = "1.The reference gene(N gene) has been detected." + System.Environment.NewLine;
                                            englishExplain = englishExplain + "2.The novel coronavirus (2019-nCoV) ORFlab and encoding nucleocapsid protein gene N were used to detect the new coronavirus (RT-PCR)." + System.Environment.NewLine;
                                            englishExplain = englishExplain + "3.The detection limit of the kit is 500 copies / ml." + System.Environment.NewLine;
                                            englishExplain += "4.This report is only responsible for this specimen. Negative result does not rule out the possibility infection of 2019-nCoV. Positive result should be considered in combination with clinic. It is recommended to take specimen again if the result is doubtful.";
                                        }
                                        else
                                        {
                                            englishExplain = englishExplain + "1.The novel coronavirus (2019-nCoV) ORFlab and encoding nucleocapsid protein gene N were used to detect the new coronavirus (RT-PCR)." + System.Environment.NewLine;
                                            englishExplain = englishExplain + "2.The detection limit of the kit is 500 copies / ml." + System.Environment.NewLine;
                                            englishExplain += "3.This report is only responsible for this specimen. Negative result does not rule out the possibility infection of 2019-nCoV. Positive result should be considered in combination with clinic. It is recommended to take specimen again if the result is doubtful.";
                                        }
                                        Explain_01.Text = "建议和解释：" + System.Environment.NewLine + sbExplain.ToString().Trim() + System.Environment.NewLine + englishExplain;
                                    }
                                    else
                                    {
                                        Explain_01.Text = System.Environment.NewLine + "建议和解释：" + System.Environment.NewLine + sbExplain.ToString().Trim().Replace("核衣壳蛋白", "核衣壳蛋白\r\n");
                                    }
                                    // Outside 合肥 and 云南, a coronavirus text outside 南宁 breaks
                                    // after 编码核衣壳蛋白 with wrapping off. 云南 breaks after 和编码核. The
                                    // final else is reached only for 合肥, where WordWrap ends true.
                                    if (areaSource.Trim() != "合肥" && areaSource.Trim() != "云南")
                                    {
                                        if (areaSource.Trim() != "南宁" && sbExplain.ToString().IndexOf("本报告检测结果所使用的检测方法为实时荧光RT-PCR技术，检测新型冠状病毒") != -1)
                                        {
                                            string xinjianrqj = sbExplain.ToString().Trim().Replace("编码核衣壳蛋白", "编码核衣壳蛋白\r\n");
                                            Explain_01.Text = System.Environment.NewLine + "建议和解释：" + System.Environment.NewLine + xinjianrqj;
                                            Explain_01.WordWrap = false;
                                        }
                                    }
                                    else if (areaSource.Trim() == "云南")
                                    {
                                        if (sbExplain.ToString().IndexOf("本报告检测结果所使用的检测方法为实时荧光RT-PCR技术，检测新型冠状病毒") != -1)
                                        {
                                            string xinjianrqj = sbExplain.ToString().Trim().Replace("和编码核", "和编码核\r\n");
                                            Explain_01.Text = System.Environment.NewLine + "建议和解释：" + System.Environment.NewLine + xinjianrqj;
                                            Explain_01.WordWrap = false;
                                        }
                                    }
                                    else
                                    {
                                        Explain_01.Text = System.Environment.NewLine + "建议和解释：" + System.Environment.NewLine + sbExplain.ToString().Trim();
                                        Explain_01.WordWrap = false;
                                        if (areaSource.Trim() == "合肥")
                                        {
                                            Explain_01.WordWrap = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // An empty explanation collapses both controls to zero height,
                                    // so no empty block is printed.
                                    xrTableExplain.HeightF = 0;
                                    xrTableExplain.Visible = false;
                                    Explain_01.HeightF = 0;
                                    Explain_01.Visible = false;
                                }
                            }
                        }
                        else
                        {
                            #region 新版建议和解释说明
                            // The new layout dedupes advice texts the same way, trims them and
                            // separates them with CR, without numbering or the critical note.
                            StringBuilder sbExplain = new StringBuilder();
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("lis_xmcdz") && ds.Tables["lis_xmcdz"].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables["lis_xmcdz"].Rows)
                                {
                                    string yqtmhValue = dr["yqdh"].ToString();
                                    string cdrqValue = dr["cdrq"].ToString();
                                    string ybbhValue = dr["ybbh"].ToString();

                                    DataSet dsExplain = reportDa.GetExplain2(yqtmhValue, cdrqValue, ybbhValue);
                                    if (strprintotion == "3" && !string.IsNullOrEmpty(xmdhlist))
                                    {
                                        dsExplain = reportDa.GetClassExplain2(yqtmhValue, cdrqValue, ybbhValue, xmdhlist);
                                    }
                                    if (dsExplain != null && dsExplain.Tables.Count > 0 && dsExplain.Tables[0].Rows.Count > 0 && dsExplain.Tables[0].Rows[0]["advice"].ToString() != "")
                                    {
                                        for (int i = 0; i < dsExplain.Tables[0].Rows.Count; i++)
                                        {
                                            if (sbExplain.ToString().IndexOf(dsExplain.Tables[0].Rows[i]["advice"].ToString().Trim()) == -1)
                                            {
                                                sbExplain.Append(dsExplain.Tables[0].Rows[i]["advice"].ToString().Trim());
                                                if (i < dsExplain.Tables[0].Rows.Count - 1)
                                                {
                                                    sbExplain.Append((char)13);
                                                }
                                            }
                                        }
                                    }
                                }
                                XRTableCell Explain_01 = (XRTableCell)reportModel.FindControl("Explain_01", true);
                                XRTable xrTableExplain = (XRTable)reportModel.FindControl("xrTable_explain", true);
                                XRLabel ExplainAndAdvice = (XRLabel)reportModel.FindControl("ExplainAndAdvice", true);
                                if (Explain_01 != null && xrTableExplain != null)
                                {
                                    if (sbExplain.ToString() != "")
                                    {
                                        // When the template has an ExplainAndAdvice label, the
                                        // cell holds only the text, since the label supplies the
                                        // heading. Otherwise a heading line is put in front.
                                        if (ExplainAndAdvice != null)
                                        {
                                            xrTableExplain.Visible = true;
                                            // For 天津 customers in openChEnXGRNA, an English
                                            // sentence is added on a new line. This happens only
                                            // when the advice, with line breaks removed, equals
                                            // the fixed coronavirus sentence exactly.
                                            if (areaSource == "天津" && ConfigurationManager.AppSettings["openChEnXGRNA"].Split('|').stringContainArray(khdh) && sbExplain.ToString().Replace("\n","").Replace("\r","") == "本报告检测结果所使用的检测方法为实时荧光RT-PCR技术，检测新型冠状病毒（2019-nCoV）的ORFlab和编码核衣壳蛋白基因N。")
                                            {
                                                Explain_01.Text = sbExplain + System.Environment.NewLine
                                                + "The novel coronavirus ORFlab and encoding nucleocapsid protein gene N were detected by RT-PCR.";
                                            }
                                            else
                                            {
                                                Explain_01.Text = sbExplain.ToString();
                                            }
                                        }

                                        else
                                            Explain_01.Text = System.Environment.NewLine + "建议和解释：" + System.Environment.NewLine + sbExplain;
                                    }
                                    else
                                    {
                                        xrTableExplain.HeightF = 0;
                                        xrTableExplain.Visible = false;
                                        Explain_01.HeightF = 0;
                                        Explain_01.Visible = false;
                                    }
                                }

                            }
                            else
                            {
                                // With no item rows, the explain table is hidden only when the
                                // template also has the ExplainAndAdvice label.
                                XRTable xrTableExplain = (XRTable)reportModel.FindControl("xrTable_explain", true);
                                XRLabel ExplainAndAdvice = (XRLabel)reportModel.FindControl("ExplainAndAdvice", true);

                                if (xrTableExplain != null && ExplainAndAdvice != null)
                                {
                                    xrTableExplain.Visible = false;
                                    xrTableExplain.HeightF = 0;
                                }
                            }
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are rethrown with a context prefix on the message.
                        throw new Exception("建议和解释信息：" + ex.Message, ex.InnerException);
                    }
                    #endregion

                    #region 报告单组合代号
                    try
                    {
                        XRLabel LabelZhmc = (XRLabel)reportModel.FindControl("xrLabelZhmc", true);
                        if (LabelZhmc != null)
                        {
                            bool isDis = false;
                            if (strprintotion == "3" && !string.IsNullOrEmpty(xmdhlist))
                            {
                                // The combination-name label stays only when GetZhmcCount reports
                                // true for the first sample and the current print mode. Otherwise
                                // it is hidden and collapsed.
                                isDis = reportDa.GetZhmcCount_Class(yqdh[0], cdrq[0], ybbh[0], strprintotion.Trim(), xmdhlist);
                            }
                            else
                            {
                                isDis = reportDa.GetZhmcCount(yqdh[0], cdrq[0], ybbh[0], strprintotion.Trim());
                            }
                            if (!isDis)
                            {
                                LabelZhmc.Visible = false;
                                LabelZhmc.HeightF = 0;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("报告单组合代号信息:" + ex.Message, ex.InnerException);

                    }
                    #endregion
                    #region 报告单组合代号合并检测单位
                    try
                    {
                        // Grouping by zhmc follows the first mc of GetZHDHNAME. "yes" adds the
                        // group field and shows the header; any other value, or no row, hides
                        // both. 福州 is skipped and keeps the template state.
                        if (areaSource.Trim() != "福州")
                        {
                            XRLabel xrLabelZhmcQG = (XRLabel)reportModel.FindControl("LabelZhmcQG", true);
                            GroupHeaderBand GroupHeaderZTMC = (GroupHeaderBand)reportModel.FindControl("GroupHeaderZTMC", false);
                            if (xrLabelZhmcQG != null && GroupHeaderZTMC != null)
                            {
                                DataTable dt = reportDa.GetZHDHNAME();
                                string zhdh = "no";
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    zhdh = dt.Rows[0]["mc"].ToString();
                                }
                                if (zhdh == "yes")
                                {
                                    GroupHeaderZTMC.GroupFields.AddRange(new GroupField[] { new GroupField("zhmc", XRColumnSortOrder.Ascending) });
                                    xrLabelZhmcQG.Visible = true;
                                    GroupHeaderZTMC.Visible = true;
                                }
                                else
                                {
                                    xrLabelZhmcQG.Visible = false;
                                    xrLabelZhmcQG.HeightF = 0;
                                    GroupHeaderZTMC.Visible = false;
                                    GroupHeaderZTMC.HeightF = 0;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("报告单组合代号信息:" + ex.Message, ex.InnerException);
                    }
                    #endregion

                    #region 给GroupHeader1分组
                    // printotion "2" clears the group fields of GroupHeader1 and groups by ybid
                    // alone. GetClinicalReport passes "1", so its reports keep the template
                    // grouping.
                    if (GroupHeader0 != null)
                    {
                        if (printotion == "2")
                        {
                            GroupFieldCollection groupFieldCollection = GroupHeader0.GroupFields;
                            groupFieldCollection.Clear();
                            groupFieldCollection.Add(new GroupField("ybid"));
                        }
                    }
                    #endregion

                    #region 微信提示栏
                    try
                    {
                        // 杭州 hospital reports pick a WeChat image. The 肝炎微信 kind comes first, then
                        // the 妇幼微信 kind, else the general image with the table left as the
                        // template has it. Nothing changes unless wxhSwitch is exactly "true".
                        if (printype == "1" && areaSource.Trim() == "杭州")
                        {
                            int isGyxq = report.IsGyOrFyWXH(yqdh[0], cdrq[0], ybbh[0], "肝炎微信");
                            int isFy = report.IsGyOrFyWXH(yqdh[0], cdrq[0], ybbh[0], "妇幼微信");

                            string imgUrl_gyxq = "";
                            string imgUrl_fy = "";
                            string imgUrl = "";
                            string result = "";
                            XRTable xrTable_wxZhuShi = (XRTable)reportModel.FindControl("xrTable_wxZhuShi", true);
                            XRPictureBox xrPictureBox_wxh = (XRPictureBox)reportModel.FindControl("xrPictureBox_wxh", true);

                            if (xrTable_wxZhuShi != null && xrPictureBox_wxh != null)
                            {
                                imgUrl_gyxq = System.Configuration.ConfigurationManager.AppSettings["gywxhPath"].ToString();
                                imgUrl_fy = System.Configuration.ConfigurationManager.AppSettings["fywxhPath"].ToString();
                                imgUrl = System.Configuration.ConfigurationManager.AppSettings["wxhPath"].ToString();
                                result = System.Configuration.ConfigurationManager.AppSettings["wxhSwitch"].ToString();
                                if (result == "true")
                                {
                                    if (isGyxq > 0)
                                    {
                                        xrTable_wxZhuShi.Visible = true;
                                        xrPictureBox_wxh.Visible = true;
                                        xrPictureBox_wxh.ImageUrl = imgUrl_gyxq;
                                    }
                                    else if (isFy > 0)
                                    {
                                        xrTable_wxZhuShi.Visible = true;
                                        xrPictureBox_wxh.Visible = true;
                                        xrPictureBox_wxh.ImageUrl = imgUrl_fy;

                                    }
                                    else
                                    {
                                        xrPictureBox_wxh.Visible = true;
                                        xrPictureBox_wxh.ImageUrl = imgUrl;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    #endregion

                    #region 京津冀带★号报告单
                    try
                    {
                        // For 天津, the ★ note is written into xrTableCell_jjjhrxm only when
                        // printype is "1" and some project row has ★.
                        if (areaSource.Trim() == "天津")
                        {
                            DataTable dtsh = null;
                            if (strprintotion == "3" && !string.IsNullOrEmpty(xmdhlist))
                            {
                                dtsh = reportDa.GetXmdhForJJJ_Class(yqdh[0], cdrq[0], ybbh[0], xmdhlist);
                            }
                            else
                            {
                                dtsh = reportDa.GetXmdhForJJJ(yqdh[0], cdrq[0], ybbh[0]);
                            }
                            int hrType = 0;
                            if (dtsh != null && dtsh.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dtsh.Rows)
                                {
                                    if (dr["ywmc"] != null)
                                    {
                                        string s = dr["ywmc"].ToString();
                                        if (s.Contains("★"))
                                        {
                                            hrType = 1;
                                            break;
                                        }
                                        else
                                        {
                                            hrType = 0;
                                        }
                                    }
                                }
                            }
                            XRTableCell xrTableCell15 = (XRTableCell)reportModel.FindControl("xrTableCell_jjjhrxm", true);
                            if (xrTableCell15 != null)
                            {
                                if (hrType == 1)
                                {
                                    if (printype == "1")
                                    {
                                        xrTableCell15.Text = "标识“★”的项目为京津冀三地结果互认项目" + ";报告无检验者、审核者、批准人签字无效。";
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("京津冀带★号报告单: " + ex.Message, ex.InnerException);
                    }
                    #endregion

                    #region 个性化客户修改 电话号码
                    try
                    {
                        // 云南 shows or hides both phone cells by emptiness, only for XHDB-positive
                        // samples. Elsewhere, an empty or "/" phone hides the cell and gives its
                        // width to beizhu, e.g. 200 + 80 = 280. Otherwise the cell shows the phone
                        // with a label. Errors here are swallowed.
                        if (areaSource.Trim() == "云南")
                        {
                            string phone = ds.Tables[0].Rows[0]["brphone"].ToString();
                            XRTableCell xrTableCell_brphoneCN = (XRTableCell)reportModel.FindControl("xrTableCell_brphoneCN", true);
                            XRTableCell xrTableCell_brphone = (XRTableCell)reportModel.FindControl("xrTableCell_brphone", true);
                            if (isXHDB > 0 && xrTableCell_brphoneCN != null && xrTableCell_brphone != null)
                            {
                                if (string.IsNullOrEmpty(phone))
                                {
                                    xrTableCell_brphoneCN.Visible = false;
                                    xrTableCell_brphone.Visible = false;
                                }
                                else
                                {
                                    xrTableCell_brphoneCN.Visible = true;
                                    xrTableCell_brphone.Visible = true;
                                }
                            }
                        }
                        else
                        {
                            string phone = ds.Tables[0].Rows[0]["brphone"].ToString();
                            XRTableCell xrTableCell_brphone = (XRTableCell)reportModel.FindControl("xrTableCell_brphone", true);
                            if (xrTableCell_brphone != null)
                            {
                                //不显示电话时，备注栏占用其宽度
                                if (string.IsNullOrEmpty(phone) || phone == "/")
                                {
                                    xrTableCell_brphone.Visible = false;
                                    XRTableCell xrTableCell_beizhu = (XRTableCell)reportModel.FindControl("xrTableCell_beizhu", true);
                                    if (xrTableCell_beizhu != null)
                                    {
                                        xrTableCell_beizhu.WidthF = xrTableCell_beizhu.WidthF + (xrTableCell_brphone.WidthF);
                                    }
                                }
                                else
                                {
                                    xrTableCell_brphone.Visible = true;
                                    xrTableCell_brphone.Text = "联系电话:" + phone;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    #endregion

                    #region 福州去掉logo
                    try
                    {
                        // 福州 hides the logo picture when the template has one.
                        if (areaSource.Trim() == "福州")
                        {
                            XRPictureBox pictureboxLogo = (XRPictureBox)reportModel.FindControl("xrPictureBox_logo", true);
                            if (pictureboxLogo != null)
                            {
                                pictureboxLogo.Visible = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("不体现LOGO信息异常说明：" + ex.Message, ex.InnerException);
                    }
                    #endregion

                    #region 天津个性化修改，去掉logo和二维码
                    try
                    {
                        // 天津 CA2025 on printype "2" hides both the logo and the WeChat picture,
                        // each only if present.
                        if (areaSource.Trim() == "天津" && khdh1.ToUpper().Trim() == "CA2025" && printype == "2")
                        {
                            XRPictureBox pictureboxLogo = (XRPictureBox)reportModel.FindControl("xrPictureBox_logo", true);
                            if (pictureboxLogo != null)
                            {
                                pictureboxLogo.Visible = false;
                            }
                            XRPictureBox xrPictureBox_wxh = (XRPictureBox)reportModel.FindControl("xrPictureBox_wxh", true);
                            if (xrPictureBox_wxh != null)
                            {
                                xrPictureBox_wxh.Visible = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("不体现LOGO和二维码信息异常说明：" + ex.Message, ex.InnerException);
                    }
                    #endregion
                    #region 广州-R20001,R31032个性化logo
                    try
                    {
                        // The logo image is swapped only when CheckSignatureEx accepts the file
                        // under SignPath, so a missing file keeps the template logo. R31032 uses
                        // its own file name.
                        if (areaSource.Trim() == "广州" && (khdh1.ToUpper().Trim() == "R20001" || khdh1.ToUpper().Trim() == "R31032"))
                        {

                            XRPictureBox pictureboxLogo = (XRPictureBox)reportModel.FindControl("adiconlogo", true);
                            if (pictureboxLogo != null)
                            {
                                string url = settings.SignPath + "zhongxinR20001.png";
                                if (khdh1.ToUpper().Trim() == "R31032")
                                {
                                    url = settings.SignPath + "zhongxinR31032.png";
                                }
                                if (ReportClass.CheckSignatureEx(url))
                                {
                                    pictureboxLogo.ImageUrl = url;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("更换LOGO信息异常说明：" + ex.Message, ex.InnerException);
                    }
                    #endregion

                    #region 合肥代检医院
                    try
                    {
                        // For 合肥 511445, a unit of "/" is cleared so the column prints blank.
                        if (areaSource.Trim() == "合肥" && khdh1 == "511445")
                        {
                            if (ds.Tables["lis_xmcdz"].Rows.Count > 0)
                            {
                                for (int i = 0; i < ds.Tables["lis_xmcdz"].Rows.Count; i++)
                                {
                                    if (ds.Tables["lis_xmcdz"].Rows[i]["dw"] != null && ds.Tables["lis_xmcdz"].Rows[i]["dw"].ToString() == "/")
                                    {
                                        ds.Tables["lis_xmcdz"].Rows[i]["dw"] = "";
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    #endregion

                    #region 厦门排除指定项目
                    try
                    {
                        // 厦门 YZ0127 drops rows carrying four fixed ucode values. Iterating from
                        // the end keeps RemoveAt from shifting rows that have not been checked
                        // yet.
                        if (areaSource.Trim() == "厦门" && khdh1 == "YZ0127")
                        {
                            if (ds.Tables["lis_xmcdz"].Rows.Count > 0)
                            {
                                for (int i = ds.Tables["lis_xmcdz"].Rows.Count - 1; i >= 0; i--)
                                {
                                    if (ds.Tables["lis_xmcdz"].Columns.Contains("ucode") && (ds.Tables["lis_xmcdz"].Rows[i]["ucode"].ToString() == "10070001" || ds.Tables["lis_xmcdz"].Rows[i]["ucode"].ToString() == "10070022" || ds.Tables["lis_xmcdz"].Rows[i]["ucode"].ToString() == "25002200" || ds.Tables["lis_xmcdz"].Rows[i]["ucode"].ToString() == "25008200"))
                                        ds.Tables["lis_xmcdz"].Rows.RemoveAt(i);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    #endregion
                    #region 需求：检测方法栏加参考值分割
                    try
                    {
                        // ckzflag comes from the first row of Tables[1] and defaults to "0" when
                        // missing. Every table cell reading 参考区间 or 参考范围 becomes 检测下限 when the
                        // flag is "1", and 参考区间 otherwise.
                        if (areaSource.Trim() == "南昌" || areaSource.Trim() == "上海" || areaSource.Trim() == "长沙")
                        {
                            string ckzflag = "0";
                            try
                            {
                                ckzflag = ds.Tables[1].Rows[0]["ckzflag"].ToString();
                            }
                            catch
                            {

                            }
                            IEnumerable<XRTableCell> xrtablecells = reportModel.AllControls<XRTableCell>();
                            foreach (XRTableCell cell in xrtablecells)
                            {
                                if (cell.Text.Trim() == "参考区间" || cell.Text.Trim() == "参考范围")
                                {
                                    if (ckzflag == "1")
                                    {
                                        cell.Text = "检测下限";
                                    }
                                    else
                                    {
                                        cell.Text = "参考区间";
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("参考区间名称：" + ex.Message, ex.InnerException);
                    }

                    #endregion

                    #region 采集时间：时分为00:00不显示
                    try
                    {
                        //显示：年月日
                        XRTableCell xrTableCJTime = (XRTableCell)reportModel.FindControl("xrTableCJTime", true);
                        // When the first row's cjtime is exactly 00:00, the first binding of the
                        // collection-time cell gets a date-only format, so a midnight value prints
                        // as yyyy-MM-dd. The cell must have a binding.
                        if (xrTableCJTime != null)
                        {
                            DateTime cjTime;
                            if (DateTime.TryParse(ds.Tables[0].Rows[0]["cjtime"].ToString(), out cjTime))
                            {
                                if (cjTime.ToString("HH:mm") == "00:00")
                                {
                                    ((XRBinding)(xrTableCJTime.DataBindings.FirstOrDefault())).FormatString = "{0:yyyy-MM-dd}";
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("采集时间显示格式：" + ex.Message, ex.InnerException);
                    }

                    #endregion

                    #region 成都接收时间显示格式调整-(ADJSSHOW00011)
                    try
                    {
                        // For 成都 KH1020, the receive-time cell gets a date-only format whenever
                        // cyrq parses, whatever its time.
                        if (areaSource.Trim() == "成都" && khdh1 == "KH1020")
                        {
                            XRTableCell xrTableJSSJ = (XRTableCell)reportModel.FindControl("xrTableCell19", true);
                            if (xrTableJSSJ != null)
                            {
                                DateTime cjTime;
                                if (DateTime.TryParse(ds.Tables[0].Rows[0]["cyrq"].ToString(), out cjTime))
                                {
                                    ((XRBinding)(xrTableJSSJ.DataBindings.FirstOrDefault())).FormatString = "{0:yyyy-MM-dd}";
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("接收时间显示格式：" + ex.Message, ex.InnerException);
                    }
                    #endregion

                    #region 个性化清单
                    // printype "1" takes the title and contact cells from the config through
                    // ReadXml.GetXmlRptConfig. Other values follow the customer-node rules in the
                    // else part.
                    if (printype == "1")
                    {
                        #region 医院抬头
                        customerInfo = ReadXml.GetXmlRptConfig(context, areaSource, khdh1, ds);
                        #region 广州中心指定客户走医院抬头配置
                        if (areaSource == "广州")
                        {
                            // 广州 customers listed in the comma-separated id attribute of the
                            // VelraRex hospital node use that node instead. Matching ignores case
                            // and uses the khdh argument, not khdh1.
                            node = xmldoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='VelraRex']");
                            if (node != null && node.Attributes["id"] != null)
                            {
                                string jcffmx = node.Attributes["id"].Value;
                                List<string> objList = jcffmx.Split(',').ToList<string>();
                                var xmdhFilter = objList.Where(p => p.Equals(khdh, StringComparison.CurrentCultureIgnoreCase));
                                if (xmdhFilter.Count() > 0)
                                    customerInfo = ReadXml.ReadRptConfig(ds, node);
                            }
                        }
                        #endregion
                        // At least seven entries are needed. Indices 0 to 6 fill the title and the
                        // five contact cells in the order CellAddress, CellYouBian, CellPhone,
                        // CellFax, CellWebAddress.
                        if (customerInfo != null && customerInfo.Length > 6)
                        {

                            DataTable dtHos = reportDa.GetHospitalInfoByKhdh(khdh1);
                            string setFormat = "";
                            if (dtHos != null && dtHos.Rows.Count > 0)
                            {
                                // stt from the hospital info picks the title layout. "1" puts the
                                // config name first and the hospital mc second, "2" swaps them,
                                // and anything else, including no row, uses config entries 0 and
                                // 1. The second line uses the title font two points smaller, in
                                // bold.
                                setFormat = dtHos.Rows[0]["stt"].ToString();
                            }
                            //检验报告标题
                            if (cellHosNameCN != null) cellHosNameCN.Text = customerInfo[0].ToString().Trim();
                            if (khdh == "B71152")
                            {
                                cellHosNameCN.Text = customerInfo[0].ToString().Trim() + " 示例门诊部";
                            }
                            else
                            {
                                if (setFormat == "1")
                                {
                                    if (cellHosNameEN != null)
                                    {
                                        cellHosNameCN.Text = customerInfo[0].ToString().Trim();
                                        cellHosNameEN.Font = new System.Drawing.Font(cellHosNameCN.Font.Name, cellHosNameCN.Font.Size - 2, System.Drawing.FontStyle.Bold);
                                        cellHosNameEN.Text = dtHos.Rows[0]["mc"].ToString();
                                    }
                                    else
                                    {
                                        cellHosNameCN.Text = customerInfo[0].ToString().Trim() + "检验报告";
                                        if (cellHosNameCN1 != null)
                                        {
                                            cellHosNameCN1.Font = new System.Drawing.Font(cellHosNameCN.Font.Name, cellHosNameCN.Font.Size - 2, System.Drawing.FontStyle.Bold);
                                            cellHosNameCN1.Text = dtHos.Rows[0]["mc"].ToString();
                                        }
                                    }
                                }
                                else if (setFormat == "2")
                                {
                                    if (cellHosNameEN != null)
                                    {
                                        cellHosNameCN.Text = dtHos.Rows[0]["mc"].ToString();
                                        cellHosNameEN.Font = new System.Drawing.Font(cellHosNameCN.Font.Name, cellHosNameCN.Font.Size - 2, System.Drawing.FontStyle.Bold);
                                        cellHosNameEN.Text = customerInfo[0].ToString().Trim();
                                    }
                                    else
                                    {
                                        cellHosNameCN.Text = dtHos.Rows[0]["mc"].ToString() + "检验报告";
                                        if (cellHosNameCN1 != null)
                                        {
                                            cellHosNameCN1.Font = new System.Drawing.Font(cellHosNameCN.Font.Name, cellHosNameCN.Font.Size - 2, System.Drawing.FontStyle.Bold);
                                            cellHosNameCN1.Text = customerInfo[0].ToString().Trim();
                                        }
                                    }
                                }
                                else
                                {
                                    if (cellHosNameEN != null)
                                    {
                                        cellHosNameCN.Text = customerInfo[0].ToString().Trim();
                                        cellHosNameEN.Text = customerInfo[1].ToString().Trim();
                                    }
                                }
                            }
                            XRTableCell CellAddress = (XRTableCell)reportModel.FindControl("CellAddress", true);
                            if (CellAddress != null)
                            {
                                // The address cell takes entry 2. One fixed value is first
                                // replaced with a variant containing an ampersand.
                                if (customerInfo[2].ToString().Trim() == "示例市示例路1号示例园A区,B1和B2栋")
                                    customerInfo[2] = "示例市示例路1号示例园A区,B1&和B2栋";
                                CellAddress.Text = customerInfo[2].ToString().Trim();
                            }

                            XRTableCell CellYouBian = (XRTableCell)reportModel.FindControl("CellYouBian", true);
                            if (CellYouBian != null) CellYouBian.Text = customerInfo[3].ToString().Trim();

                            XRTableCell CellPhone = (XRTableCell)reportModel.FindControl("CellPhone", true);
                            if (CellPhone != null) CellPhone.Text = customerInfo[4].ToString().Trim(); ;

                            XRTableCell CellFax = (XRTableCell)reportModel.FindControl("CellFax", true);
                            if (CellFax != null) CellFax.Text = customerInfo[5].ToString().Trim(); ;

                            XRTableCell CellWebAddress = (XRTableCell)reportModel.FindControl("CellWebAddress", true);
                            if (CellWebAddress != null) CellWebAddress.Text = customerInfo[6].ToString().Trim();
                        }
                        #endregion
                    }
                    else
                    {
                        // When printype is not "1", all three signatures and flags are cleared on
                        // every row. The listed 长春 customers are exempt and keep the signatures
                        // from the IsFlag step.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            //长春指定客户保留签名
                            if (areaSource == "长春" && (khdh1 == "G14092" || khdh1 == "F13028" || khdh1 == "G18049" || khdh1 == "G22009" || khdh1 == "G85008" || khdh1 == "G83008" || khdh1 == "F26003" || khdh1 == "F11200" || khdh1 == "F11072"))
                            {

                            }
                            else
                            {
                                #region 个性化清单
                                dr["pzr"] = "";
                                dr["jyys"] = "";
                                dr["shys"] = "";
                                dr["IsPZRDisp"] = "0";
                                dr["IsJYYSDisp"] = "0";
                                dr["IsSHYSDisp"] = "0";
                                #endregion
                            }
                        }
                        #region 个性化客户
                        // The customer node keyed by khdh1 is read through ReadXml.ReadRptConfig.
                        // A null result means the customer has no individuation entry.
                        node = xmldoc.SelectSingleNode("/rptConfigInfo/individuation/customer[@key='" + khdh1 + "']");
                        customerInfo = ReadXml.ReadRptConfig(ds, node);
                        if (customerInfo != null)
                        {
                            #region X项目代号客户信息添加(#WZYIDEAL-32325413)
                            // When khdh1 starts with x or X, a fixed delegation note is appended
                            // to the first row's beizhu.
                            if (khdh1.ToLower().StartsWith("x"))
                            {
                                DataTable dt = ds.Tables["lis_ybxx"];
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    string beizhu = dt.Rows[0]["beizhu"].ToString();
                                    beizhu += "(由示例检验代检)";

                                    dt.Rows[0]["beizhu"] = beizhu;
                                }
                            }
                            #endregion
                            // For printype "2", "3" or "9", the title comes from the 西安
                            // double-title node, with a fallback text, or from entry 0. With more
                            // than five entries, signatures are then rebuilt on each row from the
                            // config.
                            if (printype == "2" || printype == "3" || printype == "9")
                            {
                                #region 医院抬头
                                cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                                if (areaSource.Trim() == "西安" && ConfigurationManager.AppSettings["XAUseDoubleTitle"] != null
                                    && ConfigurationManager.AppSettings["XAUseDoubleTitle"].ToString().Contains(khdh1))
                                {
                                    node1 = xmldoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Xian']");
                                    str7Xian = ReadXml.ReadRptConfig(ds, node1);
                                    if (str7Xian != null)
                                    {
                                        cellHosNameCN.Text = str7Xian[0].ToString().Trim() + "检验报告";
                                    }
                                    else
                                    {
                                        cellHosNameCN.Text = "甲地示例实验室检验报告";
                                    }
                                }
                                else
                                {
                                    cellHosNameCN.Text = customerInfo[0].ToString().Trim();
                                }
                                #endregion
                                if (customerInfo.Length > 5)
                                {
                                    foreach (DataRow dr in ds.Tables[0].Rows)//利用for each循环遍历
                                    {
                                        // Entry 1 turns config signatures on. Entries 2, 7 and 6
                                        // enable approver, tester and reviewer, whose names are
                                        // entries 5, 3 and 4. An enabled role with an empty name
                                        // keeps whatever the earlier steps left. For example,
                                        // entry 5 "N" gives pzr SignPath + "N" + Signature.
                                        if (customerInfo[1].ToString().Trim().ToLower() == "true")
                                        {
                                            if (customerInfo[2].ToString().Trim().ToLower() == "true")
                                            {
                                                if (customerInfo[5].ToString() != null && customerInfo[5].ToString() != "")
                                                {
                                                    dr["IsPZRDisp"] = "1";
                                                    dr["pzr"] = settings.SignPath + customerInfo[5].ToString().Trim() + settings.Signature;
                                                }
                                            }
                                            else
                                            {
                                                dr["IsPZRDisp"] = "0";
                                                dr["pzr"] = "";
                                                //西安客户-A21006;天津客户-DD0012********个性化控制是否显示批准人
                                                if ((areaSource.Trim() == "西安" && khdh1 == "A21006" || areaSource.Trim() == "天津" && khdh1 == "DD0012") && printype == "2")
                                                {
                                                    // For 西安 A21006 and 天津 DD0012 on printype "2", a
                                                    // hidden approver also blanks the xrpzrflag label.
                                                    if (reportModel.FindControl("xrpzrflag", true) != null)
                                                    {
                                                        ((XRTableCell)reportModel.FindControl("xrpzrflag", true)).Text = "";
                                                    }
                                                }
                                            }

                                            if (customerInfo[7].ToString().Trim().ToLower() == "true")
                                            {
                                                if (customerInfo[3].ToString() != null && customerInfo[3].ToString() != "")
                                                {
                                                    dr["IsJYYSDisp"] = "1";
                                                    dr["jyys"] = settings.SignPath + customerInfo[3].ToString().Trim() + settings.Signature;
                                                }
                                            }
                                            else
                                            {
                                                dr["IsJYYSDisp"] = "0";
                                                dr["jyys"] = "";
                                            }

                                            if (customerInfo[6].ToString().Trim().ToLower() == "true")
                                            {
                                                if (customerInfo[4].ToString() != null && customerInfo[4].ToString() != "")
                                                {
                                                    dr["IsSHYSDisp"] = "1";
                                                    dr["shys"] = settings.SignPath + customerInfo[4].ToString().Trim() + settings.Signature;
                                                }
                                            }
                                            else
                                            {
                                                dr["IsSHYSDisp"] = "0";
                                                dr["shys"] = "";
                                            }
                                        }
                                        else
                                        {
                                            // When entry 1 is not true, all three flags go to "0"
                                            // while the path columns keep their values.
                                            dr["IsPZRDisp"] = "0";
                                            dr["IsJYYSDisp"] = "0";
                                            dr["IsSHYSDisp"] = "0";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                #region 个性化清单
                                // Any other printype clears every signature, puts entry 0 in the
                                // title, and hides the logo and the form-number cell.
                                foreach (DataRow dr in ds.Tables[0].Rows)//利用for each循环遍历
                                {
                                    dr["pzr"] = "";
                                    dr["jyys"] = "";
                                    dr["shys"] = "";
                                    dr["IsPZRDisp"] = "0";
                                    dr["IsJYYSDisp"] = "0";
                                    dr["IsSHYSDisp"] = "0";
                                }
                                #endregion
                                cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                                cellHosNameCN.Text = customerInfo[0].ToString().Trim();
                                if (reportModel.FindControl("adiconlogo", true) != null)
                                {
                                    XRPictureBox bar = (XRPictureBox)reportModel.FindControl("adiconlogo", true);
                                    bar.Visible = false;
                                }
                                if (reportModel.FindControl("xrTableCellbh", true) != null)
                                {
                                    ((XRTableCell)reportModel.FindControl("xrTableCellbh", true)).Visible = false;
                                }

                            }
                        }
                        else
                        {
                            // Without a customer node, isQM chooses which stored signatures show:
                            // tester for 1, 2, 3 and 4, reviewer for 1, 2, 5 and 6, approver for
                            // 1, 4, 5 and 7. For example, "5" shows reviewer and approver only.
                            // Each role also needs a path accepted in the IsFlag step.
                            string isQM = reportDa.IsQM(khdh1);
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                dr["pzr"] = "";
                                dr["jyys"] = "";
                                dr["shys"] = "";
                                dr["IsPZRDisp"] = "0";
                                dr["IsJYYSDisp"] = "0";
                                dr["IsSHYSDisp"] = "0";
                                if (!string.IsNullOrEmpty(jySign))
                                {
                                    if (isQM == "1" || isQM == "2" || isQM == "3" || isQM == "4")
                                    {
                                        dr["IsJYYSDisp"] = "1";
                                        dr["jyys"] = jySign;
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
                                if (!string.IsNullOrEmpty(shSign))
                                {
                                    if (isQM == "1" || isQM == "2" || isQM == "5" || isQM == "6")
                                    {
                                        dr["IsSHYSDisp"] = "1";
                                        dr["shys"] = shSign;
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
                                if (!string.IsNullOrEmpty(pzSign))
                                {
                                    if (isQM == "1" || isQM == "4" || isQM == "5" || isQM == "7")
                                    {
                                        dr["IsPZRDisp"] = "1";
                                        dr["pzr"] = pzSign;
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
                            cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                            if (areaSource.Trim() == "西安" && ConfigurationManager.AppSettings["XAUseDoubleTitle"] != null
                                && ConfigurationManager.AppSettings["XAUseDoubleTitle"].ToString().Contains(khdh1))
                            {
                                node1 = xmldoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Xian']");
                                str7Xian = ReadXml.ReadRptConfig(ds, node1);
                                if (str7Xian != null)
                                {
                                    cellHosNameCN.Text = str7Xian[0].ToString().Trim() + "检验报告";
                                }
                                else
                                {
                                    cellHosNameCN.Text = "甲地示例实验室检验报告";
                                }
                            }
                            else
                            {
                                // Outside the 西安 double-title customers, the title cell shows
                                // bgdnum, the byh of the first row. One fixed value gets a prefix
                                // and no wrapping.
                                cellHosNameCN.Text = bgdnum;
                                if (bgdnum == "北京中健逸康门诊部")
                                {
                                    cellHosNameCN.Text = "乙地示例实验室 " + bgdnum;
                                    cellHosNameCN.WordWrap = false;
                                }
                            }
                            if (reportModel.FindControl("adiconlogo", true) != null)
                            {
                                XRPictureBox bar = (XRPictureBox)reportModel.FindControl("adiconlogo", true);
                                bar.Visible = false;
                            }
                            if (reportModel.FindControl("xrTableCellbh", true) != null)
                            {
                                ((XRTableCell)reportModel.FindControl("xrTableCellbh", true)).Visible = false;
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #region 医院抬头--格式切换
                    // A customer node with isShowCenterTitle "false" puts its name in the title
                    // and blanks the English line. Otherwise the config is reloaded, and a
                    // twotitle/customer node with blIsShow "true" fills the English line.
                    node = xmldoc.SelectSingleNode("/rptConfigInfo/individuation/customer[@key='" + khdh1 + "']");
                    if (cellHosNameCN != null && cellHosNameEN != null && node != null && node.Attributes["isShowCenterTitle"] != null && node.Attributes["isShowCenterTitle"].Value != null && (node.Attributes["isShowCenterTitle"].Value).ToLower() == "false")
                    {
                        cellHosNameCN.Text = node.Attributes["name"].Value.Trim();
                        cellHosNameEN.Text = "";
                    }
                    else
                    {
                        // A fresh document is loaded from the same file. The node found below is
                        // the one handed to SetShowOrHiddenSendCom, which looks up its own node
                        // from khdh1.
                        xmldoc = new XmlDocument(); //创建xmldoc对象
                        xmldoc.XmlResolver = null;
                        try
                        {
                            xmldoc.Load(context.Server.MapPath(rptconfigurl));
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        node = xmldoc.SelectSingleNode("/rptConfigInfo/individuation/twotitle/customer[@key='" + khdh1 + "']");
                        if (cellHosNameEN != null && node != null && node.Attributes["blIsShow"].Value != null && (node.Attributes["blIsShow"].Value).ToLower() == "true")
                            cellHosNameEN.Text = node.Attributes["name"].Value.Trim();
                    }
                    #endregion

                    //增加配置文件控制全局格式-20-12-00002需求
                    SetShowOrHiddenSendCom(khdh1, reportModel, node, xmldoc);

                    #region 检测单位：标题改为检测单位并显示检测单位名称
                    // printype "2": when the hospital info jcdw is "1", the send-company value
                    // shows config entry 0 and its header switches to the 检测单位 wording, keeping
                    // the template's spacing and colon style. 上海 and 深圳 tag "3" reports hide the
                    // value instead. Other jcdw values hide it.
                    if (printype == "2")
                    {
                        try
                        {
                            #region 配置项控制个性化
                            DataTable dtValue = reportDa.GetHospitalInfoByKhdh(khdh1);
                            string jcdw = "";
                            if (dtValue != null && dtValue.Rows.Count > 0)
                            {
                                jcdw = dtValue.Rows[0]["jcdw"].ToString();
                            }
                            if (!string.IsNullOrEmpty(jcdw) && jcdw == "1")
                            {
                                if (customerInfo == null)
                                {
                                    customerInfo = ReadXml.GetXmlRptConfig(context, areaSource, khdh1, ds);
                                }
                                var xrcellSendCom = (XRTableCell)reportModel.FindControl("xrcellSendCom", true);
                                if (customerInfo != null && xrcellSendComValue != null && xrcellSendCom != null)
                                {
                                    string sType = "";
                                    // tag is read from the request again, since this method does
                                    // not receive it as an argument.
                                    if (!string.IsNullOrEmpty(context.Request["tag"]))
                                    {
                                        sType = context.Request["tag"];
                                    }
                                    //上海、深圳双语报告不体现
                                    if (",上海,深圳,".Contains(areaSource) && sType == "3")
                                    {
                                        xrcellSendComValue.Visible = false;
                                    }
                                    else
                                    {
                                        xrcellSendComValue.Visible = true;
                                        xrcellSendComValue.DataBindings.Clear();
                                        xrcellSendComValue.Text = customerInfo[0].ToString().Trim();

                                        string cell = xrcellSendCom.Text;
                                        // The two spaced forms, with ASCII or full-width colon,
                                        // map to matching forms. Any other header text gets the
                                        // compact form.
                                        if (cell == "送 检 单 位:")
                                        {
                                            xrcellSendCom.Text = "检 测 单 位:";
                                        }
                                        else if (cell == "送 检 单 位：")
                                        {
                                            xrcellSendCom.Text = "检 测 单 位：";
                                        }
                                        else
                                        {
                                            xrcellSendCom.Text = "检测单位:";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (xrcellSendComValue != null)
                                {
                                    xrcellSendComValue.Visible = false;
                                }
                            }
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("检测单位：" + ex.Message, ex.InnerException);
                        }
                    }
                    #endregion

                    #region 控制是否显示提示信息
                    // IsShowNotice for the first sample shows or hides the notice cell. This
                    // overrides earlier visibility but keeps any text set above.
                    XRTableCell xrCellNotice = (XRTableCell)reportModel.FindControl("xrCellNotice", true);
                    if (xrCellNotice != null)
                    {
                        bool isDrisbpl = report.IsShowNotice(yqdh[0], cdrq[0], ybbh[0]);
                        if (isDrisbpl)
                        {
                            xrCellNotice.Visible = true;
                        }
                        else
                        {
                            xrCellNotice.Visible = false;
                        }
                    }
                    #endregion
                }
                #endregion
            }

            // The caller edits this DataSet further before binding it to the report it loaded.
            return ds;
        }

        /// <summary>
        /// Builds one PDF per sub-report template of a patient and hands each path to merge. The
        /// query with an empty template number returns the template list in Tables[2], and each
        /// template is then queried on its own.
        /// </summary>
        public void GetShangHaiSpecialReport(string patientid, string khdh, HttpContext context, PDFCeator merge)
        {
            //获取子报告信息
            DataSet ds = reportCenter.GetShangHaiSpecialReport(patientid, khdh, string.Empty);
            // The template numbers are collected first, because ds is reassigned inside the loop.
            DataTable dtSubRpt = ds.Tables[2];
            List<string> subRptList = new List<string>();
            if (dtSubRpt.Rows.Count > 0)
            {
                for (int i = 0; i < dtSubRpt.Rows.Count; i++)
                {
                    subRptList.Add(dtSubRpt.Rows[i]["TemplateNO"].ToString());
                }
                //提交数据打印
                foreach (string templateNo in subRptList)
                {
                    string reportPath = string.Empty;
                    XtraReport subRptModel = new XtraReport();
                    ds = reportCenter.GetShangHaiSpecialReport(patientid, khdh, templateNo);
                    var count = ds.Tables[1].Rows.Count;
                    // Rows of Tables[1] are folded into the first: bblx, ybid and xmstring (from
                    // zhmc) gain comma-joined values not already contained, and row 1 is removed
                    // each pass. The loop runs count − 1 times, so Rows[1] is always the next
                    // unmerged row. For example, bblx 血清, 血清, 尿液 gives 血清,尿液.
                    if (count > 1)
                    {
                        ds.Tables[1].Rows[0]["xmstring"] = ds.Tables[1].Rows[0]["zhmc"].ToString();
                        for (int i = 1; i < count; i++)
                        {
                            if (ds.Tables[1].Rows[0]["bblx"].ToString().IndexOf(ds.Tables[1].Rows[1]["bblx"].ToString()) < 0)
                            {
                                ds.Tables[1].Rows[0]["bblx"] = ds.Tables[1].Rows[0]["bblx"].ToString() + "," + ds.Tables[1].Rows[1]["bblx"].ToString();
                            }
                            if (ds.Tables[1].Rows[0]["ybid"].ToString().IndexOf(ds.Tables[1].Rows[1]["ybid"].ToString()) < 0)
                            {
                                ds.Tables[1].Rows[0]["ybid"] = ds.Tables[1].Rows[0]["ybid"].ToString() + "," + ds.Tables[1].Rows[1]["ybid"].ToString();
                            }
                            if (ds.Tables[1].Rows[0]["xmstring"].ToString().IndexOf(ds.Tables[1].Rows[1]["zhmc"].ToString()) < 0)
                            {
                                ds.Tables[1].Rows[0]["xmstring"] = ds.Tables[1].Rows[0]["xmstring"].ToString() + "," + ds.Tables[1].Rows[1]["zhmc"].ToString();
                            }
                            ds.Tables[1].Rows.RemoveAt(1);
                        }
                    }
                    // Only an image row with exactly one of tplj and zplj filled gets pictures.
                    // That value is split on & into pic1 to pic4, and any further parts are
                    // ignored; for example, "a&b" fills pic1 and pic2.
                    var imgCount = ds.Tables[2].Rows.Count;//影像资料列表数量
                    if (imgCount > 0)
                    {
                        for (int i = 0; i < imgCount; i++)
                        {
                            string pic = string.Empty;
                            DataRow dr = ds.Tables[2].Rows[i];
                            if (string.IsNullOrEmpty(dr["tplj"].ToString()) && !string.IsNullOrEmpty(dr["zplj"].ToString()))
                            {
                                pic = dr["zplj"].ToString();
                            }
                            else if (!string.IsNullOrEmpty(dr["tplj"].ToString()) && string.IsNullOrEmpty(dr["zplj"].ToString()))
                            {
                                pic = dr["tplj"].ToString();
                            }
                            if (!string.IsNullOrEmpty(pic))
                            {

                                string[] piclist = pic.Split("&".ToCharArray());
                                if (piclist.Length > 1)
                                {
                                    for (int j = 1; j <= piclist.Length; j++)
                                    {
                                        dr["pic" + j.ToString()] = piclist[j - 1].ToString();
                                        if (j == 4)
                                            break;
                                    }
                                }
                                else if (piclist.Length == 1)
                                {
                                    dr["pic1"] = piclist[0].ToString();
                                }
                            }
                        }
                        // The template body is stored as bytes in FormatFileBody. Loading,
                        // rendering and merging happen only inside the image block, so a template
                        // with no Tables[2] rows adds nothing to merge.
                        DataSet dsSubRptFormat = reportCenter.GetShangHaiSpecialReportFormat(templateNo);
                        byte[] byt = (byte[])dsSubRptFormat.Tables[0].Rows[0]["FormatFileBody"];
                        Stream mystream = new MemoryStream(byt);
                        subRptModel = ReportClass.LoadReportFile(mystream);
                        subRptModel.DataSource = ds;
                        // Each sub-report is exported under a new GUID name and appended to merge
                        // in template order.
                        reportPath = CommonHelper.GetPDFFilePath(subRptModel, System.Guid.NewGuid().ToString().Replace("-", ""), context, khdh);
                        merge.MergeFile(reportPath);
                    }
                }
            }
        }

        /// <summary>
        /// 获取签名图片
        /// </summary>
        /// <param name="dzqm">签名名称</param>
        /// <returns></returns>
        public Image GetSign(string dzqm)
        {

            // The first row's dzqm blob holds the image; with no row, Rows[0] throws.
            // Image.FromStream requires its stream to stay open while the image is in use, so the
            // MemoryStream must not be disposed before the caller is done with it.
            DataSet ds = reportDa.GetImgaeByName(dzqm);
            byte[] fst = new byte[0];
            fst = (byte[])ds.Tables[0].Rows[0]["dzqm"];
            MemoryStream fileStreamName = new MemoryStream(fst);
            Image res = Image.FromStream(fileStreamName);
            return res;
        }

        /// <summary>
        /// 获取专项报告DataSet
        /// </summary>
        /// <param name="reportModel">报告报表</param>
        /// <param name="yqdh">标本编号集合</param>
        /// <param name="cdrq">采集时间集合</param>
        /// <param name="ybbh">样品编号集合</param>
        /// <param name="merage">专项报告类型（4：专项报告）</param>
        /// <returns></returns>
        public DataSet DSClinicalReportZhuanXiang(ref XtraReport reportModel, string[] yqdh, string[] cdrq, string[] ybbh, string merage)
        {

            DataSet ds = null;

            // Only merage "4" fetches data, through ClinicalZhuanXiang. Any other value returns
            // null. reportModel is passed along untouched.
            if (merage == "4")
            {
                ds = report.ClinicalZhuanXiang(yqdh, cdrq, ybbh, merage);
                return ds;
            }
            return ds;
        }

        #region 控制是否显示送检单位,按要求
        /// <summary>
        /// 控制是否显示送检单位,按要求
        /// </summary>
        /// <param name="khdh">区分不同客户</param>
        /// <param name="reportModel">报表控件</param>
        /// <param name="node">对应报告配置文件节点</param>
        /// <param name="xml">对应报告配置文件</param>
        public void SetShowOrHiddenSendCom(string khdh, XtraReport reportModel, XmlNode node, XmlDocument xml)
        {
            // A customer node carrying isShowSJHosp decides alone: "false", in any case, hides the
            // send-company value, and other values leave it as it is.
            node = xml.SelectSingleNode("/rptConfigInfo/individuation/customer[@key='" + khdh + "']");
            var xrcellSendComValue = (XRTableCell)reportModel.FindControl("xrcellSendComValue", true);
            if (node != null && node.Attributes["isShowSJHosp"] != null && (object)node.Attributes["isShowSJHosp"].Value != null)
            {
                if (xrcellSendComValue != null && node.Attributes["isShowSJHosp"].Value.ToLower() == "false")
                    xrcellSendComValue.Visible = false;
            }
            else
            {
                //总表设置是否打印
                DataTable dtHospitalRptTitle = reportDa.GetHospitalInfoByKhdh(khdh);
                // Without that attribute, the title column of the hospital info decides. An empty
                // value counts as False and hides the value, "True" keeps it, and text that is not
                // a boolean makes Convert.ToBoolean throw.
                bool blIsHideHosp = false;
                if (dtHospitalRptTitle != null && dtHospitalRptTitle.Rows.Count > 0 && !Convert.ToBoolean(dtHospitalRptTitle.Rows[0]["title"].ToString() == "" ? "False" : dtHospitalRptTitle.Rows[0]["title"].ToString()))
                {
                    blIsHideHosp = true;
                }

                if (blIsHideHosp && xrcellSendComValue != null)
                {
                    xrcellSendComValue.Visible = false;
                }
            }
        }
        #endregion
        #region 合并打印最终逻辑
        /// <summary>
        /// 合并打印最终逻辑
        /// </summary>
        /// <param name="ybid">样本ID</param>
        /// <returns>0否，1合并打印，2按专业打印</returns>
        public int IsMergePrinting(string ybid)
        {
            // ybid must have at least 12 characters. A shorter, empty or null ybid returns 0
            // without any query.
            if (string.IsNullOrEmpty(ybid) || ybid.Length < 12)
                return 0;
            else
            {
                // The rules table comes from GeMergePrintingKhToDataTable(null, true, 5). It is
                // filtered on dh equal to the first six ybid characters.
                DataTable dtMergePrinting = report.GeMergePrintingKhToDataTable(null, true, 5);
                int retValue = 0;
                if (dtMergePrinting != null && dtMergePrinting.Rows.Count > 0)
                {
                    DataRow[] drMergePrintings = null;
                    // A "9" at index 6 selects the reportway_tj and reportyqdh_tj columns instead
                    // of reportway and reportyqdh. Only rows with way 1 or 2 and reportyqdh 0
                    // count, and the first match's way is returned. For example, 2 makes
                    // DSClinicalReport switch to print mode "3".
                    if (ybid.Substring(6, 1) == "9")
                    {
                        drMergePrintings = dtMergePrinting.Select(" dh='" + ybid.Substring(0, 6) + "' and reportway_tj in (1,2) and reportyqdh_tj=0 ");
                        if (drMergePrintings != null && drMergePrintings.Length > 0)
                        {
                            int.TryParse(drMergePrintings[0]["reportway_tj"].ToString(), out retValue);
                            return retValue;
                        }
                    }
                    else
                    {
                        drMergePrintings = dtMergePrinting.Select(" dh='" + ybid.Substring(0, 6) + "' and reportway in (1,2) and reportyqdh=0 ");
                        if (drMergePrintings != null && drMergePrintings.Length > 0)
                        {
                            int.TryParse(drMergePrintings[0]["reportway"].ToString(), out retValue);
                            return retValue;
                        }
                    }

                }
                // No matching rule, or an empty rules table, gives 0, which leaves the caller's
                // print mode unchanged.
                return 0;
            }
        }
        #endregion
    }
}
