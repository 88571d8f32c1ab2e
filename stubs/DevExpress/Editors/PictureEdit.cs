// Stand-in for DevExpress PictureEdit and ZoomTrackBarControl (not served by any registry): an image shown at its
// size mode and zoom percent with scroll bars, and a zoom slider built on a WinForms TrackBar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : BaseEdit
    {
        public PictureEdit()
        {
            Host(new Canvas(this));
        }

        public event EventHandler ImageChanged;

        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;

        public Image Image
        {
            // Only an Image edit value is shown in this stub, and a byte array edit value gives
            // null here, while the library's PictureEdit decodes such bytes into an image.
            get { return EditValue as Image; }
            set { EditValue = value; }
        }

        protected override Size DefaultSize => new Size(100, 96);

        // Shows the image again, e.g. after it was rotated in place.
        public override void Refresh()
        {
            LayoutCanvas();
            base.Refresh();
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemPictureEdit();
        }

        protected override void OnEditValueChanged()
        {
            ImageChanged?.Invoke(this, EventArgs.Empty);
            base.OnEditValueChanged();
        }

        protected override void UpdateInner()
        {
            ((Canvas)Inner).BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.Fixed3D;
            LayoutCanvas();
            Inner.Invalidate();
        }

        private Size ZoomedSize(Image image)
        {
            double zoom = Properties.ZoomPercent / 100;
            return new Size(Math.Max(1, (int)(image.Width * zoom)), Math.Max(1, (int)(image.Height * zoom)));
        }

        private void LayoutCanvas()
        {
            Image image = Image;
            ((Canvas)Inner).AutoScrollMinSize = image != null && Properties.SizeMode == PictureSizeMode.Clip && Properties.ShowScrollBars
                ? ZoomedSize(image) : Size.Empty;
        }

        private Rectangle ImageBounds(Image image, Canvas canvas)
        {
            Size client = canvas.ClientSize;
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch:
                    return new Rectangle(Point.Empty, client);
                case PictureSizeMode.Zoom:
                case PictureSizeMode.Squeeze:
                    double scale = Math.Min((double)client.Width / image.Width, (double)client.Height / image.Height);
                    if (Properties.SizeMode == PictureSizeMode.Squeeze)
                    {
                        scale = Math.Min(1, scale);
                    }
                    return Center(new Size((int)(image.Width * scale), (int)(image.Height * scale)), client, Point.Empty);
                default:
                    return Center(ZoomedSize(image), client, canvas.AutoScrollPosition);
            }
        }

        private static Rectangle Center(Size size, Size client, Point scroll)
        {
            return new Rectangle(Math.Max(0, (client.Width - size.Width) / 2) + scroll.X, Math.Max(0, (client.Height - size.Height) / 2) + scroll.Y, size.Width, size.Height);
        }

        private void Draw(Graphics graphics, Canvas canvas)
        {
            Image image = Image;
            if (image == null)
            {
                TextRenderer.DrawText(graphics, Properties.NullText, Font, canvas.ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                return;
            }
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.DrawImage(image, ImageBounds(image, canvas));
        }

        private sealed class Canvas : Panel
        {
            private readonly PictureEdit owner;

            public Canvas(PictureEdit owner)
            {
                this.owner = owner;
                DoubleBuffered = true;
                ResizeRedraw = true;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                owner.Draw(e.Graphics, this);
            }

            protected override void OnScroll(ScrollEventArgs se)
            {
                base.OnScroll(se);
                Invalidate();
            }
        }
    }

    public class ZoomTrackBarControl : BaseEdit, ISupportInitialize
    {
        private bool initializing;

        public ZoomTrackBarControl()
        {
            TrackBar bar = new TrackBar { AutoSize = false, TickStyle = TickStyle.None };
            Host(bar);
            bar.ValueChanged += (s, e) => SetValueFromInner(bar.Value);
            EditValue = 0;
        }

        public new RepositoryItemZoomTrackBar Properties => (RepositoryItemZoomTrackBar)base.Properties;

        public int Value
        {
            get { return EditValue is int number ? number : 0; }
            set { EditValue = value; }
        }

        protected override Size DefaultSize => new Size(200, 23);

        public void BeginInit()
        {
            initializing = true;
        }

        // Values set while the designer was still filling in Minimum and Maximum are brought into range now.
        public void EndInit()
        {
            initializing = false;
            EditValue = EditValue;
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemZoomTrackBar();
        }

        protected override object ConvertValue(object value)
        {
            int number = value == null || value is DBNull ? Properties.Minimum : Convert.ToInt32(value);
            return initializing ? number : Math.Max(Properties.Minimum, Math.Min(Math.Max(Properties.Minimum, Properties.Maximum), number));
        }

        protected override void UpdateInner()
        {
            TrackBar bar = (TrackBar)Inner;
            bar.SetRange(Properties.Minimum, Math.Max(Properties.Minimum, Properties.Maximum));
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Value));
        }
    }
}
