/*
 * Dialog for a single date. It returns the picker's value to `InputBox.ShowDate` and treats Enter
 * as confirmation.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace MjWpfForms
{
  /// <summary>
  /// InputBoxDateウィンドウのコードビハインド
  /// </summary>
  internal partial class InputBoxDateWindow : Window
  {
    /// <summary>
    /// Read after the window has closed, straight from the picker.
    /// </summary>
    public DateTime InputResult { get { return this.dpInput.DateTime; } }

    public InputBoxDateWindow(string _prompt, DateTime _default, string _title = "")
    {
      InitializeComponent();
      this.lblPrompt.Content = _prompt;
      this.dpInput.DateTime = _default;
      this.Title = _title;
    }

    private void Window_ContentRendered(object sender, System.EventArgs e)
    {
      this.dpInput.Focus();
    }

    private void btnOk_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
    }

    private void dpInput_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Return)
      {
        e.Handled = true;
        // Enter confirms only when focus can move to OK. Otherwise the key is swallowed and the
        // dialog stays open.
        if (this.btnOk.Focus())
        {
          this.DialogResult = true;
        }
      }
    }
  }
}
