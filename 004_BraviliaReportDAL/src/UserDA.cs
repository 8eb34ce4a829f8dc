/*
 * Looks up and updates login accounts across lisdb's xt_yymc_print and xt_user tables and
 * BraviliaReportServer's T_ReportUsers. Some methods open the connection supplied by
 * ApplicationSettingsFactory, which the constructor initializes; the rest use the dbcenter handle.
 * The sourcetable column returned by UserAllNetLogin carries the table names that
 * UpdateLoginUserErrorInfo branches on, and both match xt_yymc_print on the same trimmed id.
 * Lookups report no match differently: some return null and let errors propagate, while others
 * return an empty table and turn any error into null.
 */
using System;
using System.Data;
using System.Data.Common;
using Bravilia.Report.Configuration;
using System.Security.Cryptography;
using System.Configuration;
using Bravilia.Framework.Data;
using Bravilia.Report.Model;
namespace Bravilia.Report.DAL
{
    public class UserDA
    {
      
        /// <summary>
        /// Center-database handle, read from the "centerConnection" app setting. Methods that use
        /// it reach lisdb and BraviliaReportServer by fully qualified names; the others open the
        /// settings-factory connection instead.
        /// </summary>
        private Database dbcenter = Database.CreateDatabase(ConfigurationManager.AppSettings["centerConnection"]);
        /// <summary>
        /// Registers web.config-backed settings so that
        /// ApplicationSettingsFactory.GetApplicationSettings() can supply the connection used by
        /// LoadBusiUser, UserLogin(logid, password), UpdateInitPrassword and
        /// UpdateLoginUserErrorInfo.
        /// </summary>
        public UserDA()
            : base()
        {
             ApplicationSettingsFactory.InitializeApplicationSettingsFactory (new WebConfigApplicationSettings());
        }
  /// <summary>
  /// This method is static, so it never runs the constructor. The settings factory must already be
  /// initialized, for instance by an earlier new UserDA(). It returns null when rpt_BusiUserQuery
  /// yields no rows.
  /// </summary>
  public static DataTable LoadBusiUser(string logid)
        {
            try
            {
                Database db = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().Connection);
                string proc = "rpt_BusiUserQuery";
                DbCommand dbCommand = db.GetStoredProcCommand(proc);
                db.AddInParameter(dbCommand, "@logid",DbType.String, logid);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds, new string[] { "BusiUser" });
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0] == null || ds.Tables[0].Rows.Count == 0)
                {                 
                    return null;
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {               
                // Surfaces the wrapped exception when there is one and otherwise rethrows the
                // original. The other rethrowing methods follow the same pattern.
                if (ex.InnerException == null) throw;
                throw ex.InnerException;
            }       
        }
   /// <summary>
   /// Runs proc_LoginQuery on the settings connection with both logid and password. It returns null
   /// when no row comes back.
   /// </summary>
   public DataTable UserLogin(string logid, string password)
        {
            try
            {
                Database db = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().Connection);
                string proc = "proc_LoginQuery";
                DbCommand dbCommand = db.GetStoredProcCommand(proc);
                db.AddInParameter(dbCommand, "@Loginid",DbType.String, logid);
                db.AddInParameter(dbCommand, "@Password",DbType.String, password);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds, new string[] { "User" });
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0] == null || ds.Tables[0].Rows.Count == 0)
                {                 
                    return null;
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {               
                if (ex.InnerException == null) throw;
                throw ex.InnerException;
            }
        }
          /// <summary>
          /// This overload takes no password: proc_LoginQueryNew_Admin on dbcenter receives only
          /// the login id. It returns null on no rows, and errors propagate as in LoadBusiUser.
          /// </summary>
          public DataTable UserLogin(string logid)
        {
            try
            {
                string proc = "proc_LoginQueryNew_Admin";
                DbCommand dbCommand = dbcenter.GetStoredProcCommand(proc);
                dbcenter.AddInParameter(dbCommand, "@Loginid", DbType.String, logid);
                DataSet ds = new DataSet();
                dbcenter.LoadDataSet(dbCommand, ds, new string[] { "User" });
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0] == null || ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                if (ex.InnerException == null) throw;
                throw ex.InnerException;
            }
        }

          public DataTable UserAllNetLogin(string logid)
          {
              try
              {
                  // Each branch takes at most one row, and their literal sourcetable values
                  // differ, so UNION cannot merge them; the result has zero, one or two rows. Null
                  // lastlogintime and loginerrortimes come back as 1900-1-1 and 0. xt_yymc_print
                  // is matched on the trimmed id, so " abc " finds abc. xt_user needs the exact
                  // logid and a status of 0 or 2.
                  string sql = @"select top 1 dh,mc,Password2,'xt_yymc_print' sourcetable,isnull(lastlogintime,'1900-1-1') as lastlogintime,isnull(loginerrortimes,0) as loginerrortimes from  lisdb..xt_yymc_print with (nolock)  where LoginName=RTRIM(LTRIM(@logid)) 
union 
select top 1 logid,username,Password2,'xt_user' sourcetable,isnull(lastlogintime,'1900-1-1') as lastlogintime,isnull(loginerrortimes,0) as loginerrortimes from  lisdb..xt_user  with (nolock)  where logid=@logid and xt_user.status  in (0,2)	 ";
                  DbCommand dbCommand = dbcenter.GetSqlStringCommand(sql);
                  dbcenter.AddInParameter(dbCommand, "@logid", DbType.String, logid);
                  DataSet ds = new DataSet();
                  dbcenter.LoadDataSet(dbCommand, ds, new string[] { "Users" });
                  // Unlike the login methods, no match gives an empty table here rather than null.
                  // Null means the query failed, because every exception is swallowed.
                  if (ds == null || ds.Tables.Count == 0)
                  {
                      return null;
                  }
                  return ds.Tables[0];
              }
              catch (Exception ex)
              {
                  return null;
              }
          }
        /// <summary>
        /// Has the same shape as UserLogin(logid, password) but runs proc_LoginQueryNew on
        /// dbcenter, passing the password through as given.
        /// </summary>
        public DataTable UserLoginByEncrypt(string logid, string password)
        {
            try
            {
                string proc = "proc_LoginQueryNew";
                DbCommand dbCommand = dbcenter.GetStoredProcCommand(proc);
                dbcenter.AddInParameter(dbCommand, "@Loginid", DbType.String, logid);
                dbcenter.AddInParameter(dbCommand, "@Password", DbType.String, password);
                DataSet ds = new DataSet();
                dbcenter.LoadDataSet(dbCommand, ds, new string[] { "User" });
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0] == null || ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                if (ex.InnerException == null) throw;
                throw ex.InnerException;
            }
        }

        public DataTable GetReportUser(string logid,int AccountType)
        {
            try
            {               
                // Returns only enabled rows of the given AccountType. lastlogintime and
                // loginerrortimes get the same defaults as in UserAllNetLogin. No match gives an
                // empty table, and any error gives null.
                string proc = "select UserType,UserName,Enabled,sourcepassword,EmployeType,isnull(lastlogintime,'1900-1-1') as lastlogintime,isnull(loginerrortimes,0) as loginerrortimes,Email from BraviliaReportServer.dbo.T_ReportUsers  where UserAccount=@logid and AccountType=@AccountType and Enabled=1 ";
                DbCommand dbCommand = dbcenter.GetSqlStringCommand(proc);
                dbcenter.AddInParameter(dbCommand, "@logid", DbType.String, logid);
                dbcenter.AddInParameter(dbCommand, "@AccountType", DbType.Int32, AccountType);
                  DataSet ds = new DataSet();
                dbcenter.LoadDataSet(dbCommand, ds, new string[] { "T_ReportUsers" }); 
                if (ds == null || ds.Tables.Count == 0)
                {
                    return null;
                }
                return ds.Tables[0];
            }
            catch(Exception ex)
            {
                return null;
            }
        }
       public DataTable GetReportCustomerUser(string logid,int AccountType)
       {
           try
           {
               // Lists the customer codes linked to the account, aliased dh and mc to match the
               // columns UserAllNetLogin returns from xt_yymc_print. An account with several links
               // gives several rows. No match gives an empty table, and any error gives null.
               string proc = @"select a.CustomerCode as dh,a.CustomerName as mc  from BraviliaReportServer.dbo.T_ReportCustomerUser a inner join  [BraviliaReportServer].[dbo].[T_ReportUsers] b
                  on a.T_ReportUsers_UserId  = b.UserId
                  where b.UserAccount=@logid and b.AccountType=@AccountType ";
               DbCommand dbCommand = dbcenter.GetSqlStringCommand(proc);
               dbcenter.AddInParameter(dbCommand, "@logid", DbType.String, logid);
               dbcenter.AddInParameter(dbCommand, "@AccountType", DbType.Int32, AccountType);
               DataSet ds = new DataSet();
               dbcenter.LoadDataSet(dbCommand, ds, new string[] { "T_ReportCustomerUser" });
               if (ds == null || ds.Tables.Count == 0)
               {
                   return null;
               }
               return ds.Tables[0];
           }
           catch (Exception ex)
           {
               return null;
           }
       }

          /// <summary>
        /// 科室用户
        /// </summary>
        public DataTable GetKHUserInfo(string logid)
        {
            try
            {
                // Unlike UserAllNetLogin, this lookup does not trim the id and returns every
                // column. No rows gives null, and errors propagate.
                string proc = @"select * from lisdb.dbo.xt_yymc_print  where LoginName=@LoginName	";
                DbCommand dbCommand = dbcenter.GetSqlStringCommand(proc);
                dbcenter.AddInParameter(dbCommand, "@LoginName", DbType.String, logid);
                DataSet ds = new DataSet();
                dbcenter.LoadDataSet(dbCommand, ds, new string[] { "User" });
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0] == null || ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                if (ex.InnerException == null) throw;
                throw ex.InnerException;
            }
        }
        /// <summary>
        /// Writes the password into the xt_yymc_print row with code dh, using the settings
        /// connection. Success returns the affected row count as text: "1" for one match, "0" for
        /// none. A failed execution returns the exception text instead, so callers must tell the
        /// two apart by content. Errors while creating the connection or command happen before the
        /// try and propagate.
        /// </summary>
        public string UpdateInitPrassword(string password, string dh)
        {
            Database db = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().Connection);
            string sql = "update  lisdb..xt_yymc_print set  [password]=@password  where dh=@dh";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@password", password);
            db.AddParameter(dbCommand, "@dh", dh); 
            try
            {
                DataSet ds = new DataSet();       
               int returnvalue =  db.ExecuteNonQuery(dbCommand);
               return returnvalue.ToString();
            }
            catch (Exception ex)
            {
               
                return ex.ToString();
            }
        
        }

  /// <summary>
  /// Chooses one UPDATE from sourceTable and loginSuccessStatus. Status 0 stamps the time and
  /// resets loginerrortimes to 0. Status 2 stamps the time and either restarts the count at 1 when
  /// bErrorTimesTimeout is true or adds one: a stored 3 becomes 4, or 1 after a timeout. Any other
  /// status or table leaves sql empty. The method returns rows affected, or -1 if execution throws.
  /// </summary>
  public int UpdateLoginUserErrorInfo(string logid, int loginSuccessStatus, string sourceTable, bool bErrorTimesTimeout)
        {
            Database db = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().Connection);
            string sql ="";
            if (sourceTable == "xt_yymc_print")
            {
                if (0 == loginSuccessStatus)
                {
                    // Trims the id the same way UserAllNetLogin does, so the row found there is
                    // the row updated here.
                    sql = "update  lisdb..xt_yymc_print set lastlogintime=getdate(),loginerrortimes=0  where LoginName=RTRIM(LTRIM(@Loginid))";
                }
                else if (2 == loginSuccessStatus)
                {
                    if (bErrorTimesTimeout)
                    {
                        sql = "update  lisdb..xt_yymc_print set  lastlogintime=getdate(),loginerrortimes=1 where LoginName=RTRIM(LTRIM(@Loginid))";
                    }
                    else
                    {
                        sql = "update  lisdb..xt_yymc_print set  lastlogintime=getdate(),loginerrortimes=isnull(loginerrortimes,0)+1 where LoginName=RTRIM(LTRIM(@Loginid))";
                    }

                }
            }
            else if (sourceTable == "xt_user")
            {
                if (0 == loginSuccessStatus)
                {
                    // Matches xt_user rows on the exact logid, with no trimming and no status
                    // filter.
                    sql = "update  lisdb..xt_user set lastlogintime=getdate(),loginerrortimes=0  where logid=@Loginid";
                }
                else if (2 == loginSuccessStatus)
                {
                    if (bErrorTimesTimeout)
                    {
                        sql = "update  lisdb..xt_user set  lastlogintime=getdate(),loginerrortimes=1 where logid=@Loginid";
                    }
                    else
                    {
                        sql = "update  lisdb..xt_user set  lastlogintime=getdate(),loginerrortimes=isnull(loginerrortimes,0)+1 where logid=@Loginid";
                    }

                }
            }
            else if (sourceTable == "T_ReportUsers")
            {
                if (0 == loginSuccessStatus)
                {
                    // Only AccountType 1 rows are touched, whatever type GetReportUser was queried
                    // with.
                    sql = "update  BraviliaReportServer.dbo.T_ReportUsers set lastlogintime=getdate(),loginerrortimes=0  where useraccount=@Loginid and AccountType=1";
                }
                else if (2 == loginSuccessStatus)
                {
                    if (bErrorTimesTimeout)
                    {
                        sql = "update  BraviliaReportServer.dbo.T_ReportUsers set  lastlogintime=getdate(),loginerrortimes=1 where useraccount=@Loginid  and AccountType=1";
                    }
                    else
                    {
                        sql = "update  BraviliaReportServer.dbo.T_ReportUsers set  lastlogintime=getdate(),loginerrortimes=isnull(loginerrortimes,0)+1 where useraccount=@Loginid  and AccountType=1";
                    }
                }
            }

            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            // The single @Loginid parameter serves every branch above.
            db.AddParameter(dbCommand, "@Loginid", logid);       
            try
            {

                return  db.ExecuteNonQuery(dbCommand);
               
            }
            catch (System.Exception ex)
            {
                return -1;
            }
        }          
  /// <summary>
  /// Returns 2 if the id is either a T_ReportUsers account with AccountType 1 and UserType 2 or an
  /// xt_yymc_print login name. It returns 1 if neither matches and -1 on any error.
  /// </summary>
  public int GetAccountUserType(string logid)
        {
            try
            {
                string proc = @"select top 1 useraccount  from  BraviliaReportServer.dbo.T_ReportUsers with (nolock)  where useraccount=@Loginid  and AccountType=@AccountType and UserType=@UserType
                                union 
                                select top 1 LoginName  from  lisdb..xt_yymc_print with (nolock)  where LoginName=RTRIM(LTRIM(@Loginid)) 	 ";
                DbCommand dbCommand = dbcenter.GetSqlStringCommand(proc);
                dbcenter.AddInParameter(dbCommand, "@Loginid", DbType.String, logid);
                dbcenter.AddParameter(dbCommand, "@AccountType", 1);                 
                dbcenter.AddParameter(dbCommand, "@UserType", 2);       
                DataSet ds = new DataSet();
                dbcenter.LoadDataSet(dbCommand, ds, new string[] { "Users" });
                // Both branches select one string column, so an id found in both collapses to a
                // single row under UNION. Any row at all means 2, and a null DataSet also gives 2.
                if (ds == null || ds.Tables[0].Rows.Count > 0)
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception ex)
            {         
                return -1;
            }
        }

    }

}
