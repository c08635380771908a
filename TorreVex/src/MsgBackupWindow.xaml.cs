/*
 * Offers a choice of backup actions and records the pick in m_SelectedButton for the caller to
 * read after the window closes. The clickable borders are told apart by their Name, and most of
 * them just set the value and close. The hard-backup choice raises CloseAllWindows, hides this
 * window and runs DataBackUpWindow modally, then shows this prompt again if that dialog is not
 * confirmed. Escape or Return closes with whatever value is already set. The two side panels open
 * web pages.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Diagnostics;
using TorreVex.Modules;
using System;

namespace TorreVex
{
    /// <summary>
    /// MsgBackupWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MsgBackupWindow : Window
    {
        /// <summary>
        /// Starts as CANCEL, so closing by key or by the title bar reports a cancel.
        /// </summary>
        public RetunBackupType m_SelectedButton = RetunBackupType.CANCEL;

        public delegate void CLOSEALLWINDOWS();
        public event CLOSEALLWINDOWS CloseAllWindows;

        public MsgBackupWindow()
        {
            InitializeComponent();
            btnExit.Focus();
        }

        private void btn_Click(object sender, MouseButtonEventArgs e)
        {
            switch ((sender as Border).Name)
            {
                case "btnServerBackup":
                    m_SelectedButton = RetunBackupType.SERVERBACKUP;
                    break;
                case "btnHardBackup":
                    m_SelectedButton = RetunBackupType.HARDBACKUP;
                    // The event is raised with no null check, so a handler must be attached before
                    // this button is clicked.
                    CloseAllWindows();
                    DataBackUpWindow dbWin = new DataBackUpWindow()
                    {
                        Owner = this
                    };
                    // The window is hidden rather than closed, so it can be shown again below.
                    this.Hide();
                    dbWin.ShowDialog();
                    // If the backup is not confirmed, this prompt opens again. It returns without
                    // Close, and the selection goes back to CANCEL.
                    if (dbWin.DialogResult != true)
                    {
                        m_SelectedButton = RetunBackupType.CANCEL;
                        this.ShowDialog();
                    }
                    // Returns instead of breaking, so the shared Close at the end is skipped on
                    // this path.
                    return;
                case "btnExit":
                    m_SelectedButton = RetunBackupType.EXIT;
                    break;
                case "btnCancel":
                    m_SelectedButton = RetunBackupType.CANCEL;
                    break;
            }
            Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Both keys close without changing the selection.
            if (e.Key == Key.Escape || e.Key == Key.Return)
            {
                Close();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
        }

        private void dplLeft_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("http://www.vendor.example/html/millennium/smart_main.php");
        }

        private void dplRight_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("http://www.vendor.example/html/millennium/product_pdamain.php");
        }
    }
}
