/*
 * Reads data for a ranking comparison report from a SQL Server database, using stored procedures
 * for the lookup lists and statistics and inline SQL for the drill-down lists. The lookup methods
 * send the login id to a procedure and map the returned reader rows into model lists. The
 * comparison methods pass date ranges and filter values, load two result tables into a DataSet,
 * and map the first table to rows while GetResultCompStatTotal builds the summary. The drill-down
 * methods fetch the children of a clicked item by search.DbChildId. Every method uses the one db
 * field and keeps no other state, so the methods can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Bravilia.Framework.Data;
using System.Data.SqlClient;
using Bravilia.Report.Model.ViewModel;
using System.Configuration;
using Bravilia.Report.Model.Common;
using Bravilia.Report.Configuration;
using System.Data.Common;
using Bravilia.Report.Model.ViewModel.Analyze;
using System.Data.SqlTypes;
using System.Collections;

namespace Bravilia.Report.DAL
{
    public class AnalyzeDA
    {
        /// <summary>
        /// The connection name comes from the "Connection" key of appSettings. Because field
        /// initializers run before the constructor body, db is created before the settings factory
        /// below is initialized, and each new AnalyzeDA builds its own Database object.
        /// </summary>
        Database db = Database.CreateDatabase(ConfigurationManager.AppSettings["Connection"]);
        public AnalyzeDA()
        {
            // This runs on every construction, so each instance initializes the application
            // settings factory again with a new WebConfigApplicationSettings.
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
        }
        //---------大区搜索-----------------
        public IList<LargeAreaModel> SearchLargeArea(string loginId)
        {
            // The lookup methods differ only in the procedure name and the model type they map to.
            // Each one sends the login id as @Logid and turns the returned rows into a list.
            string spName = "Sys_LargeAreaQuery";
            DbCommand cmd = db.GetStoredProcCommand(spName);
            db.AddParameter(cmd, "@Logid", loginId);
            // The reader from ExecuteReader goes straight to ReaderToList with no using block
            // here, so closing it is left to ReaderToList or the database layer.
            return CommconHelper.ReaderToList<LargeAreaModel>(db.ExecuteReader(cmd));
        }
        //--------小区搜索------------------
        public IList<SmallAreaModel> SearchSmallArea(string loginId)
        {
            string spName = "Sys_SmallAreaQuery";
            DbCommand cmd = db.GetStoredProcCommand(spName);
            db.AddParameter(cmd, "@Logid", loginId);
            return CommconHelper.ReaderToList<SmallAreaModel>(db.ExecuteReader(cmd));
        }
        //--------城市搜索-----------------
        public IList<CityModel> SearchCity(string loginId)
        {
            string spName = "Sys_CityQuery";
            DbCommand cmd = db.GetStoredProcCommand(spName);
            db.AddParameter(cmd, "@Logid", loginId);
            return CommconHelper.ReaderToList<CityModel>(db.ExecuteReader(cmd));
        }
        //----------业务归属人搜索--------------
        public IList<BusiUserModel> SearchBusiUser(string loginId)
        {
            string spName = "xt_BusiUserQuery";
            DbCommand cmd = db.GetStoredProcCommand(spName);
            db.AddParameter(cmd, "@Logid", loginId);
            return CommconHelper.ReaderToList<BusiUserModel>(db.ExecuteReader(cmd));
        }
        //***排名对比--医院搜索******
        public IList<HospitalModel> searchHospital(string loginId)
        {
            string spName = "xt_HospitalQuery";
            DbCommand cmd = db.GetStoredProcCommand(spName);
            db.AddParameter(cmd, "@Logid", loginId);
            return CommconHelper.ReaderToList<HospitalModel>(db.ExecuteReader(cmd));
        }
        /// <summary>
        /// 获取大区排名对比信息
        /// </summary>
        public ResultCompStatModelList GetLargeAreaCompStat(SearchCompStatModel search)
        {
            // The five CompStat methods send the same parameter set. Only the procedure name
            // changes, along with the name of the parameter that carries search.Values:
            // @varLargeAreas here, then @varSmallAreas, @varCitys, @varBusiusers and
            // @varHospitals. A parameter added to one procedure therefore has to be added in the
            // matching method.
            string spName = "xt_LargeAreaCompStat";
            DbCommand cmd = db.GetStoredProcCommand(spName);
            // There are two date ranges, a Cdrq begin/end pair and a Cyrq begin/end pair. They are
            // passed unchanged, and nothing here checks that a begin date comes before its end
            // date.
            db.AddParameter(cmd, "@BeginCdrq", search.BeginCdrq);
            db.AddParameter(cmd, "@EndCdrq", search.EndCdrq);
            db.AddParameter(cmd, "@BeginCyrq", search.BeginCyrq);
            db.AddParameter(cmd, "@EndCyrq", search.EndCyrq);
            db.AddParameter(cmd, "@varLargeAreas", search.Values);
            db.AddParameter(cmd, "@varLProjects", search.varLProjects);
            db.AddParameter(cmd, "@varProjects", search.varProjects);
            db.AddParameter(cmd, "@varPlUnion", search.varPlUnion);
            db.AddParameter(cmd, "@Message", search.Message);
            DataSet dataSet = new DataSet();
            // The two table names are listed in the order the procedure is expected to return its
            // result sets. GetResultCompStatTotal reads the second table by the name "totalTable"
            // and the detail rows by index 0, so renaming or reordering these breaks the totals.
            db.LoadDataSet(cmd, dataSet, "table1", "totalTable");
            var searchModel = new ResultCompStatModelList();
            // Tables[0] holds the detail rows. Its row count also becomes totalInfo.Count.
            searchModel.list = CommconHelper.ToModelList<ResultCompStatModel>(dataSet.Tables[0]);
            searchModel.totalInfo = GetResultCompStatTotal(dataSet);
            return searchModel;
        }
        /// <summary>
        /// 获取小区排名对比信息
        /// </summary>
        public ResultCompStatModelList GetSmallAreaCompStat(SearchCompStatModel search)
        {
            string spName = "xt_SmallAreaCompStat";
            DbCommand cmd = db.GetStoredProcCommand(spName);
            db.AddParameter(cmd, "@BeginCdrq", search.BeginCdrq);
            db.AddParameter(cmd, "@EndCdrq", search.EndCdrq);
            db.AddParameter(cmd, "@BeginCyrq", search.BeginCyrq);
            db.AddParameter(cmd, "@EndCyrq", search.EndCyrq);
            db.AddParameter(cmd, "@varSmallAreas", search.Values);
            db.AddParameter(cmd, "@varLProjects", search.varLProjects);
            db.AddParameter(cmd, "@varProjects", search.varProjects);
            db.AddParameter(cmd, "@varPlUnion", search.varPlUnion);
            db.AddParameter(cmd, "@Message", search.Message);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(cmd, dataSet, "table1", "totalTable");
            var searchModel = new ResultCompStatModelList();
            searchModel.list = CommconHelper.ToModelList<ResultCompStatModel>(dataSet.Tables[0]);
            searchModel.totalInfo = GetResultCompStatTotal(dataSet);
            return searchModel;
        }
        /// <summary>
        /// 获取城市排名对比信息
        /// </summary>
        public ResultCompStatModelList GetCityCompStat(SearchCompStatModel search)
        {
            string spName = "xt_CityCompStat";
            DbCommand cmd = db.GetStoredProcCommand(spName);
            db.AddParameter(cmd, "@BeginCdrq", search.BeginCdrq);
            db.AddParameter(cmd, "@EndCdrq", search.EndCdrq);
            db.AddParameter(cmd, "@BeginCyrq", search.BeginCyrq);
            db.AddParameter(cmd, "@EndCyrq", search.EndCyrq);
            db.AddParameter(cmd, "@varCitys", search.Values);
            db.AddParameter(cmd, "@varLProjects", search.varLProjects);
            db.AddParameter(cmd, "@varProjects", search.varProjects);
            db.AddParameter(cmd, "@varPlUnion", search.varPlUnion);
            db.AddParameter(cmd, "@Message", search.Message);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(cmd, dataSet, "table1", "totalTable");
            var searchModel = new ResultCompStatModelList();
            searchModel.list = CommconHelper.ToModelList<ResultCompStatModel>(dataSet.Tables[0]);
            searchModel.totalInfo = GetResultCompStatTotal(dataSet);
            return searchModel;
        }
        /// <summary>
        /// 获取业务归属人排名对比信息
        /// </summary>
        public ResultCompStatModelList GetBusiUserCompStat(SearchCompStatModel search)
        {
            string spName = "xt_BusiUserCompStat";
            DbCommand cmd = db.GetStoredProcCommand(spName);
            db.AddParameter(cmd, "@BeginCdrq", search.BeginCdrq);
            db.AddParameter(cmd, "@EndCdrq", search.EndCdrq);
            db.AddParameter(cmd, "@BeginCyrq", search.BeginCyrq);
            db.AddParameter(cmd, "@EndCyrq", search.EndCyrq);
            db.AddParameter(cmd, "@varBusiusers", search.Values);
            db.AddParameter(cmd, "@varLProjects", search.varLProjects);
            db.AddParameter(cmd, "@varProjects", search.varProjects);
            db.AddParameter(cmd, "@varPlUnion", search.varPlUnion);
            db.AddParameter(cmd, "@Message", search.Message);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(cmd, dataSet, "table1", "totalTable");
            var searchModel = new ResultCompStatModelList();
            searchModel.list = CommconHelper.ToModelList<ResultCompStatModel>(dataSet.Tables[0]);
            searchModel.totalInfo = GetResultCompStatTotal(dataSet);
            return searchModel;
        }
        /// <summary>
        /// 获取医院排名对比信息
        /// </summary>
        public ResultCompStatModelList GetHostpitalCompStat(SearchCompStatModel search)
        {
            string spName = "xt_HostpitalCompStat";
            DbCommand cmd = db.GetStoredProcCommand(spName);
            // CommandTimeout is measured in seconds, so 80000 lets this procedure run for about 22
            // hours before the command times out. The other CompStat methods leave the timeout as
            // GetStoredProcCommand sets it.
            cmd.CommandTimeout = 80000;

            db.AddParameter(cmd, "@BeginCdrq", search.BeginCdrq);
            db.AddParameter(cmd, "@EndCdrq", search.EndCdrq);
            db.AddParameter(cmd, "@BeginCyrq", search.BeginCyrq);
            db.AddParameter(cmd, "@EndCyrq", search.EndCyrq);
            db.AddParameter(cmd, "@varHospitals", search.Values);
            db.AddParameter(cmd, "@varLProjects", search.varLProjects);
            db.AddParameter(cmd, "@varProjects", search.varProjects);
            db.AddParameter(cmd, "@varPlUnion", search.varPlUnion);
            db.AddParameter(cmd, "@Message", search.Message);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(cmd, dataSet, "table1", "totalTable");
            var searchModel = new ResultCompStatModelList();
            searchModel.list = CommconHelper.ToModelList<ResultCompStatModel>(dataSet.Tables[0]);
            searchModel.totalInfo = GetResultCompStatTotal(dataSet);
            return searchModel;
        }

        /// <summary>
        /// Builds the summary from the first row of totalTable, copying columns 4, 6 and 8 by
        /// position as strings. If the procedure changes its column order, the totals shift with no
        /// error, and a DBNull cell becomes an empty string. If totalTable is missing, dt is null
        /// and the row access throws. If the table has no rows, Rows[0] throws
        /// IndexOutOfRangeException.
        /// </summary>
        public ResultCompStatTotal GetResultCompStatTotal(DataSet ds)
        {
            DataTable dt = ds.Tables["totalTable"];
            // Count comes from the first table and does not depend on totalTable. For example, 12
            // detail rows give "12".
            return new ResultCompStatTotal
            {
                QuantityTotal = dt.Rows[0][4].ToString(),
                AmountTotal = dt.Rows[0][6].ToString(),
                DisCountTotal = dt.Rows[0][8].ToString(),
                Count = ds.Tables[0].Rows.Count.ToString(),
            };
        }

        /// <summary>
        /// 点击大区名称弹窗下级信息
        /// </summary>
        public List<ChildModel> GetLargeAreaCompStat_Child(SearchCompStatModel search)
        {
            // The large-area and small-area drill-downs run the same query, which returns the
            // xt_department rows whose Upid equals search.DbChildId, one level down. Unlike the
            // city and business-user drill-downs, these two do not use search.UserId.
            string strSql = "select * from xt_department where Upid = @Upid";
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            db.AddParameter(cmd, "@Upid", search.DbChildId);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(cmd, dataSet, "table1");
            var searchModel = CommconHelper.ToModelList<ChildModel>(dataSet.Tables[0]);
            return searchModel;
        }

        /// <summary>
        /// 点击小区名称弹窗下级信息
        /// </summary>
        public List<ChildModel> GetSmallAreaCompStat_Child(SearchCompStatModel search)
        {
            // This is the same query as the large-area drill-down, so a click on a small area
            // returns the departments whose Upid matches its id.
            string strSql = "select * from xt_department where Upid = @Upid";
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            db.AddParameter(cmd, "@Upid", search.DbChildId);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(cmd, dataSet, "table1");
            var searchModel = CommconHelper.ToModelList<ChildModel>(dataSet.Tables[0]);
            return searchModel;
        }

        /// <summary>
        /// 点击城市名称弹窗下级信息
        /// </summary>
        public List<ChildModel> GetCityCompStat_Child(SearchCompStatModel search)
        {
            // Joins the two tables where the first two characters of dh equal pur for the given
            // login, and keeps only rows with a non-null ywy. Loginname is matched by prefix, so a
            // ChildId of "AB" keeps names that start with "AB". Because the value goes into LIKE,
            // any % or _ inside ChildId acts as a wildcard. The nolock hints let SQL Server read
            // without shared locks, so uncommitted rows can appear.
            string strSql = @"    select dh,mc
					from   xt_yymc_print with (nolock),a_datapur with (nolock)
					where  left(xt_yymc_print.dh,2) = a_datapur.pur and
					a_datapur.LoginId=@LoginId   and xt_yymc_print.ywy is not null
					and Loginname like @ChildId + '%'";
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            // @LoginId takes search.UserId, not search.DbChildId. DbChildId feeds only the
            // Loginname prefix.
            db.AddParameter(cmd, "@LoginId", search.UserId);
            db.AddParameter(cmd, "@ChildId", search.DbChildId);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(cmd, dataSet, "table1");
            var searchModel = CommconHelper.ToModelList<ChildModel>(dataSet.Tables[0]);
            return searchModel;
        }

        /// <summary>
        /// 点击业务归属人名称弹窗下级信息
        /// </summary>
        public List<ChildModel> GetBusiUserCompStat_Child(SearchCompStatModel search)
        {
            // Uses the same join, login filter and nolock hints as the city query. Here ywy must
            // equal ChildId exactly, and every column of both tables is selected instead of only
            // dh and mc.
            string strSql = @"select *
					from   xt_yymc_print with (nolock),a_datapur with (nolock)
					where  left(xt_yymc_print.dh,2) = a_datapur.pur and
					 a_datapur.LoginId=@LoginId   and xt_yymc_print.ywy is not null
					and ywy = @ChildId";
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            db.AddParameter(cmd, "@LoginId", search.UserId);
            db.AddParameter(cmd, "@ChildId", search.DbChildId);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(cmd, dataSet, "table1");
            // The returned list has one entry per matching row, and an empty result produces
            // whatever ToModelList gives for a table with no rows.
            var searchModel = CommconHelper.ToModelList<ChildModel>(dataSet.Tables[0]);
            return searchModel;
        }

    }
}
