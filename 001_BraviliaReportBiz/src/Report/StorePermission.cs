/*
 * Caches per-user customer permissions and per-customer mixed-sample flags through CacheHelper,
 * under keys built from a constant prefix plus the user id or customer code. On a cache miss, each
 * getter loads from the data layer, stores the result with a duration argument of 10, and then
 * reads it back from the cache. GetIsMixTest combines both lookups: a user tied to exactly one
 * customer gets that customer's flag, and any other user gets the global setting.
 */
using Bravilia.Report.DAL;
using System.Data;

namespace Bravilia.Report.Biz.Report
{
    public class StorePermission
    {
        public const string C_CacheKey_UserKHData = "UserKHData";
        public const string C_CacheKey_XGRNA_MixTest = "XGRNA_MixTest";
        /// <summary>
        /// Created lazily on first access to Instance and reused afterwards.
        /// </summary>
        private static StorePermission item;
        public static StorePermission Instance 
        {
            get
            {
                if (item == null)
                {
                    item = new StorePermission();
                }
                return item;
            }
        }

        DA_ReportCenter _ReportDA = new DA_ReportCenter();
        UserDA _UserDA = new UserDA();
        /// <summary>
        ///获取客户权限
        /// </summary>
        /// <returns></returns>
        public object GetDataPermission(string UserId, int iUserLoginSource)
        {
            // The user-id suffix keeps each user's customer table separate in the shared cache.
            if (!CacheHelper.IsExist(C_CacheKey_UserKHData + UserId))
            {
                // Login source 2 takes the Hospital table from ReportWebBiz; every other source
                // queries customer users with flag 1.
                if (iUserLoginSource == 2)
                {
                    ReportWebBiz bll = new ReportWebBiz(UserId, new DefaultReport());

                    SetDataPermission(UserId, bll.Hospital);
                }
                else
                {
                    DataTable dt = _UserDA.GetReportCustomerUser(UserId, 1);
                    SetDataPermission(UserId, dt);
                }
            }
            // Reads back from the cache instead of using the loaded table directly, so callers
            // receive whatever the cache holds.
            return CacheHelper.GetCache(C_CacheKey_UserKHData + UserId);
        }

        /// <summary>
        /// 设置客户权限
        /// </summary>
        /// <param name="ht"></param>
        public void SetDataPermission(string UserId,DataTable ht)
        {
            CacheHelper.Insert(C_CacheKey_UserKHData + UserId, ht, 10);
        }

        /// <summary>
        /// 获取客户合并样本权限
        /// </summary>
        /// <param name="khdh"></param>
        public object GetMixTestDataPermission(string khdh)
        {
            // Keyed by customer code, so all users of one customer share one cached flag.
            if (!CacheHelper.IsExist(C_CacheKey_XGRNA_MixTest + khdh))
            {
                int iCSRY090010 = _ReportDA.GetKHIsMixTest(khdh);
                CacheHelper.Insert(C_CacheKey_XGRNA_MixTest + khdh, iCSRY090010, 10);
            }
            return CacheHelper.GetCache(C_CacheKey_XGRNA_MixTest + khdh);
        }

        /// <summary>
        /// 判断是否查看小管RNA合并样本
        /// </summary>
        /// <returns></returns>
        public int GetIsMixTest(string logid, int iUserLoginSource)
        {
            // The cached object is cast to DataTable, which SetDataPermission guarantees for
            // entries stored under this key.
            DataTable dt = (DataTable)StorePermission.Instance.GetDataPermission(logid, iUserLoginSource);
            // Exactly one row is required; zero or several customers fall through to the global
            // setting.
            if (dt != null && dt.Rows.Count == 1)
            {
                int ret = 0;
                object obj = GetMixTestDataPermission(dt.Rows[0]["dh"].ToString());
                // TryParse leaves ret at 0 when the cached value is not an integer, so a bad flag
                // reads as not allowed.
                int.TryParse(obj.ToString(), out ret);
                return ret;
            }
            else
            {
                // Any nonzero global value normalizes to 1, for example 5 becomes 1.
                if (_ReportDA.GetIsMixTest() == 0)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
        }
    }

}
