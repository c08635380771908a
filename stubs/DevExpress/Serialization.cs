// Stand-in for DevExpress (layout serialization: which properties a saved layout holds).
using System.Windows;

namespace DevExpress.Xpf.Core.Serialization
{
    public enum StoreLayoutMode { None, UI, All }

    public delegate void AllowPropertyEventHandler(object sender, AllowPropertyEventArgs e);

    /// <summary>Raised on an element for each property a layout would save or restore; Allow starts true.</summary>
    public class AllowPropertyEventArgs : RoutedEventArgs
    {
        public AllowPropertyEventArgs(DependencyProperty property) : base(DXSerializer.AllowPropertyEvent)
        {
            DependencyProperty = property;
            Allow = true;
        }

        public DependencyProperty DependencyProperty { get; }
        public bool Allow { get; set; }
    }

    public static class DXSerializer
    {
        /// <summary>
        /// Nothing in this stub raises AllowProperty; in DevExpress the serializer raises it for
        /// each property while it saves or restores a layout.
        /// </summary>
        public static readonly RoutedEvent AllowPropertyEvent = EventManager.RegisterRoutedEvent(
            "AllowProperty", RoutingStrategy.Direct, typeof(AllowPropertyEventHandler), typeof(DXSerializer));

        public static readonly DependencyProperty StoreLayoutModeProperty = DependencyProperty.RegisterAttached(
            "StoreLayoutMode", typeof(StoreLayoutMode), typeof(DXSerializer), new PropertyMetadata(StoreLayoutMode.All));

        public static void SetStoreLayoutMode(DependencyObject element, StoreLayoutMode value) =>
            element.SetValue(StoreLayoutModeProperty, value);

        public static StoreLayoutMode GetStoreLayoutMode(DependencyObject element) =>
            (StoreLayoutMode)element.GetValue(StoreLayoutModeProperty);
    }
}
