/*
 * Lets the user choose two combo box selections and keeps each one as an index in the shared
 * configuration through OptionWindowHelper. LoadSettings reads both under fixed keys when the
 * window loads. IsChanged compares each box's Tag with its current SelectedIndex, and SaveSettings
 * writes both back under the same keys. Saving, by button or F2, runs the change check, validation
 * and save in turn. Closing with unsaved edits asks for confirmation first.
 */
using MjLib;
using MjWpfControls;
using MjWpfForms;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ModalSys = TorreVex.Modules.ModalSys;
using ModalSyncS = TorreVex.Modules.ModalSyncS;
using ClipboardLib = MjLib.ClipboardLib;

namespace TorreVex
{
    public partial class PosProductOptionWindow : Window
    {
        private BaseClasses.OptionWindowHelper m_helper = null;
        private IConfigManager m_cfgForm = null;

        public PosProductOptionWindow(IConfigManager _cfgForm)
        {
            InitializeComponent();

            m_helper = new BaseClasses.OptionWindowHelper(_cfgForm);
            m_cfgForm = _cfgForm;
        }

        // ==============================================================
        //
        // Event handlers
        //
        // ==============================================================
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If the shared load step fails, the window closes before the combo boxes are filled.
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
                // Answering No cancels the close and skips WindowClosingCommon, so the shared
                // closing step runs only on a real close.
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
            // A bare F2 goes through the Save button's click so the same checks apply, and
            // handling it keeps the key from the focused control.
            if (e.Key == Key.F2 && Keyboard.Modifiers == ModifierKeys.None)
            {
                Modules.ControlsUtil.PerformClick(btnSave);
                e.Handled = true;
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // With no change, nothing is written and the window stays open behind a notice
            // captioned with the product name.
            if (!IsChanged())
            {
                MsgBox.ShowInformation(this, Properties.Resources.Str00813, GMod.GetApplicationProductName());
                return;
            }

            if (!SaveSettings())
            {
                return;
            }

            FloatMsg.Show(Properties.Resources.MSG_SAVE_SUCC, Owner, false, 1000);
            DialogResult = true;
            // Window_Closing sees DialogResult true here, so no unsaved-changes prompt appears on
            // the way out.
            Close();
        }
  
        private bool InitControls()
        {
            LoadSettings();

            return true;
        }

        private void LoadSettings()
        {
            // The default is an index given as a string, here the third item. The key must match
            // the one in SaveSettings exactly so a saved choice is read back.
            m_helper.LoadSettingComboBoxIndex(cmbCategory, "POS_상품검색_카테고리", "2");           //기본값 전체
            // The sort box falls back to the first item when nothing is stored.
            m_helper.LoadSettingComboBoxIndex(cmbOrderBy, "POS_상품검색_정렬", "0");
        }

        private bool IsChanged()
        {
            // Tag is compared as text with the current index, so Tag must hold the loaded index,
            // and ToString on a null Tag would throw. For example, a loaded "2" against a picked
            // index 0 gives "2" != "0", which counts as a change.
            if (cmbCategory.Tag.ToString() != cmbCategory.SelectedIndex.ToString())
            {
                return true;
            }

            // A difference in either box alone is enough to report a change.
            if (cmbOrderBy.Tag.ToString() != cmbOrderBy.SelectedIndex.ToString())
            {
                return true;
            }

            return false;
        }

        private bool IsValid()
        {
            return true;
        }

        private bool SaveSettings()
        {
            if ( !IsValid())
                return false;

            // Each box's current index is written under the same key LoadSettings reads, keeping
            // the pair in step.
            m_helper.SaveSettingComboBoxIndex(cmbCategory, "POS_상품검색_카테고리");
            m_helper.SaveSettingComboBoxIndex(cmbOrderBy, "POS_상품검색_정렬");

            return true;
        }
    }
}
