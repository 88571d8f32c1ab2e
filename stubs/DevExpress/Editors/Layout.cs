// Stand-in for DevExpress XtraLayout (not served by any registry): the layout item types the grid's card views build on,
// and LayoutControl as a plain container.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType
    {
        Default,
        SupportHorzAlignment,
        Custom
    }

    public class LayoutControl : ContainerControl
    {
    }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public string CustomizationFormText { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }

        public bool TextVisible { get; set; } = true;

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public class BaseLayoutItemCollection : Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        /// <summary>
        /// MaxSize, MinSize, SizeConstraintsType and the text settings are only stored and never
        /// read here, whereas DevExpress's layout control sizes its items by them.
        /// </summary>
        public Size MaxSize { get; set; }

        public Size MinSize { get; set; }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public Size TextSize { get; set; }

        public int TextToControlDistance { get; set; }
    }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public BaseLayoutItemCollection Items { get; } = new BaseLayoutItemCollection();

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        public GroupElementLocation ExpandButtonLocation { get; set; }

        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
    }
}
