/*
 * Shows a short message in a modal window that closes by itself. Each overload picks the window by
 * `_bPosShow`: `FloatMsgPosWindow` when true, `FloatMsgWindow` otherwise. The overloads differ
 * only in placement: centred on an owner window, over a control, or on the screen. `_iDelay_Time`
 * reaches only the positional window. The plain window always closes after `DELAY_TIME`. Every
 * call blocks in `ShowDialog` until the window closes, so the caller resumes only after the
 * message is gone.
 */
using System.Windows;
using System.Windows.Controls;

namespace MjWpfForms
{
  public static class FloatMsg
  {
    /// <summary>
    /// Auto-close time in milliseconds for `FloatMsgWindow`, used by every overload whatever
    /// `_iDelay_Time` holds.
    /// </summary>
    const int DELAY_TIME = 500;

    /// <summary>
    /// Centres over `_ownerWindow`, and `CenterOwner` needs `Owner` set to do so. With `_bPosShow`
    /// true and `_iDelay_Time` 0 no timer starts, and the window waits for its confirmation button
    /// instead.
    /// </summary>
    public static void Show(string _msg, Window _ownerWindow, bool _bPosShow = false, int _iDelay_Time = 1000)
    {
      if (_bPosShow)
      {
        FloatMsgPosWindow winMsg = new FloatMsgPosWindow
                  {
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    MessageText = _msg,
                    TimerInterval = _iDelay_Time,
                    Owner = _ownerWindow
                  };
        // Blocks until the window closes, either on its timer tick or, at interval 0, through its
        // button.
        winMsg.ShowDialog();
      }
      else
      {
        FloatMsgWindow winMsg = new FloatMsgWindow
                                  {
                                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                                    MessageText = _msg,
                                    TimerInterval = DELAY_TIME,
                                    Owner = _ownerWindow
                                  };
        winMsg.ShowDialog();
      }
    }

    /// <summary>
    /// Places the message over a control rather than a window, and sets no `Owner`.
    /// </summary>
    public static void Show(string _msg, Control _ctl, bool _bPosShow = false, int _iDelay_Time = 1000)
    {
      // A control that is not visible gets no message, and the positioning in the window's
      // `Loaded` handler is never reached for it.
      if (!_ctl.IsVisible)
        return;

      if (_bPosShow)
      {
        // `Manual` keeps WPF from overriding the `Left` and `Top` that the window computes from
        // the control when it loads.
        FloatMsgPosWindow winMsg = new FloatMsgPosWindow
                  {
                    WindowStartupLocation = WindowStartupLocation.Manual,
                    MessageText = _msg,
                    TimerInterval = _iDelay_Time
                  };
        // Must come before `ShowDialog`, because the window reads the control in its `Loaded`
        // handler.
        winMsg.SetControlCenter(_ctl);
        winMsg.ShowDialog();
      }
      else
      {
        FloatMsgWindow winMsg = new FloatMsgWindow
                                  {
                                    WindowStartupLocation = WindowStartupLocation.Manual,
                                    MessageText = _msg,
                                    TimerInterval = DELAY_TIME
                                  };
        winMsg.SetControlCenter(_ctl);
        winMsg.ShowDialog();
      }
    }

    /// <summary>
    /// Centres on the screen and has no owner.
    /// </summary>
    public static void Show(string _msg, bool _bPosShow = false, int _iDelay_Time = 1000)
    {
      if (_bPosShow)
      {
        FloatMsgPosWindow winMsg = new FloatMsgPosWindow
                  {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    MessageText = _msg,
                    TimerInterval = _iDelay_Time
                  };
        winMsg.ShowDialog();
      }
      else
      {
        FloatMsgWindow winMsg = new FloatMsgWindow
                                  {
                                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                                    MessageText = _msg,
                                    TimerInterval = DELAY_TIME
                                  };
        winMsg.ShowDialog();
      }
    }

    /// <summary>
    /// Opens an empty plain window with `IsShowMoment` set, which closes as soon as its content
    /// renders. No `TimerInterval` is set, so it stays 0 and no timer starts. The call returns
    /// right after that first render.
    /// </summary>
    public static void ShowMoment()
    {
      FloatMsgWindow winMsg = new FloatMsgWindow
                                {
                                  WindowStartupLocation = WindowStartupLocation.CenterScreen,
                                  IsShowMoment = true
                                };
      winMsg.ShowDialog();
    }
  }
}
