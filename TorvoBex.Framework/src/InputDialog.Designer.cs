namespace TorvoBex.Framework
{
    partial class InputDialog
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
            this.lblHint = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.Location = new System.Drawing.Point(68, 68);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(38, 14);
            this.lblHint.TabIndex = 47;
            this.lblHint.Text = "label1";
            // 
            // InputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 153);
            this.Controls.Add(this.lblHint);
            this.IsShowQueryButton = false;
            this.IsShowSaveButton = false;
            this.Name = "InputDialog";
            this.SelectButtonCaption = "确定";
            this.Text = "系统日期设置";
            this.SelectButtonClick += new System.EventHandler(this.InputDialog_SelectButtonClick);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.InputDialog_ControlAdded);
            this.Controls.SetChildIndex(this.lblHint, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblHint;
    }
}
