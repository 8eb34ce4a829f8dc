/*
 * Reads the site's release version from an XML config and exposes it as a WebReleaseVersion. All
 * the work happens in the DataPermission constructor: it reads the config for the current request
 * and fills versionInfo. Any failure or short result yields an empty version number instead of an
 * exception.
 */
using System;
using System.Web;
using Bravilia.Report.Configuration;


namespace Bravilia.Report.Biz.Report {
    #region DataPermissionClass

    public class DataPermission {
        /// <summary>
        /// Each access builds a new object, so the XML config is read again every time.
        /// </summary>
        public static DataPermission Instance {
            get {
                return new DataPermission();
            }
        }

        private WebReleaseVersion _versionInfo;

        public DataPermission() {

            #region 获得设定

            try {

                // The cast throws if the result is not a string array. That exception, like any
                // other in this block, is caught below.
                string[] rpmc = (string[])ReadXml.GetVersionXmlConfig(HttpContext.Current);

                //获取网站发布版本号
                if (rpmc != null && rpmc.Length > 3) {
                    string version_abbreviation = "";
                    // The abbreviation is the first four characters, taken only when the version
                    // is longer than four characters. For "2.3.15" it is "2.3."; for "1.0" or
                    // "1.00" it stays "".
                    if (!String.IsNullOrEmpty(rpmc[0]) && rpmc[0].Length > 4) {
                        version_abbreviation = rpmc[0].Substring(0, 4);
                    }
                    // At least four elements are required, though only the first two are used.
                    versionInfo = new WebReleaseVersion {
                        versionNumber = rpmc[0],
                        versionNumber_abbreviation = version_abbreviation,
                        releaseContent = rpmc[1]
                    };
                } else {
                    // With too few elements, versionNumber is "" and the other two properties stay
                    // null.
                    versionInfo = new WebReleaseVersion {
                        versionNumber = ""
                    };
                }
            }
            catch {
                // A failed read produces the same fallback as a short result.
                versionInfo = new WebReleaseVersion {
                    versionNumber = ""
                };
            } 
            #endregion

            
        }

        public WebReleaseVersion versionInfo
        {
            get { return _versionInfo; }
            set { this._versionInfo = value; }
        }
    }
    #endregion

    /// <summary>
    /// 此类为web系统的发布版本信息类，如果web系统信息发生改变，请在此类中做修改。
    /// </summary>
    public class WebReleaseVersion
    {

        private string _version_Number;
        /// <summary>
        /// 版本号
        /// </summary>
        public string versionNumber
        {
            get { return _version_Number; }
            set { _version_Number = value; }
        }

        private string _version_Number_abbreviation;
        /// <summary>
        /// 版本号缩写
        /// </summary>
        public string versionNumber_abbreviation
        {
            get { return _version_Number_abbreviation; }
            set { _version_Number_abbreviation = value; }
        }

        private string _release_Content;
        /// <summary>
        /// 发布内容
        /// </summary>
        public string releaseContent
        {
            get { return _release_Content; }
            set { _release_Content = value; }
        }
    }
}
