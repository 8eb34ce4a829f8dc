/*
 * Reads laboratory report data through stored procedures and one composed SQL query, and returns
 * results as DataSets, some of them typed report DataSets. Every query goes through the `db`
 * connection, whose connection string comes from an app setting: "Connection" by default, or a
 * caller-chosen key when the area constructor is used. Methods that take ReportQueryHelper copy
 * selected properties into procedure parameters. The print methods first fold parallel string
 * arrays into '$'-terminated lists. The result's shape depends on a merge flag.
 */
using System;
using System.Text;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Bravilia.Framework.Data;
using Bravilia.Report.Model;
using Bravilia.Report.Configuration;

namespace Bravilia.Report.DAL
{
    public partial class ReportDA
    {
        /// <summary>
        /// Field initializers run before any constructor body, so this default connection is always
        /// created, even when the area constructor later replaces it.
        /// </summary>
        private Database db = Database.CreateDatabase(ConfigurationManager.AppSettings["Connection"]);

        /// <summary>
        /// Built from the "centerConnection" setting at construction time; none of the methods
        /// below query through it.
        /// </summary>
        private Database dbcenter = Database.CreateDatabase(ConfigurationManager.AppSettings["centerConnection"]);

        /// <summary>
        /// Registers the web.config settings reader with the shared settings factory, so later
        /// calls to GetApplicationSettings have a source.
        /// </summary>
        public ReportDA()
        {
            //初始化配置文件读取类
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
        }

        /// <summary>
        /// The area string is an appSettings key, not a connection string. For example,
        /// ReportDA("X") connects with the value stored under key "X".
        /// </summary>
        public ReportDA(string area)
        {
            //初始化配置文件读取类
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            // Overwrites the "Connection"-based instance created by the field initializer, so
            // every method on this object then uses the area connection.
            db = Database.CreateDatabase(ConfigurationManager.AppSettings[area]);
        }

        /// <summary>
        /// Runs proc_JustXmCount for one yqdh/cdrq/ybbh triple and returns the first column of the
        /// first row as an int. It returns 0 when the first table has no rows.
        /// </summary>
        public int JustXmCount(string strYqdh, string strCdrq, string strYbbh)
        {
            // Stays 0 unless a row is found, so an empty result and a stored count of zero look
            // the same to callers.
            int count = 0;
            string strSql = "proc_JustXmCount";
            DbCommand dbcmd = db.GetStoredProcCommand(strSql);
            db.AddParameter(dbcmd, "@yqdh", strYqdh);
            db.AddParameter(dbcmd, "@cdrq", strCdrq);
            db.AddParameter(dbcmd, "@ybbh", strYbbh);

            DataSet ds = new DataSet();
            // The procedure's first result set lands in a table named "listtable", which is why it
            // is read below as Tables[0].
            db.LoadDataSet(dbcmd, ds, new string[] { "listtable" });

            // find the row.
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];

                // Only column 0 of row 0 is read; any further rows or columns the procedure
                // returns are ignored.
                count = Convert.ToInt32(row[0]);
            }

