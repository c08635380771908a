/*
 * Static entry points that each open a modal PhpBridgeWindow in one mode, copy their arguments
 * into it, block on ShowDialog until the window closes itself, and then read the window's m_bSucc
 * and m_sReturn back to the caller. Arguments pass first through a private MyParameters holder and
 * then onto the window's properties, which the window reads only once its content has rendered.
 * FillPoint takes a separate path with no window: it builds a signed, URL-encoded token and sends
 * it in one synchronous GET. Every window-based call sets the window's timer interval to
 * DELAY_TIME, because that timer is what lets the window close itself once its request has
 * finished.
 */
using System;
using System.Net;
using System.Text;
using System.Windows;
using Microsoft.Win32;
using MjLib;
using MjLib.DB;

namespace MjWpfForms.PhpBridge
{
    /// <summary>
    /// Class for Using My Provide Library
    /// </summary>
    public class PhpBridgeDialog
    {
        /// <summary>
        /// 대기 시간
        /// </summary>
        private const int DELAY_TIME = 500;
        /// <summary>
        /// The UTF-8 bytes of this value are the HMAC-SHA256 key in CreateHmac, which signs each
        /// FillPoint token.
        /// </summary>
        private const string SECRET_KEY = "YOUR_SECRET_KEY";

        /// <summary>
        /// 소문자 php mode
        /// </summary>
        public enum PhpBridgeMode
        {
            /// <summary>
            /// These numbers are not posted anywhere. The window maps CUSTNUM, TOTALPOINT, EXPIRE
            /// and PRICE to search types 0 to 3 by itself, and it uses the mode to pick the success
            /// message.
            /// </summary>
            SMSSEND = 0,
            SMSPOINT = 1,
            CUSTNUM = 2,
            TOTALPOINT  = 3    ,
            EXPIRE = 4,
            PRICE = 5,
            USEPOINTSAVE = 6,
            /// <summary>
            /// LMSSEND shows the same success message as SMSSEND.
            /// </summary>
            LMSSEND = 7
        }

        /// <summary>
        /// 04-22 습관에 게시된 web post 방식 구현
        /// </summary>
        public static bool SmsSend(System.Windows.Window _owner, string _smsid, string _smspwd, string _text, string _smsfromhp, string _smshp, string _sappkind, out long _lReturn,bool _MessageVisible = true)
        {
            // The window's properties, not MyParameters, are what the window reads in its
            // ContentRendered handler, so every value used must be copied across below.
            MyParameters myParameters = new MyParameters();
            myParameters.Owner = _owner;
            myParameters.SmsId = _smsid;
            myParameters.SmsPwd = _smspwd;
            myParameters.Text = _text;
            myParameters.SmsFromHp = _smsfromhp;
            myParameters.SmsHp= _smshp;
            // The mode fixes which request the window sends and how it parses the reply.
            PhpBridgeWindow phpWindow = new PhpBridgeWindow(_MessageVisible, PhpBridgeMode.SMSSEND);
            phpWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            phpWindow.m_sSmsId = myParameters.SmsId;
            phpWindow.m_sSmsPwd = myParameters.SmsPwd;
            phpWindow.m_sText = myParameters.Text;
            phpWindow.m_sSmsFromHp = myParameters.SmsFromHp;
            phpWindow.m_sSmsHp = myParameters.SmsHp;
            // With a positive interval the window starts its close-polling timer on Loaded. With
            // zero or less, nothing closes the window after the request.
            phpWindow.TimerInterval = DELAY_TIME;
            phpWindow.m_sAppKind = _sappkind;
            phpWindow.Owner = _owner;
            // Blocks until the first timer tick after the window has raised its close flag,
            // whether for a handled reply or for a failed text encoding.
            phpWindow.ShowDialog();
            if (phpWindow.m_sReturn == "" || phpWindow.m_sReturn == string.Empty)
            {
                _lReturn = 0;
            }
            else
            {
                // A non-empty return is the "pt" value from the JSON reply and must be a whole
                // number for long.Parse, e.g. "1500" gives 1500.
                _lReturn = long.Parse(phpWindow.m_sReturn);
            }
            // A false result comes with _lReturn 0. It covers a failed text encoding, an
            // unparsable reply, or a reply whose "cd" is not "0".
            return phpWindow.m_bSucc;
        }

