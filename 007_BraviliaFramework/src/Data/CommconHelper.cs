using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Bravilia.Framework.Data
{
    /// <summary>
    /// Maps result rows onto models: each column fills the public property of the same name
    /// (case ignored); DBNull and columns without a property are skipped.
    /// </summary>
    public static class CommconHelper
    {
        /// <summary>
        /// Reads the reader to its end and closes it.
        /// </summary>
        public static IList<T> ReaderToList<T>(IDataReader reader) where T : new()
        {
            List<T> list = new List<T>();
            using (reader)
            {
                while (reader.Read())
                {
                    T model = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        SetProperty(model, reader.GetName(i), reader.GetValue(i));
                    }
                    list.Add(model);
                }
            }
            return list;
        }

        public static List<T> ToModelList<T>(DataTable table) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T model = new T();
                foreach (DataColumn column in table.Columns)
                {
                    SetProperty(model, column.ColumnName, row[column]);
                }
                list.Add(model);
            }
            return list;
        }

        private static void SetProperty(object model, string name, object value)
        {
            PropertyInfo property = model.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null || !property.CanWrite || value == DBNull.Value)
                return;
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            property.SetValue(model, type == typeof(string) ? value.ToString() : Convert.ChangeType(value, type), null);
        }
    }
}
