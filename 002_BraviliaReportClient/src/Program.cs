using System;
using System.Net;
using System.Windows.Forms;

namespace Bravilia.Report.Client
{
    static class Program
    {
        /// <summary>
        /// Logs in, then shows the report list.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Sends each SOAP request at once instead of waiting for a 100-Continue reply.
            ServicePointManager.Expect100Continue = false;
            if (new frmLogin().ShowDialog() == DialogResult.OK)
                Application.Run(new frmReport());
        }
    }
}
