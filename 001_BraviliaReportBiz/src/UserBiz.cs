/*
 * Wraps user data access for the report site. Most methods pass their arguments straight to a
 * UserDA instance, and a few add checks on top. GetReportUser keeps a result only when exactly one
 * account row comes back, and it logs duplicates. GetBraviliaFrozenKhCacheData builds a
 * pipe-delimited code string from a DA_ReportCenter query and caches it under a key tied to the
 * organization.
 */
using System;
using System.Linq;
using System.Text;
using Bravilia.Report.Model;
using System.Data;
using Bravilia.Report.DAL;
using Bravilia.Utilities;

namespace Bravilia.Report.Biz
{
    //在这个类中可以介接 Model/ DAL 或者其它 Biz 的方法
    public class UserBiz
    {
        /// <summary>
        /// Base of the cache key. The organization is appended to it, so a null organization uses
        /// this key alone.
        /// </summary>
        public const string C_CacheKey_FrozenKh = "BraviliaFrozenKh";

        private UserDA da = new UserDA();
        private DA_ReportCenter da_ReportCenter = new DA_ReportCenter();

        public DataTable UserLogin(string logid, string password)
        {
            return da.UserLogin(logid, password);
        }

        public System.Data.DataTable UserLogin(string logid)
        {
            return da.UserLogin(logid);
        }

        public System.Data.DataTable UserAllNetLogin(string logid)
        {
            return da.UserAllNetLogin(logid);
        }

        public int UpdateLoginUserErrorInfo(string logid, int loginSuccessStatus, string sourceTable, bool bErrorTimesTimeout = false)
        {
            // A null or empty logid or table name returns 0 without reaching the data layer.
            if (string.IsNullOrEmpty(logid) || string.IsNullOrEmpty(sourceTable))
                return 0;

            return da.UpdateLoginUserErrorInfo(logid, loginSuccessStatus, sourceTable, bErrorTimesTimeout);
        }
        /// <summary>
        /// 获取当前报告查询的用户信息，只查新账户表
        /// </summary>
        /// <param name="logid"></param>
        /// <param name="AccountType"></param>
        /// <returns></returns>
        public DataTable GetReportUser(string logid, int AccountType)
        {
            DataTable dt = da.GetReportUser(logid, AccountType);
            if (dt == null)
                return null;
            // Zero rows and more than one row both end at the final return null. Only a single
            // matching row is handed back to the caller.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else if (dt.Rows.Count > 1)
            {
                //可能存在多个账号
                LogHelper.WriterDbOperationLog(logid, LogOperationType.GetAuthor, LogOperationTypeStatus.Failure, this.GetType(),
                    string.Format("新用户表，“{0}”存在多条相同的账号,时间：{1}", logid, DateTime.Now));

            }
            else
            { return dt; }//只存在一个账号，正常获取数据
            return null;
        }

        public DataTable UserLoginByEncrypt(string logid, string password)
        {
            // The caller passes plain text, which is encrypted here before the query; UserLogin
            // passes the password through unchanged.
            string encryptPassword = LisEncryptHelper.EncryptPassWord(password);
            return da.UserLoginByEncrypt(logid, encryptPassword);
        }

        public System.Data.DataTable GetKHUserInfo(string logid)
        {
            return da.GetKHUserInfo(logid);
        }

        public string UpdateInitPrassword(string password, string dh)
        {
            return da.UpdateInitPrassword(password, dh);
        }

        public string GetUserLoginID(string logid, string password)
        {
            DataTable logIdDt = da.UserLogin(logid, password);
            // With no match the result is an empty string. Otherwise it is the logid column of the
            // first row.
            if (logIdDt == null || logIdDt.Rows.Count < 1)
            {
                return string.Empty;
            }
            else
            {
                return logIdDt.Rows[0]["logid"].ToString();
            }

        }

        public string GetBraviliaFrozenKhCacheData(int FrozenState, string Organization = null)
        {
            try
            {
                string cacheKey = C_CacheKey_FrozenKh + Organization;
                // The query runs only on a cache miss; otherwise the stored string is read back.
                if (!Report.CacheHelper.IsExist(cacheKey))
                {
                    DataTable dt = da_ReportCenter.GetCrmFrozenKh(FrozenState, Organization);
                    StringBuilder sb = new StringBuilder();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Each code is wrapped in pipes on both sides, so codes A and B give
                            // "|A||B|" and every code has a pipe on each side.
                            sb.Append("|" + dr["Code"].ToString() + "|");
                        }
                    }

                    // An empty result is also cached, as an empty string, with the duration of
                    // 300.
                    Report.CacheHelper.InsertAbsolute(cacheKey, sb.ToString(), 300);

                }
                return (string)Report.CacheHelper.GetCache(cacheKey);
            }
            catch
            {
                // Any exception from the query or the cache yields an empty string instead of
                // propagating.
                return "";
            }
        }


        public int GetAccountUserType(string logid)
        {
            return da.GetAccountUserType(logid);
        }

    }
}
