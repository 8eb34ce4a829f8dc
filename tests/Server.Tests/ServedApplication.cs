using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// 008_BraviliaReportWeb served by the IIS stand-in on a free local port, as users start it.
    /// </summary>
    public class ServedApplication : IDisposable
    {
        private Process host;

        public string Url { get; }

        public ServedApplication()
            : this("008_BraviliaReportWeb", null)
        {
        }

        /// <summary>
        /// The application folder (from the repository root) served at the URL (a free port when
        /// null), once it answers.
        /// </summary>
        protected ServedApplication(string folder, string url)
        {
            string root = Path.GetDirectoryName(typeof(ServedApplication).Assembly.Location);
            while (!File.Exists(Path.Combine(root, "Bravilia.Report.sln")))
                root = Path.GetDirectoryName(root);
            Url = url ?? "http://127.0.0.1:" + FreePort() + "/";
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs", "WebHost", "bin", "Debug", "WebHost.exe") + "\" \""
                + Path.Combine(root, folder) + "\" " + Url) { UseShellExecute = false };
            ServicePointManager.Expect100Continue = false;
            // A file only this folder holds tells its server from another test run's on a fixed
            // address, which is started again until that run has let the address go.
            string marker = Path.Combine(root, folder, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(marker, "");
            try
            {
                for (int i = 0; ; i++)
                {
                    if (host == null || host.HasExited)
                        host = Process.Start(start);
                    try
                    {
                        new WebClient().DownloadString(Url + Path.GetFileName(marker));
                        return;
                    }
                    catch (WebException) when (i < 240)
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                    catch (WebException)
                    {
                        Dispose();
                        throw;
                    }
                }
            }
            finally
            {
                File.Delete(marker);
            }
        }

        public void Dispose()
        {
            if (!host.HasExited)
                host.Kill();
            host.WaitForExit();
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
