namespace Bravilia.Report.Model {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSRptCommon : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class lis_xmcdzDataTable : global::System.Data.TypedTableBase<lis_xmcdzRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn pxbhwzColumn {
                get {
                    return this.columnpxbhwz;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public lis_xmcdzRow this[int index] {
                get {
                    return ((lis_xmcdzRow)(this.Rows[index]));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event lis_xmcdzRowChangeEventHandler lis_xmcdzRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event lis_xmcdzRowChangeEventHandler lis_xmcdzRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event lis_xmcdzRowChangeEventHandler lis_xmcdzRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event lis_xmcdzRowChangeEventHandler lis_xmcdzRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void Addlis_xmcdzRow(lis_xmcdzRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public lis_xmcdzRow Addlis_xmcdzRow(string yqdh, System.DateTime cdrq, int ybbh, string xmdh, string xmbh, string xmcdz, string gdbj, string _operator, string yscdz, string ckz, string zhdh, string blcdz, decimal xmsf, decimal xmzksf, int sfleibei, string dw, int sampleid, System.DateTime xydatetime, System.DateTime jgdatetime, System.DateTime createrq, int istj, string sjmc1, string syff1, string sjmc, string bblx, string xmly, string xmqr, string approver, string testmethod_en, string xmmc_en, string ucode, string testmethod, string xmmc_cn, string xmcdzod, string xmcdzcutoff, System.DateTime jydatetime, System.DateTime preporttime, int flag_send, int qr, string mbhm, string mbkh, string mbxh, string jcyqbm, int fccs, string xmcomment, string yscdz2, string pxbh, int pxbhwz) {
                lis_xmcdzRow rowlis_xmcdzRow = ((lis_xmcdzRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        yqdh,
                        cdrq,
                        ybbh,
                        xmdh,
                        xmbh,
                        xmcdz,
                        gdbj,
                        _operator,
                        yscdz,
                        ckz,
                        zhdh,
                        blcdz,
                        xmsf,
                        xmzksf,
                        sfleibei,
                        dw,
                        sampleid,
                        xydatetime,
                        jgdatetime,
                        createrq,
                        istj,
                        sjmc1,
                        syff1,
                        sjmc,
                        bblx,
                        xmly,
                        xmqr,
                        approver,
                        testmethod_en,
                        xmmc_en,
                        ucode,
                        testmethod,
                        xmmc_cn,
                        xmcdzod,
                        xmcdzcutoff,
                        jydatetime,
                        preporttime,
                        flag_send,
                        qr,
                        mbhm,
                        mbkh,
                        mbxh,
                        jcyqbm,
                        fccs,
                        xmcomment,
                        yscdz2,
                        pxbh,
                        pxbhwz};
                rowlis_xmcdzRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowlis_xmcdzRow);
                return rowlis_xmcdzRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public lis_xmcdzRow FindByyqdhcdrqybbhxmdh(string yqdh, System.DateTime cdrq, int ybbh, string xmdh) {
                return ((lis_xmcdzRow)(this.Rows.Find(new object[] {
                            yqdh,
                            cdrq,
                            ybbh,
                            xmdh})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                lis_xmcdzDataTable cln = ((lis_xmcdzDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new lis_xmcdzDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnyqdh = ((global::System.Data.DataColumn)(base.Columns["yqdh"]));
                this.columncdrq = ((global::System.Data.DataColumn)(base.Columns["cdrq"]));
                this.columnybbh = ((global::System.Data.DataColumn)(base.Columns["ybbh"]));
                this.columnxmdh = ((global::System.Data.DataColumn)(base.Columns["xmdh"]));
                this.columnxmbh = ((global::System.Data.DataColumn)(base.Columns["xmbh"]));
                this.columnxmcdz = ((global::System.Data.DataColumn)(base.Columns["xmcdz"]));
                this.columngdbj = ((global::System.Data.DataColumn)(base.Columns["gdbj"]));
                this.columnoperator = ((global::System.Data.DataColumn)(base.Columns["operator"]));
                this.columnyscdz = ((global::System.Data.DataColumn)(base.Columns["yscdz"]));
                this.columnckz = ((global::System.Data.DataColumn)(base.Columns["ckz"]));
                this.columnzhdh = ((global::System.Data.DataColumn)(base.Columns["zhdh"]));
                this.columnblcdz = ((global::System.Data.DataColumn)(base.Columns["blcdz"]));
                this.columnxmsf = ((global::System.Data.DataColumn)(base.Columns["xmsf"]));
                this.columnxmzksf = ((global::System.Data.DataColumn)(base.Columns["xmzksf"]));
                this.columnsfleibei = ((global::System.Data.DataColumn)(base.Columns["sfleibei"]));
                this.columndw = ((global::System.Data.DataColumn)(base.Columns["dw"]));
                this.columnsampleid = ((global::System.Data.DataColumn)(base.Columns["sampleid"]));
                this.columnxydatetime = ((global::System.Data.DataColumn)(base.Columns["xydatetime"]));
                this.columnjgdatetime = ((global::System.Data.DataColumn)(base.Columns["jgdatetime"]));
                this.columncreaterq = ((global::System.Data.DataColumn)(base.Columns["createrq"]));
                this.columnistj = ((global::System.Data.DataColumn)(base.Columns["istj"]));
                this.columnsjmc1 = ((global::System.Data.DataColumn)(base.Columns["sjmc1"]));
                this.columnsyff1 = ((global::System.Data.DataColumn)(base.Columns["syff1"]));
                this.columnsjmc = ((global::System.Data.DataColumn)(base.Columns["sjmc"]));
                this.columnbblx = ((global::System.Data.DataColumn)(base.Columns["bblx"]));
                this.columnxmly = ((global::System.Data.DataColumn)(base.Columns["xmly"]));
                this.columnxmqr = ((global::System.Data.DataColumn)(base.Columns["xmqr"]));
                this.columnapprover = ((global::System.Data.DataColumn)(base.Columns["approver"]));
                this.columntestmethod_en = ((global::System.Data.DataColumn)(base.Columns["testmethod_en"]));
                this.columnxmmc_en = ((global::System.Data.DataColumn)(base.Columns["xmmc_en"]));
                this.columnucode = ((global::System.Data.DataColumn)(base.Columns["ucode"]));
                this.columntestmethod = ((global::System.Data.DataColumn)(base.Columns["testmethod"]));
                this.columnxmmc_cn = ((global::System.Data.DataColumn)(base.Columns["xmmc_cn"]));
                this.columnxmcdzod = ((global::System.Data.DataColumn)(base.Columns["xmcdzod"]));
                this.columnxmcdzcutoff = ((global::System.Data.DataColumn)(base.Columns["xmcdzcutoff"]));
                this.columnjydatetime = ((global::System.Data.DataColumn)(base.Columns["jydatetime"]));
                this.columnpreporttime = ((global::System.Data.DataColumn)(base.Columns["preporttime"]));
                this.columnflag_send = ((global::System.Data.DataColumn)(base.Columns["flag_send"]));
                this.columnqr = ((global::System.Data.DataColumn)(base.Columns["qr"]));
                this.columnmbhm = ((global::System.Data.DataColumn)(base.Columns["mbhm"]));
                this.columnmbkh = ((global::System.Data.DataColumn)(base.Columns["mbkh"]));
                this.columnmbxh = ((global::System.Data.DataColumn)(base.Columns["mbxh"]));
                this.columnjcyqbm = ((global::System.Data.DataColumn)(base.Columns["jcyqbm"]));
                this.columnfccs = ((global::System.Data.DataColumn)(base.Columns["fccs"]));
                this.columnxmcomment = ((global::System.Data.DataColumn)(base.Columns["xmcomment"]));
                this.columnyscdz2 = ((global::System.Data.DataColumn)(base.Columns["yscdz2"]));
                this.columnpxbh = ((global::System.Data.DataColumn)(base.Columns["pxbh"]));
                this.columnpxbhwz = ((global::System.Data.DataColumn)(base.Columns["pxbhwz"]));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnyqdh = new global::System.Data.DataColumn("yqdh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnyqdh);
                this.columncdrq = new global::System.Data.DataColumn("cdrq", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncdrq);
                this.columnybbh = new global::System.Data.DataColumn("ybbh", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnybbh);
                this.columnxmdh = new global::System.Data.DataColumn("xmdh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmdh);
                this.columnxmbh = new global::System.Data.DataColumn("xmbh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmbh);
                this.columnxmcdz = new global::System.Data.DataColumn("xmcdz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmcdz);
                this.columngdbj = new global::System.Data.DataColumn("gdbj", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngdbj);
                this.columnoperator = new global::System.Data.DataColumn("operator", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnoperator.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "operatorColumn");
                this.columnoperator.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnoperator");
                this.columnoperator.ExtendedProperties.Add("Generator_UserColumnName", "operator");
                base.Columns.Add(this.columnoperator);
                this.columnyscdz = new global::System.Data.DataColumn("yscdz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnyscdz);
                this.columnckz = new global::System.Data.DataColumn("ckz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnckz);
                this.columnzhdh = new global::System.Data.DataColumn("zhdh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnzhdh);
                this.columnblcdz = new global::System.Data.DataColumn("blcdz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnblcdz);
                this.columnxmsf = new global::System.Data.DataColumn("xmsf", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmsf);
                this.columnxmzksf = new global::System.Data.DataColumn("xmzksf", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmzksf);
                this.columnsfleibei = new global::System.Data.DataColumn("sfleibei", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsfleibei);
                this.columndw = new global::System.Data.DataColumn("dw", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndw);
                this.columnsampleid = new global::System.Data.DataColumn("sampleid", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsampleid);
                this.columnxydatetime = new global::System.Data.DataColumn("xydatetime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxydatetime);
                this.columnjgdatetime = new global::System.Data.DataColumn("jgdatetime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjgdatetime);
                this.columncreaterq = new global::System.Data.DataColumn("createrq", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncreaterq);
                this.columnistj = new global::System.Data.DataColumn("istj", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnistj);
                this.columnsjmc1 = new global::System.Data.DataColumn("sjmc1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsjmc1);
                this.columnsyff1 = new global::System.Data.DataColumn("syff1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsyff1);
                this.columnsjmc = new global::System.Data.DataColumn("sjmc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsjmc);
                this.columnbblx = new global::System.Data.DataColumn("bblx", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbblx);
                this.columnxmly = new global::System.Data.DataColumn("xmly", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmly);
                this.columnxmqr = new global::System.Data.DataColumn("xmqr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmqr);
                this.columnapprover = new global::System.Data.DataColumn("approver", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnapprover);
                this.columntestmethod_en = new global::System.Data.DataColumn("testmethod_en", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntestmethod_en);
                this.columnxmmc_en = new global::System.Data.DataColumn("xmmc_en", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmmc_en);
                this.columnucode = new global::System.Data.DataColumn("ucode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnucode);
                this.columntestmethod = new global::System.Data.DataColumn("testmethod", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntestmethod);
                this.columnxmmc_cn = new global::System.Data.DataColumn("xmmc_cn", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmmc_cn);
                this.columnxmcdzod = new global::System.Data.DataColumn("xmcdzod", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmcdzod);
                this.columnxmcdzcutoff = new global::System.Data.DataColumn("xmcdzcutoff", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmcdzcutoff);
                this.columnjydatetime = new global::System.Data.DataColumn("jydatetime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjydatetime);
                this.columnpreporttime = new global::System.Data.DataColumn("preporttime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpreporttime);
                this.columnflag_send = new global::System.Data.DataColumn("flag_send", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnflag_send);
                this.columnqr = new global::System.Data.DataColumn("qr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnqr);
                this.columnmbhm = new global::System.Data.DataColumn("mbhm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmbhm);
                this.columnmbkh = new global::System.Data.DataColumn("mbkh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmbkh);
                this.columnmbxh = new global::System.Data.DataColumn("mbxh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmbxh);
                this.columnjcyqbm = new global::System.Data.DataColumn("jcyqbm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjcyqbm);
                this.columnfccs = new global::System.Data.DataColumn("fccs", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnfccs);
                this.columnxmcomment = new global::System.Data.DataColumn("xmcomment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmcomment);
                this.columnyscdz2 = new global::System.Data.DataColumn("yscdz2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnyscdz2);
                this.columnpxbh = new global::System.Data.DataColumn("pxbh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpxbh);
                this.columnpxbhwz = new global::System.Data.DataColumn("pxbhwz", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpxbhwz);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnyqdh,
                                this.columncdrq,
                                this.columnybbh,
                                this.columnxmdh}, true));
                this.columnyqdh.AllowDBNull = false;
                this.columnyqdh.MaxLength = 10;
                this.columncdrq.AllowDBNull = false;
                this.columnybbh.AllowDBNull = false;
                this.columnxmdh.AllowDBNull = false;
                this.columnxmdh.MaxLength = 10;
                this.columnxmbh.MaxLength = 4;
                this.columnxmcdz.MaxLength = 24;
                this.columngdbj.MaxLength = 10;
                this.columnoperator.MaxLength = 10;
                this.columnyscdz.MaxLength = 24;
                this.columnckz.MaxLength = 1000;
                this.columnzhdh.MaxLength = 50;
                this.columnblcdz.MaxLength = 1000;
                this.columndw.MaxLength = 50;
                this.columnsjmc1.MaxLength = 20;
                this.columnsyff1.MaxLength = 20;
                this.columnsjmc.MaxLength = 520;
                this.columnbblx.MaxLength = 50;
                this.columnxmly.MaxLength = 2;
                this.columnxmqr.MaxLength = 1;
                this.columnapprover.MaxLength = 20;
                this.columntestmethod_en.MaxLength = 100;
                this.columnxmmc_en.MaxLength = 60;
                this.columnucode.MaxLength = 30;
                this.columntestmethod.MaxLength = 60;
                this.columnxmmc_cn.MaxLength = 50;
                this.columnxmcdzod.MaxLength = 24;
                this.columnxmcdzcutoff.MaxLength = 24;
                this.columnmbhm.MaxLength = 10;
                this.columnmbkh.MaxLength = 10;
                this.columnmbxh.MaxLength = 10;
                this.columnjcyqbm.MaxLength = 50;
                this.columnxmcomment.MaxLength = 50;
                this.columnyscdz2.MaxLength = 24;
                this.columnpxbh.MaxLength = 30;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public lis_xmcdzRow Newlis_xmcdzRow() {
                return ((lis_xmcdzRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new lis_xmcdzRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(lis_xmcdzRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.lis_xmcdzRowChanged != null)) {
                    this.lis_xmcdzRowChanged(this, new lis_xmcdzRowChangeEvent(((lis_xmcdzRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.lis_xmcdzRowChanging != null)) {
                    this.lis_xmcdzRowChanging(this, new lis_xmcdzRowChangeEvent(((lis_xmcdzRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.lis_xmcdzRowDeleted != null)) {
                    this.lis_xmcdzRowDeleted(this, new lis_xmcdzRowChangeEvent(((lis_xmcdzRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.lis_xmcdzRowDeleting != null)) {
                    this.lis_xmcdzRowDeleting(this, new lis_xmcdzRowChangeEvent(((lis_xmcdzRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void Removelis_xmcdzRow(lis_xmcdzRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSRptCommon ds = new DSRptCommon();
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
                attribute2.FixedValue = "lis_xmcdzDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}

#pragma warning restore 1591
