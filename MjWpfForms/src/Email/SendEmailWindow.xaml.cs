/*
 * Lets the user compose an email with up to three chosen attachments plus a fixed file, then send
 * it over SMTP using server settings read from an IConfigManager. The constructor loads the sender
 * address and server credentials from configuration, and the options dialog can replace them at
 * run time. When the app kind is non-zero, sending first fetches a price and checks the
 * caller-supplied point balance, and a successful send then reports point usage through
 * MjSavePoint. The caller must set the public point and user fields before the window is shown,
 * because Window_Loaded and btnSend_Click read them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using MjLib;
using MjLib.Email;
using System.Net.Mail;

namespace MjWpfForms.Email
{
    /// <summary>
    /// SendEmailWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SendEmailWindow : Window
    {
        /// <summary>
        /// Form settings store, which supplies the mail server values, the sender address and the
        /// default CC flag and list. The check box handler and the options dialog also write back
        /// to it.
        /// </summary>
        IConfigManager m_cfgForm;
        /// <summary>
        /// Key passed to Crypto.DecryptAES128 for the stored password and handed on to
        /// EmailOptionWindow.
        /// </summary>
        private readonly string CRYPT_KEY;

        String m_FromName = string.Empty;
        String m_FromAddr = string.Empty;
        String m_ToName = string.Empty;
        String m_ToAddr = string.Empty;

        /// <summary>
        /// Caller-set balance, shown in lblCurPoint and compared against the fetched price when
        /// m_bFixedPoint is false.
        /// </summary>
        public long m_nCurPoint = 0;
        /// <summary>
        /// Selects the point mode: false compares and reports the real price, true reports zero and
        /// shows the expiry label.
        /// </summary>
        public bool m_bFixedPoint = true;
        /// <summary>
        /// Shown in lblExprieDate only when fixed mode is on and the value differs from the literal
        /// compared in Window_Loaded.
        /// </summary>
        public string m_sExprieDate = string.Empty;
        public string m_sPtUserID = string.Empty;
        public string m_sPtUserName = string.Empty;
        /// <summary>
        /// Zero disables all price and point handling and hides the point labels; any other value
        /// turns both on.
        /// </summary>
        private int m_iAppKind = 0;

        /// <summary>
        /// Static, so the price list last fetched by any instance is shared across all of them.
        /// Only element 0 is read.
        /// </summary>
        private static string[] m_sPrice = new string[4];

        /// <summary>
        /// Always placed in attachment slot 3, whatever the three attachment text boxes hold.
        /// </summary>
        String m_pdfFilePath = String.Empty;

        String m_smtp = String.Empty;
        /// <summary>
        /// Chooses the send path in btnSend_Click: 465 and 25 go through CreateCDOClient, and every
        /// other port goes through SmtpClient.
        /// </summary>
        int m_port = 465;
        String m_userid = String.Empty;
        String m_userpwd = String.Empty;

        public String m_sCustEmail = String.Empty;

        private System.Data.DataTable m_dtSelectToCCList = null;
        private IConfigManager m_cfgGrid = null;

        /// <summary>
        /// Attachment size limit in megabytes. A value of 0 is replaced by 5 in Window_Loaded.
        /// </summary>
        int m_iCap = 5;

        public SendEmailWindow(IConfigManager _cfg, string _FromName, string _ToName, string _ToAddr,
            string _pdfFilePath, string _key, int _AppKind, string _Title, bool _bEnbAttach,
            string _ToAdd2 = "", System.Data.DataTable _SelectToCCList = null, IConfigManager _cfgGrid = null, int _iCap = 5)
        {
            this.InitializeComponent();

            m_cfgForm = _cfg;

            txtFromName.Text = m_FromName = _FromName;
            // The sender address comes from configuration, not from a parameter. When it is empty,
            // Window_Rendered opens the options dialog.
            txtFromAddr.Text = m_FromAddr = m_cfgForm.GetValue("메일서버정보_보내는사람주소", "");
            txtToName.Text = m_ToName = _ToName;
            txtToAddr.Text = m_ToAddr = _ToAddr;
            txtToCC.Text = _ToAdd2;
            m_pdfFilePath = _pdfFilePath;
            CRYPT_KEY = _key;

            m_smtp = m_cfgForm.GetValue("메일서버정보_SMTP", "");
            // int.Parse throws on a non-numeric stored port, so a bad config value makes the
            // constructor fail.
            m_port = int.Parse(m_cfgForm.GetValue("메일서버정보_포트번호", "465"));
            m_userid = m_cfgForm.GetValue("메일서버정보_사용자_ID", "");
            // The stored password is kept encrypted and is decrypted here with the supplied key.
            m_userpwd = Crypto.DecryptAES128(m_cfgForm.GetValue("메일서버정보_패스워드", ""), CRYPT_KEY);

            // The flag is stored as the text of a bool. Only the exact string "False" leaves the
            // box unchecked; any other stored text checks it.
            if (m_cfgForm.GetValue("기본참조메일_사용", false.ToString()) == false.ToString())
            {
                chkREmail.IsChecked = false;
            }
            else
            {
                chkREmail.IsChecked = true;
            }

            m_iAppKind = _AppKind;

            txtTitle.Text = _Title;
            // Disabling the three buttons leaves their text boxes empty, so only the fixed file
            // path gets attached.
            if (_bEnbAttach == false)
            {
                btnAttach1.IsEnabled = false;
                btnAttach2.IsEnabled = false;
                btnAttach3.IsEnabled = false;
            }

            m_dtSelectToCCList = _SelectToCCList;
            m_cfgGrid = _cfgGrid;
            m_iCap = _iCap;
        }

        private void Window_Rendered(object sender, EventArgs e)
        {
            // With no sender address the window cannot send, so it opens the options dialog at
            // once by raising that button's Click event.
            if (txtFromAddr.Text.ToString() == "" || txtFromAddr.Text.ToString() == null)
            {
                btnEmailOption.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {

        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Reports point usage for a sent mail through UseTotalPointSave. In charged mode it sends
        /// the required amount; in fixed mode it sends 0. Failures only show a message and never
        /// undo the send that already happened.
        /// </summary>
        private void MjSavePoint(double _dNeedPoint)
        {
            try
            {
                // Builds the name passed to the point service from the title: spaces are removed,
                // then the text after the first hyphen is kept, unless the hyphen is at position
                // 0. For example, "Report - A" becomes "Report-A", the hyphen index is 6, and the
                // result is "A".
                string sPatientName = txtTitle.Text.ToString();
                sPatientName = sPatientName.Replace(" ", "");
                int index = sPatientName.IndexOf("-");
                if (index > 0)
                {
                    sPatientName = sPatientName.Substring(index + 1);
                }
                if (m_bFixedPoint == false)//충전금
                {
                    string sValMsg = string.Empty;
                    if (PhpBridge.PhpBridgeDialog.UseTotalPointSave(this, m_sPtUserID, _dNeedPoint, 2, "", sPatientName, out sValMsg, false) == false)
                    {                        
                        MessageBox.Show(Properties.Resources.Str065, Properties.Resources.Str066);
                        return;
                    }
                }
                else
                {
                    string sValMsg = string.Empty;
                    if (PhpBridge.PhpBridgeDialog.UseTotalPointSave(this, m_sPtUserID, 0, 2, "", sPatientName, out sValMsg, false) == false)
                    {                        
                        MessageBox.Show(Properties.Resources.Str065, Properties.Resources.Str066);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.Str065 + "\n" + ex, Properties.Resources.Str066);
            }
        }

        /// <summary>
        /// Runs in a fixed order: price and balance check, required fields, CC checks, attachment
        /// checks, send, point report, then close. Any failed check returns early, leaving the
        /// window open with nothing sent.
        /// </summary>
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            bool bRet = false;

            double dReqPoint = 0;

            string sVal;

            if (m_iAppKind != 0)
            {
                // GetPrice returns a comma-separated list, and element 0 is used as the cost of
                // one send. If the element is not numeric, long.Parse throws before the try block
                // below.
                if (PhpBridge.PhpBridgeDialog.GetPrice(this, m_sPtUserID, 2, out sVal, false))
                {
                    m_sPrice = sVal.Split(',');
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Str068, Properties.Resources.Str066);
                    return;
                }
                if (m_bFixedPoint == false)//충전금
                {
                    // Charged mode only: a balance of 300 against a price of "500" shows the
                    // shortfall message and stops. Fixed mode skips this check.
                    if (m_nCurPoint < long.Parse(m_sPrice[0]))
                    {
                        MessageBox.Show(Properties.Resources.Str069 + Properties.Resources.Str070 + m_nCurPoint.ToString() + "\n\n" + Properties.Resources.Str071 + m_sPrice[0], Properties.Resources.Str066);
                        return;
                    }
                }
                dReqPoint = long.Parse(m_sPrice[0]);
            }

            if (txtFromName.Text == string.Empty)
            {
                MsgBox.ShowExclamation(Properties.Resources.Str072, "");
                return;
            }

            if (txtToName.Text == string.Empty)
            {
                MsgBox.ShowExclamation(Properties.Resources.Str073, "");
                return;
            }

            if (txtToAddr.Text == string.Empty)
            {
                MsgBox.ShowExclamation(Properties.Resources.Str074, "");
                return;
            }

            if (txtTitle.Text == string.Empty)
            {
                MsgBox.ShowExclamation(Properties.Resources.Str075, "");
                return;
            }

            // Splits the manual CC field on ';' and skips blank entries. Each other entry must
            // contain '@' and no space. Entries are not trimmed before the space test, so "a@x;
            // b@y" is rejected because the second entry starts with a space.
            String[] check_Email_Tocc = txtToCC.Text.ToString().Split(';');
            bool emailcheck_tocc = true;

            if (check_Email_Tocc.Length > 0)
            {
                foreach (String input_Email_tocc in check_Email_Tocc)
                {
                    if (input_Email_tocc.ToString().Trim().Equals("") == false)
                    {
                        if (input_Email_tocc.Contains("@") == false)
                        {
                            emailcheck_tocc = false;
                            break;
                        }
                        else if (input_Email_tocc.Contains(" ") == true)
                        {
                            emailcheck_tocc = false;
                            break;
                        }
                    }
                }
            }


            if (emailcheck_tocc == false)
            {
                MsgBox.ShowExclamation(Properties.Resources.Str076, "");
                return;
            }
            string cc_string = string.Empty;

            if (chkREmail.IsChecked == true)
            {
                // The saved default CC list is checked with the same rules as the manual field. It
                // is passed to the send calls separately from txtToCC.
                cc_string = m_cfgForm.GetValue("기본참조메일_참조메일", "");

                String[] check_Email = cc_string.Split(';');
                bool emailcheck = true;

                if (check_Email.Length > 0)
                {
                    foreach (String input_Email in check_Email)
                    {
                        if (input_Email.ToString().Trim().Equals("") == false)
                        {
                            if (input_Email.Contains("@") == false)
                            {
                                emailcheck = false;
                                break;
                            }
                            else if (input_Email.Contains(" ") == true)
                            {
                                emailcheck = false;
                                break;
                            }
                        }
                    }
                }


                if (emailcheck == false)
                {
                    MsgBox.ShowExclamation(Properties.Resources.Str076, "");
                    return;
                }
            }

            // Slots 0 to 2 stay null when their text box is empty. Every path that is set is
            // checked again here, because the file may have been removed after it was chosen.
            String[] attach = new String[4];

            if (txtAttach1.Text != string.Empty)
            {
                if (System.IO.File.Exists(txtAttach1.Text) == false)
                {
                    MsgBox.ShowExclamation(Properties.Resources.Str077, "");
                    return;
                }
                attach[0] = txtAttach1.Text;
            }

            if (txtAttach2.Text != string.Empty)
            {
                if (System.IO.File.Exists(txtAttach2.Text) == false)
                {
                    MsgBox.ShowExclamation(Properties.Resources.Str078, "");
                    return;
                }
                attach[1] = txtAttach2.Text;
            }

            if (txtAttach3.Text != string.Empty)
            {
                if (System.IO.File.Exists(txtAttach3.Text) == false)
                {
                    MsgBox.ShowExclamation(Properties.Resources.Str079, "");
                    return;
                }
                attach[2] = txtAttach3.Text;
            }

            attach[3] = m_pdfFilePath;

            Cursor = System.Windows.Input.Cursors.Wait;

            try
            {
                // Ports 465 and 25 use CreateCDOClient, with the bool argument set to true for 465
                // and false for 25. The cursor is reset on the success path and on the failure
                // path.
                if (m_port == 465 || m_port == 25)
                {
                    try
                    {
                        if (m_port == 465)
                        {
                            bRet = EmailUtil.CreateCDOClient(m_smtp, m_port, true, m_userid, m_userpwd,
                                txtFromAddr.Text, txtToAddr.Text, txtToCC.Text, txtBody.Text, txtTitle.Text, attach, cc_string);
                        }
                        else
                        {
                            bRet = EmailUtil.CreateCDOClient(m_smtp, m_port, false, m_userid, m_userpwd,
                                txtFromAddr.Text, txtToAddr.Text, txtToCC.Text, txtBody.Text, txtTitle.Text, attach, cc_string);
                        }

                        if (bRet == true)
                        {
                            FloatMsg.Show(Properties.Resources.Str080, this, false, 1000);
                            if (m_iAppKind != 0) { MjSavePoint(dReqPoint); }
                        }
                        else
                        {
                            FloatMsg.Show(Properties.Resources.Str081, this, false, 1000);
                        }

                        Cursor = System.Windows.Input.Cursors.Arrow;
                    }
                    catch (Exception ex)
                    {
                        Cursor = System.Windows.Input.Cursors.Arrow;
                        MsgBox.ShowError(ex.Message, "");
                    }
                }
                else
                {
                    // Any other port builds an SmtpClient, always with true as the bool argument.
                    // A null client stops the send with an error before any message is built.
                    SmtpClient smtp = EmailUtil.CreateSmtp(m_smtp, m_port, true, m_userid, m_userpwd);
                    if (smtp == null)
                    {
                        Cursor = System.Windows.Input.Cursors.Arrow;
                        MsgBox.ShowError(Properties.Resources.Str082, "");
                        return;
                    }

                    MailMessage msg = EmailUtil.CreateMsg(
                        txtFromAddr.Text,
                        txtFromName.Text,
                        txtToAddr.Text,
                        txtToName.Text,
                        txtToCC.Text,
                        cc_string,
                        txtTitle.Text,
                        txtBody.Text,
                        false,
                        attach);

                    bRet = EmailUtil.SendMail(msg, smtp);
                    if (bRet == true)
                    {
                        FloatMsg.Show(Properties.Resources.Str080, this, false, 1000);
                        // Points are reported only after a send succeeds, so a failed send is
                        // never charged.
                        if (m_iAppKind != 0) { MjSavePoint(dReqPoint); }
                    }
                    else
                    {
                        FloatMsg.Show(Properties.Resources.Str081, this, false, 1000);
                    }

                    Cursor = System.Windows.Input.Cursors.Arrow;
                }
            }
            catch (Exception ex)
            {
                Cursor = System.Windows.Input.Cursors.Arrow;
                MsgBox.ShowError(ex.Message, "");
            }

            // The dialog closes only on success. After a failure or an exception it stays open so
            // the user can retry.
            if (bRet == true)
            {
                m_sCustEmail = txtToAddr.Text;
                this.DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// The three attach handlers are identical except for the text box they fill. The size
        /// limit is checked when a file is chosen, not when the mail is sent.
        /// </summary>
        private void btnAttach1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog open = new Microsoft.Win32.OpenFileDialog();
                open.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                var bRet = open.ShowDialog();
                if (bRet == false || bRet == null) return;

                if (System.IO.File.Exists(open.FileName) == false)
                {
                    MsgBox.ShowInformation(Properties.Resources.Str083, "");
                    return;
                }

                long iFileLength = new System.IO.FileInfo(open.FileName).Length;

                // The limit is m_iCap megabytes in bytes: with 5, this is 5 × 1024 × 1024 =
                // 5,242,880. A file of exactly that size is accepted.
                long iMaxFileLength = m_iCap * 1024 * 1024;
                if (iFileLength > iMaxFileLength)
                {
                    MsgBox.ShowInformation("파일의 용량이 커서 전송할수 없습니다.\n용량제한: " + m_iCap.ToString() + "MB", "");
                    return;
                }

                txtAttach1.Text = open.FileName;
            }
            catch (Exception ex)
            {
                MsgBox.ShowInformation(ex.Message, "");
            }
        }

        private void btnAttach2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog open = new Microsoft.Win32.OpenFileDialog();
                open.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                var bRet = open.ShowDialog();
                if (bRet == false || bRet == null) return;

                if (System.IO.File.Exists(open.FileName) == false)
                {
                    MsgBox.ShowInformation(Properties.Resources.Str083, "");
                    return;
                }

                long iFileLength = new System.IO.FileInfo(open.FileName).Length;
                long iMaxFileLength = m_iCap * 1024 * 1024;
                if (iFileLength > iMaxFileLength)
                {
                    MsgBox.ShowInformation("파일의 용량이 커서 전송할수 없습니다.\n용량제한: " + m_iCap.ToString() + "MB", "");
                    return;
                }

                txtAttach2.Text = open.FileName;
            }
            catch (Exception ex)
            {
                MsgBox.ShowInformation(ex.Message, "");
            }
        }

        private void btnAttach3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog open = new Microsoft.Win32.OpenFileDialog();
                open.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                var bRet = open.ShowDialog();
                if (bRet == false || bRet == null) return;

                if (System.IO.File.Exists(open.FileName) == false)
                {
                    MsgBox.ShowInformation(Properties.Resources.Str083, "");
                    return;
                }

                long iFileLength = new System.IO.FileInfo(open.FileName).Length;
                long iMaxFileLength = m_iCap * 1024 * 1024;
                if (iFileLength > iMaxFileLength)
                {
                    MsgBox.ShowInformation("파일의 용량이 커서 전송할수 없습니다.\n용량제한: " + m_iCap.ToString() + "MB", "");
                    return;
                }

                txtAttach3.Text = open.FileName;
            }
            catch (Exception ex)
            {
                MsgBox.ShowInformation(ex.Message, "");
            }
        }

        /// <summary>
        /// The settings are read back after the dialog closes, whatever its result. The password is
        /// taken directly from the dialog and is not decrypted here, unlike in the constructor.
        /// </summary>
        private void btnEmailOption_Click(object sender, RoutedEventArgs e)
        {
            EmailOptionWindow dlg = new EmailOptionWindow(CRYPT_KEY, m_cfgForm);

            dlg.Owner = this;
            dlg.ShowDialog();



            txtFromAddr.Text = m_FromAddr = dlg.GetFromAddr();

            m_smtp = dlg.GetSMTP();
            m_port = dlg.GetPORTNum();
            m_userid = dlg.GetUserID();
            m_userpwd = dlg.GetUserPassword();
        }

        /// <summary>
        /// Reads the public fields the caller set after construction, so they must be assigned
        /// before the window is shown.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The expiry labels start hidden and are shown only in fixed mode with a non-default
            // expiry. The app-kind check below can hide them again.
            lbl2.Visibility = System.Windows.Visibility.Hidden;
            lblExprieDate.Visibility = System.Windows.Visibility.Hidden;
            if (m_sExprieDate != "1900-01-01" && m_bFixedPoint == true)
            {
                lbl2.Visibility = System.Windows.Visibility.Visible;
                lblExprieDate.Visibility = System.Windows.Visibility.Visible;
                lblExprieDate.Content = m_sExprieDate;
            }
            lblCurPoint.Content = m_nCurPoint;
            lblCustName.Content = m_sPtUserName;

            if (m_iAppKind == 0)//External
            {
                lbl1.Visibility = System.Windows.Visibility.Hidden;
                lbl2.Visibility = System.Windows.Visibility.Hidden;
                lblCurPoint.Visibility = System.Windows.Visibility.Hidden;
                lblExprieDate.Visibility = System.Windows.Visibility.Hidden;
            }

            // With no candidate table supplied, the button that opens the CC selection dialog is
            // hidden.
            if (this.m_dtSelectToCCList == null)
            {
                btnEmail_Reference_Select.Visibility = System.Windows.Visibility.Hidden;
            }
            // A cap of 0 is reset to 5 MB. In that case lblCapacity keeps its markup text and is
            // not rewritten.
            if (m_iCap == 0)
            {
                m_iCap = 5;
            }
            else
            {
                lblCapacity.Content = "※ 첨부파일 용량은 " + m_iCap.ToString() + "MB로 제한 됩니다.";
            }
        }

        private void btnEmail_Reference_Click(object sender, RoutedEventArgs e)
        {
            SendEmailReferenceWindow dlg = new SendEmailReferenceWindow(this.m_cfgForm);
            dlg.Owner = this;
            dlg.ShowDialog();
        }

        private void btnEmail_Q_Click(object sender, RoutedEventArgs e)
        {
            string strTemp = string.Empty;

            MsgBox.ShowInformation("기본참조메일 버튼을 클릭하여 메일주소를 저장해 두고 사용 할 수 있습니다.\n" +
                                                    "기본참조메일 사용에 체크하면 저장된 메일로 추가 전송됩니다. \n" +
                                                    "하단의 참조메일은 기본참조메일과 별개로 직접입력하여 활용 가능합니다.", "");
        }

        /// <summary>
        /// Saves the check box state as "True" or "False", the same text form the constructor
        /// compares against.
        /// </summary>
        private void chkREmail_Checked(object sender, RoutedEventArgs e)
        {
            this.m_cfgForm.SetValue("기본참조메일_사용", chkREmail.IsChecked.ToString());
        }

        /// <summary>
        /// Appends the chosen addresses to the manual CC field and adds ';' first when needed. For
        /// example, "a@x" plus a selection of "b@y" gives "a@x;b@y".
        /// </summary>
        private void btnEmail_Reference_Select_Click(object sender, RoutedEventArgs e)
        {
            SelectEmailReferenceWindow dlg = new SelectEmailReferenceWindow(this.m_cfgForm, this.m_cfgGrid, this.m_dtSelectToCCList);
            bool? bRet = dlg.ShowDialog();
            if (bRet == true)
            {
                if (txtToCC.Text.Length > 0)
                {
                    if (txtToCC.Text.Substring(txtToCC.Text.Length - 1, 1) != ";")
                    {
                        txtToCC.Text += ";";
                    }
                }
                txtToCC.Text += dlg.SelectionEmailString;
            }
        }
    }
}
