/*
 * Switches a DevExpress card layout view to multi-row mode with a vertical scroll bar, so cards
 * wrap into rows and scroll up and down.
 */
using DevExpress.XtraGrid.Views.Layout;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 卡片视图的滚动显示设置
    /// </summary>
    public static class LayoutViewScrollHelper
    {
        /// <summary>
        /// 卡片按多行排列，纵向滚动
        /// </summary>
        public static void SetMultipleRow(LayoutView view)
        {
            view.OptionsView.ViewMode = LayoutViewMode.MultiRow;
            view.OptionsMultiRecordMode.MultiRowScrollBarOrientation = ScrollBarOrientation.Vertical;
        }
    }
}
