/*
 * Builds report header settings in two forms: a row in a DataSet's configureInfo table, filled
 * from a database config row or from a hospital XML element, or a positional string array read
 * from such an element. GetXmlRptConfig picks the hospital element for a source from the file
 * named by the ReportConfigUrl app setting, turns it into an array and caches it per source
 * through CacheHelper. GetVersionXmlConfig does the same for version data, reading an area element
 * and falling back to the default area. Both array readers end each value with "$" and split, so
 * every array ends with an empty element.
 */
using System;
using System.Web;
using System.Data;
using System.Xml;
using Bravilia.Report.Model;
using System.Configuration;

namespace Bravilia.Report.Biz.Report
{
    /// <summary>
    /// Has no instance state; every member is static.
    /// </summary>
    public class ReadXml
    {
        //自定义报告配置缓存
        public const string C_CacheKey_CurrentXmlRptConfig = "C_CurrentXmlRptConfig";

        /// <summary>
        /// 读取配置信息存入数据集
        /// </summary>
        /// <param name="ds"></param>
        public static void ReadRptConfig(DataSet ds, DSReportConfig.T_ReportConfigRow _ReportConfigRow
            , DSReportConfig.T_ReportCateRow _ReportCateRow, string strRptName = "宫颈/阴道 液基细胞病理学检查报告")
        {
            // Each call adds exactly one row to configureInfo, and that table must already define
            // every column set here, or the DataRow indexer throws. Both codeImgUrl and logImgUrl
            // take LogImgUrl, and kftel is not set here, unlike in the XML overload.
            DataRow dr = ds.Tables["configureInfo"].NewRow();
            dr["titleName"] = _ReportConfigRow.Hospital;
            dr["reportName"] = strRptName;
            dr["titleEnName"] = _ReportConfigRow.TitleEnName;
            dr["codeImgUrl"] = _ReportConfigRow.LogImgUrl;
            dr["logImgUrl"] = _ReportConfigRow.LogImgUrl;
            dr["address"] = _ReportConfigRow.Address;
            dr["zipcode"] = _ReportConfigRow.Zipcode;
            dr["tel"] = _ReportConfigRow.Tel;
            dr["fax"] = _ReportConfigRow.Fax;
            dr["siteUrl"] = _ReportConfigRow.SiteUrl;

            dr["rptRmk1"] = _ReportConfigRow.RptRmk1;
            dr["rptRmk2"] = _ReportConfigRow.RptRmk2;
            dr["bltel"] = _ReportConfigRow.Bltel;
            ds.Tables["configureInfo"].Rows.Add(dr);
        }

        /// <summary>
        /// 读取配置文件中信息存入数据集
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="node"></param>
        public static void ReadRptConfig(DataSet ds, XmlNode node, string strRptName)
        {
            // A null node or one without children adds no row, so the table stays unchanged.
            if (node != null && node.HasChildNodes)
            {
                DataRow dr = ds.Tables["configureInfo"].NewRow();
                // The node must carry a name attribute: the attribute indexer gives null when it
                // is absent, and reading Value then throws NullReferenceException.
                dr["titleName"] = node.Attributes["name"].Value;
                dr["reportName"] = strRptName;
                XmlNodeList nodes = node.ChildNodes;
                foreach (XmlNode item in nodes)
                {
                    if (item != null)
                    {
                        // Children are matched by element name. Unknown names are skipped, a
                        // column with no matching child keeps its default value, and when a name
                        // repeats, the last child wins.
                        switch (item.Name)
                        {
                            case "titleEnName":
                                dr["titleEnName"] = item.InnerText;
                                break;
                            case "codeImgUrl":
                                dr["codeImgUrl"] = item.InnerText;
                                break;
                            case "logImgUrl":
                                dr["logImgUrl"] = item.InnerText;
                                break;
                            case "address":
                                dr["address"] = item.InnerText;
                                break;
                            case "zipcode":
                                dr["zipcode"] = item.InnerText;
                                break;
                            case "tel":
                                dr["tel"] = item.InnerText;
                                break;
                            case "fax":
                                dr["fax"] = item.InnerText;
                                break;
                            case "siteUrl":
                                dr["siteUrl"] = item.InnerText;
                                break;
                            case "rptRmk1":
                                dr["rptRmk1"] = item.InnerText;
                                break;
                            case "rptRmk2":
                                dr["rptRmk2"] = item.InnerText;
                                break;
                            case "bltel":
                                dr["bltel"] = item.InnerText;
                                break;
                            case "kftel":
                                dr["kftel"] = item.InnerText;
                                break;                                                        
                        }                                             
                    }
                }
                // The row is added only after all children have been read, so a throw partway
                // through leaves the table unchanged.
                ds.Tables["configureInfo"].Rows.Add(dr);
            }
        }

