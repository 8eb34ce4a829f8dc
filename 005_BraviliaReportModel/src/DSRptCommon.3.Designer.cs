// Typed DataSet DSRptCommon: the generated pieces that DSRptCommon.Designer.cs and DSRptCommon.2.Designer.cs leave out.
namespace Bravilia.Report.Model {

    public partial class DSRptCommon : global::System.Data.DataSet {

        private lis_ybxxDataTable tablelis_ybxx;
        private lis_xmcdzDataTable tablelis_xmcdz;

        public DSRptCommon() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public lis_ybxxDataTable lis_ybxx { get { return this.tablelis_ybxx; } }
        public lis_xmcdzDataTable lis_xmcdz { get { return this.tablelis_xmcdz; } }

        public override global::System.Data.DataSet Clone() {
            DSRptCommon cln = ((DSRptCommon)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        internal void InitVars() {
            this.tablelis_ybxx = ((lis_ybxxDataTable)(base.Tables["lis_ybxx"]));
            this.tablelis_xmcdz = ((lis_xmcdzDataTable)(base.Tables["lis_xmcdz"]));
            if ((this.tablelis_xmcdz != null)) {
                this.tablelis_xmcdz.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "DSRptCommon";
            this.Namespace = "http://tempuri.org/DSRptCommon.xsd";
            this.tablelis_ybxx = new lis_ybxxDataTable();
            base.Tables.Add(this.tablelis_ybxx);
            this.tablelis_xmcdz = new lis_xmcdzDataTable();
            base.Tables.Add(this.tablelis_xmcdz);
        }

        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            DSRptCommon ds = new DSRptCommon();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (!xs.Contains(dsSchema.TargetNamespace)) {
                xs.Add(dsSchema);
            }
            return type;
        }

        public partial class lis_xmcdzDataTable : global::System.Data.TypedTableBase<lis_xmcdzRow> {

            private global::System.Data.DataColumn columnyqdh;
            private global::System.Data.DataColumn columncdrq;
            private global::System.Data.DataColumn columnybbh;
            private global::System.Data.DataColumn columnxmdh;
            private global::System.Data.DataColumn columnxmbh;
            private global::System.Data.DataColumn columnxmcdz;
            private global::System.Data.DataColumn columngdbj;
            private global::System.Data.DataColumn columnoperator;
            private global::System.Data.DataColumn columnyscdz;
            private global::System.Data.DataColumn columnckz;
            private global::System.Data.DataColumn columnzhdh;
            private global::System.Data.DataColumn columnblcdz;
            private global::System.Data.DataColumn columnxmsf;
            private global::System.Data.DataColumn columnxmzksf;
            private global::System.Data.DataColumn columnsfleibei;
            private global::System.Data.DataColumn columndw;
            private global::System.Data.DataColumn columnsampleid;
            private global::System.Data.DataColumn columnxydatetime;
            private global::System.Data.DataColumn columnjgdatetime;
            private global::System.Data.DataColumn columncreaterq;
            private global::System.Data.DataColumn columnistj;
            private global::System.Data.DataColumn columnsjmc1;
            private global::System.Data.DataColumn columnsyff1;
            private global::System.Data.DataColumn columnsjmc;
            private global::System.Data.DataColumn columnbblx;
            private global::System.Data.DataColumn columnxmly;
            private global::System.Data.DataColumn columnxmqr;
            private global::System.Data.DataColumn columnapprover;
            private global::System.Data.DataColumn columntestmethod_en;
            private global::System.Data.DataColumn columnxmmc_en;
            private global::System.Data.DataColumn columnucode;
            private global::System.Data.DataColumn columntestmethod;
            private global::System.Data.DataColumn columnxmmc_cn;
            private global::System.Data.DataColumn columnxmcdzod;
            private global::System.Data.DataColumn columnxmcdzcutoff;
            private global::System.Data.DataColumn columnjydatetime;
            private global::System.Data.DataColumn columnpreporttime;
            private global::System.Data.DataColumn columnflag_send;
            private global::System.Data.DataColumn columnqr;
            private global::System.Data.DataColumn columnmbhm;
            private global::System.Data.DataColumn columnmbkh;
            private global::System.Data.DataColumn columnmbxh;
            private global::System.Data.DataColumn columnjcyqbm;
            private global::System.Data.DataColumn columnfccs;
            private global::System.Data.DataColumn columnxmcomment;
            private global::System.Data.DataColumn columnyscdz2;
            private global::System.Data.DataColumn columnpxbh;
            private global::System.Data.DataColumn columnpxbhwz;

            internal lis_xmcdzDataTable() {
                this.TableName = "lis_xmcdz";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn yqdhColumn { get { return this.columnyqdh; } }
            public global::System.Data.DataColumn cdrqColumn { get { return this.columncdrq; } }
            public global::System.Data.DataColumn ybbhColumn { get { return this.columnybbh; } }
            public global::System.Data.DataColumn xmdhColumn { get { return this.columnxmdh; } }
            public global::System.Data.DataColumn xmbhColumn { get { return this.columnxmbh; } }
            public global::System.Data.DataColumn xmcdzColumn { get { return this.columnxmcdz; } }
            public global::System.Data.DataColumn gdbjColumn { get { return this.columngdbj; } }
            public global::System.Data.DataColumn operatorColumn { get { return this.columnoperator; } }
            public global::System.Data.DataColumn yscdzColumn { get { return this.columnyscdz; } }
            public global::System.Data.DataColumn ckzColumn { get { return this.columnckz; } }
        }

        public partial class lis_ybxxDataTable : global::System.Data.TypedTableBase<lis_ybxxRow> {

            private global::System.Data.DataColumn columnyqdh;
            private global::System.Data.DataColumn columncdrq;
            private global::System.Data.DataColumn columnybbh;
            private global::System.Data.DataColumn columnybid;
            private global::System.Data.DataColumn columnbrlb;
            private global::System.Data.DataColumn columnbyh;
            private global::System.Data.DataColumn columnbrxm;
            private global::System.Data.DataColumn columnbrxb;
            private global::System.Data.DataColumn columnbrnl;
            private global::System.Data.DataColumn columnnllx;
            private global::System.Data.DataColumn columnbrkb;
            private global::System.Data.DataColumn columnbrch;
            private global::System.Data.DataColumn columnbbzl;
            private global::System.Data.DataColumn columncyrq;
            private global::System.Data.DataColumn columnlczd;
            private global::System.Data.DataColumn columnsjys;
            private global::System.Data.DataColumn columnjyys;
            private global::System.Data.DataColumn columnshys;
            private global::System.Data.DataColumn columnjymd;
            private global::System.Data.DataColumn columnjymdmc;
            private global::System.Data.DataColumn columnbgrq;
            private global::System.Data.DataColumn columnybzt;
            private global::System.Data.DataColumn columnsfzt;
            private global::System.Data.DataColumn columnybsf;
            private global::System.Data.DataColumn columngzl;
            private global::System.Data.DataColumn columnjbh;
            private global::System.Data.DataColumn columnbeizhu;
            private global::System.Data.DataColumn columnlastmodify;
            private global::System.Data.DataColumn columnbrxz;
            private global::System.Data.DataColumn columnbrxh;
            private global::System.Data.DataColumn columnsrys;
            private global::System.Data.DataColumn columnbgys;
            private global::System.Data.DataColumn columnsendzt;
            private global::System.Data.DataColumn columnbrbq;
            private global::System.Data.DataColumn columnkhks;
            private global::System.Data.DataColumn columnprintcs;
            private global::System.Data.DataColumn columnrkbz;
            private global::System.Data.DataColumn columnzkybsf;
            private global::System.Data.DataColumn columnbljchao;
            private global::System.Data.DataColumn columnsampleid;
            private global::System.Data.DataColumn columnuncheck;
            private global::System.Data.DataColumn columnyhzt;
            private global::System.Data.DataColumn columnprinttime;
            private global::System.Data.DataColumn columnisym;
            private global::System.Data.DataColumn columnymbeizhu;
            private global::System.Data.DataColumn columnLabRemark;
            private global::System.Data.DataColumn columnisautosend;
            private global::System.Data.DataColumn columnischange;
            private global::System.Data.DataColumn columnshbh;
            private global::System.Data.DataColumn columnisxxout;
            private global::System.Data.DataColumn columnfsr;
            private global::System.Data.DataColumn columnfstime;
            private global::System.Data.DataColumn columncjtime;
            private global::System.Data.DataColumn columnxy;
            private global::System.Data.DataColumn columnxmstring;
            private global::System.Data.DataColumn columnoldlsh;
            private global::System.Data.DataColumn columnqclid;
            private global::System.Data.DataColumn columncdate;
            private global::System.Data.DataColumn columnyytm;
            private global::System.Data.DataColumn columnbrphone;
            private global::System.Data.DataColumn columnsfzy;
            private global::System.Data.DataColumn columnshfs;
            private global::System.Data.DataColumn columncreaterq;
            private global::System.Data.DataColumn columnver;
            private global::System.Data.DataColumn columncomputer;
            private global::System.Data.DataColumn columnistj;
            private global::System.Data.DataColumn columnbraddress;
            private global::System.Data.DataColumn columncjr;
            private global::System.Data.DataColumn columnbgbh;
            private global::System.Data.DataColumn columnpdf;
            private global::System.Data.DataColumn columnxxly;
            private global::System.Data.DataColumn columnxxqr;
            private global::System.Data.DataColumn columnxmly;
            private global::System.Data.DataColumn columnxmqr;
            private global::System.Data.DataColumn columnrepno;
            private global::System.Data.DataColumn columnapprover;
            private global::System.Data.DataColumn columnjczyz;
            private global::System.Data.DataColumn columnbbzt;
            private global::System.Data.DataColumn columnjgzt;
            private global::System.Data.DataColumn columnisprint;
            private global::System.Data.DataColumn columnracktime;
            private global::System.Data.DataColumn columnrecuser;
            private global::System.Data.DataColumn columntransuser;
            private global::System.Data.DataColumn columnflag_send;
            private global::System.Data.DataColumn columntszt;
            private global::System.Data.DataColumn columnsort_print;
            private global::System.Data.DataColumn columnpnameen;
            private global::System.Data.DataColumn columnfullname;
            private global::System.Data.DataColumn columnpatientid;
            private global::System.Data.DataColumn columnqxjc;
            private global::System.Data.DataColumn columnplace;
            private global::System.Data.DataColumn columnbglx;
            private global::System.Data.DataColumn columnprintfs;
            private global::System.Data.DataColumn columnybzt_Name;

            internal lis_ybxxDataTable() {
                this.TableName = "lis_ybxx";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public event lis_ybxxRowChangeEventHandler lis_ybxxRowChanging;
            public event lis_ybxxRowChangeEventHandler lis_ybxxRowChanged;
            public event lis_ybxxRowChangeEventHandler lis_ybxxRowDeleting;
            public event lis_ybxxRowChangeEventHandler lis_ybxxRowDeleted;
        }

        public partial class lis_ybxxRow : global::System.Data.DataRow {
            internal lis_ybxxRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }

        public delegate void lis_ybxxRowChangeEventHandler(object sender, lis_ybxxRowChangeEvent e);

        public class lis_ybxxRowChangeEvent : global::System.EventArgs {
            public lis_ybxxRowChangeEvent(lis_ybxxRow row, global::System.Data.DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }
            public lis_ybxxRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void lis_xmcdzRowChangeEventHandler(object sender, lis_xmcdzRowChangeEvent e);

        public class lis_xmcdzRowChangeEvent : global::System.EventArgs {
            public lis_xmcdzRowChangeEvent(lis_xmcdzRow row, global::System.Data.DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }
            public lis_xmcdzRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }
    }
}
