/*
 * A query and print form for report sheets. Query either builds a Mode_ReportCenter filter from
 * the editors in the filter panel or reuses the last one. It sends the filter, page size and page
 * index to Pub.Service.GetSampleList and binds the returned table to the main grid, with a
 * RowSelect boolean column added for check boxes. Focusing a row loads that sample's results into
 * the detail grid. The checked rows drive PDF preview, merged preview and the image and PDF
 * exports. The filter and page count from the last successful query are kept in fields, so the
 * paging buttons do nothing until one query has succeeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bravilia.Report.Client.UC;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Bravilia.Report.Client.AdWebService;
using DevExpress.XtraGrid;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraReports.UI;
using log4net;
using System.Drawing;
using DevExpress.XtraBars;

namespace Bravilia.Report.Client
{
    public partial class frmReport : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// State of the check box drawn in the RowSelect column header. grdvMain_Click flips it
        /// when DevControlHelper.ClickGridCheckBox returns true, and
        /// grdvMain_CustomDrawColumnHeader paints the box from it.
        /// </summary>
        private bool m_checkStatus = false;
        /// <summary>
        /// Fallback rows per page. Init replaces it with the "pagesize" config value when that
        /// value is not empty, and Query uses it when the page-size editor is null or holds zero or
        /// less.
        /// </summary>
        private int defaultPageSize = 20;
        /// <summary>
        /// Set by every EditValueChanged of the page-size editor. FormClosed reads it to decide
        /// whether to write the editor's value back to the "pagesize" config.
        /// </summary>
        private bool defaultPageSizeChanged = false;
        /// <summary>
        /// Total page count reported by the last successful query. bbiNext and bbiEnd use it as the
        /// upper bound for the page index.
        /// </summary>
        private int pageCount = 0;
        /// <summary>
        /// Filter of the last successful query. The paging buttons pass it back to Query, so moving
        /// between pages repeats that search and ignores edits made in the filter panel since then.
        /// </summary>
        private Mode_ReportCenter oriMode_ReportCenter = null;
        public frmReport()
        {
            InitializeComponent();
            grdvMain.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(grdvMain_CustomDrawColumnHeader);
            grdvMain.Click += new EventHandler(grdvMain_Click);
            grdcMain.DataSourceChanged += new EventHandler(grdcMain_DataSourceChanged);
            // The third argument is only a tag. This condition colours the whole row red when
            // PrintCount equals 0, and the next one colours it green when Ybzt equals "p0", which
            // Query writes for printed-status rows that have a zero print count.
            StyleFormatCondition condition1 = new StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, PrintCount, "未打印", 0, 0, true);
            condition1.Appearance.ForeColor = Color.Red;
            StyleFormatCondition condition2 = new StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, Ybzt, "LIS系统已打印", "p0", "p0", true);
            condition2.Appearance.ForeColor = Color.Green;
            grdvMain.FormatConditions.Add(condition1);
            grdvMain.FormatConditions.Add(condition2);

            Init();
            // Init has already called ShowDetail while this item was unchecked, which hid the
            // detail panel. Checking it here and setting Both afterwards shows the detail panel
            // again.
            btnShowDetail.Checked = true;
            splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
        }
        /// <summary>
        /// Runs on every rebind. It widens the RowSelect column to 80, hides its caption because
        /// the header is custom-drawn with a check box, and gives it a new check editor.
        /// </summary>
        private void grdcMain_DataSourceChanged(object sender, EventArgs e)
        {
            GridColumn column = grdvMain.Columns.ColumnByFieldName("RowSelect");
            if (column != null)
            {
                column.Width = 80;
                column.OptionsColumn.ShowCaption = false;
                column.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            }
        }
        private void grdvMain_Click(object sender, EventArgs e)
        {
            // The helper gets the current header state and reports whether the click toggled the
            // header box. Only then is the stored state flipped, so later header paints match the
            // rows.
            if (Bravilia.Report.Client.UC.DevControlHelper.ClickGridCheckBox(grdvMain, "RowSelect", m_checkStatus))
            {
                m_checkStatus = !m_checkStatus;
            }
        }
        private void grdvMain_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {

            if (e.Column != null && e.Column.FieldName == "RowSelect")
            {
                // Clearing the inner elements removes the caption and glyphs before the header
                // background is painted. The check box is then drawn from m_checkStatus, and
                // Handled stops the grid's default painting.
                e.Info.InnerElements.Clear();
                e.Painter.DrawObject(e.Info);
                DevControlHelper.DrawCheckBox(e, m_checkStatus);
                e.Handled = true;
            }

        }
        private void Init()
        {
            try
            {
                // ShowDetail runs while btnShowDetail is still unchecked, so at this point it only
                // hides the detail panel and loads nothing.
                ShowDetail();
                this.chkShowQuery.Checked = true;
                // Each lookup is bound to a named dictionary and then moved to its first entry.
                // The sample-status lookup is then forced to "s", the value ShowPdf accepts as
                // finished.
                Pub.BindLookUpEdit(lookUpEdit1, "报告单类型");
                lookUpEdit1.ItemIndex = 0;
                Pub.BindLookUpEdit(lookUpEdit2, "纸张类型");
                lookUpEdit2.ItemIndex = 0;
                Pub.BindLookUpEdit(lookUpEdit3, "标本状态");
                lookUpEdit3.ItemIndex = 0;
                lookUpEdit3.EditValue = "s";
                Pub.BindLookUpEdit(lookUpEdit4, "打印状态");
                lookUpEdit4.ItemIndex = 0;
                Pub.BindLookUpEdit(riPapeType, "纸张类型");
                Pub.BindLookUpEdit(riybzt, "标本状态");

                // The hospital lookup lists Pub.Service.Hospital and shows the "mc" field. Its
                // EditValue is the "dh" code that Query and ShowPrintList send as the Hospital
                // filter.
                lookupYYMC.Properties.DataSource = Pub.Service.Hospital;
                lookupYYMC.Properties.DisplayMember = "mc";
                lookupYYMC.Properties.ValueMember = "dh";

                // The default report-date range runs from today's midnight to tomorrow's midnight.
                BGRQBegin.EditValue = DateTime.Now.Date;
                BGRQEnd.EditValue = DateTime.Now.Date.AddDays(1); 

                string psize = Pub.GetConfig("pagesize");
                // Convert.ToInt32 throws on non-numeric config text. The outer catch then shows
                // the init message and skips every step after this one.
                if (psize != "")
                    defaultPageSize = Convert.ToInt32(psize);
                bbiPageSize.EditValue = defaultPageSize;

                Pub.BindLookUpEdit(lookUpEdit5, "仪器代号");
                lookUpEdit5.ItemIndex = 0;

                // The button starts visible. The inner catch swallows any failure to read the
                // area-specific setting, so without that setting the button stays visible.
                this.bbiPdfView.Visibility = BarItemVisibility.Always;
                try
                {
                    bool b = Config.Settings.GetSettingValue<bool>("允许客户抬头_" + Pub.GetConfig("area"));
                    if (b)
                    {
                        bbiPdfView.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        bbiPdfView.Visibility = BarItemVisibility.Never;
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("软件初始化异常：" + ex.Message, "提示");
            }
        }
        private void ShowDetail()
        {
            // The detail grid is only filled here when the toggle is on. Turning it off leaves the
            // previous detail rows bound but hides their panel.
            if (btnShowDetail.Checked)
            {
                splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
                LoadDetail();
            }
            else
                splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
        }
        private void ShowPdfFocusRow()
        {

            // Previews only the focused row, with print type "1". A preview can only start when
            // Ybzt is "s" or begins with "p", which includes the "p0" that Query writes.
            DataRow dr = grdvMain.GetFocusedDataRow();
            if (dr == null) return;

            string ybzt = dr["Ybzt"].ToString();
            if (ybzt != "s" && !ybzt.StartsWith("p")) return;

            Form form = null;
            // The window title doubles as the key for Pub.GetForm. If a browser with this title is
            // already open, it is activated and no PDF is fetched.
            string name = dr["Brxm"].ToString() + " " + dr["Id"].ToString();
            form = Pub.GetForm(typeof(frmPdfBrowser), name);
            if (form == null)
            {
                byte[] bt = Pub.Service.GetPdfByIds(dr["Id"].ToString(), "1");
                // A reply shorter than 100 bytes is treated as a text message rather than a PDF.
                // It is decoded with the system default code page and shown to the user.
                if (bt.Length < 100)
                {                  
                    string str = System.Text.Encoding.Default.GetString(bt);
                    XtraMessageBox.Show(str, "提示");
                }                
                else
                    Bravilia.Report.Client.frmPdfBrowser.ShowPdf(name, dr["Id"].ToString(), bt);
            }
            else
            {
                form.Activate();
            }
        }
        private void ShowPdf(string printtype)
        { 
            try
            {
                this.Cursor = Cursors.WaitCursor;
  
                // Closing the editor and updating the row push a check box the user just clicked
                // into the DataTable. Without this, the Select below could miss that row.
                grdcMain.FocusedView.CloseEditor();
                grdcMain.FocusedView.UpdateCurrentRow();
                DataTable dt = grdcMain.DataSource as DataTable;
                grdvMain.CloseEditForm();
                // Only rows whose RowSelect is true match. Rows where the added column is still
                // DBNull count as unchecked.
                DataRow[] drs = dt.Select("RowSelect=true");
                if (drs.Length == 0) return;

                // In merge mode every checked row must be a 常规报告 whose PDFFileType is not "1" and
                // whose Ybzt passes the status test. The first failing row shows a message and
                // aborts the whole merge.
                if (this.bciReportMerge.Checked)
                {
                    string ids = "";
                    string brxm = "";
                    string ybid = "";
                    for (int i = 0; i < drs.Length; i++)
                    {
                        ids += drs[i]["Id"];
                        ids += ",";
                        if (!"常规报告".Equals(drs[i]["ReportType"].ToString())
                            || "1".Equals(drs[i]["PDFFileType"].ToString()))
                        {
                            XtraMessageBox.Show("只有临床报告单才能合并打印！", "提示");
                            return;
                        }
                        // This is a substring test against the text "s,p,p0,y,t", not a match
                        // against a list. So "p0" and "t" pass, while for example "n" fails.
                        if (!"s,p,p0,y,t".Contains(drs[i]["Ybzt"].ToString()))
                        {
                            XtraMessageBox.Show("选中了未完成审核的报告单，无法合并打印！", "提示");
                            return;
                        }
                        
                        // These are overwritten on each pass, so the window title below carries
                        // the last checked row's name.
                        brxm = drs[i]["Brxm"].ToString();
                        ybid = drs[i]["Ybid"].ToString();
                    }
                    
                    // For example, checked ids 12 and 15 build "12,15,", and trimming leaves
                    // "12,15" for both the service call and the title.
                    ids = ids.TrimEnd(',');
                    // The window title doubles as the lookup key for Pub.GetForm. Printtype "2" is
                    // prefixed 客户 and anything else 中心, so the same selection can be open once
                    // under each letterhead; the ids give each selection a window of its own.
                    string fromName = (printtype == "2" ? "[客户]" : "[中心]") + brxm + "--合并打印 " + ids;
                    Form form = Pub.GetForm(typeof(frmPdfBrowser), fromName);
                    if (form == null)
                    {
                        // The server merges all ids into one document in a single call. Short
                        // replies get the same under-100-byte text check as a single preview.
                        byte[] bt = Pub.Service.GetMergedPdfByIds(ids, printtype);
                        if (bt.Length < 100)
                        {
                            string str = System.Text.Encoding.Default.GetString(bt);
                            XtraMessageBox.Show(str, "提示");
                            return;
                        }
                        else
                            Bravilia.Report.Client.frmPdfBrowser.ShowPdf(fromName, ids, bt);
                    }
                    else
                    {
                        form.Activate();
                    }
                    return;
                }

                // Without merge mode, barcodes and ids are collected as comma-led lists. A checked
                // row whose status is not "s" or "p…" ends the whole preview without a message.
                StringBuilder sbybid = new StringBuilder();
                StringBuilder sbids = new StringBuilder();

                foreach (DataRow dr in drs)
                {
                    string ybzt = dr["Ybzt"].ToString();
                    if (ybzt != "s" && !ybzt.StartsWith("p")) return;

                    sbybid.AppendFormat(",{0}", dr["Ybid"]);
                    sbids.AppendFormat(",{0}", dr["Id"]);
                }
                // Removing the first character drops the leading comma, so ",12,15" becomes
                // "12,15".
                sbybid = sbybid.Remove(0, 1);
                sbids = sbids.Remove(0, 1);

                string name = (printtype == "2" ? "[客户]" : "[中心]");
                // With one row the title names the patient and id. With several rows it uses the
                // first barcode plus "..." and the ids, so each multi-selection has its own window.
                if (drs.Length == 1)
                    name = name + drs[0]["Brxm"].ToString() + " " + sbids.ToString();
                else
                    name = name + drs[0]["Ybid"].ToString() + "... " + sbids.ToString();

                Form form2 = null;
                form2 = Pub.GetForm(typeof(frmPdfBrowser), name);
                if (form2 == null)
                {
                    // All checked ids go to the server in one call with the chosen print type. The
                    // viewer gets them as its id string.
                    byte[] bt = Pub.Service.GetPdfByIds(sbids.ToString(), printtype);
                    if (bt.Length < 100)
                    {
                        string str = System.Text.Encoding.Default.GetString(bt);
                        XtraMessageBox.Show(str, "提示");
                        return;
                    }
                    else
                        Bravilia.Report.Client.frmPdfBrowser.ShowPdf(name, sbids.ToString(), bt);
                }
                else
                {
                    form2.Activate();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("预览报告单出现异常：" + ex.Message, "提示");
            }
            finally
            {
                // The finally block restores the arrow cursor on every early return and after any
                // caught exception.
                this.Cursor = Cursors.Arrow;
            }
        }
        private void ShowQuery()
        {
            if (chkShowQuery.Checked)
            {
                // When the filter panel is shown, the grid area is anchored on all sides and sized
                // to sit under it. Its height is the form height minus the panel height minus 90.
                // When the panel is hidden, the grid area is docked to fill the form.
                panelControl1.Visible = true;
                splitContainerControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                splitContainerControl1.Width = this.panelControl1.Width;
                splitContainerControl1.Height = this.Height - this.panelControl1.Height - 90; 
            }
            else
            {
                panelControl1.Visible = false;
                splitContainerControl1.Dock = DockStyle.Fill;
            }
        }
        /// <summary>
        /// Inputs for the QueryBackGround / QueryBackGroundComplete pair. Query assigns all three
        /// before its own service call.
        /// </summary>
        Mode_ReportCenter _back_m;
        XmlEntity _back_entity;
        int _back_pageSize;
        int _back_pageIndex;
        /// <summary>
        /// Only fetches the page into _back_entity and sets the wait cursor. The binding, page
        /// caption and cursor reset happen in QueryBackGroundComplete, which has to run afterwards.
        /// </summary>
        private void QueryBackGround()
        {
            this.Cursor = Cursors.WaitCursor;
            _back_entity = Pub.Service.GetSampleList(_back_m, _back_pageSize, _back_pageIndex);         
        }
        /// <summary>
        /// Binds the result of QueryBackGround the same way Query binds its result, except that "p"
        /// rows are not rewritten to "p0". It rethrows failures, and its finally clears the
        /// progress indicator and cursor either way.
        /// </summary>
        private void QueryBackGroundComplete(String name)
        {
            try
            {
                if (_back_entity == null) throw new Exception("返回数据为空");

                DataTable dt = _back_entity.Rows;
                if (!dt.Columns.Contains("RowSelect")) dt.Columns.Add("RowSelect", typeof(bool));
                if (dt == null)
                    grdcMain.DataSource = null;
                else
                    grdcMain.DataSource = dt;
                pageinfo.Caption = string.Format("当前显示{3}行/共{0}行,第{2}页/共{1}页", _back_entity.Records, _back_entity.Total, _back_entity.PageIndex
                                                  , grdvMain.RowCount);
                oriMode_ReportCenter = _back_m;
                pageCount = _back_entity.Total; //总页数

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Pub.SetProgress(false, "");
                this.Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// An empty editor counts as valid, which means no bound for that date. Otherwise the text
        /// must parse as a date on or after 1753-01-01. For example, "1700-01-01" gives a negative
        /// span and fails.
        /// </summary>
        private bool IsVaildDate(DateEdit de)
        {
            if (de.EditValue == null || string.IsNullOrWhiteSpace(de.Text))
            {
                return true;                       
            }
            else
            {
                DateTime dt;
                if (DateTime.TryParse(de.Text, out dt))
                {
                    if (dt - DateTime.Parse("1753-01-01") >= TimeSpan.Parse("0"))
                    {
                        return true;  
                    }
                }
                return false;
            }
        }
        private void Query(Mode_ReportCenter orim = null)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                #region Validate DateEdit
                // If any of the four dates is invalid, the report range is reset to today through
                // tomorrow, the send-date editors are cleared, and no query is sent.
                if (!IsVaildDate(BGRQBegin) || !IsVaildDate(BGRQEnd) || !IsVaildDate(SJRQBegin) || !IsVaildDate(SJRQEnd))
                {
                    XtraMessageBox.Show("查询日期输入格式有误！");
                    BGRQBegin.EditValue = DateTime.Now.Date;
                    BGRQEnd.EditValue = DateTime.Now.Date.AddDays(1);
                    SJRQBegin.EditValue = "";
                    SJRQEnd.EditValue = "";
                    return;
                }
                #endregion
                Mode_ReportCenter m;
                // A null argument means a fresh search built from the filter panel. The paging
                // buttons pass the stored filter instead.
                if (orim == null)
                {
                    m = new Mode_ReportCenter();
                    // Seconds are forced to 00. An empty editor sends "", so the server gets no
                    // bound on that side.
                    m.Beginbgrq = string.IsNullOrWhiteSpace(BGRQBegin.Text) ? "" : BGRQBegin.DateTime.ToString("yyyy-MM-dd HH:mm:00");
                    m.Endbgrq = string.IsNullOrWhiteSpace(BGRQEnd.Text) ? "" : BGRQEnd.DateTime.ToString("yyyy-MM-dd HH:mm:00");
                    m.Beginsjrq = string.IsNullOrWhiteSpace(SJRQBegin.Text) ? "" : SJRQBegin.DateTime.ToString("yyyy-MM-dd HH:mm:00");
                    m.Endsjrq = string.IsNullOrWhiteSpace(SJRQEnd.Text) ? "" : SJRQEnd.DateTime.ToString("yyyy-MM-dd HH:mm:00");
                    if (lookUpEdit5.EditValue == null) m.Yqdh = ""; else m.Yqdh = lookUpEdit5.EditValue.ToString();
                    m.Brxm = txtBRXM.Text;
                    if (lookupYYMC.EditValue == null) m.Hospital = ""; else m.Hospital = lookupYYMC.EditValue.ToString();
                    m.IsPDF = "";
                    if (lookUpEdit2.EditValue != null) m.PageType = lookUpEdit2.EditValue.ToString();
                    m.Printcount = "";
                    if (lookUpEdit1.EditValue != null) m.ReportType = lookUpEdit1.EditValue.ToString();
                    m.Sjks = txtSJKS.Text;
                    m.Sjys = txtSJYS.Text;
                    m.Ybid = txtYBID.Text;
                    if (lookUpEdit3.EditValue != null) m.Ybzt = lookUpEdit3.EditValue.ToString();

                    // Only the values "1" and "0" of the print-status lookup map to Printcount.
                    // Any other value leaves it at "", which sets no print-count filter.
                    if (lookUpEdit4.EditValue != null)
                    {
                        if (lookUpEdit4.EditValue.ToString() == "1") m.Printcount = "1";
                        else if (lookUpEdit4.EditValue.ToString() == "0") m.Printcount = "0";
                    }
                }
                else
                {
                    m = orim;
                }

                #region Validate PageIndex PageSize
                // A null or non-positive page size falls back to defaultPageSize, and a null or
                // non-positive page index falls back to 1. Text that is not a number makes
                // Convert.ToInt32 throw, and the catch below reports the error.
                int pagesize = defaultPageSize;
                if (bbiPageSize.EditValue == null)
                    pagesize = defaultPageSize;
                else
                    pagesize = Convert.ToInt32(bbiPageSize.EditValue);
                if (pagesize <= 0) pagesize = defaultPageSize;
                int pageindex = 1;
                if (bbiPageIndex.EditValue == null)
                    pageindex = 1;
                else
                    pageindex = Convert.ToInt32(bbiPageIndex.EditValue);
                if (pageindex <= 0) pageindex = 1;
                #endregion 

                // Query clears the progress indicator and restores the cursor itself on both the
                // success path and the exception path, because its finally block is empty.
                Pub.SetProgress(true, "正在加载数据");
                _back_m = m;
                _back_pageSize = pagesize;
                _back_pageIndex = pageindex;
                XmlEntity entity = Pub.Service.GetSampleList(m, pagesize, pageindex);

                if (entity == null) throw new Exception("return xmlentity is null");
                DataTable dt = entity.Rows;
                // The check-box column is added when the server table lacks it. This lets the
                // grid's RowSelect column bind and lets Select("RowSelect=true") run on the table.
                if (!dt.Columns.Contains("RowSelect")) dt.Columns.Add("RowSelect", typeof(bool));
                if (dt == null)
                    grdcMain.DataSource = null;
                else
                {
                    // A row with Ybzt "p" and PrintCount "0" becomes "p0". The green format
                    // condition matches that value, and the preview still accepts it because it
                    // starts with "p".
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["Ybzt"].ToString().Equals("p") && dt.Rows[i]["PrintCount"].ToString().Equals("0"))
                        {
                            dt.Rows[i]["Ybzt"] = dt.Rows[i]["Ybzt"].ToString() + dt.Rows[i]["PrintCount"].ToString();
                        }
                    }
                    grdcMain.DataSource = dt;
                }
                // {0} is the total row count, {1} the total page count, {2} the current page and
                // {3} the rows now shown. For example, 20 shown rows out of 135 on page 1 of 7
                // read "当前显示20行/共135行,第1页/共7页".
                pageinfo.Caption = string.Format("当前显示{3}行/共{0}行,第{2}页/共{1}页", entity.Records, entity.Total, entity.PageIndex
                                                               , grdvMain.RowCount);
                // The filter and page count are stored only after the grid is bound, so a failed
                // query leaves paging on the previous search.
                oriMode_ReportCenter = m;
                pageCount = entity.Total; //总页数
                Pub.SetProgress(false, "");
                this.Cursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                Pub.SetProgress(false, "");
                this.Cursor = Cursors.Arrow;
                XtraMessageBox.Show("查询数据出现异常：" + ex.Message, "提示");
            }
            finally
            {
            }
        }
        private void LoadDetail()
        {
            // Without a focused row or an Id, this returns before the detail grid is touched, so
            // the previous sample's results stay visible.
            DataRow dr = grdvMain.GetFocusedDataRow();
            if (dr == null) return;

            string Id = dr["Id"].ToString();
            if (string.IsNullOrEmpty(Id)) return;

            // Only the first table of the returned DataSet is shown. A DataSet with no tables
            // unbinds the detail grid.
            DataSet ds = Pub.Service.GetClinicalDetail(Id);
            if (ds.Tables.Count > 0)
                grdcDetail.DataSource = ds.Tables[0];

            else
                grdcDetail.DataSource = null;
        }
        private void ResetQuery()
        {
            // Every editor in the filter layout is cleared except the hospital lookup and the
            // sample-status lookup. Clearing the date editors fires DateEditValueChanged, which
            // only clears editors that end up empty anyway.
            foreach (Control c in layoutControl1.Controls)
            {
                if (c == lookupYYMC)
                    continue;
                if (c == lookUpEdit3)
                    continue;
                if (c is BaseEdit)
                    (c as BaseEdit).EditValue = null;
            }
        }
        private void GetDate(string type, ref DateTime beginDate, ref DateTime endDate)
        {
            // Both ranges run from midnight of their first day to midnight after their last day.
            DateTime dtNow = DateTime.Now.Date;
            DateTime begin = dtNow;
            DateTime end = dtNow;

            // DayOfWeek as a number runs 0 for Sunday to 6 for Saturday, so (n + 6) % 7 counts
            // days since Monday. A Wednesday gives (3 + 6) % 7 = 2 and steps back to Monday, and a
            // Sunday gives 6 and steps back to the previous Monday.
            if (type == "本周")
            {
                //星期天为0
                begin = dtNow.AddDays(-((Convert.ToInt32(dtNow.DayOfWeek.ToString("d")) + 6) % 7));
                end = begin.AddDays(7);
            }
            else if (type == "本月")
            {
                // On the 15th, AddDays(1 - 15) gives the 1st. Adding a month then gives the 1st of
                // the next month.
                begin = dtNow.AddDays(1 - dtNow.Day);
                end = begin.AddMonths(1);
            }
            // Any other type leaves both dates at today's midnight.
            beginDate = begin;
            endDate = end;
        }
        private void ShowPrintList()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // A hospital is required because its code fills the customer header row and the
                // table number.
                if (lookupYYMC.EditValue == null) throw new Exception("请先选择医院！");

                Mode_ReportCenter m = new Mode_ReportCenter();
                // The filter is built the same way as in Query, with the addition of the current
                // user id as Logid.
                m.Logid = Pub.Service.UserId;
                m.Beginbgrq = string.IsNullOrWhiteSpace(BGRQBegin.Text) ? "" : BGRQBegin.DateTime.ToString("yyyy-MM-dd HH:mm:00");
                m.Endbgrq = string.IsNullOrWhiteSpace(BGRQEnd.Text) ? "" : BGRQEnd.DateTime.ToString("yyyy-MM-dd HH:mm:00");
                m.Beginsjrq = string.IsNullOrWhiteSpace(SJRQBegin.Text) ? "" : SJRQBegin.DateTime.ToString("yyyy-MM-dd HH:mm:00");
                m.Endsjrq = string.IsNullOrWhiteSpace(SJRQEnd.Text) ? "" : SJRQEnd.DateTime.ToString("yyyy-MM-dd HH:mm:00");
                m.Brxm = txtBRXM.Text;
                m.Hospital = lookupYYMC.EditValue.ToString();
                string name = lookupYYMC.Text;
                m.IsPDF = "";
                if (lookUpEdit2.EditValue != null) m.PageType = lookUpEdit2.EditValue.ToString();
                m.Printcount = "";
                if (lookUpEdit1.EditValue != null) m.ReportType = lookUpEdit1.EditValue.ToString();
                m.Sjks = txtSJKS.Text;
                m.Sjys = txtSJYS.Text;
                m.Ybid = txtYBID.Text;
                if (lookUpEdit3.EditValue != null) m.Ybzt = lookUpEdit3.EditValue.ToString();
                if (lookUpEdit4.EditValue != null)
                {
                    if (lookUpEdit4.EditValue.ToString() == "1") m.Printcount = "1";
                    else if (lookUpEdit4.EditValue.ToString() == "0") m.Printcount = "0";
                }
                if (this.lookUpEdit5.EditValue != null) m.Yqdh = lookUpEdit5.EditValue.ToString();

                PrintList dsPlist = Pub.Service.GetPrintList(m, Pub.Service.UserId, "-1", "-1", "2");
                if (dsPlist == null)
                {
                    throw new Exception("没有相关的打印信息。");
                }
                #region 客户抬头信息
                // The KhInfo table gets one header row carrying the hospital code, and the
                // hospital display name in both yymc and Sjks.
                DataRow newRow = dsPlist.Tables["KhInfo"].NewRow();
                newRow["Khdh"] = m.Hospital;
                newRow["yymc"] = name;
                newRow["Sjks"] = name;
                foreach (DataRow dr in dsPlist.T_ReportCenter.Rows)
                {
                    // Only the raw statuses "s" and "p" become 已出. Every other value, including
                    // anything the server returns that is not one of these two, is printed as 未出.
                    if (dr["Ybzt"].ToString() == "s" || dr["Ybzt"].ToString() == "p")
                        dr["Ybzt"] = "已出";
                    else
                        dr["Ybzt"] = "未出";
                }
                dsPlist.Tables["KhInfo"].Rows.Add(newRow);
                #endregion

                // The layout is loaded from ReportFile\ReportList.repx under the application start
                // folder. A missing file throws, and the catch below reports it.
                string reportName = Path.Combine(Application.StartupPath, "ReportFile", "ReportList.repx");
                XtraReport report3 = new XtraReport();
                report3.LoadLayout(reportName);
                XRTableCell cell = report3.FindControl("xrTableCell_tableNo", true) as XRTableCell;
                Random rdm = new Random();
                // Random.Next(1000, 10000) yields four digits. The table number is the hospital
                // code followed by a 12-digit yyMMddHHmmss stamp and those four digits.
                string rdmCode = rdm.Next(1000, 10000).ToString();
                string tableNo = DateTime.Now.ToString("yyMMddHHmmss") + rdmCode;
                if (cell != null)
                {
                    cell.Text = m.Hospital + tableNo;
                }
                report3.DataSource = dsPlist;
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                // The report is rendered into memory, and the bytes are handed to the PDF browser
                // without being written to disk.
                report3.ExportToPdf(ms);
                byte[] fl = ms.ToArray();
                string fromName = "[打印清单]" + name;
                string id = System.Guid.NewGuid().ToString("N");
                // The title carries only the hospital name. If a print-list window for that
                // hospital is already open, it is activated and the report just built is
                // discarded.
                Form form = Pub.GetForm(typeof(frmPdfBrowser), fromName);
                if (form == null)
                {
                    Bravilia.Report.Client.frmPdfBrowser.ShowPdf(fromName, id, fl);
                }
                else
                {
                    form.Activate();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("获取打印清单出现异常：" + ex.Message, "提示");
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }
        private void bbiPdfView_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The 客户抬头 button previews with print type "2".
            ShowPdf("2");
        }
        private void bbiPdfViewCenter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The 公司抬头 button previews with print type "1".
            ShowPdf("1");
        }
        private void btnShowDetail_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDetail();
        }
        private void bbiMergePrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                grdcMain.FocusedView.CloseEditor();
                grdcMain.FocusedView.UpdateCurrentRow();
                DataTable dt = grdcMain.DataSource as DataTable;
                grdvMain.CloseEditForm();
                DataRow[] drs = dt.Select("RowSelect=true");
                if (drs.Length == 0) return;


            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("合并打印失败：" + ex.Message, "提示");
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }
        private void bbiExportExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Exports the rows of the main grid view to the chosen .xlsx file. Cancelling the
            // dialog writes nothing.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "报告单查询列表.xlsx";
            sfd.Filter = "Excel files (*.xlsx) | *.xlsx";
            sfd.RestoreDirectory = true;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                if (sfd.FileName.Trim() != null)
                {
                    grdvMain.ExportToXlsx(sfd.FileName);
                }
            }                     
        }
        private void bbiPrintList_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowPrintList();
        }
        private void grdcMain_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Errors raised by the preview, including service failures, are shown here instead
                // of escaping the event handler.
                ShowPdfFocusRow();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("预览报告单出现异常：" + ex.Message, "提示");
            }
        }
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Removes any shortcut name from the grid panel caption, and resets the page to 1 so a
            // new search starts on its first page.
            splitContainerControl1.Panel1.Text = string.Format("样本列表（红色表示未打印的报告单，绿色表示LIS系统已打印）   {0}", "");
            bbiPageIndex.EditValue = 1;
            Query();
        }
        private void grdvMain_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Each focus change makes a detail call to the service, even while the detail panel is
            // hidden.
            LoadDetail();
        }
        private void chkShowQuery_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            ShowQuery();
        }
        private void bbiDay_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The shortcut's caption is appended to the grid panel caption. The filters are
            // cleared before the date range is set, so the shortcut searches by report date alone.
            splitContainerControl1.Panel1.Text = string.Format("样本列表（红色表示未打印的报告单，绿色表示LIS系统已打印）   {0}", this.bbiDay.Caption);
            ResetQuery();
            // The report-date range runs from today's midnight to tomorrow's midnight.
            BGRQBegin.EditValue = DateTime.Now.Date;
            BGRQEnd.EditValue = DateTime.Now.Date.AddDays(1);
            bbiPageIndex.EditValue = 1;
            Query();
        }
        private void bbiWeek_ItemClick(object sender, ItemClickEventArgs e)
        {
            splitContainerControl1.Panel1.Text = string.Format("样本列表（红色表示未打印的报告单，绿色表示LIS系统已打印）   {0}", this.bbiWeek.Caption);
            ResetQuery();
            // GetDate fills these from Monday midnight to the next Monday midnight.
            DateTime begin = DateTime.Now;
            DateTime end = DateTime.Now;
            GetDate("本周", ref begin, ref end);
            BGRQBegin.EditValue = begin;
            BGRQEnd.EditValue = end;
            bbiPageIndex.EditValue = 1;
            Query();
        }
        private void bbi7_ItemClick(object sender, ItemClickEventArgs e)
        {
            splitContainerControl1.Panel1.Text = string.Format("样本列表（红色表示未打印的报告单，绿色表示LIS系统已打印）   {0}", this.bbi7.Caption);
            ResetQuery();
            // Unlike the other shortcuts, this range keeps the time of day: it runs from seven
            // days before now to now. Print status "0" is also set, which Query sends as
            // Printcount "0".
            DateTime begin = DateTime.Now.AddDays(-7);
            DateTime end = DateTime.Now;
            this.BGRQBegin.EditValue = begin;
            this.BGRQEnd.EditValue = end;
            this.lookUpEdit4.EditValue = "0";
            bbiPageIndex.EditValue = 1;
            Query();
        }
        private void bbiMonth_ItemClick(object sender, ItemClickEventArgs e)
        {
            splitContainerControl1.Panel1.Text = string.Format("样本列表（红色表示未打印的报告单，绿色表示LIS系统已打印）   {0}", this.bbiMonth.Caption);
            ResetQuery();
            // GetDate fills these from the 1st of this month to the 1st of next month, both at
            // midnight.
            DateTime begin = DateTime.Now;
            DateTime end = DateTime.Now;
            GetDate("本月", ref begin, ref end);
            BGRQBegin.EditValue = begin;
            BGRQEnd.EditValue = end;
            bbiPageIndex.EditValue = 1;
            Query();
        }
        private void bbiBegin_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Paging only works after a successful query. On page 1 or lower, nothing happens.
            if (oriMode_ReportCenter == null) return;
            if (bbiPageIndex.EditValue == null) return;
            if (Convert.ToInt32(bbiPageIndex.EditValue) <= 1) return;

            bbiPageIndex.EditValue = 1;
            Query(oriMode_ReportCenter);
        }
        private void bbiPre_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (oriMode_ReportCenter == null) return;
            if (bbiPageIndex.EditValue == null) return;
            if (Convert.ToInt32(bbiPageIndex.EditValue) <= 1) return;

            // Moves back one page with the stored filter. The page size is read again from the
            // editor, so changing it changes the page length.
            bbiPageIndex.EditValue = Convert.ToInt32(bbiPageIndex.EditValue) - 1;
            Query(oriMode_ReportCenter);
        }
        private void bbiNext_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (oriMode_ReportCenter == null) return;
            if (bbiPageIndex.EditValue == null) return;
            // On the last page (index at or above pageCount), nothing happens. Otherwise, page 3
            // of 7 moves to page 4.
            if (Convert.ToInt32(bbiPageIndex.EditValue) >= pageCount) return;

            bbiPageIndex.EditValue = Convert.ToInt32(bbiPageIndex.EditValue) + 1;
            Query(oriMode_ReportCenter);
        }
        private void bbiEnd_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (oriMode_ReportCenter == null) return;
            if (bbiPageIndex.EditValue == null) return;
            if (Convert.ToInt32(bbiPageIndex.EditValue) >= pageCount) return;

            // Jumps straight to the last page count reported by the previous query.
            bbiPageIndex.EditValue = pageCount;
            Query(oriMode_ReportCenter);
        }
        private void bbiPageSize_ItemClick(object sender, ItemClickEventArgs e)
        {

        }
        private void bbiPageIndex_ItemClick(object sender, ItemClickEventArgs e)
        { 
        }
        private void frmReport_Load(object sender, EventArgs e)
        {

        }
        private void frmReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The page size is saved only when its editor changed during this session. It is
            // written back as an integer string.
            if (defaultPageSizeChanged)
                Pub.SetConfig("pagesize", Convert.ToInt32(bbiPageSize.EditValue).ToString());
        }
        private void bbiPageSize_EditValueChanged(object sender, EventArgs e)
        {
            defaultPageSizeChanged = true;
        }
        private void DateEditValueChanged(object sender, EventArgs e)
        {
            // Send-date and report-date filters exclude each other: editing one pair clears the
            // other. The handlers are detached while clearing, so the cleared pair's change events
            // don't come back and clear the pair just edited.
            if (sender == SJRQBegin || sender == SJRQEnd)
            {
                BGRQBegin.EditValueChanged -= DateEditValueChanged;
                BGRQEnd.EditValueChanged -= DateEditValueChanged;
                BGRQBegin.Text = "";
                BGRQEnd.Text = "";
                BGRQBegin.EditValueChanged += DateEditValueChanged;
                BGRQEnd.EditValueChanged += DateEditValueChanged;
            }
            else if (sender == BGRQBegin || sender == BGRQEnd)
            {
                SJRQBegin.EditValueChanged -= DateEditValueChanged;
                SJRQEnd.EditValueChanged -= DateEditValueChanged;
                SJRQBegin.Text = "";
                SJRQEnd.Text = "";
                SJRQBegin.EditValueChanged += DateEditValueChanged;
                SJRQEnd.EditValueChanged += DateEditValueChanged;
            }
        }
        private void bbiExportImage_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                grdcMain.FocusedView.CloseEditor();
                grdcMain.FocusedView.UpdateCurrentRow();
                DataTable dt = grdcMain.DataSource as DataTable;
                grdvMain.CloseEditForm();
                DataRow[] drs = dt.Select("RowSelect=true");
                if (drs.Length == 0)
                {
                    XtraMessageBox.Show("请选择要导出的报告单", "提示");
                    return;
                }
                // CopyToDataTable gives the export dialog a table holding only the checked rows.
                // The dialog is modal, so the wait cursor stays until it closes.
                fmExportImage fm = new fmExportImage(drs.CopyToDataTable());
                fm.ShowDialog();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("导出报告单失败："+ex.Message, "异常");
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }
        private void bbiExportPDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                grdcMain.FocusedView.CloseEditor();
                grdcMain.FocusedView.UpdateCurrentRow();
                DataTable dt = grdcMain.DataSource as DataTable;
                grdvMain.CloseEditForm();
                DataRow[] drs = dt.Select("RowSelect=true");
                if (drs.Length == 0)
                {
                    XtraMessageBox.Show("请选择要导出的报告单", "提示");
                    return;
                }
                // Works the same way as the image export, with the checked rows copied into a new
                // table for the PDF export dialog.
                fmExportPDF fm = new fmExportPDF(drs.CopyToDataTable());
                fm.ShowDialog();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("导出报告单失败：" + ex.Message, "异常");
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        private void barTrace_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only one trace window is kept. An existing one is brought to the front instead of
            // opening another.
            Form form = Pub.GetForm(typeof(frmSampleTrace));
            if (form == null)
            {
                frmSampleTrace.ShowForm();
            }
            else
            {
                form.Activate();
            }

        }
    }
}
