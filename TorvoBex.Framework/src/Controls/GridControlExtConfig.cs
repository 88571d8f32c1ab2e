/*
 * Builds, entirely in code, a modal dialog for grid display settings: a column grid, an optional
 * band grid, and a panel of check boxes, number boxes, font buttons and colour buttons. Each
 * public property reads or writes its control directly, and font and colour values are kept in the
 * owning button's Tag. A caller therefore sets the properties before ShowDialog and reads them
 * back after DialogResult.OK. The OK button ends pending cell edits in both grids before closing,
 * so typed values reach their bound rows. Subclasses add editors with AddCheck and AddNumber and
 * can remove base controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace TorvoBex.Framework.Controls
{
    /// <summary>
    /// 表格属性窗体：列设置(dgvConfig)、区域设置(dgvConfigBand)与表格的字体、颜色、尺寸和开关
    /// </summary>
    public class GridControlExtConfig : Form
    {
        /// <summary>
        /// 可编辑单元格的背景色
        /// </summary>
        public static readonly Color ACTIVE_BGCOLOR = Color.FromArgb(255, 255, 192);

        /// <summary>
        /// Columns bind to the caller's data source by DataPropertyName, for example Display,
        /// HeadTitle and Footer.
        /// </summary>
        public DataGridView dgvConfig;
        public DataGridView dgvConfigBand;
        protected FlowLayoutPanel flpProperty;
        protected CheckBox chkShowRowNum;
        private CheckBox chkShowFooter;
        private CheckBox chkAutoColumnWidth;
        private NumericUpDown numRowHeadWidth;
        private NumericUpDown numGridRowHeight;
        private NumericUpDown numFooterHeight;
        private Button btnColumnHeadFont;
        private Button btnGridFont;
        private Button btnFooterFont;
        private Button btnGridBgColor;
        private Button btnEditColumnBgColor;
        private Button btnFooterBgColor;

        public GridControlExtConfig(GridControlExt grid)
        {
            InitializeComponent();
            // The band grid is hidden when the grid is null, as TreeListExtConfig passes, or when
            // its main view is anything other than a BandedGridView.
            dgvConfigBand.Visible = grid != null && grid.MainView is BandedGridView;
        }

        public bool ShowFooter { get { return chkShowFooter.Checked; } set { chkShowFooter.Checked = value; } }

        public bool AutoColumnWidth { get { return chkAutoColumnWidth.Checked; } set { chkAutoColumnWidth.Checked = value; } }

        public bool ShowRowNum { get { return chkShowRowNum.Checked; } set { chkShowRowNum.Checked = value; } }

        public int RowHeadWidth { get { return (int)numRowHeadWidth.Value; } set { numRowHeadWidth.Value = value; } }

        public int GridRowHeight { get { return (int)numGridRowHeight.Value; } set { numGridRowHeight.Value = value; } }

        public int FooterHeight { get { return (int)numFooterHeight.Value; } set { numFooterHeight.Value = value; } }

        /// <summary>
        /// Returns null while the button shows the default, because SetFont stores null in Tag.
        /// </summary>
        public Font ColumnHeadFont { get { return (Font)btnColumnHeadFont.Tag; } set { SetFont(btnColumnHeadFont, value); } }

        public Font GridFont { get { return (Font)btnGridFont.Tag; } set { SetFont(btnGridFont, value); } }

        public Font FooterFont { get { return (Font)btnFooterFont.Tag; } set { SetFont(btnFooterFont, value); } }

        /// <summary>
        /// Tag always holds a Color, because AddColor calls SetColor before the button is exposed,
        /// so the unboxing succeeds; Color.Empty means the default.
        /// </summary>
        public Color GridBgColor { get { return (Color)btnGridBgColor.Tag; } set { SetColor(btnGridBgColor, value); } }

        public Color EditColumnBgColor { get { return (Color)btnEditColumnBgColor.Tag; } set { SetColor(btnEditColumnBgColor, value); } }

        public Color FooterBgColor { get { return (Color)btnFooterBgColor.Tag; } set { SetColor(btnFooterBgColor, value); } }

        /// <summary>
        /// WinForms docks the last-added control first. From the bottom up, the order is therefore
        /// the buttons, the settings group and the band grid, and the column grid fills the space
        /// that remains.
        /// </summary>
        private void InitializeComponent()
        {
            string[] fixedStyles = new string[] { "无", "左边冻结", "右边冻结" };
            this.dgvConfig = CreateGrid("dgvConfig");
            this.dgvConfig.AutoGenerateColumns = false;
            this.dgvConfig.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewCheckBoxColumn { Name = "colDisplay", DataPropertyName = "Display", HeaderText = "显示", Width = 40 },
                new DataGridViewTextBoxColumn { Name = "colDataPropertyName", DataPropertyName = "DataPropertyName", HeaderText = "字段", ReadOnly = true, Width = 110 },
                new DataGridViewTextBoxColumn { Name = "colHeadTitle", DataPropertyName = "HeadTitle", HeaderText = "列标题", Width = 110 },
                CreateCombo("colFooter", "Footer", "合计", new string[] { "合计", "最小值", "最大值", "行数", "平均值", "文本", "无" }),
                new DataGridViewTextBoxColumn { Name = "colText", DataPropertyName = "Text", HeaderText = "合计文本", Width = 80 },
                CreateCombo("colFixed", "Fixed", "冻结", fixedStyles),
                CreateCombo("colDisplayFormatType", "DisplayFormatType", "格式类型", new string[] { "无", "数值", "日期", "自定义" }),
                new DataGridViewTextBoxColumn { Name = "colDisplayFormat", DataPropertyName = "DisplayFormat", HeaderText = "显示格式", Width = 80 },
                CreateCombo("colFilterPopupMode", "FilterPopupMode", "筛选方式", new string[] { "默认", "列表", "多选列表", "日期", "日期(带快捷选项)", "日期(带多选项)" }) });
            this.dgvConfig.Dock = DockStyle.Fill;

            this.dgvConfigBand = CreateGrid("dgvConfigBand");
            this.dgvConfigBand.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewCheckBoxColumn { Name = "colBandDisplay", HeaderText = "显示", Width = 40 },
                new DataGridViewTextBoxColumn { Name = "colBandName", HeaderText = "区域", ReadOnly = true, Width = 110 },
                new DataGridViewTextBoxColumn { Name = "colBandTitle", HeaderText = "区域标题", Width = 160 },
                CreateCombo("colBandFixed", null, "冻结", fixedStyles) });
            this.dgvConfigBand.Dock = DockStyle.Bottom;
            this.dgvConfigBand.Height = 120;

            this.flpProperty = new FlowLayoutPanel();
            this.flpProperty.Name = "flpProperty";
            this.flpProperty.Dock = DockStyle.Fill;
            this.chkShowFooter = AddCheck("chkShowFooter", "显示合计行");
            this.chkAutoColumnWidth = AddCheck("chkAutoColumnWidth", "列宽自适应");
            this.chkShowRowNum = AddCheck("chkShowRowNum", "显示行号");
            this.numRowHeadWidth = AddNumber("numRowHeadWidth", "行头宽度");
            this.numGridRowHeight = AddNumber("numGridRowHeight", "行高");
            this.numFooterHeight = AddNumber("numFooterHeight", "合计行高");
            this.btnColumnHeadFont = AddFont("btnColumnHeadFont", "列头字体");
            this.btnGridFont = AddFont("btnGridFont", "表格字体");
            this.btnFooterFont = AddFont("btnFooterFont", "合计行字体");
            this.btnGridBgColor = AddColor("btnGridBgColor", "表格背景色");
            this.btnEditColumnBgColor = AddColor("btnEditColumnBgColor", "编辑列背景色");
            this.btnFooterBgColor = AddColor("btnFooterBgColor", "合计行背景色");
            GroupBox grpProperty = new GroupBox();
            grpProperty.Text = "表格设置";
            grpProperty.Dock = DockStyle.Bottom;
            grpProperty.Height = 150;
            grpProperty.Controls.Add(this.flpProperty);

            Button btnOK = new Button { Name = "btnOK", Text = "确定", Size = new Size(80, 26) };
            btnOK.Click += (s, e) =>
            {
                dgvConfig.EndEdit();
                dgvConfigBand.EndEdit();
                this.DialogResult = DialogResult.OK;
            };
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOK);

            this.Controls.Add(this.dgvConfig);
            this.Controls.Add(this.dgvConfigBand);
            this.Controls.Add(grpProperty);
            this.Controls.Add(pnlButtons);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(860, 560);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "表格属性";
        }

        /// <summary>
        /// The DataError handler swallows formatting and parse errors, such as a bound value
        /// missing from a combo column's items, instead of raising them.
        /// </summary>
        private static DataGridView CreateGrid(string name)
        {
            DataGridView grid = new DataGridView();
            grid.Name = name;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.DataError += (s, e) => e.ThrowException = false;
            return grid;
        }

        /// <summary>
        /// Items are plain strings, so a bound value shows only if it equals one of them. The band
        /// combo passes a null DataPropertyName and stays unbound.
        /// </summary>
        private static DataGridViewComboBoxColumn CreateCombo(string name, string dataPropertyName, string headerText, string[] items)
        {
            DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
            column.Name = name;
            column.DataPropertyName = dataPropertyName;
            column.HeaderText = headerText;
            column.Width = 90;
            column.FlatStyle = FlatStyle.Flat;
            column.Items.AddRange(items);
            return column;
        }

        protected CheckBox AddCheck(string name, string caption)
        {
            CheckBox check = new CheckBox { Name = name, Text = caption, Width = 200, Height = 24 };
            flpProperty.Controls.Add(check);
            return check;
        }

        protected NumericUpDown AddNumber(string name, string caption)
        {
            // The range is -1 to 9999 with no decimals, so the int cast is exact. Assigning an int
            // property outside that range throws ArgumentOutOfRangeException.
            NumericUpDown number = new NumericUpDown { Name = name, Minimum = -1, Maximum = 9999, Width = 110 };
            AddEditor(caption, number);
            return number;
        }

        private Button AddFont(string name, string caption)
        {
            Button button = new Button { Name = name, Width = 110, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
            SetFont(button, null);
            button.Click += (s, e) =>
            {
                using (FontDialog dialog = new FontDialog())
                {
                    // The dialog starts from the chosen font, or from the form's font while the
                    // button still shows the default.
                    dialog.Font = (Font)button.Tag ?? this.Font;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        SetFont(button, dialog.Font);
                }
            };
            AddEditor(caption, button);
            return button;
        }

        private Button AddColor(string name, string caption)
        {
            Button button = new Button { Name = name, Width = 110, UseVisualStyleBackColor = false };
            SetColor(button, Color.Empty);
            button.Click += (s, e) =>
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = (Color)button.Tag;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        SetColor(button, dialog.Color);
                }
            };
            AddEditor(caption, button);
            return button;
        }

        private void AddEditor(string caption, Control editor)
        {
            // Each editor sits in a 200x26 panel after an 88-pixel label; editors are 110 wide, so
            // 88 + 110 = 198 fits inside.
            Panel panel = new Panel { Width = 200, Height = 26, Margin = new Padding(3, 1, 3, 1) };
            panel.Controls.Add(new Label { Text = caption, AutoSize = false, Width = 88, Height = 24, TextAlign = ContentAlignment.MiddleLeft });
            editor.Location = new Point(88, 1);
            panel.Controls.Add(editor);
            flpProperty.Controls.Add(panel);
        }

        private static void SetFont(Button button, Font font)
        {
            button.Tag = font;
            // SizeInPoints is a float, so a 10.5-point Arial font reads "10.5pt Arial".
            button.Text = font == null ? "默认" : font.SizeInPoints + "pt " + font.Name;
        }

        private static void SetColor(Button button, Color color)
        {
            button.Tag = color;
            button.BackColor = color.IsEmpty ? SystemColors.Control : color;
            // Color.Red shows as "Red", while ACTIVE_BGCOLOR, built from ARGB values and not
            // named, shows as "255,255,192". Empty restores the system control colour.
            button.Text = color.IsEmpty ? "默认" : (color.IsNamedColor ? color.Name : color.R + "," + color.G + "," + color.B);
        }
    }
}
