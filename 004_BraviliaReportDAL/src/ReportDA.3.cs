/*
 * Runs report queries against the database and hands back their rows. Each method builds a
 * stored-procedure command and copies filter values into named parameters, taking them from a
 * ReportQueryHelper or from id strings. It then loads the returned result sets into a plain
 * DataSet or a typed one under fixed table names, which are the only way a caller finds each
 * result set in the returned DataSet. Every method except QueryAllMicroorganism works through the
 * db member of the partial class, while QueryAllMicroorganism opens its own Database from the
 * configured connection. No method keeps state between calls, so the methods can be called in any
 * order. Ids sent to the detail procedures travel as one string in which each id is followed by a
 * "$".
 */
using System;
using System.Text;
using System.Data.Common;
using Bravilia.Framework.Data;
using System.Data;
using Bravilia.Report.Configuration;
using Bravilia.Report.Model;

namespace Bravilia.Report.DAL
{
    public partial class ReportDA
    {
        /// <summary>
        /// 微生物接收登记总汇查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet QueryAllMicroorganism(ReportQueryHelper query)
        {
            // Unlike every other method in this file, this one builds a local Database from the
            // connection in the application settings instead of using the db member, so a change
            // to how that member is set up does not reach this query.
            Database db = Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().Connection);
            string sqlCommand = "proc_xjblAllQuery";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // The two date pairs go in as the query holds them; BeginCyrq/EndCyrq and
            // Begincdrq/Endcdrq are separate ranges and both are sent on every call, leaving it to
            // the procedure to decide which bounds apply.
            db.AddParameter(dbCommand, "@BeginCyrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@EndCyrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Begincdrq", query.Begincdrq);
            db.AddParameter(dbCommand, "@Endcdrq", query.Endcdrq);
            // This procedure takes the hospital value as @Hospitaldhs, while the later list
            // queries send it as @Hospital; each name must match its own procedure's parameter
            // list exactly.
            db.AddParameter(dbCommand, "@Hospitaldhs", query.Hospitaldh);
            // The query's Ybid value is sent under the name @Txm, as it is in all the later list
            // queries that take it.
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@BusiUser", query.BusiUser);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@bqh", query.Bqh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@ybxz", query.Ybxz);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            db.AddParameter(dbCommand, "@Ybzt", query.Ybzt);
            db.AddParameter(dbCommand, "@Memo", query.Memo);
            db.AddParameter(dbCommand, "@Logid", query.Logid);
            // The result goes into an XJDataSet, and the three table names passed below are the
            // same ones MicroorganismDetail and MicroorganismTwoColumnDetailData use, so all three
            // methods return the same dataset shape.
            XJDataSet ds = new XJDataSet();
            //查询结果集中共3张表分别为,xj_ybxx,xj_xmcdz,xj_xmcdz_detail
            db.LoadDataSet(dbCommand, ds, "xj_ybxx", "xj_xmcdz", "xj_xmcdz_detail");

