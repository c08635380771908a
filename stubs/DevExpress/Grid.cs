// Stand-in for DevExpress (grid: GridControl and the work it does on its rows).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Xpf.Core.Serialization;

namespace DevExpress.Xpf.Grid
{
    public enum MultiSelectMode { None, Row, MultipleRow, Cell }

    /// <summary>Focus and selection of a data control.</summary>
    public abstract partial class DataControlBase : Control
    {
        public const int InvalidRowHandle = int.MinValue;

        public static readonly DependencyProperty CurrentColumnProperty = DependencyProperty.Register(
            "CurrentColumn", typeof(ColumnBase), typeof(DataControlBase),
            new PropertyMetadata(null, (d, e) => ((DataControlBase)d).OnCurrentColumnChanged((ColumnBase)e.OldValue, (ColumnBase)e.NewValue)));

        public static readonly RoutedEvent CurrentColumnChangedEvent = EventManager.RegisterRoutedEvent(
            "CurrentColumnChanged", RoutingStrategy.Direct, typeof(CurrentColumnChangedEventHandler), typeof(DataControlBase));

        public ColumnBase CurrentColumn
        {
            get { return (ColumnBase)GetValue(CurrentColumnProperty); }
            set { SetValue(CurrentColumnProperty, value); }
        }

        public event CurrentColumnChangedEventHandler CurrentColumnChanged
        {
            add { AddHandler(CurrentColumnChangedEvent, value); }
            remove { RemoveHandler(CurrentColumnChangedEvent, value); }
        }

        protected virtual void OnCurrentColumnChanged(ColumnBase oldColumn, ColumnBase newColumn)
        {
            RaiseEvent(new CurrentColumnChangedEventArgs(CurrentColumnChangedEvent, this, oldColumn, newColumn));
        }

        public abstract void SelectItem(int rowHandle);

        public abstract void UnselectItem(int rowHandle);
    }

