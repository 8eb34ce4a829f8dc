namespace Bravilia.Report.Model {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSRptCommon")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSRptCommon : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class lis_ybxxDataTable : global::System.Data.TypedTableBase<lis_ybxxRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnyqdh = new global::System.Data.DataColumn("yqdh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnyqdh);
                this.columncdrq = new global::System.Data.DataColumn("cdrq", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncdrq);
                this.columnybbh = new global::System.Data.DataColumn("ybbh", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnybbh);
                this.columnybid = new global::System.Data.DataColumn("ybid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnybid);
                this.columnbrlb = new global::System.Data.DataColumn("brlb", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrlb);
                this.columnbyh = new global::System.Data.DataColumn("byh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbyh);
                this.columnbrxm = new global::System.Data.DataColumn("brxm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrxm);
                this.columnbrxb = new global::System.Data.DataColumn("brxb", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrxb);
                this.columnbrnl = new global::System.Data.DataColumn("brnl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrnl);
                this.columnnllx = new global::System.Data.DataColumn("nllx", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnllx);
                this.columnbrkb = new global::System.Data.DataColumn("brkb", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrkb);
                this.columnbrch = new global::System.Data.DataColumn("brch", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrch);
                this.columnbbzl = new global::System.Data.DataColumn("bbzl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbbzl);
                this.columncyrq = new global::System.Data.DataColumn("cyrq", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncyrq);
                this.columnlczd = new global::System.Data.DataColumn("lczd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlczd);
                this.columnsjys = new global::System.Data.DataColumn("sjys", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsjys);
                this.columnjyys = new global::System.Data.DataColumn("jyys", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjyys);
                this.columnshys = new global::System.Data.DataColumn("shys", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnshys);
                this.columnjymd = new global::System.Data.DataColumn("jymd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjymd);
                this.columnjymdmc = new global::System.Data.DataColumn("jymdmc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjymdmc);
                this.columnbgrq = new global::System.Data.DataColumn("bgrq", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbgrq);
                this.columnybzt = new global::System.Data.DataColumn("ybzt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnybzt);
                this.columnsfzt = new global::System.Data.DataColumn("sfzt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsfzt);
                this.columnybsf = new global::System.Data.DataColumn("ybsf", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnybsf);
                this.columngzl = new global::System.Data.DataColumn("gzl", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngzl);
                this.columnjbh = new global::System.Data.DataColumn("jbh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjbh);
                this.columnbeizhu = new global::System.Data.DataColumn("beizhu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbeizhu);
                this.columnlastmodify = new global::System.Data.DataColumn("lastmodify", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlastmodify);
                this.columnbrxz = new global::System.Data.DataColumn("brxz", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrxz);
                this.columnbrxh = new global::System.Data.DataColumn("brxh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrxh);
                this.columnsrys = new global::System.Data.DataColumn("srys", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsrys);
                this.columnbgys = new global::System.Data.DataColumn("bgys", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbgys);
                this.columnsendzt = new global::System.Data.DataColumn("sendzt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsendzt);
                this.columnbrbq = new global::System.Data.DataColumn("brbq", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrbq);
                this.columnkhks = new global::System.Data.DataColumn("khks", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnkhks);
                this.columnprintcs = new global::System.Data.DataColumn("printcs", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprintcs);
                this.columnrkbz = new global::System.Data.DataColumn("rkbz", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrkbz);
                this.columnzkybsf = new global::System.Data.DataColumn("zkybsf", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnzkybsf);
                this.columnbljchao = new global::System.Data.DataColumn("bljchao", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbljchao);
                this.columnsampleid = new global::System.Data.DataColumn("sampleid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsampleid);
                this.columnuncheck = new global::System.Data.DataColumn("uncheck", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnuncheck);
                this.columnyhzt = new global::System.Data.DataColumn("yhzt", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnyhzt);
                this.columnprinttime = new global::System.Data.DataColumn("printtime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprinttime);
                this.columnisym = new global::System.Data.DataColumn("isym", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisym);
                this.columnymbeizhu = new global::System.Data.DataColumn("ymbeizhu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnymbeizhu);
                this.columnLabRemark = new global::System.Data.DataColumn("LabRemark", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLabRemark);
                this.columnisautosend = new global::System.Data.DataColumn("isautosend", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisautosend);
                this.columnischange = new global::System.Data.DataColumn("ischange", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnischange);
                this.columnshbh = new global::System.Data.DataColumn("shbh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnshbh);
                this.columnisxxout = new global::System.Data.DataColumn("isxxout", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisxxout);
                this.columnfsr = new global::System.Data.DataColumn("fsr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnfsr);
                this.columnfstime = new global::System.Data.DataColumn("fstime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnfstime);
                this.columncjtime = new global::System.Data.DataColumn("cjtime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncjtime);
                this.columnxy = new global::System.Data.DataColumn("xy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxy);
                this.columnxmstring = new global::System.Data.DataColumn("xmstring", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmstring);
                this.columnoldlsh = new global::System.Data.DataColumn("oldlsh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnoldlsh);
                this.columnqclid = new global::System.Data.DataColumn("qclid", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnqclid);
                this.columncdate = new global::System.Data.DataColumn("cdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncdate);
                this.columnyytm = new global::System.Data.DataColumn("yytm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnyytm);
                this.columnbrphone = new global::System.Data.DataColumn("brphone", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrphone);
                this.columnsfzy = new global::System.Data.DataColumn("sfzy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsfzy);
                this.columnshfs = new global::System.Data.DataColumn("shfs", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnshfs);
                this.columncreaterq = new global::System.Data.DataColumn("createrq", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncreaterq);
                this.columnver = new global::System.Data.DataColumn("ver", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnver);
                this.columncomputer = new global::System.Data.DataColumn("computer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncomputer);
                this.columnistj = new global::System.Data.DataColumn("istj", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnistj);
                this.columnbraddress = new global::System.Data.DataColumn("braddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbraddress);
                this.columncjr = new global::System.Data.DataColumn("cjr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncjr);
                this.columnbgbh = new global::System.Data.DataColumn("bgbh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbgbh);
                this.columnpdf = new global::System.Data.DataColumn("pdf", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpdf);
                this.columnxxly = new global::System.Data.DataColumn("xxly", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxxly);
                this.columnxxqr = new global::System.Data.DataColumn("xxqr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxxqr);
                this.columnxmly = new global::System.Data.DataColumn("xmly", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmly);
                this.columnxmqr = new global::System.Data.DataColumn("xmqr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxmqr);
                this.columnrepno = new global::System.Data.DataColumn("repno", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrepno);
                this.columnapprover = new global::System.Data.DataColumn("approver", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnapprover);
                this.columnjczyz = new global::System.Data.DataColumn("jczyz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjczyz);
                this.columnbbzt = new global::System.Data.DataColumn("bbzt", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbbzt);
                this.columnjgzt = new global::System.Data.DataColumn("jgzt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjgzt);
                this.columnisprint = new global::System.Data.DataColumn("isprint", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisprint);
                this.columnracktime = new global::System.Data.DataColumn("racktime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnracktime);
                this.columnrecuser = new global::System.Data.DataColumn("recuser", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecuser);
                this.columntransuser = new global::System.Data.DataColumn("transuser", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntransuser);
                this.columnflag_send = new global::System.Data.DataColumn("flag_send", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnflag_send);
                this.columntszt = new global::System.Data.DataColumn("tszt", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntszt);
                this.columnsort_print = new global::System.Data.DataColumn("sort_print", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsort_print);
                this.columnpnameen = new global::System.Data.DataColumn("pnameen", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpnameen);
                this.columnfullname = new global::System.Data.DataColumn("fullname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnfullname);
                this.columnpatientid = new global::System.Data.DataColumn("patientid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpatientid);
                this.columnqxjc = new global::System.Data.DataColumn("qxjc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnqxjc);
                this.columnplace = new global::System.Data.DataColumn("place", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnplace);
                this.columnbglx = new global::System.Data.DataColumn("bglx", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbglx);
                this.columnprintfs = new global::System.Data.DataColumn("printfs", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprintfs);
                this.columnybzt_Name = new global::System.Data.DataColumn("ybzt_Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnybzt_Name);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnyqdh,
                                this.columncdrq,
                                this.columnybbh}, true));
                this.columnyqdh.AllowDBNull = false;
                this.columnyqdh.MaxLength = 10;
                this.columncdrq.AllowDBNull = false;
                this.columnybbh.AllowDBNull = false;
                this.columnybid.MaxLength = 12;
                this.columnbrlb.MaxLength = 10;
                this.columnbyh.MaxLength = 100;
                this.columnbrxm.MaxLength = 20;
                this.columnbrxb.MaxLength = 1;
                this.columnbrnl.MaxLength = 10;
                this.columnnllx.MaxLength = 1;
                this.columnbrkb.MaxLength = 10;
                this.columnbrch.MaxLength = 10;
                this.columnbbzl.MaxLength = 10;
                this.columnlczd.MaxLength = 40;
                this.columnsjys.MaxLength = 40;
                this.columnjyys.MaxLength = 10;
                this.columnshys.MaxLength = 10;
                this.columnjymd.MaxLength = 50;
                this.columnjymdmc.MaxLength = 100;
                this.columnybzt.MaxLength = 1;
                this.columnsfzt.MaxLength = 1;
                this.columnjbh.MaxLength = 20;
                this.columnbeizhu.MaxLength = 200;
                this.columnbrxh.MaxLength = 36;
                this.columnsrys.MaxLength = 16;
                this.columnbgys.MaxLength = 16;
                this.columnsendzt.MaxLength = 1;
                this.columnbrbq.MaxLength = 20;
                this.columnkhks.MaxLength = 20;
                this.columnprintcs.MaxLength = 4;
                this.columnbljchao.MaxLength = 20;
                this.columnsampleid.MaxLength = 10;
                this.columnuncheck.MaxLength = 1;
                this.columnymbeizhu.MaxLength = 1000;
                this.columnLabRemark.MaxLength = 1200;
                this.columnischange.MaxLength = 1;
                this.columnshbh.MaxLength = 10;
                this.columnisxxout.MaxLength = 1;
                this.columnfsr.MaxLength = 10;
                this.columnxy.MaxLength = 1;
                this.columnxmstring.MaxLength = 1000;
                this.columnoldlsh.MaxLength = 10;
                this.columnyytm.MaxLength = 50;
                this.columnbrphone.MaxLength = 20;
                this.columnsfzy.MaxLength = 1;
                this.columnshfs.MaxLength = 10;
                this.columnver.MaxLength = 20;
                this.columncomputer.MaxLength = 20;
                this.columnbraddress.MaxLength = 100;
                this.columncjr.MaxLength = 10;
                this.columnbgbh.MaxLength = 20;
                this.columnpdf.MaxLength = 1;
                this.columnxxly.MaxLength = 2;
                this.columnxxqr.MaxLength = 1;
                this.columnxmly.MaxLength = 2;
                this.columnxmqr.MaxLength = 1;
                this.columnrepno.MaxLength = 50;
                this.columnapprover.MaxLength = 20;
                this.columnjczyz.MaxLength = 32;
                this.columnjgzt.MaxLength = 1;
                this.columnisprint.MaxLength = 1;
                this.columnrecuser.MaxLength = 20;
                this.columntransuser.MaxLength = 20;
                this.columnpnameen.MaxLength = 50;
                this.columnfullname.MaxLength = 80;
                this.columnpatientid.MaxLength = 30;
                this.columnqxjc.MaxLength = 1;
                this.columnplace.MaxLength = 20;
                this.columnbglx.MaxLength = 10;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public lis_ybxxRow Newlis_ybxxRow() {
                return ((lis_ybxxRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new lis_ybxxRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(lis_ybxxRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.lis_ybxxRowChanged != null)) {
                    this.lis_ybxxRowChanged(this, new lis_ybxxRowChangeEvent(((lis_ybxxRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.lis_ybxxRowChanging != null)) {
                    this.lis_ybxxRowChanging(this, new lis_ybxxRowChangeEvent(((lis_ybxxRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.lis_ybxxRowDeleted != null)) {
                    this.lis_ybxxRowDeleted(this, new lis_ybxxRowChangeEvent(((lis_ybxxRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.lis_ybxxRowDeleting != null)) {
                    this.lis_ybxxRowDeleting(this, new lis_ybxxRowChangeEvent(((lis_ybxxRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void Removelis_ybxxRow(lis_ybxxRow row) {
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
                attribute2.FixedValue = "lis_ybxxDataTable";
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
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class lis_xmcdzRow : global::System.Data.DataRow {
            
            private lis_xmcdzDataTable tablelis_xmcdz;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal lis_xmcdzRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablelis_xmcdz = ((lis_xmcdzDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string yqdh {
                get {
                    return ((string)(this[this.tablelis_xmcdz.yqdhColumn]));
                }
                set {
                    this[this.tablelis_xmcdz.yqdhColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public System.DateTime cdrq {
                get {
                    return ((global::System.DateTime)(this[this.tablelis_xmcdz.cdrqColumn]));
                }
                set {
                    this[this.tablelis_xmcdz.cdrqColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int ybbh {
                get {
                    return ((int)(this[this.tablelis_xmcdz.ybbhColumn]));
                }
                set {
                    this[this.tablelis_xmcdz.ybbhColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string xmdh {
                get {
                    return ((string)(this[this.tablelis_xmcdz.xmdhColumn]));
                }
                set {
                    this[this.tablelis_xmcdz.xmdhColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string xmbh {
                get {
                    try {
                        return ((string)(this[this.tablelis_xmcdz.xmbhColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'xmbh\' in table \'lis_xmcdz\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelis_xmcdz.xmbhColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string xmcdz {
                get {
                    try {
                        return ((string)(this[this.tablelis_xmcdz.xmcdzColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'xmcdz\' in table \'lis_xmcdz\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelis_xmcdz.xmcdzColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string gdbj {
                get {
                    try {
                        return ((string)(this[this.tablelis_xmcdz.gdbjColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'gdbj\' in table \'lis_xmcdz\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelis_xmcdz.gdbjColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string _operator {
                get {
                    try {
                        return ((string)(this[this.tablelis_xmcdz.operatorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'operator\' in table \'lis_xmcdz\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelis_xmcdz.operatorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string yscdz {
                get {
                    try {
                        return ((string)(this[this.tablelis_xmcdz.yscdzColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'yscdz\' in table \'lis_xmcdz\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelis_xmcdz.yscdzColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ckz {
                get {
                    try {
                        return ((string)(this[this.tablelis_xmcdz.ckzColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ckz\' in table \'lis_xmcdz\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelis_xmcdz.ckzColumn] = value;
                }
            }
        }
    }
}
