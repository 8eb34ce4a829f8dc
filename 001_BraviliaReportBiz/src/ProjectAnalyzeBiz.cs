/*
 * Exposes region, city, business unit and hospital lookups plus completion-rate statistics as
 * static calls. Each call forwards to one AnalyzeDA instance that a static field creates once,
 * when the class is first used. The five lookup methods pass the login id to the matching
 * data-access method and copy the returned sequence into a new List. The five completion-rate
 * methods hand the search model through unchanged and return the data layer's
 * ResultCompStatModelList as is, with no filtering or aggregation here.
 */
using Bravilia.Report.DAL;
using Bravilia.Report.Model.ViewModel;
using Bravilia.Report.Model.ViewModel.Analyze;
using System.Collections.Generic;
using System.Linq;

namespace Bravilia.Report.Biz
{
    /// <summary>
    /// Has no per-call state besides the shared analyzeDA, so every caller on every thread works
    /// through that same data-access object.
    /// </summary>
    public static class ProjectAnalyzeBiz
    {
        /// <summary>
        /// 变量声明
        /// </summary>
        private static AnalyzeDA analyzeDA = new AnalyzeDA();
        #region 获取大区信息
        /// <summary>
        /// 获取大区信息
        /// </summary>
        /// <param name="loginId">当前登录人</param>
        /// <returns>大区列表</returns>
        public static List<LargeAreaModel> SearchLargeArea(string loginId)
        {
            // ToList enumerates the sequence here, so the caller gets a separate List it can
            // change without affecting what the data layer returned.
            return analyzeDA.SearchLargeArea(loginId).ToList();
        }
        #endregion

        #region 获取小区信息
        /// <summary>
        /// 获取小区信息
        /// </summary>
        /// <param name="loginId">当前登录人</param>
        /// <returns>小区列表</returns>
        public static List<SmallAreaModel> SearchSmallArea(string loginId)
        {
            // Same pattern as the large-area lookup; the login id is forwarded without any check.
            return analyzeDA.SearchSmallArea(loginId).ToList();
        }
        #endregion

        #region 获取城市列表
        /// <summary>
        /// 获取城市列表
        /// </summary>
        /// <param name="loginId">当前登录人</param>
        /// <returns>城市列表</returns>
        public static List<CityModel> SearchCity(string loginId)
        {
            return analyzeDA.SearchCity(loginId).ToList();
        }
        #endregion

        #region 获取事业部列表
        /// <summary>
        /// 获取事业部列表
        /// </summary>
        /// <param name="loginId">当前登录人</param>
        /// <returns>事业部列表</returns>
        public static List<BusiUserModel> SearchBusiUser(string loginId)
        {
            return analyzeDA.SearchBusiUser(loginId).ToList();
        }
        #endregion

        #region 获取医院列表
        /// <summary>
        /// 获取医院列表
        /// </summary>
        /// <param name="loginId">当前登录人</param>
        /// <returns>医院列表</returns>
        public static List<HospitalModel> searchHospital(string loginId)
        {
            // The lower-case method name matches the data-access method it calls.
            return analyzeDA.searchHospital(loginId).ToList();
        }
        #endregion

        #region 获取完成率详细--大区
        /// <summary>
        /// 获取大区完成率详细
        /// </summary>
        /// <param name="search">查询条件</param>
        /// <returns>大区完成率</returns>
        public static ResultCompStatModelList GetLargeAreaCompStat(SearchCompStatModel search)
        {
            // Nothing checks search here; a null or partly filled model reaches the data layer as
            // given.
            ResultCompStatModelList result = analyzeDA.GetLargeAreaCompStat(search);
            return result;
        }
        #endregion
        #region 获取完成率详细--小区
        /// <summary>
        /// 获取小区完成率详细
        /// </summary>
        /// <param name="search">查询条件</param>
        /// <returns>小区完成率</returns>
        public static ResultCompStatModelList GetSmallAreaCompStat(SearchCompStatModel search)
        {
            // Same pass-through as the large-area version; only the data-access method differs.
            ResultCompStatModelList result = analyzeDA.GetSmallAreaCompStat(search);
            return result;
        }
        #endregion
        #region 获取完成率详细--城市
        /// <summary>
        /// 获取城市完成率详细
        /// </summary>
        /// <param name="search">查询条件</param>
        /// <returns>城市完成率</returns>
        public static ResultCompStatModelList GetCityCompStat(SearchCompStatModel search)
        {
            ResultCompStatModelList result = analyzeDA.GetCityCompStat(search);
            return result;
        }

        #endregion
        #region 获取完成率详细--事业部
        /// <summary>
        /// 获取事业部完成率详细
        /// </summary>
        /// <param name="search">查询条件</param>
        /// <returns>事业部完成率</returns>
        public static ResultCompStatModelList GetBusiUserCompStat(SearchCompStatModel search)
        {
            // Same as the other completion-rate levels, at business-unit scope.
            ResultCompStatModelList result = analyzeDA.GetBusiUserCompStat(search);
            return result;
        }
        #endregion
        #region 获取完成率详细--客户
        /// <summary>
        /// 获取客户完成率详细
        /// </summary>
        /// <param name="search">查询条件</param>
        /// <returns>客户完成率</returns>
        public static ResultCompStatModelList GetHostpitalCompStat(SearchCompStatModel search)
        {
            // At customer level, the hospital-scope result is returned without change.
            ResultCompStatModelList result = analyzeDA.GetHostpitalCompStat(search);
            return result;
        }
        #endregion
    }
}
