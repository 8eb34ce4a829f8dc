/*
 * Holds the IReportExecl given to the constructor and hands that same instance back from
 * GetInstance, creating nothing itself.
 */
namespace Bravilia.Report.Biz
{
    public class FactoryExecl
    {
        private IReportExecl iReportExecl;
        public FactoryExecl(IReportExecl iReportExecl)
        {
            this.iReportExecl = iReportExecl;
        }
        public IReportExecl GetInstance()
        {
            return this.iReportExecl;
        }
        
        
        
    }
}
