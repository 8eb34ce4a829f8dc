/*
 * Reads report data through two shared database fields: it checks flags and a signature through
 * stored procedures, reads report settings, templates, menus and buttons from report-server
 * tables, and reads sample and result rows for special-product and blood-check reports. Each
 * method builds a DbCommand, fills a new DataSet through LoadDataSet under fixed table names, and
 * turns it into a flag, a string, a DataSet or the first DataTable. The field db creates the
 * stored-procedure commands and the sample and blood-check queries, while dbcenter creates the
 * commands for the report-server and special-product queries. Most methods catch any exception and
 * return null or false, so callers cannot tell a failed query from one that found nothing.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Bravilia.Framework.Data;
using Bravilia.Report.Model;
using Bravilia.Report.Configuration;

namespace Bravilia.Report.DAL
{
    /// <summary>
    /// Defines the <see cref="ReportDA" />
    /// </summary>
    public partial class ReportDA
    {
        /// <summary>
        /// 检查是否是定制V5(0表示否,1表示是)
        /// </summary>
        /// <param name="yqdh">检验设备代号</param>
        /// <param name="cdrq">采样日前</param>
        /// <param name="ybbh">样本编号</param>
        /// <returns></returns>
        public int IsXHDBPT5(string yqdh, string cdrq, string ybbh)
        {
            // Starts at 0 and becomes 1 only when the procedure returns at least one row; the
            // contents of that row are never read.
            int isFlag = 0;
            System.String storedprocCommandText = "proc_IsXHDBPT5";
            // The call runs the stored procedure with the three sample-key values as its only
            // inputs; there is no try block, so any exception from the database reaches the
            // caller.
            DbCommand cmd = db.GetStoredProcCommand(storedprocCommandText);
            db.AddParameter(cmd, "@yqdh", yqdh);
            db.AddParameter(cmd, "@cdrq", cdrq);
            db.AddParameter(cmd, "@ybbh", ybbh);
            DataSet ds = new DataSet();
            // The result is loaded under the name tempTable, but the check below reads it by
            // position as Tables[0].
            db.LoadDataSet(cmd, ds, new string[] { "tempTable" });
            // Only the row count counts here: one row or a hundred both give 1, and an empty
            // result gives 0.
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                isFlag = 1;
            }

            return isFlag;
        }

        /// <summary>
        /// 检查是否是定制V5(0表示否,1表示是)
        /// </summary>
        /// <param name="yqdh">检验设备代号</param>
        /// <param name="cdrq">采样日前</param>
        /// <param name="ybbh">样本编号</param>
        /// <param name="xmdhlist">检验项目代号SIRS^TnT^NET</param>
        /// <returns></returns>
        public int IsXHDBPT5_Class(string yqdh, string cdrq, string ybbh, string xmdhlist)
        {
            // Follows the same 0/1 rule as IsXHDBPT5; the only difference is the extra project
            // list sent to a separate procedure.
            int isFlag = 0;
            System.String storedprocCommandText = "proc_IsXHDBPT5_Class";
            DbCommand cmd = db.GetStoredProcCommand(storedprocCommandText);
            db.AddParameter(cmd, "@yqdh", yqdh);
            db.AddParameter(cmd, "@cdrq", cdrq);
            db.AddParameter(cmd, "@ybbh", ybbh);
            // The whole project list goes to the procedure as one string, exactly as the caller
            // passed it; this method does not split or check it.
            db.AddParameter(cmd, "@xmdhlist", xmdhlist);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "tempTable" });
            // Any returned row makes the result 1, whatever the procedure matched on.
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                isFlag = 1;
            }

            return isFlag;
        }

        /// <summary>
        /// 获取处理后的签名
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string IsQM(string code)
        {
            // "0" is returned when the procedure gives no row, so a caller cannot tell "no
            // signature" from a stored qianming value that is itself "0".
            string qianming = "0";
            //检测工号对应是否有签名存储过程
            System.String storedprocCommandText = "proc_ISxsqm";
            DbCommand cmd = db.GetStoredProcCommand(storedprocCommandText);
            // The code is the only input; the stored procedure decides which row, if any, comes
            // back.
            db.AddParameter(cmd, "@code", code);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds, new string[] { "tempTable" });
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row's qianming column is used; further rows are ignored, and a
                // DBNull value becomes an empty string through ToString.
                qianming = ds.Tables[0].Rows[0]["qianming"].ToString();
            }

            return qianming;
        }

        /// <summary>
        /// 微信端报告显示图片
        /// </summary>
        /// <returns></returns>
        public bool GetWeiXinImageShow()
        {
            // Any exception during either lookup is caught below and turned into false, so a
            // database failure hides the images just as a missing setting does.
            try
            {
                // The wxxs_a5 setting is checked first; the wxxs setting is read only when this
                // query returns no row at all.
                string str = "SELECT mc FROM t_parm_info  WHERE dh ='wxxs_a5' and lx ='bgd'";
                DbCommand com = db.GetSqlStringCommand(str);
                DataSet ds = new DataSet();
                db.LoadDataSet(com, ds, new string[] { "t_parm_info" });
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The comparison is exact and case-sensitive: "YES" shows images, while "yes",
                    // "Yes" or " YES" all give false.
                    if (ds.Tables[0].Rows[0]["mc"].ToString() == "YES")
                    {
                        return true;
                    }
                    else
                    {
                        // A wxxs_a5 row that exists but is not "YES" returns false at once; it
                        // does not fall back to wxxs.
                        return false;
                    }
                }
                else
                {
                    // Fallback: this runs only when no wxxs_a5 row of type bgd exists.
                    str = "SELECT mc FROM t_parm_info  WHERE dh ='wxxs' and lx ='bgd'";
                    com = db.GetSqlStringCommand(str);
                    ds = new DataSet();
                    db.LoadDataSet(com, ds, new string[] { "t_parm_info" });
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds.Tables[0].Rows[0]["mc"].ToString() == "YES")
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Neither setting row exists, so images are off by default.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        #region 获取转诊报告的方法继续添加....

        /// <summary>
        /// 获取转诊报告
        /// </summary>
        /// <returns></returns>
        public DataSet ClinicalZhuanXiang(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            #region 获取传递后的DataSet用一个自定义对象修改
            // Each non-empty entry is joined with a trailing $, so {"A1", "", null, "B2"} gives
            // "A1$B2$" and an all-empty array gives "". The arrays themselves must not be null, or
            // the foreach throws before any query runs.
            StringBuilder yqdhbuilder = new StringBuilder();
            foreach (string str in yqdh)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    yqdhbuilder.AppendFormat("{0}$", str);
                }
            }

            // The three lists are built separately, so skipping an empty entry in one array can
            // leave it out of step with the others; the positions in the three strings match only
            // when every array has the same empty slots.
            StringBuilder cdrqbuilder = new StringBuilder();
            foreach (string str in cdrq)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    cdrqbuilder.AppendFormat("{0}$", str);
                }
            }

            StringBuilder ybbhbuilder = new StringBuilder();
            foreach (string str in ybbh)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    ybbhbuilder.AppendFormat("{0}$", str);
                }
            }
            #endregion

            // The application settings are set up from web configuration only when no connection
            // string is known yet, so a factory that was already set up is left alone.
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            // The merged procedure gets all three $-joined lists plus Mergeflag; the flag also
            // picks the shape of the DataSet below.
            string storedprocCommandText = "proc_YBDetailPrintMerge_ZhuanXiang";
            System.Data.Common.DbCommand cmd = db.GetStoredProcCommand(storedprocCommandText);
            db.AddParameter(cmd, "@yqdh", yqdhbuilder.ToString());
            db.AddParameter(cmd, "@cdrq", cdrqbuilder.ToString());
            db.AddParameter(cmd, "@ybbh", ybbhbuilder.ToString());
            db.AddParameter(cmd, "@Mergeflag", Mergeflag);

            // Only Mergeflag "4" is handled; any other value returns null without running the
            // procedure, even though the command was already built.
            switch (Mergeflag)
            {
                case "4":

                    #region 试管启动子
                    // Both tables are created with their columns before loading, so the schema is
                    // fixed here: result sets from the procedure are mapped into qidongNameTable
                    // and qidongTable, in that order.
                    ClinicalRpt2 ds4 = new ClinicalRpt2();
                    //名称表
                    DataTable table1_title4 = new DataTable("qidongNameTable");
                    // The first result set carries patient identity: sample keys, name, sex, age
                    // and phone.
                    table1_title4.Columns.Add("yqdh");
                    table1_title4.Columns.Add("cdrq");
                    table1_title4.Columns.Add("Ybbh");
                    table1_title4.Columns.Add("brxm");
                    table1_title4.Columns.Add("brxb");
                    table1_title4.Columns.Add("brnl");
                    table1_title4.Columns.Add("brphone");
                    ds4.Tables.Add(table1_title4);

                    //检验数据表
                    DataTable table2_title4 = new DataTable("qidongTable");
                    //血常规
                    table2_title4.Columns.Add("WBCcdz");//血常规
                    // Each test item has three columns: the cdz, ckz and flag suffixes. A new item
                    // needs all three added here, and the procedure must return the same column
                    // names in its second result set.
                    table2_title4.Columns.Add("WBCckz");//血常规
                    table2_title4.Columns.Add("WBCflag");//血常规
                    table2_title4.Columns.Add("HGBcdz");//血常规
                    table2_title4.Columns.Add("HGBckz");//血常规
                    table2_title4.Columns.Add("HGBflag");//血常规
                    table2_title4.Columns.Add("PLTcdz");//血常规
                    table2_title4.Columns.Add("PLTckz");//血常规
                    table2_title4.Columns.Add("PLTflag");//血常规
                    //生化
                    table2_title4.Columns.Add("Ureacdz");//生化
                    table2_title4.Columns.Add("Ureackz");//生化
                    table2_title4.Columns.Add("Ureaflag");//生化
                    table2_title4.Columns.Add("GLUcdz");//生化
                    table2_title4.Columns.Add("GLUckz");//生化
                    table2_title4.Columns.Add("GLUflag");//生化
                    //尿常规
                    table2_title4.Columns.Add("Niaotonebodycdz");//尿常规
                    table2_title4.Columns.Add("Niaotonebodyckz");//尿常规
                    table2_title4.Columns.Add("Niaotonebodyflag");//尿常规
                    table2_title4.Columns.Add("erycdz");//尿常规
                    table2_title4.Columns.Add("eryckz");//尿常规
                    table2_title4.Columns.Add("eryflag");//尿常规
                    table2_title4.Columns.Add("KongXuTangcdz");//尿常规
                    table2_title4.Columns.Add("KongXuTangckz");//尿常规
                    table2_title4.Columns.Add("KongXuTangflag");//尿常规
                    //免疫
                    table2_title4.Columns.Add("AFPcdz");//免疫
                    table2_title4.Columns.Add("AFPckz");//免疫
                    table2_title4.Columns.Add("AFPflag");//免疫
                    //特种蛋白
                    table2_title4.Columns.Add("albumincdz");//特种蛋白
                    table2_title4.Columns.Add("albuminckz");//特种蛋白
                    table2_title4.Columns.Add("albuminflag"); //特种蛋白
                    table2_title4.Columns.Add("ALTcdz");//特种蛋白
                    table2_title4.Columns.Add("ALTckz");//特种蛋白
                    table2_title4.Columns.Add("ALTflag");//特种蛋白
                    table2_title4.Columns.Add("ASTcdz");//特种蛋白
                    table2_title4.Columns.Add("ASTckz");//特种蛋白
                    table2_title4.Columns.Add("ASTflag");//特种蛋白
                    table2_title4.Columns.Add("TBILcdz");//特种蛋白
                    table2_title4.Columns.Add("TBILckz");//特种蛋白
                    table2_title4.Columns.Add("TBILflag"); //特种蛋白
                    table2_title4.Columns.Add("Crcdz");//特种蛋白
                    table2_title4.Columns.Add("Crckz");//特种蛋白
                    table2_title4.Columns.Add("Crflag"); //特种蛋白
                    table2_title4.Columns.Add("Ureadancdz");//特种蛋白
                    table2_title4.Columns.Add("Ureadanckz");//特种蛋白
                    table2_title4.Columns.Add("Ureadanflag");//特种蛋白
                    table2_title4.Columns.Add("UAcdz");//特种蛋白
                    table2_title4.Columns.Add("UAckz");//特种蛋白
                    table2_title4.Columns.Add("UAflag");//特种蛋白
                    //生化
                    table2_title4.Columns.Add("TCcdz");//生化
                    table2_title4.Columns.Add("TCckz");//生化
                    table2_title4.Columns.Add("TCflag");//生化
                    table2_title4.Columns.Add("TGcdz");//生化
                    table2_title4.Columns.Add("TGckz");//生化
                    table2_title4.Columns.Add("TGflag");//生化
                    table2_title4.Columns.Add("LDLCcdz");//生化
                    table2_title4.Columns.Add("LDLCckz");//生化
                    table2_title4.Columns.Add("LDLCflag");//生化
                    table2_title4.Columns.Add("HDLCcdz");//生化
                    table2_title4.Columns.Add("HDLCckz");//生化
                    table2_title4.Columns.Add("HDLCflag");//生化
                    ds4.Tables.Add(table2_title4);
                    // The table names are given in the same order as the tables were added, so the
                    // first result set fills qidongNameTable and the second fills qidongTable.
                    db.LoadDataSet(cmd, ds4, new string[] { "qidongNameTable", "qidongTable" });//启动子
                    return ds4;
                #endregion
                
                default:
                    // Callers must handle null for every Mergeflag other than "4".
                    return null;
            }
        }

        #endregion

        /// <summary>
        /// 获取它后台报告样式
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportTemplate()
        {
            // Every exception is caught and turns into null, the same value returned when no table
            // is loaded.
            try
            {
                // Reads every template row with no filter; the table is named by database and
                // schema, so the query does not depend on the connection's default database.
                string str = "SELECT * FROM  [BraviliaReportServer].[dbo].[ReportTemplate] ";
                DbCommand com = dbcenter.GetSqlStringCommand(str);
                DataSet ds = new DataSet();
                db.LoadDataSet(com, ds, new string[] { "ReportTemplate" });
                if (ds != null && ds.Tables.Count > 0)
                {
                    // An empty table is still returned here, not null, so callers must check
                    // Rows.Count themselves.
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 获取报告文件信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportSiteInfo()
        {
            try
            {
                // Only rows with status=1 are returned.
                string str = "SELECT * FROM  [BraviliaReportServer].[dbo].[ReportSiteInfo]  where status=1";
                DbCommand com = dbcenter.GetSqlStringCommand(str);
                DataSet ds = new DataSet();
                db.LoadDataSet(com, ds, new string[] { "ReportSiteInfo" });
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
                return null;
            }
        }

        /// <summary>
        /// 获取报告参数
        /// </summary>
        /// <returns></returns>
        public DataTable GetBraviliaReportParmInfo(string ApplySource, string Group1 = null)
        {
            try
            {
                // The base filter keeps only rows with Status '1'; optional clauses are appended
                // after it.
                string str = "SELECT * FROM  BraviliaReportServer.dbo.ReportParameter where Status='1' ";

                // ApplySource is matched as a substring: "AB" matches stored values such as
                // "XABY". A null or empty value adds no clause, so all active rows come back.
                if (!string.IsNullOrEmpty(ApplySource))
                {
                    str += " and ApplySource like '%' + @ApplySource + '%'";
                }

                if (!string.IsNullOrEmpty(Group1))
                {
                    // Group1 must match exactly. With ApplySource "AB" and Group1 null, the final
                    // text ends with Status='1' plus only the ApplySource LIKE clause.
                    str += " and Group1 = @Group1";
                }

                DbCommand com = dbcenter.GetSqlStringCommand(str);
                // Parameters are added under the same tests that added their clauses; if one test
                // changes without the other, the SQL would name a parameter that was never
                // supplied, or supply one that it never uses.
                if (!string.IsNullOrEmpty(ApplySource))
                {
                    dbcenter.AddParameter(com, "@ApplySource", ApplySource);
                }

                if (!string.IsNullOrEmpty(Group1))
                {
                    dbcenter.AddParameter(com, "@Group1", Group1);
                }
                DataSet ds = new DataSet();
                db.LoadDataSet(com, ds, new string[] { "ReportParmInfo" });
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
                return null;
            }
        }

        /// <summary>
        /// 获取报告参数
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportParmInfo()
        {
            try
            {
                // Three selections from the same table are stacked: every bgd row, the single
                // hrxsxx row of type 系统, and every 新冠报告V2 row. UNION ALL keeps duplicates, but the
                // lx conditions differ, so no row can appear twice.
                string str = @"SELECT * FROM  lisdb.dbo.t_parm_info where lx='bgd' union all 
                select * from lisdb.[dbo].[t_parm_info] where lx='系统' and dh='hrxsxx' union all 
                select * from lisdb.[dbo].[t_parm_info] where lx='新冠报告V2' ";
                DbCommand com = dbcenter.GetSqlStringCommand(str);
                DataSet ds = new DataSet();
                db.LoadDataSet(com, ds, new string[] { "ReportParmInfo" });
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Returns the combined rows as one table named ReportParmInfo; an empty result
                    // is still returned, not null.
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 获取需要导出的文件
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportDownFile(string khdh, string applyType)
        {
            try
            {
                // Both stored columns are read as comma-wrapped lists: a stored applyType of
                // ",A,B," matches the argument "B" but not "AB". Rows whose khdh is 默认 match any
                // customer code, so default files come back along with customer-specific ones.
                string str = "SELECT * FROM  [BraviliaReportServer].[dbo].[ReportDownFile] where status=1 and applyType like '%,' + @applyType + ',%' and (khdh like '%,' + @khdh + ',%' or khdh='默认' )   ";
                DbCommand com = dbcenter.GetSqlStringCommand(str);
                // A null argument becomes an empty string, so the pattern becomes '%,,%' and
                // matches only stored values that hold two commas in a row.
                dbcenter.AddParameter(com, "@applyType", applyType ?? string.Empty);
                dbcenter.AddParameter(com, "@khdh", khdh ?? string.Empty);
                DataSet ds = new DataSet();
                db.LoadDataSet(com, ds, new string[] { "ReportDownFile" });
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
                return null;
            }
        }

        #region YNSpecialProduct
        /// <summary>
        /// 申请单信息
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns></returns>
        public DataSet GetYNSpecialProductybxx(string yqdh, string cdrq, string ybbh)
        {
            try
            {
                // The name uses brxm2 when it is non-empty and brxm otherwise. Sex and age-unit
                // codes become Chinese text, and cjpd is '1' only when cjtime is set. byh is
                // replaced by the customer's bgtd for the two listed customer codes, and leibei is
                // derived from the instrument code.
                string str = @"SELECT  a.yqdh ,
                            case when isnull(A.brxm2,'')='' then A.brxm else A.brxm2 end as brxm,
                            CASE ( A.brxb )
                              WHEN '1' THEN '男'
                              WHEN '2' THEN '女'
                              WHEN '/' THEN '/'
                              ELSE ''
                            END AS brxb ,
                            a.brnl ,
                            b.mc AS bblx ,
                            CASE WHEN a.cjtime IS NULL THEN '0'
                                 ELSE '1'
                            END AS cjpd ,
                            a.cjtime ,
                            CASE ( a.nllx )
                              WHEN '1' THEN '岁'
                              WHEN '2' THEN '月'
                              WHEN '3' THEN '周'
                              WHEN '4' THEN '天'
                              WHEN '5' THEN '小时'
                              ELSE ''
                            END AS nllx ,
                            a.ybid ,
                            SUBSTRING(a.ybid, 1, 1) AS ybidt ,
                            a.khks ,
                            a.brbq ,
                            a.brch ,
                            a.sjys ,
                            br.mc AS brxz ,
                            ISNULL(a.lczd, '/') AS lczd ,
                            a.beizhu ,
                            CASE ( c.dh )
                              WHEN '8A1501' THEN c.bgtd
                              WHEN 'R15011' THEN c.bgtd
                              ELSE a.byh
                            END AS byh ,
                            CASE ( a.yqdh )
                              WHEN 'c8200' THEN '生化'
                              WHEN '免疫组合' THEN '免疫'
                              WHEN '外包标本' THEN '免疫'
                              WHEN '手工免疫' THEN '免疫'
                              WHEN '放免' THEN '免疫'
                              ELSE ' '
                            END AS leibei ,
                            SUBSTRING(CONVERT(VARCHAR(100), a.cyrq, 20), 1, 16) AS cyrq , 
                           SUBSTRING(CONVERT(VARCHAR(100), a.bgrq, 20), 1, 16) AS bgrq , 
                            jyys ,
                            a.shys ,
                            c.title ,
                            ISNULL(a.yytm, '') AS yytm ,
                            a.cdrq ,
                            a.ybbh ,
                            a.Yhzt ,
                            y.pzr ,
                            a.bgbh ,
                            a.braddress,
                            ISNULL(REPLACE(RTRIM(LTRIM(a.brphone)), '/', ''),
                                   '') AS brphone,
                            a.sfzid,
                            a.CertificatesType,
                            a.Nationality,
                            a.csrq,
                            '' as IsJYYSDisp,
                            '' as IsSHYSDisp,
                            '' as IsPZRDisp
                    FROM    lis_ybxx AS A WITH ( NOLOCK )
                            INNER JOIN xt_bbzl AS b WITH ( NOLOCK ) ON a.bbzl = b.dh
                            LEFT JOIN xt_yymc_print AS c WITH ( NOLOCK ) ON SUBSTRING(a.ybid,
                                                              1, 6) = c.dh
                            INNER JOIN xt_yqb y ON a.yqdh = y.yqdh
                            LEFT JOIN xt_brkb br ON br.dh = a.brkb
                    WHERE   a.yqdh=@yqdh and a.cdrq=@cdrq and a.ybbh=@ybbh  AND a.ybzt IN ( 's', 'p' ) ORDER BY ybid ";

                // The customer print row is joined on the first 6 characters of ybid, and the LEFT
                // JOIN keeps samples with no print row, giving null title and bgtd. The two INNER
                // JOINs drop samples whose specimen type or instrument code has no match.
                DbCommand cmd = dbcenter.GetSqlStringCommand(str);
                // A null key becomes an empty string, which matches no sample unless a stored key
                // is itself empty. Only samples in status s or p are returned.
                dbcenter.AddParameter(cmd, "@yqdh", yqdh ?? string.Empty);
                dbcenter.AddParameter(cmd, "@cdrq", cdrq ?? string.Empty);
                dbcenter.AddParameter(cmd, "@ybbh", ybbh ?? string.Empty);
                DataSet detailDt = new DataSet();

                db.LoadDataSet(cmd, detailDt, new string[] { "lis_ybxx" });
                if (detailDt != null && detailDt.Tables.Count > 0)
                {
                    // The whole DataSet is returned rather than its first table, unlike the other
                    // methods in this region; the rows are in table lis_ybxx.
                    return detailDt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 项目结果信息
        /// </summary>
        /// <param name="yytm"></param>
        /// <param name="cyrq"></param>
        /// <param name="khdh"></param>
        /// <returns></returns>
        public DataTable GetYNSpecialProductJg(string yytm, string cyrq, string khdh)
        {
            try
            {
                // ywmc is built as a prefix plus the English name: ★ when ismr is '1', ◎ when iswt
                // is '1', both when both are set; the iscnal case yields an empty string either
                // way. gdbj turns high/low codes into arrows and keeps 阳性/阴性 text, so 陽性 becomes
                // 阳性.
                string str = @"SELECT   
                            y.ybid ,
                            y.yytm ,
                            ( ( CASE ( ISNULL(b.iscnal, '') )
                                  WHEN '1' THEN ''
                                  ELSE ''
                                END ) + ( CASE ( ISNULL(b.ismr, '') )
                                            WHEN '1' THEN '★'
                                            ELSE ''
                                          END ) +( CASE ( ISNULL(b.iswt, '') )
                                            WHEN '1' THEN '◎'
                                            ELSE ''
                                          END )+ b.ywmc ) AS ywmc ,
                            b.xmmc AS xmmc ,
                            a.xmcdz ,
                            CASE ( a.gdbj )
                              WHEN 'z' THEN ' '
                              WHEN 'g' THEN '↑'
                              WHEN 'bg' THEN '↑'
                              WHEN 'd' THEN '↓'
                              WHEN 'bd' THEN '↓'
                              WHEN '陽性' THEN '阳性'
                              WHEN '阳性' THEN '阳性'
                              WHEN '阴性' THEN '阴性'
                              ELSE ''
                            END AS gdbj ,
                            a.ckz ,
                            a.dw ,
                            b.issz , 
                            syff ,
                            sjpp ,
                            a.yqdh ,
                            a.cdrq ,
                            a.ybbh ,
                            a.xmdh ,
                            a.xmbh ,
                            b.ffyj , 
                            b.xsyq,
                            a.testmethod,
                            y.brch
                    FROM    lis_xmcdz AS A WITH ( NOLOCK )
                            INNER JOIN xt_xmb AS b WITH ( NOLOCK ) ON a.yqdh = b.yqdh
                                                              AND a.xmdh = b.xmdh
                            INNER JOIN lis_ybxx y WITH ( NOLOCK ) ON a.yqdh = y.yqdh
                                                              AND a.cdrq = y.cdrq
                                                              AND a.ybbh = y.ybbh
                            LEFT JOIN lisdb.dbo.xt_xmzh z WITH ( NOLOCK ) ON a.yqdh = z.yqdh
                                                              AND a.zhdh = z.zhdh
                                                              AND a.xmdh = z.xmdh
                    WHERE   y.ybid like @khdh + '%' AND y.ybzt IN ( 's', 'p' )  and y.yytm=@yytm AND b.xmlx NOT IN ( '2', '4' ) and CONVERT(varchar(100), y.cyrq, 23)=@cyrq   ORDER BY a.xmbh  ";


                // The LEFT JOIN on xt_xmzh adds no selected columns; the INNER JOINs drop any
                // result whose item or sample row is missing.
                DbCommand cmd = dbcenter.GetSqlStringCommand(str);
                // Null arguments become empty strings: an empty khdh matches every ybid prefix,
                // but an empty yytm or cyrq matches nothing unless stored values are empty.
                dbcenter.AddParameter(cmd, "@khdh", khdh ?? string.Empty);
                dbcenter.AddParameter(cmd, "@yytm", yytm ?? string.Empty);
                dbcenter.AddParameter(cmd, "@cyrq", cyrq ?? string.Empty);
                DataSet detailDt = new DataSet();

                db.LoadDataSet(cmd, detailDt, new string[] { "lis_xmcdz" });
                if (detailDt != null && detailDt.Tables.Count > 0)
                {
                    // Rows are ordered by xmbh across every sample found for the barcode and date.
                    return detailDt.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region 血检专用方法

        /// <summary>
        /// 样本信息
        /// </summary>
        /// <param name="ybid"></param>
        /// <returns></returns>
        public DataTable GetXjYbxxToDataTable(string ybid)
        {
            // Age and its unit are joined into one brnl text, for example brnl 5 with nllx '2'
            // gives "5月"; an unknown nllx adds nothing. Rows are matched where byh equals the ybid
            // argument.
            DbCommand cmd = db.GetSqlStringCommand(@"select A.brxm,a.yytm,bbzl,
	            case (A.brxb)
	            when '1' then '男'
	            when '2' then '女'
	            when '/' then '/'
	            else ''
	            end as brxb
	            ,a.brnl+(case nllx when '1' then '岁' when '2' then '月' when '3' then '周' when '4' then'天' when '5' then '小时' else '' end) as brnl,a.byh,a.sjys,a.bbzl,jymdmc,a.khmc,case  when A.cjtime is null then '0'  else '1' end as cjpd, a.cjtime ,
	            a.brch,a.lczd,khks as khks,brbq as brbq,a.beizhu,
	            a.cyrq,bgrq,jyys,shys,cyrq,jy,a.ybbh,a.zs,a.bgbh,a.fstime,a.cdrq,a.pzr from lisdb.dbo.xj_ybxx a with(nolock) where byh=@ybid  ");
            // The command is built outside the try block, so only errors from loading are turned
            // into null.
            db.AddParameter(cmd, "@ybid", ybid);

            try
            {
                DataSet detailDt = new DataSet();
                db.LoadDataSet(cmd, detailDt, new string[] { "xj_ybxx" });
                // A successful load returns the first table even when it has no rows; callers get
                // null only when loading throws.
                return detailDt.Tables[0];
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 明细表
        /// </summary>
        /// <param name="ybbh"></param>
        /// <returns></returns>
        public DataTable GeXJDetailToDataTable(string ybbh)
        {
            // gdbj is computed from jg2 and placed before *, so the raw columns follow it. Rows
            // are sorted by lxxh and then xmbh, so items group by that field before item order.
            DbCommand cmd = db.GetSqlStringCommand(@"select  CASE (jg2)
                              WHEN 'z' THEN ' '
                              WHEN 'g' THEN '↑'
                              WHEN 'bg' THEN '↑'
                              WHEN 'd' THEN '↓'
                              WHEN 'bd' THEN '↓'
                              WHEN '陽性' THEN '阳性'
                              WHEN '阳性' THEN '阳性'
                              WHEN '阴性' THEN '阴性'
                              ELSE ''
                            END AS gdbj ,*
                from xj_xmcdz
                where ybbh=@ybbh  
                order by lxxh,xmbh  ");
            db.AddParameter(cmd, "@ybbh", ybbh);

            try
            {
                DataSet detailDt = new DataSet();
                db.LoadDataSet(cmd, detailDt, new string[] { "xj_list" });
                // Any error while loading gives null; an unknown ybbh gives an empty table.
                return detailDt.Tables[0];
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 医院信息
        /// </summary>
        public DataTable GeMergePrintingKhToDataTable(string khdh = null)
        {
            DbCommand cmd = null;
            // Only null selects the list mode; an empty string takes the dh branch and looks for a
            // customer whose code is empty.
            if (khdh == null)
            {
                // In list mode a customer is included when either reportway or reportway_tj is 1
                // or 2.
                cmd = db.GetSqlStringCommand(@"select  * 
                from lisdb..xt_yymc_print
                where reportway in (1,2) or reportway_tj in (1,2)   ");

            }
            else
            {
                cmd = db.GetSqlStringCommand(@"select  * 
                from lisdb..xt_yymc_print
                where dh=@khdh   ");
                db.AddParameter(cmd, "@khdh", khdh);
            }


            try
            {
                DataSet detailDt = new DataSet();
                db.LoadDataSet(cmd, detailDt, new string[] { "xt_yymc_print" });
                // The first table is returned whether or not it has rows; exceptions during
                // loading give null.
                return detailDt.Tables[0];
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 报告管理
        /// <summary>
        /// 获取报告菜单
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportMenu(string Direction)
        {
            try
            {
                // Only active menus for the given Direction come back, sorted by MenuSort; a null
                // Direction becomes an empty string.
                string str = "SELECT * FROM  [BraviliaReportServer].[dbo].[ReportMenu] where status=1 and Direction=@Direction order by MenuSort asc ";
                DbCommand com = dbcenter.GetSqlStringCommand(str);
                dbcenter.AddParameter(com, "@Direction", Direction ?? string.Empty);
                DataSet ds = new DataSet();
                db.LoadDataSet(com, ds, new string[] { "ReportMenu" });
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
                return null;
            }
        }

        /// <summary>
        /// 获取菜单按钮
        /// </summary>
        /// <param name="menuid"></param>
        /// <returns></returns>
        public DataTable GetReportButton(string menuid)
        {
            try
            {
                // Buttons are limited to active rows of one menu and sorted by ButtonSort, so
                // display order follows the stored sort values.
                string str = "SELECT * FROM  [BraviliaReportServer].[dbo].[ReportButton] where status=1 and menuid=@menuid order by ButtonSort asc ";
                DbCommand com = dbcenter.GetSqlStringCommand(str);
                // A null menuid becomes an empty string, which returns no buttons unless a row has
                // an empty menuid.
                dbcenter.AddParameter(com, "@menuid", menuid ?? string.Empty);
                DataSet ds = new DataSet();
                db.LoadDataSet(com, ds, new string[] { "ReportButton" });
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
                return null;
            }
        }

        /// <summary>
        /// 获取外院信息
        /// </summary>
        /// <param name="hospitalname"></param>
        /// <returns></returns>
        public DataTable GetOutHospital(string hospitalname = null)
        {
            try
            {
                DbCommand cmd = null;
                // A null name lists every outside hospital; any other value, even an empty string,
                // filters by exact hosiptalname.
                if (hospitalname == null)
                {
                    // Only nameab and hosiptalname are selected, so the returned table has just
                    // these two columns in both modes.
                    cmd = db.GetSqlStringCommand(@"SELECT   nameab,hosiptalname   FROM lisdb.dbo.f_outhosiptal with(nolock)  ");

                }
                else
                {
                    cmd = db.GetSqlStringCommand(@"SELECT   nameab,hosiptalname   FROM lisdb.dbo.f_outhosiptal with(nolock)
                where hosiptalname=@hosiptalname   ");
                    db.AddParameter(cmd, "@hosiptalname", hospitalname);
                }
                DataSet ds = new DataSet();
                db.LoadDataSet(cmd, ds, new string[] { "f_outhosiptal" });
                if (ds != null && ds.Tables.Count > 0)
                {
                    // An empty table is returned as is; null means the load threw or produced no
                    // table.
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
    }
}
