/*
 * Multi-value converter that turns a grid row handle plus its GridControl into a 1-based visible
 * row number string. Because it returns itself from ProvideValue, it can be declared inline in a
 * XAML multi-binding.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace MjWpfControls
{
    public class RowNumberConverter : MarkupExtension, IMultiValueConverter
    {
        public RowNumberConverter() { }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] must be the int row handle and values[1] the grid; visible index 0 shows
            // as "1".
            return string.Format("{0}", ((GridControl)values[1]).GetRowVisibleIndexByHandle((int)values[0]) + 1);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
           // The number is display-only, so it is never converted back.
           throw new NotSupportedException();
        }
    }
}
