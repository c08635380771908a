/*
 * Lets the user edit mail server settings (host, port, sender address, user ID, password) held in
 * an IConfigManager. On load, InitControls reads the saved values into two combo boxes and three
 * text fields; a saved host or port that matches no preset is added as an extra item so it can
 * show as selected. btnSave_Click validates the fields, maps each combo selection back to a
 * string, writes all values and closes the dialog with true. btnSendTest_Click runs the same
 * checks and mapping but hands the unsaved values to SendEmailTestWindow. The Get methods let the
 * caller read the chosen values after the dialog closes.
 */
using System.Collections.Generic;
using System.Windows;

using MjLib;
using MjWpfControls;
using MjWpfForms.Properties;

namespace MjWpfForms.Email
{
	public partial class EmailOptionWindow : Window
	{
		/// <summary>
		/// Configuration store that is read on load, written on save, and passed on to the test
		/// window.
		/// </summary>
		IConfigManager m_cfgForm;
        /// <summary>
        /// Key passed to both Crypto.DecryptAES128 and Crypto.EncryptAES128, so the configuration
        /// holds the encrypted output rather than the typed password.
        /// </summary>
        public readonly string CRYPT_KEY; // 암호화 키

		public EmailOptionWindow(string _key, IConfigManager _cfg)
		{
			InitializeComponent();
            CRYPT_KEY = _key;
			m_cfgForm = _cfg;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			InitControls();
		}

		#region 컨트롤 이벤트

