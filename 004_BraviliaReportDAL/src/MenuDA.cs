/*
 * Loads menu rows for a login and a type through Proc_MenuQuery, using connection settings that
 * the constructor initializes from the web config.
 */
using System;
using System.Data.Common;
using System.Data;
using Bravilia.Framework.Data;
using Bravilia.Report.Configuration;
namespace Bravilia.Report.DAL
{
    public class MenuDA
    {
        public MenuDA()
        {
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
        }
        public static DataTable LoadMenu(string logid, string type)
        {
            Database database = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings()
                                                                                   .Connection);
            string sql = "Proc_MenuQuery";
            DbCommand com = database.GetStoredProcCommand(sql);
            database.AddInParameter(com, "@LogID", DbType.String, logid);
            database.AddInParameter(com, "@Type", DbType.String, type);
            DataSet ds = new DataSet();
            database.LoadDataSet(com, ds, "Menu");

            // Only the Menu table is loaded, so table 0 is that table. This static method needs
            // the settings factory to be set up first.
            return ds.Tables[0];
        }
    }
}
