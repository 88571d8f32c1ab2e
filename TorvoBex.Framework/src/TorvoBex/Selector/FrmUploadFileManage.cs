/*
 * Shows the file attachments of one referer id as cards and lets the user add local files, delete
 * entries, open or download them singly or in bulk, preview images, and on save upload new files
 * and persist the list. The constructors load the list through IFileAttachmentService inside
 * UIBase.LoadingMethod, make thumbnails for stored image paths, and bind the collection to
 * fileAttachmentBindingSource, which every menu handler then reads and changes. Handlers record
 * intent in each entity's __State (Detached when loaded, Added when added, Modified when deleted),
 * and the save handler branches on those states. _handle decides which actions are offered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TorvoBex.Framework;
using System.Data;
using TorvoBex.Framework.Utility;
using TorvoBex.Service.Sys;
using DevExpress.XtraGrid.Columns;
using System.IO;
using System.Diagnostics;
using TorvoBex.Model;
using TorvoBex.Model.Sys;
using DevExpress.XtraBars;
using System.Security.Cryptography;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Layout;


namespace TorvoBex.Selector
{
    public partial class FrmUploadFileManage : Framework.PopFormBase
    {
        /// <summary>
        /// Edit mode chosen at construction; Add and Modify allow adding, deleting and saving, and
        /// any other mode leaves only viewing and downloading.
        /// </summary>
        Framework.HandleMode _handle;
        /// <summary>
        /// After a save with copying enabled this returns the newly generated GUID string instead
        /// of the id passed in.
        /// </summary>
        public string FileRefererId { get { return _fileRefererId; } }

        /// <summary>
        /// The three show-flags are read only by HandleGridColumnVisible when the grid loads, so
        /// they must be set before the form is shown; setting one to false later has no effect.
        /// </summary>
        public bool IsShowPictureDesc
        {
            get { return isShowPictureDesc; }
            set { isShowPictureDesc = value; }
        }
        public bool IsShowPisition
        {
            get { return isShowPisition; }
            set { isShowPisition = value; }
        }

        public bool IsShowDescription
        {
            get { return isShowDescription; }
            set { isShowDescription = value; }
        }

        /// <summary>
        /// Never assigned in the code shown here, so it stays empty and adds nothing to the upload
        /// folder name built at save.
        /// </summary>
        private string _customerNo = "";
        private string _businessName = "";
        private string _fileRefererId = "";

        /// <summary>
        /// When true, saving puts every attachment under a fresh GUID referer id as a new Added
        /// entry with id 0.
        /// </summary>
        private bool _isCopyToNewRefId;
        /// <summary>
        /// Replaced by the loading action and bound to the grid; the save handler walks both its
        /// GetAllList result and its plain enumeration.
        /// </summary>
        public EntityCollection<FileAttachment> _fileAttachmentList = new EntityCollection<FileAttachment>();
        private bool isShowPictureDesc = true;
        private bool isShowPisition = true;
        private bool isShowDescription = true;

        /// <summary>
        /// When true, the add dialog offers only jpg, png, jpeg and gif files instead of the full
        /// document list.
        /// </summary>
        private bool isSpecialFilter;
        public bool IsSpecialFilter
        {
            get { return isSpecialFilter; }
            set { isSpecialFilter = value; }
        }

        /// <summary>
        /// Counts whatever collection is current, so it is 0 until the loading action has replaced
        /// the initial empty collection.
        /// </summary>
        public int FileCount { 
            get { return _fileAttachmentList.Count; }
        }
        /// <summary>
        /// Runs only the designer setup: nothing is loaded and _handle keeps its default value.
        /// </summary>
        public FrmUploadFileManage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No referer id is set here, so the list is queried with the empty _fileRefererId.
        /// </summary>
        public FrmUploadFileManage(Framework.HandleMode editMode = Framework.HandleMode.Add)
        {
            InitializeComponent();
            this._handle = editMode;

            if (this._handle == Framework.HandleMode.Add || this._handle == Framework.HandleMode.Modify)
            {
                this.IsShowSaveButton = true;
                lavConstructionPlanPic.OptionsBehavior.ReadOnly = false;
            }
            else
            {
                this.IsShowSaveButton = false;
                contextMenuStrip.Items.Remove(ItemAdd);
                contextMenuStrip.Items.Remove(ItemDelete);
            }

            Framework.LayoutViewScrollHelper.SetMultipleRow(lavConstructionPlanPic);

            // Loads the list, builds thumbnails and binds the result; the binding is set only
            // after every thumbnail is made.
            Action action = () =>
            {
                this._fileAttachmentList = ServiceFactory.Invoke<IFileAttachmentService, EntityCollection<FileAttachment>>(f =>
                {
                    return f.GetFileAttachmentList(this._fileRefererId);
                });

                foreach (FileAttachment file in _fileAttachmentList)
                {
                    // Loaded entries are marked Detached so they stand apart from entries the user
                    // adds (Added) or deletes (Modified).
                    file.__State = DataRowState.Detached;
                    if (file.Path != null && file.Path != "")
                    {
                        string ex = Path.GetExtension(file.Path).ToLower();
                        if (ex == ".jpg" || ex == ".png" || ex == ".jpeg" || ex == ".bmp" || ex == ".gif" || ex == ".tif" || ex == ".tiff")
                        {
                            // Only image paths whose first character is '0' get a thumbnail from
                            // FileUploadHelper; other entries keep a null Image and the picture
                            // editor shows its null text.
                            if (file.Path.Substring(0, 1) == "0")
                            {
                                file.Image = FileUploadHelper.GetThumbnailImage("", file.Path) as Bitmap;
                            }
                        }
                    }
                }
                this.fileAttachmentBindingSource.DataSource = this._fileAttachmentList;
            };
            UIBase.LoadingMethod(action);              
        }

        /// <summary>
        /// 自定义属性
        /// </summary>
        /// <param name="fileRefererId">文档引用编码</param>
        /// <param name="businessName">业务类型编码</param>
        /// <param name="editMode">编辑模式</param>
        /// <param name="isAllowDelete">是否显示删除菜单 默认为null 编辑模式为增加或修改默认显示</param>
        public FrmUploadFileManage(string fileRefererId, string businessName, Framework.HandleMode editMode = Framework.HandleMode.Add, bool? isAllowDelete = null, bool isCopyToNewRefId = false)
        {
            InitializeComponent();
            this._handle = editMode;
            this._fileRefererId = fileRefererId;
            this._businessName = businessName;
            this._isCopyToNewRefId = isCopyToNewRefId;

            Framework.LayoutViewScrollHelper.SetMultipleRow(lavConstructionPlanPic);

            if (this._handle == Framework.HandleMode.Add || this._handle == Framework.HandleMode.Modify)
            {
               
                this.IsShowSaveButton = true;
                lavConstructionPlanPic.OptionsBehavior.Editable = true;
                lavConstructionPlanPic.OptionsBehavior.ReadOnly = false;
                // Adds a toolbar button that runs the same code as the context menu's add item.
                this.AddOtherItem("\uF055 添加文件",new ItemClickEventHandler(FrmUploadFileManage_AddFileButtonClick));
                // Only an explicit false removes the delete item; null and true both keep it in
                // edit modes.
                if (isAllowDelete == false)
                {
                    contextMenuStrip.Items.Remove(ItemDelete);
                }


            }
            else
            {
                this.IsShowSaveButton = false;
                // In view modes this constructor clears the picture editor's read-only flag while
                // still removing add and delete.
                pictureEdit.ReadOnly = false;
                contextMenuStrip.Items.Remove(ItemAdd);
                contextMenuStrip.Items.Remove(ItemDelete);
            }
            Action action = () =>
            {
                this._fileAttachmentList = ServiceFactory.Invoke<IFileAttachmentService, EntityCollection<FileAttachment>>(f =>
                {
                    return f.GetFileAttachmentList(this._fileRefererId);
                });
                foreach (FileAttachment file in _fileAttachmentList)
                {
                    file.__State = DataRowState.Detached;
                    if (file.Path != null && file.Path != "")
                    {
                        String ex = Path.GetExtension(file.Path).ToLower();
                        if (ex == ".jpg" || ex == ".png" || ex == ".jpeg" || ex == ".bmp" || ex == ".gif" || ex == ".tif" || ex == ".tiff")
                        {
                            if (file.Path.Substring(0, 1) == "0")
                            {
                                file.Image = FileUploadHelper.GetThumbnailImage("", file.Path) as Bitmap;
                            }
                        }
                    }
                }
                this.fileAttachmentBindingSource.DataSource = this._fileAttachmentList;

            };
            UIBase.LoadingMethod(action);     
        }
        /// <summary>
        /// Column visibility is applied here, once, when the grid loads.
        /// </summary>
        private void gridConstructionPlanPic_Load(object sender, EventArgs e)
        {
            HandleGridColumnVisible();
        }

        /// <summary>
        /// 处理界面图片、描述、位置是否显示
        /// </summary>
        private void HandleGridColumnVisible()
        {
            // AllowShowHide is cleared too so the user cannot bring a hidden column back through
            // customization.
            if (!IsShowPictureDesc && this.colPictureDesc != null)
            {
                this.colPictureDesc.Visible = false;
                this.colPictureDesc.OptionsColumn.AllowShowHide = false;
            }
            if (!IsShowPisition && this.colPosition != null)
            {
                this.colPosition.Visible = false;
                this.colPosition.OptionsColumn.AllowShowHide = false;
            }
            if (!IsShowDescription && this.colDescription != null)
            {
                this.colDescription.Visible = false;
                this.colDescription.OptionsColumn.AllowShowHide = false;
            }
        }

        /// <summary>
        /// For each picked file, builds an Added FileAttachment whose Path is the full local path;
        /// the file is uploaded only when the form is saved. Image files are decoded in full for
        /// the card.
        /// </summary>
        private void ItemAdd_Click(object sender, EventArgs e)
        {
            // 新增或者修改状态下可进
            if (this._handle == Framework.HandleMode.Add || this._handle == Framework.HandleMode.Modify)
            {
                Boolean isUploadFileByDwg = ServiceFactory.Invoke<IConfigService, bool>(o => o.GetValueToBoolean(Framework.AppContext.OrgCode, "B02018"));
                              
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // With isSpecialFilter the dialog shows four image types; otherwise it shows
                // images, archives, office, PDF and CAD types.
                openFileDialog.Filter = this.isSpecialFilter ? "图片|*.jpg;*.png;*.jpeg;*.gif;" : "文件|*.jpg;*.png;*.jpeg;*.bmp;*.gif;*.txt;*.rar;*.zip;*.xlsx;*.xls;*.doc;*.docx;*.pdf;*.dwg;*.dwt;*.dws;*.dxf;*.ppt;*.pptx";
                openFileDialog.Multiselect = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Action action = () =>
                    {
                        // Runs inside LoadingMethod because each image file is decoded from disk.
                        for (int a = 0; a < openFileDialog.FileNames.ToList().Count; a++)
                        {

                            FileAttachment fileAttachment = new FileAttachment();
                            fileAttachment.Path = openFileDialog.FileNames[a];
                            String fileType = Path.GetExtension(fileAttachment.Path).ToLower();
                            
                            fileAttachment.FileRefererId = this._fileRefererId;
                            // Cuts each name at the last backslash of the first selected file; all
                            // files from one dialog share a folder, so the index fits each. E.g.
                            // "C:\docs\a.pdf": the last backslash is at 7, giving "a.pdf".
                            fileAttachment.Name = openFileDialog.FileNames[a].Substring(openFileDialog.FileName.LastIndexOf("\\") + 1);
                            // IsUploaded true is what lets the save handler upload this file.
                            fileAttachment.IsUploaded = true;
                            fileAttachment.Description = "填写文件描述";
                            fileAttachment.FileType = fileType;
                            // 如果是.jpg .png .jpeg .bmp .gif .tif .tiff 就读取图片展示  
                            if (fileType == ".jpg" || fileType == ".png" || fileType == ".jpeg" || fileType == ".bmp" || fileType == ".gif" || fileType == ".tif" || fileType == ".tiff")
                            {
                                fileAttachment.Image = GetImage(openFileDialog.FileNames[a]);
                            }
                            // Added marks the entry for upload at save and blocks downloading it
                            // before then.
                            fileAttachment.__State = DataRowState.Added;
                            this.fileAttachmentBindingSource.Add(fileAttachment);
                        }
                        this.lavConstructionPlanPic.Refresh();
                    };
                    UIBase.LoadingMethod(action);
                }

            }
        }



        /// <summary>
        /// The returned Bitmap keeps the source file open until disposed; the save handler disposes
        /// each Image after upload to release it.
        /// </summary>
        private Bitmap GetImage(string path)
        {
            return new Bitmap(path);
        }

        /// <summary>
        /// Acts on the current record only, even when several cards are selected.
        /// </summary>
        private void ItemDelete_Click(object sender, EventArgs e)
        {
            // 新增或者修改状态下可进
            if (this._handle == Framework.HandleMode.Add || this._handle == Framework.HandleMode.Modify)
            {

                FileAttachment fileAttachment = this.fileAttachmentBindingSource.Current as FileAttachment;
                if (fileAttachment == null) return;
                // Flags are set before removal so the entity carries IsDelete and Modified, which
                // the save handler checks through GetAllList.
                fileAttachment.IsDelete = true;
                fileAttachment.__State = DataRowState.Modified;
                this.fileAttachmentBindingSource.Remove(fileAttachment);


            }
        }
        /// <summary>
        /// 下载打开文件
        /// </summary>
        private void ItemDownload_Click(object sender, EventArgs e)
        {

            FileAttachment fileAttachment = this.fileAttachmentBindingSource.Current as FileAttachment;
            DownLoadFile(fileAttachment);
        }

        /// <summary>
        /// Paths not starting with '0' are local: they are checked and opened in explorer.exe.
        /// Paths starting with '0' are fetched with FileUploadHelper.GetFile and written where the
        /// user chooses; entries still in the Added state are refused.
        /// </summary>
        public static void DownLoadFile(FileAttachment fileAttachment)
        {
            if (fileAttachment != null)
            {
                if (string.IsNullOrEmpty(fileAttachment.Path)) return;
                if (fileAttachment.Path.Substring(0, 1) != "0")
                {
                    String path = fileAttachment.Path ?? "";
                    if (!IsLocalFilePath(path))
                    {
                        MessageHelper.ShowError("文件路径无效");
                        return;
                    }
                    // The path is wrapped in quotes so spaces do not split it into several
                    // arguments.
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + path + "\"");
                    return;
                }

                // The extension is lowercased before choosing a filter, so ".PDF" and ".pdf" both
                // get the CAD filter.
                var p = Path.GetExtension(fileAttachment.Path).ToLower();
                if (fileAttachment.__State == DataRowState.Added)
                {
                    MessageHelper.ShowError("未保存的文件不允许下载");
                    return;
                }
                using (SaveFileDialog sf = new SaveFileDialog())
                {
                    if (p == ".dwg" || p == ".dwt" || p == ".dws" || p == ".dxf" || p == ".pdf")
                    {
                        sf.Filter = "CAD文件(*.dwg;*.dwt;*.dws;*.dxf)|*.dwg;*.dwt;*.dws;*.dxf;*.pdf";
                    }
                    else if (p == ".jpg" || p == ".png" || p == ".jpeg" || p == ".bmp" || p == ".gif" || p == ".tif" || p == ".tiff")
                    {
                        sf.Filter = "图像文件(*.jpg;*.png;*.jpeg;*.bmp;*.gif;*.tif;*.tiff)|*.jpg;*.png;*.jpeg;*.bmp;*.gif;*.tif;*.tiff";
                    }
                    else
                    {
                        sf.Filter = "所有文件(*.*)|*.*";
                    }
                    // Suggests the stored Name as the default file name in the dialog.
                    sf.FileName = fileAttachment.Name;
                    if (sf.ShowDialog() == DialogResult.OK)
                    {
                        Action action = () =>
                        {

                            string savePath = sf.FileName;
                            byte[] data = FileUploadHelper.GetFile("", fileAttachment.Path);
                            // A null result stops with a message before any file is created at
                            // savePath.
                            if (data == null) { MessageHelper.ShowHit("该文件已被删除!"); return; }

                            // FileMode.Create overwrites an existing file at the chosen path.
                            FileStream fstream = new FileStream(savePath, FileMode.Create);
                            fstream.Write(data, 0, data.Length);
                            fstream.Close();
                        };
                        UIBase.LoadingMethod(action);
                    }
                }

            }
        }

        /// <summary>
        /// A path passes only if it is rooted, has no invalid characters and parses as an absolute
        /// file URI; e.g. "C:\a\b.txt" passes, while the relative "docs\b.txt" fails the rooted
        /// check.
        /// </summary>
        private static bool IsLocalFilePath(string path)
        {
            Uri uri;
            return Path.IsPathRooted(path)
                && path.IndexOfAny(Path.GetInvalidPathChars()) < 0
                && Uri.TryCreate(path, UriKind.Absolute, out uri)
                && uri.IsFile;
        }

        private void FrmUploadFileManage_SaveButtonClick(object sender, EventArgs e)
        {
            // Ending the edit and posting the editor first pushes a pending card edit, such as a
            // description, into the entity before anything is saved.
            fileAttachmentBindingSource.EndEdit();
            this.lavConstructionPlanPic.PostEditor();
            foreach (FileAttachment obj in _fileAttachmentList.GetAllList())
            {
                // Entries that are both Added and flagged deleted are taken out of the binding
                // source before upload.
                if (obj.__State == DataRowState.Added && obj.IsDelete)
                {
                    obj.IsDelete = true;
                    this.fileAttachmentBindingSource.Remove(obj);
                }
            }

            if (this._isCopyToNewRefId)
            {
                // One GUID is shared by every entry, and _fileRefererId is updated so
                // FileRefererId returns it afterwards.
                string newCode = Guid.NewGuid().ToString();
                foreach (FileAttachment obj in _fileAttachmentList.GetAllList())
                {
                    obj.FileRefererId = newCode;
                    obj.FileAttachmentId = 0;
                    obj.__State = DataRowState.Added;
                }
                _fileRefererId = newCode;
            }

            UIBase.LoadingMethod(() => {
             
                try
                {
                    //上传文件
                    String fileDirectory = "";
                    // Third argument to FileUpload, built from the organisation code, "_" and the
                    // business name; e.g. org "A1" and business "Plan" give "A1_Plan" while
                    // _customerNo is empty.
                    String path = Framework.AppContext.OrgCode + "_" + _customerNo + _businessName;

                    foreach (FileAttachment obj in _fileAttachmentList)
                    {
                        string fileName = obj.Path;
                        // Entries whose Path is not an existing local file are skipped, keeping
                        // their Path and Image as they are.
                        if (File.Exists(fileName))
                        {
                            if (obj.__State == DataRowState.Added && !obj.IsDelete)                      
                            {
                                if (obj.IsUploaded)
                                {
                                    // The Path is replaced by the value FileUpload returns, so the
                                    // saved record no longer points at the local file.
                                    obj.Path = FileUploadHelper.FileUpload(fileName, fileDirectory, path);
                                }
                             
                            }
                            //上传文件后无论成功与否均释放Image
                            if (obj.Image != null) obj.Image.Dispose();
                            obj.Image = null;
                        }
                    }
                    // The whole list is saved after all uploads so it carries the new paths; if an
                    // upload throws, the catch shows the message and nothing is saved.
                    ServiceFactory.Invoke<IFileAttachmentService>(f =>
                    {
                        f.SaveFileAttachmentList(this._fileAttachmentList);
                    });
                    // Setting DialogResult closes the modal form, which happens only on success.
                    this.DialogResult = DialogResult.OK;

                }
                catch (Exception ex)
                {
                    MessageHelper.ShowError(ex.Message); 
                }
            }, true);

        }


        /// <summary>
        /// Opens a viewer only when the current entry already has an Image, loading the full
        /// picture from the local file when it exists and from FileUploadHelper otherwise.
        /// </summary>
        private void pictureEdit_DoubleClick(object sender, EventArgs e)
        {
            FileAttachment fileAttachment = this.fileAttachmentBindingSource.Current as FileAttachment;
            if (fileAttachment == null) return;
            if (fileAttachment.Image == null) return;

            if (fileAttachment.Path != null && fileAttachment.Path != "")
            {
                bool exists = File.Exists(fileAttachment.Path);
                if (exists)
                {
                    // Copying into a new Bitmap lets the using block dispose the original, so the
                    // local file is not held open.
                    using (Image img = Image.FromFile(fileAttachment.Path))
                    {
                        fileAttachment.Image = new Bitmap(img);
                    }
                }
                else
                {
                    fileAttachment.Image = FileUploadHelper.GetImage("", fileAttachment.Path, true) as Bitmap;
                }
            }

            using (var imageView = new ImageView(fileAttachment.Image))
            {
                // Moves the binding source back (at the first record it stays put), which also
                // changes the grid's current card and reassigns the captured fileAttachment.
                imageView.PrevImage = () =>
                {
                    fileAttachmentBindingSource.MovePrevious();
                    fileAttachment = fileAttachmentBindingSource.Current as FileAttachment;
                    string ex = Path.GetExtension(fileAttachment.Path ?? "").ToLower();
                    // Reloads the full picture only for saved image entries with a non-empty path;
                    // otherwise the existing Image, possibly null, is returned.
                    if (fileAttachment.Path != null && fileAttachment.Path != "" && fileAttachment.__State != DataRowState.Added && (ex == ".jpg" || ex == ".png" || ex == ".jpeg" || ex == ".bmp" || ex == ".gif" || ex == ".tif" || ex == ".tiff"))
                    {
                        if (fileAttachment.Path.Substring(0, 1) == "0")
                        {
                            fileAttachment.Image = FileUploadHelper.GetImage("", fileAttachment.Path, true) as Bitmap;
                        }
                    }
                    if (fileAttachment.Image != null) return fileAttachment.Image;
                    return null;
                };
                // Same as PrevImage but moves forward; at the last record MoveNext stays on it.
                imageView.NextImage = () =>
                {
                    fileAttachmentBindingSource.MoveNext();
                    fileAttachment = fileAttachmentBindingSource.Current as FileAttachment;
                    string ex = Path.GetExtension(fileAttachment.Path ?? "").ToLower();
                    if (fileAttachment.Path != null && fileAttachment.Path != "" && fileAttachment.__State != DataRowState.Added && (ex == ".jpg" || ex == ".png" || ex == ".jpeg" || ex == ".bmp" || ex == ".gif" || ex == ".tif" || ex == ".tiff"))
                    {
                        if (fileAttachment.Path.Substring(0, 1) == "0")
                        {
                            fileAttachment.Image = FileUploadHelper.GetImage("", fileAttachment.Path, true) as Bitmap;
                        }
                    }
                    if (fileAttachment.Image != null) return fileAttachment.Image;
                    return null;
                };

                imageView.ShowDialog();
            }
        }

        /// <summary>
        /// Toolbar button handler; reuses the context menu add logic, including its edit-mode
        /// check.
        /// </summary>
        void FrmUploadFileManage_AddFileButtonClick(object sender, ItemClickEventArgs e)
        {
            this.ItemAdd_Click(null, null);
        }

        /// <summary>
        /// 批量下载
        /// </summary>
        private void ItemMultipleDownload_Click(object sender, EventArgs e)
        {
            // Works on all selected cards, which MultiSelect on the layout view allows.
            int[] selRows = lavConstructionPlanPic.GetSelectedRows();
            if (selRows.Length < 1)
            {
                MessageHelper.ShowHit("未选择要下载的文件！");
                return;
            }
            List<FileAttachment> fileAttachmentList = new List<FileAttachment>();
            foreach (int i in selRows)
            {
                FileAttachment fileAttachment = lavConstructionPlanPic.GetRow(i) as FileAttachment;
                if (fileAttachment != null)
                {
                    fileAttachmentList.Add(fileAttachment);
                }
            }
            folderBrowserDialog1.Description = "下载路径选择";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                
                string path = folderBrowserDialog1.SelectedPath;
                int failCount = 0;
                UIBase.LoadingMethod(() =>
                {
                    int allCount = fileAttachmentList.Count;
                    int currCount = 0;
                    foreach (FileAttachment fileAttachment in fileAttachmentList)
                    {
                        if (string.IsNullOrEmpty(fileAttachment.Path))
                        {
                            continue;
                        }
                        string filePath = "";
                        // Paths starting with '0' are joined to the chosen folder as they are;
                        // others use only the file name, e.g. "C:\x\a.txt" into "D:\out" gives
                        // "D:\out\a.txt".
                        if (fileAttachment.Path.StartsWith("0"))
                        {
                            filePath = path + "\\" + fileAttachment.Path;
                        }
                        else
                        {
                            filePath = path + "\\" + Path.GetFileName(fileAttachment.Path);
                        }
                        // A target that already exists is skipped, neither overwritten nor counted
                        // in progress or failures.
                        if (!File.Exists(filePath))
                        {
                            currCount++;
                            // The caption counts fetched files against all selected, e.g. "[2/5]".
                            UIBase.ActiveWaitFormProgress.SetCaptionFormatString("正在下载[" + currCount + "/" + allCount + "]：当前已下载 {0} KB/文件大小未知");
                            byte[] data = FileUploadHelper.GetFile("", fileAttachment.Path);
                            if (data != null)
                            {
                                FileStream fstream = new FileStream(filePath, FileMode.Create);
                                fstream.Write(data, 0, data.Length);
                                fstream.Close();
                            }
                            else
                            {
                                // A null result from GetFile is counted as a failure and no file
                                // is written.
                                failCount++;
                            }
                        }
                    }
                }, true);

                // Reports failCount as updated inside the loading action.
                MessageHelper.ShowHit(failCount == 0 ? "下载成功！" : "下载完成，其中" + failCount + "个文件未能下载！");
            }
 
        }
    }
}
