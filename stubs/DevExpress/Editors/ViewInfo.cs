// Stand-in for DevExpress XtraEditors view infos and painters (not served by any registry): draws an editor's value
// into a rectangle of someone else's surface (grid cells, column headers) with System.Windows.Forms.ControlPaint.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public RepositoryItem Item { get; }

        public object EditValue { get; set; }

        public Rectangle Bounds { get; set; }

        public string DisplayText => Item.GetDisplayText(EditValue);

        /// <summary>
        /// This stub's base view info lays nothing out here, whereas DevExpress computes the
        /// editor's inner rectangles in this call.
        /// </summary>
        public virtual void CalcViewInfo(Graphics graphics)
        {
        }
    }

    public class CheckEditViewInfo : BaseEditViewInfo
    {
        private const int GlyphSize = 13;

        public CheckEditViewInfo(RepositoryItemCheckEdit item) : base(item)
        {
        }

        public bool Checked => EditValue is bool value && value;

        public Rectangle CheckBounds { get; private set; }

        public override void CalcViewInfo(Graphics graphics)
        {
            CheckBounds = new Rectangle(Bounds.X + (Bounds.Width - GlyphSize) / 2, Bounds.Y + (Bounds.Height - GlyphSize) / 2, GlyphSize, GlyphSize);
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter
    {
        public virtual void Draw(ControlGraphicsInfoArgs info)
        {
            Utils.AppearanceObject appearance = info.ViewInfo.Item.Appearance;
            TextRenderer.DrawText(info.Graphics, info.ViewInfo.DisplayText, appearance.Font, info.Bounds,
                appearance.Options.UseForeColor ? appearance.ForeColor : SystemColors.WindowText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class CheckEditPainter : BaseEditPainter
    {
        public override void Draw(ControlGraphicsInfoArgs info)
        {
            CheckEditViewInfo viewInfo = (CheckEditViewInfo)info.ViewInfo;
            ControlPaint.DrawCheckBox(info.Graphics, viewInfo.CheckBounds, viewInfo.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
        }
    }
}
