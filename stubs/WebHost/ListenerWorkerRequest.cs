// Stand-in for IIS: one HttpListener request handed to ASP.NET as its worker request (request line, headers,
// body in; status, headers, body out). The response is buffered and sent at the end of the request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web.Hosting;

namespace WebHost
{
    public class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext context;
        private readonly string path, filePath, pathInfo, query;
        private readonly byte[] body;
        private readonly MemoryStream output = new MemoryStream();

        public ListenerWorkerRequest(HttpListenerContext context)
            : base("", "", TextWriter.Null)
        {
            this.context = context;
            string raw = context.Request.RawUrl;
            int q = raw.IndexOf('?');
            path = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q));
            query = q < 0 ? "" : raw.Substring(q + 1);
            // "/Service.asmx/Method": the file path ends at the first segment with an extension.
            int dot = path.IndexOf('.');
            int slash = dot < 0 ? -1 : path.IndexOf('/', dot);
            filePath = slash < 0 ? path : path.Substring(0, slash);
            pathInfo = slash < 0 ? "" : path.Substring(slash);
            using (MemoryStream ms = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
        }

        public override string GetUriPath() { return path; }
        public override string GetFilePath() { return filePath; }
        public override string GetFilePathTranslated() { return MapPath(filePath); }
        public override string GetPathInfo() { return pathInfo; }
        public override string GetQueryString() { return query; }
        public override string GetRawUrl() { return context.Request.RawUrl; }
        public override string GetHttpVerbName() { return context.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + context.Request.ProtocolVersion; }
        public override string GetServerName() { return context.Request.Url.Host; }
        public override string GetLocalAddress() { return context.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
        public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return context.Request.RemoteEndPoint.Port; }

        public override string GetKnownRequestHeader(int index)
        {
            return context.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return context.Request.Headers[name];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> headers = new List<string[]>();
            foreach (string name in context.Request.Headers.AllKeys)
                if (GetKnownRequestHeaderIndex(name) < 0)
                    headers.Add(new[] { name, context.Request.Headers[name] });
            return headers.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int GetTotalEntityBodyLength() { return body.Length; }
        /// <summary>
        /// Always returns 0 whatever the buffer, unlike a worker request under IIS, which reads the
        /// rest of the body from the connection. Here nothing is left to read: the constructor
        /// copied the whole body, and IsEntireEntityBodyIsPreloaded reports true.
        /// </summary>
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            context.Response.StatusCode = statusCode;
            context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "content-length":
                case "transfer-encoding":
                case "connection":
                case "keep-alive":
                    break; // the listener sets these from the buffered body
                case "content-type":
                    context.Response.ContentType = value;
                    break;
                default:
                    context.Response.AppendHeader(name, value);
                    break;
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            output.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                byte[] data = new byte[length < 0 ? file.Length - offset : length];
                file.Seek(offset, SeekOrigin.Begin);
                output.Write(data, 0, file.Read(data, 0, data.Length));
            }
        }

        public override void EndOfRequest()
        {
            try
            {
                context.Response.ContentLength64 = output.Length;
                if (context.Request.HttpMethod != "HEAD")
                    output.WriteTo(context.Response.OutputStream);
            }
            finally
            {
                context.Response.Close();
            }
        }
    }
}
