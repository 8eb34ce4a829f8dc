/*
 * Wraps a set of stored procedures and a few inline SQL statements behind one method each, all
 * members of the partial ReportDA class. Each method follows the same path: it builds a command
 * from a procedure name or parameterized SQL text, attaches its string arguments as named
 * parameters, then does one of three things. It loads a DataSet under fixed table names, runs the
 * command for its affected-row count, or reads one scalar. Every call goes through db except
 * ChangeUserPwdEncrypt and ChangeUserPwdEncrypt_NewRight, which use dbcenter. No method here calls
 * another, so they can be used in any order; the Is* checks reduce their results to 0, 1 or a row
 * count.
 */
using System.Data;
using System.Data.Common;
using Bravilia.Framework.Data;
using System.Security.Cryptography;
using Bravilia.Report.Model;


namespace Bravilia.Report.DAL
{
    public partial class ReportDA
    {
        #region 查询方法

        /// <summary>
        /// 获取特殊子表数据
        /// </summary>
        /// <param name="id">报告ID</param>
        /// <returns>子表数据</returns>
        public DataSet GetSpecialDetail(string id)
        {
            // The DSMS instance is filled under the names dtSpecialDetail, dtSub and dtTemp and
            // handed back typed only as DataSet, so a caller needing its typed members has to cast
            // the result.
            string strSQL = "proc_SpecialDetail";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@id", id);
            DSMS dsMS = new DSMS();
            db.LoadDataSet(dbcmd, dsMS, new string[3] { "dtSpecialDetail", "dtSub", "dtTemp" });
            return dsMS;
        }

        /// <summary>
        /// Same shape as GetSpecialDetail, but it calls proc_SpecialDetail2 and fills a DSWuShui
        /// instance under only two names, dtSpecialDetail and dtSub; the return type is again plain
        /// DataSet, so reaching the typed members needs a cast.
        /// </summary>
        public DataSet GetSpecialDetail2(string id)
        {
            string strSQL = "proc_SpecialDetail2";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@id", id);
            DSWuShui dsWeiShen = new DSWuShui();
            db.LoadDataSet(dbcmd, dsWeiShen, new string[2] { "dtSpecialDetail", "dtSub" });
            return dsWeiShen;
        }
        /// <summary>
        /// 快速查询数据
        /// </summary>
        /// <param name="id">查询条件</param>
        /// <returns>返回数据</returns>
        public DataSet GetReportId(string id)
        {
            string strSQL = "proc_GetReportID";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@id", id);
            DataSet myDS = new DataSet();
            // The single result is named listable, the name a caller uses to find it in the
            // returned set.
            db.LoadDataSet(dbcmd, myDS, new string[1] { "listable" });
            return myDS;
        }

        /// <summary>
        /// Loads proc_GetTSReportImage for one id into a new untyped DataSet under the name
        /// dtTSReportImage; nothing is checked before the set is returned.
        /// </summary>
        public DataSet GetTSReportImage(string id)
        {
            string strSQL = "proc_GetTSReportImage";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@id", id);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[1] { "dtTSReportImage" });
            return myDS;
        }

        /// <summary>
        /// 获取日期间的各工作站的条码数量
        /// </summary>
        /// <param name="logid">用户登录账户</param>
        /// <param name="begincdrq">开始日期</param>
        /// <param name="endcdrq">结束日期</param>
        /// <returns></returns>
        public DataSet GetNumberByDate(string logid, string begincdrq, string endcdrq)
        {
            // Parameters are added in a different order from the signature: the two cdrq bounds
            // first, then logid as @Logid. The dates stay strings, so their format is whatever the
            // caller supplies.
            string strSQL = "proc_Numberbydate";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@Begincdrq", begincdrq);
            db.AddParameter(dbcmd, "@Endcdrq", endcdrq);
            db.AddParameter(dbcmd, "@Logid", logid);
            DataSet myDS = new DataSet();
            // Fifteen table names are supplied; renaming or reordering an entry affects any caller
            // that looks a table up by one of these exact strings.
            db.LoadDataSet(dbcmd, myDS, new string[] { "常规临床", "微生物", "HPV32", "P区耐药", "分子病理", "流式细胞", "常规病理", "细胞病理查询", "液基薄层细胞学(非妇科)", "微核分析", "骨髓活检病理", "TCT", "两癌", "遗传骨髓", "特殊报告单" });
            return myDS;
        }