            return count;
        }
       


        public DataSet ClinicalList(ReportQueryHelper query)
        {
            string proname = "proc_YBQuery";
            DbCommand cmd = db.GetStoredProcCommand(proname);
            db.AddParameter(cmd, "@BeginCyrq", query.BeginCyrq);
            db.AddParameter(cmd, "@EndCyrq", query.EndCyrq);
            db.AddParameter(cmd, "@Begincdrq", query.Begincdrq);
            db.AddParameter(cmd, "@Endcdrq", query.Endcdrq);
            db.AddParameter(cmd, "@Hospitaldhs", query.Hospitaldh);
            db.AddParameter(cmd, "@Txm", query.Ybid);
            db.AddParameter(cmd, "@BusiUser", query.BusiUser);
            db.AddParameter(cmd, "@brxm", query.Brxm);
            db.AddParameter(cmd, "@bqh", query.Bqh);
            db.AddParameter(cmd, "@Ks", query.Ks);
            db.AddParameter(cmd, "@brch", query.Brch);
            db.AddParameter(cmd, "@ybxz", query.Ybxz);
            db.AddParameter(cmd, "@Lczd", query.Lczd);
            db.AddParameter(cmd, "@Ybzt", query.Ybzt);
            db.AddParameter(cmd, "@Memo", query.Memo);
            db.AddParameter(cmd, "@Logid", query.Logid);
            db.AddParameter(cmd, "@sjys", query.Sjys);
            db.AddParameter(cmd, "@type", query.Type);
            DataSet ds = new DataSet();
            // Three table names are given, one for each expected result set: the list, a total,
            // and a print total.
            db.LoadDataSet(cmd, ds, new string[] { "listtable", "total", "printtotal" });
            return ds;
        }

        /// <summary>
        /// Builds a parameterized query over T_ReportCenter for one report type. dateTag picks the
        /// date column: 0 uses Sjrq, 1 uses Bgrq, and any other value applies no date filter.
        /// searchTag picks the column matched against bglx: 1 uses Bglx, 2 uses ReportmodelType,
        /// and any other value adds no such filter.
        /// </summary>
        public DataSet GetReportByReportType(int dateTag, DateTime dt1, DateTime dt2, string reportType, int searchTag, string bglx)
        {
            // The base query decodes Brxb and PDFFileType codes into display labels. It replaces
            // NULLs in Bh, PrintCount, Ybzt and Bglx with defaults. It looks up the bbzl name
            // through a left join, so rows without a match still appear. It keeps only rows of the
            // given type whose Ybzt is 's' or 'p'.
            string sql = @"SELECT  Id ,
                                    Ybid ,
                                    Yqdh ,
                                    Cdrq ,
                                    Ybbh ,
                                    ISNULL(Bh, '') AS Bh ,
                                    Sampleid ,
                                    Sjrq ,
                                    Brxm ,
                                    Brxb = CASE Brxb
                                             WHEN '1' THEN '男'
                                             WHEN '2' THEN '女'
                                             ELSE '其他'
                                           END ,
                                    Brnl ,
                                    Bgrq ,
                                    ISNULL(PrintCount, 0) AS PrintCount ,
                                    PrintDateTime ,
                                    ReportType ,
                                    PDFFileType = CASE PDFFileType
                                                    WHEN '1' THEN '是'
                                                    ELSE '否'
                                                  END ,
                                    ISNULL(Ybzt, 'j') AS Ybzt ,
                                    ISNULL(Bglx, '') AS Bglx ,
                                    PageType ,
                                    ReportmodelType ,
                                    Sjys ,
                                    hospitalname ,
                                    sjks ,
                                    xb.mc AS bbzl,Bzlbid
                            FROM    [BraviliaReportServer].[dbo].T_ReportCenter
                            Left Join lisdb.dbo.xt_bbzl xb With (Nolock) On Bbzl=xb.dh

                            WHERE ReportType=@reportType AND Ybzt IN('s','p') ";
            // Both date bounds are inclusive. Every appended fragment starts with a separator, so
            // each one can follow the WHERE clause directly.
            if (dateTag == 0)
            {
                sql += "and Sjrq>=@begindate and Sjrq<=@endDate ";
            }
            if (dateTag == 1)
            {
                sql += "and Bgrq>=@begindate and Bgrq<=@endDate ";
            }
            // For example, dateTag=1 and searchTag=2 yield "... and Bgrq>=@begindate and
            // Bgrq<=@endDate and ReportmodelType= @bglx ORDER BY Brxm".
            if (searchTag == 1)
            {
                sql = sql + " and  Bglx= @bglx ";
            }
            if (searchTag == 2)
            {
                sql = sql + " and  ReportmodelType= @bglx ";
            }
            // ORDER BY must be appended after every filter fragment, or the later AND clauses
            // would fall after it.
            sql += " ORDER BY Brxm ";
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddParameter(cmd, "@reportType", reportType);
            db.AddParameter(cmd, "@endDate", dt2);
            // Both date parameters are bound even when dateTag adds no date clause, so dt1 and dt2
            // must always be supplied.
            db.AddParameter(cmd, "@begindate", dt1);
            // @bglx is bound only when a fragment references it, matching the two searchTag
            // branches above. A null bglx is sent as an empty string.
            if (searchTag == 1 || searchTag == 2)
            {
                db.AddParameter(cmd, "@bglx", bglx ?? "");
            }
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "ds" });
            return ds;
        }

        public DataSet ClinicalListExecl(ReportQueryHelper query)
        {
            string proname = "proc_YBQueryexecl_old";
            DbCommand cmd = db.GetStoredProcCommand(proname);
            db.AddParameter(cmd, "@BeginCyrq", query.BeginCyrq);
            db.AddParameter(cmd, "@EndCyrq", query.EndCyrq);
            db.AddParameter(cmd, "@Begincdrq", query.Begincdrq);
            db.AddParameter(cmd, "@Endcdrq", query.Endcdrq);
            db.AddParameter(cmd, "@Hospitaldhs", query.Hospitaldh);
            db.AddParameter(cmd, "@Txm", query.Ybid);
            db.AddParameter(cmd, "@BusiUser", query.BusiUser);
            db.AddParameter(cmd, "@brxm", query.Brxm);
            db.AddParameter(cmd, "@bqh", query.Bqh);
            db.AddParameter(cmd, "@Ks", query.Ks);
            db.AddParameter(cmd, "@brch", query.Brch);
            db.AddParameter(cmd, "@ybxz", query.Ybxz);
            db.AddParameter(cmd, "@Lczd", query.Lczd);
            db.AddParameter(cmd, "@Ybzt", query.Ybzt);
            db.AddParameter(cmd, "@Memo", query.Memo);
            db.AddParameter(cmd, "@Logid", query.Logid);
            db.AddParameter(cmd, "@sjys", query.Sjys);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "execl" });
            return ds;
        }
        public DataSet HPV32List(ReportQueryHelper query)
        {
            string proname = "proc_Hpv32Query";
            DbCommand cmd = db.GetStoredProcCommand(proname);
            db.AddParameter(cmd, "@BeginCyrq", query.BeginCyrq);
            db.AddParameter(cmd, "@EndCyrq", query.EndCyrq);
            db.AddParameter(cmd, "@Begincdrq", query.Begincdrq);
            db.AddParameter(cmd, "@Endcdrq", query.Endcdrq);
            db.AddParameter(cmd, "@Hospitaldhs", query.Hospitaldh);
            db.AddParameter(cmd, "@Txm", query.Ybid);
            db.AddParameter(cmd, "@BusiUser", query.BusiUser);
            db.AddParameter(cmd, "@brxm", query.Brxm);
            db.AddParameter(cmd, "@bqh", query.Bqh);
            db.AddParameter(cmd, "@Ks", query.Ks);
            db.AddParameter(cmd, "@brch", query.Brch);
            db.AddParameter(cmd, "@ybxz", query.Ybxz);
            db.AddParameter(cmd, "@Lczd", query.Lczd);
            db.AddParameter(cmd, "@Ybzt", query.Ybzt);
            db.AddParameter(cmd, "@Memo", query.Memo);
            db.AddParameter(cmd, "@Logid", query.Logid);
            db.AddParameter(cmd, "@sjys", query.Sjys);
            db.AddParameter(cmd, "@type", query.Type);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "listtable", "total", "printtotal" });
            return ds;
        }
        public DataSet GetpqlyQuery(ReportQueryHelper query)
        {
            string proname = "proc_PqnyQuery";
            DbCommand cmd = db.GetStoredProcCommand(proname);
           
            db.AddParameter(cmd, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(cmd, "@Endjsrq", query.EndCyrq);
            db.AddParameter(cmd, "@Hospital", query.Hospitaldh);
            db.AddParameter(cmd, "@Txm", query.Ybid);
            db.AddParameter(cmd, "@brxm", query.Brxm);
            db.AddParameter(cmd, "@Blh", query.Blh);
            db.AddParameter(cmd, "@Ks", query.Ks);
            db.AddParameter(cmd, "@brch", query.Brch);
            db.AddParameter(cmd, "@Lczd", query.Lczd);
            db.AddParameter(cmd, "@Logid", query.Logid);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "listtable", "total", "printtotal" });
            return ds;
        }
        /// <summary>
        /// Same parameter mapping as GetpqlyQuery, sent to proc_yfblQuery. The result has the same
        /// three table names.
        /// </summary>
        public DataSet GeMoleculeQuery(ReportQueryHelper query)
        {
            string proname = "proc_yfblQuery";
            DbCommand cmd = db.GetStoredProcCommand(proname);

            db.AddParameter(cmd, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(cmd, "@Endjsrq", query.EndCyrq);
            db.AddParameter(cmd, "@Hospital", query.Hospitaldh);
            db.AddParameter(cmd, "@Txm", query.Ybid);
            db.AddParameter(cmd, "@brxm", query.Brxm);
            db.AddParameter(cmd, "@Blh", query.Blh);
            db.AddParameter(cmd, "@Ks", query.Ks);
            db.AddParameter(cmd, "@brch", query.Brch);
            db.AddParameter(cmd, "@Lczd", query.Lczd);
            db.AddParameter(cmd, "@Logid", query.Logid);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "listtable", "total", "printtotal" });
            return ds;
        }

        public DataSet GeCellQuery(ReportQueryHelper query)
        {
            string proname = "proc_bxbfxQuery";
            DbCommand cmd = db.GetStoredProcCommand(proname);

            db.AddParameter(cmd, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(cmd, "@Endjsrq", query.EndCyrq);
            db.AddParameter(cmd, "@Hospital", query.Hospitaldh);
            db.AddParameter(cmd, "@Txm", query.Ybid);
            db.AddParameter(cmd, "@brxm", query.Brxm);
            db.AddParameter(cmd, "@blh", query.Blh);
            db.AddParameter(cmd, "@Ks", query.Ks);
            db.AddParameter(cmd, "@brch", query.Brch);
            db.AddParameter(cmd, "@Lczd", query.Lczd);
            db.AddParameter(cmd, "@Logid", query.Logid);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "listtable", "total", "printtotal" });
            return ds;
        }

        /// <summary>
        /// Takes the ClinicalList filter set but loads into a ClinicalRpt typed DataSet instead of
        /// a plain one. The result sets fill the lis_ybxx, lis_xmcdz and lis_xmcdz_INS tables.
        /// </summary>
        public DataSet ClinicalAll(ReportQueryHelper query)
        {
            string proname = "proc_YBQuery_printAll";
            DbCommand cmd = db.GetStoredProcCommand(proname);
            db.AddParameter(cmd, "@BeginCyrq", query.BeginCyrq);
            db.AddParameter(cmd, "@EndCyrq", query.EndCyrq);
            db.AddParameter(cmd, "@Begincdrq", query.Begincdrq);
            db.AddParameter(cmd, "@Endcdrq", query.Endcdrq);
            db.AddParameter(cmd, "@Hospitaldhs", query.Hospitaldh);
            db.AddParameter(cmd, "@Txm", query.Ybid);
            db.AddParameter(cmd, "@BusiUser", query.BusiUser);
            db.AddParameter(cmd, "@brxm", query.Brxm);
            db.AddParameter(cmd, "@bqh", query.Bqh);
            db.AddParameter(cmd, "@Ks", query.Ks);
            db.AddParameter(cmd, "@brch", query.Brch);
            db.AddParameter(cmd, "@ybxz", query.Ybxz);
            db.AddParameter(cmd, "@Lczd", query.Lczd);
            db.AddParameter(cmd, "@Ybzt", query.Ybzt);
            db.AddParameter(cmd, "@Memo", query.Memo);
            db.AddParameter(cmd, "@Logid", query.Logid);
            db.AddParameter(cmd, "@sjys", query.Sjys);
            db.AddParameter(cmd, "@type", query.Type);
            ClinicalRpt ds = new ClinicalRpt();
            // The names must match tables defined on ClinicalRpt for the rows to land in its typed
            // tables.
            db.LoadDataSet(cmd, ds, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS" });
            return ds;
        }

        /// <summary>
        /// Detail lookup by the yqdh/cdrq/ybbh triple that JustXmCount also uses. It returns one
        /// table named "Detailtable".
        /// </summary>
        public DataSet ClinicalDetail(string yqdh, string cdrq, string ybbh)
        {
            string proname = "proc_YBDetailQuery";
            DbCommand cmd = db.GetStoredProcCommand(proname);
            db.AddParameter(cmd, "@yqdh", yqdh);
            db.AddParameter(cmd, "@cdrq", cdrq);
            db.AddParameter(cmd, "@ybbh", ybbh);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "Detailtable" });
            return ds;
        }

        /// <summary>
        /// Detail lookup keyed by ybid instead of the triple, with the same "Detailtable" result
        /// name.
        /// </summary>
        public DataSet ClinicalDetailByybId(string ybId)
        {
            string proname = "proc_YBDetailQueryByYbid";
            DbCommand cmd = db.GetStoredProcCommand(proname);
            db.AddParameter(cmd, "@ybid", ybId);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "Detailtable" });
            return ds;
        }

        /// <summary>
        /// Detail lookup by a numeric id through proc_YBDetailQueryById. Its string overload below
        /// calls the _V3 procedure instead.
        /// </summary>
        public DataSet ClinicalDetail(int id)
        {
            string proname = "proc_YBDetailQueryById";
            DbCommand cmd = db.GetStoredProcCommand(proname);
            db.AddParameter(cmd, "@id", id);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "Detailtable" });
            return ds;
        }

        /// <summary>
        /// Accepts either a plain number or a number followed by '_' and a suffix. Only the leading
        /// number is sent. For example, "1024_3" and "1024" both query id 1024.
        /// </summary>
        public DataSet ClinicalDetail(string id)
        {
            long tid = 0;
            // id must be non-null, and its numeric part must parse as a long; otherwise the
            // exception from IndexOf or Convert.ToInt64 reaches the caller.
            if (id.IndexOf('_')>=0)
            {
                // Substring(0, index) keeps everything before the first underscore. For "1024_3_7"
                // that is "1024", and the rest is ignored.
                tid = Convert.ToInt64( id.Substring(0, id.IndexOf('_')));
            }
            else
                tid = Convert.ToInt64(id);
            string proname = "proc_YBDetailQueryById_V3";
            DbCommand cmd = db.GetStoredProcCommand(proname);
            db.AddParameter(cmd, "@id", tid);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "Detailtable" });
            return ds;
        }
        /// <summary>
        /// 获取标本信息
        /// </summary>
        /// <param name="strYbid"></param>
        /// <returns></returns>
        public DataSet GetYbxxByYbid(string strYbid)
        {
            // Null is normalized to "" so the procedure always receives a string value.
            if (string.IsNullOrEmpty(strYbid))
            {
                strYbid = "";
            }
            string proname = "proc_GetYbxxByYbid";
            DbCommand cmd = db.GetStoredProcCommand(proname);
            db.AddParameter(cmd, "@ybid", strYbid);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "Detailtable" });
            return ds;
        }
        #region 优化打印


        /// <summary>
        /// 加载报告
        /// 打印报告
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <param name="Mergeflag"></param>
        /// <returns></returns>
        public DataSet ClinicalRpt(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            #region 
            // Each non-empty value is written with a trailing '$'. For example, {"A", "", "B"}
            // becomes "A$B$", and an all-empty array becomes "".
            StringBuilder sqlyqdh = new StringBuilder();
            foreach (string strtemp in yqdh)
            {
                if (!string.IsNullOrEmpty(strtemp))
                {
                    sqlyqdh.AppendFormat("{0}$", strtemp);
                }
            }
            // Empties are skipped separately in each array. The three lists therefore stay aligned
            // by position only when the same positions are empty in all three.
            StringBuilder sqlcdrq = new StringBuilder();
            foreach (string strtemp in cdrq)
            {
                if (!string.IsNullOrEmpty(strtemp))
                {
                    sqlcdrq.AppendFormat("{0}$", strtemp);
                }
            }
            StringBuilder sqlybbh = new StringBuilder();
            foreach (string strtemp in ybbh)
            {
                if (!string.IsNullOrEmpty(strtemp))
                {
                    sqlybbh.AppendFormat("{0}$", strtemp);
                }
            }
            #endregion

            // Re-registers the web.config settings reader when the factory reports no Connection
            // value, so the shared settings are populated before the procedure runs.
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            
   
            // The three joined lists and the merge flag are sent as single string parameters. The
            // procedure receives the '$'-terminated lists shown above.
            string proname = "proc_YBDetailPrintMerge_dbdy_new";
            DbCommand cmd = db.GetStoredProcCommand(proname);
            db.AddParameter(cmd, "@yqdh", sqlyqdh.ToString());
            db.AddParameter(cmd, "@cdrq", sqlcdrq.ToString());
            db.AddParameter(cmd, "@ybbh", sqlybbh.ToString());
            db.AddParameter(cmd, "@Mergeflag", Mergeflag);

            #region 
            // A merge flag of exactly "2" selects the ClinicalRpt2 typed DataSet. Any other value,
            // including null, uses ClinicalRpt. Both receive the same four table names.
            if (Mergeflag == "2")
            {
                ClinicalRpt2 ds = new ClinicalRpt2();
                // The four names map the procedure's result sets onto ClinicalRpt2's tables, in
                // order.
                db.LoadDataSet(cmd, ds, new string[] { "lis_ybxx","lis_xmcdz","lis_xmcdz_INS","lis_tbz" });
                return ds;
            }
            else
            {
                try {
                    ClinicalRpt ds = new ClinicalRpt();
                    // Same four table names as the "2" branch, loaded into ClinicalRpt's tables
                    // instead.
                    db.LoadDataSet(cmd, ds, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz" });
                    return ds;
                }
                catch (Exception e) {
                    throw e;
                }
               
            }
            #endregion
        }


         /// <summary>
         /// Same array folding, settings check and merge-flag branching as ClinicalRpt. It calls
         /// the _class variant of the procedure and also passes xmdhlist, which defaults to "".
         /// </summary>
         public DataSet ClinicalClassRpt(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag,string xmdhlist="")
        {
            #region 
            // Builds the same '$'-terminated lists as ClinicalRpt. For example, {"A", null, "B"}
            // gives "A$B$".
            StringBuilder sqlyqdh = new StringBuilder();
            foreach (string strtemp in yqdh)
            {
                if (!string.IsNullOrEmpty(strtemp))
                {
                    sqlyqdh.AppendFormat("{0}$", strtemp);
                }
            }
            StringBuilder sqlcdrq = new StringBuilder();
            foreach (string strtemp in cdrq)
            {
                if (!string.IsNullOrEmpty(strtemp))
                {
                    sqlcdrq.AppendFormat("{0}$", strtemp);
                }
            }
            StringBuilder sqlybbh = new StringBuilder();
            foreach (string strtemp in ybbh)
            {
                if (!string.IsNullOrEmpty(strtemp))
                {
                    sqlybbh.AppendFormat("{0}$", strtemp);
                }
            }
            #endregion

            // Same settings re-registration as in ClinicalRpt, performed before the command is
            // built.
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            
   
            string proname = "proc_YBDetailPrintMerge_dbdy_new_class";
            DbCommand cmd = db.GetStoredProcCommand(proname);
            db.AddParameter(cmd, "@yqdh", sqlyqdh.ToString());
            db.AddParameter(cmd, "@cdrq", sqlcdrq.ToString());
            db.AddParameter(cmd, "@ybbh", sqlybbh.ToString());
            db.AddParameter(cmd, "@Mergeflag", Mergeflag);
            // xmdhlist is passed through unchanged. When the caller omits it, the procedure
            // receives "".
            db.AddParameter(cmd, "@xmdhlist", xmdhlist);
            #region 
            // Exactly "2" chooses ClinicalRpt2; every other flag value falls through to
            // ClinicalRpt.
            if (Mergeflag == "2")
            {
                ClinicalRpt2 ds = new ClinicalRpt2();
                db.LoadDataSet(cmd, ds, new string[] { "lis_ybxx","lis_xmcdz","lis_xmcdz_INS","lis_tbz" });
                return ds;
            }
            else
            {
                try {
                    ClinicalRpt ds = new ClinicalRpt();
                    // Loads the four result sets into ClinicalRpt's lis_ybxx, lis_xmcdz,
                    // lis_xmcdz_INS and lis_tbz tables.
                    db.LoadDataSet(cmd, ds, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz" });
                    return ds;
                }
                catch (Exception e) {
                    throw e;
                }
               
            }
            #endregion
        }
        #endregion
    }
}
