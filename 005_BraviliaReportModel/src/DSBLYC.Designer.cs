namespace Bravilia.Report.Model {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSBLYC")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSBLYC : global::System.Data.DataSet {
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class t_bljbxxbDataTable : global::System.Data.TypedTableBase<t_bljbxxbRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnFinterid = base.Columns["Finterid"];
                this.columnblbh = base.Columns["blbh"];
                this.columnybid = base.Columns["ybid"];
                this.columnsdtime = base.Columns["sdtime"];
                this.columnbrxm = base.Columns["brxm"];
                this.columnbrage = base.Columns["brage"];
                this.columnbrsex = base.Columns["brsex"];
                this.columnbrlxfs = base.Columns["brlxfs"];
                this.columnbrhf = base.Columns["brhf"];
                this.columnsjhospital = base.Columns["sjhospital"];
                this.columnjstime = base.Columns["jstime"];
                this.columnsjks = base.Columns["sjks"];
                this.columnsjdoctor = base.Columns["sjdoctor"];
                this.columnmzh = base.Columns["mzh"];
                this.columnzyh = base.Columns["zyh"];
                this.columncwh = base.Columns["cwh"];
                this.columnbzlbid = base.Columns["bzlbid"];
                this.columnsjbb = base.Columns["sjbb"];
                this.columnzzgs = base.Columns["zzgs"];
                this.columnlczd = base.Columns["lczd"];
                this.columnrysj = base.Columns["rysj"];
                this.columnblsj = base.Columns["blsj"];
                this.columnblzd = base.Columns["blzd"];
                this.columnremark = base.Columns["remark"];
                this.columnsf = base.Columns["sf"];
                this.columnsflb = base.Columns["sflb"];
                this.columnzddoctor = base.Columns["zddoctor"];
                this.columnfcdoctor = base.Columns["fcdoctor"];
                this.columnbgtime = base.Columns["bgtime"];
                this.columnzplj = base.Columns["zplj"];
                this.columnzpupdatelj = base.Columns["zpupdatelj"];
                this.columnblkid = base.Columns["blkid"];
                this.columnisout = base.Columns["isout"];
                this.columniscopy = base.Columns["iscopy"];
                this.columnblzdnew = base.Columns["blzdnew"];
                this.columnisprint = base.Columns["isprint"];
                this.columnprinttime = base.Columns["printtime"];
                this.columnshdoctor = base.Columns["shdoctor"];
                this.columnisimport = base.Columns["isimport"];
                this.columnshr = base.Columns["shr"];
                this.columnshj = base.Columns["shj"];
                this.columnissh = base.Columns["issh"];
                this.columnisck = base.Columns["isck"];
                this.columngcode = base.Columns["gcode"];
                this.columnpzs = base.Columns["pzs"];
                this.columnlks = base.Columns["lks"];
                this.columnisck_lk = base.Columns["isck_lk"];
                this.columngcode_lk = base.Columns["gcode_lk"];
                this.columnsh_bblx = base.Columns["sh_bblx"];
                this.columnsh_zlbw = base.Columns["sh_zlbw"];
                this.columnsh_zldx = base.Columns["sh_zldx"];
                this.columnsh_dtlx = base.Columns["sh_dtlx"];
                this.columnsh_zzxlx = base.Columns["sh_zzxlx"];
                this.columnsh_qy = base.Columns["sh_qy"];
                this.columnsh_jjcd = base.Columns["sh_jjcd"];
                this.columnsh_lbzx = base.Columns["sh_lbzx"];
                this.columnsh_fzlbb = base.Columns["sh_fzlbb"];
                this.columnsh_lszz = base.Columns["sh_lszz"];
                this.columnsh_bbzt = base.Columns["sh_bbzt"];
                this.columniscq = base.Columns["iscq"];
                this.columnlrr = base.Columns["lrr"];
                this.columnlrsj = base.Columns["lrsj"];
                this.columnbqh = base.Columns["bqh"];
                this.columnbbmyd = base.Columns["bbmyd"];
                this.columnbgbh = base.Columns["bgbh"];
                this.columnbrnl = base.Columns["brnl"];
                this.columnnllx = base.Columns["nllx"];
                this.columnpzr = base.Columns["pzr"];
                this.columncyrq = base.Columns["cyrq"];
                this.columnpsfs = base.Columns["psfs"];
                this.columntjdw = base.Columns["tjdw"];
                this.columntjbh = base.Columns["tjbh"];
                this.columnscdoctor = base.Columns["scdoctor"];
                this.columnxxly = base.Columns["xxly"];
                this.columnxxqr = base.Columns["xxqr"];
                this.columnpicfile = base.Columns["picfile"];
                this.columnjrr = base.Columns["jrr"];
                this.columnbglx = base.Columns["bglx"];
                this.columnzdztdx = base.Columns["zdztdx"];
                this.columnzplj1 = base.Columns["zplj1"];
                this.columnzplj2 = base.Columns["zplj2"];
                this.columnIsZDYSDisp = base.Columns["IsZDYSDisp"];
                this.columnIsSHYSDisp = base.Columns["IsSHYSDisp"];
                this.columnIsPZRDisp = base.Columns["IsPZRDisp"];
                this.columnjs1 = base.Columns["js1"];
                this.columnjs2 = base.Columns["js2"];
                this.columnjs3 = base.Columns["js3"];
                this.columnjs4 = base.Columns["js4"];
                this.columnjs5 = base.Columns["js5"];
                this.columnqtbb = base.Columns["qtbb"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnFinterid = new global::System.Data.DataColumn("Finterid", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinterid);
                this.columnblbh = new global::System.Data.DataColumn("blbh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnblbh);
                this.columnybid = new global::System.Data.DataColumn("ybid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnybid);
                this.columnsdtime = new global::System.Data.DataColumn("sdtime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsdtime);
                this.columnbrxm = new global::System.Data.DataColumn("brxm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrxm);
                this.columnbrage = new global::System.Data.DataColumn("brage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrage);
                this.columnbrsex = new global::System.Data.DataColumn("brsex", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrsex);
                this.columnbrlxfs = new global::System.Data.DataColumn("brlxfs", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrlxfs);
                this.columnbrhf = new global::System.Data.DataColumn("brhf", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrhf);
                this.columnsjhospital = new global::System.Data.DataColumn("sjhospital", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsjhospital);
                this.columnjstime = new global::System.Data.DataColumn("jstime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjstime);
                this.columnsjks = new global::System.Data.DataColumn("sjks", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsjks);
                this.columnsjdoctor = new global::System.Data.DataColumn("sjdoctor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsjdoctor);
                this.columnmzh = new global::System.Data.DataColumn("mzh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmzh);
                this.columnzyh = new global::System.Data.DataColumn("zyh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnzyh);
                this.columncwh = new global::System.Data.DataColumn("cwh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncwh);
                this.columnbzlbid = new global::System.Data.DataColumn("bzlbid", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbzlbid);
                this.columnsjbb = new global::System.Data.DataColumn("sjbb", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsjbb);
                this.columnzzgs = new global::System.Data.DataColumn("zzgs", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnzzgs);
                this.columnlczd = new global::System.Data.DataColumn("lczd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlczd);
                this.columnrysj = new global::System.Data.DataColumn("rysj", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrysj);
                this.columnblsj = new global::System.Data.DataColumn("blsj", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnblsj);
                this.columnblzd = new global::System.Data.DataColumn("blzd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnblzd);
                this.columnremark = new global::System.Data.DataColumn("remark", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnremark);
                this.columnsf = new global::System.Data.DataColumn("sf", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsf);
                this.columnsflb = new global::System.Data.DataColumn("sflb", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsflb);
                this.columnzddoctor = new global::System.Data.DataColumn("zddoctor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnzddoctor);
                this.columnfcdoctor = new global::System.Data.DataColumn("fcdoctor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnfcdoctor);
                this.columnbgtime = new global::System.Data.DataColumn("bgtime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbgtime);
                this.columnzplj = new global::System.Data.DataColumn("zplj", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnzplj);
                this.columnzpupdatelj = new global::System.Data.DataColumn("zpupdatelj", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnzpupdatelj);
                this.columnblkid = new global::System.Data.DataColumn("blkid", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnblkid);
                this.columnisout = new global::System.Data.DataColumn("isout", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisout);
                this.columniscopy = new global::System.Data.DataColumn("iscopy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columniscopy);
                this.columnblzdnew = new global::System.Data.DataColumn("blzdnew", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnblzdnew);
                this.columnisprint = new global::System.Data.DataColumn("isprint", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisprint);
                this.columnprinttime = new global::System.Data.DataColumn("printtime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprinttime);
                this.columnshdoctor = new global::System.Data.DataColumn("shdoctor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnshdoctor);
                this.columnisimport = new global::System.Data.DataColumn("isimport", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisimport);
                this.columnshr = new global::System.Data.DataColumn("shr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnshr);
                this.columnshj = new global::System.Data.DataColumn("shj", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnshj);
                this.columnissh = new global::System.Data.DataColumn("issh", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnissh);
                this.columnisck = new global::System.Data.DataColumn("isck", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisck);
                this.columngcode = new global::System.Data.DataColumn("gcode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngcode);
                this.columnpzs = new global::System.Data.DataColumn("pzs", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpzs);
                this.columnlks = new global::System.Data.DataColumn("lks", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlks);
                this.columnisck_lk = new global::System.Data.DataColumn("isck_lk", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisck_lk);
                this.columngcode_lk = new global::System.Data.DataColumn("gcode_lk", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngcode_lk);
                this.columnsh_bblx = new global::System.Data.DataColumn("sh_bblx", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsh_bblx);
                this.columnsh_zlbw = new global::System.Data.DataColumn("sh_zlbw", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsh_zlbw);
                this.columnsh_zldx = new global::System.Data.DataColumn("sh_zldx", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsh_zldx);
                this.columnsh_dtlx = new global::System.Data.DataColumn("sh_dtlx", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsh_dtlx);
                this.columnsh_zzxlx = new global::System.Data.DataColumn("sh_zzxlx", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsh_zzxlx);
                this.columnsh_qy = new global::System.Data.DataColumn("sh_qy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsh_qy);
                this.columnsh_jjcd = new global::System.Data.DataColumn("sh_jjcd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsh_jjcd);
                this.columnsh_lbzx = new global::System.Data.DataColumn("sh_lbzx", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsh_lbzx);
                this.columnsh_fzlbb = new global::System.Data.DataColumn("sh_fzlbb", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsh_fzlbb);
                this.columnsh_lszz = new global::System.Data.DataColumn("sh_lszz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsh_lszz);
                this.columnsh_bbzt = new global::System.Data.DataColumn("sh_bbzt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsh_bbzt);
                this.columniscq = new global::System.Data.DataColumn("iscq", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columniscq);
                this.columnlrr = new global::System.Data.DataColumn("lrr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlrr);
                this.columnlrsj = new global::System.Data.DataColumn("lrsj", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlrsj);
                this.columnbqh = new global::System.Data.DataColumn("bqh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbqh);
                this.columnbbmyd = new global::System.Data.DataColumn("bbmyd", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbbmyd);
                this.columnbgbh = new global::System.Data.DataColumn("bgbh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbgbh);
                this.columnbrnl = new global::System.Data.DataColumn("brnl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrnl);
                this.columnnllx = new global::System.Data.DataColumn("nllx", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnllx);
                this.columnpzr = new global::System.Data.DataColumn("pzr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpzr);
                this.columncyrq = new global::System.Data.DataColumn("cyrq", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncyrq);
                this.columnpsfs = new global::System.Data.DataColumn("psfs", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpsfs);
                this.columntjdw = new global::System.Data.DataColumn("tjdw", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntjdw);
                this.columntjbh = new global::System.Data.DataColumn("tjbh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntjbh);
                this.columnscdoctor = new global::System.Data.DataColumn("scdoctor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnscdoctor);
                this.columnxxly = new global::System.Data.DataColumn("xxly", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxxly);
                this.columnxxqr = new global::System.Data.DataColumn("xxqr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxxqr);
                this.columnpicfile = new global::System.Data.DataColumn("picfile", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpicfile);
                this.columnjrr = new global::System.Data.DataColumn("jrr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjrr);
                this.columnbglx = new global::System.Data.DataColumn("bglx", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbglx);
                this.columnzdztdx = new global::System.Data.DataColumn("zdztdx", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnzdztdx);
                this.columnzplj1 = new global::System.Data.DataColumn("zplj1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnzplj1);
                this.columnzplj2 = new global::System.Data.DataColumn("zplj2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnzplj2);
                this.columnIsZDYSDisp = new global::System.Data.DataColumn("IsZDYSDisp", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsZDYSDisp);
                this.columnIsSHYSDisp = new global::System.Data.DataColumn("IsSHYSDisp", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSHYSDisp);
                this.columnIsPZRDisp = new global::System.Data.DataColumn("IsPZRDisp", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsPZRDisp);
                this.columnjs1 = new global::System.Data.DataColumn("js1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjs1);
                this.columnjs2 = new global::System.Data.DataColumn("js2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjs2);
                this.columnjs3 = new global::System.Data.DataColumn("js3", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjs3);
                this.columnjs4 = new global::System.Data.DataColumn("js4", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjs4);
                this.columnjs5 = new global::System.Data.DataColumn("js5", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjs5);
                this.columnqtbb = new global::System.Data.DataColumn("qtbb", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnqtbb);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnFinterid}, true));
                this.columnFinterid.AutoIncrement = true;
                this.columnFinterid.AllowDBNull = false;
                this.columnFinterid.ReadOnly = true;
                this.columnFinterid.Unique = true;
                this.columnblbh.MaxLength = 20;
                this.columnybid.MaxLength = 12;
                this.columnbrxm.MaxLength = 20;
                this.columnbrlxfs.MaxLength = 80;
                this.columnsjhospital.MaxLength = 40;
                this.columnjstime.AllowDBNull = false;
                this.columnsjks.MaxLength = 40;
                this.columnsjdoctor.MaxLength = 200;
                this.columnmzh.MaxLength = 20;
                this.columnzyh.MaxLength = 20;
                this.columncwh.MaxLength = 20;
                this.columnbzlbid.AllowDBNull = false;
                this.columnsjbb.MaxLength = 100;
                this.columnzzgs.MaxLength = 20;
                this.columnlczd.MaxLength = 400;
                this.columnrysj.MaxLength = 2147483647;
                this.columnblsj.MaxLength = 400;
                this.columnblzd.MaxLength = 2147483647;
                this.columnremark.MaxLength = 400;
                this.columnsflb.MaxLength = 4;
                this.columnzddoctor.MaxLength = 200;
                this.columnfcdoctor.MaxLength = 200;
                this.columnzplj.MaxLength = 255;
                this.columnzpupdatelj.MaxLength = 255;
                this.columnisout.MaxLength = 2;
                this.columniscopy.MaxLength = 2;
                this.columnblzdnew.MaxLength = 2147483647;
                this.columnisprint.MaxLength = 1;
                this.columnshdoctor.MaxLength = 200;
                this.columnshr.MaxLength = 100;
                this.columnisck.MaxLength = 1;
                this.columngcode.MaxLength = 20;
                this.columnisck_lk.MaxLength = 1;
                this.columngcode_lk.MaxLength = 20;
                this.columnsh_bblx.MaxLength = 50;
                this.columnsh_zlbw.MaxLength = 50;
                this.columnsh_zldx.MaxLength = 50;
                this.columnsh_dtlx.MaxLength = 50;
                this.columnsh_zzxlx.MaxLength = 50;
                this.columnsh_qy.MaxLength = 50;
                this.columnsh_jjcd.MaxLength = 50;
                this.columnsh_lbzx.MaxLength = 100;
                this.columnsh_fzlbb.MaxLength = 50;
                this.columnsh_lszz.MaxLength = 100;
                this.columnsh_bbzt.MaxLength = 10;
                this.columniscq.MaxLength = 1;
                this.columnlrr.MaxLength = 10;
                this.columnbqh.MaxLength = 20;
                this.columnbbmyd.MaxLength = 1;
                this.columnbgbh.MaxLength = 20;
                this.columnbrnl.MaxLength = 10;
                this.columnnllx.MaxLength = 1;
                this.columnpzr.MaxLength = 200;
                this.columnpsfs.MaxLength = 1;
                this.columntjdw.MaxLength = 50;
                this.columntjbh.MaxLength = 20;
                this.columnscdoctor.MaxLength = 200;
                this.columnxxly.MaxLength = 1;
                this.columnxxqr.MaxLength = 1;
                this.columnpicfile.MaxLength = 100;
                this.columnjrr.MaxLength = 10;
                this.columnbglx.MaxLength = 10;
                this.columnqtbb.MaxLength = 100;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public t_bljbxxbRow Newt_bljbxxbRow() {
                return ((t_bljbxxbRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new t_bljbxxbRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(t_bljbxxbRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.t_bljbxxbRowChanged != null)) {
                    this.t_bljbxxbRowChanged(this, new t_bljbxxbRowChangeEvent(((t_bljbxxbRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.t_bljbxxbRowChanging != null)) {
                    this.t_bljbxxbRowChanging(this, new t_bljbxxbRowChangeEvent(((t_bljbxxbRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.t_bljbxxbRowDeleted != null)) {
                    this.t_bljbxxbRowDeleted(this, new t_bljbxxbRowChangeEvent(((t_bljbxxbRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.t_bljbxxbRowDeleting != null)) {
                    this.t_bljbxxbRowDeleting(this, new t_bljbxxbRowChangeEvent(((t_bljbxxbRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void Removet_bljbxxbRow(t_bljbxxbRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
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
                attribute2.FixedValue = "t_bljbxxbDataTable";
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
        
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class lis_ycbDataTable : global::System.Data.TypedTableBase<lis_ycbRow> {
            
            private global::System.Data.DataColumn columnyqdh;
            
            private global::System.Data.DataColumn columncdrq;
            
            private global::System.Data.DataColumn columnybbh;
            
            private global::System.Data.DataColumn columnycyy;
            
            private global::System.Data.DataColumn columnycnr;
            
            private global::System.Data.DataColumn columnxcbgsj;
            
            private lis_ycbRowChangeEventHandler lis_ycbRowChanging;
            
            private lis_ycbRowChangeEventHandler lis_ycbRowChanged;
            
            private lis_ycbRowChangeEventHandler lis_ycbRowDeleting;

            private lis_ycbRowChangeEventHandler lis_ycbRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public lis_ycbDataTable() {
                this.TableName = "lis_ycb";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
        }
    }
}

#pragma warning restore 1591
