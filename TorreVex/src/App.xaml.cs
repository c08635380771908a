using System.Globalization;
using System.Threading;
using System.Windows;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using MjLib;
using MjWpfControls;
using TorreVex.Properties;

namespace TorreVex
{
    /// <summary>
    /// 프로그램 시작: 언어, 인트로(스플래시), DB 접속 화면(LoginFirstWindow) → 로그인(LoginWindow) → 메인(MainWindow)
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// 여러 개 실행을 허용하지 않을 때 실행 중임을 알리는 뮤텍스
        /// </summary>
        private Mutex m_instanceMutex;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // 환경설정(PC)에서 여러 개 실행을 허용하지 않았으면 하나만 실행한다.
            if (!Settings.Default.IsAllowMultipleInstances)
            {
                bool isFirst;
                m_instanceMutex = new Mutex(true, "TorreVex.SingleInstance", out isFirst);
                if (!isFirst)
                {
                    MsgBox.ShowInformation("프로그램이 이미 실행 중입니다.", GMod.GetApplicationProductName());
                    Shutdown();
                    return;
                }
            }

            ChangeResourceCulture(Settings.Default.Language);

            // 인트로 화면: 로그인에 성공하면 MainWindow가, 그렇지 않으면 로그인 창이 닫는다.
            if (!Settings.Default.AppIntroSkip)
            {
                DXSplashScreen.Show<SplashScreenView1>();
            }

            new LoginFirstWindow(false).Show();
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            AppDbClose();
        }

        /// <summary>
        /// 접속한 DB(GVar.Db)를 닫는다.
        /// </summary>
        public void AppDbClose()
        {
            if (GVar.Db != null)
            {
                GVar.Db.Close();
                GVar.Db = null;
            }
        }

        /// <summary>
        /// 화면 언어를 바꾼다: 문화권, 리소스(이 프로그램과 라이브러리), DevExpress 문구(그리드, 도킹, 인쇄)
        /// </summary>
        public void ChangeResourceCulture(string _cultureName)
        {
            CultureInfo culture = CultureInfo.GetCultureInfo(string.IsNullOrEmpty(_cultureName) ? "ko-KR" : _cultureName);

            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            TorreVex.Properties.Resources.Culture = culture;
            MjWpfControls.Properties.Resources.Culture = culture;

            // 지역화 문구는 처음 쓸 때 문화권에 따라 채워지므로 바꿀 때마다 새로 둔다.
            GridControlLocalizer.Active = new CustomDXGridLocalizer();
            DockingLocalizer.Active = new CustomDockingLocalizer();
            PrintingLocalizer.Active = new CustomPrintingLocalizer();
        }
    }
}
