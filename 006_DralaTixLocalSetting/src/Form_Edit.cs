/*
 * Base dialog with OK and Cancel buttons on a panel docked to the bottom. Subclasses add their own
 * controls and override saveEdit. OK and the Enter key run saveEdit, and only a true result sets
 * DialogResult.OK and closes the form. Cancel and Escape set DialogResult.Cancel without calling
 * saveEdit.
 */
namespace DralaTix.LocalSetting
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the edit dialogs: an OK/Cancel bar along the bottom. OK closes the dialog only when
    /// saveEdit succeeds.
    /// </summary>
    internal class Form_Edit : Form
    {
        private Panel pnl_Buttons;
        private Button btn_OK;
        private Button btn_Cancel;

        internal Form_Edit()
        {
            this.pnl_Buttons = new Panel();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.pnl_Buttons.Dock = DockStyle.Bottom;
            this.pnl_Buttons.Height = 0x26;
            this.btn_OK.Text = "确定";
            this.btn_OK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The buttons are placed from the panel's right edge as it is at construction; the
            // Right anchor keeps that gap when the panel widens with the form.
            this.btn_OK.Location = new System.Drawing.Point(this.pnl_Buttons.Width - 0xa8, 8);
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_Cancel.Location = new System.Drawing.Point(this.pnl_Buttons.Width - 0x54, 8);
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.pnl_Buttons.Controls.Add(this.btn_OK);
            this.pnl_Buttons.Controls.Add(this.btn_Cancel);
            base.Controls.Add(this.pnl_Buttons);
            base.AcceptButton = this.btn_OK;
            base.CancelButton = this.btn_Cancel;
        }

        /// <summary>
        /// Returning false leaves the dialog open so the user can correct the input; this default
        /// always accepts.
        /// </summary>
        internal virtual bool saveEdit()
        {
            return true;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (this.saveEdit())
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }
    }
}
