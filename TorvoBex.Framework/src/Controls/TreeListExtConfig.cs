/*
 * Reuses the grid settings dialog for tree lists. It passes a null grid so the band grid stays
 * hidden, removes the two display-format columns and the row-number check box, and appends a
 * column-header height box and horizontal and vertical line switches after the base editors.
 */
using System.Windows.Forms;

namespace TorvoBex.Framework.Controls
{
    /// <summary>
    /// 树形表格属性窗体：表格属性窗体去掉格式列、区域和行号，加上列头高度与横竖线开关
    /// </summary>
    public class TreeListExtConfig : GridControlExtConfig
    {
        private NumericUpDown numColumnHeadHeight;
        private CheckBox chkShowHorzLine;
        private CheckBox chkShowVertLine;

        public TreeListExtConfig(TreeListExt treeList)
            : base(null)
        {
            // Columns are removed by name, and removal throws if the name is absent, so these
            // names must match the ones the base class creates.
            dgvConfig.Columns.Remove("colDisplayFormatType");
            dgvConfig.Columns.Remove("colDisplayFormat");
            flpProperty.Controls.Remove(chkShowRowNum);
            numColumnHeadHeight = AddNumber("numColumnHeadHeight", "列头高度");
            chkShowHorzLine = AddCheck("chkShowHorzLine", "显示横线");
            chkShowVertLine = AddCheck("chkShowVertLine", "显示竖线");
            Text = "树形表格属性";
        }

        public int ColumnHeadHeight { get { return (int)numColumnHeadHeight.Value; } set { numColumnHeadHeight.Value = value; } }

        public bool ShowHorzLine { get { return chkShowHorzLine.Checked; } set { chkShowHorzLine.Checked = value; } }

        public bool ShowVertLine { get { return chkShowVertLine.Checked; } set { chkShowVertLine.Checked = value; } }
    }
}
