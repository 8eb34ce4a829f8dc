// Stand-in for DevExpress WinForms controls: the shared option enums, display formats and appearance
// objects (DevExpress.Utils) that the editors, bars and grid use.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    public enum FormatType
    {
        None,
        DateTime,
        Custom
    }

    public enum HorzAlignment
    {
        Default
    }

    public enum Locations
    {
        Default,
        Right
    }

    /// <summary>
    /// A display or edit format: FormatString is applied to formattable values unless FormatType is None.
    /// </summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        internal bool IsEmpty
        {
            get { return FormatType == FormatType.None || string.IsNullOrEmpty(FormatString); }
        }

        internal string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            IFormattable formattable = value as IFormattable;
            if (!IsEmpty && formattable != null)
                return formattable.ToString(FormatString, CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public Color ForeColor { get; set; } = Color.Empty;
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    /// <summary>
    /// Reads rows and fields of a data source the way the look-ups and the grid bind to it.
    /// </summary>
    internal static class DataHelper
    {
        public static IList GetList(object dataSource)
        {
            IListSource listSource = dataSource as IListSource;
            if (listSource != null) return listSource.GetList();
            IList list = dataSource as IList;
            if (list != null) return list;
            return new object[0];
        }

        public static object GetField(object item, string member)
        {
            if (item == null || string.IsNullOrEmpty(member)) return item;
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(member, true);
            if (property == null) return null;
            object value = property.GetValue(item);
            return value is DBNull ? null : value;
        }

        /// <summary>
        /// Values from a table and values typed in code often differ only in type ("0" and 0).
        /// </summary>
        public static bool ValuesEqual(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture));
        }
    }
}
