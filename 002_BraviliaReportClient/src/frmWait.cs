using System.Drawing;
using System.Windows.Forms;

namespace Bravilia.Report.Client
{
    /// <summary>
    /// 请稍候: the message shown while the client waits for the service.
    /// </summary>
    public class frmWait : Form
    {
        private readonly Label lblMessage = new Label();

        public frmWait()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 70);
            Text = "请稍候";
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblMessage);
        }

        public string Message
        {
            set { lblMessage.Text = value; }
        }
    }
}
