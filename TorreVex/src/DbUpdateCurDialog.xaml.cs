using System.Windows;

namespace TorreVex
{
    /// <summary>
    /// DB 패치(AppDbPatch) 중 사용자에게 묻는 창: 구조변경을 진행할지(Patch_Predownload),
    /// 다른 사용자의 접속이 끝난 뒤 다시 확인할지(Patch_Connected). 진행하면 DialogResult가 true
    /// </summary>
    public partial class DbUpdateCurDialog : Window
    {
        public enum ReasonType
        {
            Patch_Predownload,
            Patch_Connected,
        }

        /// <summary>
        /// 보여 줄 안내 문구
        /// </summary>
        public string m_sMsg = string.Empty;

        private ReasonType m_reason;

        public DbUpdateCurDialog(int _reason)
        {
            InitializeComponent();

            m_reason = (ReasonType)_reason;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtMsg.Text = m_sMsg;
            btnOK.Content = (m_reason == ReasonType.Patch_Predownload) ? "DB 구조변경" : "다시 확인";
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
