/*
 * Lets the user choose how receipts are printed, either through a serial port with a port and
 * speed or through an installed Windows printer, and stores the choice in Settings.Default.
 * InitControls fills the port and speed lists and then calls LoadSettings, which copies the saved
 * values into the controls and shows or hides the serial or driver panels. SaveSettings reverses
 * that mapping when the user saves. radioPrintType_Click keeps the panels in step while the dialog
 * is open. The test print opens the serial port through ModSerialPrint and writes a short sample
 * receipt.
 */
using System;
using System.Drawing.Printing;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FluentFTP;
using TorreVex.BaseClasses;
using TorreVex.Modules;
using TorreVex.Properties;
using MjLib;
using MjLib.DB;
using MjWpfControls;
using MjWpfForms;
using Newtonsoft.Json.Linq;
using PdfSharp.Pdf;

namespace TorreVex
{
    public partial class PrintSettingWindow : Window
    {
        IConfigManager m_cfgForm;

        /// <summary>
        /// Array position is the value stored in Settings: index 0 means the first radio button and
        /// index 1 the second, so reordering these arrays changes what saved numbers mean.
        /// </summary>
        RadioButton[] m_RadioPrintType;
        RadioButton[] m_RadioSType;

        public PrintSettingWindow(IConfigManager _cfgForm)
        {
            InitializeComponent();

            m_cfgForm = _cfgForm;

            m_RadioPrintType = new RadioButton[] { radioPrintType1, radioPrintType2 };
            m_RadioSType = new RadioButton[] { radioSType1, radioSType2 };
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If the shared load step fails, the window closes before any control is filled.
            if (!GMod.WindowLoadedCommon(this, m_cfgForm))
            {
                this.Close();
                return;
            }

            InitControls();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Saving sets DialogResult to true, so this prompt only appears when the window is
            // closed some other way; answering No cancels the close and skips the shared closing
            // step.
            if (DialogResult != true)
            {
                if (MsgBox.ShowYesNo(this, TorreVex.Properties.Resources.MSG_NOT_SAVED_CLOSE) == MessageBoxResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            GMod.WindowClosingCommon(this, m_cfgForm);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain F2 with no Shift, Ctrl or Alt triggers the save button; e.Handled stops
            // the key from reaching the focused control.
            if(e.Key == Key.F2 && e.KeyboardDevice.Modifiers == 0)
            {
                ControlsUtil.PerformClick(btnSave);
                e.Handled = true;
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (!SaveSettings())
            {
                return;
            }

            // The confirmation is shown over the owner window because the dialog closes right
            // after.
            FloatMsg.Show(TorreVex.Properties.Resources.MSG_SAVE_SUCC, this.Owner, false, 1000);

            // In a window opened with ShowDialog, setting DialogResult closes it, and
            // Window_Closing then runs without asking.
            DialogResult = true;
        }

        private bool InitControls()
        {
            #region port
            cmbSPort.Items.Clear();

            cmbSPort.Items.Add("COM1");
            cmbSPort.Items.Add("COM2");
            cmbSPort.Items.Add("COM3");
            cmbSPort.Items.Add("COM4");
            cmbSPort.Items.Add("COM5");
            cmbSPort.Items.Add("COM6");
            cmbSPort.Items.Add("COM7");
            cmbSPort.Items.Add("COM8");
            cmbSPort.Items.Add("COM9");
            #endregion

            #region speed
            cmbBPS.Items.Clear();
            cmbBPS.Items.Add("75");
            cmbBPS.Items.Add("110");
            cmbBPS.Items.Add("134");
            cmbBPS.Items.Add("150");
            cmbBPS.Items.Add("300");
            cmbBPS.Items.Add("600");
            cmbBPS.Items.Add("1200");
            cmbBPS.Items.Add("1800");
            cmbBPS.Items.Add("2400");
            cmbBPS.Items.Add("4800");
            cmbBPS.Items.Add("7200");
            cmbBPS.Items.Add("9600");
            cmbBPS.Items.Add("14400");
            cmbBPS.Items.Add("19200");
            cmbBPS.Items.Add("38400");
            cmbBPS.Items.Add("57600");
            cmbBPS.Items.Add("115200");
            cmbBPS.Items.Add("128000");
            #endregion

            LoadSettings();

            return true;
        }

        private void LoadSettings()
        {
            #region ui
            // A stored value of 0 selects the first print type and any other value selects the
            // second.
            if (Settings.Default.Receipt_PrintType == 0)
            {
                radioPrintType1.IsChecked = true;
            }
            else
            {
                radioPrintType2.IsChecked = true;
            }

            // This enable and visibility switch is repeated in radioPrintType_Click, so the two
            // must be changed together. Hidden keeps the panels' layout space, unlike Collapsed.
            if(radioPrintType1.IsChecked == true)
            {
                #region occr printer print
                radioSType1.IsEnabled = true;
                radioSType2.IsEnabled = true;
                cmbSPort.IsEnabled = true;
                cmbBPS.IsEnabled = true;
                btnTestPrint.IsEnabled = true;

                dpDriver.Visibility = Visibility.Hidden;
                dpPort.Visibility = Visibility.Visible;
                dpSpeed.Visibility = Visibility.Visible;
                #endregion
            }
            else
            {
                #region windows printer print
                    radioSType1.IsEnabled = false;
                    radioSType2.IsEnabled = false;
                    cmbSPort.IsEnabled = false;
                    cmbBPS.IsEnabled = false;
                    btnTestPrint.IsEnabled = false;

                    dpDriver.Visibility = Visibility.Visible;
                    dpPort.Visibility = Visibility.Hidden;
                    dpSpeed.Visibility = Visibility.Hidden;
                    #endregion
            }

            // Same mapping for the second radio pair: 0 picks the first button, anything else the
            // second.
            if (Settings.Default.Receipt_CC_Type == 0)
            {
                radioSType1.IsChecked = true;
            }
            else
            {
                radioSType2.IsChecked = true;
            }

            cmbSPort.Text = Settings.Default.Receipt_ComPort;
            cmbBPS.Text = Settings.Default.Receipt_Rate;

            // The printer list is not cleared first; this works because LoadSettings is only
            // called once, from InitControls.
            foreach (string sPrinter in PrinterSettings.InstalledPrinters)
            {
                cmbPrinter.Items.Add(sPrinter);
            }

            // Stays empty when GMod.DrivePrintYn returns false or the print server has no default
            // queue.
            string sDefPrinter = string.Empty;

            if (GMod.DrivePrintYn())
            { 
                LocalPrintServer printServer = new LocalPrintServer();
                PrintQueue printQueue = printServer.DefaultPrintQueue;
                if (printQueue != null)
                {
                    sDefPrinter = printQueue.FullName;
                }
            }
            
            // With no saved printer name, the system default queue's full name is preselected, or
            // the empty string when none was found.
            if (Settings.Default.Printer == "")
            {
                cmbPrinter.SelectedItem = sDefPrinter;
            }
            else
            {
                cmbPrinter.SelectedItem = Settings.Default.Printer;
            }
            #endregion
        }

        private bool IsValid()
        {
            // Returns true for every input, so SaveSettings always reaches the save step.
            return true;
        }

        private bool SaveSettings()
        {
            if (!IsValid())
            {
                return false;
            }

            #region ui 설정

            // Stores the index of the first checked button; if none in a group is checked, the
            // earlier saved value is kept.
            for (int i = 0; i < m_RadioPrintType.Length; i++)
            {
                if (m_RadioPrintType[i].IsChecked == true)
                {
                    Settings.Default.Receipt_PrintType = i;
                    break;
                }
            }

            for (int i = 0; i < m_RadioSType.Length; i++)
            {
                if (m_RadioSType[i].IsChecked == true)
                {
                    Settings.Default.Receipt_CC_Type = i;
                    break;
                }
            }

            Settings.Default.Receipt_ComPort = cmbSPort.Text.ToString();
            Settings.Default.Receipt_Rate = cmbBPS.Text.ToString();
            // The printer name is saved from the combo text in both print modes, along with the
            // serial port and speed.
            Settings.Default.Printer = cmbPrinter.Text.ToString();

            // Settings.Default.Save writes all changed values to the user settings store in one
            // step.
            Settings.Default.Save();
            #endregion

            return true;
        }

        private void radioPrintType_Click(object sender, RoutedEventArgs e)
        {
            if (radioPrintType1.IsChecked == true)
            {
                radioSType1.IsEnabled = true;
                radioSType2.IsEnabled = true;
                cmbSPort.IsEnabled = true;
                cmbBPS.IsEnabled = true;
                btnTestPrint.IsEnabled = true;

                dpDriver.Visibility = Visibility.Hidden;
                dpPort.Visibility = Visibility.Visible;
                dpSpeed.Visibility = Visibility.Visible;
            }
            else
            {
                radioSType1.IsEnabled = false;
                radioSType2.IsEnabled = false;
                cmbSPort.IsEnabled = false;
                cmbBPS.IsEnabled = false;
                btnTestPrint.IsEnabled = false;

                dpDriver.Visibility = Visibility.Visible;
                dpPort.Visibility = Visibility.Hidden;
                dpSpeed.Visibility = Visibility.Hidden;
            }
        }

        private void btnTestPrint_Click(object sender, RoutedEventArgs e)
        {
            // Port and speed are written to Settings before the test, so they stay stored even if
            // the dialog is later closed without saving.
            Settings.Default.Receipt_ComPort = cmbSPort.Text.ToString();
            Settings.Default.Receipt_Rate = cmbBPS.Text.ToString();
            Settings.Default.Save();

            if (ModSerialPrint.OpenPortSerial(true))
            {
                ModSerialPrint.PrintInit();
                // PadLeft(41) on a one-character string gives a 41-character line: all spaces here
                // and all dashes on the separator lines.
                ModSerialPrint.PrintDrawText(" ".PadLeft(41, ' '), true, true, true);
                ModSerialPrint.PrintDrawText("-".PadLeft(41, '-'), false, false, true);
                ModSerialPrint.PrintDrawText(TorreVex.Properties.Resources.Str05362, false, false, true);
                ModSerialPrint.PrintDrawText(TorreVex.Properties.Resources.Str05363 + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), false, false, true);
                ModSerialPrint.PrintDrawText(TorreVex.Properties.Resources.Str05360, false, false, true);
                ModSerialPrint.PrintDrawText(TorreVex.Properties.Resources.Str05364 + " " + cmbSPort.Text.ToString(), false, false, true);
                ModSerialPrint.PrintDrawText(TorreVex.Properties.Resources.Str05361 + " " + cmbBPS.Text.ToString(), false, false, true);
                ModSerialPrint.PrintDrawText("-".PadLeft(41, '-'), false, false, true);
                // Six blank lines are printed after the content before PrintEnd.
                for (int i = 0; i < 6; i++) // print end
                {
                    ModSerialPrint.PrintDrawText(" ", false, false, true);
                }
                ModSerialPrint.PrintEnd();
            }

            // Called whether or not the port opened.
            ModSerialPrint.ClosePortSerial();
        }
    }
}
