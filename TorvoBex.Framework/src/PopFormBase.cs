/*
 * Base dialog form that docks a 32-pixel flow panel at the top holding Select, Save and Query
 * buttons, plus any extra buttons added later. Select and Save clicks are re-raised as form events
 * with the form as sender, so callers subscribe to SelectButtonClick and SaveButtonClick rather
 * than to the buttons. The IsShow properties hide or show each built-in button. Subclasses can
 * list the permission codes they use and check one code through the user service.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using TorvoBex.Framework.Utility;
using TorvoBex.Service.Sys;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 弹出窗体基类：顶部32像素的按钮栏(选择、保存、查询及其它按钮)，并提供权限校验
    /// </summary>
    public class PopFormBase : XtraForm
    {
        /// <summary>
        /// Every button is built by CreateButton, which also adds it to this panel. WrapContents is
        /// false, so the buttons stay on one line.
        /// </summary>
        private FlowLayoutPanel pnlTop;
        private Button btnSelect;
        private Button btnSave;
        private Button btnQuery;
        /// <summary>
        /// These record the requested visibility of each built-in button and start true, matching
        /// the buttons' initial state.
        /// </summary>
        private bool isShowSelectButton = true;
        private bool isShowSaveButton = true;
        private bool isShowQueryButton = true;

        public event EventHandler SelectButtonClick;

        public event EventHandler SaveButtonClick;

        public PopFormBase()
        {
            this.pnlTop = new FlowLayoutPanel();
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Height = 32;
            this.pnlTop.WrapContents = false;
            this.pnlTop.Padding = new Padding(4, 2, 4, 0);
            this.btnSelect = CreateButton("btnSelect", "选择");
            // Re-raises the click with the form as sender, and does nothing when no handler is
            // attached.
            this.btnSelect.Click += (s, e) => SelectButtonClick?.Invoke(this, e);
            this.btnSave = CreateButton("btnSave", "保存");
            this.btnSave.Click += (s, e) => SaveButtonClick?.Invoke(this, e);
            this.btnQuery = CreateButton("btnQuery", "查询");
            this.Controls.Add(this.pnlTop);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
        }

        public string SelectButtonCaption
        {
            get { return btnSelect.Text; }
            set { btnSelect.Text = value; }
        }

        public bool IsShowSelectButton
        {
            get { return isShowSelectButton; }
            // Stores the flag and sets the button's visibility in the same step, so the two change
            // together.
            set { isShowSelectButton = value; btnSelect.Visible = value; }
        }

        public bool IsShowSaveButton
        {
            get { return isShowSaveButton; }
            set { isShowSaveButton = value; btnSave.Visible = value; }
        }

        public bool IsShowQueryButton
        {
            get { return isShowQueryButton; }
            set { isShowQueryButton = value; btnQuery.Visible = value; }
        }

        /// <summary>
        /// 在顶部按钮栏追加按钮
        /// </summary>
        public void AddOtherItem(string caption, ItemClickEventHandler itemClick)
        {
            // The name counts the controls already in the panel. With the three built-in buttons,
            // the first extra button is named btnOther3 and the next btnOther4.
            Button button = CreateButton("btnOther" + pnlTop.Controls.Count, caption);
            // The handler receives the new button as sender.
            button.Click += (s, e) => itemClick(button, new ItemClickEventArgs());
        }

        /// <summary>
        /// 窗体用到的权限编码
        /// </summary>
        public virtual string[] DefinePermissionCodes()
        {
            // Returns an empty array by default, and subclasses override it to declare their
            // codes.
            return new string[0];
        }

        /// <summary>
        /// 向服务器询问当前用户是否拥有该权限
        /// </summary>
        public bool PermissionValidate(string permissionCode)
        {
            // Passes AppContext.UserId and the code through ServiceFactory.Invoke on IUserService,
            // and returns that answer as is.
            return ServiceFactory.Invoke<IUserService, bool>(f => f.HasPermission(AppContext.UserId, permissionCode));
        }

        /// <summary>
        /// Builds a flat, auto-sized, 26-pixel-high button with a silver border and appends it to
        /// the top panel. The order of calls therefore sets the left-to-right order of the buttons.
        /// </summary>
        private Button CreateButton(string name, string caption)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = caption;
            button.AutoSize = true;
            button.Height = 26;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderColor = Color.Silver;
            button.Margin = new Padding(2, 1, 2, 1);
            this.pnlTop.Controls.Add(button);
            return button;
        }
    }
}
