using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Bravilia.Report.Biz;

namespace Bravilia.Report.Tests
{
    public partial class Requests
    {
        /// <summary>
        /// Calls the ReportWebBiz method of that name and argument types on a ReportWebBiz made as
        /// the strategy says: "Default", "Biz" or "Merge" (over DefaultReport) through (logid,
        /// IReport), "Execl" through DefaultReportExecl, else the plain one. A DataSet comes back
        /// as a plain DataSet of the same tables.
        /// </summary>
        public object Lis(string strategy, string logid, string method, params object[] args)
        {
            NewContext();
            ReportWebBiz biz = strategy == "Execl" ? new ReportWebBiz(new DefaultReportExecl())
                : strategy == "Default" ? new ReportWebBiz(logid, new DefaultReport())
                : strategy == "Biz" ? new ReportWebBiz(logid, new ReportBiz())
                : strategy == "Merge" ? new ReportWebBiz(logid, new MergeReport(new DefaultReport()))
                : new ReportWebBiz();
            object result;
            try
            {
                result = typeof(ReportWebBiz).GetMethod(method, args.Select(a => a.GetType()).ToArray()).Invoke(biz, args);
            }
            catch (TargetInvocationException e)
            {
                throw new InvalidOperationException(e.InnerException.Message);
            }
            DataSet typed = result as DataSet;
            if (typed == null) return result;
            DataSet plain = new DataSet(typed.DataSetName);
            plain.Merge(typed);
            return plain;
        }
    }
}
