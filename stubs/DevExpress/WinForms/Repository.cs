// Stand-in for DevExpress WinForms controls: editor settings (repository items) and the editor
// button, look-up column and style enums that the designer files set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Holds editor settings as plain properties. The look-up item reads the rows, values and
    /// display text of its DataSource through DataHelper. It raises its internal DataChanged event
    /// each time the data source or a member name is set; a null name is stored as an empty string.
    /// </summary>
    public enum ButtonPredefines
    {
        Combo
    }

    public enum BestFitMode
    {
        None,
        BestFit
    }

    public enum SearchMode
    {
        Default,
        OnlyInPopup
    }

    public enum TextEditStyles
    {
        Standard
    }

    public enum BorderStyles
    {
        Default,
        Simple
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption)
            : this(fieldName, caption, 20, FormatType.None, "", true, HorzAlignment.Default)
        {
        }

        /// <summary>
        /// formatType, formatString and alignment are ignored here, while DevExpress keeps them as
        /// the column's FormatType, FormatString and Alignment.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            Visible = visible;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum CalendarView
    {
        Default,
        Classic
    }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
    }

    /// <summary>
    /// Settings of an editor, either owned by one editor (its Properties) or kept in a manager or grid.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public bool AutoHeight { get; set; } = true;
        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    public class RepositoryItemTimeEdit : RepositoryItemTextEdit
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    public class RepositoryItemDateEdit : RepositoryItemTextEdit
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public DefaultBoolean CalendarTimeEditing { get; set; }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public CalendarView CalendarView { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; } = "";
    }

    /// <summary>
    /// Look-up settings: the rows of DataSource are listed by DisplayMember and chosen by ValueMember.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        private object dataSource;
        private string displayMember = "";
        private string valueMember = "";

        internal event EventHandler DataChanged;

        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public List<LookUpColumnInfo> Columns { get; } = new List<LookUpColumnInfo>();
        public string NullText { get; set; } = "";
        public bool ShowHeader { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        public BestFitMode BestFitMode { get; set; }
        public bool ImmediatePopup { get; set; }
        public Size PopupFormMinSize { get; set; }
        public SearchMode SearchMode { get; set; }
        public TextEditStyles TextEditStyle { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnDataChanged(); }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? ""; OnDataChanged(); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? ""; OnDataChanged(); }
        }

        internal IList GetRows()
        {
            return DataHelper.GetList(dataSource);
        }

        internal object GetValue(object row)
        {
            return DataHelper.GetField(row, valueMember);
        }

        internal string GetDisplayText(object row)
        {
            return Convert.ToString(DataHelper.GetField(row, displayMember));
        }

        private void OnDataChanged()
        {
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }
    }
}