        /// <summary>
        /// 用户修改密码
        /// </summary>
        /// <param name="logid">用户登录账户</param>
        /// <param name="pwd">用户登录密码</param>
        /// <returns></returns>
        public bool ChangeUserPwd(string logid, string pwd)
        {
            // The new value goes to proc_PasswordModify unchanged as @Password, together with
            // @Loginid; nothing is hashed or validated in this method.
            string strSQL = "proc_PasswordModify";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@Password", pwd);
            db.AddParameter(dbcmd, "@Loginid", logid);
            int iResult = db.ExecuteNonQuery(dbcmd);
            // Success means an affected-row count above zero; a count of 0 or a negative count
            // both give false.
            return (iResult > 0 ? true : false);
        }

        /// <summary>
        /// 用户修改密码（加密后）
        /// </summary>
        /// <param name="logid">用户登录账户</param>
        /// <param name="pwd">用户登录密码</param>
        /// <returns></returns>
        public bool ChangeUserPwdEncrypt(string logid, string pwd)
        {
            // Differs from ChangeUserPwd only in the procedure name and in running through
            // dbcenter instead of db; the pwd string is passed exactly as received, with no
            // transformation here.
            string strSQL = "proc_PasswordModifyNew";
            DbCommand dbcmd = dbcenter.GetStoredProcCommand(strSQL);
            dbcenter.AddParameter(dbcmd, "@Password", pwd);
            dbcenter.AddParameter(dbcmd, "@Loginid", logid);
            int iResult = dbcenter.ExecuteNonQuery(dbcmd);
            return (iResult > 0 ? true : false);
        }

        /// <summary>
        /// Updates T_ReportUsers in BraviliaReportServer directly with parameterized SQL instead of
        /// a procedure. sourcepassword takes pwd, and changepassworddate takes the server's
        /// getdate() value. Only rows whose UserAccount equals logid and whose AccountType is 1 are
        /// touched, so an account with any other AccountType gives 0 rows and a false result.
        /// </summary>
        public bool ChangeUserPwdEncrypt_NewRight(string logid, string pwd)
        {
            string strSQL = "update [BraviliaReportServer].[dbo].[T_ReportUsers] set sourcepassword=@Password,changepassworddate=getdate() where UserAccount=@Loginid and AccountType=1";
            DbCommand dbcmd = dbcenter.GetSqlStringCommand(strSQL);
            dbcenter.AddParameter(dbcmd, "@Password", pwd);
            dbcenter.AddParameter(dbcmd, "@Loginid", logid);
            int iResult = dbcenter.ExecuteNonQuery(dbcmd);
            return (iResult > 0 ? true : false);
        }

        /// <summary>
        /// Three overloads named PrintCount are told apart only by argument count. Three strings go
        /// to proc_ybPrintCount, one goes to proc_XJDetailPrintCount, and two go to
        /// proc_blprintCount, so another two-string overload could not sit beside the (id, bllb)
        /// one. None of them returns the affected-row count, so a call that matches nothing passes
        /// silently.
        /// </summary>
        public void PrintCount(string yqdh, string cdrq, string ybbh)
        {
            string strSQL = "proc_ybPrintCount";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            db.ExecuteNonQuery(dbcmd);
        }
        public void PrintCount(string ybbh)
        {
            string strSQL = "proc_XJDetailPrintCount";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            // The single argument is sent as @ybbh; this is the one overload that identifies a
            // record by ybbh alone.
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            db.ExecuteNonQuery(dbcmd);
        }

        public void PrintCount(string id, string bllb)
        {
            string strSQL = "";
            strSQL = "proc_blprintCount";

            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            // Here id and bllb go out under their own names, @id and @bllb, unlike the sibling
            // PrintCount methods below that rename the second argument.
            db.AddParameter(dbcmd, "@id", id);
            db.AddParameter(dbcmd, "@bllb", bllb);
            db.ExecuteNonQuery(dbcmd);
        }

        public void HPV23PrintCount(string yqdhs, string cdrqs, string ybbhs)
        {
            string strSQL = "proc_HPV23_PrintCount";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            // Each argument is passed as one string, so several records have to be packed into
            // yqdhs, cdrqs and ybbhs in the form proc_HPV23_PrintCount reads; no splitting happens
            // in this method.
            db.AddParameter(dbcmd, "@yqdhs", yqdhs);
            db.AddParameter(dbcmd, "@cdrqs", cdrqs);
            db.AddParameter(dbcmd, "@ybbhs", ybbhs);
            db.ExecuteNonQuery(dbcmd);
        }

