// Stand-in for DevExpress (grid event arguments and handlers).
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Argument classes and handler delegates for the grid's events, kept as plain data holders:
    /// each constructor stores the values it gets, and the read-only properties return them
    /// unchanged. The routed ones derive from RoutedEventArgs; GridColumnDataEventArgs and
    /// CustomColumnDisplayTextEventArgs are plain EventArgs with internal constructors, so only
    /// code in the same assembly, such as the grid, can create them. Handlers answer through the
    /// few settable members: Cancel, Value, DisplayText and the Customizations list, which starts
    /// empty. GridColumnDataEventArgs keeps its grid so that GetListSourceFieldValue can hand its
    /// stored ListSourceRowIndex and the field name to the grid's lookup of the same name.
    /// </summary>
    public delegate void CurrentColumnChangedEventHandler(object sender, CurrentColumnChangedEventArgs e);
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void CurrentItemChangedEventHandler(object sender, CurrentItemChangedEventArgs e);
    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void ShowingEditorEventHandler(object sender, ShowingEditorEventArgs e);
    public delegate void EditorEventHandler(object sender, EditorEventArgs e);
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);
    public delegate void RowDoubleClickEventHandler(object sender, RowDoubleClickEventArgs e);
    public delegate void ColumnHeaderClickEventHandler(object sender, ColumnHeaderClickEventArgs e);
    public delegate void GridColumnDataEventHandler(object sender, GridColumnDataEventArgs e);
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CurrentColumnChangedEventArgs : RoutedEventArgs
    {
        public CurrentColumnChangedEventArgs(RoutedEvent routedEvent, object source, ColumnBase oldColumn, ColumnBase newColumn)
            : base(routedEvent, source)
        {
            OldColumn = oldColumn;
            NewColumn = newColumn;
        }

        public ColumnBase OldColumn { get; }
        public ColumnBase NewColumn { get; }
    }

    public class FocusedColumnChangedEventArgs : CurrentColumnChangedEventArgs
    {
        public FocusedColumnChangedEventArgs(RoutedEvent routedEvent, object source, ColumnBase oldColumn, ColumnBase newColumn)
            : base(routedEvent, source, oldColumn, newColumn)
        {
        }
    }

    public class FocusedRowChangedEventArgs : RoutedEventArgs
    {
        public FocusedRowChangedEventArgs(RoutedEvent routedEvent, object source, object oldRow, object newRow)
            : base(routedEvent, source)
        {
            OldRow = oldRow;
            NewRow = newRow;
        }

        public object OldRow { get; }
        public object NewRow { get; }
    }

    public class CurrentItemChangedEventArgs : RoutedEventArgs
    {
        public CurrentItemChangedEventArgs(RoutedEvent routedEvent, object source, object oldItem, object newItem)
            : base(routedEvent, source)
        {
            OldItem = oldItem;
            NewItem = newItem;
        }

        public object OldItem { get; }
        public object NewItem { get; }
    }

    /// <summary>A change of the selection: ControllerRow is the row handle added or removed.</summary>
    public class GridSelectionChangedEventArgs : RoutedEventArgs
    {
        public GridSelectionChangedEventArgs(RoutedEvent routedEvent, object source, CollectionChangeAction action, int controllerRow)
            : base(routedEvent, source)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        public CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }

    public class CellValueChangedEventArgs : RoutedEventArgs
    {
        public CellValueChangedEventArgs(RoutedEvent routedEvent, object source, int rowHandle, GridColumn column, object value, object oldValue)
            : base(routedEvent, source)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
            OldValue = oldValue;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
        public object OldValue { get; }
    }

    public class ShowingEditorEventArgs : RoutedEventArgs
    {
        public ShowingEditorEventArgs(RoutedEvent routedEvent, object source, int rowHandle, GridColumn column, object row)
            : base(routedEvent, source)
        {
            RowHandle = rowHandle;
            Column = column;
            Row = row;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Row { get; }
        public bool Cancel { get; set; }
    }

    public class EditorEventArgs : RoutedEventArgs
    {
        public EditorEventArgs(RoutedEvent routedEvent, object source, BaseEdit editor) : base(routedEvent, source)
        {
            Editor = editor;
        }

        public BaseEdit Editor { get; }
    }

    public class GridMenuEventArgs : RoutedEventArgs
    {
        public GridMenuEventArgs(RoutedEvent routedEvent, object source, GridMenuType menuType) : base(routedEvent, source)
        {
            MenuType = menuType;
        }

        public GridMenuType MenuType { get; }
        public BarManagerActionCollection Customizations { get; } = new BarManagerActionCollection();
    }

    public class RowDoubleClickEventArgs : RoutedEventArgs
    {
        public RowDoubleClickEventArgs(RoutedEvent routedEvent, object source, MouseButton changedButton) : base(routedEvent, source)
        {
            ChangedButton = changedButton;
        }

        public MouseButton ChangedButton { get; }
    }

    public class ColumnHeaderClickEventArgs : RoutedEventArgs
    {
        public ColumnHeaderClickEventArgs(RoutedEvent routedEvent, object source, ColumnBase column) : base(routedEvent, source)
        {
            Column = column;
        }

        public ColumnBase Column { get; }
    }

    public class GridCellValidationEventArgs : RoutedEventArgs
    {
        public GridCellValidationEventArgs(RoutedEvent routedEvent, object source, int rowHandle, GridColumn column, object value)
            : base(routedEvent, source)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    /// <summary>Get (IsGetData) or set the value of an unbound column for one source row.</summary>
    public class GridColumnDataEventArgs : EventArgs
    {
        private readonly GridControl grid;

        internal GridColumnDataEventArgs(GridControl grid, ColumnBase column, int listSourceRowIndex, bool isGetData)
        {
            this.grid = grid;
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            IsGetData = isGetData;
        }

        public ColumnBase Column { get; }
        public int ListSourceRowIndex { get; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
        public object Value { get; set; }

        public object GetListSourceFieldValue(string fieldName) => grid.GetListSourceFieldValue(ListSourceRowIndex, fieldName);
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        internal CustomColumnDisplayTextEventArgs(ColumnBase column, int rowHandle, int listSourceIndex, object value, string displayText)
        {
            Column = column;
            RowHandle = rowHandle;
            ListSourceIndex = listSourceIndex;
            Value = value;
            DisplayText = displayText;
        }

        public ColumnBase Column { get; }
        public int RowHandle { get; }
        public int ListSourceIndex { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
}
