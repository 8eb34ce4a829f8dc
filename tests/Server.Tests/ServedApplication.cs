using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// 008_BraviliaReportWeb served by the IIS stand-in on a free local port, as users start it (or
    /// another folder on the address its settings name, once its page answers).
    /// </summary>
    public class ServedApplication : IDisposable
    {
        private readonly Process host;

        public string Url { get; }

        public ServedApplication() : this("008_BraviliaReportWeb", null, "ClientWebService.asmx")
        {
        }

        protected ServedApplication(string folder, string url, string page)
        {
            string root = Path.GetDirectoryName(typeof(ServedApplication).Assembly.Location);
            while (!File.Exists(Path.Combine(root, "Bravilia.Report.sln")))
                root = Path.GetDirectoryName(root);
            Url = url ?? "http://127.0.0.1:" + FreePort() + "/";
            host = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs", "WebHost", "bin", "Debug", "WebHost.exe") + "\" \""
                + Path.Combine(root, folder) + "\" " + Url) { UseShellExecute = false });
            ServicePointManager.Expect100Continue = false;
            for (int i = 0; ; i++)
            {
                try
                {
                    new WebClient().DownloadString(Url + page + "?wsdl");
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
