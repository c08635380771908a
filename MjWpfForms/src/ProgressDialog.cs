using System.Windows;
using System.Windows.Controls;

namespace MjWpfForms
{
  /// <summary>
  /// Shows the loading window with a message and a progress bar without blocking: Show with the
  /// number of steps, Increase after each step, Close when the work ends.
  /// </summary>
  public class ProgressDialog
  {
    LoadingWindow m_win;
    ProgressBar m_bar;

    public void Show(Window _owner, string _message, double _maximum)
    {
      m_bar = new ProgressBar { Maximum = _maximum };
      m_win = new LoadingWindow(_message, m_bar);
      m_win.Owner = _owner;
      m_win.Show();
      m_win.Render();
    }

    public void Increase()
    {
      m_bar.Value++;
      m_win.Render();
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
