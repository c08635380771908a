/*
 * Builds a closing report for one POS work shift and sends it either to a preview document window
 * or, as lines of text, to a serial receipt printer, depending on m_bPrintDriveTypeYn.
 * PrintRcptAccounts finds the earlier shift with the same regucode and ocode, opens the output
 * target, and then for each of m_iCopy copies calls the section methods in a fixed order: header,
 * sales by category with taxable and tax-free totals, receipts by type, then PrnRcpt_4_SiJe and
 * PrnRcpt_5_Money. In preview mode every section places its rows at m_y + m_ih_base * m_ih and
 * increments the shared row counter m_ih, so the sections must run in this order after the counter
 * is reset. In serial mode they write lines between PrintInit and PrintEnd. The header and money
 * sections receive the shift's own code, while the sales, receipt and cash sections receive the
 * earlier shift's code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using MjLib;
using MjLib.DB;
using System.Printing;
using System.Linq;

namespace TorreVex.BaseClasses
{
    public static partial class PosReceiptPrint
    {
        // 마감내역서
        private static void PrintRcptAccounts(int _iCode, Window win)
        {
            string sQry;
            // iOldKey stays -1 when the shift row is not found. The ifnull(max(code),-1) in the
            // second query also yields -1 when there is no earlier shift. A value of -1 makes
            // PrnRcpt_1_Head start the period at this shift's own time, and makes PrnRcpt_3_Recv
            // print fixed zero rows.
            int iOldKey = -1;
            // The first query reads the regucode and ocode of the shift being closed. The second
            // query finds the highest workshift code below _iCode that has both of those values,
            // which is the nearest earlier shift. Example: if codes 7, 12 and 15 share both values
            // and _iCode is 15, iOldKey becomes 12.
            sQry = " select a.regucode, a.ocode from workshift as a "; ;
            sQry += " where ";
            sQry += " a.code = " + _iCode.ToString(); ;
            DataTable dt = GVar.Db.GetDataTable(sQry, true, false);
            if (dt.Rows.Count > 0)
            {
                // Only the first returned row is read, so code is treated as a single-row key
                // here.
                DataRow dw = dt.Rows[0];
                sQry = " select ifnull(max(code),-1) as backcode from workshift as a "; ;
                sQry += " where   ";
                // The (int) unboxing casts require regucode and ocode to come back as Int32
                // values; any other boxed type throws InvalidCastException.
                sQry += " a.regucode = " + ((int)dw["regucode"]).ToString();
                sQry += " and a.ocode = " + ((int)dw["ocode"]).ToString();
                sQry += " and a.code < " + _iCode.ToString();

                // The scalar result goes through ToString and then int.Parse, so its text must be
                // an integer. The ifnull in the query keeps the result from being NULL.
                iOldKey = int.Parse(GVar.Db.ExecuteScalar(sQry, false).ToString());
            }

            // 프리뷰 화면이 필요하다.
            if (m_bPrintDriveTypeYn == true)
            {
                // Preview mode prepares the m_wnd document once, before the copy loop. Serial mode
                // opens the port instead, and if that fails the method returns before any section
                // is printed.
                InitDrivePrint(win);
            }
            else
            {
                if (ModSerialPrint.OpenPortSerial(false) == false)
                    return;
            }

            for (int ik = 0; ik < m_iCopy; ik++)
            {
                // Each copy is a complete pass over all the sections, and m_iCopyCheck holds the
                // current copy index in shared state. The header always prints. Each of the other
                // four sections is skipped when its POS_정산서 setting holds anything other than the
                // text of false. Because an unset setting defaults to false, every section prints
                // unless it has been switched off.
                m_iCopyCheck = ik;

                if (m_bPrintDriveTypeYn == true)
                {
                    // Resetting m_ih to 0 restarts row placement at the top for each copy, and
                    // m_ih_base = 4 sets the vertical step, so row 3 lands at m_y + 12. Clearing
                    // pageCanvas and setting CurrentPageIndex to ik places each copy on its own
                    // page.
                    m_ih_base = 4;
                    m_ih = 0;
                    m_wnd.pageCanvas.Children.Clear();
                    m_wnd.Document.CurrentPageIndex = ik;
                    int istart = m_wnd.Document.CurrentPage;
                }
                else
                {
                    // In serial mode each copy is a separate print job that starts with PrintInit
                    // and is finished by PrintEnd after the sections.
                    ModSerialPrint.PrintInit();
                }

                //  타이틀
                PrnRcpt_1_Head(_iCode, iOldKey);

                //  판매
                if (GMod.GetUserConfig("PosChgCashierSetUpWindow", 1).GetValue("POS_정산서품목내역", false.ToString()) == false.ToString())
                    PrnRcpt_2_Prod(iOldKey);

                // 수납
                if (GMod.GetUserConfig("PosChgCashierSetUpWindow", 1).GetValue("POS_정산서결제내역", false.ToString()) == false.ToString())
                    PrnRcpt_3_Recv(iOldKey);

                // 시재금
                if (GMod.GetUserConfig("PosChgCashierSetUpWindow", 1).GetValue("POS_정산서시재정보", false.ToString()) == false.ToString())
                    PrnRcpt_4_SiJe(iOldKey);

                // 화폐 단위별
                if (GMod.GetUserConfig("PosChgCashierSetUpWindow", 1).GetValue("POS_정산서화폐정보", false.ToString()) == false.ToString())
                    PrnRcpt_5_Money(_iCode, iOldKey);

                if (m_bPrintDriveTypeYn == false)
                {
                    // Three blank lines follow the last section before PrintEnd completes this
                    // copy.
                    for (int i = 0; i < 3; i++)
                    {
                        ModSerialPrint.PrintDrawText(" ", false, false, true);//공백
                    }

                    ModSerialPrint.PrintEnd();
                }
            }

            if (m_bPrintDriveTypeYn == true)
            {
                // Pages are drawn only once, after every copy has been laid out. ShowDialog then
                // blocks until the preview window is closed.
                m_wnd.DrawPage();
                m_wnd.ShowDialog();
            }
            else
            {
                // The port opened before the loop is closed only after all copies have been
                // written.
                ModSerialPrint.ClosePortSerial();
            }
        }

        // 타이틀
        private static void PrnRcpt_1_Head(int _iCode, int _iBackCode)
        {
            string sQry, sReturn;
            string sCashReguName = string.Empty;
            string sCashShiftTime = string.Empty;
            string sTemp = string.Empty;

            // Both ends of the period default to the current time and keep that value if the
            // queries below return no rows.
            DateTime dtStTime = DateTime.Now;
            DateTime dtEdTime = DateTime.Now;

            // The title comes from the POS_정산서제목 setting; an empty or missing value falls back to
            // the built-in heading.
            sReturn = GMod.GetUserConfig("PosChgCashierSetUpWindow", 1).GetValue("POS_정산서제목", "");
            if (sReturn == "")
                sReturn = "매출정산 내역서";

            // When there is an earlier shift, the period starts at that shift's shifttime. The
            // report therefore spans the time from the previous closing to this one.
            if (_iBackCode != -1)
            {
                sQry = " select a.shifttime, b.name as reguname from workshift as a ";
                sQry += " left join employees as b on a.regucode = b.code ";
                sQry += " where ";
                sQry += " a.code = " + _iBackCode.ToString();
                DataTable dtB = GVar.Db.GetDataTable(sQry, true, false);
                if (dtB.Rows.Count > 0)
                {
                    // Convert.ToDateTime parses the text form of shifttime using the current
                    // culture, and it throws FormatException if the value is DBNull, which gives
                    // empty text.
                    dtStTime = Convert.ToDateTime(dtB.Rows[0]["shifttime"].ToString());
                }
            }

            sQry = " select a.shifttime, b.name as reguname from workshift as a ";
            sQry += " left join employees as b on a.regucode = b.code ";
            sQry += " where ";
            sQry += " a.code = " + _iCode.ToString();
            DataTable dt = GVar.Db.GetDataTable(sQry, true, false);
            if (dt.Rows.Count > 0)
            {
                DataRow dw = dt.Rows[0];
                sCashReguName = dw["reguname"].ToString();
                // Without an earlier shift (-1), the start and end are both this shift's own
                // shifttime, so the period line shows the same moment on both sides of the tilde.
                if(_iBackCode == -1)
                    dtStTime = Convert.ToDateTime(dw["shifttime"].ToString());

                // The end time is always this shift's own shifttime. The period text is built as
                // yyyy-MM-dd HH:mm ~ MM-dd HH:mm, so only the start shows a year.
                dtEdTime = Convert.ToDateTime(dw["shifttime"].ToString());
            }

            //2016-06-17 12:00 ~ 06-17 12:01
            sTemp = dtStTime.ToString("yyyy") + "-" + dtStTime.ToString("MM") + "-" + dtStTime.ToString("dd") + " " + dtStTime.ToString("HH:mm") + " ~ " + dtEdTime.ToString("MM") + "-" + dtEdTime.ToString("dd") + " " + dtEdTime.ToString("HH:mm");

            if (m_bPrintDriveTypeYn == true)
            {
                // The title box is twice the normal row height (m_h * 2), uses font size 21 and is
                // centred, so m_ih advances by two rows. The next box is an empty spacer row,
                // followed by the period, the two resource-labelled lines and the print time, each
                // taking one row.
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, sReturn, m_CMainColor, 21, TextAlignment.Center, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                m_ih++;
                m_ih++;

                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "", m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                m_ih++;

                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemp, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                m_ih++;

                // 계산원
                sTemp = Properties.Resources.Str09092 + " " + sCashReguName;
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemp, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                m_ih++;

                // 출력일자
                sTemp = Properties.Resources.Str09093 + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemp, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                m_ih++;
            }
            else
            {
                // The serial branch writes the same lines in the same order. Only the title passes
                // true for the first two flags.
                ModSerialPrint.PrintDrawText(sReturn, true, true, true);//라인체크//사이즈
                ModSerialPrint.PrintDrawText(" ", false, false, true);
                ModSerialPrint.PrintDrawText(sTemp, false, false, true);
                // 계산원
                ModSerialPrint.PrintDrawText(Properties.Resources.Str09092 + " " + sCashReguName, false, false, true);
                ModSerialPrint.PrintDrawText(Properties.Resources.Str09093 + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), false, false, true);//라인체크
            }
        }

        // 판매
        private static void PrnRcpt_2_Prod(int _iCode)
        {
            string sQry;
            int iRadi;
            string sTemper;

            // dSum1 and dSum2 total the quantity and amount across the category rows. nVatSum and
            // nNoVatSum are filled by a separate query further down.
            double dSum1, dSum2;
            double nVatSum, nNoVatSum;

            dSum1 = 0;
            dSum2 = 0;
            nVatSum = 0;
            nNoVatSum = 0;

            string sReturn = string.Empty;
            // The label is centred between two dash runs of m_iTotalLength - 27 each. With
            // m_iTotalLength at 42, that gives 15 dashes, the 12-column label and 15 more dashes,
            // for 42 columns. A negative width makes PadLeft throw ArgumentOutOfRangeException.
            sReturn += "-".PadLeft(m_iTotalLength - 27, '-') + KorPad("＊매출내역＊", 12) + "-".PadLeft(m_iTotalLength - 27, '-');

            // iRadi sets the category level used for grouping. 0 rolls each product up two parent
            // levels (c3), 1 rolls it up one level (c2), and 2 uses the product's own category.
            // Convert.ToInt32 throws if the stored text is not a number.
            iRadi = Convert.ToInt32(GMod.GetUserConfig("PosChgCashierSetUpWindow", 1).GetValue("POS_정산서품목집계", "0"));//품목에 따른 
            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sReturn, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                m_ih++;

                sTemper = Properties.Resources.Str09094;
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                m_ih++;
                // PrintSplitLisnes runs in both modes, once after the column heading and again
                // after the total row.
                PrintSplitLisnes();
            }
            else
            {
                ModSerialPrint.PrintDrawText(sReturn, false, false, true);
                ModSerialPrint.PrintDrawText(Properties.Resources.Str09094, false, false, true);//라인체크
                PrintSplitLisnes();
            }

            sQry = "";
            if (iRadi == 0)
            {
                // Only sale headers whose pos_close_key equals the passed code and whose
                // input_type is POS_SALE or POS_SERVICE are counted. Every join is inner, so at
                // level 0 a product counts only if its category has both a parent and a
                // grandparent, and at level 1 only if it has a parent. Sales that fail these joins
                // drop out of both the rows and the total.
                sQry = " select c3.code, c3.name as pcname, sum(d.qty) as sumqnt, sum(d.tot_amt) as sumtot from sale_m as s  ";
                sQry += " inner join sale_d as d on s.midx = d.midx ";
                sQry += " inner join product_m as p on p.code = d.pcode ";
                sQry += " inner join product_category as c on p.catecode = c.code ";
                sQry += " inner join product_category as c2 on c.parent_code = c2.code ";
                sQry += " inner join product_category as c3 on c2.parent_code = c3.code ";
                sQry += " where ";
                sQry += " s.pos_close_key = " + _iCode.ToString();
                sQry += " and s.input_type in ( " + ((int)InputType.POS_SALE).ToString() + "," + ((int)InputType.POS_SERVICE).ToString() + ") ";
                sQry += " group by c3.code, c3.name ";
                sQry += " order by c3.code ";
            }
            else if (iRadi == 1)
            {
                sQry = " select c2.code, c2.name as pcname, sum(d.qty) as sumqnt, sum(d.tot_amt) as sumtot from sale_m as s ";
                sQry += " inner join sale_d as d on s.midx = d.midx ";
                sQry += " inner join product_m as p on p.code = d.pcode ";
                sQry += " inner join product_category as c on p.catecode = c.code ";
                sQry += " inner join product_category as c2 on c.parent_code = c2.code ";
                sQry += " where ";
                sQry += " s.pos_close_key = " + _iCode.ToString();
                sQry += " and s.input_type in ( " + ((int)InputType.POS_SALE).ToString() + "," + ((int)InputType.POS_SERVICE).ToString() + ") ";
                sQry += " group by c2.code, c2.name ";
                sQry += " order by c2.code ";
            }
            else if (iRadi == 2)
            {
                sQry = " select c.code, c.name as pcname, sum(d.qty) as sumqnt, sum(d.tot_amt) as sumtot from sale_m as s ";
                sQry += " inner join sale_d as d on s.midx = d.midx ";
                sQry += " inner join product_m as p on p.code = d.pcode ";
                sQry += " inner join product_category as c on p.catecode = c.code ";
                sQry += " where ";
                sQry += " s.pos_close_key = " + _iCode.ToString();
                sQry += " and s.input_type in ( " + ((int)InputType.POS_SALE).ToString() + "," + ((int)InputType.POS_SERVICE).ToString() + ") ";
                sQry += " group by c.code, c.name ";
                sQry += " order by c.code ";
            }

            DataTable dt = GVar.Db.GetDataTable(sQry, true, false);

            if (dt.Rows.Count > 0)
            {
                for (int ii = 0; ii < dt.Rows.Count; ii++)
                {
                    DataRow dw = dt.Rows[ii];
                    string sTitle = dw["pcname"].ToString();
                    // The unboxing casts need sumqnt and sumtot to arrive as double values; any
                    // other boxed numeric type throws InvalidCastException. The running sums feed
                    // the total row printed after the loop.
                    dSum1 = dSum1 + (double)dw["sumqnt"];
                    dSum2 = dSum2 + (double)dw["sumtot"];

                    // 분류명
                    sTemper = KorPad(sTitle,22);
                    // Each row is the name passed through KorPad at width 22, then the quantity
                    // right-aligned in 7 columns and the amount in 13, with thousands separators.
                    // Example: a quantity of 1234 and an amount of 56000 become "  1,234" and "
                    // 56,000".
                    sTemper += string.Format("{0:#,##0}", ((double)dw["sumqnt"])).PadLeft(7, ' ');
                    sTemper += string.Format("{0:#,##0}", ((double)dw["sumtot"])).PadLeft(13, ' ');
                    if (m_bPrintDriveTypeYn == true)
                    {
                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                        m_ih++;
                    }
                    else
                    {
                        ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                    }
                }
            }

            // The total row prints even when the query returned no rows, and then shows 0 and 0.
            sTemper = KorPad(Properties.Resources.Str09095,22);
            sTemper += string.Format("{0:#,##0}", dSum1).PadLeft(7, ' ');
            sTemper += string.Format("{0:#,##0}", dSum2).PadLeft(13, ' ');
            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                m_ih++;
            }
            else
            {
                ModSerialPrint.PrintDrawText(sTemper, false, false, true);
            }

            PrintSplitLisnes();

            //면과세
            sQry = "";
            dt = null;
            // Each sale line goes entirely to novatamt when its vat is 0 and to vatamt otherwise,
            // and ifnull turns an empty sum into 0. Example: a 1,000 line with vat 0 plus a 2,000
            // line with vat 100 give novatamt 1,000 and vatamt 2,000. The same close-key and
            // input-type filter applies, and the inner join to product_category keeps only lines
            // whose product has a category.
            sQry = " select  ";
            sQry += " ifnull(sum(a.novatamt),0) as novatamt,  ";
            sQry += " ifnull(sum(a.vatamt),0) as vatamt ";
            sQry += " from ";
            sQry += " (select ";
            sQry += " case when d.vat = 0 then d.tot_amt else 0 end as novatamt, ";
            sQry += " case when d.vat <> 0 then d.tot_amt else 0 end as vatamt ";
            sQry += " from (((sale_m as s ";
            sQry += " inner join sale_d as d on s.midx = d.midx) ";
            sQry += " inner join product_m as p on p.code = d.pcode) ";
            sQry += " inner join product_category as c on p.catecode = c.code) ";
            sQry += " where ";
            sQry += " s.pos_close_key =" + _iCode.ToString();
            sQry += " and s.input_type in ( " + ((int)InputType.POS_SALE).ToString() + "," + ((int)InputType.POS_SERVICE).ToString() + ") ";
            sQry += " ) as a ";

            dt = GVar.Db.GetDataTable(sQry, true, false);
            if (dt.Rows.Count > 0)
            {
                // Reads the single aggregate row; the casts need double values, as in the category
                // loop above.
                nVatSum = (double)dt.Rows[0]["vatamt"];
                nNoVatSum = (double)dt.Rows[0]["novatamt"];
            }

            // These two rows pad the label to 29 columns and add a 13-column amount. Their width
            // totals 42, the same as the 22 + 7 + 13 width of the three-column rows.
            sTemper = KorPad(Properties.Resources.Str09096,29);
            sTemper += string.Format("{0:#,##0}", nVatSum).PadLeft(13, ' ');
            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                m_ih++;
            }
            else
            {
                ModSerialPrint.PrintDrawText(sTemper, false, false, true);
            }

            sTemper = KorPad(Properties.Resources.Str09097,29);
            sTemper += string.Format("{0:#,##0}", nNoVatSum).PadLeft(13, ' ');
            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                m_ih++;
            }
            else
            {
                ModSerialPrint.PrintDrawText(sTemper, false, false, true);
            }
        }

        // 수납
        private static void PrnRcpt_3_Recv(int _iCode)
        {
            bool bRadi;
            double dSAMt1, dSAMt2;
            double dSACnt1, dSACnt2;
            double dSAMt3, dSACnt3;

            dSAMt1 = 0;
            dSAMt2 = 0;
            dSACnt1 = 0;
            dSACnt2 = 0;
            dSAMt3 = 0;
            dSACnt3 = 0;

            DataTable dt = null;

            // bRadi is true when the POS_정산서미수금분리 setting holds anything other than the text of
            // false. Unlike the section switches in PrintRcptAccounts, true here changes the
            // layout rather than hiding anything: each type gets three rows instead of one.
            if (GMod.GetUserConfig("PosChgCashierSetUpWindow", 1).GetValue("POS_정산서미수금분리", false.ToString()) == false.ToString())
                bRadi = false;
            else
                bRadi = true;

            string sTemper = string.Empty;

            // The header is centred in the same way as the sales header, with m_iTotalLength - 27
            // dashes on each side of a 12-column label.
            sTemper = "-".PadLeft(m_iTotalLength - 27, '-') + KorPad("＊입금내역＊", 12) + "-".PadLeft(m_iTotalLength - 27, '-');//가운데정렬
            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                m_ih++;
            }
            else
            {
                ModSerialPrint.PrintDrawText(sTemper, false, false, true);
            }

            // PrintRcptAccounts passes -1 when no earlier shift exists. In that case no query
            // runs, and six fixed rows print with a count of 0 and an amount of 0; the last of
            // them carries the total label.
            if (_iCode == -1) // 매출금이 없을 때
            {
                sTemper = KorPad(Properties.Resources.Str00245, 22);
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(7, ' ');
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(13, ' ');
                if (m_bPrintDriveTypeYn == true)
                {
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                    m_ih++;
                }
                else
                {
                    ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                }

                sTemper = KorPad(Properties.Resources.Str00894, 22);
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(7, ' ');
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(13, ' ');
                if (m_bPrintDriveTypeYn == true)
                {
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                    m_ih++;
                }
                else
                {
                    ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                }

                sTemper = KorPad(Properties.Resources.Str09099, 22);
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(7, ' ');
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(13, ' ');
                if (m_bPrintDriveTypeYn == true)
                {
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                    m_ih++;
                }
                else
                {
                    ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                }

                sTemper = KorPad(Properties.Resources.Str00456, 22);
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(7, ' ');
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(13, ' ');
                if (m_bPrintDriveTypeYn == true)
                {
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                    m_ih++;
                }
                else
                {
                    ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                }

                sTemper = KorPad(Properties.Resources.Str01755, 22);
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(7, ' ');
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(13, ' ');
                if (m_bPrintDriveTypeYn == true)
                {
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                    m_ih++;
                }
                else
                {
                    ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                }

                sTemper = KorPad(Properties.Resources.Str09095, 22);
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(7, ' ');
                sTemper += string.Format("{0:#,##0}", 0).PadLeft(13, ' ');
                if (m_bPrintDriveTypeYn == true)
                {
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                    m_ih++;
                }
                else
                {
                    ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                }
            }
            else
            {
                // The loop below reads rtype, cnt1 to cnt3 and amount1 to amount3 from each
                // returned row. Every value is read as text and parsed with double.Parse, which
                // follows the current culture's number format and throws FormatException on
                // DBNull, since that gives empty text.
                dt = GetDataWorkshift(_iCode);

                for (int ii = 0; ii < dt.Rows.Count; ii++)
                {
                    DataRow dw = dt.Rows[ii];

                    // In the one-row layout only the third count and amount are printed and
                    // summed; the first and second sets are not used.
                    if (bRadi == false)
                    {
                        dSACnt3 = dSACnt3 + double.Parse(dw["cnt3"].ToString());
                        dSAMt3 = dSAMt3 + double.Parse(dw["amount3"].ToString());
                        sTemper = KorPad(dw["rtype"].ToString(), 22);
                        sTemper += string.Format("{0:#,##0}", double.Parse(dw["cnt3"].ToString())).PadLeft(7, ' ');
                        sTemper += string.Format("{0:#,##0}", double.Parse(dw["amount3"].ToString())).PadLeft(13, ' ');
                        if (m_bPrintDriveTypeYn == true)
                        {
                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                            m_ih++;
                        }
                        else
                        {
                            ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                        }
                    }
                    else
                    {
                        // In the split layout all three count and amount sets are summed for the
                        // total block at the end. Each type gets a dashed title line followed by
                        // three labelled rows.
                        dSACnt1 = dSACnt1 + double.Parse(dw["cnt1"].ToString());
                        dSAMt1 = dSAMt1 + double.Parse(dw["amount1"].ToString());
                        dSACnt2 = dSACnt2 + double.Parse(dw["cnt2"].ToString());
                        dSAMt2 = dSAMt2 + double.Parse(dw["amount2"].ToString());
                        dSACnt3 = dSACnt3 + double.Parse(dw["cnt3"].ToString());
                        dSAMt3 = dSAMt3 + double.Parse(dw["amount3"].ToString());

                        // 계산원구분
                        sTemper = KorPad((dw["rtype"].ToString() + " ").PadRight(40, '-'), 40);
                        // The title line pads rtype plus a space with dashes to 40 characters
                        // before passing it through KorPad. Example: a 4-character type becomes
                        // the type, one space and 35 dashes.
                        if (m_bPrintDriveTypeYn == true)
                        {
                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                            m_ih++;
                        }
                        else
                        {
                            ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                        }

                        // 매출금
                        sTemper = KorPad(Properties.Resources.Str09100, 21);
                        // Labels in this layout are padded to 21 columns rather than 22, so these
                        // rows total 41 columns instead of 42.
                        sTemper += string.Format("{0:#,##0}", double.Parse(dw["cnt1"].ToString())).PadLeft(7, ' ');
                        sTemper += string.Format("{0:#,##0}", double.Parse(dw["amount1"].ToString())).PadLeft(13, ' ');
                        if (m_bPrintDriveTypeYn == true)
                        {
                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                            m_ih++;
                        }
                        else
                        {
                            ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                        }

                        // 기수금
                        sTemper = KorPad(Properties.Resources.Str09101, 21);
                        sTemper += string.Format("{0:#,##0}", double.Parse(dw["cnt2"].ToString())).PadLeft(7, ' ');
                        sTemper += string.Format("{0:#,##0}", double.Parse(dw["amount2"].ToString())).PadLeft(13, ' ');
                        if (m_bPrintDriveTypeYn == true)
                        {
                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                            m_ih++;
                        }
                        else
                        {
                            ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                        }

                        //미수금
                        sTemper = KorPad(Properties.Resources.Str09102, 21);
                        sTemper += string.Format("{0:#,##0}", double.Parse(dw["cnt3"].ToString())).PadLeft(7, ' ');
                        sTemper += string.Format("{0:#,##0}", double.Parse(dw["amount3"].ToString())).PadLeft(13, ' ');
                        if (m_bPrintDriveTypeYn == true)
                        {
                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                            m_ih++;
                        }
                        else
                        {
                            ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                        }
                    }
                }

                // The closing total in the one-row layout sums only the third set, matching the
                // rows above. If GetDataWorkshift returned no rows, it prints 0 and 0.
                if (bRadi == false)
                {
                    sTemper = KorPad(Properties.Resources.Str09095, 22);
                    sTemper += string.Format("{0:#,##0}", dSACnt3).PadLeft(7, ' ');
                    sTemper += string.Format("{0:#,##0}", dSAMt3).PadLeft(13, ' ');
                    if (m_bPrintDriveTypeYn == true)
                    {
                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                        m_ih++;
                    }
                    else
                    {
                        ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                    }
                }
                else
                {
                    // 합계
                    sTemper = KorPad(Properties.Resources.Str09095 + " ".PadRight(40, '-'), 40);
                    // The total title appends " " padded with dashes to 40 characters, which is a
                    // space and 39 dashes, to the label, then passes the result through KorPad at
                    // width 40. The three rows that follow repeat the per-type layout using the
                    // accumulated sums.
                    if (m_bPrintDriveTypeYn == true)
                    {
                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                        m_ih++;
                    }
                    else
                    {
                        ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                    }

                    sTemper = KorPad(Properties.Resources.Str09100, 21);
                    sTemper += string.Format("{0:#,##0}", dSACnt1).PadLeft(7, ' ');
                    sTemper += string.Format("{0:#,##0}", dSAMt1).PadLeft(13, ' ');
                    if (m_bPrintDriveTypeYn == true)
                    {
                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                        m_ih++;
                    }
                    else
                    {
                        ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                    }

                    sTemper = KorPad(Properties.Resources.Str09101, 21);
                    sTemper += string.Format("{0:#,##0}", dSACnt2).PadLeft(7, ' ');
                    sTemper += string.Format("{0:#,##0}", dSAMt2).PadLeft(13, ' ');
                    if (m_bPrintDriveTypeYn == true)
                    {
                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                        m_ih++;
                    }
                    else
                    {
                        ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                    }

                    sTemper = KorPad(Properties.Resources.Str09102, 21);
                    sTemper += string.Format("{0:#,##0}", dSACnt3).PadLeft(7, ' ');
                    sTemper += string.Format("{0:#,##0}", dSAMt3).PadLeft(13, ' ');
                    if (m_bPrintDriveTypeYn == true)
                    {
                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sTemper, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", System.Windows.VerticalAlignment.Center, 0, 0, "0", false, false));
                        m_ih++;
                    }
                    else
                    {
                        ModSerialPrint.PrintDrawText(sTemper, false, false, true);
                    }
                }
            }
        }
    }
}
