/*
 * Maps a lab or branch identifier to the address of a PDF web service, read mostly from
 * appSettings keys such as hzPDFWebService. All three lookups switch over the upper-cased input.
 * Their labels are single characters, four-digit region numbers or Chinese branch names, and
 * unmatched input falls back to the hzPDFWebService setting. ServiceUrl first cuts the input to
 * five characters and, for B, C and D, picks between two endpoints by report type. The other two
 * lookups match the whole string and take no report type. The class keeps no state, so the calls
 * may come in any order.
 */
using System.Web;
using System.Web.Services;
using System;
using System.Configuration;
using System.Linq.Expressions;

namespace Bravilia.WebService
{
    /// <summary>
    /// A lookup returns null rather than throwing when its selected appSettings key is absent,
    /// because indexing AppSettings yields null for a missing key; an unmatched code alone never
    /// gives null, since every switch has a default.
    /// </summary>
    public static class PDFWebServiceFactory
    {
        /// <summary>
        /// 基础报告新增
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string ServiceUrl(string code, string reporttype = "")
        {
            // Only the first five characters are used for matching, so a longer value matches only
            // if its first five characters equal a case label. A five-character branch name, and
            // the full Shanghai Jince name, which has a label of its own, are matched unchanged.
            if (code.Length >= 5 && code != "上海锦测医学检验所有限公司")
            {
                // A null code throws at the Length check above before any match. A code shorter
                // than five characters, including an empty one, goes to the switch unchanged.
                // Example: "b-12345" becomes "b-123", upper-cases to "B-123", matches no label and
                // reaches the default. A longer name whose first five characters equal a
                // branch-name label is matched by that label.
                code = code.Substring(0, 5);
            }

            // ToUpper makes the letter labels case-insensitive, so "x" and "X" both reach
            // csPDFWebService; the Chinese labels are unaffected by it.
            switch (code.ToUpper())
            {

                // Numeric and letter labels are stacked with the branch-name label that shares
                // their endpoint; a label may appear only once in a switch, so a new code goes
                // into the group of the endpoint it should use.
                case "1":
                case "杭州艾迪康":
                    return ConfigurationManager.AppSettings["hzPDFWebService"];
                case "2":
                case "南京艾迪康":
                    return ConfigurationManager.AppSettings["njPDFWebService"];
                case "3":
                case "福州艾迪康":
                    return ConfigurationManager.AppSettings["fzPDFWebService"];
                case "4":
                case "济南艾迪康":
                    return ConfigurationManager.AppSettings["jnPDFWebService"];
                case "5":
                case "合肥艾迪康":
                    return ConfigurationManager.AppSettings["hfPDFWebService"];
                case "6":
                case "上海艾迪康":
                // This four-character label matches only a code of exactly four characters,
                // because any code of five or more characters, other than the exempt full name, is
                // cut to five first.
                case "上海锦测":
                case "上海锦测医学检验所有限公司":
                    return ConfigurationManager.AppSettings["shPDFWebService"];
                case "7":
                case "南昌艾迪康":
                    return ConfigurationManager.AppSettings["ncPDFWebService"];
                case "8":
                case "X":
                case "Z":
                case "长沙艾迪康":
                    return ConfigurationManager.AppSettings["csPDFWebService"];
                case "F":
                case "长春艾迪康":
                    return ConfigurationManager.AppSettings["ccPDFWebService"];
                // This name label and G reach ccPDFWebService through separate returns, giving the
                // same result as stacking them with F.
                case "吉林艾迪康":
                    return ConfigurationManager.AppSettings["ccPDFWebService"];
                case "G":
                    return ConfigurationManager.AppSettings["ccPDFWebService"];
                case "N":
                case "郑州艾迪康":
                    return ConfigurationManager.AppSettings["zzPDFWebService"];
                case "B":
                case "北京艾迪康":
                    // A report type of ts or the Chinese word for microbiology, compared after
                    // trimming and lower-casing, selects bjPDFWebService2; any other value,
                    // including the default empty string, selects bjPDFWebService. Example: " TS "
                    // becomes "ts" and returns bjPDFWebService2. A null reporttype throws here,
                    // but only when a B, C or D branch is reached.
                    if (reporttype.Trim().ToLower().Equals("ts") || reporttype.Trim().ToLower().Equals("微生物"))
                    {
                        return ConfigurationManager.AppSettings["bjPDFWebService2"];
                    }
                    else
                    {
                        return ConfigurationManager.AppSettings["bjPDFWebService"];
                    }
                case "C":
                    // C and D repeat the report-type test of B word for word, so a change to that
                    // rule has to be made in all three branches.
                    if (reporttype.Trim().ToLower().Equals("ts") || reporttype.Trim().ToLower().Equals("微生物"))
                    {
                        return ConfigurationManager.AppSettings["bjPDFWebService2"];
                    }
                    else
                    {
                        return ConfigurationManager.AppSettings["bjPDFWebService"];
                    }
                case "D":
                    if (reporttype.Trim().ToLower().Equals("ts") || reporttype.Trim().ToLower().Equals("微生物"))
                    {
                        return ConfigurationManager.AppSettings["bjPDFWebService2"];
                    }
                    else
                    {
                        return ConfigurationManager.AppSettings["bjPDFWebService"];
                    }
                case "W":
                case "武汉艾迪康":
                    return ConfigurationManager.AppSettings["whPDFWebService"];
                case "H":
                case "沈阳艾迪康":
                    return ConfigurationManager.AppSettings["syPDFWebService"];
                case "K":
                case "成都艾迪康":
                    return ConfigurationManager.AppSettings["cdPDFWebService"];
                case "R":
                case "广州艾迪康":
                    return ConfigurationManager.AppSettings["gzPDFWebService"];
                case "Q":
                    return ConfigurationManager.AppSettings["kmPDFWebService"];
                // Any code not matched above, such as an empty string or a trimmed prefix that is
                // no label, gets hzPDFWebService instead of an error.
                default:
                    return ConfigurationManager.AppSettings["hzPDFWebService"];

            }
        }

