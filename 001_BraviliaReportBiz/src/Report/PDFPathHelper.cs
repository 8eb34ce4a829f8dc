/*
 * Builds the location of a stored PDF report from report metadata and returns the first candidate
 * that FileOperateHelper.UrlCheck accepts, or an empty string. A primary path is chosen by report
 * category under the special root, and some categories add date folders and a six-character ID
 * prefix. That path is tried before two fixed-name paths under the LIS root. When the special root
 * is empty, no path is tried at all.
 */
using System;


namespace Bravilia.Report.Biz.Report
{
    /// <summary>
    /// PDF文件路径帮助类
    /// </summary>
    public class PDFPathHelper
    {
        /// <summary>
        /// 独立于LIS系统的关联生成PDF的接口：获得相应PDF报告所在的路径
        /// </summary>
        /// <param name="pdfSpecialPath">独立于LIS系统的关联生成PDF的文件存放路径</param>
        /// <param name="pdfYCPath">LIS系统的关联生成PDF的文件存放路径</param>
        /// <param name="ybid">报告编号</param>
        /// <param name="bglx">报告类型</param>
        /// <param name="bgrq">报告日期</param>
        /// <param name="cdrq">采样日期</param>
        /// <param name="sampleid">SampleID</param>
        /// <param name="bh">样本编号</param>
        /// <param name="reportType">报告分类</param>
        /// <param name="title">标题</param>
        /// <returns>PDF报告文件路径</returns>
        public static string GetPdfPath(
            string pdfSpecialPath,
            string pdfYCPath,
            string ybid,
            string bglx,
            string bgrq,
            string cdrq,
            int sampleid,
            string bh,
            string reportType, string title)
        {
            #region 得到待打印的PDF文件所在的路径
            string strResult = "";
            string strPath1 = "";
            //默认报告日期和采样日期
            DateTime date1 = DateTime.Now;
            DateTime date2 = DateTime.Now;

            // These are the two fallback names under the LIS root: ybid alone, and ybid joined to
            // the report type by a hyphen, e.g. ybid A1 and bglx 2 give A1.pdf and A1-2.pdf.
            string strPath2 = string.Format("{0}/{1}.pdf", pdfYCPath, ybid);
            string strPath3 = string.Format("{0}/{1}-{2}.pdf", pdfYCPath, ybid, bglx);

            // Integer division groups sample IDs in blocks of 100000, e.g. sampleid 1234567 gives
            // folder 12, which the TCT, pathology and cytogenetics layout uses.
            int sID = sampleid / 100000;
            // Uses the first 6 characters of ybid, or the whole ybid when it is shorter.
            string strID2 = ybid.Length >= 6 ? ybid.Substring(0, 6) : ybid;
            if (!string.IsNullOrEmpty(bgrq))
            {
                date1 = Convert.ToDateTime(bgrq);
            }
            if (!string.IsNullOrEmpty(cdrq))
            {
                date2 = Convert.ToDateTime(cdrq);
            }
            // sCJRQ0 and sCJRQ1 are year and year-month folder names taken from the report date;
            // sCJRQ2 is a day-level stamp from the sampling date, used only inside file names.
            string sCJRQ1 = string.Format("{0:yyyyMM}", date1);
            string sCJRQ0 = string.Format("{0:yyyy}", date1);
            string sCJRQ2 = string.Format("{0:yyyMMdd}", date2);
#region 独立于LIS系统的增加要求：不同的PDF报告文件路径
            if (pdfSpecialPath != "")
            {
                //独立于LIS系统应该关联生成PDF的文件存放在不同的路径中
                switch (reportType)
                {
                    case "分子病理":
                    case "流式":
                        strPath1 = string.Format("{0}/{1}-{2}.pdf", pdfSpecialPath, ybid, bglx);
                        break;
                    case "P区":
                        strPath1 = string.Format("{0}/{1}/{2}/{3}/{4}_PQ_{5}_{6}_{7}.pdf", pdfSpecialPath, sCJRQ0, strID2, sCJRQ1, ybid, sCJRQ2, bh, title);
                        break;
                    case "骨髓":
                        strPath1 = string.Format("{0}/{1}/{2}/{3}/{4}_GS_{5}_{6}_{7}.pdf", pdfSpecialPath, sCJRQ0, strID2, sCJRQ1, ybid, sCJRQ2, bh, title);
                        break;
                    case "细胞遗传":
                    case "TCT":
                    case "病理":
                        strPath1 = string.Format("{0}/{1}/{2}_{3}.pdf", pdfSpecialPath, sID, ybid, sampleid);
                        break;
                    case "生殖遗传":
                        strPath1 = string.Format("{0}/{1}.pdf", pdfSpecialPath, ybid);
                        break;
                    case "TS":
                        strPath1 = string.Format("{0}/{1}/{2}/{3}/{4}_TS_{5}_{6}.pdf", pdfSpecialPath, sCJRQ0, strID2, sCJRQ1, ybid, sampleid, title);
                        break;
                    case "微生物":
                        strPath1 = string.Format("{0}/{1}/{2}/{3}/{4}_WSW_{5}_{6}.pdf", pdfSpecialPath, sCJRQ0, strID2, sCJRQ1, ybid, bh, title);
                        break;
                    default:
                        strPath1 = strPath2;
                        break;
                }

                // The category path is tried first, then the hyphenated LIS name, then the plain
                // LIS name; for an unknown category the first and last checks are on the same
                // path.
                if (Bravilia.Utilities.FileOperateHelper.UrlCheck(strPath1))
                {
                    strResult = strPath1;
                }
                else if (Bravilia.Utilities.FileOperateHelper.UrlCheck(strPath3))
                {
                    strResult = strPath3;
                }
                else if (Bravilia.Utilities.FileOperateHelper.UrlCheck(strPath2))
                {
                    strResult = strPath2;
                }
                else
                {
                    strResult = string.Empty;
                }
            }
            else
            {
                strResult = string.Empty;
            }
#endregion
            return strResult;
            #endregion
        }
    }
}
