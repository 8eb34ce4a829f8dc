/*
 * Drives a drill-down comparison of statistics through levels 大区, 小区, 城市 or 营销人, and finally 医院.
 * SearchCompStatList fetches one level's rows through ProjectAnalyzeBiz and gives each row a
 * DblclickId holding that level's key column. GetChildCompare asks AnalyzeDA for the child keys of
 * the current level and joins them into a comma list in search.Values. It then calls
 * SearchCompStatList for the level below. The search object is changed in place and shared by both
 * steps.
 */
namespace Bravilia.Report.Biz
{
    using System.Collections.Generic;

    using Bravilia.Report.Model.ViewModel.Analyze;
    using Bravilia.Report.Model.Common;
    using Bravilia.Report.DAL;


    public class AnalyzeBiz
    {
        /// <summary>
        /// One data-access object per AnalyzeBiz. Only GetChildCompare uses it.
        /// </summary>
        private AnalyzeDA dal = new AnalyzeDA();

        /// <summary>
        /// 获取子级数据集
        /// </summary>
        public ResultCompStatModelList GetChildCompare(SearchCompStatModel search, BusinessQueryTypeEnum queryEnum)
        {
            List<ChildModel> child = new List<ChildModel>();
            // The default 大区对比 matches no case of the second switch. Any queryEnum not listed
            // below, such as 组织结构对比_医院对比, therefore leaves values empty and returns an empty list.
            BusinessQueryTypeEnum nextEnum = BusinessQueryTypeEnum.区域对比_大区对比;

            #region 获取子级Id,并确定下一级的枚举
            // Maps the current level to its children and the next level: 大区 to 小区, 小区 to 城市, 城市 to
            // 医院, and 营销人 to 医院.
            switch (queryEnum)
            {
                case BusinessQueryTypeEnum.区域对比_大区对比:
                    child = dal.GetLargeAreaCompStat_Child(search);
                    nextEnum = BusinessQueryTypeEnum.区域对比_小区对比;
                    break;
                case BusinessQueryTypeEnum.区域对比_小区对比:
                    child = dal.GetSmallAreaCompStat_Child(search);
                    nextEnum = BusinessQueryTypeEnum.区域对比_城市对比;
                    break;
                case BusinessQueryTypeEnum.区域对比_城市对比:
                    child = dal.GetCityCompStat_Child(search);
                    nextEnum = BusinessQueryTypeEnum.组织结构对比_医院对比;
                    break;
                case BusinessQueryTypeEnum.组织结构对比_营销人对比:
                    child = dal.GetBusiUserCompStat_Child(search);
                    nextEnum = BusinessQueryTypeEnum.组织结构对比_医院对比;
                    break;
            }
            #endregion

            string values = "";

            #region 拼接查询条件
            // 小区 and 城市 children are keyed by id, while 医院 children are keyed by dh.
            switch (nextEnum)
            {
                case BusinessQueryTypeEnum.区域对比_小区对比:
                case BusinessQueryTypeEnum.区域对比_城市对比:
                    foreach (ChildModel item in child)
                    {
                        // Each key gets a trailing comma. Keys 12 and 15 give "12,15,", which is
                        // trimmed to "12,15" below.
                        values += string.Format("{0},", item.id);
                    }

                    break;
                case BusinessQueryTypeEnum.组织结构对比_医院对比:
                    foreach (ChildModel item in child)
                    {
                        values += string.Format("{0},", item.dh);
                    }
                    break;
            }
            #endregion

            ResultCompStatModelList list = new ResultCompStatModelList();

            #region 拼接查询条件，并获取数据集
            // With no children, search.Values keeps its old value and the new empty list is
            // returned without totalInfo being stamped.
            if (values.Length != 0)
            {
                // Overwrites the caller's search.Values, so later use of the same search object
                // sees these child keys.
                search.Values = values.Substring(0, values.Length - 1);//去除最后“，”
                list = SearchCompStatList(nextEnum, search);
            }
            #endregion

            return list;
        }

        /// <summary>
        /// 获取各种对比分析
        /// </summary>
        public ResultCompStatModelList SearchCompStatList(BusinessQueryTypeEnum queryEnum, SearchCompStatModel search)
        {
            string reply = "";
            ResultCompStatModelList list = new ResultCompStatModelList();

            #region 获取数据
            // Each level sets DblclickId from its own key column: deptid for 大区 and 小区,
            // DepartScode for 城市, and dh for 营销人.
            switch (queryEnum)
            {
                case BusinessQueryTypeEnum.区域对比_大区对比:
                    list = ProjectAnalyzeBiz.GetLargeAreaCompStat(search);
                    foreach (ResultCompStatModel item in list.list) item.DblclickId = item.deptid;
                    break;
                case BusinessQueryTypeEnum.区域对比_小区对比:
                    list = ProjectAnalyzeBiz.GetSmallAreaCompStat(search);
                    foreach (ResultCompStatModel item in list.list) item.DblclickId = item.deptid;
                    break;
                case BusinessQueryTypeEnum.区域对比_城市对比:
                    list = ProjectAnalyzeBiz.GetCityCompStat(search);
                    foreach (ResultCompStatModel item in list.list) item.DblclickId = item.DepartScode;
                    break;
                case BusinessQueryTypeEnum.组织结构对比_营销人对比:
                    list = ProjectAnalyzeBiz.GetBusiUserCompStat(search);
                    foreach (ResultCompStatModel item in list.list) item.DblclickId = item.dh;
                    break;
                case BusinessQueryTypeEnum.组织结构对比_医院对比:
                    // 医院 rows get no DblclickId because no level follows them.
                    list = ProjectAnalyzeBiz.GetHostpitalCompStat(search);
                    break;
            }
            #endregion

            // Stamped for every queryEnum, including one matching no case, where list is the new
            // empty object.
            list.totalInfo.businessQueryTypeEnum = queryEnum;

            return list;
        }

        public AnalyzeBiz()
        {
        }
    }
}
