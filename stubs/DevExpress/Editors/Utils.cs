// Stand-in for DevExpress Utils and LookAndFeel (not served by any registry): plain WinForms-based replacement of the members TorvoBex uses.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum GroupElementLocation
    {
        Default,
        BeforeText,
        AfterText
    }

    // The order matters: GridControlExt maps the indexes of {"无", "数值", "日期", "自定义"} to these values.
    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; } = "";

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull)
            {
                return "";
            }
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString))
            {
                return Convert.ToString(value);
            }
            string format = FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}";
            return string.Format(format, value);
        }
    }

    public class AppearanceOptions
    {
        private readonly Action changed;
        private bool useBackColor;
        private bool useForeColor;
        private bool useFont;

        internal AppearanceOptions(Action changed)
        {
            this.changed = changed;
        }

        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; changed(); } }

        public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; changed(); } }

        public bool UseFont { get { return useFont; } set { useFont = value; changed(); } }
    }

    public class AppearanceObject
    {
        private Color backColor;
        private Color backColor2;
        private Color foreColor;
        private Font font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(OnChanged);
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; }

        // Setting a colour or font also switches its Use option on, as the designer expects.
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = true; } }

        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }

        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = true; } }

        public Font Font { get { return font ?? Control.DefaultFont; } set { font = value; Options.UseFont = true; } }

        public int FontHeight => Font.Height;

        internal void ApplyTo(Control control)
        {
            if (Options.UseBackColor)
            {
                control.BackColor = BackColor;
            }
            if (Options.UseForeColor)
            {
                control.ForeColor = ForeColor;
            }
            if (Options.UseFont)
            {
                control.Font = Font;
            }
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.Utils.Controls
{
    public class PanelBase : Panel
    {
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }

        // The Graphics belongs to the caller (a paint event), so nothing is released here.
        public void Dispose()
        {
        }
    }

    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds)
        {
            ViewInfo = viewInfo;
            Cache = cache;
            Bounds = bounds;
        }

        public BaseEditViewInfo ViewInfo { get; }

        public GraphicsCache Cache { get; }

        public Rectangle Bounds { get; }

        public Graphics Graphics => Cache.Graphics;
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; private set; } = "DevExpress Style";

        /// <summary>
        /// Only the name is stored in this stub and nothing is repainted, whereas DevExpress
        /// switches every control that uses the default look and feel to the named skin.
        /// </summary>
        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
        }
    }
}
