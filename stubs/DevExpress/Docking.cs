// Stand-in for DevExpress (docking: the event args of a closing item, which a handler may cancel).
using System.Windows;

namespace DevExpress.Xpf.Docking.Base
{
    public class ItemCancelEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }
}
