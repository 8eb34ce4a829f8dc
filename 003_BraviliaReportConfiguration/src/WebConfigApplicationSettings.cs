/*
 * Reads application settings by name from the configuration file's appSettings section through
 * ConfigurationManager and serves them as IApplicationSettings, so an instance can be handed to
 * ApplicationSettingsFactory.InitializeApplicationSettingsFactory and later returned by
 * GetApplicationSettings. Each property getter does its own lookup on every read and the class
 * holds no fields, so one instance behaves like any other. A missing key gives null for a string
 * property and false for PDFMapping. Several properties further down are not declared on the
 * interface and can be read only through this class type.
 */
using System.Configuration;

namespace Bravilia.Report.Configuration
{
    /// <summary>
    /// AppSetting
    /// </summary>
    public class WebConfigApplicationSettings : IApplicationSettings
    {
        /// <summary>
        /// log4net的名字
        /// </summary>
        public string LoggerName
        {
            // The getter adds no default, so when LoggerName is absent from configuration callers
            // receive null unchanged.
            get { return ConfigurationManager.AppSettings["LoggerName"]; }
        }

        /// <summary>
        /// TctVer reads a key spelled exactly like the property; the key is a separate string
        /// literal, so renaming the property does not rename the configuration entry.
        /// </summary>
        public string TctVer
        {
            get
            {
                return ConfigurationManager.AppSettings["TctVer"];
            }
        }

        /// <summary>
        /// Janrain登入验证需要的AppKey
        /// </summary>
        public string JanrainApiKey
        {
            get
            {
                return ConfigurationManager.AppSettings["JanrainApiKey"];
            }
        }


        /// <summary>
        ///登录连接字符串 
        /// </summary>
        public string Connection
        {
            get
            {
                // The connection value is returned as the raw configuration string, with no
                // parsing or validation in this getter.
                return ConfigurationManager.AppSettings["Connection"];
            }

        }

        /// <summary>
        ///签字单 
        /// </summary>
        public string SignPath
        {
            get
            {
                return ConfigurationManager.AppSettings["SignPath"];
            }
        }

        /// <summary>
        ///生成的pdf地址 
        /// </summary>
        public string RptPath
        {
            get
            {
                return ConfigurationManager.AppSettings["RptPath"];
            }
        }

        /// <summary>
        /// 图片地址 
        /// </summary>
        public string BLPath
        {
            get
            {
                return ConfigurationManager.AppSettings["BLPath"];
            }
        }

        /// <summary>
        /// 高深异常管理地址
        /// </summary>
        public string GsYcPath
        {
            get
            {
                return ConfigurationManager.AppSettings["GsYcPath"];
            }
        }

        public string PicPath
        {
            get
            {
                return ConfigurationManager.AppSettings["PicPath"];
            }
        }

        /// <summary>
        /// 返回生成报告的数据库连接
        /// </summary>
        public string ReportConnection
        {
            get
            {
                // Reads the key sqlCon rather than a key named after the property, so
                // configuration must define sqlCon for ReportConnection to be non-null; an entry
                // named ReportConnection would not be read.
                return ConfigurationManager.AppSettings["sqlCon"];
            }
        }

        /// <summary>
        ///  杭州
        /// </summary>
        public string Hangzhou
        {
            get
            {
                // Hangzhou and the city properties after it each read a key with the same spelling
                // as the property and return that string, or null when the key is absent.
                return ConfigurationManager.AppSettings["Hangzhou"];
            }
        }

        /// <summary>
        ///  南京
        /// </summary>
        public string Nanjing
        {
            get
            {
                return ConfigurationManager.AppSettings["Nanjing"];
            }
        }

        /// <summary>
        /// 福州
        /// </summary>
        public string Fuzhou
        {
            get
            {
                return ConfigurationManager.AppSettings["Fuzhou"];
            }
        }

        /// <summary>
        /// 济南
        /// </summary>
        public string Jinan
        {
            get
            {
                return ConfigurationManager.AppSettings["Jinan"];
            }
        }

        /// <summary>
        /// 合肥
        /// </summary>
        public string Hefei
        {
            get
            {
                return ConfigurationManager.AppSettings["Hefei"];
            }
        }

        /// <summary>
        /// 上海
        /// </summary>
        public string Shanghai
        {
            get
            {
                return ConfigurationManager.AppSettings["Shanghai"];
            }
        }

        /// <summary>
        /// 南昌
        /// </summary>
        public string Nanchang
        {
            get
            {
                return ConfigurationManager.AppSettings["Nanchang"];
            }
        }

        /// <summary>
        /// 长沙
        /// </summary>
        public string Changsha
        {
            get
            {
                return ConfigurationManager.AppSettings["Changsha"];
            }
        }

