// Stand-in for DevExpress XtraGrid base views (not served by any registry): the data side shared by the grid and card
// views: rows of the GridControl's data source filtered and sorted, focus, cell values, editing, layout save/restore.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool CopyToClipboardWithColumnHeaders { get; set; } = true;
        public bool AllowExpandCollapse { get; set; } = true;
        public bool AllowPanCards { get; set; } = true;
    }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class ColumnViewOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }

        public event EventHandler DataSourceChanged;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event KeyEventHandler KeyDown;
        public event EventHandler DoubleClick;

        internal abstract Control ViewControl { get; }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        public void Refresh()
        {
            RefreshData();
            ViewControl.Invalidate(true);
        }

        public abstract void RefreshData();

        internal virtual void OnDataSourceChanged()
        {
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        // Mouse positions are given in the GridControl's coordinates, as DevExpress does.
        private MouseEventArgs ToGrid(Control source, MouseEventArgs e)
        {
            if (GridControl == null) return e;
            Point p = GridControl.PointToClient(source.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        internal void WireInput(Control source)
        {
            source.MouseDown += (s, e) => MouseDown?.Invoke(this, ToGrid(source, e));
            source.MouseUp += (s, e) => MouseUp?.Invoke(this, ToGrid(source, e));
            source.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            source.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
        }

        /// <summary>
        /// The options argument is ignored here and in the three restore and save methods below, so
        /// the same settings are always written and read. In DevExpress, an OptionsLayoutBase
        /// chooses which groups of settings are stored.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile, OptionsLayoutBase options = null)
        {
            LayoutXml.WriteFile(SaveLayout(), xmlFile);
        }

        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options = null)
        {
            LayoutXml.Write(SaveLayout(), stream);
        }

        public void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options = null)
        {
            RestoreLayout(LayoutXml.ReadFile(xmlFile));
        }

        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options = null)
        {
            RestoreLayout(LayoutXml.Read(stream));
        }

        internal abstract XElement SaveLayout();

        internal abstract void RestoreLayout(XElement layout);
    }

    public abstract class ColumnView : BaseView
    {
        internal const int InvalidRowHandle = int.MinValue;
        internal const int NewItemRowHandle = int.MinValue + 1;

        private IList list;
        private PropertyDescriptorCollection properties = PropertyDescriptorCollection.Empty;
        private List<int> rows = new List<int>();
        private IBindingList boundList;
        private CurrencyManager currencyManager;
        private int focusedRowHandle = InvalidRowHandle;
        private bool syncingPosition;
        private InplaceEditor editor;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo.Changed = () =>
            {
                StartSorting?.Invoke(this, EventArgs.Empty);
                RefreshData();
            };
        }

        public event CellValueChangedEventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler StartSorting;
        public event EventHandler ShownEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsCustomization OptionsCustomization { get; } = new ColumnViewOptionsCustomization();

        internal bool Initializing { get; private set; }

        public bool Editable => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;
        public BaseEdit ActiveEditor => editor == null ? null : editor.Editor;
        public GridColumn FocusedColumn { get; set; }
        /// <summary>
        /// This stub makes no group rows, so RowCount and DataRowCount both count the filtered data
        /// rows. In DevExpress, RowCount also takes in group rows.
        /// </summary>
        public int RowCount => rows.Count;
        public int DataRowCount => rows.Count;

        public CriteriaOperator ActiveFilterCriteria =>
            GroupOperator.Combine(GroupOperatorType.And, Columns.Select(c => c.FilterInfo.FilterCriteria));

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                if (value != NewItemRowHandle && (value < 0 || value >= rows.Count)) value = rows.Count > 0 ? 0 : InvalidRowHandle;
                SetFocusedRow(value);
                ShowFocusedRow();
            }
        }

        internal IList List => list;

        internal PropertyDescriptor FindProperty(string fieldName)
        {
            return string.IsNullOrEmpty(fieldName) ? null : properties.Find(fieldName, true);
        }

        internal int ListIndex(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : -1;
        }

        public object GetRow(int rowHandle)
        {
            int index = ListIndex(rowHandle);
            return index >= 0 && index < list.Count ? list[index] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(focusedRowHandle);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            var property = column == null ? null : FindProperty(column.FieldName);
            return row == null || property == null ? null : property.GetValue(row);
        }

        internal string GetDisplayText(GridColumn column, object value)
        {
            return DataHelper.Format(value, column.DisplayFormat, column.ColumnEdit);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = rowHandle == NewItemRowHandle ? AddNewRow() : GetRow(rowHandle);
            var property = column == null ? null : FindProperty(column.FieldName);
            if (row == null || property == null || property.IsReadOnly) return;
            property.SetValue(row, DataHelper.ChangeType(value, property.PropertyType));
            (row as DataRowView)?.EndEdit();
            if (rowHandle == NewItemRowHandle)
            {
                RefreshData();
                rowHandle = rows.IndexOf(list.IndexOf(row));
                FocusedRowHandle = rowHandle;
            }
            else if (boundList == null || !(row is INotifyPropertyChanged || row is DataRowView))
            {
                ViewControl.Invalidate(true);
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        private object AddNewRow()
        {
            if (list == null) return null;
            object row;
            if (boundList != null && boundList.AllowNew)
            {
                row = boundList.AddNew();
                (list as ICancelAddNew)?.EndNew(list.IndexOf(row));
            }
            else
            {
                Type type = ListBindingHelper.GetListItemType(list);
                if (type == null || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
                row = Activator.CreateInstance(type);
                list.Add(row);
            }
            return row;
        }

        internal bool CanAddRows => list != null && !list.IsReadOnly && !list.IsFixedSize;

        public abstract int[] GetSelectedRows();

        public abstract void SelectRow(int rowHandle);

        public abstract bool IsRowSelected(int rowHandle);

        // Rebinds to the GridControl's data source.
        internal override void OnDataSourceChanged()
        {
            CloseEditor(false);
            if (boundList != null) boundList.ListChanged -= List_ListChanged;
            if (currencyManager != null) currencyManager.PositionChanged -= CurrencyManager_PositionChanged;
            object dataSource = GridControl == null ? null : GridControl.DataSource;
            var provider = dataSource as ICurrencyManagerProvider;
            currencyManager = provider == null ? null : provider.CurrencyManager;
            list = DataHelper.GetList(dataSource);
            boundList = list as IBindingList;
            if (boundList != null) boundList.ListChanged += List_ListChanged;
            if (currencyManager != null) currencyManager.PositionChanged += CurrencyManager_PositionChanged;
            ReadProperties();
            RefreshData();
            FocusedRowHandle = 0;
            base.OnDataSourceChanged();
        }

        private void ReadProperties()
        {
            properties = DataHelper.GetProperties(list);
            if (!Initializing && Columns.Count == 0 && properties.Count > 0) PopulateColumns();
            OnColumnChanged();
        }

        public override void BeginInit()
        {
            Initializing = true;
        }

        public override void EndInit()
        {
            Initializing = false;
            if (Columns.Count == 0 && properties.Count > 0) PopulateColumns();
            OnColumnChanged();
            RefreshData();
        }

        protected virtual GridColumn CreateColumn()
        {
            return new GridColumn();
        }

        internal void PopulateColumns()
        {
            foreach (PropertyDescriptor property in properties)
            {
                if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(byte[])) continue;
                GridColumn column = CreateColumn();
                column.Name = "col" + property.Name;
                column.FieldName = property.Name;
                column.Caption = property.DisplayName;
                Columns.Add(column);
                column.Visible = true;
            }
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (GridControl != null && GridControl.InvokeRequired)
            {
                GridControl.BeginInvoke(new Action(() => List_ListChanged(sender, e)));
                return;
            }
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                ReadProperties();
            }
            if (editor != null && e.ListChangedType != ListChangedType.ItemChanged) CloseEditor(false);
            RefreshData();
        }

        private void CurrencyManager_PositionChanged(object sender, EventArgs e)
        {
            if (syncingPosition) return;
            int handle = rows.IndexOf(currencyManager.Position);
            if (handle >= 0 && handle != focusedRowHandle) FocusedRowHandle = handle;
        }

        // Filters and sorts the list into row handles.
        public override void RefreshData()
        {
            object focusedRow = GetFocusedRow();
            rows = new List<int>();
            if (list != null)
            {
                var evaluator = new ExpressionEvaluator(properties, ActiveFilterCriteria);
                for (int i = 0; i < list.Count; i++)
                {
                    if (evaluator.Fit(list[i])) rows.Add(i);
                }
                var sorts = SortInfo.Select(s => new { Property = FindProperty(s.Column.FieldName), s.SortOrder })
                    .Where(s => s.Property != null && s.SortOrder != ColumnSortOrder.None).ToList();
                if (sorts.Count > 0)
                {
                    rows.Sort((a, b) =>
                    {
                        foreach (var sort in sorts)
                        {
                            int result = DataHelper.CompareValues(sort.Property.GetValue(list[a]), sort.Property.GetValue(list[b]));
                            if (result != 0) return sort.SortOrder == ColumnSortOrder.Descending ? -result : result;
                        }
                        return a.CompareTo(b);
                    });
                }
            }
            OnRowsChanged();
            if (focusedRowHandle != NewItemRowHandle)
            {
                int handle = focusedRow == null ? focusedRowHandle : rows.IndexOf(list.IndexOf(focusedRow));
                if (handle < 0 || handle >= rows.Count) handle = rows.Count > 0 ? Math.Min(Math.Max(focusedRowHandle, 0), rows.Count - 1) : InvalidRowHandle;
                if (handle != focusedRowHandle) FocusedRowHandle = handle;
            }
        }

        internal void SortBy(GridColumn column, ColumnSortOrder order, bool keepOthers)
        {
            var changed = SortInfo.Changed;
            SortInfo.Changed = null;
            if (!keepOthers) SortInfo.Clear();
            foreach (var info in SortInfo.Where(s => s.Column == column).ToList()) SortInfo.Remove(info);
            if (order != ColumnSortOrder.None) SortInfo.Add(new GridColumnSortInfo(column, order));
            SortInfo.Changed = changed;
            changed();
        }

        internal void OnColumnFilterChanged()
        {
            RefreshData();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void SetFocusedRow(int handle)
        {
            int previous = focusedRowHandle;
            if (previous == handle) return;
            CloseEditor(true);
            focusedRowHandle = handle;
            if (currencyManager != null && handle >= 0 && handle < rows.Count && currencyManager.Position != rows[handle])
            {
                syncingPosition = true;
                try
                {
                    currencyManager.Position = rows[handle];
                }
                finally
                {
                    syncingPosition = false;
                }
            }
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, handle));
        }

        internal abstract void OnRowsChanged();

        internal abstract void OnColumnChanged();

        protected abstract void ShowFocusedRow();

        internal bool CanEdit(int rowHandle, GridColumn column)
        {
            var property = column == null ? null : FindProperty(column.FieldName);
            return Editable && property != null && !property.IsReadOnly && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly
                && (rowHandle >= 0 || rowHandle == NewItemRowHandle);
        }

        // Opens an editor for a cell over the given bounds of host.
        internal void ShowEditor(Control host, Rectangle bounds, int rowHandle, GridColumn column, string typed)
        {
            if (!CanEdit(rowHandle, column) || !CloseEditor(true)) return;
            editor = new InplaceEditor(this, host, bounds, rowHandle, column, typed);
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        public void PostEditor()
        {
            CloseEditor(true);
        }

        internal bool CloseEditor(bool post)
        {
            if (editor == null) return true;
            var current = editor;
            if (post && !current.Post()) return false;
            editor = null;
            current.Dispose();
            return true;
        }

        internal bool Validate(int rowHandle, GridColumn column, ref object value)
        {
            var args = new BaseContainerValidateEditorEventArgs(value);
            var property = FindProperty(column.FieldName);
            try
            {
                args.Value = DataHelper.ChangeType(value, property == null ? null : property.PropertyType);
            }
            catch (Exception)
            {
                args.Valid = false;
                args.ErrorText = "无效的值";
            }
            if (args.Valid) ValidatingEditor?.Invoke(this, args);
            if (!args.Valid)
            {
                XtraMessageBox.Show(string.IsNullOrEmpty(args.ErrorText) ? "无效的值" : args.ErrorText, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            value = args.Value;
            return true;
        }

        internal XElement SaveColumns()
        {
            var element = new XElement("Columns");
            foreach (GridColumn column in Columns)
            {
                var c = new XElement("Column");
                LayoutXml.Set(c, "Name", column.Name);
                LayoutXml.Set(c, "FieldName", column.FieldName);
                LayoutXml.Set(c, "Caption", column.Caption);
                LayoutXml.Set(c, "Visible", column.Visible);
                LayoutXml.Set(c, "VisibleIndex", column.VisibleIndex);
                LayoutXml.Set(c, "Width", column.Width);
                LayoutXml.Set(c, "Fixed", column.Fixed);
                LayoutXml.Set(c, "FormatType", column.DisplayFormat.FormatType);
                LayoutXml.Set(c, "FormatString", column.DisplayFormat.FormatString);
                LayoutXml.Set(c, "FilterPopupMode", column.OptionsFilter.FilterPopupMode);
                LayoutXml.Set(c, "FilterMode", column.FilterMode);
                LayoutXml.Set(c, "SortOrder", column.SortOrder);
                LayoutXml.Set(c, "SortIndex", SortInfo.IndexOf(SortInfo.FirstOrDefault(s => s.Column == column)));
                c.Add(LayoutXml.Appearance("AppearanceCell", column.AppearanceCell));
                foreach (GridSummaryItem item in column.Summary)
                {
                    var s = new XElement("Summary");
                    LayoutXml.Set(s, "Type", item.SummaryType);
                    LayoutXml.Set(s, "Format", item.DisplayFormat);
                    LayoutXml.Set(s, "FieldName", item.FieldName);
                    c.Add(s);
                }
                element.Add(c);
            }
            return element;
        }

        internal void RestoreColumns(XElement element)
        {
            if (element == null) return;
            var sorts = new List<Tuple<int, GridColumn, ColumnSortOrder>>();
            var visible = new List<Tuple<int, GridColumn>>();
            foreach (var c in element.Elements("Column"))
            {
                string name = LayoutXml.Get(c, "Name", ""), fieldName = LayoutXml.Get(c, "FieldName", "");
                GridColumn column = (name.Length > 0 ? Columns.ColumnByName(name) : null) ?? Columns.ColumnByFieldName(fieldName);
                // This stub creates and adds a column that is saved in the layout but missing from
                // the view, whereas DevExpress, with its default layout options, drops such a
                // column on restore.
                if (column == null)
                {
                    column = CreateColumn();
                    column.Name = name;
                    column.FieldName = fieldName;
                    Columns.Add(column);
                }
                column.Caption = LayoutXml.Get(c, "Caption", column.Caption);
                column.Width = LayoutXml.Get(c, "Width", column.Width);
                column.Fixed = LayoutXml.Get(c, "Fixed", column.Fixed);
                column.DisplayFormat.FormatType = LayoutXml.Get(c, "FormatType", column.DisplayFormat.FormatType);
                column.DisplayFormat.FormatString = LayoutXml.Get(c, "FormatString", column.DisplayFormat.FormatString);
                column.OptionsFilter.FilterPopupMode = LayoutXml.Get(c, "FilterPopupMode", column.OptionsFilter.FilterPopupMode);
                column.FilterMode = LayoutXml.Get(c, "FilterMode", column.FilterMode);
                LayoutXml.RestoreAppearance(c.Element("AppearanceCell"), column.AppearanceCell);
                if (c.Elements("Summary").Any()) column.Summary.Clear();
                foreach (var s in c.Elements("Summary"))
                {
                    column.Summary.Add(new GridSummaryItem
                    {
                        SummaryType = LayoutXml.Get(s, "Type", SummaryItemType.None),
                        DisplayFormat = LayoutXml.Get(s, "Format", ""),
                        FieldName = LayoutXml.Get(s, "FieldName", (string)null)
                    });
                }
                if (LayoutXml.Get(c, "Visible", column.Visible)) visible.Add(Tuple.Create(LayoutXml.Get(c, "VisibleIndex", int.MaxValue), column));
                else column.Visible = false;
                var order = LayoutXml.Get(c, "SortOrder", ColumnSortOrder.None);
                if (order != ColumnSortOrder.None) sorts.Add(Tuple.Create(LayoutXml.Get(c, "SortIndex", 0), column, order));
            }
            int index = 0;
            foreach (var item in visible.OrderBy(v => v.Item1)) item.Item2.VisibleIndex = index++;
            var changed = SortInfo.Changed;
            SortInfo.Changed = null;
            SortInfo.Clear();
            foreach (var sort in sorts.OrderBy(s => s.Item1)) SortInfo.Add(new GridColumnSortInfo(sort.Item2, sort.Item3));
            SortInfo.Changed = changed;
            RefreshData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (boundList != null) boundList.ListChanged -= List_ListChanged;
                if (currencyManager != null) currencyManager.PositionChanged -= CurrencyManager_PositionChanged;
                ViewControl.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    // An editor control shown over a cell; Enter or leaving it posts the value, Escape cancels.
    internal class InplaceEditor : IDisposable
    {
        private readonly ColumnView view;
        private readonly int rowHandle;
        private readonly GridColumn column;
        private bool closed;

        public InplaceEditor(ColumnView view, Control host, Rectangle bounds, int rowHandle, GridColumn column, string typed)
        {
            this.view = view;
            this.rowHandle = rowHandle;
            this.column = column;
            RepositoryItem item = column.ColumnEdit;
            Type type = Nullable.GetUnderlyingType(column.ColumnType) ?? column.ColumnType;
            // This stub edits check and picture columns in a text box, or in a date editor when
            // the column holds dates. DevExpress instead opens the column's own check or picture
            // editor in the cell.
            if (item == null || item is RepositoryItemCheckEdit || item is RepositoryItemPictureEdit)
            {
                item = type == typeof(DateTime) ? new RepositoryItemDateEdit() : (RepositoryItem)new RepositoryItemTextEdit();
            }
            Editor = item.CreateEditor();
            Editor.Bounds = bounds;
            object value = view.GetRowCellValue(rowHandle, column);
            Editor.EditValue = item is RepositoryItemTextEdit && !(item is RepositoryItemButtonEdit) && value != null
                ? (object)Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture) : value;
            Editor.IsModified = false;
            host.Controls.Add(Editor);
            Editor.BringToFront();
            Editor.Focus();
            if (typed != null)
            {
                Editor.EditValue = typed;
                Editor.IsModified = true;
                var box = Editor.Controls.OfType<TextBoxBase>().FirstOrDefault();
                if (box != null) box.SelectionStart = box.TextLength;
            }
            else
            {
                Editor.SelectAll();
            }
            Editor.KeyDown += Editor_KeyDown;
            Editor.Leave += (s, e) => host.BeginInvoke(new Action(() =>
            {
                if (!closed && view.ActiveEditor == Editor) view.CloseEditor(true);
            }));
        }

        public BaseEdit Editor { get; private set; }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !(Editor is MemoEdit))
            {
                e.Handled = true;
                var host = Editor.Parent;
                if (view.CloseEditor(true)) host?.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                var host = Editor.Parent;
                view.CloseEditor(false);
                host?.Focus();
            }
        }

        public bool Post()
        {
            if (!Editor.IsModified) return true;
            object value = Editor.EditValue;
            if (!view.Validate(rowHandle, column, ref value))
            {
                Editor.Focus();
                return false;
            }
            closed = true;
            Editor.IsModified = false;
            view.SetRowCellValue(rowHandle, column, value);
            return true;
        }

        public void Dispose()
        {
            closed = true;
            Editor.Parent?.Controls.Remove(Editor);
            Editor.Dispose();
        }
    }
}
