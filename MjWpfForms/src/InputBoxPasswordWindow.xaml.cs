/*
 * Dialog for a masked password. It returns the entered text to `InputBox.ShowPassword`.
 */
using System.Windows;

namespace MjWpfForms
{
  internal partial class InputBoxPasswordWindow : Window
  {
    /// <summary>
    /// Returns the password as an ordinary string.
    /// </summary>
    public string InputResult { get { return this.txtInput.Password; } }

    public InputBoxPasswordWindow(string _prompt, string _default = "", string _title = "")
    {
      InitializeComponent();

      lblPrompt.Content = _prompt;
      Title = _title;

      this.txtInput.Password = _default;
    }

    private void Window_ContentRendered(object sender, System.EventArgs e)
    {
      // Selecting the default first lets typing replace it.
      this.txtInput.SelectAll();
      this.txtInput.Focus();
    }

    private void btnOk_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
    }
  }
}