        /// <summary>
        /// 04-22 습관에 게시된 장문 web post 방식 구현
        /// </summary>
        public static bool LmsSend(System.Windows.Window _owner, string _smsid, string _smspwd, string _title, string _text, string _smsfromhp, string _smshp, string _sappkind, out long _lReturn, bool _MessageVisible = true)
        {
            MyParameters myParameters = new MyParameters();
            myParameters.Owner = _owner;
            myParameters.SmsId = _smsid;
            myParameters.SmsPwd = _smspwd;
            myParameters.Title = _title;
            myParameters.Text = _text;
            myParameters.SmsFromHp = _smsfromhp;
            myParameters.SmsHp = _smshp;
            // The LMS request adds a title field to the same fields the SMS request sends.
            PhpBridgeWindow phpWindow = new PhpBridgeWindow(_MessageVisible, PhpBridgeMode.LMSSEND);
            phpWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            phpWindow.m_sSmsId = myParameters.SmsId;
            phpWindow.m_sSmsPwd = myParameters.SmsPwd;
            // The window percent-escapes the title like the body, but an empty escape result for
            // the title does not stop the send.
            phpWindow.m_sTitle = myParameters.Title;
            phpWindow.m_sText = myParameters.Text;
            phpWindow.m_sSmsFromHp = myParameters.SmsFromHp;
            phpWindow.m_sSmsHp = myParameters.SmsHp;
            phpWindow.TimerInterval = DELAY_TIME;
            phpWindow.m_sAppKind = _sappkind;
            phpWindow.Owner = _owner;
            phpWindow.ShowDialog();
            if (phpWindow.m_sReturn == "" || phpWindow.m_sReturn == string.Empty)
            {
                _lReturn = 0;
            }
            else
            {
                _lReturn = long.Parse(phpWindow.m_sReturn);
            }
            return phpWindow.m_bSucc;
        }

        /// <summary>
        /// Asks the SMS service for the remaining point balance. The window signs the request with
        /// a time-based hash of _smspwd.
        /// </summary>
        public static bool GetSmsPoint(System.Windows.Window _owner, string _smsid, string _smspwd, out long _lReturn, bool _MessageVisible = true)
        {
            MyParameters myParameters = new MyParameters();
            myParameters.Owner = _owner;
            myParameters.SmsId = _smsid;
            myParameters.SmsPwd = _smspwd;
            PhpBridgeWindow phpWindow = new PhpBridgeWindow(_MessageVisible, PhpBridgeMode.SMSPOINT);
            phpWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            phpWindow.m_sSmsId = myParameters.SmsId;
            phpWindow.m_sSmsPwd = myParameters.SmsPwd;
            phpWindow.m_sText = myParameters.Text;
            phpWindow.m_sSmsHp = myParameters.SmsHp;
            phpWindow.TimerInterval = DELAY_TIME;
            phpWindow.Owner = _owner;
            phpWindow.ShowDialog();
            if (phpWindow.m_sReturn == "" || phpWindow.m_sReturn == string.Empty)
            {
                _lReturn = 0;
            }
            else
            {
                _lReturn = long.Parse(phpWindow.m_sReturn);
            }
            return phpWindow.m_bSucc;
        }

        /// <summary>
        /// Point-server lookup with search type 0. The reply text is returned as-is, without
        /// parsing.
        /// </summary>
        public static bool GetBizNumFromUserID(System.Windows.Window _owner, string _smsid, out string _sReturn, bool _MessageVisible = true)
        {
            MyParameters myParameters = new MyParameters();
            myParameters.Owner = _owner;
            myParameters.SmsId = _smsid;
            PhpBridgeWindow phpWindow = new PhpBridgeWindow(_MessageVisible, PhpBridgeMode.CUSTNUM);
            phpWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            phpWindow.m_sSmsId = myParameters.SmsId;
            phpWindow.TimerInterval = DELAY_TIME;
            phpWindow.Owner = _owner;
            phpWindow.ShowDialog();
            // For point-server modes this is the text between the first '=' and the next ';' of a
            // reply containing "[ok]", or empty.
            _sReturn = phpWindow.m_sReturn;
            return phpWindow.m_bSucc;
        }

