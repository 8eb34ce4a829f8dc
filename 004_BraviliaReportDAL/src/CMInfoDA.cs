/*
 * Reads and writes CM_PubNews records and reads CM_InfoType lookups through static methods, each
 * of which creates its own Database from ApplicationSettingsFactory settings. The constructor only
 * initializes that factory with web-config settings. The static methods read the settings without
 * initializing them, so the factory must be set up first, for example by constructing this class
 * or one of its sibling DA classes. Queries return the first table of a newly filled DataSet,
 * while deletes and saves run stored procedures and return nothing.
 */
using System;
using System.Linq;
using Bravilia.Framework.Data;
using System.Data;
using System.Data.Common;
using Bravilia.Report.Configuration;
namespace Bravilia.Report.DAL
{
    public class CMInfoDA
    {
        public CMInfoDA()
        {
            // This runs on every construction and is one way the static methods below get their
            // connection settings.
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
        }
        public static DataTable GetALLPubNewsQuery()
        {
            Database database = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings()
                                                                                  .Connection);
            // Returns every row with no filter, newest NewsID first.
            String sql = "Select * from CM_PubNews order by NewsID desc";
            DbCommand com = database.GetSqlStringCommand(sql);
            DataSet ds = new DataSet();
            database.LoadDataSet(com, ds, "ds");

            // Only one result set is loaded, so table 0 is the ds table.
            return ds.Tables[0];
        }

        /// <summary>
        /// Filtering by login, date range, news type and info type happens inside cm_PubNewsQuery.
        /// The dates go in as strings, so their format must be one the procedure can convert.
        /// </summary>
        public static DataTable GetPubNewsQueryByType(String loginId, String starttime, String endtime, String newsType, string infoType)
        {
            Database database = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings()
                                                                                  .Connection);

            String sql = "cm_PubNewsQuery";
            DbCommand com = database.GetStoredProcCommand(sql);
            database.AddInParameter(com, "@logid", DbType.String, loginId);
            database.AddInParameter(com, "@BeginDate", DbType.String, starttime);
            database.AddInParameter(com, "@EndDate", DbType.String, endtime);
            database.AddInParameter(com, "@NewsType", DbType.String, newsType);
            database.AddInParameter(com, "@InfoType", DbType.String, infoType);
            DataSet ds = new DataSet();
            database.LoadDataSet(com, ds, "ds");

