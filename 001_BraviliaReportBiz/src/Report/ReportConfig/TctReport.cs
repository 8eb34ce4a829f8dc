/*
 * Renders a TCT report for a sample to PDF and returns the file path. GetTctReport loads the
 * sample's data set and picks a report code from the title request parameter or from the data. It
 * resolves a template file through GetReportTemplate, which relies on GetCateId for the TCT
 * category. Each data row then gets virtual image paths and signature flags, and a picture fetched
 * from a web service is attached to xrPictureBox3 and drawn by pic2_BeforePrint; the bound report
 * goes to CommonHelper.GetPDFFilePath. The two RefReport overloads add configuration header data
 * and replace the signers with a category's custom ones, and the biz, filepath and Id fields are
 * shared by calls on one instance.
 */
using System;
using System.Linq;
using Bravilia.Report.DAL;
using System.Data;
using DevExpress.XtraReports.UI;
using System.IO;
using Bravilia.Report.Configuration;
using System.Web;
using Bravilia.Report.Model;
using System.Drawing;
using Bravilia.WebService;
using Bravilia.Utilities;

namespace Bravilia.Report.Biz.Report.ReportConfig
{
    /// <summary>
    /// TCT报告处理类
    /// </summary>
    public class TctReport
    {
        /// <summary>
        /// Path of the last PDF that GetTctReport produced; it is returned unchanged when a sample
        /// has no rows, so a reused instance can hand back an earlier path.
        /// </summary>
        private string filepath = string.Empty;
        /// <summary>
        /// Source of the DSReportConfig tables; each lookup below calls GetReportConfig on it again
        /// rather than keeping one copy.
        /// </summary>
        BraviliaConfigDAL biz = new BraviliaConfigDAL();
        /// <summary>
        /// Id of the matched report category row, set only by GetReportTemplate when a row with the
        /// requested code is found.
        /// </summary>
        private string Id;
        /// <summary>
        /// 获取报告的id
        /// </summary>
        /// <param name="_TeportRepx"></param>
        /// <returns></returns>
        private string GetCateId(ref string _TeportRepx)
        {
            // Takes the first category whose ReportName is "tct" ignoring case and whose
            // BraviliaArea equals the fixed area literal; on no match it returns an empty string
            // and leaves the ref value untouched.
            var rc = biz.GetReportConfig();
            var cateId = rc.T_ReportCate.Where(s => s.ReportName.ToLower() == "tct" && s.BraviliaArea == "杭州")
                .Select(s => new { Id = s.Id, TeportRepx = s.TeportRepx })
                .FirstOrDefault();
            if (cateId == null) return "";
            _TeportRepx = cateId.TeportRepx;
            return cateId.Id.ToString();
        }

