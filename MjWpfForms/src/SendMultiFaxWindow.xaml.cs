/*
 * Modal dialog that lists several fax recipients, lets the user pick some, checks the point
 * balance against the per-fax price, and returns the picked recipients. The caller passes parallel
 * name, fax number and code arrays and sets the public point fields before showing it. After a
 * true DialogResult the caller reads m_ToName, m_ToFaxno and m_ToCcode, which then hold only the
 * selected rows, in selection order. The constructors also read mail server settings from the
 * configuration, and Window_Loaded turns the arrays into a DataTable bound to the grid.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ServiceModel;

using System.Net.Sockets;
using DevExpress.Data;

using MjLib;
using MjWpfControls;
using MjWpfForms.PhpBridge;

namespace MjWpfForms
{
    /// <summary>
    /// SendMultiFaxWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SendMultiFaxWindow : Window
    {
        private static string[] m_sPrice = new string[4];

        string m_FromName = string.Empty;
        string m_FromAddr = string.Empty;
        public string[] m_ToName;
        public string[] m_ToFaxno;
        public string[] m_ToCcode;

        private string[] m_pdfFilePath;
        private DataTable m_dtTable;

        IConfigManager m_cfgForm;
        private readonly string CRYPT_KEY;

        string m_smtp = string.Empty;
        int m_port = 465;
        string m_userid = string.Empty;
        string m_userpwd = string.Empty;
        string m_sRecFailName = string.Empty;

        public long m_nCurPoint = 0;
        public bool m_bFixedPoint = false;
        public string m_sExprieDate;
        public string m_sPtUserID;
        public string m_sPtUserName;
        private int m_iAppKind = 0;

        private string[] m_Title;

        public SendMultiFaxWindow(IConfigManager _cfg, string _FromName, string[] _ToName, string[] _ToAddr, string[] _ToCcode, string _key, int _AppKind)
        {
            InitializeComponent();

            m_cfgForm = _cfg;

            // The freshly sized arrays are replaced right away, so the fields end up referring to
            // the caller's own arrays.
            this.m_ToName = new string[_ToName.Length];
            this.m_ToFaxno = new string[_ToAddr.Length];
            this.m_ToCcode = new string[_ToCcode.Length];

            m_ToName = _ToName;
            m_ToFaxno = _ToAddr;
            m_ToCcode = _ToCcode;

            CRYPT_KEY = _key;

            m_smtp = m_cfgForm.GetValue("메일서버정보_SMTP", "");
            // A stored port that is not an integer makes int.Parse throw from the constructor;
            // with nothing stored the port is 465.
            m_port = int.Parse(m_cfgForm.GetValue("메일서버정보_포트번호", "465"));
            m_userid = m_cfgForm.GetValue("메일서버정보_사용자_ID", "");
            // The stored password text and CRYPT_KEY are passed to Crypto.DecryptAES128, and the
            // result is kept in m_userpwd.
            m_userpwd = Crypto.DecryptAES128(m_cfgForm.GetValue("메일서버정보_패스워드", ""), CRYPT_KEY);

            this.m_iAppKind = _AppKind;

        }

        /// <summary>
        /// This overload takes no key or app kind, so m_iAppKind stays 0.
        /// </summary>
        public SendMultiFaxWindow(IConfigManager _cfg, string _FromName, string[] _ToName, string[] _ToAddr, string[] _ToCcode)
        {
            InitializeComponent();

            m_cfgForm = _cfg;

            this.m_ToName = new string[_ToName.Length];
            this.m_ToFaxno = new string[_ToAddr.Length];
            this.m_ToCcode = new string[_ToCcode.Length];

            m_ToName = _ToName;
            m_ToFaxno = _ToAddr;
            m_ToCcode = _ToCcode;

            m_smtp = m_cfgForm.GetValue("메일서버정보_SMTP", "");
            m_port = int.Parse(m_cfgForm.GetValue("메일서버정보_포트번호", "465"));
            m_userid = m_cfgForm.GetValue("메일서버정보_사용자_ID", "");
            m_userpwd = Crypto.DecryptAES128(m_cfgForm.GetValue("메일서버정보_패스워드", ""), CRYPT_KEY);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Every column defaults to an empty string, so a cell that is never assigned holds ""
            // rather than DBNull.
            this.m_dtTable = new DataTable();
            DataColumn dtCol = new DataColumn("name", typeof(string));
            dtCol.DefaultValue = "";
            this.m_dtTable.Columns.Add(dtCol);
            dtCol = new DataColumn("faxno", typeof(string));
            dtCol.DefaultValue = "";
            this.m_dtTable.Columns.Add(dtCol);
            dtCol = new DataColumn("ccode", typeof(string));
            dtCol.DefaultValue = "";
            this.m_dtTable.Columns.Add(dtCol);

            // The three arrays are read with the same index, so the fax and code arrays must be at
            // least as long as the name array. Fax numbers are trimmed on the way in.
            for (int i = 0; i < m_ToName.Length; i++)
            {
                DataRow dr = m_dtTable.NewRow();
                dr["name"] = m_ToName[i];
                dr["faxno"] = m_ToFaxno[i].Trim();
                dr["ccode"] = m_ToCcode[i];
                m_dtTable.Rows.Add(dr);
            }

            Refresh_Control();

            this.dataGrid.ItemsSource = this.m_dtTable;

        }

        void Refresh_Control()
        {
            this.lblCurPoint.Content = m_nCurPoint;
            this.lblCustName.Content = m_sPtUserName;
        }


        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected the method stops before any price lookup.
            if (this.dataGrid.SelectedItems.Count == 0)
            {
                MessageBox.Show("내역을 선택해주세요.");
                return;
            }

            string sError = string.Empty;
            // On success the out string carries comma-separated prices rather than an error, and
            // element 0 is used as the price of one fax.
            if (PhpBridgeDialog.GetPrice(this, m_sPtUserID, 6, out sError, false))
            {
                m_sPrice = sError.Split(',');
            }
            else
            {
                MessageBox.Show(global::MjWpfForms.Properties.Resources.Str068, global::MjWpfForms.Properties.Resources.Str066);
                return;
            }

            //남은 포인트로 해당 건수 보내기 할 수 있는지 확인
            if (!m_bFixedPoint)
            {
                // Only non-fixed plans are checked. The amount needed is price × selected count: a
                // price of 50 with 3 rows needs 150, so a balance of 120 is refused. A non-numeric
                // price makes long.Parse throw.
                if (m_nCurPoint < long.Parse(m_sPrice[0]) * this.dataGrid.SelectedItems.Count)
                {
                    MessageBox.Show("잔여 포인트가 부족하여 팩스전송을 할 수 없습니다." + global::MjWpfForms.Properties.Resources.Str070 + m_nCurPoint.ToString() + "\n\n" + global::MjWpfForms.Properties.Resources.Str071 + m_sPrice[0], global::MjWpfForms.Properties.Resources.Str066);
                    return;
                }
            }

            long lTotal = long.Parse(m_sPrice[0]);

            string name, faxno, ccode;
            // Every selected row is validated before anything changes. The first row with an empty
            // name or a blank fax number shows a message, restores the cursor and returns, leaving
            // the output arrays as they were.
            foreach (DataRowView row in this.dataGrid.SelectedItems)
            {
                this.Cursor = Cursors.Wait;

                if (row["name"].ToString() == string.Empty)
                {
                    MsgBox.ShowExclamation(global::MjWpfForms.Properties.Resources.Str073, "");
                    this.Cursor = Cursors.Arrow;
                    return;
                }

                if (row["faxno"].ToString().Trim() == string.Empty)
                {
                    MsgBox.ShowExclamation("받는사람 팩스번호는 공백일 수 없습니다. (거래처명: " + row["name"].ToString() + ")", "");
                    this.Cursor = Cursors.Arrow;
                    return;
                }
            }

            // Only after every row passes are the output arrays rebuilt, sized to the selection
            // and filled in SelectedItems order.
            this.m_ToName = new string[this.dataGrid.SelectedItems.Count];
            this.m_ToFaxno = new string[this.dataGrid.SelectedItems.Count];
            this.m_ToCcode = new string[this.dataGrid.SelectedItems.Count];

            int i = 0;
            foreach (DataRowView row in this.dataGrid.SelectedItems)
            {
                name = row.Row["name"].ToString();
                faxno = row.Row["faxno"].ToString();
                ccode = row.Row["ccode"].ToString();

                this.m_ToName[i] = name;
                this.m_ToFaxno[i] = faxno;
                this.m_ToCcode[i] = ccode;

                i++;
            }

            this.Cursor = Cursors.Arrow;

            // Setting DialogResult requires the window to have been opened with ShowDialog; the
            // caller reads the arrays once it returns true.
            this.DialogResult = true;

            this.Close();
        }

        private void cust_list_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection change only refreshes the point and name labels from the public fields.
            this.Refresh_Control();
        }

        private void txtToAddr_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void txtTitle_TextChanged(object sender, TextChangedEventArgs e)
        {
            string[] sTitle = this.m_Title;
        }
    }
}
