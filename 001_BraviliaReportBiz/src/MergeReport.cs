/*
 * Wraps another IReport and forwards only Microorganism to it; the other three IReport methods
 * throw an Exception on every call, so this wrapper serves microorganism queries alone.
 */
using System;
using System.Data;
using Bravilia.Report.DAL;

using Bravilia.Report.Model;

namespace Bravilia.Report.Biz
{
    /// <summary>
    /// 挂靠逻辑
    /// </summary>
    public class MergeReport:IReport
    {
        /// <summary>
        /// Stored as given; a null passed to the constructor surfaces only when Microorganism is
        /// called.
        /// </summary>
        private IReport iReport;

        public MergeReport(IReport iReport)
        {
            this.iReport = iReport;
        }

        #region IReport 成员

        public DataSet Microorganism(ReportQueryHelper query)
        {
            return iReport.Microorganism(query);
        }

        public DataSet ClinicalList(ReportQueryHelper query)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataSet ClinicalAll(ReportQueryHelper query)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataSet HPV32List(ReportQueryHelper query)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
