/*
 * Reads report data for one sample, keyed by the yqdh, cdrq and ybbh values, along with a few
 * lookup rows, and writes one signature record. Each method builds either a parameterized SQL text
 * or a stored-procedure command and adds its parameters by name. It then fills a DataSet through
 * db and returns that DataSet, its first table, or a flag worked out from the rows. Many of the
 * query methods first check the application settings' Connection. When it is empty, they
 * initialize the settings factory from WebConfigApplicationSettings before building the command.
 * The only write, Add_xt_user_dzqm, goes through dbcenter rather than db.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Bravilia.Framework.Data;
using Bravilia.Report.Configuration;
using Bravilia.Report.Model;

namespace Bravilia.Report.DAL
{
    public partial class ReportDA
    {
        /// <summary>
        /// 查询检验项目传出结果
        /// </summary>
        public DataSet GetXmcdz(string yqdh, string cdrq, string ybbh)
        {
            // When the settings have no connection value, the factory is initialized from web
            // configuration before any command is built. When Connection is already set, the
            // settings are left as they are.
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            // Selects every column of each lis_xmcdz row whose three key columns all equal the
            // arguments.
            string sql = @"SELECT * FROM dbo.lis_xmcdz where yqdh=@yqdh and cdrq=@cdrq and ybbh=@ybbh";
            DbCommand command = db.GetSqlStringCommand(sql);
            db.AddParameter(command, "@yqdh", yqdh);
            db.AddParameter(command, "@cdrq", cdrq);
            db.AddParameter(command, "@ybbh", ybbh);

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "lis_xmcdz");
            return ds;
        }
        /// <summary>
        /// 查询检验结果说明ybxx中的jyjs
        /// </summary>
        public DataSet GetExplain(string yqdh, string cdrq, string ybbh)
        {
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            // Two row sets are stacked with UNION ALL under the column zysx. The first is the
            // sample's own non-empty jyjs from lis_ybxx, flagged '1' in the lis_ybxx column. The
            // second is each distinct non-empty zysx note of the items recorded for the sample,
            // flagged ''. The WHERE filter on b's columns drops xt_xmlcyy rows with no lis_xmcdz
            // match, so the LEFT JOIN acts as an inner join here. DISTINCT applies only to the
            // second part, and UNION ALL keeps a text that appears in both parts.
            string sql = @"( select  c.jyjs as zysx,'1' as lis_ybxx  from lisdb..lis_ybxx c where c.yqdh=@yqdh and c.cdrq=@cdrq and c.ybbh=@ybbh   and isnull(c.jyjs,'')<>'')UNION ALL  (SELECT DISTINCT a.zysx, '' FROM dbo.xt_xmlcyy a left join dbo.lis_xmcdz b on a.xmdh = b.xmdh AND a.yqdh = b.yqdh 
                                     where b.yqdh=@yqdh and b.cdrq=@cdrq and b.ybbh=@ybbh and ISNULL(a.zysx,'') <> '')";

            DbCommand command = db.GetSqlStringCommand(sql);
            db.AddParameter(command, "@yqdh", yqdh);
            db.AddParameter(command, "@cdrq", cdrq);
            db.AddParameter(command, "@ybbh", ybbh);

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "lis_explain");
            return ds;
        }

        /// <summary>
        /// 查询检验结果说明ybxx中的jyjs和xmdz中的zysx
        /// </summary>
        public DataSet GetClassExplain(string yqdh, string cdrq, string ybbh, string xmdhlist)
        {
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }

            // Same two-part union as GetExplain, but an item note is kept only when the item code
            // followed by a comma occurs in @xmdhlist. With "A01,B02," both A01 and B02 match.
            // With "A01,B02" only A01 matches, because "B02," is not in the string. An empty list
            // keeps no item notes but still returns the jyjs part.
            string sql = @"( select  c.jyjs as zysx,'1' as lis_ybxx  from lisdb..lis_ybxx c where   c.yqdh=@yqdh and c.cdrq=@cdrq and c.ybbh=@ybbh   and ISNULL(c.jyjs ,'') <> '' ) UNION ALL  ( SELECT DISTINCT a.zysx,'' FROM dbo.xt_xmlcyy a left join dbo.lis_xmcdz b on a.xmdh = b.xmdh AND a.yqdh = b.yqdh 
                                     where b.yqdh=@yqdh and b.cdrq=@cdrq and b.ybbh=@ybbh and ISNULL(a.zysx,'') <> '' and CHARINDEX(a.xmdh+',', @xmdhlist)>0 )";
            DbCommand command = db.GetSqlStringCommand(sql);
            db.AddParameter(command, "@yqdh", yqdh);
            db.AddParameter(command, "@cdrq", cdrq);
            db.AddParameter(command, "@ybbh", ybbh);
            db.AddParameter(command, "@xmdhlist", xmdhlist);

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "lis_explain");
            return ds;
        }

        /// <summary>
        /// 查询检验结果说明ybxx中的jyjs和new_lis_explain中的advice
        /// </summary>
        public DataSet GetExplain2(string yqdh, string cdrq, string ybbh)
        {
            try
            {
                // The rows and columns returned come from this stored procedure, which receives
                // only the three sample keys.
                string sql = "proc_GetAdviceForNewTemplet";


                DbCommand command = db.GetStoredProcCommand(sql);
                db.AddParameter(command, "@yqdh", yqdh);
                db.AddParameter(command, "@cdrq", cdrq);
                db.AddParameter(command, "@ybbh", ybbh);

                DataSet ds = new DataSet();
                db.LoadDataSet(command, ds, "lis_Advice");
                // Returns the filled DataSet when its first table is present and null otherwise,
                // so callers must handle both.
                if (ds != null && ds.Tables[0] != null)
                {
                    return ds;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception err)
            {
                // Any failure is passed on to the caller; this method does not turn errors into a
                // null result.
                throw err;
            }
        }
        /// <summary>
        /// 查询检验结果说明ybxx中的jyjs和new_lis_explain中的advice
        /// </summary>
        public DataSet GetClassExplain2(string yqdh, string cdrq, string ybbh, string xmdhlist)
        {
            try
            {
                // Same flow as GetExplain2, but the class-scoped procedure also receives xmdhlist
                // as given.
                string sql = "proc_GetAdviceForNewTempletClass";

                DbCommand command = db.GetStoredProcCommand(sql);
                db.AddParameter(command, "@yqdh", yqdh);
                db.AddParameter(command, "@cdrq", cdrq);
                db.AddParameter(command, "@ybbh", ybbh);
                db.AddParameter(command, "@xmdhlist", xmdhlist);

                DataSet ds = new DataSet();
                db.LoadDataSet(command, ds, "lis_Advice");
                if (ds != null && ds.Tables[0] != null)
                {
                    return ds;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// 查询是否发送免疫中心
        /// </summary>
        public DataSet GetPdfInfo(string bglx)
        {
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            // Reads url-type parameter rows whose dh, trimmed on both sides, equals bglx. A stored
            // " X " matches bglx "X", but bglx " X" matches nothing, because the argument itself
            // is not trimmed.
            string sql = @"SELECT * FROM lisdb..t_parm_info WHERE lx = 'url' AND RTRIM(LTRIM(dh)) = @bglx";

            DbCommand command = db.GetSqlStringCommand(sql);
            db.AddParameter(command, "@bglx", bglx);

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "lis_pdfinfo");
            return ds;
        }


        /// <summary>
        /// 该标本是否管易卫信会诊
        /// </summary>
        public int IsGyOrFyWXH(string yqdh, string cdrq, string ybbh, string wxhType)
        {
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            // Stays 0 unless some item of the sample is in the requested wxlb category.
            int result = 0;
            // Joins the sample's items to xt_xmb on yqdh and xmdh and keeps those whose wxlb
            // equals wxhType. NOLOCK reads without taking shared locks, so rows from uncommitted
            // transactions can count.
            string sql = @"SELECT  xmmc FROM    lisdb..lis_xmcdz AS a WITH ( NOLOCK )
                                    INNER JOIN lisdb..xt_xmb AS b WITH ( NOLOCK ) ON a.yqdh = b.yqdh AND a.xmdh = b.xmdh
                                    WHERE   a.yqdh = @yqdh AND a.cdrq = @cdrq AND a.ybbh = @ybbh
                                    AND b.wxlb = @wxhReport";

            DbCommand command = db.GetSqlStringCommand(sql);
            db.AddParameter(command, "@yqdh", yqdh);
            db.AddParameter(command, "@cdrq", cdrq);
            db.AddParameter(command, "@ybbh", ybbh);
            db.AddParameter(command, "@wxhReport", wxhType);

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "lis_gywxhinfo");
            // Any returned row sets the result to 1; the count does not matter, so three matching
            // items still give 1.
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// 通过客户端获取医院信息
        /// </summary>
        public DataTable GetHospitalInfoByKhdh(string khdh)
        {
            try
            {
                // Returns every xt_yymc_print row whose dh equals the client code, not just the
                // first.
                string sql = @"SELECT * FROM lisdb.dbo.xt_yymc_print with(nolock) WHERE dh = @khdh";

                DbCommand command = db.GetSqlStringCommand(sql);
                db.AddParameter(command, "@khdh", khdh);

                DataSet ds = new DataSet();
                db.LoadDataSet(command, ds, "lis_yyinfo");
                // Returns the first table when the DataSet holds any table, and null otherwise.
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The new message carries the method name plus the original message. Its inner
                // exception is the original's InnerException, not the caught exception itself.
                throw new Exception("GetHospitalInfoByKhdh: " + ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// 是否打印检验指标说明，不打印时需要联系检验科
        /// </summary>
        public bool IsShowNotice(string strYqdh, string strCdrq, string strYbbh)
        {
            try
            {
                // COUNT always yields exactly one row, so the outcome rests on Counts alone. The
                // yqdh column must equal both @yqdh and @str1, so a non-zero count is possible
                // only when strYqdh equals the fixed @str1 value and the first six characters of
                // ybid equal @str2.
                string sql = @"SELECT COUNT(1) AS Counts FROM lisdb.dbo.lis_ybxx WHERE yqdh = @yqdh AND cdrq = @cdrq AND ybbh = @ybbh AND yqdh = @str1 AND substring(ybid,1,6)= @str2 ";

                DbCommand command = db.GetSqlStringCommand(sql);
                db.AddParameter(command, "@yqdh", strYqdh);
                db.AddParameter(command, "@cdrq", strCdrq);
                db.AddParameter(command, "@ybbh", strYbbh);
                db.AddParameter(command, "@str1", "微量元素");
                //拉萨标本ybid跟什么不一样，所以单独加的
                db.AddParameter(command, "@str2", "121026");

                DataSet ds = new DataSet();
                db.LoadDataSet(command, ds, "lis_NoticeInfo");
                // Returns false, meaning no notice, when at least one such row exists. For
                // example, Counts 2 gives false and Counts 0 gives true.
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && Convert.ToInt32(ds.Tables[0].Rows[0]["Counts"]) > 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Wrapped the same way as in GetHospitalInfoByKhdh, with this method's name as the
                // prefix.
                throw new Exception("IsShowNotice: " + ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// 获取项目的通知信息文本
        /// </summary>
        public DataSet GetXsyqInfo(string yqdh, string cdrq, string ybbh)
        {
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }

            // Returns the distinct non-empty xsyq texts of the items recorded for this sample. As
            // in GetExplain, the filter on b makes the LEFT JOIN behave as an inner join. An item
            // that is linked several times still gives its text once.
            string sql = @"SELECT DISTINCT  a.xsyq  FROM   lisdb..xt_xmb a  LEFT JOIN lisdb..lis_xmcdz b 
                                    ON a.yqdh = b.yqdh AND a.xmdh = b.xmdh   
                                    WHERE   b.yqdh = @yqdh
                                    AND b.cdrq =  @cdrq
                                    AND b.ybbh =  @ybbh
                                    AND ISNULL(a.xsyq, '') <> ''";
            DbCommand command = db.GetSqlStringCommand(sql);
            db.AddParameter(command, "@yqdh", yqdh);
            db.AddParameter(command, "@cdrq", cdrq);
            db.AddParameter(command, "@ybbh", ybbh);

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "lis_xsyqinfo");
            return ds;
        }


        /// <summary>
        /// 查询常规样本检测结果
        /// </summary>
        public DataSet GetYCChinicalDetail(string[] yqdh, string[] cdrq, string[] ybbh)
        {
            // Each array becomes one string of its non-empty entries, each followed by '$'; for
            // example {"A", "", "B"} becomes "A$B$".
            StringBuilder strPrintYqdh = new StringBuilder(); ;
            StringBuilder strPrintCdrq = new StringBuilder(); ;
            StringBuilder strPrintYbbh = new StringBuilder(); ;
            // Null and empty entries are dropped per array, so the pieces of the three strings
            // line up only when empty entries sit at the same positions in all three arrays.
            foreach (string s1 in yqdh) { if (!string.IsNullOrEmpty(s1)) { strPrintYqdh.AppendFormat("{0}$", s1); } }
            foreach (string s2 in cdrq) { if (!string.IsNullOrEmpty(s2)) { strPrintCdrq.AppendFormat("{0}$", s2); } }
            foreach (string s3 in ybbh) { if (!string.IsNullOrEmpty(s3)) { strPrintYbbh.AppendFormat("{0}$", s3); } }
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            // The three '$'-terminated strings are this procedure's only inputs.
            string sql = "proc_YCChinicalDetailPrintMerge_20150811_zhangsan";
            DbCommand command = db.GetStoredProcCommand(sql);
            db.AddParameter(command, "@yqdh", strPrintYqdh.ToString());
            db.AddParameter(command, "@cdrq", strPrintCdrq.ToString());
            db.AddParameter(command, "@ybbh", strPrintYbbh.ToString());
            // A typed DataSet is filled instead of a plain one, with three table names passed for
            // the procedure's result sets in this order.
            DSchangguiYC ds = new DSchangguiYC();
            db.LoadDataSet(command, ds, "lis_ybxx", "lis_xmcdz", "lis_ycb");
            return ds;
        }
        /// <summary>
        /// 查询病理标本检测结果
        /// </summary>
        public DataSet GetYCPathologyReportDetail(string id)
        {
            // Fills the typed DSBLYC with two named tables from a procedure that takes a single
            // id.
            string sql = "proc_CGblYCQueryDetail20150812_byzhangsan";

            DbCommand command = db.GetStoredProcCommand(sql);
            db.AddParameter(command, "@id", id);
            
            DSBLYC ds = new DSBLYC();
            db.LoadDataSet(command, ds, "t_bljbxxb", "lis_ycb");

            return ds;
        }

        /// <summary>
        /// 查询病理标本检测结果 细针
        /// </summary>
        public DataSet GetYCfzblxReportDetail(string id)
        {
            // Same shape as GetYCPathologyReportDetail; only the procedure called differs.
            string sql = "proc_CGblYCQueryDetail20200812_byzhangsan";

            DbCommand command = db.GetStoredProcCommand(sql);
            db.AddParameter(command, "@id", id);

            DSBLYC ds = new DSBLYC();
            db.LoadDataSet(command, ds, "t_bljbxxb", "lis_ycb");

            return ds;
        }
        public DataSet GetImgaeByName(string name)
        {
            // TOP 1 has no ORDER BY, so when several rows share the username, which one comes back
            // is not fixed.
            string sql = @"select  TOP 1 * from dbo.xt_user_dzqm where username = @name";

            DbCommand command = db.GetSqlStringCommand(sql);
            db.AddParameter(command, "@name", name);

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "t_SignPath");
            return ds;
        }
        /// <summary>
        /// Returns every signature row with all its columns, under the same table name that
        /// GetImgaeByName uses.
        /// </summary>
        public DataSet GetImgaeByAll()
        {
            string sql = @"select * from dbo.xt_user_dzqm";

            DbCommand command = db.GetSqlStringCommand(sql);
            

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "t_SignPath");
            return ds;
        }
        public int Add_xt_user_dzqm(string username, Byte[] dzqm)
        {
            string sql = @"insert into lisdb.dbo.xt_user_dzqm (username,dzqm,updatetime) values(@username,@dzqm,@updatetime)";
            // The insert runs through dbcenter, while GetImgaeByName and GetImgaeByAll read this
            // table through db.
            DbCommand command = dbcenter.GetSqlStringCommand(sql);
            dbcenter.AddParameter(command, "@username", username);
            dbcenter.AddParameter(command, "@dzqm", dzqm);
            // The timestamp is sent as text from DateTime.Now.ToString(), so its format follows
            // the current culture of the running thread.
            dbcenter.AddParameter(command, "@updatetime", System.DateTime.Now.ToString());
            // Returns what ExecuteNonQuery reports for the insert. No check for an existing row
            // with the same username is made first.
            int result = dbcenter.ExecuteNonQuery(command);
            return result;

        }


        /// <summary>
        /// 查询检验项目传出结果
        /// </summary>
        public DataSet GetXmstring(string yqdh, string cdrq, string ybbh)
        {
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            // Reads every column of the matching lis_ybxx rows, loaded under the name
            // lis_xmstring.
            string sql = @"SELECT * FROM dbo.lis_ybxx where yqdh=@yqdh and cdrq=@cdrq and ybbh=@ybbh";
            DbCommand command = db.GetSqlStringCommand(sql);
            db.AddParameter(command, "@yqdh", yqdh);
            db.AddParameter(command, "@cdrq", cdrq);
            db.AddParameter(command, "@ybbh", ybbh);

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "lis_xmstring");
            return ds;
        }

        /// <summary>
        /// 查询检验项目代号&项目缩写
        /// </summary>
        public DataTable GetXmdhForJJJ(string yqdh, string cdrq, string ybbh)
        {
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            // The LEFT JOIN keeps every item of the sample, so an item with no xt_xmb match still
            // appears with ywmc null.
            string sql = @"SELECT a.xmcdz as xmcdz ,  b.ywmc as ywmc  FROM    lisdb.dbo.lis_xmcdz a LEFT JOIN lisdb.dbo.xt_xmb b ON a.yqdh = b.yqdh AND a.xmdh = b.xmdh WHERE   a.yqdh = @yqdh AND a.cdrq = @cdrq  AND a.ybbh = @ybbh";
            DbCommand command = db.GetSqlStringCommand(sql);
            db.AddParameter(command, "@yqdh", yqdh);
            db.AddParameter(command, "@cdrq", cdrq);
            db.AddParameter(command, "@ybbh", ybbh);

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "ywmc");
            // Returns the first table itself rather than the DataSet.
            return ds.Tables[0];
        }

        /// <summary>
        /// 查询检验项目代号&项目缩写
        /// </summary>
        public DataTable GetXmdhForJJJ_Class(string yqdh, string cdrq, string ybbh,string xmdhlist="")
        {
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            // Keeps an item when its code occurs anywhere in @xmdhlist, with no trailing comma
            // required, unlike GetClassExplain. With the default empty list, CHARINDEX returns 0
            // and no rows come back.
            string sql = @"SELECT a.xmcdz as xmcdz ,  b.ywmc as ywmc  FROM    lisdb.dbo.lis_xmcdz a LEFT JOIN lisdb.dbo.xt_xmb b ON a.yqdh = b.yqdh AND a.xmdh = b.xmdh WHERE   a.yqdh = @yqdh AND a.cdrq = @cdrq  AND a.ybbh = @ybbh AND  CHARINDEX(a.xmdh,@xmdhlist)>0 ";
            DbCommand command = db.GetSqlStringCommand(sql);
            db.AddParameter(command, "@yqdh", yqdh);
            db.AddParameter(command, "@cdrq", cdrq);
            db.AddParameter(command, "@ybbh", ybbh);
            db.AddParameter(command, "@xmdhlist", xmdhlist);

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "ywmc");
            return ds.Tables[0];
        }


        /// <summary>
        /// 查询检测项目是否为外送項目
        /// </summary>
        public DataTable GetOuthosiptal(string yqdh, string cdrq, string ybbh,string xmdhlist="")
        {
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            // Returns iswt and outhosiptal for each item of the sample. An item without an xt_xmb
            // match gives a row whose two columns are null.
            string sql = @"SELECT b.iswt as iswt ,  b.outhosiptal as outhosiptal  FROM    lisdb.dbo.lis_xmcdz a LEFT JOIN lisdb.dbo.xt_xmb b ON a.yqdh = b.yqdh AND a.xmdh = b.xmdh WHERE   a.yqdh = @yqdh AND a.cdrq = @cdrq  AND a.ybbh = @ybbh  ";
            DbCommand command = db.GetSqlStringCommand(sql);
            db.AddParameter(command, "@yqdh", yqdh);
            db.AddParameter(command, "@cdrq", cdrq);
            db.AddParameter(command, "@ybbh", ybbh);
            db.AddParameter(command, "@xmdhlist", xmdhlist);

            DataSet ds = new DataSet();
            db.LoadDataSet(command, ds, "xt_xmb");
            return ds.Tables[0];
        }

        /// <summary>
        /// 是否打印药敏印章
        /// </summary>
        public bool GetZhmcCount(string yqdh, string cdrq, string ybbh, string strprintotion)
        {
            try
            {
                if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
                {
                    ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
                }
                // Stored procedure that also takes strprintotion; a single returned row is enough
                // for the stamp to be printed.
                string sql = "proc_GetZhmcCount";
                DbCommand command = db.GetStoredProcCommand(sql);
                db.AddParameter(command, "@yqdh", yqdh);
                db.AddParameter(command, "@cdrq", cdrq);
                db.AddParameter(command, "@ybbh", ybbh);
                db.AddParameter(command, "@strprintotion", strprintotion);

                DataSet ds = new DataSet();
                //查询报告单药敏印章
                db.LoadDataSet(command, ds, "lis_zhmcCount");
                // True as soon as the first table has any row; the row contents are not examined.
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {

                // Every exception, from a failed connection to a missing procedure, returns false,
                // so a failure looks the same as having no rows.
                return false;
            }
        }


        /// <summary>
        /// 是否打印药敏印章
        /// </summary>
        public bool GetZhmcCount_Class(string yqdh, string cdrq, string ybbh, string strprintotion,string xmdhlist="")
        {
            try
            {
                if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
                {
                    ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
                }
                // Same as GetZhmcCount, but xmdhlist is also passed, as an empty string when the
                // caller omits it.
                string sql = "proc_GetZhmcCount_Class";
                DbCommand command = db.GetStoredProcCommand(sql);
                db.AddParameter(command, "@yqdh", yqdh);
                db.AddParameter(command, "@cdrq", cdrq);
                db.AddParameter(command, "@ybbh", ybbh);
                db.AddParameter(command, "@strprintotion", strprintotion);
                db.AddParameter(command, "@xmdhlist", xmdhlist);

                DataSet ds = new DataSet();
                //查询报告单药敏印章
                db.LoadDataSet(command, ds, "lis_zhmcCount");
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {

                return false;
            }
        }

        public DataTable GetZHDHNAME()
        {
            try
            {
                // Reads the system parameter rows whose code is bgd-zh; with no inputs, every call
                // runs the same query.
                string sql = @"SELECT * FROM lisdb.dbo.t_parm_info WHERE dh='bgd-zh' and lx='system'";

                DbCommand command = db.GetSqlStringCommand(sql);

                DataSet ds = new DataSet();
                db.LoadDataSet(command, ds, "t_parm_info");
                // Returns the first table when one was loaded, and null otherwise.
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure like GetHospitalInfoByKhdh: the message gets a prefix, and the
                // inner exception is the original's InnerException.
                throw new Exception("GetGetZHDHNAME: " + ex.Message, ex.InnerException);
            }
        }

    }
}
