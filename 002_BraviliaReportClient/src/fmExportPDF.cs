/*
 * Exports a copied table of report rows to PDF files in a chosen folder. InitView shows the row
 * count, sets the progress maximum and loads the default folder from settings. The export button
 * checks or creates the folder, can save it as the default, and then starts a background task. For
 * each row, that task builds a file name, downloads the PDF bytes from a web service and writes
 * them. Per-row failures are logged to a daily text file in the same folder and do not stop the
 * loop. Notice, FinishOne, BeforeExport and AfterExport re-invoke themselves on the UI thread when
 * called from the task.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Threading.Tasks;

using Bravilia.Report.Client.AdWebService;
using System.IO;

namespace Bravilia.Report.Client
{
    public partial class fmExportPDF : XtraForm
    {
        /// <summary>
        /// Rows to export; it stays null with the parameterless constructor, which leaves the
        /// export button disabled.
        /// </summary>
        private DataTable _reports = null;

        public fmExportPDF()
        {
            InitializeComponent();
            // Cross-thread checks are turned off; the export task passes its label, button and
            // progress bar updates to the UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;
            InitView();
        }

        public fmExportPDF(DataTable dt)
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            // The table is copied, so later changes to the caller's table do not affect a running
            // export.
            _reports = dt.Copy();
            InitView();
        }

        private void InitView()
        {
            if (_reports == null || _reports.Rows.Count == 0)
            {
                lblCount.Text = "0";
                btnExport.Enabled = false;
                Notice("没有需要导出的报告单");
            }
            else
            {
                lblCount.Text = _reports.Rows.Count.ToString();
                btnExport.Enabled = true;
                Notice("点击左侧按钮开始导出");
                // The maximum equals the row count and the designer sets Step to 1, so one
                // PerformStep per row fills the bar exactly.
                pbExport.Maximum = _reports.Rows.Count;
            }

            string dir = "";
            try
            {
                // If the setting cannot be read, the export falls back to a "BraviliaReport"
                // folder on the desktop.
                dir = Config.Settings.GetSettingValue<string>("DefaultExportDirImage");
            }
            catch (System.Exception)
            {
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "BraviliaReport");
            }
            tbExportDir.Text = dir;
        }

        private void btnChangeExportDir_Click(object sender, EventArgs e)
        {
            DialogResult result = fbdExportDir.ShowDialog();

            if (result == DialogResult.OK)
            {
                tbExportDir.Text = fbdExportDir.SelectedPath;
            }
        }

        /// <summary>
        /// 去除文件名中的非法字符
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string ReplaceBadCharOfFileName(string fileName)
        {
            // Removes characters that Windows forbids in file names, plus spaces, so a value
            // cannot add a folder level; e.g. "A/B C?.pdf" becomes "ABC.pdf".
            string str = fileName;
            str = str.Replace("\\", string.Empty);
            str = str.Replace("/", string.Empty);
            str = str.Replace(":", string.Empty);
            str = str.Replace("*", string.Empty);
            str = str.Replace("?", string.Empty);
            str = str.Replace("\"", string.Empty);
            str = str.Replace("<", string.Empty);
            str = str.Replace(">", string.Empty);
            str = str.Replace("|", string.Empty);
            str = str.Replace(" ", string.Empty);

            return str;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            Notice("启动中...");
            string dir = tbExportDir.Text;

            // A blank folder stops the export before any task starts; a missing folder is created
            // only if the user answers Yes.
            if (string.IsNullOrWhiteSpace(dir))
            {
                XtraMessageBox.Show("请选择存放导出图片的文件夹！");
                return;
            }
            if (!Directory.Exists(dir))
            {
                DialogResult result = XtraMessageBox.Show("设定的导出路径不存在，是否创建？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (result == DialogResult.No) return;

                Directory.CreateDirectory(dir);
            }

            if (cbDefaultExportDir.Checked)
            {
                // Saved under the same key that InitView reads, so the next form opens with this
                // folder.
                Config.SetValue("DefaultExportDirImage", dir);
            }

            // Runs the export off the UI thread; the finally block re-enables the buttons and
            // restores the cursor even when the task fails.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    this.Invoke(new Action(() => this.Cursor = Cursors.WaitCursor));
                    BeforeExport();

                    AliPayWebService.AliPayWebService ws = new Bravilia.Report.Client.AliPayWebService.AliPayWebService();

                    string msLog = "==========开始------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "==========";
                    Log(dir, msLog);
                    string fileSuffix = ".pdf";
                    // The print id stays "1" when the setting cannot be read.
                    string printId = "1";
                    try
                    {
                        printId = Config.Settings.GetSettingValue<string>("DefaultExportTitleImage");
                    }
                    catch (Exception)
                    {
                    }

                    for (int i = 0; i < _reports.Rows.Count; i++)
                    {
                        try
                        {
                            // Rows need Id, Ybid, Yytm, Ybbh and Brxm columns; a missing column
                            // throws inside the per-row try, so the error is logged and the next
                            // row is tried.
                            string id = _reports.Rows[i]["Id"].ToString();
                            string ybId = _reports.Rows[i]["Ybid"].ToString();
                            string yytm = _reports.Rows[i]["Yytm"].ToString();
                            string ybbh = _reports.Rows[i]["Ybbh"].ToString();
                            string brxm = _reports.Rows[i]["Brxm"].ToString();

                            msLog = brxm + "_" + ybId + "_" + id;

                            // E.g. Ybid "A1", Yytm "B2", Brxm "X Y", Ybbh "C3" give "A1_B2_X
                            // Y_C3.pdf", which the cleanup turns into "A1_B2_XY_C3.pdf".
                            string fileName = ybId + "_" + yytm + "_" + brxm + "_" + ybbh + fileSuffix;
                            fileName = this.ReplaceBadCharOfFileName(fileName);

                            this.Notice("(" + (i + 1) + "/" + _reports.Rows.Count + ")正在导出到 " + fileName);
                            // The request key joins id, sample id and print id with underscores,
                            // e.g. "5_A1_1"; a null or empty reply is logged instead of saved.
                            byte[] bts = ws.GetPdfByteReport(id + "_" + ybId + "_" + printId);
                            if (bts != null && bts.Length > 0)
                            {
                                SaveReport(dir, fileName, bts);
                            }
                            else
                            {
                                this.Log(dir, msLog + "数据获取失败");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.Log(dir, msLog + "导出发生异常:" + ex.Message);
                        }

                        // Called after the try/catch, so the progress bar also advances for rows
                        // that failed.
                        this.FinishOne();
                    }

                    msLog = "==========结束------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "==========";
                    Log(dir, msLog);
                    // The empty line separates one export run from the next in the log file.
                    Log(dir, "");

                    this.Notice("导出完成！");
                }
                catch (Exception ex)
                {
                    this.Notice("导出遇到错误:" + ex.Message);
                }
                finally
                {
                    AfterExport();
                    this.Invoke(new Action(() => this.Cursor = Cursors.Arrow));
                }
            }
               );
        }

        /// <summary>
        /// Writes the report's PDF as the file; FileMode.Create overwrites any existing file of the
        /// same name.
        /// </summary>
        protected virtual void SaveReport(string dir, string fileName, byte[] bts)
        {
            string filePathName = Path.Combine(dir, fileName);
            FileStream fs = File.Open(filePathName, FileMode.Create);
            fs.Write(bts, 0, bts.Length);
            fs.Close();
        }

        private void Notice(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(Notice), message);
                return;
            }
            lblNotice.Text = message;
            // Update repaints the label at once, so progress text shows while the loop runs.
            lblNotice.Update();
        }

        private void FinishOne()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(FinishOne));
                return;
            }
            pbExport.PerformStep();
        }

        private void Log(string directory, string text)
        {
            // One log file per day named log plus yyyyMMdd, e.g. log20240101.txt pattern;
            // FileMode.Append creates it when missing and adds UTF-8 lines at the end.
            string logFileName = Path.Combine(directory, "log" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            FileStream fs = File.Open(logFileName, FileMode.Append);
            StringBuilder sb = new StringBuilder(text);
            sb.AppendLine();
            byte[] bts = Encoding.UTF8.GetBytes(sb.ToString());
            fs.Write(bts, 0, bts.Length);
            fs.Close();
        }

        /// <summary>
        /// Disables both buttons so a second export or a folder change cannot start while the task
        /// runs, and resets the progress bar.
        /// </summary>
        private void BeforeExport()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(BeforeExport));
                return;
            }
            btnChangeExportDir.Enabled = false;
            btnExport.Enabled = false;
            pbExport.Value = 0;
        }

        private void AfterExport()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(AfterExport));
                return;
            }
            btnChangeExportDir.Enabled = true;
            btnExport.Enabled = true;
        }
    }
}
