// Stand-in for DevExpress XtraGrid / XtraTreeList / XtraPivotGrid plumbing (not served by any registry): list access,
// value conversion and formatting, summaries, the layout XML, and the DataGridView surface the grids draw on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DevExpress.Utils;

namespace DevExpress.Utils
{
    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout { get; } = new OptionsLayoutBase();
    }
}

namespace DevExpress.XtraGrid
{
    internal static class DataHelper
    {
        // The list behind a data source (IListSource, BindingSource, IList) and its item properties.
        public static IList GetList(object dataSource)
        {
            return dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;
        }

        public static PropertyDescriptorCollection GetProperties(IList list)
        {
            return list == null ? PropertyDescriptorCollection.Empty : ListBindingHelper.GetListItemProperties(list);
        }

        public static object ChangeType(object value, Type type)
        {
            if (type == null || type == typeof(object)) return value;
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull || (value is string && ((string)value).Length == 0 && underlying != typeof(string)))
            {
                return underlying.IsValueType && underlying == type ? Activator.CreateInstance(type) : null;
            }
            if (underlying.IsInstanceOfType(value)) return value;
            if (value is string)
            {
                return TypeDescriptor.GetConverter(underlying).ConvertFromString(null, CultureInfo.CurrentCulture, (string)value);
            }
            if (underlying.IsEnum) return Enum.ToObject(underlying, value);
            return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
        }

