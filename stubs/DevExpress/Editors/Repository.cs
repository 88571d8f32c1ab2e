// Stand-in for DevExpress XtraEditors.Repository (not served by any registry): the editor settings objects TorvoBex's editors and grids share.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    public enum ScrollThumbStyle
    {
        Rectangle,
        ArrowDownRight
    }

    // Holds an editor's settings; an editor shows them again whenever PropertiesChanged is raised.
    public abstract class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        private BorderStyles borderStyle;
        private string nullText = "";

        protected RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
            AppearanceFocused.Changed += (s, e) => OnPropertiesChanged();
        }

        public event EventHandler PropertiesChanged;

        public event EventHandler DoubleClick;

        public string Name { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();

        /// <summary>
        /// AutoHeight and EditValueChangedFiringMode are only stored here: these editors keep their
        /// own height and raise EditValueChanged at once, whereas DevExpress fits the height to the
        /// font and delays the event in Buffered mode.
        /// </summary>
        public bool AutoHeight { get; set; } = true;

        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public bool ReadOnly { get { return readOnly; } set { Set(ref readOnly, value); } }

        public bool Editable => !readOnly;

        public BorderStyles BorderStyle { get { return borderStyle; } set { Set(ref borderStyle, value); } }

        public string NullText { get { return nullText; } set { Set(ref nullText, value); } }

        // Creates an editor control that shares these settings (used for in-place editing).
        public BaseEdit CreateEditor()
        {
            BaseEdit edit = NewEditor();
            edit.UseProperties(this);
            return edit;
        }

        /// <summary>
        /// NullText is ignored here, so null or DBNull shows as an empty string, whereas DevExpress
        /// shows the NullText setting for it.
        /// </summary>
        public virtual string GetDisplayText(object editValue)
        {
            return editValue == null || editValue is DBNull ? "" : Convert.ToString(editValue, CultureInfo.CurrentCulture);
        }

        public virtual BaseEditViewInfo CreateViewInfo()
        {
            return new BaseEditViewInfo(this);
        }

        public virtual BaseEditPainter CreatePainter()
        {
            return new BaseEditPainter();
        }

        public void RaiseDoubleClick(object sender, EventArgs e)
        {
            DoubleClick?.Invoke(sender, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnPropertiesChanged();
        }

        protected abstract BaseEdit NewEditor();

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            OnPropertiesChanged();
        }

        protected void OnPropertiesChanged()
        {
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char passwordChar;

        public char PasswordChar { get { return passwordChar; } set { Set(ref passwordChar, value); } }

        protected override BaseEdit NewEditor()
        {
            return new TextEdit();
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        protected override BaseEdit NewEditor()
        {
            return new MemoEdit();
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { Set(ref textEditStyle, value); } }

        protected override BaseEdit NewEditor()
        {
            return new ButtonEdit();
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items.Changed += (s, e) => OnPropertiesChanged();
        }

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

        protected override BaseEdit NewEditor()
        {
            return new ComboBoxEdit();
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public HorzAlignment ImageAlignment { get; set; }

        protected override BaseEdit NewEditor()
        {
            return new HyperLinkEdit();
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private bool isFloatValue = true;

        public bool IsFloatValue { get { return isFloatValue; } set { Set(ref isFloatValue, value); } }

        protected override BaseEdit NewEditor()
        {
            return new SpinEdit();
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public override string GetDisplayText(object editValue)
        {
            return editValue is DateTime date ? date.ToString(DisplayFormat) : base.GetDisplayText(editValue);
        }

        /// <summary>
        /// The pattern is fixed in this stub whatever the culture, whereas DevExpress formats the
        /// value by the editor's DisplayFormat, which follows the current culture by default.
        /// </summary>
        protected virtual string DisplayFormat => "yyyy-MM-dd";

        protected override BaseEdit NewEditor()
        {
            return new DateEdit();
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemDateEdit
    {
        protected override string DisplayFormat => "HH:mm:ss";

        protected override BaseEdit NewEditor()
        {
            return new TimeEdit();
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";

        public string Caption { get { return caption; } set { Set(ref caption, value); } }

        public override BaseEditViewInfo CreateViewInfo()
        {
            return new CheckEditViewInfo(this);
        }

        public override BaseEditPainter CreatePainter()
        {
            return new CheckEditPainter();
        }

        protected override BaseEdit NewEditor()
        {
            return new CheckEdit();
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;
        private double zoomPercent = 100;
        private bool showScrollBars;

        public event EventHandler ZoomPercentChanged;

        public PictureSizeMode SizeMode { get { return sizeMode; } set { Set(ref sizeMode, value); } }

        public double ZoomPercent
        {
            get { return zoomPercent; }
            set
            {
                if (value <= 0 || value == zoomPercent)
                {
                    return;
                }
                Set(ref zoomPercent, value);
                ZoomPercentChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool ShowScrollBars { get { return showScrollBars; } set { Set(ref showScrollBars, value); } }

        public bool ShowMenu { get; set; } = true;

        public DefaultBoolean ShowZoomSubMenu { get; set; }

        public bool AllowFocused { get; set; } = true;

        public override string GetDisplayText(object editValue)
        {
            return "";
        }

        protected override BaseEdit NewEditor()
        {
            return new PictureEdit();
        }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        private int minimum;
        private int maximum = 10;

        public int Minimum { get { return minimum; } set { Set(ref minimum, value); } }

        public int Maximum { get { return maximum; } set { Set(ref maximum, value); } }

        public int Middle { get; set; }

        public ScrollThumbStyle ScrollThumbStyle { get; set; }

        protected override BaseEdit NewEditor()
        {
            return new ZoomTrackBarControl();
        }
    }
}
