using System.Windows;
using System.Windows.Controls;

namespace TorreVex.UserControls.Preferences
{
    /// <summary>
    /// Marks a preference whose loaded value is not its default: the control's text is shown in bold.
    /// </summary>
    public static class PrefPanelHelper
    {
        /// <param name="_default">the option's value when it was never saved</param>
        public static void DisplayDefaultIndicator(CheckBox _chk, bool _default = true)
        {
            Mark(_chk, _chk.IsChecked != _default);
        }

        public static void DisplayDefaultIndicator(ComboBox _cmb, int _defaultIndex)
        {
            Mark(_cmb, _cmb.SelectedIndex != _defaultIndex);
        }

        private static void Mark(Control _ctl, bool _isNotDefault)
        {
            if (_isNotDefault)
                _ctl.FontWeight = FontWeights.Bold;
            else
                _ctl.ClearValue(Control.FontWeightProperty);
        }
    }
}
