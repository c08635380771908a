using System.Windows;

namespace MjWpfForms
{
  /// <summary>
  /// Shows the loading window with a message without blocking; the caller must call Close when the
  /// work ends.
  /// </summary>
  public class WaitDialog
  {
    LoadingWindow m_win;

    public WaitDialog(Window _owner, string _message)
    {
      m_win = new LoadingWindow(_message, null);
      m_win.Owner = _owner;
      m_win.Show();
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
