/*
 * Reads from the database named by the "Connection" app setting. One method runs a parameterized
 * select against lisdb.dbo.xj_ybxx and returns a single table. The other runs a stored procedure
 * and returns the whole DataSet.
 */
using System;
using System.Data;
using System.Data.Common;
using Bravilia.Report.Configuration;
using System.Security.Cryptography;
using System.Configuration;
using Bravilia.Framework.Data;
using Bravilia.Report.Model;
namespace Bravilia.Report.DAL
{
    public class CroReportDAL
    {
        private Database dbLisdb = Database.CreateDatabase(ConfigurationManager.AppSettings["Connection"]);

        public DataTable GetXjYbxxToDataTable(string ybid)
        {
            // Matches the byh column against ybid. Any load failure gives null, and no match gives
            // an empty table.
            DbCommand dbCommand = this.dbLisdb.GetSqlStringCommand("select * from lisdb.dbo.xj_ybxx  with(nolock) where byh=@ybid  ");
            this.dbLisdb.AddParameter(dbCommand, "@ybid",ybid); 
            try
            {  
                DataSet ds = new DataSet();
                this.dbLisdb.LoadDataSet(dbCommand, ds, new string[] { "xj_ybxx" }); 
                return ds.Tables[0];
            }           
            catch
            {
                return null;
            } 
        }
        public DataSet GeXJDetailQuerybyelwin(string ybbh ="")
        {
            string proc = "xt_XJDetailQuerybyelwin";
            DbCommand dbCommand = this.dbLisdb.GetStoredProcCommand(proc);
            
            // There is no try block here, so failures reach the caller. The default empty ybbh is
            // still sent, and @type is always 1.
            this.dbLisdb.AddInParameter(dbCommand, "@ybbh", DbType.String, ybbh);
            this.dbLisdb.AddInParameter(dbCommand, "@type", DbType.String, 1);

            DataSet ds = new DataSet();
            this.dbLisdb.LoadDataSet(dbCommand, ds, new string[] { "xt_XJDetailQuerybyelwin" });
            return ds;
        }
       
    }
}
