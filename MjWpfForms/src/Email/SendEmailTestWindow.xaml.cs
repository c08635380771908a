/*
 * Sends a test message using settings handed in by the caller rather than read from the
 * configuration, so values that are not yet saved can be tried. The recipient box starts with the
 * sender address, and the send button mails a fixed subject with a body holding the current time.
 * Ports 465 and 25 go through EmailUtil.CreateCDOClient; every other port builds an SmtpClient
 * with EmailUtil.CreateSmtp and sends a message made by EmailUtil.CreateMsg. The outcome appears
 * as a floating message. Only a success closes the window with DialogResult true, so after a
 * failure the user can change the recipient and retry.
 */
using System;
using System.Windows;

using MjLib;
using MjLib.Email;
using MjWpfControls;
using MjWpfForms.Properties;

namespace MjWpfForms.Email
{
	public partial class SendEmailTestWindow : Window
	{
		IConfigManager m_cfgForm;
		string m_sSMTP = string.Empty;
		int m_iPORT;
		string m_sMailAddr = string.Empty;
		string m_sMailID = string.Empty;
		string m_sMailPw = string.Empty;
        public readonly string CRYPT_KEY; // 암호화 키

		/// <summary>
		/// The password arrives as plain text from the options window and is used as is.
		/// </summary>
		public SendEmailTestWindow(IConfigManager _cfg, string _SMTP, int _iPORT, string _sMail, string _sID, string _sPW)
		{
			InitializeComponent();
			m_cfgForm = _cfg;
			m_sSMTP = _SMTP;
			m_iPORT = _iPORT;
            m_sMailAddr = _sMail;
			m_sMailID = _sID;
			m_sMailPw = _sPW;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			InitControls();
		}

		#region 컨트롤 이벤트

		private void InitControls()
		{
			this.Title += " : " + this.GetType().Name;
			//메일주소
			txtToAddr.Text = m_sMailAddr;
		}
		#endregion //컨트롤 이벤트

		#region 화면 Closing
		//화면 Closing전 저장할 내용을 저장함.
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            //Nothing
		}
		#endregion //화면 Closing

		#region 컨트롤 이벤트

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
		//보내기버튼을 클릭할시 실행된다.
		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			bool rtValue = false;

			if (txtToAddr.Text == string.Empty)
			{
				MsgBox.ShowExclamation(Properties.Resources.Str074);
				return;
			}

            // The wait cursor is set back to the arrow on every exit below, including each error
            // path.
            this.Cursor = System.Windows.Input.Cursors.Wait;
			string sSubject = "테스트 메일입니다.";
			string sBody = string.Format("[본 메일은 테스트입니다. 보낸시각: {0}]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			string[] sAttachfiles = new string[1];
			try
			{
                //PORT값이 465,25인경우 
                if (m_iPORT == 465 || m_iPORT == 25)
                {
                    //SMTP서버와 테스트 발신주소가 일치해야한다.
                    try
                    {
                        // The boolean argument differs by port: true for 465, false for 25.
                        if (m_iPORT == 465)
                        {
                            rtValue = EmailUtil.CreateCDOClient(m_sSMTP, m_iPORT, true, m_sMailID, m_sMailPw, m_sMailAddr, txtToAddr.Text, "", sBody, sSubject, sAttachfiles, "");
                        }
                        else
                        {
                            rtValue = EmailUtil.CreateCDOClient(m_sSMTP, m_iPORT, false, m_sMailID, m_sMailPw, m_sMailAddr, txtToAddr.Text, "", sBody, sSubject, sAttachfiles, "");
                        }

                        if (rtValue)
                        {
                            FloatMsg.Show(Properties.Resources.Str080, this, false, 1000);
                        }
                        else
                        {
                            FloatMsg.Show(Properties.Resources.Str081, this, false, 1000);
                        }
                        this.Cursor = System.Windows.Input.Cursors.Arrow;
                    }
                    catch (Exception er)
                    {
                        // Exceptions from the CDO path are handled here, so the outer catch only
                        // sees those from the SmtpClient path.
                        this.Cursor = System.Windows.Input.Cursors.Arrow;
                        MsgBox.ShowError(er.Message);
                    }
                }
				else // 465,25 외 일반 포트경우
				{
					// For any other port, for example 587, the third argument is true; a null
					// client means none could be created, so the send is abandoned.
					System.Net.Mail.SmtpClient smtp = EmailUtil.CreateSmtp(m_sSMTP, m_iPORT, true, m_sMailID, m_sMailPw);
					if (smtp == null)
					{
						this.Cursor = System.Windows.Input.Cursors.Arrow;
						MsgBox.ShowError(Properties.Resources.Str082);
						return;
					}

					//메일주소
					string sFromAddr = m_sMailAddr;
					//SMTP서버와 테스트 발신주소가 일치해야한다.
					rtValue = EmailUtil.SendMail(EmailUtil.CreateMsg(sFromAddr, "", txtToAddr.Text, "", "", "", sSubject, sBody, false, sAttachfiles), smtp);
					if (rtValue)
					{
						FloatMsg.Show(Properties.Resources.Str080, this, false, 1000);
					}
					else
					{
						FloatMsg.Show(Properties.Resources.Str081, this, false, 1000);
					}
					this.Cursor = System.Windows.Input.Cursors.Arrow;
				}
            }
			catch (Exception er)
			{
                this.Cursor = System.Windows.Input.Cursors.Arrow;
				MsgBox.ShowError(er.Message);
			}

			// rtValue stays false after any exception or failed send, which keeps the window open.
			if (rtValue)
			{
				DialogResult = true;
				Close();
			}
		}
		#endregion //컨트롤 이벤트
	}
}
