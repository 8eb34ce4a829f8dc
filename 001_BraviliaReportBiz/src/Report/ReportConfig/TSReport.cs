/*
 * Builds a PDF for a "ts" laboratory report. GetTsReport takes the first '$'-separated part of the
 * incoming id and uses it to look up the report type and an optional picture. It then picks a
 * layout file from the report configuration tables and loads it. BindTSReport fetches the detail
 * data, marks which signature images exist, expands the packed sub-results, and writes hospital
 * header text into named layout controls. The layout must be loaded before binding, because
 * binding finds controls in the loaded layout by name.
 */
using System;
using System.Linq;
using DevExpress.XtraReports.UI;
using Bravilia.Report.DAL;
using Bravilia.Utilities;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Web;
using System.Configuration;
using Bravilia.Report.Model;
using Bravilia.Report.Configuration;
using System.IO;

namespace Bravilia.Report.Biz.Report.ReportConfig
{
    public class TSReport
    {
        private string filepath = string.Empty;
        /// <summary>
        /// Data access for the report configuration tables; GetReportConfig is called again by each
        /// lookup below.
        /// </summary>
        private BraviliaConfigDAL biz = new BraviliaConfigDAL();
        /// <summary>
        /// Set by GetReportTemplate to the Id of the matched category row; it is left unchanged
        /// when no row matches.
        /// </summary>
        private string Id;

        /// <summary>
        /// Finds the first category row whose ReportName is "ts" (case-insensitive) within the
        /// fixed area. It returns that row's Id and passes its layout file name out through the ref
        /// argument. It returns "" when none match, leaving the ref value as it was.
        /// </summary>
        private string GetCateId(ref string _TeportRepx)
        {
            DSReportConfig _ReportConfig = biz.GetReportConfig();
            var B = (from s in _ReportConfig.T_ReportCate
                     where s.ReportName.ToLower() == "ts" && s.BraviliaArea == "杭州"
                     select new { s.Id, s.TeportRepx }).FirstOrDefault();

            if (B == null)
                return "";
            else
            {
                _TeportRepx = B.TeportRepx;
                return B.Id.ToString();
            }
        }

        private string GetReportTemplate(string typeId, ref DSReportConfig.T_ReportConfigRow _ReportConfigRow, ref DSReportConfig.T_ReportCateRow _ReportCateRow)
        {
            string FixPrint = "";
            // FixPrint receives the default "ts" layout name, which is used as the fallback
            // template below.
            string cateId = GetCateId(ref FixPrint);
            WebConfigApplicationSettings _WebConfigApplication = new WebConfigApplicationSettings();
            DSReportConfig _ReportConfig = biz.GetReportConfig();
            // Both CateId and the looked-up cateId are compared as strings. When GetCateId
            // returned "", only a category whose CateId renders as "" could match.
            _ReportCateRow = (from s in _ReportConfig.T_ReportCate
                              where s.CateId.ToString() == cateId && s.ReportName == typeId
                              select s).FirstOrDefault();

            // This overwrites the caller's ref row with the first configuration row for the area,
            // which BindTSReport later reads for the header text.
            _ReportConfigRow = (from f in biz.GetReportConfig().T_ReportConfig.AsEnumerable()
                                where f.BraviliaName == "杭州"
                                select f).FirstOrDefault();


            // If no category matches the report type, the generic "ts" layout is used. For
            // example, RptPath "D:\rpt\" plus "ts.repx" gives "D:\rpt\ts.repx".
            if (_ReportCateRow == null)
                return _WebConfigApplication.RptPath + FixPrint;
            else
            {
                Id = _ReportCateRow.Id.ToString();
                return _WebConfigApplication.RptPath + _ReportCateRow.TeportRepx;
            }
        }

