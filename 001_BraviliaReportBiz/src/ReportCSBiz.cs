/*
 * Exposes report queries for the CS client as thin pass-throughs to ReportDA, plus a few
 * post-processing steps. Hospital and project lists gain a 1-based Num column before they are
 * returned. GetRpt_AllCoulumn and GetNameByKey turn the column names of a result set into a
 * name-to-label table for exports. EditField and GetExportField save and read per-user export
 * column labels. Md5 produces a lowercase hex digest of HTML-encoded input.
 */
using System;
using System.Collections;
using System.Data;
using Bravilia.Report.DAL;
using Bravilia.Report.Model;
using Bravilia.Report.Configuration;
using Bravilia.Utilities;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using System.Web;
namespace Bravilia.Report.Biz
{
    public class ReportCSBiz
    {
        /// <summary>
        /// Single DAL instance shared by all queries on this object.
        /// </summary>
        private ReportDA _ReportDA = new ReportDA();
        public DataSet GetMicroorganismList(ReportQueryHelper query)
        {
            DataSet ds = _ReportDA.GetMicroorganismList(query);
            return ds;
        }


		public DataSet GetMicroorganismDetailList(string strYbbh)
        {
            DataSet ds = _ReportDA.GetMicroorganismDetailList(strYbbh);
            return ds;
        }
        /// <summary>
        /// 获取医院列表
        /// </summary>
        /// <param name="query"></param>
        /// <param name="strPrintfs"></param>
        /// <returns></returns>
        public DataSet GetHospitalList(ReportQueryHelper query, string strPrintfs)
        {
            // Requires the DAL to return a table named HospitalTable; otherwise the indexer yields
            // null and the column add fails.
            DataSet ds = _ReportDA.GetHospitalList(query, strPrintfs);
            // Added with no type, so it is a string column and the numbers are stored as "1", "2"
            // and so on.
            ds.Tables["HospitalTable"].Columns.Add("Num");
            // Row count is captured once in i; k walks rows 0..i-1 and writes k+1.
            for (int i = ds.Tables["HospitalTable"].Rows.Count, k = 0; k < i; k++)
            {
                DataRow dr = ds.Tables["HospitalTable"].Rows[k];
                dr["Num"] = k + 1;
            }

            return ds;
        }
		
        /// <summary>
        /// 根据条件获取客户列表
        /// </summary>
        /// <param name="query"></param>
        /// <param name="strybh"></param>
        /// <returns></returns>
		
        public DataSet GetCustomerList(ReportQueryHelper query, string strybh)
        {
            return _ReportDA.GetCustomerList(query,strybh);
        }

        public DataSet GetProjectList(string strYqdh, string strCdrq, string strYbbh)
        {
            DataSet ds = _ReportDA.GetProjectList(strYqdh, strCdrq, strYbbh);
            // Same numbering as the hospital list, applied to the table named ProjectTable.
            ds.Tables["ProjectTable"].Columns.Add("Num");
            for (int i = ds.Tables["ProjectTable"].Rows.Count, k = 0; k < i; k++)
            {
                ds.Tables["ProjectTable"].Rows[k]["Num"] = k + 1;
            }
            return ds;
        }
        /// <summary>
        /// 获取可打印的报表
        /// </summary>
        /// <param name="strYydh"></param>
        /// <returns></returns>
        public DataSet GetPrintfs(string strYydh)
        {
            return _ReportDA.GetPrintfs(strYydh);
        }

        /// <summary>
        /// 根据报表ID 获取特别查询公共方法
        /// </summary>
        /// <returns></returns>
        public DataSet GetSpecialQuery(ReportQueryHelper query, string strReportID)
        {
            return _ReportDA.GetSpecialQuery(query, strReportID);
        }


        /// <summary>
        /// 获取总检测单查询-合计
        /// </summary>
        /// <param name="strBeginBgrq"></param>
        /// <param name="strEndBgrq"></param>
        /// <returns></returns>
        public DataSet GetTotal(string strBeginBgrq,string strEndBgrq)
        {
            return _ReportDA.GetTotal(strBeginBgrq, strEndBgrq);
        }