        /// <summary>
        /// 读取配置文件中信息
        /// </summary>
        /// <param name="ds1"></param>
        /// <param name="node"></param>
        public static string[] ReadRptConfig(DataSet ds1 = null, XmlNode node = null)
        {
            // The result is positional: the order of the appends below fixes the array index that
            // each value lands at for callers.
            string strRtn = "";
            if (node != null)
            {
                // Each value is followed by "$". For example, name="A", isShowSignature="1", no
                // isShowPZR, then children titleEnName "E" and tel "T", no isShowSHYS and
                // isShowJYYS="0" give "A$1$E$T$$0$". This splits into A, 1, E, T, empty, 0 and
                // empty.
                strRtn = node.Attributes["name"].Value + "$";
                // isShowSignature and isShowPZR add an element only when present, so leaving one
                // out shifts every later index.
                if(node.Attributes["isShowSignature"]!=null)
                    strRtn = strRtn + node.Attributes["isShowSignature"].Value + "$";
                if (node.Attributes["isShowPZR"] != null)
                    strRtn = strRtn + node.Attributes["isShowPZR"].Value + "$";
                if (node.HasChildNodes)
                {                    
                    XmlNodeList nodes = node.ChildNodes;
                    foreach (XmlNode item in nodes)
                    {
                        if (item != null)
                        {
                            // Child values are appended in document order, not in the order of the
                            // cases. Other elements, such as codeImgUrl or rptRmk1, add nothing. A
                            // value that contains "$" is split into extra elements.
                            switch (item.Name)
                            {
                                case "titleEnName":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;                               
                                case "address":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                                case "zipcode":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                                case "tel":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                                case "fax":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                                case "siteUrl":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                                case "bltel":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                                case "kftel":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                                case "jyys":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                                case "shys":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                                case "pzr":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                            }
                        }
                    }
                }
                // These two attributes always take one slot each, empty when missing. So for a
                // non-null node the last three elements are the SHYS value, the JYYS value and the
                // empty trailing element.
                if (node.Attributes["isShowSHYS"] != null)
                    strRtn = strRtn + node.Attributes["isShowSHYS"].Value + "$";
                else
                    strRtn = strRtn + "$";

                if (node.Attributes["isShowJYYS"] != null)
                    strRtn = strRtn + node.Attributes["isShowJYYS"].Value + "$";
                else
                    strRtn = strRtn + "$";
            }

            // Only a null node leaves the string empty and returns null. The smallest non-null
            // result is name="A" with nothing else: "A$$$" gives A and three empty elements.
            return strRtn == "" ? null : strRtn.Split('$');
        }

        /// <summary>
        /// 获取配置文件中报告信息
        /// </summary>
        public static string[] GetXmlRptConfig(HttpContext context, string source, string code, DataSet ds)
        {
            string cacheKey = C_CacheKey_CurrentXmlRptConfig + source;
            // These source and code pairs get no header data. Null is returned before the cache is
            // touched, so their result is never stored under the source's key.
            switch (source)
            {
                case "南京":
                    if (code == "2K1002")
                        return null;
                    break;
                case "长沙":
                    if (code == "XZZ995" || code == "XZZ996" || code == "XZZ997" || code == "XZZ998")
                        return null;
                    break;
                case "成都":
                    if (code == "KZ0001")
                        return null;
                    break;
                case "沈阳":
                    if (code == "HZ1001")
                        return null;
                    break;
            }

            // A missing entry and a cached null both count as a miss, so a source whose element
            // cannot be found rereads the file on every call.
            if (!CacheHelper.IsExist(cacheKey) || (string[])CacheHelper.GetCache(cacheKey) == null)
            {
                XmlDocument doc = new XmlDocument();
                XmlNode node = null;
                // Requires the ReportConfigUrl app setting; when it is absent, the indexer gives
                // null and ToString throws. Server.MapPath resolves the path against the web
                // application, so a live HttpContext is needed.
                string strFilePath = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
                try
                {
                    // Load failures reach the caller, and nothing is cached for that attempt.
                    doc.Load(context.Server.MapPath(strFilePath));
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // Maps the source name to a hospital element key, and any source without a case
                // uses the element keyed default. The code checks in the Nanjing, Changsha,
                // Shenyang and Chengdu cases match the early returns and leave node null for those
                // pairs.
                switch (source)
                {
                    default:
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='default']");
                        break;
                    case "杭州":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Hangzhou']");
                        break;
                    case "南京":
                        if (code != "2K1002")
                            node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanjing']");
                        break;
                    case "福州":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Fuzhou']");
                        break;
                    case "济南":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Jinan']");
                        break;
                    case "合肥":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Hefei']");
                        break;
                    case "上海":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shanghai']");
                        break;
                    case "南昌":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanchang']");
                        break;
                    case "长沙":
                        if (code != "XZZ995" && code != "XZZ996" && code != "XZZ997" && code != "XZZ998")
                            node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changsha']");
                        break;
                    case "长春":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changchun']");
                        break;
                    case "郑州":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Zhengzhou']");
                        break;
                    case "北京":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Beijing']");
                        break;
                    case "武汉":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Wuhan']");
                        break;
                    case "沈阳":
                        if (code != "HZ1001")
                            node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shenyang']");
                        break;
                    case "成都":
                        if (code != "KZ0001")
                            node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Chengdu']");
                        break;
                    case "广州":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Guangzhou']");
                        break;
                    case "云南":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Yunnan']");
                        break;
                    case "天津":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Tianjin']");
                        break;
                    case "三明":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Sanming']");
                        break;
                    case "西安":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Xian']");
                        break;
                    case "重庆":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Chongqing']");
                        break;
                    case "本地":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='AllBranchCompany']");
                        break;
                    case "南宁":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanning']");
                        break;
                    case "青岛":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='QingDao']");
                        break;
                    case "深圳":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shenzhen']");
                        break;
                    case "衢州":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='QuZhou']");
                        break;
                    case "上饶":
                        node = doc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shangrao']");
                        break;
                }

