/*
 * Lets the user review and email one attachment file per recipient, then charges points for each
 * successful send when the app kind is non-zero. The constructors take parallel arrays of
 * recipient names, addresses and attachment paths (optionally also titles) and read the mail
 * server, port, user ID and encrypted password from the config manager. At load the names fill a
 * list; selecting one copies its address and title into text boxes, and edits there are written
 * back into the same array slots. Send fetches the price and checks the point balance, then mails
 * each recipient in order, collecting failed names, and closes the window only when none failed.
 */
using MjLib;
using MjWpfForms.PhpBridge;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MjWpfForms.Email
{
    public partial class SendMultiEmailWindow : Window
    {
        /// <summary>
        /// Static, so it is shared by every instance; it holds the comma-split price list from the
        /// last GetPrice call, and only element 0 is read.
        /// </summary>
        private static string[] m_sPrice = new string[4];

        private string m_FromName = string.Empty,
            m_FromAddr = string.Empty,
            m_smtp = string.Empty;

        /// <summary>
        /// Parsed from config in the constructors and replaced by the options dialog; 465 selects
        /// the CDO client path in btnSend_Click, and any other value uses SmtpClient.
        /// </summary>
        private int m_port = 465;

        private string m_userid = string.Empty,
            m_userpwd = string.Empty,
            m_sRecFailName = string.Empty;

        /// <summary>
        /// Parallel arrays indexed by the same position: entry i of each belongs to the i-th item
        /// in cust_list.
        /// </summary>
        private string[] m_ToName, m_ToAddr, m_pdfFilePath;

        private IConfigManager m_cfgForm;

        /// <summary>
        /// Used both to decrypt the stored password here and passed on to EmailOptionWindow.
        /// </summary>
        private readonly string CRYPT_KEY;

        /// <summary>
        /// These public fields are never assigned in this class; they are read at load and during
        /// send, so they must be set before the window loads.
        /// </summary>
        public long m_nCurPoint;
        public bool m_bFixedPoint;
        public string m_sExprieDate;
        public string m_sPtUserID;
        public string m_sPtUserName;

        /// <summary>
        /// Zero hides the point labels and skips all price, balance and point-saving steps.
        /// </summary>
        private int m_iAppKind;
        /// <summary>
        /// Null unless the title-taking constructor was used; when null, the shared txtTitle text
        /// is used as the title for every recipient.
        /// </summary>
        private string[] m_Title;

        /// <summary>
        /// Stores the caller's arrays by reference, so later edits to addresses made in this window
        /// change the caller's arrays too.
        /// </summary>
        public SendMultiEmailWindow(IConfigManager _cfg, string _FromName, string[] _ToName, string[] _ToAddr, string[] _pdfFilePath, string _key, int _AppKind)
        {
            InitializeComponent();

            m_cfgForm = _cfg;

            m_ToName = new string[_ToName.Length];
            m_ToAddr = new string[_ToAddr.Length];
            m_pdfFilePath = new string[_pdfFilePath.Length];

            this.txtFromName.Text = m_FromName = _FromName;
            this.txtFromAddr.Text = m_FromAddr = m_cfgForm.GetValue("메일서버정보_보내는사람주소", "");

            m_ToName = _ToName;
            m_ToAddr = _ToAddr;

            m_pdfFilePath = _pdfFilePath;

            this.CRYPT_KEY = _key;

            m_smtp = m_cfgForm.GetValue("메일서버정보_SMTP", "");
            // int.Parse throws FormatException if the stored port text is not a number; "465" is
            // the default passed to GetValue.
            m_port = int.Parse(m_cfgForm.GetValue("메일서버정보_포트번호", "465"));
            m_userid = m_cfgForm.GetValue("메일서버정보_사용자_ID", "");
            // The stored password is decrypted with the key supplied by the caller before it is
            // kept for SMTP login.
            m_userpwd = Crypto.DecryptAES128(m_cfgForm.GetValue("메일서버정보_패스워드", ""), CRYPT_KEY);

            m_iAppKind = _AppKind;
        }

        /// <summary>
        /// Same as the other constructor, plus per-recipient titles that take precedence over
        /// txtTitle when sending.
        /// </summary>
        public SendMultiEmailWindow(IConfigManager _cfg, string _FromName, string[] _ToName, string[] _ToAddr, string[] _pdfFilePath, string _key, int _AppKind, string[] _Title)
        {
            InitializeComponent();

            m_cfgForm = _cfg;

            m_ToName = new string[_ToName.Length];
            m_ToAddr = new string[_ToAddr.Length];
            m_pdfFilePath = new string[_pdfFilePath.Length];

            this.txtFromName.Text = m_FromName = _FromName;
            this.txtFromAddr.Text = m_FromAddr = m_cfgForm.GetValue("메일서버정보_보내는사람주소", "");

            m_ToName = _ToName;
            m_ToAddr = _ToAddr;

            m_pdfFilePath = _pdfFilePath;

            this.CRYPT_KEY = _key;

            m_smtp = m_cfgForm.GetValue("메일서버정보_SMTP", "");
            m_port = int.Parse(m_cfgForm.GetValue("메일서버정보_포트번호", "465"));
            m_userid = m_cfgForm.GetValue("메일서버정보_사용자_ID", "");
            m_userpwd = Crypto.DecryptAES128(m_cfgForm.GetValue("메일서버정보_패스워드", ""), CRYPT_KEY);

            this.m_iAppKind = _AppKind;
            this.m_Title = _Title;
        }

        /// <summary>
        /// Fills the list with recipient names and selects the first, which raises
        /// SelectionChanged; Refresh_Control is also called directly.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < m_ToName.Length; i++)
            {
                cust_list.Items.Add(m_ToName[i]);
            }
            cust_list.SelectedIndex = 0;
            Refresh_Control();
        }

        /// <summary>
        /// Shows the fields of the recipient at cust_list.SelectedIndex, which is used as an index
        /// into all the parallel arrays.
        /// </summary>
        private void Refresh_Control()
        {
            this.txtToName.Text = m_ToName[cust_list.SelectedIndex];
            this.txtToAddr.Text = m_ToAddr[cust_list.SelectedIndex];

            // Setting txtToAddr and txtTitle here raises their TextChanged handlers, which write
            // the same values back into the arrays.
            if (m_Title != null)
            {
                this.txtTitle.Text = m_Title[cust_list.SelectedIndex];
            }

            lbl2.Visibility = System.Windows.Visibility.Hidden;
            lblExprieDate.Visibility = System.Windows.Visibility.Hidden;
            // The expiry labels are shown only for fixed-point users whose date differs from the
            // literal "1900-01-01"; otherwise they stay hidden.
            if (m_sExprieDate != "1900-01-01" && m_bFixedPoint == true)
            {
                lbl2.Visibility = System.Windows.Visibility.Visible;
                lblExprieDate.Visibility = System.Windows.Visibility.Visible;
                lblExprieDate.Content = m_sExprieDate;
            }

            lblCurPoint.Content = m_nCurPoint;
            lblCustName.Content = m_sPtUserName;

            // Runs after the expiry check, so app kind 0 hides these labels even if the check
            // above made them visible.
            if (m_iAppKind == 0)
            {
                lbl1.Visibility = System.Windows.Visibility.Hidden;
                lbl2.Visibility = System.Windows.Visibility.Hidden;
                lblCurPoint.Visibility = System.Windows.Visibility.Hidden;
                lblExprieDate.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Flow: price and balance check, sender-name and title check, then one send per recipient
        /// with failures collected, then close or report.
        /// </summary>
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            string sPriceStr;
            double dPrice = 0;

            if (m_iAppKind != 0)
            {
                // Gets the price for this user; element 0 is the per-email cost. Example: price
                // "10" and 3 addresses need 30 points, so a non-fixed user with 25 points gets a
                // message and nothing is sent.
                if (PhpBridgeDialog.GetPrice(this, m_sPtUserID, 2, out sPriceStr, false) == true)
                {
                    m_sPrice = sPriceStr.Split(',');
                }
                else
                {
                    System.Windows.MessageBox.Show(MjWpfForms.Properties.Resources.Str068, MjWpfForms.Properties.Resources.Str066);
                    return;
                }

                //포인트 확인
                if (m_bFixedPoint == false && m_nCurPoint < long.Parse(m_sPrice[0]) * m_ToAddr.Length)
                {
                    System.Windows.MessageBox.Show(MjWpfForms.Properties.Resources.Str069 + MjWpfForms.Properties.Resources.Str070 + m_nCurPoint.ToString() + "\n\n" + MjWpfForms.Properties.Resources.Str071 + m_sPrice[0], MjWpfForms.Properties.Resources.Str066);
                    return;
                }

                // This per-email price is what MjSavePoint is given after each successful send, so
                // points are charged per recipient, not once per batch.
                dPrice = long.Parse(m_sPrice[0]);
            }

            // These checks use the visible text boxes, so an empty txtTitle stops the send even
            // when per-recipient titles exist.
            if (this.txtFromName.Text == string.Empty)
            {
                MsgBox.ShowExclamation(MjWpfForms.Properties.Resources.Str072, "");
                return;
            }

            if (this.txtTitle.Text == string.Empty)
            {
                MsgBox.ShowExclamation(MjWpfForms.Properties.Resources.Str084, "");
                return;
            }

            bool isSend = false;
            m_sRecFailName = string.Empty;

            // Each recipient is handled on its own: a failure or exception is recorded and the
            // loop goes on to the next one.
            for (int i = 0; i < m_ToName.Length; i++)
            {
                this.Cursor = System.Windows.Input.Cursors.Wait;
                string[] attaches = new string[] { m_pdfFilePath[i] };

                #region 예외처리

                // Recipients with an empty name or address are skipped with a warning but are not
                // added to the failure list.
                if (m_ToName[i] == string.Empty)
                {
                    MsgBox.ShowExclamation(MjWpfForms.Properties.Resources.Str073, "");
                    continue;
                }
                else if (m_ToAddr[i] == string.Empty)
                {
                    MsgBox.ShowExclamation(MjWpfForms.Properties.Resources.Str085, "");
                    continue;
                }

                #endregion

                // Port 465 goes through CreateCDOClient, which takes the server settings and
                // message fields in one call; other ports build an SmtpClient and MailMessage
                // separately.
                if (m_port == 465)
                {
                    try
                    {
                        if (m_Title != null)
                        {
                            isSend = MjLib.Email.EmailUtil.CreateCDOClient(m_smtp, m_port, true, m_userid, m_userpwd,
                                this.txtFromAddr.Text, m_ToAddr[i], "", "", m_Title[i], attaches, "");

                        }
                        else
                        {
                            isSend = MjLib.Email.EmailUtil.CreateCDOClient(m_smtp, m_port, true, m_userid, m_userpwd,
                              this.txtFromAddr.Text, m_ToAddr[i], "", "", this.txtTitle.Text, attaches, "");
                        }

                        // Points are saved right after each successful send, so recipients already
                        // sent stay charged even if later ones fail.
                        if (isSend == true)
                        {
                            if (m_iAppKind != 0)
                            {
                                MjSavePoint(dPrice);
                            }
                        }
                        else
                        {
                            m_sRecFailName += m_ToName[i] + ",";
                        }
                    }
                    catch (Exception ex)
                    {
                        this.Cursor = System.Windows.Input.Cursors.Arrow;
                        MsgBox.ShowError(ex.Message, "");
                        m_sRecFailName += m_ToName[i] + ",";
                    }
                }
                else
                {
                    try
                    {
                        System.Net.Mail.SmtpClient client = MjLib.Email.EmailUtil.CreateSmtp(m_smtp, m_port, true, m_userid, m_userpwd);

                        // A null client stops the whole batch: remaining recipients are not tried,
                        // the window stays open, and the failure list is not shown.
                        if (client == null)
                        {
                            this.Cursor = System.Windows.Input.Cursors.Arrow;
                            MsgBox.ShowError(MjWpfForms.Properties.Resources.Str082, "");
                            return;
                        }

                        System.Net.Mail.MailMessage msg = null;
                        if (m_Title != null)
                        {
                            msg = MjLib.Email.EmailUtil.CreateMsg(this.txtFromAddr.Text, this.txtFromName.Text, m_ToAddr[i], m_ToName[i], "", "", m_Title[i], "", false, attaches);
                        }
                        else
                        {
                            msg = MjLib.Email.EmailUtil.CreateMsg(this.txtFromAddr.Text, this.txtFromName.Text, m_ToAddr[i], m_ToName[i], "", "", this.txtTitle.Text, "", false, attaches);
                        }
                        isSend = MjLib.Email.EmailUtil.SendMail(msg, client);

                        if (isSend == true)
                        {
                            if (m_iAppKind != 0)
                            {
                                MjSavePoint(dPrice);
                            }
                        }
                        else
                        {
                            m_sRecFailName += m_ToName[i] + ",";
                        }
                    }
                    catch (Exception ex)
                    {
                        this.Cursor = System.Windows.Input.Cursors.Arrow;
                        MsgBox.ShowError(ex.Message, "");
                        isSend = false;
                        m_sRecFailName += m_ToName[i] + ",";
                    }
                }
            }//For End

            // Reached after the loop ends; the cursor is reset here because the loop sets it to
            // Wait at the start of each recipient.
            this.Cursor = System.Windows.Input.Cursors.Arrow;
            if (m_sRecFailName.Equals(string.Empty))
            {
                FloatMsg.Show(MjWpfForms.Properties.Resources.Str080, this, false, 1000);

                // Setting DialogResult tells the caller of ShowDialog that every recipient was
                // sent.
                this.DialogResult = true;
                this.Close();
            }
            else
            {
                // Each failed name was appended with a trailing comma, so the last character is
                // dropped before display. The list is cleared at the start of each batch, so only
                // failures from this click of Send are shown.
                m_sRecFailName = m_sRecFailName.Substring(0, m_sRecFailName.Length - 1);
                MsgBox.ShowInformation("[" + m_sRecFailName + MjWpfForms.Properties.Resources.Str086, "");
            }
        }

        private void cust_list_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Refresh_Control();
        }

        /// <summary>
        /// Keeps the array in step with edits so the send loop uses the edited address for the
        /// selected recipient.
        /// </summary>
        private void txtToAddr_TextChanged(object sender, TextChangedEventArgs e)
        {
            m_ToAddr[cust_list.SelectedIndex] = txtToAddr.Text;
        }

        /// <summary>
        /// Without per-recipient titles there is no array to update; the send loop then reads
        /// txtTitle directly.
        /// </summary>
        private void txtTitle_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_Title == null)
            {
                return;
            }

            m_Title[cust_list.SelectedIndex] = txtTitle.Text;
        }

        /// <summary>
        /// After the modal options dialog closes, its values replace the server settings read from
        /// config, whether or not they changed.
        /// </summary>
        private void btnEmailOption_Click(object sender, RoutedEventArgs e)
        {
            //EmailOption 호출
            EmailOptionWindow frm = new EmailOptionWindow(CRYPT_KEY, m_cfgForm);
            frm.Owner = this;
            frm.ShowDialog();
            this.txtFromAddr.Text = m_FromAddr = frm.GetFromAddr();
            m_smtp = frm.GetSMTP();
            m_port = frm.GetPORTNum();
            m_userid = frm.GetUserID();
            m_userpwd = frm.GetUserPassword();
        }

        /// <summary>
        /// Records point use for one sent email; failures are reported in a message box and never
        /// stop the send loop.
        /// </summary>
        private void MjSavePoint(double _dNeedPoint)
        {
            try
            {
                //타이틀문구 자르는 부분
                string strCutTitle = this.txtTitle.Text.ToString().Replace(" ", "");
                // Example: title "Report - May" becomes "Report-May" after spaces are removed, the
                // dash is at index 6, so "May" is kept; a dash at index 0 leaves the text uncut.
                int nCut = strCutTitle.IndexOf("-");
                if (nCut > 0)
                {
                    strCutTitle = strCutTitle.Substring(nCut + 1);
                }

                // Non-fixed users are charged the price; fixed-point users are recorded with an
                // amount of 0.
                if (m_bFixedPoint == false)
                {
                    string sJson;

                    if (PhpBridgeDialog.UseTotalPointSave(this, m_sPtUserID, _dNeedPoint, 2, "", strCutTitle, out sJson, false) == false)
                    {
                        System.Windows.MessageBox.Show(MjWpfForms.Properties.Resources.Str065, MjWpfForms.Properties.Resources.Str066);
                    }
                }
                else
                {
                    //포인트사용
                    string sJson;

                    if (PhpBridgeDialog.UseTotalPointSave(this, m_sPtUserID, 0, 2, "", strCutTitle, out sJson, false) == false)
                    {
                        System.Windows.MessageBox.Show(MjWpfForms.Properties.Resources.Str065, MjWpfForms.Properties.Resources.Str066);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MjWpfForms.Properties.Resources.Str065 + "\n" + ex, MjWpfForms.Properties.Resources.Str066);
            }

        }
    }
}
