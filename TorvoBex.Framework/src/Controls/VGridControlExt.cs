/*
 * A vertical grid control type that adds no behavior to its DevExpress VGridControl base.
 */
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

namespace TorvoBex.Framework.Controls
{
    /// <summary>
    /// 行编辑控制
    /// </summary>
    public class VGridControlExt : VGridControl
    {
        public VGridControlExt()
            : base()
        {

        }
    }
}
