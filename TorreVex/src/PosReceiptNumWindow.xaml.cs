using System.Windows;

namespace TorreVex
{
    /// <summary>
    /// 영수증을 찍기 전에 인쇄 매수(와 출력 포트)를 묻는다(POS_인쇄매수매번묻기). 확인하면 DialogResult가 true
    /// </summary>
    public partial class PosReceiptNumWindow : Window
    {
        /// <summary>
        /// 인쇄 매수(처음에는 설정의 매수)
        /// </summary>
        public int m_iReceiptNum { get; set; }

        /// <summary>
        /// 출력 포트(0: 기본 포트). 여러 포트 출력(POS_OpenMultiPort)을 쓸 때만 고를 수 있다.
        /// </summary>
        public int m_iReceiptPort { get; set; }

        public PosReceiptNumWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtReceiptNum.Text = m_iReceiptNum.ToString();
            txtReceiptPort.Text = m_iReceiptPort.ToString();
            txtReceiptPort.IsEnabled = Properties.Settings.Default.POS_OpenMultiPort && GVar.ConfigDB.AddonHmh563Yn;
            txtReceiptNum.Focus();
            txtReceiptNum.SelectAll();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            m_iReceiptNum = (int)txtReceiptNum.Value;
            m_iReceiptPort = (int)txtReceiptPort.Value;
            DialogResult = true;
        }
    }
}
