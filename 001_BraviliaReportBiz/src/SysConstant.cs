/*
 * Holds three print-type label strings as static fields, which, unlike constants, can be
 * reassigned at run time.
 */
namespace Bravilia.Report.Biz
{
    /// <summary>
    /// 固定字段值
    /// </summary>
    public static class SysConstant
    {
        public static string printWebType = "Web";
        public static string printClientType = "客户端";
        public static string printWebTypeBrowse = "Web浏览";


    }
}
