/*
 * Runs the login screen: on load it checks the product key or trial period and closes itself if
 * that check is refused, then fills the form from saved settings and license data. A login click
 * looks up a visible employee by ID and hashed password, then loads that user's office. It then
 * runs the license user-count and security checks, records the ID in a recent list and opens the
 * main window. Closing writes the ID, recent list, encrypted password and auto-login flag back to
 * settings. Two flags, set before Close by the login and back paths, decide whether the splash
 * screen is closed.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using TorreVex.BaseClasses;
using TorreVex.Modules;

namespace TorreVex
{
    /// <summary>
    /// LoginWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LoginWindow : Window
    {
        /// <summary>
        /// Re-login mode flag from the constructor: when true the password is not compared in
        /// IsLoginOk, the saved password is not loaded on load, and password settings are left
        /// untouched on close.
        /// </summary>
        private bool m_RegLoginYn;

        /// <summary>
        /// Set only after every login check has passed, just before Close, so Window_Closing knows
        /// the main window is taking over and keeps the splash screen open.
        /// </summary>
        private bool m_isLoginSucc = false;
        /// <summary>
        /// Set by the back button before Close so Window_Closing does not close the splash screen
        /// while the first window is shown again.
        /// </summary>
        private bool m_isMoveBack = false;
        /// <summary>
        /// Days left until the license expires, computed once on load and reused when the language
        /// changes so the re-translated text shows the same count.
        /// </summary>
        private TimeSpan m_tsExpire;

        #region 로그인화면 변경을 위한 전역변수 선언

        /// <summary>
        /// Image folder currently applied; ChangeCultureImage skips reloading when the culture's
        /// folder equals it, so a culture whose folder is this starting value keeps the images set
        /// in XAML.
        /// </summary>
        private string m_imageRoot = @"/Images/";

        #endregion 로그인화면 변경을 위한 전역변수 선언

        #region 윈도우 로드 및 이벤트 처리

        /// <summary>
        /// Passing nothing gives a normal login with password check; true gives re-login mode.
        /// </summary>
        public LoginWindow(bool _bRegLoginYn = false)
        {
            InitializeComponent();
            
            m_RegLoginYn = _bRegLoginYn;
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Must be set before Close, because Close runs Window_Closing synchronously and reads
            // this flag there.
            m_isMoveBack = true;

            (System.Windows.Application.Current as App).AppDbClose();
            GVar.License = new DbObject.LicenseInfo();

            LoginFirstWindow win = new LoginFirstWindow(true);
            win.Show();
            Close();
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            // The trimmed ID is written back into the box, so the query, the recent list and the
            // saved setting all use the same text.
            cmbUserID.Text = cmbUserID.Text.Trim();

            if (cmbUserID.Text == string.Empty)
            {
                MessageBox.Show(Properties.Resources.Str04113);
                cmbUserID.Focus();
                return;
            }

            // A false result covers a query failure, no matching employee, a wrong password and a
            // failed office load alike, so one message is shown and focus goes to the password.
            if (!IsLoginOk())
            {
                MessageBox.Show(Properties.Resources.Str06499 + "\n\n" + Properties.Resources.Str06502, Properties.Resources.Str04115);
                txtPassword.Focus();
                return;
            }

            // Runs only after the user and office are known; the license and security checks below
            // can still stop the login, and each shows its own feedback, so this handler just
            // returns.
            GVar.ConnectMng.UpdateLoginInfo();

            // 최초 로그인인 경우, 언락별 라이센스 사용자 수 체크 및 사용할 회사(오피스) 지정
            if (!GVar.ConnectMng.CheckLicenseUserCount(this))
            {
                return;
            }

            // 시큐리티 체크
            if (!GMod.CheckSecurityAll(GVar.LoginUser.UserCode))
            {
                return;
            }

            // Set before Close so Window_Closing leaves the splash screen open for the main
            // window.
            m_isLoginSucc = true;

            // Adds the ID to the combo's list object in place; Window_Closing serializes that same
            // list into settings.
            MjLib.RecentListUtil.Insert(cmbUserID.ItemsSource as List<string>, cmbUserID.Text);

            MainWindow win = new MainWindow();
            win.Show();
            Close();
        }

        /// <summary>
        /// Returns true only when the query runs, a row is found, and GMod.LoadLoginoffice succeeds
        /// for that employee's code; the reader is closed on each path that opened it.
        /// </summary>
        private bool IsLoginOk()
        {
            //============================================================
            // 사용자 확인
            //============================================================
            StringBuilder sbQry = new StringBuilder();
            sbQry.Append("SELECT e.code FROM employees e");
            // Hidden employees can never log in.
            sbQry.Append(" WHERE e.hidden=0");
            // The ID is escaped with AddSlashes before being placed in quotes; the password is
            // compared as the SHA-256 hash of the typed text, so the column must hold hashes in
            // the same format.
            sbQry.AppendFormat(" AND e.login_id = '{0}'", GVar.Db.AddSlashes(cmbUserID.Text));
            if (!m_RegLoginYn)
            {
                // 재활성화 시 암호 체크 안 함
                sbQry.AppendFormat(" AND e.login_passwd = '{0}'", MjLib.Crypto.GetSHA256Hash(txtPassword.Password));
            }

            string sqlQry = sbQry.ToString();
            System.Data.Common.DbDataReader dr;
            if (!GVar.Db.ExecuteReader(sqlQry, out dr, true))
            {
                return false;
            }

            // No row means the ID or password did not match; the reader is closed before
            // returning.
            if (!dr.Read())
            {
                dr.Close();
                return false;
            }

            // The code is read before closing the reader, and the cast expects an int column.
            int nUserCode = (int)dr["code"];
            dr.Close();

            //============================================================
            // 회사(오피스) 확인
            //============================================================
            return GMod.LoadLoginoffice(nUserCode);
        }

        /// <summary>
        /// Order matters: the registration check may close the window, and everything after it
        /// assumes GVar.License has been filled by that check.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 제품키와 체험 기간 확인: 거부되면 로그인 창이 닫히고 프로그램이 끝난다.
            if (!GetRegistrationInfo())
            {
                return;
            }

            // Prefixes the product name onto the title from XAML.
            Title = string.Format("{0} {1}", GMod.GetApplicationProductName(), Title);
            ControlsUtil.CenterWindowOnPrimaryScreen(this);

            SetTotalImage();

            cmbLanguage.ItemsSource = GMod.GetLanguageItems();
            // Setting the initial selection here has no removed items, so
            // cmbLanguage_SelectionChanged ignores it and the images are loaded by the explicit
            // call below instead.
            cmbLanguage.SelectedValue = Properties.Settings.Default.Language;
            ChangeCultureImage(Properties.Settings.Default.Language);

            lblVer.Content = "Ver." + GVar.AppVer;
            lblCompInfo.Content = string.Format(Properties.Resources.Str06504, GVar.License.RegisterName, GVar.License.RegisterID);

            // TimeSpan.Days drops the fraction: an expiration 9 days after today gives 9 and turns
            // the text red; an expired license gives zero or a negative count and is also red.
            m_tsExpire = GVar.License.ExpirationDate - DateTime.Today;
            txtExpDate.Text = string.Format(Properties.Resources.Str06505, GVar.License.ExpirationDate, m_tsExpire.Days);

            if (m_tsExpire.Days < 10)
            {
                txtExpDate.Foreground = System.Windows.Media.Brushes.Red;
            }

            // Hidden keeps the button's layout space, unlike the Collapsed used in
            // visibleSetOfOfflineMode.
            btnDown.Visibility = Visibility.Hidden;

            // The combo's editable text box comes from its control template, which is applied by
            // the time Loaded fires; upper-casing it makes typed IDs match the stored upper-case
            // IDs.
            TextBox txt = cmbUserID.Template.FindName("PART_EditableTextBox", cmbUserID) as TextBox;
            txt.CharacterCasing = CharacterCasing.Upper;

            // The last ID is always restored; the stored password is decrypted with GVar.CRYPT_KEY
            // and restored only in normal mode.
            cmbUserID.Text = Properties.Settings.Default.Login2ID;
            if (!m_RegLoginYn)
            {
                txtPassword.Password = MjLib.Crypto.DecryptAES128(Properties.Settings.Default.Login2Passwd, GVar.CRYPT_KEY);
                chkSavePwd.IsChecked = Properties.Settings.Default.Login2PasswdSaved;
            }

            // Restores the auto-login checkbox; Window_ContentRendered clicks login automatically
            // when it is set.
            chkAutoLogin.IsChecked = Convert.ToBoolean(Properties.Settings.Default.Login2Auto);

            // 로그인 ID 최근 목록 설정
            cmbUserID.ItemsSource = MjLib.RecentListUtil.LoadList(Properties.Settings.Default.Login2IdRecent);
        }

        /// <summary>
        /// 로그인화면 셋팅
        /// </summary>
        private void SetTotalImage()
        {
        }

        #region 컬처변경에 필요한 함수 추가

        /// <summary>
        /// Reloads the background and the three link-button images from the culture's image folder;
        /// the background uses an absolute pack URI built from the folder, the buttons use relative
        /// URIs.
        /// </summary>
        private void ChangeCultureImage(string cultureName)
        {
            string strImageRoot = GMod.GetCultureImagePath(cultureName);
            if (m_imageRoot == strImageRoot) {
                return;
            }

            // Recorded before loading so a repeat call with the same culture returns early.
            m_imageRoot = strImageRoot;

            // 로그인창배경이미지 셋팅
            Background = new System.Windows.Media.ImageBrush(new BitmapImage(new Uri("pack://application:,,," + strImageRoot + "로그인창배경.png")));
            imgSmartLink.Source = new BitmapImage(new Uri(strImageRoot + "스마트폰버튼.png", UriKind.Relative));
            imgPdaLink.Source = new BitmapImage(new Uri(strImageRoot + "PDA버튼.png", UriKind.Relative));
            imgPosLink.Source = new BitmapImage(new Uri(strImageRoot + "오픈마켓버튼.png", UriKind.Relative));
        }

        /// <summary>
        /// Saves the language, switches the resource culture, then reassigns each piece of text
        /// that was set from code or needs a fresh resource lookup, since those do not update on
        /// their own.
        /// </summary>
        private void ChangeCultureReLoad(string cultureName)
        {
            Properties.Settings.Default.Language = cultureName;
            Properties.Settings.Default.Save();

            (System.Windows.Application.Current as App).ChangeResourceCulture(cultureName);

            ChangeCultureImage(cultureName);

            // The title comes from a single resource string here, while the load path builds it
            // from the product name and the XAML title.
            Title = Properties.Resources.Str03511;
            lblCompInfo.Content = string.Format(Properties.Resources.Str06504, GVar.License.RegisterName, GVar.License.RegisterID);

            txtPassword.Uid = Properties.Resources.Str06769;

            chkSavePwd.Content = Properties.Resources.Str01859;

            btnUpdate.Content = Properties.Resources.Str03507;
            btnClearIds.Content = Properties.Resources.Str03509;
            btnDown.Content = Properties.Resources.Str03514;

            // Uses the days value kept from load rather than recomputing it.
            txtExpDate.Text = string.Format(Properties.Resources.Str06505, GVar.License.ExpirationDate, m_tsExpire.Days);

            // 패치가 필요할 수 있는 경우, 미리 트랜슬레이션 패치에 필요한 dll을 로드한다.
            TranslationPatch tp = new TranslationPatch(GVar.Db, cultureName, this);
            // Runs after the text has been switched, with the open database and this window passed
            // in.
            tp.CheckPatch();
        }

        #endregion 컬처변경에 필요한 함수 추가

        /// <summary>
        /// 중요 공지 화면 & 인터넷 게시판 화면 ContentRendered
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Both web panes load after the window has rendered, so the login form appears first.
            web1.Navigate(new Uri("https://www.vendor.example/html/millennium/jcs_login_update.php"));
            web2.Navigate(new Uri("https://www.vendor.example/html/millennium/jcs_login_notice.php"));
            // A MaxDbSize of zero or less means no size cap; otherwise a warning appears when less
            // than 10 * 1024 remains, e.g. a cap of 500000 with 495000 used leaves 5000 and warns.
            if (GVar.License.MaxDbSize > 0 && GVar.License.MaxDbSize - GVar.License.CurDbSize < 10 * 1024)
            {
                MjLib.MsgBox.ShowInformation(Properties.Resources.Str06508 + "\n"
                    + Properties.Resources.Str06506 + "\n\n"
                    + Properties.Resources.Str06511 + "\n"
                    + Properties.Resources.Str06510 + "\n\n"
                    + Properties.Resources.Str06509 + "\n"
                    + Properties.Resources.Str06479,
                    Properties.Resources.Str06512);
            }

            // The OS enum is compared by its integer value, so any version ordered before Vista
            // gets a fixed upgrade notice.
            if ((int)GVar.MyPC.OS < (int)MjLib.WinVer.Vista)
            {
                MjLib.MsgBox.ShowInformation("※천년경영3 윈도우XP 업데이트 지원 중단 안내.\n"
                    + "\n"
                    + "천년경영3에 사용 중인 MicroSoft용 모듈에서 더 이상 윈도우XP를 지원하지 않아,"
                    + " 2020년 4월 1일 이후로 배포되는 버전은 윈도우XP에 설치가 불가능합니다.\n"
                    + "\n"
                    + "계속적인 천년경영3 업데이트를 위해 윈도우7이상(윈도우10 권장)으로 업그레이드하셔야 합니다.", "윈도우XP 지원 중단 안내");
            }

            // Focus goes to the ID when it is empty, otherwise to the password restored on load.
            if (cmbUserID.Text == string.Empty)
            {
                cmbUserID.Focus();
            }
            else
            {
                txtPassword.Focus();
            }

            // Auto-login raises a real Click on the login button, so it passes through the same
            // validation as a manual click.
            if (chkAutoLogin.IsChecked == true)
            {
                btnLogin.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Button.ClickEvent));
            }
        }

        /// <summary>
        /// Window Closing
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty ID never overwrites the last saved ID.
            if (cmbUserID.Text.Trim() != string.Empty)
            {
                Properties.Settings.Default.Login2ID = cmbUserID.Text;
            }
            // Saves the recent-ID list, including IDs added by a successful login or reset by
            // btnClearIds_Click.
            Properties.Settings.Default.Login2IdRecent = MjLib.RecentListUtil.GetString(cmbUserID.ItemsSource as List<string>);

            // In re-login mode the password setting is not rewritten; in normal mode it is stored
            // encrypted when the box is checked and cleared otherwise.
            if (!m_RegLoginYn)
            {
                Properties.Settings.Default.Login2Passwd = (chkSavePwd.IsChecked == true) ?
                    MjLib.Crypto.EncryptAES128(txtPassword.Password, GVar.CRYPT_KEY) : string.Empty;
                Properties.Settings.Default.Login2PasswdSaved = (chkSavePwd.IsChecked == true);
            }
            Properties.Settings.Default.Login2Auto = (chkAutoLogin.IsChecked == true);

            Properties.Settings.Default.Save();

            // The splash screen is closed only when no other window follows: not after a
            // successful login and not after going back.
            if (!m_isLoginSucc && !m_isMoveBack)
            {
                DevExpress.Xpf.Core.DXSplashScreen.Close();
            }

            // 줄바꿈 포커스 해지로 인해 IMM InputLanguage 변경 문제를 방지
            System.Windows.Input.InputMethod.Current.ImeConversionMode = System.Windows.Input.ImeConversionModeValues.Native;
        }

        /// <summary>
        /// 윈도우 키다운
        /// </summary>
        private void txtPassword_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter submits the login and is marked handled so the key goes no further; any other
            // key refreshes the Caps Lock indicator.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnLogin.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Button.ClickEvent));
                e.Handled = true;
            }
            else
            {
                GMod.CheckCapsLock(txtPassword);
            }
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape closes the window, which still runs Window_Closing and saves the settings.
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }

        private void txtPassword_GotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            // Selecting all on focus lets a restored password be replaced by typing.
            txtPassword.SelectAll();
        }

        private void txtPassword_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ControlsUtil.PreviewMouseLeftButtonDownCommon(sender, e);
        }

        private void txtPassword_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            ControlsUtil.MyMoveFocus(sender, e, false);
        }

        #endregion 윈도우 로드 및 이벤트 처리

        #region DB 업데이트 관련 함수

        /// <summary>
        /// 자동 업데이트
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // When the update window returns false the login screen stays; otherwise it closes.
            Modules.AppUpdate appUpdate = new Modules.AppUpdate();
            if (appUpdate.ShowUpdateWindow(this, true) == false)
            {
                return;
            }

            Close();
        }

        #endregion DB 업데이트 관련 함수

        #region 업데이트 시 관련 함수

        /// <summary>
        /// 화면 업그레이드
        /// </summary>
        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion 업데이트 시 관련 함수

        #region DB 업데이트 및 서버 라이센스 체크 함수

        /// <summary>
        /// Returns false after closing the window when PrevCheck refuses; otherwise loads the
        /// license options and lets Window_Loaded continue.
        /// </summary>
        private bool GetRegistrationInfo()
        {
            if (PrevCheck() == false)
            {
                Close();
                return false;
            }

            GVar.License.SetLicenseOptions_MDB();
            return true;
        }

        /// <summary>
        /// With no stored serial the trial rules in ChkDemoEnd apply. With one, it must equal the
        /// key computed by GetSerialNumber from the current version; on a mismatch the user may
        /// open registration, and startup fails if the license is still a demo afterwards.
        /// </summary>
        private bool PrevCheck()
        {
            string strCurRegKey = string.Empty;
            string strRegKey = string.Empty;
            string strUseYN = string.Empty;

            strRegKey = Properties.Settings.Default.Serialnum;
            if (strRegKey == "")
            {
                return ChkDemoEnd();
            }
            else
            {
                strUseYN = Properties.Settings.Default.BRegistration;

                // The expected key depends on GVar.AppVer, so a stored serial matches only the
                // version it was computed for.
                strCurRegKey = GetSerialNumber(6786700);
                if (strRegKey != strCurRegKey)
                {
                    if (MjLib.MsgBox.ShowYesNo(Properties.Resources.Str06519
                        + "\n\n" + Properties.Resources.Str06527, Properties.Resources.Str06522) == MessageBoxResult.No)
                    {
                        return false;
                    }

                    Window win = new RegManageWindow(RegManageWindow.RegMode.BASIC);
                    win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    win.ShowDialog();

                    if (GVar.License.IsDemoUser)
                    {
                        return false;
                    }
                }
                else
                {
                    // A matching serial marks the license as non-demo without showing any dialog.
                    GVar.License.IsDemoUser = false;
                }

                return true;
            }
        }

        /// <summary>
        /// Reconciles the trial start date kept in the config database and in user settings, passes
        /// when it is within 30 days, and otherwise lets the user register, quit or retry. It then
        /// counts sale and purchase detail rows and may require or suggest registration.
        /// </summary>
        private bool ChkDemoEnd()
        {
            string strDays = string.Empty;
            string strKeyName = string.Empty;
            string setdate = string.Empty;
            string strQry = string.Empty;
            double dCnt = 0;

            DateTime oldday;
            DateTime today = DateTime.Today;
            TimeSpan Diff;
            int iRet;
            do
            {
                // The same start date is kept in two places; both are read fresh on each pass of
                // the loop.
                strDays = GVar.ConfigDB.GetValue("UseDay", "");
                strKeyName = Properties.Settings.Default.UseDay;

                // When the copies differ: an empty or unparsable config copy takes the settings
                // copy; an empty or unparsable settings copy takes the config copy; otherwise the
                // earlier date wins and is written to the other store.
                if (strDays != strKeyName)
                {
                    if (strDays == string.Empty || !DateTime.TryParse(strDays, out DateTime datReg))
                    {
                        setdate = strKeyName;
                        GVar.ConfigDB.SetValue("UseDay", setdate);
                    }
                    else if (strKeyName == string.Empty || !DateTime.TryParse(strKeyName, out DateTime datOld))
                    {
                        setdate = strDays;
                        Properties.Settings.Default.UseDay = setdate;
                        Properties.Settings.Default.Save();
                    }
                    else if (datReg.CompareTo(datOld) < 0)
                    {
                        setdate = strDays;
                        Properties.Settings.Default.UseDay = setdate;
                        Properties.Settings.Default.Save();
                    }
                    else
                    {
                        setdate = strKeyName;
                        GVar.ConfigDB.SetValue("UseDay", setdate);
                    }
                }
                else
                {
                    setdate = strDays;
                }

                // With both copies empty, today becomes the start date in both stores.
                if (setdate == "")
                {
                    setdate = DateTime.Today.ToString("yyyy-MM-dd");
                    GVar.ConfigDB.SetValue("UseDay", setdate);
                    Properties.Settings.Default.UseDay = setdate;
                    Properties.Settings.Default.Save();
                }

                oldday = Convert.ToDateTime(setdate);
                Diff = today - oldday;

                // Math.Abs makes a start date in the future count the same as a past one; a start
                // 31 days ago gives 31 and opens the dialog.
                if (Math.Abs(Diff.TotalDays) <= 30)
                {
                    break;
                }

                // Defaults to 1 so closing the dialog without a true result ends startup. A result
                // of 0 opens registration, and 2 repeats the loop with the stored dates read
                // again.
                iRet = 1;
                CheckDemoWindow cdw = new CheckDemoWindow();
                cdw.Owner = Owner;
                if (cdw.ShowDialog() == true)
                {
                    iRet = cdw.m_iCheckType;
                }

                if (iRet == 0)
                {
                    Window win = new RegManageWindow(RegManageWindow.RegMode.BASIC);
                    win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    win.ShowDialog();

                    if (GVar.License.IsDemoUser)
                    {
                        return false;
                    }
                    else
                    {
                        break;
                    }
                }
                else if (iRet == 1)
                {
                    return false;
                }
            } while (iRet == 2);

            // 기본버전 가입후 30일마다 가입안내화면 팝업 끝

            //기본버전 30일 사용 후 사용 DB레코드가 3000건 이상이면 레지스트리 입력여부를 물음
            strQry = "select count(*) as cnt from sale_d";
            // The scalar is parsed as text; sales and purchase counts are added together.
            dCnt = double.Parse(GVar.Db.ExecuteScalar(strQry));

            strQry = "select count(*) as cnt from buy_d";
            dCnt += double.Parse(GVar.Db.ExecuteScalar(strQry));

            // 3000 or more rows requires registration or stops startup; from 2001 to 2999 an
            // information message shows the count, e.g. 2500; 2000 or fewer shows nothing.
            if (dCnt >= 3000)
            {
                if (MjLib.MsgBox.ShowYesNo(Properties.Resources.Str06523
                    + "\n\n" + Properties.Resources.Str06520, Properties.Resources.Str06522) == MessageBoxResult.No)
                {
                    return false;
                }

                Window win = new RegManageWindow(RegManageWindow.RegMode.BASIC);
                win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                win.ShowDialog();

                if (GVar.License.IsDemoUser)
                {
                    return false;
                }
            }
            else
            {
                if (dCnt > 2000)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Str06524, dCnt.ToString())
                        + "\n\n" + Properties.Resources.Str06526, Properties.Resources.Str01055);
                }
            }

            return true;
        }

        /// <summary>
        /// Splits GVar.AppVer into year and month parts, turns the month into a fraction 0.MM, and
        /// returns round(key * 0.MM + key * year) as text. For example, key 100 and version 3.5
        /// give month 05, 0.05, and 5 + 300 = 305. Any failure shows the exception message and
        /// returns an empty string.
        /// </summary>
        internal static string GetSerialNumber(object _fKey)
        {
            string strRetKey = string.Empty;
            string strNumYear = string.Empty;
            string strNumMonth = string.Empty;

            try
            {
                string[] arVer = GVar.AppVer.Split('.');
                strNumYear = arVer[0];
                // Padding to two digits keeps month 5 at 0.05 rather than 0.5.
                strNumMonth = arVer[1].PadLeft(2, '0');

                object fNumMonth = double.Parse("0." + strNumMonth);

                strRetKey = Math.Round(double.Parse((double.Parse((double.Parse(_fKey.ToString()) * double.Parse(fNumMonth.ToString())).ToString())
                                       + double.Parse(_fKey.ToString()) * double.Parse(strNumYear)).ToString())).ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Reg Receive Error!");

                return strRetKey;
            }

            return strRetKey;
        }

        /// <summary>
        /// 멤버십 웹체크
        /// </summary>
        private bool DBConfirm()
        {
            string strMJMemberID1 = string.Empty;
            string strMJMemberID2 = string.Empty;
            string strMJMemberID3 = string.Empty;

            strMJMemberID1 = GVar.ConfigDB.GetValue("mjmemberid", "").ToString();

            int nCertKey1;
            // A missing or empty cert key is treated as 0.
            if (GVar.ConfigDB.GetValue("certkey", "0").ToString() == "")
            {
                nCertKey1 = 0;
            }
            else
            {
                nCertKey1 = int.Parse(GVar.ConfigDB.GetValue("certkey", "0").ToString());
            }

            // Copies of the starting values, compared at the end to decide which settings to
            // rewrite.
            strMJMemberID2 = strMJMemberID1;
            int nCertKey2 = nCertKey1;

            int nCheckMebmer;
            int nRet = ModDBKey.CheckOnlineCert(53, strMJMemberID2, nCertKey2, out strMJMemberID3, out nCheckMebmer);
            // Counter example: a stored 1 passes the zero test, becomes 0 and the message shows 0;
            // the next failing call finds 0, clears the member ID and returns false.
            if (nRet == -1 || nRet == 0)
            {
                int nCntStop = int.Parse(GVar.ConfigDB.GetValue("cntstop", (20).ToString()).ToString());
                if (nCntStop <= 0)
                {
                    GVar.ConfigDB.SetValue("mjmemberid", "");
                    strMJMemberID1 = "";
                    MessageBox.Show(Properties.Resources.Str06533, Properties.Resources.Str01055);
                    return false;
                }

                nCntStop--;
                GVar.ConfigDB.SetValue("cntstop", nCntStop.ToString());

                MessageBox.Show(Properties.Resources.Str06529 + strMJMemberID3 + ")\n\n"
                    + Properties.Resources.Str06531 + "\n\n" + Properties.Resources.Str06530 + "\n\n"
                    + string.Format(Properties.Resources.Str06532, nCntStop) + "\n\n"
                    + Properties.Resources.Str06528 + "\n\n" + Properties.Resources.Str06479,
                    Properties.Resources.Str01055);

                GVar.ConfigDB.SetValue("mjmemberid", strMJMemberID3);
            }
            else if (nRet == 1)
            {
                // The server's ID and key replace the local ones, and a counter below 20 is
                // restored to 20.
                strMJMemberID1 = strMJMemberID3;
                nCertKey1 = nCheckMebmer;
                int nCntStop = int.Parse(GVar.ConfigDB.GetValue("cntstop", (20).ToString()).ToString());
                if (nCntStop < 20)
                {
                    GVar.ConfigDB.SetValue("cntstop", (20).ToString());
                }

                // A changed member ID needs the helper program next to the executable; without it
                // the check fails.
                if (strMJMemberID2 != strMJMemberID1)
                {
                    if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"AppAssistNet.exe"))
                    {
                        System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + @"AppAssistNet.exe", "/rgs2;p=" + 53 + ";i=" + strMJMemberID1);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.Str06536, Properties.Resources.Str01055);
                        return false;
                    }
                }
            }
            else if (nRet == 2)
            {
                return false;
            }
            else if (nRet == 3)
            {
                // Code 3 spends the counter only when the DNS probe fails; with a network it falls
                // through and returns true.
                if (!IsInternetAvailable())
                {
                    GVar.License.IsUsbKeyLogin = false;
                    int nNetStop = int.Parse(GVar.ConfigDB.GetValue("cntstop", (20).ToString()).ToString());
                    if (nNetStop <= 0)
                    {
                        GVar.ConfigDB.SetValue("mjmemberid", "");
                        strMJMemberID1 = "";
                        MessageBox.Show(Properties.Resources.Str06533, Properties.Resources.Str01055);
                        return false;
                    }

                    nNetStop--;
                    GVar.ConfigDB.SetValue("cntstop", nNetStop.ToString());

                    MessageBox.Show(Properties.Resources.Str06529 + strMJMemberID3 + ")\n\n"
                    + Properties.Resources.Str06531 + "\n\n" + Properties.Resources.Str06530 + "\n\n"
                    + string.Format(Properties.Resources.Str06532, nNetStop) + "\n\n"
                    + Properties.Resources.Str06528 + "\n\n" + Properties.Resources.Str06479,
                    Properties.Resources.Str01055);

                    GVar.ConfigDB.SetValue("mjmemberid", strMJMemberID3);
                }
            }
            else if (nRet == 4)
            {
                int nPatchStop = int.Parse(GVar.ConfigDB.GetValue("cntstop", (20).ToString()).ToString());
                if (nPatchStop <= 0)
                {
                    GVar.ConfigDB.SetValue("mjmemberid", "");
                    strMJMemberID1 = "";
                    MessageBox.Show(Properties.Resources.Str06533, Properties.Resources.Str01055);
                    return false;
                }

                nPatchStop--;
                GVar.ConfigDB.SetValue("cntstop", nPatchStop.ToString());

                MessageBox.Show(Properties.Resources.Str06529 + strMJMemberID3 + ")\n\n"
                    + Properties.Resources.Str06531 + "\n\n" + Properties.Resources.Str06530 + "\n\n"
                    + string.Format(Properties.Resources.Str06532, nPatchStop) + "\n\n"
                    + Properties.Resources.Str06528 + "\n\n" + Properties.Resources.Str06479,
                    Properties.Resources.Str01055);

                GVar.ConfigDB.SetValue("mjmemberid", strMJMemberID3);
            }
            // Only changed values are written; a new cert key is stored under both the plain and
            // the numbered key name.
            if (strMJMemberID2 != strMJMemberID1)
            {
                GVar.ConfigDB.SetValue("mjmemberid", strMJMemberID1);
            }

            if (nCertKey2 != nCertKey1)
            {
                GVar.ConfigDB.SetValue("certkey", nCertKey1.ToString());
                GVar.ConfigDB.SetValue("certkey_" + 53, nCertKey1.ToString());
            }

            return true;
        }

        /// <summary>
        /// A DNS lookup serves as the connectivity probe; only a SocketException counts as offline.
        /// </summary>
        private bool IsInternetAvailable()
        {
            try
            {
                System.Net.Dns.GetHostEntry("www.google.com");
                return true;
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        #endregion DB 업데이트 및 서버 라이센스 체크 함수

        private void cmbUserID_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter in the ID box moves to the password instead of submitting.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                txtPassword.Focus();
                e.Handled = true;
            }
        }

        private void btnClearIds_Click(object sender, RoutedEventArgs e)
        {
            // An empty list, or one whose first item is empty, has nothing to clear.
            if (cmbUserID.Items.Count == 0 || cmbUserID.Items[0].ToString() == string.Empty)
            {
                MjLib.MsgBox.ShowInformation(Properties.Resources.Str06494, Properties.Resources.Str03509);
                return;
            }

            if (MjLib.MsgBox.ShowYesNo(Properties.Resources.Str06495, Properties.Resources.Str03509) == MessageBoxResult.No)
            {
                return;
            }

            List<string> lstId = cmbUserID.ItemsSource as List<string>;
            if (lstId == null)
            {
                MjLib.MsgBox.ShowInformation(Properties.Resources.Str06485, Properties.Resources.Str03509);
                return;
            }

            // The list always keeps one default ID after clearing.
            lstId.Clear();
            lstId.Add("ADMIN");

            // List<string> raises no change notifications, so the source is detached and
            // reattached to make the combo show the new contents.
            cmbUserID.ItemsSource = null;
            cmbUserID.ItemsSource = lstId;

            MjWpfForms.FloatMsg.Show(Properties.Resources.Str06500, this, false, 1000);
            btnClearIds.IsEnabled = false;
        }

        private void btnSmartLink_Click(object sender, RoutedEventArgs e)
        {
            // The address is handed to the shell, which opens it in the default browser; the two
            // link handlers below work the same way.
            string strUrl = "http://www.vendor.example/html/millennium/smart_main.php";

            System.Diagnostics.Process.Start(strUrl);
        }

        private void btnPdaLink_Click(object sender, RoutedEventArgs e)
        {
            string strUrl = "http://www.vendor.example/html/millennium/product_pdamain.php";

            System.Diagnostics.Process.Start(strUrl);
        }

        private void btnPosLink_Click(object sender, RoutedEventArgs e)
        {
            string strUrl = "http://www.openmarket.example/b2bmall.php";

            System.Diagnostics.Process.Start(strUrl);
        }

        // 사용할 언어 변경
        private void cmbLanguage_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // 처음 폼을 디자인할 때, 무한 반복이 돌아 예외처리해라.
            ComboBox cmb = sender as ComboBox;
            // Only a change that replaces one selected item with another reloads the culture; the
            // first selection, with no removed item, is ignored.
            if (e.RemovedItems.Count == 0 || e.AddedItems.Count == 0)
            {
                return;
            }

            ChangeCultureReLoad(cmb.SelectedValue.ToString());
        }

        /// <summary>
        /// 인터넷연결체크 등 오프라인시 버튼숨김
        /// </summary>
        private void visibleSetOfOfflineMode()
        {
            // Collapsed removes these controls from layout entirely.
            btnDown.Visibility = Visibility.Collapsed;
            btnUpdate.Visibility = Visibility.Collapsed;
            btnClearIds.Visibility = Visibility.Collapsed;
            txtExpDate.Visibility = Visibility.Collapsed;
        }

        private void btnResearch_Click(object sender, RoutedEventArgs e)
        {
            // Opens the survey page through the shell like the other link buttons.
            string _url = "http://www.vendor.example/html/millennium/customer_satisfaction.php";
            System.Diagnostics.Process.Start(_url);
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // Closing here still runs Window_Closing, so settings are saved and the splash screen
            // is closed.
            Close();
        }
    }
}

#pragma warning restore 1591 // 경고 CS1591 비활성화 (주석코멘트가 없는 문서주석에 대해 경고가 떨어지므로 중지시킬 때만 잠시 코멘트 해제해서 사용할 것. 그러지 않으면 with /doc:documentation.xml)
