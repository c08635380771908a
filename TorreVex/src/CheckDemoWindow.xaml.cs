using System.Windows;

namespace TorreVex
{
    /// <summary>
    /// 체험 기간이 끝났을 때 묻는 창. m_iCheckType: 0 제품 등록, 1 프로그램 종료, 2 다시 확인
    /// </summary>
    public partial class CheckDemoWindow : Window
    {
        public int m_iCheckType = 1;

        public CheckDemoWindow()
        {
            InitializeComponent();
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            m_iCheckType = 0;
            DialogResult = true;
        }

        private void btnQuit_Click(object sender, RoutedEventArgs e)
        {
            m_iCheckType = 1;
            DialogResult = true;
        }

        private void btnRetry_Click(object sender, RoutedEventArgs e)
        {
            m_iCheckType = 2;
            DialogResult = true;
        }
    }
}
