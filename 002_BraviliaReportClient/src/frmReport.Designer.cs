namespace Bravilia.Report.Client
{
    partial class frmReport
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReport));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bbiPdfView = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPdfViewCenter = new DevExpress.XtraBars.BarButtonItem();
            this.bciReportMerge = new DevExpress.XtraBars.BarCheckItem();
            this.bsiExport = new DevExpress.XtraBars.BarSubItem();
            this.bbiExportExcel = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportPDF = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrintList = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowDetail = new DevExpress.XtraBars.BarCheckItem();
            this.bbiDay = new DevExpress.XtraBars.BarButtonItem();
            this.bbiWeek = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMonth = new DevExpress.XtraBars.BarButtonItem();
            this.bbi7 = new DevExpress.XtraBars.BarButtonItem();
            this.chkShowQuery = new DevExpress.XtraBars.BarCheckItem();
            this.barTrace = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.bbiPageSize = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.bbiBegin = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPre = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPageIndex = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.bbiNext = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEnd = new DevExpress.XtraBars.BarButtonItem();
            this.pageinfo = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTimeEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lookupYYMC = new DevExpress.XtraEditors.LookUpEdit();
            this.btnQuery = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEdit4 = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit3 = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit2 = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit1 = new DevExpress.XtraEditors.LookUpEdit();
            this.txtYBID = new DevExpress.XtraEditors.TextEdit();
            this.txtSJYS = new DevExpress.XtraEditors.TextEdit();
            this.txtSJKS = new DevExpress.XtraEditors.TextEdit();
            this.BGRQEnd = new DevExpress.XtraEditors.DateEdit();
            this.BGRQBegin = new DevExpress.XtraEditors.DateEdit();
            this.txtBRXM = new DevExpress.XtraEditors.TextEdit();
            this.SJRQEnd = new DevExpress.XtraEditors.DateEdit();
            this.SJRQBegin = new DevExpress.XtraEditors.DateEdit();
            this.lookUpEdit5 = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.grdcMain = new DevExpress.XtraGrid.GridControl();
            this.grdvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RowSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ReportType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Ybid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Brxm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Brxb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Brnl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Sjrq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Bgrq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PrintDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Ybzt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PageType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Sjys = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sjks = new DevExpress.XtraGrid.Columns.GridColumn();
            this.hospitalname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PDFFileType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.yytm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riPapeType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.riybzt = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.grdcDetail = new DevExpress.XtraGrid.GridControl();
            this.grdvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ywmc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xmmc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xmcdz = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdbj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ckz = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dw = new DevExpress.XtraGrid.Columns.GridColumn();
            this.issz = new DevExpress.XtraGrid.Columns.GridColumn();
            this.jspd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.syff = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sjpp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookupYYMC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYBID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSJYS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSJKS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BGRQEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BGRQEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BGRQBegin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BGRQBegin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBRXM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SJRQEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SJRQEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SJRQBegin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SJRQBegin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPapeType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riybzt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdcDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiPdfView,
            this.bbiExportExcel,
            this.btnShowDetail,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem8,
            this.bbiDay,
            this.bbiWeek,
            this.bbiMonth,
            this.bbi7,
            this.chkShowQuery,
            this.pageinfo,
            this.bbiBegin,
            this.bbiPre,
            this.bbiNext,
            this.bbiEnd,
            this.barStaticItem1,
            this.barStaticItem2,
            this.bbiPdfViewCenter,
            this.bbiPrintList,
            this.bciReportMerge,
            this.bsiExport,
            this.bbiExportImage,
            this.bbiExportPDF,
            this.bbiPageSize,
            this.bbiPageIndex,
            this.barTrace});
            this.barManager1.MaxItemId = 37;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2,
            this.repositoryItemTextEdit1,
            this.repositoryItemTimeEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit4});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiPdfView, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiPdfViewCenter, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciReportMerge),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bsiExport, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiPrintList, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnShowDetail, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDay, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiWeek),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiMonth),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbi7),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkShowQuery),
            new DevExpress.XtraBars.LinkPersistInfo(this.barTrace)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // bbiPdfView
            // 
            this.bbiPdfView.Caption = "客户抬头";
            this.bbiPdfView.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiPdfView.Glyph")));
            this.bbiPdfView.Id = 0;
            this.bbiPdfView.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbiPdfView.LargeGlyph")));
            this.bbiPdfView.Name = "bbiPdfView";
            this.bbiPdfView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPdfView_ItemClick);
            // 
            // bbiPdfViewCenter
            // 
            this.bbiPdfViewCenter.Caption = "公司抬头";
            this.bbiPdfViewCenter.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiPdfViewCenter.Glyph")));
            this.bbiPdfViewCenter.Id = 29;
            this.bbiPdfViewCenter.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbiPdfViewCenter.LargeGlyph")));
            this.bbiPdfViewCenter.Name = "bbiPdfViewCenter";
            this.bbiPdfViewCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPdfViewCenter_ItemClick);
            // 
            // bciReportMerge
            // 
            this.bciReportMerge.Caption = "合并打印";
            this.bciReportMerge.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.bciReportMerge.Id = 30;
            this.bciReportMerge.Name = "bciReportMerge";
            // 
            // bsiExport
            // 
            this.bsiExport.Caption = "导出";
            this.bsiExport.Glyph = ((System.Drawing.Image)(resources.GetObject("bsiExport.Glyph")));
            this.bsiExport.Id = 32;
            this.bsiExport.ImageUri.Uri = "SaveAndNew";
            this.bsiExport.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bsiExport.LargeGlyph")));
            this.bsiExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiExportExcel, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportPDF)});
            this.bsiExport.Name = "bsiExport";
            // 
            // bbiExportExcel
            // 
            this.bbiExportExcel.Caption = "导出到 Excel";
            this.bbiExportExcel.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiExportExcel.Glyph")));
            this.bbiExportExcel.Id = 1;
            this.bbiExportExcel.ImageUri.Uri = "ExportToXLS";
            this.bbiExportExcel.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbiExportExcel.LargeGlyph")));
            this.bbiExportExcel.Name = "bbiExportExcel";
            this.bbiExportExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportExcel_ItemClick);
            // 
            // bbiExportImage
            // 
            this.bbiExportImage.Caption = "导出到 图片";
            this.bbiExportImage.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiExportImage.Glyph")));
            this.bbiExportImage.Id = 33;
            this.bbiExportImage.ImageUri.Uri = "ExportToIMG";
            this.bbiExportImage.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbiExportImage.LargeGlyph")));
            this.bbiExportImage.Name = "bbiExportImage";
            this.bbiExportImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportImage_ItemClick);
            // 
            // bbiExportPDF
            // 
            this.bbiExportPDF.Caption = "导出到 PDF";
            this.bbiExportPDF.Id = 33;
            this.bbiExportPDF.ImageUri.Uri = "ExportToPDF";
            this.bbiExportPDF.Name = "bbiExportPDF";
            this.bbiExportPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportPDF_ItemClick);
            // 
            // bbiPrintList
            // 
            this.bbiPrintList.Caption = "打印清单";
            this.bbiPrintList.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiPrintList.Glyph")));
            this.bbiPrintList.Id = 4;
            this.bbiPrintList.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbiPrintList.LargeGlyph")));
            this.bbiPrintList.Name = "bbiPrintList";
            this.bbiPrintList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrintList_ItemClick);
            // 
            // btnShowDetail
            // 
            this.btnShowDetail.Caption = "检验结果";
            this.btnShowDetail.Glyph = ((System.Drawing.Image)(resources.GetObject("btnShowDetail.Glyph")));
            this.btnShowDetail.Id = 2;
            this.btnShowDetail.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnShowDetail.LargeGlyph")));
            this.btnShowDetail.Name = "btnShowDetail";
            this.btnShowDetail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowDetail_ItemClick);
            // 
            // bbiDay
            // 
            this.bbiDay.Caption = "本日发出";
            this.bbiDay.Id = 12;
            this.bbiDay.Name = "bbiDay";
            this.bbiDay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDay_ItemClick);
            // 
            // bbiWeek
            // 
            this.bbiWeek.Caption = "本周发出";
            this.bbiWeek.Id = 13;
            this.bbiWeek.Name = "bbiWeek";
            this.bbiWeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiWeek_ItemClick);
            // 
            // bbiMonth
            // 
            this.bbiMonth.Caption = "本月发出";
            this.bbiMonth.Id = 14;
            this.bbiMonth.Name = "bbiMonth";
            this.bbiMonth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMonth_ItemClick);
            // 
            // bbi7
            // 
            this.bbi7.Caption = "7天内未打";
            this.bbi7.Id = 15;
            this.bbi7.Name = "bbi7";
            this.bbi7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbi7_ItemClick);
            // 
            // chkShowQuery
            // 
            this.chkShowQuery.Caption = "高级查询";
            this.chkShowQuery.Id = 17;
            this.chkShowQuery.Name = "chkShowQuery";
            this.chkShowQuery.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.chkShowQuery_CheckedChanged);
            // 
            // barTrace
            // 
            this.barTrace.Caption = "标本跟踪";
            this.barTrace.Id = 36;
            this.barTrace.Name = "barTrace";
            this.barTrace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barTrace_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPageSize),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiBegin),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPre),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPageIndex),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNext),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEnd),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageinfo, true)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "每页显示行数:";
            this.barStaticItem1.Id = 23;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bbiPageSize
            // 
            this.bbiPageSize.Edit = this.repositoryItemTextEdit3;
            this.bbiPageSize.EditValue = 100;
            this.bbiPageSize.Id = 34;
            this.bbiPageSize.Name = "bbiPageSize";
            this.bbiPageSize.EditValueChanged += new System.EventHandler(this.bbiPageSize_EditValueChanged);
            this.bbiPageSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPageSize_ItemClick);
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Caption = "    ";
            this.barStaticItem2.Id = 26;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bbiBegin
            // 
            this.bbiBegin.Caption = "首页";
            this.bbiBegin.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiBegin.Glyph")));
            this.bbiBegin.Id = 19;
            this.bbiBegin.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbiBegin.LargeGlyph")));
            this.bbiBegin.Name = "bbiBegin";
            this.bbiBegin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiBegin_ItemClick);
            // 
            // bbiPre
            // 
            this.bbiPre.Caption = "上页";
            this.bbiPre.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiPre.Glyph")));
            this.bbiPre.Id = 20;
            this.bbiPre.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbiPre.LargeGlyph")));
            this.bbiPre.Name = "bbiPre";
            this.bbiPre.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPre_ItemClick);
            // 
            // bbiPageIndex
            // 
            this.bbiPageIndex.Edit = this.repositoryItemTextEdit4;
            this.bbiPageIndex.EditValue = 1;
            this.bbiPageIndex.Id = 35;
            this.bbiPageIndex.Name = "bbiPageIndex";
            this.bbiPageIndex.Width = 37;
            this.bbiPageIndex.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPageIndex_ItemClick);
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // bbiNext
            // 
            this.bbiNext.Caption = "下页";
            this.bbiNext.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiNext.Glyph")));
            this.bbiNext.Id = 21;
            this.bbiNext.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbiNext.LargeGlyph")));
            this.bbiNext.Name = "bbiNext";
            this.bbiNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNext_ItemClick);
            // 
            // bbiEnd
            // 
            this.bbiEnd.Caption = "末页";
            this.bbiEnd.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiEnd.Glyph")));
            this.bbiEnd.Id = 22;
            this.bbiEnd.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbiEnd.LargeGlyph")));
            this.bbiEnd.Name = "bbiEnd";
            this.bbiEnd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEnd_ItemClick);
            // 
            // pageinfo
            // 
            this.pageinfo.Id = 18;
            this.pageinfo.Name = "pageinfo";
            this.pageinfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1077, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 417);
            this.barDockControlBottom.Size = new System.Drawing.Size(1077, 27);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 386);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1077, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 386);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "本日发出";
            this.barButtonItem6.Id = 9;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "本周发出";
            this.barButtonItem7.Id = 10;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "本月发出";
            this.barButtonItem8.Id = 11;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Caption = "Check";
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTimeEdit1
            // 
            this.repositoryItemTimeEdit1.AutoHeight = false;
            this.repositoryItemTimeEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemTimeEdit1.Name = "repositoryItemTimeEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.layoutControl1);
            this.panelControl1.Location = new System.Drawing.Point(0, 28);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1076, 85);
            this.panelControl1.TabIndex = 4;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AutoScroll = false;
            this.layoutControl1.Controls.Add(this.lookupYYMC);
            this.layoutControl1.Controls.Add(this.btnQuery);
            this.layoutControl1.Controls.Add(this.lookUpEdit4);
            this.layoutControl1.Controls.Add(this.lookUpEdit3);
            this.layoutControl1.Controls.Add(this.lookUpEdit2);
            this.layoutControl1.Controls.Add(this.lookUpEdit1);
            this.layoutControl1.Controls.Add(this.txtYBID);
            this.layoutControl1.Controls.Add(this.txtSJYS);
            this.layoutControl1.Controls.Add(this.txtSJKS);
            this.layoutControl1.Controls.Add(this.BGRQEnd);
            this.layoutControl1.Controls.Add(this.BGRQBegin);
            this.layoutControl1.Controls.Add(this.txtBRXM);
            this.layoutControl1.Controls.Add(this.SJRQEnd);
            this.layoutControl1.Controls.Add(this.SJRQBegin);
            this.layoutControl1.Controls.Add(this.lookUpEdit5);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(2, 2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(294, 166, 775, 572);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1072, 81);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lookupYYMC
            // 
            this.lookupYYMC.Location = new System.Drawing.Point(417, 7);
            this.lookupYYMC.MenuManager = this.barManager1;
            this.lookupYYMC.Name = "lookupYYMC";
            this.lookupYYMC.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
            this.lookupYYMC.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupYYMC.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("dh", "代码"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("mc", "名称")});
            this.lookupYYMC.Properties.ImmediatePopup = true;
            this.lookupYYMC.Properties.NullText = "";
            this.lookupYYMC.Properties.PopupFormMinSize = new System.Drawing.Size(300, 0);
            this.lookupYYMC.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            this.lookupYYMC.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookupYYMC.Size = new System.Drawing.Size(133, 20);
            this.lookupYYMC.StyleController = this.layoutControl1;
            this.lookupYYMC.TabIndex = 18;
            // 
            // btnQuery
            // 
            this.btnQuery.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuery.Appearance.Options.UseFont = true;
            this.btnQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnQuery.Image")));
            this.btnQuery.Location = new System.Drawing.Point(987, 10);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(76, 65);
            this.btnQuery.StyleController = this.layoutControl1;
            this.btnQuery.TabIndex = 17;
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lookUpEdit4
            // 
            this.lookUpEdit4.Location = new System.Drawing.Point(417, 55);
            this.lookUpEdit4.MenuManager = this.barManager1;
            this.lookUpEdit4.Name = "lookUpEdit4";
            this.lookUpEdit4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit4.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default)});
            this.lookUpEdit4.Properties.DisplayMember = "Display";
            this.lookUpEdit4.Properties.NullText = "";
            this.lookUpEdit4.Properties.ShowHeader = false;
            this.lookUpEdit4.Properties.ValueMember = "Value";
            this.lookUpEdit4.Size = new System.Drawing.Size(133, 20);
            this.lookUpEdit4.StyleController = this.layoutControl1;
            this.lookUpEdit4.TabIndex = 16;
            // 
            // lookUpEdit3
            // 
            this.lookUpEdit3.Location = new System.Drawing.Point(621, 55);
            this.lookUpEdit3.MenuManager = this.barManager1;
            this.lookUpEdit3.Name = "lookUpEdit3";
            this.lookUpEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit3.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default)});
            this.lookUpEdit3.Properties.DisplayMember = "Display";
            this.lookUpEdit3.Properties.NullText = "";
            this.lookUpEdit3.Properties.ShowHeader = false;
            this.lookUpEdit3.Properties.ValueMember = "Value";
            this.lookUpEdit3.Size = new System.Drawing.Size(127, 20);
            this.lookUpEdit3.StyleController = this.layoutControl1;
            this.lookUpEdit3.TabIndex = 15;
            // 
            // lookUpEdit2
            // 
            this.lookUpEdit2.Location = new System.Drawing.Point(74, 55);
            this.lookUpEdit2.MenuManager = this.barManager1;
            this.lookUpEdit2.Name = "lookUpEdit2";
            this.lookUpEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit2.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default)});
            this.lookUpEdit2.Properties.DisplayMember = "Display";
            this.lookUpEdit2.Properties.NullText = "";
            this.lookUpEdit2.Properties.ShowHeader = false;
            this.lookUpEdit2.Properties.ValueMember = "Value";
            this.lookUpEdit2.Size = new System.Drawing.Size(272, 20);
            this.lookUpEdit2.StyleController = this.layoutControl1;
            this.lookUpEdit2.TabIndex = 14;
            // 
            // lookUpEdit1
            // 
            this.lookUpEdit1.Location = new System.Drawing.Point(819, 31);
            this.lookUpEdit1.MenuManager = this.barManager1;
            this.lookUpEdit1.Name = "lookUpEdit1";
            this.lookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit1.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default)});
            this.lookUpEdit1.Properties.DisplayMember = "Display";
            this.lookUpEdit1.Properties.DropDownRows = 20;
            this.lookUpEdit1.Properties.NullText = "";
            this.lookUpEdit1.Properties.ShowHeader = false;
            this.lookUpEdit1.Properties.ValueMember = "Value";
            this.lookUpEdit1.Size = new System.Drawing.Size(162, 20);
            this.lookUpEdit1.StyleController = this.layoutControl1;
            this.lookUpEdit1.TabIndex = 13;
            // 
            // txtYBID
            // 
            this.txtYBID.Location = new System.Drawing.Point(819, 7);
            this.txtYBID.MenuManager = this.barManager1;
            this.txtYBID.Name = "txtYBID";
            this.txtYBID.Size = new System.Drawing.Size(162, 20);
            this.txtYBID.StyleController = this.layoutControl1;
            this.txtYBID.TabIndex = 12;
            // 
            // txtSJYS
            // 
            this.txtSJYS.Location = new System.Drawing.Point(621, 7);
            this.txtSJYS.MenuManager = this.barManager1;
            this.txtSJYS.Name = "txtSJYS";
            this.txtSJYS.Size = new System.Drawing.Size(127, 20);
            this.txtSJYS.StyleController = this.layoutControl1;
            this.txtSJYS.TabIndex = 10;
            // 
            // txtSJKS
            // 
            this.txtSJKS.Location = new System.Drawing.Point(417, 31);
            this.txtSJKS.MenuManager = this.barManager1;
            this.txtSJKS.Name = "txtSJKS";
            this.txtSJKS.Size = new System.Drawing.Size(133, 20);
            this.txtSJKS.StyleController = this.layoutControl1;
            this.txtSJKS.TabIndex = 9;
            // 
            // BGRQEnd
            // 
            this.BGRQEnd.EditValue = new System.DateTime(2016, 7, 25, 0, 0, 0, 0);
            this.BGRQEnd.Location = new System.Drawing.Point(221, 31);
            this.BGRQEnd.MenuManager = this.barManager1;
            this.BGRQEnd.Name = "BGRQEnd";
            this.BGRQEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BGRQEnd.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.BGRQEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BGRQEnd.Properties.CalendarTimeProperties.Mask.EditMask = "HH:mm";
            this.BGRQEnd.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
            this.BGRQEnd.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.BGRQEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.BGRQEnd.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.BGRQEnd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.BGRQEnd.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.BGRQEnd.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.BGRQEnd.Size = new System.Drawing.Size(125, 20);
            this.BGRQEnd.StyleController = this.layoutControl1;
            this.BGRQEnd.TabIndex = 7;
            this.BGRQEnd.EditValueChanged += new System.EventHandler(this.DateEditValueChanged);
            // 
            // BGRQBegin
            // 
            this.BGRQBegin.EditValue = new System.DateTime(2016, 7, 25, 0, 0, 0, 0);
            this.BGRQBegin.Location = new System.Drawing.Point(74, 31);
            this.BGRQBegin.MenuManager = this.barManager1;
            this.BGRQBegin.Name = "BGRQBegin";
            this.BGRQBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BGRQBegin.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.BGRQBegin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BGRQBegin.Properties.CalendarTimeProperties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.BGRQBegin.Properties.CalendarTimeProperties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.BGRQBegin.Properties.CalendarTimeProperties.EditFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.BGRQBegin.Properties.CalendarTimeProperties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.BGRQBegin.Properties.CalendarTimeProperties.Mask.EditMask = "HH:mm";
            this.BGRQBegin.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
            this.BGRQBegin.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.BGRQBegin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.BGRQBegin.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.BGRQBegin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.BGRQBegin.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.BGRQBegin.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.BGRQBegin.Size = new System.Drawing.Size(126, 20);
            this.BGRQBegin.StyleController = this.layoutControl1;
            this.BGRQBegin.TabIndex = 6;
            this.BGRQBegin.EditValueChanged += new System.EventHandler(this.DateEditValueChanged);
            // 
            // txtBRXM
            // 
            this.txtBRXM.Location = new System.Drawing.Point(621, 31);
            this.txtBRXM.MenuManager = this.barManager1;
            this.txtBRXM.Name = "txtBRXM";
            this.txtBRXM.Size = new System.Drawing.Size(127, 20);
            this.txtBRXM.StyleController = this.layoutControl1;
            this.txtBRXM.TabIndex = 11;
            // 
            // SJRQEnd
            // 
            this.SJRQEnd.EditValue = new System.DateTime(2016, 7, 25, 0, 0, 0, 0);
            this.SJRQEnd.Location = new System.Drawing.Point(221, 7);
            this.SJRQEnd.MenuManager = this.barManager1;
            this.SJRQEnd.Name = "SJRQEnd";
            this.SJRQEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SJRQEnd.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.SJRQEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SJRQEnd.Properties.CalendarTimeProperties.Mask.EditMask = "HH:mm";
            this.SJRQEnd.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
            this.SJRQEnd.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.SJRQEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.SJRQEnd.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.SJRQEnd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.SJRQEnd.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.SJRQEnd.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.SJRQEnd.Size = new System.Drawing.Size(125, 20);
            this.SJRQEnd.StyleController = this.layoutControl1;
            this.SJRQEnd.TabIndex = 5;
            this.SJRQEnd.EditValueChanged += new System.EventHandler(this.DateEditValueChanged);
            // 
            // SJRQBegin
            // 
            this.SJRQBegin.EditValue = new System.DateTime(2016, 7, 25, 0, 0, 0, 0);
            this.SJRQBegin.Location = new System.Drawing.Point(74, 7);
            this.SJRQBegin.MenuManager = this.barManager1;
            this.SJRQBegin.Name = "SJRQBegin";
            this.SJRQBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SJRQBegin.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.SJRQBegin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SJRQBegin.Properties.CalendarTimeProperties.Mask.EditMask = "HH:mm";
            this.SJRQBegin.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
            this.SJRQBegin.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.SJRQBegin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.SJRQBegin.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.SJRQBegin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.SJRQBegin.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.SJRQBegin.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.SJRQBegin.Size = new System.Drawing.Size(126, 20);
            this.SJRQBegin.StyleController = this.layoutControl1;
            this.SJRQBegin.TabIndex = 4;
            this.SJRQBegin.EditValueChanged += new System.EventHandler(this.DateEditValueChanged);
            // 
            // lookUpEdit5
            // 
            this.lookUpEdit5.Location = new System.Drawing.Point(819, 55);
            this.lookUpEdit5.MenuManager = this.barManager1;
            this.lookUpEdit5.Name = "lookUpEdit5";
            this.lookUpEdit5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit5.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default)});
            this.lookUpEdit5.Properties.DisplayMember = "Display";
            this.lookUpEdit5.Properties.NullText = "";
            this.lookUpEdit5.Properties.ShowHeader = false;
            this.lookUpEdit5.Properties.ValueMember = "Value";
            this.lookUpEdit5.Size = new System.Drawing.Size(162, 20);
            this.lookUpEdit5.StyleController = this.layoutControl1;
            this.lookUpEdit5.TabIndex = 15;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem9,
            this.layoutControlItem14,
            this.layoutControlItem7,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem11,
            this.layoutControlItem13,
            this.layoutControlItem8,
            this.layoutControlItem12,
            this.layoutControlItem10,
            this.layoutControlItem29,
            this.layoutControlItem15});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1072, 106);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.SJRQBegin;
            this.layoutControlItem1.CustomizationFormText = "送检日期:";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(197, 24);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(197, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(197, 24);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "送检日期:";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.SJRQEnd;
            this.layoutControlItem2.CustomizationFormText = "至";
            this.layoutControlItem2.Location = new System.Drawing.Point(197, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(146, 0);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(146, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(146, 24);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "至";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(12, 14);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.BGRQBegin;
            this.layoutControlItem3.CustomizationFormText = "报告日期:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(197, 24);
            this.layoutControlItem3.Text = "报告日期:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.BGRQEnd;
            this.layoutControlItem4.CustomizationFormText = "至";
            this.layoutControlItem4.Location = new System.Drawing.Point(197, 24);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(146, 24);
            this.layoutControlItem4.Text = "至";
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(12, 14);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.txtYBID;
            this.layoutControlItem9.CustomizationFormText = "条形码:";
            this.layoutControlItem9.Location = new System.Drawing.Point(745, 0);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(233, 24);
            this.layoutControlItem9.Text = "条形码:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.btnQuery;
            this.layoutControlItem14.CustomizationFormText = "layoutControlItem14";
            this.layoutControlItem14.Location = new System.Drawing.Point(978, 0);
            this.layoutControlItem14.MinSize = new System.Drawing.Size(82, 45);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 5, 2);
            this.layoutControlItem14.Size = new System.Drawing.Size(84, 72);
            this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.txtSJYS;
            this.layoutControlItem7.CustomizationFormText = "送检医生";
            this.layoutControlItem7.Location = new System.Drawing.Point(547, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItem7.Text = "送检医生";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.lookupYYMC;
            this.layoutControlItem5.CustomizationFormText = "医院名称:";
            this.layoutControlItem5.Location = new System.Drawing.Point(343, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(204, 24);
            this.layoutControlItem5.Text = "医院名称:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.txtSJKS;
            this.layoutControlItem6.CustomizationFormText = "送检科室:";
            this.layoutControlItem6.Location = new System.Drawing.Point(343, 24);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(204, 24);
            this.layoutControlItem6.Text = "送检科室:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.lookUpEdit2;
            this.layoutControlItem11.CustomizationFormText = "纸张类型:";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(343, 24);
            this.layoutControlItem11.Text = "纸张类型:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.lookUpEdit4;
            this.layoutControlItem13.CustomizationFormText = "打印状态:";
            this.layoutControlItem13.Location = new System.Drawing.Point(343, 48);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(204, 24);
            this.layoutControlItem13.Text = "打印状态:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.txtBRXM;
            this.layoutControlItem8.CustomizationFormText = "姓名:";
            this.layoutControlItem8.Location = new System.Drawing.Point(547, 24);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItem8.Text = "姓名:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.lookUpEdit3;
            this.layoutControlItem12.CustomizationFormText = "样本状态:";
            this.layoutControlItem12.Location = new System.Drawing.Point(547, 48);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItem12.Text = "样本状态:";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.lookUpEdit1;
            this.layoutControlItem10.CustomizationFormText = "报告单类型:";
            this.layoutControlItem10.Location = new System.Drawing.Point(745, 24);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(233, 24);
            this.layoutControlItem10.Text = "报告单类型:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.lookUpEdit5;
            this.layoutControlItem29.CustomizationFormText = "仪器代号:";
            this.layoutControlItem29.Location = new System.Drawing.Point(745, 48);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(233, 24);
            this.layoutControlItem29.Text = "仪器代号:";
            this.layoutControlItem29.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(1062, 24);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 111);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splitContainerControl1.Panel1.CaptionLocation = DevExpress.Utils.Locations.Right;
            this.splitContainerControl1.Panel1.Controls.Add(this.grdcMain);
            this.splitContainerControl1.Panel1.ShowCaption = true;
            this.splitContainerControl1.Panel1.Text = "样本列表（红色表示未打印的报告单，绿色表示LIS系统已打印）";
            this.splitContainerControl1.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splitContainerControl1.Panel2.CaptionLocation = DevExpress.Utils.Locations.Right;
            this.splitContainerControl1.Panel2.Controls.Add(this.grdcDetail);
            this.splitContainerControl1.Panel2.ShowCaption = true;
            this.splitContainerControl1.Panel2.Text = "检验结果";
            this.splitContainerControl1.Size = new System.Drawing.Size(1077, 304);
            this.splitContainerControl1.SplitterPosition = 367;
            this.splitContainerControl1.TabIndex = 5;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // grdcMain
            // 
            this.grdcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdcMain.Location = new System.Drawing.Point(0, 0);
            this.grdcMain.MainView = this.grdvMain;
            this.grdcMain.MenuManager = this.barManager1;
            this.grdcMain.Name = "grdcMain";
            this.grdcMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riPapeType,
            this.repositoryItemCheckEdit1,
            this.riybzt});
            this.grdcMain.Size = new System.Drawing.Size(701, 281);
            this.grdcMain.TabIndex = 0;
            this.grdcMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdvMain});
            this.grdcMain.DoubleClick += new System.EventHandler(this.grdcMain_DoubleClick);
            // 
            // grdvMain
            // 
            this.grdvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.RowSelect,
            this.ReportType,
            this.Ybid,
            this.Brxm,
            this.Brxb,
            this.Brnl,
            this.Sjrq,
            this.Bgrq,
            this.PrintCount,
            this.PrintDateTime,
            this.Ybzt,
            this.PageType,
            this.Sjys,
            this.sjks,
            this.hospitalname,
            this.PDFFileType,
            this.Id,
            this.yytm});
            this.grdvMain.GridControl = this.grdcMain;
            this.grdvMain.Name = "grdvMain";
            this.grdvMain.OptionsView.ShowGroupPanel = false;
            this.grdvMain.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grdvMain_FocusedRowChanged);
            // 
            // RowSelect
            // 
            this.RowSelect.Caption = "选择";
            this.RowSelect.FieldName = "RowSelect";
            this.RowSelect.Name = "RowSelect";
            this.RowSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.RowSelect.OptionsColumn.AllowMove = false;
            this.RowSelect.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.RowSelect.OptionsColumn.FixedWidth = true;
            this.RowSelect.Visible = true;
            this.RowSelect.VisibleIndex = 0;
            this.RowSelect.Width = 48;
            // 
            // ReportType
            // 
            this.ReportType.Caption = "报告单类型";
            this.ReportType.FieldName = "ReportType";
            this.ReportType.Name = "ReportType";
            this.ReportType.OptionsColumn.AllowEdit = false;
            this.ReportType.OptionsColumn.ReadOnly = true;
            this.ReportType.Visible = true;
            this.ReportType.VisibleIndex = 6;
            this.ReportType.Width = 66;
            // 
            // Ybid
            // 
            this.Ybid.Caption = "条码号";
            this.Ybid.FieldName = "Ybid";
            this.Ybid.Name = "Ybid";
            this.Ybid.OptionsColumn.AllowEdit = false;
            this.Ybid.OptionsColumn.ReadOnly = true;
            this.Ybid.Visible = true;
            this.Ybid.VisibleIndex = 7;
            this.Ybid.Width = 76;
            // 
            // Brxm
            // 
            this.Brxm.Caption = "姓名";
            this.Brxm.FieldName = "Brxm";
            this.Brxm.Name = "Brxm";
            this.Brxm.OptionsColumn.AllowEdit = false;
            this.Brxm.OptionsColumn.ReadOnly = true;
            this.Brxm.Visible = true;
            this.Brxm.VisibleIndex = 1;
            this.Brxm.Width = 71;
            // 
            // Brxb
            // 
            this.Brxb.Caption = "性别";
            this.Brxb.FieldName = "Brxb";
            this.Brxb.Name = "Brxb";
            this.Brxb.OptionsColumn.AllowEdit = false;
            this.Brxb.OptionsColumn.ReadOnly = true;
            this.Brxb.Visible = true;
            this.Brxb.VisibleIndex = 2;
            this.Brxb.Width = 71;
            // 
            // Brnl
            // 
            this.Brnl.Caption = "年龄";
            this.Brnl.FieldName = "Brnl";
            this.Brnl.Name = "Brnl";
            this.Brnl.OptionsColumn.AllowEdit = false;
            this.Brnl.OptionsColumn.ReadOnly = true;
            this.Brnl.Visible = true;
            this.Brnl.VisibleIndex = 3;
            this.Brnl.Width = 71;
            // 
            // Sjrq
            // 
            this.Sjrq.Caption = "送检日期";
            this.Sjrq.FieldName = "Sjrq";
            this.Sjrq.Name = "Sjrq";
            this.Sjrq.OptionsColumn.AllowEdit = false;
            this.Sjrq.OptionsColumn.ReadOnly = true;
            this.Sjrq.Visible = true;
            this.Sjrq.VisibleIndex = 4;
            this.Sjrq.Width = 71;
            // 
            // Bgrq
            // 
            this.Bgrq.Caption = "报告日期";
            this.Bgrq.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.Bgrq.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.Bgrq.FieldName = "Bgrq";
            this.Bgrq.Name = "Bgrq";
            this.Bgrq.OptionsColumn.AllowEdit = false;
            this.Bgrq.OptionsColumn.ReadOnly = true;
            this.Bgrq.Visible = true;
            this.Bgrq.VisibleIndex = 5;
            this.Bgrq.Width = 111;
            // 
            // PrintCount
            // 
            this.PrintCount.Caption = "打印次数";
            this.PrintCount.FieldName = "PrintCount";
            this.PrintCount.Name = "PrintCount";
            this.PrintCount.OptionsColumn.AllowEdit = false;
            this.PrintCount.OptionsColumn.ReadOnly = true;
            this.PrintCount.Visible = true;
            this.PrintCount.VisibleIndex = 8;
            this.PrintCount.Width = 49;
            // 
            // PrintDateTime
            // 
            this.PrintDateTime.Caption = "打印时间";
            this.PrintDateTime.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.PrintDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.PrintDateTime.FieldName = "PrintDateTime";
            this.PrintDateTime.Name = "PrintDateTime";
            this.PrintDateTime.OptionsColumn.AllowEdit = false;
            this.PrintDateTime.OptionsColumn.ReadOnly = true;
            this.PrintDateTime.Visible = true;
            this.PrintDateTime.VisibleIndex = 9;
            this.PrintDateTime.Width = 106;
            // 
            // Ybzt
            // 
            this.Ybzt.Caption = "样本状态";
            this.Ybzt.FieldName = "Ybzt";
            this.Ybzt.Name = "Ybzt";
            this.Ybzt.OptionsColumn.AllowEdit = false;
            this.Ybzt.OptionsColumn.ReadOnly = true;
            this.Ybzt.Visible = true;
            this.Ybzt.VisibleIndex = 10;
            this.Ybzt.Width = 44;
            // 
            // PageType
            // 
            this.PageType.Caption = "纸张类型";
            this.PageType.FieldName = "PageType";
            this.PageType.Name = "PageType";
            this.PageType.OptionsColumn.AllowEdit = false;
            this.PageType.OptionsColumn.ReadOnly = true;
            this.PageType.Visible = true;
            this.PageType.VisibleIndex = 11;
            this.PageType.Width = 37;
            // 
            // Sjys
            // 
            this.Sjys.Caption = "送检医生";
            this.Sjys.FieldName = "Sjys";
            this.Sjys.Name = "Sjys";
            this.Sjys.OptionsColumn.AllowEdit = false;
            this.Sjys.OptionsColumn.ReadOnly = true;
            this.Sjys.Visible = true;
            this.Sjys.VisibleIndex = 12;
            this.Sjys.Width = 53;
            // 
            // sjks
            // 
            this.sjks.Caption = "送检科室";
            this.sjks.FieldName = "sjks";
            this.sjks.Name = "sjks";
            this.sjks.OptionsColumn.AllowEdit = false;
            this.sjks.OptionsColumn.ReadOnly = true;
            this.sjks.Visible = true;
            this.sjks.VisibleIndex = 13;
            this.sjks.Width = 50;
            // 
            // hospitalname
            // 
            this.hospitalname.Caption = "医院";
            this.hospitalname.FieldName = "hospitalname";
            this.hospitalname.Name = "hospitalname";
            this.hospitalname.OptionsColumn.AllowEdit = false;
            this.hospitalname.OptionsColumn.ReadOnly = true;
            this.hospitalname.Visible = true;
            this.hospitalname.VisibleIndex = 14;
            this.hospitalname.Width = 130;
            // 
            // PDFFileType
            // 
            this.PDFFileType.Caption = "PDFFileType";
            this.PDFFileType.FieldName = "PDFFileType";
            this.PDFFileType.Name = "PDFFileType";
            // 
            // Id
            // 
            this.Id.Caption = "Id";
            this.Id.FieldName = "Id";
            this.Id.Name = "Id";
            // 
            // yytm
            // 
            this.yytm.Caption = "医院条码";
            this.yytm.FieldName = "yytm";
            this.yytm.Name = "yytm";
            this.yytm.Visible = true;
            this.yytm.VisibleIndex = 15;
            // 
            // riPapeType
            // 
            this.riPapeType.AutoHeight = false;
            this.riPapeType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riPapeType.Name = "riPapeType";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Check";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // riybzt
            // 
            this.riybzt.AutoHeight = false;
            this.riybzt.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riybzt.DisplayMember = "Display";
            this.riybzt.Name = "riybzt";
            this.riybzt.ValueMember = "Value";
            // 
            // grdcDetail
            // 
            this.grdcDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdcDetail.Location = new System.Drawing.Point(0, 0);
            this.grdcDetail.MainView = this.grdvDetail;
            this.grdcDetail.MenuManager = this.barManager1;
            this.grdcDetail.Name = "grdcDetail";
            this.grdcDetail.Size = new System.Drawing.Size(363, 281);
            this.grdcDetail.TabIndex = 0;
            this.grdcDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdvDetail});
            // 
            // grdvDetail
            // 
            this.grdvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ywmc,
            this.xmmc,
            this.xmcdz,
            this.gdbj,
            this.gridColumn18,
            this.ckz,
            this.dw,
            this.issz,
            this.jspd,
            this.syff,
            this.sjpp});
            this.grdvDetail.GridControl = this.grdcDetail;
            this.grdvDetail.Name = "grdvDetail";
            this.grdvDetail.OptionsBehavior.Editable = false;
            this.grdvDetail.OptionsBehavior.ReadOnly = true;
            this.grdvDetail.OptionsView.ShowGroupPanel = false;
            // 
            // ywmc
            // 
            this.ywmc.Caption = "简称";
            this.ywmc.FieldName = "ywmc";
            this.ywmc.Name = "ywmc";
            this.ywmc.Visible = true;
            this.ywmc.VisibleIndex = 0;
            // 
            // xmmc
            // 
            this.xmmc.Caption = "项目";
            this.xmmc.FieldName = "xmmc";
            this.xmmc.Name = "xmmc";
            this.xmmc.Visible = true;
            this.xmmc.VisibleIndex = 1;
            // 
            // xmcdz
            // 
            this.xmcdz.Caption = "结果";
            this.xmcdz.FieldName = "xmcdz";
            this.xmcdz.Name = "xmcdz";
            this.xmcdz.Visible = true;
            this.xmcdz.VisibleIndex = 2;
            // 
            // gdbj
            // 
            this.gdbj.Caption = "高低标识";
            this.gdbj.FieldName = "gdbj";
            this.gdbj.Name = "gdbj";
            this.gdbj.Visible = true;
            this.gdbj.VisibleIndex = 3;
            // 
            // gridColumn18
            // 
            this.gridColumn18.Caption = "提示";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 4;
            // 
            // ckz
            // 
            this.ckz.Caption = "参考值";
            this.ckz.FieldName = "ckz";
            this.ckz.Name = "ckz";
            this.ckz.Visible = true;
            this.ckz.VisibleIndex = 5;
            // 
            // dw
            // 
            this.dw.Caption = "单位";
            this.dw.FieldName = "dw";
            this.dw.Name = "dw";
            this.dw.Visible = true;
            this.dw.VisibleIndex = 6;
            // 
            // issz
            // 
            this.issz.Caption = "issz";
            this.issz.FieldName = "issz";
            this.issz.Name = "issz";
            // 
            // jspd
            // 
            this.jspd.Caption = "jspd";
            this.jspd.FieldName = "jspd";
            this.jspd.Name = "jspd";
            // 
            // syff
            // 
            this.syff.Caption = "syff";
            this.syff.FieldName = "syff";
            this.syff.Name = "syff";
            // 
            // sjpp
            // 
            this.sjpp.Caption = "sjpp";
            this.sjpp.FieldName = "sjpp";
            this.sjpp.Name = "sjpp";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Location = new System.Drawing.Point(537, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(146, 92);
            // 
            // textEdit1
            // 
            this.textEdit1.EditValue = "textEdit1";
            this.textEdit1.Location = new System.Drawing.Point(116, 55);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(680, 20);
            this.textEdit1.StyleController = this.layoutControl1;
            this.textEdit1.TabIndex = 18;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.DisplayMember = "Display";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.ValueMember = "Value";
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Caption = "Check";
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(7, 79);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 14);
            this.labelControl1.StyleController = this.layoutControl1;
            this.labelControl1.TabIndex = 19;
            this.labelControl1.Text = "labelControl1";
            // 
            // popupMenu1
            // 
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // frmReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1077, 444);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "frmReport";
            this.Text = "报告单查询打印";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmReport_FormClosed);
            this.Load += new System.EventHandler(this.frmReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookupYYMC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYBID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSJYS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSJKS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BGRQEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BGRQEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BGRQBegin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BGRQBegin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBRXM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SJRQEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SJRQEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SJRQBegin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SJRQBegin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPapeType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riybzt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdcDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraBars.BarButtonItem bbiPdfView;
        private DevExpress.XtraBars.BarButtonItem bbiExportExcel;
        private DevExpress.XtraBars.BarButtonItem bbiPrintList;
        private DevExpress.XtraGrid.GridControl grdcMain;
        private DevExpress.XtraGrid.Views.Grid.GridView grdvMain;
        private DevExpress.XtraGrid.Columns.GridColumn Brxm;
        private DevExpress.XtraGrid.Columns.GridColumn Brxb;
        private DevExpress.XtraGrid.Columns.GridColumn Brnl;
        private DevExpress.XtraGrid.Columns.GridColumn Sjrq;
        private DevExpress.XtraGrid.Columns.GridColumn Bgrq;
        private DevExpress.XtraGrid.Columns.GridColumn ReportType;
        private DevExpress.XtraGrid.Columns.GridColumn Ybid;
        private DevExpress.XtraGrid.Columns.GridColumn PrintCount;
        private DevExpress.XtraGrid.Columns.GridColumn PrintDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn Ybzt;
        private DevExpress.XtraGrid.Columns.GridColumn PageType;
        private DevExpress.XtraGrid.Columns.GridColumn Sjys;
        private DevExpress.XtraGrid.Columns.GridColumn sjks;
        private DevExpress.XtraGrid.Columns.GridColumn hospitalname;
        private DevExpress.XtraGrid.GridControl grdcDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView grdvDetail;
        private DevExpress.XtraGrid.Columns.GridColumn ywmc;
        private DevExpress.XtraGrid.Columns.GridColumn xmmc;
        private DevExpress.XtraGrid.Columns.GridColumn xmcdz;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraGrid.Columns.GridColumn ckz;
        private DevExpress.XtraGrid.Columns.GridColumn dw;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit4;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit3;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit2;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit1;
        private DevExpress.XtraEditors.TextEdit txtYBID;
        private DevExpress.XtraEditors.TextEdit txtBRXM;
        private DevExpress.XtraEditors.TextEdit txtSJYS;
        private DevExpress.XtraEditors.TextEdit txtSJKS;
        private DevExpress.XtraEditors.DateEdit BGRQEnd;
        private DevExpress.XtraEditors.DateEdit BGRQBegin;
        private DevExpress.XtraEditors.DateEdit SJRQEnd;
        private DevExpress.XtraEditors.DateEdit SJRQBegin;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraBars.BarCheckItem btnShowDetail;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraEditors.SimpleButton btnQuery;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraGrid.Columns.GridColumn gdbj;
        private DevExpress.XtraGrid.Columns.GridColumn issz;
        private DevExpress.XtraGrid.Columns.GridColumn jspd;
        private DevExpress.XtraGrid.Columns.GridColumn syff;
        private DevExpress.XtraGrid.Columns.GridColumn sjpp;
        private DevExpress.XtraBars.BarButtonItem bbiDay;
        private DevExpress.XtraBars.BarButtonItem bbiWeek;
        private DevExpress.XtraBars.BarButtonItem bbiMonth;
        private DevExpress.XtraBars.BarButtonItem bbi7;
        private DevExpress.XtraBars.BarCheckItem chkShowQuery;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit riPapeType;
        private DevExpress.XtraGrid.Columns.GridColumn PDFFileType;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraBars.BarStaticItem pageinfo;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarButtonItem bbiBegin;
        private DevExpress.XtraBars.BarButtonItem bbiPre;
        private DevExpress.XtraBars.BarButtonItem bbiNext;
        private DevExpress.XtraBars.BarButtonItem bbiEnd;
        private DevExpress.XtraGrid.Columns.GridColumn Id;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraGrid.Columns.GridColumn RowSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit riybzt;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.LookUpEdit lookupYYMC;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraBars.BarButtonItem bbiPdfViewCenter;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.BarCheckItem bciReportMerge;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarSubItem bsiExport;
        private DevExpress.XtraBars.BarButtonItem bbiExportImage;
        private DevExpress.XtraBars.BarButtonItem bbiExportPDF;
        private DevExpress.XtraBars.BarEditItem bbiPageSize;
        private DevExpress.XtraBars.BarEditItem bbiPageIndex;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn yytm;
        private DevExpress.XtraBars.BarButtonItem barTrace;
    }
}