        /// <summary>
        /// 西安
        /// </summary>
        public string Xian
        {
            // Xian is not declared on IApplicationSettings, so code holding the
            // IApplicationSettings reference from
            // ApplicationSettingsFactory.GetApplicationSettings cannot see it without casting to
            // this class.
            get
            {
                return ConfigurationManager.AppSettings["Xian"];
            }
        }

        /// <summary>
        /// 长春
        /// </summary>
        public string Changchun
        {
            get
            {
                return ConfigurationManager.AppSettings["Changchun"];
            }
        }

        /// <summary>
        /// 郑州
        /// </summary>
        public string Zhengzhou
        {
            get
            {
                return ConfigurationManager.AppSettings["Zhengzhou"];
            }
        }

        /// <summary>
        /// 北京
        /// </summary>
        public string Beijing
        {
            get
            {
                return ConfigurationManager.AppSettings["Beijing"];
            }
        }

        /// <summary>
        /// 武汉
        /// </summary>
        public string Wuhan
        {
            get
            {
                return ConfigurationManager.AppSettings["Wuhan"];
            }
        }

        /// <summary>
        /// 沈阳
        /// </summary>
        public string Shenyang
        {
            get
            {
                return ConfigurationManager.AppSettings["Shenyang"];
            }
        }

        /// <summary>
        /// 成都
        /// </summary>
        public string Chengdu
        {
            get
            {
                return ConfigurationManager.AppSettings["Chengdu"];
            }
        }

        /// <summary>
        /// 广州
        /// </summary>
        public string Guangzhou
        {
            // Like Xian, Guangzhou exists only on this class and not on the interface.
            get
            {
                return ConfigurationManager.AppSettings["Guangzhou"];
            }
        }

        /// <summary>
        /// 微流控
        /// </summary>
        public string MicroPzr
        {
            get
            {
                return ConfigurationManager.AppSettings["MicroPzr"];
            }
        }

        /// <summary>
        /// 登录下载TCT页面
        /// </summary>
        public string LoginUrl
        {
            get
            {
                return ConfigurationManager.AppSettings["LoginUrl"];
            }
        }

        public string Computer
        {
            get
            {
                // Computer reads the lower-case key computername, not "Computer"; the
                // configuration entry must use that spelling.
                return ConfigurationManager.AppSettings["computername"];
            }
        }
        public string WebUser
        {
            get
            {
                return ConfigurationManager.AppSettings["WebUser"];
            }
        }
        public string WebUserPwd
        {
            get
            {
                // WebUserPwd is returned exactly as stored in configuration; this getter applies
                // no transformation.
                return ConfigurationManager.AppSettings["WebUserPwd"];
            }
        }


        /// <summary>
        /// PDFPath
        /// </summary>
        public string SharePath
        {
            get
            {
                // The local variable adds no processing: the value goes back as read, null when
                // SharePath is absent.
                var e = ConfigurationManager.AppSettings["SharePath"];
                return e;
            }


        }

        /// <summary>
        /// 图片签名
        /// </summary>
        public string Signature
        {
            get
            {
                return ConfigurationManager.AppSettings["Signature"];
            }

        }

        /// <summary>
        /// 静态HTML地址
        /// </summary>
        public string BlSharePath
        {
            get
            {
                return ConfigurationManager.AppSettings["BlSharePath"];
            }

        }

        /// <summary>
        ///WEB签字单 
        /// </summary>
        public string SignPathCS
        {
            get
            {
                return ConfigurationManager.AppSettings["SignPathCS"];
            }
        }

        /// <summary>
        /// pdf存储地址，高通Q01报告图片
        /// </summary>
        public string FlowCellPdfPath
        {
            get
            {
                return ConfigurationManager.AppSettings["FlowCellPdfPath"];
            }

        }

        /// <summary>
        /// 报告虚拟目录BLSharePath
        /// </summary>
        public string Virtualbl
        {
            get
            {
                return ConfigurationManager.AppSettings["Virtualbl"];
            }
        }

        /// <summary>
        /// TCT虚拟目录
        /// </summary>
        public string VirtualTCT
        {
            get
            {
                return ConfigurationManager.AppSettings["VirtualTCT"];
            }
        }

        /// <summary>
        /// 硬盘
        /// </summary>
        public string Diskpath
        {
            get
            {
                return ConfigurationManager.AppSettings["Diskpath"];
            }
        }

        /// <summary>
        /// TCT压缩存储访问地址
        /// </summary>
        public string TCTPath
        {
            get
            {
                // TCTPath reads the key tctPath with a lower-case first letter, which differs from
                // the property's casing.
                return ConfigurationManager.AppSettings["tctPath"];
            }
        }


        /// <summary>
        /// 账单pdf路径是否做映射
        /// </summary>
        public bool PDFMapping
        {
            get
            {
                // Compares the raw string with "1": a value of "1" gives true, while "true", "01",
                // " 1" or a missing key (null) all give false, so only that exact string turns
                // mapping on.
                return ConfigurationManager.AppSettings["PDFMapping"] == "1";
            }
        }

