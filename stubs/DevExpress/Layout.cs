// Stand-in for the DevExpress layout control (DevExpress.XtraLayout): the controls stay where the
// designer code put them, each item's caption is shown as a label to the left of its control, and
// an item's Enabled and HideToCustomization act on its control and caption.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public class Padding
    {
        public Padding(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Top { get; }
        public int Right { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public void BeginInit() { }

        /// <summary>Adds the captions once the designer code has set up every item.</summary>
        public void EndInit()
        {
            // Only items placed directly in Root get a caption, set at the item's X plus the
            // root's left padding and level with the top of its control. DevExpress arranges the
            // items and any nested groups itself.
            foreach (LayoutControlItem item in Root.Items.OfType<LayoutControlItem>().Where(i => i.TextVisible && i.Control != null))
            {
                item.Caption = new Label
                {
                    Text = item.Text,
                    AutoEllipsis = true,
                    Bounds = new Rectangle(Root.Padding.Left + item.Location.X + 2, item.Control.Top + 3, item.TextSize.Width, 18),
                    Enabled = item.Enabled
                };
                Controls.Add(item.Caption);
            }
        }
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public bool TextVisible { get; set; } = true;
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; }
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public Utils.Padding Padding { get; set; } = new Utils.Padding(0, 0, 0, 0);
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        bool enabled = true;

        public Control Control { get; set; }
        public ContentAlignment ControlAlignment { get; set; }
        internal Label Caption { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                if (Control != null) Control.Enabled = value;
                if (Caption != null) Caption.Enabled = value;
            }
        }

        /// <summary>
        /// Here the hidden item's space stays empty. In DevExpress the item moves to the
        /// customization list and the rest of the layout closes the gap.
        /// </summary>
        public void HideToCustomization()
        {
            Control.Visible = false;
            if (Caption != null) Caption.Visible = false;
        }
    }
}
