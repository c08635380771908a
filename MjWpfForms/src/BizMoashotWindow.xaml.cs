/*
 * Modal dialog that collects one destination fax number and shows the caller's point balance. The
 * caller creates it with the target number, then sets the public point fields (m_nCurPoint,
 * m_bFixedPoint, m_sExprieDate, m_sPtUserID, m_sPtUserName) before calling ShowDialog, because
 * Window_Loaded reads them once to fill the labels. Send stores the edited number in m_ToTel and
 * closes with DialogResult true, while cancel closes with false. MjSavePoint deducts points
 * through PhpBridgeDialog, and the option button opens BizMoashotOptionWindow with the same key
 * and configuration.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;

using System.Net.Sockets;

using MjLib;
using MjWpfControls;
using MjWpfForms.PhpBridge;

namespace MjWpfForms
{
    /// <summary>
    /// BizMoashotWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BizMoashotWindow : Window
    {
        private static string[] m_sPrice = new string[4];

        public string m_FromTel = string.Empty;
        public string m_ToTel = string.Empty;

        IConfigManager m_cfgForm;
        private readonly string CRYPT_KEY;

        public long m_nCurPoint = 0;
        public bool m_bFixedPoint = false;
        public string m_sExprieDate;
        public string m_sPtUserID;
        public string m_sPtUserName;
        private int m_iAppKind = 0;

        public BizMoashotWindow(IConfigManager _cfg, string _FromTel, string _ToTel, string _key, int _AppKind)
        {
            InitializeComponent();

            m_cfgForm = _cfg;

            // The text box and m_ToTel both start as _ToTel; m_ToTel is overwritten from the box
            // when Send is clicked.
            this.txtToTel.Text = this.m_ToTel = _ToTel;

            this.m_iAppKind = _AppKind;

            CRYPT_KEY = _key;
        }

        
        private void Window_Rendered(object sender, EventArgs e)
        {

        }


        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog.
            this.DialogResult = false;
            this.Close();
        }

        private void MjSavePoint(double _dNeedPoint)
        {
            try
            {
                String sTitle = "팩스전송";

                // Only text after the first '-' is kept, and only when the dash sits past index 0.
                // The fixed title has no dash, so pos is -1 and the title passes unchanged.
                int pos = sTitle.IndexOf("-");
                if (pos > 0)
                {
                    sTitle = sTitle.Substring(pos + 1);
                }

                // With a non-fixed plan _dNeedPoint is charged. With a fixed-point plan the same
                // call is still made, but with an amount of 0.0. A false return or any exception
                // shows the same resource message.
                if (!m_bFixedPoint)
                {
                    //point차감
                    string errMsg;

                    bool bRet = PhpBridgeDialog.UseTotalPointSave(this, m_sPtUserID, _dNeedPoint, 6, "", sTitle, out errMsg, false);
                    if (!bRet)
                    {
                        MessageBox.Show(global::MjWpfForms.Properties.Resources.Str065, global::MjWpfForms.Properties.Resources.Str066);
                    }
                }
                else
                {

                    //point차감
                    string errMsg;


                    bool bRet = PhpBridgeDialog.UseTotalPointSave(this, m_sPtUserID, 0.0d, 6, "", sTitle, out errMsg, false);
                    if (!bRet)
                    {
                        MessageBox.Show(global::MjWpfForms.Properties.Resources.Str065, global::MjWpfForms.Properties.Resources.Str066);
                    }
                }

            }
            catch (Exception er)
            {
                MessageBox.Show(global::MjWpfForms.Properties.Resources.Str065 + "\n" + er, global::MjWpfForms.Properties.Resources.Str066);
            }
        }
        

        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            // The empty check applies only while the box is enabled; a disabled, empty box passes
            // and m_ToTel becomes empty.
            if (this.txtToTel.IsEnabled && this.txtToTel.Text == string.Empty)
            {
                MsgBox.ShowExclamation("팩스번호는 필수요소입니다.", "");
                return;
            }


            this.m_ToTel = this.txtToTel.Text;

            this.DialogResult = true;

            this.Close();
        }

        private void btnEmailOption_Click(object sender, RoutedEventArgs e)
        {
            BizMoashotOptionWindow _wnd = new BizMoashotOptionWindow( CRYPT_KEY, m_cfgForm);
            _wnd.Owner = this;
            _wnd.ShowDialog();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            lbl2.Visibility = Visibility.Hidden;
            lblExprieDate.Visibility = Visibility.Hidden;

            // The expiry labels become visible only when the date differs from the literal
            // compared here and the plan is fixed-point. A null date also passes this first test.
            if (m_sExprieDate != "1900-01-01")
            {
                if (m_bFixedPoint)
                {
                    lbl2.Visibility = Visibility.Visible;
                    lblExprieDate.Visibility = Visibility.Visible;

                    lblExprieDate.Content = m_sExprieDate;
                }
            }

            // These labels show the public fields as they stood when the window loaded; later
            // changes to the fields are not reflected.
            this.lblCurPoint.Content = m_nCurPoint;
            this.lblCustName.Content = m_sPtUserName;
        }

        private void btnEmail_Q_Click(object sender, RoutedEventArgs e)
        {
            string sMsg = string.Empty;
            sMsg = "기본참조메일 버튼을 클릭하여 메일주소를 저장해 두고 사용 할 수 있습니다.\n";
            sMsg += "기본참조메일 사용에 체크하면 저장된 메일로 추가 전송됩니다. \n";
            sMsg += "하단의 참조메일은 기본참조메일과 별개로 직접입력하여 활용 가능합니다.";
            MsgBox.ShowInformation(sMsg, "");
        }
    }
}
