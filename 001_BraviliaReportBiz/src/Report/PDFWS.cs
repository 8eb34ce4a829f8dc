/*
 * Fetches report documents through WebServiceHelper.InvokeWebService and saves the returned bytes
 * to a new GUID-named file under the site's File folder. Each method returns the physical path of
 * that file. The endpoint normally comes from the PdfWebService app setting. Some methods take the
 * URL from the caller instead, and some switch to another setting based on a source value. Every
 * method except GetPicFromComputer and GetBLLxReportByWebService gets its target path from
 * GetGuidMapPath, which builds a per-day, per-client folder and uses IsUnderFolder to keep that
 * folder inside File. Some methods return null when the result is null or an exception occurs; the
 * others let exceptions reach the caller.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web;
using Bravilia.Utilities;

namespace Bravilia.Report.Biz.Report
{
  /// <summary>
  /// Stateless holder of static methods. Each call reads configuration, makes one remote call and
  /// writes at most one file, so calls have no required order.
  /// </summary>
  public  class PDFWS
    {
     
        #region

        /// <summary>
        /// Saves the result of the remote GetPicFromComputer call directly in File (with no date or
        /// client subfolder) under a GUID name with the caller's extension, and returns the full
        /// path.
        /// </summary>
        public static string GetPicFromComputer(string barCode,string yytm,HttpContext context,string reportType,string fileType)
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            // MapPath resolves relative to the current request path, so the File folder used here
            // depends on where the calling page lives.
            string baseDir = context.Server.MapPath("File/");
            // fileType becomes the extension, so a value like "jpg" gives File\<guid>.jpg.
            string filePath = baseDir + @"\" + Guid.NewGuid() + string.Format(".{0}", fileType);
            // Normalizes the built path and checks that its parent directory is exactly the File
            // folder, case-insensitively. A fileType containing separators or ".." (for example
            // "x\..\..\a") moves the parent elsewhere, fails this comparison and throws before any
            // remote call or write happens.
            if (!string.Equals(Path.GetDirectoryName(Path.GetFullPath(filePath)),
                    Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                    StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid file type.", "fileType");
            }
            // The three arguments are passed positionally to the remote method named in the second
            // argument, so their order must match that method's parameter order.
            object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetPicFromComputer", barCode, yytm, reportType);
            // The as cast yields null when the result is not a byte array. In that case the
            // MemoryStream constructor throws ArgumentNullException here, and it reaches the
            // caller, because this method has no null check or catch.
            byte[] f = roj as byte[];
            MemoryStream ms = new MemoryStream(f);

            // OpenOrCreate does not truncate an existing file. The GUID in the name makes the file
            // new in practice, so the written bytes form the whole file.
            FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(ms.ToArray());
            // Closing the FileStream flushes the BinaryWriter's data to disk; the file must be
            // closed before the returned path is served.
            fs.Close();
            ms.Close();
            return filePath;
        }

        #endregion  


        /// <summary>
        /// 血气生化免疫瘿报告
        /// </summary>
        /// <param name="simpleid"></param>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public static string GetBLTCTReportByWebService(int simpleid, string barCode, HttpContext context, string reportType)
        {
            // The key is read on every call, so configuration changes take effect without caching.
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            // The first six characters of the barcode name the client subfolder. A barcode shorter
            // than six characters makes Substring throw ArgumentOutOfRangeException before the
            // remote call.
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetBLTCTReport", simpleid, barCode, reportType);
            // A null result yields null instead of a path, and no file is written because the file
            // is only opened after this check.
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            // The using block disposes the stream even if Write throws, so the file handle is
            // released.
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
               
                    fs.Write(f, 0, f.Length);
               
            }
            return filePath;
        }

        /// <summary>
        /// Chooses the remote method by bglx. Null or empty calls GetTitleBLTCTReport with four
        /// arguments; any other value calls GetTitleBLTCTReportForBglx with bglx appended as a
        /// fifth argument.
        /// </summary>
        public static string GetTitleBLTCTReportByWebService(int simpleid, string barCode, HttpContext context, string reportType,string title="1",string bglx="")
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = null;
            if (string.IsNullOrEmpty(bglx))
            {
                roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetTitleBLTCTReport", simpleid, barCode, reportType,title);
            }
            else
            {
                roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetTitleBLTCTReportForBglx", simpleid, barCode, reportType, title,bglx);
            }
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
                
                fs.Write(f, 0, f.Length);
                
            }
            return filePath;
        }

        /// <summary>
        /// 血气生化免疫瘿报告
        /// </summary>
        /// <param name="simpleid"></param>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public static string GetTitleBLTCTReportByWebServiceForNanJing(int simpleid, string barCode, HttpContext context, string reportType, string title = "1")
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj= WebServiceHelper.InvokeWebService(pdfUrl, "GetTitleBLTCTReportForNanJing", simpleid, barCode, reportType, title);
            byte[] f = roj as byte[];
            MemoryStream ms = new MemoryStream(f);
            // OpenOrCreate on a fresh GUID path creates the file; Close on the next lines flushes
            // the BinaryWriter's bytes.
            FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(ms.ToArray());
            fs.Close();
            ms.Close();
            return filePath;
        }


        /// <summary>
        /// Same flow as the NanJing variant but calls GetTitleBLTCTReportForZhengZhou. A null or
        /// non-array result throws instead of returning null.
        /// </summary>
        public static string GetTitleBLTCTReportByWebServiceForZhengZhou(int simpleid, string barCode, HttpContext context, string reportType, string title = "1")
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetTitleBLTCTReportForZhengZhou", simpleid, barCode, reportType, title);
            byte[] f = roj as byte[];
            MemoryStream ms = new MemoryStream(f);
            FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(ms.ToArray());
            fs.Close();
            ms.Close();
            return filePath;
        }

        /// <summary>
        /// 血气生化免疫瘿报告
        /// </summary>
        /// <param name="simpleid"></param>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public static string GetBLTCTReportByWebService(int simpleid, string barCode, HttpContext context, string reportType,int printEnglish)
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetBLTCTReportforEnglish", simpleid, barCode, reportType, printEnglish);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
               
                    fs.Write(f, 0, f.Length);
               
            }
            return filePath;
        }

        /// <summary>
        /// 特检
        /// </summary>
        /// <param name="year"></param>
        /// <param name="barCode"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static string GetTSReportByWebService(string year, string barCode, int sampleid, string yearMonth, HttpContext context)
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetTSReport", year, barCode, sampleid, yearMonth, "1");
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
               
                    fs.Write(f, 0, f.Length);
                
            }
            return filePath;
        }

        /// <summary>
        /// Looks up a report by source. Every exception, including the Substring error for a short
        /// barcode, is caught and turned into a null return, so callers only see null for any
        /// failure.
        /// </summary>
        public static string GetTSReportByWebService(string year, string barCode, int sampleid, string yearMonth, HttpContext context,string source,string title="1")
        {

            try
            {
                string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
                string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
                // Trimmed comparisons mean " 北京 " also switches to the PdfWebService_BJ2 endpoint.
                if (source.Trim() == "北京")
                {
                    pdfUrl = ConfigurationManager.AppSettings["PdfWebService_BJ2"];
                }


                // 杭州 switches to the hzPDFWebService key. Any other source keeps PdfWebService.
                if (source.Trim() == "杭州")
                {
                    pdfUrl = ConfigurationManager.AppSettings["hzPDFWebService"];
                }

                object roj = null;

                switch (source.Trim())
                {
                    case "广州":
                    case "长春":
                    case "天津":
                    case "南京":
                    case "长沙":
                    case "武汉":
                    case "杭州":
                    case "郑州":
                    case "福州":
                    case "合肥":
                    case "云南":
                    case "成都":
                    case "沈阳":
                    case "三明":
                    case "西安":
                    case "上海":
                    case "济南":case "北京":
                    case "南昌":
                    case "重庆":
                    case "青岛":
                    case "厦门":
                    case "上饶":
                    case "商丘":
                    case "黑龙江":
                        // Within the listed sources, 上海 always gets the plain GetTSReport call.
                        // The others switch to GetTSENReport when the request value "tag" is
                        // exactly "21", otherwise GetTSReport. For example, a 广州 request with
                        // tag=21 calls GetTSENReport with the caller's title.
                        if (source.Trim() == "上海")
                        {
                            roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetTSReport", year, barCode, sampleid, yearMonth, title);
                        }
                        else
                        {
                            // HttpRequest's indexer looks up "tag" in the request collections; a
                            // missing value is null, which is not equal to "21".
                            if (context.Request["tag"] == "21")
                            {
                                roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetTSENReport", year, barCode, sampleid, yearMonth, title);
                            }
                            else
                            {
                                roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetTSReport", year, barCode, sampleid, yearMonth, title);
                            }
                        }

                        
                        break;
                    default:
                        // Sources outside the list ignore the title parameter and always send "1".
                        roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetTSReport", year, barCode, sampleid, yearMonth, "1");
                        break;
                }

                if (roj == null)
                {
                    return null;
                }
                byte[] f = roj as byte[];
                using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
                {
                    
                        fs.Write(f, 0, f.Length);
                  
                }
                return filePath;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// The title parameter is not forwarded: GetCroTSReport always receives "1" as its last
        /// argument.
        /// </summary>
        public static string GetCroTSReportByWebService(string year, string barCode, int sampleid, string yearMonth, HttpContext context, string title = "1")
        {

            try
            {
                string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
                string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
                
                object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetCroTSReport", year, barCode, sampleid, yearMonth, "1");
                if (roj == null)
                {
                    return null;
                }
                byte[] f = roj as byte[];
                using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
                {
                   
                        fs.Write(f, 0, f.Length);

                }
                return filePath;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The caller supplies the endpoint. For 北京 it is replaced by the bjPDFWebService2 setting,
        /// and that comparison is untrimmed, so a padded " 北京" keeps the caller's url.
        /// </summary>
        public static string GetTSReportByAPPWebService(string year, string barCode, int sampleid, string yearMonth, HttpContext context, string source,string url)
        {

            try
            {
                string guidUrlAndUrl = GetGuidMapPath(context, barCode.Substring(0, 6));
                
              
                if (source == "北京")
                {
                    url = ConfigurationManager.AppSettings["bjPDFWebService2"];
                }




                object roj= null;

                // Both branches make the identical GetTSReport call with "1", so every source,
                // listed or not, gets the same request.
                switch (source.Trim())
                {
                    case "广州":
                    case "长春":
                    case "天津":
                    case "南京":
                    case "长沙":
                    case "武汉":
                    case "杭州":
                    case "郑州":
                    case "福州":
                    case "合肥":
                    case "云南":
                    case "成都":
                    case "沈阳":
                    case "三明":
                    case "西安":
                    case "上海":
                    case "济南":
                    case "北京":
                    case "南昌":
                        roj = WebServiceHelper.InvokeWebService(url, "GetTSReport", year, barCode, sampleid, yearMonth, "1");
                        break;
                    default:
                        roj = WebServiceHelper.InvokeWebService(url, "GetTSReport", year, barCode, sampleid, yearMonth, "1");
                        break;
                }

                // A null result makes the MemoryStream constructor throw. The catch below turns
                // that into a null return, so the file is never created.
                byte[] f = roj as byte[];
                MemoryStream ms = new MemoryStream(f);

                FileStream fs = new FileStream(guidUrlAndUrl, FileMode.OpenOrCreate);
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(ms.ToArray());
                fs.Close();
                ms.Close();
                
                return guidUrlAndUrl;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 微生物
        /// </summary>
        /// <param name="year"></param>
        /// <param name="barCode"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static string GetWSWReportByWebService(string year, string barCode, string bh, string yearMonth, HttpContext context)
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetWswReport", year, barCode, bh, yearMonth);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
               
                    fs.Write(f, 0, f.Length);
               
            }
            return filePath;
        }

        /// <summary>
        /// Works like the source-aware GetTSReportByWebService without the tag switch. Listed
        /// sources forward the caller's title, and all others send "1".
        /// </summary>
        public static string GetWSWReportByWebService(string year, string barCode, string bh, string yearMonth, HttpContext context, string source, string title = "1")
        {

            try
            {
                string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
                string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
                // These endpoint checks compare source untrimmed, while the switch below trims. So
                // " 杭州" keeps PdfWebService for the URL but still takes the listed branch and
                // forwards the title.
                if (source == "北京")
                {
                    pdfUrl = ConfigurationManager.AppSettings["PdfWebService_BJ2"];
                }



                if (source == "杭州")
                {
                    pdfUrl = ConfigurationManager.AppSettings["hzPDFWebService"];
                }

                object roj =null;

                switch (source.Trim())
                {
                    case "广州":
                    case "长春":
                    case "南京":
                    case "长沙":
                    case "武汉":
                    case "杭州":
                    case "郑州":
                    case "云南":
                    case "合肥":
                    case "成都":
                    case "上海":
                    case "天津":
                    case "沈阳":
                    case "济南":
                    case "三明":
                    case "西安":
                    case "北京":
                    case "南昌":
                    case "福州":
                    // The list here includes 深圳 and 青岛, which this method treats as listed, so
                    // they receive the caller's title.
                    case "深圳":
                    case "青岛":
                        roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetWswReport", year, barCode, bh, yearMonth, title);
                        break;
                    default:
                        roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetWswReport", year, barCode, bh, yearMonth, "1");
                        break;
                }
               

                if (roj == null)
                {
                    return null;
                }
                byte[] f = roj as byte[];
                //写文件
                using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
                {
                   
                        fs.Write(f, 0, f.Length);
                  
                }
                return filePath;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Caller-supplied endpoint, replaced only for an untrimmed 北京 by the bjPDFWebService2
        /// setting.
        /// </summary>
        public static string GetWSWReportByAPPWebService(string year, string barCode, string bh, string yearMonth, HttpContext context, string source,string url)
        {

            try
            {
                string guidUrl = GetGuidMapPath(context, barCode.Substring(0, 6));

                if (source == "北京")
                {
                    url = ConfigurationManager.AppSettings["bjPDFWebService2"];
                }
                object roj = null;

                // Both branches send GetWswReport with "1", so the source only affects the
                // endpoint choice above.
                switch (source.Trim())
                {
                    case "广州":
                    case "长春":
                    case "南京":
                    case "长沙":
                    case "武汉":
                    case "杭州":
                    case "郑州":
                    case "云南":
                    case "合肥":
                    case "成都":
                    case "上海":
                    case "天津":
                    case "沈阳":
                    case "济南":
                    case "三明":
                    case "西安":
                    case "北京":
                    case "南昌":
                    case "福州":
                        roj = WebServiceHelper.InvokeWebService(url, "GetWswReport", year, barCode, bh, yearMonth, "1");
                        break;
                    default:
                        roj = WebServiceHelper.InvokeWebService(url, "GetWswReport", year, barCode, bh, yearMonth, "1");
                        break;
                }
                // A null result throws in the MemoryStream constructor, and the catch returns
                // null.
                byte[] f = roj as byte[];
                MemoryStream ms = new MemoryStream(f);

                FileStream fs = new FileStream(guidUrl, FileMode.OpenOrCreate);
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(ms.ToArray());
                fs.Close();
                ms.Close();
                return guidUrl;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 血气生化免疫瘿报告,处理图片
        /// </summary>
        /// <param name="simpleid"></param>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public static string GetBLTCTReportByWebService(int simpleid, string barCode, HttpContext context, string reportType,string url)
        {
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(url, "GetBLTCTReport", simpleid, barCode, reportType);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
               
                    fs.Write(f, 0, f.Length);
                
            }
            return filePath;
        }
        /// <summary>
        /// 病理报告
        /// </summary>
        /// <param name="bglx">1:病理;2:染色体</param>
        /// <param name="barCode"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static string GetPdfReportByGs(string bglx, string barCode, HttpContext context, string reportType, string title = "1")
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = null;
            if (title == "1")
            {
                // bglx is trimmed before sending, so a null bglx throws NullReferenceException
                // here and the exception reaches the caller.
                roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetPDFReport", barCode, bglx.Trim(), reportType);
            }
            else
            {
                roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetPDFReport2", barCode, bglx.Trim(), reportType,title);
            }
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
               
                    fs.Write(f, 0, f.Length);
               
            }
            return filePath;
        }

        /// <summary>
        /// Always calls GetPDFReport with a trimmed bglx and has no title parameter.
        /// </summary>
        public static string GetReportByWebService(string bglx, string barCode, HttpContext context, string reportType)
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetPDFReport", barCode, bglx.Trim(), reportType);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
               
                    fs.Write(f, 0, f.Length);
              
            }
            return filePath;
        }

        /// <summary>
        /// Calls GetPDFReportCell and always forwards title, defaulting to "1".
        /// </summary>
        public static string GetReportByWebServiceCell(string bglx, string barCode, HttpContext context, string reportType,string title="1")
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetPDFReportCell", barCode, bglx.Trim(), reportType, title);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
                
                fs.Write(f, 0, f.Length);
                
            }
            return filePath;
        }

        /// <summary>
        /// Calls GetPDFReport_WHTS with the trimmed bglx and title.
        /// </summary>
        public static string GetReportByWebService_wh(string bglx, string barCode, HttpContext context, string reportType, string title = "1")
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetPDFReport_WHTS", barCode, bglx.Trim(), reportType, title);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
                
                fs.Write(f, 0, f.Length);

            }
            return filePath;
        }

        /// <summary>
        /// Calls GetTitlePDFReport with the title always forwarded, unlike GetPdfReportByGs, which
        /// switches methods on title.
        /// </summary>
        public static string GetTitleReportByWebService(string bglx, string barCode, HttpContext context, string reportType,string title="1")
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetTitlePDFReport", barCode, bglx.Trim(), reportType,title);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
                
                fs.Write(f, 0, f.Length);
                
            }
            return filePath;
        }

        /// <summary>
        /// Uses the caller's url and, unlike the configured-endpoint variant, passes bglx
        /// untrimmed.
        /// </summary>
        public static string GetReportByWebService(string bglx, string barCode, HttpContext context, string reportType, string url)
        {
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(url, "GetPDFReport", barCode, bglx, reportType);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
               
                    fs.Write(f, 0, f.Length);
              
            }
            return filePath;
        }

        /// <summary>
        /// Only the barcode is sent to GetPDFReportForArea on the given url; it also names the
        /// client folder.
        /// </summary>
        public static string GetReportByWebService(string barCode, HttpContext context, string url)
        {
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(url, "GetPDFReportForArea", barCode);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
                
                fs.Write(f, 0, f.Length);
               
            }
            return filePath;
        }

        /// <summary>
        /// Same flow as the area overload above but calls GetTitlePDFReportForArea with title
        /// added.
        /// </summary>
        public static string GetTitleReportByWebService(string barCode, HttpContext context, string url, string title="1")
        {
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(url, "GetTitlePDFReportForArea", barCode, title);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
                
                fs.Write(f, 0, f.Length);
               
            }
            return filePath;
        }

        /// <summary>
        /// Sends type before barCode to GetCGPDFReportForArea; this order differs from the bglx
        /// methods, which send barCode first.
        /// </summary>
        public static string GetCGReportByWebService(string type, string barCode, HttpContext context, string url)
        {
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(url, "GetCGPDFReportForArea", type, barCode);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
                
                fs.Write(f, 0, f.Length);
                
            }
            return filePath;
        }

        /// <summary>
        /// Title variant of the method above, calling GetTitleCGPDFReportForArea with type, barCode
        /// and title in that order.
        /// </summary>
        public static string GetTitleCGReportByWebService(string type,string barCode, HttpContext context, string url, string title = "1")
        {
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(url, "GetTitleCGPDFReportForArea", type, barCode, title);
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
                
                fs.Write(f, 0, f.Length);
               
            }
            return filePath;
        }

        /// <summary>
        /// Sends bglx before barCode. It has no null check, so a null or non-array result throws in
        /// the MemoryStream constructor and reaches the caller.
        /// </summary>
        public static string GetLxReportByWebService(string bglx, string barCode, HttpContext context, string url)
        {
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(url, "GetLxPDFReportForArea", bglx, barCode);
            byte[] f = roj as byte[];
            MemoryStream ms = new MemoryStream(f);

            FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(ms.ToArray());
            fs.Close();
            ms.Close();
            return filePath;
        }

        /// <summary>
        /// Same as GetLxReportByWebService but calls GetTitleLxPDFReportForArea with title. A null
        /// result throws instead of returning null.
        /// </summary>
        public static string GetTitleLxReportByWebService(string bglx, string barCode, HttpContext context, string url,string title)
        {
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(url, "GetTitleLxPDFReportForArea", bglx, barCode,title);
            byte[] f = roj as byte[];
            MemoryStream ms = new MemoryStream(f);

            FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(ms.ToArray());
            fs.Close();
            ms.Close();
            return filePath;
        }

        /// <summary>
        /// Writes no file; it only reports the remote boolean. Unboxing with (bool) throws
        /// NullReferenceException on a null result and InvalidCastException on any non-bool value.
        /// </summary>
        public static bool GetBLLxReportByWebService(string bglx, string barCode, HttpContext context, string url)
        {
            object roj = WebServiceHelper.InvokeWebService(url, "GetBLLxPDFReportForArea", bglx, barCode);
            if ((bool)roj)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 实验室宝宝筛
        /// </summary>
        /// <param name="ybid"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static string GetSWBNSReportByWebService(string ybid, string bglx, HttpContext context, string source, string title)
        {

            try
            {
                string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
                string filePath = GetGuidMapPath(context, ybid.Substring(0, 6));
                if (source.Trim() == "北京")
                {
                    pdfUrl = ConfigurationManager.AppSettings["PdfWebService_BJ2"];
                }


                object roj = null;

                // Both branches send the same GetSWBNSReport call, so source changes only the
                // endpoint, through the trimmed 北京 check above.
                switch (source.Trim())
                {
                    case "广州":
                    case "长春":
                    case "天津":
                    case "南京":
                    case "长沙":
                    case "武汉":
                    case "杭州":
                    case "郑州":
                    case "福州":
                    case "合肥":
                    case "云南":
                    case "成都":
                    case "沈阳":
                    case "三明":
                    case "西安":
                    case "上海":
                    case "济南":
                    case "北京":
                    case "南昌":
                        roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetSWBNSReport", ybid, bglx, title);
                        break;
                    default:
                        roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetSWBNSReport", ybid, bglx, title);
                        break;
                }

                byte[] f = roj as byte[];
                MemoryStream ms = new MemoryStream(f);
                FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(ms.ToArray());
                fs.Close();
                ms.Close();
                return filePath;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 中药未报告
        /// </summary>
        /// <param name="simpleid"></param>
        /// <param name="barCode"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static string GetZYWReportByWebService(string source, int simpleid, string barCode, HttpContext context, string reportType, string title ="1")
        {
            string pdfUrl = ConfigurationManager.AppSettings["PdfWebService"];
            string filePath = GetGuidMapPath(context, barCode.Substring(0, 6));
            object roj = WebServiceHelper.InvokeWebService(pdfUrl, "GetZYWReportByWebService", simpleid, barCode, reportType, title,"");           
            if (roj == null)
            {
                return null;
            }
            byte[] f = roj as byte[];
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
            {
                
                fs.Write(f, 0, f.Length);
                
            }
            return filePath;
        }

        /// <summary>
        /// Builds File/yyyyMMdd/khdh/ under the mapped site path, or File/yyyyMMdd/ when khdh is
        /// null or empty. It creates the folder if needed and returns a new &lt;guid&gt;.pdf path
        /// inside it. For example, khdh "AB1234" gives File\&lt;today&gt;\AB1234\&lt;guid&gt;.pdf.
        /// Every report method, including the image ones, gets a .pdf extension from here.
        /// </summary>
        public static string GetGuidMapPath(HttpContext context,string khdh)
        {
            string realPath = "";
            if (string.IsNullOrEmpty(khdh))
            {
                // DateTime.Now uses the server's local clock, so files group by local calendar
                // day.
                realPath = context.Server.MapPath("File/" + DateTime.Now.ToString("yyyyMMdd") + "/");
            }
            else
            {
                realPath = context.Server.MapPath("File/" + DateTime.Now.ToString("yyyyMMdd") + "/" + khdh + "/");
            }

            // Rejects a khdh that escapes File through ".." segments or rooted parts, throwing
            // before any folder is created or remote call is made.
            if (!IsUnderFolder(realPath, context.Server.MapPath("File/")))
            {
                throw new ArgumentException("Invalid client code.", "khdh");
            }
           
            // CreateDirectory also creates the missing date folder in the same call; a folder that
            // already exists is kept as it is.
            if (!Directory.Exists(realPath))
                Directory.CreateDirectory(realPath);
            return realPath + Guid.NewGuid() + ".pdf";
        }

        /// <summary>
        /// Compares normalized full paths case-insensitively. The base gets one trailing separator,
        /// so File\x passes while a sibling like File2\x does not match the prefix File\.
        /// </summary>
        private static bool IsUnderFolder(string path, string folder)
        {
            string fullPath = Path.GetFullPath(path);
            // Trimming before appending the separator gives exactly one separator, whether or not
            // the mapped folder already ended with one.
            string baseFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

    }
}
