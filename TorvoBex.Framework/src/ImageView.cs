/*
 * Shows one image in a zoomable picture editor, with rotate buttons and optional previous/next
 * buttons, and reports rotated images before they leave the editor. The trackbar value is the zoom
 * percent, refit by CalcZoomPercent whenever a new image is shown or the editor resizes. Rotations
 * change the Image object in place and set IsModified. When the editor's value is about to change,
 * including the null assignment on closing, a still-modified old image is passed to ImageModified
 * subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace TorvoBex.Framework
{
    public partial class ImageView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 上一张
        /// </summary>
        public Func<Image> PrevImage { get; set; }

        /// <summary>
        /// 下一张
        /// </summary>
        public Func<Image> NextImage { get; set; }

        /// <summary>
        /// The fit area in pixels starts at the picture editor's designer size and is replaced by
        /// its real size on every resize.
        /// </summary>
        private int maxWidth = 757;

        private int maxHeight = 444;

        public ImageView(Image image)
        {
            InitializeComponent();
            if (image != null)
            {
                pictureEdit1.Image = image;
                // Clip mode lets the trackbar's zoom percent decide the drawn size, instead of the
                // editor stretching the image.
                pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
                // Setting the trackbar raises its EditValueChanged handler, which copies the
                // percent to the editor.
                zoomTrackBarControl1.EditValue = Convert.ToInt32(CalcZoomPercent(image) * 100);
                // These handlers are hooked only when an image was given; with null the trackbar
                // stays at 100.
                zoomTrackBarControl1.LostFocus += zoomTrackBarControl1_LostFocus;
                zoomTrackBarControl1.MouseWheel += zoomTrackBarControl1_MouseWheel;
                zoomTrackBarControl1.Focus();
            }
        }

        private void zoomTrackBarControl1_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 计算缩放百分比
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        private decimal CalcZoomPercent(Image image)
        {
            if (image == null)
                return 1M;
            decimal widthScale = Convert.ToDecimal(maxWidth) / image.Width;
            decimal heightScale = Convert.ToDecimal(maxHeight) / image.Height;
            // Images that already fit are never enlarged. Otherwise the smaller scale wins so both
            // sides fit: a 1514x444 image in 757x444 gives a width scale of 0.5 and a height scale
            // of 1.0, returns 0.5, and the caller sets 50.
            if (widthScale >= 1M && heightScale >= 1M)
                return 1M;
            if (widthScale > heightScale)
                return heightScale;
            return widthScale;
        }

        /// <summary>
        /// 失去焦点，保持滚动条可以滚动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zoomTrackBarControl1_LostFocus(object sender, EventArgs e)
        {
            // Refocusing keeps the mouse wheel driving the trackbar.
            zoomTrackBarControl1.Focus();
        }

        private void zoomTrackBarControl1_EditValueChanged(object sender, EventArgs e)
        {
            pictureEdit1.Properties.ZoomPercent = zoomTrackBarControl1.Value;
        }

        private void pictureEdit1_Properties_ZoomPercentChanged(object sender, EventArgs e)
        {
            
        }

        [Category("图片修改后事件"), Description("图片修改后事件")]
        public event ImageModifiedEventHandler ImageModified;

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (PrevImage != null)
            {
                Image image = PrevImage();
                if (image != null)
                {
                    // This is a reference comparison: the flag survives only when the delegate
                    // hands back the image already shown, and a different image starts unmodified.
                    bool isModified = pictureEdit1.IsModified && image == pictureEdit1.Image;
                    pictureEdit1.Image = image;
                    zoomTrackBarControl1.EditValue = Convert.ToInt32(CalcZoomPercent(image) * 100);
                    pictureEdit1.IsModified = isModified;
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (NextImage != null)
            {
                Image image = NextImage();
                if (image != null)
                {
                    bool isModified = pictureEdit1.IsModified && image == pictureEdit1.Image;
                    pictureEdit1.Image = image;
                    zoomTrackBarControl1.EditValue = Convert.ToInt32(CalcZoomPercent(image) * 100);
                    pictureEdit1.IsModified = isModified;
                }
            }
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            if (pictureEdit1.Image != null)
            {
                // RotateFlip changes the bitmap in place without a new edit value, so Refresh is
                // needed to redraw it, and IsModified marks it for reporting later.
                pictureEdit1.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                pictureEdit1.Refresh();
                pictureEdit1.IsModified = true;
            }
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            if (pictureEdit1.Image != null)
            {
                pictureEdit1.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                pictureEdit1.Refresh();
                pictureEdit1.IsModified = true;
            }
        }

        private void pictureEdit1_ImageChanged(object sender, EventArgs e)
        {
        }

        private void pictureEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Fires only for a non-null old image that was rotated since it was shown.
            if (ImageModified != null && e.OldValue != null && pictureEdit1.IsModified)
                ImageModified(this, new ImageModifiedEventArgs() { Image = (Image)e.OldValue });
        }

        private void ImageView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the value on close routes the current image through the value-changing
            // handler, so a rotation is still reported.
            pictureEdit1.EditValue = null;
        }

        private void pictureEdit1_Resize(object sender, EventArgs e)
        {
            if (pictureEdit1 == null)
                return;
            maxWidth = pictureEdit1.Width;
            maxHeight = pictureEdit1.Height;
            // Saved and restored around the zoom update so a pending rotation is not forgotten.
            bool isModified = pictureEdit1.IsModified;
            zoomTrackBarControl1.EditValue = Convert.ToInt32(CalcZoomPercent(pictureEdit1.Image) * 100);
            pictureEdit1.IsModified = isModified;
        }

        private void ImageView_Load(object sender, EventArgs e)
        {
            // Runs at load, so delegates assigned later leave their buttons hidden.
            if (PrevImage == null)
                btnPrev.Visible = false;
            if (NextImage == null)
                btnNext.Visible = false;
        }
    }

    public class ImageModifiedEventArgs
    {
        public Image Image { get; set; }
    }
}
