using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Bravilia.Report.Client.UC
{
    /// <summary>
    /// The select-all check box drawn in a grid column header.
    /// </summary>
    public static class DevControlHelper
    {
        /// <summary>
        /// When the mouse is on the header of the field's column, sets the field of every row to the
        /// opposite of currentState and returns true.
        /// </summary>
        public static bool ClickGridCheckBox(GridView view, string fieldName, bool currentState)
        {
            GridHitInfo info = view.CalcHitInfo(view.GridControl.PointToClient(Control.MousePosition));
            if (!info.InColumn || info.Column == null || info.Column.FieldName != fieldName) return false;

            DataTable dt = view.GridControl.DataSource as DataTable;
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                    dr[fieldName] = !currentState;
            }
            return true;
        }

        public static void DrawCheckBox(ColumnHeaderCustomDrawEventArgs e, bool isChecked)
        {
            Rectangle r = new Rectangle(e.Bounds.X + (e.Bounds.Width - 13) / 2, e.Bounds.Y + (e.Bounds.Height - 13) / 2, 13, 13);
            ControlPaint.DrawCheckBox(e.Graphics, r, isChecked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
        }
    }
}
