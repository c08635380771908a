/*
 * A product-management settings dialog. On load it reads three values: a detail-view flag from the
 * shared config database, a hide-data index from the per-form config manager, and the search-limit
 * box's own saved state. Each control's starting value is kept in its Tag. IsChanged compares the
 * current values against those Tags, and that result decides both what the save button does and
 * whether closing asks about unsaved changes. F2 acts as the save button.
 */
using System.ComponentModel;
using System.Windows;
using MjLib;
using MjWpfControls;
using TorreVex.BaseClasses;
using System.Windows.Controls;
using MjWpfForms;
using TorreVex.Modules;
using TorreVex.Properties;

namespace TorreVex
{
    public partial class ProductManageSetupWindow : Window
    {
        private OptionWindowHelper m_helper;
        private IConfigManager m_cfgForm;
        private RadioButton[] m_VatRadioArr;

        public ProductManageSetupWindow(IConfigManager _cfgForm)
        {    
            InitializeComponent();
            m_helper = new OptionWindowHelper(_cfgForm);
            m_cfgForm = _cfgForm;
            Title += "(" + Properties.Resources.Str12002 + ")";
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If the shared load step fails, the window closes before LoadSettings runs, so every
            // Tag stays null.
            if (GMod.WindowLoadedCommon(this, m_cfgForm) == false)
            {
                this.Close();
                return;
            }

            InitControls();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The prompt appears only when the window was not closed by a successful save and
            // something changed. Answering No cancels the close and skips the shared closing step.
            if (DialogResult != true && IsChanged() == true && MsgBox.ShowYesNo(this, Properties.Resources.MSG_NOT_SAVED_CLOSE, "") == MessageBoxResult.No)
            {
                e.Cancel = true;
                return;
            }

            GMod.WindowClosingCommon(this, m_cfgForm);
        }

        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // This handles only a bare F2. Marking it handled stops the key from reaching the
            // focused control.
            if (e.Key == System.Windows.Input.Key.F2 && e.KeyboardDevice.Modifiers == System.Windows.Input.ModifierKeys.None)
            {
                ControlsUtil.PerformClick(btnSave);
                e.Handled = true;
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // With nothing changed, the user is told so and the window stays open.
            if (IsChanged() == false)
            {
                MsgBox.ShowInformation(Properties.Resources.Str00813, "");
                return;
            }

            if (SaveSettings() == false)
            {
                return;
            }

            FloatMsg.Show(Properties.Resources.MSG_SAVE_SUCC, this.Owner);
            // Setting DialogResult closes the window, and because it is true, Window_Closing skips
            // the unsaved-changes prompt.
            DialogResult = true;
        }

        private bool InitControls()
        {
            LoadSettings();

            return true;
        }

        private void LoadSettings()
        {
            this.chkDetailView.IsChecked = GVar.ConfigDB.GetValue("상품관리_상세내역보기", "1") == "1";
            this.chkDetailView.Tag = this.chkDetailView.IsChecked;

            // When no value is stored, the default "1" selects index 1.
            this.cmbHideData.SelectedIndex = int.Parse(m_cfgForm.GetValue("cmbHideData", "1"));
            this.cmbHideData.Tag = this.cmbHideData.SelectedIndex;

            this.searchLimitBox.Setting(m_cfgForm);
            // The checked flag and the number are joined into one string, for example "True50", so
            // a single string comparison can detect a change in either.
            this.searchLimitBox.Tag = this.searchLimitBox.IsChecked.ToString() + this.searchLimitBox.GetIntValue().ToString();
        }

        private bool IsChanged()
        {
            // A null Tag means LoadSettings never ran. Returning false here avoids a prompt and
            // avoids casting the other null Tags.
            if (this.searchLimitBox.Tag == null)
                return false;

            if ((bool)this.chkDetailView.Tag != this.chkDetailView.IsChecked)
                return true;

            if ((int)this.cmbHideData.Tag != this.cmbHideData.SelectedIndex)
                return true;

            if (this.searchLimitBox.Tag.ToString() != this.searchLimitBox.IsChecked.ToString() + this.searchLimitBox.GetIntValue().ToString())
                return true;

            return false;
        }

        private bool IsValid()
        {
            return true;
        }

        private bool SaveSettings()
        {
            if (IsValid() == false) return false;
            m_cfgForm.SetValue("cmbHideData", this.cmbHideData.SelectedIndex.ToString());
            this.searchLimitBox.Save();

            // The flag is saved as "1" or "0", matching the test against "1" in LoadSettings.
            GVar.ConfigDB.SetValue("상품관리_상세내역보기", this.chkDetailView.IsChecked.Value ? "1" : "0");

            return true;
        }

        private void bntHelpmark_Click(object sender, RoutedEventArgs e)
        {
            MsgBox.ShowInformation(Properties.Resources.Str06647, GMod.GetApplicationProductName());
        }
    }
}