                // When no element matches, node is null and so is the array. It is still inserted
                // with the argument 30, but the check above treats the cached null as a miss next
                // time.
                string[] strRptInfo = ReadXml.ReadRptConfig(null, node);
                CacheHelper.Insert(cacheKey, strRptInfo, 30);
                return strRptInfo;
            }
            else
            {
                try
                {
                    // If the cached value is not a string array, the cast throws and null is
                    // returned.
                    return (string[])CacheHelper.GetCache(cacheKey);
                }
                catch
                {
                    return null;
                }
            }
        }

        public static Object GetVersionXmlConfig(HttpContext context)
        {
            // The Organization app setting must exist, or ToString throws. Its value names the
            // cache key: area X gives VersionNumber_X.
            string area = ConfigurationManager.AppSettings["Organization"].ToString();
            string cacheKey = "VersionNumber_" + area;
            // Only the key's existence is checked, not the stored value. Whatever the two-argument
            // overload returns, null included, is inserted, and the method returns what the cache
            // then holds, typed as Object.
            if (!CacheHelper.IsExist(cacheKey))
            {
                string[] rtnArr = GetVersionXmlConfig(context, area);
                CacheHelper.Insert(cacheKey, rtnArr);
            }
            return CacheHelper.GetCache(cacheKey);
        }

        /// <summary>
        /// Reads version data for one area from the file named by the VersionConfigUrl app setting,
        /// and reads the default area when that area gives nothing.
        /// </summary>
        public static string[] GetVersionXmlConfig(HttpContext context, string area)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node = null;
            string[] rtnArr = null;
            // Every exception is swallowed and null is returned, whether it comes from a missing
            // setting, a failed load or an invalid XPath.
            try
            {
                string strFilePath = ConfigurationManager.AppSettings["VersionConfigUrl"].ToString();
                doc.Load(context.Server.MapPath(strFilePath));
                // The area is placed between single quotes in the XPath. An area containing an
                // apostrophe makes the expression invalid, which ends in the catch below.
                node = doc.SelectSingleNode("/VersionConfigInfo/area[@key='" + area + "']");
                rtnArr = ReadVersionConfig(node);
                // A null array means the area element is missing or gives no values, and only then
                // is the default element read.
                if (rtnArr == null)
                {
                    node = doc.SelectSingleNode("/VersionConfigInfo/area[@key='default']");
                    rtnArr = ReadVersionConfig(node);
                }
            }
            catch (Exception)
            {
            }
            return rtnArr;
        }

        public static string[] ReadVersionConfig(XmlNode node)
        {
            string strRtn = "";
            if (node != null)
            {
                if (node.HasChildNodes)
                {
                    // Only the area's first child node is examined. Enumerating it walks that
                    // child's own children, so code, desc and other must sit two levels below the
                    // area element, and later children of the area are not read.
                    XmlNode nodes = node.FirstChild;
                    foreach (XmlNode item in nodes)
                    {
                        if (item != null)
                        {
                            // Values are appended in document order with "$" after each. For
                            // example, code "2" then desc "D" give "2$D$", which splits into 2, D
                            // and an empty element.
                            switch (item.Name)
                            {
                                case "code":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                                case "desc":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                                case "other":
                                    strRtn = strRtn + item.InnerText + "$";
                                    break;
                            }
                        }
                    }
                }
            }

            // A null node or no matching element gives an empty string and null, which the caller
            // takes as the cue to read the default area.
            return strRtn == "" ? null : strRtn.Split('$');
        }
    }
}
