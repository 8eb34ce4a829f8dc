namespace Bravilia.Report.Client
{
    partial class fmExportPDF
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tlpAll = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbDefaultExportDir = new System.Windows.Forms.CheckBox();
            this.btnChangeExportDir = new DevExpress.XtraEditors.SimpleButton();
            this.tbExportDir = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblNotice = new System.Windows.Forms.Label();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pbExport = new System.Windows.Forms.ProgressBar();
            this.fbdExportDir = new System.Windows.Forms.FolderBrowserDialog();
            this.tlpAll.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpAll
            // 
            this.tlpAll.BackColor = System.Drawing.Color.Transparent;
            this.tlpAll.ColumnCount = 1;
            this.tlpAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAll.Controls.Add(this.panel1, 0, 0);
            this.tlpAll.Controls.Add(this.panel2, 0, 1);
            this.tlpAll.Controls.Add(this.panel3, 0, 2);
            this.tlpAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAll.Location = new System.Drawing.Point(0, 0);
            this.tlpAll.Name = "tlpAll";
            this.tlpAll.RowCount = 3;
            this.tlpAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAll.Size = new System.Drawing.Size(909, 90);
            this.tlpAll.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbDefaultExportDir);
            this.panel1.Controls.Add(this.btnChangeExportDir);
            this.panel1.Controls.Add(this.tbExportDir);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblCount);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(909, 28);
            this.panel1.TabIndex = 0;
            // 
            // cbDefaultExportDir
            // 
            this.cbDefaultExportDir.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultExportDir.AutoSize = true;
            this.cbDefaultExportDir.Checked = true;
            this.cbDefaultExportDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDefaultExportDir.Location = new System.Drawing.Point(808, 6);
            this.cbDefaultExportDir.Name = "cbDefaultExportDir";
            this.cbDefaultExportDir.Size = new System.Drawing.Size(98, 18);
            this.cbDefaultExportDir.TabIndex = 5;
            this.cbDefaultExportDir.Text = "设为默认路径";
            this.cbDefaultExportDir.UseVisualStyleBackColor = true;
            // 
            // btnChangeExportDir
            // 
            this.btnChangeExportDir.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnChangeExportDir.Location = new System.Drawing.Point(736, 2);
            this.btnChangeExportDir.Name = "btnChangeExportDir";
            this.btnChangeExportDir.Size = new System.Drawing.Size(66, 25);
            this.btnChangeExportDir.TabIndex = 4;
            this.btnChangeExportDir.Text = "更改路径";
            this.btnChangeExportDir.Click += new System.EventHandler(this.btnChangeExportDir_Click);
            // 
            // tbExportDir
            // 
            this.tbExportDir.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tbExportDir.Location = new System.Drawing.Point(272, 4);
            this.tbExportDir.Name = "tbExportDir";
            this.tbExportDir.ReadOnly = true;
            this.tbExportDir.Size = new System.Drawing.Size(457, 22);
            this.tbExportDir.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(117, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(139, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "份报告单导出到文件夹：";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "将选中的";
            // 
            // lblCount
            // 
            this.lblCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCount.ForeColor = System.Drawing.Color.Red;
            this.lblCount.Location = new System.Drawing.Point(69, 8);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(49, 14);
            this.lblCount.TabIndex = 2;
            this.lblCount.Text = "999999";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblNotice);
            this.panel2.Controls.Add(this.btnExport);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 28);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(909, 28);
            this.panel2.TabIndex = 1;
            // 
            // lblNotice
            // 
            this.lblNotice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNotice.AutoSize = true;
            this.lblNotice.Location = new System.Drawing.Point(86, 7);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(67, 14);
            this.lblNotice.TabIndex = 1;
            this.lblNotice.Text = "正在导出...";
            // 
            // btnExport
            // 
            this.btnExport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnExport.Location = new System.Drawing.Point(10, 1);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(66, 25);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "开始导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pbExport);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(1, 57);
            this.panel3.Margin = new System.Windows.Forms.Padding(1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(907, 32);
            this.panel3.TabIndex = 2;
            // 
            // pbExport
            // 
            this.pbExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbExport.Location = new System.Drawing.Point(0, 0);
            this.pbExport.Name = "pbExport";
            this.pbExport.Size = new System.Drawing.Size(907, 32);
            this.pbExport.Step = 1;
            this.pbExport.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbExport.TabIndex = 0;
            // 
            // fbdExportDir
            // 
            this.fbdExportDir.Description = "请选择用于存放报告单图片的文件夹";
            // 
            // fmExportPDF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(909, 90);
            this.Controls.Add(this.tlpAll);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmExportPDF";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导出到 PDF";
            this.tlpAll.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpAll;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tbExportDir;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbDefaultExportDir;
        private DevExpress.XtraEditors.SimpleButton btnChangeExportDir;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblNotice;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ProgressBar pbExport;
        private System.Windows.Forms.FolderBrowserDialog fbdExportDir;
    }
}
