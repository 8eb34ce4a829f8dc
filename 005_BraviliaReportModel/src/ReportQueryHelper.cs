/*
 * Query criteria object whose string properties default to empty, except a few that have fixed
 * defaults. Four of the date properties pass their stored value through CastDateString on every
 * read, so a caller may set a full date-time and get back only the yyyy-MM-dd part. The Cyrq pair
 * is returned unchanged. Setters never validate, so a malformed date only surfaces as an exception
 * when its getter is read.
 */
using System;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// 报告查询实体；
    /// 前端查询用到的字段
    /// </summary>
    [Serializable]
    public class ReportQueryHelper
    {
        /// <summary>
        /// PrintFs has no setter and nothing in this class assigns _printfs, so it reads as an
        /// empty string for any object built through these members.
        /// </summary>
        private string _printfs = "";
        public string PrintFs
        {
            get { return _printfs; }
        } 
        private string _Ybid = "";
        public string Ybid
        {
            set { _Ybid = value; }
            get { return _Ybid; }
        }
        private string _Begincdrq = "";
        public string Begincdrq
        {
            set { _Begincdrq = value; }
            // Normalized on read, not on write: the stored text keeps whatever was set, and a
            // value that cannot be parsed throws each time it is read.
            get { return CastDateString(_Begincdrq); }
        }
        private string _Endcdrq = "";
        public string Endcdrq
        {
            set { _Endcdrq = value; }
            get { return CastDateString(_Endcdrq); }
        }
        private string _BeginCyrq = "";
        public string BeginCyrq
        {
            // Unlike the cdrq and Shrq pairs, this pair is returned exactly as set, with no date
            // normalization.
            set { _BeginCyrq = value; }
            get { return _BeginCyrq; }
        }
        private string _EndCyrq = "";
        public string EndCyrq
        {
            set { _EndCyrq = value; }
            get { return _EndCyrq; }
        }
        /// <summary>
        /// 报告时间
        /// </summary>
        private string _BeginShrq = "";
        public string BeginShrq
        {
            set { _BeginShrq = value; }
            get { return CastDateString(_BeginShrq); }
        }
        private string _EndShrq = "";
        public string EndShrq
        {
            set { _EndShrq = value; }
            get { return CastDateString(_EndShrq); }
        }
        private string _Brxm = "";
        //患者姓名
        public string Brxm
        {
            set { _Brxm = value; }
            get { return _Brxm; }
        }
        private string _Bqh = "";
        public string Bqh
        {
            set { _Bqh = value; }
            get { return _Bqh; }
        }
        private string _Ks = "";
        //科室
        public string Ks
        {
            set { _Ks = value; }
            get { return _Ks; }
        }
        private string _Brch = "";
        public string Brch
        {
            set { _Brch = value; }
            get { return _Brch; }
        }
        private string _Ybxz = "";
        public string Ybxz
        {
            set { _Ybxz = value; }
            get { return _Ybxz; }
        }
        private string _Lczd = "";
        public string Lczd
        {
            set { _Lczd = value; }
            get { return _Lczd; }
        }
        //报告状态

        private string _Ybzt = "f";
        public string Ybzt
        {
            set { _Ybzt = value; }
            get { return _Ybzt; }
        }
        private string _Sjys = "";
        public string Sjys
        {
            set { _Sjys = value; }
            get { return _Sjys; }
        }
        private string _Hospitaldh = "";
        public string Hospitaldh
        {
            set { _Hospitaldh = value; }
            get { return _Hospitaldh; }
        }
        private string _BusiUser = "";
        public string BusiUser
        {
            set { _BusiUser = value; }
            get { return _BusiUser; }
        }
        private string _Memo = "";
        public string Memo
        {
            set { _Memo = value; }
            get { return _Memo; }
        }
        private string _Logid = "";
        public string Logid
        {
            set { _Logid = value; }
            get { return _Logid; }
        }
        /// <summary>
        /// Defaults to "1", so Type is non-empty even when the caller never sets it.
        /// </summary>
        private string _Type = "1";
        public string Type
        {
            set { _Type = value; }
            get { return _Type; }
        }
        private string _Ispic = "";
        public string IsPic
        {
            set { _Ispic = value; }
            get { return _Ispic; }
        }
        private string _Blh = "";
        public string Blh
        {
            set { _Blh = value; }
            get { return _Blh; }
        }
        private string _Cpcode = "";
        public string Cpcode
        {
            set { _Cpcode = value; }
            get { return _Cpcode; }
        }
        private string _Bglx = "";
        public string Bglx
        {
            set { _Bglx = value; }
            get { return _Bglx; }
        }
        private string _id_report = "";
        public string Id_report
        {
            set { _id_report = value; }
            get { return _id_report; }
        }
        /// <summary>
        /// 日期转换
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string CastDateString(string str)
        {
            // Null and empty pass through unchanged, so an unset date reads as empty and a null
            // that was set reads as null.
            if (string.IsNullOrEmpty(str)) return str;
            // Any ten-character string is assumed to be already formatted and is returned as is,
            // even if it uses other separators or is not a date at all.
            if (str.Length == 10) return str;
            // Text of any other length is parsed with the current culture and cut to the date
            // part, so a value carrying a time of day comes back as ten characters with the time
            // dropped, and unparseable text throws FormatException.
            return DateTime.Parse(str).ToString("yyyy-MM-dd");
        }
    }

}
