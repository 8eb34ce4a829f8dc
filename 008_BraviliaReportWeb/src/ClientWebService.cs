using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Web.Services;
using System.Xml.Serialization;
using Bravilia.Report.Biz;
using Bravilia.Report.Configuration;
using Bravilia.Report.DAL;
using Bravilia.Report.Model;

namespace Bravilia.Report.Web
{
    /// <summary>
    /// 报告单客户端服务: log-in, report list, detail and PDFs, print list and print status, look-ups
    /// and sample trace. Login hands out a session key that GetSampleList, ClinicalDetail and
    /// GetSearchByteSample require.
    /// </summary>
    [WebService(Namespace = "http://www.labreports.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class ClientWebService : System.Web.Services.WebService
    {
        static ClientWebService()
        {
            // The static DAL methods read the settings factory.
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
        }

        /// <summary>
        /// 登录: a UserEntity as XML, with a new session key and the user row, or an empty key and
        /// no rows when the login or password is wrong.
        /// </summary>
        [WebMethod]
        public string Login(string logid, string password)
        {
            UserEntity user = new UserEntity { Key = "", Rows = new UserBiz().UserLogin(logid, password) ?? new DataTable("User") };
            if (user.Rows.Rows.Count > 0)
            {
                user.Key = Guid.NewGuid().ToString("N");
                MemoryCache.Default.Set(user.Key, logid, new CacheItemPolicy { SlidingExpiration = TimeSpan.FromHours(8) });
            }
            StringWriter xml = new StringWriter();
            new XmlSerializer(typeof(UserEntity)).Serialize(xml, user);
            return xml.ToString();
        }

        [WebMethod]
        public DataTable GetALLPubNewsQuery()
        {
            return new CMInfo().GetALLPubNewsQuery();
        }

        /// <summary>
        /// 报告列表: one page of the reports the key's login may see, with the row and page counts.
        /// </summary>
        [WebMethod]
        public XmlEntity GetSampleList(string key, Mode_ReportCenter m, string whereSql, string pageSize, string pageIndex)
        {
            m.Logid = LogidOf(key);
            DataSet ds = new DA_ReportCenter().GetReportCenterListkfd(m, whereSql, pageSize, pageIndex);
            int records = Convert.ToInt32(ds.Tables["allcount"].Rows[0][0]);
            int size = Convert.ToInt32(pageSize);
            return new XmlEntity { Rows = ds.Tables["listtable"], Records = records, Total = (records + size - 1) / size, PageIndex = pageIndex };
        }

        /// <summary>
        /// 检验结果: the results of a report as DataSet XML with its schema.
        /// </summary>
        [WebMethod]
        public string ClinicalDetail(string key, string id)
        {
            LogidOf(key);
            StringWriter xml = new StringWriter();
            new ReportWebBiz().ClinicalDetail(id).WriteXml(xml, XmlWriteMode.WriteSchema);
            return xml.ToString();
        }

        /// <summary>
        /// 打印: counts the reports (ids "12,15,") printed and logs the print.
        /// </summary>
        [WebMethod]
        public void UpdatePrintStatus(string ids, string logid, string ip)
        {
            new ReportWebBiz().UpdateReportPrintStatus(ids, logid);
            LogBiz.AddPrintLog(ids, logid, ip, SysConstant.printClientType);
        }

        [WebMethod]
        public DataTable GetDeviceType()
        {
            return new DA_ReportCenter().GetReportYqdh().Tables["listtable"];
        }

        /// <summary>
        /// 打印清单: the reports of the print list (optionDS other than "1"); null otherwise.
        /// </summary>
        [WebMethod]
        public PrintList GetPrintList(Mode_ReportCenter model, string whereSql, string pageSize, string pageIndex, string optionDS)
        {
            return new DA_ReportCenter().GetReportCenterListkfd(model, whereSql, pageSize, pageIndex, optionDS) as PrintList;
        }

        [WebMethod]
        public DataSet PrintListLog(string dateBegin, string dateEnd, string cstCode)
        {
            return LogBiz.PrintListLog(DateTime.Parse(dateBegin), DateTime.Parse(dateEnd), cstCode);
        }

        [WebMethod]
        public DataTable HospitalbyLogid(string logid)
        {
            return HospitalDA.HospitalbyLogid(logid);
        }

        /// <summary>
        /// 标本跟踪: one page of the samples, sorted by the column sidx ("desc" or "asc").
        /// </summary>
        [WebMethod]
        public XmlEntity SampleData(int pageIndex, int pageSize, string sidx, string sord, Model_ReportTrace m)
        {
            return Page(new DA_ReportCenter().GetReportTraceList(m).Tables["listtable"], sidx, sord, pageIndex, pageSize);
        }

        [WebMethod]
        public XmlEntity SampleTrace(string ybid, string sidx, string sord)
        {
            return Page(new DA_ReportCenter().GetReportTraceListByYbid(ybid).Tables["listtable"], sidx, sord, 1, 0);
        }

        [WebMethod]
        public XmlEntity SampleResult(string ybid, string sidx, string sord)
        {
            return Page(new ReportWebBiz().ClinicalDetailByybId(ybid).Tables["Detailtable"], sidx, sord, 1, 0);
        }

        /// <summary>
        /// 预览: the finished reports of the ids ("12,15") as one PDF, a sheet each (print mode 2,
        /// 分开打印), with the letterhead title (1 centre, 2 customer), zipped; or the message why
        /// there is none.
        /// </summary>
        [WebMethod]
        public byte[] GetByteReport(string ids, string title)
        {
            string message;
            byte[] pdf = ReportPdf.Of(new DA_ReportCenter().GetReportListById(ids).Tables[0], false, title, "2", Context, out message);
            return ReportPdf.Zip(pdf, message);
        }

        /// <summary>
        /// 合并打印: the routine reports of the ids merged (print mode 1, 合并), a sheet per sample,
        /// zipped as GetByteReport; refused with a message while one of them is not finished.
        /// </summary>
        [WebMethod]
        public byte[] GetReportsMerged(string ids, string title)
        {
            DA_ReportCenter center = new DA_ReportCenter();
            if (center.JudgeAllIsFinish(ids).Tables[0].Rows.Count > 0)
                return ReportPdf.Zip(null, "选中了未完成审核的报告单，无法合并打印！");
            string message;
            byte[] pdf = ReportPdf.Of(center.GetReportListByIdGetAll(ids, 1).Tables[0], true, title, "1", Context, out message);
            return ReportPdf.Zip(pdf, message);
        }

        /// <summary>
        /// The published reports of a barcode, as GetByteReport gives them.
        /// </summary>
        [WebMethod]
        public byte[] GetSearchByteSample(string barCode, string key, string title)
        {
            LogidOf(key);
            return GetByteReport(new DA_ReportCenter().GetT_ReportCenterId(barCode), title);
        }

        /// <summary>
        /// The login id of a session key from Login; throws when the key is unknown or expired.
        /// </summary>
        private static string LogidOf(string key)
        {
            string logid = string.IsNullOrEmpty(key) ? null : MemoryCache.Default.Get(key) as string;
            if (logid == null)
                throw new Exception("登录已失效,请重新登录");
            return logid;
        }

        /// <summary>
        /// One page of the table sorted by sidx; a page size of 0 or less gives all rows.
        /// </summary>
        private static XmlEntity Page(DataTable table, string sidx, string sord, int pageIndex, int pageSize)
        {
            if (!string.IsNullOrEmpty(sidx) && table.Columns.Contains(sidx))
                table.DefaultView.Sort = "[" + sidx + "]" + (string.Equals(sord, "desc", StringComparison.OrdinalIgnoreCase) ? " DESC" : "");
            int records = table.Rows.Count;
            int size = pageSize > 0 ? pageSize : Math.Max(records, 1);
            pageIndex = Math.Max(pageIndex, 1);
            DataTable page = table.Clone();
            foreach (DataRowView row in table.DefaultView.Cast<DataRowView>().Skip((pageIndex - 1) * size).Take(size))
                page.ImportRow(row.Row);
            return new XmlEntity { Rows = page, Records = records, Total = (records + size - 1) / size, PageIndex = pageIndex.ToString() };
        }
    }
}
