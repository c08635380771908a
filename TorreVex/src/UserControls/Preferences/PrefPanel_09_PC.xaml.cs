/*
 * Two preference panels, each backed by an IConfigManager, that copy stored settings into check
 * boxes and combo boxes and write them back as strings. LoadSettings must run before IsChanged,
 * because it records each loaded value in the control's Tag, and IsChanged casts that Tag and
 * compares it with the control's current state. Save writes booleans through bool?.ToString() as
 * "True" or "False" and combo selections as index text, which LoadSettings reads back by comparing
 * with "True" or by int.Parse. Click handlers keep dependent controls enabled only while the box
 * they hang off is checked.
 */
using System.Windows;
using System.Windows.Controls;
using TorreVex.BaseClasses;
using MjLib;

namespace TorreVex.UserControls.Preferences {
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class PrefPanel_09_PC : UserControl, IPreferences {
        /// <summary>
        /// Supplied by the constructor and used by both LoadSettings and Save, so both read and
        /// write the same settings store.
        /// </summary>
        private IConfigManager m_configFile;

        string m_helpAddr = "http://help.example/manage/guide_view.php?code=68";

        public PrefPanel_09_PC(IConfigManager _configFile) {
            InitializeComponent();
            this.m_configFile = _configFile;
        }

        /// <summary>
        /// No input on this panel can be invalid, so validation always passes.
        /// </summary>
        public bool IsValid() {
            return true;
        }

        /// <summary>
        /// Tag holds the value captured by LoadSettings. Before that call, Tag has no value to cast
        /// or parse. IsChecked is a nullable bool, so a box left in the indeterminate state
        /// compares unequal to either stored bool and counts as changed.
        /// </summary>
        public bool IsChanged() {
            if ((bool)this.chkProductFindUse.Tag != this.chkProductFindUse.IsChecked)
                return true;
            if ((bool)this.chkSameProd.Tag != this.chkSameProd.IsChecked) return true;
            if ((bool)this.chkProdFindType.Tag != this.chkProdFindType.IsChecked) return true;
            if ((bool)this.chkShareProd.Tag != this.chkShareProd.IsChecked) return true;
            if ((bool)this.chkReturnNoMsg.Tag != this.chkReturnNoMsg.IsChecked) return true;
            if ((bool)this.chkSameProdMsgLimit.Tag != this.chkSameProdMsgLimit.IsChecked) return true;
            // Combo Tags hold boxed ints, so they are converted via ToString and int.Parse rather
            // than cast to bool like the check boxes.
            if(int.Parse(this.cmbSameProdMsgLimit.Tag.ToString()) != this.cmbSameProdMsgLimit.SelectedIndex) return true;
            if ((bool)this.chkYearNoMsg.Tag != this.chkYearNoMsg.IsChecked) return true;
            if(int.Parse(this.cmbYearType.Tag.ToString()) != this.cmbYearType.SelectedIndex) return true;
            if ((bool)this.chkHideNoProductCate.Tag != this.chkHideNoProductCate.IsChecked) return true;

            return false;
        }

        /// <summary>
        /// Writes every control unconditionally, whether or not IsChanged reports a difference.
        /// </summary>
        public void Save() {
            this.m_configFile.SetValue("상품검색시1건활성화", this.chkProductFindUse.IsChecked.ToString());
            this.m_configFile.SetValue("동일상품명대여확인여부", this.chkSameProd.IsChecked.ToString());
            this.m_configFile.SetValue("상품통합검색창사용", this.chkProdFindType.IsChecked.ToString());
            this.m_configFile.SetValue("지점간상품공유", this.chkShareProd.IsChecked.ToString());
            this.m_configFile.SetValue("반납시메시지생략", this.chkReturnNoMsg.IsChecked.ToString());
            this.m_configFile.SetValue("동일상품메시지기간사용", this.chkSameProdMsgLimit.IsChecked.ToString());
            // The selected index is stored rather than the item text. With nothing selected,
            // SelectedIndex is -1, which is stored as "-1".
            this.m_configFile.SetValue("동일상품메시지기간", this.cmbSameProdMsgLimit.SelectedIndex.ToString());
            this.m_configFile.SetValue("나이제한메시지생략", this.chkYearNoMsg.IsChecked.ToString());
            this.m_configFile.SetValue("나이제한처리구분", this.cmbYearType.SelectedIndex.ToString());
            this.m_configFile.SetValue("상품없는분류숨김", this.chkHideNoProductCate.IsChecked.ToString());
        }

        /// <summary>
        /// Each setting follows the same pattern: read with a fallback, set the control, copy the
        /// value into Tag as the baseline for IsChanged, then call the indicator helper.
        /// </summary>
        public void LoadSettings() {
            this.chkProductFindUse.IsChecked = this.m_configFile.GetValue("상품검색시1건활성화", "False") == "True";
            // Tag must be set after IsChecked so the baseline is the loaded value and not the
            // designer default.
            this.chkProductFindUse.Tag = this.chkProductFindUse.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(this.chkProductFindUse, false);

            this.chkSameProd.IsChecked = this.m_configFile.GetValue("동일상품명대여확인여부", "False") == "True";
            this.chkSameProd.Tag = this.chkSameProd.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(this.chkSameProd, false);

            this.chkProdFindType.IsChecked = this.m_configFile.GetValue("상품통합검색창사용", "True") == "True";
            this.chkProdFindType.Tag = this.chkProdFindType.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(this.chkProdFindType, true);

            this.chkShareProd.IsChecked = this.m_configFile.GetValue("지점간상품공유", "True") == "True";
            this.chkShareProd.Tag = this.chkShareProd.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(this.chkShareProd, true);

            this.chkReturnNoMsg.IsChecked = this.m_configFile.GetValue("반납시메시지생략", "False") == "True";
            this.chkReturnNoMsg.Tag = this.chkReturnNoMsg.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(this.chkReturnNoMsg, true);

            // This only enables the dependent box and never disables it. If chkSameProd is
            // unchecked, chkSameProdMsgLimit keeps whatever enabled state it already had. The
            // check relies on chkSameProd having been loaded just above.
            if (this.chkSameProd.IsChecked == true) this.chkSameProdMsgLimit.IsEnabled = true;

            this.chkSameProdMsgLimit.IsChecked = this.m_configFile.GetValue("동일상품메시지기간사용", "False") == "True";
            this.chkSameProdMsgLimit.Tag = this.chkSameProdMsgLimit.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(this.chkSameProdMsgLimit, false);

            if (this.chkSameProdMsgLimit.IsChecked == true) this.cmbSameProdMsgLimit.IsEnabled = true;

            // int.Parse throws if the stored value is not an integer. If it is outside the combo's
            // item range, the selected index and the Tag baseline can disagree.
            this.cmbSameProdMsgLimit.SelectedIndex = int.Parse(this.m_configFile.GetValue("동일상품메시지기간", "0"));
            this.cmbSameProdMsgLimit.Tag = int.Parse(this.m_configFile.GetValue("동일상품메시지기간", "0"));
            PrefPanelHelper.DisplayDefaultIndicator(this.cmbSameProdMsgLimit, 0);


            // The age-limit message box and its combo are saved and loaded here, and IsChanged
            // compares them like the others.
            this.chkYearNoMsg.IsChecked = this.m_configFile.GetValue("나이제한메시지생략", "False") == "True";
            this.chkYearNoMsg.Tag = this.chkYearNoMsg.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(this.chkYearNoMsg, false);

            if (this.chkYearNoMsg.IsChecked == true) this.cmbYearType.IsEnabled = true;

            this.cmbYearType.SelectedIndex = int.Parse(this.m_configFile.GetValue("나이제한처리구분", "0"));
            this.cmbYearType.Tag = int.Parse(this.m_configFile.GetValue("나이제한처리구분", "0"));
            PrefPanelHelper.DisplayDefaultIndicator(this.cmbYearType, 0);

            this.chkHideNoProductCate.IsChecked = this.m_configFile.GetValue("상품없는분류숨김", "False") == "True";
            this.chkHideNoProductCate.Tag = this.chkHideNoProductCate.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(this.chkHideNoProductCate, false);
        }

        /// <summary>
        /// Keeps the period combo enabled only while its check box is checked, matching the enable
        /// step in LoadSettings.
        /// </summary>
        private void chkSameProdMsgLimit_Click(object sender, RoutedEventArgs e) {
            if (this.chkSameProdMsgLimit.IsChecked == true)
                this.cmbSameProdMsgLimit.IsEnabled = true;
            else
                this.cmbSameProdMsgLimit.IsEnabled = false;
        }

        /// <summary>
        /// Toggles only the enabled state of chkSameProdMsgLimit. That box's checked value and the
        /// period combo are left as they are.
        /// </summary>
        private void chkSameProd_Click(object sender, RoutedEventArgs e) {
            if (this.chkSameProd.IsChecked == true)
                this.chkSameProdMsgLimit.IsEnabled = true;
            else
                this.chkSameProdMsgLimit.IsEnabled = false;
        }

        /// <summary>
        /// Enables the age-handling combo only while its check box is checked, matching the enable
        /// step in LoadSettings.
        /// </summary>
        private void chkYearNoMsg_Click(object sender, RoutedEventArgs e) {
            if (this.chkYearNoMsg.IsChecked == true)
                this.cmbYearType.IsEnabled = true;
            else
                this.cmbYearType.IsEnabled = false;
        }
    }

    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class PrefPanel_10_PC : UserControl, IPreferences {
        /// <summary>
        /// Shared by LoadSettings and Save, like the field in the panel above.
        /// </summary>
        private IConfigManager m_configFile;

        string m_helpAddr = "http://help.example/manage/guide_view.php?code=68";

        public PrefPanel_10_PC(IConfigManager _configFile) {
            InitializeComponent();
            this.m_configFile = _configFile;
        }

        public bool IsValid() {
            return true;
        }

        /// <summary>
        /// The only tracked control is the one check box. Its Tag is set in LoadSettings, which
        /// must run first.
        /// </summary>
        public bool IsChanged() {
            if ((bool)this.chkLateFeeMsg.Tag != this.chkLateFeeMsg.IsChecked)
                return true;

            return false;
        }

        /// <summary>
        /// Stores "True" or "False", which is the text LoadSettings checks for.
        /// </summary>
        public void Save() {
            this.m_configFile.SetValue("연체료고객알림", this.chkLateFeeMsg.IsChecked.ToString());
        }

        /// <summary>
        /// A missing value falls back to "False", so the box starts unchecked.
        /// </summary>
        public void LoadSettings() {
            this.chkLateFeeMsg.IsChecked = this.m_configFile.GetValue("연체료고객알림", "False") == "True";
            this.chkLateFeeMsg.Tag = this.chkLateFeeMsg.IsChecked;
            PrefPanelHelper.DisplayDefaultIndicator(this.chkLateFeeMsg, false);
        }
    }
}
