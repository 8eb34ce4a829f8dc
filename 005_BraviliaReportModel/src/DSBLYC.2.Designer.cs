// Typed DataSet DSBLYC: the generated pieces that DSBLYC.Designer.cs leaves out.
namespace Bravilia.Report.Model {

    public partial class DSBLYC : global::System.Data.DataSet {

        private t_bljbxxbDataTable tablet_bljbxxb;
        private lis_ycbDataTable tablelis_ycb;

        public DSBLYC() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public t_bljbxxbDataTable t_bljbxxb { get { return this.tablet_bljbxxb; } }
        public lis_ycbDataTable lis_ycb { get { return this.tablelis_ycb; } }

        public override global::System.Data.DataSet Clone() {
            DSBLYC cln = ((DSBLYC)(base.Clone()));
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
            this.tablet_bljbxxb = ((t_bljbxxbDataTable)(base.Tables["t_bljbxxb"]));
            if ((this.tablet_bljbxxb != null)) {
                this.tablet_bljbxxb.InitVars();
            }
            this.tablelis_ycb = ((lis_ycbDataTable)(base.Tables["lis_ycb"]));
        }

        private void InitClass() {
            this.DataSetName = "DSBLYC";
            this.Namespace = "http://tempuri.org/DSBLYC.xsd";
            this.tablet_bljbxxb = new t_bljbxxbDataTable();
            base.Tables.Add(this.tablet_bljbxxb);
            this.tablelis_ycb = new lis_ycbDataTable();
            base.Tables.Add(this.tablelis_ycb);
        }

        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            DSBLYC ds = new DSBLYC();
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

        public partial class t_bljbxxbDataTable : global::System.Data.TypedTableBase<t_bljbxxbRow> {

            private global::System.Data.DataColumn columnFinterid;
            private global::System.Data.DataColumn columnblbh;
            private global::System.Data.DataColumn columnybid;
            private global::System.Data.DataColumn columnsdtime;
            private global::System.Data.DataColumn columnbrxm;
            private global::System.Data.DataColumn columnbrage;
            private global::System.Data.DataColumn columnbrsex;
            private global::System.Data.DataColumn columnbrlxfs;
            private global::System.Data.DataColumn columnbrhf;
            private global::System.Data.DataColumn columnsjhospital;
            private global::System.Data.DataColumn columnjstime;
            private global::System.Data.DataColumn columnsjks;
            private global::System.Data.DataColumn columnsjdoctor;
            private global::System.Data.DataColumn columnmzh;
            private global::System.Data.DataColumn columnzyh;
            private global::System.Data.DataColumn columncwh;
            private global::System.Data.DataColumn columnbzlbid;
            private global::System.Data.DataColumn columnsjbb;
            private global::System.Data.DataColumn columnzzgs;
            private global::System.Data.DataColumn columnlczd;
            private global::System.Data.DataColumn columnrysj;
            private global::System.Data.DataColumn columnblsj;
            private global::System.Data.DataColumn columnblzd;
            private global::System.Data.DataColumn columnremark;
            private global::System.Data.DataColumn columnsf;
            private global::System.Data.DataColumn columnsflb;
            private global::System.Data.DataColumn columnzddoctor;
            private global::System.Data.DataColumn columnfcdoctor;
            private global::System.Data.DataColumn columnbgtime;
            private global::System.Data.DataColumn columnzplj;
            private global::System.Data.DataColumn columnzpupdatelj;
            private global::System.Data.DataColumn columnblkid;
            private global::System.Data.DataColumn columnisout;
            private global::System.Data.DataColumn columniscopy;
            private global::System.Data.DataColumn columnblzdnew;
            private global::System.Data.DataColumn columnisprint;
            private global::System.Data.DataColumn columnprinttime;
            private global::System.Data.DataColumn columnshdoctor;
            private global::System.Data.DataColumn columnisimport;
            private global::System.Data.DataColumn columnshr;
            private global::System.Data.DataColumn columnshj;
            private global::System.Data.DataColumn columnissh;
            private global::System.Data.DataColumn columnisck;
            private global::System.Data.DataColumn columngcode;
            private global::System.Data.DataColumn columnpzs;
            private global::System.Data.DataColumn columnlks;
            private global::System.Data.DataColumn columnisck_lk;
            private global::System.Data.DataColumn columngcode_lk;
            private global::System.Data.DataColumn columnsh_bblx;
            private global::System.Data.DataColumn columnsh_zlbw;
            private global::System.Data.DataColumn columnsh_zldx;
            private global::System.Data.DataColumn columnsh_dtlx;
            private global::System.Data.DataColumn columnsh_zzxlx;
            private global::System.Data.DataColumn columnsh_qy;
            private global::System.Data.DataColumn columnsh_jjcd;
            private global::System.Data.DataColumn columnsh_lbzx;
            private global::System.Data.DataColumn columnsh_fzlbb;
            private global::System.Data.DataColumn columnsh_lszz;
            private global::System.Data.DataColumn columnsh_bbzt;
            private global::System.Data.DataColumn columniscq;
            private global::System.Data.DataColumn columnlrr;
            private global::System.Data.DataColumn columnlrsj;
            private global::System.Data.DataColumn columnbqh;
            private global::System.Data.DataColumn columnbbmyd;
            private global::System.Data.DataColumn columnbgbh;
            private global::System.Data.DataColumn columnbrnl;
            private global::System.Data.DataColumn columnnllx;
            private global::System.Data.DataColumn columnpzr;
            private global::System.Data.DataColumn columncyrq;
            private global::System.Data.DataColumn columnpsfs;
            private global::System.Data.DataColumn columntjdw;
            private global::System.Data.DataColumn columntjbh;
            private global::System.Data.DataColumn columnscdoctor;
            private global::System.Data.DataColumn columnxxly;
            private global::System.Data.DataColumn columnxxqr;
            private global::System.Data.DataColumn columnpicfile;
            private global::System.Data.DataColumn columnjrr;
            private global::System.Data.DataColumn columnbglx;
            private global::System.Data.DataColumn columnzdztdx;
            private global::System.Data.DataColumn columnzplj1;
            private global::System.Data.DataColumn columnzplj2;
            private global::System.Data.DataColumn columnIsZDYSDisp;
            private global::System.Data.DataColumn columnIsSHYSDisp;
            private global::System.Data.DataColumn columnIsPZRDisp;
            private global::System.Data.DataColumn columnjs1;
            private global::System.Data.DataColumn columnjs2;
            private global::System.Data.DataColumn columnjs3;
            private global::System.Data.DataColumn columnjs4;
            private global::System.Data.DataColumn columnjs5;
            private global::System.Data.DataColumn columnqtbb;

