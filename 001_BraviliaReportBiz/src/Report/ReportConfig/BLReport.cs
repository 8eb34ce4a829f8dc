/*
 * Produces a pathology report PDF for one sample id. GetBLReport picks a template path through
 * GetReportTemplate. That method uses GetCateId to find a parent category row, with ReportName
 * "病理" and area "杭州", and then a child row matching the requested report type. BindBLReport loads
 * the sample data and merges hospital data into it. It turns signer names into signature image
 * paths, attaches pictures fetched from a web service through BeforePrint handlers, fills the
 * header cells from the config row, and hides the signature parts for ids beginning with "R". The
 * finished report is passed to CommonHelper, which returns the PDF path.
 */
using System;
using System.Web;
using Bravilia.Report.DAL;
using DevExpress.XtraReports.UI;
using System.Linq;
using Bravilia.Report.Configuration;
using Bravilia.Report.Model;
using System.Data;
using Bravilia.Utilities;
using Bravilia.Report.Biz.Report;
using DevExpress.XtraPrinting.Barcode;
using System.Drawing;
using Bravilia.WebService;
namespace Bravilia.Report.Biz.Report.ReportConfig
{
    /// <summary>
    /// Instance state is kept between calls: biz, and Id, which GetReportTemplate sets.
    /// </summary>
    public class BLReport
    {
        private string filepath = string.Empty;
        /// <summary>
        /// One data access object, shared by all methods. GetReportConfig is called on it several
        /// times in one report build.
        /// </summary>
        BraviliaConfigDAL biz = new BraviliaConfigDAL();
        /// <summary>
        /// Set only when GetReportTemplate finds a child category row. If no row is found, it keeps
        /// whatever value it held before.
        /// </summary>
        private string Id;
        /// <summary>
        /// Returns the Id of the first matching T_ReportCate row as a string and writes that row's
        /// TeportRepx into the ref argument. If no row matches, it returns "" and leaves the ref
        /// argument unchanged.
        /// </summary>
        private string GetCateId(ref string _TeportRepx)
        {
            DSReportConfig _CustomReportSchema = biz.GetReportConfig();
            // ReportName is lowercased before comparing, while BraviliaArea is compared exactly.
            var tmp = _CustomReportSchema.T_ReportCate.Where(s => s.ReportName.ToLower() == "病理" && s.BraviliaArea == "杭州").Select(s => new { Id = s.Id, TeportRepx = s.TeportRepx }).FirstOrDefault();
            if (tmp == null)
                return "";
            _TeportRepx = tmp.TeportRepx;
            // This Id is later compared with the CateId of other rows, so the matched row acts as
            // the parent of the per-type template rows.
            return tmp.Id.ToString();
        }
        /// <summary>
        /// Resolves the template file path and hands the matched category and config rows back
        /// through the ref parameters. Those rows replace whatever the caller passed in.
        /// </summary>
        private string GetReportTemplate(string reportmodeltype, ref DSReportConfig.T_ReportConfigRow _ReportConfigRow, ref DSReportConfig.T_ReportCateRow _ReportCateRow)
        {
            string _TeportRepx = "";
            var cateId = GetCateId(ref _TeportRepx);
            WebConfigApplicationSettings Conn = new WebConfigApplicationSettings();
            DSReportConfig _CustomReportSchema = biz.GetReportConfig();
            // The child row must have a CateId equal to the parent Id found above and a ReportName
            // that equals reportmodeltype exactly. Here the comparison is case-sensitive, unlike
            // the lowercased one in GetCateId.
            _ReportCateRow = _CustomReportSchema.T_ReportCate.Where(s => s.CateId.ToString() == cateId && s.ReportName == reportmodeltype).FirstOrDefault();
            // The config row is chosen by BraviliaName alone. If no row matches it stays null, and
            // BindBLReport later reads its fields.
            _ReportConfigRow = biz.GetReportConfig().T_ReportConfig.AsEnumerable().Where(f => f.BraviliaName == "杭州").FirstOrDefault();
            if (_ReportCateRow == null)
            {
                // With no child row, the parent category's template file is used. Id is left
                // unchanged in that case.
                return Conn.RptPath + _TeportRepx;//拼接路径
            }
            else
            {
                Id = _ReportCateRow.Id.ToString();
                return Conn.RptPath + _ReportCateRow.TeportRepx;//拼接路径
            }

        }
        /// <summary>
        /// Builds the report and returns the path of the generated PDF file.
        /// </summary>
        public string GetBLReport(string simpleid, string reportmodeltype, string pagetype, HttpContext context)
        {
            XtraReport _reportModel = new XtraReport();
            WebConfigApplicationSettings conn = new WebConfigApplicationSettings();
            string IsFlag = string.Empty;//是否盖章
            DSReportConfig _dsSchema = new DSReportConfig();
            // These fresh rows exist only so the ref arguments are initialised; GetReportTemplate
            // overwrites both.
            DSReportConfig.T_ReportCateRow _ReportCateRow = _dsSchema.T_ReportCate.NewT_ReportCateRow();
            DSReportConfig.T_ReportConfigRow _ReportConfigRow = _dsSchema.T_ReportConfig.NewT_ReportConfigRow();//报告单声明
            string _Repx = GetReportTemplate(reportmodeltype, ref _ReportConfigRow, ref _ReportCateRow);
            try
            {
                _reportModel = ReportClass.LoadReportFile(_Repx);
                // The literal "0" selects the signature-image branch in BindBLReport.
                DataSet _dsData = BindBLReport(ref _reportModel, simpleid, "0", context, _ReportCateRow, _ReportConfigRow);
                _reportModel.DataSource = _dsData;

            }
            catch (Exception ex)
            { throw ex; }
            return CommonHelper.GetPDFFilePath(_reportModel, simpleid, context, "");
        }

