using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// A PDF web service as ASP.NET describes and answers it: its WSDL for GetBLTCTReport, and
    /// each call answered with the given bytes. Keeps the last call's SOAPAction and body.
    /// </summary>
    internal sealed class FakePdfService : IDisposable
    {
        /// <summary>
        /// This describes only what a client proxy needs: the request element with an int and two
        /// strings, a base64 result element, and a document-style binding that carries the
        /// operation's SOAP action.
        /// </summary>
        private const string Wsdl =
            "<wsdl:definitions xmlns:s=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/wsdl/soap/\" xmlns:tns=\"http://tempuri.org/\" targetNamespace=\"http://tempuri.org/\" xmlns:wsdl=\"http://schemas.xmlsoap.org/wsdl/\">"
            + "<wsdl:types><s:schema elementFormDefault=\"qualified\" targetNamespace=\"http://tempuri.org/\">"
            + "<s:element name=\"GetBLTCTReport\"><s:complexType><s:sequence>"
            + "<s:element minOccurs=\"1\" maxOccurs=\"1\" name=\"simpleid\" type=\"s:int\"/>"
            + "<s:element minOccurs=\"0\" maxOccurs=\"1\" name=\"barCode\" type=\"s:string\"/>"
            + "<s:element minOccurs=\"0\" maxOccurs=\"1\" name=\"reportType\" type=\"s:string\"/>"
            + "</s:sequence></s:complexType></s:element>"
            + "<s:element name=\"GetBLTCTReportResponse\"><s:complexType><s:sequence>"
            + "<s:element minOccurs=\"0\" maxOccurs=\"1\" name=\"GetBLTCTReportResult\" type=\"s:base64Binary\"/>"
            + "</s:sequence></s:complexType></s:element></s:schema></wsdl:types>"
            + "<wsdl:binding name=\"PDFServiceSoap\" type=\"tns:PDFServiceSoap\"><soap:binding transport=\"http://schemas.xmlsoap.org/soap/http\"/>"
            + "<wsdl:operation name=\"GetBLTCTReport\"><soap:operation soapAction=\"http://tempuri.org/GetBLTCTReport\" style=\"document\"/></wsdl:operation>"
            + "</wsdl:binding></wsdl:definitions>";

        /// <summary>
        /// The constructor, the serving thread and Dispose all use this one listener.
        /// </summary>
        private readonly HttpListener listener = new HttpListener();
        private readonly byte[] result;

        /// <summary>
        /// Both properties are written on the serving thread and keep only the latest call.
        /// </summary>
        public string SoapAction { get; private set; }
        public string Request { get; private set; }

        public FakePdfService(string prefix, byte[] result)
        {
            this.result = result;
            listener.Prefixes.Add(prefix);
            listener.Start();
            // A background thread doesn't keep the process alive if Dispose is never reached.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    // A closed listener ends the thread here instead of letting the exception
                    // escape.
                    return;
                }
                string reply;
                if (context.Request.HttpMethod == "GET")
                {
                    reply = Wsdl;
                }
                else
                {
                    // The surrounding quotes are stripped, so the stored value is the bare action.
                    SoapAction = context.Request.Headers["SOAPAction"].Trim('"');
                    Request = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    // The reply mirrors the WSDL's response element, so the client proxy can
                    // deserialize the bytes.
                    reply = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                        + "<GetBLTCTReportResponse xmlns=\"http://tempuri.org/\"><GetBLTCTReportResult>" + Convert.ToBase64String(result)
                        + "</GetBLTCTReportResult></GetBLTCTReportResponse></soap:Body></soap:Envelope>";
                }
                byte[] body = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                // Closing the response finishes it, so the client gets the reply before the next
                // request is taken.
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
