/*
 * Extension and helper methods for DevExpress GridView. They set captions on workflow post columns
 * from a lazily loaded post list, and provide a header checkbox that sets every row's check column
 * at once. They also give typed access to selected and focused rows, delegate-based editor
 * validation, and conversion of the active filter and sort into strings for a PagerParameter.
 * DrawCheckBox paints the header checkbox state and ClickGridCheckBox applies it when that header
 * is clicked. Filters pass through MyDynamicLinqWhereGenerator, which renders constants as Dynamic
 * LINQ literals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPivotGrid;
using TorvoBex.Framework;
using TorvoBex.Framework.Utility;
using System.Linq;
using TorvoBex.DTO;


namespace TorvoBex.Framework
{
    public static class GridControlHelper
    {
        /// <summary>
        /// Grid 创建自动处理生产状态显示
        /// </summary>       
        public static void AutoHanldePostColumnName(this GridView gridView, bool hasWorkOrderDateColumn = false)
        {
            // The post list is fetched once on first use and shared with GetPostName; nothing here
            // refreshes it.
            if (postCache == null)
            {
                postCache = ServiceFactory.Invoke<Service.Crm.IWorkflowPostService, List<Model.WorkflowPost>>(f => f.Query(null));
            }
            foreach (var item in postCache)
            {
                // Codes are trimmed before lookup so that padded values still match a column's
                // field name; a missing column is skipped.
                string postCode = item.PostCode.Trim();
                var column = gridView.Columns.ColumnByFieldName(postCode);
                if (column != null)
                {
                    column.Caption = item.PostName;
                }
                if (hasWorkOrderDateColumn)
                {
                    // Date columns follow the pattern code plus WorkOrderDate, e.g. post code P1
                    // maps to field P1WorkOrderDate, captioned with the post name inside 派…日期.
                    var workOrderDateColumn = gridView.Columns.ColumnByFieldName(postCode + "WorkOrderDate");
                    if (workOrderDateColumn != null)
                    {
                        workOrderDateColumn.Caption = string.Format("派{0}日期", item.PostName);
                    }
                }
            }
            return;

        }

        static List<Model.WorkflowPost> postCache;
        public static string GetPostName(string postCode)
        {
            if (postCache == null)
            {
                postCache = ServiceFactory.Invoke<Service.Crm.IWorkflowPostService, List<Model.WorkflowPost>>(f => f.Query(null));
            }
            // Matches PostCode exactly, without the Trim used above, and returns an empty string
            // when no post matches.
            var model = postCache.FirstOrDefault(p => p.PostCode == postCode);
            if (model != null)
            {
                return model.PostName;
            }
            return "";
        }


        #region Grid 全选/反选 功能代码
        /// <summary>
        /// 绘画复选框 
        /// </summary>
        /// <param name="e"></param>
        /// <param name="chk"></param>
        public static void DrawCheckBox(ColumnHeaderCustomDrawEventArgs e, bool chk)
        {
            // Draws only when the column's editor is a check edit; for any other column nothing is
            // drawn here.
            RepositoryItemCheckEdit edit = e.Column.ColumnEdit as RepositoryItemCheckEdit;
            if (edit != null)
            {
                Graphics graphics = e.Graphics;
                Rectangle bounds = e.Bounds;
                CheckEditViewInfo info = edit.CreateViewInfo() as CheckEditViewInfo;
                CheckEditPainter painter = edit.CreatePainter() as CheckEditPainter;
                info.EditValue = chk;
                info.Bounds = bounds;
                info.CalcViewInfo(graphics);
                ControlGraphicsInfoArgs args = new ControlGraphicsInfoArgs(info, new GraphicsCache(graphics), bounds);
                painter.Draw(args);
                // Disposes the GraphicsCache created above; the Graphics itself belongs to the
                // event and is not disposed.
                args.Cache.Dispose();
            }
        }

        /// <summary>
        /// 全选/反选 复选框
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="fieldName"></param>
        /// <param name="currentStatus"></param>
        public static bool ClickGridCheckBox(GridView gridView, string fieldName, bool currentStatus)
        {
            if (gridView == null) return false;
            // Posts any in-progress cell edit before every row is overwritten.
            gridView.PostEditor();
            // Hit-testing reads the current mouse position, so this must run while handling the
            // click itself; it returns true only when the click landed on the fieldName column
            // header.
            Point pt = gridView.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = gridView.CalcHitInfo(pt);
            if (info.InColumn && info.Column != null && info.Column.FieldName == fieldName)
            {
                CheckAll(gridView, fieldName, currentStatus);
                return true;
            }
            return false;

        }

        private static void CheckAll(GridView view, string fieldName, bool ischecked)
        {
            // Covers data row handles 0 to DataRowCount - 1; each cell gets the inverse of
            // ischecked, so passing true clears every row and false checks them.
            for (int i = 0; i < view.DataRowCount; i++)
            {
                view.SetRowCellValue(i, view.Columns[fieldName], !ischecked);
            }
        }
        #endregion

        #region 用于Grid 延伸方法
        public static IEnumerable<T> GetSelectedRows<T>(this GridView gridView) where T : class
        {
            int[] rows = gridView.GetSelectedRows();
            if (rows == null || rows.Length <= 0)
                return new List<T>();

            // GetRow gives null or another type for rows that are not T, and OfType drops them; no
            // selection gives an empty list.
            return rows.Select(gridView.GetRow).OfType<T>().ToList();
        }

        public static T GetSelectedRow<T>(this GridView gridView) where T : class
        {
            int[] rows = gridView.GetSelectedRows();
            if (rows == null || rows.Length <= 0)
                return default(T);

            // Only the first selected handle is used; null comes back when nothing is selected or
            // that row is not a T.
            return gridView.GetRow(rows[0]) as T;
        }


        public static T GetFocusedRow<T>(this GridView gridView) where T : class
        {
            return gridView.GetFocusedRow() as T;
        }
        #endregion

        #region 校验
        /// <summary>
        /// 简单业务校验，采用委托处理方式
        /// </summary>
        /// <param name="view">GridView</param>
        /// <param name="e">ValidateEventArgs</param>
        /// <param name="fieldNameHandler">校验列条件委托</param>
        /// <param name="errorHanlder">校验逻辑委托</param>
        /// <param name="errorText">校验失败时，错误提示信息</param>
        public static void CustomValidatingEditor(this GridView view,
            BaseContainerValidateEditorEventArgs e,
            Predicate<string> fieldNameHandler,
            Predicate<object> errorHanlder,
            string errorText)
        {
            // Both predicates must hold: fieldNameHandler gets the focused column's field name and
            // errorHanlder the value being validated; this only marks invalid, never resets Valid
            // to true.
            if (fieldNameHandler(view.FocusedColumn.FieldName) &&
                errorHanlder(e.Value))
            {
                e.Valid = false;
                e.ErrorText = errorText;
            }
        }
        #endregion


        public static PagerParameter GetPagerParameter(this GridView view)
        {
            string filterString = view.GetFilterString();
            string sortInfoString = view.GetSortInfoString();
            // Bundles the filter and sort strings so that a paged query can apply them.
            return new PagerParameter { FilterString = filterString, SortInfoString = sortInfoString };
        }

        public static string GetFilterString(this GridView view)
        {
            return GetDynamicLinqWhere(view.ActiveFilterCriteria);
        }

        public static string GetSortInfoString(this GridView view)
        {
            var dic = new Dictionary<string, string>();
            foreach (GridColumnSortInfo item in view.SortInfo)
            {
                // Keys are field names, so a field appearing twice would throw on Add; sorting
                // Name ascending then Date descending gives "Name ASC,Date DESC".
                dic.Add(item.Column.FieldName, GetSortString(item.SortOrder));
            }
            return string.Join(",", dic.Select(a => string.Format("{0} {1}", a.Key, a.Value)));
        }

        private static string GetSortString(DevExpress.Data.ColumnSortOrder sortInfo)
        {
            switch (sortInfo)
            {
                case DevExpress.Data.ColumnSortOrder.None:
                    // None maps to an empty string, leaving just the field name and a trailing
                    // space in the joined sort clause.
                    return string.Empty;
                case DevExpress.Data.ColumnSortOrder.Ascending:
                    return "ASC";
                case DevExpress.Data.ColumnSortOrder.Descending:
                    return "DESC";
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// 返回 Linq 查询 Where 条件
        /// </summary>
        /// <param name="op"></param>
        /// <returns></returns>
        public static string GetDynamicLinqWhere(CriteriaOperator op)
        {
            return new MyDynamicLinqWhereGenerator().Process(op);
        }




        /// <summary>
        /// Extends the DevExpress Dynamic LINQ where-generator with its own formatting of constant
        /// operands, keeping the base formatting for property references.
        /// </summary>
        public class MyDynamicLinqWhereGenerator : DynamicLinqWhereGenerator, ICriteriaVisitor
        {
            /// <summary>
            /// 客户端值也全部转换为,解决一些问题
            /// </summary>
            /// <param name="theOperand"></param>
            /// <returns></returns>
            object ICriteriaVisitor.Visit(OperandValue theOperand)
            {
                // Explicit ICriteriaVisitor implementation, so visits made through the interface
                // use this literal formatting instead of the base one.
                object value = theOperand.Value;
                if (value != null) {
                    Type type = value.GetType();
                    TypeCode typeCode = Type.GetTypeCode(type);
                    switch (typeCode)
                    {
                        case TypeCode.Boolean:
                            return ((bool)value ? "true" : "false");
                        case TypeCode.SByte:
                        case TypeCode.Byte:
                        case TypeCode.Int16:
                        case TypeCode.UInt16:
                        case TypeCode.Int32:
                        case TypeCode.UInt32:
                        case TypeCode.Int64:
                        case TypeCode.UInt64:
                            return value.ToString();
                        case TypeCode.String:
                            // Strings are double-quoted with inner quotes doubled, so the text a"b
                            // becomes "a""b".
                            return '\"' + ((string)value).Replace("\"", "\"\"") + '\"';
                        case TypeCode.Single:
                            // Round-trip format with the invariant culture keeps full precision
                            // and a dot as decimal separator, e.g. 1.5 stays 1.5 under any locale.
                            return ((Single)value).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                        case TypeCode.Double:
                            return ((Double)value).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                        case TypeCode.Decimal:
                            return ((Decimal)value).ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                        case TypeCode.DateTime:
                            // The value is rendered with ToString and parsed back, then emitted as
                            // a six-part DateTime constructor literal down to seconds, so
                            // milliseconds are dropped.
                            DateTime datetime = DateTime.Parse(value.ToString());
                            return String.Format("DateTime({0}, {1}, {2},{3},{4},{5})", datetime.Year, datetime.Month, datetime.Day, datetime.Hour, datetime.Minute, datetime.Second);
                    }
                }
                // Any other type, and null, falls through to a quoted ToString without escaping;
                // null yields an empty quoted string.
                return String.Format("\"{0}\"", theOperand.Value);
            }

            protected override string FormatOperandProperty(OperandProperty operand)
            {
                // Property references keep the base generator's formatting unchanged.
                return base.FormatOperandProperty(operand);

            }
        }

    }
}
