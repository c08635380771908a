/*
 * A WPF preferences panel that shows and edits database-backed options: barcode settings, five
 * custom product field names, product image sharing, and user FTP settings. LoadSettings reads
 * each value from the shared Options object into its control and copies the loaded value into that
 * control's Tag. IsChanged and Save then compare the current control state against those Tags,
 * against typed Options properties, or against a fresh GetValue read, to detect edits. Save writes
 * back only values that differ, except the five field names, which are written on every call. The
 * Tag casts in IsChanged and Save depend on LoadSettings having set every Tag first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using TorreVex.DbObject;
using MjWpfForms;
using TorreVex.BaseClasses;
using MjLib;
using MjWpfControls;
using FluentFTP;
using TorreVex.Service;
using TorreVex.Data;
using TorreVex.ControlForms;


namespace TorreVex.UserControls.Preferences
{
    /// <summary>
    /// PrefPanel_09_DB.xaml에 대한 상호 작용 논리
    /// </summary>
    /// 
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class PrefPanel_09_DB : System.Windows.Controls.UserControl, IPreferences
    {
        /// <summary>
        /// Options store passed in by the caller. It is read through GetValue and typed properties
        /// and written through SetValue. Save writes straight into this shared instance.
        /// </summary>
        private Options m_configDB = null;

        public PrefPanel_09_DB(Options _configDB)
        {
            InitializeComponent();

            this.m_configDB = _configDB;

            // The image area starts out visible. LoadSettings, through SetImageFormMain, collapses
            // it when image sharing is off.
            stpImage.Visibility = Visibility.Visible;

            
        }

        #region ▶ IPreferences 상속구현부

        /// <summary>
        /// 설정값 유효성 검사
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Only when image sharing is checked and radioButton2 is selected does this show a
            // wait cursor and dialog, and it closes them again straight away. The method returns
            // true for every input.
            if (chkProdImageFtp.IsChecked == true)
            {
                if (radioButton2.IsChecked == true)
                {
                    Cursor = System.Windows.Input.Cursors.Wait;
                    WaitDialog wait = new WaitDialog(System.Windows.Application.Current.MainWindow, TorreVex.Properties.Resources.Str06330);
                    Cursor = System.Windows.Input.Cursors.Arrow;
                    wait.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// 설정값이 변경여부 검사
        /// </summary>
        /// <returns></returns>
        public bool IsChanged()
        {
            // The selected item's Tag is parsed and compared with the typed OptBarcodeAutoLen
            // property rather than a stored Tag. Save updates that property, so after a save this
            // comparison sees no change. An item must be selected here; LoadSettings selects the
            // one whose Tag matches the stored length.
            if (GMod.ConvertToInt(((ComboBoxItem)this.cmbBarcodeLen.SelectedItem).Tag.ToString()) != this.m_configDB.OptBarcodeAutoLen)
            {
                return true;
            }
            // The boxes are found by name as txtUserDefine1 through txtUserDefine5. Each Tag holds
            // the text LoadSettings put in.
            for (int i=1 ; i <= 5; i++)
            {
                var _control = ((MjTextBox)this.FindName("txtUserDefine" + i.ToString()));

                if ((string)_control.Tag != _control.Text.ToString())
                {
                    return true;
                }
            }

            // The Tag is unboxed to bool and compared with the nullable IsChecked, so a null
            // IsChecked also counts as a change.
            if ((bool)this.chkProdImageFtp.Tag != this.chkProdImageFtp.IsChecked)
            {
                return true;
            }

            bool _MJ_FTP서버사용;
            // The stored value is re-read instead of being kept in a Tag. A missing key defaults
            // to "1", and any nonzero number counts as true. Non-numeric stored text makes
            // int.Parse throw.
            if (int.Parse(this.m_configDB.GetValue("MJ_FTP서버사용", "1")) == 0)
            {
                _MJ_FTP서버사용 = false;
            }
            else
            {
                _MJ_FTP서버사용 = true;
            }


            if (this.radioButton1.IsChecked != _MJ_FTP서버사용)
            {
                return true;
            }
            // The same nonzero rule applies to the encoding flag: radioButton_FTP1 checked is
            // expected when the stored value is nonzero.
            if (this.radioButton_FTP1.IsChecked != (int.Parse(this.m_configDB.GetValue("사용자FTP_인코딩", "1")) != 0))
            {
                return true;
            }
            
            if ((string)this.txtJuso.Tag != this.txtJuso.Text.ToString())
            {
                return true;
            }
            if ((string)this.txtId.Tag != this.txtId.Text.ToString())
            {
                return true;
            }
            // The comparison is in plain text, because LoadSettings stores the decrypted password
            // in the Tag.
            if ((string)this.txtPassword.Tag != this.txtPassword.Password.ToString())
            {
                return true;
            }
            if ((string)this.txtRemote.Tag != this.txtRemote.Text.ToString())
            {
                return true;
            }
            if ((string)this.txtPort.Tag != this.txtPort.Text.ToString())
            {
                return true;
            }
            if ((bool)this.chkPassive.Tag != this.chkPassive.IsChecked)
            {
                return true;
            }
            if ((bool)this.chkProdViewLoacl.Tag != this.chkProdViewLoacl.IsChecked)
            {
                return true;
            }

            if ((bool)this.chkAutoBcode.Tag != this.chkAutoBcode.IsChecked)
            {
                return true;
            }
            // The barcode digit count is compared against the typed OptLenBcode property, in the
            // same way as the auto-length combo above.
            if (GMod.ConvertToInt(((ComboBoxItem)this.cmbLenBcode.SelectedItem).Tag.ToString()) != this.m_configDB.OptLenBcode)
            {
                return true;
            }

            if ((bool)this.chkUseOfficeProductCate.Tag != this.chkUseOfficeProductCate.IsChecked)
            {
                return true;
            }


            //현상태 유지
            return false;
        }


        /// <summary>
        /// 설정값 디비 저장
        /// </summary>
        /// <returns></returns>
        public void Save()
        {

            // Writes the item's Tag text under the key and then updates the typed property. The
            // second step keeps IsChanged and later code in step with the saved value.
            if (GMod.ConvertToInt(((ComboBoxItem)this.cmbBarcodeLen.SelectedItem).Tag.ToString()) != this.m_configDB.OptBarcodeAutoLen)
            {
                this.m_configDB.SetValue("바코드자동생성길이", ((ComboBoxItem)this.cmbBarcodeLen.SelectedItem).Tag.ToString());
                this.m_configDB.OptBarcodeAutoLen = GMod.ConvertToInt(((ComboBoxItem)this.cmbBarcodeLen.SelectedItem).Tag.ToString());
            }

            // The five field names are written on every Save, whether edited or not.
            for (int i = 1; i <= 5; i++)
            {
                var _control = ((MjTextBox)this.FindName("txtUserDefine" + i.ToString()));

                this.m_configDB.SetValue("상품추가항목명칭_" + i.ToString(), (string)_control.Text);
            }

            if ((bool)this.chkProdImageFtp.Tag != this.chkProdImageFtp.IsChecked)
            {
                // bool? ToString gives "True" or "False", which matches the exact "True" check in
                // LoadSettings.
                this.m_configDB.SetValue("상품이미지웹공유", this.chkProdImageFtp.IsChecked.ToString());
            }

            bool _MJ_FTP서버사용 ;
            if (radioButton1.IsChecked == true)
            {
                _MJ_FTP서버사용 = true;
            }
            else
            {
                _MJ_FTP서버사용 = false;
            }

            bool _MJ_FTP서버사용_DB ;
            if (int.Parse(this.m_configDB.GetValue("MJ_FTP서버사용", "1")) == 0)
            {
                _MJ_FTP서버사용_DB = false;
            }
            else
            {
                _MJ_FTP서버사용_DB = true;
            }

            // Writes "1" or "0" only when the choice differs from the stored value. For example,
            // with the key missing (read as "1") and radioButton2 checked, true differs from
            // false, so "0" is written.
            if (_MJ_FTP서버사용 != _MJ_FTP서버사용_DB)
            {
                this.m_configDB.SetValue("MJ_FTP서버사용", _MJ_FTP서버사용 ? "1" : "0");
            }

            bool _FTP_인코딩;
            if (radioButton_FTP1.IsChecked == true)
            {
                _FTP_인코딩 = true;
            }
            else
            {
                _FTP_인코딩 = false;
            }

            bool _FTP_인코딩_DB;
            if (int.Parse(this.m_configDB.GetValue("사용자FTP_인코딩", "1")) == 0)
            {
                _FTP_인코딩_DB = false;
            }
            else
            {
                _FTP_인코딩_DB = true;
            }

            // Same pattern as the server choice: radioButton_FTP1 maps to "1", anything else to
            // "0", written only on difference.
            if (_FTP_인코딩 != _FTP_인코딩_DB)
            {
                this.m_configDB.SetValue("사용자FTP_인코딩", _FTP_인코딩 ? "1" : "0");
            }

            if ((string)this.txtJuso.Tag != this.txtJuso.Text.ToString())
            {
                this.m_configDB.SetValue("사용자FTP_주소", (string)this.txtJuso.Text);
            }

            if ((string)this.txtId.Tag != this.txtId.Text.ToString())
            {
                this.m_configDB.SetValue("사용자FTP_ID", (string)this.txtId.Text);
            }
            if ((string)this.txtPassword.Tag != this.txtPassword.Password.ToString())
            {
                // The password is encrypted with the AES-128 helper and GVar.CRYPT_KEY.
                // LoadSettings decrypts with the same key, while the change test compares plain
                // text.
                this.m_configDB.SetValue("사용자FTP_PWD", (string)Crypto.EncryptAES128(this.txtPassword.Password.ToString(), GVar.CRYPT_KEY));
            }
            if ((string)this.txtRemote.Tag != this.txtRemote.Text.ToString())
            {
                this.m_configDB.SetValue("사용자FTP_Remote", (string)this.txtRemote.Text);
            }
            if ((string)this.txtPort.Tag != this.txtPort.Text.ToString())
            {
                this.m_configDB.SetValue("사용자FTP_포트", (string)this.txtPort.Text);
            }
            if ((bool)this.chkPassive.Tag != this.chkPassive.IsChecked)
            {
                this.m_configDB.SetValue("사용자FTP_PassMode", this.chkPassive.IsChecked.ToString());
            }
            if ((bool)this.chkProdViewLoacl.Tag != this.chkProdViewLoacl.IsChecked)
            {
                this.m_configDB.SetValue("상품추가이미지표기", this.chkProdViewLoacl.IsChecked.ToString());
            }


            // Unlike the other checkboxes, this one is stored as "1"/"0", which matches
            // LoadSettings' "1" check. The typed OptAutoBcode property is also updated.
            if ((bool)this.chkAutoBcode.Tag != this.chkAutoBcode.IsChecked)
            {
                if (this.chkAutoBcode.IsChecked == true) 
                {
                    this.m_configDB.SetValue("바코드자동설정", "1");
                }
                else
                {
                    this.m_configDB.SetValue("바코드자동설정", "0");
                }

                this.m_configDB.OptAutoBcode = (bool)this.chkAutoBcode.IsChecked;
            }

            // Saves the digit count as the item's Tag text and mirrors it into OptLenBcode.
            if (GMod.ConvertToInt(((ComboBoxItem)this.cmbLenBcode.SelectedItem).Tag.ToString()) != this.m_configDB.OptLenBcode)
            {
                this.m_configDB.SetValue("바코드자리수", ((ComboBoxItem)this.cmbLenBcode.SelectedItem).Tag.ToString());
                this.m_configDB.OptLenBcode = GMod.ConvertToInt(((ComboBoxItem)this.cmbLenBcode.SelectedItem).Tag.ToString());
            }

            if ((bool)this.chkUseOfficeProductCate.Tag != this.chkUseOfficeProductCate.IsChecked)
            {
                // Stored as "True"/"False", like the other checkbox values.
                this.m_configDB.SetValue("지점별지정소분류검색사용", this.chkUseOfficeProductCate.IsChecked.ToString());
            }


        }
        #endregion



        /// <summary>
        /// 설정값을 화면에 표시
        /// </summary>
        /// <returns></returns>
        public void LoadSettings()
        {
            // Selects the item whose Tag text equals the stored length. There is no break, so the
            // last match wins. If nothing matches, the selection is left unchanged.
            foreach (ComboBoxItem i in this.cmbBarcodeLen.Items)
            {
                if (i.Tag.ToString().Equals(this.m_configDB.OptBarcodeAutoLen.ToString()))
                {
                    this.cmbBarcodeLen.SelectedItem = i;
                }
            }

            for (int i = 1; i <= 5; i++)
            {
                var _control = ((MjTextBox)this.FindName("txtUserDefine" + i.ToString()));
                _control.Text = this.m_configDB.GetValue("상품추가항목명칭_" + i.ToString(), "");
                // The Tag is set after the Text, so it records the loaded value as the baseline
                // for IsChanged and Save.
                _control.Tag = _control.Text;
            }

            // Only the exact text "True" checks the box. A missing key reads as "False".
            this.chkProdImageFtp.IsChecked = (this.m_configDB.GetValue("상품이미지웹공유", "False") == "True" ? true : false);
            this.chkProdImageFtp.Tag = this.chkProdImageFtp.IsChecked;
            
            // Only a stored 1 selects radioButton1; any other number selects radioButton2.
            // Non-numeric text makes int.Parse throw.
            if (int.Parse(this.m_configDB.GetValue("MJ_FTP서버사용", "1")) == 1)
            {

                this.radioButton1.IsChecked = true;
            }

            else
            {
                this.radioButton2.IsChecked = true;
            }       

            if (int.Parse(this.m_configDB.GetValue("사용자FTP_인코딩", "1")) == 1)
            {

                this.radioButton_FTP1.IsChecked = true;
            }

            else
            {
                this.radioButton_FTP2.IsChecked = true;
            }

            this.txtJuso.Text = this.m_configDB.GetValue("사용자FTP_주소", "");
            this.txtJuso.Tag = this.txtJuso.Text;
            this.txtId.Text = this.m_configDB.GetValue("사용자FTP_ID", "");
            this.txtId.Tag = this.txtId.Text;
            // The stored cipher text is decrypted with the key used by Save. The Tag keeps the
            // plain password for comparison.
            this.txtPassword.Password = Crypto.DecryptAES128(this.m_configDB.GetValue("사용자FTP_PWD", ""), GVar.CRYPT_KEY);
            this.txtPassword.Tag = this.txtPassword.Password;
            this.txtRemote.Text = this.m_configDB.GetValue("사용자FTP_Remote", "");
            this.txtRemote.Tag = this.txtRemote.Text;
            this.txtPort.Text = this.m_configDB.GetValue("사용자FTP_포트", "");
            this.txtPort.Tag = this.txtPort.Text;
            this.chkPassive.IsChecked = (this.m_configDB.GetValue("사용자FTP_PassMode", "False") == "True" ? true : false);
            this.chkPassive.Tag = this.chkPassive.IsChecked;

            this.chkProdViewLoacl.IsChecked = (this.m_configDB.GetValue("상품추가이미지표기", "False") == "True" ? true : false);
            this.chkProdViewLoacl.Tag = this.chkProdViewLoacl.IsChecked;

            // Runs after the sharing checkbox and radio buttons are set, because SetImageFormMain
            // and SetImageFormSub read them.
            SetImageFormMain();


            // A missing key defaults to "1", so automatic barcodes start enabled.
            this.chkAutoBcode.IsChecked = (this.m_configDB.GetValue("바코드자동설정", "1") == "1" ? true : false);
            this.chkAutoBcode.Tag = this.chkAutoBcode.IsChecked;

            // Same matching rule as the auto-length combo, against OptLenBcode.
            foreach (ComboBoxItem i in this.cmbLenBcode.Items)
            {
                if (i.Tag.ToString().Equals(this.m_configDB.OptLenBcode.ToString()))
                {
                    this.cmbLenBcode.SelectedItem = i;
                }
            }

            this.chkUseOfficeProductCate.IsChecked = (this.m_configDB.GetValue("지점별지정소분류검색사용", "False") == "True" ? true : false);
            this.chkUseOfficeProductCate.Tag = this.chkUseOfficeProductCate.IsChecked;

        }



        /// <summary>
        /// SetImageFormMain 해당 메서드를 호출해 이미지 설정폼을 구성한다.
        /// </summary>
        private void SetImageFormMain()
        {
            // When sharing is on, this picks the sub-panel and shows the image area. It then keeps
            // a wait dialog open while DisPlayImageDB works out usage. When sharing is off, the
            // whole area is collapsed.
            if (chkProdImageFtp.IsChecked == true)
            {
                SetImageFormSub();
                this.stpImage.Visibility = Visibility.Visible;

                WaitDialog _wait = new WaitDialog(System.Windows.Application.Current.MainWindow, TorreVex.Properties.Resources.Str06329);
                DisPlayImageDB();
                if (_wait != null) {
                    _wait.Close();
                    _wait = null;
                }

            }
            else
            {
                this.stpImage.Visibility = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// SetImageFormSub 해당 메서드를 호출해 이미지프레임 설정폼을 구성한다.
        /// </summary>
        private void SetImageFormSub()
        {
            // With radioButton1 checked, the usage display ImageDB is shown and the FTP group
            // hidden; otherwise the reverse. Both radio click handlers call this.
            if (radioButton1.IsChecked == true)
            {
                this.grp_FtpSet.Visibility = Visibility.Collapsed;
                this.ImageDB.Visibility = Visibility.Visible;
            }
            else
            {
                this.grp_FtpSet.Visibility = Visibility.Visible;
                this.ImageDB.Visibility = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// DisPlayImageDB 해당 메서드를 호출해 용량정보를 디스플레이 한다..
        /// </summary>
        private void DisPlayImageDB()
        {
            //  업로드 용량 표시
            double _UsedSize = 0;
            double _MaxSize = 0;

            // Used size comes from ModProdImage through GMod.GetFileSizeTrans, and the maximum
            // from the license. Both are divided by 1024 before being shown with an MB suffix.
            _UsedSize = GMod.GetFileSizeTrans(ModProdImage.GetFileSize(true), 0);
            _MaxSize = double.Parse(GVar.License.MaxImageSize.ToString());

            progDB.Maximum = _MaxSize;

            // Over the limit, the bar is clamped to the maximum and the text shows maximum over
            // maximum. For example, with max 102400 and used 110000, the bar is 102400 and the
            // text reads "100/100MB".
            if (_UsedSize > _MaxSize)
            {
                progDB.Value = _MaxSize;
                this.txtDbStatus.Text = string.Format("{0}/{0}MB", _MaxSize / 1024);
            }
            else
            {
                // Within the limit, for example used 51200 and max 102400, the text reads
                // "50.0/100MB".
                progDB.Value = _UsedSize;
                this.txtDbStatus.Text = string.Format("{0:0.0}/{1}MB", _UsedSize / 1024, _MaxSize / 1024);
            }

            //  사용량이 90% 이상이면 빨간색으로 표시
            if (_MaxSize > 0 && (_UsedSize / _MaxSize) >= 0.9)
            {
                progDB.Foreground = Brushes.Red;
            }

        }

        #region ⇒ 이벤트 처리 명령부

        private void chkProdImageFtp_Click(object sender, RoutedEventArgs e)
        {
            // Re-evaluates visibility and the usage display each time the box is toggled.
            SetImageFormMain();
        }

        private void btnProdImageFtp_Click(object sender, RoutedEventArgs e)
        {
           
        }
        
        private void btnImageFtpConnect_Click(object sender, RoutedEventArgs e)
        {
            // Tests the values as currently typed, which may not be saved yet, by asking for the
            // listing of the remote path.
            Cursor = System.Windows.Input.Cursors.Wait;
            WaitDialog wait = new WaitDialog(System.Windows.Application.Current.MainWindow, TorreVex.Properties.Resources.Str06330);
            // 입력한 사용자FTP 설정으로 원격 경로의 목록을 요청해 본다.
            string reason = string.Empty;
            bool connected = new FtpUtils(txtJuso.Text, txtId.Text, txtPassword.Password, txtPort.Text).GetRequest_NoService(txtRemote.Text, ref reason);
            // The wait dialog and cursor are reset before the message box, so the result is not
            // shown behind the dialog.
            wait.Close();
            Cursor = System.Windows.Input.Cursors.Arrow;
            // Shows a fixed success text, or the reason the call filled in on failure.
            MsgBox.ShowInformation(connected ? "FTP 서버에 연결되었습니다." : reason, TorreVex.Properties.Resources.Str01055);
        }

        private void radioButton1_Click(object sender, RoutedEventArgs e)
        {
            SetImageFormSub();
        }

        private void radioButton2_Click(object sender, RoutedEventArgs e)
        {
            SetImageFormSub();
        }

        private void btnJuso_Click(object sender, RoutedEventArgs e)
        {
            // Help text built from two resource strings separated by a blank line.
            MsgBox.ShowInformation(TorreVex.Properties.Resources.Str06327 + "\n\n" + TorreVex.Properties.Resources.Str06328, TorreVex.Properties.Resources.Str01055);
        }

        private void btnRemote_Click(object sender, RoutedEventArgs e)
        {
            // Same two-part help message layout, for the remote path field.
            MsgBox.ShowInformation(TorreVex.Properties.Resources.Str06332 + "\n\n" + TorreVex.Properties.Resources.Str06334, TorreVex.Properties.Resources.Str01055);
        }
        #endregion


    }
}
