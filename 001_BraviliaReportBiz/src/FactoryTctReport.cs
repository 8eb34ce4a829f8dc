/*
 * Selects one ITctReport implementation by a version number and returns it from GetInstance. The
 * parameterless constructor reads the number from web configuration, while the other takes it
 * directly. Both call Init once, so every GetInstance call on one factory returns the same object.
 */
using Bravilia.Report.Configuration;


namespace Bravilia.Report.Biz
{
    public class FactoryTctReport
    {

        #region 获取专注于细胞学报告的实例，依据Web.Config 的配置里的TctVer值
        private ITctReport iTctReport;
        private int tctver=1;
       
        public FactoryTctReport()
        {
            // Initialises the settings factory with the web configuration source before TctVer is
            // read from it on the next line.
            Bravilia.Report.Configuration.ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new Bravilia.Report.Configuration.WebConfigApplicationSettings());
            tctver = System.Convert.ToInt32(Bravilia.Report.Configuration.ApplicationSettingsFactory.GetApplicationSettings().TctVer);
            Init();
        }

        private void Init()
        {


            // Version 1 gives DefaultTctReport, 2 gives SecondTctReport and 4 gives FourTctReport;
            // any other value, such as 3 or 0, also yields SecondTctReport.
            switch (tctver)
            {
                case 1:
                    iTctReport = new DefaultTctReport();
                    break;
                case 2:
                    iTctReport = new SecondTctReport();
                    break;
                case 4:
                    iTctReport = new FourTctReport();
                    break;
                default:
                    iTctReport = new SecondTctReport();
                    break;
            }
        }
        #endregion
        /// <summary>
        /// 自已带参数，方便后期删除配置文件，保留参数
        /// </summary>
        /// <param name="tctver"></param>
        public FactoryTctReport(int tctver)
        {
            this.tctver = tctver;
            Init();
        }

        /// <summary>
        /// 返回实例
        /// </summary>
        /// <returns></returns>
        public ITctReport GetInstance()
        {
            return iTctReport;
        }

    }
}
