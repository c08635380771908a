/*
 * Dialog for a date range that returns a start and end pair to `InputBox.ShowDate2`. Both ends
 * start at the same default.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;

namespace MjWpfForms
{
  /// <summary>
  /// InputBoxDateTermウィンドウのコードビハインド
  /// </summary>
  internal partial class InputBoxDateTermWindow : Window
  {
    public List<DateTime> InputResult { get { return listDateTime; } }
    /// <summary>
    /// Stays null until OK is clicked. `DialogResult` is set true only after this list is filled,
    /// so a confirmed dialog always has both dates.
    /// </summary>
    public List<DateTime> listDateTime;

    public InputBoxDateTermWindow(string _prompt, DateTime _default, string _title = "")
    {
      InitializeComponent();
      this.lblTitle.Content = _prompt;
      this.dpInputDateTerm.SelectedDate1 = _default;
      this.dpInputDateTerm.SelectedDate2 = _default;
      this.Title = _title;
    }

    private void Window_ContentRendered(object sender, System.EventArgs e)
    {
      this.dpInputDateTerm.Focus();
    }

    private void btnOK_Click(object sender, RoutedEventArgs e)
    {
      // Index 0 is the start (`SelectedDate1`) and index 1 the end (`SelectedDate2`). No ordering
      // between them is enforced.
      this.listDateTime = new List<DateTime>();
      this.listDateTime.Add(this.dpInputDateTerm.SelectedDate1);
      this.listDateTime.Add(this.dpInputDateTerm.SelectedDate2);
      this.DialogResult = true;
    }

    /// <summary>
    /// Makes Enter act as OK without passing the key on to the date control.
    /// </summary>
    private void dpInput_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Return)
      {
        e.Handled = true;
        // OK runs only when focus actually moves to the button. If `Focus` returns false, Enter is
        // swallowed and nothing happens.
        if (this.btnOK.Focus())
        {
          btnOK_Click(sender, e);
        }
      }
    }
  }
}
