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
            : this("008_BraviliaReportWeb", null, "ClientWebService.asmx")
        {
        }

        /// <summary>
        /// The application folder (from the repository root) served at the URL (a free port when
        /// null), once its page answers.
        /// </summary>
        protected ServedApplication(string folder, string url, string page)
        {
            string root = Path.GetDirectoryName(typeof(ServedApplication).Assembly.Location);
            while (!File.Exists(Path.Combine(root, "Bravilia.Report.sln")))
                root = Path.GetDirectoryName(root);
            Url = url ?? "http://127.0.0.1:" + FreePort() + "/";
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs", "WebHost", "bin", "Debug", "WebHost.exe") + "\" \""
                + Path.Combine(root, folder) + "\" " + Url) { UseShellExecute = false };
            host = Process.Start(start);
            ServicePointManager.Expect100Continue = false;
            for (int i = 0; ; i++)
            {
                try
                {
                    // A fixed address may be held by another test run for a while: start again.
                    if (host.HasExited)
                        host = Process.Start(start);
                    new WebClient().DownloadString(Url + page + "?wsdl");
                    if (!host.HasExited)
                        return;
                }
                catch (WebException) when (i < 120)
                {
                }
                catch (WebException)
                {
                    Dispose();
                    throw;
                }
                System.Threading.Thread.Sleep(500);
            }
        }

        public void Dispose()
        {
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
