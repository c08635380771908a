/*
 * Modal window that sends one HTTP request through its embedded WebBrowser control and reports the
 * outcome through public properties. On ContentRendered it dispatches on the mode given to its
 * constructor, builds a form-encoded POST body from the properties the caller set before
 * ShowDialog, and navigates the browser with that body. webBrowser1_LoadCompleted reads the page
 * text and extracts a value, either from JSON (the three SMS-service modes) or from an
 * "[ok]"-tagged key=value; reply (the point modes). It then sets m_sReturn and m_bSucc and raises
 * the close flag. A DispatcherTimer started on Loaded polls that flag and closes the window, which
 * ends the caller's ShowDialog.
 */
using System;
using System.Windows;
using System.Threading;
using MjLib;
using Newtonsoft.Json.Linq;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MjWpfForms.PhpBridge
{
    /// <summary>
    /// PhpBridgeWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    internal partial class PhpBridgeWindow : Window
    {
        /// <summary>
        /// At zero or less no timer is created, so the window then does not close itself after its
        /// request.
        /// </summary>
        public int TimerInterval { get; set; }
        /// <summary>
        /// When true, ContentRendered calls Close before it dispatches on the mode.
        /// </summary>
        public bool IsShowMoment { get; set; }
        public string m_sSmsId { get; set; }
        public string m_sSmsPwd { get; set; }
        public string m_sTitle { get; set; }
        public string m_sText { get; set; }
        public string m_sSmsFromHp { get; set; }
        public string m_sSmsHp { get; set; }
        /// <summary>
        /// Becomes true only when LoadCompleted extracts a non-empty value.
        /// </summary>
        public bool m_bSucc { get; set; }
        public int m_iPriceType { get; set; }
        public double m_dUsePoint { get; set; }
        public string m_sForeignkey { get; set; }
        public string m_sBigo { get; set; }
        /// <summary>
        /// Starts empty and stays empty unless a reply yields a value.
        /// </summary>
        public string m_sReturn { get; set; }
        public string m_sAppKind { get; set; }
        private DispatcherTimer m_Timer = null;
        private Control m_ControlCenter = null;
        /// <summary>
        /// Close flag shared by the request path and timer_Tick. It is set after a reply is
        /// handled, or on a failed text encoding.
        /// </summary>
        private bool m_bClose;
        private PhpBridgeDialog.PhpBridgeMode m_PhpMode;
        private bool m_MessageVisible;
        /// <summary>
        /// Chooses the reply parser in LoadCompleted. SmsSend, LmsSend and GetCurrentSmsPoint set
        /// it true, and the point-server methods leave it false.
        /// </summary>
        private bool m_bJsonYn;

        /// <summary>
        /// Sets defaults only. The caller assigns the request properties after construction, and
        /// they are first read in ContentRendered.
        /// </summary>
        public PhpBridgeWindow(bool bMessageVisible, PhpBridgeDialog.PhpBridgeMode ePhpMode)
        {
            InitializeComponent();
            m_bSucc = false;
            m_sReturn = string.Empty;
            // Used as pricetype by every point-server request whose caller does not set it, such
            // as the CUSTNUM, TOTALPOINT and EXPIRE lookups.
            m_iPriceType = 1;
            m_bClose = false;
            m_MessageVisible = bMessageVisible;
            m_PhpMode = ePhpMode;
            m_bJsonYn = false;
        }

        /// <summary>
        /// When called before showing, Loaded centres the window over this control by setting Left
        /// and Top.
        /// </summary>
        public void SetControlCenter(Control _ctl)
        {
            m_ControlCenter = _ctl;
        }

        #region Events

        /// <summary>
        /// Stops the timer so that no tick runs after closing has begun.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_Timer != null)
            {
                m_Timer.Stop();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Load Message Visible
            if (!m_MessageVisible)
            {
                // Hides the icon and the message text for the whole request.
                img1.Visibility = System.Windows.Visibility.Collapsed;
                txtMsg.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Set Center
            if (m_ControlCenter != null)
            {
                // PointToScreen returns device pixels, and TransformFromDevice converts them to
                // WPF units so that Left and Top line up on high-DPI screens.
                Point getPoint = m_ControlCenter.PointToScreen(new Point(0, 0));
                getPoint = PresentationSource.FromVisual(m_ControlCenter).CompositionTarget.TransformFromDevice.Transform(getPoint);
                Rect rect = new Rect(getPoint.X, getPoint.Y, m_ControlCenter.ActualWidth, m_ControlCenter.ActualHeight);
                // For example, a control at X 100 that is 400 wide, with a window 200 wide, gives
                // Left = 100 + (400 - 200) / 2 = 200.
                this.Left = rect.Left + ((rect.Width - this.ActualWidth) / 2);
                this.Top = rect.Top + ((rect.Height - this.ActualHeight) / 2);
            }

            // Set Timer
            if (TimerInterval > 0)
            {
                m_Timer = new DispatcherTimer();
                m_Timer.Interval = TimeSpan.FromMilliseconds(TimerInterval);
                m_Timer.Tick += new EventHandler(timer_Tick);
                m_Timer.Start();
            }
        }

        /// <summary>
        /// Polls the flag set by the request path. Closing here on the dispatcher thread ends the
        /// caller's ShowDialog.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (m_bClose == true)
            {
                Close();
            }
        }

        #endregion

        #region 중요 로직

        /// <summary>
        /// ContentRendered fires after the first render, so the request starts with the window
        /// already on screen.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            if (IsShowMoment == true)
            {
                Close();
            }

            if (m_PhpMode == PhpBridgeDialog.PhpBridgeMode.SMSSEND)
            {
                SmsSend();
            }
            else if(m_PhpMode == PhpBridgeDialog.PhpBridgeMode.LMSSEND)
            {
                LmsSend();
            }
            else if (m_PhpMode == PhpBridgeDialog.PhpBridgeMode.SMSPOINT)
            {
                GetCurrentSmsPoint();
            }
            else if (m_PhpMode == PhpBridgeDialog.PhpBridgeMode.CUSTNUM)
            {
                // The four point-server lookups share one endpoint and differ only by search type:
                // CUSTNUM 0, TOTALPOINT 1, EXPIRE 2, PRICE 3.
                GetTotalPoint(0);
            }
            else if (m_PhpMode == PhpBridgeDialog.PhpBridgeMode.TOTALPOINT)
            {
                GetTotalPoint(1);
            }
            else if (m_PhpMode == PhpBridgeDialog.PhpBridgeMode.EXPIRE)
            {
                GetTotalPoint(2);
            }
            else if (m_PhpMode == PhpBridgeDialog.PhpBridgeMode.PRICE)
            {
                GetTotalPoint(3);
            }
            else if (m_PhpMode == PhpBridgeDialog.PhpBridgeMode.USEPOINTSAVE)
            {
                UseTotalPointSave();
            }
        }

        /// <summary>
        /// Posts the short message through a browser navigation. The result arrives later in
        /// webBrowser1_LoadCompleted.
        /// </summary>
        private void SmsSend()
        {
            string url = @"http://psms.example/api/sms_send.php";
            string sPostData = string.Empty;
            string sHeaderType = string.Empty;
            string sUsign = string.Empty;
            string sCurTime = string.Empty;
            string sDetailText = string.Empty;

            // The body is percent-escaped UTF-8, so its bytes pass unchanged through the
            // Encoding.Default conversion below.
            sDetailText = DecodeStringByUTF8(m_sText);

            // An empty result covers both an empty message and an encoding exception. The window
            // then closes on the next tick and reports failure.
            if (sDetailText == "")
            {
                txtMsg.Text = "문자열 변환을 실패하였습니다.";
                m_sReturn = "";
                m_bSucc = false;
                m_bClose = true;
                return;
            }

            m_bJsonYn = true;//JSON 인지여부

            // Also returns the timestamp string that must be posted as ctime with the signature.
            sUsign = GetUserSign(m_sSmsPwd, out sCurTime);

            sPostData = "&uid=" + m_sSmsId;
            sPostData = sPostData + "&usign=" + sUsign;
            sPostData = sPostData + "&ctime=" + sCurTime;
            sPostData = sPostData + "&senddate=";
            sPostData = sPostData + "&phone=" + m_sSmsHp;
            sPostData = sPostData + "&callback=" + m_sSmsFromHp;
            sPostData = sPostData + "&msg=" + sDetailText;
            sPostData = sPostData + "&appcode=" + m_sAppKind;

            sHeaderType = "Content-Type: application/x-www-form-urlencoded\r\n";

            // Only msg, and title in LmsSend, are escaped. The other fields are converted as
            // given.
            byte[] D = System.Text.Encoding.Default.GetBytes(sPostData);

            // Navigate with post data issues a POST. The header is passed in raw "Name: value\r\n"
            // form.
            webBrowser1.Navigate(url, string.Empty, D, sHeaderType);
        }

        private void LmsSend()
        {
            string url = @"http://psms.example/api/lms_send.php";
            string sPostData = string.Empty;
            string sHeaderType = string.Empty;
            string sUsign = string.Empty;
            string sCurTime = string.Empty;
            string sTitle = string.Empty;
            string sDetailText = string.Empty;

            sDetailText = DecodeStringByUTF8(m_sText);

            if (sDetailText == "")
            {
                txtMsg.Text = "문자열 변환을 실패하였습니다.";
                m_sReturn = "";
                m_bSucc = false;
                m_bClose = true;
                return;
            }

            // The escape result for the title is not checked, so an empty title is posted as an
            // empty field.
            sTitle = DecodeStringByUTF8(m_sTitle);

            m_bJsonYn = true;//JSON 인지여부

            sUsign = GetUserSign(m_sSmsPwd, out sCurTime);

            sPostData = "&uid=" + m_sSmsId;
            sPostData = sPostData + "&usign=" + sUsign;
            sPostData = sPostData + "&ctime=" + sCurTime;
            sPostData = sPostData + "&senddate=";
            sPostData = sPostData + "&phone=" + m_sSmsHp;
            sPostData = sPostData + "&callback=" + m_sSmsFromHp;
            sPostData = sPostData + "&title=" + sTitle;
            sPostData = sPostData + "&msg=" + sDetailText;
            sPostData = sPostData + "&appcode=" + m_sAppKind;

            sHeaderType = "Content-Type: application/x-www-form-urlencoded\r\n";

            byte[] D = System.Text.Encoding.Default.GetBytes(sPostData);

            webBrowser1.Navigate(url, string.Empty, D, sHeaderType);
        }

        /// <summary>
        /// Requests the SMS balance with the same signed uid, usign and ctime fields as the send
        /// requests. The reply is parsed as JSON.
        /// </summary>
        private void GetCurrentSmsPoint()
        {
            string url = @"http://psms.example/api/get_cur_point.php";
            string sPostData = string.Empty;
            string sHeaderType = string.Empty;
            string sUsign = string.Empty;
            string sCurTime = string.Empty;

            m_bJsonYn = true;//JSON 인지여부

            sUsign = GetUserSign(m_sSmsPwd, out sCurTime);

            sPostData = "&uid=" + m_sSmsId + "&usign=" + sUsign + "&ctime=" + sCurTime;
            sHeaderType = "Content-Type: application/x-www-form-urlencoded\r\n"; 

            byte[] D = System.Text.Encoding.Default.GetBytes(sPostData);

            webBrowser1.Navigate(url, string.Empty, D, sHeaderType);
        }

        /// <summary>
        /// Signature = SHA1(time + SHA1(password)), where time is local yyyyMMddHHmmss. The same
        /// time string goes back through the out parameter.
        /// </summary>
        private string GetUserSign(string _sPwd, out string _sCurTiem)
        {
            _sCurTiem = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            _sPwd = Crypto.GetSHA1Hash(_sCurTiem + Crypto.GetSHA1Hash(_sPwd));
            return _sPwd;
        }

        /// <summary>
        /// Percent-escapes every UTF-8 byte, not only reserved ones, e.g. "A가" gives
        /// "%41%EA%B0%80". A null input throws inside GetBytes and gives "".
        /// </summary>
        private string DecodeStringByUTF8(string _sMsg)
        {
            string sResult = string.Empty;
            try
            {
                foreach (byte B in System.Text.Encoding.UTF8.GetBytes(_sMsg))
                {
                    // PadLeft keeps two hex digits for bytes below 0x10, e.g. 0x0A becomes "0A"
                    // rather than "A".
                    sResult = sResult + "%" + string.Format("{0:X}", int.Parse(B.ToString())).PadLeft(2, '0');
                }
            }
            catch (Exception E)
            {
                sResult = "";
            }
            return sResult;

        }

        /// <summary>
        /// Posts userId, the search type and m_iPriceType. m_bJsonYn stays false, so the reply goes
        /// through GetParmData.
        /// </summary>
        private void GetTotalPoint(int _itype)
        {
            string url = @"http://was.example/point/cashbasic.php";
            string sPostData = string.Empty;
            string sHeaderType = string.Empty;

            sPostData = "&userId=" + m_sSmsId + "&serchtype="+ _itype.ToString() + "&pricetype="+ m_iPriceType.ToString();
            sHeaderType = "Content-Type: application/x-www-form-urlencoded\r\n";

            byte[] D = System.Text.Encoding.Default.GetBytes(sPostData);

            string strtemp = string.Empty;
            strtemp = url;
            webBrowser1.Navigate(strtemp, string.Empty, D, sHeaderType);
        }

        /// <summary>
        /// Posts a usage record whose usetype is taken from m_iPriceType, the same field the
        /// lookups send as pricetype. The reply is parsed by GetParmData.
        /// </summary>
        private void UseTotalPointSave()
        {
            string url = @"http://was.example/point/usepointsave.php";
            string sPostData = string.Empty;
            string sHeaderType = string.Empty;

            sPostData = "&userId=" + m_sSmsId 
                       + "&usepoint=" + m_dUsePoint.ToString() 
                       + "&usetype=" + m_iPriceType.ToString()
                       + "&foreignkey=" + m_sForeignkey
                       + "&bigo=" + m_sBigo;

            sHeaderType = "Content-Type: application/x-www-form-urlencoded\r\n";

            byte[] D = System.Text.Encoding.Default.GetBytes(sPostData);

            string strtemp = string.Empty;
            strtemp = url;
            webBrowser1.Navigate(strtemp, string.Empty, D, sHeaderType);
        }
        /// <summary>
        /// Runs after the posted request's page has loaded. The COM document is read through
        /// dynamic to get its text.
        /// </summary>
        private void webBrowser1_LoadCompleted(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            string sParam = string.Empty;
            string sMsg = string.Empty;

            dynamic domElement = (dynamic)webBrowser1.Document;

            string result = domElement.documentElement.InnerText;

            if (m_bJsonYn == false)
            {
                sParam = GetParmData(result, "[ok]");
            }
            else
            {
                try
                {
                    JObject json = JObject.Parse(result);

                    // A JSON reply needs at least two top-level properties. Then "cd" must be "0",
                    // and "pt" is the result, e.g. {"cd":0,"pt":1500} gives "1500".
                    if (((JContainer)json).Count < 2)
                    {
                        sParam = "";
                    }
                    else
                    {
                        if (json["cd"].ToString() != "0")
                        {
                            sParam = "";
                        }
                        else
                        {
                            sParam = json["pt"].ToString();
                        }
                    }
                }
                catch (Exception E)
                {
                    // Invalid JSON or a missing "cd" or "pt" throws here, which leaves the result
                    // empty.
                    sParam = "";
                }
            }

            if (sParam == "")
            {
                // On failure the raw page text is shown in place of a message.
                txtMsg.Text = result;
                m_bSucc = false;
            }
            else
            {
                switch (m_PhpMode)
                {
                    case PhpBridgeDialog.PhpBridgeMode.SMSSEND:
                        sMsg = Properties.Resources.Str058;
                        break;
                    case PhpBridgeDialog.PhpBridgeMode.SMSPOINT:
                        sMsg = Properties.Resources.Str059;
                        break;
                    case PhpBridgeDialog.PhpBridgeMode.CUSTNUM:
                        sMsg = Properties.Resources.Str060;
                        break;
                    case PhpBridgeDialog.PhpBridgeMode.TOTALPOINT:
                        sMsg = Properties.Resources.Str061;
                        break;
                    case PhpBridgeDialog.PhpBridgeMode.EXPIRE:
                        sMsg = Properties.Resources.Str062;
                        break;
                    case PhpBridgeDialog.PhpBridgeMode.PRICE:
                        sMsg = Properties.Resources.Str063;
                        break;
                    case PhpBridgeDialog.PhpBridgeMode.USEPOINTSAVE:
                        sMsg = Properties.Resources.Str064;
                        break;
                    case PhpBridgeDialog.PhpBridgeMode.LMSSEND:
                        sMsg = Properties.Resources.Str058;
                        break;
                }

                txtMsg.Text = sMsg;
                // The value is passed back unparsed. The static callers decide whether to convert
                // it to a number.
                m_sReturn = sParam;
                m_bSucc = true;
            }
            // Set on success and failure alike, so the next timer tick closes the window.
            m_bClose = true;
        }

        /// <summary>
        /// Returns "" unless sKey appears and a '=' is followed later by a ';'. The '=' is searched
        /// from the start of the text, not after the key.
        /// </summary>
        private string GetParmData(string sParam, string sKey)
        {
            if (sParam.IndexOf(sKey) == -1)
            {
                return "";
            }
            int idxA = sParam.IndexOf("=");
            if (idxA == -1)
            {
                return "";
            }
            int idxB = sParam.IndexOf(";", idxA + 1);
            if (idxB == -1)
            {
                return "";
            }
            // For example, "[ok]point=1200;" gives "1200": the text after the '=' and up to, but
            // not including, the ';'.
            return sParam.Substring(idxA + 1, idxB - idxA - 1);
        }
        #endregion
    }
}
