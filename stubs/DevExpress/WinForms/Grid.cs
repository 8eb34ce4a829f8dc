// Stand-in for DevExpress WinForms controls: the grid (DevExpress.XtraGrid) — a GridControl whose
// GridView shows the bound DataTable in a System.Windows.Forms DataGridView with the view's columns.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Shows a bound data source in a DataGridView hosted by GridControl. Setting
    /// GridControl.MainView attaches the GridView, which binds the inner DataGridView to its
    /// BindingSource and rebuilds the grid columns from the visible GridColumns in VisibleIndex
    /// order. Setting DataSource rebinds that source, rebuilds the columns and raises
    /// FocusedRowChanged when the focused row differs. Most column and OptionsColumn setters call
    /// back into the view to rebuild every grid column; this is skipped until the view is attached
    /// and while it is between BeginInit and EndInit. Cell formatting, header painting, clicks and
    /// check box edits of the grid are routed through the view to its format conditions and events.
    /// </summary>
    public enum FormatConditionEnum
    {
        None,
        Equal
    }

    /// <summary>
    /// Gives the cells of Column (or its whole row when applyToRow) the Appearance when the
    /// column's value meets the condition.
    /// </summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object val1, object val2, bool applyToRow)
        {
            Condition = condition;
            Column = column;
            Tag = tag;
            Value1 = val1;
            Value2 = val2;
            ApplyToRow = applyToRow;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Tag { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool ApplyToRow { get; set; }

        /// <summary>
        /// Only Equal is evaluated here and any other condition never matches, whereas DevExpress
        /// also evaluates conditions such as Between, Greater and Less.
        /// </summary>
        internal bool IsMet(object value)
        {
            return Condition == FormatConditionEnum.Equal && DataHelper.ValuesEqual(value, Value1);
        }
    }

    /// <summary>
    /// Hosts the grid that its MainView fills from DataSource.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        private readonly DataGridView grid = new DataGridView();
        private BaseView mainView;
        private object dataSource;

        public event EventHandler DataSourceChanged;

        public GridControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.RowHeadersWidth = 20;
            grid.BackgroundColor = SystemColors.Window;
            grid.DataError += delegate (object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
            grid.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
            Controls.Add(grid);
        }

        public object MenuManager { get; set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null) value.GridControl = this;
            }
        }

        /// <summary>
        /// Always the main view in this stub; in DevExpress it is whichever view has focus, which
        /// can be a detail view.
        /// </summary>
        public BaseView FocusedView
        {
            get { return mainView; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (mainView != null) mainView.OnDataSourceChanged();
                if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
            }
        }

        internal DataGridView Grid
        {
            get { return grid; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private readonly GridColumn owner;
        private bool allowEdit = true;
        private bool readOnly;
        private DefaultBoolean allowSort;
        private bool fixedWidth;
        private bool showCaption = true;

        internal OptionsColumn(GridColumn owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Neither of these calls Changed, so setting them leaves the grid as it is; DevExpress
        /// uses them to allow grouping by the column and dragging it to another place.
        /// </summary>
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowMove { get; set; } = true;

        public bool AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; owner.Changed(); }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; owner.Changed(); }
        }

        public DefaultBoolean AllowSort
        {
            get { return allowSort; }
            set { allowSort = value; owner.Changed(); }
        }

        public bool FixedWidth
        {
            get { return fixedWidth; }
            set { fixedWidth = value; owner.Changed(); }
        }

        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; owner.Changed(); }
        }
    }

    /// <summary>
    /// A column of a GridView: shown when Visible, in VisibleIndex order, bound to FieldName.
    /// </summary>
    public class GridColumn : Component
    {
        private string caption = "";
        private string fieldName = "";
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;
        private RepositoryItem columnEdit;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(this);
        }

        public string Name { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; private set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Changed(); }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? ""; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                Changed();
            }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Changed(); }
        }

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; Changed(); }
        }

        internal GridView View { get; set; }

        internal void Changed()
        {
            if (View != null) View.RefreshColumns();
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view.RefreshColumns();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null) OnAttached(value);
            }
        }

        protected bool Initializing { get; private set; }

        /// <summary>
        /// Ends the cell edit, passing the edited value to the data row.
        /// </summary>
        public abstract void CloseEditor();

        /// <summary>
        /// Ends the edit of the focused data row, so its values are the row's current values.
        /// </summary>
        public abstract void UpdateCurrentRow();

        public void BeginInit()
        {
            Initializing = true;
        }

        public void EndInit()
        {
            Initializing = false;
            OnEndInit();
        }

        protected abstract void OnAttached(GridControl control);

        protected abstract void OnEndInit();

        internal abstract void OnDataSourceChanged();
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// What lies at a point of the grid: InColumn is true on a column header.
    /// </summary>
    public class GridHitInfo
    {
        public bool InColumn { get; internal set; }
        public GridColumn Column { get; internal set; }
    }

    /// <summary>
    /// A column header being drawn. InnerElements are the parts drawn over the background and
    /// border (the caption and sort mark); clearing it leaves the header empty.
    /// </summary>
    public class HeaderObjectInfoArgs
    {
        internal HeaderObjectInfoArgs(DataGridViewCellPaintingEventArgs paintArgs)
        {
            PaintArgs = paintArgs;
            InnerElements.Add(DataGridViewPaintParts.ContentForeground);
        }

        public List<DataGridViewPaintParts> InnerElements { get; } = new List<DataGridViewPaintParts>();

        public Rectangle Bounds
        {
            get { return PaintArgs.CellBounds; }
        }

        internal DataGridViewCellPaintingEventArgs PaintArgs { get; private set; }
    }

    public class HeaderObjectPainter
    {
        public void DrawObject(HeaderObjectInfoArgs info)
        {
            DataGridViewPaintParts parts = DataGridViewPaintParts.Background | DataGridViewPaintParts.Border;
            foreach (DataGridViewPaintParts part in info.InnerElements)
            {
                parts |= part;
            }
            info.PaintArgs.Paint(info.Bounds, parts);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        internal ColumnHeaderCustomDrawEventArgs(GridColumn column, HeaderObjectInfoArgs info, HeaderObjectPainter painter)
        {
            Column = column;
            Info = info;
            Painter = painter;
            Graphics = info.PaintArgs.Graphics;
            Bounds = info.Bounds;
        }

        public GridColumn Column { get; private set; }
        public HeaderObjectInfoArgs Info { get; private set; }
        public HeaderObjectPainter Painter { get; private set; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
    }

    public class GridOptionsView
    {
        /// <summary>
        /// This stub shows no group panel whatever the value, unlike DevExpress, where true shows
        /// the panel for grouping rows by dragged column headers.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>
    /// Shows the rows of the grid control's DataSource with the visible Columns, keeps the focused
    /// row, colours rows by FormatConditions and exports what it shows.
    /// </summary>
    public class GridView : BaseView
    {
        private const int NoRow = int.MinValue;
        private static readonly HeaderObjectPainter headerPainter = new HeaderObjectPainter();
        private readonly BindingSource source = new BindingSource();
        private DataGridView grid;
        private DataRow focusedRow;
        private int focusedRowHandle = NoRow;

        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event EventHandler Click;
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            source.CurrentChanged += Source_CurrentChanged;
        }

        public GridColumnCollection Columns { get; private set; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public List<StyleFormatCondition> FormatConditions { get; } = new List<StyleFormatCondition>();

        public int RowCount
        {
            get { return source.Count; }
        }

        public DataRow GetFocusedDataRow()
        {
            DataRowView row = source.Position >= 0 && source.Position < source.Count ? source.Current as DataRowView : null;
            return row == null ? null : row.Row;
        }

        public override void CloseEditor()
        {
            if (grid != null) grid.EndEdit();
        }

        public override void UpdateCurrentRow()
        {
            source.EndEdit();
        }

        /// <summary>
        /// Edits take place in the cells; there is no separate edit form to close.
        /// </summary>
        public void CloseEditForm()
        {
        }

        /// <summary>
        /// point is in the grid control's client coordinates.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo();
            if (grid == null) return info;
            DataGridView.HitTestInfo hit = grid.HitTest(point.X, point.Y);
            if (hit.Type == DataGridViewHitTestType.ColumnHeader && hit.ColumnIndex >= 0)
            {
                info.InColumn = true;
                info.Column = grid.Columns[hit.ColumnIndex].Tag as GridColumn;
            }
            return info;
        }

        /// <summary>
        /// Writes the shown columns (captions, then the rows in their shown order) to an .xlsx file.
        /// </summary>
        public void ExportToXlsx(string filePath)
        {
            List<GridColumn> columns = ShownColumns();
            List<object[]> rows = new List<object[]>();
            for (int i = 0; i < source.Count; i++)
            {
                object item = source[i];
                rows.Add(columns.Select(c => ExportValue(c, DataHelper.GetField(item, c.FieldName))).ToArray());
            }
            XlsxWriter.Write(filePath, columns.Select(c => (object)c.Caption).ToArray(), rows);
        }

        protected override void OnAttached(GridControl control)
        {
            grid = control.Grid;
            grid.DataSource = source;
            grid.CellFormatting += Grid_CellFormatting;
            grid.CellPainting += Grid_CellPainting;
            grid.CurrentCellDirtyStateChanged += Grid_CurrentCellDirtyStateChanged;
            grid.Click += Grid_Click;
            RefreshColumns();
        }

        protected override void OnEndInit()
        {
            RefreshColumns();
        }

        internal override void OnDataSourceChanged()
        {
            source.DataSource = GridControl.DataSource;
            RefreshColumns();
            Source_CurrentChanged(source, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the grid's columns from the visible Columns; a check editor or a bool field gives
        /// a check box column.
        /// </summary>
        internal void RefreshColumns()
        {
            if (grid == null || Initializing) return;
            grid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            PropertyDescriptorCollection fields = source.GetItemProperties(null);
            grid.Columns.Clear();
            foreach (GridColumn column in ShownColumns())
            {
                PropertyDescriptor field = string.IsNullOrEmpty(column.FieldName) ? null : fields.Find(column.FieldName, true);
                DataGridViewColumn gridColumn = ColumnEditors.CreateColumn(column.ColumnEdit, field == null ? null : field.PropertyType);
                gridColumn.Name = column.Name;
                gridColumn.DataPropertyName = field == null ? "" : field.Name;
                gridColumn.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : "";
                gridColumn.Width = Math.Max(gridColumn.MinimumWidth, column.Width);
                if (!column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly) gridColumn.ReadOnly = true;
                gridColumn.Resizable = column.OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True;
                gridColumn.SortMode = column.OptionsColumn.AllowSort == DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
                if (!column.DisplayFormat.IsEmpty) gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                gridColumn.Tag = column;
                grid.Columns.Add(gridColumn);
            }
        }

        private List<GridColumn> ShownColumns()
        {
            return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList();
        }

        private static object ExportValue(GridColumn column, object value)
        {
            if (value is IFormattable && !(value is bool) && !column.DisplayFormat.IsEmpty) return column.DisplayFormat.Format(value);
            return value;
        }

        private void Source_CurrentChanged(object sender, EventArgs e)
        {
            DataRow row = GetFocusedDataRow();
            if (row == focusedRow) return;
            int previous = focusedRowHandle;
            focusedRow = row;
            focusedRowHandle = row == null ? NoRow : source.Position;
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, focusedRowHandle));
        }

        private void Grid_Click(object sender, EventArgs e)
        {
            if (Click != null) Click(this, e);
            // A click handler may have changed what the headers show (e.g. a select-all box).
            grid.Invalidate();
        }

        private void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A ticked check box is passed to the row at once, not only when the cell is left.
            if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewCheckBoxCell)
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || FormatConditions.Count == 0) return;
            object item = grid.Rows[e.RowIndex].DataBoundItem;
            GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                if (condition.Column == null || (!condition.ApplyToRow && condition.Column != column)) continue;
                // Only the appearance's ForeColor is applied in this stub; DevExpress also applies
                // the back colour, font and other appearance settings of a met condition.
                if (!condition.Appearance.ForeColor.IsEmpty && condition.IsMet(DataHelper.GetField(item, condition.Column.FieldName)))
                    e.CellStyle.ForeColor = condition.Appearance.ForeColor;
            }
        }

        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0 || CustomDrawColumnHeader == null) return;
            ColumnHeaderCustomDrawEventArgs args = new ColumnHeaderCustomDrawEventArgs(
                grid.Columns[e.ColumnIndex].Tag as GridColumn, new HeaderObjectInfoArgs(e), headerPainter);
            CustomDrawColumnHeader(this, args);
            e.Handled = args.Handled;
        }
    }
}

namespace DevExpress.XtraGrid.Repository
{
    /// <summary>
    /// The grid column that edits a field with a column's repository item.
    /// </summary>
    internal static class ColumnEditors
    {
        public static DataGridViewColumn CreateColumn(RepositoryItem edit, Type fieldType)
        {
            // Any other repository item, such as a look-up or date editor, gives a plain text box
            // column here, while DevExpress edits the cell with that item's own editor.
            if (edit is RepositoryItemCheckEdit || fieldType == typeof(bool)) return new DataGridViewCheckBoxColumn();
            return new DataGridViewTextBoxColumn();
        }
    }
}
