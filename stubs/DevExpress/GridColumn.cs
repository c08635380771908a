// Stand-in for DevExpress (grid columns, conditional formats, cell and row elements).
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    /// <summary>Header, visibility, position and width of a column.</summary>
    public abstract class BaseColumn : FrameworkContentElement
    {
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
            "Visible", typeof(bool), typeof(BaseColumn), new PropertyMetadata(true, OnLayoutChanged));

        public static readonly DependencyProperty VisibleIndexProperty = DependencyProperty.Register(
            "VisibleIndex", typeof(int), typeof(BaseColumn), new PropertyMetadata(-1, OnLayoutChanged));

        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register(
            "Width", typeof(double), typeof(BaseColumn),
            new PropertyMetadata(100d, (d, e) =>
            {
                d.SetValue(ActualWidthProperty, e.NewValue);
                OnLayoutChanged(d, e);
            }));

        public static readonly DependencyProperty ActualWidthProperty = DependencyProperty.Register(
            "ActualWidth", typeof(double), typeof(BaseColumn), new PropertyMetadata(100d));

        public object Header { get; set; }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        /// <summary>Position among the visible columns; -1 keeps the collection order.</summary>
        public int VisibleIndex
        {
            get { return (int)GetValue(VisibleIndexProperty); }
            set { SetValue(VisibleIndexProperty, value); }
        }

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        /// <summary>The width the column takes; the drawn column's width is written back to Width, so it follows Width.</summary>
        public double ActualWidth => (double)GetValue(ActualWidthProperty);

        /// <summary>Tells the grid that owns the column to redraw its columns.</summary>
        private static void OnLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            (d as ColumnBase)?.Owner?.OnColumnLayoutChanged();
    }

    /// <summary>A column bound to a field of the rows (or unbound, filled through CustomUnboundColumnData).</summary>
    public abstract class ColumnBase : BaseColumn
    {
        private readonly TextEditSettings defaultSettings = new TextEditSettings();
        private ColumnSortOrder sortOrder;

        public string FieldName { get; set; }

        public BaseEditSettings EditSettings { get; set; }

        /// <summary>The edit settings in use: EditSettings, or plain text settings when none are set.</summary>
        public BaseEditSettings ActualEditSettings => EditSettings ?? defaultSettings;

        public UnboundColumnType UnboundType { get; set; }

        public bool ReadOnly { get; set; }

        public DefaultBoolean AllowEditing { get; set; } = DefaultBoolean.Default;

        public bool AllowPrinting { get; set; } = true;

        public bool ShowInColumnChooser { get; set; } = true;

        public bool? AllowCellMerge { get; set; }

        public Style CellStyle { get; set; }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                Owner?.OnColumnSortOrderChanged(this);
            }
        }

        internal GridControl Owner { get; set; }
    }

    public class GridColumn : ColumnBase
    {
    }

    public class FormatCondition
    {
        public string FieldName { get; set; }
        public ConditionRule ValueRule { get; set; }
        public object Value1 { get; set; }
        public string Expression { get; set; }
        public Format Format { get; set; }
    }

    public class FormatConditionCollection : System.Collections.ObjectModel.Collection<FormatCondition>
    {
    }

    /// <summary>A drawn row (used as a style target).</summary>
    public class RowControl : Control
    {
    }

    /// <summary>A drawn cell (used as a style target).</summary>
    public class LightweightCellEditor : Control
    {
    }
}

namespace DevExpress.Xpf.Core.ConditionalFormatting
{
    public enum ConditionRule { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    public class Format
    {
        public System.Windows.Media.Brush Foreground { get; set; }
        public System.Windows.Media.Brush Background { get; set; }
    }
}
