/*
 * Builds report DataSets for ReportDA by calling stored procedures. Each method except
 * Microorganism folds three string arrays into '$'-terminated lists and makes sure the application
 * settings carry a connection string. It then adds those lists and Mergeflag as parameters and
 * loads the results into a typed dataset: ClinicalRpt2 when Mergeflag is exactly "2", ClinicalRpt
 * otherwise. The array-based methods differ only in the procedure they call, whether they send an
 * xmdhlist parameter, and the table names they hand to LoadDataSet. Microorganism instead copies
 * the fields of a ReportQueryHelper straight into parameters and loads an untyped DataSet.
 */
using System;
using System.Data;
using System.Data.Common;
using Bravilia.Framework.Data;
using Bravilia.Report.Configuration;
using System.Text;
using Bravilia.Report.Model;

namespace Bravilia.Report.DAL
{
    /// <summary>
    /// 数据访问类:Report
    /// </summary>
    public partial class ReportDA 
    {
        /// <summary>
        /// Calls proc_YBDetailPrintMerge_dbdy_ProductTest and names four tables; unlike the other
        /// dbdy methods below, it leaves out lis_ycb and lis_zxt. Each of the three arrays is
        /// walked on its own, not by index, so their lengths need not match. A null array makes its
        /// foreach throw NullReferenceException before any database work.
        /// </summary>
        public DataSet ClinicalRptBP_ProductTest(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            //仪器编号
            StringBuilder yqdhlist = new StringBuilder();
            // Each non-empty entry is written followed by '$', so {"A1", "", null, "B2"} becomes
            // "A1$B2$" and an empty array gives "". Null and empty entries are dropped silently,
            // so once one is skipped, the n-th value in the joined string no longer matches the
            // n-th entry of the input array.
            foreach (string r in yqdh)
            {
                if (!string.IsNullOrEmpty(r))
                    yqdhlist.AppendFormat("{0}$", r);
            }
            //测定日期
            StringBuilder cdrqlist = new StringBuilder();
            foreach (string r in cdrq)
            {
                if (!string.IsNullOrEmpty(r))
                    cdrqlist.AppendFormat("{0}$", r);
            }
            //样本编号
            StringBuilder ybbhlist = new StringBuilder();
            foreach (string r in ybbh)
            {
                if (!string.IsNullOrEmpty(r))
                    ybbhlist.AppendFormat("{0}$", r);
            }
            // When the settings factory reports no connection string, it is initialized from
            // WebConfigApplicationSettings before the command is built. This check sits in every
            // array-based method, so none of them relies on another having run first.
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());

