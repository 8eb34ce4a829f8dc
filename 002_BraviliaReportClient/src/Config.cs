using System;
using System.IO;
using DralaTix.LocalSetting;

namespace Bravilia.Report.Client
{
    /// <summary>
    /// 本地配置: LocalSetting.xml beside the program, read and written through DralaTix.LocalSetting.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Section of LocalSetting.xml that takes keys saved for the first time.
        /// </summary>
        private const string Section = "Client";

        public static LocalConfig Settings = new LocalConfig();

        static Config()
        {
            Settings.LoadConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalSetting.xml"));
        }

        /// <summary>
        /// Sets the value and saves the file; a key not in the file yet is added as a string.
        /// </summary>
        public static void SetValue(string key, object value)
        {
            if (Settings.SetSettingValue(key, value) == (int)ReturnValue.ConfigKeyValueNotExist)
                Settings.AddNewConfigKeyValueWithSaveFile(Section, key, "MyString", value, true, false, "", "");
            else
                Settings.SaveConfig();
        }
    }
}
