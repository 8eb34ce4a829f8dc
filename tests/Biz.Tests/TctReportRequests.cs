using Bravilia.Report.Biz;
using System.Data;

namespace Bravilia.Report.Tests
{
    public partial class Requests
    {
        /// <summary>
        /// The TCT report data of finterid through the data version FactoryTctReport picks (by the
        /// TctVer setting when none is given), as "table:patient".
        /// </summary>
        public string TctReportDetail(string finterid, int? tctver)
        {
            NewContext();
            FactoryTctReport factory = tctver.HasValue ? new FactoryTctReport(tctver.Value) : new FactoryTctReport();
            DataTable data = new ReportWebBiz(factory.GetInstance()).GetTCTReportDetail(finterid).Tables[0];
            return data.TableName + ":" + data.Rows[0]["brxm"];
        }
    }
}