            string sqlCommand = "proc_YBDetailPrintMerge_dbdy_ProductTest";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            // Each joined list goes in as one parameter value with its trailing '$' kept; if every
            // entry of an array was null or empty, that parameter is the empty string.
            db.AddParameter(dbCommand, "@yqdh", yqdhlist.ToString());
            db.AddParameter(dbCommand, "@cdrq", cdrqlist.ToString());
            db.AddParameter(dbCommand, "@ybbh", ybbhlist.ToString());
            db.AddParameter(dbCommand, "@Mergeflag", Mergeflag);
            // The comparison is exact and ordinal, so only the string "2" selects ClinicalRpt2;
            // "02", " 2" or a null Mergeflag all fall through to ClinicalRpt. Mergeflag itself
            // reaches the procedure unchanged in both cases.
            if (Mergeflag == "2")
            {
                Bravilia.Report.Model.ClinicalRpt2 dataSet = new ClinicalRpt2();
                db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz" });
                return dataSet;
            }
            else
            {
                // A fresh ClinicalRpt is created on every call, so nothing from an earlier report
                // carries over into this one.
                Bravilia.Report.Model.ClinicalRpt dataSet = new ClinicalRpt();
                // The catch passes any exception from loading back to the caller. The "2" branch
                // has no try block, so failures reach the caller from both branches.
                try
                {
                    db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz" });
                    return dataSet;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Follows the same steps as the ProductTest variant, but calls
        /// proc_YBDetailPrintMerge_dbdy_new and names six tables, adding lis_ycb and lis_zxt after
        /// lis_tbz.
        /// </summary>
        public DataSet ClinicalRptBP(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            //仪器编号
            StringBuilder yqdhlist = new StringBuilder();
            foreach (string r in yqdh)
            {
                if (!string.IsNullOrEmpty(r))
                    yqdhlist.AppendFormat("{0}$", r);
            }
            //测定日期
            StringBuilder cdrqlist = new StringBuilder();
            foreach (string r in cdrq)
            {
                if (!string.IsNullOrEmpty(r))
                    cdrqlist.AppendFormat("{0}$", r);
            }
            //样本编号
            StringBuilder ybbhlist = new StringBuilder();
            foreach (string r in ybbh)
            {
                if (!string.IsNullOrEmpty(r))
                    ybbhlist.AppendFormat("{0}$", r);
            }
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());

            string sqlCommand = "proc_YBDetailPrintMerge_dbdy_new";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@yqdh", yqdhlist.ToString());
            db.AddParameter(dbCommand, "@cdrq", cdrqlist.ToString());
            db.AddParameter(dbCommand, "@ybbh", ybbhlist.ToString());
            db.AddParameter(dbCommand, "@Mergeflag", Mergeflag);
            if (Mergeflag == "2")
            {
                Bravilia.Report.Model.ClinicalRpt2 dataSet = new ClinicalRpt2();
                // Both branches pass the same six names in the same order; a table added to one
                // branch must also be added to the other to keep ClinicalRpt and ClinicalRpt2
                // results alike.
                db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz", "lis_ycb", "lis_zxt" });
                return dataSet;
            }
            else
            {
                Bravilia.Report.Model.ClinicalRpt dataSet = new ClinicalRpt();
                try
                {
                    db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz", "lis_ycb", "lis_zxt" });
                    return dataSet;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 普通版5169 打印多个TM单号
        /// </summary>
        public DataSet ClinicalRptBP_LisItem(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            //仪器编号
            StringBuilder yqdhlist = new StringBuilder();
            foreach (string r in yqdh)
            {
                if (!string.IsNullOrEmpty(r))
                    yqdhlist.AppendFormat("{0}$", r);
            }
            //测定日期
            StringBuilder cdrqlist = new StringBuilder();
            foreach (string r in cdrq)
            {
                if (!string.IsNullOrEmpty(r))
                    cdrqlist.AppendFormat("{0}$", r);
            }
            //样本编号
            StringBuilder ybbhlist = new StringBuilder();
            foreach (string r in ybbh)
            {
                if (!string.IsNullOrEmpty(r))
                    ybbhlist.AppendFormat("{0}$", r);
            }
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());

            // Differs from ClinicalRptBP only in the procedure name; the arrays, parameters and
            // six table names are the same.
            string sqlCommand = "proc_YBDetailPrintMerge_dbdy_new_LisItem";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@yqdh", yqdhlist.ToString());
            db.AddParameter(dbCommand, "@cdrq", cdrqlist.ToString());
            db.AddParameter(dbCommand, "@ybbh", ybbhlist.ToString());
            db.AddParameter(dbCommand, "@Mergeflag", Mergeflag);
            if (Mergeflag == "2")
            {
                Bravilia.Report.Model.ClinicalRpt2 dataSet = new ClinicalRpt2();
                db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz", "lis_ycb", "lis_zxt" });
                return dataSet;
            }
            else
            {
                Bravilia.Report.Model.ClinicalRpt dataSet = new ClinicalRpt();
                try
                {
                    db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz", "lis_ycb", "lis_zxt" });
                    return dataSet;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Adds an optional xmdhlist to the ClinicalRptBP steps and calls
        /// proc_YBDetailPrintMerge_dbdy_new_class. Unlike the three arrays, xmdhlist is not
        /// filtered or joined here, so callers pass it in the form the procedure expects.
        /// </summary>
        public DataSet ClinicalClassRptBP(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag, 
            string xmdhlist = "")
        {
            //仪器编号
            StringBuilder yqdhlist = new StringBuilder();
            foreach (string r in yqdh)
            {
                if (!string.IsNullOrEmpty(r))
                    yqdhlist.AppendFormat("{0}$", r);
            }
            //测定日期
            StringBuilder cdrqlist = new StringBuilder();
            foreach (string r in cdrq)
            {
                if (!string.IsNullOrEmpty(r))
                    cdrqlist.AppendFormat("{0}$", r);
            }
            //样本编号
            StringBuilder ybbhlist = new StringBuilder();
            foreach (string r in ybbh)
            {
                if (!string.IsNullOrEmpty(r))
                    ybbhlist.AppendFormat("{0}$", r);
            }
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());

            string sqlCommand = "proc_YBDetailPrintMerge_dbdy_new_class";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@yqdh", yqdhlist.ToString());
            db.AddParameter(dbCommand, "@cdrq", cdrqlist.ToString());
            db.AddParameter(dbCommand, "@ybbh", ybbhlist.ToString());
            db.AddParameter(dbCommand, "@Mergeflag", Mergeflag);
            // Leaving xmdhlist out sends its default empty string, so @xmdhlist is added on every
            // call, whether or not the caller gave a value.
            db.AddParameter(dbCommand, "@xmdhlist", xmdhlist);
            if (Mergeflag == "2")
            {
                Bravilia.Report.Model.ClinicalRpt2 dataSet = new ClinicalRpt2();
                db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz", "lis_ycb", "lis_zxt" });
                return dataSet;
            }
            else
            {
                Bravilia.Report.Model.ClinicalRpt dataSet = new ClinicalRpt();
                try
                {
                    db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz", "lis_ycb", "lis_zxt" });
                    return dataSet;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 特定项目,同时打印项目分类、项目控制计数规则
        /// </summary>
        public DataSet ClinicalClassRptBP_221038(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag,
            string xmdhlist = "")
        {
            //仪器编号
            StringBuilder yqdhlist = new StringBuilder();
            foreach (string r in yqdh)
            {
                if (!string.IsNullOrEmpty(r))
                    yqdhlist.AppendFormat("{0}$", r);
            }
            //测定日期
            StringBuilder cdrqlist = new StringBuilder();
            foreach (string r in cdrq)
            {
                if (!string.IsNullOrEmpty(r))
                    cdrqlist.AppendFormat("{0}$", r);
            }
            //样本编号
            StringBuilder ybbhlist = new StringBuilder();
            foreach (string r in ybbh)
            {
                if (!string.IsNullOrEmpty(r))
                    ybbhlist.AppendFormat("{0}$", r);
            }
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());

            // Takes the same parameters as ClinicalClassRptBP, including @xmdhlist, but calls
            // proc_YBDetailPrintMerge_dbdy_new_class_221038.
            string sqlCommand = "proc_YBDetailPrintMerge_dbdy_new_class_221038";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@yqdh", yqdhlist.ToString());
            db.AddParameter(dbCommand, "@cdrq", cdrqlist.ToString());
            db.AddParameter(dbCommand, "@ybbh", ybbhlist.ToString());
            db.AddParameter(dbCommand, "@Mergeflag", Mergeflag);
            db.AddParameter(dbCommand, "@xmdhlist", xmdhlist);
            if (Mergeflag == "2")
            {
                Bravilia.Report.Model.ClinicalRpt2 dataSet = new ClinicalRpt2();
                db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz", "lis_ycb", "lis_zxt" });
                return dataSet;
            }
            else
            {
                Bravilia.Report.Model.ClinicalRpt dataSet = new ClinicalRpt();
                // With EnforceConstraints turned off before loading, rows that break keys or
                // relations defined in the ClinicalRpt schema do not raise a ConstraintException
                // while the tables fill. Only this branch sets it; the ClinicalRpt2 branch above
                // loads with that dataset's own setting.
                dataSet.EnforceConstraints = false;
                try
                {
                    db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS", "lis_tbz", "lis_ycb", "lis_zxt" });
                    return dataSet;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Calls proc_YBDetailPrintMerge_new, which has no dbdy in its name, and names a different
        /// table set: xt_xmzh comes second, and lis_tbz, lis_ycb and lis_zxt are absent. Neither
        /// branch wraps the load in a try block.
        /// </summary>
        public DataSet ClinicalZTRpt(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            //仪器编号
            StringBuilder yqdhlist = new StringBuilder();
            foreach (string r in yqdh)
            {
                if (!string.IsNullOrEmpty(r))
                    yqdhlist.AppendFormat("{0}$", r);
            }
            //测定日期
            StringBuilder cdrqlist = new StringBuilder();
            foreach (string r in cdrq)
            {
                if (!string.IsNullOrEmpty(r))
                    cdrqlist.AppendFormat("{0}$", r);
            }
            //样本编号
            StringBuilder ybbhlist = new StringBuilder();
            foreach (string r in ybbh)
            {
                if (!string.IsNullOrEmpty(r))
                    ybbhlist.AppendFormat("{0}$", r);
            }
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());

            string sqlCommand = "proc_YBDetailPrintMerge_new";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@yqdh", yqdhlist.ToString());
            db.AddParameter(dbCommand, "@cdrq", cdrqlist.ToString());
            db.AddParameter(dbCommand, "@ybbh", ybbhlist.ToString());
            db.AddParameter(dbCommand, "@Mergeflag", Mergeflag);
            if (Mergeflag == "2")
            {
                Bravilia.Report.Model.ClinicalRpt2 dataSet = new ClinicalRpt2();
                db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "xt_xmzh", "lis_xmcdz", "lis_xmcdz_INS" });
                return dataSet;
            }
            else
            {
                Bravilia.Report.Model.ClinicalRpt dataSet = new ClinicalRpt();
                db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "xt_xmzh", "lis_xmcdz", "lis_xmcdz_INS" });
                return dataSet;
            }
        }

        /// <summary>
        /// Combines ClinicalZTRpt's four table names with the optional xmdhlist parameter and calls
        /// proc_YBDetailPrintMerge_new_class.
        /// </summary>
        public DataSet ClinicalClassZTRpt(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag, string xmdhlist = "")
        {
            //仪器编号
            StringBuilder yqdhlist = new StringBuilder();
            foreach (string r in yqdh)
            {
                if (!string.IsNullOrEmpty(r))
                    yqdhlist.AppendFormat("{0}$", r);
            }
            //测定日期
            StringBuilder cdrqlist = new StringBuilder();
            foreach (string r in cdrq)
            {
                if (!string.IsNullOrEmpty(r))
                    cdrqlist.AppendFormat("{0}$", r);
            }
            //样本编号
            StringBuilder ybbhlist = new StringBuilder();
            foreach (string r in ybbh)
            {
                if (!string.IsNullOrEmpty(r))
                    ybbhlist.AppendFormat("{0}$", r);
            }
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());

            string sqlCommand = "proc_YBDetailPrintMerge_new_class";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@yqdh", yqdhlist.ToString());
            db.AddParameter(dbCommand, "@cdrq", cdrqlist.ToString());
            db.AddParameter(dbCommand, "@ybbh", ybbhlist.ToString());
            db.AddParameter(dbCommand, "@Mergeflag", Mergeflag);
            db.AddParameter(dbCommand, "@xmdhlist", xmdhlist);
            if (Mergeflag == "2")
            {
                Bravilia.Report.Model.ClinicalRpt2 dataSet = new ClinicalRpt2();
                db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "xt_xmzh", "lis_xmcdz", "lis_xmcdz_INS" });
                return dataSet;
            }
            else
            {
                Bravilia.Report.Model.ClinicalRpt dataSet = new ClinicalRpt();
                db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "xt_xmzh", "lis_xmcdz", "lis_xmcdz_INS" });
                return dataSet;
            }
        }

