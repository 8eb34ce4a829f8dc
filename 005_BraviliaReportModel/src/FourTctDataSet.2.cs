// Typed DataSet FourTctDataSet: the generated pieces that FourTctDataSet.cs leaves out.
namespace Bravilia.Report.Model {

	public partial class FourTctDataSet : System.Data.DataSet {

		/// <summary>
		/// Cached reference to the single table. InitClass sets it on construction, InitVars
		/// re-reads it after Clone, and the Tct_View_Four property returns it.
		/// </summary>
		private Tct_View_FourDataTable tableTct_View_Four;

		/// <summary>
		/// InitClass runs between BeginInit and EndInit, the ISupportInitialize pair of DataSet, so
		/// the table is added while the DataSet is initializing. A new FourTctDataSet holds the
		/// Tct_View_Four table with its 62 columns and no rows.
		/// </summary>
		public FourTctDataSet() {
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		/// <summary>
		/// Returns the cached field rather than looking the table up, so it is right only while the
		/// field matches Tables["Tct_View_Four"]. It is null when InitVars finds no table of that
		/// name.
		/// </summary>
		public Tct_View_FourDataTable Tct_View_Four { get { return this.tableTct_View_Four; } }

		/// <summary>
		/// base.Clone copies the schema but not the rows and, as the cast requires, yields a
		/// FourTctDataSet. InitVars then points the copy's field at the table held in the copy's
		/// own Tables, so Tct_View_Four on the copy returns the copy's table.
		/// </summary>
		public override System.Data.DataSet Clone() {
			FourTctDataSet cln = ((FourTctDataSet)(base.Clone()));
			cln.InitVars();
			return cln;
		}

		/// <summary>
		/// Looks the table up by name. If it is missing, the field becomes null and the column
		/// refresh is skipped. If a table of that name is not a Tct_View_FourDataTable, the cast
		/// throws InvalidCastException.
		/// </summary>
		internal void InitVars() {
			this.tableTct_View_Four = ((Tct_View_FourDataTable)(base.Tables["Tct_View_Four"]));
			if ((this.tableTct_View_Four != null)) {
				this.tableTct_View_Four.InitVars();
			}
		}

		/// <summary>
		/// Called only from the constructor, before EndInit: names the DataSet, then creates and
		/// adds its one table.
		/// </summary>
		private void InitClass() {
			this.DataSetName = "FourTctDataSet";
			// The XML namespace that WriteXml and GetXmlSchema put on the data and schema this
			// DataSet writes.
			this.Namespace = "http://tempuri.org/FourTctDataSet.xsd";
			// The field and Tables hold the same object, so the typed property and
			// Tables["Tct_View_Four"] return one table.
			this.tableTct_View_Four = new Tct_View_FourDataTable();
			base.Tables.Add(this.tableTct_View_Four);
		}

		public partial class Tct_View_FourDataTable : System.Data.TypedTableBase<Tct_View_FourRow> {

			/// <summary>
			/// Cached column objects for 54 of the table's 62 columns. Each is assigned where
			/// InitClass adds the column and re-read by name in InitVars after a clone; the
			/// accessors below return them.
			/// </summary>
			private System.Data.DataColumn columnisprint;
			private System.Data.DataColumn columns1;
			private System.Data.DataColumn columns2;
			private System.Data.DataColumn columns3;
			private System.Data.DataColumn columns4;
			private System.Data.DataColumn columns5;
			private System.Data.DataColumn columns6;
			private System.Data.DataColumn columns7;
			private System.Data.DataColumn columns8;
			private System.Data.DataColumn columns9;
			private System.Data.DataColumn columns10;
			private System.Data.DataColumn columns11;
			private System.Data.DataColumn columns12;
			private System.Data.DataColumn columns13;
			private System.Data.DataColumn columns14;
			private System.Data.DataColumn columns15;
			private System.Data.DataColumn columns16;
			private System.Data.DataColumn columns17;
			private System.Data.DataColumn columns18;
			private System.Data.DataColumn columns19;
			private System.Data.DataColumn columns20;
			private System.Data.DataColumn columns21;
			private System.Data.DataColumn columns22;
			private System.Data.DataColumn columns23;
			private System.Data.DataColumn columns24;
			private System.Data.DataColumn columns25;
			private System.Data.DataColumn columns26;
			private System.Data.DataColumn columns27;
			private System.Data.DataColumn columns28;
			private System.Data.DataColumn columns29;
			private System.Data.DataColumn columns30;
			private System.Data.DataColumn columns31;
			private System.Data.DataColumn columns32;
			private System.Data.DataColumn columns33;
			private System.Data.DataColumn columns34;
			private System.Data.DataColumn columnpic1;
			private System.Data.DataColumn columnQt;
			private System.Data.DataColumn columnXbblxzd;
			private System.Data.DataColumn columnbrdh;
			private System.Data.DataColumn columnmzh;
			private System.Data.DataColumn columnlczd;
			private System.Data.DataColumn columnbgbh;
			private System.Data.DataColumn columnBbmyd;
			private System.Data.DataColumn columnXbl;
			private System.Data.DataColumn columnjgxb;
			private System.Data.DataColumn columnhsxb;
			private System.Data.DataColumn columnhxb;
			private System.Data.DataColumn columndzgr;
			private System.Data.DataColumn columnmjgr;
			private System.Data.DataColumn columnfxjgr;
			private System.Data.DataColumn columnhpvgr;
			private System.Data.DataColumn columnpzbd;
			private System.Data.DataColumn columnqtgr;
			private System.Data.DataColumn columnfcdoctor;

			/// <summary>
			/// Internal, so code outside this assembly cannot call it directly; the DataSet's
			/// InitClass and CreateInstance use it. The name is set before InitClass, so the
			/// columns go into a table already called Tct_View_Four, the name the DataSet's
			/// InitVars looks up.
			/// </summary>
			internal Tct_View_FourDataTable() {
				this.TableName = "Tct_View_Four";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

			/// <summary>
			/// Each accessor returns a cached column for indexing rows, as in row[table.s1Column],
			/// and is null when InitVars found no column of that name. The eight leading columns,
			/// finterid to IsPZRDisp, have no accessor and are reached by name through Columns.
			/// </summary>
			public System.Data.DataColumn isprintColumn { get { return this.columnisprint; } }
			public System.Data.DataColumn s1Column { get { return this.columns1; } }
			public System.Data.DataColumn s2Column { get { return this.columns2; } }
			public System.Data.DataColumn s3Column { get { return this.columns3; } }
			public System.Data.DataColumn s4Column { get { return this.columns4; } }
			public System.Data.DataColumn s5Column { get { return this.columns5; } }
			public System.Data.DataColumn s6Column { get { return this.columns6; } }
			public System.Data.DataColumn s7Column { get { return this.columns7; } }
			public System.Data.DataColumn s8Column { get { return this.columns8; } }
			public System.Data.DataColumn s9Column { get { return this.columns9; } }
			public System.Data.DataColumn s10Column { get { return this.columns10; } }
			public System.Data.DataColumn s11Column { get { return this.columns11; } }
			public System.Data.DataColumn s12Column { get { return this.columns12; } }
			public System.Data.DataColumn s13Column { get { return this.columns13; } }
			public System.Data.DataColumn s14Column { get { return this.columns14; } }
			public System.Data.DataColumn s15Column { get { return this.columns15; } }
			public System.Data.DataColumn s16Column { get { return this.columns16; } }
			public System.Data.DataColumn s17Column { get { return this.columns17; } }
			public System.Data.DataColumn s18Column { get { return this.columns18; } }
			public System.Data.DataColumn s19Column { get { return this.columns19; } }
			public System.Data.DataColumn s20Column { get { return this.columns20; } }
			public System.Data.DataColumn s21Column { get { return this.columns21; } }
			public System.Data.DataColumn s22Column { get { return this.columns22; } }
			public System.Data.DataColumn s23Column { get { return this.columns23; } }
			public System.Data.DataColumn s24Column { get { return this.columns24; } }
			public System.Data.DataColumn s25Column { get { return this.columns25; } }
			public System.Data.DataColumn s26Column { get { return this.columns26; } }
			public System.Data.DataColumn s27Column { get { return this.columns27; } }
			public System.Data.DataColumn s28Column { get { return this.columns28; } }
			public System.Data.DataColumn s29Column { get { return this.columns29; } }
			public System.Data.DataColumn s30Column { get { return this.columns30; } }
			public System.Data.DataColumn s31Column { get { return this.columns31; } }
			public System.Data.DataColumn s32Column { get { return this.columns32; } }
			public System.Data.DataColumn s33Column { get { return this.columns33; } }
			public System.Data.DataColumn s34Column { get { return this.columns34; } }
			public System.Data.DataColumn pic1Column { get { return this.columnpic1; } }
			public System.Data.DataColumn QtColumn { get { return this.columnQt; } }
			public System.Data.DataColumn XbblxzdColumn { get { return this.columnXbblxzd; } }
			public System.Data.DataColumn brdhColumn { get { return this.columnbrdh; } }
			public System.Data.DataColumn mzhColumn { get { return this.columnmzh; } }
			public System.Data.DataColumn lczdColumn { get { return this.columnlczd; } }
			public System.Data.DataColumn bgbhColumn { get { return this.columnbgbh; } }
			public System.Data.DataColumn BbmydColumn { get { return this.columnBbmyd; } }
			public System.Data.DataColumn XblColumn { get { return this.columnXbl; } }
			public System.Data.DataColumn jgxbColumn { get { return this.columnjgxb; } }
			public System.Data.DataColumn hsxbColumn { get { return this.columnhsxb; } }
			public System.Data.DataColumn hxbColumn { get { return this.columnhxb; } }
			public System.Data.DataColumn dzgrColumn { get { return this.columndzgr; } }
			public System.Data.DataColumn mjgrColumn { get { return this.columnmjgr; } }
			public System.Data.DataColumn fxjgrColumn { get { return this.columnfxjgr; } }
			public System.Data.DataColumn hpvgrColumn { get { return this.columnhpvgr; } }
			public System.Data.DataColumn pzbdColumn { get { return this.columnpzbd; } }
			public System.Data.DataColumn qtgrColumn { get { return this.columnqtgr; } }
			public System.Data.DataColumn fcdoctorColumn { get { return this.columnfcdoctor; } }

			/// <summary>
			/// DataTable.Clone gets the new table from CreateInstance, so the copy is a
			/// Tct_View_FourDataTable and the cast holds. InitVars then reads the column fields
			/// from the copy's own Columns, so its accessors return its own columns.
			/// </summary>
			public override System.Data.DataTable Clone() {
				Tct_View_FourDataTable cln = ((Tct_View_FourDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}

			/// <summary>
			/// DataTable calls this when it needs a fresh table of this type, as Clone does;
			/// returning the typed table keeps clones typed.
			/// </summary>
			protected override System.Data.DataTable CreateInstance() {
				return new Tct_View_FourDataTable();
			}

			/// <summary>
			/// The Columns indexer returns null for a name the table lacks, so a schema without one
			/// of these columns leaves that accessor null instead of throwing. The eight leading
			/// columns are neither cached nor looked up.
			/// </summary>
			internal void InitVars() {
				this.columnisprint = base.Columns["isprint"];
				this.columns1 = base.Columns["s1"];
				this.columns2 = base.Columns["s2"];
				this.columns3 = base.Columns["s3"];
				this.columns4 = base.Columns["s4"];
				this.columns5 = base.Columns["s5"];
				this.columns6 = base.Columns["s6"];
				this.columns7 = base.Columns["s7"];
				this.columns8 = base.Columns["s8"];
				this.columns9 = base.Columns["s9"];
				this.columns10 = base.Columns["s10"];
				this.columns11 = base.Columns["s11"];
				this.columns12 = base.Columns["s12"];
				this.columns13 = base.Columns["s13"];
				this.columns14 = base.Columns["s14"];
				this.columns15 = base.Columns["s15"];
				this.columns16 = base.Columns["s16"];
				this.columns17 = base.Columns["s17"];
				this.columns18 = base.Columns["s18"];
				this.columns19 = base.Columns["s19"];
				this.columns20 = base.Columns["s20"];
				this.columns21 = base.Columns["s21"];
				this.columns22 = base.Columns["s22"];
				this.columns23 = base.Columns["s23"];
				this.columns24 = base.Columns["s24"];
				this.columns25 = base.Columns["s25"];
				this.columns26 = base.Columns["s26"];
				this.columns27 = base.Columns["s27"];
				this.columns28 = base.Columns["s28"];
				this.columns29 = base.Columns["s29"];
				this.columns30 = base.Columns["s30"];
				this.columns31 = base.Columns["s31"];
				this.columns32 = base.Columns["s32"];
				this.columns33 = base.Columns["s33"];
				this.columns34 = base.Columns["s34"];
				this.columnpic1 = base.Columns["pic1"];
				this.columnQt = base.Columns["Qt"];
				this.columnXbblxzd = base.Columns["Xbblxzd"];
				this.columnbrdh = base.Columns["brdh"];
				this.columnmzh = base.Columns["mzh"];
				this.columnlczd = base.Columns["lczd"];
				this.columnbgbh = base.Columns["bgbh"];
				this.columnBbmyd = base.Columns["Bbmyd"];
				this.columnXbl = base.Columns["Xbl"];
				this.columnjgxb = base.Columns["jgxb"];
				this.columnhsxb = base.Columns["hsxb"];
				this.columnhxb = base.Columns["hxb"];
				this.columndzgr = base.Columns["dzgr"];
				this.columnmjgr = base.Columns["mjgr"];
				this.columnfxjgr = base.Columns["fxjgr"];
				this.columnhpvgr = base.Columns["hpvgr"];
				this.columnpzbd = base.Columns["pzbd"];
				this.columnqtgr = base.Columns["qtgr"];
				this.columnfcdoctor = base.Columns["fcdoctor"];
			}

			/// <summary>
			/// Adds the 62 columns in a fixed order, which sets their ordinals: finterid is 0,
			/// isprint 8, s1 to s34 are 9 to 42, pic1 43 and fcdoctor 61. Fill matches result-set
			/// columns to these by name, while positional reads such as row[9] depend on the order.
			/// Adding a name twice throws DuplicateNameException.
			/// </summary>
			private void InitClass() {
				// These eight columns get no cached field. finterid is the only int column; every
				// other column of the table holds strings.
				base.Columns.Add("finterid", typeof(int));
				base.Columns.Add("ybid", typeof(string));
				base.Columns.Add("report", typeof(string));
				base.Columns.Add("tplj", typeof(string));
				base.Columns.Add("zddoctor", typeof(string));
				base.Columns.Add("pzr", typeof(string));
				base.Columns.Add("IsZDYSDisp", typeof(string));
				base.Columns.Add("IsPZRDisp", typeof(string));
				// Columns.Add returns the new DataColumn, so each line both adds the column and
				// caches it.
				this.columnisprint = base.Columns.Add("isprint", typeof(string));
				this.columns1 = base.Columns.Add("s1", typeof(string));
				this.columns2 = base.Columns.Add("s2", typeof(string));
				this.columns3 = base.Columns.Add("s3", typeof(string));
				this.columns4 = base.Columns.Add("s4", typeof(string));
				this.columns5 = base.Columns.Add("s5", typeof(string));
				this.columns6 = base.Columns.Add("s6", typeof(string));
				this.columns7 = base.Columns.Add("s7", typeof(string));
				this.columns8 = base.Columns.Add("s8", typeof(string));
				this.columns9 = base.Columns.Add("s9", typeof(string));
				this.columns10 = base.Columns.Add("s10", typeof(string));
				this.columns11 = base.Columns.Add("s11", typeof(string));
				this.columns12 = base.Columns.Add("s12", typeof(string));
				this.columns13 = base.Columns.Add("s13", typeof(string));
				this.columns14 = base.Columns.Add("s14", typeof(string));
				this.columns15 = base.Columns.Add("s15", typeof(string));
				this.columns16 = base.Columns.Add("s16", typeof(string));
				this.columns17 = base.Columns.Add("s17", typeof(string));
				this.columns18 = base.Columns.Add("s18", typeof(string));
				this.columns19 = base.Columns.Add("s19", typeof(string));
				this.columns20 = base.Columns.Add("s20", typeof(string));
				this.columns21 = base.Columns.Add("s21", typeof(string));
				this.columns22 = base.Columns.Add("s22", typeof(string));
				this.columns23 = base.Columns.Add("s23", typeof(string));
				this.columns24 = base.Columns.Add("s24", typeof(string));
				this.columns25 = base.Columns.Add("s25", typeof(string));
				this.columns26 = base.Columns.Add("s26", typeof(string));
				this.columns27 = base.Columns.Add("s27", typeof(string));
				this.columns28 = base.Columns.Add("s28", typeof(string));
				this.columns29 = base.Columns.Add("s29", typeof(string));
				this.columns30 = base.Columns.Add("s30", typeof(string));
				this.columns31 = base.Columns.Add("s31", typeof(string));
				this.columns32 = base.Columns.Add("s32", typeof(string));
				this.columns33 = base.Columns.Add("s33", typeof(string));
				this.columns34 = base.Columns.Add("s34", typeof(string));
				this.columnpic1 = base.Columns.Add("pic1", typeof(string));
				this.columnQt = base.Columns.Add("Qt", typeof(string));
				this.columnXbblxzd = base.Columns.Add("Xbblxzd", typeof(string));
				this.columnbrdh = base.Columns.Add("brdh", typeof(string));
				this.columnmzh = base.Columns.Add("mzh", typeof(string));
				this.columnlczd = base.Columns.Add("lczd", typeof(string));
				this.columnbgbh = base.Columns.Add("bgbh", typeof(string));
				this.columnBbmyd = base.Columns.Add("Bbmyd", typeof(string));
				this.columnXbl = base.Columns.Add("Xbl", typeof(string));
				this.columnjgxb = base.Columns.Add("jgxb", typeof(string));
				this.columnhsxb = base.Columns.Add("hsxb", typeof(string));
				this.columnhxb = base.Columns.Add("hxb", typeof(string));
				this.columndzgr = base.Columns.Add("dzgr", typeof(string));
				this.columnmjgr = base.Columns.Add("mjgr", typeof(string));
				this.columnfxjgr = base.Columns.Add("fxjgr", typeof(string));
				this.columnhpvgr = base.Columns.Add("hpvgr", typeof(string));
				this.columnpzbd = base.Columns.Add("pzbd", typeof(string));
				this.columnqtgr = base.Columns.Add("qtgr", typeof(string));
				this.columnfcdoctor = base.Columns.Add("fcdoctor", typeof(string));
			}

			/// <summary>
			/// Every row the table creates, through NewRow or while loading data, is built by this
			/// hook, so each row in it is a Tct_View_FourRow.
			/// </summary>
			protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
				return new Tct_View_FourRow(builder);
			}

			/// <summary>
			/// DataTable uses this type for the row arrays it builds, such as the result of Select,
			/// so those arrays can be cast to Tct_View_FourRow[].
			/// </summary>
			protected override System.Type GetRowType() {
				return typeof(Tct_View_FourRow);
			}
		}

		public partial class Tct_View_FourRow : System.Data.DataRow {

			/// <summary>
			/// The owning table, cast once in the constructor so row members can reach the typed
			/// column accessors without casting Table again.
			/// </summary>
			private Tct_View_FourDataTable tableTct_View_Four;

			/// <summary>
			/// The builder already fixes the row's table, so Table is set here; the cast throws
			/// InvalidCastException if the builder belongs to a table of another type.
			/// </summary>
			internal Tct_View_FourRow(System.Data.DataRowBuilder rb) : base(rb) {
				this.tableTct_View_Four = ((Tct_View_FourDataTable)(this.Table));
			}
		}
	}
}
