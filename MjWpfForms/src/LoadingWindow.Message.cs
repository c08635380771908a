using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MjWpfForms
{
  /// <summary>
  /// The loading window with a message under the picture (WaitDialog), and a progress bar under the
  /// message when one is given (ProgressDialog).
  /// </summary>
  internal partial class LoadingWindow
  {
    public LoadingWindow(string _message, ProgressBar _bar) : this()
    {
      Width = 240;
      Height = double.NaN;
      SizeToContent = SizeToContent.Height;

      Grid grid = (Grid)Content;
      grid.Children.Remove(wfhPicture);
      wfhPicture.Width = wfhPicture.Height = 120;

      StackPanel panel = new StackPanel { Margin = new Thickness(10) };
      panel.Children.Add(wfhPicture);
      panel.Children.Add(new TextBlock { Text = _message, TextWrapping = TextWrapping.Wrap, TextAlignment = TextAlignment.Center, Margin = new Thickness(0, 6, 0, 0) });
      if (_bar != null)
      {
        _bar.Height = 12;
        _bar.Margin = new Thickness(0, 6, 0, 0);
        panel.Children.Add(_bar);
      }
      grid.Children.Add(panel);
    }

    /// <summary>
    /// Draws the window now: the callers keep the thread busy while it is shown, so it would not be
    /// drawn until they end.
    /// </summary>
    public void Render()
    {
      Dispatcher.Invoke(DispatcherPriority.Render, new Action(() => { }));
    }
  }
}
