/*
 * Tests the attachment form FrmUploadFileManage by driving its context-menu items and buttons the
 * way a user would: adding files, saving, reopening in view mode, single and batch download,
 * copying a referer's attachments to a new referer id, and editing a description. Each test runs
 * its steps inside Ui.Run and opens forms through Open. File and folder dialogs are answered by a
 * timer from OnDialog, which must be started before the click that opens the dialog. The timer
 * then fills or presses the dialog's private controls through Choose and Press. Every test gets
 * its own temporary folder, made in the constructor and removed in Dispose, and logs in before any
 * form is opened.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using TorvoBex.Framework;
using TorvoBex.Selector;
using Xunit;

namespace TorvoBex.Tests
{
    /// <summary>
    /// xUnit does not run tests that share the "server" collection in parallel, so these tests
    /// never overlap with others in the collection that log in or change server data.
    /// </summary>
    [Collection("server")]
    public class FileAttachmentTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder: "fa"
        /// followed by the first six hex digits of a new GUID.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fa" + Guid.NewGuid().ToString("N").Substring(0, 6));

        public FileAttachmentTests()
        {
            Server.LoginAs();
            // Pictures, text files and download targets made by a test all go in this folder.
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The recursive delete removes everything a test wrote, including download subfolders.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AddAndSave_UploadsTheFile_AndTheReopenedFormListsItWithItsThumbnail()
        {
            // A fresh referer id such as "T8-" plus eight hex digits starts with no attachments,
            // so Single() below sees only the file this test adds.
            string refId = "T8-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string png = Picture("plan.png");
            Ui.Run(() =>
            {
                using (var form = Open(refId, HandleMode.Add))
                {
                    form.IsSpecialFilter = true;
                    string filter = null;
                    // The handler records the dialog's filter before choosing the picture, so the
                    // filter check runs after the dialog has closed.
                    using (OnDialog(d => { filter = ((FileDialog)d).Filter; Choose(d, png); }))
                    {
                        Ui.Get<ToolStripMenuItem>(form, "ItemAdd").PerformClick();
                    }
                    // With IsSpecialFilter set before the click, the add dialog offers only the
                    // image extensions.
                    Assert.Equal("图片|*.jpg;*.png;*.jpeg;*.gif;", filter);
                    // Before saving, the listed item holds the picture at its full 320×200 size as
                    // written by Picture.
                    Assert.Equal(new Size(320, 200), form._fileAttachmentList.Single().Image.Size);
                    Click(form, "btnSave");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                // Reopening in view mode reads back what the save stored, not the in-memory list.
                using (var form = Open(refId, HandleMode.View))
                {
                    var saved = form._fileAttachmentList.Single();
                    Assert.StartsWith("0", saved.Path);
                    Assert.Equal(".png", saved.FileType);
                    // The stored thumbnail is 160×100, half of 320×200 on each side, so the 1.6
                    // aspect ratio is kept.
                    Assert.Equal(new Size(160, 100), saved.Image.Size);
                    // The bytes fetched back by the stored path must equal the original PNG file
                    // byte for byte.
                    Assert.Equal(File.ReadAllBytes(png), Framework.Utility.FileUploadHelper.GetFile("", saved.Path));
                }
            });
        }

        [Fact]
        public void ReadOnlyMode_OffersOnlyDownloads_WhichWriteTheStoredBytes()
        {
            // The sample attachments of the demo referers are read from this folder under the
            // test's base directory, to compare with what the form downloads.
            string stored = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files", "attachments");
            Ui.Run(() =>
            {
                // DEMO-REF-001 holds two attachments: a picture at index 0 and a text file at
                // index 1.
                using (var form = Open("DEMO-REF-001", HandleMode.View))
                {
                    // In view mode the context menu offers exactly the two download items and
                    // nothing else.
                    Assert.Equal(new[] { "下载/打开", "批量下载" }, Ui.Get<ContextMenuStrip>(form, "contextMenuStrip").Items.Cast<ToolStripItem>().Select(i => i.Text));
                    Assert.False(Find<Button>(form, "btnSave").Visible);
                    // The picture shows a 64×48 thumbnail, while the text file has no image at
                    // all.
                    Assert.Equal(new Size(64, 48), form._fileAttachmentList[0].Image.Size);
                    Assert.Null(form._fileAttachmentList[1].Image);

                    var view = Ui.Get<LayoutView>(form, "lavConstructionPlanPic");
                    // Focusing card 1 makes the single download write the text file.
                    view.FocusedRowHandle = 1;
                    string one = Path.Combine(dir, "意向书.txt");
                    using (OnDialog(d => Choose(d, one)))
                    {
                        Ui.Get<ToolStripMenuItem>(form, "ItemDownload").PerformClick();
                    }
                    // The downloaded file must match the stored sample text byte for byte.
                    Assert.Equal(File.ReadAllBytes(Path.Combine(stored, "0sample_readme.txt")), File.ReadAllBytes(one));

                    // Card 0 is selected while card 1 stays focused, and both stored files are
                    // expected in the batch download below.
                    view.SelectRow(0);
                    string folder = Path.Combine(dir, "dl");
                    // The folder dialog is answered by setting its path and pressing its private
                    // OK button.
                    using (OnDialog(d => { ((FolderBrowserDialog)d).SelectedPath = folder; Press(d, typeof(FolderBrowserDialog), "okButton"); }))
                    {
                        // The folder is created before the click, and the timer answers only after
                        // the dialog shows, so the folder exists when the form writes into it.
                        Directory.CreateDirectory(folder);
                        Ui.Get<ToolStripMenuItem>(form, "ItemMultipleDownload").PerformClick();
                    }
                    // Only the success message is shown, so no file raised an error.
                    Assert.Equal(new[] { "下载成功！" }, Ui.Messages);
                    // the form joins folder and stored name with "\\" (a Windows path)
                    foreach (var name in new[] { "0sample_plan.png", "0sample_readme.txt" })
                    {
                        Assert.Equal(File.ReadAllBytes(Path.Combine(stored, name)), File.ReadAllBytes(folder + "\\" + name));
                    }
                }
            });
        }

        [Fact]
        public void CopyToNewRefererId_LeavingOneOutOrDeletingInTheCopy_LeavesTheOriginal()
        {
            Ui.Run(() =>
            {
                string copyId;
                // Opening with isCopyToNewRefId true and deleting the focused attachment before
                // saving must not remove it from DEMO-REF-002, as the final check proves.
                using (var form = Open("DEMO-REF-002", HandleMode.Modify, true))
                {
                    Ui.Get<ToolStripMenuItem>(form, "ItemDelete").PerformClick();
                    Click(form, "btnSave");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                // A second copy save, this time keeping the attachment, yields the new referer id
                // that the form exposes after saving.
                using (var form = Open("DEMO-REF-002", HandleMode.Modify, true))
                {
                    Click(form, "btnSave");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    copyId = form.FileRefererId;
                }
                Assert.NotEqual("DEMO-REF-002", copyId);
                using (var form = Open(copyId, HandleMode.Modify))
                {
                    var copy = form._fileAttachmentList.Single();
                    // The copy keeps the original's file name and stored path, so both records
                    // point at the same stored file.
                    Assert.Equal(new[] { "效果图.png", "0sample_plan.png" }, new[] { copy.Name, copy.Path });
                    // The copy gets its own record, not the original's id 3.
                    Assert.NotEqual(3, copy.FileAttachmentId);
                    Assert.NotNull(copy.Image);
                    // Deleting the attachment in the copy empties the list at once, before any
                    // save.
                    Ui.Get<ToolStripMenuItem>(form, "ItemDelete").PerformClick();
                    Assert.Empty(form._fileAttachmentList);
                    Click(form, "btnSave");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                using (var form = Open(copyId, HandleMode.View))
                {
                    Assert.Empty(form._fileAttachmentList);
                }
                using (var form = Open("DEMO-REF-002", HandleMode.View))
                {
                    // After both deletes, the original still lists its single attachment with id
                    // 3.
                    Assert.Equal(3, form._fileAttachmentList.Single().FileAttachmentId);
                }
            });
        }

        [Fact]
        public void DescriptionTypedInModifyMode_IsSavedWithTheAttachment_ViewModeCannotChangeIt()
        {
            string refId = "T8-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string png = Picture("desc.png");
            Ui.Run(() =>
            {
                using (var form = Open(refId, HandleMode.Modify))
                {
                    using (OnDialog(d => Choose(d, png)))
                    {
                        Ui.Get<ToolStripMenuItem>(form, "ItemAdd").PerformClick();
                    }
                    // A newly added file carries the placeholder description until the user types
                    // one.
                    Assert.Equal("填写文件描述", form._fileAttachmentList.Single().Description);
                    // Typing into the TextBox inside the editor opened by the click sets the
                    // description that the save stores.
                    ClickDescription(form).Controls.OfType<TextBox>().Single().Text = "客厅效果图";
                    Click(form, "btnSave");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                using (var form = Open(refId, HandleMode.View))
                {
                    // In view mode the same click opens no editor, so the description cannot be
                    // changed.
                    Assert.Null(ClickDescription(form));
                    Assert.Equal("客厅效果图", form._fileAttachmentList.Single().Description);
                }
            });
        }

        [Fact]
        public void SaveOfASealedList_ShowsTheMessage_AndTheUnsavedFilesRefuseDownload()
        {
            string refId = "T8-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // One picture and one text file are added together in a single dialog answer.
            string png = Picture("a.png"), txt = Path.Combine(dir, "b.txt");
            File.WriteAllText(txt, "说明");
            Ui.Run(() =>
            {
                using (var form = Open(refId, HandleMode.Add))
                {
                    // Several files are chosen at once by writing each path in quotes, separated
                    // by a space.
                    using (OnDialog(d => Choose(d, "\"" + png + "\" \"" + txt + "\"")))
                    {
                        Ui.Get<ToolStripMenuItem>(form, "ItemAdd").PerformClick();
                    }
                    var added = form._fileAttachmentList;
                    // The files are listed in the order they were given, and only the picture gets
                    // an image.
                    Assert.Equal(new[] { ".png", ".txt" }, added.Select(f => f.FileType));
                    Assert.NotNull(added[0].Image);
                    Assert.Null(added[1].Image);

                    Click(form, "btnSave");
                    // The save is refused with exactly this one message, and the form's result
                    // stays other than OK.
                    Assert.Equal(new[] { "请求内容已加密(Content-Crypt)，其密钥由厂商的RSA公钥加密，本服务端替身无法解密，请求未处理！" }, Ui.Messages);
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);

                    // Messages are cleared so the next check sees only what the download produces.
                    Ui.Messages.Clear();
                    // If a save dialog opens it is cancelled; the expected outcome is the single
                    // refusal message for files that have not been saved yet.
                    using (OnDialog(d => Press(d, typeof(FileDialog), "cancelButton")))
                    {
                        Ui.Get<ToolStripMenuItem>(form, "ItemDownload").PerformClick();
                    }
                    Assert.Equal(new[] { "未保存的文件不允许下载" }, Ui.Messages);
                }
                using (var form = Open(refId, HandleMode.View))
                {
                    // Because the save was refused, nothing was stored for this referer.
                    Assert.Empty(form._fileAttachmentList);
                }
            });
        }

        [Fact]
        public void BatchDownloadOfAnUnsavedFileWithoutExtension_EndsWithAMessage()
        {
            string refId = "T8-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The text file is named "readme" with no extension.
            string readme = Path.Combine(dir, "readme"), folder = Path.Combine(dir, "dl");
            File.WriteAllText(readme, "说明");
            Directory.CreateDirectory(folder);
            Ui.Run(() =>
            {
                using (var form = Open(refId, HandleMode.Add))
                {
                    using (OnDialog(d => Choose(d, readme)))
                    {
                        Ui.Get<ToolStripMenuItem>(form, "ItemAdd").PerformClick();
                    }
                    // Selecting card 0 puts the unsaved file into the batch download.
                    Ui.Get<LayoutView>(form, "lavConstructionPlanPic").SelectRow(0);
                    using (OnDialog(d => { ((FolderBrowserDialog)d).SelectedPath = folder; Press(d, typeof(FolderBrowserDialog), "okButton"); }))
                    {
                        Ui.Get<ToolStripMenuItem>(form, "ItemMultipleDownload").PerformClick();
                    }
                    // The batch download ends with exactly one message; its text is not checked.
                    Assert.Single(Ui.Messages);
                }
            });
        }

        /// <summary>
        /// Shows the form without blocking, so the test can keep driving it and dispose it in a
        /// using block; mode and copy flag pass straight through.
        /// </summary>
        private static FrmUploadFileManage Open(string refId, HandleMode mode, bool isCopyToNewRefId = false)
        {
            var form = new FrmUploadFileManage(refId, "客户附件", mode, null, isCopyToNewRefId);
            form.Show();
            return form;
        }

        /// <summary>
        /// Clicks the description field of the first card and returns the editor that opened there, if any.
        /// </summary>
        private static Control ClickDescription(FrmUploadFileManage form)
        {
            var view = Ui.Get<LayoutView>(form, "lavConstructionPlanPic");
            var field = Ui.Get<LayoutViewColumn>(form, "colDescription").LayoutViewField;
            view.FocusedRowHandle = 0;
            // Ui.Call reaches the view's CardBounds for card 0, giving the card's rectangle in
            // panel coordinates.
            Rectangle card = (Rectangle)Ui.Call(view, "CardBounds", 0);
            // The point sits 5 pixels inside the field's right edge and 4 pixels below its middle.
            // For example, a card at (0,0) and a field at (10,100) sized 200×20 give (205,114).
            Point point = new Point(card.X + field.Location.X + field.Size.Width - 5, card.Y + field.Location.Y + field.Size.Height / 2 + 4);
            // A left mouse-down sent straight to the view's panel is handled like a click on that
            // spot.
            Ui.Call(Ui.Get<Control>(view, "panel"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
            // Null is returned when the click opened no editor, which the view-mode check relies
            // on.
            return view.ActiveEditor;
        }

        /// <summary>
        /// Writes a 320×200 PNG filled with one colour into the test folder and returns its path;
        /// the add test expects exactly this size before saving.
        /// </summary>
        private string Picture(string name)
        {
            string path = Path.Combine(dir, name);
            using (var bitmap = new Bitmap(320, 200))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.SteelBlue);
                }
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls too; Single throws when no control or more than one control
            // has that name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Click(Control form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Answers the next file or folder dialog (Mono's own dialog forms) from a timer started before the call that opens it;
        /// dispose it after the call, so that no dialog is left waiting.
        /// </summary>
        private static IDisposable OnDialog(Action<CommonDialog> answer)
        {
            // A Windows Forms timer raises Tick on the UI thread, so the answer runs on the same
            // thread as the dialog it touches, checking every 100 ms.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The dialog is found among the open forms by the type name "DialogForm".
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                if (form != null)
                {
                    // The timer is stopped before answering, so each OnDialog answers one dialog
                    // only.
                    timer.Stop();
                    // The form's private "owner" field holds the CommonDialog that the answer
                    // fills in.
                    answer((CommonDialog)form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                }
            };
            timer.Start();
            // Returning the timer lets the caller's using block stop it if no dialog ever
            // appeared.
            return timer;
        }

        private static void Choose(CommonDialog dialog, string fileNames)
        {
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = fileNames;
            // The name box is filled first, so pressing the open/save button accepts those names.
            Press(dialog, typeof(FileDialog), "openSaveButton");
        }

        private static void Press(CommonDialog dialog, Type type, string button)
        {
            ((Button)type.GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
        }
    }
}
