using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Data;
using System.Xml.Schema;

namespace Bravilia.Report.Model {
	using System;


	public partial class FourTctDataSet : System.Data.DataSet {
		

		public partial class Tct_View_FourRow : System.Data.DataRow {
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string isprint {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.isprintColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'isprint\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.isprintColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s1 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s1Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s1\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s1Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s2 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s2Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s2\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s2Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s3 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s3Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s3\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s3Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s4 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s4Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s4\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s4Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s5 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s5Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s5\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s5Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s6 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s6Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s6\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s6Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s7 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s7Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s7\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s7Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s8 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s8Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s8\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s8Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s9 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s9Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s9\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s9Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s10 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s10Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s10\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s10Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s11 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s11Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s11\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s11Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s12 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s12Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s12\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s12Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s13 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s13Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s13\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s13Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s14 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s14Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s14\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s14Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s15 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s15Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s15\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s15Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s16 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s16Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s16\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s16Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s17 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s17Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s17\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s17Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s18 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s18Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s18\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s18Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s19 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s19Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s19\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s19Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s20 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s20Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s20\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s20Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s21 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s21Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s21\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s21Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s22 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s22Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s22\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s22Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s23 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s23Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s23\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s23Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s24 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s24Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s24\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s24Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s25 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s25Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s25\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s25Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s26 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s26Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s26\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s26Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s27 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s27Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s27\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s27Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s28 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s28Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s28\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s28Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s29 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s29Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s29\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s29Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s30 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s30Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s30\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s30Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s31 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s31Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s31\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s31Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s32 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s32Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s32\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s32Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s33 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s33Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s33\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s33Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string s34 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.s34Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'s34\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.s34Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string pic1 {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.pic1Column]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'pic1\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.pic1Column] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string Qt {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.QtColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'Qt\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.QtColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string Xbblxzd {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.XbblxzdColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'Xbblxzd\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.XbblxzdColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string brdh {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.brdhColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'brdh\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.brdhColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string mzh {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.mzhColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'mzh\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.mzhColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string lczd {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.lczdColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'lczd\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.lczdColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string bgbh {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.bgbhColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'bgbh\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.bgbhColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string Bbmyd {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.BbmydColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'Bbmyd\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.BbmydColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string Xbl {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.XblColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'Xbl\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.XblColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string jgxb {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.jgxbColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'jgxb\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.jgxbColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string hsxb {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.hsxbColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'hsxb\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.hsxbColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string hxb {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.hxbColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'hxb\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.hxbColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string dzgr {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.dzgrColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'dzgr\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.dzgrColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string mjgr {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.mjgrColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'mjgr\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.mjgrColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string fxjgr {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.fxjgrColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'fxjgr\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.fxjgrColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string hpvgr {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.hpvgrColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'hpvgr\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.hpvgrColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string pzbd {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.pzbdColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'pzbd\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.pzbdColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string qtgr {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.qtgrColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'qtgr\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.qtgrColumn] = value;
				}
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			public string fcdoctor {
				get {
					try {
						return ((string)(this[this.tableTct_View_Four.fcdoctorColumn]));
					}
					catch (System.InvalidCastException e) {
						throw new System.Data.StrongTypingException("The value for column \'fcdoctor\' in table \'Tct_View_Four\' is DBNull.", e);
					}
				}
				set {
					this[this.tableTct_View_Four.fcdoctorColumn] = value;
				}
			}
		}
	}
}