        /// <summary>
        /// Point-server lookup with search type 1. The extracted text must be a whole number, or
        /// long.Parse throws.
        /// </summary>
        public static bool GetCurTotalPoint(System.Windows.Window _owner, string _smsid, out long _lReturn, bool _MessageVisible = true)
        {
            MyParameters myParameters = new MyParameters();
            myParameters.Owner = _owner;
            myParameters.SmsId = _smsid;
            PhpBridgeWindow phpWindow = new PhpBridgeWindow(_MessageVisible, PhpBridgeMode.TOTALPOINT);
            phpWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            phpWindow.m_sSmsId = myParameters.SmsId;
            phpWindow.TimerInterval = DELAY_TIME;
            phpWindow.Owner = _owner;
            phpWindow.ShowDialog();
            if (phpWindow.m_sReturn == "" || phpWindow.m_sReturn == string.Empty)
            {
                _lReturn = 0;
            }
            else
            {
                _lReturn = long.Parse(phpWindow.m_sReturn);
            }
            return phpWindow.m_bSucc;
        }

        /// <summary>
        /// Point-server lookup with search type 2. The text is returned without any date parsing.
        /// </summary>
        public static bool GetExpireDate(System.Windows.Window _owner, string _smsid, out string _sReturn, bool _MessageVisible = true)
        {
            MyParameters myParameters = new MyParameters();
            myParameters.Owner = _owner;
            myParameters.SmsId = _smsid;
            PhpBridgeWindow phpWindow = new PhpBridgeWindow(_MessageVisible, PhpBridgeMode.EXPIRE);
            phpWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            phpWindow.m_sSmsId = myParameters.SmsId;
            phpWindow.TimerInterval = DELAY_TIME;
            phpWindow.Owner = _owner;
            phpWindow.ShowDialog();
            _sReturn = phpWindow.m_sReturn;
            return phpWindow.m_bSucc;
        }

        /// <summary>
        /// Point-server lookup with search type 3.
        /// </summary>
        public static bool GetPrice(System.Windows.Window _owner, string _smsid, int _pricetype, out string _sReturn, bool _MessageVisible = true)
        {
            MyParameters myParameters = new MyParameters();
            myParameters.Owner = _owner;
            myParameters.SmsId = _smsid;
            myParameters.PriceType = _pricetype;
            PhpBridgeWindow phpWindow = new PhpBridgeWindow(_MessageVisible, PhpBridgeMode.PRICE);
            phpWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            phpWindow.m_sSmsId = myParameters.SmsId;
            // This replaces the window's default price type of 1 and is posted as the pricetype
            // field.
            phpWindow.m_iPriceType = myParameters.PriceType;
            phpWindow.TimerInterval = DELAY_TIME;
            phpWindow.Owner = _owner;
            phpWindow.ShowDialog();
            _sReturn = phpWindow.m_sReturn;
            return phpWindow.m_bSucc;
        }

        /// <summary>
        /// Posts one point-use record, with the amount, the type, a linking key and a remark.
        /// </summary>
        public static bool UseTotalPointSave(System.Windows.Window _owner, string _smsid, double _usepoint, int _pricetype, string _foreignkey, string _bigo, out string _sReturn, bool _MessageVisible = true)
        {
            MyParameters myParameters = new MyParameters();
            myParameters.Owner = _owner;
            myParameters.SmsId = _smsid;
            myParameters.UsePoint = _usepoint;
            myParameters.PriceType = _pricetype;
            myParameters.ForeignKey = _foreignkey;
            myParameters.Bigo = _bigo;

            PhpBridgeWindow phpWindow = new PhpBridgeWindow(_MessageVisible, PhpBridgeMode.USEPOINTSAVE);
            phpWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            phpWindow.m_sSmsId = myParameters.SmsId;
            // The window formats this double with the current culture's ToString when it posts it.
            phpWindow.m_dUsePoint = myParameters.UsePoint;
            phpWindow.m_iPriceType = myParameters.PriceType;
            phpWindow.m_sForeignkey = myParameters.ForeignKey;
            phpWindow.m_sBigo = myParameters.Bigo;
            phpWindow.TimerInterval = DELAY_TIME;
            phpWindow.Owner = _owner;
            phpWindow.ShowDialog();
            _sReturn = phpWindow.m_sReturn;
            return phpWindow.m_bSucc;
        }

