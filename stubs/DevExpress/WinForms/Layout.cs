// Stand-in for DevExpress WinForms controls: the layout control (DevExpress.XtraLayout), which
// places each item's control at the item's Location and Size after the item's text label.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>
    /// Item spacing, given as left, right, top, bottom.
    /// </summary>
    public struct Padding
    {
        /// <summary>
        /// Places the control of each layout item inside a panel. On each layout pass, an item's
        /// rectangle is offset by the root and item padding, and its control takes what is left
        /// after the label width and the item's text-to-control distance; the labels are painted
        /// into that gap. For example, an item at (10, 20) of 200 by 24 with padding 2 in a root
        /// with padding 5 gets an inner rectangle at (17, 27) of 196 by 20. A flag keeps the
        /// control moves from re-entering the layout pass.
        /// </summary>
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; private set; }
        public int Right { get; private set; }
        public int Top { get; private set; }
        public int Bottom { get; private set; }
    }
}

namespace DevExpress.XtraLayout
{
    using Padding = DevExpress.XtraLayout.Utils.Padding;

    public enum SizeConstraintsType
    {
        Default,
        Custom
    }

    public enum TextAlignModeItem
    {
        UseParentOptions,
        AutoSize
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public string Name { get; set; }
        public Padding Padding { get; set; } = new Padding(2, 2, 2, 2);
        public string Text { get; set; } = "";
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Padding = new Padding(5, 5, 5, 5);
        }

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 3;

        internal int LabelWidth(Font font)
        {
            if (!TextVisible || string.IsNullOrEmpty(Text)) return 0;
            if (TextSize.Width > 0) return TextSize.Width;
            return TextRenderer.MeasureText(Text, font).Width;
        }
    }

    /// <summary>
    /// Lays out the items of Root: each item's rectangle (inside the root padding, less the item
    /// padding) holds its text label on the left and its control in the rest.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        private LayoutControlGroup root;
        private bool arranging;

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public LayoutControlGroup Root
        {
            get { return root; }
            set { root = value; PerformLayout(); Invalidate(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (arranging || root == null) return;
            arranging = true;
            try
            {
                foreach (LayoutControlItem item in ControlItems())
                {
                    Rectangle inner = InnerBounds(item);
                    int label = item.LabelWidth(Font);
                    int offset = label > 0 ? label + item.TextToControlDistance : 0;
                    item.Control.Bounds = new Rectangle(inner.X + offset, inner.Y, Math.Max(0, inner.Width - offset), inner.Height);
                }
            }
            finally
            {
                arranging = false;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root == null) return;
            foreach (LayoutControlItem item in ControlItems())
            {
                int label = item.LabelWidth(Font);
                if (label == 0) continue;
                Rectangle inner = InnerBounds(item);
                TextRenderer.DrawText(e.Graphics, item.Text, Font, new Rectangle(inner.X, inner.Y, label, inner.Height), ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoClipping);
            }
        }

        /// <summary>
        /// Only direct items of Root are laid out and MinSize, MaxSize and TextAlignMode are not
        /// applied, unlike DevExpress, which lays out nested groups and keeps size constraints.
        /// </summary>
        private IEnumerable<LayoutControlItem> ControlItems()
        {
            foreach (BaseLayoutItem item in root.Items)
            {
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem != null && controlItem.Control != null) yield return controlItem;
            }
        }

        private Rectangle InnerBounds(LayoutControlItem item)
        {
            return new Rectangle(
                root.Padding.Left + item.Location.X + item.Padding.Left,
                root.Padding.Top + item.Location.Y + item.Padding.Top,
                item.Size.Width - item.Padding.Left - item.Padding.Right,
                item.Size.Height - item.Padding.Top - item.Padding.Bottom);
        }
    }
}
