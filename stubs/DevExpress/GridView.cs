// Stand-in for DevExpress (grid views: focus, navigation, menus, options, export).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Imitates the DevExpress grid views: a view follows its grid's focused row handle and,
    /// through the grid's current column, its focused column, and turns their changes into the
    /// view's routed events, while TableView adds the cell-value, double-click and header-click
    /// events and writes its rows to Excel files through NPOI workbooks.
    /// </summary>
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public enum GridViewNavigationStyle { None, Row, Cell }

    public enum GridMenuType { Column, GroupPanel, TotalSummary, GroupSummary, RowCell, FixedTotalSummary, Band }

    /// <summary>The view of a grid: which row and column have focus, and how the grid is shown.</summary>
    public abstract partial class DataViewBase : Control
    {
        public static readonly DependencyProperty FocusedRowHandleProperty = DependencyProperty.Register(
            "FocusedRowHandle", typeof(int), typeof(DataViewBase),
            new PropertyMetadata(DataControlBase.InvalidRowHandle, (d, e) => ((DataViewBase)d).OnFocusedRowHandleChanged(e)));

        public static readonly RoutedEvent FocusedRowChangedEvent = Register<FocusedRowChangedEventHandler>("FocusedRowChanged");
        public static readonly RoutedEvent FocusedColumnChangedEvent = Register<FocusedColumnChangedEventHandler>("FocusedColumnChanged");
        public static readonly RoutedEvent ShowingEditorEvent = Register<ShowingEditorEventHandler>("ShowingEditor");
        public static readonly RoutedEvent ShownEditorEvent = Register<EditorEventHandler>("ShownEditor");
        public static readonly RoutedEvent ShowGridMenuEvent = Register<GridMenuEventHandler>("ShowGridMenu");

        private static RoutedEvent Register<THandler>(string name) =>
            EventManager.RegisterRoutedEvent(name, RoutingStrategy.Direct, typeof(THandler), typeof(DataViewBase));

        private DataControlBase dataControl;

        public DataControlBase DataControl
        {
            get { return dataControl; }
            internal set
            {
                if (dataControl != null) dataControl.RemoveHandler(DataControlBase.CurrentColumnChangedEvent, new CurrentColumnChangedEventHandler(OnCurrentColumnChanged));
                dataControl = value;
                if (dataControl != null) dataControl.AddHandler(DataControlBase.CurrentColumnChangedEvent, new CurrentColumnChangedEventHandler(OnCurrentColumnChanged));
                OnDataControlChanged();
            }
        }

        public GridControl Grid => dataControl as GridControl;

        public int FocusedRowHandle
        {
            get { return (int)GetValue(FocusedRowHandleProperty); }
            set { SetValue(FocusedRowHandleProperty, value); }
        }

        public GridColumn FocusedColumn
        {
            get { return dataControl?.CurrentColumn as GridColumn; }
            set { if (dataControl != null) dataControl.CurrentColumn = value; }
        }

        /// <summary>The visible columns, by VisibleIndex (columns without one keep their collection order).</summary>
        public IList<GridColumn> VisibleColumns =>
            Grid == null ? new List<GridColumn>() : Grid.Columns.Where(c => c.Visible)
                .OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList();

        /// <summary>The drawn grid's editors are WPF combo boxes and buttons, not BaseEdit editors, so there is none to give.</summary>
        public BaseEdit ActiveEditor => null;

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public GridViewNavigationStyle NavigationStyle { get; set; } = GridViewNavigationStyle.Cell;

        public bool AllowEditing { get; set; } = true;

        public bool IsDetailButtonVisible { get; set; } = true;

        public bool ShowSearchPanelFindButton { get; set; }

        public BarManagerActionCollection ColumnMenuCustomizations { get; } = new BarManagerActionCollection();

        public event FocusedRowChangedEventHandler FocusedRowChanged
        {
            add { AddHandler(FocusedRowChangedEvent, value); }
            remove { RemoveHandler(FocusedRowChangedEvent, value); }
        }

        public event FocusedColumnChangedEventHandler FocusedColumnChanged
        {
            add { AddHandler(FocusedColumnChangedEvent, value); }
            remove { RemoveHandler(FocusedColumnChangedEvent, value); }
        }

        public event ShowingEditorEventHandler ShowingEditor
        {
            add { AddHandler(ShowingEditorEvent, value); }
            remove { RemoveHandler(ShowingEditorEvent, value); }
        }

        public event EditorEventHandler ShownEditor
        {
            add { AddHandler(ShownEditorEvent, value); }
            remove { RemoveHandler(ShownEditorEvent, value); }
        }

        public event GridMenuEventHandler ShowGridMenu
        {
            add { AddHandler(ShowGridMenuEvent, value); }
            remove { RemoveHandler(ShowGridMenuEvent, value); }
        }

        private void OnFocusedRowHandleChanged(DependencyPropertyChangedEventArgs e)
        {
            UpdateFocusedRow();
            ShowFocusedRow();
        }

        /// <summary>Tells the grid and FocusedRowChanged handlers when the focused row is another row than before.</summary>
        internal void UpdateFocusedRow()
        {
            if (Grid == null) return;
            object oldRow = Grid.OnFocusedRowHandleChanged();
            object newRow = Grid.GetRow(FocusedRowHandle);
            if (!Equals(oldRow, newRow))
                RaiseEvent(new FocusedRowChangedEventArgs(FocusedRowChangedEvent, this, oldRow, newRow));
        }

        private void OnCurrentColumnChanged(object sender, CurrentColumnChangedEventArgs e) =>
            RaiseEvent(new FocusedColumnChangedEventArgs(FocusedColumnChangedEvent, this, e.OldColumn, e.NewColumn));

        public bool IsRowSelected(int rowHandle)
        {
            object row = Grid?.GetRow(rowHandle);
            return row != null && Grid.SelectedItems.Contains(row);
        }

        /// <summary>Moves to the next visible column, or to the first column of the next row.</summary>
        public void MoveNextCell()
        {
            IList<GridColumn> columns = VisibleColumns;
            if (columns.Count == 0) return;
            int index = columns.IndexOf(FocusedColumn);
            if (index < columns.Count - 1)
                FocusedColumn = columns[index + 1];
            else if (FocusedRowHandle < Grid.VisibleRowCount - 1)
            {
                FocusedRowHandle++;
                FocusedColumn = columns[0];
            }
        }

        public void MoveFirstRow()
        {
            if (Grid != null)
                FocusedRowHandle = Grid.VisibleRowCount > 0 ? 0 : DataControlBase.InvalidRowHandle;
        }

        /// <summary>Asks ShowingEditor whether the focused cell may be edited; this call opens no editor.</summary>
        public void ShowEditor()
        {
            if (Grid != null && Grid.GetRow(FocusedRowHandle) != null)
                RaiseEvent(new ShowingEditorEventArgs(ShowingEditorEvent, this, FocusedRowHandle, FocusedColumn, Grid.GetRow(FocusedRowHandle)));
        }

        /// <summary>The drawn cells are WPF DataGrid cells, not the grid's own cell elements, so none is given.</summary>
        public FrameworkElement GetCellElementByRowHandleAndColumn(int rowHandle, ColumnBase column) => null;
    }

    public class TableView : DataViewBase, IPrintableControl
    {
        public static readonly RoutedEvent CellValueChangedEvent = EventManager.RegisterRoutedEvent(
            "CellValueChanged", RoutingStrategy.Direct, typeof(CellValueChangedEventHandler), typeof(TableView));
        public static readonly RoutedEvent CellValueChangingEvent = EventManager.RegisterRoutedEvent(
            "CellValueChanging", RoutingStrategy.Direct, typeof(CellValueChangedEventHandler), typeof(TableView));
        public static readonly RoutedEvent RowDoubleClickEvent = EventManager.RegisterRoutedEvent(
            "RowDoubleClick", RoutingStrategy.Direct, typeof(RowDoubleClickEventHandler), typeof(TableView));
        public static readonly RoutedEvent ColumnHeaderClickEvent = EventManager.RegisterRoutedEvent(
            "ColumnHeaderClick", RoutingStrategy.Direct, typeof(ColumnHeaderClickEventHandler), typeof(TableView));

        /// <summary>
        /// In this stub these view options are plain CLR properties with no dependency properties
        /// behind them, so they cannot be bound, styled or watched for changes, unlike DevExpress,
        /// where they are dependency properties.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool AutoWidth { get; set; }
        public bool ShowCheckboxSelectorColumn { get; set; }
        public bool AutoMoveRowFocus { get; set; } = true;
        public bool AllowCellMerge { get; set; }
        public bool ShowHorizontalLines { get; set; } = true;
        public bool ShowVerticalLines { get; set; } = true;
        public bool PrintAutoWidth { get; set; } = true;
        public Brush AlternateRowBackground { get; set; }
        public Style RowStyle { get; set; }
        public FormatConditionCollection FormatConditions { get; } = new FormatConditionCollection();
        public Collection<IBarManagerControllerAction> BandMenuCustomizations { get; } = new Collection<IBarManagerControllerAction>();

        public event CellValueChangedEventHandler CellValueChanged
        {
            add { AddHandler(CellValueChangedEvent, value); }
            remove { RemoveHandler(CellValueChangedEvent, value); }
        }

        public event CellValueChangedEventHandler CellValueChanging
        {
            add { AddHandler(CellValueChangingEvent, value); }
            remove { RemoveHandler(CellValueChangingEvent, value); }
        }

        public event RowDoubleClickEventHandler RowDoubleClick
        {
            add { AddHandler(RowDoubleClickEvent, value); }
            remove { RemoveHandler(RowDoubleClickEvent, value); }
        }

        public event ColumnHeaderClickEventHandler ColumnHeaderClick
        {
            add { AddHandler(ColumnHeaderClickEvent, value); }
            remove { RemoveHandler(ColumnHeaderClickEvent, value); }
        }

        /// <summary>Writes the visible, printable columns and rows to an .xlsx file (see GridExport).</summary>
        public void ExportToXlsx(string filePath, XlsxExportOptionsEx options)
        {
            // Only the options' ShowGridLines and CustomizeCellHandlers reach the export here, and
            // the stub passes none of the options' other settings on, whereas DevExpress's own
            // export applies those other settings too.
            GridExport.Write(this, new NPOI.XSSF.UserModel.XSSFWorkbook(), filePath, options.ShowGridLines, options.CustomizeCellHandlers);
        }

        /// <summary>Writes the visible, printable columns and rows to an .xls file (see GridExport).</summary>
        public void ExportToXls(string filePath, XlsExportOptionsEx options)
        {
            GridExport.Write(this, new NPOI.HSSF.UserModel.HSSFWorkbook(), filePath, options.ShowGridLines, options.CustomizeCellHandlers);
        }
    }
}

namespace DevExpress.Xpf.Grid.Themes
{
    public enum GridRowThemeKeys { RowStyle, DataCell, CellStyle }

    /// <summary>
    /// A plain class with no base in this stub, unlike DevExpress, where the theme key extension is
    /// a resource key that XAML can use to look up a theme resource.
    /// </summary>
    public class GridRowThemeKeyExtension
    {
        public GridRowThemeKeys ResourceKey { get; set; }
    }
}
