/*
 * Settings dialog window tied to the config manager passed to its constructor. On load, a shared
 * check may close the window before its controls are filled in. Closing asks for confirmation when
 * there are unsaved changes, unless the dialog was accepted. A successful save, from the button or
 * F2, sets DialogResult to true, which closes the window without that prompt.
 */
using System.Windows;
using System.Windows.Input;

namespace TorreVex
{
    public partial class ReservationManageSetupWindow : Window
    {
        private BaseClasses.OptionWindowHelper m_helper;
        private MjLib.IConfigManager m_cfgForm;
        private System.Windows.Controls.RadioButton[] m_VatRadioArr;
        public ReservationManageSetupWindow(MjLib.IConfigManager _cfgForm)
        {
            InitializeComponent();
            // The config manager is kept both here and in the helper, and the close handler passes
            // it to the shared routines.
            m_helper = new BaseClasses.OptionWindowHelper(_cfgForm);
            m_cfgForm = _cfgForm;
            this.Title += "(" + Properties.Resources.Str12002 + ")";
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If the shared load check fails, the window closes before any settings are loaded.
            if (GMod.WindowLoadedCommon(this, m_cfgForm) == false) { this.Close(); return; }
            InitControls();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
			// Only a successful save sets DialogResult to true, so an accepted close skips the
			// unsaved-changes prompt.
			if (this.DialogResult != true)
			{
                if (IsChanged() == true)
                {
                    if (MjLib.MsgBox.ShowYesNo(this, Properties.Resources.MSG_NOT_SAVED_CLOSE) == MessageBoxResult.No)
                    {
                        // Answering No cancels the close and returns early, so WindowClosingCommon
                        // does not run.
                        e.Cancel = true;
                        return;
                    }
                }
			}
            GMod.WindowClosingCommon(this, m_cfgForm);
        }
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only bare F2 counts; with a modifier held the key passes on, and marking it handled
            // keeps the focused control from also receiving it.
            if (e.Key == Key.F2 && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                // Going through the button click makes F2 take the same path as a mouse click.
                Modules.ControlsUtil.PerformClick(this.btnSave);
                e.Handled = true;
            }
        }


        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (IsChanged() == false) { MjLib.MsgBox.ShowInformation(Properties.Resources.Str00813); return; }
            if (SaveSettings() == false) { return; }
            MjWpfForms.FloatMsg.Show(Properties.Resources.MSG_SAVE_SUCC, this.Owner);
            // On a window opened with ShowDialog, setting DialogResult closes it, and
            // Window_Closing then sees the true result.
            DialogResult = true;
        }

        private bool InitControls()
        {
            LoadSettings();
            return true;
        }

        private void LoadSettings()
        {
        }

        private bool IsChanged()
        {
            return false;
        }

        private bool IsValid()
        {
            return true;
        }

        private bool SaveSettings()
        {
            // A failed validation makes btnSave_Click return early, leaving the window open with
            // no success message.
            if (IsValid() == false) { return false; }
            return true;
        }

        private void bntHelpmark_Click(object sender, RoutedEventArgs e)
        {
            MjLib.MsgBox.ShowInformation(Properties.Resources.Str06647, GMod.GetApplicationProductName());
        }
    }
}
