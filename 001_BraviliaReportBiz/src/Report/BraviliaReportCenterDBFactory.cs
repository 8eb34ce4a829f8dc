/*
 * Maps a lab name string to a connection string stored in the application's appSettings section.
 * One method picks the center database and the other picks the LIS database. Both switch on the
 * exact name. A short name and one or more full registered names share one case and so resolve to
 * the same key. Any name not listed, including null, the empty string, or a listed name with extra
 * spaces, falls to a fallback key. Neither method opens a connection; callers receive only the
 * configured string.
 */
using System.Configuration;

namespace Bravilia.Report.Biz.Report
{
    /// <summary>
    /// Stateless static lookup; each call reads appSettings again, so the result reflects whatever
    /// the configuration currently holds for the chosen key.
    /// </summary>
    public static class BraviliaReportCenterDBFactory
    {
        /// <summary>
        /// Returns the center-database connection string for the given lab name, or null when the
        /// chosen key is missing from appSettings.
        /// </summary>
        public static string CenterDBConn(string shosiptal)
        {
            // Matching is ordinal and case-sensitive. For example, a listed full name followed by
            // a trailing space matches no case and returns the centerConnection value. A C# string
            // switch sends null to default rather than throwing.
            switch (shosiptal)
            {
                case "杭州艾迪康":
                case "杭州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["hzConnection"];
                case "上海艾迪康":
                case "上海锦测":
                case "上海锦测医学检验所有限公司":
                case "上海艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["shConnection"];
                case "合肥艾迪康":
                case "合肥艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["hfConnection"];
                case "济南艾迪康":
                case "济南艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["jnConnection"];
                case "北京艾迪康":
                case "北京艾迪康医学检验所有限公司":
                case "北京艾迪康医学检验实验室有限公司":
                    return ConfigurationManager.AppSettings["bjConnection"];
                case "南昌艾迪康":
                case "南昌艾迪康医学检验中心有限公司":
                case "南昌艾迪康医学检验实验室有限公司":
                    return ConfigurationManager.AppSettings["ncConnection"];
                case "福州艾迪康":
                case "福州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["fzConnection"];
                case "长春艾迪康":
                case "长春艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["ccConnection"];
                case "南京艾迪康":
                case "南京艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["njConnection"];
                case "沈阳艾迪康":
                case "沈阳艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["syConnection"];
                case "郑州艾迪康":
                case "郑州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["zzConnection"];
                case "长沙艾迪康":
                case "长沙艾迪康医学检验所有限公司":
                    return ConfigurationManager.AppSettings["csConnection"];
                case "武汉艾迪康":
                case "武汉艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["whConnection"];
                case "成都艾迪康":
                case "成都艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["ccConnection"];
                case "广州艾迪康":
                case "广州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["gzConnection"];
                case "云南艾迪康":
                case "云南艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["ynConnection"];
                case "天津艾迪康":
                case "天津艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["tjConnection"];
                case "西安艾迪康":
                case "西安艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["xaConnection"];
                case "三明艾迪康":
                case "三明艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["smConnection"];
                case "重庆艾迪康":
                case "重庆艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["cqConnection"];
                case "南宁艾迪康":
                case "南宁艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["nnConnection"];
                case "青岛艾迪康":
                case "青岛艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["qdConnection"];
                case "深圳艾迪康":
                case "深圳艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["szConnection"];
                case "衢州艾迪康":
                case "衢州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["qzConnection"];
                case "上饶艾迪康":
                case "上饶艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["srConnection"];
                case "厦门艾迪康":
                case "厦门艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["xmConnection"];
                // Every unrecognized name, null included, lands here, so callers can get a working
                // connection without knowing every site name.
                default:
                    return ConfigurationManager.AppSettings["centerConnection"];
            }
        }

        /// <summary>
        /// Returns the LIS-database connection string for the given lab name. Its name list
        /// parallels CenterDBConn, but each case reads a key ending in LisConnection.
        /// </summary>
        public static string LisDBConn(string shosiptal)
        {
            // Uses the same exact, case-sensitive matching as CenterDBConn. Adding a site requires
            // a case here and a matching key in configuration, or the lookup returns null.
            switch (shosiptal)
            {
                case "杭州艾迪康":
                case "杭州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["hzLisConnection"];
                case "上海艾迪康":
                case "上海锦测":
                case "上海锦测医学检验所有限公司":
                case "上海艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["shLisConnection"];
                case "合肥艾迪康":
                case "合肥艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["hfLisConnection"];
                case "济南艾迪康":
                case "济南艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["jnLisConnection"];
                case "北京艾迪康":
                case "北京艾迪康医学检验所有限公司":
                case "北京艾迪康医学检验实验室有限公司":
                    return ConfigurationManager.AppSettings["bjLisConnection"];
                case "南昌艾迪康":
                case "南昌艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["ncLisConnection"];
                case "福州艾迪康":
                case "福州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["fzLisConnection"];
                case "长春艾迪康":
                case "长春艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["ccLisConnection"];
                case "南京艾迪康":
                case "南京艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["njLisConnection"];
                case "沈阳艾迪康":
                case "沈阳艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["syLisConnection"];
                case "郑州艾迪康":
                case "郑州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["zzLisConnection"];
                case "长沙艾迪康":
                case "长沙艾迪康医学检验所有限公司":
                    return ConfigurationManager.AppSettings["csLisConnection"];
                case "武汉艾迪康":
                case "武汉艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["whLisConnection"];
                case "成都艾迪康":
                case "成都艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["cdLisConnection"];
                case "广州艾迪康":
                case "广州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["gzLisConnection"];
                case "云南艾迪康":
                case "云南艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["ynLisConnection"];
                case "天津艾迪康":
                case "天津艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["tjLisConnection"];
                case "西安艾迪康":
                case "西安艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["xaLisConnection"];
                case "三明艾迪康":
                case "三明艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["smLisConnection"];
                case "重庆艾迪康":
                case "重庆艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["cqLisConnection"];
                case "南宁艾迪康":
                case "南宁艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["nnLisConnection"];
                case "青岛艾迪康":
                case "青岛艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["qdLisConnection"];
                case "深圳艾迪康":
                case "深圳艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["szLisConnection"];
                case "衢州艾迪康":
                case "衢州艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["qzLisConnection"];
                case "上饶艾迪康":
                case "上饶艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["srLisConnection"];
                case "厦门艾迪康":
                case "厦门艾迪康医学检验中心有限公司":
                    return ConfigurationManager.AppSettings["xmLisConnection"];
                // The fallback key here is "Connection", not "centerConnection", so an unknown
                // name resolves to different settings in the two methods.
                default:
                    return ConfigurationManager.AppSettings["Connection"];
            }
        }
    }
}
