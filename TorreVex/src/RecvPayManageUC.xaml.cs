/*
 * Lists receipt records joined to customer names, filtered by date range, an optional customer and
 * an optional late-fee-only flag, and opens the receipt editor to add or edit. RefreshData reads
 * every filter from the controls each time, so the grid follows what is on screen. Adding passes
 * the find box's customer, and editing passes the selected row's code and customer. The list is
 * requeried only when the editor dialog returns true.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Input;
using MySqlConnector;

namespace TorreVex
{
    /// <summary>
    /// 고객의 수금(입금전표, receive) 내역: 기간과 고객으로 찾고, 새 수금과 미수금 수금의 수정은 ReceiveManageUC로 한다.
    /// 입금전표는 매출 쪽 하나뿐이라 BizMode는 내역을 나누지 않는다.
    /// </summary>
    public partial class RecvPayManageUC : Window
    {
        /// <summary>
        /// Initial customer code, used only on load to fill the find box. Later queries read the
        /// find box instead.
        /// </summary>
        private int m_iCcode;

        /// <param name="_iCcode">처음에 보일 고객(0 이하: 모든 고객)</param>
        /// <param name="_bLatefeeOnly">연체료 수금(type 1)만 보인다</param>
        public RecvPayManageUC(BizMode _bizMode, int _iCcode, bool _bLatefeeOnly)
        {
            InitializeComponent();
            m_iCcode = _iCcode;
            chkLatefee.IsChecked = _bLatefeeOnly;
            dtpFrom.EditValue = DateTime.Today.AddDays(1 - DateTime.Today.Day);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Zero or less means no preset customer, so the box stays empty and every customer is
            // shown.
            if (m_iCcode > 0)
                fbCustomer.FindNameByCode(m_iCcode.ToString(), GVar.Db);
            RefreshData();
        }

        private void RefreshData()
        {
            // The @ccode <= 0 and @latefee = 0 terms switch each filter off inside SQL, so one
            // statement serves every combination. ELT picks label dealtype + 1; for example,
            // dealtype 2 gives the third label.
            string sql = "SELECT r.code, r.ccode, r.type, r.recvdate, r.recvtime, c.name AS cname, IF(r.type = 1, '연체료', '미수금') AS typename,"
                       + " ELT(r.dealtype + 1, '현금', '카드', '통장', '어음') AS dealtypename, r.amount, r.dc, r.usepoint, r.total, r.remarks"
                       + " FROM receive AS r INNER JOIN customers AS c ON c.code = r.ccode"
                       + " WHERE r.recvdate BETWEEN @from AND @to AND (@ccode <= 0 OR r.ccode = @ccode) AND (@latefee = 0 OR r.type = 1)"
                       + " ORDER BY r.recvdate, r.recvtime, r.code";
            // A customer code of 0 or less from the box makes the query return all customers.
            dataGrid1.ItemsSource = GVar.Db.GetDataTable(sql, new MySqlParameter("@from", dtpFrom.DateText), new MySqlParameter("@to", dtpTo.DateText),
                new MySqlParameter("@ccode", fbCustomer.GetCodeToInt()), new MySqlParameter("@latefee", chkLatefee.IsChecked == true ? 1 : 0))?.DefaultView;
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            ReceiveManageUC.Params prms = new ReceiveManageUC.Params();
            // The customer currently in the find box is handed to the editor as its starting
            // customer.
            prms.Ccode = fbCustomer.GetCodeToInt();
            ShowReceive(SaveMode.ADDNEW, prms);
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            DataRowView drv = dataGrid1.SelectedItem as DataRowView;
            if (drv == null)
            {
                MjLib.MsgBox.ShowInformation("수정할 내역을 선택해주시기 바랍니다.");
                return;
            }
            // ReceiveManageUC는 미수금 입금(type 0)을 저장한다: 연체료 수금은 고치지 않는다.
            if (Convert.ToInt32(drv["type"]) != 0)
            {
                MjLib.MsgBox.ShowInformation("연체료 수금은 수정할 수 없습니다.");
                return;
            }
            ReceiveManageUC.Params prms = new ReceiveManageUC.Params();
            prms.Code = Convert.ToInt32(drv["code"]);
            prms.Ccode = Convert.ToInt32(drv["ccode"]);
            ShowReceive(SaveMode.EDIT, prms);
        }

        private void ShowReceive(SaveMode _saveMode, ReceiveManageUC.Params _prms)
        {
            ReceiveManageUC win = new ReceiveManageUC(_saveMode, _prms) { Owner = this };
            if (win.ShowDialog() == true)
                RefreshData();
        }

        private void dataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click goes through the same selection and type checks as the edit button.
            btnEdit_Click(sender, e);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