		private void InitControls()
		{
			this.Title += " : " + this.GetType().Name;

			#region SMTP
			// Items are (index, text) pairs whose display text comes from resources, while the
			// stored host strings are hard-coded below by index 0 to 2, so the two must stay in
			// the same order.
			List<KeyValuePair<int, string>> smtp = new List<KeyValuePair<int, string>>();
			smtp.Add(new KeyValuePair<int, string>(0, Properties.Resources.Str047));
			smtp.Add(new KeyValuePair<int, string>(1, Properties.Resources.Str048));
			smtp.Add(new KeyValuePair<int, string>(2, Properties.Resources.Str049));

			// A saved host that matches no preset becomes a fourth item and is selected; for
			// example, a stored "mail.example.org" becomes item 3, and SelectedIndex 3 picks it.
			string str = m_cfgForm.GetValue("메일서버정보_SMTP", "");
			if (str != "smtp.naver.com" &&
				str != "smtp.daum.net" &&
				str != "smtp.gmail.com" && str != string.Empty)
			{
				smtp.Add(new KeyValuePair<int, string>(3, str));
			}
			cmbSMTP.ItemsSource = smtp;

            if (str == "smtp.naver.com")
				cmbSMTP.SelectedIndex = 0;
			else if (str == "smtp.daum.net")
				cmbSMTP.SelectedIndex = 1;
            else if (str == "smtp.gmail.com")
                cmbSMTP.SelectedIndex = 2;
			else
				cmbSMTP.SelectedIndex = 3;
			#endregion //SMTP

			#region 포트번호
			List<KeyValuePair<int, string>> ports = new List<KeyValuePair<int, string>>();
			ports.Add(new KeyValuePair<int, string>(0, "465 (SSL)"));
			ports.Add(new KeyValuePair<int, string>(1, "587 (TSL)"));
			// The port defaults to "465" when nothing is saved; any other non-empty value, for
			// example "2525", becomes item 2 and is selected.
			str = m_cfgForm.GetValue("메일서버정보_포트번호", "465");
			if (str != "465" && str != "587" && str != string.Empty)
			{
				ports.Add(new KeyValuePair<int, string>(2, str));
			}
			cmbPortNum.ItemsSource = ports;

            if (str == "465")
				cmbPortNum.SelectedIndex = 0;
			else if (str == "587")
				cmbPortNum.SelectedIndex = 1;
			else
				cmbPortNum.SelectedIndex = 2;
			#endregion //포트번호

			txtFromAddr.Text = m_cfgForm.GetValue("메일서버정보_보내는사람주소", "");
			txtID.Text = m_cfgForm.GetValue("메일서버정보_사용자_ID", "");
            // The stored value is the encrypted form, so it is decrypted with CRYPT_KEY before it
            // fills the password box.
            txtPassWord.Password = Crypto.DecryptAES128(m_cfgForm.GetValue("메일서버정보_패스워드", ""), CRYPT_KEY);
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
		//취소버튼을 클릭할시 실행된다.
		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
		//저장버튼을 클릭할시 실행된다.
		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			// Sender address, ID and password must all be non-empty; the first missing one is
			// reported and nothing is saved.
			if (txtFromAddr.Text == string.Empty)
			{
				MsgBox.ShowExclamation(this, Properties.Resources.Str050);
				return;
			}
			if (txtID.Text == string.Empty)
			{
				MsgBox.ShowExclamation(this, "사용자_ID가 입력되지 않았습니다.");
				return;
			}
			if (txtPassWord.Password == string.Empty)
			{
				MsgBox.ShowExclamation(this, Properties.Resources.Str051);
				return;
			}
			//#포트번호
			int n = 0;
			// Preset items need no check; for any other selection, including none, the combo text
			// must parse as an integer, otherwise the saved port text is put back and the save
			// stops.
			if (cmbPortNum.SelectedIndex != 0 && cmbPortNum.SelectedIndex != 1)
			{
				if (int.TryParse(cmbPortNum.Text, out n) == false)
				{
					MsgBox.ShowExclamation(this, Properties.Resources.Str052);
					cmbPortNum.Text = m_cfgForm.GetValue("메일서버정보_포트번호", "465");
					return;
				}
			}

            //#SMTP값 저장
			//SMTP값을 임시변수에 저장
			string stmp = string.Empty;
			// Indices 0 to 2 map back to the same host strings that InitControls compares against;
			// anything else, including a custom item or no selection, saves the combo's Text as it
			// stands.
			int idx = cmbSMTP.SelectedIndex;
			if (idx == 0)
			{
				stmp = "smtp.naver.com";
			}
			else if (idx == 1)
			{
				stmp = "smtp.daum.net";
			}
			else if (idx == 2)
			{
				stmp = "smtp.gmail.com";
			}
			else
			{
				stmp = cmbSMTP.Text;
			}
			//임시변수 > 더미변수에 저장
			m_cfgForm.SetValue("메일서버정보_SMTP", stmp);

            //#포트번호
            //더미변수에 저장 (#포트번호 > 임시변수에 저장)
            if (cmbPortNum.SelectedIndex == 0)
            {
                // Same mapping for the port: 0 gives "465", 1 gives "587", and any other selection
                // takes the Text that passed the integer check above, so a non-numeric port never
                // reaches the configuration.
                stmp = "465";
            }
            else if (cmbPortNum.SelectedIndex == 1)
            {
                stmp = "587";
            }
            else
            {
                stmp = cmbPortNum.Text;
            }
            //임시변수 > 더미변수에 저장
            m_cfgForm.SetValue("메일서버정보_포트번호", stmp);

			#region 컨트롤정보 저장.
			m_cfgForm.SetValue("메일서버정보_보내는사람주소", txtFromAddr.Text);
			m_cfgForm.SetValue("메일서버정보_사용자_ID", txtID.Text);
            // The password is written as the encrypt output with CRYPT_KEY, the counterpart of the
            // decrypt in InitControls.
            m_cfgForm.SetValue("메일서버정보_패스워드", Crypto.EncryptAES128(txtPassWord.Password, CRYPT_KEY));
			#endregion //컨트롤정보 저장.

			// Setting DialogResult on a window opened with ShowDialog closes it and returns true
			// to the caller, who can then read the values through the Get methods.
			this.DialogResult = true;
		}

		/// <summary>
		/// Repeats the host mapping of the save handler so the caller gets the chosen host after
		/// the dialog has closed.
		/// </summary>
		public string GetSMTP()
		{
			string ret = string.Empty;
			int idx = cmbSMTP.SelectedIndex;
			if (idx == 0)
			{
				ret = "smtp.naver.com";
			}
			else if (idx == 1)
			{
				ret = "smtp.daum.net";
			}
			else if (idx == 2)
			{
				ret = "smtp.gmail.com";
			}
			else
			{
				ret = cmbSMTP.Text;
			}
			return ret;
		}

