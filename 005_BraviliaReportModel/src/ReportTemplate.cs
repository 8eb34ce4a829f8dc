/*
 * Defines a DataSet holding one typed table, T_ReportTemplate, whose rows expose each column as a
 * read-only property. The table adds its eight columns in its constructor and builds its rows
 * through NewRowFromBuilder, so any row it holds can be cast to T_ReportTemplateRow and read by
 * property name.
 */
using System;
using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// Report templates (BraviliaReportServer T_ReportTemplate).
    /// </summary>
    public class ReportTemplate : DataSet
    {
        public ReportTemplate()
        {
            DataSetName = "ReportTemplate";
            Tables.Add(new T_ReportTemplateDataTable());
        }

        public class T_ReportTemplateDataTable : TypedTableBase<T_ReportTemplateRow>
        {
            public T_ReportTemplateDataTable()
            {
                TableName = "T_ReportTemplate";
                // Id is the only int column; Columns.Add with just a name makes the other seven
                // string columns.
                Columns.Add("Id", typeof(int));
                foreach (string column in new[] { "TemplateName", "Parameter", "PageType", "TemplatePath", "BeLong", "TemplateType", "bglx" })
                {
                    Columns.Add(column);
                }
            }

            protected override Type GetRowType()
            {
                return typeof(T_ReportTemplateRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new T_ReportTemplateRow(builder);
            }
        }

        public class T_ReportTemplateRow : DataRow
        {
            internal T_ReportTemplateRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Each getter casts the stored value, so reading a column that holds DBNull throws
            /// InvalidCastException.
            /// </summary>
            public int Id { get { return (int)this["Id"]; } }
            public string TemplateName { get { return (string)this["TemplateName"]; } }
            public string Parameter { get { return (string)this["Parameter"]; } }
            public string PageType { get { return (string)this["PageType"]; } }
            public string TemplatePath { get { return (string)this["TemplatePath"]; } }
            public string BeLong { get { return (string)this["BeLong"]; } }
            public string TemplateType { get { return (string)this["TemplateType"]; } }
            public string bglx { get { return (string)this["bglx"]; } }
        }
    }
}
