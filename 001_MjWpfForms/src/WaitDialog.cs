using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MjWpfForms
{
  /// <summary>
  /// Shows a wait message over the owner without blocking while the caller works on the same thread;
  /// the caller must call Close when the work ends.
  /// </summary>
  public class WaitDialog
  {
    Window m_win;

    public WaitDialog(Window _owner, string _message)
    {
      StackPanel panel = new StackPanel { Margin = new Thickness(20) };
      panel.Children.Add(new TextBlock { Text = _message, TextWrapping = TextWrapping.Wrap, MaxWidth = 360, Margin = new Thickness(0, 0, 0, 10) });
      panel.Children.Add(new ProgressBar { Height = 12, IsIndeterminate = true });

      m_win = new Window
      {
        Content = new Border { BorderBrush = System.Windows.Media.Brushes.Gray, BorderThickness = new Thickness(1), Child = panel },
        Owner = _owner,
        WindowStyle = WindowStyle.None,
        ResizeMode = ResizeMode.NoResize,
        SizeToContent = SizeToContent.WidthAndHeight,
        WindowStartupLocation = _owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
        ShowInTaskbar = false,
      };
      m_win.Show();

      // The caller keeps the thread busy next, so the window is drawn before returning.
      m_win.Dispatcher.Invoke(DispatcherPriority.Render, new Action(() => { }));
    }

    public void Close()
    {
      // Close can be called more than once, because later calls do nothing.
      if (m_win != null)
      {
        m_win.Close();
        m_win = null;
      }
    }
  }
}