        private string GetReportTemplate(string id_report,
            ref DSReportConfig.T_ReportConfigRow _ReportConfigRow, ref DSReportConfig.T_ReportCateRow _ReportCateRow)
        {
            string _TeportRepx = "";
            // The category id and its default template file name both stay empty when no TCT
            // category exists, so the fallback path is then RptPath alone.
            var cateId = GetCateId(ref _TeportRepx);

            WebConfigApplicationSettings config = new WebConfigApplicationSettings();
            DSReportConfig rc = biz.GetReportConfig();
            // Picks the row for the requested report code within that category, comparing CateId
            // as text against the id string.
            _ReportCateRow = rc.T_ReportCate.Where(s => s.CateId.ToString() == cateId && s.ReportCode == id_report)
                .FirstOrDefault();

            // Header configuration row for the fixed area name; it is handed back through the ref
            // even when no category row matches, and it may be null.
            _ReportConfigRow = biz.GetReportConfig().T_ReportConfig.AsEnumerable().Where(f => f.BraviliaName == "杭州").FirstOrDefault();
            // Example: code "6" with no matching row falls back to RptPath plus the category's
            // default template; with a match, that row's own template name is used and Id is
            // recorded.
            if (_ReportCateRow == null) return config.RptPath + _TeportRepx;
            Id = _ReportCateRow.Id.ToString();
            return config.RptPath + _ReportCateRow.TeportRepx;
        }
        public string GetTctReport(string strSampleid, HttpContext context)
        {
            //获取标题参数
            string title = "1";
            // The title defaults to "1"; only the exact value "2" changes the choice of template
            // below.
            if (!string.IsNullOrEmpty(context.Request["title"]))
            {
                title = context.Request["title"];
            }
            var config = new WebConfigApplicationSettings();
            
            string report = string.Empty;
            ReportWebBiz reportbll = new ReportWebBiz("Connection");
            // Sample data comes from the "Connection" database; the first table's first row
            // supplies the report code and keys used below.
            DataSet ds = reportbll.GetTCTFourReportByID(strSampleid);
            // With a null set or no rows, nothing is rendered and the current filepath field is
            // returned.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRow _DataRow = ds.Tables[0].Rows[0];
                // Title "2" forces report code "6"; otherwise the code comes from the first row's
                // report column, defaulting to "2" when that is empty.
                if (title=="2")
                {
                    report = "6";
                }
                else {
                    report = _DataRow["report"].ToString();
                    if (report == null || report == "")
                    {
                        report = "2";
                    }
                }

                XtraReport xtraReport = new XtraReport();
                ReportClass reportClass = new ReportClass();
                WebConfigApplicationSettings confg = new WebConfigApplicationSettings();
                // These empty rows are created only to satisfy the ref parameters;
                // GetReportTemplate replaces both, possibly with null.
                DSReportConfig dsConfig = new DSReportConfig();
                DSReportConfig.T_ReportCateRow brCateRow = dsConfig.T_ReportCate.NewT_ReportCateRow();
                DSReportConfig.T_ReportConfigRow brConfigRow = dsConfig.T_ReportConfig.NewT_ReportConfigRow();

                var templatePath=GetReportTemplate(report, ref brConfigRow, ref brCateRow) ;
                // The template file at the resolved path defines the controls looked up below,
                // such as xrPictureBox3.
                xtraReport = ReportClass.LoadReportFile(templatePath);

                string finterid = "";
                string ybid = "";
                string year = "";
                if (ds.Tables[0].Rows.Count>0)
                {
                    // Keys come from the first row; ybid needs at least six characters for the
                    // Substring call, and its first character selects the picture service.
                    ybid = ds.Tables[0].Rows[0]["ybid"].ToString();
                    year = ds.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);
                    finterid = ds.Tables[0].Rows[0]["finterid"].ToString();
                }

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Maps a physical image path to its virtual form: the whole value is
                        // uppercased, the uppercased TCTPath is replaced with VirtualTCT, and
                        // backslashes become slashes. With TCTPath D:\Pics and VirtualTCT /pics,
                        // the value d:\pics\a\1.jpg becomes /pics/A/1.JPG.
                        row["tplj"] = row["tplj"].ToString().ToUpper().Replace(config.TCTPath.ToUpper(), config.VirtualTCT).Replace(@"\", "/");

                        // The service URL is chosen from ybid's first character, and the call
                        // passes the first row's finterid, so every row fetches the same picture.
                        string url1 = Bravilia.WebService.PDFWebServiceFactory.BlTctPicServiceUrl(ybid.Substring(0, 1));
                        object obj = WebServiceHelper.InvokeWebService(url1, "GetBLTCTPicByKeyId", new object[] { finterid, "tct", 1 });

                        // The service returns an XML string that is deserialized into a PicEntity,
                        // whose Pic bytes pic2_BeforePrint draws at print time.
                        PicEntity pic = (PicEntity)XmlHelper.Deserialize(typeof(PicEntity), obj.ToString());
                        XRPictureBox pic2 = (XRPictureBox)xtraReport.FindControl("xrPictureBox3", true);
                        if (pic2 != null)
                        {
                            pic2.Tag = pic;
                            // The entity rides on the control's Tag, and each pass of the loop
                            // subscribes the handler again.
                            pic2.BeforePrint += new System.Drawing.Printing.PrintEventHandler(pic2_BeforePrint);
                        }
                        
                        //判断是否有签名文件
                        if (reportClass.CheckSignature(confg.SignPath + row["Zddoctor"].ToString().Trim() + confg.Signature))
                        {
                            // When a signature file exists at SignPath + doctor name + Signature,
                            // the flag column becomes "1" and the name is replaced by that file
                            // path for the template to show.
                            row["IsZDYSDisp"] = "1";
                            row["Zddoctor"] = confg.SignPath + row["Zddoctor"].ToString().Trim() + confg.Signature;
                        }
                        else
                        {
                            // Without a file, the flag is "0" and the plain name stays in the
                            // column.
                            row["IsZDYSDisp"] = "0";
                        }
                        // The pzr column follows the same rule: a path with flag "1" when the file
                        // exists, otherwise flag "0".
                        if (reportClass.CheckSignature(confg.SignPath + row["pzr"].ToString().Trim() + confg.Signature))
                        {
                            row["IsPZRDisp"] = "1";
                            row["pzr"] = confg.SignPath + row["pzr"].ToString().Trim() + confg.Signature;
                        }
                        else
                        {
                            row["IsPZRDisp"] = "0";
                        }
                    }
                }

