using Bravilia.Report.Model;
using System.Data;

namespace Bravilia.Report.Biz
{
    /// <summary>
    ///     报告业务逻辑层
    /// </summary>
    public interface IReport
    {
        #region 宫颈病史汇总表
        /// <summary>
        /// 宫颈病史汇总表
        /// </summary>
        /// <param name="query">查询参数实体类</param>
        /// <returns>宫颈病史汇总表结果集</returns>
        System.Data.DataSet Microorganism(ReportQueryHelper query);

        #endregion

        #region 临床样本阳性检出、准确性评估一览表

        /// <summary>
        /// 临床样本Real-time PCR检测及Flow-Type检测结果一览表
        /// </summary>
        /// <param name="query">查询参数实体类</param>
        /// <returns>临床样本阳性检出、准确性评估一览表结果集</returns>
        System.Data.DataSet ClinicalList(ReportQueryHelper query);
        #endregion

        #region 临床样本HPV检测（阳性检出例数）
        /// <summary>
        /// 临床样本阳性检出例数
        /// </summary>
        /// <param name="query">查询参数实体类</param>
        /// <returns>临床样本阳性例数结果集</returns>
        DataSet ClinicalAll(ReportQueryHelper query);

        #endregion

        #region HPV32统计表
        /// <summary>
        /// HPV32统计表
        /// </summary>
        /// <param name="query">查询参数实体类</param>
        /// <returns>HPV32统计表结果集</returns>
        DataSet HPV32List(ReportQueryHelper query);

        #endregion
    }
}
