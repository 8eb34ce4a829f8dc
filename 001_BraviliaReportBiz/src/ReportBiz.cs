/*
 * Implements IReport by forwarding each report query to a ReportDA and returning its DataSet
 * untouched. Every method builds a fresh ReportDA, so no data-access object is shared between
 * calls.
 */
using System.Data;
using Bravilia.Report.DAL;
using Bravilia.Report.Model;
namespace Bravilia.Report.Biz
{
    public class ReportBiz:IReport
    {
        #region 宫颈病史汇总表
        public DataSet Microorganism(ReportQueryHelper query)
        {
            // A new ReportDA per call means this class holds no fields and carries nothing over
            // from one report to the next.
            ReportDA dal =new ReportDA();
             return dal.Microorganism(query);
        }

        #endregion

        #region 临床样本阳性检出、准确性评估一览表

        /// <summary>
        /// 临床样本Real-time PCR检测及Flow-Type检测结果一览表
        /// </summary>
        /// <param name="query">查询参数实体类</param>
        public DataSet ClinicalList(ReportQueryHelper query)
        {
            ReportDA dal = new ReportDA();
            return dal.ClinicalList(query);
        }
        #endregion

        #region 临床样本HPV检测（阳性例数）
        /// <summary>
        /// 临床样本阳性例数
        /// </summary>
        public DataSet ClinicalAll(ReportQueryHelper query)
        {
            ReportDA dal = new ReportDA();
            return dal.ClinicalAll(query);
        }
        #endregion

        #region HPV32分型统计
        public DataSet HPV32List(ReportQueryHelper query)
        {
            ReportDA dal = new ReportDA();
            // The query object is passed as received, and HPV32List adds no filtering of its own.
            return dal.HPV32List(query);
        }
        #endregion
    }
}
