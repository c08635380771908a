// Stand-in for DevExpress (bars: menu items and menu customizations).
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Bars
{
    /// <summary>An action on a menu: add an item or a separator, or remove an item by name.</summary>
    public interface IBarManagerControllerAction
    {
    }

    public class BarManagerActionCollection : ObservableCollection<IBarManagerControllerAction>
    {
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : RoutedEventArgs
    {
        public ItemClickEventArgs(BarItem item) => Item = item;

        public BarItem Item { get; }
    }

    public abstract class BarItem : FrameworkContentElement, IBarManagerControllerAction
    {
        public object Content { get; set; }

        public ImageSource Glyph { get; set; }

        /// <summary>Raised by a click on the item in the grid's column menu.</summary>
        public event ItemClickEventHandler ItemClick;

        internal void OnItemClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarItemLinkSeparator : IBarManagerControllerAction
    {
    }

    public class RemoveBarItemAndLinkAction : IBarManagerControllerAction
    {
        public string ItemName { get; set; }
    }
}