            return ds.Tables[0];

        }

        public static DataTable GetDefaultPubNewsInfo(String loginId, String starttime, String endtime, String newsType, string infoType)
        {
            Database database = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings()
                                                                                  .Connection);
            string sql = "";
            // A login id of exactly six characters after trimming selects ObjType 00 or 02, and
            // any other length selects 00 or 01. For example, 123456 takes the first query and
            // 1234567 the second. A null loginId throws here.
            if (loginId.Trim().Length == 6)
            {
                // Both queries return at most five default (IsDefault=1) items within the
                // inclusive BETWEEN date range, newest NewsID first. They differ only in the
                // ObjType list.
                sql = @"SELECT top 5 NewsID ,
                        Title ,
                        PubDate ,
                        AuthorName ,
                        ContentFile ,
                        IsDefault
                FROM    CM_PubNews
                WHERE   pubDate BETWEEN @BeginDate AND @EndDate
                        AND NewsType = @NewsType
                        AND ObjType IN ( '00', '02' )
                        AND InfoType = @InfoType
                        and IsDefault=1
                ORDER BY NewsID DESC";
            }
            else
            {
                sql = @"SELECT  top 5  NewsID ,
                        Title ,
                        PubDate ,
                        AuthorName ,
                        ContentFile ,
                        IsDefault
                FROM    CM_PubNews
                WHERE   pubDate BETWEEN @BeginDate AND @EndDate
                        AND NewsType = @NewsType
                        AND ObjType IN ( '00', '01' )
                        AND InfoType = @InfoType
                        and IsDefault=1
                ORDER BY NewsID DESC";
            }
            DbCommand com = database.GetSqlStringCommand(sql);
            database.AddInParameter(com, "@logid", DbType.String, loginId);
            // @BeginDate and @EndDate are bound as strings, so the database converts them when
            // comparing with pubDate in BETWEEN.
            database.AddInParameter(com, "@BeginDate", DbType.String, starttime);
            database.AddInParameter(com, "@EndDate", DbType.String, endtime);
            database.AddInParameter(com, "@NewsType", DbType.String, newsType);
            database.AddInParameter(com, "@InfoType", DbType.String, infoType);

            DataSet ds = new DataSet();
            database.LoadDataSet(com, ds, "ds");

            return ds.Tables[0];

        }
        public static DataTable GetInfoType(String type)
        {
            Database database = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings()
                                                                                  .Connection);
            // Returns every info type row whose NewsType equals the given type; an unknown type
            // gives an empty table.
            String sql = "Select * from CM_InfoType where NewsType=@NewsType";
            DbCommand com = database.GetSqlStringCommand(sql);
            database.AddParameter(com, "NewsType", type);

            DataSet ds = new DataSet();
            database.LoadDataSet(com, ds, "ds");

            return ds.Tables[0];
        }
        public static void DeleteInfo(Int32 newsId)
        {
            Database database = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings()
                                                                                  .Connection);
            String sql = "cm_PubNewsDelete";
            // The removal is carried out entirely by cm_PubNewsDelete for the given id.
            DbCommand com = database.GetStoredProcCommand(sql);
            database.AddInParameter(com, "@NewsID", DbType.Int32, newsId);

            database.ExecuteNonQuery(com);
        }
        /// <summary>
        /// Sends all twelve fields of the row to cm_PubNewsSave_New as strings. The row must have
        /// every one of these columns or the indexer throws. DBNull values arrive as empty strings
        /// because of ToString, and NewsID is also sent as a string, so the procedure does any
        /// conversion.
        /// </summary>
        public static void SaveInfo(DataRow dr)
        {
            Database database = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings()
                                                                                  .Connection);
            String sql = "cm_PubNewsSave_New";
            DbCommand com = database.GetStoredProcCommand(sql);
            database.AddInParameter(com, "@Title", DbType.String, dr["Title"].ToString());
            database.AddInParameter(com, "@AuthorName", DbType.String, dr["AuthorName"].ToString());
            database.AddInParameter(com, "@AuthorDept", DbType.String, dr["AuthorDept"].ToString());
            database.AddInParameter(com, "@PubDate", DbType.String, dr["PubDate"].ToString());
            database.AddInParameter(com, "@ContentFile", DbType.String, dr["ContentFile"].ToString());
            database.AddInParameter(com, "@AttachFile", DbType.String, dr["AttachFile"].ToString());
            database.AddInParameter(com, "@ObjType", DbType.String, dr["ObjType"].ToString());
            database.AddInParameter(com, "@NewsType", DbType.String, dr["NewsType"].ToString());
            database.AddInParameter(com, "@OptionType", DbType.String, dr["OptionType"].ToString());
            database.AddInParameter(com, "@NewsID", DbType.String, dr["NewsID"].ToString());
            database.AddInParameter(com, "@InfoType", DbType.String, dr["InfoType"].ToString());
            database.AddInParameter(com, "@IsDefault", DbType.String, dr["IsDefault"].ToString());

            database.ExecuteNonQuery(com);
        }
        /// <summary>
        /// Returns the rows cm_PubNewsDetailQuery gives for one NewsID, as the first loaded table.
        /// </summary>
        public static DataTable GetInfo(Int32 newsId)
        {
            Database database = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings()
                                                                                  .Connection);
            String sql = "cm_PubNewsDetailQuery";
            DbCommand com = database.GetStoredProcCommand(sql);
            database.AddInParameter(com, "@NewsID", DbType.Int32, newsId);

            DataSet ds = new DataSet();
            database.LoadDataSet(com, ds, "ds");
            return ds.Tables[0];
        }
        public static void InfoPubDelorSetread(int logId,int InfoPubId,string flag)
        {
        }
    }
}
