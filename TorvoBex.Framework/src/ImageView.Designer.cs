namespace TorvoBex.Framework
{
    partial class ImageView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageView));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnLeft = new DevExpress.XtraEditors.PictureEdit();
            this.btnRight = new DevExpress.XtraEditors.PictureEdit();
            this.zoomTrackBarControl1 = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.btnNext = new DevExpress.XtraEditors.PictureEdit();
            this.btnPrev = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnLeft);
            this.panelControl1.Controls.Add(this.btnRight);
            this.panelControl1.Controls.Add(this.zoomTrackBarControl1);
            this.panelControl1.Controls.Add(this.btnNext);
            this.panelControl1.Controls.Add(this.btnPrev);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 444);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(757, 52);
            this.panelControl1.TabIndex = 0;
            // 
            // btnLeft
            // 
            this.btnLeft.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLeft.EditValue = resources.GetObject("btnLeft.EditValue");
            this.btnLeft.Location = new System.Drawing.Point(343, 10);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnLeft.Properties.Appearance.Options.UseBackColor = true;
            this.btnLeft.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnLeft.Properties.ShowMenu = false;
            this.btnLeft.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.btnLeft.Size = new System.Drawing.Size(38, 34);
            this.btnLeft.TabIndex = 4;
            this.btnLeft.ToolTip = "向左旋转90度";
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRight
            // 
            this.btnRight.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRight.EditValue = resources.GetObject("btnRight.EditValue");
            this.btnRight.Location = new System.Drawing.Point(397, 10);
            this.btnRight.Name = "btnRight";
            this.btnRight.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnRight.Properties.Appearance.Options.UseBackColor = true;
            this.btnRight.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnRight.Properties.ShowMenu = false;
            this.btnRight.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.btnRight.Size = new System.Drawing.Size(38, 34);
            this.btnRight.TabIndex = 3;
            this.btnRight.ToolTip = "向右旋转90度";
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // zoomTrackBarControl1
            // 
            this.zoomTrackBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.zoomTrackBarControl1.EditValue = 100;
            this.zoomTrackBarControl1.Location = new System.Drawing.Point(481, 15);
            this.zoomTrackBarControl1.Name = "zoomTrackBarControl1";
            this.zoomTrackBarControl1.Properties.Maximum = 500;
            this.zoomTrackBarControl1.Properties.Middle = 5;
            this.zoomTrackBarControl1.Properties.Minimum = 1;
            this.zoomTrackBarControl1.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zoomTrackBarControl1.Size = new System.Drawing.Size(221, 23);
            this.zoomTrackBarControl1.TabIndex = 2;
            this.zoomTrackBarControl1.Value = 100;
            this.zoomTrackBarControl1.EditValueChanged += new System.EventHandler(this.zoomTrackBarControl1_EditValueChanged);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.EditValue = resources.GetObject("btnNext.EditValue");
            this.btnNext.Location = new System.Drawing.Point(278, 10);
            this.btnNext.Name = "btnNext";
            this.btnNext.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Properties.Appearance.Options.UseBackColor = true;
            this.btnNext.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnNext.Properties.ShowMenu = false;
            this.btnNext.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.btnNext.Size = new System.Drawing.Size(38, 34);
            this.btnNext.TabIndex = 1;
            this.btnNext.ToolTip = "下一张";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnPrev.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrev.EditValue = resources.GetObject("btnPrev.EditValue");
            this.btnPrev.Location = new System.Drawing.Point(222, 10);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnPrev.Properties.Appearance.Options.UseBackColor = true;
            this.btnPrev.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnPrev.Properties.ShowMenu = false;
            this.btnPrev.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.btnPrev.Size = new System.Drawing.Size(33, 34);
            this.btnPrev.TabIndex = 0;
            this.btnPrev.ToolTip = "上一张";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.ShowScrollBars = true;
            this.pictureEdit1.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
            this.pictureEdit1.Properties.ZoomPercentChanged += new System.EventHandler(this.pictureEdit1_Properties_ZoomPercentChanged);
            this.pictureEdit1.Size = new System.Drawing.Size(757, 444);
            this.pictureEdit1.TabIndex = 1;
            this.pictureEdit1.ImageChanged += new System.EventHandler(this.pictureEdit1_ImageChanged);
            this.pictureEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.pictureEdit1_EditValueChanging);
            this.pictureEdit1.Resize += new System.EventHandler(this.pictureEdit1_Resize);
            // 
            // ImageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 496);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.panelControl1);
            this.MinimizeBox = false;
            this.Name = "ImageView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图片浏览";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImageView_FormClosing);
            this.Load += new System.EventHandler(this.ImageView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PictureEdit btnPrev;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.ZoomTrackBarControl zoomTrackBarControl1;
        private DevExpress.XtraEditors.PictureEdit btnLeft;
        private DevExpress.XtraEditors.PictureEdit btnRight;
        private DevExpress.XtraEditors.PictureEdit btnNext;
    }
}