        public string GetTsReport(string simpleid, HttpContext context)
        {
            string pdf = string.Empty;
            XtraReport report = new XtraReport();
            WebConfigApplicationSettings _WebConfigApplication = new WebConfigApplicationSettings();
            // Only arr[0] is used for the lookups. The whole simpleid still goes to BindTSReport
            // and to the PDF file name.
            string[] arr = simpleid.Split('$');

            pdf = GetTSReportId(arr[0]);
            byte[] image = GetTSReportImage(arr[0]);
            DSReportConfig _ReportConfig = new DSReportConfig();
            // These blank rows serve only to satisfy the ref parameters; GetReportTemplate
            // replaces both of them.
            DSReportConfig.T_ReportCateRow _ReportCateRow = _ReportConfig.T_ReportCate.NewT_ReportCateRow();
            DSReportConfig.T_ReportConfigRow _ReportConfigRow = _ReportConfig.T_ReportConfig.NewT_ReportConfigRow();
            // pdf holds the report type id from GetTSReportId, which selects both the layout and,
            // in BindTSReport, the data query.
            string Template = GetReportTemplate(pdf, ref _ReportConfigRow, ref _ReportCateRow);
            report.LoadLayout(Template);
            // Flag "0" requests signature handling and sub-result expansion; the report object
            // must already hold its layout here.
            System.Data.DataSet ds = BindTSReport(ref report, simpleid, pdf, "0", context, image, _ReportCateRow, _ReportConfigRow);
            report.DataSource = ds;
            return CommonHelper.GetPDFFilePath(report, simpleid, context, "");
        }

        public System.Data.DataSet BindTSReport(ref XtraReport reportModel, string id, string typeid, string IsFlag, HttpContext context, byte[] rptImage, DSReportConfig.T_ReportCateRow _ReportCateRow, DSReportConfig.T_ReportConfigRow _ReportConfigRow)
        {
            string ybid = "";
            ReportWebBiz wsbiz = new ReportWebBiz("Connection");
            DataSet ds = new DataSet();
            WebConfigApplicationSettings _WebConfigApplication = new WebConfigApplicationSettings();

            // A report type equal to the "wsid" app setting selects the history query; any other
            // type uses the current-report query.
            if (typeid == ConfigurationManager.AppSettings["wsid"])
                ds = wsbiz.GetSpecialDetail2(id); //临床检验(杭州市) 历史报告查询
            else
                ds = wsbiz.GetSpecialDetail(id); //临床检验(杭州市) 报告查询

            string configUrl = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // The first six characters of ybid select the hospital, so ybid must be at least
                // six characters long. For example, "ABCDEF123" gives "ABCDEF".
                ybid = ds.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);//区域搜索（只取前6位）

                //连接到医院信息表
                ds.Merge(HospitalBiz.LoadReportHospital(ybid));