        public void GSPrintCount(string id, string bllb)
        {
            string strSQL = "";
            strSQL = "proc_GS_PrintCount";

            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@id", id);
            // The bllb argument is sent under the name @blzbid, so the procedure receives it as
            // @blzbid; WHPrintCount does the same.
            db.AddParameter(dbcmd, "@blzbid", bllb);
            db.ExecuteNonQuery(dbcmd);
        }

        public void WHPrintCount(string id, string bllb)
        {
            string strSQL = "";
            strSQL = "proc_WH_PrintCount";

            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@id", id);
            db.AddParameter(dbcmd, "@blzbid", bllb);
            db.ExecuteNonQuery(dbcmd);
        }

        public void YJBCPrintCount(string id, string bllb)
        {
            string strSQL = "";
            strSQL = "proc_YJBC_PrintCount";

            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@id", id);
            // Here the second argument travels as @bzlbid, not @blzbid as in GSPrintCount and
            // WHPrintCount. BLPrintCount also uses @bzlbid, so each spelling has to match the
            // parameter of its own procedure.
            db.AddParameter(dbcmd, "@bzlbid", bllb);
            db.ExecuteNonQuery(dbcmd);
        }

        public void LAPrintCount(string id)
        {
            string strSQL = "";
            strSQL = "proc_LA_PrintCount";

            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            // Only @id is sent; LAPrintCount, TCTPrintCount, GPPrintCount and SpPrintCount share
            // this one-argument form and differ only in the procedure named.
            db.AddParameter(dbcmd, "@id", id);
            db.ExecuteNonQuery(dbcmd);
        }

        public void TCTPrintCount(string id)
        {
            string strSQL = "";
            strSQL = "proc_TCT_PrintCount";

            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@id", id);
            db.ExecuteNonQuery(dbcmd);
        }

        public void BLPrintCount(string id, string bllb)
        {
            string strSQL = "";
            strSQL = "proc_BL_PrintCount";

            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@id", id);
            db.AddParameter(dbcmd, "@bzlbid", bllb);
            db.ExecuteNonQuery(dbcmd);
        }

        public void GPPrintCount(string id)
        {
            string strSQL = "";
            strSQL = "proc_BLGP_PrintCount";

            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@id", id);
            db.ExecuteNonQuery(dbcmd);
        }

        public void SpPrintCount(string id)
        {
            string strSQL = "";
            strSQL = "proc_spprintCount";

            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@id", id);
            db.ExecuteNonQuery(dbcmd);
        }

        public void CqscPrintCount(string ybid)
        {
            string strSQL = "";
            strSQL = "proc_cqscprintCount";

            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            // The argument named ybid is sent under the name @id.
            db.AddParameter(dbcmd, "@id", ybid);
            db.ExecuteNonQuery(dbcmd);
        }

