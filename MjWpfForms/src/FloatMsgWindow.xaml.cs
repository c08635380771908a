/*
 * Modal message window used by `FloatMsg` when `_bPosShow` is false. It works like the positional
 * window but has no confirmation button. Callers set the properties, and optionally
 * `SetControlCenter`, before showing it. `Loaded` fills the text, centres over the control when
 * one is set, and starts a timer whose first tick closes the window. `IsShowMoment` closes it once
 * content renders. `Closing` stops the timer.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Threading;

namespace MjWpfForms
{
  internal partial class FloatMsgWindow : Window
  {
    public int TimerInterval { get; set; }
    public string MessageText { get; set; }
    public bool IsShowMoment { get; set; }

    private DispatcherTimer m_Timer;

    private System.Windows.Controls.Control m_ControlCenter;

    public FloatMsgWindow()
    {
      this.InitializeComponent();
    }

    public void SetControlCenter(System.Windows.Controls.Control _ctl)
    {
      m_ControlCenter = _ctl;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      this.txtMsg.Text = this.MessageText;

      //中央ﾎﾟｼﾞｼｮﾝｺﾝﾄﾛｰﾙがあるならば、ここで位置調整をする。
      if (m_ControlCenter != null)
      {
        // Converts the control's top-left corner from device pixels to device-independent units,
        // the unit that `Left` and `Top` use.
        Point pt = m_ControlCenter.PointToScreen(new Point(0, 0));
        pt = PresentationSource.FromVisual(m_ControlCenter).CompositionTarget.TransformFromDevice.Transform(pt);
        Rect rtSrc = new Rect(pt.X, pt.Y, m_ControlCenter.ActualWidth, m_ControlCenter.ActualHeight);

        // Same centring as the positional window: Left = control left + (control width - window
        // width) / 2.
        this.Left = rtSrc.Left + (rtSrc.Width - this.ActualWidth) / 2;
        this.Top = rtSrc.Top + (rtSrc.Height - this.ActualHeight) / 2;
      }

      // At 0 no timer starts, and this window has no button, so it stays open until something else
      // closes it.
      if (this.TimerInterval > 0)
      {
        m_Timer = new DispatcherTimer();
        m_Timer.Interval = TimeSpan.FromMilliseconds(this.TimerInterval);
        m_Timer.Tick += new EventHandler(timer_Tick);
        m_Timer.Start();
      }
    }

    private void timer_Tick(object sender, EventArgs e)
    {
      this.Close();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
      if (m_Timer != null)
        m_Timer.Stop();
    }

    private void Window_ContentRendered(object sender, EventArgs e)
    {
      // Closes right after the first render, so `ShowMoment` returns almost at once.
      if (IsShowMoment)
        Close();
    }

  }
}
