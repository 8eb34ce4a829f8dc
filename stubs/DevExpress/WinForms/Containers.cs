// Stand-in for DevExpress WinForms controls: the panel and the split container with its two
// captioned panels (DevExpress.XtraEditors), built on System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum SplitPanelVisibility
    {
        Both,
        Panel1,
        Panel2
    }

    public enum SplitFixedPanel
    {
        None,
        Panel1,
        Panel2
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// One side of a SplitContainerControl; its Text is shown as a caption line above its controls.
    /// </summary>
    public class SplitGroupPanel : Panel
    {
        private const int CaptionHeight = 20;
        private bool showCaption;

        public SplitGroupPanel()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// CaptionLocation and BorderStyle are stored only: the caption is always drawn along the
        /// top and the border is always a single line, unlike DevExpress.
        /// </summary>
        public Locations CaptionLocation { get; set; }
        public new BorderStyles BorderStyle { get; set; }

        public bool ShowCaption
        {
            get { return showCaption; }
            set
            {
                showCaption = value;
                Padding = new System.Windows.Forms.Padding(0, value ? CaptionHeight : 0, 0, 0);
                Invalidate();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            Rectangle caption = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.Control, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>
    /// Two panels side by side with a splitter the user can drag. SplitterPosition is the width of
    /// the fixed panel (Panel2 when FixedPanel is Panel2, else Panel1).
    /// </summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private const int SplitterWidth = 5;
        private readonly SplitGroupPanel panel1 = new SplitGroupPanel();
        private readonly SplitGroupPanel panel2 = new SplitGroupPanel();
        private readonly Control splitter = new Control();
        private SplitFixedPanel fixedPanel;
        private SplitPanelVisibility panelVisibility;
        private int splitterPosition = 100;
        private int dragOffset;

        public SplitContainerControl()
        {
            splitter.Cursor = Cursors.VSplit;
            splitter.MouseDown += delegate (object sender, MouseEventArgs e) { dragOffset = e.X; };
            splitter.MouseMove += Splitter_MouseMove;
            Controls.Add(panel1);
            Controls.Add(splitter);
            Controls.Add(panel2);
        }

        public SplitGroupPanel Panel1
        {
            get { return panel1; }
        }

        public SplitGroupPanel Panel2
        {
            get { return panel2; }
        }

        public SplitFixedPanel FixedPanel
        {
            get { return fixedPanel; }
            set { fixedPanel = value; PerformLayout(); }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set { panelVisibility = value; PerformLayout(); }
        }

        public int SplitterPosition
        {
            get { return splitterPosition; }
            set { splitterPosition = value; PerformLayout(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Rectangle area = ClientRectangle;
            bool both = panelVisibility == SplitPanelVisibility.Both;
            panel1.Visible = panelVisibility != SplitPanelVisibility.Panel2;
            panel2.Visible = panelVisibility != SplitPanelVisibility.Panel1;
            splitter.Visible = both;
            if (!both)
            {
                (panelVisibility == SplitPanelVisibility.Panel1 ? panel1 : panel2).Bounds = area;
                return;
            }
            // Only a side-by-side layout exists here. FixedPanel None keeps Panel1 at
            // SplitterPosition width instead of resizing both panels in proportion as DevExpress
            // does.
            int first = fixedPanel == SplitFixedPanel.Panel2 ? area.Width - SplitterWidth - splitterPosition : splitterPosition;
            first = Math.Max(0, Math.Min(first, area.Width - SplitterWidth));
            panel1.Bounds = new Rectangle(0, 0, first, area.Height);
            splitter.Bounds = new Rectangle(first, 0, SplitterWidth, area.Height);
            panel2.Bounds = new Rectangle(first + SplitterWidth, 0, area.Width - first - SplitterWidth, area.Height);
        }

        private void Splitter_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            int first = splitter.Left + e.X - dragOffset;
            SplitterPosition = fixedPanel == SplitFixedPanel.Panel2 ? ClientSize.Width - SplitterWidth - first : first;
        }
    }
}
