/*
 * Groups the report model's enumerations as types nested in one class, so callers name them as
 * ReportDetailEnum.CertificatesType and the like. Only the certificate types carry
 * System.ComponentModel Description attributes, each repeating its member name as label text that
 * reflection can read.
 */
using System.ComponentModel;

namespace Bravilia.Report.Model
{
    public class ReportDetailEnum
    {
        /// <summary>
        /// 证件类型
        /// </summary>
        public enum CertificatesType
        {
            /// <summary>
            /// Values run from 0 to 6 without gaps, so any stored integer in that range maps to a
            /// named type.
            /// </summary>
            [Description("居民身份证")]
            居民身份证 = 0,

            [Description("护照")]
            护照 = 1,

            [Description("港澳通行证")]
            港澳通行证 = 2,

            [Description("军人证")]
            军人证 = 3,

            [Description("来往大陆通行证")]
            来往大陆通行证 = 4,
            [Description("户口本")]
            户口本 = 5,

            [Description("学生证")]
            学生证 = 6,
        }

        public enum ReportFlagResult
        {
            正常 = 0,
            /// <summary>
            /// Abnormal is -1 rather than 1, so an unset field that defaults to 0 reads as 正常.
            /// </summary>
            异常 = -1,
        }

        /// <summary>
        /// 来源方式
        /// </summary>
        public enum InSource
        {
            /// <summary>
            /// 客户接口对接
            /// </summary>          
            客户接口对接 = 1,
            /// <summary>
            /// 报告单客户端
            /// </summary>
            报告单客户端 = 2,
            /// <summary>
            /// 微信图片报告
            /// </summary>
            微信图片报告 = 3,
            /// <summary>
            /// 上传TCT程序
            /// </summary>
            美年上传TCT程序 = 4,
            /// <summary>
            /// 下载小程序
            /// </summary>
            下载小程序 = 5,
            /// <summary>
            /// 核酸报告云图片推送
            /// </summary>
            核酸报告云图片推送 = 6,
        }

        /// <summary>
        /// 报告单合并方式
        /// </summary>
        public enum ReportMergeType
        {
            /// <summary>
            /// Zero means no merging, so an unassigned value defaults to that mode.
            /// </summary>
            不合并 = 0,
            中心条码合并 = 1,
            客户条码合并 = 2
        }

        /// <summary>
        /// 模板语言类型
        /// </summary>
        public enum TemplateLanguage
        {
            /// <summary>
            /// Values are explicit and out of order (3, 21, 11), so numeric order does not follow
            /// declaration order.
            /// </summary>
            中英文 = 3,
            纯英文 = 21,
            日文 = 11,
        }

        /// <summary>
        /// 报告单属性
        /// </summary>
        public enum ReportProperty
        {
            /// <summary>
            /// These explicit codes start at 22 and are not flags, so they are not meant to be
            /// combined.
            /// </summary>
            中英文地址 = 22,
            英文地址 = 23,
            韩文地址 = 24,

        }
    }

}
