/*
 * Data access for lab report records: each public method builds SQL Server commands and returns a
 * DataSet, DataTable, id string, flag or row count. The commands are stored procedures or SQL text
 * with named parameters. They run against one of several databases chosen by app-settings keys.
 * Four handles are instance fields created with the object, and the area constructor can swap the
 * main one. Two more are static fields shared by all instances, and a few methods open their own
 * handle per call. Several list queries share one mixed-test step: a child barcode is swapped for
 * its parent barcode before the query, and rows that do not match the child are dropped
 * afterwards. IN lists are turned into numbered parameters by SplitInList and AddInListParameters
 * before the command text is finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bravilia.Report.Model;
using Bravilia.Framework.Data;
using System.Data;
using System.Data.Common;
using System.Configuration;
using Bravilia.Report.Configuration;
using System.Data.SqlClient;

namespace Bravilia.Report.DAL
{
    /// <summary>
    /// Holds no data between calls apart from its database handles. Only the area constructor
    /// writes a handle after construction, so methods can be called in any order on one instance.
    /// Every result is built fresh per call and handed to the caller.
    /// </summary>
    public class DA_ReportCenter
    {
        /// <summary>
        /// Main report database, read from the centerConnection setting. Most report-center queries
        /// run here. The area constructor may replace this handle after the initializer has already
        /// created it.
        /// </summary>
        Database db = Database.CreateDatabase(ConfigurationManager.AppSettings["centerConnection"]);
        /// <summary>
        /// Handle for the sqlCon setting. The trace, export, intake-list and receive-item queries
        /// use it.
        /// </summary>
        Database dbtrace = Database.CreateDatabase(ConfigurationManager.AppSettings["sqlCon"]);
        /// <summary>
        /// Handle for the sqlLisCon setting. The Excel upload inserts, the intake deletes, the
        /// sorting check and the original-picture query use it.
        /// </summary>
        Database dbog = Database.CreateDatabase(ConfigurationManager.AppSettings["sqlLisCon"]);
        /// <summary>
        /// Handle for the Connection setting. LIS lookups use it, such as experiment types,
        /// parameter rows, patient ids and special report templates.
        /// </summary>
        Database dbLisdb = Database.CreateDatabase(ConfigurationManager.AppSettings["Connection"]);

        /// <summary>
        /// User data access, used only to list a login's customer codes when InSource is 1 and no
        /// hospital filter is given.
        /// </summary>
        UserDA _UserDA = new UserDA();

        /// <summary>
        /// 无参构造
        /// </summary>
        public DA_ReportCenter()
        {

        }

        /// <summary>
        /// A call written as new DA_ReportCenter() binds to the parameterless constructor, not to
        /// this one, because C# prefers the overload that needs no default arguments. So db stays
        /// on centerConnection in that case. Here the area text is normalised, and if anything
        /// remains, db is rebuilt from the setting named area plus "Connection".
        /// </summary>
        public DA_ReportCenter(string area = "")
        {
            // Stripping both markers lets callers pass a full settings key or a bare area. For
            // example "hzLisConnection" becomes "hz", which gives the key "hzConnection". A null
            // area throws at Replace.
            area = area.Replace("Connection", "").Replace("Lis", "");
            // A blank or whitespace area keeps the centerConnection handle made by the field
            // initializer.
            if (!string.IsNullOrWhiteSpace(area))
            {
                db = Database.CreateDatabase(ConfigurationManager.AppSettings[area + "Connection"]);
            }
        }
        #region 获取查询列表
        /// <summary>
        /// 获取查询列表
        /// </summary>
        /// <param name="model">条件</param>
        /// <returns></returns>
        public DataSet GetReportCenterList(Mode_ReportCenter model)
        {
            // Loads the six result sets of this procedure as listtable, allcount, jcount, dcount,
            // scount and pcount. LoadDataSet names tables by position, so the procedure must
            // return them in exactly that order. Every model filter is passed as-is, without
            // defaulting to empty strings.
            string proceName = "proc_QueryReportCenter";
            DbCommand dbCommand = db.GetStoredProcCommand(proceName);
            db.AddParameter(dbCommand, "@id", model.Id);
            db.AddParameter(dbCommand, "@ybid", model.Ybid);
            db.AddParameter(dbCommand, "@beginsjrq", model.Beginsjrq);
            db.AddParameter(dbCommand, "@endsjrq", model.Endsjrq);
            db.AddParameter(dbCommand, "@beginbgrq", model.Beginbgrq);
            db.AddParameter(dbCommand, "@endbgrq", model.Endbgrq);
            db.AddParameter(dbCommand, "@brxm", model.Brxm);
            db.AddParameter(dbCommand, "@printcount", model.Printcount);
            db.AddParameter(dbCommand, "@ybzt", model.Ybzt);
            db.AddParameter(dbCommand, "@hospital", model.Hospital);
            db.AddParameter(dbCommand, "@isPDF", model.IsPDF);
            db.AddParameter(dbCommand, "@ReportType", model.ReportType);
            db.AddParameter(dbCommand, "@paperType", model.PageType);
            db.AddParameter(dbCommand, "@logid", model.Logid);
            DataSet ds = new DataSet();
            db.LoadDataSet(dbCommand, ds
             , new string[] { "listtable", "allcount", "jcount", "dcount", "scount", "pcount" });
            return ds;
        }
        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="whereSql"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="optionDS"></param>
        /// <returns></returns>
        public DataSet GetReportCenterListkfd(Mode_ReportCenter model,
            string whereSql, string pageSize, string pageIndex, string optionDS = "1")
        {
            string Organization = ConfigurationManager.AppSettings["Organization"];
            // This overload always uses the V3.1.4 procedure, so the @yqdh parameter below is
            // always added.
            string proceName = "[proc_QueryReportCenterByV3.1.4]";
            DataTable dtBarcode = null;
            // Mixed-test lookup. If model.Ybid is a child barcode, the latest detail row supplies
            // the parent barcode that the procedure searches with. The child barcode itself is
            // kept in dtBarcode and used later to trim the results.
            dtBarcode = GetBJReportChildBarcode(model.Ybid);
            if (dtBarcode != null)
            {
                // The lookup orders by CreateDate descending, so Rows[0] is the newest
                // registration of this child. Example: child C7 registered under parent P1 makes
                // the procedure search for P1, and later only rows whose ybid equals C7 survive.
                model.Ybid = dtBarcode.Rows[0]["Barcode"].ToString();

            }
            DbCommand dbCommand = db.GetStoredProcCommand(proceName);
            db.AddParameter(dbCommand, "@id", model.Id);
            db.AddParameter(dbCommand, "@ybid", model.Ybid);
            db.AddParameter(dbCommand, "@beginsjrq", model.Beginsjrq);
            db.AddParameter(dbCommand, "@endsjrq", model.Endsjrq);
            db.AddParameter(dbCommand, "@beginbgrq", model.Beginbgrq);
            db.AddParameter(dbCommand, "@endbgrq", model.Endbgrq);
            db.AddParameter(dbCommand, "@brxm", model.Brxm);
            db.AddParameter(dbCommand, "@printcount", model.Printcount);
            db.AddParameter(dbCommand, "@ybzt", model.Ybzt);
            db.AddParameter(dbCommand, "@hospital", model.Hospital);
            db.AddParameter(dbCommand, "@isPDF", model.IsPDF);
            db.AddParameter(dbCommand, "@ReportType", model.ReportType);
            db.AddParameter(dbCommand, "@paperType", model.PageType);
            db.AddParameter(dbCommand, "@logid", model.Logid);
            // whereSql and the doctor and department fields default to empty strings here, unlike
            // the earlier filters, which are passed unchanged.
            db.AddParameter(dbCommand, "@whereSql", whereSql ?? "");
            db.AddParameter(dbCommand, "@pageSize", pageSize);
            db.AddParameter(dbCommand, "@pageIndex", pageIndex);
            db.AddParameter(dbCommand, "@Sjks", model.Sjks ?? "");
            db.AddParameter(dbCommand, "@Sjys", model.Sjys ?? "");
            if (proceName == "[proc_QueryReportCenterByV3.1.4]") db.AddParameter(dbCommand, "@yqdh", model.Yqdh ?? "");
            // optionDS "1" returns the screen list with listtable and allcount. Any other value
            // returns a PrintList typed DataSet for the print page, filled only in its
            // T_ReportCenter table.
            if (optionDS == "1")//实际查询
            {
                try
                {
                    #region 查询显示列表
                    DataSet ds = new DataSet();
                    db.LoadDataSet(dbCommand, ds
                     , new string[] { "listtable", "allcount" });
                    //过滤修改
                    if (dtBarcode != null && ds != null && ds.Tables["listtable"].Rows.Count > 0)
                    {

                        // Walks from the last row down, so RemoveAt never shifts a row that has
                        // not yet been checked.
                        for (int i = ds.Tables["listtable"].Rows.Count - 1; i >= 0; i--)
                        {
                            string ybidTable = ds.Tables["listtable"].Rows[i]["ybid"].ToString();
                            string ChildBarcode = dtBarcode.Rows[0]["ChildBarcode"].ToString();
                            // Keeps only rows whose ybid equals the child barcode, and each
                            // removal lowers allcount by one so the page total stays consistent.
                            // Example: allcount 5 with 3 rows loaded, 2 of them not matching, ends
                            // as allcount 3 with 1 row.
                            if (ybidTable != ChildBarcode)
                            {
                                ds.Tables["listtable"].Rows.RemoveAt(i);
                                // allcount is read back as text and parsed on every removal, so
                                // its first cell must hold an integer.
                                int count = int.Parse(ds.Tables["allcount"].Rows[0][0].ToString());
                                ds.Tables["allcount"].Rows[0][0] = count - 1;
                            }
                        }
                    }
                    return ds;
                    #endregion
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else//打开打印页面查询列表
            {
                try
                {
                    #region 打印页面查询显示列表
                    // PrintList is a typed DataSet whose T_ReportCenter table receives the rows,
                    // so the print page gets the columns it defines.
                    PrintList ds = new PrintList();
                    db.LoadDataSet(dbCommand, ds
                                 , new string[] { "T_ReportCenter" });
                    return ds;
                    #endregion
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
           
        }
        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="whereSql"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public DataSet GetReportCenterList(int isMixTest, int InSource, string UserType, int? EmployeType, Mode_ReportCenter model,
            string whereSql, string pageSize, string pageIndex, string optionDS = "1")
        {
            // Procedure choice is a chain of overrides, and the last matching rule wins. The
            // default is V3.1.2. The _J09001 variant is used for organization 1020 or 1019 when
            // whereSql equals one of three codes. V3.1.4 is used when isMixTest is 1, and V5.0.0
            // when InSource is 1. Example: isMixTest 1 and InSource 1 together end on V5.0.0.
            string proceName = "[proc_QueryReportCenterByV3.1.2]";

            // A missing Organization setting skips the variant check instead of failing.
            if (System.Configuration.ConfigurationManager.AppSettings["Organization"] != null && (System.Configuration.ConfigurationManager.AppSettings["Organization"].ToString() == "1020" || System.Configuration.ConfigurationManager.AppSettings["Organization"].ToString() == "1019"))
            {
                // In this comparison whereSql holds a single code compared exactly, not a SQL
                // fragment.
                if (whereSql == "8A1701" || whereSql == "J09001" || whereSql == "A01167")
                {
                    proceName = "[proc_QueryReportCenterByV3.1.2_J09001]";
                }
            }

            if (isMixTest == 1)
            {
                proceName = "[proc_QueryReportCenterByV3.1.4]";


            }

            if (InSource == 1)
            {
                proceName = "[proc_QueryReportCenterByV5.0.0]";
                // The V5.0.0 path does not use whereSql. Customer scope comes from @khdhWhereSql,
                // which is added further down.
                whereSql = "";
            }

            #region kfd日期修改
            // For this report type or this experiment name, every non-empty date bound is raised
            // to at least six months before now. Neither the receive-date window nor the
            // report-date window can then reach further back.
            if (model.ReportType == "生殖遗传" || model.Yqdh == "遗传实验室")
            {

                // Computed once, so all four bounds share the same cutoff.
                DateTime checkDate = System.DateTime.Now.AddMonths(-6);
                // Only empty strings skip the clamp. A null date reaches DateTime.Parse, which
                // throws for null, and text that is not a date throws a FormatException.
                if (model.Beginsjrq != "")
                {
                    DateTime dtB = System.DateTime.Parse(model.Beginsjrq);
                    // Example: with the cutoff six months back and Beginsjrq a year back,
                    // Beginsjrq becomes the cutoff, formatted as yyyy-MM-dd HH:mm:ss. A later date
                    // is left as given. End bounds are raised the same way, so a window that lay
                    // wholly before the cutoff collapses onto it.
                    if (DateTime.Compare(dtB, checkDate) < 0) model.Beginsjrq = checkDate.ToString("yyyy-MM-dd HH:mm:ss");
                }
                if (model.Endsjrq != "")
                {
                    DateTime dtE = System.DateTime.Parse(model.Endsjrq);
                    if (DateTime.Compare(dtE, checkDate) < 0) model.Endsjrq = checkDate.ToString("yyyy-MM-dd HH:mm:ss");
                }
                if (model.Beginbgrq != "")
                {
                    DateTime dtB = System.DateTime.Parse(model.Beginbgrq);
                    if (DateTime.Compare(dtB, checkDate) < 0) model.Beginbgrq = checkDate.ToString("yyyy-MM-dd HH:mm:ss");
                }
                if (model.Endbgrq != "")
                {
                    DateTime dtE = System.DateTime.Parse(model.Endbgrq);
                    if (DateTime.Compare(dtE, checkDate) < 0) model.Endbgrq = checkDate.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }



            #endregion

            DataTable dtBarcode = null;
            // The child-barcode lookup runs only for mixed tests. Otherwise dtBarcode stays null,
            // which also turns off the row trimming after the query.
            if (isMixTest == 1)
            {
                // The parameterless constructor is chosen, so this lookup uses centerConnection
                // even when this instance was built for an area.
                DA_ReportCenter cen = new DA_ReportCenter();
                dtBarcode = cen.GetBJReportChildBarcode(model.Ybid);
                if (dtBarcode != null)
                {
                    model.Ybid = dtBarcode.Rows[0]["Barcode"].ToString();

                }
            }

            DbCommand dbCommand = db.GetStoredProcCommand(proceName);
            db.AddParameter(dbCommand, "@id", model.Id);
            db.AddParameter(dbCommand, "@ybid", model.Ybid);
            db.AddParameter(dbCommand, "@beginsjrq", model.Beginsjrq);
            db.AddParameter(dbCommand, "@endsjrq", model.Endsjrq);
            db.AddParameter(dbCommand, "@beginbgrq", model.Beginbgrq);
            db.AddParameter(dbCommand, "@endbgrq", model.Endbgrq);
            db.AddParameter(dbCommand, "@brxm", model.Brxm);
            db.AddParameter(dbCommand, "@printcount", model.Printcount);
            db.AddParameter(dbCommand, "@ybzt", model.Ybzt);
            db.AddParameter(dbCommand, "@hospital", model.Hospital);
            db.AddParameter(dbCommand, "@isPDF", model.IsPDF);
            db.AddParameter(dbCommand, "@ReportType", model.ReportType);
            db.AddParameter(dbCommand, "@paperType", model.PageType);
            db.AddParameter(dbCommand, "@logid", model.Logid);
            // Unlike the kfd overload, whereSql is passed without null defaulting. After the
            // InSource override it is the empty string.
            db.AddParameter(dbCommand, "@whereSql", whereSql);
            db.AddParameter(dbCommand, "@pageSize", pageSize);
            db.AddParameter(dbCommand, "@pageIndex", pageIndex);
            db.AddParameter(dbCommand, "@Sjks", model.Sjks ?? "");
            db.AddParameter(dbCommand, "@Sjys", model.Sjys ?? "");
            db.AddParameter(dbCommand, "@xmContent", model.xmContent ?? "");
            db.AddParameter(dbCommand, "@workplace", model.workplace ?? ""); // 增加工作台功能
            db.AddParameter(dbCommand, "@yqdh", model.Yqdh ?? "");
            // BedNo and HealthCondition are passed as-is, without an empty-string default.
            db.AddParameter(dbCommand, "@BedNo", model.BedNo);
            db.AddParameter(dbCommand, "@HealthCondition", model.HealthCondition);

            // Only the V5.0.0 path receives @EmployeType and @khdhWhereSql. They are added under
            // the same InSource test that chose that procedure.
            if (InSource == 1)
            {
                // A null EmployeType becomes the empty string. Otherwise the number is sent as
                // text, for example 2 becomes "2".
                db.AddParameter(dbCommand, "@EmployeType", EmployeType == null ? "" : EmployeType.Value.ToString());
                //判断客户代码是否大于1个
                string khdhWhereSql = "";
                // An explicit hospital wins. Otherwise the customer codes linked to the login fill
                // the scope.
                if (!string.IsNullOrEmpty(model.Hospital))
                {
                    khdhWhereSql = model.Hospital;
                }
                else
                {
                    // The second argument 1 is passed straight through to the user data access.
                    // The dh column of each returned row is read as a customer code.
                    DataTable dt = _UserDA.GetReportCustomerUser(model.Logid, 1);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        List<string> list = new List<string>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            list.Add(dr["dh"].ToString());
                        }
                        if (list.Count > 0)
                        {
                            // Codes are joined without quotes, for example A01 and B02 give
                            // "A01,B02". The Count check guards the trailing-comma trim inside
                            // stringArray2SqlIn1, which needs at least one entry.
                            khdhWhereSql = stringArray2SqlIn1(list);
                        }
                    }
                }


                db.AddParameter(dbCommand, "@khdhWhereSql", khdhWhereSql);
            }

            if (optionDS == "1")//实际查询
            {
                try
                {
                    #region 查询显示列表
                    // Table names follow result position: the first set becomes listtable and the
                    // second allcount.
                    DataSet ds = new DataSet();
                    db.LoadDataSet(dbCommand, ds
                     , new string[] { "listtable", "allcount" });

                    //过滤修改
                    if (dtBarcode != null && ds != null && ds.Tables["listtable"].Rows.Count > 0)
                    {

                        for (int i = ds.Tables["listtable"].Rows.Count - 1; i >= 0; i--)
                        {
                            string ybidTable = ds.Tables["listtable"].Rows[i]["ybid"].ToString();
                            string ChildBarcode = dtBarcode.Rows[0]["ChildBarcode"].ToString();
                            if (ybidTable != ChildBarcode)
                            {
                                ds.Tables["listtable"].Rows.RemoveAt(i);
                                int count = int.Parse(ds.Tables["allcount"].Rows[0][0].ToString());
                                ds.Tables["allcount"].Rows[0][0] = count - 1;

                            }

                        }

                    }

                    //XGRN 和XGBD  ybid加前缀
                    var WkFlag = model.Logid;
                    // For these five login ids, every listed Ybid gets a four-letter prefix chosen
                    // by the login. For example, logid DX0002 and Ybid 123 give ADNK123. This runs
                    // after the child-barcode trimming, so that comparison still sees unprefixed
                    // values.
                    if (WkFlag == "DX0001" || WkFlag == "DX0002" || WkFlag == "DX0003" || WkFlag == "DX0004" || WkFlag == "DX0005")
                    {
                        if (ds != null && ds.Tables["listtable"].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables["listtable"].Rows)
                            {
                                var wxq = string.Empty;
                                if (WkFlag == "DX0001") wxq = "ADHD";
                                if (WkFlag == "DX0002") wxq = "ADNK";
                                if (WkFlag == "DX0003") wxq = "ADJN";
                                if (WkFlag == "DX0004") wxq = "ADNH";
                                if (WkFlag == "DX0005") wxq = "ADJH";
                                // Rewrites the value only in the returned DataSet; the stored
                                // report row is not touched.
                                dr["Ybid"] = wxq + dr["Ybid"];
                            }
                        }
                    }
                    return ds;
                    #endregion
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else//打开打印页面查询列表
            {
                try
                {
                    PrintList ds = new PrintList();
                    db.LoadDataSet(dbCommand, ds
                                 , new string[] { "T_ReportCenter" });
                    #region 打印页面查询显示列表


                    // For this one hospital code, the print list gains a Result column filled from
                    // the LIS result table and matched by Ybid.
                    if (model.Hospital == "111107")
                    {
                        ds.Tables["T_ReportCenter"].Columns.Add("Result", typeof(string));
                        // 获取列表编号
                        List<string> barcodes = new List<string>();
                        foreach (DataRow dr in ds.Tables["T_ReportCenter"].Rows)
                        {
                            // Collects every listed Ybid. Each becomes its own @ybid0, @ybid1 and
                            // so on in the IN list below.
                            barcodes.Add(dr["Ybid"].ToString());
                        }
                        string sqlRetult = " select a.ybid,xmcdz from (select * from lisdb..lis_ybxx where ybid in ( " +
                             "{0}" + " ) ) as a left join lisdb..lis_xmcdz b on a.yqdh=b.yqdh and " +
                            " a.cdrq=b.cdrq and a.ybbh=b.ybbh";
                        dbCommand = db.GetSqlStringCommand(sqlRetult);
                        // {0} is replaced by the generated parameter names, for example three
                        // barcodes give "@ybid0,@ybid1,@ybid2". The barcode values travel as
                        // parameters, not as SQL text.
                        dbCommand.CommandText = string.Format(sqlRetult, AddInListParameters(db, dbCommand, "ybid", barcodes));
                        // The reader comes from db and is closed after the loop, before the
                        // DataSet is returned.
                        IDataReader reader = db.ExecuteReader(dbCommand);
                        while (reader.Read())
                        {
                            // Column 0 is the sample id and column 1 the result text. A sample
                            // with several result rows is visited once per row, and a later row
                            // overwrites the Result set by an earlier one.
                            string ybid = reader[0].ToString();
                            string xmcdz = reader[1].ToString();
                            // The ybid is inserted into the filter expression as a quoted
                            // literal. Only a single exact match is filled, and rows with zero or
                            // several matches keep Result empty.
                            DataRow[] drs = ds.Tables["T_ReportCenter"].Select("Ybid ='" + ybid + "'");
                            // Zero or several matches leave Result as DBNull for those rows.
                            if (drs.Length == 1)
                            {
                                drs[0]["Result"] = xmcdz;
                            }
                        }
                        if (!reader.IsClosed)
                            reader.Close();
                    }

                    return ds;
                    #endregion
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
           
        }


        /// <summary>
        /// Same flow as GetReportCenterList for the XGRNA product procedures: V3.1.4 by default and
        /// V5.0.0 when InSource is 1. It has the same mixed-test trimming and customer scope, but
        /// no login prefixes and no Result column.
        /// </summary>
        public DataSet GetProductXGRNAReportCenterList(int isMixTest, int InSource, string UserType,
           int? EmployeType, Mode_ReportCenter model, string whereSql, string pageSize, string pageIndex,
           string optionDS = "1")
        {
            string proceName = "[proc_QueryProductXGRNAByV3.1.4]";
            if (InSource == 1)
            {
                proceName = "[proc_QueryProductXGRNAByV5.0.0]";
                // Cleared for the same reason as in GetReportCenterList: V5.0.0 scopes by
                // @khdhWhereSql instead.
                whereSql = "";
            }

            DataTable dtBarcode = null;
            if (isMixTest == 1)
            {
                // The parameterless constructor again, so the lookup runs on centerConnection.
                DA_ReportCenter cen = new DA_ReportCenter();
                dtBarcode = cen.GetBJReportChildBarcode(model.Ybid);
                if (dtBarcode != null)
                {
                    model.Ybid = dtBarcode.Rows[0]["Barcode"].ToString();

                }
            }

            DbCommand dbCommand = db.GetStoredProcCommand(proceName);
            db.AddParameter(dbCommand, "@id", model.Id);
            db.AddParameter(dbCommand, "@ybid", model.Ybid);
            db.AddParameter(dbCommand, "@beginsjrq", model.Beginsjrq);
            db.AddParameter(dbCommand, "@endsjrq", model.Endsjrq);
            db.AddParameter(dbCommand, "@beginbgrq", model.Beginbgrq);
            db.AddParameter(dbCommand, "@endbgrq", model.Endbgrq);
            db.AddParameter(dbCommand, "@brxm", model.Brxm);
            db.AddParameter(dbCommand, "@printcount", model.Printcount);
            db.AddParameter(dbCommand, "@ybzt", model.Ybzt);
            db.AddParameter(dbCommand, "@hospital", model.Hospital);
            db.AddParameter(dbCommand, "@isPDF", model.IsPDF);
            db.AddParameter(dbCommand, "@ReportType", model.ReportType);
            db.AddParameter(dbCommand, "@paperType", model.PageType);
            db.AddParameter(dbCommand, "@logid", model.Logid);
            db.AddParameter(dbCommand, "@whereSql", whereSql);
            db.AddParameter(dbCommand, "@pageSize", pageSize);
            db.AddParameter(dbCommand, "@pageIndex", pageIndex);
            db.AddParameter(dbCommand, "@Sjks", model.Sjks ?? "");
            db.AddParameter(dbCommand, "@Sjys", model.Sjys ?? "");
            db.AddParameter(dbCommand, "@yqdh", model.Yqdh ?? "");
            db.AddParameter(dbCommand, "@BedNo", model.BedNo);
            db.AddParameter(dbCommand, "@HealthCondition", model.HealthCondition);

            if (InSource == 1)
            {
                // Same encoding as above: null becomes "", and a value becomes its decimal text.
                db.AddParameter(dbCommand, "@EmployeType", EmployeType == null ? "" : EmployeType.Value.ToString());
                //判断客户代码是否大于1个
                string khdhWhereSql = "";
                if (!string.IsNullOrEmpty(model.Hospital))
                {
                    khdhWhereSql = model.Hospital;
                }
                else
                {
                    DataTable dt = _UserDA.GetReportCustomerUser(model.Logid, 1);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        List<string> list = new List<string>();

                        foreach (DataRow dr in dt.Rows)
                        {
                            list.Add(dr["dh"].ToString());
                        }
                        if (list.Count > 0)
                        {
                            // Unquoted comma join. The Count check above makes sure the list is
                            // non-empty.
                            khdhWhereSql = stringArray2SqlIn1(list);
                        }
                    }
                }

                db.AddParameter(dbCommand, "@khdhWhereSql", khdhWhereSql);
            }

            if (optionDS == "1")//实际查询
            {
                try
                {
                    #region 查询显示列表
                    DataSet ds = new DataSet();
                    db.LoadDataSet(dbCommand, ds
                     , new string[] { "listtable", "allcount" });

                    //过滤修改
                    if (dtBarcode != null && ds != null && ds.Tables["listtable"].Rows.Count > 0)
                    {

                        // The backwards walk keeps indices valid while removing rows, and allcount
                        // drops by one per removal.
                        for (int i = ds.Tables["listtable"].Rows.Count - 1; i >= 0; i--)
                        {
                            string ybidTable = ds.Tables["listtable"].Rows[i]["ybid"].ToString();
                            string ChildBarcode = dtBarcode.Rows[0]["ChildBarcode"].ToString();
                            if (ybidTable != ChildBarcode)
                            {
                                ds.Tables["listtable"].Rows.RemoveAt(i);
                                int count = int.Parse(ds.Tables["allcount"].Rows[0][0].ToString());
                                ds.Tables["allcount"].Rows[0][0] = count - 1;
                            }
                        }
                    }

                    return ds;
                    #endregion
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else//打开打印页面查询列表
            {
                try
                {
                    // The print branch returns the typed PrintList with only T_ReportCenter
                    // filled.
                    PrintList ds = new PrintList();
                    db.LoadDataSet(dbCommand, ds
                                 , new string[] { "T_ReportCenter" });
                    #region 打印页面查询显示列表

                    return ds;
                    #endregion
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
           
        }
        /// <summary>
        /// 第一次查询
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="hospital"></param>
        /// <returns></returns>
        public DataSet GetReportPrintListChoose1(string ids, string hospital)
        {
            try
            {
                string proceString = string.Empty;
                // A hospital code starting with Q uses the variant that reads the department from
                // the first three ybid characters. Every other code uses two characters, and also
                // joins the sample-kind table for its mc name and adds ReportSummary. An empty
                // hospital string throws at Substring.
                if (hospital.Substring(0, 1) == "Q")
                {
                    // Display columns are computed in SQL. Brxb maps '1' to 男, '2' to 女 and
                    // anything else to 其他. PDFFileType '1' shows 是, otherwise 否. A NULL status
                    // reads as 'j'. pstime is today's date in style 111, that is yyyy/mm/dd. brch
                    // falls back to PatientNo when BedNo is empty or '/'.
                    proceString = @" SELECT Id,Ybid,Yqdh,Cdrq,Ybbh,ISNULL(Bh, '') AS Bh ,Sampleid , Sjrq , Brxm ,
                                       Brxb = CASE Brxb
                                              WHEN '1' THEN '男'
                                              WHEN '2' THEN '女'
                                              ELSE '其他'
                                              END ,
                                       Brnl ,  Bgrq , ISNULL(PrintCount, 0) AS PrintCount , PrintDateTime , ReportType ,
                                       PDFFileType = CASE PDFFileType
                                       WHEN '1' THEN '是'
                                       ELSE '否'
                                       END ,
                                    ISNULL(Ybzt, 'j') AS Ybzt , ISNULL(Bglx, '') AS Bglx , PageType , ReportmodelType , Sjys ,
                                    hospitalname , sjks , Source , yytm ,
                                    area = CASE ISNULL(SUBSTRING(ybid, 1, 3), '')
                                    WHEN ISNULL(SUBSTRING(ybid, 1, 3), '')
                                    THEN ( SELECT  departmentname FROM    lisdb..xt_department WITH ( NOLOCK )
                                           WHERE   DepartScode = SUBSTRING(ybid, 1, 3) )
                                    ELSE '其他'
                                    END ,
                                    pstime = CONVERT(VARCHAR(30), GETDATE(), 111) ,
                                    brch=CASE ISNULL(BedNo,'') when '' then PatientNo when '/' then PatientNo else BedNo end 
                                    FROM   BraviliaReportServer..T_ReportCenter WITH ( NOLOCK )
                                    WHERE  Id IN ( {0} ) AND Khdh = @hospital  ORDER BY ybid ASC ";

                }
                else
                {
                    proceString = @" SELECT Id,Ybid,Yqdh,Cdrq,Ybbh,ISNULL(Bh, '') AS Bh ,Sampleid , Sjrq , Brxm ,
                                       Brxb = CASE Brxb
                                              WHEN '1' THEN '男'
                                              WHEN '2' THEN '女'
                                              ELSE '其他'
                                              END ,
                                       Brnl ,  Bgrq , ISNULL(PrintCount, 0) AS PrintCount , PrintDateTime , ReportType ,
                                       PDFFileType = CASE PDFFileType
                                       WHEN '1' THEN '是'
                                       ELSE '否'
                                       END ,
                                    ISNULL(Ybzt, 'j') AS Ybzt , ISNULL(Bglx, '') AS Bglx , PageType , ReportmodelType , Sjys ,
                                    hospitalname , sjks , Source , yytm ,
                                    area = CASE ISNULL(SUBSTRING(ybid, 1, 2), '')
                                    WHEN ISNULL(SUBSTRING(ybid, 1, 2), '')
                                    THEN ( SELECT  departmentname FROM    lisdb..xt_department WITH ( NOLOCK )
                                           WHERE   DepartScode = SUBSTRING(ybid, 1, 2) )
                                    ELSE '其他'
                                    END ,
                                    pstime = CONVERT(VARCHAR(30), GETDATE(), 111) ,
                                     brch=CASE ISNULL(BedNo,'') when '' then PatientNo when '/' then PatientNo else BedNo end , 
                                    ReportSummary,b.mc,sjks
                                    FROM   BraviliaReportServer..T_ReportCenter WITH ( NOLOCK ) left JOIN lisdb..xt_bbzl AS b WITH ( NOLOCK ) ON BraviliaReportServer..T_ReportCenter.bbzl = b.dh
                                    WHERE  Id IN ( {0} ) AND Khdh = @hospital  ORDER BY ybid ASC ";
                }
                DbCommand dbCommand = db.GetSqlStringCommand(proceString);
                // ids is split on commas and quotes are stripped. For example "'12', 15" gives
                // @id0 = 12 and @id1 = 15, and {0} becomes "@id0,@id1". Khdh must also equal the
                // hospital, so ids belonging to other customers return nothing.
                dbCommand.CommandText = string.Format(proceString, AddInListParameters(db, dbCommand, "id", SplitInList(ids)));
                db.AddParameter(dbCommand, "@ids", ids);
                db.AddParameter(dbCommand, "@hospital", hospital);
                PrintList ds = new PrintList();
                db.LoadDataSet(dbCommand, ds
                             , new string[] { "T_ReportCenter" });


                #region 打印页面查询显示列表
                // Same Result-column enrichment as the print branch of GetReportCenterList, keyed
                // here on the hospital argument.
                if (hospital == "111107")
                {
                    ds.Tables["T_ReportCenter"].Columns.Add("Result", typeof(string));
                    // 获取列表编号
                    List<string> barcodes = new List<string>();
                    foreach (DataRow dr in ds.Tables["T_ReportCenter"].Rows)
                    {
                        barcodes.Add(dr["Ybid"].ToString());
                    }
                    string sqlRetult = " select a.ybid,xmcdz from (select * from lisdb..lis_ybxx where ybid in ( " +
                         "{0}" + " ) ) as a left join lisdb..lis_xmcdz b on a.yqdh=b.yqdh and " +
                        " a.cdrq=b.cdrq and a.ybbh=b.ybbh";
                    dbCommand = db.GetSqlStringCommand(sqlRetult);
                    dbCommand.CommandText = string.Format(sqlRetult, AddInListParameters(db, dbCommand, "ybid", barcodes));
                    IDataReader reader = db.ExecuteReader(dbCommand);
                    while (reader.Read())
                    {
                        string ybid = reader[0].ToString();
                        string xmcdz = reader[1].ToString();
                        // The sample id is placed into a quoted filter literal. Only a single
                        // exact match receives the result text.
                        DataRow[] drs = ds.Tables["T_ReportCenter"].Select("Ybid ='" + ybid + "'");
                        if (drs.Length == 1)
                        {
                            drs[0]["Result"] = xmcdz;
                        }
                    }
                    // Closed only if still open, after every row has been read.
                    if (!reader.IsClosed)
                        reader.Close();
                }



                return ds;
                #endregion


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 获取起查询总数
        /// <summary>
        /// 获取起查询总数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataSet GetTotalCount(Mode_ReportCenter model)
        {
            // Same filters as GetReportCenterList(model), but only the five count result sets.
            // They load in order as allcount, jcount, dcount, scount and pcount.
            string proceName = "proc_GetReportTotal";
            DbCommand dbCommand = db.GetStoredProcCommand(proceName);
            db.AddParameter(dbCommand, "@id", model.Id);
            db.AddParameter(dbCommand, "@ybid", model.Ybid);
            db.AddParameter(dbCommand, "@beginsjrq", model.Beginsjrq);
            db.AddParameter(dbCommand, "@endsjrq", model.Endsjrq);
            db.AddParameter(dbCommand, "@beginbgrq", model.Beginbgrq);
            db.AddParameter(dbCommand, "@endbgrq", model.Endbgrq);
            db.AddParameter(dbCommand, "@brxm", model.Brxm);
            db.AddParameter(dbCommand, "@printcount", model.Printcount);
            db.AddParameter(dbCommand, "@ybzt", model.Ybzt);
            db.AddParameter(dbCommand, "@hospital", model.Hospital);
            db.AddParameter(dbCommand, "@isPDF", model.IsPDF);
            db.AddParameter(dbCommand, "@ReportType", model.ReportType);
            db.AddParameter(dbCommand, "@paperType", model.PageType);
            db.AddParameter(dbCommand, "@logid", model.Logid);
            DataSet ds = new DataSet();
            db.LoadDataSet(dbCommand, ds
             , new string[] { "allcount", "jcount", "dcount", "scount", "pcount" });
            return ds;
        }
        #endregion

        #region 返回报告类型
        /// <summary>
        /// 返回报告类型
        /// </summary>
        /// <returns></returns>
        public DataSet GetReportType()
        {
            // No parameters. The single result set becomes listtable.
            string proceName = "proc_GetReportType";
            DbCommand dbCommand = db.GetStoredProcCommand(proceName);
            DataSet ds = new DataSet();
            db.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
            return ds;
        }
        #endregion

        #region 返回实验类型
        /// <summary>
        /// 返回实验类型
        /// </summary>
        /// <returns></returns>
        public DataSet GetReportYqdh()
        {
            // Runs on the LIS handle dbLisdb rather than db. The result set becomes listtable.
            string proceName = "proc_GetReportYqdh";
            DbCommand dbCommand = dbLisdb.GetStoredProcCommand(proceName);
            DataSet ds = new DataSet();
            dbLisdb.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
            return ds;
        }
        #endregion

        #region 统计本月样本数
        /// <summary>
        /// 统计本月样本数
        /// </summary>
        /// <returns></returns>
        public DataSet SampleStatistical(string khdh, string beginsjrq, string endsjrq)
        {
            // Dates are passed as strings and interpreted by the procedure. The single result set
            // is named count.
            string proceName = "SP_SampleStatistical";
            DbCommand dbCommand = db.GetStoredProcCommand(proceName);
            db.AddParameter(dbCommand, "@khdh", khdh);
            db.AddParameter(dbCommand, "@beginsjrq", beginsjrq);
            db.AddParameter(dbCommand, "@endsjrq", endsjrq);
            DataSet ds = new DataSet();
            db.LoadDataSet(dbCommand, ds
             , new string[] { "count" });
            return ds;
        }
        #endregion

        #region 统计本月样本数(YAM)
        /// <summary>
        /// 统计本月样本数(YAM)
        /// </summary>
        /// <returns></returns>
        public DataSet SampleStatisticalYAM(string khdh)
        {
            try
            {
                // The customer code is the only parameter. Errors are rethrown, and the result set
                // becomes t_StatisticalYAM.
                string proceName = "SP_SampleStatisticalYAM";
                DbCommand dbCommand = db.GetStoredProcCommand(proceName);
                db.AddParameter(dbCommand, "@khdh", khdh);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "t_StatisticalYAM" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 批量重置状态
        /// <summary>
        /// 批量重置状态
        /// </summary>
        /// <param name="strids">ID数组</param>
        /// <returns></returns>
        public int UpdatePrintStatus(string strids, string logid)
        {
            // Returns the affected-row count from ExecuteNonQuery, or 0 when anything throws. A 0
            // therefore means either that no rows changed or that the call failed.
            try
            {
                string proceName = "PROC_UpdatePrintStatus";
                DbCommand cmd = db.GetStoredProcCommand(proceName);
                // strids goes as one string; splitting it is left to the procedure.
                db.AddInParameter(cmd, "@ids", DbType.String, strids);
                db.AddInParameter(cmd, "@logid", DbType.String, logid);
                return db.ExecuteNonQuery(cmd);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Same contract as UpdatePrintStatus, using the YN special procedure: affected rows, or 0
        /// on any failure.
        /// </summary>
        public int UpdatePrintYNSpecialStatus(string strids, string logid)
        {
            try
            {
                string proceName = "PROC_UpdatePrintYNSpecialStatus";
                DbCommand cmd = db.GetStoredProcCommand(proceName);
                db.AddInParameter(cmd, "@ids", DbType.String, strids);
                db.AddInParameter(cmd, "@logid", DbType.String, logid);
                return db.ExecuteNonQuery(cmd);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Keyed by a child-barcode string instead of report ids, for mixed-test samples. Returns 0
        /// on failure.
        /// </summary>
        public int UpdatePrintYNMixTestSpecialStatus(string childBarcodes, string logid)
        {
            try
            {
                string proceName = "PROC_UpdatePrintYNMixTestSpecialStatus";
                DbCommand cmd = db.GetStoredProcCommand(proceName);
                db.AddInParameter(cmd, "@childBarcodes", DbType.String, childBarcodes);
                db.AddInParameter(cmd, "@logid", DbType.String, logid);
                return db.ExecuteNonQuery(cmd);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// First-print variant. Only ids and logid reach the procedure, and 0 is returned on
        /// failure.
        /// </summary>
        public int UpdateFirstPrintStatus(string strids, string logid,string tag)
        {
            try
            {
                string proceName = "PROC_UpdateFirstPrintStatus";
                DbCommand cmd = db.GetStoredProcCommand(proceName);
                db.AddInParameter(cmd, "@ids", DbType.String, strids);
                db.AddInParameter(cmd, "@logid", DbType.String, logid);
                return db.ExecuteNonQuery(cmd);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Mixed-test print status by child-barcode string. Returns the affected rows, or 0 on
        /// failure.
        /// </summary>
        public int UpdateMixTestPrintStatus(string childBarcodes, string logid)
        {
            try
            {
                string proceName = "PROC_UpdateMixTestPrintStatus";
                DbCommand cmd = db.GetStoredProcCommand(proceName);
                db.AddInParameter(cmd, "@childBarcodes", DbType.String, childBarcodes);
                db.AddInParameter(cmd, "@logid", DbType.String, logid);
                return db.ExecuteNonQuery(cmd);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        #region 通过元素返回列表(用于打印)
        /// <summary>
        /// 通过元素返回列表
        /// </summary>
        /// <param name="strids">ID数组</param>
        /// <returns></returns>
        public DataSet GetReportListById(string strids)
        {
            // Ids go as one string. The single result set is named listtable.
            string proceName = "proc_GetReportInfoByIds";
            DbCommand cmd = db.GetStoredProcCommand(proceName);
            db.AddInParameter(cmd, "@ids", DbType.String, strids);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds
             , new string[] { "listtable" });
            return ds;
        }
        #endregion

        #region 通过元素获取红子报告字段
        /// <summary>
        /// 通过元素获取红子报告字段
        /// </summary>
        /// <param name="strids"></param>
        /// <returns></returns>
        public DataSet GetClassReportListById(string strids)
        {
            // Same call shape as GetReportListById, with the class-report procedure.
            string proceName = "proc_GetClassReportInfoByIds";
            DbCommand cmd = db.GetStoredProcCommand(proceName);
            db.AddInParameter(cmd, "@ids", DbType.String, strids);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds
             , new string[] { "listtable" });
            return ds;
        }
        #endregion

        #region 获取申请单细菌检验 XMDH
        /// <summary>
        /// 获取申请单细菌检验 XMDH
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetReportXmdh(string id)
        {
            try
            {
                // Returns the item codes for the given report ids whose status is s or p. They are
                // matched to the LIS result table on instrument, date and sample number. Returns
                // null on any failure.
                string sql = @"SELECT  xmdh  FROM lisdb..lis_xmcdz t0,  
(SELECT DISTINCT t1.yqdh,t1.ybbh,t1.cdrq , t1.brxb , t1.brnl,t1.ybid   FROM BraviliaReportServer..T_ReportCenter t1 where
  ( t1.ybzt='s' or  t1.ybzt='p'  )  AND t1.id in ({0})) s0  WHERE t0.yqdh=s0.yqdh AND t0.ybbh=s0.ybbh AND t0.cdrq=s0.cdrq ";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                // Each id becomes @id0, @id1 and so on, placed into {0} of the IN clause.
                dbCommand.CommandText = string.Format(sql, AddInListParameters(db, dbCommand, "id", SplitInList(id)));
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "xmdhTable" });
                return ds;
            }
            catch (Exception)
            {
                return null;
            }

        }
        #endregion

        #region 查询是否是细菌检验
        /// <summary>
        /// 查询是否是细菌检验
        /// </summary>
        /// <param name="ChildBarcode"></param>
        /// <returns></returns>
        public string GetBJReportCount(string ChildBarcode)
        {
            try
            {
                // Newest registration first, and ExecuteScalar keeps only the first row's Barcode.
                // The result is the latest parent barcode for the child, or "" when none exists or
                // the query fails.
                string sql = @"select Barcode from lisdb..FileRecieveInfoDetail with(nolock) where ChildBarcode=@ChildBarcode order by CreateDate desc";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@ChildBarcode", ChildBarcode ?? "");
                object obj = db.ExecuteScalar(dbCommand);
                if (obj != null)
                    return obj.ToString();
                return "";
            }
            catch (Exception)
            {
                return "";
            }

        }
        public DataTable GetBJReportChildBarcode(string ChildBarcode)
        {
            try
            {
                // Returns every matching detail row, newest first, so callers reading Rows[0] get
                // the latest. null means either no match or a failure.
                string sql = @"select Barcode,PatientName,PatientSex,PatientAge,AgeType,PatientPhone,ChildBarcode from lisdb..FileRecieveInfoDetail with(nolock) where ChildBarcode=@ChildBarcode order by CreateDate desc";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@ChildBarcode", ChildBarcode ?? "");
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "Table" });
                if (ds != null && ds.Tables["Table"].Rows.Count > 0)
                {
                    return ds.Tables["Table"];
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        //GetKHIsMixTest
        public int GetKHIsMixTest(string khdh)
        {
            try
            {
                // Prefix match: any child barcode beginning with khdh counts, for example khdh A01
                // matches A01003. A null khdh is sent as "", which turns the pattern into '%' and
                // matches any row.
                string sql = @"select top 1 id from lisdb..FileRecieveInfoDetail with(nolock) where ChildBarcode like @khdh + '%' ";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@khdh", khdh ?? "");
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "Table" });
                if (ds != null && ds.Tables["Table"].Rows.Count > 0)
                {
                    // 1 means at least one mixed-test child exists for this customer. 0 covers
                    // both no rows and errors.
                    return 1;
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        //GetIsMixTest
        public int GetIsMixTest()
        {
            try
            {
                // 1 when the detail table holds any row at all, 0 when it is empty or cannot be
                // read.
                string sql = @"select top 1 id from lisdb..FileRecieveInfoDetail";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "Table" });
                if (ds != null && ds.Tables["Table"].Rows.Count > 0)
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        public DataTable GetBJReportChild(string Id, string ChildBarcode)
        {
            try
            {
                // The WHERE test on Child.ChildBarcode discards rows without a child match. Only
                // report rows linked to this child and this report id come back.
                string sql = @" SELECT    BraviliaReportServer..T_ReportCenter.Id, Child.Barcode,Child.ChildBarcode,Child.PatientName,Child.PatientSex,Child.PatientAge, Child.AgeType, Child.PatientPhone
          FROM      BraviliaReportServer..T_ReportCenter WITH ( NOLOCK ) left join  lisdb..FileRecieveInfoDetail as Child WITH ( NOLOCK ) on ybid=Child.Barcode
          where Child.ChildBarcode=@ChildBarcode and  BraviliaReportServer..T_ReportCenter.Id=@Id";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@ChildBarcode", ChildBarcode ?? "");
                db.AddParameter(dbCommand, "@Id", Id ?? "");
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "Table" });
                if (ds != null && ds.Tables["Table"].Rows.Count > 0)
                {
                    return ds.Tables["Table"];
                }
                // null when nothing matches or the query fails.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region 获取特钪核酸RHD
        /// <summary>
        /// 获取特钪核酸RHD
        /// </summary>
        /// <param name="Ybid"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public DataTable GetReportListZhmc(string Ybid, string ids)
        {
            // Runs on dbLisdb. Returns the list table only when it has rows, otherwise null.
            string proceName = "proc_ReportListByZhmc";
            DbCommand dbCommand = dbLisdb.GetStoredProcCommand(proceName);
            dbLisdb.AddInParameter(dbCommand, "@Ybid", DbType.String, Ybid);
            dbLisdb.AddInParameter(dbCommand, "@ids", DbType.String, ids);
            DataSet ds = new DataSet();
            dbLisdb.LoadDataSet(dbCommand, ds
             , new string[] { "list" });
            if (ds != null && ds.Tables["list"].Rows.Count > 0)
            {
                return ds.Tables["list"];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 根据条码获取报告ID
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public string GetCroT_ReportCenterId(string barcode)
        {
            try
            {
                // Only published reports for this barcode (status s or p, web 1) are returned,
                // newest receive date first.
                string sql = @"select id from  BraviliaReportServer..T_ReportCenter with(nolock) where ybid=@barcode  and ( Ybzt='s' or  Ybzt='p') and web=1   order by sjrq desc ";

                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@barcode", barcode ?? "");
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                                 , new string[] { "idTable" });
                string idstr = string.Empty;
                if (ds != null)
                {
                    foreach (DataRow dr in ds.Tables["idTable"].Rows)
                    {
                        // Builds a comma-terminated list, for example ids 7 and 3 give "7,3,". ""
                        // means no match, and null means the query failed.
                        idstr += dr["id"].ToString() + ",";
                    }
                }
                if (!string.IsNullOrEmpty(idstr))
                    return idstr;
                return "";
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string GetT_ReportCenterId(string barcode,string sendcompanyname="")
        {
            try
            {
                // Two result sets in one batch: the matching issued report rows, then the location
                // parameter used by the special case below.
                string sql = @"select id,source,ReportSummary,ReportType from  BraviliaReportServer..T_ReportCenter with(nolock) where ybid=@barcode  and ( Ybzt='s' or  Ybzt='p') and web=1 and  IsReport=1   order by sjrq desc ;select top 1 mc from lisdb..t_parm_info where dh='gsszd' and lx='系统'  ";
        
                // For 北京 the rows are narrowed. Routine reports (常规报告) are kept only when
                // PDFFileType is 1, other types are always kept, and TS reports are excluded.
                if (sendcompanyname == "北京")
                {
                    sql= @"select id,source,ReportSummary,ReportType from  BraviliaReportServer..T_ReportCenter with(nolock) where ybid=@barcode and ((reporttype='常规报告' and PDFFileType=1 )  or reporttype<>'常规报告') and ReportType<>'TS' and ( Ybzt='s' or  Ybzt='p') and web=1 and  IsReport=1   order by sjrq desc ;select top 1 mc from lisdb..t_parm_info where dh='gsszd' and lx='系统'  ";
                }


                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@barcode", barcode ?? "");
                DataSet ds = new DataSet();
                // Table names follow result order, so the report rows must come first and the
                // parameter row second.
                db.LoadDataSet(dbCommand, ds
                                 , new string[] { "idTable","t_parm_info" });
                string idstr = string.Empty;
                if (ds != null)
                {
                    //hf特诊需求
                    if (barcode.ToUpper().StartsWith("Y") && ds.Tables["t_parm_info"].Rows[0][0].ToString() == "福州")
                    {
                        // When the barcode starts with Y or y and the location parameter is 福州,
                        // only the first routine 福州 report is returned, and only if its summary
                        // begins with the HIV-antibody text. If no such row exists, all ids are
                        // joined as usual. If the parameter table has no row, Rows[0] throws and
                        // the catch returns null.
                        var dr = ds.Tables["idTable"].Select(" ReportType='常规报告' and source='福州' and ReportSummary like '人免疫缺陷病毒抗体%' ");
                        if (dr.Length>0)
                        {
                            // Returned in the same comma-terminated form as the full list, for
                            // example "42,".
                            return  dr[0]["id"].ToString() + ",";
                        }

                    }
                    foreach (DataRow dr in ds.Tables["idTable"].Rows)
                    {
                        idstr += dr["id"].ToString() + ",";
                    }
                }
                if (!string.IsNullOrEmpty(idstr))
                    return idstr;
                return "";
            }
            catch (Exception)
            {
                return null;
            }
        }


        public string GetT_ReportCenterMixId(string childbarcode)
        {
            try
            {
                // Each id comes back as text: the plain id when ChildBarcode is empty, otherwise
                // id_childbarcode. For example id 42 with child C1 gives "42_C1".
                string sql = @"select Id=case isnull(ChildBarcode,'') when '' then convert(varchar(20),t.Id)  else convert(varchar(20),t.Id)+'_'+ChildBarcode end from  BraviliaReportServer..T_ReportCenter as t WITH ( NOLOCK ) left join  lisdb..FileRecieveInfoDetail as Child WITH ( NOLOCK ) on ybid=Child.Barcode
where Child.ChildBarcode=@childbarcode  and ( Ybzt='s' or  Ybzt='p') and web=1 and  IsReport=1   ";

                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@childbarcode", childbarcode ?? "");
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                                 , new string[] { "idTable" });
                string idstr = string.Empty;
                if (ds != null)
                {
                    foreach (DataRow dr in ds.Tables["idTable"].Rows)
                    {
                        // Comma-terminated list like the other id lookups. "" for no rows, null on
                        // failure.
                        idstr += dr["id"].ToString() + ",";
                    }
                }
                if (!string.IsNullOrEmpty(idstr))
                    return idstr;
                return "";
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region 通过元素返回列表(用于打印)  打印所有数据
        /// <summary>
        /// 通过元素返回列表  打印所有数据
        /// </summary>
        /// <param name="strids">ID数组</param>
        /// <returns></returns>
        public DataSet GetReportListByIdGetAll(string strids, int mergePrint)
        {
            // mergePrint is sent as an Int32 next to the id string. The single result set is named
            // listtable.
            string proceName = "proc_GetReportInfoByIdsGetAll";
            DbCommand cmd = db.GetStoredProcCommand(proceName);
            db.AddInParameter(cmd, "@ids", DbType.String, strids);
            db.AddInParameter(cmd, "@mergePrint", DbType.Int32, mergePrint);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds
             , new string[] { "listtable" });
            return ds;
        }
        #endregion

        #region 查询所有ids是否出完全部报告 是否检测完毕完毕
        /// <summary>
        /// 查询所有ids是否出完全部报告 是否检测完毕完毕
        /// </summary>
        /// <param name="strids">ID数组</param>
        /// <returns></returns>
        public DataSet JudgeAllIsFinish(string strids)
        {
            // Ids go as one string. The procedure's single result set becomes listtable, and
            // reading it is left to the caller.
            string proceName = "proc_JudgeAllIsFinish";
            DbCommand cmd = db.GetStoredProcCommand(proceName);
            db.AddInParameter(cmd, "@ids", DbType.String, strids);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds
             , new string[] { "listtable" });
            return ds;
        }
        #endregion



        #region GetT_ReportCenterByYYtm
        /// <summary>
        /// 根据院方条码返回列表信息
        /// </summary>
        /// <param name="YYtm">院方条码</param>
        /// <returns></returns>
        public DataSet GetT_ReportCenterByYYtm(string YYtm)
        {
            try
            {
                // All columns for one hospital barcode, with no status filter. Returns null on
                // failure.
                string sql = @"  select * from dbo.T_ReportCenter with(nolock) where Yytm =@YYtm";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@YYtm", YYtm ?? "");
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "T_ReportCenter" });

                return ds;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 根据条码返回列表信息
        /// </summary>
        /// <param name="YYtm"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public DataSet GetT_ReportCenterByYYtm(string YYtm, string user)
        {
            try
            {
                // The report window starts one year before now. DateTime.ToString() writes it, so
                // the text follows the current culture's format.
                DateTime start = DateTime.Now;
                start = start.AddYears(-1);
                string beginsjrq = start.ToString();

                // For this one user value the start is replaced by a fixed, earlier date string.
                if (user == "291143")
                {
                    beginsjrq = "2019-03-01";
                }
                string sql = "  select * from dbo.T_ReportCenter with(nolock) where Yytm =@YYtm and  khdh=@user and ybzt in ('s','p') and bgrq>@beginsjrq and  IsReport=1 and web='1' ";
                // This user also sees status y rows, besides s and p.
                if (user == "R31050")
                {
                    sql = "  select * from dbo.T_ReportCenter with(nolock) where Yytm =@YYtm and  khdh=@user and ybzt in ('s','p','y') and bgrq>@beginsjrq and  IsReport=1 and web='1' ";
                }
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@YYtm", YYtm ?? "");
                db.AddParameter(dbCommand, "@user", user ?? "");
                // The window start is compared with bgrq, the report date, not with the receive
                // date.
                db.AddParameter(dbCommand, "@beginsjrq", beginsjrq);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "T_ReportCenter" });
                dbCommand.Dispose();
                return ds;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region GetT_ReportCenterByPhone
        /// <summary>
        /// 根据手机号返回列表信息
        /// </summary>
        /// <param name="phone">手机号</param>
        /// <returns></returns>
        public DataSet GetT_ReportCenterByPhone(string phone, int limitMonth = -6)
        {
            try
            {
                // limitMonth is expected to be negative. The default -6 gives a cutoff six months
                // back, written as yyyy-MM-dd so it applies from the start of that day. A positive
                // value moves the cutoff into the future.
                DateTime start = DateTime.Now;
                start = start.AddMonths(limitMonth);
                string dataTime = start.ToString("yyyy-MM-dd");

                // Explicit column list for one patient phone since the cutoff, newest receive date
                // first.
                string sql = @"  select [Id]
                                              ,[Source]
                                              ,[Khdh]
                                              ,[Ybid]
                                              ,[Yytm]
                                              ,[Brxm]
                                              ,[Yqdh]
                                              ,[Cdrq]
                                              ,[Ybbh]
                                              ,[Sjys]
                                              ,[Brxb]
                                              ,[Brnl]
                                              ,[Sjrq]
                                              ,[Bgrq]
                                              ,[Bh]
                                              ,[Sampleid]
                                              ,[Ybzt]
                                              ,[S_shosiptal]
                                              ,[SourceTable]
                                              ,[ReportType]
                                              ,[PageType]
                                              ,[hospitalname]
                                              ,[sjks]
                                              ,[Cyrq]
                                              ,[BedNo]
                                              ,[ReportNO]
                                              ,[AgeType]
                                              ,[PatientPhone] from dbo.T_ReportCenter with(nolock) where Sjrq>=@dataTime and PatientPhone=@PatientPhone  order by sjrq desc ";
                var dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@PatientPhone", phone);
                db.AddParameter(dbCommand, "@dataTime", dataTime);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "T_ReportCenter" });

                return ds;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region GetMixReportCenterByPhone
        public DataSet GetMixReportCenterByPhone(string phone, int limitMonth = -6)
        {
            try
            {
                // Same cutoff rule as GetT_ReportCenterByPhone.
                DateTime start = DateTime.Now;
                start = start.AddMonths(limitMonth);
                string dataTime = start.ToString("yyyy-MM-dd");

                // Union of two sources. The first is report rows whose phone matches directly,
                // skipping rows where ybid equals brxm. The second is mixed-test rows whose child
                // record carries the phone; these use child names and ids like 42_C1. Both halves
                // share column names so the union lines up, and the newest 1000 by receive date
                // are kept.
                string sql = @"select top 1000 * from ( 
  select  '' as childbarcode,a.ybid,a.Sjrq,convert(varchar(20),a.Id) as Id
        ,a.brxm as Brxm
        ,brxb as Brxb
        ,brnl as Brnl 
        ,AgeType
        ,a.PatientPhone
        ,a.ReportType 
,a.Bgrq
,a.PageType
,a.hospitalname
,a.Ybzt
  from dbo.T_ReportCenter a with(nolock)   
  where a.Sjrq>=@dataTime    and a.PatientPhone=@PatientPhone  and ybid<>brxm  
  union all
  select  b.ChildBarcode,b.barcode,a.Sjrq,Id=case isnull(ChildBarcode,'') when '' then convert(varchar(20),a.Id)  else convert(varchar(20),a.Id)+'_'+ChildBarcode end
        ,b.patientname as Brxm
        ,b.patientsex as Brxb
        ,b.patientage as Brnl 
        ,b.AgeType
        ,b.PatientPhone 
        ,a.ReportType
,a.Bgrq
,a.PageType
,a.hospitalname
,a.Ybzt
from dbo.T_ReportCenter a with(nolock)  inner join lisdb.[dbo].[FileRecieveInfoDetail] b with(nolock) 
on a.ybid=b.barcode  where a.Sjrq>=@dataTime   and  b.PatientPhone=@PatientPhone  
)t1 order by sjrq desc";

                var dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@PatientPhone", phone);
                db.AddParameter(dbCommand, "@dataTime", dataTime);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "T_ReportCenter" });

                return ds;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region GetT_ReportCenterByPhone
        /// <summary>
        /// 根据手机号返回列表信息
        /// </summary>
        /// <param name="phone">手机号</param>
        /// <returns></returns>
        public DataSet GetT_ReportCenterByPhoneInfo(string phone, int months = -6)
        {
            try
            {
                DateTime start = DateTime.Now;
                // Cutoff taken from months, as in the other phone queries. Only the identity
                // columns are returned.
                start = start.AddMonths(months);
                string dataTime = start.ToString("yyyy-MM-dd");

                string sql = @"  select  [Id]
                                              ,[Brxm]
                                              ,[Brxb]
                                              ,[Brnl]
                                              ,[AgeType]
                                              ,[PatientPhone] from dbo.T_ReportCenter with(nolock) where Sjrq>=@dataTime and PatientPhone=@PatientPhone ";
                var dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@PatientPhone", phone);
                db.AddParameter(dbCommand, "@dataTime", dataTime);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "T_ReportCenter" });

                return ds;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region // 新增 获取联机混管 GetT_ReportCenterByPhoneLogin
        /// <summary>
        /// True when either the direct phone match or the mixed-test child match finds a row since
        /// the cutoff. False for no rows or any failure.
        /// </summary>
        public bool GetT_ReportCenterByPhoneLogin(string phone, int months = -6)
        {
            try
            {
                DateTime start = DateTime.Now;
                start = start.AddMonths(months);
                string dataTime = start.ToString("yyyy-MM-dd");

                // Each branch keeps at most one id, so the result has zero to two rows.
                string sql = @"  select top 1 [Id] from dbo.T_ReportCenter with(nolock) where Sjrq>=@dataTime and PatientPhone=@PatientPhone
union all
select top 1 a.id from dbo.T_ReportCenter a with(nolock)  inner join lisdb.[dbo].[FileRecieveInfoDetail] b with(nolock) 
on a.ybid=b.barcode where a.Sjrq>=@dataTime and b.PatientPhone=@PatientPhone ";
                var dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@PatientPhone", phone);
                db.AddParameter(dbCommand, "@dataTime", dataTime);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "T_ReportCenter" });

                if (ds != null && ds.Tables[0].Rows.Count>0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion



        #region 返回医院列表
        /// <summary>
        /// 返回医院列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetHospitalList()
        {
            // Code and name pairs of the print hospital list. The first loaded table is returned.
            string proceName = string.Format(@"SELECT dh,mc FROM lisdb..xt_yymc_print ");
            DbCommand dbCommand = dbLisdb.GetSqlStringCommand(proceName);
            DataSet ds = new DataSet();
            db.LoadDataSet(dbCommand, ds
             , new string[] { "lis_source" });
            return ds.Tables[0];
        }

        /// <summary>
        /// 获取Excel数据上传列表
        /// </summary>
        /// <param name="dataTime"></param>
        /// <returns></returns>
        public DataSet GetExcelUploadData(string dataTime, string CustomerCode)
        {
            try
            {
                string sql = string.Empty;
                // Codes 100 and 1234 list uploads from every customer. Any other code sees only
                // its own uploads.
                if (CustomerCode == "100"||CustomerCode=="1234")
                {
                    sql = @"SELECT  top 10000 * FROM [LIS].[dbo].[ExcelUploadData]  where  CreateTime<=@endTime and CreateTime>=@beginTime  ";
                }
                else
                {
                    sql = @"SELECT  top 10000 * FROM [LIS].[dbo].[ExcelUploadData]  where  CreateTime<=@endTime and CreateTime>=@beginTime  and  CustomerCode=@CustomerCode ";
                }
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                // The day window runs from 00:00:01 to 23:59:59 of the given date text, which must
                // be a bare date for the appended times to form valid values. At most 10000 rows
                // come back.
                db.AddParameter(dbCommand, "@endTime", dataTime + " 23:59:59");
                db.AddParameter(dbCommand, "@beginTime", dataTime + " 00:00:01");
                db.AddParameter(dbCommand, "@CustomerCode", CustomerCode ?? "");
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "ExcelUploadData" });

                return ds;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 获取激活上传的标本是否重复
        /// </summary>
        /// <param name="ybid"></param>
        /// <returns></returns>
        public int GetExcelUploadRepeat(string ybid)
        {
            try
            {
                // Counts uploads with this exact sample id.
                string sql = @"SELECT count(*) FROM [LIS].[dbo].[ExcelUploadData]  where  Ybid=@ybid ";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@ybid", ybid ?? "");
                var count = db.ExecuteScalar(dbCommand);
                // Any non-zero count returns 1. The catch also returns 1, so a failed check is
                // treated like a duplicate.
                if (count.ToString() != "0") return 1;
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }

        }


        /// <summary>
        /// 标本是否分拣
        /// </summary>
        /// <param name="Barcode"></param>
        /// <returns></returns>
        public int CheckSortStatus(string Barcode)
        {
            // Counts rows from source 1 for this barcode that are already sorted (sortingstatus
            // not 0) or already carry a LIS sample number. Runs on dbog.
            string sql = @" select count(barcode) from lissampledb.dbo.sampleinfo where barcode=@Barcode and source=1 and  (sortingstatus<>0 or isnull (ybbhfromlis,0)<>0) ";
            DbCommand dbCommand = dbog.GetSqlStringCommand(sql);
            dbog.AddParameter(dbCommand, "@Barcode", Barcode ?? "");
            var count = dbog.ExecuteScalar(dbCommand);
            // 1 when sorted or numbered, 0 when not. Exceptions are not caught here and reach the
            // caller.
            if (count.ToString() != "0") return 1; else return 0;
        }

        /// <summary>
        /// 修改医保信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="medicalinsuranceStatus"></param>
        /// <returns></returns>
        public int UpdateLimsRecieveItemFormedicalinsurance(int id, int medicalinsuranceStatus)
        {
            // The update statements are collected in sb, item row first and sample item second.
            // The id and status are integers. The barcode and item id come from the receive-item
            // row read next.
            StringBuilder sb = new StringBuilder();
            sb.Append("update lis.dbo.FileRecieveItem set medicalinsurance=" + medicalinsuranceStatus + " where id='" + id + "'; ");
            //查询到项目
            DataTable dt = RecieveItemList(id);
            // RecieveItemList must return at least one row. Rows[0] supplies the barcode and the
            // requested item id.
            string Barcode = dt.Rows[0]["Barcode"].ToString();
            string RequestItemID = dt.Rows[0]["itemID"].ToString();
            // An empty item id stops with -1 before any sample-item statement is appended.
            if (string.IsNullOrEmpty(RequestItemID))
            { return -1; }
            //是常规组合
            if (dt.Rows[0]["IsSet"].ToString() == "1")
            {
                //直接修改组合
                sb.Append(" update lissampledb.dbo.sampleitem set medicalinsurance=" + medicalinsuranceStatus + " where Barcode='" + Barcode + "' and ItemGroupID='" + RequestItemID + "' ;");
            }
            else
            {
                //直接修改项目
                sb.Append(" update lissampledb.dbo.sampleitem set medicalinsurance=" + medicalinsuranceStatus + " where Barcode='" + Barcode + "' and ItemID='" + RequestItemID + "' ;");
            }
            // Returns 1 once both statements have been appended.
            return 1;
        }

        /// <summary>
        /// 获取接收项目信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable RecieveItemList(int id)
        {
            // The int id is concatenated, so the text holds only digits. Runs on dbtrace and
            // returns the first table.
            string proceName = @" select * from lis.dbo.FileRecieveItem where id='" + id + "' ";
            DbCommand dbCommand = dbtrace.GetSqlStringCommand(proceName);
            DataSet ds = new DataSet();
            dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "list" });
            return ds.Tables[0];
        }


        /// <summary>
        /// 上传Excel
        /// </summary>
        /// <param name="Ybid"></param>
        /// <param name="Address"></param>
        /// <param name="Cyrq"></param>
        /// <param name="Name"></param>
        /// <param name="Age"></param>
        /// <param name="Sex"></param>
        /// <param name="CardType"></param>
        /// <param name="Card"></param>
        /// <param name="Phone"></param>
        /// <param name="YbType"></param>
        /// <param name="Yytm"></param>
        /// <param name="CustomerCode"></param>
        /// <param name="Yyks"></param>
        /// <param name="Sjys"></param>
        /// <param name="Csrq"></param>
        /// <param name="Nationality"></param>
        /// <param name="IdAddress"></param>
        /// <param name="Worktype"></param>
        /// <param name="Xxcjr"></param>
        /// <returns></returns>
        public int InsertExcelUploadData(string Ybid, string Address, string Cyrq, string Name, string Age, string Sex, string CardType, string Card, string Phone, string YbType, string Yytm, string CustomerCode, string Yyks, string Sjys, string Csrq, string Nationality, string IdAddress, string Worktype, string Xxcjr, string remark)
        {

            // The sample type text decides the test items. Serum with 定量 gives the two
            // quantitative IgM and IgG antibody items. Serum with 定性 gives the two qualitative
            // ones. Anything else gives the single nucleic-acid item and keeps the sample type as
            // given. YbType must not be null, since Contains is called on it.
            List<string> itemList = new List<string>();
            string YbTypeFinal = null;
            if (YbType.Contains("血清") && YbType.Contains("定量"))
            {
                YbTypeFinal = "血清";
                itemList.Add("新型冠状病毒IgM抗体-定量");
                itemList.Add("新型冠状病毒IgG抗体-定量");
            }
            else if (YbType.Contains("血清") && YbType.Contains("定性"))
            {
                YbTypeFinal = "血清";
                itemList.Add("新型冠状病毒IgG抗体-定性");
                itemList.Add("新型冠状病毒IgM抗体-定性");
            }
            else
            {
                itemList.Add("新型冠状病毒核酸检测");
                YbTypeFinal = YbType;
            }
            // Receive-time rule: after 08:00 today the receive time is today at 13:00, otherwise
            // yesterday at 13:00. Example: 07:30 gives the previous day at 13:00, and 09:15 gives
            // the same day at 13:00.
            string datetimeString = DateTime.Now.ToString("yyyy-MM-dd") + " 08:00:00.000";
            // Convert.ToDateTime parses the built string with the current culture.
            DateTime datetime = Convert.ToDateTime(datetimeString);
            string NativePlaceRemarkFinal = null;
            //当前时间大于当日8点   接收时间为当日13点，否则为前一日13点
            if (DateTime.Compare(DateTime.Now, datetime) > 0)
            {
                NativePlaceRemarkFinal = DateTime.Now.ToString("yyyy-MM-dd 13:00:00.000");
            }
            else
            {

                NativePlaceRemarkFinal = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 13:00:00.000");
            }
            // First write: one intake header row. Fixed literals fill the fields the upload has no
            // value for, and @Address fills both workplace and PatientSection.
            string sqlString = @"INSERT INTO [lis].[dbo].[FileRecieveInfo]
           ([Barcode]           
           ,[SendDate]
           ,[RegDate]
           ,[PatientType]
           ,[PatientName]
           ,[PatientSex]
           ,[PatientAge]
           ,[AgeType]
           ,[BirthDate]
           ,[PatientPhone]
           ,[SampleType]
           ,[SampleCount]
           ,[DoctorID]
           ,[DoctorName]
           ,[ClinicalDiagnosis]
           ,[PatientBed]
           ,[GatherTime] 
           ,[Remark]
           ,[ErrorStatus]
           ,[CreateDate]
           ,[SourceType]
           ,PatientEnName
           ,DoctorTel
           ,DepartmentNo
           ,DepartmentName
           ,InspectionProject 
           ,HospitalSpecial
           ,SpecimenCharacter
           ,RequestItemNames 
           ,Archivesno	
           ,CardNo
           ,CardType 
           ,IdNumber
           ,HomeAddress 
           ,VisitDate
           ,PosorArea 
           ,Emergency 
           ,SpecprojName
           ,SpecprojCode
           ,RecieveMan
           ,Seq
           ,PacketNumber,TestTubeType,workplace,PatientSection,RecieveTime,Nationality,WorkType)
     VALUES
           (@Ybid,@SendDate,@RegDate,'0',@Name,@Sex,@Age,'1',@Csrq,@Phone,@SampleType,'1','',@Sjys,'','',@Cyrq,@Remark,0,getdate(),'2','','','','',@InspectionProject,@Yytm,'','','','','0',@Card,@IdAddress,@VisitDate,'','0','','',@Xxcjr,'0','','',@Address,@Address,@RecieveTime,@Nationality,@Worktype)";
            string sqls = sqlString;
            DbCommand dbCommands = dbog.GetSqlStringCommand(sqls);
            dbog.AddParameter(dbCommands, "@Ybid", Ybid ?? "");
            dbog.AddParameter(dbCommands, "@SendDate", DateTime.Now.ToString("yyyy-MM-dd 00:00:00"));
            dbog.AddParameter(dbCommands, "@RegDate", DateTime.Now.ToString("yyyy-MM-dd 00:00:00"));
            dbog.AddParameter(dbCommands, "@Name", Name ?? "");
            dbog.AddParameter(dbCommands, "@Sex", Sex ?? "");
            dbog.AddParameter(dbCommands, "@Age", Age ?? "");
            dbog.AddParameter(dbCommands, "@Csrq", Csrq ?? "");
            dbog.AddParameter(dbCommands, "@Phone", Phone ?? "");
            dbog.AddParameter(dbCommands, "@SampleType", YbTypeFinal ?? "");
            dbog.AddParameter(dbCommands, "@Sjys", Sjys ?? "");
            dbog.AddParameter(dbCommands, "@Cyrq", Cyrq ?? "");
            dbog.AddParameter(dbCommands, "@Remark", remark ?? "");
            dbog.AddParameter(dbCommands, "@InspectionProject", String.Join(",", itemList.ToArray()));
            dbog.AddParameter(dbCommands, "@Yytm", Yytm ?? "");
            dbog.AddParameter(dbCommands, "@Card", Card ?? "");
            dbog.AddParameter(dbCommands, "@IdAddress", IdAddress ?? "");
            dbog.AddParameter(dbCommands, "@VisitDate", DateTime.Now.ToString("yyyy-MM-dd 00:00:00"));
            dbog.AddParameter(dbCommands, "@Xxcjr", Xxcjr ?? "");
            dbog.AddParameter(dbCommands, "@Address", Address ?? "");
            dbog.AddParameter(dbCommands, "@RecieveTime", NativePlaceRemarkFinal);
            dbog.AddParameter(dbCommands, "@Nationality", Nationality ?? "");
            dbog.AddParameter(dbCommands, "@Worktype", Worktype ?? "");
            // The header insert must report exactly one row. Otherwise 0 is returned before any
            // item is written.
            int rows = dbog.ExecuteNonQuery(dbCommands);
            if (rows != 1)
            {
                return 0;
            }

            StringBuilder sb = new StringBuilder();
            // One INSERT per test item in a single batch. The item names come only from the fixed
            // itemList built above, and the barcode is one parameter shared by all the statements.
            foreach (string item in itemList)
            {
                sb.Append(@" INSERT INTO [lis].[dbo].[FileRecieveItem]
           ([Barcode]
           ,[RequestItemID]
           ,[RequestItemName]
           ,[LISItem]
           ,[IsSet]
           ,[ErrorStatus]
           ,[CreateDate]
           ,[Instrument]
            ,[CustomSetID]
           ,[CustomSetName]
            )
     VALUES
           (@Ybid,'" + item + "','" + item + "',null,null,0,getdate(),null,'" + item + "','" + item + "')");
            }

            DbCommand dbCommand = dbog.GetSqlStringCommand(sb.ToString());
            dbog.AddParameter(dbCommand, "@Ybid", Ybid ?? "");
            int result = dbog.ExecuteNonQuery(dbCommand);
            // ExecuteNonQuery sums the rows across the batch, so two items must yield 2. Any other
            // total returns 0 and skips the upload log.
            if (result != itemList.Count)
            {
                return 0;
            }

            // Third write: the upload log row that GetExcelUploadData and GetExcelUploadRepeat
            // read. YbType stores the normalised sample type, not the raw text.
            string sql = @"INSERT INTO [LIS].[dbo].[ExcelUploadData]
           ([Ybid]
           ,[Area]
           ,[Address]
           ,[Cyrq]
           ,[Name]
           ,[Age]
           ,[Sex]
           ,[CardType]
           ,[Card]
           ,[Phone]
           ,[YbType]
           ,[Yytm]
           ,[CustomerCode]
           ,[CreateTime])
     VALUES(@Ybid,'',@Address,@Cyrq,@Name,@Age,@Sex,@CardType,@Card,@Phone,@YbType,@Yytm,@CustomerCode,getdate())";
            DbCommand dbCommand1 = dbog.GetSqlStringCommand(sql);
            dbog.AddParameter(dbCommand1, "@Ybid", Ybid ?? "");
            dbog.AddParameter(dbCommand1, "@Address", Address ?? "");
            dbog.AddParameter(dbCommand1, "@Cyrq", Cyrq ?? "");
            dbog.AddParameter(dbCommand1, "@Name", Name ?? "");
            dbog.AddParameter(dbCommand1, "@Age", Age ?? "");
            dbog.AddParameter(dbCommand1, "@Sex", Sex ?? "");
            dbog.AddParameter(dbCommand1, "@CardType", CardType ?? "");
            dbog.AddParameter(dbCommand1, "@Card", Card ?? "");
            dbog.AddParameter(dbCommand1, "@Phone", Phone ?? "");
            dbog.AddParameter(dbCommand1, "@YbType", YbTypeFinal ?? "");
            dbog.AddParameter(dbCommand1, "@Yytm", Yytm ?? "");
            dbog.AddParameter(dbCommand1, "@CustomerCode", CustomerCode ?? "");
            // The log insert's row count is not checked. Reaching this point returns 1.
            int res = dbog.ExecuteNonQuery(dbCommand1);
            return 1;

        }

        /// <summary>
        /// 上传Excel
        /// </summary>
        /// <param name="Ybid"></param>
        /// <param name="Address"></param>
        /// <param name="YbType"></param>
        /// <param name="Yytm"></param>
        /// <param name="CustomerCode"></param>
        /// <returns></returns>
        public int InsertExcelUploadDataTest(string Ybid, string Address,
            string Cyrq, string Name, string Age, string Sex, string CardType,
            string Card, string Phone, string YbType, string Yytm, string CustomerCode)
        {

            // Writes only to the test log table with the raw YbType, with no intake or item rows.
            // Returns 1 whenever the insert does not throw.
            string sql = @"INSERT INTO [LIS].[dbo].[ExcelUploadDataTest]
           ([Ybid]
           ,[Area]
           ,[Address]
           ,[Cyrq]
           ,[Name]
           ,[Age]
           ,[Sex]
           ,[CardType]
           ,[Card]
           ,[Phone]
           ,[YbType]
           ,[Yytm]
           ,[CustomerCode]
           ,[CreateTime])
     VALUES(@Ybid,'',@Address,@Cyrq,@Name,@Age,@Sex,@CardType,@Card,@Phone,@YbType,@Yytm,@CustomerCode,getdate())";
            DbCommand dbCommand = dbog.GetSqlStringCommand(sql);
            dbog.AddParameter(dbCommand, "@Ybid", Ybid ?? "");
            dbog.AddParameter(dbCommand, "@Address", Address ?? "");
            dbog.AddParameter(dbCommand, "@Cyrq", Cyrq ?? "");
            dbog.AddParameter(dbCommand, "@Name", Name ?? "");
            dbog.AddParameter(dbCommand, "@Age", Age ?? "");
            dbog.AddParameter(dbCommand, "@Sex", Sex ?? "");
            dbog.AddParameter(dbCommand, "@CardType", CardType ?? "");
            dbog.AddParameter(dbCommand, "@Card", Card ?? "");
            dbog.AddParameter(dbCommand, "@Phone", Phone ?? "");
            dbog.AddParameter(dbCommand, "@YbType", YbType ?? "");
            dbog.AddParameter(dbCommand, "@Yytm", Yytm ?? "");
            dbog.AddParameter(dbCommand, "@CustomerCode", CustomerCode ?? "");
            int res = dbog.ExecuteNonQuery(dbCommand);
            return 1;

        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Barcode"></param>
        /// <returns></returns>
        public int DeleteFileRecieveInfo(string Barcode)
        {
            // Deletion is refused with -1 when the sample is already sorted or numbered, that is
            // when CheckSortStatus returns 1.
            int errCount = 0;
            errCount = CheckSortStatus(Barcode);
            if (errCount == 0)
            {
                string sql = "delete [lis].[dbo].[FileRecieveInfo] where Barcode=@Barcode";
                DbCommand dbCommand = dbog.GetSqlStringCommand(sql);
                dbog.AddParameter(dbCommand, "@Barcode", Barcode ?? "");
                int res = dbog.ExecuteNonQuery(dbCommand);
                // Dependent rows are removed only after the header delete actually removed
                // something; otherwise the method returns -1.
                if (res > 0)
                {
                    sql = " delete [lis].[dbo].[FileRecieveItem] where Barcode=@Barcode";
                    DbCommand dbCommand1 = dbog.GetSqlStringCommand(sql);
                    dbog.AddParameter(dbCommand1, "@Barcode", Barcode ?? "");
                    int res1 = dbog.ExecuteNonQuery(dbCommand1);

                    // Only unsorted sample rows are deleted. Sample items are removed only when
                    // this delete hit at least one row.
                    sql = " delete lissampledb..sampleinfo where Barcode=@Barcode and  sortingstatus=0";
                    DbCommand dbCommand2 = dbog.GetSqlStringCommand(sql);
                    dbog.AddParameter(dbCommand2, "@Barcode", Barcode ?? "");
                    res1 = dbog.ExecuteNonQuery(dbCommand2);

                    if (res1 > 0)
                    {
                        sql = " delete lissampledb..sampleItem  where Barcode=@Barcode";
                        DbCommand dbCommand3 = dbog.GetSqlStringCommand(sql);
                        dbog.AddParameter(dbCommand3, "@Barcode", Barcode ?? "");
                        res1 = dbog.ExecuteNonQuery(dbCommand3);

                    }
                    // Success is reported once the header is gone, whatever the later deletes
                    // returned.
                    return 1; 
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }

           
        }
        #endregion

        #region 单样本跟踪
        /// <summary>
        /// 单样本跟踪
        /// </summary>
        /// <returns></returns>
        public DataSet GetReportTraceList(Model_ReportTrace model)
        {
            // Trace queries run on dbtrace, and errors are rethrown. The single result set becomes
            // listtable.
            string proceName = "[dbo].[proc_QueryReportTrace]";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbtrace.AddParameter(dbCommand, "@ybid", model.Barcode);
            dbtrace.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            dbtrace.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            dbtrace.AddParameter(dbCommand, "@brxm", model.PatientName);
            dbtrace.AddParameter(dbCommand, "@hospital", model.Hospital);
            dbtrace.AddParameter(dbCommand, "@logid", model.Logid);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 跟踪明细导出筛查未知
        /// </summary>
        /// <returns></returns>
        public DataSet GetTraceDetailExport(Model_ReportTrace model)
        {
            // Same parameters as GetReportTraceList, with the export procedure.
            string proceName = "proc_TraceDetailExport";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbtrace.AddParameter(dbCommand, "@ybid", model.Barcode);
            dbtrace.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            dbtrace.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            dbtrace.AddParameter(dbCommand, "@brxm", model.PatientName);
            dbtrace.AddParameter(dbCommand, "@hospital", model.Hospital);
            dbtrace.AddParameter(dbCommand, "@logid", model.Logid);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataSet GetTraceDetailExportCount(Model_ReportTrace model)
        {
            string proceName = "proc_TraceDetailExportCount";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbtrace.AddParameter(dbCommand, "@ybid", model.Barcode);
            dbtrace.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            dbtrace.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            // These three fields are trimmed, so they must be non-null here. The other two trace
            // methods pass them untrimmed.
            dbtrace.AddParameter(dbCommand, "@brxm", model.PatientName.Trim() );
            dbtrace.AddParameter(dbCommand, "@hospital", model.Hospital.Trim());
            dbtrace.AddParameter(dbCommand, "@logid", model.Logid.Trim());
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region 根据YBID获取跟踪
        /// <summary>
        /// 根据YBID获取跟踪
        /// </summary>
        /// <param name="strybid">ID数组</param>
        /// <returns></returns>
        public DataSet GetReportTraceListByYbid(string strybid)
        {
            string proceName = "proc_GetReportTraceListByYbid";
            DbCommand cmd = dbtrace.GetStoredProcCommand(proceName);
            // strybid is trimmed before it is sent, so it must be non-null.
            dbtrace.AddParameter(cmd, "@ybid", strybid.Trim());
            DataSet ds = new DataSet();
            dbtrace.LoadDataSet(cmd, ds
             , new string[] { "listtable" });
            return ds;
        }
        #endregion

        #region 根据样本标本处理流程
        public DataSet GetSampleTraceById(string id)
        {
            // The single result set of the processing procedure becomes Sample.
            string proceName = "Proc_Sample_Processing";
            DbCommand cmd = dbtrace.GetStoredProcCommand(proceName);
            db.AddParameter(cmd, "@id", id);
            DataSet ds = new DataSet();
            db.LoadDataSet(cmd, ds
             , new string[] { "Sample" });
            return ds;
        }
        #endregion

     
        #region 根据RepNo返回数据
        /// <summary>
        /// 根据RepNo返回数据
        /// </summary>
        /// <param name="strybid">ID数组</param>
        /// <returns></returns>
        public DataSet GetOrinalPicByYbid(string strybid)
        {
            string proceName = "proc_getOriganalPic";
            // Runs on dbog. The result set is named listtable.
            DbCommand cmd = dbog.GetStoredProcCommand(proceName);
            dbog.AddParameter(cmd, "@ybid", strybid);
            DataSet ds = new DataSet();
            dbog.LoadDataSet(cmd, ds
             , new string[] { "listtable" });
            return ds;
        }
        #endregion

        #region 质控品和患者对比列表
        /// <summary>
        /// 质控品和患者对比列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetQueryHeSuanByExcel(string startDate, string endDate)
        {
            // The procedure name carries its database prefix. Two result sets load in order as a
            // and b.
            string proceName = "Lisdb..proc_QueryHeSuanByExcel";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbtrace.AddParameter(dbCommand, "@beginsjrq", startDate);
            dbtrace.AddParameter(dbCommand, "@endsjrq", endDate);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "a", "b" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion


        #region 质控品和患者对比列表 v2
        /// <summary>
        /// 质控品和患者对比列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetQueryItemResultXls(string groupid)
        {
            try
            {
                // Up to 1000 rows of one group, ordered by xh.
                string sql = @"SELECT TOP 1000 *
  FROM [BraviliaReportServer].[dbo].[ItemResultXls] where groupid=@groupid order by xh asc";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@groupid", groupid);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds, new string[] { "table" });

                
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                // Failures are rewrapped with the method name in the message, and the new
                // exception's inner exception is the original's InnerException.
                throw new Exception("GetQueryItemResultXls: " + ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// 获取项目统计的数据范围来源
        /// </summary>
        /// <returns></returns>
        public DataTable GetQueryXmTjSource(string khdh)
        {
            try
            {
                // khdhs holds pipe-delimited codes, and the pattern '%|code|%' matches whole
                // entries only. With khdhs "|A1|B2|", khdh B2 matches and B does not. The first
                // match wins.
                string sql = @"SELECT TOP 1 [groupid]
                  ,[procName]
                  ,[khdhs]
                  ,[menuName]  
              FROM [BraviliaReportServer].[dbo].[ItemResultXlsClientSource] where khdhs like '%|' + @khdh + '|%' ";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@khdh", khdh);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds, new string[] { "table" });

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetQueryXmTjSource: " + ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Mix : Lisdb..proc_QueryXmTjByExcel
        /// </summary>
        /// <returns></returns>
        public DataSet GetQueryXmTjByExcel(string startDate, string endDate, string khdh,string procname= "Lisdb..proc_QueryXmTjByExcel")
        {
            // The procedure name comes from the argument and defaults to the LIS item-statistics
            // procedure. All three arguments are sent as strings.
            string proceName = procname;
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbtrace.AddParameter(dbCommand, "@beginrq", startDate);
            dbtrace.AddParameter(dbCommand, "@endrq", endDate);
            dbtrace.AddParameter(dbCommand, "@khdh", khdh);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "a" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// XGRNA 调用一次
        /// </summary>
        /// <returns></returns>
        public DataSet GetQueryXGRNAByExcel(string searchRq)
        {
            // Runs on db with one date string. Two result sets load as a and b.
            string proceName = "Lisdb..sp_xg_query";
            DbCommand dbCommand = db.GetStoredProcCommand(proceName);
            db.AddParameter(dbCommand, "@rq", searchRq);
            DataSet ds = new DataSet();
            try
            {
                db.LoadDataSet(dbCommand, ds
             , new string[] { "a", "b" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion


        #region 异常数据列表
        /// <summary>
        /// 异常数据列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetReportQueryYiChang(Model_ReportTrace model)
        {
            // model.PatientName is sent as @typeValue, so the model's name field carries the
            // anomaly type here.
            string proceName = "Lisdb..proc_QueryYiChang";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbtrace.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            dbtrace.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            dbtrace.AddParameter(dbCommand, "@hospital", model.Hospital);
            dbtrace.AddParameter(dbCommand, "@typeValue", model.PatientName);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 异常数据列表 统计
        /// </summary>
        /// <returns></returns>
        public DataSet GetReportQueryYiChangCount(Model_ReportTrace model)
        {
            // Count companion of GetReportQueryYiChang, with identical parameters.
            string proceName = "Lisdb..proc_QueryYiChangCount";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbtrace.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            dbtrace.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            dbtrace.AddParameter(dbCommand, "@hospital", model.Hospital);
            dbtrace.AddParameter(dbCommand, "@typeValue", model.PatientName);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region 外送管理的外送申请单
        /// <summary>
        /// 外送申请单列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetReportSelectApplyListNew(Model_ReportTrace model, int userType = 2)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // A barcode search overrides every other filter. It matches by prefix on either
                // the barcode or the hospital barcode field HospitalSpecial.
                if (!string.IsNullOrEmpty(model.Barcode))
                {
                    sb.Append(" and ( barcode  like @Barcode + '%'  or  HospitalSpecial  like @Barcode + '%'  )  ");
                }
                else
                {
                    // Without a barcode, each non-empty filter appends one AND clause. The
                    // SendDate bounds are inclusive, the name is a prefix match, and the item text
                    // is a substring match.
                    if (!string.IsNullOrEmpty(model.BeginCreateDate))
                    {
                        sb.Append(" and SendDate>=@BeginCreateDate  ");
                    }
                    if (!string.IsNullOrEmpty(model.EndCreateDate))
                    {
                        sb.Append(" and SendDate<=@EndCreateDate  ");
                    }
                    if (!string.IsNullOrEmpty(model.PatientName))
                    {
                        sb.Append(" and PatientName like @PatientName + '%'  ");

                    }
                    if (!string.IsNullOrEmpty(model.xmContent))
                    {
                        sb.Append(" and InspectionProject like '%' + @xmContent + '%'  ");

                    }
                    if (!string.IsNullOrEmpty(model.errorStatus))
                    {
                        sb.Append(" and errorStatus = @errorStatus  ");

                    }
                }

                string sqlString = "";
                // userType 2 requires a hospital scope and returns null without one. Other user
                // types may query all hospitals when Hospital is empty.
                if (userType == 2)
                {
                    if (string.IsNullOrEmpty(model.Hospital))
                    {
                        return null;
                    }
                    else if (model.Hospital.Contains(","))
                    {
                        // A comma list such as "A00001,B00002" is split by the
                        // StringConvertToTable function and matched against the first six barcode
                        // characters. Codes that are not six characters long never match.
                        sqlString = @"SELECT ErrorStatus,PatientNo,doctorname,SampleType,SendDate,Barcode,PatientName,PatientSex=case PatientSex when '1' then '男' when '2' then '女' else '其他' end,PatientAge=((CONVERT(varchar(10),PatientAge) +case AgeType when '1' then '岁'  when '2' then '月'  when '3' then '周'  when '4' then '天' when '5' then '时'  else '' end)),HospitalSpecial,GatherTime,case isnull(DepartmentName, '') when '' then isnull(PatientSection,'') else isnull(DepartmentName, '') end as DepartmentName,PatientBed,InspectionProject,RequestItemNames,Remark,SourceType=case SourceType when '0' then '邮件解析' when '1' then '其它' when '2' then '接口' when '3' then '艾物流' else '其他' end 
                                FROM [lis].[dbo].[FileRecieveInfo] a 
                            inner join [lis].dbo.StringConvertToTable(@Hospital,',','',1) b on substring(a.barcode,1,6)=b.fcode  where  1=1";
                    }
                    else
                    {
                        // A single hospital code matches any barcode that begins with it.
                        sqlString = @"SELECT ErrorStatus,PatientNo,doctorname,SampleType,SendDate,Barcode,PatientName,PatientSex=case PatientSex when '1' then '男' when '2' then '女' else '其他' end,PatientAge=((CONVERT(varchar(10),PatientAge) +case AgeType when '1' then '岁'  when '2' then '月'  when '3' then '周'  when '4' then '天' when '5' then '时'  else '' end)),HospitalSpecial,GatherTime,case isnull(DepartmentName, '') when '' then isnull(PatientSection,'') else isnull(DepartmentName, '') end as DepartmentName,PatientBed,InspectionProject,RequestItemNames,Remark,SourceType=case SourceType when '0' then '邮件解析' when '1' then '其它' when '2' then '接口' when '3' then '艾物流' else '其他' end 
                                FROM [lis].[dbo].[FileRecieveInfo] WHERE Barcode like @Hospital + '%' ";
                    }
                }
                else
                {

                    if (string.IsNullOrEmpty(model.Hospital))
                    {
                        // Sex '1' shows 男 and '2' shows 女. Age gets a unit from AgeType: 1 岁
                        // years, 2 月 months, 3 周 weeks, 4 天 days, 5 时 hours. The department falls
                        // back to PatientSection, and SourceType 0 to 3 become text labels.
                        sqlString = @"SELECT ErrorStatus,PatientNo,doctorname,SampleType,SendDate,Barcode,PatientName,PatientSex=case PatientSex when '1' then '男' when '2' then '女' else '其他' end,PatientAge=((CONVERT(varchar(10),PatientAge) +case AgeType when '1' then '岁'  when '2' then '月'  when '3' then '周'  when '4' then '天' when '5' then '时'  else '' end)),HospitalSpecial,GatherTime,case isnull(DepartmentName, '') when '' then isnull(PatientSection,'') else isnull(DepartmentName, '') end as DepartmentName,PatientBed,InspectionProject,RequestItemNames,Remark,SourceType=case SourceType when '0' then '邮件解析' when '1' then '其它' when '2' then '接口' when '3' then '艾物流' else '其他' end  FROM [lis].[dbo].[FileRecieveInfo]   where  1=1 ";
                    }
                    else
                    {
                        sqlString = @"SELECT ErrorStatus,PatientNo,doctorname,SampleType,SendDate,Barcode,PatientName,PatientSex=case PatientSex when '1' then '男' when '2' then '女' else '其他' end,PatientAge=((CONVERT(varchar(10),PatientAge) +case AgeType when '1' then '岁'  when '2' then '月'  when '3' then '周'  when '4' then '天' when '5' then '时'  else '' end)),HospitalSpecial,GatherTime,case isnull(DepartmentName, '') when '' then isnull(PatientSection,'') else isnull(DepartmentName, '') end as DepartmentName,PatientBed,InspectionProject,RequestItemNames,Remark,SourceType=case SourceType when '0' then '邮件解析' when '1' then '其它' when '2' then '接口' when '3' then '艾物流' else '其他' end 
                                FROM [lis].[dbo].[FileRecieveInfo] a 
                            inner join [lis].dbo.StringConvertToTable(@Hospital,',','',1) b on substring(a.barcode,1,6)=b.fcode  where  1=1";
                    }

                }

                // Each scope query already ends in a WHERE condition, either "1=1" or the barcode
                // prefix, so every appended filter can start with AND.
                string newSql = sqlString + sb.ToString();

                DbCommand dbCommand = dbtrace.GetSqlStringCommand(newSql);
                // Every parameter is always added, with nulls turned into empty strings, so the
                // text can refer to any subset of them.
                dbtrace.AddParameter(dbCommand, "@Barcode", model.Barcode ?? "");
                dbtrace.AddParameter(dbCommand, "@BeginCreateDate", model.BeginCreateDate ?? "");
                dbtrace.AddParameter(dbCommand, "@EndCreateDate", model.EndCreateDate ?? "");
                dbtrace.AddParameter(dbCommand, "@PatientName", model.PatientName ?? "");
                dbtrace.AddParameter(dbCommand, "@xmContent", model.xmContent ?? "");
                dbtrace.AddParameter(dbCommand, "@errorStatus", model.errorStatus ?? "");
                dbtrace.AddParameter(dbCommand, "@Hospital", model.Hospital ?? "");
                DataSet ds = new DataSet();
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "FileRecieveInfo" });
                return ds;
            }
            catch (Exception)
            {
                // null covers both a missing hospital for userType 2 and any failure during the
                // query.
                return null;
            }

        }
        #endregion

        #region 根据外送申请单 返回图像

        /// <summary>
        /// 根据外送申请单 返回图像 2012.4以后
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataSet GetReportSelectApplyList_112014(Model_ReportTrace model)
        {
            // Export procedure for intake records. The model's xmContent and errorStatus are
            // passed as well, and the result loads as listtable.
            string proceName = "Lis..proc_QuerySelectApply_ExportUnify";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbog.AddParameter(dbCommand, "@ybid", model.Barcode);
            dbog.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            dbog.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            dbog.AddParameter(dbCommand, "@brxm", model.PatientName);
            dbog.AddParameter(dbCommand, "@hospital", model.Hospital);
            dbog.AddParameter(dbCommand, "@logid", model.Logid);
            dbog.AddParameter(dbCommand, "@xmContent", model.xmContent);
            dbog.AddParameter(dbCommand, "@errorStatus", model.errorStatus);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        public DataSet GetReportSelectApplyCount_112014(Model_ReportTrace model)
        {
            // Count companion of the export list, with the same eight parameters.
            string proceName = "Lis..proc_QuerySelectApplyCount_ExportUnify";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbog.AddParameter(dbCommand, "@ybid", model.Barcode);
            dbog.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            dbog.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            dbog.AddParameter(dbCommand, "@brxm", model.PatientName);
            dbog.AddParameter(dbCommand, "@hospital", model.Hospital);
            dbog.AddParameter(dbCommand, "@logid", model.Logid);
            dbog.AddParameter(dbCommand, "@xmContent", model.xmContent);
            dbog.AddParameter(dbCommand, "@errorStatus", model.errorStatus);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataSet GetReportSelectApplyItem(string Barcode)
        {
            // Intake items for one barcode. The result set is named listtable.
            string proceName = "Lis..proc_QuerySelectApplyItem";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbog.AddParameter(dbCommand, "@Barcode", Barcode);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// 根据外送申请单 返回图像 2012.4以后
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataSet GetReportSampleApplyList(Model_ReportTrace model)
        {
            // Sample-intake list. The model's vflag is passed through as @vflag.
            string proceName = "Lissampledb..proc_QuerySampleApply";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbog.AddParameter(dbCommand, "@ybid", model.Barcode);
            dbog.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            dbog.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            dbog.AddParameter(dbCommand, "@brxm", model.PatientName);
            dbog.AddParameter(dbCommand, "@hospital", model.Hospital);
            dbog.AddParameter(dbCommand, "@logid", model.Logid);
            dbog.AddParameter(dbCommand, "@vflag", model.vflag);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 获取接收异常
        /// </summary>
        /// <returns></returns>
        public DataSet GetReportSelectErrorList(Model_ReportTrace model)
        {
            string proceName = "Lisdb..proc_QuerySelectError";
            DbCommand dbCommand = db.GetStoredProcCommand(proceName);
            db.AddParameter(dbCommand, "@ybid", model.Barcode);
            db.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            db.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            db.AddParameter(dbCommand, "@brxm", model.PatientName);
            db.AddParameter(dbCommand, "@hospital", model.Hospital);
            db.AddParameter(dbCommand, "@logid", model.Logid);
            // model.PatientAge carries the dropdown value for this procedure.
            db.AddParameter(dbCommand, "@DropdownValue", model.PatientAge);

            // @reportType is added only when PatientSex differs from "". Null also differs, so a
            // null value is still added.
            if (model.PatientSex != "")
            {
                db.AddParameter(dbCommand, "@reportType", model.PatientSex);
            }
            DataSet ds = new DataSet();
            try
            {
                db.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataSet GetReportSelectErrorCount(Model_ReportTrace model)
        {
            // Count companion of GetReportSelectErrorList, with the same optional @reportType
            // rule.
            string proceName = "Lisdb..proc_QuerySelectErrorCount";
            DbCommand dbCommand = db.GetStoredProcCommand(proceName);
            db.AddParameter(dbCommand, "@ybid", model.Barcode);
            db.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            db.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            db.AddParameter(dbCommand, "@brxm", model.PatientName);
            db.AddParameter(dbCommand, "@hospital", model.Hospital);
            db.AddParameter(dbCommand, "@logid", model.Logid);
            db.AddParameter(dbCommand, "@DropdownValue", model.PatientAge);
            if (model.PatientSex != "")
            {
                db.AddParameter(dbCommand, "@reportType", model.PatientSex);
            }

            DataSet ds = new DataSet();
            try
            {
                db.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 根据外送申请单 返回图像 2012.4以后
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataSet GetReportSelectInputList(Model_ReportTrace model)
        {
            // Input list from the sample database, run on dbtrace.
            string proceName = "LisSampleDB..proc_QuerySelectInput";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbtrace.AddParameter(dbCommand, "@ybid", model.Barcode);
            dbtrace.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            dbtrace.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            dbtrace.AddParameter(dbCommand, "@brxm", model.PatientName);
            dbtrace.AddParameter(dbCommand, "@hospital", model.Hospital);
            dbtrace.AddParameter(dbCommand, "@logid", model.Logid);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        public DataSet GetReportSelectInputCount(Model_ReportTrace model)
        {
            // Count companion of GetReportSelectInputList, with the same six parameters.
            string proceName = "LisSampleDB..proc_QuerySelectInputCount";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            dbtrace.AddParameter(dbCommand, "@ybid", model.Barcode);
            dbtrace.AddParameter(dbCommand, "@beginsjrq", model.BeginCreateDate);
            dbtrace.AddParameter(dbCommand, "@endsjrq", model.EndCreateDate);
            dbtrace.AddParameter(dbCommand, "@brxm", model.PatientName);
            dbtrace.AddParameter(dbCommand, "@hospital", model.Hospital);
            dbtrace.AddParameter(dbCommand, "@logid", model.Logid);
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        public DataSet GetReportSelectInputItem(string Barcode)
        {
            string proceName = "LisSampleDB..proc_QuerySelectInputItem";
            DbCommand dbCommand = dbtrace.GetStoredProcCommand(proceName);
            // The barcode is wrapped in single quotes before it is sent, for example B1 is sent as
            // 'B1'.
            dbtrace.AddParameter(dbCommand, "@Barcode", ("'" + Barcode + "'"));
            DataSet ds = new DataSet();
            try
            {
                dbtrace.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataSet ExcelReportSelectInputItem(string Barcode)
        {

            try
            {
                // Barcode is a comma list. Each value becomes @barcode0, @barcode1 and so on in
                // the IN clause.
                string sql = @"select * from  [LisSampleDB].[dbo].[SampleItem] where  barcode in({0})";
                DbCommand dbCommand = dbtrace.GetSqlStringCommand(sql);
                dbCommand.CommandText = string.Format(sql, AddInListParameters(dbtrace, dbCommand, "barcode", SplitInList(Barcode)));
                DataSet ds = new DataSet();
                dbtrace.LoadDataSet(dbCommand, ds
                 , new string[] { "listtable" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region 异常消息列表
        /// <summary>
        /// 异常消息列表
        /// </summary>
        /// <param name="iCurrentPageIndex">iCurrentPageIndex</param>
        /// <param name="iPageSize">iPageSize</param>
        /// <param name="userName">userName</param>
        /// <param name="flag">flag</param>
        /// <returns></returns>
        public DataSet GetYcOrTjListInfo(int iCurrentPageIndex, int iPageSize, string userName, bool flag)
        {
            string proceName = "proc_GetYcOrTjListInfo";
            // Turns a 1-based page into an inclusive row range: StartIndex = (page-1)*size+1 and
            // EndIndex = (page-1)*size+size. Example: page 3 with size 20 gives rows 41 to 60, and
            // page 1 gives 1 to size.
            DbCommand dbCommand = db.GetStoredProcCommand(proceName);
            //分页
            db.AddInParameter(dbCommand, "@StartIndex", DbType.Int32, ((iCurrentPageIndex - 1) * iPageSize + 1));
            db.AddInParameter(dbCommand, "@EndIndex", DbType.Int32, ((iCurrentPageIndex - 1) * iPageSize + iPageSize));
            db.AddInParameter(dbCommand, "@userName", DbType.String, userName);
            // flag is sent as @DoCount.
            db.AddInParameter(dbCommand, "@DoCount", DbType.Boolean, flag);
            DataSet ds = new DataSet();
            db.LoadDataSet(dbCommand, ds
             , new string[] { "listtable" });
            return ds;
        }
        #endregion

        #region 获取组送检单位检验科代码
        /// <summary>
        /// 获取组送检单位检验科代码
        /// </summary>
        /// <returns></returns>
        public DataSet GetReportSourceAndKhdh(string yqdh, string cdrq, string ybbh)
        {
            // First report row for the instrument, date and sample-number triple.
            string proceName = "SELECT top 1 * FROM BraviliaReportServer..T_ReportCenter with (nolock) WHERE Yqdh = @yqdh AND Cdrq = @cdrq AND Ybbh = @ybbh ";
            DbCommand dbCommand = db.GetSqlStringCommand(proceName);
            db.AddParameter(dbCommand, "@yqdh", yqdh);
            db.AddParameter(dbCommand, "@cdrq", cdrq);
            db.AddParameter(dbCommand, "@ybbh", ybbh);
            DataSet ds = new DataSet();
            db.LoadDataSet(dbCommand, ds
                 , new string[] { "lis_source" });
            return ds;
        }

        #endregion

        #region 获取是否显示一致性按钮
        /// <summary>
        /// 获取是否显示一致性按钮
        /// </summary>
        /// <returns></returns>
        public DataSet Gett_parm_info()
        {
            // A single count cell, non-zero when the bgd-xssco parameter row exists.
            string proceName = string.Format(@"select count(*) from t_parm_info with(nolock) where dh='bgd-xssco'");
            DbCommand dbCommand = dbLisdb.GetSqlStringCommand(proceName);
            DataSet ds = new DataSet();
            dbLisdb.LoadDataSet(dbCommand, ds
                 , new string[] { "list" });
            return ds;
        }
        #endregion

        #region 一致性确认报告
        /// <summary>
        /// 一致性确认报告
        /// </summary>
        /// <returns></returns>
        public DataSet Gett_parm_info_Sco()
        {
            // Full rows of the same parameter code.
            string proceName = string.Format(@"select * from t_parm_info with(nolock) where dh='bgd-xssco'");
            DbCommand dbCommand = dbLisdb.GetSqlStringCommand(proceName);
            DataSet ds = new DataSet();
            dbLisdb.LoadDataSet(dbCommand, ds
                 , new string[] { "list" });
            return ds;
        }
        #endregion

        #region 根据不同实验查询仪器
        /// <summary>
        /// 根据不同实验查询仪器
        /// </summary>
        /// <returns></returns>
        public DataSet Gett_parm_info_yqdh(string yqdh)
        {
            // Instrument parameter rows whose mc contains yqdh, limited to one lx category. A null
            // yqdh becomes "" and then matches every row in that category.
            string proceName = @"select mc,* from t_parm_info where  dh like  '%使用仪器%' and mc like  '%' + @yqdh + '%' and lx ='常规A5(检测方法)'";
            DbCommand dbCommand = dbLisdb.GetSqlStringCommand(proceName);
            dbLisdb.AddParameter(dbCommand, "@yqdh", yqdh ?? "");
            DataSet ds = new DataSet();
            dbLisdb.LoadDataSet(dbCommand, ds
                 , new string[] { "list" });
            return ds;
        }
        #endregion

        #region 获取应上传的shosiptal数据
        /// <summary>
        ///  获取应上传的shosiptal数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportShosiptalByParameters(string Barcode, string TypeBarcode, string reportType)
        {
            try
            {
                // TypeBarcode selects the key column: "1" uses ybid, "2" uses the hospital barcode
                // yytm, and anything else uses the report number repno. The initial text equals
                // the "1" case. Only rows with a non-empty S_shosiptal count.
                string sql = "SELECT TOP 1  S_shosiptal  FROM  BraviliaReportServer.dbo.T_ReportCenter WITH ( NOLOCK ) WHERE ybid = @Barcode AND ReportType = @ReportType AND ISNULL(S_shosiptal,'') <> '' ";
                if (TypeBarcode == "1")//条形码
                {
                    sql = "SELECT TOP 1  S_shosiptal  FROM  BraviliaReportServer.dbo.T_ReportCenter WITH ( NOLOCK ) WHERE ybid = @Barcode AND ReportType = @ReportType AND ISNULL(S_shosiptal,'') <> '' ";
                }
                else if (TypeBarcode == "2")//院内条码
                {
                    sql = "SELECT TOP 1  S_shosiptal  FROM  BraviliaReportServer.dbo.T_ReportCenter WITH ( NOLOCK ) WHERE yytm = @Barcode AND ReportType = @ReportType AND ISNULL(S_shosiptal,'') <> '' ";
                }
                else //报告号
                {
                    sql = "SELECT TOP 1  S_shosiptal  FROM  BraviliaReportServer.dbo.T_ReportCenter WITH ( NOLOCK ) WHERE repno = @Barcode AND ReportType = @ReportType AND ISNULL(S_shosiptal,'') <> '' ";
                }
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@Barcode", Barcode);
                db.AddParameter(dbCommand, "@ReportType", reportType);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "lis_shosiptal" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetReportShosiptalByYbidAndReport: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region 获取应上传的shosiptal数据--ReportType


        /// <summary>
        /// 用IP和从shosiptal查出的报告类型 判断是否要传到上海
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportTypeFromShosiptal(string Barcode, string TypeBarcode, Database dbFromShosiptal)
        {
            try
            {
                // Same key selection as GetReportShosiptalByParameters, but run on the database
                // passed in. Returns ReportType and Source of the first match.
                string sql = "SELECT TOP 1  ReportType ,Source  FROM  BraviliaReportServer.dbo.T_ReportCenter WITH ( NOLOCK ) WHERE ybid = @Barcode ";
                if (TypeBarcode == "1")//条形码
                {
                    sql = "SELECT TOP 1  ReportType ,Source  FROM  BraviliaReportServer.dbo.T_ReportCenter WITH ( NOLOCK ) WHERE ybid = @Barcode ";
                }
                else if (TypeBarcode == "2")//院内条码
                {
                    sql = "SELECT TOP 1  ReportType ,Source  FROM  BraviliaReportServer.dbo.T_ReportCenter WITH ( NOLOCK ) WHERE yytm = @Barcode ";
                }
                else //报告号
                {
                    sql = "SELECT TOP 1  ReportType ,Source  FROM  BraviliaReportServer.dbo.T_ReportCenter WITH ( NOLOCK ) WHERE repno = @Barcode ";
                }
                DbCommand dbCommand = dbFromShosiptal.GetSqlStringCommand(sql);
                dbFromShosiptal.AddParameter(dbCommand, "@Barcode", Barcode);
                DataSet ds = new DataSet();
                dbFromShosiptal.LoadDataSet(dbCommand, ds, new string[] { "lis_TypeFromShosiptal" });
                //判断条形码对应的报告是否为常规报告(下面不会判断为特白的)(如果为常规报告 判断根据 IP判断是否传送)
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetReportTypeFromShosiptal: " + ex.Message, ex.InnerException);
            }
        }



        /// <summary>
        /// 根据条形码 查出相应信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetInfoFromShosiptal(string Barcode, string ReportType, Database dbFromShosiptal)
        {
            try
            {
                // Runs on the caller's database and returns the first report row for this barcode
                // and report type.
                string sql = "SELECT TOP 1  Bzlbid,Sampleid,Source  FROM  BraviliaReportServer.dbo.T_ReportCenter WITH ( NOLOCK ) WHERE ybid = @Barcode AND  ReportType = @ReportType";
                DbCommand dbCommand = dbFromShosiptal.GetSqlStringCommand(sql);
                dbFromShosiptal.AddParameter(dbCommand, "@Barcode", Barcode);
                dbFromShosiptal.AddParameter(dbCommand, "@ReportType", ReportType);
                DataSet ds = new DataSet();
                dbFromShosiptal.LoadDataSet(dbCommand, ds, new string[] { "lis_TypeFromShosiptal" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetInfoFromShosiptal: " + ex.Message, ex.InnerException);
            }
        }
        #endregion







        #region 查找合并打印的IDS
        /// <summary>
        /// 查找合并打印的IDS
        /// </summary>
        /// <returns></returns>
        public DataTable GetMergeIdsByBarcode(string Barcode)
        {
            try
            {
                // Routine reports (常规报告) for this barcode that are issued (IsReport 1) and whose
                // PDFFileType is not 1. Their ids are the merge candidates.
                string sql = @"SELECT Id FROM  BraviliaReportServer.dbo.T_ReportCenter WITH ( NOLOCK ) WHERE  Ybid = @Barcode AND ReportType = '常规报告' AND IsReport = '1' AND PDFFileType <> '1' ";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@Barcode", Barcode);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds, new string[] { "lis_GetMergeIdsByBarcode" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetMergeIdsByBarcode: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region 从文件服务器取特殊的PDF路径
        /// <summary>
        /// 从文件服务器取特殊的PDF路径
        /// </summary>
        /// <returns></returns>
        public DataTable GetSpecialPDFPath(string Source, string ReportType, string Bglx, string FileType)
        {
            try
            {
                // Runs on the static hzdb handle. Returns the first path for this source, report
                // type and file type.
                string sql = @"SELECT TOP 1  FilePath  FROM  BraviliaReportServer.dbo.T_ReportFile WHERE Source = @Source AND                                                ReportType = @ReportType AND FileType = @FileType";

                DbCommand dbCommand = hzdb.GetSqlStringCommand(sql);
                hzdb.AddParameter(dbCommand, "@Source", Source);
                hzdb.AddParameter(dbCommand, "@ReportType", ReportType);
                hzdb.AddParameter(dbCommand, "@FileType", FileType);
                DataSet ds = new DataSet();
                hzdb.LoadDataSet(dbCommand, ds, new string[] { "lis_GetSpecialPDFPath" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetSpecialPDFPath: " + ex.Message, ex.InnerException);
            }
        }
        #endregion


        #region 查询报告路由信息(二/三级实验室)
        /// <summary>
        ///  查询报告路由信息(二/三级实验室)
        /// </summary>
        /// <returns></returns>
        public DataTable CheckReportAttribute(int reportid)
        {
            try
            {
                // Initialises the application settings factory from web config when its Connection
                // is empty, before the routing procedure runs.
                if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
                {
                    Configuration.ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new Configuration.WebConfigApplicationSettings());
                }
                DbCommand dbCommand = db.GetStoredProcCommand("proc_ReportRouting");
                db.AddParameter(dbCommand, "@ReportId", reportid);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "ReportAttr" });
                // null when the procedure returns no table or no rows; otherwise the first table.
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0] == null || ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("CheckReportAttribute: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region --CRM报告导出列表信息
        /// <summary>
        /// --CRM报告导出列表信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportDataForExcel(string CustomerCode, string ReportType, string BeginReceivedDate, string EndReceivedDate,
            string BeginReportDate, string EndReportDate, string txtYbid, string txtBrxm, int PageIndex, int PageSize, string Flag)
        {
            try
            {
                string proceName = "proc_GetReportDataForExcel";
                DbCommand dbCommand = db.GetStoredProcCommand(proceName);
                db.AddInParameter(dbCommand, "@CustomerCode", DbType.String, CustomerCode);
                db.AddInParameter(dbCommand, "@ReportType", DbType.String, ReportType);
                db.AddInParameter(dbCommand, "@BeginReceivedDate", DbType.String, BeginReceivedDate);
                db.AddInParameter(dbCommand, "@EndReceivedDate", DbType.String, EndReceivedDate);
                db.AddInParameter(dbCommand, "@BeginReportDate", DbType.String, BeginReportDate);
                db.AddInParameter(dbCommand, "@EndReportDate", DbType.String, EndReportDate);
                db.AddInParameter(dbCommand, "@txtYbid", DbType.String, txtYbid);
                db.AddInParameter(dbCommand, "@txtBrxm", DbType.String, txtBrxm);
                db.AddInParameter(dbCommand, "@PageIndex", DbType.Int32, PageIndex);
                db.AddInParameter(dbCommand, "@PageSize", DbType.Int32, PageSize);
                db.AddInParameter(dbCommand, "@Flag", DbType.String, Flag);
                // @OtherParm is always sent as an empty string.
                db.AddInParameter(dbCommand, "@OtherParm", DbType.String, "");
                DataSet ds = new DataSet();
                // The timeout is raised to 1000 seconds for this export.
                dbCommand.CommandTimeout = 1000;
                db.LoadDataSet(dbCommand, ds, new string[] { "t_excel" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetCRMReportDataExport:" + ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// 账单-报告导出-每个委托单位分配导出字段
        /// </summary>
        /// <param name="type">列表"list" 导出"excel"</param>
        /// <returns></returns>
        public DataTable GetCRMReportDataExportField(string hoscode, string type)
        {
            try
            {
                string proceName = "proc_GetCRMReportDataExportField";
                // Runs on hzdb. The result set is t_exportField.
                DbCommand dbCommand = hzdb.GetStoredProcCommand(proceName);
                hzdb.AddInParameter(dbCommand, "@hoscode", DbType.String, hoscode);
                hzdb.AddInParameter(dbCommand, "@type", DbType.String, type);
                DataSet ds = new DataSet();
                hzdb.LoadDataSet(dbCommand, ds, new string[] { "t_exportField" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetCRMReportDataExportField: " + ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// --CRM报告导出列表信息 泛重
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportDataForExcel_Fzbl(string CustomerCode, string BeginReceivedDate, string EndReceivedDate,
            string BeginReportDate, string EndReportDate, string txtYbid, string txtBrxm, int PageIndex, int PageSize, string Flag)
        {
            try
            {
                string proceName = "proc_GetReportDataForExcel_Fzbl";
                DbCommand dbCommand = db.GetStoredProcCommand(proceName);
                db.AddInParameter(dbCommand, "@CustomerCode", DbType.String, CustomerCode);
                db.AddInParameter(dbCommand, "@BeginReceivedDate", DbType.String, BeginReceivedDate);
                db.AddInParameter(dbCommand, "@EndReceivedDate", DbType.String, EndReceivedDate);
                db.AddInParameter(dbCommand, "@BeginReportDate", DbType.String, BeginReportDate);
                db.AddInParameter(dbCommand, "@EndReportDate", DbType.String, EndReportDate);
                db.AddInParameter(dbCommand, "@txtYbid", DbType.String, txtYbid);
                db.AddInParameter(dbCommand, "@txtBrxm", DbType.String, txtBrxm);
                db.AddInParameter(dbCommand, "@PageIndex", DbType.Int32, PageIndex);
                db.AddInParameter(dbCommand, "@PageSize", DbType.Int32, PageSize);
                db.AddInParameter(dbCommand, "@Flag", DbType.String, Flag);
                DataSet ds = new DataSet();
                // Same 1000-second timeout and paging parameters as the main export, without a
                // report-type filter.
                dbCommand.CommandTimeout = 1000;
                db.LoadDataSet(dbCommand, ds, new string[] { "t_Fzblexcel" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetReportDataForExcel_Fzbl:" + ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// 云闪协电子回单  113,983 迁移到中心库
        /// </summary>
        /// <param name="CustomerCode"></param>
        /// <param name="BeginReceivedDate"></param>
        /// <param name="EndReceivedDate"></param>
        /// <param name="BeginReportDate"></param>
        /// <param name="EndReportDate"></param>
        /// <param name="txtYbid"></param>
        /// <param name="txtBrxm"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="Flag"></param>
        /// <returns></returns>
        public DataTable GetReportDataForExcel_ysxs(string CustomerCode, string BeginReceivedDate, string EndReceivedDate,
            string BeginReportDate, string EndReportDate, string txtYbid, string txtBrxm, int PageIndex, int PageSize, string Flag)
        {
            try
            {
                string proceName = "proc_GetReportDataForExcel_ysxs_113983";
                DbCommand dbCommand = db.GetStoredProcCommand(proceName);
                db.AddInParameter(dbCommand, "@CustomerCode", DbType.String, CustomerCode);
                db.AddInParameter(dbCommand, "@BeginReceivedDate", DbType.String, BeginReceivedDate);
                db.AddInParameter(dbCommand, "@EndReceivedDate", DbType.String, EndReceivedDate);
                db.AddInParameter(dbCommand, "@BeginReportDate", DbType.String, BeginReportDate);
                db.AddInParameter(dbCommand, "@EndReportDate", DbType.String, EndReportDate);
                db.AddInParameter(dbCommand, "@txtYbid", DbType.String, txtYbid);
                db.AddInParameter(dbCommand, "@txtBrxm", DbType.String, txtBrxm);
                db.AddInParameter(dbCommand, "@PageIndex", DbType.Int32, PageIndex);
                db.AddInParameter(dbCommand, "@PageSize", DbType.Int32, PageSize);
                db.AddInParameter(dbCommand, "@Flag", DbType.String, Flag);
                DataSet ds = new DataSet();
                // Same parameter set and timeout as GetReportDataForExcel_Fzbl, with its own
                // procedure and result table.
                dbCommand.CommandTimeout = 1000;
                db.LoadDataSet(dbCommand, ds, new string[] { "t_ysxs_113983" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetReportDataForExcel_Fzbl:" + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region 查询模板
        /// <summary>
        /// 模板查询
        /// </summary>
        /// <param name="source"></param>
        /// <param name="title"></param>
        /// <param name="pagetype"></param>
        /// <param name="modelType">1专项2自定义3下载</param>
        /// <returns></returns>
        public DataTable GetModelInfo(string source, string title, string pagetype, string specialModel, string modelType)
        {
            try
            {
                string proceName = "proc_GetModelInfo";
                // Runs on hzdb with all five arguments sent as strings. The first table is
                // returned.
                DbCommand dbCommand = hzdb.GetStoredProcCommand(proceName);
                hzdb.AddInParameter(dbCommand, "@source", DbType.String, source);
                hzdb.AddInParameter(dbCommand, "@title", DbType.String, title);
                hzdb.AddInParameter(dbCommand, "@pagetype", DbType.String, pagetype);
                hzdb.AddInParameter(dbCommand, "@specialModel", DbType.String, specialModel);
                hzdb.AddInParameter(dbCommand, "@modelType", DbType.String, modelType);
                DataSet ds = new DataSet();
                hzdb.LoadDataSet(dbCommand, ds, new string[] { "t_GetModelInfo" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetModelInfo: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region proc_GetJcffAndJcyq
        public string GetJcffAndJcyq(string yqdh, string cdrq, string ybbh, string merage)
        {
            try
            {
                string proceName = "proc_GetJcffAndJcyq";
                // Returns the first row's modelFlag, or "none" when the procedure returns no rows.
                DbCommand dbCommand = dbLisdb.GetStoredProcCommand(proceName);
                dbLisdb.AddInParameter(dbCommand, "@yqdh", DbType.String, yqdh);
                dbLisdb.AddInParameter(dbCommand, "@cdrq", DbType.String, cdrq);
                dbLisdb.AddInParameter(dbCommand, "@ybbh", DbType.String, ybbh);
                dbLisdb.AddInParameter(dbCommand, "@merage", DbType.String, merage);
                DataSet ds = new DataSet();
                dbLisdb.LoadDataSet(dbCommand, ds, new string[] { "t_proc_GetJcffAndJcyq" });
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0]["modelFlag"].ToString();
                }
                return "none";
            }
            catch (Exception ex)
            {
                throw new Exception("proc_GetJcffAndJcyq: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region 取对账明细数据
        /// <summary>
        /// 取对账明细数据
        /// </summary>
        /// <param name="CustomerCode"></param>
        /// <param name="txtMonthSjrq"></param>
        /// <returns></returns>
        public DataTable GetAccountStatements(string CustomerCode, string txtMonthSjrq, string FeatureType, string Organization = "1001", int AccountType = 1)
        {
            try
            {
                // An empty or null Organization falls back to 1001.
                if (string.IsNullOrEmpty(Organization))
                {
                    Organization = "1001";
                }

                #region 处理模板
                string proceName = "RptAccountsDetail";//对账明细
                // AccountType 2 selects the summary procedure; every other value selects the
                // detail procedure.
                if (AccountType == 2)
                {
                    proceName = "RptAccountsGather";//对账汇总
                }
                else
                {
                    proceName = "RptAccountsDetail";//对账明细
                }
                #endregion

                DbCommand dbCommand = Accountdb.GetStoredProcCommand(proceName);
                // 180-second timeout for the account statement query.
                dbCommand.CommandTimeout = 180;
                // The customer code is sent as @Barcode.
                Accountdb.AddInParameter(dbCommand, "@Barcode", DbType.String, CustomerCode);
                Accountdb.AddInParameter(dbCommand, "@SampleDate", DbType.String, txtMonthSjrq);
                Accountdb.AddInParameter(dbCommand, "@Organization", DbType.String, Organization);
                Accountdb.AddInParameter(dbCommand, "@FeatureType", DbType.String, FeatureType);
                DataSet ds = new DataSet();
                Accountdb.LoadDataSet(dbCommand, ds, new string[] { "t_excel" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetList: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region 数据服务器 取客户代码与Organization对应值
        /// <summary>
        /// 取客户代码与Organization对应值
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrganizationbyHoscode(string CustomerCode)
        {
            try
            {
                // Organization and name of the hospital with this code, read through Accountdb.
                string sql = @"SELECT TOP 1 Organization,Name  FROM  braviliaCRM.dbo.Hospital WITH ( NOLOCK ) WHERE Code = @Hospital ";
                DbCommand dbCommand = Accountdb.GetSqlStringCommand(sql);
                Accountdb.AddParameter(dbCommand, "@Hospital", CustomerCode);
                DataSet ds = new DataSet();
                Accountdb.LoadDataSet(dbCommand, ds, new string[] { "Organization" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetOrganizationFromHospital: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region 获取crm冻结的客户
        /// <summary>
        /// 获取crm冻结的客户
        /// </summary>
        /// <returns></returns>
        public DataTable GetCrmFrozenKh(int FrozenState, string Organization = null)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(@"SELECT  code,FrozenState,FrozenTime  FROM  braviliaCRM.dbo.Hospital WITH ( NOLOCK ) WHERE 1=1 and FrozenState=@FrozenState ");
                // The Organization clause is appended only when a value is given. The
                // @Organization parameter is added either way and may then carry null.
                if (!string.IsNullOrEmpty(Organization))
                {
                    sb.Append(" and Organization = @Organization");
                }

                DbCommand dbCommand = Accountdb.GetSqlStringCommand(sb.ToString());
                Accountdb.AddParameter(dbCommand, "@Organization", Organization);
                Accountdb.AddParameter(dbCommand, "@FrozenState", FrozenState);

                DataSet ds = new DataSet();
                Accountdb.LoadDataSet(dbCommand, ds, new string[] { "Hospital" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetCrmFrozenKh: " + ex.Message, ex.InnerException);
            }
        }
        #endregion
        #region 账单明细模板
        /// <summary>
        /// 账单明细模板
        /// </summary>
        /// <returns></returns>
        public string GetInvoiceDetailTemplate(string Organization, string txtMonthSjrq, string CustomerCode)
        {
            string ReturnStr = "Default";
            try
            {
                DataSet ds = new DataSet();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Template priority: the month bill's template (ID 1) for this organization, month
                // and hospital comes before the hospital's default (ID 2), and empty templates are
                // skipped. The chosen value is then looked up in ApplicationDD for its
                // Description.
                sb.Append(@"SELECT [Description] from Common.ApplicationDD where BaseDDType='DBInvoiceDetailTemplate' and Value in");
                sb.Append(@"(SELECT TOP 1 InvoiceDetailTemplate FROM (");
                sb.Append(@"SELECT TOP 1 InvoiceDetailTemplate,1 AS ID  FROM braviliaCRM.dbo.FBill WITH (NOLOCK) WHERE Organization=@Organization and MonthCode=@MonthCode and Hospital = @Hospital ");
                sb.Append(@"UNION ALL  ");
                sb.Append(@"SELECT TOP 1 InvoiceDetailTemplate,2 AS ID  FROM braviliaCRM.dbo.Hospital WITH ( NOLOCK ) WHERE  Code = @Hospital ");
                sb.Append(@") AS A WHERE ISNULL(A.InvoiceDetailTemplate,'') <>'' ORDER BY ID ASC)");
                DbCommand dbCommand = Accountdb.GetSqlStringCommand(sb.ToString());

                Accountdb.AddParameter(dbCommand, "@Organization", Organization);
                Accountdb.AddParameter(dbCommand, "@MonthCode", txtMonthSjrq);
                Accountdb.AddParameter(dbCommand, "@Hospital", CustomerCode);

                Accountdb.LoadDataSet(dbCommand, ds, new string[] { "ApplicationDD" });
                // "Default" is returned when no row matches or the Description is empty.
                if (ds != null && ds.Tables["ApplicationDD"] != null && ds.Tables["ApplicationDD"].Rows.Count > 0)
                {
                    if (string.IsNullOrEmpty(ds.Tables["ApplicationDD"].Rows[0]["Description"].ToString()))
                    {
                        ReturnStr = "Default";
                    }
                    else
                    {
                        ReturnStr = ds.Tables["ApplicationDD"].Rows[0]["Description"].ToString();
                    }
                }
                return ReturnStr;
            }
            catch (Exception ex)
            {
                throw new Exception("GetInvoiceDetailTemplate: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region 取对账明细标题
        /// <summary>
        /// 取对账明细标题
        /// </summary>
        /// <param name="FeatureType">区分类型</param>
        /// <returns></returns>
        public DataTable GetAccountTitle(string FeatureType, int AccountType = 1)
        {
            try
            {
                // Any AccountType other than 2 is normalised to 1 before it is sent.
                if (AccountType != 2)
                {
                    AccountType = 1;
                }

                string proceName = "RptAccountsTitle";
                DbCommand dbCommand = Accountdb.GetStoredProcCommand(proceName);
                Accountdb.AddInParameter(dbCommand, "@FeatureType", DbType.String, FeatureType);
                Accountdb.AddInParameter(dbCommand, "@AccountType", DbType.Int32, AccountType);
                DataSet ds = new DataSet();
                Accountdb.LoadDataSet(dbCommand, ds, new string[] { "title" });
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetList: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region 根据医院代码获取医院名称
        /// <summary>
        /// 根据医院代码获取医院名称
        /// </summary>
        /// <param name="hospital"></param>
        /// <returns></returns>
        public DataTable GetHospitalName(string hospital)
        {
            // Code and name for one hospital code.
            string proceName = string.Format(@"SELECT dh,mc FROM lisdb..xt_yymc_print WHERE dh=@hospital ");
            DbCommand dbCommand = dbLisdb.GetSqlStringCommand(proceName);
            db.AddParameter(dbCommand, "@hospital", hospital);
            DataSet ds = new DataSet();
            db.LoadDataSet(dbCommand, ds
                 , new string[] { "lis_source" });
            return ds.Tables[0];
        }
        #endregion

        #region  判断是否为上海专供医院
        /// <summary>
        /// 判断是否为上海专供医院
        /// </summary>
        /// <param name="khdh"></param>
        /// <returns></returns>
        public bool GetSpecialReportByKhdh(string khdh)
        {
            try
            {
                // True when an active template row (StatusID 1, ReportWay 2) exists for this
                // customer code.
                string Sql = @"SELECT * from ReportTemplateFormat where StatusID='1' and ReportWay='2' and HospitalCode=@khdh";
                DbCommand dbCommand = dbLisdb.GetSqlStringCommand(Sql);
                dbLisdb.AddParameter(dbCommand, "@khdh", khdh ?? "");
                DataSet dsBookNo = new DataSet();
                dbLisdb.LoadDataSet(dbCommand, dsBookNo, new string[] { "PatientList" });
                return dsBookNo.Tables[0].Rows.Count > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw new Exception("GetSpecialReportByKhdh: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region 根据条码返回对应的patientid
        /// <summary>
        /// 根据条码返回对应的patientid
        /// </summary>
        /// <param name="ybid"></param>
        /// <returns></returns>
        public DataTable GetPatientListByYytmAndKhdh(string ybid)
        {
            try
            {
                // Distinct patient ids recorded for this sample id in the LIS sample table.
                string Sql = @"SELECT distinct patientid  FROM lis_ybxx WHERE ybid=@ybid";
                DbCommand dbCommand = dbLisdb.GetSqlStringCommand(Sql);
                dbLisdb.AddParameter(dbCommand, "@ybid", ybid ?? "");
                DataSet dsBookNo = new DataSet();
                dbLisdb.LoadDataSet(dbCommand, dsBookNo, new string[] { "PatientList" });
                return dsBookNo.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetPatientListByYytmBrxmAndKhdh: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region 获取beizhu
        public DataTable GetYbxxBeizhu(string ybid)
        {
            try
            {
                // Remark (beizhu) rows for this sample id.
                string Sql = @"SELECT beizhu  FROM lis_ybxx WHERE ybid=@ybid";
                DbCommand dbCommand = dbLisdb.GetSqlStringCommand(Sql);
                dbLisdb.AddParameter(dbCommand, "@ybid", ybid ?? "");
                DataSet dsBookNo = new DataSet();
                dbLisdb.LoadDataSet(dbCommand, dsBookNo, new string[] { "PatientList" });
                return dsBookNo.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("GetPatientListByYytmBrxmAndKhdh: " + ex.Message, ex.InnerException);
            }
        }
        #endregion

        #region 返回上海专供报告所需数据
        /// <summary>
        /// 返回上海专供报告所需数据
        /// </summary>
        /// <param name="patientid"></param>
        /// <param name="khdh"></param>
        /// <param name="templateNO"></param>
        /// <returns></returns>
        public DataSet GetShangHaiSpecialReport(string patientid, string khdh, string templateNO)
        {
            DataSet ds = new DataSet();
            // Three result sets load in order as Exam, Patient and PatientExamList. The parameter
            // names are given without the @ prefix.
            DbCommand dbCommand = dbLisdb.GetStoredProcCommand("ShanghaiTSBGD");
            dbLisdb.AddParameter(dbCommand, "patientid", patientid);
            dbLisdb.AddParameter(dbCommand, "Khdh", khdh);
            dbLisdb.AddParameter(dbCommand, "TemplateNO", templateNO);
            string[] tableArr = new string[] { "Exam", "Patient", "PatientExamList" };
            dbLisdb.LoadDataSet(dbCommand, ds, tableArr);
            return ds;
        }
        #endregion

        #region 返回上海专供报告模板
        /// <summary>
        /// 返回上海专供报告模板
        /// </summary>
        /// <param name="templateNO"></param>
        /// <returns></returns>
        public DataSet GetShangHaiSpecialReportFormat(string templateNO)
        {
            // Template file body for one template number.
            string sql = @"SELECT top 1 FormatFileBody from ReportTemplate WHERE TemplateNO=@templateNO";
            DbCommand dbCommand = dbLisdb.GetSqlStringCommand(sql);
            dbLisdb.AddParameter(dbCommand, "@templateNO", templateNO ?? "");
            DataSet ds = new DataSet();
            dbLisdb.LoadDataSet(dbCommand, ds
             , new string[] { "list" });
            return ds;
        }
        #endregion

        #region  返回regioncode
        /// <summary>
        /// 查询出regioncode
        /// </summary>
        /// <param name="hoscode"></param>
        /// <returns></returns>
        public string GetRegionCodeByHosCode(string hoscode)
        {
            // Only the first six characters of hoscode are used. Substring runs before the try, so
            // a null code or one shorter than six characters throws instead of returning "".
            DbCommand cmd = Accountdb.GetSqlStringCommand("SELECT *  FROM [braviliaCRM].[dbo].[v_hospitalregion3]  where HosCode=@HosCode ");
            Accountdb.AddParameter(cmd, "@HosCode", hoscode.Substring(0, 6));
            try
            {
                DataSet ds = new DataSet();
                Accountdb.LoadDataSet(cmd, ds, new string[] { "HosRegion" });
                if (ds != null && ds.Tables["HosRegion"] != null && ds.Tables["HosRegion"].Rows.Count > 0)
                {
                    // First region code found, or "" for no row or a query failure.
                    return ds.Tables["HosRegion"].Rows[0]["RegionCode"].ToString();
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion





        #region 羊抗体-浙江的txt文件下载
        /// <summary>
        /// 羊抗体-浙江的txt文件下载
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>       
        public DataTable GetHangZhouTxt_146051(string ids)
        {
            // Each value in the comma list becomes @ybid0, @ybid1 and so on. Returns null when no
            // row comes back.
            string proceName = @"select * from  blsjk.dbo.t_tctbgd where Ybid in ( {0} )";
            DbCommand dbCommand = dbLisdb.GetSqlStringCommand(proceName);
            dbCommand.CommandText = string.Format(proceName, AddInListParameters(dbLisdb, dbCommand, "ybid", SplitInList(ids)));
            DataSet ds = new DataSet();
            dbLisdb.LoadDataSet(dbCommand, ds, new string[] { "list" });
            try
            {
                if (ds != null && ds.Tables["list"] != null && ds.Tables["list"].Rows.Count > 0)
                {
                    return ds.Tables["list"];
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        #endregion
        #region 通过医院代码首字母判断大区
        /// <summary>
        /// 通过医院代码判断大区
        /// </summary>
        /// <param name="hosDh"></param>
        /// <returns></returns>
        public string GetAreaByHosDh(string hosDh)
        {
            // A region code from the CRM view wins; without one, the first character of the
            // hospital code decides. Example: region "1005" gives 北京, and no region with a code
            // starting with K gives 成都.
            string area = "";
            string regioncode = GetRegionCodeByHosCode(hosDh);
            if (!string.IsNullOrEmpty(regioncode))
            {
                area = GetAreaByRegion(regioncode.Trim());// 转换大区
            }
            else
            {
                // Reached only when the region lookup returned "". Since that lookup already took
                // six characters, hosDh is long enough here.
                area = GetArea(hosDh.Substring(0, 1));// 转换大区
            }
            return area;
        }

        /// <summary>
        /// 转Region 到地区
        /// </summary>
        /// <param name="regioncode"></param>
        /// <returns></returns>
        public string GetAreaByRegion(string regioncode)
        {
            // Exact match on region codes 1001 to 1020. 1010 and any other value give an empty
            // string.
            switch (regioncode)
            {
                case "1001":
                    return "杭州";
                case "1002":
                    return "上海";
                case "1003":
                    return "合肥";
                case "1004":
                    return "济南";
                case "1005":
                    return "北京";
                case "1006":
                    return "南昌";
                case "1007":
                    return "福州";
                case "1008":
                    return "长春";
                case "1009":
                    return "南京";
                case "1011":
                    return "沈阳";
                case "1012":
                    return "郑州";
                case "1013":
                    return "长沙";
                case "1014":
                    return "武汉";
                case "1015":
                    return "成都";
                case "1016":
                    return "广州";
                case "1017":
                    return "昆明";
                case "1018":
                    return "天津";
                case "1019":
                    return "西安";
                case "1020":
                    return "三明";
                default:
                    break;

            }
            return string.Empty;
        }
        public string GetArea(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
                return "";
            // Upper-casing lets lower-case letters match, for example "k" gives 成都. Several keys
            // share a city: 8 and X, F and G, B and C. Unknown keys give "".
            switch (code.ToUpper())
            {
                case "1":
                    return "杭州";
                case "2":
                    return "南京";
                case "3":
                    return "福州";
                case "4":
                    return "济南";
                case "5":
                    return "合肥";
                case "6":
                    return "上海";
                case "7":
                    return "南昌";
                case "8":
                case "X":
                    return "长沙";
                case "F":
                    return "长春";
                case "G":
                    return "长春";
                case "N":
                    return "郑州";
                case "B":
                    return "北京";
                case "C":
                    return "北京";
                case "D":
                    return "天津";
                case "W":
                    return "武汉";
                case "H":
                    return "沈阳";
                case "K":
                    return "成都";
                case "R":
                    return "广州";
                case "Q":
                    return "昆明";

            }
            return "";
        }
        #endregion
        #region 质控监测

        /// <summary>
        /// Static handle for the hzConnection setting, created once for the type and shared by
        /// every instance.
        /// </summary>
        private static readonly Database hzdb = Database.CreateDatabase(ConfigurationManager.AppSettings["hzConnection"]);


        /// <summary>
        /// 获取报告审核日志
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportReview(string MonthLike, string UserNameLike)
        {
            // Review log rows whose batch code and reviewer name contain the given text. An empty
            // argument makes the pattern "%%", which matches any non-null value.
            string proceName = "SELECT * "
            + "FROM dbo.T_ReportReview "
            + "WHERE BatchCode LIKE @MonthLike "
            + "AND ReviewerName LIKE @UserNameLike; ";

            DbCommand dbCommand = db.GetSqlStringCommand(proceName);
            db.AddParameter(dbCommand, "@MonthLike", "%" + MonthLike + "%");
            db.AddParameter(dbCommand, "@UserNameLike", "%" + UserNameLike + "%");
            DataSet ds = new DataSet();
            db.LoadDataSet(dbCommand, ds, new string[] { "review" });
            // null when no table was loaded; otherwise the review table.
            if (ds == null || ds.Tables.Count == 0)
            {
                return null;
            }

            return ds.Tables[0];
        }

        /// <summary>
        /// 保存报告审核日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="operatorName"></param>
        /// <returns></returns>
        public bool SetReportReview(int id, string operatorName)
        {

            // Blank operator names are rejected before any update runs.
            if (string.IsNullOrWhiteSpace(operatorName))
            {
                return false;
            }

            string proceName = "UPDATE dbo.T_ReportReview "
            + "SET IsReview=1, ReviewTime=GETDATE(), OperatorName=@Name "
            + "WHERE Id=@Id; ";
            DbCommand dbCommand = db.GetSqlStringCommand(proceName);
            db.AddParameter(dbCommand, "@Id", id);
            db.AddParameter(dbCommand, "@Name", operatorName);
            // false when no row has this id, true when at least one row was updated.
            int i = db.ExecuteNonQuery(dbCommand);
            if (i == 0)
            {
                return false;
            }
            return true;
        }
        #endregion


        /// <summary>
        /// Static handle for crmConnection, shared by the account, organization, frozen-customer,
        /// template and region queries.
        /// </summary>
        private static readonly Database Accountdb = Database.CreateDatabase(ConfigurationManager.AppSettings["crmConnection"]);


        #region web端用
        /// <summary>
        /// 返回单条列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetT_ReportCenterByID(string Id, string user)
        {
            try
            {
                // Normal users see only their own customer's published reports: status s or p,
                // IsReport 1 and web 1.
                string sql = "  select * from dbo.T_ReportCenter with(nolock) where Id =@Id and  khdh=@user and Ybzt in('s','p') and IsReport=1 and web='1' ";
                // These four user values drop the customer filter and can open any published
                // report by id.
                if (user == "999111" || user == "XG0000" || user == "dsj.xm" || user == "CRO")
                {
                    sql = "  select * from dbo.T_ReportCenter with(nolock) where Id =@Id and Ybzt in('s','p') and IsReport=1 and web='1' ";
                }
                else if (user == "R31050")
                {
                    // This user also sees status y, still limited to its own customer.
                    sql = "  select * from dbo.T_ReportCenter with(nolock) where Id =@Id and  khdh=@user and Ybzt in('s','p','y') and IsReport=1 and web='1' ";
                }
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                db.AddParameter(dbCommand, "@Id", Id ?? "");
                db.AddParameter(dbCommand, "@user", user ?? "");
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "T_ReportCenter" });

                return ds;
            }
            catch (Exception)
            {
                return null;
            }

        }
        #endregion

        #region 根据地区返回报告
        /// <summary>
        /// 根据地区返回报告
        /// </summary>
        /// <returns></returns>
        public DataSet GetT_ReportCenterByIDArea(string Id, string area)
        {
            try
            {
                // area is the app-settings key of the connection, and a new Database is created on
                // every call.
                string connect = ConfigurationManager.AppSettings[area];
                Database dbArea = Database.CreateDatabase(connect);
                string sql = "  select * from dbo.T_ReportCenter with(nolock) where Id =@Id and Ybzt in('s','p') and IsReport=1 and web='1' ";
                DbCommand dbCommand = dbArea.GetSqlStringCommand(sql);
                dbArea.AddParameter(dbCommand, "@Id", Id ?? "");

                DataSet ds = new DataSet();
                dbArea.LoadDataSet(dbCommand, ds
                 , new string[] { "T_ReportCenter" });
                dbCommand.Dispose();
                return ds;
            }
            catch (Exception)
            {
                return null;
            }

        }
        #endregion

        #region 旧报告查看
        /// <summary>
        /// 旧报告查看
        /// </summary>
        /// <param name="ybbh">样本编号</param>
        /// <returns></returns>
        public DataSet GetOldShowPdf(string ybbh)
        {
            // Maps an old-system sample number to published report ids through its byh field.
            // Returns null on failure.
            DbCommand dbCommand = dbLisdb.GetSqlStringCommand("	SELECT b.Id FROM lisdb..xj_ybxx AS A  , BraviliaReportServer..T_ReportCenter as b where a.byh=b.Ybid   and ( b.Ybzt='s' or  b.Ybzt='p' )  and a.ybbh=@ybbh");
            dbLisdb.AddParameter(dbCommand, "@ybbh", ybbh);
            try
            {
                DataSet ds = new DataSet();
                dbLisdb.LoadDataSet(dbCommand, ds, new string[] { "T_ReportCenter" });
                return ds;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 返回最新的判定值
        /// <summary>
        /// 返回最新的判定值
        /// </summary>
        /// <returns></returns>
        public DataTable GetJudgeVelraRex(string SourceString, string RemarkString)
        {
            try
            {
                DataTable dt = null;
                //主要是从远端拿到数据
                string connString = ConfigurationManager.AppSettings["crmConnection"];
                // Builds its own handle from crmConnection instead of using Accountdb.
                Database conn = Database.CreateDatabase(connString);
                {
                    string sql = string.Empty;
                    // With a remark, rows must also contain that text; without one, all rows of
                    // the source are returned. Both orders put the newest JudgeId first.
                    if (!string.IsNullOrEmpty(RemarkString))
                    {
                        sql = @"select * from [braviliaCRM].[dbo].[T_SignificantPositiveJudgeVelraRex] where Source=@Source and  Remark like '%' + @Remark + '%'  order by  JudgeId desc ";
                    }
                    else
                    {
                        sql = @"select * from [braviliaCRM].[dbo].[T_SignificantPositiveJudgeVelraRex] where Source=@Source  order by  JudgeId desc ";
                    }
                    DbCommand da = conn.GetSqlStringCommand(sql);
                    conn.AddParameter(da, "@Source", SourceString ?? "");
                    conn.AddParameter(da, "@Remark", RemarkString ?? "");
                    DataSet ds = new DataSet();
                    // No table names are given, so the result is read back by index from
                    // Tables[0].
                    conn.LoadDataSet(da, ds);
                    dt = ds.Tables[0];
                }
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region 专属打印功能
        /// <summary>
        /// 专属打印功能
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public DataSet GetProductXGRNAReportPrintList(Mode_ReportCenter model, string ids, string[] childbarcodes
            , bool isgroup = false, string SampleAddress = null, string SampleType = null)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Two halves are built. Product rows come here when ids are given or there are no
                // child barcodes; child rows come below when ids are empty or child barcodes
                // exist. So ids only gives product rows by id, and child barcodes only gives child
                // rows. Both gives their union, and neither gives both halves filtered by dates.
                // childbarcodes must be non-null whenever ids is empty.
                if (!string.IsNullOrEmpty(ids) || childbarcodes.Length == 0)
                {
                    // Product columns come from the product intake table, joined on barcode. xmcdz
                    // is the first LIS result for the report's instrument, date and sample number.
                    sb.Append(@" SELECT t.Source,
--prod.*,
prod.productname as productname,
prod.SampleAddressBH as SampleAddressBH,
prod.ToTestUnit as ToTestUnit,
prod.SoureAreaName as SoureAreaName,
prod.ProductBatchNumber as ProductBatchNumber,  
prod.ProductionTime as ProductionTime,
prod.ProductType as ProductType,
prod.SampleBH as SampleBH,
prod.sampletype as sampletype,
prod.CollectSamplePerson as CollectSamplePerson,
prod.SampleAddress as SampleAddress, 
prod.barcode,
prod.collectsampletime, 
prod.HSCode,
prod.ContainerNo,

'' as rowgroup,t.bgrq,t.cyrq,(select top 1 xmcdz from lisdb..lis_xmcdz where yqdh=t.yqdh and cdrq=t.cdrq and ybbh=t.ybbh) as  xmcdz,
 beizhu= t.remark 
          FROM BraviliaReportServer..T_ReportCenter as t  WITH ( NOLOCK ) 
inner join [lisdb].[dbo].[ProductRecieveInfoDetail] as prod WITH ( NOLOCK ) on prod.Barcode=t.ybid
where t.bglx like 'ORFLAB%' and 1=1  and t.khdh=@Hospital ");

                    if (!string.IsNullOrEmpty(ids))
                    {
                        // {0} is filled later with the id parameter names.
                        sb.Append(" and t.Id IN ( {0} ) ");
                    }
                    else
                    {

                        // Without ids, each non-empty date bound adds one filter. Report dates
                        // fall back to cdrq when bgrq is NULL.
                        if (!string.IsNullOrEmpty(model.Beginbgrq))
                        {
                            sb.Append(" and isnull(t.bgrq,t.cdrq)>=@Beginbgrq ");
                        }
                        if (!string.IsNullOrEmpty(model.Endbgrq))
                        {
                            sb.Append(" and isnull(t.bgrq,t.cdrq)<=@Endbgrq ");
                        }
                        if (!string.IsNullOrEmpty(model.Beginsjrq))
                        {
                            sb.Append(" and t.sjrq>=@Beginsjrq ");
                        }
                        if (!string.IsNullOrEmpty(model.Endsjrq))
                        {
                            sb.Append(" and t.sjrq<=@Endsjrq ");
                        }
                    }

                    // Grouped printing narrows the half to one sample address and one sample type,
                    // with NULL compared as "".
                    if (isgroup)
                    {
                        sb.Append(" and (isnull(prod.SampleAddress,'')=@SampleAddress   ) ");

                    }
                    if (isgroup)
                    {
                        sb.Append(" and (isnull(prod.SampleType,'')=@SampleType   ) ");

                    }
                }

                StringBuilder sb2 = new StringBuilder();
                if (string.IsNullOrEmpty(ids) || (childbarcodes != null && childbarcodes.Length > 0))
                {
                    // Child intake fields are aliased onto the product column names so both halves
                    // line up for the union. For example patientname becomes productname and
                    // childbarcode becomes barcode. The child's remark wins over the report remark
                    // when it is non-empty.
                    sb2.Append(@" SELECT t.Source,
--prod.*,
  Child.patientname   as productname,
 Child.idnumber  as SampleAddressBH,
 Child.patientsection  as ToTestUnit,
 Child.doctorname  as SoureAreaName,
 Child.ChildNationality  as ProductBatchNumber,  
 Child.childbirthdate  as ProductionTime,
 Child.homeaddress  as ProductType,
 Child.patientphone  as SampleBH,
 Child.sampletype  as sampletype,
 Child.recieveman as CollectSamplePerson,
 Child.SampleAddress  as SampleAddress, 
 child.childbarcode as barcode,
 child.gathertime as collectsampletime, 
 child.idnumber as HSCode, 
 child.homeaddress as ContainerNo, 
'' as rowgroup,t.bgrq,t.cyrq,(select top 1 xmcdz from lisdb..lis_xmcdz where yqdh=t.yqdh and cdrq=t.cdrq and ybbh=t.ybbh) as  xmcdz,
 beizhu=case isnull(child.remark,'') when '' then t.remark  else child.remark end
          FROM BraviliaReportServer..T_ReportCenter as t  WITH ( NOLOCK )  
inner join  lisdb..FileRecieveInfoDetail as Child WITH ( NOLOCK ) on t.ybid=Child.Barcode
where t.bglx like 'ORFLAB%' and 1=1  and t.khdh=@Hospital ");
                    if (childbarcodes.Length > 0)
                    {
                        // {1} is filled later with the child barcode parameter names.
                        sb2.Append(" and Child.childbarcode IN ( {1} ) ");
                    }
                    else
                    {

                        if (!string.IsNullOrEmpty(model.Beginbgrq))
                        {
                            sb2.Append(" and isnull(t.bgrq,t.cdrq)>=@Beginbgrq ");
                        }
                        if (!string.IsNullOrEmpty(model.Endbgrq))
                        {
                            sb2.Append(" and isnull(t.bgrq,t.cdrq)<=@Endbgrq ");
                        }
                        if (!string.IsNullOrEmpty(model.Beginsjrq))
                        {
                            sb2.Append(" and t.sjrq>=@Beginsjrq ");
                        }
                        if (!string.IsNullOrEmpty(model.Endsjrq))
                        {
                            sb2.Append(" and t.sjrq<=@Endsjrq ");
                        }

                    }
                    if (isgroup)
                    {
                        sb2.Append(" and (isnull(child.SampleAddress,'')=@SampleAddress   ) ");

                    }
                    if (isgroup)
                    {
                        sb2.Append(" and (isnull(child.SampleType,'')=@SampleType   ) ");

                    }
                }

                string newSql = "";
                // When both halves exist they are joined with union all; otherwise the one that
                // was built is used alone.
                if (!string.IsNullOrEmpty(sb.ToString()) && !string.IsNullOrEmpty(sb2.ToString()))
                {
                    newSql = sb.ToString() + " union all " + sb2.ToString();
                }
                else
                {
                    newSql = sb.ToString() + sb2.ToString();
                }

                // The combined rows are wrapped in an outer select so they can be ordered by
                // barcode.
                DbCommand dbCommand = db.GetSqlStringCommand(" select * from (" + newSql + ") t order by barcode asc");
                // Both placeholders are filled in one Format call. The distinct prefixes keep the
                // id and childbarcode parameter names apart, and an empty list yields "". Example:
                // ids "5,6" and one child barcode give "@id0,@id1" and "@childbarcode0".
                dbCommand.CommandText = string.Format(dbCommand.CommandText,
                    AddInListParameters(db, dbCommand, "id", SplitInList(ids)),
                    AddInListParameters(db, dbCommand, "childbarcode", childbarcodes ?? new string[0]));
                // All filter parameters are always added, with nulls as empty strings, whether or
                // not their clause was appended.
                db.AddParameter(dbCommand, "@Hospital", model.Hospital ?? "");
                db.AddParameter(dbCommand, "@Beginbgrq", model.Beginbgrq ?? "");
                db.AddParameter(dbCommand, "@Endbgrq", model.Endbgrq ?? "");
                db.AddParameter(dbCommand, "@Beginsjrq", model.Beginsjrq ?? "");
                db.AddParameter(dbCommand, "@Endsjrq", model.Endsjrq ?? "");
                db.AddParameter(dbCommand, "@SampleAddress", SampleAddress ?? "");
                db.AddParameter(dbCommand, "@SampleType", SampleType ?? "");
                DataSet ds = new DataSet();
                // The first result set fills T_ReportCenter. KhInfo is the name given to a second
                // result set.
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "T_ReportCenter", "KhInfo" });
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// 专属打印功能
        /// </summary>
        /// <returns></returns>
        public DataTable GetProductJyInfo(int id)
        {
            try
            {
                // An id of 0 returns null before any query.
                if (id==0) return null;
                // The int id is concatenated as digits. The first joined row supplies the sample
                // id, the examiner, the reviewer and the instrument approver fields.
                string sql = @" SELECT top 1 b.ybid,b.jyys,b.shys,y.pzr from [BraviliaReportServer].[dbo].[T_ReportCenter]  a WITH ( NOLOCK )
  inner join lisdb..lis_ybxx b WITH ( NOLOCK ) on a.ybid=b.ybid  INNER JOIN lisdb..xt_yqb y WITH ( NOLOCK ) ON a.yqdh = y.yqdh where a.id= '"+id+"'";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds
                 , new string[] { "lis_ybxx" });
                if (ds == null || ds.Tables.Count == 0)
                {
                    return null;
                }
                return ds.Tables[0];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Joins the values as quoted SQL literals, for example [a, b] gives "'a','b'". The final
        /// Substring drops the trailing comma, so an empty list throws.
        /// </summary>
        public string stringArray2SqlIn(List<string> str)
        {
            StringBuilder result = new StringBuilder();
            //循环处理Array里的字符串
            for (int i = 0; i < str.Count; i++)
            {
                result.Append("'").Append(str[i]).Append("'").Append(",");
            }
            return result.ToString().Substring(0, result.Length-1);
        }

        /// <summary>
        /// Same as stringArray2SqlIn without the quotes, for example [a, b] gives "a,b". Callers
        /// pass a non-empty list.
        /// </summary>
        public string stringArray2SqlIn1(List<string> str)
        {
            StringBuilder result = new StringBuilder();
            //循环处理Array里的字符串
            for (int i = 0; i < str.Count; i++)
            {
                result.Append(str[i]).Append(",");
            }
            return result.ToString().Substring(0, result.Length - 1);
        }

        /// <summary>
        /// Turns a comma list into clean values: each part is trimmed, one pair of surrounding
        /// single quotes is removed, and empty parts are skipped. Example: " '12', 15,, '' " gives
        /// ["12", "15"]. null or "" gives an empty list.
        /// </summary>
        private static List<string> SplitInList(string values)
        {
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(values))
            {
                return result;
            }
            foreach (string part in values.Split(','))
            {
                string value = part.Trim();
                // Quotes are removed only when the value both starts and ends with one, so 'x
                // stays as 'x.
                if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
                {
                    value = value.Substring(1, value.Length - 2);
                }
                if (value.Length > 0)
                {
                    result.Add(value);
                }
            }
            return result;
        }

        private static string AddInListParameters(Database database, DbCommand command, string prefix, IEnumerable<string> values)
        {
            List<string> names = new List<string>();
            foreach (string value in values)
            {
                string name = "@" + prefix + names.Count;
                database.AddParameter(command, name, value);
                names.Add(name);
            }
            return string.Join(",", names.ToArray());
        }
        #endregion

    }
}
