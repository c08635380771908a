// Stand-in for DevExpress (editors: text, date and colour editors, and the grid's edit settings).
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DevExpress.Xpf.Editors
{
    public enum MaskType { None, Simple, Regular, RegEx, Numeric, DateTime, DateTimeAdvancingCaret }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class SpinEventArgs : RoutedEventArgs
    {
        public SpinEventArgs(RoutedEvent routedEvent, object source, bool isSpinUp) : base(routedEvent, source)
        {
            IsSpinUp = isSpinUp;
        }

        public bool IsSpinUp { get; }
    }

    /// <summary>
    /// An editor over a text box: EditValue is the value, the text shows it formatted, and typed text
    /// that parses becomes the new EditValue.
    /// </summary>
    public class BaseEdit : TextBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(
            "EditValue", typeof(object), typeof(BaseEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((BaseEdit)d).OnEditValueChanged(e.OldValue, e.NewValue)));

        private bool syncing;
        private string displayFormatString;

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public string DisplayFormatString
        {
            get { return displayFormatString; }
            set { displayFormatString = value; ShowEditValue(); }
        }

        public bool AllowNullInput { get; set; } = true;

        public event EditValueChangedEventHandler EditValueChanged;

        protected virtual string ActualDisplayFormat => DisplayFormatString;

        protected virtual void OnEditValueChanged(object oldValue, object newValue)
        {
            if (!syncing) ShowEditValue();
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs(oldValue, newValue));
        }

        protected void ShowEditValue()
        {
            syncing = true;
            Text = EditValue == null ? string.Empty : Settings.BaseEditSettings.FormatValue(EditValue, ActualDisplayFormat);
            syncing = false;
        }

        /// <summary>The value typed text stands for; false keeps the current EditValue.</summary>
        protected virtual bool TryParseText(string text, out object value)
        {
            value = text;
            return true;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (syncing || !TryParseText(Text, out object value)) return;
            syncing = true;
            EditValue = value;
            syncing = false;
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            ShowEditValue();
        }
    }

    public class TextEdit : BaseEdit
    {
        private string mask = "";
        private bool maskUseAsDisplayFormat;

        /// <summary>
        /// Mask and MaskType are only stored: typed text is never checked against them, unlike
        /// DevExpress, whose TextEdit restricts input to the mask. Here the mask matters only as a
        /// display format, when MaskUseAsDisplayFormat is set and Mask is not empty.
        /// </summary>
        public string Mask
        {
            get { return mask; }
            set { mask = value ?? ""; ShowEditValue(); }
        }

        public MaskType MaskType { get; set; }

        public bool MaskUseAsDisplayFormat
        {
            get { return maskUseAsDisplayFormat; }
            set { maskUseAsDisplayFormat = value; ShowEditValue(); }
        }

        protected override string ActualDisplayFormat =>
            MaskUseAsDisplayFormat && Mask != "" ? Mask : base.ActualDisplayFormat;
    }

    /// <summary>A date editor: Up/Down and the mouse wheel raise Spin, which steps the date by a day unless handled.</summary>
    public class DateEdit : TextEdit
    {
        public static readonly RoutedEvent SpinEvent = EventManager.RegisterRoutedEvent(
            "Spin", RoutingStrategy.Direct, typeof(SpinEventHandler), typeof(DateEdit));

        public System.DateTime DateTime
        {
            get { return EditValue is System.DateTime date ? date : System.DateTime.MinValue; }
            set { EditValue = value; }
        }

        public event SpinEventHandler Spin
        {
            add { AddHandler(SpinEvent, value); }
            remove { RemoveHandler(SpinEvent, value); }
        }

        protected override string ActualDisplayFormat =>
            string.IsNullOrEmpty(base.ActualDisplayFormat) ? "d" : base.ActualDisplayFormat;

        protected override bool TryParseText(string text, out object value)
        {
            value = null;
            if (text.Trim() == "") return AllowNullInput;
            bool parsed = System.DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out System.DateTime date);
            value = date;
            return parsed;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (!e.Handled && (e.Key == Key.Up || e.Key == Key.Down))
                e.Handled = DoSpin(e.Key == Key.Up);
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            if (!e.Handled && IsKeyboardFocusWithin)
                e.Handled = DoSpin(e.Delta > 0);
        }

        private bool DoSpin(bool up)
        {
            var args = new SpinEventArgs(SpinEvent, this, up);
            RaiseEvent(args);
            if (!args.Handled)
                DateTime = (EditValue is System.DateTime date ? date : System.DateTime.Today).AddDays(up ? 1 : -1);
            return true;
        }
    }

    /// <summary>A colour editor; the text is the colour as #AARRGGBB.</summary>
    public class PopupColorEdit : TextEdit
    {
        /// <summary>
        /// No colour popup opens in this stub, unlike DevExpress's PopupColorEdit; the colour is
        /// set only through Color, EditValue or typed text.
        /// </summary>
        public Color Color
        {
            get { return EditValue is Color color ? color : default(Color); }
            set { EditValue = value; }
        }

        protected override bool TryParseText(string text, out object value)
        {
            value = null;
            try
            {
                value = ColorConverter.ConvertFromString(text);
            }
            catch (FormatException)
            {
            }
            return value != null;
        }
    }
}