        /// <summary>
        /// 乙肝检测明细查询-Excel导出
        /// </summary>
        /// <returns></returns>
        public DataSet GetRpt_YBQueryexecl(string strBeginCyrq,string strEndCyrq,string strBegincdrq,string strEndcdrq,string strhospital,string strLogid)
        {
            return _ReportDA.GetRpt_YBQueryexecl(strBeginCyrq, strEndCyrq, strBegincdrq, strEndcdrq, strhospital, strLogid);
        }

        /// <summary>
        /// 将DataSet返回数据集转换为Hashtable
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Hashtable GetRpt_AllCoulumn(DataSet ds)
        {
            // The empty Hashtable is returned when the DataSet, its first table, or that table's
            // rows are missing.
            Hashtable ht = new Hashtable();
            // Needs at least one row even though only column names are read, so an empty result
            // gives no labels.
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                int columnscount = ds.Tables[0].Columns.Count;
                for (int i = 0; i < columnscount; i++)
                {
                    DataColumn dc = ds.Tables[0].Columns[i];
                    string key = dc.ColumnName;
                    //根据英文列名，获取中文名称
                    string value = GetNameByKey(key);
                    // Column names are unique within a DataTable, so Add does not hit a duplicate
                    // key here.
                    ht.Add(key, value);
                }
            }
            return ht;
        }

        /// <summary>
        /// 根据表键，获取表值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetNameByKey(string key)
        {
            // Case-sensitive switch: "ID" maps to a label while "id" falls to the unknown label.
            string strName = string.Empty;
            switch (key)
            {
                case "yqdh":
                    strName = "仪器代码";
                    break;
                case "cdrq":
                    strName = "测定时间";
                    break;
                case "ybbh":
                    strName = "样本编号";
                    break;
                case "ybid":
                    strName = "条码号";
                    break;
                case "brxm":
                    strName = "病人姓名";
                    break;
                case "brxb":
                    strName = "性别";
                    break;
                case "jyys":
                    strName = "检验医生";
                    break;
                case "cyrq":
                    strName = "送检时间";
                    break;
                case "shys":
                    strName = "审核人";
                    break;
                case "shrq":
                    strName = "审核时间";
                    break;
                case "bgrq":
                    strName = "报告时间";
                    break;
                case "xmdh":
                    strName = "项目代码";
                    break;
                case "xmmc":
                    strName = "项目名称";
                    break;
                case "xmcdz":
                    strName = "结果";
                    break;
                case "gdbj":
                    strName = "高低标志位";
                    break;
                case "ckz":
                    strName = "参考值";
                    break;
                case "dw":
                    strName = "单位";
                    break;
                case "ybzt":
                    strName = "样本状态";
                    break;
                case "mc":
                    strName = "标本名称";
                    break;
                case "brnl":
                    strName = "病人年龄";
                    break;
                case "lczd":
                    strName = "临床诊断";
                    break;
                case "yytm":
                    strName = "医院条码";
                    break;
                case "beizhu":
                    strName = "备注";
                    break;
                case "ID":
                    strName = "序号";
                    break;
                case "khks":
                    strName = "送检科室";
                    break;
                case "brbq":
                    strName = "住院号";
                    break;
                // Columns without a mapping still get an entry, labelled unknown, so the export
                // never lacks a header.
                default:
                    strName = "未知";
                    break;
            }
            return strName;
        }

        #region 导出字段列名翻译
        /// <summary>
        /// 编辑导出字段列名
        /// </summary>
        /// <param name="strLogid"></param>
        /// <param name="strEn"></param>
        /// <param name="strZh"></param>
        public int  EditField(string strLogid, string strEn, string strZh)
        {
            // Saves a label strZh for field strEn under user strLogid; returns the DAL's integer
            // result.
            return _ReportDA.Export_Edit(strLogid, strEn, strZh);
        }

        public DataSet GetExportField(string strLogid)
        {
            return _ReportDA.GetExport_Field(strLogid);
        }

        #endregion

        #region
        public static string Md5(string strKey)
        {
            // Encoding happens before hashing, so "a&b" is hashed as "a&amp;b" and digests only
            // match input encoded the same way.
            strKey = System.Web.HttpUtility.HtmlEncode(strKey);
            // The MD5 digest comes back as uppercase hex and is lowercased here, giving 32
            // lowercase hex characters.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strKey, "MD5").ToLower();
        }
        #endregion
    }
}
