/*
 * Options dialog for the return screen. It reads two flags from the passed config when it is built
 * and writes them back only when Save is clicked, which closes it with DialogResult true.
 */
using System.Windows;
using MjLib;

namespace TorreVex
{
    /// <summary>
    /// 반납 화면(ReturnManageUC)의 설정: 그 화면의 설정(_cfgForm)에 저장한다. 저장하면 DialogResult가 true(화면이 다시 조회한다).
    /// </summary>
    public partial class ReturnSaveOption : Window
    {
        private IConfigManager m_cfgForm;

        public ReturnSaveOption(IConfigManager _cfgForm)
        {
            InitializeComponent();
            m_cfgForm = _cfgForm;

            // Both keys default to false when never saved; false.ToString() gives the same "False"
            // text.
            chkOtherOffice.IsChecked = bool.Parse(m_cfgForm.GetValue("반납_타지점포함", false.ToString()));
            chkLatefeeNotice.IsChecked = bool.Parse(m_cfgForm.GetValue("반납_연체료발생알림", "False"));
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // An unchecked or indeterminate box is saved as "False".
            m_cfgForm.SetValue("반납_타지점포함", (chkOtherOffice.IsChecked == true).ToString());
            m_cfgForm.SetValue("반납_연체료발생알림", (chkLatefeeNotice.IsChecked == true).ToString());
            DialogResult = true;
        }
    }
}
