/*
 * Lets the user enter a product key and checks it against a number computed from a mode-specific
 * base value and the running application version. The RegMode passed to the constructor decides
 * which panels Window_Loaded shows and which of RegBasic, RegNetWork or RegPda runs when OK is
 * clicked. Each of those validates the password box and, for network and PDA, the user-count
 * combo, then builds a base value. It asks GetSerialNumber for the expected key and compares it as
 * a string with the input. A match is stored in application settings or GVar.ConfigDB before the
 * window closes, while a mismatch shows a message and returns focus to the password box.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TorreVex
{
    /// <summary>
    /// RegManageWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RegManageWindow : Window
    {
        /// <summary>
        /// Selects the registration path btnOK_Click runs; COMMON has no branch there or in
        /// Window_Loaded.
        /// </summary>
        public enum RegMode
        {
            BASIC = 0,
            NETWORK = 1,
            PDA = 2,
            COMMON = 3,
        }

        public bool m_Hidden_Yn = true;
        private RegMode m_RegMode = RegMode.BASIC;

        public RegManageWindow(RegMode _RegMode, bool _bHidden_Yn = true)
        {
            InitializeComponent();

            m_RegMode = _RegMode;
            m_Hidden_Yn = _bHidden_Yn;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Only BASIC adjusts the layout here. It shows the password panel and the basic button
            // row and hides the text panel and the network and PDA rows, so other modes keep
            // whatever visibility the controls already have.
            if (m_RegMode == RegMode.BASIC)
            {
                // The title carries GVar.AppVer, the same version string GetSerialNumber uses to
                // compute the expected key.
                Title = TorreVex.Properties.Resources.Str06234 + " [Ver." + TorreVex.GVar.AppVer + "]";

                dcp_Text.Visibility = System.Windows.Visibility.Collapsed;
                dcp_Pass.Visibility = System.Windows.Visibility.Visible;
                dcp_bottom_basic.Visibility = System.Windows.Visibility.Visible;
                dcp_bottom_net.Visibility = System.Windows.Visibility.Collapsed;
                dcp_bottom_pda.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits through btnOK's Click event, so the same RegMode dispatch runs as for
            // a mouse click; marking the key handled stops it from being processed further.
            if (e.Key == Key.Return)
            {
                btnOK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                e.Handled = true;
            }
            else
            {
                // Any other key passes the password box to GMod.CheckCapsLock.
                GMod.CheckCapsLock(txtPassword);
            }
        }

        private void txtPassword_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
	        // Selecting everything on focus means a retyped key replaces a rejected one instead of
	        // being appended to it.
	        txtPassword.SelectAll();
        }

        private void txtPassword_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TorreVex.Modules.ControlsUtil.PreviewMouseLeftButtonDownCommon(sender, e);
        }

        private void txtPassword_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TorreVex.Modules.ControlsUtil.MyMoveFocus(sender, e, false);
        }

        private void chkLimit_Click(object sender, RoutedEventArgs e)
        {
            // The expiry picker is usable only while the limit box is checked; RegPda reads the
            // same check state to decide whether the date is saved.
            dtpdate_Pda.IsEnabled = (bool)chkLimit.IsChecked;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            switch (m_RegMode)
            {
                case RegMode.BASIC:
                    RegBasic();
                    break;
                case RegMode.NETWORK:
                    RegNetWork();
                    break;
                case RegMode.PDA:
                    RegPda();
                    break;
            }
        }

        private void btnNowBuy_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://vendor.example/html/millennium/buy.php");
        }

        /// <summary>
        /// 기본모드 처리
        /// </summary>
        private void RegBasic()
        {
            string sFindKey = string.Empty;
            string bRegyn = string.Empty;

            string sInputKey = string.Empty;

            sInputKey = txtPassword.Password;

            // A blank or whitespace-only entry is rejected before any key is computed. The later
            // comparison uses the untrimmed input, so a key typed with surrounding spaces does not
            // match.
            if (sInputKey.Trim() == "")
            {
                MessageBox.Show(TorreVex.Properties.Resources.Str06223, TorreVex.Properties.Resources.Str01055);
	            txtPassword.Focus();
                return;
            }

            // Basic mode uses a fixed base, so its expected key changes only when the application
            // version changes.
            sFindKey = GetSerialNumber(6786700);

            if (sInputKey == sFindKey)
            {
                // This value is written to the BRegistration setting once the key matches.
                bRegyn = "7619";
            }
            else
            {
                MessageBox.Show(TorreVex.Properties.Resources.Str06225 + "\n\n" + TorreVex.Properties.Resources.Str06231, TorreVex.Properties.Resources.Str06226);
                txtPassword.Focus();
                return;
            }

            // ~ 등록이 됬으면 체험모드 해제
            GVar.License.IsDemoUser = false;

            // 시리얼저장
            Properties.Settings.Default.Serialnum = sInputKey;
            Properties.Settings.Default.BRegistration = bRegyn;
            // Save writes both settings to the user settings store so the registration survives a
            // restart.
            Properties.Settings.Default.Save();

            MessageBox.Show(TorreVex.Properties.Resources.Str06228 + "\n\n" + TorreVex.Properties.Resources.Str03752, TorreVex.Properties.Resources.Str06230);
            // The basic path clears the barcode and POS flags, while RegPda is the path that sets
            // the barcode flag.
            GVar.License.IsBarcodeLicensed = false;
            GVar.License.IsPosLicensed = false;
            this.Close();
        }

        /// <summary>
        /// 네트워크 버전 처리
        /// </summary>
        private void RegNetWork()
        {
            string sInputKey = string.Empty;
            string sFindKey = string.Empty;

            int intBase = 0;
            
            sInputKey = txtPassword.Password;

            if (sInputKey.Trim() == "")
            {
                MessageBox.Show(TorreVex.Properties.Resources.Str06223, TorreVex.Properties.Resources.Str01055);
	            txtPassword.Focus();
                return;
            }

            // Network mode also needs a user count. Empty text and non-numeric text get separate
            // messages.
            if (cmbUserNum_Net.Text == "")
            {
                MessageBox.Show(TorreVex.Properties.Resources.Str06224, TorreVex.Properties.Resources.Str01055);
	            cmbUserNum_Net.Focus();
                return;
            }

            if (!GMod.IsValidateNumber(cmbUserNum_Net.Text))
            {
                MessageBox.Show(TorreVex.Properties.Resources.Str06227, TorreVex.Properties.Resources.Str01055);
                cmbUserNum_Net.Focus();
                return;
            }

            intBase = int.Parse(cmbUserNum_Net.Text);
            
            // The user count sets both the power of ten and its multiplier. For example, 2 gives
            // 5874900 + 10^2 × 2 = 5875100, and 3 gives 5874900 + 3000 = 5877900.
            decimal rKey = 5874900 + Convert.ToDecimal(Math.Pow(10, intBase) * intBase);
            
            sFindKey = GetSerialNumber(rKey);

            if (sInputKey != sFindKey)
            {
                MessageBox.Show(TorreVex.Properties.Resources.Str06225 + "\n\n" + TorreVex.Properties.Resources.Str06233, TorreVex.Properties.Resources.Str06226);
                txtPassword.Focus();
                return;
            }

            // The network value is written on every match. The user count and derived base are
            // rewritten only when they differ from what is stored, which reads as "1" and "0" when
            // absent.
            GVar.ConfigDB.SetValue("NetWork", "5917");

            if (GVar.ConfigDB.GetValue("ulimit", "1") != cmbUserNum_Net.Text)
            {
                GVar.ConfigDB.SetValue("ulimit", cmbUserNum_Net.Text);
            }

            // The base is stored as its decimal string, the same text form this comparison uses.
            if (GVar.ConfigDB.GetValue("ulimitsn", "0") != rKey.ToString())
            {
                GVar.ConfigDB.SetValue("ulimitsn", rKey.ToString());
            }

            MessageBox.Show(TorreVex.Properties.Resources.Str06232 + cmbUserNum_Net.Text + TorreVex.Properties.Resources.Str06229 + "\n\n" + TorreVex.Properties.Resources.Str03752, TorreVex.Properties.Resources.Str06230);
            // Setting DialogResult closes a window opened with ShowDialog and reports success to
            // the caller, unlike the basic and PDA paths, which call Close.
            DialogResult = true;
        }

        private void RegPda()
        {
            string sInputKey = string.Empty;
            string sFindKey = string.Empty;

            int intBase = 0;

            sInputKey = txtPassword.Password;
            
            if (sInputKey.Trim() == "")
            {
                MessageBox.Show(TorreVex.Properties.Resources.Str06223, TorreVex.Properties.Resources.Str01055);
                txtPassword.Focus();
                return;
            }

	        if (cmbUserNum_Pda.Text == "")
            {
                MessageBox.Show(TorreVex.Properties.Resources.Str06224, TorreVex.Properties.Resources.Str01055);
                cmbUserNum_Pda.Focus();
                return;
            }

            if (!GMod.IsValidateNumber(cmbUserNum_Pda.Text))
            {
                MessageBox.Show(TorreVex.Properties.Resources.Str06227, TorreVex.Properties.Resources.Str01055);
                cmbUserNum_Pda.Focus();
                return;
            }

            intBase = int.Parse(cmbUserNum_Pda.Text);

            // PDA uses an exponent one higher than network mode. For example, a count of 2 gives
            // 3172900 + 10^3 × 2 = 3174900.
            decimal rKey = 3172900 + Convert.ToDecimal(Math.Pow(10, intBase+1) * intBase);

            sFindKey = GetSerialNumber(rKey);

            if (sInputKey != sFindKey)
            {
                MessageBox.Show(TorreVex.Properties.Resources.Str06225 + "\n\n" + TorreVex.Properties.Resources.Str06233, TorreVex.Properties.Resources.Str06226);
                txtPassword.Focus();
                return;
            }

            // PDA 등록 정보 저장
            if (GVar.ConfigDB.GetValue("pdaregnum", "0") != cmbUserNum_Pda.Text)
            {
                GVar.ConfigDB.SetValue("pdaregnum", cmbUserNum_Pda.Text);
            }

            if (GVar.ConfigDB.GetValue("pdaregnumsn", "0") != rKey.ToString())
            {
                GVar.ConfigDB.SetValue("pdaregnumsn", rKey.ToString());
            }

            // With the limit checked, the date is saved as yyyy-MM-dd. Unchecked, an empty string
            // is written so a previously stored limit is cleared.
            if (chkLimit.IsChecked == true)
            {
                GVar.ConfigDB.SetValue("pdareg기한", dtpdate_Pda.DateTime.ToString("yyyy-MM-dd"));
            }
            else
            {
                GVar.ConfigDB.SetValue("pdareg기한", "");
            }

            MessageBox.Show(TorreVex.Properties.Resources.Str06235 + cmbUserNum_Pda.Text + TorreVex.Properties.Resources.Str06229 + "\n\n" + TorreVex.Properties.Resources.Str03752, TorreVex.Properties.Resources.Str06230);
            // A successful PDA registration is the one path here that turns the barcode flag on.
            GVar.License.IsBarcodeLicensed = true;
            this.Close();
        }

        /// <summary>
        /// 제품Key 생성
        /// </summary>
        /// <param name="_fKey">기준가</param>
        /// <returns>암호화된 제품키</returns>
        private string GetSerialNumber(decimal _fKey)
        {
            string sRtnStr = string.Empty;

            string sMajor = string.Empty;
            string sMinor = string.Empty;

            try
            {
                // The key is round(base × 0.minor + base × major). For example, base 1000 and
                // version "3.5" pad the minor part to "05", giving 0.05 and round(50 + 3000) =
                // 3050. Because of that padding, "3.5" and "3.05" give the same key, while "3.50"
                // uses 0.50. Math.Round on a decimal sends midpoints to the even neighbour.
                string[] arrVer = GVar.AppVer.Split('.');

                // 버전
                sMajor = arrVer[0];
                // 버전 소수점표시 2자리 수 맞춤 : 3.05
                sMinor = arrVer[1].PadLeft(2, '0');
                // 버전 소수점 처리 // 3.07 >> 0.07
                decimal dMinor = decimal.Parse("0." + sMinor);

                // 산출식 처리 : 기준 * 버전소숫점 + 기준 * 버전
                sRtnStr = Math.Round(_fKey * dMinor + (_fKey * decimal.Parse(sMajor))).ToString();
            }
            catch (Exception ex)
            {
                // A version with no '.' part or with non-numeric parts lands here, and an empty
                // string is returned. Callers have already rejected blank input, so an empty
                // expected key never matches.
                MessageBox.Show(ex.Message, "Reg Receive Error!");
                return sRtnStr;
            }

            return sRtnStr;
        }
    }
}
