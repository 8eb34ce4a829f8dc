/*
 * Produces a pathology report as a PDF. GetBLReport picks a DevExpress template from
 * WebConfigApplicationSettings by report type and page type, loads it, and calls BindBLReport.
 * BindBLReport fetches the report rows, turns doctor names into signature image paths, attaches
 * images, fills branch contact cells, and returns the DataSet used as the report's data source.
 * Images are fetched during binding but decoded only in the BeforePrint handlers, which read them
 * back from each picture box's Tag. The XtraReport is changed in place, and order matters: the
 * clearing for hospital codes starting with R runs last and wins.
 */
namespace Bravilia.Report.Biz.Report
{
    using System;
    using System.Data;
    using System.Configuration;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;

    using DevExpress.XtraReports.UI;

    using Bravilia.Report.Model;
    using Bravilia.Report.Model.Common;
    using Bravilia.Report.Configuration;
    using Bravilia.Utilities;
    using Bravilia.WebService;
    using System.Web;
    using System.Xml;

    public class BLReport
    {
        /// <summary>
        /// The result is whatever CommonHelper.GetPDFFilePath returns for the bound report.
        /// simpleid is the sample key passed both to binding and to that call.
        /// </summary>
        public string GetBLReport(string simpleid, string reportmodeltype, string pagetype,HttpContext context)
        {
            XtraReport reportModel=new XtraReport();

            WebConfigApplicationSettings settings = new WebConfigApplicationSettings();
            string templateName = string.Empty;
            // FISH, 冰冻切片, 病理会诊, 电镜, 免疫 and any unlisted type all use XbzdTemplate. Only 病理, 细胞/细胞学
            // and 组织学 depend on pagetype: "4" picks one template and any other value, null
            // included, picks the other.
            switch (reportmodeltype)
            {
                case "病理":
                    // For 病理, "4" selects BlytTemplate and anything else selects BlwtTemplate.
                    if (pagetype == "4")
                        templateName = settings.BlytTemplate;
                    else
                        templateName = settings.BlwtTemplate;

                    break;
                case "FISH":
                    templateName = settings.XbzdTemplate;
                    break;
                case "冰冻切片":
                    templateName = settings.XbzdTemplate;
                    break;
                case "病理会诊":
                    templateName = settings.XbzdTemplate;
                    break;
                case "电镜":
                    templateName = settings.XbzdTemplate;
                    break;
                case "骨髓活检":
                    templateName = settings.GshjTemplate;
                    break;
                case "免疫":
                    templateName = settings.XbzdTemplate;
                    break;
                case "微核分析":
                    templateName = settings.WhjcTemplate;
                    break;
                case "细胞":
                case "细胞学":
                    // Here "4" gives XbzdTemplate itself, and any other page type gives its A5
                    // variant.
                    if (pagetype == "4")
                    {
                        templateName = settings.XbzdTemplate;
                    }
                    else
                    {
                        templateName = settings.XbzdTemplateA5;
                    }
                    break;
                case "细胞（非妇科）":
                    templateName = settings.XbfukTemplate;
                    break;
                case "液基薄层细胞学（非妇科）":
                    templateName = settings.YjbcxbxTemplate;
                    break;
                case "组织学":
                    if (pagetype == "4")
                        templateName = settings.ZzxTemplateA4;
                    else
                      
                        templateName = settings.ZzxTemplateA5;
                    break;
                case "快速诊断":
                    templateName = settings.KszdTemplateA4;
                    break;
                default:


                    templateName = settings.XbzdTemplate;
                    break;
            }
            try
            {
                string strTemplate =  templateName;
                // The name is appended to RptPath with no separator added, so RptPath must already
                // end with one.
                string reportPath = settings.RptPath + strTemplate;

                // The loaded template replaces the empty report created above.
                reportModel = ReportClass.LoadReportFile(reportPath);
                // "0" is the IsFlag value that switches on signature handling in BindBLReport.
                DataSet ds = BindBLReport(ref reportModel, simpleid, "0",context);
                reportModel.DataSource = ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
            // The final argument is passed as an empty string.
            return CommonHelper.GetPDFFilePath(reportModel, simpleid, context,"");
        }

        /// <summary>
        /// Reads report rows for sample ybbh and adjusts the report's controls from them. If the
        /// first table has no rows, only the XML config is loaded and ds is returned as fetched.
        /// </summary>
        public DataSet BindBLReport(ref XtraReport reportModel, string ybbh, string IsFlag,HttpContext context)
        {
            // A new ReportWebBiz on the "Connection" setting is built on each call.
            ReportWebBiz reportWebBiz = new ReportWebBiz("Connection");

            //取简单报告数据
            DataSet ds = reportWebBiz.GetPathologyReportDetail(ybbh);

            // If ReportConfigUrl is missing from appSettings, ToString throws. The XML is loaded
            // even when no rows come back, but only SetCustomer reads it.
            string reportconfigurl = ConfigurationManager.AppSettings["ReportConfigUrl"].ToString();
            XmlDocument doc = new XmlDocument();
            doc.Load(context.Server.MapPath(reportconfigurl));
            string ybid ="";
            string bzid = "";
            string sshos = "";
            string hospital = "";

            // Only the first row supplies ybid and bzlbid for everything below.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ybid = ds.Tables[0].Rows[0]["ybid"].ToString();
                bzid = ds.Tables[0].Rows[0]["bzlbid"].ToString();
                hospital = ds.Tables[0].Rows[0]["ybid"].ToString();
                // The hospital code is the first six characters of ybid. An ybid shorter than six
                // characters makes Substring throw ArgumentOutOfRangeException.
                sshos = ds.Tables[0].Rows[0]["ybid"].ToString().Substring(0, 6);
                // The hospital data for that code is merged into ds, so the returned DataSet
                // carries it next to the report rows.
                ds.Merge(HospitalBiz.LoadReportHospital(sshos));

                
                WebConfigApplicationSettings conf = new WebConfigApplicationSettings();
                //处理DataSet
                switch (IsFlag)
                {
                    case "0":
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The path is SignPath + trimmed name + Signature. If CheckSignatureEx
                            // accepts it, the flag becomes "1" and the name column is replaced by
                            // that path; otherwise the flag is "0" and the name stays. For
                            // example, SignPath "sign/", name " ABC " and Signature ".png" give
                            // "sign/ABC.png".
                            if (ReportClass.CheckSignatureEx(conf.SignPath + dr["zddoctor"].ToString().Trim() + conf.Signature))
                            {
                                dr["IsZDYSDisp"] = "1";
                                dr["zddoctor"] = conf.SignPath + dr["zddoctor"].ToString().Trim() + conf.Signature;
                            }
                            else
                            {
                                dr["IsZDYSDisp"] = "0";
                            }

                            // Reviewing and approving signatures are handled only for codes not
                            // starting with R. For R codes, shdoctor, pzr and their flags keep the
                            // queried values, and their pictures are hidden at the end.
                            if (sshos.Substring(0, 1).ToUpper() != "R")
                            {
                                if (ReportClass.CheckSignatureEx(conf.SignPath + dr["shdoctor"].ToString().Trim() + conf.Signature))
                                {
                                    dr["IsSHYSDisp"] = "1";
                                    dr["shdoctor"] = conf.SignPath + dr["shdoctor"].ToString().Trim() + conf.Signature;
                                }
                                else
                                {
                                    dr["IsSHYSDisp"] = "0";

                                }

                                if (ReportClass.CheckSignatureEx(conf.SignPath + dr["pzr"].ToString().Trim() + conf.Signature))
                                {
                                    dr["IsPZRDisp"] = "1";
                                    dr["pzr"] = conf.SignPath + dr["pzr"].ToString().Trim() + conf.Signature;
                                }
                                else
                                {
                                    dr["IsPZRDisp"] = "0";
                                }
                            }

                        }
                        break;
                    default:
                        break;
                }

                // Runs once per row of table 0, but each request uses the ybid and bzid read from
                // the first row.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {

                    //取图像数据  图像1
                    XRPictureBox pic1 = (XRPictureBox)reportModel.FindControl("xrPictureBox1", true);

                    //图像2
                    XRPictureBox pic2 = (XRPictureBox)reportModel.FindControl("xrPictureBox3", true);

                    // The service URL is chosen by the first character of ybid. Image number 1 is
                    // requested with type "病理", and the XML reply is deserialized into PicEntity.
                    string myURL1 = PDFWebServiceFactory.BlTctPicServiceUrl(ybid.Substring(0, 1));
                    object retobj = WebServiceHelper.InvokeWebService(myURL1, "GetBLTCTPic", new object[] { ybid, bzid, "病理", 1 });
                    PicEntity ret = (PicEntity)XmlHelper.Deserialize(typeof(PicEntity), retobj.ToString());
                   
                    // A picture box the template lacks comes back null and is skipped. Otherwise
                    // its image is decoded at print time from the entity stored in Tag.
                    if (pic1 != null)
                    {
                        pic1.Tag = ret;
                        pic1.BeforePrint += new PrintEventHandler(pic1_BeforePrint);

                    }
                    if (pic2 != null)
                    {
                        // The second image is requested only when TotalCount is exactly 2; with
                        // any other count pic2 keeps the template's content. Reassigning ret
                        // leaves pic1.Tag pointing at the first entity.
                        if (ret.TotalCount == 2)//2张图像
                        {
                            retobj = WebServiceHelper.InvokeWebService(myURL1, "GetBLTCTPic", new object[] { ybid, bzid, "病理", 2 });
                            ret = (PicEntity)XmlHelper.Deserialize(typeof(PicEntity), retobj.ToString());
                            
                            pic2.Tag = ret;
                            pic2.BeforePrint += new PrintEventHandler(pic2_BeforePrint);
                        }

                    }

                }

