using System.Data;
using Bravilia.Report.Biz.Report;
using Bravilia.Report.DAL;


namespace Bravilia.Report.Biz
{
    /// <summary>
    /// 新闻管理业务类
    /// </summary>
    public class CMInfo
    {
        /// <summary>
        /// 缓存键
        /// </summary>
        public const string C_CacheKey_NewsData = "ReportNewsData";
        /// <summary>
        /// 缓存键
        /// </summary>
        public const string C_CacheKey_DefaultNewsData = "ReportDefaultNewsData";

        /// <summary>
        /// 获取所有新闻信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetALLPubNewsQuery()
        {
            return CMInfoDA.GetALLPubNewsQuery();
        }

        /// <summary>
        /// 取查询所发布的新闻
        /// </summary>
        /// <param name="loginId">操作员编号</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <param name="newsType">新闻类型</param>
        /// <param name="infoType">信息类型</param>
        /// <returns></returns>
        public DataTable GetPubNewsQueryByType(string loginId, string starttime, string endtime, string newsType, string infoType)
        {
            return CMInfoDA.GetPubNewsQueryByType(loginId, starttime, endtime, newsType, infoType);
        }
        /// <summary>
        /// 取查询所发布的新闻--加入缓存
        /// </summary>
        /// <param name="loginId">操作员编号</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <param name="newsType">新闻类型</param>
        /// <param name="infoType">信息类型</param>
        /// <returns></returns>
        public DataTable GetReportDefaultNewsData(string loginId, string starttime, string endtime, string newsType, string infoType)
        {
            //操作缓存数据集
            string cacheKey = C_CacheKey_NewsData + "|" + loginId + "|" + starttime + "|" + endtime + "|" + newsType + "|" + infoType;
            // The cache key includes the parameters, so each loginId, date range and type is cached
            // separately until its entry expires (expiry value 10, passed to CacheHelper).
            if (!CacheHelper.IsExist(cacheKey))
            {
                DataTable ds = CMInfoDA.GetPubNewsQueryByType(loginId, starttime, endtime, newsType, infoType);
                // A null result from the query is passed to the cache as it is; how it is stored
                // is decided by CacheHelper.
                CacheHelper.Insert(cacheKey, ds, 10);
            }
            try
            {
                // Returns null when the cached value cannot be cast to DataTable.
                return (DataTable)CacheHelper.GetCache(cacheKey);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取有效默认发布的新闻--加入缓存
        /// </summary>
        /// <param name="loginId">操作员编号</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <param name="newsType">新闻类型</param>
        /// <param name="infoType">信息类型</param>
        /// <returns></returns>
        public DataTable GetDefaultPubNewsInfo(string loginId, string starttime, string endtime, string newsType, string infoType)
        {
            //操作缓存数据集
            string cacheKey = C_CacheKey_DefaultNewsData + "|" + loginId + "|" + starttime + "|" + endtime + "|" + newsType + "|" + infoType;
            // Same per-parameter caching as the news query, under a separate key prefix.
            if (!CacheHelper.IsExist(cacheKey))
            {
                DataTable ds = CMInfoDA.GetDefaultPubNewsInfo(loginId, starttime, endtime, newsType, infoType);
                CacheHelper.Insert(cacheKey, ds, 10);
            }
            try
            {
                return (DataTable)CacheHelper.GetCache(cacheKey);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 查询科目
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable GetInfoType(string type)
        {
            return CMInfoDA.GetInfoType(type);
        }
        /// <summary>
        /// 删除选中发布新闻
        /// </summary>
        /// <param name="newsId"></param>
        public void DeleteInfo(int newsId)
        {
            // Neither cached news table is cleared here, so deleted items can still appear until
            // the cache entries expire.
            CMInfoDA.DeleteInfo(newsId);
        }
        /// <summary>
        /// 保存发布信息
        /// </summary>
        /// <param name="dr"></param>
        public void SaveInfo(DataRow dr)
        {
            // Saved changes are not reflected in the cached tables until the cache entries expire.
            CMInfoDA.SaveInfo(dr);
        }
        /// <summary>
        /// 通过newsid 查询发布信息
        /// </summary>
        /// <param name="newsId"></param>
        /// <returns></returns>
        public DataTable GetInfo(int newsId)
        {
            return CMInfoDA.GetInfo(newsId);
        }
    }
}
