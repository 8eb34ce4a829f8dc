/*
 * Holds one IReport given at construction and hands the same instance back from GetInstance
 * without creating or changing it.
 */
namespace Bravilia.Report.Biz
{
    /// <summary>
    /// 报表工厂
    /// </summary>
    public class FactoryReport
    {
        private IReport iReport;
        public FactoryReport(IReport iReport)
        {
            this.iReport = iReport;
        }
        /// <summary>
        /// 获取报表对象
        /// </summary>
        /// <returns></returns>
        public IReport GetInstance()
        {
            return iReport;
        }
    }
}
