/*
 * Forwards each account call to the business layer for the tests. Every method first calls
 * NewContext. It then creates a fresh UserBiz or ReportWebBiz, or uses StorePermission.Instance,
 * passes its arguments on unchanged and returns the result as it is. No biz object is kept between
 * calls, so one call carries no state into the next through this class.
 */
using System.Data;
using Bravilia.Report.Biz;
using Bravilia.Report.Biz.Report;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Account calls: log-in, passwords, login errors, report accounts, frozen customers and data
    /// permissions.
    /// </summary>
    public partial class Requests
    {
        public DataTable UserLogin(string logid, string password)
        {
            NewContext();
            return new UserBiz().UserLogin(logid, password);
        }

        /// <summary>
        /// Uses the one-argument UserLogin overload, so no password is passed.
        /// </summary>
        public DataTable UserLoginWithoutPassword(string logid)
        {
            NewContext();
            return new UserBiz().UserLogin(logid);
        }

        public DataTable UserLoginByEncrypt(string logid, string password)
        {
            NewContext();
            return new UserBiz().UserLoginByEncrypt(logid, password);
        }

        /// <summary>
        /// The tests expect an empty string here, not null, when the password does not match.
        /// </summary>
        public string GetUserLoginID(string logid, string password)
        {
            NewContext();
            return new UserBiz().GetUserLoginID(logid, password);
        }

        public DataTable UserAllNetLogin(string logid)
        {
            NewContext();
            return new UserBiz().UserAllNetLogin(logid);
        }

        /// <summary>
        /// The return value is whatever UserBiz reports. The tests read it as 1 when the update
        /// applies and 0 when sourceTable is empty.
        /// </summary>
        public int UpdateLoginUserErrorInfo(string logid, int loginSuccessStatus, string sourceTable, bool bErrorTimesTimeout)
        {
            NewContext();
            return new UserBiz().UpdateLoginUserErrorInfo(logid, loginSuccessStatus, sourceTable, bErrorTimesTimeout);
        }

        public DataTable GetReportUser(string logid, int accountType)
        {
            NewContext();
            return new UserBiz().GetReportUser(logid, accountType);
        }

        public int GetAccountUserType(string logid)
        {
            NewContext();
            return new UserBiz().GetAccountUserType(logid);
        }

        public DataTable GetKHUserInfo(string logid)
        {
            NewContext();
            return new UserBiz().GetKHUserInfo(logid);
        }

        public string UpdateInitPrassword(string password, string dh)
        {
            NewContext();
            return new UserBiz().UpdateInitPrassword(password, dh);
        }

        public string GetBraviliaFrozenKhCacheData(int frozenState, string organization)
        {
            NewContext();
            return new UserBiz().GetBraviliaFrozenKhCacheData(frozenState, organization);
        }

        public bool ChangeUserPwd(string logid, string pwd)
        {
            NewContext();
            return new ReportWebBiz().ChangeUserPwd(logid, pwd);
        }

        public bool ChangeUserPwdByEncrypt(string logid, string pwd)
        {
            NewContext();
            return new ReportWebBiz().ChangeUserPwdByEncrypt(logid, pwd);
        }

        public bool ChangeUserPwdByEncrypt_NewRight(string logid, string pwd)
        {
            NewContext();
            return new ReportWebBiz().ChangeUserPwdByEncrypt_NewRight(logid, pwd);
        }

        /// <summary>
        /// The cast throws InvalidCastException if GetDataPermission returns an object that is not
        /// a DataTable. A null result passes through as null.
        /// </summary>
        public DataTable GetDataPermission(string userId, int iUserLoginSource)
        {
            NewContext();
            return (DataTable)StorePermission.Instance.GetDataPermission(userId, iUserLoginSource);
        }

        /// <summary>
        /// Goes through the StorePermission singleton rather than a new instance, unlike the
        /// UserBiz and ReportWebBiz calls above.
        /// </summary>
        public int GetIsMixTest(string logid, int iUserLoginSource)
        {
            NewContext();
            return StorePermission.Instance.GetIsMixTest(logid, iUserLoginSource);
        }
    }
}
