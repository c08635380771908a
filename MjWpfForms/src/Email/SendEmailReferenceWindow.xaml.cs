/*
 * Edits one default reference contact, a name and an e-mail address kept under two configuration
 * keys. InitControls loads both keys into text boxes. Save requires both fields to be non-empty,
 * writes them and closes with DialogResult true. Delete asks for confirmation, removes both keys
 * and also returns true, so a caller that reloads on true picks up a removal as well as a change.
 */
using System.Windows;

using MjLib;

using MjWpfControls;

namespace MjWpfForms.Email
{
    /// <summary>
    /// 기본 참조자 설정 정보(이름,이메일)
    /// </summary>
    public partial class SendEmailReferenceWindow : Window
    {
        IConfigManager m_cfgForm;
        public SendEmailReferenceWindow(IConfigManager _cfg)
        {
            InitializeComponent();
            m_cfgForm = _cfg;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitControls();
        }

        #region 컨트롤 이벤트

        private void InitControls()
        {
            txtToName.Text = m_cfgForm.GetValue("기본참조메일_참조명", "");
            txtToEmail.Text = m_cfgForm.GetValue("기본참조메일_참조메일", "");
        }
        #endregion 컨트롤 이벤트

        #region 화면 Closing
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Nothing
        }
        #endregion 화면 Closing

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Both fields must be filled, and nothing is written until both checks pass, so the
            // two keys are always stored together.
            if (txtToName.Text == string.Empty)
            {
                MsgBox.ShowExclamation("참조명이 입력되지 않았습니다.");
                return;
            }
            if (txtToEmail.Text == string.Empty)
            {
                MsgBox.ShowExclamation("참조메일이 입력되지 않았습니다.");
                return;
            }

            m_cfgForm.SetValue("기본참조메일_참조명", txtToName.Text);
            m_cfgForm.SetValue("기본참조메일_참조메일", txtToEmail.Text);

            this.DialogResult = true;
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("등록한 기본참조메일을 삭제하시겠습니까? ", "확인", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Both keys are removed together so no name is left without its address.
                m_cfgForm.DeleteKey("기본참조메일_참조명");
                m_cfgForm.DeleteKey("기본참조메일_참조메일");

                MsgBox.ShowInformation("삭제되었습니다");
                this.DialogResult = true;
            }
        }
    }
}
