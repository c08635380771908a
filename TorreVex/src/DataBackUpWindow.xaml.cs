/*
 * Backs up the configured MySQL database to an SQL file. On load, the window shows the server and
 * database and proposes a file in My Documents named after the database and the current time. The
 * path can be changed in a save dialog. Backup opens a connection built from the settings and lets
 * MySqlBackup export to the file. Any exception is shown and leaves the window open. Success
 * closes it with DialogResult true.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using MjLib;
using MySqlConnector;
using TorreVex.Properties;

namespace TorreVex
{
    /// <summary>
    /// 데이터 백업: 접속한 DB(설정의 접속 정보) 전체를 SQL 파일(구조와 자료)로 내보낸다. 백업했으면 DialogResult가 true
    /// </summary>
    public partial class DataBackUpWindow : Window
    {
        public DataBackUpWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtInfo.Text = string.Format("[{0}] 서버의 [{1}] 데이터베이스를 파일로 백업합니다.", Settings.Default.DbServer, Settings.Default.DbName);
            // The default name is the database name followed by the date and time to the second,
            // so repeated backups get different files.
            txtFile.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                                        string.Format("{0}_{1:yyyyMMdd_HHmmss}.sql", Settings.Default.DbName, DateTime.Now));
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog
            {
                FileName = Path.GetFileName(txtFile.Text),
                InitialDirectory = Path.GetDirectoryName(txtFile.Text),
                Filter = "SQL 파일 (*.sql)|*.sql",
            };
            if (dlg.ShowDialog(this) == true)
            {
                txtFile.Text = dlg.FileName;
            }
        }

        private void btnBackup_Click(object sender, RoutedEventArgs e)
        {
            if (txtFile.Text.Trim() == string.Empty)
            {
                MsgBox.ShowInformation(this, "백업 파일을 지정해 주세요.", Title);
                txtFile.Focus();
                return;
            }

            // The connection string is built from the saved settings, with the password from
            // LoginFirstWindow.GetDbPassword. ConvertZeroDateTime makes zero dates in the data
            // read as DateTime.MinValue instead of raising errors during the export.
            MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder
            {
                Server = Settings.Default.DbServer,
                Port = (uint)Settings.Default.DbPort,
                Database = Settings.Default.DbName,
                UserID = Settings.Default.DbUser,
                Password = LoginFirstWindow.GetDbPassword(),
                CharacterSet = "utf8mb4",
                ConvertZeroDateTime = true,
            };

            Cursor = Cursors.Wait;
            try
            {
                // MySqlBackup works through the command, so the command must get the open
                // connection before ExportToFile. The using blocks dispose the backup, the command
                // and the connection in reverse order.
                using (MySqlConnection conn = new MySqlConnection(csb.ConnectionString))
                using (MySqlCommand cmd = new MySqlCommand())
                using (MySqlBackup backup = new MySqlBackup(cmd))
                {
                    cmd.Connection = conn;
                    conn.Open();
                    backup.ExportToFile(txtFile.Text.Trim());
                }
            }
            catch (Exception ex)
            {
                // The cursor is restored on both the failure and the success paths.
                Cursor = Cursors.Arrow;
                MsgBox.ShowError(this, "백업하지 못했습니다.\n\n" + ex.Message, Title);
                return;
            }
            Cursor = Cursors.Arrow;

            MsgBox.ShowInformation(this, "백업했습니다.\n\n" + txtFile.Text.Trim(), Title);
            DialogResult = true;
        }
    }
}
