/*
 * Implements IReportExecl by passing the query to a per-instance ReportDA and returning its
 * DataSet unchanged.
 */
using System.Data;

using Bravilia.Report.DAL;
using Bravilia.Report.Configuration;


namespace Bravilia.Report.Biz
{
    public class DefaultReportExecl : Bravilia.Report.Biz.IReportExecl
    {
        ReportDA _ReportDA = new ReportDA();
        #region IReport 成员

        public System.Data.DataSet ClinicalListExecl(Model.ReportQueryHelper query)
        {
            return _ReportDA.ClinicalListExecl(query);
        }

        #endregion
    }
}