            // The typed dataset is returned as DataSet; a caller that needs its typed tables has
            // to cast it back to XJDataSet.
            return ds;
        }
        /// <summary>
        /// 微生物明细
        /// </summary>
        /// <param name="ybbh"></param>
        /// <returns></returns>
        public DataSet MicroorganismDetail(string[] ybbh)
        {
            // Builds the single @ybbh value: each non-empty id is written followed by "$", so
            // {"A1", "", null, "B2"} becomes "A1$B2$". An empty array, or one with only empty or
            // null entries, gives "", and a null array throws NullReferenceException when the
            // foreach starts.
            StringBuilder sbCondition = new StringBuilder();
            foreach (var item in ybbh)
            {
                // Dropping null and empty entries keeps the string free of empty segments such as
                // "$$", so every "$" closes a real id.
                if (!string.IsNullOrEmpty(item))
                {
                    sbCondition.AppendFormat("{0}$", item);
                }
            }
            // From here on the method uses the db member, not a Database of its own as
            // QueryAllMicroorganism does.
            string sqlCommand = "proc_XJDetailQuery";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // The whole id list is passed as one string value rather than one parameter per id, so
            // the number of ids does not change the command's parameter list.
            db.AddParameter(dbCommand, "@ybbh", sbCondition.ToString());
            XJDataSet ds = new XJDataSet();
            //查询结果集中共3张表分别为,xj_ybxx,xj_xmcdz,xj_xmcdz_detail
            db.LoadDataSet(dbCommand, ds, "xj_ybxx", "xj_xmcdz", "xj_xmcdz_detail");

            return ds;
        }
        /// <summary>
        /// 微生物双列明细
        /// </summary>
        /// <param name="ybbh"></param>
        /// <returns></returns>
        public DataSet MicroorganismTwoColumnDetailData(string[] ybbh)
        {
            // Builds @ybbh exactly as MicroorganismDetail does, and the procedure and table names
            // below are also the same, so for the same ids the two methods send an identical
            // command; a change to the id format has to be made in both places.
            StringBuilder sbCondition = new StringBuilder();
            foreach (var item in ybbh)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    sbCondition.AppendFormat("{0}$", item);
                }
            }
            string sqlCommand = "proc_XJDetailQuery";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@ybbh", sbCondition.ToString());
            XJDataSet ds = new XJDataSet();
            //查询结果集中共3张表分别为,xj_ybxx,xj_xmcdz,xj_xmcdz_detail
            db.LoadDataSet(dbCommand, ds, "xj_ybxx", "xj_xmcdz", "xj_xmcdz_detail");

            return ds;
        }
        /// <summary>
        /// 微生物接收登记
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetMicroorganismList(ReportQueryHelper query)
        {
            // Only a date range and a fixed status are sent; every other filter held by the query
            // object is not used by this method.
            string sqlCommand = "proc_xjblQuery_print";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // The query's BeginCyrq and EndCyrq values fill this procedure's @Begincdrq and
            // @Endcdrq parameters.
            db.AddParameter(dbCommand, "@Begincdrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endcdrq", query.EndCyrq);
            // The status filter is always the literal "f", whatever query.Ybzt holds.
            db.AddParameter(dbCommand, "@Ybzt", "f");

            DataSet dataSet = new DataSet();
            // The three result sets are loaded as listtable, total and printtotal, the same names
            // most list queries below use.
            db.LoadDataSet(dbCommand, dataSet, "listtable", "total", "printtotal");
            return dataSet;
        }
        /// <summary>
        /// 微生物详细信息
        /// </summary>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public DataSet GetMicroorganismDetailList(string strYbbh)
        {
            string sqlCommand = "proc_XJDetailQuery_print";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // One id gets the same trailing "$" the array methods add, so "A1" is sent as "A1$". A
            // null strYbbh still yields "$" because C# string concatenation treats null as empty.
            db.AddParameter(dbCommand, "@ybbh", strYbbh +"$");

            DataSet dataSet = new DataSet();
            // Two result sets are loaded, named MerDilTable and DetailTable, into a plain DataSet.
            db.LoadDataSet(dbCommand, dataSet, "MerDilTable", "DetailTable");
            return dataSet;
        }

        //病理报告查询
        public DataSet GetPathologyReport(ReportQueryHelper query)
        {
            string sqlCommand = "proc_CgblQuery";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // CommandTimeout is in seconds, so 30000 lets the call run for about 8.3 hours before
            // it times out; methods that leave it unset keep the provider's default.
            dbCommand.CommandTimeout = 30000;
            // The query's BeginCyrq and EndCyrq values are sent as @Beginjsrq and @Endjsrq here
            // and in every later list query.
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            // @IsPic is the only parameter this query adds to the set of ten that the later list
            // queries share.
            db.AddParameter(dbCommand, "@IsPic", query.IsPic);
            db.AddParameter(dbCommand, "@Logid", query.Logid);

            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, "listtable", "total", "printtotal");
            return dataSet;
        }

        /// <summary>
        /// 细菌部报告查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetCellblQuery(ReportQueryHelper query)
        {
            // Same ten parameters, 30000-second timeout and table names as GetPathologyReport,
            // without @IsPic.
            string sqlCommand = "proc_XbblQuery";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            dbCommand.CommandTimeout = 30000;
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            db.AddParameter(dbCommand, "@Logid", query.Logid);

            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, "listtable", "total", "printtotal");
            return dataSet;
        }
        /// <summary>
        /// 细菌部报告查询，快速基本药敏
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetCellblQuery24(ReportQueryHelper query)
        {
            // Same parameters and table names as GetCellblQuery, but against proc_XbblQuery24 and
            // with no CommandTimeout set, so a long run here stops at the provider default.
            string sqlCommand = "proc_XbblQuery24";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            db.AddParameter(dbCommand, "@Logid", query.Logid);

            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, "listtable", "total", "printtotal");
            return dataSet;
        }
        /// <summary>
        /// 细菌部报告查询，29小时
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetCellblQuery36(ReportQueryHelper query)
        {
            // Differs from GetCellblQuery24 only in the procedure it calls.
            string sqlCommand = "proc_XbblQuery36";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            db.AddParameter(dbCommand, "@Logid", query.Logid);

            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, "listtable", "total", "printtotal");
            return dataSet;
        }
        /// <summary>
        /// 细菌部报告查询(绿脓6个小时报一阴性)
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetCellblQuery66(ReportQueryHelper query)
        {
            // Calls proc_XbblQuerygs with the same ten parameters and three table names as the
            // other bacteriology queries; when tracing this method, search by the procedure name,
            // which does not contain the 66 in the method name.
            string sqlCommand = "proc_XbblQuerygs";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            db.AddParameter(dbCommand, "@Logid", query.Logid);

            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, "listtable", "total", "printtotal");
            return dataSet;
        }
        /// <summary>
        /// 病理学类报告
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetPathologyReportDetail(string id)
        {
            string sqlCommand = "proc_CGblQueryDetail";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // The id is sent as given under @id; GetPathologyReport's list rows are not passed
            // along, so callers supply the id they picked.
            db.AddParameter(dbCommand, "@id", id);
            // Rows load into the t_bljbxxb table of a BLDataSet, which is returned as DataSet.
            BLDataSet ds = new BLDataSet();
            db.LoadDataSet(dbCommand, ds, "t_bljbxxb");

            return ds;
        }
        /// <summary>
        /// 常规生化报告
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetCqscList(ReportQueryHelper query)
        {
            // Same ten parameters and three table names as GetCellblQuery, with the provider's
            // default timeout.
            string sqlCommand = "proc_tsQuery_new";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            db.AddParameter(dbCommand, "@Logid", query.Logid);

            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, "listtable", "total", "printtotal");
            return dataSet;
        }
        /// <summary>
        /// 生理报告
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetTCTReport(ReportQueryHelper query)
        {
            string sqlCommand = "proc_TCTblQuery";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // 300000 seconds is ten times the pathology timeout, about 83 hours.
            dbCommand.CommandTimeout = 300000;
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            db.AddParameter(dbCommand, "@Logid", query.Logid);

            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, "listtable", "total", "printtotal");
            return dataSet;
        }

        /// <summary>
        /// Same parameters, 300000-second timeout and table names as GetTCTReport; only the
        /// procedure differs, proc_TCTblQueryka instead of proc_TCTblQuery.
        /// </summary>
        public DataSet GetTCTReportka(ReportQueryHelper query)
        {
            string sqlCommand = "proc_TCTblQueryka";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            dbCommand.CommandTimeout = 300000;
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            db.AddParameter(dbCommand, "@Logid", query.Logid);

            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, "listtable", "total", "printtotal");
            return dataSet;
        }
        /// <summary>
        /// 生理学类报告
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetTCTReportByID(string id)
        {
            string sqlCommand = "proc_CGtctQueryDetail_Default";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // The id is bound to @jchao, the parameter name all four TCT detail methods use. Each
            // of them loads a single result set into its own typed dataset.
            db.AddParameter(dbCommand, "@jchao", id);
            TCTDataSet ds = new TCTDataSet();
            // The rows go into the Tct_View_Default table of a TCTDataSet.
            db.LoadDataSet(dbCommand, ds, "Tct_View_Default");

            return ds;
        }
        /// <summary>
        /// 生理学类报告
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetTCTReportByIDka(string id)
        {
            string sqlCommand = "proc_CGtctQueryDetailka";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@jchao", id);
            // This variant fills the dtGJTL table of a DSGJTL dataset rather than one of the
            // Tct_View tables the other three TCT detail methods use.
            DSGJTL ds = new DSGJTL();
            db.LoadDataSet(dbCommand, ds, "dtGJTL");

            return ds;
        }
        /// <summary>
        /// 生理学类报告
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetTCTSecondTctReportByID(string id)
        {
            string sqlCommand = "proc_CGtctQueryDetail_Second";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@jchao", id);
            SecondTctDataSet ds = new SecondTctDataSet();
            // The same id lookup as GetTCTReportByID, loaded into the Tct_View_Second table of a
            // SecondTctDataSet.
            db.LoadDataSet(dbCommand, ds, "Tct_View_Second");

            return ds;
        }

        /// <summary>
        /// 生理学类报告
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetTCTFourReportByID(string id)
        {
            string sqlCommand = "proc_CGtctQueryDetail_Report4";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@jchao", id);
            FourTctDataSet ds = new FourTctDataSet();
            // The same id lookup again, loaded into the Tct_View_Four table of a FourTctDataSet.
            db.LoadDataSet(dbCommand, ds, "Tct_View_Four");

            return ds;
        }
        /// <summary>
        /// 药敏学类报告查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetBoneReport(ReportQueryHelper query)
        {
            string sqlCommand = "proc_ycblQuery_new";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            db.AddParameter(dbCommand, "@Logid", query.Logid);
            try
            {
                DataSet dataSet = new DataSet();
                // Unlike the other three-table list queries, the result sets are named listtable,
                // sum and print, so readers of this DataSet must look for those names instead of
                // total and printtotal.
                db.LoadDataSet(dbCommand, dataSet, "listtable", "sum", "print");
                return dataSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 特殊报告
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GerSpecialReport(ReportQueryHelper query)
        {
            string sqlCommand = "proc_yfblQuery_new";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            db.AddParameter(dbCommand, "@Logid", query.Logid);
            // Adds @Cpcode to the ten parameters the other list queries send; it is the only
            // method here that reads query.Cpcode.
            db.AddParameter(dbCommand, "@Cpcode", query.Cpcode);

            DataSet dataSet = new DataSet();
            // Only one result set, listtable, is loaded, so the returned DataSet has no total or
            // print tables.
            db.LoadDataSet(dbCommand, dataSet, "listtable");
            return dataSet;
        }

        /// <summary>
        /// 特殊报告类型
        /// </summary>
        /// <returns></returns>
        public DataSet SpecialReportType()
        {
            string sqlCommand = "proc_t_bb_zd_tsreport";
            // No parameters are added, so the command takes no filters; its rows load into
            // listtable.
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);

            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, "listtable");
            return dataSet;
        }
        /// <summary>
        /// 特殊报告查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetSpecialQuery(ReportQueryHelper query)
        {
            string sqlCommand = "proc_SpecialQuery";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            // The report id comes from query.Id_report; the two-argument overload below sends a
            // separate string in this position instead.
            db.AddParameter(dbCommand, "@id_report", query.Id_report);
            db.AddParameter(dbCommand, "@Logid", query.Logid);

            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, "listtable", "total", "printtotal");
            return dataSet;
        }

        /// <summary>
        /// 特殊报告查询
        /// </summary>
        /// <param name="query"></param>
        /// <param name="strReportID"></param>
        /// <returns></returns>
        public DataSet GetSpecialQuery(ReportQueryHelper query, string strReportID)
        {
            string sqlCommand = "proc_SpecialQuery";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@Beginjsrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@Endjsrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Hospital", query.Hospitaldh);
            db.AddParameter(dbCommand, "@Txm", query.Ybid);
            db.AddParameter(dbCommand, "@brxm", query.Brxm);
            db.AddParameter(dbCommand, "@Blh", query.Blh);
            db.AddParameter(dbCommand, "@Ks", query.Ks);
            db.AddParameter(dbCommand, "@brch", query.Brch);
            db.AddParameter(dbCommand, "@Lczd", query.Lczd);
            // The report id comes from strReportID and query.Id_report is not read; apart from
            // this value, the command matches the single-argument overload, down to the parameter
            // order and the three table names.
            db.AddParameter(dbCommand, "@id_report", strReportID);
            db.AddParameter(dbCommand, "@Logid", query.Logid);

            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, "listtable", "total", "printtotal");
            return dataSet;
        }
    }
}
