/*
 * Fills four tables of a typed DSReportConfig in one stored-procedure call. The connection is
 * named by the centerConnection app setting and is created once for each instance.
 */
using System.Data.Common;
using Bravilia.Report.Model;
using System.Configuration;
namespace Bravilia.Report.DAL
{
    public class BraviliaConfigDAL
    {
        private Bravilia.Framework.Data.Database db = Bravilia.Framework.Data.Database.CreateDatabase(ConfigurationManager.AppSettings["centerConnection"]);
        /// <summary>
        /// 获取模板配置信息
        /// </summary>
        /// <returns></returns>
        public DSReportConfig GetReportConfig()
        {
            string sql = "proc_ReportConfig";
            DSReportConfig dst = new DSReportConfig();
            DbCommand dc = db.GetStoredProcCommand(sql);
            // The result sets of proc_ReportConfig are mapped to these table names in order, so
            // the list must follow the order in which the procedure returns them.
            db.LoadDataSet(dc, dst, new string[]{
                "T_ReportCate",
                "T_ReportConfig",
                "T_ReportConn",
                "T_ReportOut"
            });
            return dst;
        }
    }
}
