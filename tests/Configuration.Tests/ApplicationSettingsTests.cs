using Bravilia.Report.Configuration;
using Xunit;

namespace Bravilia.Report.Tests
{
    public class ApplicationSettingsTests
    {
        [Fact]
        public void SettingsComeFromTheConfigFileOnceInitialised()
        {
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            IApplicationSettings settings = ApplicationSettingsFactory.GetApplicationSettings();
            Assert.Equal("Server=127.0.0.1;Database=lisdb", settings.Connection);
            Assert.Equal("ReportFile/", settings.RptPath);
            Assert.Null(settings.SignPath);
        }
    }
}
