// Stand-in for DevExpress XtraPivotGrid and XtraVerticalGrid (not served by any registry): a pivot table over a data
// source (row, column and data fields, sums or counts with grand totals) with fields by name and layout save/restore, and a
// vertical grid that shows one record's fields as rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data.PivotGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.Data.PivotGrid
{
    /// <summary>
    /// Builds a read-only DataGridView pivot from the data source. Each RefreshData clears the
    /// table, groups records by the row fields' formatted values, and adds one column per distinct
    /// column-field key for each data field, then a total column, ending with a total row. Adding a
    /// field, setting a data source, EndInit and list changes on an IBindingList all trigger that
    /// rebuild, and BeginInit suspends it. The vertical grid shows one record as caption and value
    /// rows. Only Count and Sum exist in this enum, while the real PivotSummaryType also has
    /// Average, Min, Max and others.
    /// </summary>
    public enum PivotSummaryType { Count, Sum }
}

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }

    public class PivotGridField : Component
    {
        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public PivotArea Area { get; set; } = PivotArea.FilterArea;
        public int AreaIndex { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 100;
        public PivotSummaryType SummaryType { get; set; } = PivotSummaryType.Sum;
        internal string DisplayCaption => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
    }

    public class PivotGridFieldCollection : Collection<PivotGridField>
    {
        private readonly PivotGridControl owner;

        internal PivotGridFieldCollection(PivotGridControl owner)
        {
            this.owner = owner;
        }

        public PivotGridField this[string fieldName] =>
            this.FirstOrDefault(f => string.Equals(f.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) ?? this.FirstOrDefault(f => f.Name == fieldName);

        public void AddRange(PivotGridField[] fields)
        {
            foreach (PivotGridField field in fields) Add(field);
        }

        protected override void InsertItem(int index, PivotGridField item)
        {
            base.InsertItem(index, item);
            owner.RefreshData();
        }
    }

    public class PivotGridControl : Control, ISupportInitialize
    {
        private readonly DataGridView table = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            BackgroundColor = System.Drawing.SystemColors.Window, BorderStyle = BorderStyle.None
        };
        private object dataSource;
        private bool initializing;

        public PivotGridControl()
        {
            Fields = new PivotGridFieldCollection(this);
            Controls.Add(table);
        }

        public PivotGridFieldCollection Fields { get; private set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                var old = DataHelper.GetList(dataSource) as IBindingList;
                if (old != null) old.ListChanged -= List_ListChanged;
                dataSource = value;
                var list = DataHelper.GetList(value) as IBindingList;
                if (list != null) list.ListChanged += List_ListChanged;
                RefreshData();
            }
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (InvokeRequired) BeginInvoke(new Action(RefreshData));
            else RefreshData();
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            RefreshData();
        }

        private List<PivotGridField> Area(PivotArea area)
        {
            return Fields.Where(f => f.Visible && f.Area == area).OrderBy(f => f.AreaIndex).ToList();
        }

        // Rows: distinct row-field values; columns: distinct column-field values per data field, then the grand totals.
        public void RefreshData()
        {
            if (initializing) return;
            table.Columns.Clear();
            IList list = DataHelper.GetList(dataSource);
            if (list == null) return;
            var properties = DataHelper.GetProperties(list);
            Func<object, PivotGridField, object> value = (record, field) =>
            {
                var property = properties.Find(field.FieldName, true);
                return property == null ? null : property.GetValue(record);
            };
            var rowFields = Area(PivotArea.RowArea);
            var columnFields = Area(PivotArea.ColumnArea);
            var dataFields = Area(PivotArea.DataArea);
            var records = list.Cast<object>().ToList();
            Func<object, List<PivotGridField>, string> key = (record, fields) => string.Join(" | ", fields.Select(f => DataHelper.Format(value(record, f), null, null)));
            // Column keys sort by their formatted text, so "10" comes before "9"; the real pivot
            // grid sorts field values by the values themselves. Row groups below are ordered the
            // same way.
            var columnKeys = records.Select(r => key(r, columnFields)).Distinct().OrderBy(k => k).ToList();
            foreach (var field in rowFields) table.Columns.Add(field.Name, field.DisplayCaption);
            foreach (var data in dataFields)
            {
                foreach (var columnKey in columnFields.Count > 0 ? columnKeys : new List<string>())
                {
                    table.Columns.Add("", columnKey + (dataFields.Count > 1 ? " - " + data.DisplayCaption : ""));
                }
                // The grand-total caption is a fixed string here; the real pivot grid takes that
                // caption from its localizer.
                table.Columns.Add("", "总计" + (dataFields.Count > 1 || columnFields.Count == 0 ? " - " + data.DisplayCaption : ""));
            }
            if (table.Columns.Count == 0) return;
            Func<IEnumerable<object>, PivotGridField, object> total = (items, field) =>
            {
                var values = items.Select(r => value(r, field)).ToList();
                return DataHelper.Summary(field.SummaryType == PivotSummaryType.Count ? 3 : 0, values);
            };
            void AddRow(object first, List<object> items)
            {
                var cells = new List<object>();
                foreach (var field in rowFields) cells.Add(first == null ? (field == rowFields[0] ? "总计" : "") : DataHelper.Format(value(first, field), null, null));
                foreach (var data in dataFields)
                {
                    if (columnFields.Count > 0)
                    {
                        foreach (var columnKey in columnKeys) cells.Add(total(items.Where(r => key(r, columnFields) == columnKey), data));
                    }
                    cells.Add(total(items, data));
                }
                table.Rows.Add(cells.ToArray());
            }
            if (rowFields.Count > 0)
            {
                foreach (var group in records.GroupBy(r => key(r, rowFields)).OrderBy(g => g.Key)) AddRow(group.First(), group.ToList());
            }
            AddRow(null, records);
        }

        /// <summary>
        /// The options argument is ignored here and in the restore methods, so every field setting
        /// is always written and read back; the real control uses it to choose which settings take
        /// part.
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

        private XElement SaveLayout()
        {
            var layout = new XElement("PivotGrid");
            foreach (PivotGridField field in Fields)
            {
                var f = new XElement("Field");
                LayoutXml.Set(f, "Name", field.Name);
                LayoutXml.Set(f, "FieldName", field.FieldName);
                LayoutXml.Set(f, "Caption", field.Caption);
                LayoutXml.Set(f, "Area", field.Area);
                LayoutXml.Set(f, "AreaIndex", field.AreaIndex);
                LayoutXml.Set(f, "Visible", field.Visible);
                LayoutXml.Set(f, "Width", field.Width);
                layout.Add(f);
            }
            return layout;
        }

        private void RestoreLayout(XElement layout)
        {
            foreach (var f in layout.Elements("Field"))
            {
                string name = LayoutXml.Get(f, "Name", ""), fieldName = LayoutXml.Get(f, "FieldName", "");
                var field = Fields.FirstOrDefault(x => name.Length > 0 && x.Name == name) ?? Fields[fieldName];
                if (field == null)
                {
                    field = new PivotGridField { Name = name, FieldName = fieldName };
                    Fields.Add(field);
                }
                field.Caption = LayoutXml.Get(f, "Caption", field.Caption);
                field.Area = LayoutXml.Get(f, "Area", field.Area);
                field.AreaIndex = LayoutXml.Get(f, "AreaIndex", field.AreaIndex);
                field.Visible = LayoutXml.Get(f, "Visible", field.Visible);
                field.Width = LayoutXml.Get(f, "Width", field.Width);
            }
            RefreshData();
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
    }

    public class EditorRow : Component
    {
        public string Name { get; set; } = "";
        public RowProperties Properties { get; } = new RowProperties();
    }

    public class VGridRows : Collection<EditorRow>
    {
        internal Action Changed;

        public void AddRange(EditorRow[] rows)
        {
            foreach (EditorRow row in rows) Add(row);
        }

        protected override void InsertItem(int index, EditorRow item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke();
        }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    // One record of the data source shown as caption / value rows.
    public class VGridControl : Control
    {
        private readonly DataGridView table = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, ColumnHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = System.Drawing.SystemColors.Window, BorderStyle = BorderStyle.None
        };
        private object dataSource;
        private int focusedRecord;

        public VGridControl()
        {
            table.Columns.Add("Caption", "");
            table.Columns.Add("Value", "");
            Controls.Add(table);
            Rows.Changed = RefreshData;
        }

        public VGridRows Rows { get; } = new VGridRows();

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                focusedRecord = 0;
                RefreshData();
            }
        }

        public int FocusedRecord
        {
            get { return focusedRecord; }
            set
            {
                focusedRecord = value;
                RefreshData();
            }
        }

        private void RefreshData()
        {
            table.Rows.Clear();
            IList list = DataHelper.GetList(dataSource);
            var properties = DataHelper.GetProperties(list);
            object record = list != null && focusedRecord >= 0 && focusedRecord < list.Count ? list[focusedRecord] : null;
            var rows = Rows.Count > 0 ? Rows.Select(r => Tuple.Create(r.Properties.Caption, r.Properties.FieldName))
                : properties.Cast<PropertyDescriptor>().Select(p => Tuple.Create(p.DisplayName, p.Name));
            foreach (var row in rows)
            {
                var property = properties.Find(row.Item2, true);
                object value = record == null || property == null ? null : property.GetValue(record);
                table.Rows.Add(string.IsNullOrEmpty(row.Item1) ? row.Item2 : row.Item1, DataHelper.Format(value, null, null));
            }
        }
    }
}
