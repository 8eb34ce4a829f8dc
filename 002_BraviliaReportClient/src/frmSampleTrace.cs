using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Bravilia.Report.Client.AdWebService;

namespace Bravilia.Report.Client
{
    /// <summary>
    /// 标本跟踪: finds samples by barcode, name, hospital and sending date; the chosen sample's trace
    /// and results are shown below the list.
    /// </summary>
    public class frmSampleTrace : XtraForm
    {
        private const int PageSize = 1000;

        private readonly TextEdit txtYbid = new TextEdit();
        private readonly TextEdit txtBrxm = new TextEdit();
        private readonly LookUpEdit lookupYYMC = new LookUpEdit();
        private readonly DateEdit SJRQBegin = new DateEdit();
        private readonly DateEdit SJRQEnd = new DateEdit();
        private readonly Label lblCount = new Label();
        private readonly DataGridView grdSample = NewGrid();
        private readonly DataGridView grdTrace = NewGrid();
        private readonly DataGridView grdResult = NewGrid();

        private frmSampleTrace()
        {
            Text = "标本跟踪";
            Size = new Size(1100, 700);
            StartPosition = FormStartPosition.CenterScreen;

            lookupYYMC.Properties.DataSource = Pub.Service.Hospital;
            lookupYYMC.Properties.DisplayMember = "mc";
            lookupYYMC.Properties.ValueMember = "dh";
            lookupYYMC.ItemIndex = 0;
            lookupYYMC.Width = 160;
            SJRQBegin.EditValue = DateTime.Now.Date.AddDays(-7);
            SJRQEnd.EditValue = DateTime.Now.Date;
            SimpleButton btnQuery = new SimpleButton();
            btnQuery.Text = "查询";
            btnQuery.Click += btnQuery_Click;
            lblCount.AutoSize = true;

            FlowLayoutPanel query = new FlowLayoutPanel();
            query.Dock = DockStyle.Top;
            query.Height = 32;
            query.Padding = new Padding(4);
            query.Controls.AddRange(new Control[] { NewLabel("条码"), txtYbid, NewLabel("姓名"), txtBrxm, NewLabel("医院"), lookupYYMC,
                NewLabel("送检日期"), SJRQBegin, NewLabel("至"), SJRQEnd, btnQuery, lblCount });

            SplitContainer details = new SplitContainer();
            details.Dock = DockStyle.Fill;
            details.Panel1.Controls.Add(grdTrace);
            details.Panel2.Controls.Add(grdResult);
            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            split.Panel1.Controls.Add(grdSample);
            split.Panel2.Controls.Add(details);
            Controls.Add(split);
            Controls.Add(query);
            Load += delegate { split.SplitterDistance = split.Height / 2; details.SplitterDistance = details.Width / 2; };
            grdSample.SelectionChanged += grdSample_SelectionChanged;
        }

        public static void ShowForm()
        {
            new frmSampleTrace().Show();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                string begin = SJRQBegin.EditValue == null ? "" : SJRQBegin.DateTime.ToString("yyyy-MM-dd");
                string end = SJRQEnd.EditValue == null ? "" : SJRQEnd.DateTime.ToString("yyyy-MM-dd");
                string hospital = lookupYYMC.EditValue == null ? "" : lookupYYMC.EditValue.ToString();
                XmlEntity entity = Pub.Service.SampleData(1, PageSize, "", "", begin, end, hospital, txtBrxm.Text.Trim(), Pub.Service.UserId, txtYbid.Text.Trim());
                grdSample.DataSource = entity.Rows;
                lblCount.Text = string.Format("共{0}条，显示{1}条", entity.Records, entity.Rows == null ? 0 : entity.Rows.Rows.Count);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("查询标本出现异常：" + ex.Message, "提示");
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void grdSample_SelectionChanged(object sender, EventArgs e)
        {
            DataRowView row = grdSample.CurrentRow == null ? null : grdSample.CurrentRow.DataBoundItem as DataRowView;
            if (row == null) return;
            try
            {
                string ybid = row["ybid"].ToString();
                grdTrace.DataSource = Pub.Service.SampleTrace(ybid, "", "").Rows;
                grdResult.DataSource = Pub.Service.SampleResult(ybid, "", "").Rows;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("获取标本跟踪出现异常：" + ex.Message, "提示");
            }
        }

        private static Label NewLabel(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Margin = new Padding(6, 6, 0, 0);
            return label;
        }

        private static DataGridView NewGrid()
        {
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.BackgroundColor = SystemColors.Window;
            return grid;
        }
    }
}
