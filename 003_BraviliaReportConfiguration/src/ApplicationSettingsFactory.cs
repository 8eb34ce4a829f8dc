namespace Bravilia.Report.Configuration
{
    /// <summary>
    /// ApplicationSettings工厂类
    /// </summary>
    public class ApplicationSettingsFactory
    {
        /// <summary>
        /// 应用设置
        /// </summary>
        private static IApplicationSettings _applicationSettings;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="applicationSettings"></param>
        public static void InitializeApplicationSettingsFactory(IApplicationSettings applicationSettings)
        {
            // Whatever is passed replaces the previous settings source for every later caller, and
            // passing null is not rejected, so this should run once at startup before anything
            // asks for settings.
            _applicationSettings = applicationSettings;
        }

        /// <summary>
        /// 获取应用设置接口
        /// </summary>
        /// <returns></returns>
        public static IApplicationSettings GetApplicationSettings()
        {
            // Returns null until InitializeApplicationSettingsFactory has been called, so callers
            // that run before initialization will fail on first member access.
            return _applicationSettings;
        }
    }
}