        public DataSet DataQuery(ReportQueryHelper query)
        {
            string strSQL = "proc_DataQuery";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            // Ten fields of the query helper are forwarded one to one. Two are renamed on the way:
            // Hospitaldh becomes @Hospitaldhs and Ybid becomes @Txm.
            db.AddParameter(dbcmd, "@BeginCyrq", query.BeginCyrq);
            db.AddParameter(dbcmd, "@EndCyrq", query.EndCyrq);
            db.AddParameter(dbcmd, "@Begincdrq", query.Begincdrq);
            db.AddParameter(dbcmd, "@Endcdrq", query.Endcdrq);
            db.AddParameter(dbcmd, "@Hospitaldhs", query.Hospitaldh);
            db.AddParameter(dbcmd, "@Txm", query.Ybid);
            db.AddParameter(dbcmd, "@brxm", query.Brxm);
            db.AddParameter(dbcmd, "@Sjys", query.Sjys);
            db.AddParameter(dbcmd, "@Logid", query.Logid);
            db.AddParameter(dbcmd, "@Ybzt", query.Ybzt);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "DataQuery" });
            return myDS;
        }

        /// <summary>
        /// 取要显示的医院的清单（含医院英文名）
        /// </summary>
        /// <returns></returns>
        public DataSet GetHospitalList(ReportQueryHelper query, string strPrintfs)
        {
            //获取++要显示的医院的清单（含医院英文名）  
            string strSQL = "proc_ReportA5";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            // CommandTimeout is measured in seconds in ADO.NET, so 30000 lets the call run about 8
            // hours 20 minutes (30000 / 3600 ≈ 8.33) before giving up; GetCustomerList and
            // GetTotal use the same value.
            dbcmd.CommandTimeout = 30000;
            // Only BeginCyrq and EndCyrq are read from the helper, and they are sent as the
            // @beginbgrq and @endbgrq bounds; its other fields have no effect here.
            db.AddParameter(dbcmd, "@beginbgrq", query.BeginCyrq);
            db.AddParameter(dbcmd, "@endbgrq", query.EndCyrq);
            db.AddParameter(dbcmd, "@printfs", strPrintfs);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "HospitalTable" });

            return myDS;
        }

        /// <summary>
        /// 取要显示的医院的清单（含医院英文名）
        /// </summary>
        /// <returns></returns>
        public DataSet GetCustomerList(ReportQueryHelper query, string strYbh)
        {
            //获取++要显示的医院的清单（含医院英文名）  
            string strSQL = "proc_printbybyh";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            dbcmd.CommandTimeout = 30000;
            // As in GetHospitalList, only the two Cyrq fields of the helper are used, with strYbh
            // added as @ybh; the single result is named CustomerTable.
            db.AddParameter(dbcmd, "@beginbgrq", query.BeginCyrq);
            db.AddParameter(dbcmd, "@endbgrq", query.EndCyrq);
            db.AddParameter(dbcmd, "@ybh", strYbh);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "CustomerTable" });

            return myDS;
        }


        /// <summary>
        /// 取要登记时间下的项目清单
        /// </summary>
        /// <returns></returns>
        public DataSet GetProjectList(string strYqdh, string strCdrq, string strYbbh)
        {
            string strSQL = "proc_YBDetailQuery";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            // The yqdh, cdrq and ybbh triple passed here is the same triple that the Is* checks
            // below take to identify one record.
            db.AddParameter(dbcmd, "@yqdh", strYqdh);
            db.AddParameter(dbcmd, "@cdrq", strCdrq);
            db.AddParameter(dbcmd, "@ybbh", strYbbh);

            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "ProjectTable" });

            return myDS;
        }

        /// <summary>
        /// 取个医院报表类型
        /// </summary>
        /// <returns></returns>
        public DataSet GetPrintfs(string strYydh)
        {
            // The dh column comes back aliased as yydh, matching the parameter name, alongside
            // printfs. A code with no row in xt_yymc_print gives an empty PrintfsTable.
            string strSQL = "select xt_yymc_print.dh as yydh,xt_yymc_print.printfs from xt_yymc_print where xt_yymc_print.dh = @yydh ";

            DbCommand dbcmd = db.GetSqlStringCommand(strSQL);
            db.AddParameter(dbcmd, "@yydh", strYydh);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "PrintfsTable" });

            return myDS;
        }

        /// <summary>
        /// 获取Copy总数
        /// </summary>
        /// <param name="strBeginBgrq">开始日期</param>
        /// <param name="strEndBgrq">结束日期</param>
        /// <returns>结果集</returns>
        public DataSet GetTotal(string strBeginBgrq, string strEndBgrq)
        {
            string strSQL = "proc_statReport";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            dbcmd.CommandTimeout = 30000;
            db.AddParameter(dbcmd, "@beginbgrq", strBeginBgrq);
            db.AddParameter(dbcmd, "@endbgrq", strEndBgrq);
            // @ybzt is fixed to the literal "p", so callers of GetTotal cannot change it.
            db.AddParameter(dbcmd, "@ybzt", "p");
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "rpt_statReport" });
            return myDS;
        }

        /// <summary>
        /// 获取报告查询Excel的输出结果
        /// </summary>
        /// <returns></returns>
        public DataSet GetRpt_YBQueryexecl(string strBeginCyrq, string strEndCyrq, string strBegincdrq, string strEndcdrq,
            string strHosptial, string strLogid)
        {
            try
            {
                string strSQL = "proc_YBQueryexecl_new";       /*存储过程*/
                DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
                // In ADO.NET a CommandTimeout of 0 means no time limit, so a long export blocks
                // the calling thread until the database finishes.
                dbcmd.CommandTimeout = 0;   /*不限时间*/
                db.AddParameter(dbcmd, "@BeginCyrq", strBeginCyrq);
                db.AddParameter(dbcmd, "@EndCyrq", strEndCyrq);
                db.AddParameter(dbcmd, "@Begincdrq", strBegincdrq);
                db.AddParameter(dbcmd, "@Endcdrq", strEndcdrq);
                db.AddParameter(dbcmd, "@Hospitaldhs", strHosptial);
                db.AddParameter(dbcmd, "@Logid", strLogid);
                DataSet myDS = new DataSet();
                db.LoadDataSet(dbcmd, myDS, new string[] { "listtable" });
                return myDS;
            }
            catch
            {
                // Any exception, from building the command through loading, is caught and turned
                // into null without keeping its cause, so a caller has to check for null before
                // reading tables.
                return null;
            }
        }


        public int Export_Edit(string strLogid, string strEn, string strZh)
        {
            string strSQL = "proc_Export_Edit";
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@logid", strLogid);
            db.AddParameter(dbcmd, "@en", strEn);
            db.AddParameter(dbcmd, "@zh", strZh);
            // Returns the affected-row count as it is instead of converting it to bool, so a
            // caller sees 0 when nothing changed and can compare the exact number.
            return db.ExecuteNonQuery(dbcmd);
        }


        public DataSet GetExport_Field(string strLogid)
        {
            try
            {
                string strSQL = "proc_Export_Field";       /*存储过程*/
                DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
                db.AddParameter(dbcmd, "@logid", strLogid);
                DataSet myDS = new DataSet();
                db.LoadDataSet(dbcmd, myDS, new string[] { "FieldTable" });
                return myDS;
            }
            catch
            {
                // As in GetRpt_YBQueryexecl, every exception becomes a null return.
                return null;
            }
        }

        /// <summary>
        /// // 判断 相同条码的 记录下 是否 录入 不同项目
        /// </summary>
        /// <param></param>
        /// <returns></returns> 
        public int IsSetXMDH(string yqdh, string cdrq, string ybbh)
        {
            // 存储过程方式
            int iReturn = 0;

            string strSQL = "proc_IsSetXmdh";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "XMDHTable" });

            // The count is read from the first table, the one named XMDHTable. With 3 rows the
            // method returns 3, and with none it stays 0; unlike the checks below it yields the
            // row count, not a 0/1 flag.
            if (myDS != null && myDS.Tables[0] != null && myDS.Tables[0].Rows.Count > 0)
            {
                iReturn = myDS.Tables[0].Rows.Count;
            }

            return iReturn;
        }

        #region 记录初始报告
        public int IsXHDB(string yqdh, string cdrq, string ybbh)
        {
            // 存储过程方式
            int iReturn = 0;

            string strSQL = "proc_IsXHDB";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "tempTable" });

            // Any non-empty first table counts the same: one row or ten both give 1, and an empty
            // table gives 0.
            if (myDS != null && myDS.Tables[0] != null && myDS.Tables[0].Rows.Count > 0)
            {
                iReturn = 1;
            }
            return iReturn;
        }

        public int IsXHDB_Class(string yqdh, string cdrq, string ybbh, string xmdhlist)
        {
            // 存储过程方式
            int iReturn = 0;
            string strSQL = "proc_IsXHDB_Class";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            // Adds xmdhlist as a fourth parameter, sent as one string with no splitting here; the
            // 0/1 result follows the same empty-or-not rule as IsXHDB.
            db.AddParameter(dbcmd, "@xmdhlist", xmdhlist);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "tempTable" });

            if (myDS != null && myDS.Tables[0] != null && myDS.Tables[0].Rows.Count > 0)
            {
                iReturn = 1;
            }
            return iReturn;
        }
        #endregion

        #region 记录确认报告
        public int IsXQDB(string yqdh, string cdrq, string ybbh) //记录确认报告
        {
            // 存储过程方式
            int iReturn = 0;

            string strSQL = "proc_IsXQDB";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "tempTable" });

            // Same rule as IsXHDB, applied to proc_IsXQDB: 1 when tempTable has any row, otherwise
            // 0.
            if (myDS != null && myDS.Tables[0] != null && myDS.Tables[0].Rows.Count > 0)
            {
                iReturn = 1;
            }
            return iReturn;
        }

        public int IsXQDB_Class(string yqdh, string cdrq, string ybbh, string xmdhlist)
        {
            // 存储过程方式
            int iReturn = 0;

            string strSQL = "proc_IsXQDB_Class";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            // Like IsXHDB_Class, the item list goes as one string in @xmdhlist and the result is
            // reduced to 0 or 1.
            db.AddParameter(dbcmd, "@xmdhlist", xmdhlist);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "tempTable" });

            if (myDS != null && myDS.Tables[0] != null && myDS.Tables[0].Rows.Count > 0)
            {
                iReturn = 1;
            }
            return iReturn;
        }
        #endregion

        #region 初始报告和确认报告
        public int IsXHDBNEW(string yqdh, string cdrq, string ybbh)
        {
            // 存储过程方式
            int iReturn = 0;

            string strSQL = "proc_IsXHDBNEW";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "tempTable" });

            // Same empty-or-not rule, here for proc_IsXHDBNEW.
            if (myDS != null && myDS.Tables[0] != null && myDS.Tables[0].Rows.Count > 0)
            {
                iReturn = 1;
            }
            return iReturn;
        }

        public int IsXHDBNEW_Class(string yqdh, string cdrq, string ybbh, string xmdhlist)
        {
            // 存储过程方式
            int iReturn = 0;

            string strSQL = "proc_IsXHDBNEW_Class";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            // The _Class form of IsXHDBNEW, taking the extra @xmdhlist string.
            db.AddParameter(dbcmd, "@xmdhlist", xmdhlist);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "tempTable" });

            if (myDS != null && myDS.Tables[0] != null && myDS.Tables[0].Rows.Count > 0)
            {
                iReturn = 1;
            }
            return iReturn;
        }


        public int IsXHOrXQ(string yqdh, string cdrq, string ybbh) //是否有新获得的项目
        {
            // Counts how many of two one-row probes against T_ReportCenter return an id. The first
            // matches bglx XQDBDY or DBDY; the second needs yqdh equal to 蛋白电泳, so it can only hit
            // when the yqdh argument is that string. UNION drops duplicates, so the count is 0, 1
            // or 2, and it is 1 if both probes pick the same id. Either 1 or 2 returns 1.
            string sql =
               @"select count(*) from (
                select top 1 id from BraviliaReportServer..T_ReportCenter t1 where yqdh=@yqdh and cdrq=@cdrq and ybbh=@ybbh and bglx  in ('XQDBDY','DBDY')
                union 
                 select top 1 id from BraviliaReportServer..T_ReportCenter t1 where yqdh=@yqdh and cdrq=@cdrq and ybbh=@ybbh and yqdh='蛋白电泳'
                 )t";
            DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            object o = db.ExecuteScalar(dbcmd);
            // The scalar is compared as text with "0", so any non-zero count maps to 1.
            if (o.ToString() != "0")
                return 1;
            else
                return 0;
        }
        #endregion
        public int IsZXT(string yqdh, string cdrq, string ybbh) //是否重新回传
        {
            int iReturn = 0;

            string strSQL = "proc_IsZXT";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "tempTable" });

            // Same pattern as IsXHDB, against proc_IsZXT: 1 when the first table has any row.
            if (myDS != null && myDS.Tables[0] != null && myDS.Tables[0].Rows.Count > 0)
            {
                iReturn = 1;
            }
            return iReturn;
        }

        public int IsZXT_Class(string yqdh, string cdrq, string ybbh, string xmdhlist)
        {
            // 存储过程方式
            int iReturn = 0;

            string strSQL = "proc_IsZXT_Class";       /*存储过程*/
            DbCommand dbcmd = db.GetStoredProcCommand(strSQL);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            // The _Class form of IsZXT, adding the @xmdhlist string and keeping the 0/1 result.
            db.AddParameter(dbcmd, "@xmdhlist", xmdhlist);
            DataSet myDS = new DataSet();
            db.LoadDataSet(dbcmd, myDS, new string[] { "tempTable" });

            if (myDS != null && myDS.Tables[0] != null && myDS.Tables[0].Rows.Count > 0)
            {
                iReturn = 1;
            }
            return iReturn;
        }

        /// <summary>
        /// 是否 关注蛋白
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns></returns>
        public int IsGuanZhuan(string yqdh, string cdrq, string ybbh)
        {
            // Counts rows in lisdb..lis_xmcdz for the given triple whose xmdh is one of the three
            // listed codes. Two matching rows give a count of 2, but the method still returns 1.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh"
                   + " and (xmdh= 'XGBD'  or  xmdh= 'XG-IGG' or xmdh='XG-IGM')  ";

            DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddParameter(dbcmd, "@yqdh", yqdh);
            db.AddParameter(dbcmd, "@cdrq", cdrq);
            db.AddParameter(dbcmd, "@ybbh", ybbh);
            object o = db.ExecuteScalar(dbcmd);
            // A text comparison with "0" turns any positive count into 1.
            if (o.ToString() != "0")
                return 1;
            else
                return 0;
        }
        #endregion
    }
}
