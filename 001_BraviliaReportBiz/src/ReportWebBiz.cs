/*
 * Acts as a facade between report pages and the data-access layer. Most public methods forward
 * their arguments unchanged to a ReportDA instance and return its DataSet, DataTable, flag or
 * count. A few list queries instead run against objects supplied at construction: a factory-built
 * IReport, a factory-built IReportExecl, or an ITctReport. Which constructor was used therefore
 * decides which of those calls can run. Lookup tables are held in CacheHelper under the key
 * constants declared below, each filled on a miss and then read back, with any read failure turned
 * into null. Print-status updates split a comma-separated id list into two groups and send each
 * group to DA_ReportCenter separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Bravilia.Report.DAL;
using System.Data;
using Bravilia.Report.Model;
using Bravilia.Report.Biz.Report;
using Bravilia.Utilities;

namespace Bravilia.Report.Biz
{
    /// <summary>
    /// Holds three kinds of state. The _ReportDA and dareport data-access objects come from field
    /// initializers, so every constructor has them. The hospital table and logid are filled only by
    /// the (logid, IReport) constructor. The strategy objects factoryReport, iReportExecl and
    /// iTctReport are each set by exactly one constructor. Methods that read a strategy object need
    /// an instance built by the matching constructor; methods that only use _ReportDA work under
    /// any constructor.
    /// </summary>
    public class ReportWebBiz
    {
        #region 缓存Key定义
        /// <summary>
        /// ReportTemplateData, ReportSiteInfoData and Cache_t_parm_info are used as whole keys. The
        /// other constants are prefixes that methods below extend with a group, customer code or
        /// hospital name, so one prefix can stand for many separate entries.
        /// </summary>
        public const string C_CacheKey_ReportTemplateData = "ReportTemplateData";
        public const string C_CacheKey_ReportSiteInfoData = "ReportSiteInfoData";
        /// <summary>
        /// GetBraviliaReportParmCacheData appends Group1 to this prefix, giving one entry per
        /// group.
        /// </summary>
        public const string C_CacheKey_BraviliaReportParm = "BraviliaReportParm";
        public const string C_CacheKey_t_parm_info = "Cache_t_parm_info";
        /// <summary>
        /// GetReportDownFile appends an underscore, the customer code and the apply type to this
        /// prefix.
        /// </summary>
        public const string C_CacheKey_ReportDownFileData = "DownFile";
        /// <summary>
        /// GeMergePrintingKhToDataTable appends khdh directly, with no separator.
        /// </summary>
        public const string C_Cache_t_MergePrintingKh = "Cache_t_MergePrintingKh";
        /// <summary>
        /// GeReportOutHospital appends the hospital name directly, with no separator.
        /// </summary>
        public const string C_CacheKey_OutHospital = "Cache_t_OutHospital";
        #endregion

        #region private 变量

        /// <summary>
        /// Rows for the logged-in account, loaded once by the (logid, IReport) constructor and
        /// exposed through Hospital. Null under every other constructor.
        /// </summary>
        private DataTable hospital;

        /// <summary>
        /// Set only by the (hospitalCode, reportType) constructor, together with reportType.
        /// </summary>
        private string hospitalCode;

        private string reportType;

        /// <summary>
        /// Holds what FactoryExecl.GetInstance returned in the IReportExecl constructor.
        /// ClinicalListExecl reads it.
        /// </summary>
        private IReportExecl iReportExecl;

        /// <summary>
        /// Holds what FactoryReport.GetInstance returned in the (logid, IReport) constructor.
        /// ClinicalList, HPV32List, ClinicalAll and Microorganism read it.
        /// </summary>
        private IReport factoryReport;

        /// <summary>
        /// Stored as passed, without a factory, by the ITctReport constructor. GetTCTReportDetail
        /// reads it.
        /// </summary>
        private ITctReport iTctReport;

        /// <summary>
        /// Filled together with hospital. Null when any other constructor was used.
        /// </summary>
        private string logid;

        /// <summary>
        /// Created with the parameterless ReportDA constructor for every ReportWebBiz constructor.
        /// Only the area constructor replaces it.
        /// </summary>
        ReportDA _ReportDA = new ReportDA();

        /// <summary>
        /// Used only by UpdateReportPrintStatus to write print flags. No constructor replaces it.
        /// </summary>
        DA_ReportCenter dareport = new DA_ReportCenter();
        #endregion
        #region public method
        /// <summary>
        /// This overload also serves as the parameterless constructor, because area defaults to
        /// "Connection". A single string argument selects it, while two strings select the
        /// (hospitalCode, reportType) overload instead.
        /// </summary>
        public ReportWebBiz(string area = "Connection")
        {
            // Replaces the ReportDA from the field initializer with one bound to area, so every
            // later _ReportDA call on this instance uses that area.
            _ReportDA = new ReportDA(area);
        }

        public ReportWebBiz(String logid, IReport iReport)
        {
            // Kept for the Logid property. UpdateReportPrintStatus and GetNumberByDate take their
            // own logid argument and do not read this field.
            this.logid = logid;
            // The hospital lookup runs eagerly, once per instance. Hospital later returns this
            // same table without querying again.
            this.hospital = HospitalDA.HospitalbyLogid(logid);
            // FactoryReport wraps the supplied IReport, and GetInstance yields the object the list
            // queries run against. The argument itself is not stored.
            this.factoryReport = new FactoryReport(iReport).GetInstance();
        }

        public ReportWebBiz(string hospitalCode, string reportType)
        {
            // Leaves _ReportDA at the default from the field initializer, so data-access calls
            // under this constructor use the parameterless ReportDA.
            this.hospitalCode = hospitalCode;
            this.reportType = reportType;
        }

        public ReportWebBiz(IReportExecl iReportExecl)
        {
            // The field receives the result of FactoryExecl.GetInstance for the supplied object,
            // not the argument itself.
            this.iReportExecl = new FactoryExecl(iReportExecl).GetInstance();
        }

        public ReportWebBiz(ITctReport iTctReport)
        {
            // Unlike the other strategy constructors, this one stores the argument directly
            // without a factory.
            this.iTctReport = iTctReport;
        }

        public DataTable Hospital
        {
            get
            {
                // Returns null unless the instance came from the (logid, IReport) constructor.
                return this.hospital;
            }
        }

        public DataTable WLHospital(string psfs)
        {
            // A static lookup on HospitalDA that reads no instance state, so it works under any
            // constructor.
            return HospitalDA.WLHospital(psfs);
        }

        public string Logid
        {
            get
            {
                // Returns the value set by the (logid, IReport) constructor, or null under the
                // other constructors.
                return this.logid;
            }
        }

        //根据医嘱号，采样日期，样本编号取检查项目数量
        public int JustXmCount(string strYqdh, string strCdrq, string strYbbh)
        {
            // Forwards the yqdh, cdrq and ybbh triple unchanged. The same three strings identify
            // one sample throughout the clinical methods below.
            return _ReportDA.JustXmCount(strYqdh, strCdrq, strYbbh);
        }


        /// <summary>
        /// 临检报告列表
        /// </summary>
        /// <returns></returns>
        public DataSet ClinicalList(ReportQueryHelper query)
        {
            // Needs factoryReport, which only the (logid, IReport) constructor sets. The query
            // goes to the factory-built object rather than to _ReportDA.
            return this.factoryReport.ClinicalList(query);
        }

        public DataSet HPV32List(ReportQueryHelper query)
        {
            // Has the same dependency on factoryReport as ClinicalList.
            return this.factoryReport.HPV32List(query);
        }

        /// <summary>
        /// 临检报告单明细
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns></returns>
        public DataSet ClinicalDetail(string yqdh, string cdrq, string ybbh)
        {
            // Passes the three keys straight to _ReportDA and returns its DataSet without touching
            // it.
            DataSet d = _ReportDA.ClinicalDetail(yqdh, cdrq, ybbh);
            return d;
        }

        public DataSet ClinicalDetail(int id)
        {
            // The int and string overloads are chosen by the argument's compile-time type. Each
            // forwards to the matching ReportDA overload.
            DataSet d = _ReportDA.ClinicalDetail(id);
            return d;
        }

        public DataSet ClinicalDetail(string id)
        {
            DataSet d = _ReportDA.ClinicalDetail(id);
            return d;
        }
        public DataSet ClinicalDetailByybId(string ybid)
        {
            // Looks the sample up by ybid alone instead of by the yqdh/cdrq/ybbh triple.
            DataSet d = _ReportDA.ClinicalDetailByybId(ybid);
            return d;
        }
        /// <summary>
        /// 新常规报告统计
        /// </summary>
        /// <param name="dateTag"></param>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <param name="reportType"></param>
        /// <param name="bglx"></param>
        /// <returns></returns>
        public DataSet GetReportByReportType(int dateTag, DateTime dt1, DateTime dt2, string reportType, int searchTag, string bglx)
        {
            // All six arguments reach ReportDA in the same order. dateTag, searchTag and the two
            // dates are not checked or adjusted at this layer.
            return _ReportDA.GetReportByReportType(dateTag, dt1, dt2, reportType, searchTag, bglx);
        }

        public DataSet GetYbxxByYbid(string strYbid)
        {
            // Looks the sample up by a single ybid string and returns ReportDA's set unchanged.
            DataSet d = _ReportDA.GetYbxxByYbid(strYbid);
            return d;
        }

        public DataSet GetpqlyQuery(ReportQueryHelper query)
        {
            // The query object is handed over whole, so any filtering it carries is applied inside
            // ReportDA.
            return _ReportDA.GetpqlyQuery(query);
        }

        public DataSet GeMoleculeQuery(ReportQueryHelper query)
        {
            return _ReportDA.GeMoleculeQuery(query);
        }

        public DataSet GeCellQuery(ReportQueryHelper query)
        {
            return _ReportDA.GeCellQuery(query);
        }

        public DataSet ClinicalRpt(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            // The three arrays and Mergeflag go to ReportDA unchanged. No validation, pairing or
            // merging happens at this layer.
            DataSet d = _ReportDA.ClinicalRpt(yqdh, cdrq, ybbh, Mergeflag);
            return d;
        }
        public DataSet ClinicalClassRpt(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag, string xmdhlist = "")
        {
            // xmdhlist defaults to an empty string when omitted and is forwarded as is. At this
            // layer the Class variants differ from their plain versions only by this extra
            // argument.
            DataSet d = _ReportDA.ClinicalClassRpt(yqdh, cdrq, ybbh, Mergeflag, xmdhlist);
            return d;
        }

        public DataSet ClinicalRptBP_ProductTest(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            DataSet d = _ReportDA.ClinicalRptBP_ProductTest(yqdh, cdrq, ybbh, Mergeflag);
            return d;
        }
        public DataSet ClinicalRptBP(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            // The BP, BP_ProductTest and BP_LisItem variants share ClinicalRpt's signature. Each
            // forwards to the ReportDA method of the same name.
            DataSet d = _ReportDA.ClinicalRptBP(yqdh, cdrq, ybbh, Mergeflag);
            return d;
        }
        public DataSet ClinicalRptBP_LisItem(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            DataSet d = _ReportDA.ClinicalRptBP_LisItem(yqdh, cdrq, ybbh, Mergeflag);
            return d;
        }
        public DataSet ClinicalClassRptBP(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag, string xmdhlist = "")
        {
            DataSet d = _ReportDA.ClinicalClassRptBP(yqdh, cdrq, ybbh, Mergeflag, xmdhlist);
            return d;
        }

        public DataSet ClinicalClassRptBP_221038(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag, string xmdhlist = "")
        {
            // Forwards to the ReportDA method with the same numeric suffix. Every argument,
            // including the optional xmdhlist, passes through unchanged.
            DataSet d = _ReportDA.ClinicalClassRptBP_221038(yqdh, cdrq, ybbh, Mergeflag, xmdhlist);
            return d;
        }

        public DataSet ClinicalZTRpt(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            // Follows the same forwarding pattern as ClinicalRpt, but against the ZT method of
            // ReportDA.
            DataSet d = _ReportDA.ClinicalZTRpt(yqdh, cdrq, ybbh, Mergeflag);
            return d;
        }

        public DataSet ClinicalClassZTRpt(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag, string xmdhlist = "")
        {
            // Follows the same pattern as ClinicalClassRpt, with xmdhlist again defaulting to an
            // empty string.
            DataSet d = _ReportDA.ClinicalClassZTRpt(yqdh, cdrq, ybbh, Mergeflag, xmdhlist);
            return d;
        }

        public DataSet ClinicalSetXmdhRpt(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            // The callee is spelled ClinicalSetXMDHRpt, which differs in case from this method's
            // name.
            DataSet d = _ReportDA.ClinicalSetXMDHRpt(yqdh, cdrq, ybbh, Mergeflag);
            return d;
        }

        public DataSet ClinicalAll(ReportQueryHelper query)
        {
            // Runs through factoryReport, so it needs an instance from the (logid, IReport)
            // constructor.
            return this.factoryReport.ClinicalAll(query);
        }



        public DataSet ClinicalListExecl(ReportQueryHelper query)
        {
            // Needs iReportExecl, which only the IReportExecl constructor sets.
            return this.iReportExecl.ClinicalListExecl(query);
        }

        public DataSet Microorganism(ReportQueryHelper query)
        {
            // Goes through factoryReport, unlike MicroorganismDetail and QueryAllMicroorganism
            // below, which use _ReportDA.
            return this.factoryReport.Microorganism(query);
        }

        public DataSet MicroorganismDetail(string[] yqdh)
        {

            // Takes only the yqdh array, with no dates or sample numbers, and forwards it as is.
            return _ReportDA.MicroorganismDetail(yqdh);
        }

        public DataSet QueryAllMicroorganism(ReportQueryHelper query)
        {
            return _ReportDA.QueryAllMicroorganism(query);
        }

        public DataSet GetMicroorganismList(ReportQueryHelper query)
        {
            // GetMicroorganismList takes the whole query object. GetMicroorganismDetailList below
            // narrows by one sample number.
            return _ReportDA.GetMicroorganismList(query);
        }
        public DataSet GetMicroorganismDetailList(string strYbbh)
        {
            // Looks up the detail rows by ybbh alone.
            return _ReportDA.GetMicroorganismDetailList(strYbbh);
        }


        /// <summary>
        /// 病理报告列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetPathologyReport(ReportQueryHelper query)
        {
            // Forwards the query unchanged. GetPathologyReportDetail below fetches one report by
            // id.
            return _ReportDA.GetPathologyReport(query);
        }

        public DataSet GetCellblQuery(ReportQueryHelper query)
        {
            // GetCellblQuery and its 24, 36 and 66 variants take the same query object. Each
            // forwards to the ReportDA method of the same name.
            return _ReportDA.GetCellblQuery(query);
        }
        public DataSet GetCellblQuery24(ReportQueryHelper query)
        {
            return _ReportDA.GetCellblQuery24(query);
        }
        public DataSet GetCellblQuery36(ReportQueryHelper query)
        {
            return _ReportDA.GetCellblQuery36(query);
        }
        public DataSet GetCellblQuery66(ReportQueryHelper query)
        {
            return _ReportDA.GetCellblQuery66(query);
        }
        /// <summary>
        /// 病理报告明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetPathologyReportDetail(string id)
        {
            // Forwards the id string unchanged to ReportDA.
            return _ReportDA.GetPathologyReportDetail(id);
        }
        /// <summary>
        /// 宫颈筛查
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetCqscList(ReportQueryHelper query)
        {
            // Hands the whole query to ReportDA and returns its set as is.
            return _ReportDA.GetCqscList(query);
        }
        /// <summary>
        /// TCT报告
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetTCTReport(ReportQueryHelper query)
        {
            // GetTCTReport and GetTCTReportka take the same query and differ only in which
            // ReportDA method they call.
            return _ReportDA.GetTCTReport(query);
        }
        /// <summary>
        /// TCT四项
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetTCTReportka(ReportQueryHelper query)
        {
            return _ReportDA.GetTCTReportka(query);
        }
        /// <summary>
        /// TCT报告明细
        /// </summary>
        /// <param name="id">cellbl表的ID</param>
        /// <returns>TF_CELLIMAGELIB的图片</returns>
        public DataSet GetTCTReportDetail(string id)
        {
            // Runs against iTctReport, so the instance must come from the ITctReport constructor.
            // The id is passed to TctReport unchanged.
            return this.iTctReport.TctReport(id);
        }

        /// <summary>
        /// 根据ID查询TCT四项个数
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetTCTFourReportByID(string id)
        {
            // Forwards the id to ReportDA. GetTCTReportByIDka below takes the same id for a
            // different ReportDA method.
            return _ReportDA.GetTCTFourReportByID(id);
        }
        /// <summary>
        /// TCT四项明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetTCTReportByIDka(string id)
        {
            return _ReportDA.GetTCTReportByIDka(id);
        }

        /// <summary>
        /// 获取骨诊疗系统样本列表
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetBoneReport(ReportQueryHelper query)
        {
            // Forwards the query unchanged to ReportDA.
            return _ReportDA.GetBoneReport(query);
        }

        /// <summary>
        /// 特种会诊报告列表
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GerSpecialReport(ReportQueryHelper query)
        {
            // The ReportDA method keeps the same Ger spelling as this method.
            return _ReportDA.GerSpecialReport(query);
        }

        /// <summary>
        /// 特种会诊报告明细数量
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet GetSpecialQuery(ReportQueryHelper query)
        {
            // Uses the same query object as GerSpecialReport, but calls a different ReportDA
            // method.
            return _ReportDA.GetSpecialQuery(query);
        }

        /// <summary>
        /// 特种会诊报告明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetSpecialDetail(string id)
        {
            // GetSpecialDetail and GetSpecialDetail2 take the same id and forward it to separate
            // ReportDA methods.
            return _ReportDA.GetSpecialDetail(id);
        }
        /// <summary>
        /// 特种会诊报告明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetSpecialDetail2(string id)
        {
            return _ReportDA.GetSpecialDetail2(id);
        }

        /// <summary>
        /// 根据报告id获取报告
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetReportId(string id)
        {
            // Forwards the id unchanged. GetTSReportImage below takes the same id for the image
            // query.
            return _ReportDA.GetReportId(id);
        }
        /// <summary>
        /// 根据报告id获取报告图片
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetTSReportImage(string id)
        {
            return _ReportDA.GetTSReportImage(id);
        }
        /// <summary>
        /// 查询打印数量
        /// </summary>
        /// <param name="logid"></param>
        /// <param name="begincdrq"></param>
        /// <param name="endcdrq"></param>
        /// <returns></returns>
        public DataSet GetNumberByDate(string logid, string begincdrq, string endcdrq)
        {
            // Uses the logid argument, not this instance's Logid field. The date bounds go to
            // ReportDA as strings without parsing.
            return _ReportDA.GetNumberByDate(logid, begincdrq, endcdrq);
        }
        /// <summary>
        /// 临检打印计数
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="ybbh"></param>
        /// <param name="cdrq"></param>
        public void PrintCount(string yqdh, string ybbh, string cdrq)
        {
            // Parameters arrive as (yqdh, ybbh, cdrq), but ReportDA receives (yqdh, cdrq, ybbh).
            // Callers must follow this method's order, and the swap happens here.
            _ReportDA.PrintCount(yqdh, cdrq, ybbh);
        }

        /// <summary>
        /// 分子打印计数
        /// </summary>
        /// <param name="ybbh"></param>
        public void PrintCount(string ybbh)
        {
            // The argument count picks the PrintCount overload. One string comes here, two strings
            // go to the id/bllb overload, and three go to the clinical overload above.
            _ReportDA.PrintCount(ybbh);
        }

        /// <summary>
        /// 细胞打印计数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="bllb"></param>
        public void PrintCount(string id, string bllb)
        {
            // Forwards id and bllb to the two-argument ReportDA.PrintCount.
            _ReportDA.PrintCount(id, bllb);
        }

        /// <summary>
        /// HPV23型打印计数
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        public void Hpv23PrintCount(string yqdh, string cdrq, string ybbh)
        {
            // Unlike PrintCount, this takes yqdh, cdrq and ybbh in the same order the callee
            // expects.
            _ReportDA.HPV23PrintCount(yqdh, cdrq, ybbh);
        }

        /// <summary>
        /// 妇科常规打印计数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="bllb"></param>
        public void GSPrintCount(string id, string bllb)
        {
            // GSPrintCount, WHPrintCount and BLPrintCount share the (id, bllb) shape. Each calls
            // the ReportDA method of the same name.
            _ReportDA.GSPrintCount(id, bllb);
        }

        /// <summary>
        /// 外检打印计数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="bllb"></param>
        public void WHPrintCount(string id, string bllb)
        {
            _ReportDA.WHPrintCount(id, bllb);
        }

        /// <summary>
        /// 液基细胞打印计数
        /// </summary>
        /// <param name="id"></param>
        public void LAPrintCount(string id)
        {
            _ReportDA.LAPrintCount(id);
        }

        /// <summary>
        /// tct打印计数
        /// </summary>
        /// <param name="id"></param>
        public void TCTPrintCount(string id)
        {
            // The single-id counters forward their id to the ReportDA method of the same name.
            // None returns a value, so a caller cannot tell from here whether anything was
            // counted.
            _ReportDA.TCTPrintCount(id);
        }

        /// <summary>
        /// 病理打印计数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="bllb"></param>
        public void BLPrintCount(string id, string bllb)
        {
            _ReportDA.BLPrintCount(id, bllb);
        }

        /// <summary>
        /// 骨髓打印计数
        /// </summary>
        /// <param name="id"></param>
        public void GPPrintCount(string id)
        {
            _ReportDA.GPPrintCount(id);
        }

        /// <summary>
        /// 特检打印计数
        /// </summary>
        /// <param name="id"></param>
        public void SpPrintCount(string id)
        {
            _ReportDA.SpPrintCount(id);
        }

        /// <summary>
        /// 宫颈筛查打印计数
        /// </summary>
        /// <param name="id"></param>
        public void CqscPrintCount(string id)
        {
            _ReportDA.CqscPrintCount(id);
        }

        /// <summary>
        /// 特检报告类型
        /// </summary>
        public DataSet SpecialReportType()
        {
            // Takes no arguments and returns ReportDA's set unchanged.
            return _ReportDA.SpecialReportType();
        }

        /// <summary>
        /// 修改登录用户密码
        /// </summary>
        /// <param name="logid"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public bool ChangeUserPwd(string logid, string pwd)
        {

            // The password is passed on exactly as received. ChangeUserPwdByEncrypt is the variant
            // that converts it first.
            return _ReportDA.ChangeUserPwd(logid, pwd);

        }

        /// <summary>
        /// 修改登录用户密码
        /// </summary>
        /// <param name="logid"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public bool ChangeUserPwdByEncrypt(string logid, string pwd)
        {
            // LisEncryptHelper converts the password before any database call, so ReportDA only
            // receives the converted value.
            string epwd = LisEncryptHelper.EncryptPassWord(pwd);
            return _ReportDA.ChangeUserPwdEncrypt(logid, epwd);

        }

        public bool ChangeUserPwdByEncrypt_NewRight(string logid, string pwd)
        {
            string epwd = LisEncryptHelper.EncryptPassWord(pwd);
            // Uses the same conversion as ChangeUserPwdByEncrypt. Only the ReportDA method that
            // stores the value differs.
            return _ReportDA.ChangeUserPwdEncrypt_NewRight(logid, epwd);

        }

        /// <summary>
        /// hpv32查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataSet DataQuery(ReportQueryHelper query)
        {
            // Hands the query to ReportDA.DataQuery unchanged.
            return _ReportDA.DataQuery(query);
        }

        /// <summary>
        /// 查询单个医嘱单下的检验项目，是不是设置了限检单。
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsSetXmdh(string strYqdh, string strCdrq, string strYbbh)
        {
            // Returns ReportDA's int flag unchanged. The meaning of its values is decided there.
            return _ReportDA.IsSetXMDH(strYqdh, strCdrq, strYbbh);
        }

        /// <summary>
        /// 查询单个医嘱单下的检验项目是已完成还是部分完成.
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsXHDB(string strYqdh, string strCdrq, string strYbbh)
        {
            // IsXHDB and the other int checks below return ReportDA's flag as is, with no mapping
            // at this layer.
            return _ReportDA.IsXHDB(strYqdh, strCdrq, strYbbh);
        }
        public int IsXHDB_Class(string strYqdh, string strCdrq, string strYbbh, string xmdhlist)
        {
            // The _Class variants add an xmdhlist string, passed through as given. The plain
            // variants take only the triple.
            return _ReportDA.IsXHDB_Class(strYqdh, strCdrq, strYbbh, xmdhlist);
        }
        /// <summary>
        /// 查询单个医嘱单下的检验项目是如果一个检验项目所要求的时间到了还没昨出来，提示。
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public bool IsShowNotice(string strYqdh, string strCdrq, string strYbbh)
        {
            // Returns a bool, unlike the int-returning checks around it.
            return _ReportDA.IsShowNotice(strYqdh, strCdrq, strYbbh);
        }

        /// <summary>
        /// 查询单个医嘱单下的检验项目，是不是报达危急值.
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsXQDB(string strYqdh, string strCdrq, string strYbbh)
        {
            return _ReportDA.IsXQDB(strYqdh, strCdrq, strYbbh);
        }
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <param name="xmdhlist">项目代号用逗号分隔</param>
        /// <returns></returns>
        public int IsXQDB_Class(string strYqdh, string strCdrq, string strYbbh, string xmdhlist)
        {
            // Forwards the triple plus the comma-separated xmdhlist unchanged.
            return _ReportDA.IsXQDB_Class(strYqdh, strCdrq, strYbbh, xmdhlist);
        }
        /// <summary>
        /// 危急值在同一份报告上显示时 只要有一个危急值则有危急值
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsXHDBNEW(string strYqdh, string strCdrq, string strYbbh)
        {
            return _ReportDA.IsXHDBNEW(strYqdh, strCdrq, strYbbh);
        }

        public int IsXHDBNEW_Class(string strYqdh, string strCdrq, string strYbbh, string xmdhlist)
        {
            // Forwards to ReportDA with the extra xmdhlist, following the other _Class variants.
            return _ReportDA.IsXHDBNEW_Class(strYqdh, strCdrq, strYbbh, xmdhlist);
        }

        /// <summary>
        /// 查询单个医嘱单下的检验项目是已完成还是部分完成.
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsXHOrXQ(string strYqdh, string strCdrq, string strYbbh)
        {
            return _ReportDA.IsXHOrXQ(strYqdh, strCdrq, strYbbh);
        }

        /// <summary>
        /// 查询单个医嘱单下的检验项目是我地医院的检测项目的单据是需要打印综合性打印单
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsZXT(string strYqdh, string strCdrq, string strYbbh)
        {
            // Forwards the triple unchanged. IsZXT_Class further down adds an xmdhlist.
            return _ReportDA.IsZXT(strYqdh, strCdrq, strYbbh);
        }

        /// <summary>
        /// 查询单个医嘱单下的检验项目 是否有关转项目
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsGuanZhuan(string strYqdh, string strCdrq, string strYbbh)
        {
            return _ReportDA.IsGuanZhuan(strYqdh, strCdrq, strYbbh);
        }

        /// <summary>
        /// 查询单个医嘱单下的检验项目 是否有关转项目
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsGuanZhuan_NanNing(string strYqdh, string strCdrq, string strYbbh)
        {
            // Always passes "" as the fourth argument. IsGuanZhuang passes the same fixed value
            // for 南宁.
            return _ReportDA.IsGuanZhuan_NanNing(strYqdh, strCdrq, strYbbh, "");
        }

        /// <summary>
        /// 查询单个医嘱单下的检验项目 是否有关转项目(区分前端和后端)
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsGuanZhuan_TianJing(string strYqdh, string strCdrq, string strYbbh)
        {
            // The fourth argument is fixed at "" here. IsGuanZhuang passes its area parameter to
            // this same callee for 天津.
            return _ReportDA.IsGuanZhuan_TianJing(strYqdh, strCdrq, strYbbh, "");
        }

        public int IsGuanZhuan1(string strYqdh, string strCdrq, string strYbbh)
        {
            // Also fixes the fourth argument at "". IsGuanZhuang passes area to IsGuanZhuan1 for
            // 南京.
            return _ReportDA.IsGuanZhuan1(strYqdh, strCdrq, strYbbh, "");
        }

        public int IsGuanZhuang(string areaSource,string strYqdh, string strCdrq, string strYbbh,string area="")
        {
            // Starts at 0, which is what comes back when areaSource matches no case, including a
            // null areaSource.
            int ret = 0;
            // Dispatches on the exact city name in areaSource, with no trimming or case folding.
            // Each case calls a city-specific ReportDA check with the same triple. For example,
            // areaSource 成都 runs IsGuanZhuan_ChengDu.
            switch (areaSource)
            {
                case "成都":
                    {
                        ret = _ReportDA.IsGuanZhuan_ChengDu(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "广州":
                    {
                        ret = _ReportDA.IsGuanZhuan_GuangZhou(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "上海":
                    {
                        ret = _ReportDA.IsGuanZhuan_ShangHai(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "长春":
                    {
                        ret = _ReportDA.IsGuanZhuan_ChangChun(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "杭州":
                    {
                        ret = _ReportDA.IsGuanZhuan_HangZhou(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "南京":
                    {
                        // 南京 reuses the generic IsGuanZhuan1 rather than a city-named method.
                        ret = _ReportDA.IsGuanZhuan1(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "南昌":
                    {
                        ret = _ReportDA.IsGuanZhuan_NanChange(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "济南":
                    {
                        ret = _ReportDA.IsGuanZhuan_JiNan(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "福州":
                    {
                        ret = _ReportDA.IsGuanZhuan_FuZhou(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "武汉":
                    {
                        ret = _ReportDA.IsGuanZhuan_Wuhan(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "重庆":
                    {
                        ret = _ReportDA.IsGuanZhuan_ChongQing(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "云南":
                    {
                        ret = _ReportDA.IsGuanZhuan_YunNan(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "长沙":
                    {
                        ret = _ReportDA.IsGuanZhuan_ChangSha(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "郑州":
                    {
                        ret = _ReportDA.IsGuanZhuan_ZhengZhou(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "沈阳":
                    {
                        ret = _ReportDA.IsGuanZhuan_ShenYang(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "西安":
                    {
                        ret = _ReportDA.IsGuanZhuan_XiAn(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "衢州":
                    {
                        ret = _ReportDA.IsGuanZhuan_QuZhou(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "青岛":
                    {
                        ret = _ReportDA.IsGuanZhuan_QingDao(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "北京":
                    {
                        ret = _ReportDA.IsGuanZhuan_BeiJing(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "深圳":
                    {
                        ret = _ReportDA.IsGuanZhuan_ShenZhen(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "合肥":
                    {
                        ret = _ReportDA.IsGuanZhuan_HeFei(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "三明":
                    {
                        ret = _ReportDA.IsGuanZhuan_SanMing(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "上饶":
                    {
                        ret = _ReportDA.IsGuanZhuan_ShangRao(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "天津":
                    {
                        // Calls the same method as IsGuanZhuan_TianJing, but with area instead of
                        // "".
                        ret = _ReportDA.IsGuanZhuan_TianJing(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "厦门":
                    {
                        ret = _ReportDA.IsGuanZhuan_XiaMen(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "南宁":
                    {
                        // The only case that ignores area and passes "", matching the
                        // IsGuanZhuan_NanNing wrapper.
                        ret = _ReportDA.IsGuanZhuan_NanNing(strYqdh, strCdrq, strYbbh, "");
                        break;
                    }
                case "苏州":
                    {
                        ret = _ReportDA.IsGuanZhuan_SuZhou(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "黑龙江":
                    {
                        ret = _ReportDA.IsGuanZhuan_HeLongJiang(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
                case "商丘":
                    {
                        ret = _ReportDA.IsGuanZhuan_ShangQiu(strYqdh, strCdrq, strYbbh, area);
                        break;
                    }
            }

            return ret;
        }

        /// <summary>
        /// 查询打印中整体打印时判断是否有打印项目进行修改
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <param name="xmdhlist">打印的项目代号 用逗号分隔</param>
        /// <returns></returns>
        public int IsZXT_Class(string strYqdh, string strCdrq, string strYbbh, string xmdhlist)
        {
            // Forwards xmdhlist unchanged along with the triple.
            return _ReportDA.IsZXT_Class(strYqdh, strCdrq, strYbbh, xmdhlist);
        }

        /// <summary>
        /// 查询单个医嘱单下的检验项目是外送还是本院做的
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsGyOrFyWXH(string strYqdh, string strCdrq, string strYbbh, string wxhType)
        {
            // wxhType is forwarded unchanged as a fourth argument.
            return _ReportDA.IsGyOrFyWXH(strYqdh, strCdrq, strYbbh, wxhType);
        }

        /// <summary>
        /// 广州孕检报告 添加取样日期条件
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public DataSet GetXsyqInfo(string strYqdh, string strCdrq, string strYbbh)
        {
            // Forwards the three keys to ReportDA unchanged.
            return _ReportDA.GetXsyqInfo(strYqdh, strCdrq, strYbbh);
        }

        public DataSet GetGJJCReport(ReportQueryHelper query, string strBglx)
        {
            // strBglx travels alongside the query object rather than inside it.
            return _ReportDA.GetGJJCReport(query, strBglx);
        }

        public DataSet GetGJJCRpt(string yqdh, string cdrq, string ybbh)
        {
            // Takes the single-string triple, unlike GetGJJCReport, which takes a query.
            DataSet d = _ReportDA.GetGJJCRpt(yqdh, cdrq, ybbh);
            return d;
        }

        /// <summary>
        /// 多次标本采集
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <returns></returns>
        public DataSet GetYCChinicalDetail(string[] yqdh, string[] cdrq, string[] ybbh)
        {
            // Takes three parallel arrays like ClinicalRpt, but no Mergeflag.
            return _ReportDA.GetYCChinicalDetail(yqdh, cdrq, ybbh);
        }

        /// <summary>
        /// 病理申请单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetYCPathologyReportDetail(string id)
        {
            // GetYCPathologyReportDetail and GetYCfzblxReportDetail take the same id and call
            // separate ReportDA methods.
            return _ReportDA.GetYCPathologyReportDetail(id);
        }
        /// <summary>
        /// 病理申请单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetYCfzblxReportDetail(string id)
        {
            return _ReportDA.GetYCfzblxReportDetail(id);
        }

        public DataSet GetHospitalList(ReportQueryHelper query, string strprintfs)
        {
            // ReportDA must return a set that contains a table named HospitalTable, because every
            // step below indexes the table by that name.
            DataSet ds = _ReportDA.GetHospitalList(query, strprintfs);
            // Columns.Add with only a name creates a string column, so the row numbers below are
            // stored as text.
            ds.Tables["HospitalTable"].Columns.Add("Num");
            if (ds.Tables["HospitalTable"].Rows.Count > 0)
            {
                int iLen = ds.Tables["HospitalTable"].Rows.Count;
                for (int i = 0; i < iLen; i++)
                {
                    DataRow dr = ds.Tables["HospitalTable"].Rows[i];
                    // Numbers the rows from 1 in their current order. With three rows, Num becomes
                    // 1, 2 and 3.
                    dr["Num"] = i + 1;
                }
            }
            return ds;

        }

        public DataSet GetCustomerList(ReportQueryHelper query, string strybh)
        {
            // Forwards the query and strybh unchanged. No Num column is added here, unlike
            // GetHospitalList.
            return _ReportDA.GetCustomerList(query, strybh);
        }

        //获取项目代号 检测方法 检测结果
        public DataSet GetProjectList(string strYqdh, string strCdrq, string strYbbh)
        {
            // ReportDA must return a table named ProjectTable, which the numbering below relies
            // on.
            DataSet ds = _ReportDA.GetProjectList(strYqdh, strCdrq, strYbbh);
            // Applies the same row-numbering pass as GetHospitalList, here to ProjectTable.
            ds.Tables["ProjectTable"].Columns.Add("Num");
            int iLen = ds.Tables["ProjectTable"].Rows.Count;
            // A table with no rows skips the loop and comes back with an empty Num column added.
            for (int i = 0; i < iLen; i++)
            {
                ds.Tables["ProjectTable"].Rows[i]["Num"] = i + 1;
            }
            return ds;

        }
        /// <summary>
        /// 给妇产科鉴定的收费标准 收费项目在哪里用过 打印标志目前没用 2015/12/21
        /// </summary>
        /// <param name="strYqdh"></param>
        /// <param name="strCdrq"></param>
        /// <param name="strYbbh"></param>
        /// <returns></returns>
        public int IsXHDBPT5(string strYqdh, string strCdrq, string strYbbh)
        {
            return _ReportDA.IsXHDBPT5(strYqdh, strCdrq, strYbbh);
        }
        public int IsXHDBPT5_Class(string strYqdh, string strCdrq, string strYbbh, string xmdhlist)
        {
            // Forwards xmdhlist with the triple, following the other _Class checks.
            return _ReportDA.IsXHDBPT5_Class(strYqdh, strCdrq, strYbbh, xmdhlist);
        }

        /// <summary>
        /// 根据检验者编码 查询正确后的名字
        /// </summary>
        /// <returns></returns>
        public string IsQM(string code)
        {
            // Returns ReportDA's string unchanged, which may be whatever ReportDA yields for an
            // unknown code.
            return _ReportDA.IsQM(code);
        }

        /// <summary>
        /// 临检专项报告打印10-1
        /// </summary>
        /// <param name="yqdh"></param>
        /// <param name="cdrq"></param>
        /// <param name="ybbh"></param>
        /// <param name="Mergeflag"></param>
        /// <returns></returns>
        public DataSet ClinicalZhuanXiang(string[] yqdh, string[] cdrq, string[] ybbh, string Mergeflag)
        {
            // Forwards the arrays and Mergeflag unchanged to ReportDA.
            DataSet d = _ReportDA.ClinicalZhuanXiang(yqdh, cdrq, ybbh, Mergeflag);
            return d;
        }



        /// <summary>
        /// 获取打印报告的模板--缓存
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportTemplate()
        {
            var chacheKey = C_CacheKey_ReportTemplateData;
            // Fills the entry only on a miss. While the entry stays cached, template changes in
            // the database are not seen.
            if (!CacheHelper.IsExist(chacheKey))
            {
                var val = this._ReportDA.GetReportTemplate();
                //缓存10分钟
                CacheHelper.Insert(chacheKey, val, 10);
            }
            try
            {
                // Any exception from the cache read or the DataTable cast is swallowed and
                // reported as null, so callers must handle a null table.
                return (DataTable)CacheHelper.GetCache(chacheKey);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取报告打印中转服务器信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportSiteInfo(bool applyCache = true, int expiresMin = 5)
        {
            // With applyCache false the call goes straight to the database and neither reads nor
            // refreshes the cached entry.
            if (applyCache)
            {
                var chacheKey = C_CacheKey_ReportSiteInfoData;
                if (!CacheHelper.IsExist(chacheKey))
                {
                    // expiresMin takes effect only when this call creates the entry. A later call
                    // with a different value does not change an entry already cached.
                    var val = this._ReportDA.GetReportSiteInfo();
                    //缓存5分钟
                    CacheHelper.Insert(chacheKey, val, expiresMin);
                }
                try
                {
                    // Read failures end as null, the same as in GetReportTemplate.
                    return (DataTable)CacheHelper.GetCache(chacheKey);
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return this._ReportDA.GetReportSiteInfo();
            }
        }

        /// <summary>
        /// 查询HIS系数配置参数(可从缓存加载)
        /// </summary>
        /// <remarks>
        /// 此方法未去进行远程His的查询
        /// </remarks>
        /// <param name="reportKey"></param>
        /// <param name="isApplyCache"></param>
        /// <returns></returns>
        public string GetReportParmValue(string reportKey, bool isApplyCache = false, string group1 = "bgd")
        {
            DataTable dtPvak = null;
            if (isApplyCache)
            {
                // Both paths use the fixed ApplySource ",1,". The flag only chooses between the
                // cached read and the direct read.
                dtPvak = GetBraviliaReportParmCacheData(",1,", group1);
            }
            else
            {
                dtPvak = GetBraviliaReportParmInfo(",1,", group1);
            }

            if (dtPvak != null && dtPvak.Rows.Count > 0)
            {
                // DataTable.Select parses its argument as a filter expression, so quotes in
                // reportKey are doubled first. For example, key a'b becomes the filter
                // ReportKey='a''b'.
                DataRow[] drs = dtPvak.Select("ReportKey='" + EscapeFilterValue(reportKey) + "' ");
                if (drs != null && drs.Length > 0)
                {
                    // Only the first matching row counts when several rows share the key.
                    return drs[0]["ReportValue"].ToString();
                }
            }
            // Null covers three cases: no table, no rows, or no row with that key. Callers cannot
            // tell these apart.
            return null;
        }

        /// <summary>
        /// 获取Adicon报告平台本地参数的信息(缓存数据)
        /// </summary>
        /// <returns></returns>
        public DataTable GetBraviliaReportParmCacheData(string ApplySource, string Group1 = null)
        {
            // The key includes Group1 but not ApplySource, so calls with the same group and
            // different ApplySource values share one entry. A null Group1 gives the bare prefix.
            var chacheKey = C_CacheKey_BraviliaReportParm + Group1;
            if (!CacheHelper.IsExist(chacheKey))
            {
                var val = GetBraviliaReportParmInfo(ApplySource, Group1);
                //缓存5分钟
                CacheHelper.Insert(chacheKey, val, 5);
            }
            try
            {
                // Cast and read failures are turned into null, matching the other cached lookups.
                return (DataTable)CacheHelper.GetCache(chacheKey);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取Adicon报告平台本地参数的信息(非缓存数据)
        /// </summary>
        /// <returns></returns>
        public DataTable GetBraviliaReportParmInfo(string ApplySource, string Group1 = null)
        {
            // Always reads the database. Caching is handled only by
            // GetBraviliaReportParmCacheData.
            return this._ReportDA.GetBraviliaReportParmInfo(ApplySource, Group1);
        }

        /// <summary>
        /// 获取《检验/科室》数据表(缓存)
        /// </summary>
        /// <returns></returns>
        public string GetLisParmValue(string dh, string lx, bool ApplyCache = true, int cacheMinute = 2)
        {
            // Loads the whole parameter table (cached by default) and searches it in memory.
            // cacheMinute matters only when this call creates the entry.
            DataTable dtPvak = GetReportParmInfo(ApplyCache, cacheMinute);
            if (dtPvak != null && dtPvak.Rows.Count > 0)
            {
                // Escapes both values the same way as GetReportParmValue. For example, dh X1 and
                // lx Y give the filter dh='X1' and lx='Y'.
                DataRow[] drs = dtPvak.Select("dh='" + EscapeFilterValue(dh) + "' and lx='" + EscapeFilterValue(lx) + "' ");
                if (drs != null && drs.Length > 0)
                {
                    // Returns the mc column of the first match. Null is returned below when
                    // nothing matches.
                    return drs[0]["mc"].ToString();
                }
            }
            return null;

        }

        /// <summary>
        /// 获取《检验/科室》数据表(缓存)
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportParmInfo(bool ApplyCache = true, int minute = 2)
        {
            // Every caller shares one key regardless of the minute it passes, so the first caller
            // after expiry sets the lifetime.
            if (!ApplyCache)
            {
                return this._ReportDA.GetReportParmInfo();
            }
            else
            {
                var chacheKey = C_CacheKey_t_parm_info;
                if (!CacheHelper.IsExist(chacheKey))
                {
                    var val = this._ReportDA.GetReportParmInfo();
                    CacheHelper.Insert(chacheKey, val, minute);
                }
                try
                {
                    return (DataTable)CacheHelper.GetCache(chacheKey);
                }
                catch
                {
                    // Read failures end as null, the same as in the other cached lookups.
                    return null;
                }
            }
        }

        /// <summary>
        /// 下载的文件名1:使用默认，2:使用指定
        /// </summary>
        /// <param name="khdh"></param>
        /// <param name="applyType"></param>
        /// <returns></returns>
        public string GetReportDownFile(string khdh, string applyType)
        {
            // khdh K1 with applyType 2 gives the key DownFile_K12. The cached value is a file-name
            // string, not a table.
            var chacheKey = C_CacheKey_ReportDownFileData + "_" + khdh + applyType;
            if (!CacheHelper.IsExist(chacheKey))
            {
                // Stays null when no row qualifies, and that null is what gets inserted.
                string filename = null;
                //先默认获取"默认匹配"的标志
                var dt = this._ReportDA.GetReportDownFile(khdh, applyType);
                // A single row is taken as is, whether or not its Khdh marks a default.
                if (dt != null && dt.Rows.Count == 1)
                {
                    filename = dt.Rows[0]["FileName"].ToString();
                }
                //指定医院(排除标记有默认的)
                if (dt != null && dt.Rows.Count > 1)
                {
                    // With several rows, each row whose Khdh lacks 默认 overwrites filename, so the
                    // last such row wins. If every row contains 默认, filename stays null. For
                    // example, rows 默认A, K1→a.pdf, K2→b.pdf give b.pdf.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (!dr["Khdh"].ToString().Contains("默认"))
                        {
                            filename = dr["FileName"].ToString();
                        }
                    }
                }
                //缓存10分钟
                CacheHelper.Insert(chacheKey, filename, 10);
            }
            try
            {
                // Casts to string, matching what was inserted above.
                return (string)CacheHelper.GetCache(chacheKey);
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// 更新打印状态
        /// </summary>
        /// <param name="ids"></param>
        public void UpdateReportPrintStatus(string ids, string logid)
        {
            // ids must not be null. Splitting on commas keeps empty pieces, which the loop skips.
            // For example, "101,202_303,,404" yields ordinary ids 101 and 404 and special id 303.
            var arrayid = ids.Split(new char[] { ',' });
            List<string> arr = new List<string>();
            List<string> arrSp = new List<string>();
            if (arrayid != null && arrayid.Length > 0)
            {
                string[] sparr = null;
                foreach (var item in arrayid)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        if (item.Contains("_"))
                        {
                            sparr = null;
                            // Contains("_") guarantees at least two pieces, so index 1 always
                            // exists. Only the text between the first and second underscore is
                            // kept, so "x_y_z" records y.
                            sparr = item.Split(new char[] { '_' });
                            if (sparr != null && sparr.Length > 0)
                            {
                                arrSp.Add(sparr[1]);
                            }
                        }
                        else
                        {
                            // Items without an underscore are kept whole, with no trimming.
                            arr.Add(item);
                        }
                    }
                }
            }
            string dhs = null;
            //普通更新
            if (arr.Count > 0)
            {
                dhs = string.Join(",", arr.ToArray());
                // The joined list gets a trailing comma, so 101 and 404 become "101,404,". The DA
                // methods receive that form.
                dhs = dhs + ",";
                // logid must be non-null whenever any ordinary id is present. Because the
                // comparison uses the upper-cased value, q03015 also takes the special route.
                if (logid.ToUpper() == "Q03015")
                {
                    dareport.UpdatePrintYNSpecialStatus(dhs, logid);
                }
                else
                {
                    dareport.UpdatePrintStatus(dhs, logid);

                }
            }
            //特检更新
            if (arrSp.Count > 0)
            {
                // The underscore-derived ids are joined the same way and sent to the MixTest
                // methods. A mixed list therefore makes two DA calls, ordinary ids first.
                dhs = string.Join(",", arrSp.ToArray());
                dhs = dhs + ",";
                // Uses the same logid check as the ordinary branch, so one logid picks the special
                // route for both groups.
                if (logid.ToUpper() == "Q03015")
                {
                    dareport.UpdatePrintYNMixTestSpecialStatus(dhs, logid);
                }
                else
                {
                    dareport.UpdateMixTestPrintStatus(dhs, logid);
                }
            }
        }

        public DataSet GetYNSpecialProductybxx(string yqdh, string cdrq, string ybbh)
        {
            // Forwards the triple unchanged to ReportDA.
            return _ReportDA.GetYNSpecialProductybxx(yqdh, cdrq, ybbh);
        }

        public DataTable GetYNSpecialProductJg(string yytm, string cyrq, string khdh)
        {
            // Takes yytm, cyrq and khdh rather than the usual triple, and returns a table instead
            // of a set.
            return _ReportDA.GetYNSpecialProductJg(yytm, cyrq, khdh);
        }

        /// <summary>
        /// 获取单个样本xj基本信息
        /// </summary>
        /// <param name="ybid"></param>
        /// <returns></returns>
        public DataTable GetXjYbxxToDataTable(string ybid)
        {
            // Looks up by ybid alone. GeXJDetailToDataTable below looks up by ybbh.
            return _ReportDA.GetXjYbxxToDataTable(ybid);
        }

        /// <summary>
        /// 获取单个样本xj明细
        /// </summary>
        /// <param name="ybbh"></param>
        /// <returns></returns>
        public DataTable GeXJDetailToDataTable(string ybbh)
        {
            return _ReportDA.GeXJDetailToDataTable(ybbh);
        }

        /// <summary>
        /// 获取合并打印的医院列表：t_MergePrintingKh
        /// </summary>
        /// <param name="khdh"></param>
        /// <param name="ApplyCache"></param>
        /// <param name="minute"></param>
        /// <returns></returns>
        public DataTable GeMergePrintingKhToDataTable(string khdh = null, bool ApplyCache = true, int minute = 5)
        {
            if (!ApplyCache)
            {
                // Both paths pass khdh. The cached path below stores each khdh under its own key.
                return this._ReportDA.GeMergePrintingKhToDataTable(khdh);
            }
            else
            {
                var chacheKey = C_Cache_t_MergePrintingKh + khdh;
                // minute matters only when this call creates the entry. An entry already cached
                // keeps its lifetime.
                if (!CacheHelper.IsExist(chacheKey))
                {
                    // The key includes khdh, so each customer code gets its own entry, and a null
                    // khdh uses the bare prefix.
                    var val = this._ReportDA.GeMergePrintingKhToDataTable(khdh);
                    //缓存5分钟
                    CacheHelper.Insert(chacheKey, val, minute);
                }
                try
                {
                    // Read failures end as null, as in GetReportTemplate.
                    return (DataTable)CacheHelper.GetCache(chacheKey);
                }
                catch
                {
                    return null;
                }
            }
        }

        public DataTable GetHospitalInfoByKhdh(string khdh)
        {
            // Forwards khdh unchanged, with no caching.
            return _ReportDA.GetHospitalInfoByKhdh(khdh);
        }

        public DataTable GetReportMenus(string Direction = "Y")
        {
            // Direction defaults to Y and is passed to ReportDA.GetReportMenu, whose name is
            // singular.
            return _ReportDA.GetReportMenu(Direction);
        }

        public DataTable GetReportButtons(string menuid = "1")
        {
            // menuid defaults to "1" and is passed to ReportDA.GetReportButton unchanged.
            return _ReportDA.GetReportButton(menuid);
        }

        /// <summary>
        /// 获取报告补打申请离院医院登记表t_OutHospital
        /// </summary>
        /// <remarks>
        /// 医院名称会管理外部输入的医院名称存在不统一：
        /// 就需要用like查找：完全查找和部分查找：1.当医院名称完全匹配用完整的医院名称2.当不能完全匹配时取部分查表，以匹配表中数据：
        ///   应该这样查询：select * from t_outhospital where hospitalname like 名称+'%'
        ///   反之这样：select * from t_outhospital where 名称 like'%'+hospitalname+'%'
        /// </remarks>
        /// <returns></returns>
        public DataTable GeReportOutHospital(string hospitalname = null, bool ApplyCache = true, int expiresSeconds = 3600)
        {
            if (!ApplyCache)
            {
                // hospitalname goes to ReportDA unchanged. Any matching rule lives inside
                // GetOutHospital.
                return this._ReportDA.GetOutHospital(hospitalname);
            }
            else
            {
                // Keeps one entry per hospital name. A null name uses the bare Cache_t_OutHospital
                // prefix.
                var chacheKey = C_CacheKey_OutHospital + hospitalname;
                if (!CacheHelper.IsExist(chacheKey))
                {
                    var val = this._ReportDA.GetOutHospital(hospitalname);
                    // Unlike the other cached lookups, this one calls InsertAbsolute and passes
                    // expiresSeconds, which defaults to 3600.
                    CacheHelper.InsertAbsolute(chacheKey, val, expiresSeconds);
                }
                try
                {
                    return (DataTable)CacheHelper.GetCache(chacheKey);
                }
                catch
                {
                    return null;
                }
            }
        }

        public string GetCurrentShortHospitalName(string hospitalname)
        {
            string str = "";
            // Goes through the cache with default settings, so repeated calls for one name reuse
            // the same entry.
            var dt = this.GeReportOutHospital(hospitalname);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row is used. A non-empty nameab wins, while an empty or DBNull
                // one falls back to the input name. For example, input 某医院 with nameab 某院 returns
                // 某院.
                str = string.IsNullOrEmpty(dt.Rows[0]["nameab"].ToString()) ? hospitalname : dt.Rows[0]["nameab"].ToString();
            }
            else
            {
                // With no table or no rows, the input name is returned unchanged, which is null if
                // the input was null.
                str = hospitalname;
            }
            return str;
        }
        #endregion

        private static string EscapeFilterValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted Select literal. Null
            // stays null, and string concatenation then puts nothing between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
