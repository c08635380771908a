/*
 * Dialog offering a fixed list of choices. It reports the selected index to
 * `InputBox.ShowComboBox`.
 */
using System.Collections;
using System.Windows;

namespace MjWpfForms
{
  internal partial class InputBoxComboWindow : Window
  {
    /// <summary>
    /// Read after the dialog closes. It is -1 when no item is selected.
    /// </summary>
    public int InputResult { get { return cmbInput.SelectedIndex; } }

    public InputBoxComboWindow(string _prompt, IEnumerable _itemSource, int _defaultIndex = 0, string _title = "")
    {
      InitializeComponent();

      lblPrompt.Content = _prompt;
      Title = _title;

      cmbInput.ItemsSource = _itemSource;
      // Set after `ItemsSource`, so the index refers to the new items.
      cmbInput.SelectedIndex = _defaultIndex;
    }

    private void Window_ContentRendered(object sender, System.EventArgs e)
    {
      // Focus is set only once content has rendered, so the combo box is ready to take keys.
      cmbInput.Focus();
    }

    private void btnOk_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
    }
  }
}
