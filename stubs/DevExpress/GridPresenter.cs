// Stand-in for DevExpress (grid drawing: the view shows its grid's rows in WPF's own DataGrid and turns the
// user's clicks into the grid's events).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    /// <summary>The grid's one visual child is its view; focus given to the grid goes on to the view.</summary>
    public partial class GridControl
    {
        static GridControl()
        {
            IsTabStopProperty.OverrideMetadata(typeof(GridControl), new FrameworkPropertyMetadata(false));
        }

        /// <summary>Rows changed: the list index of the one row whose values changed, or -1 when any row may have moved.</summary>
        internal event Action<int> RowsChanged;

        /// <summary>A column was shown, hidden, moved or resized.</summary>
        internal event Action ColumnsChanged;

        internal void OnRowsChanged(int listIndex) => RowsChanged?.Invoke(listIndex);

        internal void OnColumnLayoutChanged() => ColumnsChanged?.Invoke();

        protected override int VisualChildrenCount => View == null ? 0 : 1;

        protected override Visual GetVisualChild(int index) => View;

        private void ShowView(DataViewBase oldView, DataViewBase newView)
        {
            if (oldView != null) RemoveVisualChild(oldView);
            if (newView != null) AddVisualChild(newView);
            InvalidateMeasure();
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (e.NewFocus == this) View?.Focus();
        }

        /// <summary>The fields of the source rows (a DataView's columns, or the properties of the first row).</summary>
        internal PropertyDescriptorCollection GetSourceFields() =>
            rows is ITypedList typed ? typed.GetItemProperties(null)
            : rows != null && rows.Count > 0 ? TypeDescriptor.GetProperties(rows[0]) : PropertyDescriptorCollection.Empty;
    }

    /// <summary>A view draws its grid's rows through its one visual child, a GridPresenter.</summary>
    public abstract partial class DataViewBase
    {
        private readonly GridPresenter presenter;

        static DataViewBase()
        {
            IsTabStopProperty.OverrideMetadata(typeof(DataViewBase), new FrameworkPropertyMetadata(false));
        }

        protected DataViewBase()
        {
            presenter = new GridPresenter(this);
            AddVisualChild(presenter);
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => presenter;

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (e.NewFocus == this) presenter.Focus();
        }

        private void OnDataControlChanged() => presenter.Attach(Grid);

        private void ShowFocusedRow() => presenter.ShowFocus();
    }

    internal enum CellKind { Text, Check, Combo, Buttons }

    /// <summary>
    /// The rows of a grid, drawn by WPF's DataGrid in the grid's own order (its sort, filter and subtotal rows),
    /// one column per visible grid column. A click moves the grid's focus and selection, a double-click on a row
    /// raises RowDoubleClick, a header click raises ColumnHeaderClick and sorts, a right-click on a header shows the
    /// view's column menu items, and a check box, combo box or cell button edits the cell where the column and
    /// ShowingEditor allow it. Other cells show their display text and are not edited.
    /// </summary>
    internal sealed class GridPresenter : DataGrid
    {
        private readonly DataViewBase view;
        private GridControl grid;
        private List<GridRow> shownRows = new List<GridRow>();
        private List<GridColumn> shownColumns = new List<GridColumn>();
        private List<GridColumn> autoColumns = new List<GridColumn>();
        private bool rowsStale;
        private bool updatePending;
        private bool syncing;

        internal GridPresenter(DataViewBase view)
        {
            this.view = view;
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            CanUserDeleteRows = false;
            CanUserSortColumns = false;
            CanUserReorderColumns = false;
            CanUserResizeRows = false;
            SelectionUnit = DataGridSelectionUnit.FullRow;
            HeadersVisibility = DataGridHeadersVisibility.Column;
            BeginningEdit += OnBeginningEdit;
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnHeaderClick));
            AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnCellMouseDown), true);
            // The DataGrid's own selection changes (and its combo boxes') stop here: a TabControl around the
            // grid, such as the main window's, would take them for its own.
            AddHandler(SelectionChangedEvent, new SelectionChangedEventHandler((s, e) => e.Handled = true));
        }

        internal void Attach(GridControl newGrid)
        {
            if (grid != null)
            {
                grid.RowsChanged -= OnRowsChanged;
                grid.ColumnsChanged -= Invalidate;
                grid.RemoveHandler(DataControlBase.CurrentColumnChangedEvent, new CurrentColumnChangedEventHandler(OnCurrentColumnMoved));
                ((INotifyCollectionChanged)grid.SelectedItems).CollectionChanged -= OnGridSelectionChanged;
            }
            grid = newGrid;
            if (grid != null)
            {
                grid.RowsChanged += OnRowsChanged;
                grid.ColumnsChanged += Invalidate;
                grid.AddHandler(DataControlBase.CurrentColumnChangedEvent, new CurrentColumnChangedEventHandler(OnCurrentColumnMoved));
                ((INotifyCollectionChanged)grid.SelectedItems).CollectionChanged += OnGridSelectionChanged;
            }
            OnRowsChanged(-1);
        }

        #region Rows and columns

        private void OnRowsChanged(int listIndex)
        {
            int handle = listIndex < 0 || rowsStale || grid == null ? -1 : grid.GetRowHandleByListIndex(listIndex);
            if (handle >= 0 && handle < shownRows.Count)
            {
                shownRows[handle].Refresh();
                return;
            }
            rowsStale = true;
            Invalidate();
        }

        /// <summary>Redraws once the code that changed the grid has run.</summary>
        private void Invalidate()
        {
            if (updatePending) return;
            updatePending = true;
            Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(Update));
        }

        private void Update()
        {
            updatePending = false;
            if (grid == null) return;
            syncing = true;
            try
            {
                List<GridColumn> columns = ColumnsToShow();
                bool columnsChanged = !columns.SequenceEqual(shownColumns);
                if (columnsChanged || rowsStale)
                    CommitEdit(DataGridEditingUnit.Row, true);
                if (columnsChanged)
                {
                    shownColumns = columns;
                    Columns.Clear();
                    for (int i = 0; i < columns.Count; i++)
                        Columns.Add(new PresenterColumn(this, columns[i], i));
                }
                foreach (PresenterColumn column in Columns)
                    column.Show((view as TableView)?.AutoWidth == true);
                if (rowsStale)
                {
                    rowsStale = false;
                    SelectionMode = grid.SelectionMode == MultiSelectMode.None ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
                    shownRows = Enumerable.Range(0, grid.VisibleRowCount)
                        .Select(handle => new GridRow(this, grid.GetListIndexByRowHandle(handle))).ToList();
                    ItemsSource = shownRows;
                }
            }
            finally
            {
                syncing = false;
            }
            ShowSelection();
            ShowFocus();
        }

        /// <summary>The visible grid columns in VisibleIndex order; a grid without columns shows every field of its rows.</summary>
        private List<GridColumn> ColumnsToShow()
        {
            if (grid.Columns.Count > 0) return view.VisibleColumns.ToList();
            List<string> fields = grid.GetSourceFields().Cast<PropertyDescriptor>().Select(p => p.Name).ToList();
            if (!fields.SequenceEqual(autoColumns.Select(c => c.FieldName)))
                autoColumns = fields.Select(f => new GridColumn { FieldName = f, Header = f }).ToList();
            return autoColumns;
        }

        internal CellKind KindOf(GridColumn column)
        {
            BaseEditSettings settings = column.EditSettings;
            Type type = grid?.GetSourceFields()[column.FieldName ?? ""]?.PropertyType;
            if (settings is CheckEditSettings || settings == null
                && (column.UnboundType == UnboundColumnType.Boolean || type == typeof(bool) || type == typeof(bool?)))
                return CellKind.Check;
            if (settings is ComboBoxEditSettings combo && combo.ItemsSource != null)
                return CellKind.Combo;
            if (settings is ButtonEditSettings buttons && buttons.Buttons.Count > 0)
                return CellKind.Buttons;
            return CellKind.Text;
        }

        private int Handle(GridRow row) => grid.GetRowHandleByListIndex(row.ListIndex);

        /// <summary>What a cell shows: whether a check column is ticked, else the grid's display text.</summary>
        internal object GetCell(GridRow row, int index)
        {
            if (grid == null || index >= Columns.Count || !(Columns[index] is PresenterColumn column)) return null;
            int handle = Handle(row);
            if (handle == DataControlBase.InvalidRowHandle) return null;
            return column.Kind == CellKind.Check
                ? (object)IsTicked(grid.GetCellValueByListIndex(row.ListIndex, column.Source))
                : grid.GetCellDisplayText(handle, column.Source);
        }

        internal object GetRawValue(GridRow row, GridColumn column) => grid?.GetCellValueByListIndex(row.ListIndex, column);

        private static bool IsTicked(object value)
        {
            try
            {
                return value != null && !(value is DBNull) && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }

        #endregion

        #region Focus and selection

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (syncing || grid == null) return;
            syncing = true;
            try
            {
                if (CurrentItem is GridRow row && Handle(row) != DataControlBase.InvalidRowHandle)
                    view.FocusedRowHandle = Handle(row);
                if (CurrentColumn is PresenterColumn column)
                    grid.CurrentColumn = column.Source;
            }
            finally
            {
                syncing = false;
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (syncing || grid == null || SelectionMode == DataGridSelectionMode.Single) return;
            syncing = true;
            try
            {
                foreach (GridRow row in e.RemovedItems.OfType<GridRow>())
                    grid.UnselectItem(Handle(row));
                foreach (GridRow row in e.AddedItems.OfType<GridRow>())
                    grid.SelectItem(Handle(row));
            }
            finally
            {
                syncing = false;
            }
        }

        private void OnGridSelectionChanged(object sender, NotifyCollectionChangedEventArgs e) => ShowSelection();

        private void OnCurrentColumnMoved(object sender, CurrentColumnChangedEventArgs e) => ShowFocus();

        /// <summary>Shows the grid's selected rows as selected (with multiple selection; else the focused row is).</summary>
        private void ShowSelection()
        {
            if (syncing || rowsStale || grid == null || SelectionMode == DataGridSelectionMode.Single) return;
            syncing = true;
            try
            {
                SelectedItems.Clear();
                foreach (int handle in grid.GetSelectedRowHandles())
                    if (handle < shownRows.Count)
                        SelectedItems.Add(shownRows[handle]);
            }
            finally
            {
                syncing = false;
            }
        }

        /// <summary>Moves the current cell to the grid's focused row and column.</summary>
        internal void ShowFocus()
        {
            if (syncing || rowsStale || grid == null) return;
            int handle = view.FocusedRowHandle;
            GridRow row = handle >= 0 && handle < shownRows.Count ? shownRows[handle] : null;
            syncing = true;
            try
            {
                if (SelectionMode == DataGridSelectionMode.Single)
                    SelectedItem = row;
                DataGridColumn column = Columns.OfType<PresenterColumn>().FirstOrDefault(c => c.Source == grid.CurrentColumn)
                    ?? Columns.FirstOrDefault();
                if (row != null && column != null)
                {
                    CurrentCell = new DataGridCellInfo(row, column);
                    if (IsLoaded) ScrollIntoView(row);
                }
            }
            finally
            {
                syncing = false;
            }
        }

        #endregion

        #region Clicks and edits

        /// <summary>A click on a check cell ticks or unticks it.</summary>
        private void OnCellMouseDown(object sender, MouseButtonEventArgs e)
        {
            DataGridCell cell = Find<DataGridCell>(e.OriginalSource);
            if (e.ClickCount == 1 && cell?.Column is PresenterColumn column && column.Kind == CellKind.Check
                && cell.DataContext is GridRow row && MayEdit(row, column.Source))
                Commit(row, column.Source, !IsTicked(GetRawValue(row, column.Source)));
        }

        /// <summary>Combo box and button cells open their editor; other cells are not edited here.</summary>
        private void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            e.Cancel = !(e.Column is PresenterColumn column && (column.Kind == CellKind.Combo || column.Kind == CellKind.Buttons)
                && e.Row.Item is GridRow row && MayEdit(row, column.Source));
        }

        /// <summary>Whether the column allows editing and no ShowingEditor handler cancels it.</summary>
        private bool MayEdit(GridRow row, GridColumn column)
        {
            int handle = Handle(row);
            bool allowed = !column.ReadOnly
                && (column.AllowEditing == DefaultBoolean.Default ? view.AllowEditing : column.AllowEditing == DefaultBoolean.True);
            if (!allowed || handle == DataControlBase.InvalidRowHandle) return false;
            var e = new ShowingEditorEventArgs(DataViewBase.ShowingEditorEvent, view, handle, column, grid.GetRow(handle));
            view.RaiseEvent(e);
            return !e.Cancel;
        }

        /// <summary>Writes an edited value to the row between CellValueChanging and CellValueChanged.</summary>
        internal void Commit(GridRow row, GridColumn column, object value)
        {
            int handle = Handle(row);
            object oldValue = GetRawValue(row, column);
            if (handle == DataControlBase.InvalidRowHandle || Equals(value, oldValue)) return;
            view.RaiseEvent(new CellValueChangedEventArgs(TableView.CellValueChangingEvent, view, handle, column, value, oldValue));
            grid.SetCellValue(handle, column, value);
            view.RaiseEvent(new CellValueChangedEventArgs(TableView.CellValueChangedEvent, view, handle, column, value, oldValue));
        }

        /// <summary>A header click raises ColumnHeaderClick and sorts by that column alone, ascending then descending.</summary>
        private void OnHeaderClick(object sender, RoutedEventArgs e)
        {
            if (grid == null || !(e.OriginalSource is DataGridColumnHeader header) || !(header.Column is PresenterColumn column)) return;
            view.RaiseEvent(new ColumnHeaderClickEventArgs(TableView.ColumnHeaderClickEvent, view, column.Source));
            if (!grid.Columns.Contains(column.Source)) return;
            ColumnSortOrder order = column.Source.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (GridColumn other in grid.Columns.Where(c => c != column.Source && c.SortOrder != ColumnSortOrder.None))
                other.SortOrder = ColumnSortOrder.None;
            grid.SortBy(column.Source, order);
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (Find<DataGridRow>(e.OriginalSource) != null)
                view.RaiseEvent(new RowDoubleClickEventArgs(TableView.RowDoubleClickEvent, view, e.ChangedButton));
        }

        /// <summary>
        /// A right-click on a header raises ShowGridMenu and shows the view's ColumnMenuCustomizations and the
        /// handlers' items; a click on one raises its ItemClick. The removals name built-in items, which this menu has none of.
        /// </summary>
        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonUp(e);
            DataGridColumnHeader header = Find<DataGridColumnHeader>(e.OriginalSource);
            if (grid == null || header?.Column == null) return;
            var args = new GridMenuEventArgs(DataViewBase.ShowGridMenuEvent, view, GridMenuType.Column);
            view.RaiseEvent(args);
            var menu = new ContextMenu();
            foreach (IBarManagerControllerAction action in view.ColumnMenuCustomizations.Concat(args.Customizations))
            {
                if (action is BarItem item)
                {
                    var menuItem = new MenuItem { Header = item.Content, Icon = item.Glyph == null ? null : new Image { Source = item.Glyph, Width = 16, Height = 16 } };
                    menuItem.Click += (s, a) => item.OnItemClick();
                    menu.Items.Add(menuItem);
                }
                else if (action is BarItemLinkSeparator && menu.Items.Count > 0)
                    menu.Items.Add(new Separator());
            }
            if (menu.Items.Count == 0) return;
            menu.PlacementTarget = header;
            menu.IsOpen = true;
            e.Handled = true;
        }

        private static T Find<T>(object source) where T : DependencyObject
        {
            var element = source as DependencyObject;
            while (element != null && !(element is T))
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            return element as T;
        }

        #endregion
    }

    /// <summary>One grid column in the DataGrid: a check box, or the display text (with its combo box or buttons when edited).</summary>
    internal sealed class PresenterColumn : DataGridColumn
    {
        private readonly GridPresenter owner;
        private readonly int index;
        private bool showing;

        internal PresenterColumn(GridPresenter owner, GridColumn source, int index)
        {
            this.owner = owner;
            this.index = index;
            Source = source;
            ClipboardContentBinding = CellBinding();
        }

        internal GridColumn Source { get; }

        internal CellKind Kind { get; private set; }

        private Binding CellBinding() => new Binding("[" + index + "]") { Mode = BindingMode.OneWay };

        /// <summary>Takes the grid column's kind, header, width and sort order.</summary>
        internal void Show(bool autoWidth)
        {
            showing = true;
            Kind = owner.KindOf(Source);
            Header = Source.Header ?? Source.FieldName;
            DataGridLengthUnitType unit = autoWidth ? DataGridLengthUnitType.Star : DataGridLengthUnitType.Pixel;
            if (Width.UnitType != unit || Width.Value != Source.Width)
                Width = new DataGridLength(Source.Width, unit);
            SortDirection = Source.SortOrder == ColumnSortOrder.None ? (ListSortDirection?)null
                : Source.SortOrder == ColumnSortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
            showing = false;
        }

        /// <summary>A width the user drags is the grid column's width (kept by the saved layout).</summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == WidthProperty && !showing && Source != null && Width.IsAbsolute)
                Source.Width = Width.Value;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            if (Kind == CellKind.Check)
            {
                var box = new CheckBox { IsHitTestVisible = false, Focusable = false, HorizontalAlignment = HorizontalAlignment.Center };
                box.SetBinding(ToggleButton.IsCheckedProperty, CellBinding());
                return box;
            }
            var text = new TextBlock { Margin = new Thickness(2, 0, 2, 0), VerticalAlignment = VerticalAlignment.Center };
            text.SetBinding(TextBlock.TextProperty, CellBinding());
            return text;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var row = (GridRow)dataItem;
            if (Kind == CellKind.Combo)
            {
                var settings = (ComboBoxEditSettings)Source.EditSettings;
                var box = new ComboBox
                {
                    ItemsSource = settings.ItemsSource is IListSource source ? source.GetList() : settings.ItemsSource as IEnumerable,
                    DisplayMemberPath = settings.DisplayMember,
                    SelectedValuePath = settings.ValueMember,
                    SelectedValue = owner.GetRawValue(row, Source),
                };
                box.SelectionChanged += (s, e) => owner.Commit(row, Source, box.SelectedValue);
                return box;
            }
            var panel = new DockPanel();
            foreach (ButtonInfo info in ((ButtonEditSettings)Source.EditSettings).Buttons)
            {
                var button = new Button { Content = "…", Padding = new Thickness(4, 0, 4, 0) };
                button.Click += (s, e) => info.OnClick();
                DockPanel.SetDock(button, Dock.Right);
                panel.Children.Add(button);
            }
            panel.Children.Add(GenerateElement(cell, dataItem));
            return panel;
        }

        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            editingElement.Focus();
            if (editingElement is ComboBox box) box.IsDropDownOpen = true;
            return null;
        }
    }

    /// <summary>One drawn row: the row at a list index of the grid's source. Its indexer gives what each column's cell shows.</summary>
    internal sealed class GridRow : INotifyPropertyChanged, IEditableObject
    {
        private readonly GridPresenter owner;

        internal GridRow(GridPresenter owner, int listIndex)
        {
            this.owner = owner;
            ListIndex = listIndex;
        }

        internal int ListIndex { get; }

        public object this[int column] => owner.GetCell(this, column);

        public event PropertyChangedEventHandler PropertyChanged;

        internal void Refresh() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(Binding.IndexerName));

        // Edits are written to the grid's rows as they are made, so the DataGrid's row edit has nothing to keep or undo.
        void IEditableObject.BeginEdit()
        {
        }

        void IEditableObject.EndEdit()
        {
        }

        void IEditableObject.CancelEdit()
        {
        }
    }
}