        /// <summary>
        /// PGDirectory, YCDirectory and GSDirectory are independent keys read without any check of
        /// PDFMapping; any decision to use them only when mapping is on rests with callers.
        /// </summary>
        public string PGDirectory
        {
            get
            {
                return ConfigurationManager.AppSettings["PGDirectory"];
            }
        }
        public string YCDirectory
        {
            get
            {
                return ConfigurationManager.AppSettings["YCDirectory"];
            }
        }

        public string GSDirectory
        {
            get
            {
                return ConfigurationManager.AppSettings["GSDirectory"];
            }
        }

        /// <summary>
        /// NotFoundPdfPath is absent from IApplicationSettings and is reachable only through this
        /// class type.
        /// </summary>
        public string NotFoundPdfPath
        {
            get
            {
                return ConfigurationManager.AppSettings["NotFoundPdfPath"];
            }
        }

        public string MoceuleDirectory
        {
            get
            {
                return ConfigurationManager.AppSettings["MoceuleDirectory"];
            }
        }

        public string CellDirectory
        {
            get
            {
                return ConfigurationManager.AppSettings["CellDirectory"];
            }
        }

        public string CqscDirectory
        {
            get
            {
                return ConfigurationManager.AppSettings["CqscDirectory"];
            }
        }
        public string AllPdfpath
        {
            get
            {
                // AllPdfpath reads the short key allpdf, not a key named after the property; like
                // NotFoundPdfPath it has no interface counterpart.
                return ConfigurationManager.AppSettings["allpdf"];
            }
        }
        /// <summary>
        /// 获取报白模板路径
        /// </summary>
        public string BlwtTemplate
        {
            get
            {
                // From here through GshjTemplate the template getters read keys starting with a
                // lower-case letter (blwtTemplate, blytTemplate, xbzdTemplate and so on) while the
                // properties start upper case; configuration must use the spelling in these
                // literals.
                return ConfigurationManager.AppSettings["blwtTemplate"];
            }
        }
        /// <summary>
        /// 获取Paraflo模板路径
        /// </summary>
        public string BlytTemplate
        {
            get
            {
                return ConfigurationManager.AppSettings["blytTemplate"];
            }
        }
        /// <summary>
        /// 获取下保字典模板路径
        /// </summary>
        public string XbzdTemplate
        {
            get
            {
                return ConfigurationManager.AppSettings["xbzdTemplate"];
            }
        }

        /// <summary>
        /// 获取 A5下保子单模板路径
        /// </summary>
        public string XbzdTemplateA5
        {
            get
            {
                // XbzdTemplateA5 and XbzdTemplate read separate keys with no fallback between
                // them, so a missing xbzdTemplateA5 yields null even when xbzdTemplate is set.
                return ConfigurationManager.AppSettings["xbzdTemplateA5"];
            }
        }

        /// <summary>
        /// 获取下保泛括分子单模板路径
        /// </summary>
        public string XbfukTemplate
        {
            get
            {
                return ConfigurationManager.AppSettings["xbfukTemplate"];
            }
        }
        /// <summary>
        /// 获取质检失败下保泛括分子单模板路径
        /// </summary>
        public string YjbcxbxTemplate
        {
            get
            {
                return ConfigurationManager.AppSettings["yjbcxbxTemplate"];
            }
        }
        /// <summary>
        /// 获取文库建库报告模板路径
        /// </summary>
        public string WhjcTemplate
        {
            get
            {
                return ConfigurationManager.AppSettings["whjcTemplate"];
            }
        }
        /// <summary>
        /// 获取关闭重检报告模板路径
        /// </summary>
        public string GshjTemplate
        {
            get
            {
                return ConfigurationManager.AppSettings["gshjTemplate"];
            }
        }
        /// <summary>
        /// 获取证实消 A4模板路径
        /// </summary>
        public string ZzxTemplateA4
        {
            get
            {
                // From ZzxTemplateA4 onward the keys keep the property's capitalised spelling,
                // unlike the lower-case template keys above; the A4 and A5 variants are distinct
                // entries.
                return ConfigurationManager.AppSettings["ZzxTemplateA4"];
            }
        }
        /// <summary>
        /// 获取证实消A5模板路径
        /// </summary>
        public string ZzxTemplateA5
        {
            get
            {
                return ConfigurationManager.AppSettings["ZzxTemplateA5"];
            }
        }
        /// <summary>
        /// 获取阴性对照A4模板路径
        /// </summary>
        public string KszdTemplateA4
        {
            get
            {
                // None of the template getters appear on IApplicationSettings, so callers need
                // this concrete type to read KszdTemplateA4 or any other template path.
                return ConfigurationManager.AppSettings["KszdTemplateA4"];
            }
        }
    }
}
