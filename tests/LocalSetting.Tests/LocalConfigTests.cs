/*
 * Checks LocalConfig against a fresh XML file made for each test, with one section holding an int
 * key PageSize and a string key ExportDir. The tests cover typed reads, a save followed by a
 * reload in a new instance, the numeric codes returned for each failure, and the reload and
 * ConfigChaned event raised when a watched file changes on disk.
 */
using System;
using System.IO;
using DralaTix.LocalSetting;
using Xunit;

namespace DralaTix.LocalSetting.Tests
{
    public class LocalConfigTests : IDisposable
    {
        /// <summary>
        /// A unique temporary file per test instance, so tests running in parallel never share or
        /// delete each other's file.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public LocalConfigTests()
        {
            // ValueType fixes each key's type: MyInt for PageSize and MyString for ExportDir,
            // which the type-mismatch codes below depend on.
            File.WriteAllText(path,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<ConfigRoot KeyName=\"系统配置\" ParentKeyName=\"null\" Description=\"\" Remark=\"\">" +
                "<ConfigSection KeyName=\"Client\" ParentKeyName=\"系统配置\" Description=\"\" Remark=\"\"><!-- 客户端 -->" +
                "<ConfigKeyValue KeyName=\"PageSize\" ParentKeyName=\"Client\" Description=\"\" Remark=\"\" IsEncript=\"False\" ValueType=\"MyInt\" Value=\"50\" />" +
                "<ConfigKeyValue KeyName=\"ExportDir\" ParentKeyName=\"Client\" Description=\"\" Remark=\"\" IsEncript=\"False\" ValueType=\"MyString\" Value=\"pdf\" />" +
                "</ConfigSection></ConfigRoot>");
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        [Fact]
        public void LoadsTypedValuesAndKeepsASavedValueAcrossReload()
        {
            LocalConfig config = new LocalConfig();
            Assert.Equal((int)ReturnValue.Sucess, config.LoadConfig(path, false));
            Assert.Equal(50, config.GetSettingValue<int>("PageSize"));
            Assert.Equal("pdf", config.GetSettingValue<string>("ExportDir"));

            // 4000 is the success code; SaveConfig then writes the new value so a second instance
            // can read it.
            Assert.Equal(4000, config.SetSettingValue("PageSize", 100));
            config.SaveConfig();

            LocalConfig reloaded = new LocalConfig();
            Assert.Equal(4000, reloaded.LoadConfig(path));
            Assert.Equal(100, reloaded.GetSettingValue<int>("PageSize"));
            Assert.Equal("pdf", reloaded.GetSettingValue<string>("ExportDir"));
        }

        [Fact]
        public void MissingKeyWrongTypeAndMissingFileGiveTheirCodes()
        {
            LocalConfig config = new LocalConfig();
            // A missing file gives 4003, and reading from a config that never loaded gives 4001.
            Assert.Equal(4003, config.LoadConfig(path + ".none"));
            int value;
            Assert.Equal(4001, config.GetSettingValue(out value, "PageSize"));
            config.LoadConfig(path);
            // An unknown key gives 4008 for both read and write.
            Assert.Equal(4008, config.GetSettingValue(out value, "NoSuchKey"));
            Assert.Equal(4008, config.SetSettingValue("NoSuchKey", 1));
            // A string written to the MyInt key gives 4018, and reading the int key as long gives
            // 4013.
            Assert.Equal(4018, config.SetSettingValue("PageSize", "100"));
            long wide;
            Assert.Equal(4013, config.GetSettingValue(out wide, "PageSize"));
            // The generic overload reports failure by throwing Exception instead of returning a
            // code.
            Assert.Throws<Exception>(() => config.GetSettingValue<int>("NoSuchKey"));
        }

        [Fact]
        public void WatchedFileReloadsWhenItChangesOnDisk()
        {
            LocalConfig config = new LocalConfig();
            // Loaded with true, unlike the other tests, so that file changes are noticed.
            config.LoadConfig(path, true);
            string changed = null;
            config.ConfigChaned += name => changed = name;
            // Only PageSize changes on disk, from 50 to 70.
            File.WriteAllText(path, File.ReadAllText(path).Replace("Value=\"50\"", "Value=\"70\""));
            // Polls for up to 100 × 100 ms, about ten seconds, stopping as soon as the event has
            // fired.
            for (int i = 0; i < 100 && changed == null; i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            // The event passes the file name only, not the full path.
            Assert.Equal(Path.GetFileName(path), changed);
            Assert.Equal(70, config.GetSettingValue<int>("PageSize"));
        }
    }
}