    /// <summary>
    /// The grid: its rows come from ItemsSource (a DataTable, DataView or list). A row handle is the row's
    /// place in the current filter and sort; a list index is its place in the source list.
    /// </summary>
    public partial class GridControl : DataControlBase
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(object), typeof(GridControl),
            new PropertyMetadata(null, (d, e) => ((GridControl)d).OnItemsSourceChanged(e.OldValue, e.NewValue)));

        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register(
            "View", typeof(DataViewBase), typeof(GridControl),
            new PropertyMetadata(null, (d, e) => ((GridControl)d).OnViewChanged((DataViewBase)e.OldValue, (DataViewBase)e.NewValue)));

        public static readonly RoutedEvent CurrentItemChangedEvent = EventManager.RegisterRoutedEvent(
            "CurrentItemChanged", RoutingStrategy.Direct, typeof(CurrentItemChangedEventHandler), typeof(GridControl));

        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectionChanged", RoutingStrategy.Direct, typeof(GridSelectionChangedEventHandler), typeof(GridControl));

        public static readonly RoutedEvent EndSortingEvent = EventManager.RegisterRoutedEvent(
            "EndSorting", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(GridControl));

        private IList rows;
        private List<int> order;                 // row handle -> list index, rebuilt when stale
        private int[] handleOf;                  // list index -> row handle
        private readonly List<ColumnBase> sortColumns = new List<ColumnBase>();
        private readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();
        private bool raisingSelection;
        private object currentItem;
        private string filterString = "";

        public GridControl()
        {
            Columns = new GridColumnCollection(this);
            TotalSummary = new GridSummaryItemCollection();
            // Group summaries are only held here. Rows are never grouped, so nothing reads this
            // collection and CustomSummary is raised only for total summaries, unlike DevExpress.
            GroupSummary = new GridSummaryItemCollection();
            selectedItems.CollectionChanged += (s, e) =>
            {
                if (!raisingSelection)
                    RaiseSelectionChanged(CollectionChangeAction.Refresh, InvalidRowHandle);
            };
            View = new TableView();
            Loaded += OnLoaded;
        }

        public GridColumnCollection Columns { get; }

        public GridSummaryItemCollection TotalSummary { get; }

        public GridSummaryItemCollection GroupSummary { get; }

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataViewBase View
        {
            get { return (DataViewBase)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        /// <summary>
        /// MultiSelectMode.Cell gets no cell selection here: selection is always kept as whole rows
        /// in SelectedItems, whereas DevExpress selects single cells in that mode.
        /// </summary>
        public MultiSelectMode SelectionMode { get; set; }

        public IList SelectedItems => selectedItems;

        /// <summary>The focused row; with multiple selection, the first selected row.</summary>
        public object SelectedItem
        {
            get { return SelectionMode == MultiSelectMode.None || selectedItems.Count == 0 ? CurrentItem : selectedItems[0]; }
            set { CurrentItem = value; }
        }

        public object CurrentItem
        {
            get { return View == null ? null : GetRow(View.FocusedRowHandle); }
            set { if (View != null) View.FocusedRowHandle = GetRowHandleOf(value); }
        }

        /// <summary>A filter in the DataColumn expression form, e.g. "[isSubTotal] = 0"; applied to DataTable rows.</summary>
        public string FilterString
        {
            get { return filterString; }
            set { filterString = value ?? ""; RefreshData(); }
        }

        public int VisibleRowCount => Order.Count;

        public event CustomSummaryEventHandler CustomSummary;

        public event GridColumnDataEventHandler CustomUnboundColumnData;

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public event CurrentItemChangedEventHandler CurrentItemChanged
        {
            add { AddHandler(CurrentItemChangedEvent, value); }
            remove { RemoveHandler(CurrentItemChangedEvent, value); }
        }

        public event GridSelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        public event RoutedEventHandler EndSorting
        {
            add { AddHandler(EndSortingEvent, value); }
            remove { RemoveHandler(EndSortingEvent, value); }
        }

        protected virtual void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        protected virtual void OnItemsSourceChanged(object oldValue, object newValue)
        {
            if (rows is IBindingList oldBinding) oldBinding.ListChanged -= Source_ListChanged;
            if (rows is INotifyCollectionChanged oldNotify) oldNotify.CollectionChanged -= Source_CollectionChanged;

            if (newValue is IListSource listSource) rows = listSource.GetList();
            else if (newValue is IList list) rows = list;
            else if (newValue is IEnumerable items) rows = items.Cast<object>().ToList();
            else rows = null;

            if (rows is IBindingList binding) binding.ListChanged += Source_ListChanged;
            if (rows is INotifyCollectionChanged notify) notify.CollectionChanged += Source_CollectionChanged;

            selectedItems.Clear();
            RefreshData();
            if (View == null) return;
            int focused = VisibleRowCount > 0 ? 0 : InvalidRowHandle;
            if (View.FocusedRowHandle != focused)
                View.FocusedRowHandle = focused;
            else
                View.UpdateFocusedRow();
        }

        private void Source_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemChanged || OrderDependsOnValues)
                RefreshData();
            else
                OnRowsChanged(e.NewIndex);
        }

        /// <summary>Whether a changed value can move or hide its row.</summary>
        private bool OrderDependsOnValues => sortColumns.Count > 0 || filterString.Trim() != "";

        private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => RefreshData();

        private void OnViewChanged(DataViewBase oldView, DataViewBase newView)
        {
            if (oldView != null) oldView.DataControl = null;
            if (newView != null) newView.DataControl = this;
            ShowView(oldView, newView);
        }

        #region Rows

        public void RefreshData()
        {
            order = null;
            OnRowsChanged(-1);
        }

        /// <summary>
        /// Does nothing, so each source change before EndDataUpdate still rebuilds the rows at
        /// once. DevExpress defers those refreshes until EndDataUpdate.
        /// </summary>
        public void BeginDataUpdate()
        {
        }

        public void EndDataUpdate() => RefreshData();

        private List<int> Order
        {
            get
            {
                if (order != null) return order;
                var visible = new List<int>();
                if (rows != null)
                {
                    HashSet<DataRow> passing = null;
                    // FilterString acts only when the rows are a DataView, which a DataTable or
                    // DataView source gives; any other list ignores it, while DevExpress filters
                    // any source. The text goes to DataTable.Select, so it takes DataColumn
                    // expression syntax, not DevExpress criteria syntax, and a malformed filter
                    // throws when the order is rebuilt.
                    if (filterString.Trim() != "" && rows is DataView dataView)
                        passing = new HashSet<DataRow>(dataView.Table.Select(filterString));
                    for (int i = 0; i < rows.Count; i++)
                        if (passing == null || passing.Contains(((DataRowView)rows[i]).Row))
                            visible.Add(i);
                }
                IEnumerable<int> sorted = visible;
                IOrderedEnumerable<int> ordered = null;
                var comparer = Comparer<object>.Create(CompareValues);
                foreach (ColumnBase column in sortColumns)
                {
                    ColumnBase c = column;
                    Func<int, object> key = li => GetCellValueByListIndex(li, c);
                    bool desc = c.SortOrder == ColumnSortOrder.Descending;
                    ordered = ordered == null
                        ? (desc ? sorted.OrderByDescending(key, comparer) : sorted.OrderBy(key, comparer))
                        : (desc ? ordered.ThenByDescending(key, comparer) : ordered.ThenBy(key, comparer));
                }
                order = (ordered ?? sorted).ToList();
                handleOf = Enumerable.Repeat(InvalidRowHandle, rows?.Count ?? 0).ToArray();
                for (int handle = 0; handle < order.Count; handle++)
                    handleOf[order[handle]] = handle;
                return order;
            }
        }

        /// <summary>Nulls first, numbers by value, like types by their own order, anything else by text.</summary>
        internal static int CompareValues(object a, object b)
        {
            bool aNull = a == null || a is DBNull, bNull = b == null || b is DBNull;
            if (aNull || bNull) return aNull == bNull ? 0 : aNull ? -1 : 1;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            if (a.GetType() == b.GetType() && a is IComparable comparable) return comparable.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        internal static bool IsNumber(object v) =>
            v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float
            || v is uint || v is ulong || v is ushort || v is sbyte;

        public int GetListIndexByRowHandle(int rowHandle) =>
            rowHandle >= 0 && rowHandle < Order.Count ? Order[rowHandle] : -1;

        public int GetRowHandleByListIndex(int listIndex)
        {
            List<int> current = Order;   // rebuilds handleOf as well when stale
            return listIndex >= 0 && listIndex < handleOf.Length ? handleOf[listIndex] : InvalidRowHandle;
        }

        public int GetRowVisibleIndexByHandle(int rowHandle) =>
            rowHandle >= 0 && rowHandle < Order.Count ? rowHandle : -1;

        public int GetRowHandleByVisibleIndex(int visibleIndex) =>
            visibleIndex >= 0 && visibleIndex < Order.Count ? visibleIndex : InvalidRowHandle;

        /// <summary>
        /// With no grouping, no handle is a group row. DevExpress gives group rows negative
        /// handles, and here a negative handle maps to no row at all.
        /// </summary>
        public bool IsGroupRowHandle(int rowHandle) => false;

        public object GetRow(int rowHandle) => GetRowByListIndex(GetListIndexByRowHandle(rowHandle));

        public object GetRowByListIndex(int listIndex) =>
            rows != null && listIndex >= 0 && listIndex < rows.Count ? rows[listIndex] : null;

        private int GetRowHandleOf(object row)
        {
            int listIndex = row == null || rows == null ? -1 : rows.IndexOf(row);
            return listIndex < 0 ? InvalidRowHandle : GetRowHandleByListIndex(listIndex);
        }

        #endregion

        #region Cells

        public object GetCellValue(int rowHandle, ColumnBase column) =>
            GetCellValueByListIndex(GetListIndexByRowHandle(rowHandle), column);

        public object GetCellValue(int rowHandle, string fieldName) =>
            GetCellValueByListIndex(GetListIndexByRowHandle(rowHandle), fieldName);

        public object GetCellValueByListIndex(int listIndex, string fieldName)
        {
            ColumnBase column = Columns[fieldName];
            return column != null ? GetCellValueByListIndex(listIndex, column) : GetListSourceFieldValue(listIndex, fieldName);
        }

        public object GetCellValueByListIndex(int listIndex, ColumnBase column)
        {
            if (column == null || GetRowByListIndex(listIndex) == null) return null;
            if (column.UnboundType == UnboundColumnType.Bound)
                return GetListSourceFieldValue(listIndex, column.FieldName);
            var e = new GridColumnDataEventArgs(this, column, listIndex, true);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        /// <summary>A field of a source row; null when the row has no such field.</summary>
        internal object GetListSourceFieldValue(int listIndex, string fieldName)
        {
            object row = GetRowByListIndex(listIndex);
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            if (row is DataRowView view)
                return view.Row.Table.Columns.Contains(fieldName) ? view.Row[fieldName] : null;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[fieldName];
            return property?.GetValue(row);
        }

        public void SetCellValue(int rowHandle, string fieldName, object value)
        {
            ColumnBase column = Columns[fieldName];
            if (column != null)
                SetCellValue(rowHandle, column, value);
            else
                SetListSourceFieldValue(GetListIndexByRowHandle(rowHandle), fieldName, value);
        }

        public void SetCellValue(int rowHandle, ColumnBase column, object value)
        {
            int listIndex = GetListIndexByRowHandle(rowHandle);
            if (column == null || listIndex < 0) return;
            if (column.UnboundType == UnboundColumnType.Bound)
                SetListSourceFieldValue(listIndex, column.FieldName, value);
            else
                CustomUnboundColumnData?.Invoke(this, new GridColumnDataEventArgs(this, column, listIndex, false) { Value = value });
            if (OrderDependsOnValues)
                RefreshData();
        }

        private void SetListSourceFieldValue(int listIndex, string fieldName, object value)
        {
            object row = GetRowByListIndex(listIndex);
            if (row == null || string.IsNullOrEmpty(fieldName)) return;
            if (row is DataRowView view)
            {
                if (view.Row.Table.Columns.Contains(fieldName))
                    view.Row[fieldName] = value ?? DBNull.Value;
                return;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[fieldName];
            if (property != null && !property.IsReadOnly)
                property.SetValue(row, value);
        }

        /// <summary>The cell's text as the column's edit settings format it, after CustomColumnDisplayText.</summary>
        public string GetCellDisplayText(int rowHandle, ColumnBase column)
        {
            if (column == null) return string.Empty;
            int listIndex = GetListIndexByRowHandle(rowHandle);
            object value = GetCellValueByListIndex(listIndex, column);
            var e = new CustomColumnDisplayTextEventArgs(column, rowHandle, listIndex, value,
                column.ActualEditSettings.GetDisplayText(value, true));
            CustomColumnDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        public string GetCellDisplayText(int rowHandle, string fieldName) => GetCellDisplayText(rowHandle, Columns[fieldName]);

        #endregion

        #region Sorting

        public void SortBy(string fieldName) => SortBy(Columns[fieldName], ColumnSortOrder.Ascending);

        public void SortBy(ColumnBase column, ColumnSortOrder sortOrder)
        {
            if (column == null) return;
            column.SortOrder = sortOrder;
            RaiseEvent(new RoutedEventArgs(EndSortingEvent, this));
        }

        public void ClearSorting()
        {
            foreach (ColumnBase column in sortColumns.ToList())
                column.SortOrder = ColumnSortOrder.None;
            RaiseEvent(new RoutedEventArgs(EndSortingEvent, this));
        }

        /// <summary>Called when a column's SortOrder changes: a newly sorted column sorts after the ones before it.</summary>
        internal void OnColumnSortOrderChanged(ColumnBase column)
        {
            if (column.SortOrder == ColumnSortOrder.None || !Columns.Contains(column))
                sortColumns.Remove(column);
            else if (!sortColumns.Contains(column))
                sortColumns.Add(column);
            RefreshData();
        }

        /// <summary>Grouping is not kept by this grid, so there is nothing to ungroup.</summary>
        public void UngroupAll()
        {
        }

        #endregion

        #region Selection and focus

        public override void SelectItem(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null || selectedItems.Contains(row)) return;
            raisingSelection = true;
            selectedItems.Add(row);
            raisingSelection = false;
            RaiseSelectionChanged(CollectionChangeAction.Add, rowHandle);
        }

        public override void UnselectItem(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null || !selectedItems.Contains(row)) return;
            raisingSelection = true;
            selectedItems.Remove(row);
            raisingSelection = false;
            RaiseSelectionChanged(CollectionChangeAction.Remove, rowHandle);
        }

        public void SelectAll()
        {
            raisingSelection = true;
            for (int handle = 0; handle < VisibleRowCount; handle++)
                if (!selectedItems.Contains(GetRow(handle)))
                    selectedItems.Add(GetRow(handle));
            raisingSelection = false;
            RaiseSelectionChanged(CollectionChangeAction.Refresh, InvalidRowHandle);
        }

        public void UnselectAll() => selectedItems.Clear();

        /// <summary>Handles of the selected rows that pass the filter, in visible order.</summary>
        public int[] GetSelectedRowHandles() =>
            selectedItems.Select(GetRowHandleOf).Where(h => h != InvalidRowHandle).OrderBy(h => h).ToArray();

        private void RaiseSelectionChanged(CollectionChangeAction action, int rowHandle) =>
            RaiseEvent(new GridSelectionChangedEventArgs(SelectionChangedEvent, this, action, rowHandle));

        /// <summary>Called by the view when its focused row changes; returns the row that had focus before.</summary>
        internal object OnFocusedRowHandleChanged()
        {
            object oldItem = currentItem;
            currentItem = CurrentItem;
            if (SelectionMode == MultiSelectMode.None && (selectedItems.Count != 1 || selectedItems[0] != currentItem))
            {
                raisingSelection = true;
                selectedItems.Clear();
                if (currentItem != null) selectedItems.Add(currentItem);
                raisingSelection = false;
            }
            if (!Equals(oldItem, currentItem))
                RaiseEvent(new CurrentItemChangedEventArgs(CurrentItemChangedEvent, this, oldItem, currentItem));
            return oldItem;
        }

        #endregion

        #region Summaries

        /// <summary>The total of a summary item over the rows that pass the filter.</summary>
        public object GetTotalSummaryValue(GridSummaryItem item)
        {
            int count = VisibleRowCount;
            if (item.SummaryType == SummaryItemType.Count) return count;
            if (item.SummaryType == SummaryItemType.Custom)
            {
                var e = new CustomSummaryEventArgs(item, true) { SummaryProcess = CustomSummaryProcess.Start, RowHandle = InvalidRowHandle };
                CustomSummary?.Invoke(this, e);
                e.SummaryProcess = CustomSummaryProcess.Calculate;
                for (int handle = 0; handle < count; handle++)
                {
                    e.RowHandle = handle;
                    e.Row = GetRow(handle);
                    e.FieldValue = GetCellValue(handle, item.FieldName);
                    CustomSummary?.Invoke(this, e);
                }
                e.SummaryProcess = CustomSummaryProcess.Finalize;
                e.RowHandle = InvalidRowHandle;
                CustomSummary?.Invoke(this, e);
                return e.TotalValue;
            }
            var values = Enumerable.Range(0, count).Select(h => GetCellValue(h, item.FieldName))
                .Where(v => v != null && !(v is DBNull)).ToList();
            switch (item.SummaryType)
            {
                case SummaryItemType.Sum:
                    return values.Sum(v => Convert.ToDecimal(v, CultureInfo.CurrentCulture));
                case SummaryItemType.Average:
                    return values.Count == 0 ? (object)null : values.Average(v => Convert.ToDecimal(v, CultureInfo.CurrentCulture));
                case SummaryItemType.Min:
                    return values.Count == 0 ? null : values.Aggregate((a, b) => CompareValues(a, b) <= 0 ? a : b);
                case SummaryItemType.Max:
                    return values.Count == 0 ? null : values.Aggregate((a, b) => CompareValues(a, b) >= 0 ? a : b);
                default:
                    return null;
            }
        }

        #endregion

        #region Layout

        /// <summary>The column properties a saved layout holds.</summary>
        private static readonly DependencyProperty[] LayoutProperties =
        {
            BaseColumn.VisibleProperty, BaseColumn.VisibleIndexProperty, BaseColumn.WidthProperty, BaseColumn.ActualWidthProperty,
        };

        /// <summary>Writes each column's layout properties that its AllowProperty handlers let through, as XML.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            // The XML has its own small form and holds only the four column properties above. A
            // DevExpress layout also keeps sorting, grouping, filtering and more, and this stub
            // neither writes nor restores those.
            var layout = new XElement("GridLayout", Columns.Select(c => new XElement("Column",
                new XAttribute("FieldName", c.FieldName ?? ""),
                LayoutProperties.Where(p => IsPropertyAllowed(c, p))
                    .Select(p => new XAttribute(p.Name, Convert.ToString(c.GetValue(p), CultureInfo.InvariantCulture))))));
            layout.Save(stream);
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            foreach (XElement saved in XElement.Load(stream).Elements("Column"))
            {
                GridColumn column = Columns[(string)saved.Attribute("FieldName")];
                if (column == null) continue;
                foreach (DependencyProperty property in LayoutProperties)
                {
                    XAttribute attribute = saved.Attribute(property.Name);
                    if (attribute == null || !IsPropertyAllowed(column, property)) continue;
                    object value = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value);
                    column.SetValue(property == BaseColumn.ActualWidthProperty ? BaseColumn.WidthProperty : property, value);
                }
            }
        }

        public void SaveLayoutToXml(string path)
        {
            using (FileStream stream = File.Create(path))
                SaveLayoutToStream(stream);
        }

        public void RestoreLayoutFromXml(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                RestoreLayoutFromStream(stream);
        }

        private static bool IsPropertyAllowed(ContentElement owner, DependencyProperty property)
        {
            var e = new AllowPropertyEventArgs(property);
            owner.RaiseEvent(e);
            return e.Allow;
        }

        #endregion
    }

    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
        private readonly GridControl owner;

        internal GridColumnCollection(GridControl owner) => this.owner = owner;

        /// <summary>The column bound to the field, or null.</summary>
        public GridColumn this[string fieldName] => GetColumnByFieldName(fieldName);

        public GridColumn GetColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            owner.OnColumnSortOrderChanged(item);
        }

        protected override void ClearItems()
        {
            List<GridColumn> removed = this.ToList();
            base.ClearItems();
            foreach (GridColumn item in removed)
            {
                owner.OnColumnSortOrderChanged(item);
                item.Owner = null;
            }
        }

        protected override void RemoveItem(int index)
        {
            GridColumn item = this[index];
            base.RemoveItem(index);
            owner.OnColumnSortOrderChanged(item);
            item.Owner = null;
        }
    }

    public class GridSummaryItemCollection : ObservableCollection<GridSummaryItem>
    {
        public GridSummaryItem Add(SummaryItemType summaryType, string fieldName)
        {
            var item = new GridSummaryItem { SummaryType = summaryType, FieldName = fieldName };
            Add(item);
            return item;
        }
    }

    public class GridSummaryItem
    {
        public string FieldName { get; set; }
        public SummaryItemType SummaryType { get; set; }
        public string DisplayFormat { get; set; } = "";
        /// <summary>
        /// Stored only; with no grouping nothing here shows a group footer. In DevExpress this
        /// names the column under which the group summary appears.
        /// </summary>
        public string ShowInGroupColumnFooter { get; set; }
    }
}