		/// <summary>
		/// Maps the port selection to a number; for custom text, int.Parse throws FormatException
		/// unless the text is numeric, and the save handler checks this before it returns true.
		/// </summary>
		public int GetPORTNum()
		{
			int ret = 0;
			int idx = cmbPortNum.SelectedIndex;
			if (idx == 0)
			{
				ret = 465;
			}
			else if (idx == 1)
			{
				ret = 587;
			}
			else
			{
				ret = int.Parse(cmbPortNum.Text);
			}
			return ret;
		}

		public string GetFromAddr()
		{
			return txtFromAddr.Text;
		}

		public string GetUserID()
		{
			return txtID.Text;
		}

		public string GetUserPassword()
		{
			return txtPassWord.Password;
		}
        
        /// <summary>
        /// Runs the same checks as save but writes nothing; the current values go straight to
        /// SendEmailTestWindow, so a setup can be tested before it is stored.
        /// </summary>
        private void btnSendTest_Click(object sender, RoutedEventArgs e)
        {
            if (txtFromAddr.Text == string.Empty)
            {
                MsgBox.ShowExclamation(this, Properties.Resources.Str050);
                return;
            }
            if (txtID.Text == string.Empty)
            {
                MsgBox.ShowExclamation(this, "사용자_ID가 입력되지 않았습니다.");
                return;
            }
            if (txtPassWord.Password == string.Empty)
            {
                MsgBox.ShowExclamation(this, Properties.Resources.Str051);
                return;
            }
            //#포트번호
            int n = 0;
            if (cmbPortNum.SelectedIndex != 0 && cmbPortNum.SelectedIndex != 1)
            {
                if (int.TryParse(cmbPortNum.Text, out n) == false)
                {
                    MsgBox.ShowExclamation(this, Properties.Resources.Str052);
                    cmbPortNum.Text = m_cfgForm.GetValue("메일서버정보_포트번호", "465");
                    return;
                }
            }

            #region SMTP, PORTNum를 가져옴.
            string sSMTP = string.Empty;
            string sMailAddr = string.Empty;
            string sMailID = string.Empty;
            string sMailPw = string.Empty;
            int iPORT = 0;

            string stmp = string.Empty;
            int idx = cmbSMTP.SelectedIndex;
            if (idx == 0)
            {
                stmp = "smtp.naver.com";
            }
            else if (idx == 1)
            {
                stmp = "smtp.daum.net";
            }
            else if (idx == 2)
            {
                stmp = "smtp.gmail.com";
            }
            else
            {
                stmp = cmbSMTP.Text;
            }
            sSMTP = stmp;

            #region #포트번호
            if (cmbPortNum.SelectedIndex == 0)
            {
                //더미변수에 저장 (#포트번호 > 임시변수에 저장)
                stmp = "465";
            }
            else if (cmbPortNum.SelectedIndex == 1)
            {
               
                stmp = "587";
            }
            else
            {
                stmp = cmbPortNum.Text;
            }
            #endregion
            
            // Parsing cannot fail for custom text here, because the check above returns early when
            // that text is not an integer, and both preset strings are numeric.
            iPORT = int.Parse(stmp);
            
            sMailAddr = txtFromAddr.Text;
            sMailID = txtID.Text;
            sMailPw = txtPassWord.Password;
            
            // The password is passed as typed, not encrypted; Owner keeps the test dialog above
            // this window, and ShowDialog blocks until it closes.
            SendEmailTestWindow wnd = new SendEmailTestWindow(m_cfgForm, sSMTP, iPORT, sMailAddr, sMailID, sMailPw);
            wnd.Owner = this;
            wnd.ShowDialog();
            #endregion //SMTP, PORTNum를 가져옴.
        }


        #endregion //컨트롤 이벤트
    }
}
