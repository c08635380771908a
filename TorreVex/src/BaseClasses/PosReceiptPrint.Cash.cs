/*
 * Supplies the receipt layout rows and the unpaid-balance receipt data, and prints cash receipts
 * either on a drawn page or on the serial receipt printer. A reprint reads a sale's approvals from
 * vanindata, while a fresh print uses the row kept in ModVan. Both paths feed PrnRcpt_Cash, which
 * prints m_iCopy copies. m_bPrintDriveTypeYn picks the output for the whole run. The drawn path
 * places lines on m_wnd's page at a y that grows with m_ih and shows the window at the end. The
 * serial path opens the port, writes each line and cuts after every copy.
 */
using System;
using System.Data;
using System.Windows;
using MySqlConnector;

namespace TorreVex.BaseClasses
{
    public static partial class PosReceiptPrint
    {
        #region 영수증 양식, 미수금 입금 자료

        /// <summary>
        /// 영수증 양식(receipt_d): 양식 번호 m_iReceipt(POS_영수증양식)의 항목을 순서(seq)대로 읽는다. 항목 한 행이 영수증 한 줄이다.
        /// </summary>
        private static DataTable GetReceiptType()
        {
            // m_iReceipt must already hold the layout number; a layout with no rows gives an empty
            // table, and the rows come back in seq order.
            string sql = "SELECT rcode, rep_name, rep_alias, rep_col, rep_type, data_type, prod_length, qty_length, price_lenght, total_lenght,"
                       + " bigfontyn, memo, total_length, doublelineyn"
                       + " FROM receipt_d WHERE nidx = @nidx ORDER BY seq";
            return GVar.Db.GetDataTable(sql, new MySqlParameter("@nidx", m_iReceipt));
        }

        /// <summary>
        /// 미수금 입금 영수증의 품목: 미수금 입금도 매출전표(sale_m/sale_d)로 남으므로 그 전표의 품목이다.
        /// </summary>
        private static DataTable GetMisuExData(int _mkey)
        {
            // This only delegates, so the unpaid-balance receipt lists exactly what the sale
            // slip's item query returns.
            return GetSaleExData(_mkey);
        }

        /// <summary>
        /// 미수금 입금 영수증의 합계(한 행): 전표의 합계와 입금 내역, 지점과 고객 정보
        /// </summary>
        private static DataTable GetMisuSumData(int _mkey)
        {
            return GetSaleSumData(_mkey);
        }

        #endregion

        #region [현금영수증] 현금영수증 인쇄

        /// <summary>
        /// 현금영수증 재발행: 거래(_mKey = sale_m.midx)의 현금영수증 승인 내역(vanindata.cashtype 1~3)을 찍는다.
        /// </summary>
        private static void PrintRcptCash(int _mKey, Window win)
        {
            // Only rows with a nonzero cashtype and a non-blank approval number count, ordered by
            // code, so each copy lists the approvals in the order they were recorded.
            string sql = "SELECT sno, price, agreeno, cashtype FROM vanindata"
                       + " WHERE dealidx = @key AND cashtype <> 0 AND agreeno <> '' ORDER BY code";
            DataTable dt = GVar.Db.GetDataTable(sql, new MySqlParameter("@key", _mKey));
            // A failed query returns silently, while an empty result goes on and gets the no-data
            // message in PrnRcpt_Cash.
            if (dt == null)
                return;

            PrnRcpt_Cash(_mKey, dt.Select(), win);
        }

        /// <summary>
        /// 방금 승인(취소)한 현금영수증(ModVan.m_dbRowVanIn)을 찍는다.
        /// </summary>
        private static void PrintRcptCash_New(int _mKey, Window win)
        {
            // Nothing prints when no VAN result is kept, or when the kept row has cashtype 0, the
            // value the reprint query also leaves out.
            if (ModVan.m_dbRowVanIn == null || ModVan.m_dbRowVanIn["cashtype"].ToString() == "0")
                return;

            PrnRcpt_Cash(_mKey, new DataRow[] { ModVan.m_dbRowVanIn }, win);
        }

