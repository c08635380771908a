/*
 * First login step: the fields are filled from the saved settings, and Connect writes them back,
 * with the password encrypted. It then opens the database, runs the schema patch, reloads the
 * global option, license and PC objects, opens LoginWindow and closes itself. Connect runs by
 * itself once the window is drawn, unless auto-connect is off or the window was reopened through
 * the back button. A failed attempt leaves the window open for another try.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using MjLib;
using MjLib.DB;
using TorreVex.Properties;

namespace TorreVex
{
    /// <summary>
    /// 로그인 1단계: DB 접속(설정의 접속 정보) → DB 패치(AppDbPatch) → 환경설정, 등록 정보 → 로그인 2단계(LoginWindow)
    /// </summary>
    public partial class LoginFirstWindow : Window
    {
        /// <summary>
        /// 로그인 창의 뒤로 버튼으로 돌아왔는지. 돌아왔으면 자동 접속하지 않는다.
        /// </summary>
        private bool m_isMoveBack;
        /// <summary>
        /// Set only after ConnectDb succeeds. Window_Closing reads it to tell a hand-off to
        /// LoginWindow from quitting the program.
        /// </summary>
        private bool m_isConnected = false;

        public LoginFirstWindow(bool _bMoveBack)
        {
            InitializeComponent();

            // True when LoginWindow's back button reopened this window. This blocks the
            // auto-connect in Window_ContentRendered, so the user can edit the settings.
            m_isMoveBack = _bMoveBack;
        }

        /// <summary>
        /// 설정에 저장된 DB 암호(GVar.CRYPT_KEY로 암호화해 둔다)
        /// </summary>
        internal static string GetDbPassword()
        {
            // Reverses the EncryptAES128 call in btnConnect_Click with the same key.
            return Crypto.DecryptAES128(Settings.Default.DbPassword, GVar.CRYPT_KEY);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Title = string.Format("{0} {1}", GMod.GetApplicationProductName(), Title);

            txtServer.Text = Settings.Default.DbServer;
            txtPort.Text = Settings.Default.DbPort.ToString();
            txtDbName.Text = Settings.Default.DbName;
            txtUser.Text = Settings.Default.DbUser;
            txtPassword.Password = GetDbPassword();
            chkAutoLogin.IsChecked = Settings.Default.Login1Auto;
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Runs after the first render, so the window is visible during the blocking connect.
            // Raising ClickEvent goes through the same btnConnect_Click path as a real click.
            if (!m_isMoveBack && chkAutoLogin.IsChecked == true)
            {
                btnConnect.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Button.ClickEvent));
            }
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            GMod.CheckCapsLock(txtPassword);
        }

        private void btnConnect_Click(object sender, RoutedEventArgs e)
        {
            Settings.Default.DbServer = txtServer.Text.Trim();
            Settings.Default.DbPort = GMod.ConvertToInt(txtPort.Text);
            Settings.Default.DbName = txtDbName.Text.Trim();
            Settings.Default.DbUser = txtUser.Text.Trim();
            // The settings are saved before connecting, so values from a failed attempt still come
            // back the next time.
            Settings.Default.DbPassword = Crypto.EncryptAES128(txtPassword.Password, GVar.CRYPT_KEY);
            Settings.Default.Login1Auto = (chkAutoLogin.IsChecked == true);
            Settings.Default.Save();

            // ConnectDb runs on the UI thread and blocks it, so the wait cursor is the only
            // feedback until it returns.
            Cursor = Cursors.Wait;
            bool isOk = ConnectDb();
            Cursor = Cursors.Arrow;

            // ConnectDb shows no message itself. On failure the App-level DB close runs and this
            // window stays open.
            if (!isOk)
            {
                (Application.Current as App).AppDbClose();
                return;
            }

            // Must be set before Close() below, because Close raises Window_Closing. A false value
            // there would close the splash screen while LoginWindow is still coming up.
            m_isConnected = true;

            LoginWindow win = new LoginWindow();
            win.Show();
            Close();
        }

        /// <summary>
        /// DB에 접속해 이 프로그램의 DB 버전으로 패치하고, 환경설정과 등록 정보를 읽는다.
        /// </summary>
        private bool ConnectDb()
        {
            // Takes the password from the box instead of decrypting the saved setting. The value
            // is the same one that was just saved.
            GVar.Db = new Database(Settings.Default.DbServer, Settings.Default.DbPort, Settings.Default.DbName,
                                   Settings.Default.DbUser, txtPassword.Password);
            if (!GVar.Db.Connect())
            {
                return false;
            }

            // 패치 중에 열리는 추가기능 등록 창이 환경설정을 쓰므로 먼저 읽는다.
            GVar.ConfigDB = new DbObject.Options(GVar.Db);

            // GVar.ConfigDB is already assigned when the patch runs. A failed patch leaves GVar.Db
            // connected until the caller's AppDbClose.
            if (!new AppDbPatch().CheckDBpatch(GVar.Db))
            {
                return false;
            }

            // These objects are replaced with new instances only after the patch succeeds.
            GVar.License = new DbObject.LicenseInfo();
            GVar.MyPC = new MyPC();

            return true;
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // 접속하지 않고 닫으면 프로그램이 끝나므로 인트로 화면도 닫는다.
            if (!m_isConnected)
            {
                // Reached only when the window closes without a successful connect, which ends the
                // program. The splash screen would otherwise stay open.
                DevExpress.Xpf.Core.DXSplashScreen.Close();
            }
        }
    }
}
