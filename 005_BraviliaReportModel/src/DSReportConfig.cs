/*
 * Builds a report-header DataSet with two typed tables and two untyped ones. T_ReportCate and
 * T_ReportConfig are DataTable subclasses whose overrides make each row they create an instance of
 * a matching row class, whose read-only properties cast each column to its declared type.
 * T_ReportConn and T_ReportOut are added by name only and have no columns until something adds
 * them.
 */
using System;
using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// Report header configuration (proc_ReportConfig): report categories with their layouts and
    /// display switches, branch header texts, and two untyped tables.
    /// </summary>
    public class DSReportConfig : DataSet
    {
        public DSReportConfig()
        {
            DataSetName = "DSReportConfig";
            // The accessors below look tables up by name, so the TableName each typed constructor
            // sets must match the name used there.
            Tables.Add(new T_ReportCateDataTable());
            Tables.Add(new T_ReportConfigDataTable());
            Tables.Add("T_ReportConn");
            Tables.Add("T_ReportOut");
        }

        /// <summary>
        /// Reads the table by name on each call instead of caching it in a field; the cast holds
        /// because the constructor added a T_ReportCateDataTable under that name.
        /// </summary>
        public T_ReportCateDataTable T_ReportCate
        {
            get { return (T_ReportCateDataTable)Tables["T_ReportCate"]; }
        }

        public T_ReportConfigDataTable T_ReportConfig
        {
            get { return (T_ReportConfigDataTable)Tables["T_ReportConfig"]; }
        }

        public class T_ReportCateDataTable : TypedTableBase<T_ReportCateRow>
        {
            public T_ReportCateDataTable()
            {
                TableName = "T_ReportCate";
                // Id and CateId are int columns; the eight that follow are strings, since
                // Columns.Add without a type creates a string column.
                Columns.Add("Id", typeof(int));
                Columns.Add("CateId", typeof(int));
                foreach (string column in new[] { "ReportName", "BraviliaArea", "TeportRepx", "ReportCode", "CustomerTitle", "CustomJyys", "CustomShys", "CustomPzr" })
                {
                    Columns.Add(column);
                }
                // These seven are bool columns, LogoImg and LeftImg included.
                foreach (string column in new[] { "IsShowCenterTitle", "IsShowSignature", "IsShowPZR", "IsShowSJHosp", "LogoImg", "LeftImg", "blIsShow" })
                {
                    Columns.Add(column, typeof(bool));
                }
            }

            /// <summary>
            /// The cast succeeds because the NewRowFromBuilder override below builds a
            /// T_ReportCateRow; the new row stays detached until it is added to Rows.
            /// </summary>
            public T_ReportCateRow NewT_ReportCateRow()
            {
                return (T_ReportCateRow)NewRow();
            }

            /// <summary>
            /// GetRowType and NewRowFromBuilder together let DataTable create every row as
            /// T_ReportCateRow, whether it comes from NewRow or from loading data.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(T_ReportCateRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new T_ReportCateRow(builder);
            }
        }

        public class T_ReportCateRow : DataRow
        {
            internal T_ReportCateRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Each getter casts the stored object directly, so reading a column that holds DBNull
            /// throws InvalidCastException; check with IsNull or the helpers below first. The
            /// properties are read-only, so writes go through the indexer.
            /// </summary>
            public int Id { get { return (int)this["Id"]; } }
            public int CateId { get { return (int)this["CateId"]; } }
            public string ReportName { get { return (string)this["ReportName"]; } }
            public string BraviliaArea { get { return (string)this["BraviliaArea"]; } }
            public string TeportRepx { get { return (string)this["TeportRepx"]; } }
            public string ReportCode { get { return (string)this["ReportCode"]; } }
            public string CustomerTitle { get { return (string)this["CustomerTitle"]; } }
            public string CustomJyys { get { return (string)this["CustomJyys"]; } }
            public string CustomShys { get { return (string)this["CustomShys"]; } }
            public string CustomPzr { get { return (string)this["CustomPzr"]; } }
            public bool IsShowCenterTitle { get { return (bool)this["IsShowCenterTitle"]; } }
            public bool IsShowSignature { get { return (bool)this["IsShowSignature"]; } }
            public bool IsShowPZR { get { return (bool)this["IsShowPZR"]; } }
            public bool IsShowSJHosp { get { return (bool)this["IsShowSJHosp"]; } }
            public bool LogoImg { get { return (bool)this["LogoImg"]; } }
            public bool LeftImg { get { return (bool)this["LeftImg"]; } }
            public bool blIsShow { get { return (bool)this["blIsShow"]; } }

            /// <summary>
            /// Only these four string columns have null-check helpers; any other column must be
            /// checked with IsNull by name.
            /// </summary>
            public bool IsCustomerTitleNull() { return IsNull("CustomerTitle"); }
            public bool IsCustomJyysNull() { return IsNull("CustomJyys"); }
            public bool IsCustomShysNull() { return IsNull("CustomShys"); }
            public bool IsCustomPzrNull() { return IsNull("CustomPzr"); }
        }

        public class T_ReportConfigDataTable : TypedTableBase<T_ReportConfigRow>
        {
            public T_ReportConfigDataTable()
            {
                TableName = "T_ReportConfig";
                // All twelve columns are strings, as no type is passed.
                foreach (string column in new[] { "BraviliaName", "Hospital", "TitleEnName", "LogImgUrl", "Address", "Zipcode", "Tel", "Fax", "SiteUrl", "RptRmk1", "RptRmk2", "Bltel" })
                {
                    Columns.Add(column);
                }
            }

            /// <summary>
            /// As with the category table, the cast relies on the NewRowFromBuilder override below.
            /// </summary>
            public T_ReportConfigRow NewT_ReportConfigRow()
            {
                return (T_ReportConfigRow)NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(T_ReportConfigRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new T_ReportConfigRow(builder);
            }
        }

        public class T_ReportConfigRow : DataRow
        {
            internal T_ReportConfigRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// As in the category row, every getter casts without a DBNull check, and this row has
            /// no null-check helpers, so a field that may be empty must be tested with IsNull
            /// before it is read.
            /// </summary>
            public string BraviliaName { get { return (string)this["BraviliaName"]; } }
            public string Hospital { get { return (string)this["Hospital"]; } }
            public string TitleEnName { get { return (string)this["TitleEnName"]; } }
            public string LogImgUrl { get { return (string)this["LogImgUrl"]; } }
            public string Address { get { return (string)this["Address"]; } }
            public string Zipcode { get { return (string)this["Zipcode"]; } }
            public string Tel { get { return (string)this["Tel"]; } }
            public string Fax { get { return (string)this["Fax"]; } }
            public string SiteUrl { get { return (string)this["SiteUrl"]; } }
            public string RptRmk1 { get { return (string)this["RptRmk1"]; } }
            public string RptRmk2 { get { return (string)this["RptRmk2"]; } }
            public string Bltel { get { return (string)this["Bltel"]; } }
        }
    }
}
