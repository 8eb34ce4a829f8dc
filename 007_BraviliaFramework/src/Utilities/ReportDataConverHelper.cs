using System.Collections.Generic;

namespace Bravilia.Utilities
{
    /// <summary>
    /// Translates the report's base terms (sex, age unit, result, reference, method, sample type).
    /// A term it does not know stays as it is.
    /// </summary>
    public static class ReportDataConverHelper
    {
        // Chinese term -> { English, Korean }
        private static readonly Dictionary<string, string[]> terms = new Dictionary<string, string[]>
        {
            { "男", new[] { "Male", "남" } },
            { "女", new[] { "Female", "여" } },
            { "岁", new[] { "Years", "세" } },
            { "月", new[] { "Months", "개월" } },
            { "天", new[] { "Days", "일" } },
            { "周", new[] { "Weeks", "주" } },
            { "小时", new[] { "Hours", "시간" } },
            { "阴性", new[] { "Negative", "음성" } },
            { "阳性", new[] { "Positive", "양성" } },
            { "弱阳性", new[] { "Weakly positive", "약양성" } },
            { "未检出", new[] { "Not detected", "검출되지 않음" } },
            { "检出", new[] { "Detected", "검출" } },
            { "荧光PCR法", new[] { "Fluorescence PCR", "형광 PCR" } },
            { "咽拭子", new[] { "Throat swab", "인후 면봉" } },
            { "鼻拭子", new[] { "Nasal swab", "비강 면봉" } },
            { "外观正常", new[] { "Normal", "정상" } },
            { "新型冠状病毒（2019-nCov）核酸检测", new[] { "2019-nCoV RNA", "2019-nCoV RNA" } }
        };

        /// <summary>
        /// The Chinese term with its English: dr_Type "()" gives "男(Male)", any other value is put
        /// between the two ("阴性\r\nNegative").
        /// </summary>
        public static string BaseInfoToCHSEnglish(string value, string dr_Type)
        {
            return Join(value, 0, dr_Type);
        }

        public static string BaseInfoToEnglish(string value)
        {
            return Join(value, 0, null);
        }

        /// <summary>
        /// The Korean term alone, or joined to the Chinese one as BaseInfoToCHSEnglish does.
        /// </summary>
        public static string BaseInfoToKorean(string value, string dr_Type = null)
        {
            return Join(value, 1, dr_Type);
        }

        private static string Join(string value, int language, string dr_Type)
        {
            string[] translations;
            if (value == null || !terms.TryGetValue(value.Trim(), out translations))
                return value;
            if (dr_Type == null)
                return translations[language];
            if (dr_Type == "()")
                return value + "(" + translations[language] + ")";
            return value + dr_Type + translations[language];
        }
    }
}
