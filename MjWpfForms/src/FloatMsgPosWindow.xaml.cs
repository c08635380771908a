/*
 * Modal message window used when `FloatMsg` is called with `_bPosShow` true. Callers set the
 * properties, and optionally `SetControlCenter`, before showing it. `Loaded` shows the text,
 * centres over the control if there is one, and starts a timer whose first tick closes the window.
 * When content renders, `IsShowMoment` closes it at once, while a zero `TimerInterval` reveals
 * `dckYes` so `btnYes` can close it. `Closing` stops the timer.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Threading;

namespace MjWpfForms
{
  internal partial class FloatMsgPosWindow : Window
  {
    public int TimerInterval { get; set; }
    public string MessageText { get; set; }
    public bool IsShowMoment { get; set; }

    private DispatcherTimer m_Timer;

    /// <summary>
    /// Control to centre over. It stays null when the window is placed by `WindowStartupLocation`
    /// instead.
    /// </summary>
    private System.Windows.Controls.Control m_ControlCenter;

    public FloatMsgPosWindow()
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
        // `PointToScreen` gives device pixels, while `Left` and `Top` are in device-independent
        // units, so the point is converted back. For example, at 150% scaling a device point
        // (300,150) becomes (200,100).
        Point pt = m_ControlCenter.PointToScreen(new Point(0, 0));
        pt = PresentationSource.FromVisual(m_ControlCenter).CompositionTarget.TransformFromDevice.Transform(pt);
        Rect rtSrc = new Rect(pt.X, pt.Y, m_ControlCenter.ActualWidth, m_ControlCenter.ActualHeight);

        // Centring: a control at x=200 that is 200 wide, holding a window 100 wide, gives Left =
        // 200 + (200-100)/2 = 250.
        this.Left = rtSrc.Left + (rtSrc.Width - this.ActualWidth) / 2;
        this.Top = rtSrc.Top + (rtSrc.Height - this.ActualHeight) / 2;
      }

      // Only a positive interval starts the timer. At 0 the window stays open until the button is
      // clicked.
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
      // The first tick closes the window, so the timer never fires a second time.
      this.Close();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
      // `m_Timer` is null when no interval was set, hence the check.
      if (m_Timer != null)
        m_Timer.Stop();
    }

    private void Window_ContentRendered(object sender, EventArgs e)
    {
      if (IsShowMoment)
      {
        Close();
      }
      // With no timer running, the button is the only built-in way to close the window.
      if (TimerInterval == 0)
      {
        dckYes.Visibility = Visibility.Visible;
      }
    }

    private void btnYes_Click(object sender, RoutedEventArgs e)
    {
      Close();
    }
  }
}
