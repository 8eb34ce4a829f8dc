// Stand-in for IIS: serves a folder as an ASP.NET application at a local URL, the HttpListener loop
// running inside the ASP.NET AppDomain. Start: mono WebHost.exe <appFolder> http://127.0.0.1:PORT/
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: WebHost.exe <appFolder> http://127.0.0.1:PORT/");
                return 1;
            }
            string appFolder = Path.GetFullPath(args[0]);
            // The application runs in its folder, so relative file paths in its settings (RptPath,
            // SignPath) are paths in it.
            Environment.CurrentDirectory = appFolder;
            string prefix = args[1].EndsWith("/") ? args[1] : args[1] + "/";
            string virtualDir = new Uri(prefix).AbsolutePath.TrimEnd('/');
            if (virtualDir == "")
                virtualDir = "/";

            // The ASP.NET AppDomain probes <appFolder>/bin only, so the host type's assembly is put there.
            string exe = typeof(Program).Assembly.Location;
            string bin = Path.Combine(appFolder, "bin");
            Directory.CreateDirectory(bin);
            File.Copy(exe, Path.Combine(bin, Path.GetFileName(exe)), true);

            // ASP.NET unloads its AppDomain when web.config or bin changes; serve again from a new one.
            // The unload aborts the threads inside that AppDomain, so the listener loop runs on a
            // thread of its own and this one only waits for it.
            while (true)
            {
                Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), virtualDir, appFolder);
                Thread serving = new Thread(() =>
                {
                    try
                    {
                        host.Run(prefix);
                    }
                    catch (AppDomainUnloadedException)
                    {
                    }
                });
                serving.Start();
                serving.Join();
            }
        }
    }

    /// <summary>Lives in the ASP.NET AppDomain; accepts requests and hands each to HttpRuntime.</summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Run(string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            AppDomain.CurrentDomain.DomainUnload += (s, e) => listener.Stop();
            Console.WriteLine("WebHost: serving " + HttpRuntime.AppDomainAppPath + " at " + prefix);
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException) when (!listener.IsListening)
                {
                    return; // closed by the AppDomain unload
                }
                ThreadPool.QueueUserWorkItem(c => HttpRuntime.ProcessRequest(new ListenerWorkerRequest((HttpListenerContext)c)), context);
            }
        }
    }
}
