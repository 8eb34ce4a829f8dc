/*
 * Builds a SOAP 1.1 request for an .asmx method from the service's WSDL, posts it and turns the
 * reply into a CLR value. InvokeWebService resolves the address and asks GetWsdl for that
 * address's WSDL, which is loaded once and cached. From the WSDL it reads the parameter names,
 * result element and SOAPAction. ToXmlText formats each argument in the envelope. The WSDL cache
 * is the only state shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Bravilia.Utilities
{
    /// <summary>
    /// Calls a method of an ASP.NET (.asmx) web service by name: the service's WSDL gives the
    /// namespace, SOAPAction, parameter names and result type, and the call is a SOAP 1.1 POST.
    /// </summary>
    public static class WebServiceHelper
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        /// <summary>
        /// WSDLs keyed by resolved address; the shown code never removes an entry.
        /// </summary>
        private static readonly Dictionary<string, XmlDocument> wsdls = new Dictionary<string, XmlDocument>();

        /// <summary>
        /// args go to the method's parameters in order (null ones are left out). The result comes
        /// back as byte[], bool, int, long, double, decimal or DateTime when the WSDL says so, else
        /// as its text; null when the service returns none. A SOAP fault is thrown. An appSettings key
        /// holding the url (a fixed address of the code) names the address called instead.
        /// </summary>
        public static object InvokeWebService(string url, string methodname, params object[] args)
        {
            // If url is an appSettings key, its value is called; otherwise url is the address
            // itself.
            url = ConfigurationManager.AppSettings[url] ?? url;
            XmlDocument wsdl = GetWsdl(url);
            XmlNamespaceManager ns = new XmlNamespaceManager(wsdl.NameTable);
            ns.AddNamespace("s", "http://www.w3.org/2001/XMLSchema");
            ns.AddNamespace("wsdl", "http://schemas.xmlsoap.org/wsdl/");
            ns.AddNamespace("soap", "http://schemas.xmlsoap.org/wsdl/soap/");
            string tns = wsdl.DocumentElement.GetAttribute("targetNamespace");
            // The method's parameter elements in schema order; args map to them by position.
            XmlNodeList parameters = wsdl.SelectNodes("//s:schema/s:element[@name='" + methodname + "']//s:element", ns);
            // The first element of the Response wrapper, such as "GetPdfByteReportResult" of type
            // "s:base64Binary"; a wrapper with no element inside leaves this null and throws
            // below.
            XmlElement result = (XmlElement)wsdl.SelectSingleNode("//s:schema/s:element[@name='" + methodname + "Response']//s:element", ns);
            XmlElement operation = (XmlElement)wsdl.SelectSingleNode("//wsdl:binding/wsdl:operation[@name='" + methodname + "']/soap:operation", ns);
            if (result == null || operation == null)
                throw new InvalidOperationException(string.Format("{0} has no SOAP method {1}.", url, methodname));

            MemoryStream body = new MemoryStream();
            // UTF-8 without a byte-order mark, matching the charset sent in ContentType.
            using (XmlWriter writer = XmlWriter.Create(body, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNs);
                writer.WriteStartElement("soap", "Body", SoapNs);
                writer.WriteStartElement(methodname, tns);
                // Extra args are dropped, and parameters without an arg are not sent.
                for (int i = 0; i < args.Length && i < parameters.Count; i++)
                {
                    // A null arg is left out but still uses its position, so later args keep their
                    // parameters.
                    if (args[i] != null)
                        writer.WriteElementString(((XmlElement)parameters[i]).GetAttribute("name"), tns, ToXmlText(args[i]));
                }
                // Closes the method, Body and Envelope elements.
                writer.WriteEndDocument();
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // SOAP 1.1 sends the SOAPAction value in quotes.
            request.Headers.Add("SOAPAction", "\"" + operation.GetAttribute("soapAction") + "\"");
            byte[] data = body.ToArray();
            // The length has to be set before GetRequestStream.
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }

            XmlDocument response = new XmlDocument();
            try
            {
                // An error reply that has a body, such as a SOAP fault, is rethrown with its
                // faultstring, or with the WebException message when there is none; failures with
                // no reply propagate unchanged.
                using (WebResponse webResponse = request.GetResponse())
                {
                    response.Load(webResponse.GetResponseStream());
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response.Load(ex.Response.GetResponseStream());
                throw new InvalidOperationException(response.SelectSingleNode("//faultstring")?.InnerText ?? ex.Message, ex);
            }

            // The indexer gives null when no element has the result's name.
            XmlElement value = (XmlElement)response.GetElementsByTagName(result.GetAttribute("name"), tns)[0];
            if (value == null || value.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true")
                return null;
            string text = value.InnerText;
            // Strips the prefix: "s:int" gives "int". A type with no prefix stays whole, since
            // IndexOf gives -1, and a missing type attribute gives "" and falls to default.
            switch (result.GetAttribute("type").Substring(result.GetAttribute("type").IndexOf(':') + 1))
            {
                case "base64Binary": return Convert.FromBase64String(text);
                case "boolean": return XmlConvert.ToBoolean(text);
                case "int": return XmlConvert.ToInt32(text);
                case "long": return XmlConvert.ToInt64(text);
                case "double": return XmlConvert.ToDouble(text);
                case "decimal": return XmlConvert.ToDecimal(text);
                // RoundtripKind keeps the kind or offset written in the reply.
                case "dateTime": return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
                // Strings and every other type, complex ones included, come back as the element's
                // inner text.
                default: return text;
            }
        }

        private static XmlDocument GetWsdl(string url)
        {
            // The WSDL loads inside the lock, so a slow first load for one address holds up calls
            // for every other address.
            lock (wsdls)
            {
                XmlDocument wsdl;
                if (!wsdls.TryGetValue(url, out wsdl))
                {
                    wsdl = new XmlDocument();
                    // No external DTD or entity is fetched while the WSDL is read.
                    wsdl.XmlResolver = null;
                    wsdl.Load(url + "?WSDL");
                    wsdls[url] = wsdl;
                }
                return wsdl;
            }
        }

        /// <summary>
        /// Formats to XML Schema text: base64 for byte[], "true"/"false" for bool, ISO 8601 for
        /// DateTime. Everything else uses the invariant culture, so 1.5 is sent as "1.5", never
        /// "1,5".
        /// </summary>
        private static string ToXmlText(object arg)
        {
            if (arg is byte[])
                return Convert.ToBase64String((byte[])arg);
            if (arg is bool)
                return XmlConvert.ToString((bool)arg);
            if (arg is DateTime)
                return XmlConvert.ToString((DateTime)arg, XmlDateTimeSerializationMode.RoundtripKind);
            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }
    }
}
