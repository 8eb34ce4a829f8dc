/*
 * Reads and writes print logs through static methods, each of which builds a Database from
 * ApplicationSettingsFactory settings. The constructor initializes those settings from the web
 * config, and they must be set up before any static call. The two reads return two-table DataSets,
 * and AddPrintLog writes one entry through a stored procedure.
 */
using System;
using System.Collections.Generic;
using Bravilia.Framework.Data;
using System.Data;
using System.Data.Common;
using Bravilia.Report.Configuration;
namespace Bravilia.Report.DAL
{
    public class LogDA
    {
        public LogDA()
        {
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());

        }
        public static DataSet GetPrintLogByHId(string Hid, DateTime dt1, DateTime dt2, string pageSize, string pageIndex)
        {
            Database database = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings()
                                                                                   .Connection);

            String sql = "rpt_PrintLog";
            DbCommand com = database.GetStoredProcCommand(sql);
            database.AddParameter(com, "@Hid", Hid);
            // Date drops the time part, so the range starts at midnight of dt1's day.
            database.AddParameter(com, "@dt1", dt1.Date);
            // The end is moved to 23:59:59 of dt2's day, so that whole day is included. For
            // example, 5 March 10:00 becomes 5 March 23:59:59. Both dates are passed as DateTime
            // values, independent of the server's culture.
            database.AddParameter(com, "@dt2", dt2.Date.AddHours(23).AddMinutes(59)
                                                      .AddSeconds(59));
            // The paging values are passed as strings, so the procedure converts them.
            database.AddParameter(com, "@pageSize", pageSize);
            database.AddParameter(com, "@pageIndex", pageIndex);
            DataSet ds = new DataSet();
            // rpt_PrintLog must return two result sets, which are loaded in order into tables ds
            // and countDs.
            database.LoadDataSet(com, ds, "ds", "countDs");

            return ds;

        }

        public static void AddPrintLog(string ids, string logid, string ip, string printType, string printSN)
        {
            Database database = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings()
                                                                                   .Connection);
            String sql = "rpt_AddWebPrintLog";
            DbCommand com = database.GetStoredProcCommand(sql);
            // All ids travel in a single string, so their format must match what
            // rpt_AddWebPrintLog expects.
            database.AddParameter(com, "@ids", ids);
            database.AddParameter(com, "@logid", logid);
            database.AddParameter(com, "@ip", ip);
            database.AddParameter(com, "@printType", printType);
            database.AddParameter(com, "@printSN", printSN);

            database.ExecuteNonQuery(com);

        }
        public static DataSet PrintListLog(DateTime printbeginDate, DateTime printendDate, string CustomerCode)
        {
            Database database = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings()
                                                                                   .Connection);
            String sql = "rpt_SearchWebPrintLog";
            DbCommand com = database.GetStoredProcCommand(sql);
            // Unlike GetPrintLogByHId, both dates keep their time parts. An end date at midnight
            // therefore leaves out the rest of that day unless the procedure widens it.
            database.AddParameter(com, "@printbeginDate", printbeginDate);
            database.AddParameter(com, "@printendDate", printendDate);
            database.AddParameter(com, "@CustomerCode", CustomerCode);

            DataSet ds = new DataSet();
            // Two result sets are loaded, in order, into tables List and Detail.
            database.LoadDataSet(com, ds, "List", "Detail");

            return ds;
        }
    }
}
