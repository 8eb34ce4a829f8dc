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
}
