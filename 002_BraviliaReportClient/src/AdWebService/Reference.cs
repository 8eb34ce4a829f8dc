namespace Bravilia.Report.Client.AdWebService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.labreports.example/")]
    public class Mode_ReportCenter {
        
        private string idField;
        
        private string ybidField;
        
        private string beginsjrqField;
        
        private string endsjrqField;
        
        private string beginbgrqField;
        
        private string endbgrqField;
        
        private string brxmField;
        
        private string printcountField;
        
        private string ybztField;
        
        private string hospitalField;
        
        private string isPDFField;

        private string reportTypeField;

        private string logidField;

        private string pageTypeField;

        private string yqdhField;
        
        private string bedNoField;

        private string healthConditionField;

        private string sjksField;

        private string sjysField;

        private string xmContentField;

        private string workplaceField;

        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string Ybid {
            get {
                return this.ybidField;
            }
            set {
                this.ybidField = value;
            }
        }
        
        public string Beginsjrq {
            get {
                return this.beginsjrqField;
            }
            set {
                this.beginsjrqField = value;
            }
        }
        
        public string Endsjrq {
            get {
                return this.endsjrqField;
            }
            set {
                this.endsjrqField = value;
            }
        }
        
        public string Beginbgrq {
            get {
                return this.beginbgrqField;
            }
            set {
                this.beginbgrqField = value;
            }
        }
        
        public string Endbgrq {
            get {
                return this.endbgrqField;
            }
            set {
                this.endbgrqField = value;
            }
        }
        
        public string Brxm {
            get {
                return this.brxmField;
            }
            set {
                this.brxmField = value;
            }
        }
        
        public string Printcount {
            get {
                return this.printcountField;
            }
            set {
                this.printcountField = value;
            }
        }
        
        public string Ybzt {
            get {
                return this.ybztField;
            }
            set {
                this.ybztField = value;
            }
        }
        
        public string Hospital {
            get {
                return this.hospitalField;
            }
            set {
                this.hospitalField = value;
            }
        }
        
        public string IsPDF {
            get {
                return this.isPDFField;
            }
            set {
                this.isPDFField = value;
            }
        }

        public string ReportType {
            get {
                return this.reportTypeField;
            }
            set {
                this.reportTypeField = value;
            }
        }

        public string Logid {
            get {
                return this.logidField;
            }
            set {
                this.logidField = value;
            }
        }

        public string PageType {
            get {
                return this.pageTypeField;
            }
            set {
                this.pageTypeField = value;
            }
        }

        public string Yqdh {
            get {
                return this.yqdhField;
            }
            set {
                this.yqdhField = value;
            }
        }
        
        public string BedNo {
            get {
                return this.bedNoField;
            }
            set {
                this.bedNoField = value;
            }
        }

        public string HealthCondition {
            get {
                return this.healthConditionField;
            }
            set {
                this.healthConditionField = value;
            }
        }

        public string Sjks {
            get {
                return this.sjksField;
            }
            set {
                this.sjksField = value;
            }
        }

        public string Sjys {
            get {
                return this.sjysField;
            }
            set {
                this.sjysField = value;
            }
        }

        public string xmContent {
            get {
                return this.xmContentField;
            }
            set {
                this.xmContentField = value;
            }
        }

        public string workplace {
            get {
                return this.workplaceField;
            }
            set {
                this.workplaceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.labreports.example/")]
    public class Model_ReportTrace {
        
        private string barcodeField;
        
        private string patientNameField;
        
        private string patientSexField;
        
        private string patientAgeField;
        
        private string hospitalField;
        
        private string beginCreateDateField;
        
        private string endCreateDateField;

        private string logidField;

        private string vflagField;

        private string xmContentField;

        private string errorStatusField;
        
        public string Barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        public string PatientName {
            get {
                return this.patientNameField;
            }
            set {
                this.patientNameField = value;
            }
        }
        
        public string PatientSex {
            get {
                return this.patientSexField;
            }
            set {
                this.patientSexField = value;
            }
        }
        
        public string PatientAge {
            get {
                return this.patientAgeField;
            }
            set {
                this.patientAgeField = value;
            }
        }
        
        public string Hospital {
            get {
                return this.hospitalField;
            }
            set {
                this.hospitalField = value;
            }
        }
        
        public string BeginCreateDate {
            get {
                return this.beginCreateDateField;
            }
            set {
                this.beginCreateDateField = value;
            }
        }
        
        public string EndCreateDate {
            get {
                return this.endCreateDateField;
            }
            set {
                this.endCreateDateField = value;
            }
        }

        public string Logid {
            get {
                return this.logidField;
            }
            set {
                this.logidField = value;
            }
        }
        
        public string vflag {
            get {
                return this.vflagField;
            }
            set {
                this.vflagField = value;
            }
        }
        
        public string xmContent {
            get {
                return this.xmContentField;
            }
            set {
                this.xmContentField = value;
            }
        }

        public string errorStatus {
            get {
                return this.errorStatusField;
            }
            set {
                this.errorStatusField = value;
            }
        }
    }

    /// <summary>
    /// 返回XML实体
    /// </summary>
    [System.SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.labreports.example/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class XmlEntity {

        private int totalField;

        private string pageIndexField;

        private int recordsField;

        private System.Data.DataTable rowsField;

        public int Total {
            get { return this.totalField; }
            set { this.totalField = value; }
        }

        /// <summary>
        /// 页码
        /// </summary>
        public string PageIndex {
            get { return this.pageIndexField; }
            set { this.pageIndexField = value; }
        }

        public int Records {
            get { return this.recordsField; }
            set { this.recordsField = value; }
        }

        /// <summary>
        /// 数据列表
        /// </summary>
        public System.Data.DataTable Rows {
            get { return this.rowsField; }
            set { this.rowsField = value; }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ClientWebServiceSoap", Namespace="http://www.labreports.example/")]
    public partial class ClientWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ClientWebService() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["ClientWebService"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://127.0.0.1:8089/ClientWebService.asmx";
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/Login", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Login(string logid, string password) {
            object[] results = this.Invoke("Login", new object[] {
                        logid,
                        password});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/GetALLPubNewsQuery", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetALLPubNewsQuery() {
            object[] results = this.Invoke("GetALLPubNewsQuery", new object[0]);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/GetSampleList", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XmlEntity GetSampleList(string key, Mode_ReportCenter m, string whereSql, string pageSize, string pageIndex) {
            object[] results = this.Invoke("GetSampleList", new object[] {
                        key,
                        m,
                        whereSql,
                        pageSize,
                        pageIndex});
            return ((XmlEntity)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/ClinicalDetail", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ClinicalDetail(string key, string id) {
            object[] results = this.Invoke("ClinicalDetail", new object[] {
                        key,
                        id});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/GetSearchByteSample", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetSearchByteSample(string barCode, string key, string title) {
            object[] results = this.Invoke("GetSearchByteSample", new object[] {
                        barCode,
                        key,
                        title});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/GetByteReport", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetByteReport(string ids, string title) {
            object[] results = this.Invoke("GetByteReport", new object[] {
                        ids,
                        title});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/UpdatePrintStatus", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePrintStatus(string ids, string logid, string ip) {
            this.Invoke("UpdatePrintStatus", new object[] {
                        ids,
                        logid,
                        ip});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/GetDeviceType", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetDeviceType() {
            object[] results = this.Invoke("GetDeviceType", new object[0]);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/GetReportsMerged", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetReportsMerged(string ids, string title) {
            object[] results = this.Invoke("GetReportsMerged", new object[] {
                        ids,
                        title});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/GetPrintList", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PrintList GetPrintList(Mode_ReportCenter model, string whereSql, string pageSize, string pageIndex, string optionDS) {
            object[] results = this.Invoke("GetPrintList", new object[] {
                        model,
                        whereSql,
                        pageSize,
                        pageIndex,
                        optionDS});
            return ((PrintList)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/PrintListLog", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet PrintListLog(string dateBegin, string dateEnd, string cstCode) {
            object[] results = this.Invoke("PrintListLog", new object[] {
                        dateBegin,
                        dateEnd,
                        cstCode});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/HospitalbyLogid", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable HospitalbyLogid(string logid) {
            object[] results = this.Invoke("HospitalbyLogid", new object[] {
                        logid});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/SampleData", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XmlEntity SampleData(int pageIndex, int pageSize, string sidx, string sord, Model_ReportTrace m) {
            object[] results = this.Invoke("SampleData", new object[] {
                        pageIndex,
                        pageSize,
                        sidx,
                        sord,
                        m});
            return ((XmlEntity)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/SampleTrace", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XmlEntity SampleTrace(string ybid, string sidx, string sord) {
            object[] results = this.Invoke("SampleTrace", new object[] {
                        ybid,
                        sidx,
                        sord});
            return ((XmlEntity)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.labreports.example/SampleResult", RequestNamespace="http://www.labreports.example/", ResponseNamespace="http://www.labreports.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XmlEntity SampleResult(string ybid, string sidx, string sord) {
            object[] results = this.Invoke("SampleResult", new object[] {
                        ybid,
                        sidx,
                        sord});
            return ((XmlEntity)(results[0]));
        }
    }
    
    /// <summary>
    /// 打印清单 (the typed DataSet of the service's GetPrintList)
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PrintList : Bravilia.Report.Model.PrintList {
        
        /// <summary>
        /// The reply carries its own schema, so its tables are read as sent and merged in with
        /// their columns.
        /// </summary>
        protected override void ReadXmlSerializable(System.Xml.XmlReader reader) {
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.ReadXml(reader);
            this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
        }
    }
}
