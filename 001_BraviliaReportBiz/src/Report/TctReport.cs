/*
 * Builds a PDF report for one sample. It reads the sample's main report rows from the database and
 * picks a report template from an XML config file by report type. It fills each row with a picture
 * fetched from a web service and with signature image paths, then adds a configureInfo table of
 * header and footer values chosen first by region (the first character of dq) and then by a
 * per-customer entry keyed by dq. The finished data set is bound to the template and passed to
 * CommonHelper.GetPDFFilePath, whose result is stored in the filepath field and returned. The
 * picture reaches printing through the picture box Tag, which pic2_BeforePrint reads when the
 * report renders.
 */
using System;
using DevExpress.XtraReports.UI;
using System.Data;
using System.IO;
using System.Web;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Bravilia.Report.Configuration;
using Bravilia.Report.Model;
using System.Xml;
using System.Configuration;
using System.Drawing.Printing;
using Bravilia.WebService;
using Bravilia.Utilities;

namespace Bravilia.Report.Biz.Report
{
    public class TctReport
    {
        /// <summary>
        /// Set only when the sample has rows; otherwise GetTctReport returns whatever this already
        /// holds, which is empty on a fresh instance and the previous path on a reused one.
        /// </summary>
        private string filepath = string.Empty;

        /// <summary>
        /// 获得四态文件
        /// </summary>
        /// <param name="strSampleid"></param>
        /// <param name="context"></param>
        /// <returns>
        /// 文件路径
        /// </returns>
        public string GetTctReport(string strSampleid, HttpContext context)
        {
            // Defaults to "1" when the request has no title parameter; any value other than "2"
            // takes the same path as "1".
            string title = "1";
            //存在标题编号，1：检验报告单，2：会诊报告单
            if (!string.IsNullOrEmpty(context.Request["title"]))
            {
                title = context.Request["title"];
            }
            WebConfigApplicationSettings web = new WebConfigApplicationSettings();
            String reportType = string.Empty;
            ReportWebBiz trb = new ReportWebBiz("Connection");
            // Only table 0 drives the report; a null set or an empty first table skips all work
            // and returns the current filepath.
            DataSet ds = trb.GetTCTFourReportByID(strSampleid);//根据四态ID获得四态检验主报告信息
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                // Title "2" forces template key "6" whatever the row's report column says;
                // otherwise the row's own report value is the template key.
                if (title == "2")//会诊报告
                {
                    reportType = "6";
                }
                else
                {
                    reportType = dr["report"].ToString();
                    if (reportType == null || reportType == "")
                    {
                        reportType = "2"; //兼容老数据,不存在，则为大权限
                    }
                }
                XtraReport reportPDF = new XtraReport();
                ReportClass RC = new ReportClass();
                WebConfigApplicationSettings appSettings = new WebConfigApplicationSettings();

                /************************读取app.config******************************************/
                String TCTReportURL = "";
                // ReportConfigUrl is an app-relative path mapped to disk through the current
                // request; the same XML file is loaded again further down for the regional and
                // customer lookups.
                String leftUrl = System.Configuration.ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
                XmlDocument xmlDoc = new XmlDocument();
                try
                {
                    xmlDoc.Load(context.Server.MapPath(leftUrl));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // The template path is RptPath plus the value attribute of the tct type whose key
                // equals reportType; if the tct node, its children or that type are missing,
                // TCTReportURL stays empty and LoadReportFile receives an empty string.
                XmlNode node = xmlDoc.SelectSingleNode("/rptConfigInfo/templet/tct");
                if (node != null && node.HasChildNodes)
                {
                    XmlNode node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/templet/tct/type[@key='" + reportType + "']");
                    if (node1 != null) TCTReportURL = appSettings.RptPath + node1.Attributes["value"].Value;
                }
                // LoadReportFile's result replaces the empty XtraReport created above, so every
                // later FindControl call searches this loaded template.
                reportPDF = ReportClass.LoadReportFile(TCTReportURL);

                string dq = "";
                string blh = "";
                string strPath = "";
                if (ds.Tables[0].Rows.Count > 0)
                {
                    blh = ds.Tables[0].Rows[0]["ybid"].ToString();
                    // dq is the first six characters of ybid, so ybid must have at least six
                    // characters or Substring throws; blh keeps the full ybid and strPath the
                    // finterid used as the picture key.
                    dq = ds.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);
                    strPath = ds.Tables[0].Rows[0]["finterid"].ToString();
                }
                foreach (var row in ds.Tables[0].Rows)
                {
                    var dr1 = (DataRow)row;
                    // The whole tplj value is upper-cased, its upper-cased TCTPath prefix swapped
                    // for VirtualTCT, and backslashes turned into slashes; e.g. with TCTPath
                    // "D:\Pics" and VirtualTCT "/pics", "d:\pics\a.jpg" becomes "D:\PICS\A.JPG",
                    // then "/pics\A.JPG", then "/pics/A.JPG".
                    dr1["tplj"] = dr1["tplj"].ToString().ToUpper().Replace(appSettings.TCTPath.ToUpper(), appSettings.VirtualTCT).Replace("\\", "/");
                    //通过Web服务取图片
                    string url = PDFWebServiceFactory.BlTctPicServiceUrl(blh.Substring(0, 1));
                    Object result = Bravilia.Utilities.WebServiceHelper.InvokeWebService(url, "GetBLTCTPicByKeyId", new object[] { strPath, "tct", 1 });
                    PicEntity picEntity = (Bravilia.Report.Model.PicEntity)Bravilia.Utilities.XmlHelper.Deserialize(typeof(Bravilia.Report.Model.PicEntity), result.ToString());
                    // Every row writes to the same picture box, so the PicEntity from the last row
                    // is the one printed, and a BeforePrint handler is attached once for each row.
                    XRPictureBox xrPictureBoxPanel = (XRPictureBox)reportPDF.FindControl("xrPictureBox3", true);
                    if (xrPictureBoxPanel != null)
                    {
                        xrPictureBoxPanel.Tag = picEntity;
                        xrPictureBoxPanel.BeforePrint += new PrintEventHandler(pic2_BeforePrint);
                    }
                    // A signature file path is SignPath + trimmed name + Signature; when
                    // CheckSignature accepts it, the column is replaced by that path and the
                    // display flag is "1", otherwise the name stays as text and the flag is "0".
                    if (RC.CheckSignature(appSettings.SignPath + dr1["Zddoctor"].ToString().Trim() + appSettings.Signature))
                    {
                        dr1["IsZDYSDisp"] = ("1"); //检验医生是否显示
                        dr1["Zddoctor"] = (appSettings.SignPath + dr1["Zddoctor"].ToString().Trim() + appSettings.Signature);
                    }
                    else
                    {
                        dr1["IsZDYSDisp"] = ("0"); //检验医生是否显示
                    }
                    if (RC.CheckSignature(appSettings.SignPath + dr1["pzr"].ToString().Trim() + appSettings.Signature))
                    {
                        dr1["IsPZRDisp"] = ("1"); //审核医生是否显示
                        dr1["pzr"] = (appSettings.SignPath + dr1["pzr"].ToString().Trim() + appSettings.Signature);
                    }
                    else
                    {
                        dr1["IsPZRDisp"] = ("0"); //审核医生是否显示
                    }
                }
                if (ds.Tables.Count >= 1)
                {
                    if (dq != "" || dq != String.Empty)
                    {
                        // configureInfo is created only if absent, so that ReadXml.ReadRptConfig
                        // and the customer block below have a table to fill; it starts with no
                        // rows.
                        if (ds.Tables.IndexOf("configureInfo") < 0)
                        {
                            var tab = new DataTable("configureInfo");
                            tab.Columns.Add("codeImgUrl");
                            tab.Columns.Add("logImgUrl");
                            tab.Columns.Add("address");
                            tab.Columns.Add("zipcode");
                            tab.Columns.Add("tel");
                            tab.Columns.Add("bltel");
                            tab.Columns.Add("fax");
                            tab.Columns.Add("siteUrl");
                            tab.Columns.Add("titleName");
                            tab.Columns.Add("titleEnName");
                            tab.Columns.Add("reportName");
                            tab.Columns.Add("rptRmk1");
                            tab.Columns.Add("rptRmk2");
                            tab.Columns.Add("kftel");
                            ds.Tables.Add(tab);
                        }

                        xmlDoc = new XmlDocument();
                        try
                        {
                            xmlDoc.Load(context.Server.MapPath(leftUrl));
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        // Regional header and footer values come from individuation hospital
                        // entries selected by the first character of dq, and every branch passes
                        // the same fixed report title to ReadXml.ReadRptConfig.
                        node = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation");
                        XmlNode node1 = null;
                        if (node.HasChildNodes)
                        {
                            // Cases B, C and D share one entry, while dq values 2K1002, XZZ995 to
                            // XZZ999, HZ1001 and HZ9001, and any first character not listed, skip
                            // the call and leave configureInfo without a row from this switch.
                            string xzqh = dq.Substring(0, 1);
                            switch (xzqh.ToUpper())
                            {
                                case "1":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Hangzhou']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                case "2":
                                    if (dq != "2K1002")
                                    {


                                        node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanjing']");
                                        ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                        break;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                case "3":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Fuzhou']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                case "4":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Jinan']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                case "5":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Hefei']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                case "F":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changchun']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                case "6":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shanghai']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                case "7":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Nanchang']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                //特检
                                case "G":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Special']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                case "X":
                                case "Z":
                                    if (!(dq == "XZZ995" || dq == "XZZ996" || dq == "XZZ997" || dq == "XZZ998" || dq == "XZZ999"))
                                    {
                                        node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Changsha']");
                                        ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    }
                                    break;
                                case "H":
                                    if (!(dq == "HZ1001" ||
                                       dq == "HZ9001"))
                                    {
                                        node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Shenyang']");
                                        ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    }
                                    break;
                                case "R":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Guangzhou']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                case "N"://查询的key值
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Zhengzhou']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");//传递过去的标题
                                    break;
                                case "B":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Beijing']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                case "C":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Beijing']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                case "D":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Beijing']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");
                                    break;
                                case "W"://查询的key值
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Wuhan']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");//传递过去的标题
                                    break;
                                case "K":
                                    node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/hospital[@key='Chengdu']");
                                    ReadXml.ReadRptConfig(ds, node1, "宫颈/阴道 液基细胞病理学检查报告");//传递过去的标题
                                    break;
                            }
                        }
                        // xmlDoc is reloaded before the customer lookup; this is the document
                        // later passed to CommonHelper.SetCustomer.
                        xmlDoc = new XmlDocument();
                        xmlDoc.Load(context.Server.MapPath(leftUrl));

                        // Each lookup searches the whole template tree by control name and casts
                        // to the expected type; the hidden-title branch below uses these cells, so
                        // it needs all of them to exist in the template.
                        XRTableCell celHosNameCN = (XRTableCell)reportPDF.FindControl("cellHosNameCN", true);//中文机构名称
                        XRTableCell celHosNameEN = (XRTableCell)reportPDF.FindControl("cellHosNameEN", true);//英文机构名称
                        XRTableCell celAddress = (XRTableCell)reportPDF.FindControl("CellAddress", true);//地址
                        XRTableCell celYouBian = (XRTableCell)reportPDF.FindControl("CellYouBian", true);//邮编
                        XRTableCell celPhone = (XRTableCell)reportPDF.FindControl("CellPhone", true);//电话
                        XRTableCell celFax = (XRTableCell)reportPDF.FindControl("CellFax", true);//传真
                        XRTableCell celWebAddress = (XRTableCell)reportPDF.FindControl("CellWebAddress", true); //站点
                        XRTableCell celLogo = (XRTableCell)reportPDF.FindControl("xrCellLogo", true); //图片控件
                        XRTableCell celGBLAd = (XRTableCell)reportPDF.FindControl("xrTCLAd", true); //底部控件
                        XRTableCell celLBLTel = (XRTableCell)reportPDF.FindControl("xrTCLTel", true); //底部控件
                        XRTableCell celBLFax = (XRTableCell)reportPDF.FindControl("xrTCLFax", true); //底部控件
                        XRTableCell celBLPostcode = (XRTableCell)reportPDF.FindControl("xrTCLPostcode", true); //底部控件
                        XRTableCell celBLNet = (XRTableCell)reportPDF.FindControl("xrTCLNet", true); //底部控件

                        XRTableCell celBLTitle = (XRTableCell)reportPDF.FindControl("xrTCLTitle", true); //底部控件
                        XRPictureBox celzbLogo = (XRPictureBox)reportPDF.FindControl("xrPictureBox5", true); //底部控件

                        XRTableCell celQuality = (XRTableCell)reportPDF.FindControl("xrTableCell183", true); //底部控件

                        XRTableCell celKFTel = (XRTableCell)reportPDF.FindControl("xrTableCell12", true); //底部控件


                        // Customer entries are keyed by the full six-character dq; e.g. a ybid
                        // starting "AB1234" looks up the customer with key "AB1234".
                        node1 = xmlDoc.SelectSingleNode("/rptConfigInfo/individuation/customer[@key='" + dq + "']");
                        // When the client hides the centre title, the header shows only the
                        // client's name and all contact fields and footer cells are blanked; when
                        // no regional branch above filled configureInfo, an empty row is added.
                        if (node1 != null && node1.Attributes["isShowCenterTitle"] != null && node1.Attributes["isShowCenterTitle"].Value.ToLower() == "false")
                        {
                            if (ds.Tables["configureInfo"].Rows.Count == 0) ds.Tables["configureInfo"].Rows.Add(ds.Tables["configureInfo"].NewRow());
                            ds.Tables["configureInfo"].Rows[0]["titleEnName"] = "";
                            ds.Tables["configureInfo"].Rows[0]["titleName"] = node1.Attributes["name"].Value.Trim();
                            ds.Tables["configureInfo"].Rows[0]["address"] = "";
                            ds.Tables["configureInfo"].Rows[0]["zipcode"] = "";
                            ds.Tables["configureInfo"].Rows[0]["bltel"] = "";
                            ds.Tables["configureInfo"].Rows[0]["fax"] = "";
                            ds.Tables["configureInfo"].Rows[0]["siteUrl"] = "";
                            ds.Tables["configureInfo"].Rows[0]["rptRmk1"] = "本结果仅对检测标本负责，供临床参考，如有疑问请在标本保存期内提出";
                            ds.Tables["configureInfo"].Rows[0]["tel"] = "";

                            //置空报告单底部
                            celGBLAd.Text = "";
                            celLBLTel.Text = "";
                            celBLFax.Text = "";
                            celBLPostcode.Text = "";
                            celBLNet.Text = "";
                            celBLTitle.Text = "";
                            celzbLogo.Visible = false;

                            celQuality.Text = "";
                            celKFTel.Text = "";
                            // Signatures here come from the customer entry rather than the row:
                            // child node 0 supplies the inspecting doctor and child node 2 the
                            // reviewer; when no file is found, the plain trimmed name replaces the
                            // column, unlike the first loop, which keeps the row's own name.
                            foreach (var row in ds.Tables[0].Rows)
                            {
                                var dr1 = (DataRow)row;
                                dr1["tplj"] = dr1["tplj"].ToString().ToUpper().Replace(appSettings.TCTPath.ToUpper(), appSettings.VirtualTCT).Replace("\\", "/");
                                if (ReportClass.CheckSignatureEx(appSettings.SignPath + node1.ChildNodes[0].InnerText.Trim() + appSettings.Signature))
                                {
                                    dr1["IsZDYSDisp"] = ("1"); //检验医生是否显示
                                    dr1["Zddoctor"] = (appSettings.SignPath + node1.ChildNodes[0].InnerText.Trim() + appSettings.Signature);
                                }
                                else
                                {
                                    dr1["IsZDYSDisp"] = ("0"); //检验医生是否显示
                                    dr1["zddoctor"] = node1.ChildNodes[0].InnerText.Trim();
                                }
                                if (ReportClass.CheckSignatureEx(appSettings.SignPath + node1.ChildNodes[2].InnerText.Trim() + appSettings.Signature))
                                {
                                    dr1["IsPZRDisp"] = ("1"); //审核医生是否显示
                                    dr1["pzr"] = (appSettings.SignPath + node1.ChildNodes[2].InnerText.Trim() + appSettings.Signature);
                                }
                                else
                                {
                                    dr1["IsPZRDisp"] = ("0"); //审核医生是否显示
                                    dr1["pzr"] = node1.ChildNodes[2].InnerText.Trim();
                                }
                            }
                        }
                        // This runs after the hidden-title branch, so when both attributes are set
                        // titleEnName ends up holding the customer name rather than the empty
                        // string written there.
                        if (node1 != null && node1.Attributes["tctIsShow"] != null && node1.Attributes["tctIsShow"].Value.ToLower() == "true")
                        {
                            if (ds.Tables["configureInfo"].Rows.Count == 0) ds.Tables["configureInfo"].Rows.Add(ds.Tables["configureInfo"].NewRow());
                            ds.Tables["configureInfo"].Rows[0]["titleEnName"] = node1.Attributes["name"].Value.Trim();
                        }
                        // The template is passed by ref, so SetCustomer can reassign reportPDF
                        // before the data source is bound below.
                        CommonHelper.SetCustomer(ref reportPDF, xmlDoc, dq, ds, "tct");
                    }
                }

                // Binding comes after all table edits, so the template sees the rewritten paths,
                // the display flags and configureInfo.
                reportPDF.DataSource = ds;
                filepath = CommonHelper.GetPDFFilePath(reportPDF, strSampleid, context, dq);
            }
            return filepath;

        }

        //添加图片显示
        private void pic2_BeforePrint(object sender, PrintEventArgs e)
        {
            // The Tag must hold a PicEntity whose Pic bytes decode as an image; ZoomImage scales
            // it to fit the box while keeping its proportions.
            PicEntity picEntity = (PicEntity)((XRPictureBox)sender).Tag;
            //图片自动适应大小
            ((XRPictureBox)sender).Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            ((XRPictureBox)sender).Image = System.Drawing.Image.FromStream(new MemoryStream(picEntity.Pic));
        }
    }
}