        /// <summary>
        /// 基因及TCT出图地址
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string BlTctPicServiceUrl(string code)
        {
            // Unlike ServiceUrl, the code is not cut to five characters, so a name label matches
            // only when the whole code equals it, and report type plays no part; a null code
            // throws here.
            switch (code.ToUpper())
            {

                case "1":
                case "杭州艾迪康":
                    // Code 1 and its name label return a literal address instead of reading
                    // hzPDFWebService, so editing that setting changes the default branch below
                    // but not this case.
                    return "http://pdfservice.example/PdfWebService/PDFService.asmx";
                case "2":
                case "南京艾迪康":
                    return ConfigurationManager.AppSettings["njPDFWebService"];
                case "3":
                case "福州艾迪康":
                    return ConfigurationManager.AppSettings["fzPDFWebService"];
                case "4":
                case "济南艾迪康":
                    return ConfigurationManager.AppSettings["jnPDFWebService"];
                case "5":
                case "合肥艾迪康":
                    return ConfigurationManager.AppSettings["hfPDFWebService"];
                case "6":
                case "上海艾迪康":
                case "上海锦测":
                case "上海锦测医学检验所有限公司":
                    return ConfigurationManager.AppSettings["shPDFWebService"];
                case "7":
                case "南昌艾迪康":
                    return ConfigurationManager.AppSettings["ncPDFWebService"];
                case "8":
                case "X":
                case "Z":
                case "长沙艾迪康":
                    return ConfigurationManager.AppSettings["csPDFWebService"];
                case "F":
                case "长春艾迪康":
                    return ConfigurationManager.AppSettings["ccPDFWebService"];
                // Only F, G and the name label stacked with F lead to ccPDFWebService here; the
                // extra name label that ServiceUrl also sends there is absent, so it reaches the
                // default.
                case "G":
                    return ConfigurationManager.AppSettings["ccPDFWebService"];
                case "N":
                case "郑州艾迪康":
                    return ConfigurationManager.AppSettings["zzPDFWebService"];
                case "B":
                case "北京艾迪康":
                    // B, C and D always return bjPDFWebService in this lookup; bjPDFWebService2 is
                    // never chosen.
                    return ConfigurationManager.AppSettings["bjPDFWebService"];
                case "C":
                    return ConfigurationManager.AppSettings["bjPDFWebService"];
                case "D":
                    return ConfigurationManager.AppSettings["bjPDFWebService"];
                case "W":
                case "武汉艾迪康":
                    return ConfigurationManager.AppSettings["whPDFWebService"];
                case "H":
                case "沈阳艾迪康":
                    return ConfigurationManager.AppSettings["syPDFWebService"];
                case "K":
                case "成都艾迪康":
                    return ConfigurationManager.AppSettings["cdPDFWebService"];
                case "R":
                case "广州艾迪康":
                    return ConfigurationManager.AppSettings["gzPDFWebService"];
                case "Q":
                    return ConfigurationManager.AppSettings["kmPDFWebService"];
                default:
                    return ConfigurationManager.AppSettings["hzPDFWebService"];

            }
        }