        /// <summary>
        /// Calls proc_SetXmdhYBDetailPrintMerge and names only three tables, lis_ybxx, lis_xmcdz
        /// and lis_xmcdz_INS, for both dataset types.
        /// </summary>
        public DataSet ClinicalSetXMDHRpt(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            //仪器编号
            StringBuilder yqdhlist = new StringBuilder();
            foreach (string r in yqdh)
            {
                if (!string.IsNullOrEmpty(r))
                    yqdhlist.AppendFormat("{0}$", r);
            }
            //测定日期
            StringBuilder cdrqlist = new StringBuilder();
            foreach (string r in cdrq)
            {
                if (!string.IsNullOrEmpty(r))
                    cdrqlist.AppendFormat("{0}$", r);
            }
            //样本编号
            StringBuilder ybbhlist = new StringBuilder();
            foreach (string r in ybbh)
            {
                if (!string.IsNullOrEmpty(r))
                    ybbhlist.AppendFormat("{0}$", r);
            }
            if (string.IsNullOrEmpty(ApplicationSettingsFactory.GetApplicationSettings().Connection))
                ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());

            string sqlCommand = "proc_SetXmdhYBDetailPrintMerge";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@yqdh", yqdhlist.ToString());
            db.AddParameter(dbCommand, "@cdrq", cdrqlist.ToString());
            db.AddParameter(dbCommand, "@ybbh", ybbhlist.ToString());
            db.AddParameter(dbCommand, "@Mergeflag", Mergeflag);
            if (Mergeflag == "2")
            {
                Bravilia.Report.Model.ClinicalRpt2 dataSet = new ClinicalRpt2();
                db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS" });
                return dataSet;
            }
            else
            {
                Bravilia.Report.Model.ClinicalRpt dataSet = new ClinicalRpt();
                db.LoadDataSet(dbCommand, dataSet, new string[] { "lis_ybxx", "lis_xmcdz", "lis_xmcdz_INS" });
                return dataSet;
            }
        }

        //微生物报告单
        public DataSet Microorganism(ReportQueryHelper query)
        {
            // Unlike the methods above, this one builds no '$' lists and does not check the
            // application settings. Each ReportQueryHelper property goes straight into a
            // parameter, so a null query throws NullReferenceException at the first property read.
            string sqlCommand = "proc_xjblQuery";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddParameter(dbCommand, "@BeginCyrq", query.BeginCyrq);
            db.AddParameter(dbCommand, "@EndCyrq", query.EndCyrq);
            db.AddParameter(dbCommand, "@Begincdrq", query.Begincdrq);
            db.AddParameter(dbCommand, "@Endcdrq", query.Endcdrq);
            // Some parameter names differ from the properties that feed them: @Hospitaldhs takes
            // Hospitaldh and @Txm takes Ybid. A rename on either side must keep this pairing.
            db.AddParameter(dbCommand, "@Hospitaldhs", query.Hospitaldh);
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
            // A plain DataSet has no schema of its own, unlike ClinicalRpt and ClinicalRpt2;
            // callers reach the results through the names listtable, total and printtotal.
            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, new string[] { "listtable", "total", "printtotal" });
            return dataSet;
        }
    }
}
