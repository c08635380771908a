/*
 * Shows a non-modal loading window and closes it on request.
 */
using System.Windows;

namespace MjWpfForms
{
  public class LoadingDialog
  {
    LoadingWindow m_win;

    public LoadingDialog(Window _owner)
    {
      m_win = new LoadingWindow();
      m_win.Owner = _owner;
      // `Show` is non-modal, so the constructor returns at once while the window stays up.
      m_win.Show();
    }

    public void Close()
    {
      // Clearing the field makes repeated `Close` calls do nothing.
      if (m_win != null)
      {
        m_win.Close();
        m_win = null;
      }
    }
  }
}
