// Stand-in for DevExpress XtraGrid columns (not served by any registry): the column model TorvoBex's grids set up
// (caption, visibility and order, width, fixed side, format, summaries, sorting and filters).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;

namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode { Value, DisplayText }

    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string DisplayFormat { get; set; } = "";
        public string FieldName { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    // The order matters: GridControlExt maps {"默认", "列表", "多选列表", "日期", "日期(带快捷选项)", "日期(带多选项)"} to it.
    public enum FilterPopupMode { Default, List, CheckedList, Date, DateSmart, DateAlt }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class OptionsColumnFilter
    {
        public FilterPopupMode FilterPopupMode { get; set; }
    }

    public class ColumnFilterInfo
    {
        public ColumnFilterInfo()
        {
        }

        public ColumnFilterInfo(CriteriaOperator filterCriteria)
        {
            FilterCriteria = filterCriteria;
        }

        public CriteriaOperator FilterCriteria { get; private set; }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        internal Action Changed;

        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    public class GridColumnSummaryItemCollection : Collection<GridSummaryItem>
    {
        internal Action Changed;

        protected override void InsertItem(int index, GridSummaryItem item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }
    }

    public class GridColumn : Component, IOrderedColumn
    {
        private string caption = "";
        private bool visible;
        private int orderKey = -1;
        private int width = 75;
        private FixedStyle fixedStyle;
        private ColumnFilterInfo filterInfo = new ColumnFilterInfo();
        private ColumnSortOrder pendingSort;

        public GridColumn()
        {
            Summary.Changed = () => Changed();
        }

        internal ColumnView View { get; set; }

        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public ColumnFilterMode FilterMode { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public bool ReadOnly => OptionsColumn.ReadOnly;
        /// <summary>
        /// Gives null while no summary item has been added, unlike the library, where SummaryItem
        /// always returns an item that can be set up directly.
        /// </summary>
        public GridSummaryItem SummaryItem => Summary.Count > 0 ? Summary[0] : null;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Changed(); }
        }

        internal string DisplayCaption => string.IsNullOrEmpty(caption) ? FieldName : caption;

        public int Width
        {
            get { return width; }
            set { width = Math.Max(value, 10); Changed(); }
        }

        internal void SetWidthFromUser(int value)
        {
            width = value;
        }

        public FixedStyle Fixed
        {
            get { return fixedStyle; }
            set { fixedStyle = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (value == visible) return;
                if (View == null) visible = value;
                else ColumnOrder.Move(View.Columns, this, value ? int.MaxValue : -1);
                Changed();
            }
        }

        public int VisibleIndex
        {
            get
            {
                if (!visible) return -1;
                return View == null ? orderKey : ColumnOrder.Ordered(View.Columns).IndexOf(this);
            }
            set
            {
                if (View == null)
                {
                    visible = value >= 0;
                    orderKey = value;
                }
                else
                {
                    ColumnOrder.Move(View.Columns, this, value);
                }
                Changed();
            }
        }

        bool IOrderedColumn.IsVisible { get { return visible; } set { visible = value; } }
        int IOrderedColumn.OrderKey { get { return orderKey; } set { orderKey = value; } }

        public Type ColumnType
        {
            get
            {
                var property = View == null ? null : View.FindProperty(FieldName);
                return property == null ? typeof(object) : property.PropertyType;
            }
        }

        public ColumnFilterInfo FilterInfo
        {
            get { return filterInfo; }
            set
            {
                filterInfo = value ?? new ColumnFilterInfo();
                View?.OnColumnFilterChanged();
            }
        }

        public ColumnSortOrder SortOrder
        {
            get
            {
                if (View == null) return pendingSort;
                var info = View.SortInfo.FirstOrDefault(s => s.Column == this);
                return info == null ? ColumnSortOrder.None : info.SortOrder;
            }
            set
            {
                if (View == null) pendingSort = value;
                else View.SortBy(this, value, true);
            }
        }

        internal void Attach(ColumnView view)
        {
            View = view;
            if (pendingSort != ColumnSortOrder.None)
            {
                view.SortBy(this, pendingSort, true);
                pendingSort = ColumnSortOrder.None;
            }
        }

        private void Changed()
        {
            View?.OnColumnChanged();
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        }

        internal GridColumn ColumnByName(string name)
        {
            return this.FirstOrDefault(c => c.Name == name);
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns) Add(column);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            bool visible = item.Visible;
            int key = item.VisibleIndex;
            base.InsertItem(index, item);
            item.Attach(view);
            if (visible && key < 0) key = int.MaxValue;
            ((IOrderedColumn)item).OrderKey = visible ? key : -1;
            if (visible) ColumnOrder.Move(this, item, key);
            view.OnColumnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.OnColumnChanged();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn column in this) column.View = null;
            base.ClearItems();
            view.OnColumnChanged();
        }
    }

    public class LayoutViewColumn : GridColumn
    {
        public LayoutViewColumn()
        {
            Visible = true;
        }

        public LayoutViewField LayoutViewField { get; set; }
    }
}
