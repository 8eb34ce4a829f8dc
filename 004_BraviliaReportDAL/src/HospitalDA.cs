/*
 * Reads and writes hospital, export-field and notice data through a Database object created for
 * each call from a connection string held in the application settings factory. Each static method
 * builds one command, either parameterized inline SQL or a stored procedure, and binds its
 * arguments. Query methods load the result into a new DataSet and return that set's first table;
 * write methods execute the command for its row count. Most methods use the Connection setting,
 * while LoadHospital, GetAllHospital and UpdateHospital use ReportConnection. GetAllHospital,
 * UpdateHospital, UpdateNotice and InsertNotice initialize the factory with a new
 * WebConfigApplicationSettings before reading it, and the other methods read the factory as it
 * already stands.
 */
using System;
using System.Linq;
using Bravilia.Framework.Data;
using System.Data.Common;
using System.Data;

namespace Bravilia.Report.DAL
{
    public class HospitalDA
    {
        /// <summary>
        /// Private, so the class is used only through its static methods; the settings
        /// initialization in this body is separate from the initialization that four of those
        /// methods do for themselves.
        /// </summary>
        private HospitalDA()
        {
            Bravilia.Report.Configuration.ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new Bravilia.Report.Configuration.WebConfigApplicationSettings());
        }
        /// <summary>
        /// Returns the mc column of every xt_yymc_print row whose dh equals the trimmed code, in a
        /// table named Hospital; several rows come back if several share that dh. A null khdh
        /// throws from Trim before any query is sent.
        /// </summary>
        public static DataTable HospitalNameByKhdh(string khdh)
        {
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().Connection);
            string sqlCommand = "select  mc from xt_yymc_print where dh=@khdh";
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCommand);
            // Trimming lets input such as " A01 " match a stored dh of "A01".
            db.AddParameter(dbCommand, "khdh", khdh.Trim());
            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, new string[] { "Hospital" });
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Returns at most one Table_Export_Field row (En, Zh, Logid and the two timestamps) for a
        /// hospital given either by its code or by its name, in a table named HospitalField. A null
        /// hospitalID throws from Trim.
        /// </summary>
        public static DataTable HospitalInfoByHosVal(string hospitalID)
        {
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().Connection);
            // The one parameter is compared with both b.dh and b.mc, so a caller may pass either
            // value. Because the WHERE tests columns of b, field rows with no matching
            // xt_yymc_print entry are excluded despite the LEFT JOIN. Both tables are named with
            // the lisdb prefix, so they are read from that database whatever the connection's
            // default database is.
            string sqlCommand = @"SELECT Top 1  a.En ,  a.Zh ,  a.Logid , a.createTime , a.updateTime
                               FROM    lisdb..Table_Export_Field a
                               LEFT JOIN lisdb..xt_yymc_print b ON a.Logid = b.dh
                               WHERE   b.dh = @hospitalID  OR b.mc = @hospitalID ";
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCommand);
            db.AddParameter(dbCommand, "hospitalID", hospitalID.Trim());
            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, new string[] { "HospitalField" });

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Overwrites Zh, En and updateTime on every Table_Export_Field row whose Logid equals the
        /// trimmed hospitalID, and returns the affected row count, so 0 means no row matched. All
        /// four arguments are trimmed first, so any null argument throws before the command runs.
        /// </summary>
        public static int UpdateFieldSort(string cns, string ens, string updateTime, string hospitalID)
        {
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().Connection);
            // updateTime arrives as text and is bound as a trimmed string, so its conversion to
            // the column's type happens in the database.
            string sqlCommand = @" UPDATE lisdb.dbo.Table_Export_Field SET  Zh= @cns , En=@ens , updateTime=@updateTime WHERE Logid = @hospitalID ";

            DbCommand dbCommand = db.GetSqlStringCommand(sqlCommand);
            db.AddParameter(dbCommand, "cns", cns.Trim());
            db.AddParameter(dbCommand, "ens", ens.Trim());
            db.AddParameter(dbCommand, "updateTime", updateTime.Trim());
            db.AddParameter(dbCommand, "hospitalID", hospitalID.Trim());

            int result = db.ExecuteNonQuery(dbCommand);

            return result;
        }

        /// <param name="code">医院代号</param>
        public static DataTable LoadHospital(string code)
        {
            // Reads the hospital table over ReportConnection rather than Connection, and unlike
            // the lookups above binds code without trimming, so surrounding spaces take part in
            // the match.
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().ReportConnection);
            string sqlCommand = "Select * from hospital where code=@code";
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCommand);
            db.AddParameter(dbCommand, "code", code);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, new string[] { "Hospital" });
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Returns dh and mc for every xt_yymc_print row whose psfs equals the argument, in a table
        /// named Hospital.
        /// </summary>
        public static DataTable WLHospital(string psfs)
        {
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().Connection);
            string sqlCommand = "select dh,mc from xt_yymc_print where psfs=@code";
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCommand);
            // The SQL parameter is named code but carries the psfs value; the name here must match
            // the @code in the query text.
            db.AddParameter(dbCommand, "code", psfs);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, new string[] { "Hospital" });
            return dataSet.Tables[0];
        }
        /// <summary>
        /// 根据传入的logid，获取医院信息
        /// </summary>
        /// <param name="logid">医院编码</param>
        /// <returns></returns>
        public static DataTable HospitalbyLogid(string logid)
        {
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().Connection);
            string sqlCommand = "rpt_HospitalQuery";
            // Calls the rpt_HospitalQuery procedure with logid as a typed string input; the
            // columns that come back are decided by the procedure, and the method returns the
            // first loaded table.
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "@logid", DbType.String, logid);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, new string[] { "Hospital" });

            return dataSet.Tables[0];
        }

        public static DataTable GetAllHospital()//获取所有医院
        {
            // The factory is given a new WebConfigApplicationSettings before ReportConnection is
            // read on the next line; placing this after the read would let the read use whatever
            // the factory held before.
            Configuration.ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new Configuration.WebConfigApplicationSettings());
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().ReportConnection);
            // Selects every column of every Hospital row with no filter or ordering, so the row
            // count and order are whatever the database returns.
            string sqlCommand = "Select * from Hospital";
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCommand);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, new string[] { "Hospital" });
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Sends the listed columns of dr to the rpt_UpdateHospital procedure over ReportConnection
        /// and reports whether the execution affected any rows. Parameter names must match the
        /// procedure's, and dr may come from GetAllHospital, whose table holds every Hospital
        /// column.
        /// </summary>
        public static bool UpdateHospital(DataRow dr)
        {
            // Initialization comes before the settings read on the next line, for the same reason
            // as in GetAllHospital.
            Configuration.ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new Configuration.WebConfigApplicationSettings());
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().ReportConnection);
            string sqlCommand = "rpt_UpdateHospital";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // String columns are sent via ToString, so DBNull becomes an empty string. Int32,
            // Boolean and DateTime columns are sent as their stored values, so DBNull stays a
            // database null. The row must also contain every column
            // named here, or the indexer throws.
            db.AddInParameter(dbCommand, "@Code", DbType.String, dr["Code"].ToString());
            db.AddInParameter(dbCommand, "@Name", DbType.String, dr["Name"].ToString());
            db.AddInParameter(dbCommand, "@NameAB", DbType.String, dr["NameAB"].ToString());
            db.AddInParameter(dbCommand, "@Address", DbType.String, dr["Address"].ToString());
            db.AddInParameter(dbCommand, "@Doctor", DbType.String, dr["Doctor"].ToString());
            db.AddInParameter(dbCommand, "@Phone", DbType.String, dr["Phone"].ToString());
            db.AddInParameter(dbCommand, "@ConfigColumn", DbType.String, dr["ConfigColumn"].ToString());
            db.AddInParameter(dbCommand, "@SpecialClaim", DbType.String, dr["SpecialClaim"].ToString());
            db.AddInParameter(dbCommand, "@CustomerType", DbType.Int32, dr["CustomerType"]);
            db.AddInParameter(dbCommand, "@Status", DbType.Int32, dr["Status"]);
            db.AddInParameter(dbCommand, "@OperationUser", DbType.String, dr["OperationUser"].ToString());
            db.AddInParameter(dbCommand, "@SampleUser", DbType.String, dr["SampleUser"].ToString());
            db.AddInParameter(dbCommand, "@LoginUser", DbType.String, dr["LoginUser"].ToString());
            db.AddInParameter(dbCommand, "@LoginPass", DbType.String, dr["LoginPass"].ToString());
            db.AddInParameter(dbCommand, "@LogisticsType", DbType.Int32, dr["LogisticsType"]);
            db.AddInParameter(dbCommand, "@HeaderType", DbType.Int32, dr["HeaderType"]);
            // Boolean columns are sent as their stored values, which relies on the provider
            // converting them to the declared DbType.
            db.AddInParameter(dbCommand, "@UseHospitalDept", DbType.Boolean, dr["UseHospitalDept"]);
            db.AddInParameter(dbCommand, "@UseHospitalCode", DbType.Boolean, dr["UseHospitalCode"]);
            db.AddInParameter(dbCommand, "@PrintCopy", DbType.Int32, dr["PrintCopy"]);
            db.AddInParameter(dbCommand, "@CanPrintReport", DbType.Boolean, dr["CanPrintReport"]);
            db.AddInParameter(dbCommand, "@Network", DbType.String, dr["Network"].ToString());
            db.AddInParameter(dbCommand, "@IsAutoFax", DbType.Boolean, dr["IsAutoFax"]);
            // FaxTime is sent as its stored value, so no culture-specific text format is
            // involved.
            db.AddInParameter(dbCommand, "@FaxTime", DbType.DateTime, dr["FaxTime"]);
            db.AddInParameter(dbCommand, "@FaxCode", DbType.String, dr["FaxCode"].ToString());
            db.AddInParameter(dbCommand, "@FaxPhone", DbType.String, dr["FaxPhone"].ToString());
            db.AddInParameter(dbCommand, "@MergePrint", DbType.Int32, dr["MergePrint"]);
            db.AddInParameter(dbCommand, "@MergePrintT", DbType.Int32, dr["MergePrintT"]);
            db.AddInParameter(dbCommand, "@CodeT", DbType.String, dr["CodeT"].ToString());
            db.AddInParameter(dbCommand, "@ReportHeader", DbType.String, dr["ReportHeader"].ToString());
            db.AddInParameter(dbCommand, "@ReportFooter", DbType.String, dr["ReportFooter"].ToString());
            db.AddInParameter(dbCommand, "@ReportTitle", DbType.String, dr["ReportTitle"].ToString());
            db.AddInParameter(dbCommand, "@Signature", DbType.Int32, dr["Signature"]);
            db.AddInParameter(dbCommand, "@UseAuditSignature", DbType.Boolean, dr["UseAuditSignature"]);
            db.AddInParameter(dbCommand, "@Remark", DbType.String, dr["Remark"].ToString());
            db.AddInParameter(dbCommand, "@REF1", DbType.String, dr["REF1"].ToString());
            db.AddInParameter(dbCommand, "@REF2", DbType.String, dr["REF2"].ToString());
            db.AddInParameter(dbCommand, "@REF3", DbType.String, dr["REF3"].ToString());
            db.AddInParameter(dbCommand, "@REF4", DbType.String, dr["REF4"].ToString());
            db.AddInParameter(dbCommand, "@REF5", DbType.String, dr["REF5"].ToString());
            db.AddInParameter(dbCommand, "@Organization", DbType.String, dr["Organization"].ToString());
            db.AddInParameter(dbCommand, "@TctVer", DbType.String, dr["TctVer"].ToString());
            db.AddInParameter(dbCommand, "@BlVer", DbType.String, dr["BlVer"].ToString());
            db.AddInParameter(dbCommand, "@ShowHospital", DbType.String, dr["ShowHospital"].ToString());
            db.AddInParameter(dbCommand, "@ShowPzr", DbType.String, dr["ShowPzr"].ToString());
            db.AddInParameter(dbCommand, "@ShowJyys", DbType.String, dr["ShowJyys"].ToString());
            db.AddInParameter(dbCommand, "@ShowShys", DbType.String, dr["ShowShys"].ToString());
            db.AddInParameter(dbCommand, "@ReportHint", DbType.String, dr["ReportHint"].ToString());
            // Database errors are not caught here and propagate to the caller as exceptions.
            int result = db.ExecuteNonQuery(dbCommand);
            // True only when the reported count is positive; a count of zero or a negative count
            // gives false.
            return result > 0;
        }

        /// <summary>
        /// Runs rpt_NoticeQuery with no parameters over Connection and returns the first loaded
        /// table, named Notice. Unlike the notice writers below, it does not initialize the
        /// settings factory first.
        /// </summary>
        public static DataTable GetAllNoticeList()//获取所有通知
        {
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().Connection);
            string sqlCommand = "rpt_NoticeQuery";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, new string[] { "Notice" });
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Runs rpt_TypeQuery with no parameters over Connection and returns the first loaded
        /// table, named Type.
        /// </summary>
        public static DataTable GetAllTypeList()//获取所有类型
        {
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().Connection);
            string sqlCommand = "rpt_TypeQuery";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, new string[] { "Type" });
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Passes all six values to the UpdateNotice procedure, with newsid as the only integer
        /// parameter. Returns nothing, so a caller learns of a failure only through an exception.
        /// </summary>
        public static void UpdateNotice(int newsid, string authorname, DateTime pubdate, string title, string contentfile, string infotype)
        {
            // Initialization precedes the Connection read on the next line, as in the hospital
            // methods that do the same.
            Configuration.ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new Configuration.WebConfigApplicationSettings());
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().Connection);
            string sqlCommand = "UpdateNotice";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "@NewsID", DbType.Int32, newsid);
            db.AddInParameter(dbCommand, "@AuthorName", DbType.String, authorname);
            db.AddInParameter(dbCommand, "@PubDate", DbType.DateTime, pubdate);
            db.AddInParameter(dbCommand, "@Title", DbType.String, title);
            db.AddInParameter(dbCommand, "@ContentFile", DbType.String, contentfile);
            db.AddInParameter(dbCommand, "@InfoType", DbType.String, infotype);

            int result = db.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Same shape as UpdateNotice but without a NewsID, so no identifier for the new notice is
        /// passed in or handed back. Parameter names must match the InsertNotice procedure.
        /// </summary>
        public static void InsertNotice(string AuthorName, DateTime PubDate, string Title, string ContentFile, string InfoType)
        {
            Configuration.ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new Configuration.WebConfigApplicationSettings());
            Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().Connection);
            string sqlCommand = "InsertNotice";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "@AuthorName", DbType.String, AuthorName);
            db.AddInParameter(dbCommand, "@PubDate", DbType.DateTime, PubDate);
            db.AddInParameter(dbCommand, "@Title", DbType.String, Title);
            db.AddInParameter(dbCommand, "@ContentFile", DbType.String, ContentFile);
            db.AddInParameter(dbCommand, "@InfoType", DbType.String, InfoType);

            int result = db.ExecuteNonQuery(dbCommand);
        }

    }
}
