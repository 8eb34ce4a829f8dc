using System.Data;
using Bravilia.Report.Model;
namespace Bravilia.Report.Biz
{
    /// <summary>
    /// Thin pass-through to ReportDA; each query is forwarded unchanged and its DataSet returned as
    /// is.
    /// </summary>
    public class DefaultReport : IReport
    {
        /// <summary>
        /// 检测记录Da层
        /// </summary>
        private DAL.ReportDA _ReportDA = new DAL.ReportDA();



        #region 微生物检测QuerySetDataTable dataTable

        /// <summary>
        /// 微生物检测QuerySetDataTable dataTable
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet Microorganism(ReportQueryHelper query)
        {
            return _ReportDA.Microorganism(query);
        }
        #endregion

        #region 临床基因检测QuerySetDataTable dataTable
        /// <summary>
        /// 临床基因检测QuerySetDataTable dataTable
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet ClinicalList(ReportQueryHelper query)
        {

            return _ReportDA.ClinicalList(query);
        }
        #endregion
        /// <summary>
        /// 临床基因检测QuerySetDataTable dataTable
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet ClinicalAll(ReportQueryHelper query)
        {

            return _ReportDA.ClinicalAll(query);
        }
        #region HPV32检测QuerySetDataTable dataTable
        /// <summary>
        /// HPV32检测QuerySetDataTable dataTable
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet HPV32List(ReportQueryHelper query)
        {

            return _ReportDA.HPV32List(query);
        }
        #endregion
    }
}
