/*
 * Wraps a web service proxy for the report client. The constructor points the proxy at a URL.
 * Login authenticates and stores the session key, login id, user fields and hospital table, and
 * later calls send that key or id back to the service. The key starts empty, so Login has to
 * succeed before any key-based query or download. Query methods fill defaults into the request
 * model (end-of-day times, login id, placeholder filters) before forwarding it. Report downloads
 * are unzipped with UnZipClass and throw when the service returns nothing, and CreateDataSet turns
 * returned XML into a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bravilia.Report.Client.AdWebService;
using System.Data;
using System.IO;
using System.Xml;
using System.Net;
using System.Net.Sockets;
using XmlEntity = Bravilia.Report.Client.AdWebService.XmlEntity;
namespace Bravilia.Report.Client
{
    public class ClientService
    {
        /// <summary>
        /// Proxy for every remote call; it is created once per instance and pointed at the URL
        /// given to the constructor.
        /// </summary>
        private ClientWebService ws = null;

        public ClientService(string url)
        {
            ws = new ClientWebService();
            ws.Url = url;
        }

        /// <summary>
        /// Login id of the signed-in user; only a successful Login sets it, and GetSampleList and
        /// Print send it to the service.
        /// </summary>
        private string _LogId = "";

        public string UserId
        {
            get { return _LogId; }
        }

        private string _UName;

        public string UserName
        {
            get { return _UName; }
            set { _UName = value; }
        }

        private string _UTyep;

        public string UserType
        {
            get { return _UTyep; }
            set { _UTyep = value; }
        }

        private string _RoleName;

        public string RoleName
        {
            get { return _RoleName; }
            set { _RoleName = value; }
        }

        private string _RoleType;

        public string RoleType
        {
            get { return _RoleType; }
            set { _RoleType = value; }
        }



        private DataTable _Hospital;

        public DataTable Hospital
        {
            get { return _Hospital; }
            set { _Hospital = value; }
        }

        private string _Area;

        public string Area
        {
            get { return _Area; }
            set { _Area = value; }
        }

        /// <summary>
        /// Session key returned by Login; it stays empty until then and is passed to GetSampleList,
        /// ClinicalDetail and the PDF search call.
        /// </summary>
        private string BraviliaKey = string.Empty;

        /// <summary>
        /// Authenticates through the service and fills the session state from the first row of the
        /// returned user table; on any failure the splash form is hidden and the exception is
        /// rethrown with its stack intact, so callers must catch it.
        /// </summary>
        public void Login(string area, string logid, string password)
        {
            try
            {

                string xml = ws.Login(logid, password);
                UserEntity m = Pub.Deserialize(typeof(UserEntity), xml) as UserEntity;

                // An empty key or a user table with no rows counts as a failed login, and the
                // exception is thrown before any session field is changed.
                if (m.Key == "" || m.Rows.Rows.Count == 0)
                {
                    Pub.ShowSplashForm(false, "", false);
                    throw new Exception("登录失败,请检查用户名或密码");
                }

                BraviliaKey = m.Key;
                _LogId = logid;
                UserName = m.Rows.Rows[0]["username"].ToString();
                UserType = m.Rows.Rows[0]["type"].ToString();
                RoleName = m.Rows.Rows[0]["rolename"].ToString();
                RoleType = m.Rows.Rows[0]["roletype"].ToString();
                // The hospital table is loaded last; GetHospitalByLogId reads Pub.Service.RoleType
                // to decide whether to add its leading row.
                Hospital = GetHospitalByLogId(logid);
            }
            catch (Exception)
            {
                Pub.ShowSplashForm(false, "", false);
                throw;

            }

        }

        public DataTable GetALLPubNewsQuery()
        {
            DataTable dt = ws.GetALLPubNewsQuery();

            return dt;
        }

        public XmlEntity GetSampleList(Mode_ReportCenter m, int size, int index)
        {
            // A date-only value of 10 characters (yyyy-MM-dd) gets " 23:59:59" appended so the
            // range covers the whole last day; a value longer than 10, which already has a time,
            // is left as is.
            if (!string.IsNullOrEmpty(m.Endbgrq) && m.Endbgrq.Length <= 10)
                m.Endbgrq += " 23:59:59";
            if (!string.IsNullOrEmpty(m.Endsjrq) && m.Endsjrq.Length <= 10)
                m.Endsjrq += " 23:59:59";
            // These defaults are written onto the caller's model object, so they remain after the
            // call, and any login id the caller set is replaced.
            m.Logid = _LogId;
            if (string.IsNullOrEmpty(m.ReportType))
                m.ReportType = "全部";
            if (string.IsNullOrEmpty(m.Ybzt))
                m.Ybzt = "-1";
            // Page size and page index are sent to the service as decimal strings.
            XmlEntity xml = ws.GetSampleList(BraviliaKey, m, "", size.ToString(), index.ToString());

            return xml;
        }
        /// <summary>
        ///临床资料
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public DataSet GetClinicalDetail(string Id)
        {
            string xml = ws.ClinicalDetail(BraviliaKey, Id);

            return CreateDataSet(xml);
        }
        /// <summary>
        /// Parses an XML string into a new DataSet; parse errors are rethrown to the caller
        /// unchanged.
        /// </summary>
        public DataSet CreateDataSet(string xml) //将数据XML导入Dataset 
        {
            DataSet ds = new DataSet();
            StringReader stream = null;
            XmlTextReader reader = null;
            try
            {
                stream = new StringReader(xml);
                reader = new XmlTextReader(stream);
                // DTDs are rejected and no resolver is set, so the parser does not load external
                // resources while reading.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;
                ds.ReadXml(reader);
                return ds;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closing the reader in finally releases it whether ReadXml succeeds or throws.
                if (reader != null)
                    reader.Close();
            }
        }
        private byte[] GetPdf(string barCode)
        {
            byte[] bytePDF = ws.GetSearchByteSample(barCode, BraviliaKey, "1");

            return bytePDF;
        }

        /// <summary>
        /// Fetches one zipped report by id and title and returns the unzipped bytes of its zip
        /// entries joined together; a null or empty reply throws instead of returning an empty
        /// array.
        /// </summary>
        public byte[] GetPdfByIds(string id, string title)
        {
            byte[] bytePDF = ws.GetByteReport(id, title);
            if (bytePDF == null || bytePDF.Length == 0)
            {
                throw new Exception("没有获取到报告单");
            }
            byte[] buffer = new UnZipClass().UnZipFile(bytePDF);
            return buffer;
        }

        /// <summary>
        /// Marks reports as printed for the signed-in user and this machine's address; the id list
        /// is made comma-terminated, e.g. "12" becomes "12,", while "12,13," is sent unchanged, and
        /// a null or empty id makes no call.
        /// </summary>
        public void Print(string id)
        {
            if (string.IsNullOrEmpty(id)) return;
            if (!id.EndsWith(",")) id += ",";
            ws.UpdatePrintStatus(id, _LogId, GetIp());
        }

        /// <summary>
        /// Returns the first IPv4 address of the local host name, or an empty string when the host
        /// has none.
        /// </summary>
        public string GetIp()
        {
            IPAddress[] localIP = Dns.GetHostAddresses(Dns.GetHostName());

            foreach (IPAddress ipaddress in localIP)
            {
                if (ipaddress.AddressFamily.Equals(AddressFamily.InterNetwork))
                {
                    return ipaddress.ToString();
                }
            }
            return "";
        }

        public DataTable GetYqdh()
        {
            return ws.GetDeviceType();
        }

        /// <summary>
        /// Passes ids to the merge call unchanged; reply checking and unzipping work as in
        /// GetPdfByIds.
        /// </summary>
        public byte[] GetMergedPdfByIds(string ids, string title)
        {
            byte[] bytePDF = ws.GetReportsMerged(ids, title);
            if (bytePDF == null || bytePDF.Length == 0)
            {
                throw new Exception("没有获取到报告单");
            }
            byte[] buffer = new UnZipClass().UnZipFile(bytePDF);
            return buffer;
        }

        public PrintList GetPrintList(Mode_ReportCenter model, string whereSql, string pageSize, string pageIndex, string optionDS = "1")
        {
            // A null model returns null without calling the service.
            if (model == null) return null;
            return ws.GetPrintList(model, whereSql, pageSize, pageIndex, optionDS);
        }

        public DataSet GetPrintListLog(string dateBegin, string dateEnd, string cstCode)
        {
            // Only the end date gets the end-of-day padding described for GetSampleList; dateBegin
            // is sent as given.
            if (!string.IsNullOrEmpty(dateEnd) && dateEnd.Length <= 10)
                dateEnd += " 23:59:59";
            DataSet ds = ws.PrintListLog(dateBegin, dateEnd, cstCode);
            return ds;
        }

        public DataTable GetHospitalByLogId(string logid)
        {
            DataTable dt = ws.HospitalbyLogid(logid);
            // For any role type other than "客户", a row with empty dh and mc "全部" is inserted at
            // index 0, so lists built from the table start with that entry.
            if (Pub.Service.RoleType != "客户")
            {
                DataRow dr = dt.NewRow();
                dr["dh"] = "";
                dr["mc"] = "全部";
                dt.Rows.InsertAt(dr, 0);
            }
            return dt;
        }

        #region 压缩，解压缩方法

        /// <summary>
        /// Encodes the string as UTF-8, compresses it with BZip2 and returns the result as Base64;
        /// Decompress(string) reverses these steps.
        /// </summary>
        private string Compress(string param)
        {
            byte[] array = Encoding.UTF8.GetBytes(param);

            MemoryStream output = new MemoryStream();

            Stream stream = new ICSharpCode.SharpZipLib.BZip2.BZip2OutputStream(output);
            try
            {
                stream.Write(array, 0, array.Length);
            }
            finally
            {
                // The BZip2 stream has to be closed before ToArray so its final block is flushed
                // into output; MemoryStream.ToArray still returns the data after Close.
                stream.Close();
                output.Close();
            }

            return Convert.ToBase64String(output.ToArray());
        }

        /// <summary>
        /// Base64-decodes the text, BZip2-decompresses it and reads the whole result back as UTF-8.
        /// </summary>
        private string Decompress(string param)
        {
            string result = "";
            byte[] array = Convert.FromBase64String(param);

            MemoryStream input = new MemoryStream(array);

            Stream stream = new ICSharpCode.SharpZipLib.BZip2.BZip2InputStream(input);


            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            try
            {
                result = reader.ReadToEnd();
            }
            finally
            {
                stream.Close();
                input.Close();
            }
            return result;

        }

        /// <summary>
        /// Decompresses raw BZip2 bytes into a new array by copying the whole stream into memory.
        /// </summary>
        public byte[] Decompress(byte[] buffer)
        {
            MemoryStream input = new MemoryStream(buffer);

            Stream stream = new ICSharpCode.SharpZipLib.BZip2.BZip2InputStream(input);

            MemoryStream output = new MemoryStream();
            try
            {
                stream.CopyTo(output);
            }
            finally
            {
                stream.Close();
                input.Close();
            }
            return output.ToArray();
        }

        #endregion

        /// <summary>
        /// 归档查询的
        /// </summary>
        private Model_ReportTrace GetQueryFiled(string txtBeginSjrq, string txtEndSjrq, string Hospital, string txtBrxm, string Logid, string txtYbid)
        {
            Model_ReportTrace m = new Model_ReportTrace();
            m.Barcode = string.Empty;
            m.BeginCreateDate = string.Empty;

            m.EndCreateDate = string.Empty;
            m.BeginCreateDate = txtBeginSjrq;
            m.EndCreateDate = txtEndSjrq;
            // An empty hospital filter is replaced by a fixed code, so the query always carries a
            // hospital value.
            m.Hospital = string.IsNullOrEmpty(Hospital) ? "1@XSD1" : Hospital;
            m.PatientName = txtBrxm;
            m.Logid = Logid;
            m.Barcode = txtYbid;
            m.PatientAge = string.Empty;
            m.PatientSex = string.Empty;

            return m;
        }

        /// <summary>
        /// Builds the query model from the text filters, using Pub.Service.UserId as the login id,
        /// and forwards it to the service with the paging and sort arguments.
        /// </summary>
        public XmlEntity SampleData(int pageIndex, int pageSize, string sidx, string sord, string txtBeginSjrq, string txtEndSjrq, string Hospital, string txtBrxm, string Logid, string txtYbid)
        {
            Model_ReportTrace m = GetQueryFiled(txtBeginSjrq, txtEndSjrq, Hospital, txtBrxm, Pub.Service.UserId, txtYbid);

            XmlEntity xe = ws.SampleData(pageIndex, pageSize, sidx, sord, m);
            return xe;
        }

        public XmlEntity SampleTrace(string ybid, string sidx, string sord)
        {
            return ws.SampleTrace(ybid, sidx, sord);
        }

        public XmlEntity SampleResult(string ybid, string sidx, string sord)
        {
            return ws.SampleResult(ybid, sidx, sord);
        }
    }
}