                // The whole set is bound, so the template can read its other tables as well as the
                // rewritten first table.
                xtraReport.DataSource = ds;
                // CommonHelper.GetPDFFilePath receives the report, the sample id and the context,
                // and its result becomes the returned path.
                filepath = CommonHelper.GetPDFFilePath(xtraReport, strSampleid, context, "");

            }
            return filepath;
        }
        /// <summary>
        /// When the category's IsShowCenterTitle is false, this clears the address block in
        /// configureInfo row 0, puts in CustomerTitle and a fixed remark, empties the matching
        /// template cells and hides xrPictureBox5. It also makes CustomJyys and CustomPzr the
        /// signers of every data row. configureInfo must already hold a row and the template must
        /// contain the named cells, or the indexer or Text assignment throws.
        /// </summary>
        private void RefReport(ref DataSet ds, string cateId, string code, ref XtraReport reportModel)
        {
            WebConfigApplicationSettings config = new WebConfigApplicationSettings();
            XRTableCell cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
            XRTableCell cellHosNameEN = (XRTableCell)reportModel.FindControl("cellHosNameEN", true);
            XRTableCell CellAddress = (XRTableCell)reportModel.FindControl("CellAddress", true);
            XRTableCell CellYouBian = (XRTableCell)reportModel.FindControl("CellYouBian", true);
            XRTableCell CellPhone = (XRTableCell)reportModel.FindControl("CellPhone", true);
            XRTableCell CellFax = (XRTableCell)reportModel.FindControl("CellFax", true);
            XRTableCell CellWebAddress = (XRTableCell)reportModel.FindControl("CellWebAddress", true);
            XRTableCell xrCellLogo = (XRTableCell)reportModel.FindControl("xrCellLogo", true);

            XRTableCell xrTCLAd = (XRTableCell)reportModel.FindControl("xrTCLAd", true);
            XRTableCell xrTCLTel = (XRTableCell)reportModel.FindControl("xrTCLTel", true);
            XRTableCell xrTCLFax = (XRTableCell)reportModel.FindControl("xrTCLFax", true);
            XRTableCell xrTCLPostcode = (XRTableCell)reportModel.FindControl("xrTCLPostcode", true);
            XRTableCell xrTCLNet = (XRTableCell)reportModel.FindControl("xrTCLNet", true);
            XRTableCell xrTCLTitle = (XRTableCell)reportModel.FindControl("xrTCLTitle", true);
            XRPictureBox xrPictureBox5 = (XRPictureBox)reportModel.FindControl("xrPictureBox5", true);
            XRTableCell xrTableCell183 = (XRTableCell)reportModel.FindControl("xrTableCell183", true);
            XRTableCell xrTableCell12 = (XRTableCell)reportModel.FindControl("xrTableCell12", true);

            DSReportConfig config1 = biz.GetReportConfig();
            // The category row is looked up by CateId text and report code; with no row, or with
            // IsShowCenterTitle true, nothing changes.
            DSReportConfig.T_ReportCateRow _ReportCateRow = config1.T_ReportCate.Where(s => s.CateId.ToString()
               == cateId && s.ReportCode == code)
                .FirstOrDefault();
            if (_ReportCateRow != null)
            {
                if (!_ReportCateRow.IsShowCenterTitle)
                {
                    ds.Tables["configureInfo"].Rows[0]["titleEnName"] = "";
                    ds.Tables["configureInfo"].Rows[0]["titleName"] = _ReportCateRow.CustomerTitle;
                    ds.Tables["configureInfo"].Rows[0]["address"] = "";
                    ds.Tables["configureInfo"].Rows[0]["zipcode"] = "";
                    ds.Tables["configureInfo"].Rows[0]["bltel"] = "";
                    ds.Tables["configureInfo"].Rows[0]["fax"] = "";
                    ds.Tables["configureInfo"].Rows[0]["siteUrl"] = "";
                    ds.Tables["configureInfo"].Rows[0]["rptRmk1"] = "本结果仅对检测标本负责，供临床参考，如有疑问请在标本保存期内提出";
                    ds.Tables["configureInfo"].Rows[0]["tel"] = "";

                    xrTCLAd.Text = "";
                    xrTCLTel.Text = "";
                    xrTCLFax.Text = "";
                    xrTCLPostcode.Text = "";
                    xrTCLNet.Text = "";
                    xrTCLTitle.Text = "";
                    xrPictureBox5.Visible = false;
                    xrTableCell183.Text = "";
                    xrTableCell12.Text = "";

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        row["tplj"] = row["tplj"].ToString().ToUpper().Replace(config.TCTPath.ToUpper(), config.VirtualTCT).Replace(@"\", "/");

                        //判断是否有签名文件
                        if (ReportClass.CheckSignatureEx(config.SignPath + _ReportCateRow.CustomJyys + config.Signature))
                        {
                            // If a signature file exists for the configured name, its path is used
                            // with flag "1"; otherwise the name itself fills the column with flag
                            // "0".
                            row["IsZDYSDisp"] = "1";
                            row["Zddoctor"] = config.SignPath +  _ReportCateRow.CustomJyys + config.Signature;
                        }
                        else
                        {
                            row["IsZDYSDisp"] = "0";
                            row["zddoctor"] = _ReportCateRow.CustomJyys;
                        }

                        if (ReportClass.CheckSignatureEx(config.SignPath + _ReportCateRow.CustomPzr + config.Signature))
                        {
                            row["IsPZRDisp"] = "1";
                            row["pzr"] = config.SignPath +  _ReportCateRow.CustomPzr + config.Signature;
                        }
                        else
                        {
                            row["IsPZRDisp"] = "0";
                            row["pzr"] = _ReportCateRow.CustomPzr;
                        }
                    }
                }
            }
        }
        #region 更改报告格式

        /// <summary>
        /// Prepares the configuration header data. It returns at once for a set with no tables and
        /// adds a configureInfo table with thirteen text columns when one is absent. It then fills
        /// that table through ReadXml.ReadRptConfig with a default title and applies the category
        /// overrides through the other RefReport overload.
        /// </summary>
        private void RefReport(ref XtraReport reportModel, DataSet ds, string code, HttpContext context,
            DSReportConfig.T_ReportConfigRow _ReportConfigRow,
            DSReportConfig.T_ReportCateRow _ReportCateRow)
        {
            WebConfigApplicationSettings wcs = new WebConfigApplicationSettings();
            if (ds.Tables.Count < 1)
            {
                return;
            }
            else
            {
                if (code != "" || code != string.Empty)
                {
                    if (ds.Tables.IndexOf("configureInfo") < 0)
                    {
                        DataTable configureInfoDt = new DataTable("configureInfo");
                        configureInfoDt.Columns.Add("codeImgUrl");
                        configureInfoDt.Columns.Add("logImgUrl");
                        configureInfoDt.Columns.Add("address");
                        configureInfoDt.Columns.Add("zipcode");
                        configureInfoDt.Columns.Add("bltel");
                        configureInfoDt.Columns.Add("fax");
                        configureInfoDt.Columns.Add("siteUrl");
                        configureInfoDt.Columns.Add("titleName");
                        configureInfoDt.Columns.Add("titleEnName");
                        configureInfoDt.Columns.Add("reportName");
                        configureInfoDt.Columns.Add("rptRmk1");
                        configureInfoDt.Columns.Add("rptRmk2");
                        configureInfoDt.Columns.Add("kftel");
                        ds.Tables.Add(configureInfoDt);
                    }

                    ReadXml.ReadRptConfig(ds, _ReportConfigRow, _ReportCateRow, "宫颈/阴道 液基细胞病理学检查报告");

                    // Reads the category's CateId, so _ReportCateRow must not be null here.
                    RefReport(ref ds, _ReportCateRow.CateId.ToString(), code, ref reportModel);
                }
            }
        }
        #endregion

        /// <summary>
        /// 图片beforePrint事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void pic2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Uses the PicEntity that GetTctReport stored in Tag and scales the image with
            // ZoomImage; the stream stays open, which Image.FromStream requires for as long as the
            // image is used.
            PicEntity svf = (PicEntity)((XRPictureBox)sender).Tag;
            MemoryStream stream = new MemoryStream(svf.Pic);
            ((XRPictureBox)sender).Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            ((XRPictureBox)sender).Image = Image.FromStream(stream);
        }
    }
}
