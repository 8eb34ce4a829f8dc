/*
 * Declares the contract that builds the clinical sample comparison DataSet for Excel export from a
 * query.
 */
using Bravilia.Report.Model;
using System.Data;

namespace Bravilia.Report.Biz
{
    public interface IReportExecl
    {
         /// <summary>
        /// 临床样本检测-对比Execl
        /// </summary>
        /// <param name="query">查询参数实体类</param>
        /// <returns>临床样本阳性检出、准确性评估一览表结果集</returns>
        DataSet ClinicalListExecl(ReportQueryHelper query);
    }
}
