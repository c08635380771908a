/*
 * Gathers the data needed to print a receipt for one sale, identified by its master index (midx).
 * It fetches the line items, a single totals row (payments, points, and store and customer
 * addresses), the card approval rows, and the customer's current and previous balance. Each query
 * is built as SQL text with the key appended and run through GVar.Db.GetDataTable. When the cancel
 * flag is set, amounts are negated so a cancelled sale prints as negative figures. GetBaln reads
 * columns that only GetSaleSumData's row supplies: code, dealdate, biztype, tot_amt and
 * receive_total.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.XtraPrinting;
using System.Data.SqlTypes;
using System.Text;
using System.Data;
using DevExpress.XtraReports.UI;
using MjWpfControls;
using System.Printing;
using TorreVex.DbObject;

namespace TorreVex.BaseClasses
{
    /// <summary>
    /// POS 영수증 출력을 위해서 
    /// </summary>
    public static partial class PosReceiptPrint
    {
        #region BaseFunction
        /// <summary>
        /// Cuts s to at most n bytes in Encoding.Default. If the cut splits a multibyte character,
        /// the decoded last character will not match the original character at that position, so it
        /// is dropped.
        /// </summary>
        private static string xTrim(string s, int n)
        {
            if (s == null)
                return "";

            // A string that already fits within n bytes is returned unchanged, with no decoding.
            if (n >= Encoding.Default.GetByteCount(s))
                return s;

            string str = Encoding.Default.GetString(Encoding.Default.GetBytes(s), 0, n);

            // Example: two double-byte characters (4 bytes) with n = 3 decode to the first
            // character plus a replacement character. That last character differs from the
            // original second character, so only the first character is kept.
            if (str[str.Length - 1] != s[str.Length - 1])
                return str.Substring(0, str.Length - 1);

            return str;

        }


        #endregion
        #region GetData
        /// <summary>
        /// Returns one row per sale_d line in seq order, joined to product_m for its codes.
        /// real_amt is tot_amt + dc, so tot_amt 10000 with dc 500 gives real_amt 10500, or -10500
        /// when cancelled.
        /// </summary>
        private static DataTable GetSaleExData(int _mkey, bool _RecvCancelYn = false)
        {
            string sql = "";
            // For a cancellation, qty, tot_amt and real_amt are negated while dc is left as
            // stored. For a normal sale, only dc is negated.
            if (_RecvCancelYn)
            {
                sql = "select p.code1, p.code2, p.pce_bcode1, d.pname, d.pnorm, d.qty * -1 as qty, d.price, d.dc as dc, d.tot_amt * -1 as tot_amt, (d.tot_amt + d.dc) * -1 as real_amt, d.tax_type, m.remarks from sale_m as m ";
            }
            else
            {
                sql = "select p.code1, p.code2, p.pce_bcode1, d.pname, d.pnorm, d.qty, d.price, d.dc * -1 as dc, d.tot_amt, (d.tot_amt + d.dc) as real_amt, d.tax_type, m.remarks from sale_m as m ";
            }
            sql = sql + " inner join sale_d as d on m.midx = d.midx ";
            sql = sql + " inner join product_m as p on d.pcode = p.code ";

            sql = sql + " where ";
            sql = sql + " m.midx = " + _mkey.ToString();

            sql = sql + " order by d.seq asc";
            return GVar.Db.GetDataTable(sql, true, false);

        }

        /// <summary>
        /// 판매 합계 데이터
        /// </summary>
        private static DataTable GetSaleSumData(int _mkey, bool _RecvCancelYn = false)
        {
            // Reads the customer's pt_index for this sale. The value decides which savepoint
            // source feeds s_point in the query below.
            int mPtIndex = Convert.ToInt32(GVar.Db.ExecuteScalarObject("SELECT c.pt_index FROM customers AS c INNER JOIN sale_m AS m ON m.ccode = c.code WHERE m.midx = " + _mkey.ToString()));

            string sql = " SELECT ";
            sql = sql + " o.comp_name AS o_comp_name, o.ceo_name, o.comp_sn, ";
            sql = sql + " o.zipcode AS o_zipcode, o.addr_m AS o_addr_m, o.addr_d AS o_addr_d, ";
            sql = sql + " o.telno1 AS o_telno, c.comp_name AS c_comp_name, c.zipcode AS c_zipcode, ";
            sql = sql + " c.addr_m AS c_addr_m, c.addr_d AS c_addr_d, c.telno AS c_telno, ";
            // A blank zipcode yields the address alone. Otherwise the zipcode is placed in
            // parentheses in front of the address.
            sql = sql + "  CASE o.zipcode WHEN '' THEN CONCAT( o.addr_m, ' ', o.addr_d) ELSE CONCAT('(',o.zipcode,')', ' ', o.addr_m, ' ', o.addr_d) END AS o_addr, ";
            sql = sql + "  CASE c.zipcode WHEN '' THEN CONCAT( c.addr_m, ' ', c.addr_d) ELSE CONCAT('(',c.zipcode,')', ' ', c.addr_m, ' ', c.addr_d) END AS c_addr, ";

            sql = sql + " a.*,";
            // bf_point backs this sale's effect out of the current points: cur_pt 1000, s_point
            // 100 and u_point 50 give 950.
            sql = sql + " c.cur_pt, (c.cur_pt - a.s_point + a.u_point) as bf_point, c.code, c.biztype";


            sql = sql + " FROM ((";
            sql = sql + " SELECT a.dealdate, a.dealnum, a.tot_amt, a.real_amt, a.midx, a.ccode, a.ocode, a.sup_notax, a.sup_tax, a.vat, ";
            sql = sql + " SUM(a.amount1) AS cash_amount, SUM(a.amount2) AS card_amount, SUM(a.dc) as dc, ";
            sql = sql + " (a.sale_dc * -1) AS sale_dc, " + (mPtIndex == 1 ? "SUM(a.s_point)" : "IFNULL(a.savepoint,0)") + " as s_point, a.sale_dc AS sale_dc2,";
            sql = sql + " SUM(a.u_point) AS u_point, SUM(a.changemoney) AS changemoney,";
            // When the user setting is anything other than "False", points used are also counted
            // in receive_money.
            if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_받을금액에서사용포인트차감", false.ToString()) == false.ToString())
            {
                sql = sql + " SUM(a.amount1) + SUM(a.amount2) + SUM(a.changemoney) as receive_money, ";
            }
            else
            {
                sql = sql + " SUM(a.amount1) + SUM(a.amount2) + SUM(a.changemoney) + SUM(a.u_point) as receive_money, ";
            }
            // receive_total adds discounts and points used to the cash and card amounts. GetBaln
            // reads this value as the amount received.
            sql = sql + " SUM(a.amount1) + SUM(a.amount2) + SUM(a.dc) + SUM(a.u_point) as receive_total ";
            sql = sql + " , a.remarks ";

            sql = sql + " FROM (";
            sql = sql + " SELECT a.*, ";
            // Receive rows with dealtype 0 or 2 count as cash_amount and dealtype 1 counts as
            // card_amount. When no receive row matched, dealtype becomes 10, so both amounts are
            // 0.
            sql = sql + " CASE IFNULL(b.dealtype,10) WHEN 0 THEN b.amount WHEN 2 THEN b.amount ELSE 0 END AS amount1, ";
            sql = sql + " CASE IFNULL(b.dealtype,10) WHEN 1 THEN b.amount ELSE 0 END AS amount2, ";
            sql = sql + " IFNULL(b.dc,0) AS dc,";
            if (mPtIndex == 1)
            {
                //포인트인덱스가 1. 그러니까 적립을 받을 떄 총금액에서 2%를 넣는 경우
                sql = sql + " IFNULL(b.`savepoint`,0) as s_point,";
            }
            else
            {
                //포인트적립이 2. 그러니까 sale_d테이블에 포인트 금액을 입력하는 경우
                sql = sql + " IFNULL(a.`savepoint`,0) as s_point,";
            }
            sql = sql + " IFNULL(b.usepoint,0) as u_point,";
            sql = sql + " IFNULL(b.changemoney,0) as changemoney";
            sql = sql + " FROM (";


            // The innermost query sums the sale lines into one row per sale. A line's sup_amt goes
            // to sup_notax when its vat is 0, otherwise to sup_tax.
            sql = sql + " SELECT a.dealdate, a.dealnum, a.midx, a.ccode, a.ocode, SUM(tot_amt) AS tot_amt, sum(real_amt) as real_amt, ";
            sql = sql + " SUM(sup_amt1) AS sup_notax, SUM(sup_amt2) AS sup_tax, SUM(vat) AS vat, sum(dc) as sale_dc ";
            sql = sql + " , a.remarks ";
            sql = sql + " , SUM(a.savepoint) as savepoint";

            sql = sql + " FROM (";
            sql = sql + " SELECT m.dealdate, m.dealnum, m.midx, m.ccode, m.ocode, ";
            //_RecvCancelYn 이 true 이면 취소다
            if (_RecvCancelYn)
            {
                sql = sql + " d.tot_amt * -1 as tot_amt, (d.tot_amt + d.dc) * -1 as real_amt, ";
                sql = sql + " CASE d.vat WHEN 0 THEN d.sup_amt * -1 ELSE 0 END AS sup_amt1, ";
                sql = sql + " CASE d.vat WHEN 0 THEN 0 ELSE d.sup_amt * -1 END AS sup_amt2, ";
                sql = sql + " d.vat * -1 as vat, d.dc * -1 as dc ";
            }
            else
            {
                sql = sql + " d.tot_amt, (d.tot_amt + d.dc) as real_amt, ";
                sql = sql + " CASE d.vat WHEN 0 THEN d.sup_amt ELSE 0 END AS sup_amt1, ";
                sql = sql + " CASE d.vat WHEN 0 THEN 0 ELSE d.sup_amt END AS sup_amt2, ";
                sql = sql + " d.vat, d.dc ";
            }
            sql = sql + " , m.remarks ";
            sql = sql + " , d.savepoint";
            sql = sql + " FROM sale_m AS m ";
            sql = sql + " INNER JOIN sale_d d ON m.midx = d.midx ";
            sql = sql + " WHERE m.midx = " + _mkey.ToString();
            sql = sql + " ) AS a ";
            // Grouping here, before the LEFT JOIN to receive, keeps the sale totals from being
            // multiplied by the number of receive rows. The outer GROUP BY then sums only the
            // receive-side columns.
            sql = sql + " GROUP BY a.dealdate, a.dealnum, a.midx, a.ccode, a.ocode, a.remarks) AS a ";
            sql = sql + " LEFT JOIN receive AS b ON a.midx = b.dealidx";
            if (_RecvCancelYn)
            {
                // For a cancellation, only receive rows with cancel_flag 2 are joined.
                sql = sql + " AND b.cancel_flag = 2 ";
            }
            sql = sql + " ) AS a ";
            sql = sql + " GROUP BY a.dealdate, a.dealnum, a.tot_amt, a.midx, a.ccode, a.ocode, a.sup_notax, a.sup_tax, a.vat, a.sale_dc, a.real_amt, a.remarks, a.savepoint) AS a";
            // The inner joins drop the row entirely if the sale's customer or office code has no
            // match.
            sql = sql + " INNER JOIN customers AS c ON a.ccode = c.code)";
            sql = sql + " INNER JOIN offices AS o ON a.ocode = o.code";


            return GVar.Db.GetDataTable(sql, true, false);
        }


        //카드따
        private static DataTable GetVanData(int _mkey)
        {
            // Returns the card approvals for the sale by matching vanindata to vanoutdata and to
            // receive on the approval number (agreeno).
            string sql = "select a.code, a.sno, a.price, a.vat, a.allot, a.agreeno, b.memno, b.memcom, r.approvaltype  from vanindata as a ";
            sql = sql + " inner join vanoutdata as b on (a.agreeno = b.agreeno and b.dealidx = " + _mkey.ToString() +")";
            sql = sql + " inner join receive as r on (a.agreeno = r.remarks and r.dealidx = " + _mkey.ToString() + ")";
            sql = sql + " where ";
            sql = sql + " a.dealidx = " + _mkey.ToString();
            // Rows with an empty approval number are excluded.
            sql = sql + " and a.agreeno <> '' ";
            // Grouping on every selected column collapses duplicate rows that the two joins can
            // produce.
            sql = sql + " group by a.code, a.sno, a.price, a.vat, a.allot, a.agreeno, b.memno, b.memcom, r.approvaltype ";
            sql = sql + " order by a.code asc ";
            return GVar.Db.GetDataTable(sql, true, false);

        }

        /// <summary>
        /// Outputs the customer's current balance and the balance before this sale, using the
        /// totals row from GetSaleSumData.
        /// </summary>
        private static void GetBaln(DataRow _nRow, bool _bMisuYn, int _mkey, out double _dCurBaln, out double _dPreBaln)
        {
            double dCurBaln = 0;
            double dPreBaln = 0;

            double dSaleTotAmt = 0;
            double dRecvTotAmt = 0;

            // A value of -1 means no stored prior balance is available, and the computed balance
            // below is used instead.
            double dPreRecvBl = TorreVex.DbObject.RecvTable.GetPosBfRecvbl(_mkey, _bMisuYn);
            int ccode = int.Parse(_nRow["code"].ToString());
            DateTime ndealdate = (DateTime)_nRow["dealdate"];
            int nbizType = int.Parse(_nRow["biztype"].ToString());
            if (nbizType != 1)
            {
                nbizType = int.Parse(_nRow["biztype"].ToString());
            }
            dSaleTotAmt = double.Parse(_nRow["tot_amt"].ToString());
            dRecvTotAmt = double.Parse(_nRow["receive_total"].ToString());
            dCurBaln = CustomersTable.GetCurnBalance(ccode);
            if (_bMisuYn)
            {
                // With the flag set, only the amount received is added back: current 50000 and
                // received 20000 give 70000.
                dPreBaln = dCurBaln + dRecvTotAmt;
            }
            else
            {
                // Otherwise the sale is also backed out: current 50000, sale 30000 and received
                // 20000 give 40000.
                dPreBaln = dCurBaln - dSaleTotAmt + dRecvTotAmt;
            }
            _dCurBaln = dCurBaln;
            if (dPreRecvBl == -1)
            {
                _dPreBaln = dPreBaln;
            }
            else
            {
                _dPreBaln = dPreRecvBl;
            }

        }
        #endregion
    }
}
