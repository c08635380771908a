using System.Data;
using System.Windows;
using MySqlConnector;
using TorreVex.BaseClasses;

namespace TorreVex
{
    /// <summary>
    /// 메인 메뉴의 POS 항목: 고를 자료(매출전표, 마감, 보류건)를 목록에서 고른 뒤 결제 창을 열거나 영수증을 찍는다.
    /// (POS 판매 화면이 하는 일 가운데 이 프로그램에 있는 부분)
    /// </summary>
    public static class PosMenu
    {
        /// <summary>
        /// 지점의 POS 매출전표 가운데 하나를 고른다(최근 것부터). 고르지 않으면 null
        /// </summary>
        private static DataRow PickSale(string _title)
        {
            // A sale appears only if its customer row exists, because of the inner join. A sale
            // with no line rows still appears, with a total of 0. The list holds at most the
            // newest 500 by midx.
            string sql = "SELECT m.midx, m.dealdate, m.dealnum, m.ccode, c.name AS cname, c.cur_recvbl, IFNULL(SUM(d.tot_amt), 0) AS tot_amt"
                       + " FROM sale_m AS m"
                       + " INNER JOIN customers AS c ON m.ccode = c.code"
                       + " LEFT JOIN sale_d AS d ON m.midx = d.midx"
                       + " WHERE m.ocode = @ocode AND (m.input_type IN (10, 11, 61) OR m.receipt_date IS NOT NULL)"
                       + " GROUP BY m.midx, m.dealdate, m.dealnum, m.ccode, c.name, c.cur_recvbl"
                       + " ORDER BY m.midx DESC LIMIT 500";
            // Pick takes the column arguments in pairs: field name, then header.
            return Pick(_title, GVar.Db.GetDataTable(sql, new MySqlParameter("@ocode", GVar.LoginUser.OfficeCode)),
                        "dealdate", "거래일자", "dealnum", "거래번호", "cname", "고객", "tot_amt", "합계");
        }

        private static DataRow Pick(string _title, DataTable _dt, params string[] _columns)
        {
            // If the query returns no table, this counts as nothing picked.
            if (_dt == null)
                return null;

            FindListWindow dlg = new FindListWindow(_title, _dt, false, _columns);
            dlg.Owner = Application.Current.MainWindow;
            // ShowDialog returns bool?, so both null and false count as cancel.
            if ((dlg.ShowDialog() ?? false) == false)
                return null;
            return dlg.GetResultRow();
        }

        /// <summary>
        /// 고른 매출전표의 복합결제 창(_bMisuSave: 미수금 입금으로 결제하고 미수금 입금 영수증을 찍는다).
        /// 고객 표시 화면(PosViewWindow)을 옆에 띄워 전표의 품목과 합계를 보이고, 결제 창이 닫히면 닫는다.
        /// </summary>
        public static Window OpenCashPay(bool _bMisuSave)
        {
            DataRow sale = PickSale(_bMisuSave ? "미수금 입금할 매출전표 선택" : "결제할 매출전표 선택");
            if (sale == null)
                return null;

            int iMidx = GMod.ConvertToInt(sale["midx"]);
            DataTable dtLines = GVar.Db.GetDataTable("SELECT d.*, p.code1 AS pcode1, p.pce_bcode1 FROM sale_d AS d LEFT JOIN product_m AS p ON d.pcode = p.code"
                                                     + " WHERE d.midx = @midx ORDER BY d.seq", new MySqlParameter("@midx", iMidx));

            // The customer view is shown now, while the payment window is returned unshown for the
            // caller to show. The view closes only when that window closes.
            PosViewWindow view = new PosViewWindow();
            // If the line query gives no table, the view still shows the customer and totals.
            if (dtLines != null)
                view.TableSync(dtLines);
            view.CustNameSync(sale["cname"].ToString());
            view.TextSync((int)enPosViewTotType.Tot, sale["tot_amt"].ToString());
            // The balance shown is the customer's current receivable, not an amount for this sale.
            view.TextSync((int)enPosViewTotType.Balance, sale["cur_recvbl"].ToString());
            view.Show();

            PosCashPayComPlexWindow win = new PosCashPayComPlexWindow();
            win.ResultMasterIdx = iMidx;
            win.m_iCcode = GMod.ConvertToInt(sale["ccode"]);
            win.m_bMisuSave = _bMisuSave;
            win.Closed += (s, e) => view.Close();
            return win;
        }

        /// <summary>
        /// 고른 매출전표의 현금영수증을 다시 찍는다
        /// </summary>
        public static Window PrintCashReceipt()
        {
            DataRow sale = PickSale("현금영수증을 찍을 매출전표 선택");
            if (sale != null)
                PosReceiptPrint.PrintRcpt(GMod.ConvertToInt(sale["midx"]), 2, Application.Current.MainWindow, 2, true);
            // Printing opens no window, so null is returned whether or not a sale was picked.
            return null;
        }

        /// <summary>
        /// 고른 마감(계산원 교대)의 마감내역서를 찍는다
        /// </summary>
        public static Window PrintAccounts()
        {
            string sql = "SELECT w.code, w.shifttime, e.name AS reguname FROM workshift AS w LEFT JOIN employees AS e ON w.regucode = e.code"
                       + " WHERE w.ocode = @ocode ORDER BY w.code DESC LIMIT 500";
            DataRow row = Pick("마감내역서를 찍을 마감 선택", GVar.Db.GetDataTable(sql, new MySqlParameter("@ocode", GVar.LoginUser.OfficeCode)),
                               "shifttime", "마감일시", "reguname", "계산원");
            if (row != null)
                PosReceiptPrint.PrintRcpt(GMod.ConvertToInt(row["code"]), 3, Application.Current.MainWindow);
            return null;
        }

        /// <summary>
        /// 고른 보류건을 한 장 찍는다
        /// </summary>
        public static Window PrintSaleHold()
        {
            // One hold number can span several rows, so the earliest time and the summed total are
            // shown. Grouping also by customer name lists a hold number once per distinct name.
            string sql = "SELECT s.holdno, MIN(s.holddatetime) AS holddatetime, c.name AS cname, SUM(s.tot_amt) AS tot_amt"
                       + " FROM salehold AS s LEFT JOIN customers AS c ON s.ccode = c.code"
                       + " WHERE s.ocode = @ocode GROUP BY s.holdno, c.name ORDER BY s.holdno DESC LIMIT 500";
            DataRow row = Pick("찍을 보류건 선택", GVar.Db.GetDataTable(sql, new MySqlParameter("@ocode", GVar.LoginUser.OfficeCode)),
                               "holdno", "보류번호", "holddatetime", "보류일시", "cname", "고객", "tot_amt", "합계");
            if (row != null)
                PosReceiptPrint.PrintSaleHold(row["holdno"].ToString(), Application.Current.MainWindow, 1);
            return null;
        }

        /// <summary>
        /// 돈통을 연다
        /// </summary>
        public static Window OpenCashDrawer()
        {
            PosReceiptPrint.OpenCashDrawer(true);
            return null;
        }
    }
}
