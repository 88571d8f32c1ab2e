/*
 * Drives the framework's InputDialog and ImageView through their own controls and checks what they
 * give back. Every test runs its body inside Ui.Run. The input dialog tests find the editor named
 * "inputControl" and either type into it or set its value, then read the typed getters. A getter
 * whose type does not match the dialog throws ApplicationException, though an IntNumeric dialog
 * also gives NumericValue. The image tests press the toolbar buttons through Click and use Marked
 * pictures, whose red corner pixel shows which way a rotation went. ShowDialog lets a modal dialog
 * be driven from a timer, because ShowDialog blocks until the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TorvoBex.Framework;
using TorvoBex.Framework.Controls;
using Xunit;

namespace TorvoBex.Tests
{
    public class DialogTests
    {
        [Fact]
        public void InputDialog_StringTypedThenSelect_ClosesWithOkAndGivesTheText()
        {
            Ui.Run(() =>
            {
                using (var dialog = new InputDialog(InputType.String, "改名", "请输入新名称"))
                {
                    var edit = Ui.Get<TextEdit>(dialog, "inputControl");
                    Color focusedBack = Color.Empty;
                    var result = ShowDialog(dialog, () =>
                    {
                        // DoEvents lets the focus messages be handled first, so the color read
                        // next is the one the editor takes when it has focus.
                        edit.Focus();
                        Application.DoEvents();
                        focusedBack = edit.Properties.Appearance.BackColor;
                        // The text is set on the editor's first child control, not on the TextEdit
                        // itself.
                        edit.Controls[0].Text = "客厅吊顶";
                        ((Button)dialog.Controls.Find("btnSelect", true)[0]).PerformClick();
                    });
                    Assert.Equal(DialogResult.OK, result);
                    Assert.Equal(GridControlExtConfig.ACTIVE_BGCOLOR, focusedBack);
                    Assert.Equal("客厅吊顶", dialog.StringValue);
                    // The message is checked on the first wrong-type getter only; the other two
                    // need only the exception type.
                    Assert.Equal("返回类型错误！", Assert.Throws<ApplicationException>(() => dialog.IntValue).Message);
                    Assert.Throws<ApplicationException>(() => dialog.NumericValue);
                    Assert.Throws<ApplicationException>(() => dialog.DateTimeValue);
                }
            });
        }

        [Fact]
        public void InputDialog_Numbers_ComeBackTyped_IntNumericRounded()
        {
            Ui.Run(() =>
            {
                using (var numeric = new InputDialog(InputType.Numeric, "单价", "请输入单价"))
                using (var integer = new InputDialog(InputType.IntNumeric, "数量", "请输入数量"))
                {
                    Type(numeric, "12.34");
                    // 7.6 checks rounding: the IntNumeric dialog gives 8 and 8m, not the 7 that
                    // truncation would give.
                    Type(integer, "7.6");
                    Assert.Equal(12.34m, numeric.NumericValue);
                    Assert.Throws<ApplicationException>(() => numeric.IntValue);
                    Assert.Throws<ApplicationException>(() => numeric.DateTimeValue);
                    Assert.Equal(8, integer.IntValue);
                    Assert.Equal(8m, integer.NumericValue);
                    Assert.Throws<ApplicationException>(() => integer.DateTimeValue);
                }
            });
        }

        [Fact]
        public void InputDialog_DateTypes_GiveThePickedValueInTheirFormat()
        {
            Ui.Run(() =>
            {
                // Every part of this value is non-zero, so each format can be checked for the
                // parts it shows.
                var picked = new DateTime(2024, 5, 6, 14, 30, 15);
                var expected = new Dictionary<InputType, string>
                {
                    { InputType.Date, "2024年05月06日" },
                    { InputType.Time, "14:30:15" },
                    { InputType.DateTime, "2024年05月06日 14时30分15秒" },
                };
                foreach (var pair in expected)
                {
                    using (var dialog = new InputDialog(pair.Key, "日期", "请选择"))
                    {
                        // The dialog is shown without blocking, so the picker can be set and read
                        // back with no timer.
                        dialog.Show();
                        Ui.Get<DateTimePicker>(dialog, "inputControl").Value = picked;
                        // DateTimeValue gives the whole picked value for all three types, even
                        // Date and Time. Only StringValue keeps just its format's parts, for
                        // example "14:30:15" for Time.
                        Assert.Equal(picked, dialog.DateTimeValue);
                        Assert.Equal(pair.Value, dialog.StringValue);
                        Assert.Throws<ApplicationException>(() => dialog.IntValue);
                        Assert.Throws<ApplicationException>(() => dialog.NumericValue);
                    }
                }
            });
        }

        [Fact]
        public void ImageView_FitsALargeImage_RotatesMarkingItModified_HidesPrevNextWithoutFunctions()
        {
            Ui.Run(() =>
            {
                using (var view = new ImageView(Marked(3000, 1000)))
                {
                    view.Show();
                    Application.DoEvents();
                    var picture = Ui.Get<PictureEdit>(view, "pictureEdit1");
                    int zoom = Ui.Get<ZoomTrackBarControl>(view, "zoomTrackBarControl1").Value;
                    Assert.Equal(zoom, picture.Properties.ZoomPercent);
                    // The image's width at the chosen zoom must come within 30 pixels below the
                    // picture's width. For a picture 620 wide, zoom 20 gives 3000*20/100 = 600 and
                    // passes, while zoom 21 gives 630 and fails.
                    Assert.InRange(3000 * zoom / 100, picture.Width - 30, picture.Width);
                    // Both arrows stay hidden because neither PrevImage nor NextImage was set.
                    Assert.False(Ui.Get<PictureEdit>(view, "btnPrev").Visible);
                    Assert.False(Ui.Get<PictureEdit>(view, "btnNext").Visible);

                    Click(view, "btnLeft");
                    Assert.True(picture.IsModified);
                    Assert.Equal(new Size(1000, 3000), picture.Image.Size);
                    // A left turn moves the top-left corner to the bottom left, so in the 1000 by
                    // 3000 result the red pixel is at (0, 2999).
                    Assert.Equal(Color.Red.ToArgb(), ((Bitmap)picture.Image).GetPixel(0, 2999).ToArgb());
                    Click(view, "btnRight");
                    Click(view, "btnRight");
                    // One left turn and two right turns net one right turn from the original,
                    // which puts the corner at the top right, (999, 0).
                    Assert.Equal(Color.Red.ToArgb(), ((Bitmap)picture.Image).GetPixel(999, 0).ToArgb());
                }
            });
        }

        [Fact]
        public void ImageView_PrevNextShowTheCallersImages_RotatedImageReportedWhenReplacedOrClosed_EvenIfShownAgainOrResized()
        {
            Ui.Run(() =>
            {
                Image first = Marked(400, 300), second = Marked(200, 100), third = null;
                var modified = new List<Image>();
                // The lambdas capture the locals, so assigning third later changes what PrevImage
                // returns.
                var view = new ImageView(first) { NextImage = () => second, PrevImage = () => third };
                view.ImageModified += (s, e) => modified.Add(e.Image);
                view.Show();
                Application.DoEvents();
                var picture = Ui.Get<PictureEdit>(view, "pictureEdit1");
                Assert.True(Ui.Get<PictureEdit>(view, "btnPrev").Visible);
                Assert.True(Ui.Get<PictureEdit>(view, "btnNext").Visible);

                Click(view, "btnRight");
                // Leaving the rotated first image reports it through ImageModified; the second
                // image comes in unmodified.
                Click(view, "btnNext");
                Assert.Same(second, picture.Image);
                Assert.False(picture.IsModified);
                Assert.Equal(new[] { first }, modified);
                // The rotation was applied to the caller's own Bitmap: first is now 300 by 400.
                Assert.Equal(new Size(300, 400), first.Size);

                // PrevImage gives null at this point, and the view keeps the second image.
                Click(view, "btnPrev");
                Assert.Same(second, picture.Image);
                Click(view, "btnLeft");
                Click(view, "btnNext"); // the same image comes back: its rotation is still to be reported
                third = Marked(3000, 200);
                Click(view, "btnPrev");
                Assert.Same(third, picture.Image);
                Assert.Equal(new[] { first, second }, modified);
                // The 3000-wide third image has to be zoomed below 100 percent to fit.
                Assert.True(picture.Properties.ZoomPercent < 100);

                Click(view, "btnLeft");
                view.Width += 40; // resizing the window keeps the rotation to report
                view.Close();
                // Closing reports the last rotated image, so each rotated image appears once, in
                // the order it was left.
                Assert.Equal(new[] { first, second, third }, modified);
            });
        }

        // A picture with a red dot in its top-left corner, to tell which way it was turned.
        private static Bitmap Marked(int width, int height)
        {
            var bitmap = new Bitmap(width, height);
            bitmap.SetPixel(0, 0, Color.Red);
            return bitmap;
        }

        // The mouse click lands on the picture the button editor shows.
        private static void Click(ImageView view, string button)
        {
            Ui.Call(Ui.Get<PictureEdit>(view, button).Controls[0], "OnClick", EventArgs.Empty);
        }

        private static void Type(InputDialog dialog, string text)
        {
            var edit = Ui.Get<SpinEdit>(dialog, "inputControl");
            // OnEnter and OnLeave are called around the text change so the editor handles the text
            // as though a user had entered the field, typed and left it. The text goes to the only
            // TextBox inside the NumericUpDown child.
            Ui.Call(edit, "OnEnter", EventArgs.Empty);
            ((NumericUpDown)edit.Controls[0]).Controls.OfType<TextBox>().Single().Text = text;
            Ui.Call(edit, "OnLeave", EventArgs.Empty);
        }

        // Shows the dialog modally and lets the user act on it once it is up; closes it if the user did not.
        private static DialogResult ShowDialog(Form dialog, Action user)
        {
            Exception error = null;
            // The timer is set up before ShowDialog because that call blocks; its ticks arrive
            // through the modal message loop.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // A tick that comes before the dialog is on screen is skipped.
                if (!dialog.Visible)
                {
                    return;
                }
                // The timer is stopped before the callback, so the callback runs only once, even
                // if it pumps messages with DoEvents.
                timer.Stop();
                try
                {
                    user();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                // Closing a dialog that has no result keeps ShowDialog from blocking forever; a
                // modal form closed this way returns Cancel.
                if (dialog.DialogResult == DialogResult.None)
                {
                    dialog.Close();
                }
            };
            timer.Start();
            var result = dialog.ShowDialog();
            timer.Dispose();
            if (error != null)
            {
                // The callback's exception is raised only after the modal loop has ended. Its full
                // text, including the original stack trace, becomes the new message.
                throw new Exception(error.ToString(), error);
            }
            return result;
        }
    }
}
