/*
 * Each public method starts with NewContext and then calls one business class. Its result is
 * returned as is, bundled into an array in a fixed order, or, for statistics, flattened by Text
 * into one comparable string. Statistics calls always fix the period to July 2001, the month whose
 * rows the tests insert.
 */
using System.Collections;
using System.Data;
using System.Linq;
using Bravilia.Report.Biz;
using Bravilia.Report.Model;
using Bravilia.Report.Model.Common;
using Bravilia.Report.Model.ViewModel.Analyze;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Excel exports, hospital lists and statistics (ReportCSBiz, Biz_VelraRex_YbQuery, AnalyzeBiz,
    /// ProjectAnalyzeBiz); statistics come back as text: one "key:Quantity/Amount/DisCount/shares"
    /// per row, then the totals and the level.
    /// </summary>
    public partial class Requests
    {
        public DataSet[] ReportCSLists(ReportQueryHelper query, string printfs, string ybh, string yydh)
        {
            NewContext();
            ReportCSBiz biz = new ReportCSBiz();
            // The tests read this array by index: hospitals with the given print form first, then
            // customers found by ybh, then the print forms of yydh.
            return new[] { biz.GetHospitalList(query, printfs), biz.GetCustomerList(query, ybh), biz.GetPrintfs(yydh) };
        }

        public DataSet ReportCSExcel(ReportQueryHelper query, string logid, out Hashtable captions)
        {
            NewContext();
            ReportCSBiz biz = new ReportCSBiz();
            // Only the four date bounds and Hospitaldh are taken from the query. Every other
            // filter on it has no effect on the export.
            DataSet ds = biz.GetRpt_YBQueryexecl(query.BeginCyrq, query.EndCyrq, query.Begincdrq, query.Endcdrq, query.Hospitaldh, logid);
            // The captions are built from the DataSet just returned, so they must be read after it
            // and cover exactly its columns.
            captions = biz.GetRpt_AllCoulumn(ds);
            return ds;
        }

        public DataSet EditExportField(string logid, string en, string zh)
        {
            NewContext();
            // The edit is made before the read, so the returned fields show the state after this
            // edit. Each step uses a fresh ReportCSBiz.
            new ReportCSBiz().EditField(logid, en, zh);
            return new ReportCSBiz().GetExportField(logid);
        }

        public DataSet GetTotal(string beginBgrq, string endBgrq)
        {
            NewContext();
            return new ReportCSBiz().GetTotal(beginBgrq, endBgrq);
        }

        public DataSet[] VelraRex(ReportQueryHelper query, string[] yqdh, string[] cdrq, string[] ybbh)
        {
            NewContext();
            Biz_VelraRex_YbQuery biz = new Biz_VelraRex_YbQuery();
            DataSet print = new DataSet();
            // The print detail takes all three key arrays, while the detail list below uses only
            // their first entries. Merging into a new DataSet returns the print tables inside an
            // untyped DataSet.
            print.Merge(biz.GetVelraRexYbPrintDetail(yqdh, cdrq, ybbh));
            // The order is the sample list, the detail of the first key, the print detail, then
            // the export list built from the query's date, sample, name, diagnosis, status and
            // login filters.
            return new[] { biz.GetVelraRexYbList(query), biz.GetVelraRexYbDetailList(yqdh[0], cdrq[0], ybbh[0]), print,
                biz.GetVelraRexExportList(query.BeginCyrq, query.EndCyrq, query.Begincdrq, query.Endcdrq, query.Ybid, query.Brxm, query.Lczd, query.Ybzt, query.Logid) };
        }

        public string[] AnalyzeLists(string logid)
        {
            NewContext();
            // The first four entries are counts rendered as text, followed by one hospital code
            // per hospital. A login that sees nothing therefore yields exactly four entries.
            return new[] { ProjectAnalyzeBiz.SearchLargeArea(logid).Count, ProjectAnalyzeBiz.SearchSmallArea(logid).Count, ProjectAnalyzeBiz.SearchCity(logid).Count,
                ProjectAnalyzeBiz.SearchBusiUser(logid).Count }.Select(n => n.ToString())
                .Concat(ProjectAnalyzeBiz.searchHospital(logid).Select(h => h.dh)).ToArray();
        }

        public string SearchCompStatList(BusinessQueryTypeEnum level, string values, string lProjects = "", string projects = "", string plUnion = "")
        {
            NewContext();
            return Text(new AnalyzeBiz().SearchCompStatList(level, new SearchCompStatModel { BeginCdrq = "2001-07-01", EndCdrq = "2001-07-31", Values = values, varLProjects = lProjects, varProjects = projects, varPlUnion = plUnion }));
        }

        public string GetChildCompare(BusinessQueryTypeEnum level, string childId, string userId)
        {
            NewContext();
            return Text(new AnalyzeBiz().GetChildCompare(new SearchCompStatModel { BeginCdrq = "2001-07-01", EndCdrq = "2001-07-31", DbChildId = childId, UserId = userId }, level));
        }

        private static string Text(ResultCompStatModelList result)
        {
            ResultCompStatTotal total = result.totalInfo;
            // Each row is keyed by the first non-null of DblclickId, deptid and dh, and ends with
            // ";". For example, area 97002 gives "97002:50.00/3/40.00/83.33/75.00/80.00;".
            return string.Concat(result.list.Select(r => string.Format("{0}:{1}/{2}/{3}/{4}/{5}/{6};", r.DblclickId ?? r.deptid ?? r.dh,
                    r.Quantity, r.Amount, r.DisCount, r.Quantitypercent, r.AmountPercent, r.DisCountPercent)))
                + string.Format("{0}/{1}/{2}/{3} {4}", total.QuantityTotal, total.AmountTotal, total.DisCountTotal, total.Count, total.businessQueryTypeEnum);
        }
    }
}