namespace DevExpress.Xpf.Editors.Settings
{
    /// <summary>How a grid column shows and edits its values.</summary>
    public abstract class BaseEditSettings : FrameworkContentElement
    {
        /// <summary>A format such as "#,##0.##" or "{0:n2}".</summary>
        public string DisplayFormat { get; set; } = "";

        protected virtual string ActualDisplayFormat => DisplayFormat;

        public virtual string GetDisplayText(object editValue, bool applyFormatting)
        {
            if (editValue == null || editValue is DBNull) return string.Empty;
            return FormatValue(editValue, applyFormatting ? ActualDisplayFormat : null);
        }

        internal static string FormatValue(object value, string format)
        {
            if (string.IsNullOrEmpty(format)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (format.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, format, value);
            return value is IFormattable formattable ? formattable.ToString(format, CultureInfo.CurrentCulture) : value.ToString();
        }
    }

    public class TextEditSettings : BaseEditSettings
    {
        private string mask = "";

        public string Mask
        {
            get { return mask; }
            set { mask = value ?? ""; }
        }

        public MaskType MaskType { get; set; }

        public bool MaskUseAsDisplayFormat { get; set; }

        /// <summary>
        /// Stored only; nothing here spins values on the mouse wheel, whereas in DevExpress this
        /// setting turns wheel spinning on or off.
        /// </summary>
        public bool AllowSpinOnMouseWheel { get; set; } = true;

        protected override string ActualDisplayFormat =>
            MaskUseAsDisplayFormat && Mask != "" ? Mask : base.ActualDisplayFormat;
    }

    public enum GlyphKind { None, User, Regular, DropDown, Search, Edit, Cancel, Apply }

    public class ButtonInfo : FrameworkContentElement
    {
        public GlyphKind GlyphKind { get; set; }

        /// <summary>Raised by a click on the button, which the grid draws in an edited cell of the column.</summary>
        public event RoutedEventHandler Click;

        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class ButtonEditSettings : TextEditSettings
    {
        public bool AllowDefaultButton { get; set; } = true;

        public Collection<ButtonInfo> Buttons { get; } = new Collection<ButtonInfo>();
    }

    /// <summary>Shows, for a value, the DisplayMember of the item whose ValueMember equals it.</summary>
    public class ComboBoxEditSettings : ButtonEditSettings
    {
        public object ItemsSource { get; set; }

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }

        /// <summary>
        /// Stored only; nothing here reads it, while in DevExpress false keeps the user from typing
        /// in the combo's text.
        /// </summary>
        public bool IsTextEditable { get; set; } = true;

        public override string GetDisplayText(object editValue, bool applyFormatting)
        {
            IEnumerable items = ItemsSource is IListSource source ? source.GetList() : ItemsSource as IEnumerable;
            if (items != null && editValue != null && !(editValue is DBNull))
            {
                foreach (object item in items)
                {
                    object value = Member(item, ValueMember);
                    if (Equals(value, editValue) || Convert.ToString(value) == Convert.ToString(editValue))
                        return Convert.ToString(Member(item, DisplayMember));
                }
            }
            return base.GetDisplayText(editValue, applyFormatting);
        }

        private static object Member(object item, string name) =>
            string.IsNullOrEmpty(name) ? item : TypeDescriptor.GetProperties(item)[name]?.GetValue(item);
    }

    public class DateEditSettings : ButtonEditSettings
    {
        protected override string ActualDisplayFormat =>
            string.IsNullOrEmpty(base.ActualDisplayFormat) ? "d" : base.ActualDisplayFormat;
    }

    /// <summary>
    /// Adds nothing to the base, so a cell's display text is just its value's text, such as True.
    /// DevExpress shows a check box for such a column.
    /// </summary>
    public class CheckEditSettings : BaseEditSettings
    {
    }
}
