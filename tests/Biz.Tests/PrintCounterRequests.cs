/*
 * Wraps ReportWebBiz's print counters, its per-kind sample count and LogBiz's print log for the
 * tests, and each call prepares a new context first. PrintCount picks a counter by its method name
 * and passes the strings as positional arguments, so a test can list its calls as data.
 */
using System;
using System.Data;
using Bravilia.Report.Biz;

namespace Bravilia.Report.Tests
{
    public partial class Requests
    {
        /// <summary>Runs the print counter of ReportWebBiz named by call with the arguments given.</summary>
        public void PrintCount(string call, params string[] a)
        {
            NewContext();
            ReportWebBiz biz = new ReportWebBiz();
            switch (call)
            {
                // The overload of PrintCount is chosen by how many arguments there are. Three or
                // two pick those forms, and any other count falls to the one-argument form. An
                // unknown name matches no case and does nothing.
                case "PrintCount": if (a.Length == 3) biz.PrintCount(a[0], a[1], a[2]); else if (a.Length == 2) biz.PrintCount(a[0], a[1]); else biz.PrintCount(a[0]); break;
                case "Hpv23PrintCount": biz.Hpv23PrintCount(a[0], a[1], a[2]); break;
                case "GSPrintCount": biz.GSPrintCount(a[0], a[1]); break;
                case "WHPrintCount": biz.WHPrintCount(a[0], a[1]); break;
                case "BLPrintCount": biz.BLPrintCount(a[0], a[1]); break;
                case "LAPrintCount": biz.LAPrintCount(a[0]); break;
                case "TCTPrintCount": biz.TCTPrintCount(a[0]); break;
                case "GPPrintCount": biz.GPPrintCount(a[0]); break;
                case "SpPrintCount": biz.SpPrintCount(a[0]); break;
                case "CqscPrintCount": biz.CqscPrintCount(a[0]); break;
            }
        }

        public DataSet GetNumberByDate(string logid, string begincdrq, string endcdrq)
        {
            NewContext();
            return new ReportWebBiz().GetNumberByDate(logid, begincdrq, endcdrq);
        }

        public DataSet GetPrintLogByHId(string hid, DateTime dt1, DateTime dt2, string pageSize, string pageIndex)
        {
            NewContext();
            // GetPrintLogByHId is called on LogBiz itself; no business object is built here.
            return LogBiz.GetPrintLogByHId(hid, dt1, dt2, pageSize, pageIndex);
        }
    }
}
