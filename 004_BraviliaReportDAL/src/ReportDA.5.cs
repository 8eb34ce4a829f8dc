/*
 * Each IsGuanZhuan_* method checks one sample, keyed by yqdh, cdrq and ybbh, for at least one
 * lis_xmcdz row whose xmdh is in that method's fixed code list, and returns 1 if it finds one and
 * 0 if not. The site-named lookups differ only in that code list, and several share the same list.
 * A lookup given a non-empty area replaces the shared db field with a database built from the
 * connection name stored under that appSettings key. The replacement stays in effect for every
 * later call on the same instance, including GetGJJCReport, GetGJJCRpt and GetTSSC, which have no
 * area parameter. GetGJJCReport and GetGJJCRpt load DataSets from stored procedures, and GetTSSC
 * loads one from a direct query. GetGJJCRpt and GetTSSC first make sure the application settings
 * factory holds settings with a Connection value.
 */
using System.Data;
using System.Data.Common;
using System.Linq;
using Bravilia.Framework.Data;
using Bravilia.Report.Model;
using Bravilia.Report.Configuration;
using System.Configuration;

namespace Bravilia.Report.DAL
{
    public partial class ReportDA
    {
        /// <summary>
        /// 是否是关注病原——南宁
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_NanNing(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // A null or empty area leaves db untouched, so the count runs against whatever
            // database the instance already holds. A non-empty area overwrites the instance field
            // db, and every later call on this instance that passes no area keeps using that
            // database.
            if (!string.IsNullOrEmpty(area))
            {
                // The area string is used as an appSettings key, and the value stored under it is
                // the name passed to Database.CreateDatabase. For example, area "X" with an entry
                // X=ConnA creates the database named ConnA. ConfigurationManager.AppSettings
                // returns null for a key that is not present.
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // count(*) counts every matching row, so a sample with both an XG-N row and an
            // XG-ORF1AB row gives 2. The parentheses keep the OR bound to the xmdh test, so the
            // yqdh, cdrq and ybbh conditions apply to both codes.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and (xmdh= 'XG-N'  or  xmdh= 'XG-ORF1AB'  )  ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            // Null arguments become empty strings, so a null key matches only rows whose column
            // holds an empty string. SQL equality never matches a NULL column, so those rows are
            // not counted either way. The values are sent as parameters rather than spliced into
            // the SQL text.
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            // ExecuteScalar returns the first column of the first row, which for this query is the
            // single count value.
            object obj = db.ExecuteScalar(dbCommand);

            // The count is compared as text. A count of 0 prints as "0" and gives 0, while any
            // other count, such as the 2 in the example above, gives 1. The result therefore only
            // says whether a match exists, not how many rows matched.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// 是否是关注病原——苏州
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_SuZhou(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // This area switch works the same way as the Nanning lookup. Because db is a field,
            // passing area here also changes which database the report loaders use later on this
            // instance.
            if (!string.IsNullOrEmpty(area))
            {
                // If the key is missing, the null setting is passed straight to CreateDatabase
                // without any check.
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // Only rows whose xmdh is exactly NCOV are counted. The Wuhan, Zhengzhou and Qingdao
            // lookups run this same filter.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and xmdh= 'NCOV' ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            // The three keys are coalesced the same way in every lookup, so a null key behaves
            // like an empty string.
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // Any nonzero count, whether 1 or 5, collapses to 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// 是否是关注病原——河龙江
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_HeLongJiang(string yqdh, string cdrq, string ybbh, string area = "")
        {
             // When area is empty, the database left by the most recent area switch, or the one
             // the instance started with, answers this query.
             if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The IN list matches any one of three codes. A sample with one row for each of the
            // three codes counts 3 and still returns 1.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and xmdh in ('2019NCOV','91104200','9110420N')  ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            // The scalar holds the count of rows in the list.
            object obj = db.ExecuteScalar(dbCommand);

            // The same text comparison against "0" used by every lookup in this class decides 1 or
            // 0.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——上虞(绍兴)
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_ShangQiu(string yqdh, string cdrq, string ybbh, string area = "")
        {
             // The area key selects the connection-name setting, and the database it names
             // replaces db for this and later calls.
             if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The code is matched with its hyphen, as 2019-NCOV. The Guangzhou lookup uses this
            // same code, while the Shenyang lookup uses 2019NCOV without the hyphen, so the two do
            // not match each other's rows.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and xmdh ='2019-NCOV'  ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // A count of 0 gives 0, and any other count gives 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——上虞
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan1(string yqdh, string cdrq, string ybbh, string area = "")
        {
             // The same optional database switch as the other lookups runs before the query is
             // built.
             if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // This two-code list overlaps the Suzhou filter on NCOV and adds 2C1528. A sample with
            // only a 2C1528 row returns 1 here but 0 from the Suzhou lookup.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and xmdh in('NCOV','2C1528')  ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // The comparison reduces the count to a flag.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// 是否是关注病原——长春
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_ChangChun(string yqdh, string cdrq, string ybbh, string area = "")
        {
             // The switch happens before the command is created, so the command is built on the
             // newly selected database.
             if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The single code XG-RNA is also used by the Nanchang, Hangzhou, Shanghai, Fuzhou,
            // Chongqing, Changsha, Quzhou and Sanming lookups. The Xi'an, Xiamen and Shenzhen
            // lookups write the same test as a one-item IN list.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and xmdh='XG-RNA'  ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // With an XG-RNA count of 1, the text "1" differs from "0", so the method returns 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// 是否是关注病原——南昌
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_NanChange(string yqdh, string cdrq, string ybbh, string area = "")
        {
             // The area handling is identical to the Changchun lookup.
             if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The filter is identical to the Changchun lookup, so both methods always agree for
            // the same sample and database.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and xmdh='XG-RNA'  ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // A count of 0 gives 0, and any other count gives 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// 是否是关注病原——济南
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_JiNan(string yqdh, string cdrq, string ybbh, string area = "")
        {
             // A non-empty area points db at the configured database before counting.
             if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // Any of the three codes counts. NCOV alone is enough, so every sample that the Suzhou
            // lookup flags is also flagged here on the same database.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and xmdh in ('NCOV','NCOVPICC','2019NCOVQ')  ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // The count is reduced to 1 or 0 by comparing its text with "0".
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——杭州
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_HangZhou(string yqdh, string cdrq, string ybbh, string area = "")
        {
             // The shared db is replaced only when area has content.
             if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The filter is the single code XG-RNA, the same as the Changchun filter.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and xmdh='XG-RNA'  ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // A count of 0 gives 0, and any other count gives 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——上海
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_ShangHai(string yqdh, string cdrq, string ybbh, string area = "")
        {
             // The connection name is read from appSettings under the key given in area.
             if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // Rows count only when xmdh equals XG-RNA.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and xmdh='XG-RNA'  ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // The method returns 1 when at least one XG-RNA row exists for the sample.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——广州
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_GuangZhou(string yqdh, string cdrq, string ybbh, string area = "")
        {
             // The database switch follows the same pattern as the other lookups.
             if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The code is 2019-NCOV with a hyphen, the same as in the ShangQiu-named lookup.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and xmdh='2019-NCOV'  ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // The count text "0" maps to 0, and anything else maps to 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }



        /// <summary>
        /// 是否是关注病原——成都
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_ChengDu(string yqdh, string cdrq, string ybbh, string area = "")
        {
             // An empty area keeps the current db.
             if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The code list is a superset of the Nanning list, adding XG-RNA. A sample with only
            // an XG-RNA row returns 1 here and 0 from the Nanning lookup. The Yunnan lookup tests
            // the same three codes with an IN list.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and (xmdh= 'XG-ORF1AB'  or  xmdh= 'XG-N' or  xmdh= 'XG-RNA'  )   ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // The count is reduced to 1 or 0.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——福州
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_FuZhou(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The area setting, when given, replaces db for this and later calls.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The filter is the single code XG-RNA.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh= 'XG-RNA' ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // A count of 0 gives 0, and any other count gives 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        } 

        /// <summary>
        /// 是否是关注病原——武汉
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_Wuhan(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The database is switched only for a non-empty area.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The filter is the same NCOV-only test as the Suzhou lookup.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh= 'NCOV' ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // Any row found makes the result 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// 是否是关注病原——重庆
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_ChongQing(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The switch uses the connection name configured under area.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The filter is the single code XG-RNA.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh= 'XG-RNA' ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // The count is reduced to 1 or 0 by text comparison.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——云南
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_YunNan(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The optional database switch runs before the command is built.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The IN list holds the same three codes as the Chengdu OR chain, so both lookups
            // return the same flag for a sample.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh in('XG-RNA','XG-ORF1AB','XG-N') ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // Counts such as 3, one row per code, still return 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——长沙
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_ChangSha(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // A non-empty area changes db for this call and every later one on the instance.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The filter is the single code XG-RNA.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh= 'XG-RNA' ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // A count of 0 gives 0, and any other count gives 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        } 

        /// <summary>
        /// 是否是关注病原——郑州
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_ZhengZhou(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The area handling matches every other lookup in this class.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The filter is the NCOV-only test, the same as the Suzhou, Wuhan and Qingdao lookups.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh= 'NCOV' ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // The count is reduced to 1 or 0.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——沈阳
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_ShenYang(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The database is replaced only when area has text.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The code 2019NCOV has no hyphen. This value also appears in the Heilongjiang list
            // but differs from the 2019-NCOV used by the Guangzhou lookup.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh= '2019NCOV' ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // Any row found makes the result 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——西安
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_XiAn(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The connection setting under area decides the database when area is given.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The one-item IN list behaves exactly like xmdh = 'XG-RNA'.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh in('XG-RNA') ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // A count of 0 gives 0, and any other count gives 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// 是否是关注病原——衢州
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_QuZhou(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The optional area switch runs as in the other lookups.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The filter is the single code XG-RNA.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh= 'XG-RNA' ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // The count is reduced to 1 or 0.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——青岛
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_QingDao(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // A non-empty area replaces db before the query runs.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The filter is the NCOV-only test.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh= 'NCOV' ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // Any nonzero count gives 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——天津
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_TianJing(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The shared database switch runs as elsewhere in this class.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // Any of four codes counts. 9110420N also appears in the Heilongjiang list, and both
            // 9110420N and 9110420T appear in the Beijing list.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh in('2019NCOV4','2019NCOV2','9110420N','9110420T') ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // The count is reduced to 1 or 0.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——厦门
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_XiaMen(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The area key selects the configured connection name.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The one-item IN list is equivalent to an equality test on XG-RNA.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh in('XG-RNA') ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // A count of 0 gives 0, and any other count gives 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——北京
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_BeiJing(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // db is replaced only when area is non-empty.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The list holds two codes, and both are also in the Tianjin list, so a sample flagged
            // here is flagged by the Tianjin lookup on the same database.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh in('9110420T','9110420N') ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // Any row for either code gives 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——深圳
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_ShenZhen(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The optional database switch runs before the command is built.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The filter is the same XG-RNA test as the Xi'an and Xiamen lookups.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh in('XG-RNA') ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // The count is reduced to 1 or 0.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 是否是关注病原——合肥
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_HeFei(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // A non-empty area redirects db for this and later calls.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // XGBD is the only code tested, and no other lookup in this class uses it.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh in('XGBD') ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // A count of 0 gives 0, and any other count gives 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// 是否是关注病原——三明
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_SanMing(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // The area switch matches the other lookups.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The filter is the single code XG-RNA.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh = 'XG-RNA' ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // The count is reduced to 1 or 0.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// 是否是关注病原——上饶
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns>0表示不关注，1表示关注</returns>
        public int IsGuanZhuan_ShangRao(string yqdh, string cdrq, string ybbh, string area = "")
        {
            // A non-empty area selects the database named in appSettings.
            if (!string.IsNullOrEmpty(area))
            {
                string strConnName = ConfigurationManager.AppSettings[area];
                db = Database.CreateDatabase(strConnName);
            }
            // The list adds COVID-19 to XG-RNA, so a sample with only a COVID-19 row returns 1
            // here and 0 from the XG-RNA-only lookups.
            string sql = "select count(*) from lisdb..lis_xmcdz where yqdh=@yqdh and  cdrq=@cdrq and  ybbh=@ybbh and   xmdh in ('XG-RNA','COVID-19') ";
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            db.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            db.AddParameter(dbCommand, "@cdrq", cdrq ?? "");
            db.AddParameter(dbCommand, "@ybbh", ybbh ?? "");
            object obj = db.ExecuteScalar(dbCommand);

            // Any nonzero count gives 1.
            if (obj.ToString() != "0")
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// 获取旧关注病原报告数据
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetGJJCReport(ReportQueryHelper query, string strBglx)
        {
            // This method takes no area, so proc_GJJC runs on whatever db currently holds,
            // including a database set by an earlier lookup call on this instance.
            string strProcName = "proc_GJJC";
            DbCommand selectCommand = db.GetStoredProcCommand(strProcName);
            db.AddParameter(selectCommand, "@BeginCyrq", query.BeginCyrq);
            db.AddParameter(selectCommand, "@EndCyrq", query.EndCyrq);
            // Some query properties feed parameters with different names: Hospitaldh goes to
            // @Hospitaldhs and Ybid goes to @Txm. Changing either side of these pairs must keep
            // them aligned.
            db.AddParameter(selectCommand, "@Hospitaldhs", query.Hospitaldh);
            db.AddParameter(selectCommand, "@Txm", query.Ybid);
            db.AddParameter(selectCommand, "@brxm", query.Brxm);
            db.AddParameter(selectCommand, "@Ks", query.Ks);
            db.AddParameter(selectCommand, "@brch", query.Brch);
            db.AddParameter(selectCommand, "@Lczd", query.Lczd);
            // The report type comes from the separate strBglx argument, not from query.
            db.AddParameter(selectCommand, "@bglx", strBglx);
            db.AddParameter(selectCommand, "@Logid", query.Logid);

            // The result is a plain untyped DataSet, unlike the typed GJJC set built by
            // GetGJJCRpt.
            DataSet ds=new DataSet();
            // The procedure's result is loaded into a table named listtable, which is the name
            // callers look it up by.
            db.LoadDataSet(selectCommand,ds,new string[]{"listtable"});
            return ds;
        }

        /// <summary>
        /// 获取公卫报告打印数据
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns></returns>
        public DataSet GetGJJCRpt(string yqdh, string cdrq, string ybbh)
        {
            // When the current settings report a null or empty Connection, the factory is
            // initialized with a WebConfigApplicationSettings instance. Otherwise the existing
            // settings are kept. The command below is still built on the db field.
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            string strProcName = "proc_GJJCPrint";
            DbCommand selectCommand = db.GetStoredProcCommand(strProcName);
            // The keys are passed as given, without the null-to-empty substitution the lookups
            // apply.
            db.AddParameter(selectCommand, "@yqdh", yqdh);
            db.AddParameter(selectCommand, "@cdrq", cdrq);
            db.AddParameter(selectCommand, "@ybbh", ybbh);

            // GJJC is returned as a DataSet, so it derives from DataSet. Filling it gives callers
            // its own table definitions.
            GJJC rpt = new GJJC();
            // The two names are listed in order for the tables filled from the procedure's
            // results: lis_ybxx first, then lis_xmcdz.
            db.LoadDataSet(selectCommand, rpt, new string[] { "lis_ybxx", "lis_xmcdz" });

            return rpt;
        }

        /// <summary>
        /// Loads the rows of t_tssc_bgd for one sample, keyed by ybid, cdrq and ybbh, whose ybzt is
        /// s or p, into a new DataSet under the table name lis_tssc_bgd. It first makes sure the
        /// settings factory is initialized, in the same way as GetGJJCRpt. The argument order is
        /// ybid, ybbh, cdrq, which differs from the yqdh, cdrq, ybbh order of the other methods, so
        /// callers must pass cdrq third. Rows with any other ybzt value are left out, and a sample
        /// with no such rows yields an empty table.
        /// </summary>
        public DataSet GetTSSC(string ybid, string ybbh, string cdrq)
        {
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
            {
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            }
            // SELECT * returns whatever columns t_tssc_bgd has, so the loaded table's columns
            // follow the database table rather than fixed code.
            string strSql = @"SELECT * FROM dbo.t_tssc_bgd where ybid=@ybid and cdrq=@cdrq and ybbh=@ybbh and ybzt in ('s','p')";
            DbCommand selectCommand = db.GetSqlStringCommand(strSql);
            // The parameters are added by name, matching the @ybid, @cdrq and @ybbh markers in the
            // SQL rather than the order of the method's arguments.
            db.AddParameter(selectCommand, "@ybid", ybid);
            db.AddParameter(selectCommand, "@cdrq", cdrq);
            db.AddParameter(selectCommand, "@ybbh", ybbh);
            DataSet ds = new DataSet();
            // The database table t_tssc_bgd is loaded under the DataSet table name lis_tssc_bgd,
            // and callers read it by that name.
            db.LoadDataSet(selectCommand, ds, new string[] { "lis_tssc_bgd" });
            return ds;
        }
    }
}