        /// <summary>
        /// 현금영수증 인쇄: 상호, 승인 건마다 구분(지출증빙/소득공제/자진발급), 식별번호, 승인번호, 거래금액, 출력일자
        /// </summary>
        private static void PrnRcpt_Cash(int _mKey, DataRow[] _approvals, Window win)
        {
            // When zero copies are configured there is no output at all, not even the no-data
            // message.
            if (m_iCopy == 0)
                return;

            if (_approvals.Length == 0)
            {
                MessageBox.Show(Properties.Resources.Str09069, Properties.Resources.Str01055);
                return;
            }

            string sComName = GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_영수증제목", "");
            // A blank title falls back to the company name of the sale's office; if that lookup
            // finds nothing, the title line prints empty.
            if (sComName == "")
            {
                DataTable dtOffice = GVar.Db.GetDataTable("SELECT o.comp_name FROM sale_m AS m INNER JOIN offices AS o ON m.ocode = o.code WHERE m.midx = @key",
                                                          new MySqlParameter("@key", _mKey));
                if (dtOffice != null && dtOffice.Rows.Count > 0)
                    sComName = dtOffice.Rows[0]["comp_name"].ToString();
            }

            // The width is fixed at 42 here, overriding whatever the last receipt left in this
            // shared field.
            m_iTotalLength = 42;

            if (m_bPrintDriveTypeYn)
            {
                InitDrivePrint(win);
            }
            else
            {
                // If the port does not open, nothing prints and no message is shown, because
                // OpenPortSerial gets false.
                if (!ModSerialPrint.OpenPortSerial(false))
                    return;
            }

            for (int iCopy = 0; iCopy < m_iCopy; iCopy++)
            {
                m_iCopyCheck = iCopy;

                if (m_bPrintDriveTypeYn)
                {
                    // Each copy starts a fresh page: the line counter goes back to 0 with a step
                    // of 4, the canvas is cleared and the page index is set to the copy number.
                    m_ih_base = 4;
                    m_ih = 0;
                    m_wnd.pageCanvas.Children.Clear();
                    m_wnd.Document.CurrentPageIndex = iCopy;

                    // The title is twice the line height, so m_ih advances twice: the title sits
                    // at m_y and the first approval line at m_y + 8.
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, sComName, m_CMainColor, 21, TextAlignment.Center, false, false, false, true, true, ""));
                    m_ih++;
                    m_ih++;
                }
                else
                {
                    ModSerialPrint.PrintInit();
                    ModSerialPrint.PrintDrawText(sComName, true, true, true);
                    ModSerialPrint.PrintDrawText(" ", false, false, true);
                }

                foreach (DataRow dr in _approvals)
                {
                    string sType = string.Empty;
                    // A cashtype outside 1 to 3 leaves the label empty, and the line prints as
                    // "<>".
                    switch (GMod.ConvertToInt(dr["cashtype"].ToString()))
                    {
                        case 1: sType = Properties.Resources.Str09087; break;
                        case 2: sType = Properties.Resources.Str09088; break;
                        case 3: sType = Properties.Resources.Str09089; break;
                    }

                    PrintSplitLisnes();
                    PrnRcpt_CashLine(string.Format("<{0}>", sType));
                    PrintSplitLisnes();
                    PrnRcpt_CashLine(Properties.Resources.Str09080 + " " + dr["sno"].ToString());
                    PrnRcpt_CashLine(Properties.Resources.Str02529 + " " + dr["agreeno"].ToString());
                    // The amount is shown with thousands separators, so 15000 prints as 15,000.
                    PrnRcpt_CashLine(Properties.Resources.Str02625 + " " + string.Format("{0:#,##0}", GMod.ConvertToDouble(dr["price"].ToString())));
                }

                PrintSplitLisnes();
                // The time printed is the current clock, not the transaction's, so a reprint shows
                // when it was reprinted.
                PrnRcpt_CashLine(Properties.Resources.Str09093 + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                if (m_bPrintDriveTypeYn)
                {
                    // The page gets 2 blank lines plus POS_하단여백, and the serial path below gets 4
                    // plus the same value, so a setting of 3 gives 5 and 7 lines.
                    for (int i = 0; i < 2 + GMod.ConvertToInt(GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_하단여백", "0")); i++)
                        PrnRcpt_CashLine("  ");
                }
                else
                {
                    for (int i = 0; i < 4 + GMod.ConvertToInt(GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_하단여백", "0")); i++)
                        ModSerialPrint.PrintDrawText(" ", false, false, true);

                    // The paper is cut after every copy, so each copy comes out as its own slip.
                    ModSerialPrint.PrintEnd();
                }
            }

            if (m_bPrintDriveTypeYn)
            {
                // The pages are drawn only once every copy has been laid out, and the window is
                // then shown once, modally.
                m_wnd.DrawPage();
                m_wnd.ShowDialog();
            }
            else
            {
                // This closes the port that was opened once before the copy loop.
                ModSerialPrint.ClosePortSerial();
            }
        }

        private static void PrnRcpt_CashLine(string _sText)
        {
            // This reads the same flag as PrnRcpt_Cash, so it must run inside that print run; the
            // drawn branch advances m_ih so the next line lands 4 units lower.
            if (m_bPrintDriveTypeYn)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, _sText, m_CMainColor, 12));
                m_ih++;
            }
            else
            {
                ModSerialPrint.PrintDrawText(_sText, false, false, true);
            }
        }

        #endregion
    }
}