                if (ds.Tables.Count >= 1)
                {
                    if (sshos != "" || sshos != string.Empty)
                    {
                        string hname = "", hcode = "";
                        string[] hospitalConfig=null;
                        string strName = "";
                        string strValue = "";
                        // The first character of the hospital code picks the branch, and the first
                        // two characters feed the 8A check below.
                        hcode = sshos.Substring(0, 1);
					    string prefix = sshos.Substring(0, 2);
                        // Each branch setting is one "$"-separated string. The code is
                        // upper-cased, so lower-case letters map the same way. F and G share one
                        // setting, as do B, C and D, and X, 8 and Z.
                        switch (hcode.ToUpper())
                        {
                            case "1":
                                hospitalConfig = conf.Hangzhou.Split("$".ToCharArray());

                                break;
                            case "2":
                                // For the codes excluded here and in the X/8/Z, H and K cases,
                                // hospitalConfig stays null, and so does any code that matches no case.
                                // The branch contact cells are then left as the template has them.
                                if (sshos != "2K1002")
                                {
                                    hospitalConfig = conf.Nanjing.Split("$".ToCharArray());
                                }
                                break;
                            case "3":
                                hospitalConfig = conf.Fuzhou.Split("$".ToCharArray());
                                break;
                            case "4":
                                hospitalConfig = conf.Jinan.Split("$".ToCharArray());

                                break;
                            case "5":
                                hospitalConfig = conf.Hefei.Split("$".ToCharArray());

                                break;
                            case "6":
                                hospitalConfig = conf.Shanghai.Split("$".ToCharArray());
                                break;
                            case "7":
                                hospitalConfig = conf.Nanchang.Split("$".ToCharArray());

                                break;
                            case "X":
                            case "8":
                            case "Z":
                                if (sshos != "XZZ995" && sshos != "XZZ996" && sshos != "XZZ997" && sshos != "XZZ998" && sshos != "XZZ999")
                                {
                                    hospitalConfig = conf.Changsha.Split("$".ToCharArray());
                                }

                                break;

                            case "F":
                                hospitalConfig = conf.Changchun.Split("$".ToCharArray());

                                break;
                            case "G":
                                hospitalConfig = conf.Changchun.Split("$".ToCharArray());

                                break;

                            case "N":
                                hospitalConfig = conf.Zhengzhou.Split("$".ToCharArray());
                                break;


                            case "B":
                                hospitalConfig = conf.Beijing.Split("$".ToCharArray());

                                break;
                            case "C":
                                hospitalConfig = conf.Beijing.Split("$".ToCharArray());

                                break;
                            case "D":
                                hospitalConfig = conf.Beijing.Split("$".ToCharArray());

                                break;

                            case "W":
                                hospitalConfig = conf.Wuhan.Split("$".ToCharArray());
                                break;

                            case "H":
                                if (sshos != "HZ1001" && sshos != "HZ9001")
                                {
                                    hospitalConfig = conf.Shenyang.Split("$".ToCharArray());
                                }


                                break;

                            case "K":
                                if (sshos != "KZ0001")
                                {
                                    hospitalConfig = conf.Chengdu.Split("$".ToCharArray());
                                }


                                break;
                            case "R":
                                hospitalConfig = conf.Guangzhou.Split("$".ToCharArray());
                                break;

                            default:
                                break;
                        }
			// Checked after the switch, so for codes starting with 8A this assignment decides
			// last.
			if(prefix=="8A"){
			hospitalConfig = conf.Changsha.Split("$".ToCharArray());
			}
                        // Field positions: 0 Chinese name, 1 English name, 2 address, 3
                        // CellYouBian, 5 fax, 6 web address, 7 phone. Index 4 is never read. A
                        // setting with fewer than eight fields throws IndexOutOfRangeException.
                        if (hospitalConfig != null)
                        {
                            // The name, address, CellYouBian and phone cells are used without null
                            // checks, so the template must contain them. Fax and web address are
                            // optional.
                            XRTableCell cellHosNameCN = (XRTableCell)reportModel.FindControl("cellHosNameCN", true);
                            XRTableCell cellHosNameEN = (XRTableCell)reportModel.FindControl("cellHosNameEN", true);
                            cellHosNameCN.Text = hospitalConfig[0].ToString().Trim();
                            cellHosNameEN.Text = hospitalConfig[1].ToString().Trim();


                            XRTableCell CellAddress = (XRTableCell)reportModel.FindControl("CellAddress", true);
                            CellAddress.Text = hospitalConfig[2].ToString().Trim();

                            XRTableCell CellYouBian = (XRTableCell)reportModel.FindControl("CellYouBian", true);
                            CellYouBian.Text = hospitalConfig[3].ToString().Trim();

                            XRTableCell CellPhone = (XRTableCell)reportModel.FindControl("CellPhone", true);
                            // For example, a setting "a$b$c$d$e$f$g$h" puts "h" in CellPhone, "f"
                            // in CellFax and "g" in CellWebAddress.
                            CellPhone.Text = hospitalConfig[7].ToString().Trim();
                            XRTableCell CellFax = (XRTableCell)reportModel.FindControl("CellFax", true);
                            if (CellFax != null)
                                CellFax.Text = hospitalConfig[5].ToString().Trim();

                            XRTableCell CellWebAddress = (XRTableCell)reportModel.FindControl("CellWebAddress", true);
                            if(CellWebAddress!=null)
                                CellWebAddress.Text = hospitalConfig[6].ToString().Trim();
                        }

                        //----加载自定义------
                        CommonHelper.SetCustomer(ref reportModel, doc, sshos, ds, "pathology");



                        // For R codes this runs last: it blanks the listed cells and labels and
                        // hides the signature picture boxes, clearing their ImageUrl and
                        // NavigateUrl. Each control is looked up and null-checked, so templates
                        // without it are passed over.
                        if (hcode.ToUpper() == "R")
                        {
                            if ((XRTableCell)reportModel.FindControl("xrTableCell83", true) != null)
                            {
                                ((XRTableCell)reportModel.FindControl("xrTableCell83", true)).Text = "";
                            }
                            if ((XRTableCell)reportModel.FindControl("xrTableCell85", true) != null)
                            {
                                ((XRTableCell)reportModel.FindControl("xrTableCell85", true)).Text = "";
                            }
                            if ((XRLabel)reportModel.FindControl("xrLabel2", true) != null)
                            {
                                ((XRLabel)reportModel.FindControl("xrLabel2", true)).Text = "";
                                ((XRLabel)reportModel.FindControl("xrLabel2", true)).Visible = false;
                            }
                            if ((XRLabel)reportModel.FindControl("xrLabel3", true) != null)
                            {
                                ((XRLabel)reportModel.FindControl("xrLabel3", true)).Text = "";
                                ((XRLabel)reportModel.FindControl("xrLabel3", true)).Visible = false;
                            }

                            if ((XRTableCell)reportModel.FindControl("xrTableCell102", true) != null)
                            {
                                ((XRTableCell)reportModel.FindControl("xrTableCell102", true)).Text = "";
                            }

                            if ((XRTableCell)reportModel.FindControl("xrTableCell104", true) != null)
                            {
                                ((XRTableCell)reportModel.FindControl("xrTableCell104", true)).Text = "";
                            }

                            if ((XRTableCell)reportModel.FindControl("xrTableCell105", true) != null)
                            {
                                ((XRTableCell)reportModel.FindControl("xrTableCell105", true)).Text = "";
                                ((XRTableCell)reportModel.FindControl("xrTableCell105", true)).Visible = false;
                            }

                            if ((XRTableCell)reportModel.FindControl("xrTableCell86", true) != null)
                            {
                                ((XRTableCell)reportModel.FindControl("xrTableCell86", true)).Text = "";
                            }


                            if ((XRPictureBox)reportModel.FindControl("picSHYS", true) != null)
                            {
                                ((XRPictureBox)reportModel.FindControl("picSHYS", true)).Visible = false;
                                ((XRPictureBox)reportModel.FindControl("picSHYS", true)).ImageUrl = "";
                                ((XRPictureBox)reportModel.FindControl("picSHYS", true)).NavigateUrl = "";
                            }
                            if ((XRPictureBox)reportModel.FindControl("xrPictureBox5", true) != null)
                            {
                                ((XRPictureBox)reportModel.FindControl("xrPictureBox5", true)).Visible = false;
                                ((XRPictureBox)reportModel.FindControl("xrPictureBox5", true)).ImageUrl = "";
                                ((XRPictureBox)reportModel.FindControl("xrPictureBox5", true)).NavigateUrl = "";
                            }
                            if ((XRPictureBox)reportModel.FindControl("picPZR", true) != null)
                            {
                                ((XRPictureBox)reportModel.FindControl("picPZR", true)).Visible = false;
                                ((XRPictureBox)reportModel.FindControl("picPZR", true)).ImageUrl = "";
                                ((XRPictureBox)reportModel.FindControl("picPZR", true)).NavigateUrl = "";
                            }
                           

                            
                        }
                    }
                }
            }

            // The caller sets this DataSet, with any merged hospital data, as the report's data
            // source.
            return ds;
        }

        #region 加载图片2

        /// <summary>
        /// At print time, reads the PicEntity stored in Tag, sets zoom sizing, and decodes its Pic
        /// bytes into the image. If Pic is null, MemoryStream throws; if the bytes are not an
        /// image, Image.FromStream throws.
        /// </summary>
        void pic2_BeforePrint(object sender, PrintEventArgs e)
        {
            PicEntity ret = (PicEntity)((XRPictureBox)sender).Tag;
            ((XRPictureBox)sender).Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            ((XRPictureBox)sender).Image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(ret.Pic));

        }
        #endregion

        #region 加载图片

        /// <summary>
        /// Same decoding as the second-image handler, applied to the first image box.
        /// </summary>
        void pic1_BeforePrint(object sender, PrintEventArgs e)
        {

            PicEntity ret = (PicEntity)((XRPictureBox)sender).Tag;
            ((XRPictureBox)sender).Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            ((XRPictureBox)sender).Image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(ret.Pic));

        }
        #endregion
    }
}
