/*
 * Dialog for a number. It configures the numeric control's decimals and separator, then returns
 * its value as a double.
 */
using System;
using System.Windows;

namespace MjWpfForms
{
  internal partial class InputBoxNumericWindow : Window
  {
    /// <summary>
    /// Converts the control's `Value` on each read, so it reflects whatever was typed when the
    /// dialog closed.
    /// </summary>
    public double InputResult { get { return Convert.ToDouble(txtInput.Value); } }

    public InputBoxNumericWindow(string _prompt, double _default = 0, string _title = ""
                               , int _decimalPlaces = 0, bool _thousandsSeparator = true)
    {
      InitializeComponent();

      lblPrompt.Content = _prompt;
      Title = _title;

      txtInput.DecimalPlaces = _decimalPlaces;
      txtInput.ThousandsSeparator = _thousandsSeparator;
      // The default is written as text with the current culture's formatting.
      txtInput.Text = _default.ToString();
    }

    private void Window_ContentRendered(object sender, System.EventArgs e)
    {
      // Selecting before focusing lets the first keystroke replace the default.
      txtInput.SelectAll();
      txtInput.Focus();
    }

    private void btnOk_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
    }
  }
}