        /// <summary>
        /// Loads the sample's data, changes its first table in place, and configures the controls
        /// of reportModel. It returns the dataset, which the caller sets as the report's
        /// DataSource.
        /// </summary>
        public DataSet BindBLReport(ref XtraReport reportModel, string ybbh, string IsFlag, HttpContext context, DSReportConfig.T_ReportCateRow _ReportCateRow, DSReportConfig.T_ReportConfigRow _ReportConfigRow)
        {
            ReportWebBiz rw = new ReportWebBiz("Connection");
            DataSet dsReportData = rw.GetPathologyReportDetail(ybbh);

            string ybid = "";
            string bzlbid = "";
            string yjid = "";
            string hospitalCode = "";
            // With no data rows, the dataset is returned unchanged and no report control is
            // touched.
            if (dsReportData.Tables[0].Rows.Count > 0)
            {
                ybid = dsReportData.Tables[0].Rows[0]["ybid"].ToString();
                bzlbid = dsReportData.Tables[0].Rows[0]["bzlbid"].ToString();
                // yjid holds the same ybid value, so its first letter matches the hosCode used
                // further down.
                yjid = dsReportData.Tables[0].Rows[0]["ybid"].ToString();
                // The first six characters of ybid form the hospital code, so a ybid shorter than
                // six characters throws. The loaded hospital table is merged into the dataset so
                // report bands can bind to it.
                hospitalCode = dsReportData.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);
                dsReportData.Merge(HospitalBiz.LoadReportHospital(hospitalCode));

                WebConfigApplicationSettings conn = new WebConfigApplicationSettings();
                #region//检查签章图片是否存在
                // Only "0" is handled. Any other value leaves the signer columns holding plain
                // names.
                switch (IsFlag)
                {
                    case "0"://检查签章图片是否存在
                        foreach (DataRow dr in dsReportData.Tables[0].Rows)
                        {
                            // Candidate path = SignPath + trimmed signer value + the Signature
                            // suffix. If that file exists, the column is replaced by the full path
                            // and the display flag is set to "1"; if not, the flag is set to "0".
                            if (ReportClass.CheckSignatureEx(conn.SignPath + dr["zddoctor"].ToString().Trim() + conn.Signature))
                            {
                                dr["IsZDYSDisp"] = "1";//是否显示摘片医师签名
                                dr["zddoctor"] = conn.SignPath + dr["zddoctor"].ToString().Trim() + conn.Signature;
                            }
                            else
                            {
                                dr["IsZDYSDisp"] = "0";
                            }
                            // For ids starting with "R" (in either case), the reviewer and
                            // approver signatures are not checked, so their flag columns keep
                            // their loaded values.
                            if (yjid.Substring(0, 1).ToUpper() != "R")
                            {
                                if (ReportClass.CheckSignatureEx(conn.SignPath + dr["shdoctor"].ToString().Trim() + conn.Signature))
                                {
                                    dr["IsSHYSDisp"] = "1";//是否显示审核医师签名
                                    dr["shdoctor"] = conn.SignPath + dr["shdoctor"].ToString().Trim() + conn.Signature;
                                }
                                else
                                {
                                    dr["IsSHYSDisp"] = "0";
                                }
                                if (ReportClass.CheckSignatureEx(conn.SignPath + dr["pzr"].ToString().Trim() + conn.Signature))
                                {
                                    dr["IsPZRDisp"] = "1";//是否显示批准人医师签名
                                    dr["pzr"] = conn.SignPath + dr["pzr"].ToString().Trim() + conn.Signature;
                                }
                                else
                                {
                                    dr["IsPZRDisp"] = "0";
                                }

                            }
                        }
                        break;

                }
                #endregion
                // Every pass uses the first row's ybid and bzlbid and the same two controls. With
                // several rows, the service is called again on each pass and another handler is
                // added each time.
                foreach (DataRow dr in dsReportData.Tables[0].Rows)
                {
                    XRPictureBox pic1 = (XRPictureBox)reportModel.FindControl("xrPictureBox1", true);
                    XRPictureBox pic2 = (XRPictureBox)reportModel.FindControl("xrPictureBox3", true);
                    // The service address depends on the first letter of ybid.
                    string Url = PDFWebServiceFactory.BlTctPicServiceUrl(ybid.Substring(0, 1));
                    // Asks for picture number 1 and turns the returned XML text into a PicEntity.
                    object returnResult = WebServiceHelper.InvokeWebService(Url, "GetBLTCTPic", new object[] { ybid, bzlbid, "病理", 1 });
                    PicEntity ent = (PicEntity)XmlHelper.Deserialize(typeof(PicEntity), returnResult.ToString());
                    if (pic1 != null)
                    {
                        pic1.Tag = ent;
                        // The entity is kept in Tag, and the image bytes are decoded only when the
                        // control prints.
                        pic1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(pic1_BeforePrint);
                    }
                    if (pic2 != null)
                    {
                        // The second picture is requested only when TotalCount is exactly 2;
                        // otherwise pic2 keeps its template content.
                        if (ent.TotalCount == 2)
                        {
                            returnResult = WebServiceHelper.InvokeWebService(Url, "GetBLTCTPic", new object[] { ybid, bzlbid, "病理", 2 });
                            ent = (PicEntity)XmlHelper.Deserialize(typeof(PicEntity), returnResult.ToString());
                            pic2.Tag = ent;
                            pic2.BeforePrint += new System.Drawing.Printing.PrintEventHandler(pic2_BeforePrint);
                        }
                    }
                }

                if (dsReportData.Tables.Count >= 1)
                {
                    // True whenever ybid is non-empty.
                    if (ybid != "" || ybid != string.Empty)
                    {
                        string hosCode = "";

                        hosCode = ybid.Substring(0, 1);
                        // These cells and the next three are used without a null check, so the
                        // template must contain cellHosNameCN, cellHosNameEN, CellAddress,
                        // CellYouBian and CellPhone. CellFax and CellWebAddress are optional.
                        XRTableCell cellHosName = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                        XRTableCell cellHosEnName = (XRTableCell)reportModel.FindControl("cellHosNameEN", true);
                        cellHosName.Text = _ReportConfigRow.Hospital;
                        cellHosEnName.Text = _ReportConfigRow.TitleEnName;

                        XRTableCell Address = (XRTableCell)reportModel.FindControl("CellAddress", true);
                        Address.Text = _ReportConfigRow.Address;

                        XRTableCell YouBian = (XRTableCell)reportModel.FindControl("CellYouBian", true);
                        YouBian.Text = _ReportConfigRow.Zipcode;

                        XRTableCell Phone = (XRTableCell)reportModel.FindControl("CellPhone", true);
                        Phone.Text = _ReportConfigRow.Tel;

                        XRTableCell Fax = (XRTableCell)reportModel.FindControl("CellFax", true);
                        if (Fax != null)
                            Fax.Text = _ReportConfigRow.Fax;

                        XRTableCell WebAddress = (XRTableCell)reportModel.FindControl("CellWebAddress", true);
                        if (WebAddress != null)
                            WebAddress.Text =_ReportConfigRow.SiteUrl;

                        // For "R"-prefixed ids, the signer text cells are blanked and the
                        // signature pictures are hidden. Each control is skipped if the template
                        // lacks it.
                        if (hosCode.ToUpper() == "R")
                        {
                            #region //隐藏医师签名
                            XRTableCell _xrTableCell83 = (XRTableCell)reportModel.FindControl("xrTableCell83", true);
                            if (_xrTableCell83 != null)
                                _xrTableCell83.Text = "";
                            XRTableCell _xrTableCell85 = (XRTableCell)reportModel.FindControl("xrTableCell85", true);
                            if (_xrTableCell85 != null)
                                _xrTableCell85.Text = "";
                            XRLabel _xrLabel2 = (XRLabel)reportModel.FindControl("xrLabel2", true);
                            if (_xrLabel2 != null)
                            {
                                _xrLabel2.Text = "";
                                _xrLabel2.Visible = false;
                            }
                            XRLabel _xrLabel3 = (XRLabel)reportModel.FindControl("xrLabel3", true);
                            if (_xrLabel3 != null)
                            {
                                _xrLabel3.Text = "";
                                _xrLabel3.Visible = false;
                            }
                            XRTableCell _xrTableCell102 = (XRTableCell)reportModel.FindControl("xrTableCell102", true);
                            if (_xrTableCell102 != null)
                                _xrTableCell102.Text = "";
                            XRTableCell _xrTableCell104 = (XRTableCell)reportModel.FindControl("xrTableCell104", true);
                            if (_xrTableCell104 != null)
                                _xrTableCell104.Text = "";
                            XRTableCell _xrTableCell105 = (XRTableCell)reportModel.FindControl("xrTableCell105", true);
                            if (_xrTableCell105 != null)
                            {
                                _xrTableCell105.Text = "";
                                _xrTableCell105.Visible = false;
                            }
                            XRTableCell _xrTableCell86 = (XRTableCell)reportModel.FindControl("xrTableCell86", true);
                            if (_xrTableCell86 != null)
                                _xrTableCell86.Text = "";
                            #endregion

                            // Hiding the box and clearing both URLs keeps any signature image from
                            // printing or linking.
                            XRPictureBox _ImgSHYS = (XRPictureBox)reportModel.FindControl("picSHYS", true);
                            if (_ImgSHYS != null)
                            {
                                _ImgSHYS.Visible = false;
                                _ImgSHYS.ImageUrl = "";
                                _ImgSHYS.NavigateUrl = "";
                            }
                            XRPictureBox _ImgDT = (XRPictureBox)reportModel.FindControl("xrPictureBox5", true);
                            if (_ImgDT != null)
                            {
                                _ImgDT.Visible = false;
                                _ImgDT.ImageUrl = "";
                                _ImgDT.NavigateUrl = "";
                            }
                            XRPictureBox _ImgPZR = (XRPictureBox)reportModel.FindControl("picPZR", true);
                            if (_ImgPZR != null)
                            {
                                _ImgPZR.Visible = false;
                                _ImgPZR.ImageUrl = "";
                                _ImgPZR.NavigateUrl = "";
                            }
                        }
                    }
                }
            }

            return dsReportData;
        }

        /// <summary>
        /// Print-time handler: decodes the PicEntity bytes stored in Tag into an Image and zooms it
        /// to fit the box.
        /// </summary>
        void pic2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PicEntity ent = (PicEntity)((DevExpress.XtraReports.UI.XRPictureBox)sender).Tag;
            ((XRPictureBox)sender).Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            ((XRPictureBox)sender).Image = Image.FromStream(new System.IO.MemoryStream(ent.Pic));
        }

        /// <summary>
        /// Same decoding as pic2_BeforePrint, used for the first picture box.
        /// </summary>
        void pic1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PicEntity ent = (PicEntity)((DevExpress.XtraReports.UI.XRPictureBox)sender).Tag;
            ((XRPictureBox)sender).Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            ((XRPictureBox)sender).Image = Image.FromStream(new System.IO.MemoryStream(ent.Pic));
        }
    }
}
