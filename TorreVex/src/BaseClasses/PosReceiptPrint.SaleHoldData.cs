/*
 * Builds the data tables behind a receipt, then draws a small test page. GetSaleHoldSumData
 * collapses one sale's lines from sale_m and sale_d into one row and adds its payment totals from
 * receive. It also adds customer and office header columns. GetSaleHoldData returns every held
 * line of a hold number from salehold, each with the hold's grand total. Both queries splice the
 * key in through QuoteSqlValue. PrintTest works on the shared print window fields after calling
 * InitDrivePrint.
 */
using System;
using System.Data;

namespace TorreVex.BaseClasses
{
    public static partial class PosReceiptPrint
    {
        /// <summary>
        /// 판매홀드 합산 데이터 가져오기
        /// </summary>
        private static DataTable GetSaleHoldSumData(string _mkey)
        {
            // When the customer's pt_index is 1, saved points are summed from receive rows; any
            // other value takes them from sale_d's savepoint.
            int ptype = Convert.ToInt32(GVar.Db.ExecuteScalarObject("SELECT c.pt_index FROM customers AS c " +
                                                                    "INNER JOIN sale_m AS m ON m.ccode = c.code " +
                                                                    "WHERE m.midx = '" + QuoteSqlValue(_mkey) + "'"));
            string sql = " SELECT ";
            sql += " o.comp_name AS o_comp_name, o.ceo_name, o.comp_sn, ";
            sql += " o.zipcode AS o_zipcode, o.addr_m AS o_addr_m, o.addr_d AS o_addr_d, ";
            sql += " o.telno1 AS o_telno, c.comp_name AS c_comp_name, c.zipcode AS c_zipcode, ";
            sql += " c.addr_m AS c_addr_m, c.addr_d AS c_addr_d, c.telno AS c_telno, ";

            sql += "  CASE o.zipcode WHEN '' THEN CONCAT( o.addr_m, ' ', o.addr_d) ELSE CONCAT('(',o.zipcode,')', ' ', o.addr_m, ' ', o.addr_d) END AS o_addr, ";
            sql += "  CASE c.zipcode WHEN '' THEN CONCAT( c.addr_m, ' ', c.addr_d) ELSE CONCAT('(',c.zipcode,')', ' ', c.addr_m, ' ', c.addr_d) END AS c_addr, ";

            sql += " a.*,";

            // bf_point backs this sale out of the current balance: with cur_pt 500, s_point 30 and
            // u_point 100 it gives 500 - 30 + 100 = 570.
            sql += " c.cur_pt, (c.cur_pt - a.s_point + a.u_point) as bf_point, c.code, c.biztype";
            sql += " FROM (("; //-------------- sale_m inner join sale_d 합산 테이블
            sql += " SELECT a.dealdate, a.dealnum, a.tot_amt, a.real_amt, a.midx, a.ccode, a.ocode, a.sup_notax, a.sup_tax, a.vat, ";
            sql += " SUM(a.amount1) AS cash_amount, SUM(a.amount2) AS card_amount, SUM(a.dc) as dc, ";
            // sale_dc is the line discount with its sign flipped for printing; sale_dc2 keeps the
            // original sign.
            sql += " (a.sale_dc * -1) AS sale_dc, " + (ptype == 1 ? "SUM(a.s_point)" : "IFNULL(a.savepoint,0)") + " as s_point, a.sale_dc AS sale_dc2,";
            sql += " SUM(a.u_point) AS u_point, SUM(a.changemoney) AS changemoney,";

            // The setting is compared as text against "False", which is also the default; any
            // other stored text selects the branch that counts used points as money received.
            if (GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_받을금액에서사용포인트차감", false.ToString()) == false.ToString())
            {
                sql += " SUM(a.amount1) + SUM(a.amount2) + SUM(a.changemoney) as receive_money, ";
            }
            else
            {
                sql += " SUM(a.amount1) + SUM(a.amount2) + SUM(a.changemoney) + SUM(a.u_point) as receive_money, ";
            }
            // receive_total counts discounts and used points on top of cash and card, so it can
            // differ from receive_money.
            sql += " SUM(a.amount1) + SUM(a.amount2) + SUM(a.dc) + SUM(a.u_point) as receive_total ";
            sql += " , a.remarks ";
            sql += " FROM (";
            sql += " SELECT a.*, ";
            // A sale with no receive row gets dealtype 10 from IFNULL, which matches no case, so
            // its amounts come out as 0.
            sql += " CASE IFNULL(b.dealtype,10) WHEN 0 THEN b.amount WHEN 2 THEN b.amount ELSE 0 END AS amount1, "; // 현금결제
            sql += " CASE IFNULL(b.dealtype,10) WHEN 1 THEN b.amount ELSE 0 END AS amount2, "; // 신용카드결제
            sql += " IFNULL(b.dc,0) AS dc,";
            if (ptype == 1)
            {
                sql += " IFNULL(b.`savepoint`,0) as s_point,";
            }
            else
            {
                sql += " IFNULL(a.`savepoint`,0) as s_point,";
            }

            sql += " IFNULL(b.usepoint,0) as u_point,";
            sql += " IFNULL(b.changemoney,0) as changemoney";

            sql += " FROM (";
            // The innermost grouping turns the item lines into one row per sale, so the totals
            // here are sums over the items.
            sql += " SELECT a.dealdate, a.dealnum, a.midx, a.ccode, a.ocode, SUM(tot_amt) AS tot_amt, sum(real_amt) as real_amt, ";
            sql += " SUM(sup_amt1) AS sup_notax, SUM(sup_amt2) AS sup_tax, SUM(vat) AS vat, sum(dc) as sale_dc ";
            sql += " , a.remarks ";
            sql += " , SUM(a.savepoint) as savepoint";
            sql += " FROM (";
            sql += " SELECT m.dealdate, m.dealnum, m.midx, m.ccode, m.ocode, ";
            // real_amt adds the line discount back onto tot_amt.
            sql += " d.tot_amt, (d.tot_amt + d.dc) as real_amt, ";
            // Lines with zero vat go to the untaxed supply column (sup_notax); all others go to
            // the taxed one (sup_tax).
            sql += " CASE d.vat WHEN 0 THEN d.sup_amt ELSE 0 END AS sup_amt1, ";
            sql += " CASE d.vat WHEN 0 THEN 0 ELSE d.sup_amt END AS sup_amt2, ";
            sql += " d.vat, d.dc ";
            sql += " , m.remarks ";
            sql += " , d.savepoint";
            sql += " FROM sale_m AS m ";
            sql += " INNER JOIN sale_d d ON m.midx = d.midx ";
            sql += " WHERE m.midx = '" + QuoteSqlValue(_mkey) + "'";
            sql += " ) AS a "; // 품목합산
            sql += " GROUP BY a.dealdate, a.dealnum, a.midx, a.ccode, a.ocode, a.remarks) AS a ";
            // Each receive row repeats the per-sale totals, and LEFT JOIN keeps a sale that has no
            // payments. The outer query therefore groups by those totals instead of summing them,
            // so they are not multiplied by the payment count.
            sql += " LEFT JOIN receive AS b ON a.midx = b.dealidx";
            sql += " ) AS a "; // 영수합산
            sql += " GROUP BY a.dealdate, a.dealnum, a.tot_amt, a.midx, a.ccode, a.ocode, a.sup_notax, a.sup_tax, a.vat, a.sale_dc, a.real_amt, a.remarks, a.savepoint) AS a";
            // Inner joins mean a sale whose customer or office code has no match returns no row at
            // all.
            sql += " INNER JOIN customers AS c ON a.ccode = c.code)";
            sql += " INNER JOIN offices AS o ON a.ocode = o.code";

            return GVar.Db.GetDataTable(sql);
        }

        private static DataTable GetSaleHoldData(string _mkey)
        {
            string sql =        "SELECT";
            sql = sql +         " o.comp_name AS o_comp_name, o.ceo_name, o.comp_sn, o.zipcode AS o_zipcode, o.addr_m AS o_addr_m, o.addr_d AS o_addr_d, o.telno1 AS o_telno, "
                        + " c.comp_name AS c_comp_name, c.zipcode AS c_zipcode, c.addr_m AS c_addr_m, c.addr_d AS c_addr_d, c.telno AS c_telno, CASE o.zipcode WHEN '' THEN CONCAT(o.addr_m, ' ', o.addr_d) ELSE CONCAT('(',o.zipcode,')', ' ', o.addr_m, ' ', o.addr_d) END AS o_addr, CASE c.zipcode WHEN '' THEN CONCAT(c.addr_m, ' ', c.addr_d) ELSE CONCAT('(',c.zipcode,')', ' ', c.addr_m, ' ', c.addr_d) END AS c_addr, c.code, c.biztype";
            // tot_amt2 is the same hold-wide total repeated on every line row.
            sql = sql + ",s.holdno, s.seq, s.holddatetime,s.pcode, s.pname, s.qty, s.price, s.sup_amt, s.vat, s.dc, s.tot_amt, p.tax_yn AS tax_type, p.norm AS pnorm, b.tot_amt2";
            // holdno is also exposed as dealnum, the column name the sale query uses.
            sql = sql + ", s.holdno AS dealnum";
            sql = sql + ", p.pce_bcode1";
            sql = sql + " FROM salehold AS s";
            // A hold line whose product code is missing from product_m is dropped here, but the
            // subquery behind tot_amt2 still counts it.
            sql = sql + " INNER JOIN product_m AS p ON s.pcode = p.code";
            sql = sql + " INNER JOIN customers AS c ON s.ccode = c.code";
            sql = sql + " INNER JOIN offices AS o ON s.ocode = o.code";
            sql = sql + " INNER JOIN ";
            sql = sql + " (";
            sql = sql + " SELECT SUM(a.tot_amt) AS tot_amt2, a.holdno";
            sql = sql + " FROM";
            sql = sql + " salehold AS a";
            sql = sql + " WHERE";
            sql = sql + " a.holdno = '" + QuoteSqlValue(_mkey) + "'";
            sql = sql + " ) AS b ON s.holdno = b.holdno";
            sql = sql + " WHERE";
            sql = sql + " s.holdno = '" + QuoteSqlValue(_mkey) + "'";

            return GVar.Db.GetDataTable(sql);
        }

        /// <summary>
        /// Doubles backslashes and single quotes so the value stays inside a quoted SQL literal;
        /// for example O'K\ becomes O''K\\. A null value becomes an empty string.
        /// </summary>
        private static string QuoteSqlValue(string value)
        {
            if (value == null)
                return string.Empty;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private static void PrintTest(System.Windows.Window win)
        {
            // InitDrivePrint runs before any use of m_wnd and the layout fields.
            InitDrivePrint(win);

            // Clearing the canvas and resetting the page index keeps an earlier print from showing
            // through.
            m_wnd.pageCanvas.Children.Clear();
            m_wnd.Document.CurrentPageIndex = 0;
            System.Windows.Controls.StackPanel sp_cur = m_wnd.Document.CurrentPage;

            // Each row's top is m_y + m_ih_base * m_ih, and m_ih is incremented after each row, so
            // the four rows stack one line apart.
            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "123", m_CMainColor, 12, System.Windows.TextAlignment.Left, false, false, false, true, true));
            m_ih++;
            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "", m_CMainColor, 12, System.Windows.TextAlignment.Left, false, false, false, true, true));
            m_ih++;
            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "", m_CMainColor, 12, System.Windows.TextAlignment.Left, false, false, false, true, true));
            m_ih++;
            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "", m_CMainColor, 12, System.Windows.TextAlignment.Left, false, false, false, true, true));
            m_ih++;
            m_wnd.DrawPage();

            // ShowDialog is modal, so this method returns only once the window is closed.
            m_wnd.ShowDialog();
        }
    }
}