                // Only "0" is handled. Any other flag skips both the signature marking and the
                // sub-result expansion.
                switch (IsFlag)
                {
                    case "0": //0代表不是历史报告的印章处理
                        // Each of the three person columns is handled the same way. A file path is
                        // built as SignPath + trimmed name + Signature. If CheckSignatureEx
                        // accepts it, the Disp flag becomes "1" and the column is replaced by that
                        // path so the layout can show the image. Otherwise the flag is "0" and the
                        // name stays as it is.
                        foreach (DataRow dr in ds.Tables["dtSpecialDetail"].Rows)
                        {
                            //检验者
                            if (ReportClass.CheckSignatureEx(_WebConfigApplication.SignPath + dr["jyys"].ToString().Trim() + _WebConfigApplication.Signature))
                            {
                                dr["IsJYYSDisp"] = "1";
                                dr["jyys"] = _WebConfigApplication.SignPath + dr["jyys"].ToString().Trim() + _WebConfigApplication.Signature;
                            }
                            else
                            {
                                dr["IsJYYSDisp"] = "0";
                            }

                            //审核者
                            if (ReportClass.CheckSignatureEx(_WebConfigApplication.SignPath + dr["shys"].ToString().Trim() + _WebConfigApplication.Signature))
                            {
                                dr["IsSHYSDisp"] = "1";
                                dr["shys"] = _WebConfigApplication.SignPath + dr["shys"].ToString().Trim() + _WebConfigApplication.Signature;
                            }
                            else
                            {
                                dr["IsSHYSDisp"] = "0";
                            }

                            //批准者
                            if (ReportClass.CheckSignatureEx(_WebConfigApplication.SignPath + dr["pzr"].ToString().Trim() + _WebConfigApplication.Signature))
                            {
                                dr["IsPZRDisp"] = "1";
                                dr["pzr"] = _WebConfigApplication.SignPath + dr["pzr"].ToString().Trim() + _WebConfigApplication.Signature;
                            }
                            else
                            {
                                dr["IsPZRDisp"] = "0";
                            }
                        }

                        //只针对临床标本项目
                        if (typeid != ConfigurationManager.AppSettings["wsid"])
                        {
                            //dtSub保存了“子结果”数据，在程序中进行分解填到dtTemp中
                            if (ds.Tables.Count > 1 && ds.Tables["dtSub"] != null && ds.Tables["dtSub"].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables["dtSub"].Rows)
                                {
                                    // Each sub-result is packed into column "a" as
                                    // carriage-return-separated fields.
                                    string[] arr = dr["a"].ToString().Trim().Split('\r');

                                    // At least six fields are required; shorter rows are skipped
                                    // and any fields after the sixth are ignored. For example,
                                    // "1\rA\rGLU\r5.2\rH\r3.9-6.1" fills Number "1", JCBZ "A", En
                                    // "GLU", Result "5.2", Loop "H" and CK "3.9-6.1".
                                    if (arr != null && arr.Length > 5)
                                    {
                                        DataRow dr_temp = ds.Tables["dtTemp"].NewRow();
                                        dr_temp["Number"] = arr[0].ToString().Trim();
                                        dr_temp["JCBZ"] = arr[1].ToString().Trim();
                                        dr_temp["En"] = arr[2].ToString().Trim();
                                        dr_temp["Result"] = arr[3].ToString().Trim();
                                        dr_temp["Loop"] = arr[4].ToString().Trim();
                                        dr_temp["CK"] = arr[5].ToString().Trim();
                                        // The id of the source row is parsed as an int, which ties
                                        // the expanded row back to its detail record.
                                        dr_temp["id"] = int.Parse(dr["id"].ToString().Trim());
                                        ds.Tables["dtTemp"].Rows.Add(dr_temp);
                                    }
                                }
                            }
                        }
                        break;
                }

