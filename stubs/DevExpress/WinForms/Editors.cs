// Stand-in for DevExpress WinForms controls: the form, message box, buttons, labels and the text,
// date and look-up editors (DevExpress.XtraEditors), built on System.Windows.Forms.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// StyleController is stored only and changes nothing here, whereas in DevExpress it gives
        /// the button shared appearance settings.
        /// </summary>
        public object StyleController { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Only the appearance font is applied, and only once, when the handle is created.
            // Later Appearance changes and the other appearance settings do not reach the button
            // as they do in DevExpress.
            if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
            base.OnHandleCreated(e);
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        public object StyleController { get; set; }
    }

    /// <summary>
    /// Common base of the editors: an EditValue whose every change, from code or from the user,
    /// raises EditValueChanged.
    /// </summary>
    public abstract class BaseEdit : Control
    {
        private object editValue;

        public event EventHandler EditValueChanged;

        /// <summary>
        /// MenuManager and StyleController are stored only; neither affects the editor here.
        /// </summary>
        public object MenuManager { get; set; }
        public object StyleController { get; set; }

        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, true); }
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 20); }
        }

        protected void SetEditValue(object value, bool updateDisplay)
        {
            value = NormalizeValue(value);
            if (Equals(value, editValue))
            {
                if (updateDisplay) UpdateDisplay();
                return;
            }
            editValue = value;
            if (updateDisplay) UpdateDisplay();
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        protected virtual object NormalizeValue(object value)
        {
            return value is DBNull ? null : value;
        }

        protected abstract void UpdateDisplay();
    }

    public class TextEdit : BaseEdit
    {
        private readonly TextBox textBox = new TextBox();
        private readonly RepositoryItemTextEdit properties;
        private bool updatingText;

        public TextEdit()
            : this(new RepositoryItemTextEdit())
        {
        }

        protected TextEdit(RepositoryItemTextEdit properties)
        {
            this.properties = properties;
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += TextBox_TextChanged;
            textBox.Leave += delegate { CommitText(); };
            textBox.KeyDown += TextBox_KeyDown;
            Controls.Add(textBox);
        }

        public RepositoryItemTextEdit Properties
        {
            get { return properties; }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { EditValue = value; }
        }

        /// <summary>
        /// Called on each keystroke; a plain text editor takes the text as its value at once.
        /// </summary>
        protected virtual void OnTextEdited()
        {
            SetEditValue(textBox.Text, false);
        }

        /// <summary>
        /// Called when the user leaves the editor or presses Enter.
        /// </summary>
        protected virtual void CommitText()
        {
        }

        protected virtual string FormatValue(object value)
        {
            return properties.DisplayFormat.Format(value);
        }

        protected override void UpdateDisplay()
        {
            updatingText = true;
            textBox.Text = FormatValue(EditValue);
            updatingText = false;
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (!updatingText) OnTextEdited();
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) CommitText();
        }
    }

    /// <summary>
    /// A date editor: typed text is taken on leaving the editor, the button drops down a calendar, and
    /// an empty text or value clears it (EditValue null).
    /// </summary>
    public class DateEdit : TextEdit
    {
        private readonly Button dropDownButton = new Button();

        public DateEdit()
            : base(new RepositoryItemDateEdit())
        {
            dropDownButton.Paint += delegate (object sender, PaintEventArgs e)
            {
                ControlPaint.DrawComboButton(e.Graphics, dropDownButton.ClientRectangle, ButtonState.Normal);
            };
            dropDownButton.Dock = DockStyle.Right;
            dropDownButton.Width = 20;
            dropDownButton.TabStop = false;
            dropDownButton.Click += DropDownButton_Click;
            Controls.Add(dropDownButton);
        }

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
        }

        protected override object NormalizeValue(object value)
        {
            if (value is DateTime) return value;
            DateTime date;
            return TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), out date) ? (object)date : null;
        }

        protected override string FormatValue(object value)
        {
            // With no display format a date shows as yyyy-MM-dd here, where DevExpress uses the
            // culture's short date pattern.
            if (value is DateTime && Properties.DisplayFormat.IsEmpty)
                return ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.CurrentCulture);
            return base.FormatValue(value);
        }

        protected override void OnTextEdited()
        {
        }

        protected override void CommitText()
        {
            DateTime date;
            if (string.IsNullOrWhiteSpace(Text))
                SetEditValue(null, true);
            else if (TryParse(Text, out date))
                SetEditValue(date, true);
            else
                UpdateDisplay();
        }

        private bool TryParse(string text, out DateTime date)
        {
            date = DateTime.MinValue;
            if (string.IsNullOrWhiteSpace(text)) return false;
            string format = Properties.DisplayFormat.FormatString;
            if (!string.IsNullOrEmpty(format)
                && DateTime.TryParseExact(text.Trim(), format, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                return true;
            return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
        }

        private void DropDownButton_Click(object sender, EventArgs e)
        {
            MonthCalendar calendar = new MonthCalendar();
            calendar.MaxSelectionCount = 1;
            if (EditValue is DateTime) calendar.SetDate((DateTime)EditValue);
            ToolStripControlHost host = new ToolStripControlHost(calendar);
            host.Margin = System.Windows.Forms.Padding.Empty;
            ToolStripDropDown popup = new ToolStripDropDown();
            popup.Padding = System.Windows.Forms.Padding.Empty;
            popup.Items.Add(host);
            calendar.DateSelected += delegate (object s, DateRangeEventArgs args)
            {
                // The time of day already set is kept; only the date is picked.
                TimeSpan time = EditValue is DateTime ? ((DateTime)EditValue).TimeOfDay : TimeSpan.Zero;
                popup.Close();
                EditValue = args.Start.Date + time;
            };
            popup.Show(this, new Point(0, Height));
        }
    }

    /// <summary>
    /// A look-up: lists the rows of Properties.DataSource by DisplayMember and keeps the ValueMember of
    /// the chosen row as EditValue.
    /// </summary>
    public class LookUpEdit : BaseEdit
    {
        private readonly ComboBox comboBox = new ComboBox();
        private readonly RepositoryItemLookUpEdit properties = new RepositoryItemLookUpEdit();
        private IList rows = new object[0];
        private bool updatingList;

        public LookUpEdit()
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Dock = DockStyle.Fill;
            comboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            Controls.Add(comboBox);
            properties.DataChanged += delegate { FillList(); };
        }

        public RepositoryItemLookUpEdit Properties
        {
            get { return properties; }
        }

        public int ItemIndex
        {
            get { return IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < rows.Count ? properties.GetValue(rows[value]) : null; }
        }

        public override string Text
        {
            get
            {
                int index = IndexOf(EditValue);
                return index >= 0 ? properties.GetDisplayText(rows[index]) : "";
            }
        }

        protected override void UpdateDisplay()
        {
            updatingList = true;
            comboBox.SelectedIndex = IndexOf(EditValue);
            updatingList = false;
        }

        private int IndexOf(object value)
        {
            if (value == null) return -1;
            for (int i = 0; i < rows.Count; i++)
            {
                if (DataHelper.ValuesEqual(properties.GetValue(rows[i]), value)) return i;
            }
            return -1;
        }

        private void FillList()
        {
            updatingList = true;
            rows = properties.GetRows();
            comboBox.Items.Clear();
            foreach (object row in rows)
            {
                // Each row shows only its DisplayMember text on one line, not the column grid of
                // the DevExpress look-up drop-down.
                comboBox.Items.Add(properties.GetDisplayText(row));
            }
            comboBox.MaxDropDownItems = Math.Max(1, properties.DropDownRows);
            comboBox.SelectedIndex = IndexOf(EditValue);
            updatingList = false;
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingList) return;
            int index = comboBox.SelectedIndex;
            SetEditValue(index >= 0 && index < rows.Count ? properties.GetValue(rows[index]) : null, false);
        }
    }
}