        public static string Format(object value, FormatInfo format, DevExpress.XtraEditors.Repository.RepositoryItem edit)
        {
            if (value == null || value is DBNull) return "";
            if (format != null && format.FormatType != FormatType.None && !string.IsNullOrEmpty(format.FormatString))
            {
                return format.GetDisplayText(value);
            }
            if (edit != null) return edit.GetDisplayText(value);
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero ? date.ToString("yyyy-MM-dd") : date.ToString("yyyy-MM-dd HH:mm:ss");
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public static bool IsNumeric(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32:
                case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Single: case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        // kind: 0 sum, 1 min, 2 max, 3 count, 4 average (the order of DevExpress.Data.SummaryItemType)
        public static object Summary(int kind, IEnumerable<object> values)
        {
            var list = values.Where(v => v != null && !(v is DBNull)).ToList();
            switch (kind)
            {
                case 3:
                    return values.Count();
                case 1:
                case 2:
                    if (list.Count == 0) return null;
                    var ordered = list.OrderBy(v => v, Comparer<object>.Create(CompareValues));
                    return kind == 1 ? ordered.First() : ordered.Last();
                default:
                    var numbers = list.Where(v => IsNumeric(v.GetType())).Select(v => Convert.ToDecimal(v)).ToList();
                    if (kind == 0) return numbers.Sum();
                    return numbers.Count == 0 ? (object)null : numbers.Average();
            }
        }

        public static string FormatSummary(string displayFormat, object value)
        {
            string format = string.IsNullOrEmpty(displayFormat) ? "{0}" : displayFormat;
            try
            {
                return string.Format(CultureInfo.CurrentCulture, format, value);
            }
            catch (FormatException)
            {
                return format;
            }
        }

        public static int CompareValues(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull ? 0 : -1;
            if (b == null || b is DBNull) return 1;
            if (a is IComparable && a.GetType() == b.GetType()) return ((IComparable)a).CompareTo(b);
            if (IsNumeric(a.GetType()) && IsNumeric(b.GetType())) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        public static bool IsImageType(Type type)
        {
            return typeof(Image).IsAssignableFrom(type) || type == typeof(byte[]);
        }

        public static Image ToImage(object value)
        {
            if (value is Image) return (Image)value;
            var bytes = value as byte[];
            if (bytes == null || bytes.Length == 0) return null;
            try
            {
                return Image.FromStream(new MemoryStream(bytes));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }

    internal interface IOrderedColumn
    {
        bool IsVisible { get; set; }
        int OrderKey { get; set; }
    }

    // Keeps the visible columns' order: position i has OrderKey i.
    internal static class ColumnOrder
    {
        public static List<T> Ordered<T>(IEnumerable<T> all) where T : IOrderedColumn
        {
            return all.Where(c => c.IsVisible).OrderBy(c => c.OrderKey).ToList();
        }

        public static void Move<T>(IEnumerable<T> all, T column, int index) where T : IOrderedColumn
        {
            var list = Ordered(all);
            list.Remove(column);
            column.IsVisible = index >= 0;
            if (index >= 0) list.Insert(Math.Min(index, list.Count), column);
            for (int i = 0; i < list.Count; i++) list[i].OrderKey = i;
        }
    }

    internal static class LayoutXml
    {
        public static void Write(XElement root, Stream stream)
        {
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                root.Save(writer);
            }
        }

        public static void WriteFile(XElement root, string path)
        {
            using (var stream = File.Create(path))
            {
                Write(root, stream);
            }
        }

        public static XElement Read(Stream stream)
        {
            return XElement.Load(stream);
        }

        public static XElement ReadFile(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return Read(stream);
            }
        }

        private static string ToText(object value)
        {
            return value == null ? null : TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
        }

        private static object FromText(string text, Type type)
        {
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }

        public static void Set(XElement element, string name, object value)
        {
            if (value != null) element.SetAttributeValue(name, ToText(value));
        }

        public static T Get<T>(XElement element, string name, T fallback)
        {
            var attribute = element == null ? null : element.Attribute(name);
            if (attribute == null) return fallback;
            try
            {
                return (T)FromText(attribute.Value, typeof(T));
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        // Every settable property of an options object whose value has a text form (switches, sizes, enums).
        private static IEnumerable<PropertyDescriptor> Switches(object options)
        {
            return TypeDescriptor.GetProperties(options).Cast<PropertyDescriptor>()
                .Where(p => !p.IsReadOnly && TypeDescriptor.GetConverter(p.PropertyType).CanConvertFrom(typeof(string)));
        }

        public static XElement Options(string name, object options)
        {
            var element = new XElement(name);
            foreach (var p in Switches(options)) Set(element, p.Name, p.GetValue(options));
            return element;
        }

        public static void RestoreOptions(XElement element, object options)
        {
            if (element == null) return;
            foreach (var p in Switches(options))
            {
                var attribute = element.Attribute(p.Name);
                if (attribute == null) continue;
                try
                {
                    p.SetValue(options, FromText(attribute.Value, p.PropertyType));
                }
                catch (Exception)
                {
                    // a value this version cannot read keeps the current setting
                }
            }
        }

        public static XElement Appearance(string name, AppearanceObject appearance)
        {
            var element = new XElement(name);
            if (appearance.Options.UseFont) Set(element, "Font", appearance.Font);
            if (appearance.Options.UseBackColor) Set(element, "BackColor", appearance.BackColor);
            if (appearance.Options.UseForeColor) Set(element, "ForeColor", appearance.ForeColor);
            if (!appearance.BackColor2.IsEmpty) Set(element, "BackColor2", appearance.BackColor2);
            return element;
        }

        public static void RestoreAppearance(XElement element, AppearanceObject appearance)
        {
            if (element == null) return;
            if (element.Attribute("Font") != null) appearance.Font = Get<Font>(element, "Font", appearance.Font);
            if (element.Attribute("BackColor") != null) appearance.BackColor = Get(element, "BackColor", Color.Empty);
            if (element.Attribute("ForeColor") != null) appearance.ForeColor = Get(element, "ForeColor", Color.Empty);
            if (element.Attribute("BackColor2") != null) appearance.BackColor2 = Get(element, "BackColor2", Color.Empty);
        }
    }

    // The DataGridView the grid and tree views draw their rows on: virtual mode, read-only (editing goes through
    // the views' in-place editors), and a hook run before painting and input so that option switches set on the
    // view take effect.
    internal class GridSurface : DataGridView
    {
        public Action Sync;

        private bool syncPosted;

        public bool Painting { get; private set; }

        public GridSurface()
        {
            VirtualMode = true;
            DoubleBuffered = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AutoGenerateColumns = false;
            BorderStyle = BorderStyle.None;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            StandardTab = true;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        // Mono lays the scroll bars out on resize only; a surface sized before its window exists needs one more pass.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnResize(EventArgs.Empty);
        }

        // Layout changes are not made while painting: the switches are applied right after.
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!syncPosted && Sync != null)
            {
                syncPosted = true;
                BeginInvoke(new Action(() =>
                {
                    syncPosted = false;
                    Sync();
                }));
            }
            Painting = true;
            try
            {
                base.OnPaint(e);
            }
            finally
            {
                Painting = false;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Sync?.Invoke();
            base.OnMouseDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Sync?.Invoke();
            base.OnKeyDown(e);
        }

        // Rows of a tree or grid are told apart by their cell contents; the DataGridView's own data errors are not shown.
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            base.OnDataError(false, e);
        }
    }

    // The summary footer under a grid surface: one text per displayed column.
    internal class FooterBar : Control
    {
        private readonly GridSurface surface;
        private readonly Func<DataGridViewColumn, string> text;

        public FooterBar(GridSurface surface, Func<DataGridViewColumn, string> text)
        {
            this.surface = surface;
            this.text = text;
            Dock = DockStyle.Bottom;
            DoubleBuffered = true;
            surface.Scroll += (s, e) => Invalidate();
            surface.ColumnWidthChanged += (s, e) => Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                e.Graphics.DrawLine(pen, 0, 0, Width, 0);
                foreach (DataGridViewColumn column in surface.Columns)
                {
                    Rectangle cell = surface.GetColumnDisplayRectangle(column.Index, false);
                    if (cell.Width <= 0) continue;
                    var bounds = new Rectangle(cell.X + 2, 2, cell.Width - 4, Height - 4);
                    string value = text(column);
                    if (string.IsNullOrEmpty(value)) continue;
                    e.Graphics.DrawRectangle(pen, bounds);
                    var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine |
                        (column.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight ? TextFormatFlags.Right : TextFormatFlags.Left);
                    TextRenderer.DrawText(e.Graphics, value, Font, bounds, ForeColor, flags);
                }
            }
        }
    }
}