        /// <summary>
        /// 从预约平台带过来的客户区域代码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string BlTctPicServiceUrlByRegion(string code)
        {
            // Region codes are the four-digit numbers 1001 to 1026 without 1010, each stacked with
            // a short name label and a full company-name label. The single characters used by the
            // other two lookups are not recognised, so "1" or "B" reaches the default.
            switch (code.ToUpper())
            {

                case "1001":
                case "杭州艾迪康":
                case "杭州艾迪康医学检验中心有限公司":
                    // Region 1001 returns the same literal address as code 1 in
                    // BlTctPicServiceUrl, not the hzPDFWebService setting that the default reads.
                    return "http://pdfservice.example/PdfWebService/PDFService.asmx";
                case "1002":
                case "上海艾迪康":
                case "上海艾迪康医学检验中心有限公司":
                case "上海锦测":
                case "上海锦测医学检验所有限公司":
                    return ConfigurationManager.AppSettings["shPDFWebService"];
                case "1003":
                case "合肥艾迪康":
                case "合肥艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["hfPDFWebService"];
                case "1004":
                case "济南艾迪康":
                case "济南艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["jnPDFWebService"];
                case "1005":
                case "北京艾迪康":
                case "北京艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["bjPDFWebService"];
                case "1006":
                case "南昌艾迪康":
                case "南昌艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["ncPDFWebService"];
                case "1007":
                case "福州艾迪康":
                case "福州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["fzPDFWebService"];
                case "1008":
                case "长春艾迪康":
                case "长春艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["ccPDFWebService"];
                case "1009":
                case "南京艾迪康":
                case "南京艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["njPDFWebService"];
                case "1011":
                case "沈阳艾迪康":
                case "沈阳艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["syPDFWebService"];
                case "1012":
                case "郑州艾迪康":
                case "郑州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["zzPDFWebService"];
                case "1013":
                case "长沙艾迪康":
                case "长沙艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["csPDFWebService"];
                case "1014":
                case "武汉艾迪康":
                case "武汉艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["whPDFWebService"];
                case "1015":
                case "成都艾迪康":
                case "成都艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["cdPDFWebService"];
                case "1016":
                case "广州艾迪康":
                case "广州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["gzPDFWebService"];
                // From 1017 on, the regions read settings that the other two lookups never use,
                // such as ynPDFWebService and tjPDFWebService; each must exist in appSettings, or
                // the result is null.
                case "1017":
                case "云南艾迪康":
                case "云南艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["ynPDFWebService"];
                case "1018":
                case "天津艾迪康":
                case "天津艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["tjPDFWebService"];
                case "1019":
                case "西安艾迪康":
                case "西安艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["xaPDFWebService"];
                case "1020":
                case "三明艾迪康":
                case "三明艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["smPDFWebService"];
                case "1021":
                case "重庆艾迪康":
                case "重庆艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["cqPDFWebService"];
                case "1022":
                case "南宁艾迪康":
                case "南宁艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["nnPDFWebService"];
                case "1023":
                case "青岛艾迪康":
                case "青岛艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["qdPDFWebService"];
                case "1024":
                case "深圳艾迪康":
                case "深圳艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["szPDFWebService"];
                case "1025":
                case "衢州艾迪康":
                case "衢州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["qzPDFWebService"];
                case "1026":
                case "上饶艾迪康":
                case "上饶艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["srPDFWebService"];
                // 1010 and every value outside the listed codes fall back to hzPDFWebService.
                default:
                    return ConfigurationManager.AppSettings["hzPDFWebService"];

            }
        }
    }
}
