/*
 * Runs the specimen list, detail, print and export stored procedures against the database named by
 * the Connection app setting, held in one Database field per instance. List and export take the
 * same nine filters and differ only in the procedure and table name. The print method packs three
 * parallel key arrays into dollar-terminated strings and fills a typed ClinicalRpt with three
 * tables.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Text;
using Bravilia.Framework.Data;
using Bravilia.Report.Model;

namespace Bravilia.Report.DAL
{
    /// <summary>
    /// 标本查询处理
    /// </summary>
    public class DA_VelraRex_YbQuery
    {
        private Database db = Database.CreateDatabase(ConfigurationManager.AppSettings["Connection"]);
        /// <summary>
        /// 标本列表查询
        /// </summary>
        /// <returns></returns>
        public DataSet GetVelraRexYbList(ReportQueryHelper query)
        {
            string sql = "proc_VelraRex_YBQuery";
            DbCommand dc = db.GetStoredProcCommand(sql);
            // Values are passed through unchanged, and how empty or null filters are treated is
            // left to proc_VelraRex_YBQuery.
            db.AddParameter(dc, "@BeginBgrq", query.BeginCyrq);
            db.AddParameter(dc, "@EndBgrq", query.EndCyrq);
            db.AddParameter(dc, "@Begincdrq", query.Begincdrq);
            db.AddParameter(dc, "@Endcdrq", query.Endcdrq);
            db.AddParameter(dc, "@Txm", query.Ybid);
            db.AddParameter(dc, "@brxm", query.Brxm);
            db.AddParameter(dc, "@Lczd", query.Lczd);
            db.AddParameter(dc, "@Ybzt", query.Ybzt);
            db.AddParameter(dc, "@Logid", query.Logid);
            DataSet ds = new DataSet();
            db.LoadDataSet(dc, ds, "yblist");
            return ds;
        }
        /// <summary>
        /// 标本详情查询
        /// </summary>
        /// <returns></returns>
        public DataSet GetVelraRexYbDetailList(string strYqdh, string strCdrq, string strYbbh)
        {
            string sql = "proc_VelraRex_YBDetailQuery";
            DbCommand dc = db.GetStoredProcCommand(sql);
            // All three keys are passed to proc_VelraRex_YBDetailQuery as given, and the rows come
            // back in a table named ybDetaillist.
            db.AddParameter(dc, "@yqdh", strYqdh);
            db.AddParameter(dc, "@cdrq", strCdrq);
            db.AddParameter(dc, "@ybbh", strYbbh);
            DataSet ds = new DataSet();
            db.LoadDataSet(dc, ds, "ybDetaillist");
            return ds;
        }
        /// <summary>
        /// 标本详情打印
        /// </summary>
        /// <param name="arryqdh"></param>
        /// <param name="arrcdrq"></param>
        /// <param name="arrybbh"></param>
        /// <returns></returns>
        public DataSet GetVelraRexPrintYbDetailList(string[] arryqdh, string[] arrcdrq, string[] arrybbh)
        {
            // Each non-empty element is followed by a $, so A, empty, B becomes A$B$, and an empty
            // or all-empty array becomes an empty string. The arrays are filtered independently,
            // so entries line up by position only when empties occur at the same indexes in all
            // three. A null array throws in foreach.
            StringBuilder strYQDH = new StringBuilder();
            foreach (string str in arryqdh) {
                if(!string.IsNullOrEmpty(str))
                strYQDH.AppendFormat("{0}$",str);
            }
            StringBuilder strCDRQ = new StringBuilder();
            foreach (string str in arrcdrq) {
                if (!string.IsNullOrEmpty(str))
                    strCDRQ.AppendFormat("{0}$", str);
            }            
            StringBuilder strYBBH = new StringBuilder();
            foreach (string str in arrybbh)
            {
                if (!string.IsNullOrEmpty(str))
                    strYBBH.AppendFormat("{0}$", str);
            }
            string sql = "proc_VelraRex_YBDetailPrint";
            DbCommand dc = db.GetStoredProcCommand(sql);
            db.AddParameter(dc, "@yqdh", strYQDH.ToString());
            db.AddParameter(dc, "@cdrq", strCDRQ.ToString());
            db.AddParameter(dc, "@ybbh", strYBBH.ToString());
            ClinicalRpt ds = new ClinicalRpt();
            // The procedure's three result sets are loaded, in order, into the typed tables
            // lis_ybxx, lis_xmcdz and lis_xmcdz_INS of ClinicalRpt.
            db.LoadDataSet(dc, ds, "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS");
            
            return ds;
        }
        /// <summary>
        /// 数据导出查询
        /// </summary>
        /// <returns></returns>
        public DataSet GetVelraRexExport(string strBbgrq,string strEbgrq,string strBcdrq,string strEcdrq,string strTxm,string strXm,string strLczd,string strYbzt,string strlogid)
        {
            // Takes the list query's nine filters as separate strings and binds them to the same
            // parameter names as GetVelraRexYbList.
            string sql = "proc_VelraRex_Export";
            DbCommand dc = db.GetStoredProcCommand(sql);
            db.AddParameter(dc, "@BeginBgrq", strBbgrq);
            db.AddParameter(dc, "@EndBgrq", strEbgrq);
            db.AddParameter(dc, "@Begincdrq", strBcdrq);
            db.AddParameter(dc, "@Endcdrq", strEcdrq);
            db.AddParameter(dc, "@Txm", strTxm);
            db.AddParameter(dc, "@brxm", strXm);
            db.AddParameter(dc, "@Lczd", strLczd);
            db.AddParameter(dc, "@Ybzt", strYbzt);
            db.AddParameter(dc, "@Logid", strlogid);
            DataSet ds = new DataSet();
            db.LoadDataSet(dc, ds, "Exportlist");
            return ds;
        }
    }
}
