/*
 * Dialog for a single line of text, used by `InputBox.Show`. It is prefilled with a default.
 */
using System.Windows;

namespace MjWpfForms
{
  internal partial class InputBoxWindow : Window
  {
    public string InputResult { get { return txtInput.Text; } }

    public InputBoxWindow(string _prompt, string _default = "", string _title = "")
    {
      InitializeComponent();

      lblPrompt.Content = _prompt;
      txtInput.Text = _default;
      Title = _title;
    }

    private void Window_ContentRendered(object sender, System.EventArgs e)
    {
      // The default is fully selected, so typing overwrites it.
      txtInput.SelectAll();
      txtInput.Focus();
    }

    private void btnOk_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
    }
  }
}