        /// <summary>
        /// Returns true only when the trimmed response body equals "ok", ignoring case. Any other
        /// body gives false.
        /// </summary>
        public static bool FillPoint(string _sLoginId, double _dPoint, int _iType)
        {
            bool bResult = false;
            string sToken = CreateToken(_sLoginId, _dPoint, _iType);
            // CreateToken has already URL-encoded the token, so it is appended unchanged.
            string sUrl = "https://points.example/point/cash_token.php?token=" + sToken;

            try
            {
                var req = (HttpWebRequest)WebRequest.Create(sUrl);
                req.Method = "GET";
                // The timeout is 3000 ms. A timeout, an error status (GetResponse throws
                // WebException) or any other exception lands in the catch and gives false.
                req.Timeout = 3000;
                using (var res = (HttpWebResponse)req.GetResponse())
                using (var sr = new System.IO.StreamReader(res.GetResponseStream(), Encoding.UTF8))
                {
                    string result = sr.ReadToEnd().Trim();
                    bResult = result.Equals("ok", StringComparison.OrdinalIgnoreCase);
                }
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Builds loginId|point|type|expiry, signs that exact string, adds the signature after one
        /// more '|' and URL-encodes the whole. For example, login "u1", point 10 and type 2 give
        /// "u1|10|2|&lt;expiry&gt;|&lt;signature&gt;" before encoding.
        /// </summary>
        private static string CreateToken(string _sLoginId, double _dPoint, int _iType)
        {
            // UTC 기준 만료시간 (예: 1분 뒤)
            long expire = ToUnixTimeSeconds(DateTime.UtcNow.AddMinutes(1));

            // The signature covers these exact characters. _dPoint.ToString() follows the current
            // culture, so 10.5 may be written "10,5".
            string payload = _sLoginId + "|" + _dPoint.ToString() + "|" + _iType.ToString() + "|" + expire.ToString();
            string sign = CreateHmac(payload);

            // UrlEncode escapes the '|' separators and the '+', '/' and '=' of the Base64
            // signature, so the token stays a single query value.
            return System.Web.HttpUtility.UrlEncode(payload + "|" + sign);
        }

        /// <summary>
        /// Seconds since the Unix epoch for a UTC time. The caller passes UtcNow plus one minute.
        /// </summary>
        private static long ToUnixTimeSeconds(DateTime utc)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 on a double rounds to the nearest second (ties to even) instead of
            // truncating.
            return Convert.ToInt64((utc - epoch).TotalSeconds);
        }

        /// <summary>
        /// HMAC-SHA256 over the UTF-8 payload, returned as a 44-character Base64 string for the
        /// 32-byte hash.
        /// </summary>
        private static string CreateHmac(string data)
        {
            byte[] key = Encoding.UTF8.GetBytes(SECRET_KEY);
            byte[] msg = Encoding.UTF8.GetBytes(data);

            using (var h = new System.Security.Cryptography.HMACSHA256(key))
            {
                return Convert.ToBase64String(h.ComputeHash(msg));
            }
        }

        #region Private Class
        /// <summary>
        /// My Parameters
        /// </summary>
        private class MyParameters
        {
            /// <summary>
            /// Each entry point fills this holder and then copies the values onto the window. Owner
            /// is also set on the window directly.
            /// </summary>
            public System.Windows.Window Owner; // Required

            // Custom parameters
            public string SmsId;
            public string SmsPwd;
            public string Title;
            public string Text;
            public string SmsFromHp;
            public string SmsHp;
            /// <summary>
            /// Defaults to 0 here, but only GetPrice and UseTotalPointSave copy it to the window.
            /// Other modes keep the window's default of 1.
            /// </summary>
            public int PriceType;
            public double UsePoint;
            public string ForeignKey;
            public string Bigo;
        }
        #endregion
    }
}
