/*
 * Runs a modal settings dialog built on the same flow as the other option windows. Loading runs
 * the shared window setup and then fills the controls. The Save button, or F2, checks for changes,
 * validates, and stores the settings. Closing asks for confirmation while edits remain unsaved.
 * IsChanged, IsValid, LoadSettings and SaveSettings are the steps the event handlers call in that
 * order.
 */
using MjLib;
using MjWpfControls;
using MjWpfForms;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ModalSys = TorreVex.Modules.ModalSys;
using ModalSyncS = TorreVex.Modules.ModalSyncS;

namespace TorreVex
{
    public partial class NoReturnProductReportSetupWindow : Window
    {
        private BaseClasses.OptionWindowHelper m_helper = null;
        private IConfigManager m_cfgForm = null;

        private RadioButton[] m_VatRadioArr = null;

        public NoReturnProductReportSetupWindow(IConfigManager _cfgForm)
        {
            InitializeComponent();

            m_helper = new BaseClasses.OptionWindowHelper(_cfgForm);
            m_cfgForm = _cfgForm;

            // Appends a resource string in parentheses to the title set in XAML, so a title "A"
            // becomes "A(text)".
            Title = Title + "(" + Properties.Resources.Str12002 + ")";
        }

        // ==============================================================
        //
        // Event handlers
        //
        // ==============================================================

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // When the shared load step reports failure, the window closes at once and
            // InitControls never runs.
            if (!GMod.WindowLoadedCommon(this, m_cfgForm))
            {
                Close();
                return;
            }

            InitControls();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 닫기일 경우, 저장되지 않은 경우 확인을 한다.
            if (DialogResult != true && IsChanged())
            {
                // A No answer cancels the close and returns before WindowClosingCommon, so the
                // shared closing step runs only when the window really closes. After a successful
                // save, DialogResult is true and this prompt is skipped.
                if (MsgBox.ShowYesNo(this, Properties.Resources.MSG_NOT_SAVED_CLOSE, "") == MessageBoxResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            GMod.WindowClosingCommon(this, m_cfgForm);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare F2 counts, so Shift+F2 or Ctrl+F2 pass through. Routing it through the
            // button click applies the same change and validation checks as a mouse click. Marking
            // it handled stops the key reaching the focused control.
            if (e.Key == Key.F2 && Keyboard.Modifiers == ModifierKeys.None)
            {
                Modules.ControlsUtil.PerformClick(btnSave);
                e.Handled = true;
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // With nothing changed, the dialog stays open and only shows a notice.
            if (!IsChanged())
            {
                MsgBox.ShowInformation (Properties.Resources.Str00813, "");
                return;
            }

            if ( !SaveSettings())
                return;

            FloatMsg.Show(Properties.Resources.MSG_SAVE_SUCC, Owner, false, 1000);
            // In a modal dialog, setting DialogResult closes the window, and Window_Closing then
            // sees true and skips the unsaved prompt.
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
            // A failed validation returns false, so btnSave_Click stops before the success message
            // and before DialogResult is set.
            if (!IsValid())
                return false;
  
            return true;
        }

        private void bntHelpmark_Click(object sender, RoutedEventArgs e)
        {
            MsgBox.ShowInformation(Properties.Resources.Str06647, GMod.GetApplicationProductName());
        }

    }
}
