namespace Bravilia.Report.Configuration
{
    /// <summary>
    /// 程序配置应用
    /// </summary>
    public interface IApplicationSettings
    {
        /// <summary>
        /// log4net的名字
        /// </summary>
        string LoggerName { get; }

        /// <summary>
        /// TCT版本号
        /// </summary>
        string TctVer { get; }
        /// <summary>
        /// Janrain验证需要的AppKey
        /// </summary>
        string JanrainApiKey { get; }
        /// <summary>
        ///登录连接字符串 
        /// </summary>
        string Connection { get; }

        /// <summary>
        ///签字单 
        /// </summary>
        string SignPath { get; }

        /// <summary>
        ///生成的pdf地址 
        /// </summary>
        string RptPath { get; }

        /// <summary>
        /// 图片地址 
        /// </summary>
        string BLPath { get; }
        /// <summary>
        /// 高深异常管理地址
        /// </summary>
        string GsYcPath { get; }

        /// <summary>
        /// Picture path; the interface says nothing about its format, and the class returns null
        /// when the key is missing.
        /// </summary>
        string PicPath { get; }
        /// <summary>
        /// APP统计数据库链接
        /// </summary>
        string ReportConnection { get; }

        /// <summary>
        /// 杭州
        /// </summary>
        string Hangzhou { get; }

        /// <summary>
        ///  南京
        /// </summary>
        string Nanjing { get; }

        /// <summary>
        /// 福州
        /// </summary>
        string Fuzhou { get; }

        /// <summary>
        /// 济南
        /// </summary>
        string Jinan { get; }

        /// <summary>
        /// 合肥
        /// </summary>
        string Hefei { get; }

        /// <summary>
        /// 上海
        /// </summary>
        string Shanghai { get; }

        /// <summary>
        /// 南昌
        /// </summary>
        string Nanchang { get; }

        /// <summary>
        /// 长沙
        /// </summary>
        string Changsha { get; }



        /// <summary>
        /// 长春
        /// </summary>
        string Changchun { get; }

        /// <summary>
        /// 郑州
        /// </summary>
        string Zhengzhou { get; }

        /// <summary>
        /// 北京
        /// </summary>
        string Beijing { get; }

        /// <summary>
        /// 武汉
        /// </summary>
        string Wuhan { get; }

        /// <summary>
        /// 沈阳
        /// </summary>
        string Shenyang { get; }

        /// <summary>
        /// 成都
        /// </summary>
        string Chengdu { get; }
        /// <summary>
        /// 微流控
        /// </summary>
        string MicroPzr { get; }
        /// <summary>
        /// 登录下载TCT页面
        /// </summary>
        string LoginUrl { get; }

        /// <summary>
        /// Machine name setting, which the configuration class reads from the key "computername".
        /// </summary>
        string Computer { get; }

        string WebUser { get; }
        /// <summary>
        /// Password for WebUser; the configuration class passes it through as stored.
        /// </summary>
        string WebUserPwd { get; }

        /// <summary>
        /// PDFPath
        /// </summary>
        string SharePath { get; }

        /// <summary>
        /// 图片签名
        /// </summary>
        string Signature { get; }

        /// <summary>
        /// 静态HTML地址
        /// </summary>
        string BlSharePath { get; }
        /// <summary>
        /// WEB签字单地址
        /// </summary>
        string SignPathCS { get; }

        /// <summary>
        /// pdf存储地址，高通Q01报告图片
        /// </summary>
        string FlowCellPdfPath { get; }

        /// <summary>
        /// 报告虚拟目录BLSharePath
        /// </summary>
        string Virtualbl { get; }

        /// <summary>
        /// TCT虚拟目录
        /// </summary>
        string VirtualTCT { get; }

        /// <summary>
        /// 硬盘
        /// </summary>
        string Diskpath { get; }

        /// <summary>
        /// TCT压缩存储访问地址
        /// </summary>
        string TCTPath { get; }

        /// <summary>
        /// 账单pdf路径是否做映射
        /// </summary>
        bool PDFMapping { get; }

        /// <summary>
        /// 账单pdf路径映射路径
        /// </summary>
        string PGDirectory { get; }
        /// <summary>
        /// 账单pdf路径映射路径
        /// </summary>
        string YCDirectory { get; }
        /// <summary>
        /// 账单pdf路径映射路径
        /// </summary>
        string GSDirectory { get; }

        /// <summary>
        /// FMOceule报告路径映射路径
        /// </summary>
        string MoceuleDirectory { get; }

        /// <summary>
        /// 报告路径映射路径
        /// </summary>
        string CellDirectory { get; }

        /// <summary>
        /// 报告路径映射路径
        /// </summary>
        string CqscDirectory { get; }
    }
}
