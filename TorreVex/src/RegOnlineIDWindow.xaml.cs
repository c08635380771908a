/*
 * Signs the user in against an online account service and, on success, hands the accepted ID back
 * through m_sLogId with DialogResult true. btnLogin_Click runs the local checks in isValid first.
 * It then calls IsLoginOk, which posts the ID and password through GetRegistrationInfo and maps
 * the server's reply to success, a retryable failure, or closing the window. Failed attempts
 * accumulate in m_iTryLoginCount, and the third one closes the window. Window_Loaded picks a
 * language-specific background image and colours the bottom panel.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TorreVex
{
    /// <summary>
    /// RegOnlineIDWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RegOnlineIDWindow : Window
    {
        #region FIELDS AND PROPERTIES

        /// <summary>
        /// Counts failed server logins for the life of the window. It is only ever incremented, so
        /// three failures in total end the dialog, not three in a row.
        /// </summary>
        private int m_iTryLoginCount;

        /// <summary>
        /// Stays empty until a login succeeds; the caller reads it after ShowDialog returns true.
        /// </summary>
        public string m_sLogId { get; set; }

        #endregion

        public RegOnlineIDWindow()
        {
            InitializeComponent();
            this.m_sLogId = "";
        }

        #region METHODS

        /// <summary>
        /// Holds the image folder currently in use, so ChangeCultureImage can skip reloading when
        /// the folder is unchanged.
        /// </summary>
        string m_imageRoot = "/Images/";

        /// <summary>
        /// 윈도우 로딩 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ChangeCultureImage(TorreVex.Properties.Settings.Default.Language);

            // 로그인 창 하단 초록색 배경 처리
            System.Windows.Media.Brush brush;
            var converter = new BrushConverter();
            brush = (Brush)converter.ConvertFrom("#FF0E998E");
            // Freezing makes the brush read-only, so WPF can use it without tracking changes.
            brush.Freeze();
            grdSetNet.Background = brush;
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Focus goes to the first field still needing input: the ID box when it is empty,
            // otherwise the password.
            if ((string)txtUserID.Text == string.Empty)
            {
                txtUserID.Focus();
            }
            else
            {
                txtPassword.Focus();
            }
        }

        private void btnLinkURL_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.vendor.example/html/millennium/join.php");
        }

        private void btnFindIDPwd_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.vendor.example//html/millennium/findidpw.php");
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter runs the same login handler as a click on the button.
                btnLogin.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                e.Handled = true;
            }
            else
            {
                GMod.CheckCapsLock(txtPassword);
            }
        }

        private void txtPassword_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
	        txtPassword.SelectAll();
        }

        private void txtPassword_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TorreVex.Modules.ControlsUtil.PreviewMouseLeftButtonDownCommon(sender, e);
        }

        private void txtPassword_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //설명 : 엔터키 눌렀을경우 커서 이동 보류
            TorreVex.Modules.ControlsUtil.MyMoveFocus(sender, e, false);
        }
        
        /// <summary>
        /// 로그인 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            // Both values are trimmed, so a whitespace-only password counts as empty in isValid
            // and surrounding spaces are never sent to the server.
            string uid = txtUserID.Text.Trim();
            string pwd = txtPassword.Password.Trim();

            // Checks for current logged in user authenticity.
            if (!isValid(uid, pwd))
            {
                return;
            }

            // Login을 시도를 3번 도전 후 실패하면 앱은 종료함.
            if (IsLoginOk(uid, pwd) == false)
            {
                m_iTryLoginCount++;
                // Local validation failures return before this point and are not counted; only
                // server rejections are.
                if (m_iTryLoginCount >= 3)
                {
                    //Application MAX Attempt
                    MjLib.MsgBox.ShowInformation(TorreVex.Properties.Resources.Str06236, "");
                    this.Close();
                    return;
                }
                else
                {
                    // After a rejected attempt, focus returns to the password box when it is
                    // enabled, otherwise to the ID box.
                    if (txtPassword.IsEnabled == true)
                    {
                        txtPassword.Focus();
                    }
                    else
                    {
                        txtUserID.Focus();
                    }
                }
                return;
            }

            //인증 ID
            m_sLogId = uid;

            // Setting DialogResult closes the window when it was opened with ShowDialog.
            this.DialogResult = true;
            return;
        }

        /// <summary>
        /// 값의 유효성 체크
        /// </summary>
        /// <param name="uid">아이디</param>
        /// <param name="pwd">패스워드</param>
        /// <returns></returns>
        private bool isValid(string uid, string pwd)
        {
            if (uid == string.Empty)
            {
                MjLib.MsgBox.ShowInformation(TorreVex.Properties.Resources.Str04113, TorreVex.Properties.Resources.Str06237);
                txtUserID.Focus();
                return false;
            }

            // Substring is reached only after the empty check above, so the first character always
            // exists. An ID is rejected when MjLib.DataVerify.IsNumeric accepts that character.
            if (MjLib.DataVerify.IsNumeric(uid.Substring(0, 1)) == true)
            {
                MjLib.MsgBox.ShowInformation(TorreVex.Properties.Resources.Str06238, TorreVex.Properties.Resources.Str06237);
                txtUserID.Focus();
                return false;
            }

            // A string switch compares exactly and case-sensitively, so only these lowercase
            // spellings are refused.
            switch (uid)
            {
                case "root":
                case "admin":
                case "system":
                    MjLib.MsgBox.ShowInformation(uid + TorreVex.Properties.Resources.Str06241, TorreVex.Properties.Resources.Str06237);
                    txtUserID.Focus();
                    return false;
            }

            if (pwd == string.Empty)
            {
                MjLib.MsgBox.ShowInformation(TorreVex.Properties.Resources.Str06246, TorreVex.Properties.Resources.Str06244);
                txtPassword.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 온라인 인증 체크
        /// </summary>
        /// <param name="uid">아이디</param>
        /// <param name="pwd">패스워드</param>
        /// <returns></returns>
        private bool IsLoginOk(string uid, string upwd)
        {
            int csAppCode = 53;
            string sErrorMessage;
            int errno;

            // errno 1 means the server answered with a known refusal. Any other failure closes the
            // window here, and btnLogin_Click still counts the attempt afterward.
            if (GetRegistrationInfo(uid, upwd, csAppCode, out sErrorMessage, out errno) == false)
            {
                if (errno != 1)
                {
                    this.Close();
                }
                return false;
            }

            return true;
        }

        private bool GetRegistrationInfo(string uid, string upwd, int csAppCode, out string result, out int errno)
        {
            bool ret = false;
            result = string.Empty;
            errno = 0;

            string url = "http://" + GVar.RALNETIA_URL + "/html/loginProcessCS.php";
            // Both values are escaped with Uri.EscapeDataString, so characters such as '&' or '='
            // in the password cannot split the form fields.
            string postData = string.Format("&id={0}&pwd={1}", Uri.EscapeDataString(uid), Uri.EscapeDataString(upwd));

            // The wait cursor and wait dialog surround the synchronous post and are reset once
            // GetWebPostResult returns.
            this.Cursor = Cursors.Wait;

            // 대기창 띄우기
            MjWpfForms.WaitDialog wd = new MjWpfForms.WaitDialog(this, TorreVex.Properties.Resources.Str06239);

            result = Modules.NetUtil.GetWebPostResult(url, postData, Encoding.UTF8, Encoding.UTF8, true, "");

            // 대기창 닫기
            wd.Close();

            this.Cursor = Cursors.Arrow;

            string sMsg = string.Empty;

            // Only "111" succeeds. "001" and "000" set errno to 1 and show their own messages. Any
            // other reply, including an empty one, shows a generic message and leaves errno at 0,
            // which makes IsLoginOk close the window.
            if (result == "111") // 회원가입된 canonline 회원이면서 유료 사용자
            {
                ret = true;
            }
            else if (result == "001")
            {
                errno = 1;
                sMsg = TorreVex.Properties.Resources.Str06240;
            }
            else if (result == "000")
            {
                errno = 1;
                sMsg = TorreVex.Properties.Resources.Str06245;
            }
            else
            {
                sMsg = TorreVex.Properties.Resources.Str06243;
            }

            if (sMsg != "")
            {
                MjLib.MsgBox.ShowInformation(sMsg, TorreVex.Properties.Resources.Str01055);
            }

            return ret;
        }

        private void btnSetNet_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// 언어에 따라서 배경으로 나오는 캡쳐화면 관리.
        /// </summary>
        /// <param name="cultureName"></param>
        private void ChangeCultureImage(string cultureName)
        {
            // When the culture's image folder equals the current one (initially "/Images/"), the
            // background is left as it is.
            string newImagePath = GMod.GetCultureImagePath(cultureName);
            if (m_imageRoot == newImagePath)
            {
                return;
            }

            // The image file name is appended to the folder, and the pack URI resolves it as a
            // resource of the application.
            m_imageRoot = newImagePath;

            //배경 이미지 변경
            Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,," + newImagePath + "DB인증.png")));
        }
    }
}
