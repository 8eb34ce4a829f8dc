using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// 008_BraviliaReportWeb served by the IIS stand-in on a free local port, as users start it (or
    /// another folder of services on its own address).
    /// </summary>
    public sealed class ServedApplication : IDisposable
    {
        private readonly Process host;

        public string Url { get; }
        public string Folder { get; }

        public ServedApplication() : this("008_BraviliaReportWeb", "http://127.0.0.1:" + FreePort() + "/", "ClientWebService.asmx")
        {
        }

        /// <summary>
        /// The folder (from the solution's root) served on url, once its service answers.
        /// </summary>
        internal ServedApplication(string folder, string url, string service)
        {
            string root = Path.GetDirectoryName(typeof(ServedApplication).Assembly.Location);
            while (!File.Exists(Path.Combine(root, "Bravilia.Report.sln")))
                root = Path.GetDirectoryName(root);
            Url = url;
            Folder = Path.Combine(root, folder);
            host = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs", "WebHost", "bin", "Debug", "WebHost.exe") + "\" \""
                + Folder + "\" " + Url) { UseShellExecute = false });
            ServicePointManager.Expect100Continue = false;
            for (int i = 0; ; i++)
            {
                try
                {
                    new WebClient().DownloadString(Url + service + "?wsdl");
                    return;
                }
                catch (WebException) when (i < 120)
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
