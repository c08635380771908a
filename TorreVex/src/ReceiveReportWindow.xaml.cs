/*
 * Builds a per-day summary of receipts between two dates and binds it to the grid. One aggregate
 * SQL fragment is reused twice: once grouped by day, and once ungrouped as a total row, joined by
 * UNION ALL. Opening the window first checks view permission, and the query button reruns the same
 * query with the current date pickers.
 */
using System;
using System.Data;
using System.Windows;
using MySqlConnector;
using TorreVex.DbObject;

namespace TorreVex
{
    /// <summary>
    /// 입금 현황: 기간의 수금(입금전표, receive)을 일자별로 결제 방법과 구분(미수금/연체료)으로 나누어 더하고, 맨 아래에 기간 합계를 둔다.
    /// </summary>
    public partial class ReceiveReportWindow : Window
    {
        /// <param name="_parms">넘겨받는 조건이 없다(null)</param>
        public ReceiveReportWindow(object _parms)
        {
            InitializeComponent();
            // The default start date is the first of the current month. For example, on the 17th,
            // Today.AddDays(1 - 17) steps back 16 days to the 1st.
            dtpFrom.EditValue = DateTime.Today.AddDays(1 - DateTime.Today.Day);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Without view-or-use permission the window closes before any query runs.
            if (!GVar.Auth.CheckAuth(GetType().Name, AuthorityType.VIEW_OR_USE))
            {
                Close();
                return;
            }
            RefreshData();
        }

        private void RefreshData()
        {
            // The cash/card/bank/bill columns split amount by dealtype. The recvbl and latefee
            // columns split total by type instead, so those two always add up to total.
            string sum = " COUNT(*) AS cnt, SUM(IF(r.dealtype = 0, r.amount, 0)) AS cash, SUM(IF(r.dealtype = 1, r.amount, 0)) AS card,"
                       + " SUM(IF(r.dealtype = 2, r.amount, 0)) AS bank, SUM(IF(r.dealtype = 3, r.amount, 0)) AS bill, SUM(r.dc) AS dc, SUM(r.usepoint) AS usepoint,"
                       + " SUM(IF(r.type = 1, 0, r.total)) AS recvbl, SUM(IF(r.type = 1, r.total, 0)) AS latefee, SUM(r.total) AS total"
                       + " FROM receive AS r WHERE r.recvdate BETWEEN @from AND @to";
            // ORDER BY recvdate = '합계' is 0 for day rows and 1 for the total row, so the total
            // sorts last. Day rows sort as text, which matches date order in the %Y-%m-%d format.
            string sql = "SELECT DATE_FORMAT(r.recvdate, '%Y-%m-%d') AS recvdate," + sum + " GROUP BY r.recvdate"
                       + " UNION ALL SELECT '합계'," + sum + " ORDER BY recvdate = '합계', recvdate";
            dataGrid1.ItemsSource = GVar.Db.GetDataTable(sql, new MySqlParameter("@from", dtpFrom.DateText), new MySqlParameter("@to", dtpTo.DateText))?.DefaultView;
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
