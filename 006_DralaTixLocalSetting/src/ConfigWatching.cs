namespace DralaTix.LocalSetting
{
    using System;
    using System.IO;

    /// <summary>
    /// Watches one config file and raises ConfigChaned with its name when the file is written.
    /// </summary>
    internal class ConfigWatching : IDisposable
    {
        private readonly FileSystemWatcher watcher;

        internal event ConfigChanedHandler ConfigChaned = null;

        internal ConfigWatching(FileInfo configFile)
        {
            this.watcher = new FileSystemWatcher(configFile.DirectoryName, configFile.Name);
            this.watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size;
            this.watcher.Changed += (sender, e) => this.ConfigChaned?.Invoke(e.Name);
            this.watcher.EnableRaisingEvents = true;
        }

        public void Dispose()
        {
            this.watcher.Dispose();
        }
    }
}
