/*
 * Prints the unpaid-balance receipt for the record identified by iKey, either as lines sent to a
 * serial receipt printer or as rows drawn on a page of the drive window m_wnd. PrintRcptMisu first
 * loads the detail rows, the summary row and the receipt layout table. It then fixes the line
 * width m_iTotalLength and opens the chosen output, and walks the layout rows once for every copy
 * in m_iCopy. Each layout row chooses a block by its rcode and rep_type: a separator, a
 * label/value line, the product list, general info, VAN approval data, a barcode or a memo. Shared
 * static state carries across calls: the row offset m_ih, the copy counters
 * m_iCopies_CardType01..03, and the VAN rows in ModVan. The output must be opened before the copy
 * loop and finished after it, with DrawPage/ShowDialog for the drive window or ClosePortSerial for
 * the serial port.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using MjLib;

namespace TorreVex.BaseClasses
{
    public static partial class PosReceiptPrint
    {
        /// <summary>
        /// Builds and outputs m_iCopy copies of the receipt for iKey, in the order given by the
        /// rows of the receipt layout table. m_bPrintDriveTypeYn chooses the output: when true,
        /// each copy becomes one page of m_wnd and the window is shown at the end; otherwise each
        /// copy is a run of PrintDrawText calls between PrintInit and PrintEnd on the serial port.
        /// _RecvCancelYn is not read in this body.
        /// </summary>
        private static void PrintRcptMisu(int iKey, Window win, bool _RecvCancelYn = false)
        {
            // With zero copies requested the method returns before it loads any data, opens a port
            // or shows a window.
            if (m_iCopy == 0)
            {
                return;
            }

            // dtRactD holds the item rows for the product list, dtSum holds the single summary row
            // whose columns the layout rows refer to by name, and dtReptTable holds the layout
            // rows that are printed in order.
            DataTable dtRactD     = null;
            DataTable dtSum       = null;
            DataTable dtReptTable = null;

            // strRcpt is the line being built; strRcpt1..3 receive up to three wrapped pieces from
            // SetJuso; iKorLen and iLastLen hold the label width and the room left for
            // right-aligning a value.
            string strRcpt       = string.Empty;
            string strRcpt1      = string.Empty;
            string strRcpt2      = string.Empty;
            string strRcpt3      = string.Empty;
            string strComp       = string.Empty;
            int iKorLen          = 0;
            int iLastLen         = 0;
            string strReciveName = string.Empty;
            
            // The item rows are loaded first, and a null result shows an error message and stops
            // before any output is opened.
            dtRactD = GetMisuExData(iKey).Copy();

            if (dtRactD == null)
            {
                MessageBox.Show(Properties.Resources.Str09082, Properties.Resources.Str01055);
                return;
            }

            // The summary row source is checked the same way. Its first row later becomes dr, so
            // the table needs at least one row.
            dtSum = GetMisuSumData(iKey).Copy();

            if (dtSum == null)
            {
                MessageBox.Show(Properties.Resources.Str09083, Properties.Resources.Str01055);
                return;
            }

            // The layout table also supplies total_length, the character width that every
            // right-aligned value and separator is padded to.
            dtReptTable = GetReceiptType().Copy();

            // total_length from the first layout row is used only when the table has rows, and a
            // zero or unparsable value falls back to 42 below.
            if (dtReptTable.Rows.Count > 0)
            {
                m_iTotalLength = GMod.ConvertToInt(dtReptTable.Rows[0]["total_length"].ToString());
            }

            // This default applies before the terminal overrides, so the final width is settled by
            // the order of these three blocks: table value or 42, then 48 for the matching
            // terminal settings, then 42 whenever drive mode is on.
            if (m_iTotalLength == 0)
            {
                m_iTotalLength = 42;
            }

            // With POS_Van 0, KSNET terminal 1, Ksnet1030 0 and printing enabled, or with POS_Van
            // 4 or 5, the width becomes 48 whatever the layout table says.
            if (Properties.Settings.Default.POS_Van == 0 && Properties.Settings.Default.POS_KsnetTermianl == 1 && Properties.Settings.Default.POS_Ksnet1030 == 0 && Properties.Settings.Default.POS_PrintYn)
            {
                m_iTotalLength = 48;
            }
            else if (Properties.Settings.Default.POS_Van == 4 || Properties.Settings.Default.POS_Van == 5)
            {
                m_iTotalLength = 48;
            }

            // Drive mode overrides every earlier choice and sets 42, so page rows always use the
            // 42-character width.
            if (m_bPrintDriveTypeYn)
            {
                m_iTotalLength = 42;
            }

            // These checks come after dtReptTable has already been read above, and they show a
            // message and stop when the layout is null or empty.
            if (dtReptTable == null)
            {
                MessageBox.Show(Properties.Resources.Str09070, Properties.Resources.Str01055);
                return;
            }

            if (dtReptTable.Rows.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Str09071, Properties.Resources.Str01055);
                return;
            }

            DataRow dr = null;

            // The receipt title comes from the "POS_영수증제목" user setting. When the setting is
            // empty, the o_comp_name column of the summary row is used instead.
            strReciveName = GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_영수증제목", "");
            dr            = dtSum.Rows[0];

            // dr is the first summary row. Later layout rows read their values from it by column
            // name, and the tax branch below writes computed values into it.
            if (strReciveName == "") {
                strReciveName = dr["o_comp_name"].ToString();
            }
            
            // Opens the output before the copy loop. Drive mode prepares the window through
            // InitDrivePrint(win); serial mode opens the port, and if that fails the method
            // returns with nothing printed and nothing to close.
            if (m_bPrintDriveTypeYn)
            {
                InitDrivePrint(win);
            }
            else
            {
                if (!ModSerialPrint.OpenPortSerial(false))
                {
                    return;
                }
            }

            // Both balances stay 0 unless the query below finds rows, so rcode 14 and 24 lines
            // then print "0".
            double dBalanceAmt    = 0;
            double dBalanceUnPaid = 0;
            DataRow dr1;
            DataRow drD;
            double dQty;
            double dAmt;

            // GetBaln is called only when receipt_d has rows for nidx = m_iReceipt with rcode 14
            // or 24, the two codes that print dBalanceUnPaid and dBalanceAmt in the general-info
            // block. The filter uses m_iReceipt, not iKey.
            if (GVar.Db.GetRowCount("receipt_d", "nidx = " + m_iReceipt.ToString() + " AND rcode IN ( 14, 24 ) ", false) > 0)
            {
                GetBaln(dr, true, iKey, out dBalanceAmt, out dBalanceUnPaid);
            }

            // One pass per copy rebuilds the whole receipt from the layout rows, so every copy
            // carries the same lines except the card-copy label chosen from the counters that are
            // decremented at the end of each pass.
            for (int iPagePrint = 0; iPagePrint < m_iCopy; iPagePrint++)
            {
                // m_iCopyCheck holds the index of the copy being built, where shared members such
                // as PrintSplitLisnes can read it.
                m_iCopyCheck = iPagePrint;

                #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                // In drive mode each copy begins on a fresh page, with the row offset reset to 0
                // and a row step of m_ih_base = 4.
                if (m_bPrintDriveTypeYn)
                {
                    m_ih_base = 4;

                    // ======== 가게이름표시 ======== //

                    m_ih = 0;

                    // The canvas is cleared and CurrentPageIndex is set to the copy index, so copy
                    // 0 goes to page 0, copy 1 to page 1, and so on.
                    m_wnd.pageCanvas.Children.Clear();
                    m_wnd.Document.CurrentPageIndex = iPagePrint;
                    Grid grd = m_wnd.Document.CurrentPage;
                    // Every AddBorder call passes m_y + m_ih_base * m_ih as its second argument,
                    // so each m_ih++ moves the next row down by 4 units; a double-height row (m_h
                    // * 2) is followed by two increments. The size argument 20 * 0.6d evaluates to
                    // 12.
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "", m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));

                    m_ih++;
                    // The title row is double height and centred at size 21 (35 * 0.6), then m_ih
                    // advances twice to clear both rows it occupies.
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, strReciveName, m_CMainColor, 35 * 0.6d, TextAlignment.Center, false, false, false, true, true));
                    m_ih++;
                    m_ih++;

                    // ======== 빈칸을 표시한다 ======== //
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "", m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                    m_ih++;
                }
                else
                {
                    // ======== 가게이름표시 ======== //
                    ModSerialPrint.PrintInit();

                    // On the serial path the title is wrapped by blank lines. The two true flags
                    // on the title line match the bold/big flag pattern used for big-font rows
                    // elsewhere.
                    ModSerialPrint.PrintDrawText(" ", false, false, true);
                    ModSerialPrint.PrintDrawText(strReciveName, true, true, true);
                    ModSerialPrint.PrintDrawText(" ", true, true, true);
                }

                #endregion

                // Each layout row is handled in table order, and one row can produce zero, one or
                // several output lines.
                for (int i = 0; i < dtReptTable.Rows.Count; i++)
                {
                    dr1   = dtReptTable.Rows[i];
                    
                    // For the layout row whose alias equals Str09068, the amount in its rep_col
                    // column is split into tax columns on dr before that row is printed. Only
                    // layout rows after it that read sup_tax, vat or sup_notax see the new values.
                    if (dr1["rep_alias"].ToString().Equals(Properties.Resources.Str09068))
                    {
                        // The named column of the summary row is parsed as a double, so an empty
                        // or non-numeric value makes double.Parse throw.
                        double dmis    = double.Parse(dr[dr1["rep_col"].ToString()].ToString());
                        double dSup1   = 0;
                        double dTax    = 0;
                        
                        // With tax type "0" the amount is split into sup_tax and vat at a 10% rate,
                        // e.g. 11000 gives sup_tax 10000 and vat 1000.
                        if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("pos_misu_taxtype", "1").Equals("0"))
                        {
                            // Rounding goes away from zero on a whole-number basis: 1005 / 1.1 =
                            // 913.64 gives a supply of 914 and a vat of 91, so the two parts
                            // always add back up to the original amount.
                            dSup1             = Math.Round(dmis / 1.1, MidpointRounding.AwayFromZero);
                            dTax              = dmis - dSup1;
                            dr["sup_tax"] = dSup1;
                            dr["vat"]     = dTax;
                        }
                        else
                        {
                            // Under any other tax type setting the whole amount goes to sup_notax,
                            // and sup_tax and vat are left unchanged.
                            dSup1 = dmis;
                            dr["sup_notax"] = dSup1;
                        }
                    }

                    // rcode 0 always prints a separator line, whatever rep_type says. The rep_type
                    // branches are reached only for non-zero rcode.
                    if (int.Parse(dr1["rcode"].ToString()) == 0)
                    {
                        PrintSplitLisnes();
                    }
                    else if (int.Parse(dr1["rep_type"].ToString()) == 0 || int.Parse(dr1["rep_type"].ToString()) == 5)
                    {
                        // rep_type 5 rows print only when AddonPointManage is on, while rep_type 0
                        // rows always print.
                        if (GVar.ConfigDB.AddonPointManage || GMod.ConvertToInt(dr1["rep_type"].ToString()) != 5)
                        {
                            // data_type 0 prints the alias, a space and the raw column text. Any
                            // other data_type treats the column as a number, formats it as "#,##0"
                            // and right-aligns it to the line width.
                            if (int.Parse(dr1["data_type"].ToString()) == 0)
                            {
                                strRcpt = dr1["rep_alias"].ToString() + " " + dr[dr1["rep_col"].ToString()].ToString();
                                
                                // Clearing the wrap buffers here means a doubleline row never
                                // shows pieces left over from an earlier row, even if SetJuso is
                                // not reached for it.
                                if (dr1["doublelineyn"].ToString() == "1")
                                {
                                    strRcpt1 = string.Empty;
                                    strRcpt2 = string.Empty;
                                    strRcpt3 = string.Empty;
                                }
                            }
                            else
                            {
                                // Example with width 42, a 10-wide alias and the value 12345:
                                // strComp is "12,345", iLastLen is 32, and the padded value fills
                                // the line to exactly 42 columns.
                                strRcpt     = dr1["rep_alias"].ToString();
                                strComp     = string.Format("{0:#,##0}", double.Parse(dr[dr1["rep_col"].ToString()].ToString()));
                                // Width comes from StringUtil.GetKoreanLength rather than Length,
                                // because that measure is what keeps the value column aligned when
                                // the alias has Korean text.
                                iKorLen     = StringUtil.GetKoreanLength(strRcpt);
                                iLastLen    = m_iTotalLength - iKorLen;
                                
                                // Big-font rows give up one more column, so in the example above
                                // the value is padded to 31 instead of 32.
                                if (int.Parse(dr1["bigfontyn"].ToString()) == 1)
                                {
                                    iLastLen -= 1;
                                }
                                
                                // PadLeft does not shorten a longer string, so an amount wider
                                // than iLastLen pushes the line past the width.
                                strRcpt += strComp.PadLeft(iLastLen, ' ');
                            }

                            #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                            // Drive mode chooses the row layout by font flag and by whether the
                            // measured width fits. The serial branch below chooses only by
                            // doublelineyn.
                            if (m_bPrintDriveTypeYn)
                            {
                                // bigfontyn 0 passes false as the ninth Border argument, and the
                                // big-font branch passes true there. Both branches are otherwise
                                // identical.
                                if (int.Parse(dr1["bigfontyn"].ToString()) == 0)
                                {
                                    // A line that fits the width takes one row whatever
                                    // doublelineyn says.
                                    if (StringUtil.GetKoreanLength(strRcpt) <= m_iTotalLength)
                                    {
                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                        m_ih++;
                                    }
                                    else
                                    {
                                        // An over-long doubleline row is split by SetJuso into up
                                        // to three pieces of the line width, and only the
                                        // non-empty pieces are added, each as one row.
                                        if (dr1["doublelineyn"].ToString() == "1")
                                        {
                                            // SetJuso fills all three out parameters, so a piece
                                            // it leaves empty is skipped and does not leave a
                                            // blank row.
                                            SetJuso(strRcpt, m_iTotalLength, out strRcpt1, out strRcpt2, out strRcpt3);

                                            if (strRcpt1 != "")
                                            {
                                                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt1, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                m_ih++;
                                            }

                                            if (strRcpt2 != "")
                                            {
                                                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt2, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                m_ih++;
                                            }

                                            if (strRcpt3 != "")
                                            {
                                                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt3, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                m_ih++;
                                            }
                                        }
                                        else
                                        {
                                            // An over-long row without doubleline becomes one
                                            // double-height border, and m_ih advances twice so the
                                            // next row starts below it.
                                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                            m_ih++;
                                            m_ih++;
                                        }
                                    }
                                }
                                else
                                {
                                    // Big-font variant of the same three cases: a row that fits, a
                                    // doubleline split, and a double-height row.
                                    if (StringUtil.GetKoreanLength(strRcpt) <= m_iTotalLength)
                                    {
                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, true, false, false, true, true));
                                        m_ih++;
                                    }
                                    else
                                    {
                                        if (dr1["doublelineyn"].ToString() == "1")
                                        {
                                            SetJuso(strRcpt, m_iTotalLength, out strRcpt1, out strRcpt2, out strRcpt3);

                                            if (strRcpt1 != "")
                                            {
                                                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt1, m_CMainColor, 20 * 0.6d, TextAlignment.Left, true, false, false, true, true));
                                                m_ih++;
                                            }

                                            if (strRcpt2 != "")
                                            {
                                                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt2, m_CMainColor, 20 * 0.6d, TextAlignment.Left, true, false, false, true, true));
                                                m_ih++;
                                            }

                                            if (strRcpt3 != "")
                                            {
                                                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt3, m_CMainColor, 20 * 0.6d, TextAlignment.Left, true, false, false, true, true));
                                                m_ih++;
                                            }
                                        }
                                        else
                                        {
                                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, true, false, false, true, true));
                                            m_ih++;
                                            m_ih++;
                                        }
                                    }
                                }
                            }
                            else   // ======== 올인원이 아닌경우 ======== //
                            {
                                // On the serial port a doubleline row is always passed through
                                // SetJuso, even when it would fit. Other rows go out as one
                                // PrintDrawText call, and the third flag is true only for big
                                // font.
                                if (int.Parse(dr1["bigfontyn"].ToString()) == 0)
                                {
                                    // SetJuso's pieces are printed in order, and an empty piece is
                                    // not printed.
                                    if (dr1["doublelineyn"].ToString() == "1")
                                    {
                                        SetJuso(strRcpt, m_iTotalLength, out strRcpt1, out strRcpt2, out strRcpt3);

                                        if (strRcpt1 != "")
                                        {
                                            ModSerialPrint.PrintDrawText(strRcpt1, false, false, true);
                                        }

                                        if (strRcpt2 != "")
                                        {
                                            ModSerialPrint.PrintDrawText(strRcpt2, false, false, true);
                                        }

                                        if (strRcpt3 != "")
                                        {
                                            ModSerialPrint.PrintDrawText(strRcpt3, false, false, true);
                                        }
                                    }
                                    else
                                    {
                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                    }
                                }
                                else
                                {
                                    // Same split for big font, with the third PrintDrawText flag
                                    // set to true on every piece.
                                    if (dr1["doublelineyn"].ToString() == "1")
                                    {
                                        SetJuso(strRcpt, m_iTotalLength, out strRcpt1, out strRcpt2, out strRcpt3);

                                        if (strRcpt1 != "")
                                        {
                                            ModSerialPrint.PrintDrawText(strRcpt1, false, true, true);
                                        }

                                        if (strRcpt2 != "")
                                        {
                                            ModSerialPrint.PrintDrawText(strRcpt2, false, true, true);
                                        }

                                        if (strRcpt3 != "")
                                        {
                                            ModSerialPrint.PrintDrawText(strRcpt3, false, true, true);
                                        }
                                    }
                                    else
                                    {
                                        ModSerialPrint.PrintDrawText(strRcpt, false, true, true);
                                    }
                                }
                            }

                            #endregion
                        }
                    }
                    else
                    {
                        // rep_type values 1 to 4 choose the product list, general info, VAN data
                        // and memo blocks. Any other value prints nothing for the row.
                        int i1 = int.Parse(dr1["rep_type"].ToString());

                        switch (i1)
                        {
                            // 상품리스트
                            case 1:
                                // The header is laid out in the same four column widths the item
                                // rows use: prod_length, qty_length, price_lenght and
                                // total_lenght, read from the layout row by those exact names.
                                strRcpt = KorPad(Properties.Resources.Str02455, int.Parse(dr1["prod_length"].ToString()), false);
                                strRcpt += KorPad(Properties.Resources.Str00092, int.Parse(dr1["qty_length"].ToString()), true);
                                // The price column is filled with spaces in both the header and
                                // the item rows, so the line keeps its width and no unit price is
                                // shown.
                                strRcpt += KorPad("    ", int.Parse(dr1["price_lenght"].ToString()), true);
                                strRcpt += KorPad(Properties.Resources.Str00442, int.Parse(dr1["total_lenght"].ToString()), true);

                                #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                if (m_bPrintDriveTypeYn)
                                {
                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                    m_ih++;

                                    // A dash line of exactly m_iTotalLength characters separates
                                    // the header from the items, for example 42 dashes in drive
                                    // mode.
                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "-".PadLeft(m_iTotalLength, '-'), m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                    m_ih++;
                                }
                                else
                                {
                                    ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                    ModSerialPrint.PrintDrawText("-".PadLeft(m_iTotalLength, '-'), false, false, true);
                                }

                                #endregion

                                // Each item row produces one line, and a second line follows when
                                // the discount display applies. An empty dtRactD leaves only the
                                // header and the dash line.
                                for (int j = 0; j < dtRactD.Rows.Count; j++)
                                {
                                    drD      = dtRactD.Rows[j];
                                    strRcpt1 = "";
                                    // The product name gets its pnorm value in parentheses when
                                    // pnorm is not empty, e.g. "Cola" and "500ml" give
                                    // "Cola(500ml)", before KorPad fits it to prod_length.
                                    strRcpt1 += drD["pname"].ToString();
                                    
                                    if (drD["pnorm"].ToString() != "")
                                    {
                                        strRcpt1 = strRcpt1 + "(" + drD["pnorm"].ToString() + ")";
                                    }

                                    // qty and real_amt are parsed from their text, so a null
                                    // column gives an empty string that double.Parse rejects.
                                    dQty     = double.Parse(drD["qty"].ToString());
                                    dAmt     = double.Parse(drD["real_amt"].ToString());
                                    strRcpt  = KorPad(strRcpt1, int.Parse(dr1["prod_length"].ToString()), false);
                                    // Example: qty 2 and real_amt 15000 become "2" right-aligned
                                    // in qty_length and "15,000" right-aligned in total_lenght.
                                    strRcpt += string.Format("{0:#,##0}", dQty).PadLeft(int.Parse(dr1["qty_length"].ToString()), ' ');
                                    strRcpt += "".PadLeft(int.Parse(dr1["price_lenght"].ToString()), ' ');
                                    strRcpt += string.Format("{0:#,##0}", dAmt).PadLeft(int.Parse(dr1["total_lenght"].ToString()), ' ');

                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                    if (m_bPrintDriveTypeYn)
                                    {
                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                        m_ih++;
                                    }
                                    else
                                    {
                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                    }

                                    #endregion
                                    
                                    // The setting is stored as text and compared with
                                    // true.ToString(), so only the exact string "True" turns on
                                    // the discount line.
                                    if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_할인표시", false.ToString()) == true.ToString())
                                    {
                                        // The dc column is unboxed straight to double, so it must
                                        // hold a double value. An item with zero discount gets no
                                        // discount line.
                                        if ((double)drD["dc"] != 0)
                                        {
                                            strRcpt  = "";
                                            strRcpt  = KorPad(Properties.Resources.Str02179, int.Parse(dr1["prod_length"].ToString()), false);
                                            strRcpt += "".PadLeft(int.Parse(dr1["qty_length"].ToString()), ' ');
                                            strRcpt += "".PadLeft(int.Parse(dr1["price_lenght"].ToString()), ' ');
                                            strRcpt += string.Format("{0:#,##0}", (double)drD["dc"]).PadLeft(int.Parse(dr1["total_lenght"].ToString()), ' ');

                                            #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                            if (m_bPrintDriveTypeYn)
                                            {
                                                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                m_ih++;
                                            }
                                            else
                                            {
                                                ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                            }

                                            #endregion
                                        }
                                    }
                                }
                                break;
                            // 일반정보
                            case 2:
                                // General info: the line is chosen by rcode, and the font flag of
                                // the layout row decides how it is output below.
                                switch (int.Parse(dr1["rcode"].ToString()))
                                {
                                    case 6:
                                        // rcode 6 prints the alias followed by the logged-in
                                        // user's name.
                                        strRcpt = dr1["rep_alias"].ToString() + " " + GVar.LoginUser.UserName;
                                        break;
                                    case 10:
                                        // rcode 10 prints the alias and the current time as
                                        // "yyyy-MM-dd HH:mm:ss". When POS_Name is set, its value
                                        // is added in parentheses and the whole line is passed
                                        // through KorPad to the line width.
                                        strRcpt = Properties.Settings.Default.POS_Name;
                                        if (strRcpt != "")
                                        {
                                            strRcpt = KorPad(dr1["rep_alias"].ToString() + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " (" + strRcpt + ")", m_iTotalLength, false);
                                        }
                                        else
                                        {
                                            strRcpt = dr1["rep_alias"].ToString() + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        }
                                        break;
                                    case 14:
                                        // rcode 14 right-aligns the unpaid balance and rcode 24
                                        // the balance amount from GetBaln, using the same width
                                        // arithmetic as numeric label/value lines. Without
                                        // matching receipt_d rows both show "0".
                                        strRcpt     = dr1["rep_alias"].ToString();
                                        strComp     = string.Format("{0:#,##0}", dBalanceUnPaid);
                                        iKorLen     = StringUtil.GetKoreanLength(strRcpt);
                                        iLastLen    = m_iTotalLength - iKorLen;
                                        strRcpt    += strComp.PadLeft(iLastLen, ' ');
                                        break;
                                    case 24:
                                        strRcpt     = dr1["rep_alias"].ToString();
                                        strComp     = string.Format("{0:#,##0}", dBalanceAmt);
                                        iKorLen     = StringUtil.GetKoreanLength(strRcpt);
                                        iLastLen    = m_iTotalLength - iKorLen;
                                        strRcpt    += strComp.PadLeft(iLastLen, ' ');
                                        break;
                                }

                                #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                if (m_bPrintDriveTypeYn)
                                {
                                    if (int.Parse(dr1["bigfontyn"].ToString()) == 0)
                                    {
                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                        m_ih++;
                                    }
                                    else
                                    {
                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, true, false, false, true, true));
                                        m_ih++;
                                    }
                                }
                                else
                                {
                                    if (int.Parse(dr1["bigfontyn"].ToString()) == 0)
                                    {
                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                    }
                                    else
                                    {
                                        ModSerialPrint.PrintDrawText(strRcpt, false, true, true);
                                    }
                                }

                                #endregion

                                break;
                            // VAN 영역
                            case 3:
                                // VAN block: rcode 28 prints approval details, rcode 29 prints one
                                // of two texts chosen by amount, and rcode 30 prints a barcode.
                                switch (int.Parse(dr1["rcode"].ToString()))
                                {
                                    case 28:
                                        // Approval details print only for a non-zero
                                        // m_iReceipType, when this is not a reprint, when
                                        // ModVan.m_dbRowVanIn is present, and when its sno is
                                        // non-empty. Otherwise the row prints nothing.
                                        if (m_iReceipType > 0 && !m_bRePrintYN && ModVan.m_dbRowVanIn != null)
                                        {
                                            if (ModVan.m_dbRowVanIn["sno"].ToString() != "") {
                                                // cashtype 0 takes the card-style block, which reads
                                                // memcom and memno from ModVan.m_dbRowVanOut. Any
                                                // other cashtype takes the block below it. Each
                                                // value goes out as a resource label, a space and
                                                // the value.
                                                if (int.Parse(ModVan.m_dbRowVanIn["cashtype"].ToString()) == 0)
                                                {
                                                    PrintSplitLisnes();

                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, string.Format("<{0}>", Properties.Resources.Str02498), m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(string.Format("<{0}>", Properties.Resources.Str02498), false, false, true);
                                                    }

                                                    #endregion

                                                    PrintSplitLisnes();

                                                    strRcpt  = "";
                                                    // Every line of this block is built into strRcpt and
                                                    // then sent to whichever output is active. Each line
                                                    // is reset first so no text carries over from an
                                                    // earlier line.
                                                    strRcpt  = Properties.Resources.Str02506 + " " + ModVan.m_dbRowVanIn["sno"].ToString();

                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                    }

                                                    #endregion

                                                    strRcpt  = "";
                                                    strRcpt  = Properties.Resources.Str09072 + " " + ModVan.m_dbRowVanOut["memcom"].ToString();

                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                    }

                                                    #endregion

                                                    strRcpt  = "";
                                                    strRcpt  = Properties.Resources.Str09073 + " " + ModVan.m_dbRowVanOut["memno"].ToString();

                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                    }

                                                    #endregion

                                                    strRcpt  = "";
                                                    strRcpt  = Properties.Resources.Str02658 + " " + string.Format("{0:#,##0}", double.Parse(ModVan.m_dbRowVanIn["price"].ToString()));

                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                    }

                                                    #endregion

                                                    strRcpt  = "";

                                                    // allot "00" or empty selects Str09074. Otherwise
                                                    // the number is parsed to drop leading zeros, so
                                                    // "03" becomes "3" followed by Str09075.
                                                    if (ModVan.m_dbRowVanIn["allot"].ToString() == "00" || ModVan.m_dbRowVanIn["allot"].ToString() == "")
                                                    {
                                                        strRcpt = Properties.Resources.Str09074;
                                                    }
                                                    else
                                                    {
                                                        strRcpt = (int.Parse(ModVan.m_dbRowVanIn["allot"].ToString()).ToString() + Properties.Resources.Str09075);
                                                    }

                                                    strRcpt  = Properties.Resources.Str02671 + " " + strRcpt;

                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                    }

                                                    #endregion

                                                    strRcpt  = "";
                                                    strRcpt  = Properties.Resources.Str02529 + " " + ModVan.m_dbRowVanIn["agreeno"].ToString();

                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                    }

                                                    #endregion
                                                    
                                                    // The copy label is printed only when "POS_카드영수증구분"
                                                    // is "True". The label comes from the first counter
                                                    // above zero, checked in the order 01, 02, 03.
                                                    if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_카드영수증구분", false.ToString()) == true.ToString())
                                                    {
                                                        strRcpt = "";
                                                        
                                                        // The counters are decremented at the end of each
                                                        // copy, so the label changes across copies. With
                                                        // counts 1, 1, 0 the first copy gets Str09084, the
                                                        // second Str09085, and any later copy gets none.
                                                        if (m_iCopies_CardType01 > 0)
                                                        {
                                                            strRcpt = Properties.Resources.Str09084;
                                                        }
                                                        else if (m_iCopies_CardType02 > 0)
                                                        {
                                                            strRcpt = Properties.Resources.Str09085;
                                                        }
                                                        else if (m_iCopies_CardType03 > 0)
                                                        {
                                                            strRcpt = Properties.Resources.Str09086;
                                                        }

                                                        if (strRcpt != "")
                                                        {
                                                            #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                            if (m_bPrintDriveTypeYn)
                                                            {
                                                                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Center, false, false, false, true, true));
                                                                m_ih++;
                                                            }
                                                            else
                                                            {
                                                                // On the serial port the label is padded on the
                                                                // right to 15 characters. In drive mode it is
                                                                // centred instead.
                                                                strRcpt = strRcpt.PadRight(15, ' ');
                                                                ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                            }

                                                            #endregion
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // cashtype 1, 2 or 3 each pick a different heading
                                                    // line. Other non-zero values leave strRcpt as it
                                                    // was before this row.
                                                    PrintSplitLisnes();

                                                    // cashtype is parsed again for each comparison, so a
                                                    // non-numeric value throws at the first int.Parse.
                                                    if (int.Parse(ModVan.m_dbRowVanIn["cashtype"].ToString()) == 1)
                                                    {
                                                        strRcpt = Properties.Resources.Str09087;
                                                    }
                                                    else if (int.Parse(ModVan.m_dbRowVanIn["cashtype"].ToString()) == 2)
                                                    {
                                                        strRcpt = Properties.Resources.Str09088;
                                                    }
                                                    else if (int.Parse(ModVan.m_dbRowVanIn["cashtype"].ToString()) == 3)
                                                    {
                                                        strRcpt = Properties.Resources.Str09089;
                                                    }

                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                    }

                                                    #endregion

                                                    PrintSplitLisnes();

                                                    strRcpt  = "";
                                                    strRcpt  = Properties.Resources.Str09080 + " " + ModVan.m_dbRowVanIn["sno"].ToString();
                                                    
                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                    }

                                                    #endregion

                                                    strRcpt  = "";
                                                    strRcpt  = Properties.Resources.Str02529 + " " + ModVan.m_dbRowVanIn["agreeno"].ToString();
                                                    
                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 11d, TextAlignment.Left, false, false, false, true, true));
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                    }

                                                    #endregion

                                                    strRcpt   = "";
                                                    strRcpt   = Properties.Resources.Str02625 + " " + string.Format("{0:#,##0}", double.Parse(ModVan.m_dbRowVanIn["price"].ToString()));

                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                    }

                                                    #endregion

                                                    strRcpt  = "";
                                                    strRcpt  = Properties.Resources.Str09076 + " " + ModVan.m_dbRowVanOut["memcom"].ToString();

                                                    #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                                    if (m_bPrintDriveTypeYn)
                                                    {
                                                        // In drive mode an over-wide memcom line becomes one
                                                        // double-height row with two m_ih increments. The
                                                        // serial path prints it as a single line.
                                                        if (StringUtil.GetKoreanLength(strRcpt) <= m_iTotalLength)
                                                        {
                                                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                            m_ih++;
                                                        }
                                                        else
                                                        {
                                                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                            m_ih++;
                                                            m_ih++;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                    }

                                                    #endregion
                                                }
                                            }
                                        }
                                        break;
                                    case 29:
                                        strRcpt  = "";

                                        // The comparison uses card_amount from the summary row:
                                        // above 50000 it prints Str09090, and 50000 or less prints
                                        // Str09091.
                                        if (double.Parse(dtSum.Rows[0]["card_amount"].ToString()) > 50000)
                                        {
                                            strRcpt = Properties.Resources.Str09090;
                                        }
                                        else
                                        {
                                            strRcpt = Properties.Resources.Str09091;
                                        }

                                        #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========

                                        if (m_bPrintDriveTypeYn)
                                        {
                                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                            m_ih++;
                                        }
                                        else
                                        {
                                            ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                        }

                                        #endregion

                                        break;
                                    case 30:
                                        // The barcode for dealnum goes out only on the serial
                                        // printer. Drive pages get no line for rcode 30.
                                        if (!m_bPrintDriveTypeYn)
                                        {
                                            strRcpt = dtSum.Rows[0]["dealnum"].ToString();
                                            // The numeric arguments are passed to PrintBarCode
                                            // unchanged. What they set depends on PrintBarCode.
                                            ModSerialPrint.PrintBarCode(strRcpt, -1, 2, 60, 2);
                                        }
                                        break;
                                }
                                break;
                            // 메세지
                            case 4:
                                // Memo rows print nothing, not even the separator, when the
                                // trimmed memo is empty.
                                strRcpt     = dr1["memo"].ToString().Trim();

                                if (strRcpt != "")
                                {
                                    PrintSplitLisnes();

                                    // Line breaks are turned into '|' before the split, so a
                                    // literal '|' in the memo also starts a new line. "A\r\nB|C"
                                    // prints as three lines.
                                    strRcpt  = strRcpt.Replace("\r\n", "|");
                                    string[] strTokens = strRcpt.Split('|');

                                    if (strTokens.Length > 0)
                                    {
                                        for (var s = 0; s < strTokens.Length; s++)
                                        {
                                            strRcpt = strTokens[s];

                                            #region ==========  올인원 무인선불 기기일경우 Drive 창에 영수증 정보를 추가해준다 ==========
                                
                                            if (m_bPrintDriveTypeYn)
                                            {
                                                // In drive mode a memo line wider than
                                                // m_iTotalLength gets one double-height row instead
                                                // of being split.
                                                if (StringUtil.GetKoreanLength(strRcpt) <= m_iTotalLength)
                                                {
                                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                    m_ih++;
                                                }
                                                else
                                                {
                                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, strRcpt, m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                                                    m_ih++;
                                                    m_ih++;
                                                }
                                            }
                                            else
                                            {
                                                // On the serial port a line that fits is printed as
                                                // it is. A longer one prints in two parts.
                                                if (StringUtil.GetKoreanLength(strRcpt) <= m_iTotalLength)
                                                {
                                                    ModSerialPrint.PrintDrawText(strRcpt, false, false, true);
                                                }
                                                else
                                                {
                                                    // The first part is KorPad of the line at the full
                                                    // width. The second part is what is left after that
                                                    // text is removed from the line, printed on its own
                                                    // line.
                                                    strRcpt1 = KorPad(strRcpt, m_iTotalLength, false);
                                                    ModSerialPrint.PrintDrawText(strRcpt1, false, false, true);
                                                    ModSerialPrint.PrintDrawText(strRcpt.Replace(strRcpt1, ""), false, false, true);
                                                }
                                            }

                                            #endregion                                
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }

                // Each copy ends with blank lines: 4 on the serial port and 2 in drive mode, plus
                // the "POS_하단여백" setting (0 when unset or not a number). Serial copies are then
                // closed with PrintEnd.
                if (m_bPrintDriveTypeYn == false)
                {
                    // The loop limit is evaluated again on each pass, reading the setting every
                    // time. With a setting of 3, seven blank lines are printed.
                    for (int i = 0; i < 4 + GMod.ConvertToInt(GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_하단여백", "0")); i++)
                    {
                        ModSerialPrint.PrintDrawText(" ", false, false, true);
                    }

                    ModSerialPrint.PrintEnd();
                }
                else
                {
                    // The drive blank rows advance m_ih like any other row, so the bottom margin
                    // adds to the page height.
                    for (int i = 0; i < 2 + GMod.ConvertToInt(GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_하단여백", "0")); i++)
                    {
                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "  ", m_CMainColor, 20 * 0.6d, TextAlignment.Left, false, false, false, true, true));
                        m_ih++;
                    }
                }

                // Exactly one counter, the first that is above zero, is decremented per copy. This
                // is what moves the card-copy label forward for the next copy.
                if (m_iCopies_CardType01 > 0)
                {
                    m_iCopies_CardType01--;
                }
                else if (m_iCopies_CardType02 > 0)
                {
                    m_iCopies_CardType02--;
                }
                else if (m_iCopies_CardType03 > 0)
                {
                    m_iCopies_CardType03--;
                }
            }

            // Output is finished once after all copies. Drive mode draws the built pages and shows
            // the window through ShowDialog; serial mode closes the port opened before the loop.
            if (m_bPrintDriveTypeYn)
            {
                m_wnd.DrawPage();
                m_wnd.ShowDialog();
            }
            else
            {
                ModSerialPrint.ClosePortSerial();
            }
        }
    }
}
