// Stand-in for DevExpress XtraReports: finds the tables and the bound values of a report's data source.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.Data
{
    /// <summary>
    /// Reads a DataSet or DataTable for printing. A data member is "column" (in the row being
    /// printed), "table.column" (the row being printed when it is of that table, else its parent row
    /// in that table through a DataRelation, else the table's first row) or "Parameters.name".
    /// </summary>
    internal sealed class ReportData
    {
        private readonly object source;
        private readonly IList<Parameter> parameters;

        internal ReportData(object source, IList<Parameter> parameters)
        {
            this.source = source;
            this.parameters = parameters;
        }

        /// <summary>The table named dataMember, the first table when it is empty, or null.</summary>
        internal DataTable Table(string dataMember)
        {
            DataTable table = source as DataTable;
            DataSet set = source as DataSet;
            if (set != null)
            {
                if (string.IsNullOrEmpty(dataMember))
                    return set.Tables.Count > 0 ? set.Tables[0] : null;
                return set.Tables[dataMember];
            }
            if (table != null && (string.IsNullOrEmpty(dataMember) || dataMember == table.TableName))
                return table;
            return null;
        }

        internal static List<DataRow> Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
        }

        /// <summary>The value of member for row (which may be null); null when there is none.</summary>
        internal object Value(string member, DataRow row)
        {
            if (string.IsNullOrEmpty(member))
                return null;
            string column = member;
            int dot = member.IndexOf('.');
            if (dot > 0)
            {
                string prefix = member.Substring(0, dot);
                string rest = member.Substring(dot + 1);
                if (prefix == "Parameters")
                {
                    Parameter parameter = parameters.FirstOrDefault(p => p.Name == rest);
                    return parameter != null ? parameter.Value : null;
                }
                DataTable table = Table(prefix);
                if (table != null)
                {
                    column = rest;
                    row = RowOf(table, row);
                }
            }
            if (row == null || !row.Table.Columns.Contains(column))
                return null;
            object value = row[column];
            return value == DBNull.Value ? null : value;
        }

        private static DataRow RowOf(DataTable table, DataRow row)
        {
            if (row != null)
            {
                if (row.Table == table)
                    return row;
                foreach (DataRelation relation in row.Table.ParentRelations)
                {
                    if (relation.ParentTable == table)
                        return row.GetParentRow(relation);
                }
            }
            List<DataRow> rows = Rows(table);
            return rows.Count > 0 ? rows[0] : null;
        }
    }
}
