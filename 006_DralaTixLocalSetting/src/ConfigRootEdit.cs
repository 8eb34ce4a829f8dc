/*
 * A Form_Edit dialog for the root node that adds no controls or save logic of its own; it only
 * sets its size and caption and disposes its components container.
 */
namespace DralaTix.LocalSetting
{
    using System.Windows.Forms;
    using System.ComponentModel;

    internal class ConfigRootEdit : Form_Edit
    {
        private IContainer components = null;

        internal ConfigRootEdit()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x219, 0xc6);
            base.Name = "ConfigRootEdit";
            this.Text = "ConfigRootEdit";
            base.ResumeLayout(false);
        }
    }
}
