/*
 * Contract that builds the Tct report DataSet for one finterid value.
 */
using System.Data;

namespace Bravilia.Report.Biz
{
    public interface ITctReport
    {
        /// <summary>
        /// Tct报告
        /// </summary>
        /// <returns></returns>
        DataSet TctReport(string finterid);
    }
}
