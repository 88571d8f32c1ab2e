namespace TorvoBex.Selector
{
    partial class FrmUploadFileManage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridConstructionPlanPic = new TorvoBex.Framework.Controls.GridControlExt();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.ItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ItemDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.ItemMultipleDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.fileAttachmentBindingSource = new System.Windows.Forms.BindingSource();
            this.lavConstructionPlanPic = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.colPictureDesc = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.txtEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.layoutViewField_colPictureDesc = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colImage = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.pictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.layoutViewField_colImage = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colDescription = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_layoutViewColumn1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colPosition = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.memoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.layoutViewField_colPosition = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colIsupload = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutViewField_colIsCanView = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridConstructionPlanPic)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileAttachmentBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lavConstructionPlanPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPictureDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colIsCanView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridConstructionPlanPic
            // 
            this.gridConstructionPlanPic.AllowGridViewEditableAndAddRow = false;
            this.gridConstructionPlanPic.ContextMenuStrip = this.contextMenuStrip;
            this.gridConstructionPlanPic.DataSource = this.fileAttachmentBindingSource;
            this.gridConstructionPlanPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridConstructionPlanPic.ElementName = "D072030e3-6b8d-43d5-a394-6f3d2447c09c";
            this.gridConstructionPlanPic.Location = new System.Drawing.Point(0, 0);
            this.gridConstructionPlanPic.MainView = this.lavConstructionPlanPic;
            this.gridConstructionPlanPic.Name = "gridConstructionPlanPic";
            this.gridConstructionPlanPic.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.pictureEdit,
            this.txtEdit,
            this.memoEdit,
            this.repositoryItemCheckEdit1});
            this.gridConstructionPlanPic.ShowMenu = false;
            this.gridConstructionPlanPic.ShowRowNum = false;
            this.gridConstructionPlanPic.Size = new System.Drawing.Size(1054, 594);
            this.gridConstructionPlanPic.TabIndex = 7;
            this.gridConstructionPlanPic.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.lavConstructionPlanPic});
            this.gridConstructionPlanPic.Load += new System.EventHandler(this.gridConstructionPlanPic_Load);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItemAdd,
            this.ItemDelete,
            this.ItemDownload,
            this.ItemMultipleDownload});
            this.contextMenuStrip.Name = "contextMenuStripPicAdd";
            this.contextMenuStrip.Size = new System.Drawing.Size(130, 92);
            // 
            // ItemAdd
            // 
            this.ItemAdd.Name = "ItemAdd";
            this.ItemAdd.Size = new System.Drawing.Size(129, 22);
            this.ItemAdd.Text = "添加";
            this.ItemAdd.Click += new System.EventHandler(this.ItemAdd_Click);
            // 
            // ItemDelete
            // 
            this.ItemDelete.Name = "ItemDelete";
            this.ItemDelete.Size = new System.Drawing.Size(129, 22);
            this.ItemDelete.Text = "删除";
            this.ItemDelete.Click += new System.EventHandler(this.ItemDelete_Click);
            // 
            // ItemDownload
            // 
            this.ItemDownload.Name = "ItemDownload";
            this.ItemDownload.Size = new System.Drawing.Size(129, 22);
            this.ItemDownload.Text = "下载/打开";
            this.ItemDownload.Click += new System.EventHandler(this.ItemDownload_Click);
            // 
            // ItemMultipleDownload
            // 
            this.ItemMultipleDownload.Name = "ItemMultipleDownload";
            this.ItemMultipleDownload.Size = new System.Drawing.Size(129, 22);
            this.ItemMultipleDownload.Text = "批量下载";
            this.ItemMultipleDownload.Click += new System.EventHandler(this.ItemMultipleDownload_Click);
            // 
            // fileAttachmentBindingSource
            // 
            this.fileAttachmentBindingSource.DataSource = typeof(TorvoBex.Model.Sys.FileAttachment);
            // 
            // lavConstructionPlanPic
            // 
            this.lavConstructionPlanPic.CardHorzInterval = 5;
            this.lavConstructionPlanPic.CardMinSize = new System.Drawing.Size(225, 239);
            this.lavConstructionPlanPic.CardVertInterval = 5;
            this.lavConstructionPlanPic.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.colPictureDesc,
            this.colImage,
            this.colDescription,
            this.colPosition,
            this.colIsupload});
            this.lavConstructionPlanPic.GridControl = this.gridConstructionPlanPic;
            this.lavConstructionPlanPic.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colIsCanView});
            this.lavConstructionPlanPic.Name = "lavConstructionPlanPic";
            this.lavConstructionPlanPic.OptionsBehavior.AllowExpandCollapse = false;
            this.lavConstructionPlanPic.OptionsBehavior.AllowPanCards = false;
            this.lavConstructionPlanPic.OptionsBehavior.ReadOnly = true;
            this.lavConstructionPlanPic.OptionsCustomization.AllowFilter = false;
            this.lavConstructionPlanPic.OptionsCustomization.AllowSort = false;
            this.lavConstructionPlanPic.OptionsHeaderPanel.EnableCarouselModeButton = false;
            this.lavConstructionPlanPic.OptionsHeaderPanel.EnableColumnModeButton = false;
            this.lavConstructionPlanPic.OptionsHeaderPanel.EnableMultiColumnModeButton = false;
            this.lavConstructionPlanPic.OptionsHeaderPanel.EnableMultiRowModeButton = false;
            this.lavConstructionPlanPic.OptionsHeaderPanel.EnablePanButton = false;
            this.lavConstructionPlanPic.OptionsHeaderPanel.EnableRowModeButton = false;
            this.lavConstructionPlanPic.OptionsHeaderPanel.EnableSingleModeButton = false;
            this.lavConstructionPlanPic.OptionsItemText.AlignMode = DevExpress.XtraGrid.Views.Layout.FieldTextAlignMode.AutoSize;
            this.lavConstructionPlanPic.OptionsMultiRecordMode.MaxCardColumns = 4;
            this.lavConstructionPlanPic.OptionsMultiRecordMode.MultiRowScrollBarOrientation = DevExpress.XtraGrid.Views.Layout.ScrollBarOrientation.Vertical;
            this.lavConstructionPlanPic.OptionsSelection.MultiSelect = true;
            this.lavConstructionPlanPic.OptionsView.AllowHotTrackFields = false;
            this.lavConstructionPlanPic.OptionsView.CardsAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
            this.lavConstructionPlanPic.OptionsView.ContentAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lavConstructionPlanPic.OptionsView.ShowCardBorderIfCaptionHidden = false;
            this.lavConstructionPlanPic.OptionsView.ShowCardExpandButton = false;
            this.lavConstructionPlanPic.OptionsView.ShowCardLines = false;
            this.lavConstructionPlanPic.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.lavConstructionPlanPic.OptionsView.ShowHeaderPanel = false;
            this.lavConstructionPlanPic.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.MultiRow;
            this.lavConstructionPlanPic.TemplateCard = this.layoutViewCard1;
            // 
            // colPictureDesc
            // 
            this.colPictureDesc.Caption = "文件名称";
            this.colPictureDesc.ColumnEdit = this.txtEdit;
            this.colPictureDesc.FieldName = "Name";
            this.colPictureDesc.LayoutViewField = this.layoutViewField_colPictureDesc;
            this.colPictureDesc.Name = "colPictureDesc";
            this.colPictureDesc.OptionsColumn.ReadOnly = true;
            // 
            // txtEdit
            // 
            this.txtEdit.AutoHeight = false;
            this.txtEdit.Name = "txtEdit";
            // 
            // layoutViewField_colPictureDesc
            // 
            this.layoutViewField_colPictureDesc.EditorPreferredWidth = 168;
            this.layoutViewField_colPictureDesc.Location = new System.Drawing.Point(0, 147);
            this.layoutViewField_colPictureDesc.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutViewField_colPictureDesc.MinSize = new System.Drawing.Size(89, 24);
            this.layoutViewField_colPictureDesc.Name = "layoutViewField_colPictureDesc";
            this.layoutViewField_colPictureDesc.Size = new System.Drawing.Size(229, 24);
            this.layoutViewField_colPictureDesc.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colPictureDesc.TextSize = new System.Drawing.Size(52, 20);
            this.layoutViewField_colPictureDesc.TextToControlDistance = 5;
            // 
            // colImage
            // 
            this.colImage.ColumnEdit = this.pictureEdit;
            this.colImage.FieldName = "Image";
            this.colImage.LayoutViewField = this.layoutViewField_colImage;
            this.colImage.Name = "colImage";
            // 
            // pictureEdit
            // 
            this.pictureEdit.Name = "pictureEdit";
            this.pictureEdit.NullText = "请右键 下载/打开 文件查看详情";
            this.pictureEdit.ReadOnly = true;
            this.pictureEdit.ShowMenu = false;
            this.pictureEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit.DoubleClick += new System.EventHandler(this.pictureEdit_DoubleClick);
            // 
            // layoutViewField_colImage
            // 
            this.layoutViewField_colImage.EditorPreferredWidth = 225;
            this.layoutViewField_colImage.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_colImage.MaxSize = new System.Drawing.Size(229, 147);
            this.layoutViewField_colImage.MinSize = new System.Drawing.Size(229, 147);
            this.layoutViewField_colImage.Name = "layoutViewField_colImage";
            this.layoutViewField_colImage.Size = new System.Drawing.Size(229, 147);
            this.layoutViewField_colImage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_colImage.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colImage.TextToControlDistance = 0;
            this.layoutViewField_colImage.TextVisible = false;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "描述";
            this.colDescription.ColumnEdit = this.txtEdit;
            this.colDescription.FieldName = "Description";
            this.colDescription.LayoutViewField = this.layoutViewField_layoutViewColumn1;
            this.colDescription.Name = "colDescription";
            // 
            // layoutViewField_layoutViewColumn1
            // 
            this.layoutViewField_layoutViewColumn1.EditorPreferredWidth = 168;
            this.layoutViewField_layoutViewColumn1.Location = new System.Drawing.Point(0, 195);
            this.layoutViewField_layoutViewColumn1.Name = "layoutViewField_layoutViewColumn1";
            this.layoutViewField_layoutViewColumn1.Size = new System.Drawing.Size(229, 24);
            this.layoutViewField_layoutViewColumn1.TextSize = new System.Drawing.Size(52, 20);
            this.layoutViewField_layoutViewColumn1.TextToControlDistance = 5;
            // 
            // colPosition
            // 
            this.colPosition.Caption = "上传位置";
            this.colPosition.ColumnEdit = this.memoEdit;
            this.colPosition.FieldName = "Path";
            this.colPosition.LayoutViewField = this.layoutViewField_colPosition;
            this.colPosition.Name = "colPosition";
            this.colPosition.OptionsColumn.ReadOnly = true;
            // 
            // memoEdit
            // 
            this.memoEdit.Name = "memoEdit";
            // 
            // layoutViewField_colPosition
            // 
            this.layoutViewField_colPosition.EditorPreferredWidth = 168;
            this.layoutViewField_colPosition.Location = new System.Drawing.Point(0, 171);
            this.layoutViewField_colPosition.Name = "layoutViewField_colPosition";
            this.layoutViewField_colPosition.Size = new System.Drawing.Size(229, 24);
            this.layoutViewField_colPosition.TextSize = new System.Drawing.Size(52, 20);
            this.layoutViewField_colPosition.TextToControlDistance = 5;
            // 
            // colIsupload
            // 
            this.colIsupload.Caption = "是否上传";
            this.colIsupload.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsupload.FieldName = "IsUploaded";
            this.colIsupload.LayoutViewField = this.layoutViewField_colIsCanView;
            this.colIsupload.Name = "colIsupload";
            this.colIsupload.OptionsColumn.AllowShowHide = false;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // layoutViewField_colIsCanView
            // 
            this.layoutViewField_colIsCanView.EditorPreferredWidth = 152;
            this.layoutViewField_colIsCanView.Location = new System.Drawing.Point(0, 219);
            this.layoutViewField_colIsCanView.Name = "layoutViewField_colIsCanView";
            this.layoutViewField_colIsCanView.Size = new System.Drawing.Size(229, 24);
            this.layoutViewField_colIsCanView.TextSize = new System.Drawing.Size(68, 20);
            this.layoutViewField_colIsCanView.TextToControlDistance = 5;
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.CustomizationFormText = "TemplateCard";
            this.layoutViewCard1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colPictureDesc,
            this.layoutViewField_colImage,
            this.layoutViewField_colPosition,
            this.layoutViewField_layoutViewColumn1});
            this.layoutViewCard1.Name = "layoutViewCard1";
            this.layoutViewCard1.OptionsItemText.TextToControlDistance = 5;
            this.layoutViewCard1.Text = "TemplateCard";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gridConstructionPlanPic);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 32);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1054, 594);
            this.panelControl1.TabIndex = 8;
            // 
            // FrmUploadFileManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1054, 626);
            this.Controls.Add(this.panelControl1);
            this.IsShowQueryButton = false;
            this.IsShowSelectButton = false;
            this.Name = "FrmUploadFileManage";
            this.Text = "文件管理";
            this.SaveButtonClick += new System.EventHandler(this.FrmUploadFileManage_SaveButtonClick);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridConstructionPlanPic)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileAttachmentBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lavConstructionPlanPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPictureDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colIsCanView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private TorvoBex.Framework.Controls.GridControlExt gridConstructionPlanPic;
        private DevExpress.XtraGrid.Views.Layout.LayoutView lavConstructionPlanPic;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colPictureDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtEdit;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit pictureEdit;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colDescription;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colPosition;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit memoEdit;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colIsupload;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.BindingSource fileAttachmentBindingSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem ItemAdd;
        private System.Windows.Forms.ToolStripMenuItem ItemDelete;
        private System.Windows.Forms.ToolStripMenuItem ItemDownload;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colPictureDesc;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colImage;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colPosition;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colIsCanView;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private System.Windows.Forms.ToolStripMenuItem ItemMultipleDownload;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        protected DevExpress.XtraEditors.PanelControl panelControl1;
    }
}