                // ybid always holds six characters at this point, so this block runs whenever
                // detail rows were found.
                if (ybid != "" || ybid != string.Empty)
                {
                    System.Data.DataTable dt2;

                    if (rptImage != null)
                    {
                        // The picture bytes are kept in the control's Tag and only turned into an
                        // image when the control prints, in pic_BeforePrint.
                        XRPictureBox pic = (XRPictureBox)reportModel.FindControl("xrPictureBox6", true);
                        pic.Tag = rptImage;
                        pic.BeforePrint += new PrintEventHandler(pic_BeforePrint);
                    }

                    //增加表：configureInfo用于显示参考厂家配置
                    if (ds.Tables.IndexOf("configureInfo") < 0)
                    {
                        // Only the schema is added so that layout bindings to configureInfo
                        // resolve; no rows are filled in here.
                        dt2 = new System.Data.DataTable("configureInfo");
                        dt2.Columns.Add("codeImgUrl");
                        dt2.Columns.Add("logImgUrl");
                        dt2.Columns.Add("address");
                        dt2.Columns.Add("zipcode");
                        dt2.Columns.Add("tel");
                        dt2.Columns.Add("fax");
                        dt2.Columns.Add("siteUrl");
                        dt2.Columns.Add("titleName");
                        dt2.Columns.Add("titleEnName");
                        dt2.Columns.Add("reportName");
                        dt2.Columns.Add("rptRmk1");
                        dt2.Columns.Add("rptRmk2");
                        dt2.Columns.Add("bltel");
                        dt2.Columns.Add("kftel");
                        ds.Tables.Add(dt2);
                    }

                    //医院名(从配置文件中读取)
                    DevExpress.XtraReports.UI.XRTableCell cellHosNameCN = (DevExpress.XtraReports.UI.XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                    DevExpress.XtraReports.UI.XRTableCell cellHosNameEN = (DevExpress.XtraReports.UI.XRTableCell)reportModel.FindControl("cellHosNameEN", true);
                    // Each header cell is set only if the loaded layout contains a control with
                    // that name. Its text comes from the area's configuration row.
                    if (cellHosNameCN != null)
                        cellHosNameCN.Text = _ReportConfigRow.Hospital;
                    if (cellHosNameEN != null)
                        cellHosNameEN.Text = _ReportConfigRow.TitleEnName;

                    DevExpress.XtraReports.UI.XRTableCell CellAddress = (DevExpress.XtraReports.UI.XRTableCell)reportModel.FindControl("CellAddress", true);
                    if (CellAddress != null)
                        CellAddress.Text = _ReportConfigRow.Address;
                    DevExpress.XtraReports.UI.XRTableCell CellYouBian = (DevExpress.XtraReports.UI.XRTableCell)reportModel.FindControl("CellYouBian", true);
                    if (CellYouBian != null)
                        CellYouBian.Text = _ReportConfigRow.Zipcode;
                    DevExpress.XtraReports.UI.XRTableCell CellPhone = (DevExpress.XtraReports.UI.XRTableCell)reportModel.FindControl("CellPhone", true);
                    if (CellPhone != null)
                        CellPhone.Text = _ReportConfigRow.Tel;
                    DevExpress.XtraReports.UI.XRTableCell CellFax = (DevExpress.XtraReports.UI.XRTableCell)reportModel.FindControl("CellFax", true);
                    if (CellFax != null)
                        CellFax.Text = _ReportConfigRow.Fax;
                    DevExpress.XtraReports.UI.XRTableCell CellWebAddress = (DevExpress.XtraReports.UI.XRTableCell)reportModel.FindControl("CellWebAddress", true);
                    if (CellWebAddress != null)
                        CellWebAddress.Text = _ReportConfigRow.SiteUrl;
                }
            }
           
            return ds;
        }

        private void pic_BeforePrint(object sender, PrintEventArgs e)
        {
            // Reads back the bytes stored in Tag by BindTSReport, stretches the image to fill the
            // box, and decodes it from memory.
            byte[] obj = ((DevExpress.XtraReports.UI.XRPictureBox)sender).Tag as byte[];
            ((DevExpress.XtraReports.UI.XRPictureBox)sender).Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            ((DevExpress.XtraReports.UI.XRPictureBox)sender).Image = Image.FromStream(new MemoryStream(obj));
        }

        /// <summary>
        /// Returns the id_report value from the first row of the GetReportId result, or an empty
        /// string when there are no rows.
        /// </summary>
        private string GetTSReportId(string id)
        {
            string pdf = string.Empty;
            ReportWebBiz wsbiz = new ReportWebBiz("Connection");
            DataSet rptds = new DataSet();
            rptds = wsbiz.GetReportId(id);
            if (rptds != null && rptds.Tables[0] != null && rptds.Tables[0].Rows.Count > 0)
            {
                pdf = rptds.Tables[0].Rows[0]["id_report"].ToString();
            }
            return pdf;
        }

        /// <summary>
        /// Returns the image1 column of the first row. The result is null when there are no rows or
        /// when the value is not a byte array, for example a database null.
        /// </summary>
        private byte[] GetTSReportImage(string id)
        {
            byte[] imaged = null;
            ReportWebBiz wsbiz = new ReportWebBiz("Connection");
            DataSet rptds = new DataSet();
            rptds = wsbiz.GetTSReportImage(id);
            if (rptds != null && rptds.Tables[0] != null && rptds.Tables[0].Rows.Count > 0)
            {
                imaged = rptds.Tables[0].Rows[0]["image1"] as byte[];
            }
            return imaged;
        }
    }
}
