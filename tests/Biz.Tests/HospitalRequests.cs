/*
 * Wrappers for the hospital and customer business calls, each starting a new context first.
 * GetSingleHospital and both LoadReportHospital overloads go through NewServerContext, which also
 * installs the web-config settings before the call. The query-based lists build a
 * ReportQueryHelper holding only the sampling-date range.
 */
using System.Data;
using Bravilia.Report.Biz;
using Bravilia.Report.Configuration;
using Bravilia.Report.Model;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Hospital calls: customers' report settings, outside hospitals and the customer lists.
    /// </summary>
    public partial class Requests
    {
        /// <summary>
        /// A request of the server, whose services set up at start the settings that the static
        /// DAL methods read.
        /// </summary>
        internal static void NewServerContext()
        {
            NewContext();
            // This runs after NewContext on every call, so each request sets the settings factory
            // again.
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
        }

        public DataTable GetAllHospital()
        {
            NewContext();
            return new HospitalWebBiz().GetAllHospital();
        }

        public DataTable GetSingleHospital(string logid)
        {
            NewServerContext();
            return new HospitalWebBiz().GetSingleHospital(logid);
        }

        public bool UpdateHospital(string code, string name)
        {
            NewContext();
            Hospital hos = new Hospital();
            // Rows.Add fills the first table by position: code first, then name.
            hos.Tables[0].Rows.Add(code, name);
            return new HospitalWebBiz().UpdateHospital(hos);
        }

        public DataSet LoadReportHospital(string hospitalCode, string reportType)
        {
            NewServerContext();
            DataSet dsSource = new DataSet();
            // The business method fills the DataSet it is given. A fresh one per call keeps
            // results from piling up.
            HospitalBiz.LoadReportHospital(dsSource, hospitalCode, reportType);
            return dsSource;
        }

        public DataTable LoadReportHospital(string hospitalCode)
        {
            NewServerContext();
            return HospitalBiz.LoadReportHospital(hospitalCode);
        }

        public DataTable WLHospital(string psfs)
        {
            NewContext();
            return new ReportWebBiz().WLHospital(psfs);
        }

        public DataTable GetHospitalInfoByKhdh(string khdh)
        {
            NewContext();
            return new ReportWebBiz().GetHospitalInfoByKhdh(khdh);
        }

        public DataTable GeReportOutHospital(string hospitalname, bool applyCache)
        {
            NewContext();
            return new ReportWebBiz().GeReportOutHospital(hospitalname, applyCache);
        }

        public string GetCurrentShortHospitalName(string hospitalname)
        {
            NewContext();
            return new ReportWebBiz().GetCurrentShortHospitalName(hospitalname);
        }

        public DataSet GetHospitalList(string beginCyrq, string endCyrq, string printfs)
        {
            NewContext();
            // Only BeginCyrq and EndCyrq are set, and every other filter stays at its default.
            return new ReportWebBiz().GetHospitalList(new ReportQueryHelper { BeginCyrq = beginCyrq, EndCyrq = endCyrq }, printfs);
        }

        public DataSet GetCustomerList(string beginCyrq, string endCyrq, string ybh)
        {
            NewContext();
            return new ReportWebBiz().GetCustomerList(new ReportQueryHelper { BeginCyrq = beginCyrq, EndCyrq = endCyrq }, ybh);
        }
    }
}
