namespace Bravilia.Report.Client.AliPayWebService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AliPayWebServiceSoap", Namespace="http://www.labreports.example/")]
    public partial class AliPayWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public AliPayWebService() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["AliPayWebService"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://127.0.0.1:8089/AliPayWebService.asmx";
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/GetPdfByteReport", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetPdfByteReport(string key) {
            object[] results = this.Invoke("GetPdfByteReport", new object[] {
                        key});
            return ((byte[])(results[0]));
        }
    }
}