            internal t_bljbxxbDataTable() {
                this.TableName = "t_bljbxxb";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public event t_bljbxxbRowChangeEventHandler t_bljbxxbRowChanging;
            public event t_bljbxxbRowChangeEventHandler t_bljbxxbRowChanged;
            public event t_bljbxxbRowChangeEventHandler t_bljbxxbRowDeleting;
            public event t_bljbxxbRowChangeEventHandler t_bljbxxbRowDeleted;
        }

        public partial class lis_ycbDataTable : global::System.Data.TypedTableBase<lis_ycbRow> {

            private void InitClass() {
                this.columnyqdh = base.Columns.Add("yqdh", typeof(string));
                this.columncdrq = base.Columns.Add("cdrq", typeof(global::System.DateTime));
                this.columnybbh = base.Columns.Add("ybbh", typeof(int));
                this.columnycyy = base.Columns.Add("ycyy", typeof(string));
                this.columnycnr = base.Columns.Add("ycnr", typeof(string));
                this.columnxcbgsj = base.Columns.Add("xcbgsj", typeof(global::System.DateTime));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new lis_ycbRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(lis_ycbRow);
            }

            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSBLYC ds = new DSBLYC();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "lis_ycbDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (!xs.Contains(dsSchema.TargetNamespace)) {
                    xs.Add(dsSchema);
                }
                return type;
            }
        }

        public partial class t_bljbxxbRow : global::System.Data.DataRow {
            internal t_bljbxxbRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }

        public partial class lis_ycbRow : global::System.Data.DataRow {
            internal lis_ycbRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }

        public delegate void t_bljbxxbRowChangeEventHandler(object sender, t_bljbxxbRowChangeEvent e);

        public class t_bljbxxbRowChangeEvent : global::System.EventArgs {
            public t_bljbxxbRowChangeEvent(t_bljbxxbRow row, global::System.Data.DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }
            public t_bljbxxbRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }

        public delegate void lis_ycbRowChangeEventHandler(object sender, lis_ycbRowChangeEvent e);

        public class lis_ycbRowChangeEvent : global::System.EventArgs {
            public lis_ycbRowChangeEvent(lis_ycbRow row, global::System.Data.DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }
            public lis_ycbRow Row { get; }
            public global::System.Data.DataRowAction Action { get; }
        }
    }
}
