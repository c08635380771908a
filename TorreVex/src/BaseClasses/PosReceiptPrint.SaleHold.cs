/*
 * Prints a held sale (looked up by hold number) as a receipt, either as drawn pages in a preview
 * window or as text lines sent to a serial receipt printer. PrintSaleHold loads the held rows with
 * GetSaleHoldData and copies the POS receipt layout from GetReceiptType into the 12-row template
 * built by InitSaleHoldPrintTypeColumn. It then works out the line width and margins from settings
 * and opens the output. For each requested copy it walks the layout rows to emit header, item,
 * discount and total lines. All output goes through the class's shared static fields (m_wnd, m_ih,
 * m_iTotalLength, m_x, m_y and the rest), so calls must not overlap.
 */
using System;   
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using MjLib;
using MjWpfControls;
using System.Windows.Controls;
using System.Windows.Documents;
using MjLib.DB;

namespace TorreVex.BaseClasses
{
    public static partial class PosReceiptPrint 
    {
        #region [보류건] 보류건 인쇄

        /// <summary>
        /// 보류건 인쇄
        /// </summary>
        /// <param name="holdNo">보류번호</param>
        /// <param name="win"></param>
        /// <param name="printCount"></param>
        public static void PrintSaleHold(string holdNo, Window win, int printCount)
        {
            // dt holds the held-sale rows. Every row is printed as an item line, and row 0 also
            // supplies the header and summary values. dt2 is the configured receipt layout, and
            // dt4 is the working layout that the print loops read.
            DataTable dt = null;
            DataTable dt2 = null;
            DataTable dt4 = null;
            string str0 = string.Empty;
            string str1 = string.Empty;
            string str2 = string.Empty;
            string str3 = string.Empty;
            int i;
            string sItem = string.Empty;
            // dCnt, dPrice and dAmt are refilled from each item row before being formatted into
            // the quantity, price and amount columns.
            double dCnt, dPrice, dAmt;
            // iLinePrint takes the item layout row's bigfontyn value, which for item rows chooses
            // which product code (none, code1 or code2) is put in front of the name.
            int iLinePrint = 0;

            // The receipt state is reset before any data is read, so an early return below leaves
            // the shared fields freshly initialised.
            m_iReceipt = 1;
            InitReceipt();

            // Loads the held sale for holdNo. If there are no rows the method stops before any
            // printer port or preview window is touched.
            dt = GetSaleHoldData(holdNo);

            // The check here covers both a missing table and an empty one, so dt.Rows[0] further
            // down always has a row to read.
            if (dt == null || dt.Rows.Count == 0)
            {
                // Both the message and the return happen before the serial port is opened, so no
                // ClosePortSerial is needed on this path.
                MessageBox.Show(Properties.Resources.Str09069, Properties.Resources.Str01055);
                return;
            }

            //dt4은 포스에 환경설정된 영수증 내용을 담는다.
            dt2 = GetReceiptType().Copy();
            // The template from InitSaleHoldPrintTypeColumn has typed int columns. The (int) casts
            // on prod_length, qty_length, price_lenght and total_lenght further down depend on
            // this.
            dt4 = InitSaleHoldPrintTypeColumn();

            // The loop bound is dt4's 12 template rows, so only the first 12 configured layout
            // rows are used, in the same order. Because the copy also takes rep_col, the preset
            // rep_col values in the template are replaced whenever the matching settings row is
            // present.
            for (int iRow = 0; iRow < dt4.Rows.Count; iRow++)
            {
                DataRow dr = dt4.Rows[iRow];

                DataRow dr2 = dt2.Rows[iRow];
                if (dr2 != null)
                {
                    dr["rcode"] = dr2["rcode"];
                    dr["rep_name"] = dr2["rep_name"];
                    dr["rep_alias"] = dr2["rep_alias"];
                    dr["rep_col"] = dr2["rep_col"];
                    dr["rep_type"] = dr2["rep_type"];
                    dr["data_type"] = dr2["data_type"];
                    dr["prod_length"] = dr2["prod_length"];
                    dr["qty_length"] = dr2["qty_length"];
                    dr["price_lenght"] = dr2["price_lenght"];
                    dr["total_lenght"] = dr2["total_lenght"];
                    dr["bigfontyn"] = dr2["bigfontyn"];
                    dr["memo"] = dr2["memo"];
                    dr["total_length"] = dr2["total_length"];
                    dr["doublelineyn"] = dr2["doublelineyn"];
                }
            }

            if (dt4.Rows.Count > 0)
            {
                // The template always has 12 rows, so row 0 exists and its total_length starts the
                // line-width calculation.
                m_iTotalLength = GMod.ConvertToInt(dt4.Rows[0]["total_length"].ToString());
            }

            // The width is decided by later rules overriding earlier ones. First comes the
            // configured value, then 42 if that value is 0, then 48 for the KSNET terminal case or
            // for VAN values 4, 5 and 7, and finally 42 whenever drive-type printing is on. For
            // example, a configured width of 40 with POS_Van 5 becomes 48, but only while
            // m_bPrintDriveTypeYn is false.
            if (m_iTotalLength == 0)
            {
                m_iTotalLength = 42;
            }

            if (Properties.Settings.Default.POS_Van == 0 && Properties.Settings.Default.POS_KsnetTermianl == 1 && Properties.Settings.Default.POS_Ksnet1030 == 0 && Properties.Settings.Default.POS_PrintYn == true)
            {
                m_iTotalLength = 48;
            }
            else if (Properties.Settings.Default.POS_Van == 4 || Properties.Settings.Default.POS_Van == 5 || Properties.Settings.Default.POS_Van == 7)//스마트로
            {
                m_iTotalLength = 48;
            }

            if (m_bPrintDriveTypeYn == true)
            {
                m_iTotalLength = 42;
            }

            if (dt4 == null)
            {
                System.Windows.MessageBox.Show(Properties.Resources.Str09070, Properties.Resources.Str01055);
                return;
            }

            if (dt4.Rows.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Str09071, Properties.Resources.Str01055);
                return;
            }

            // m_x and m_y are passed as the first two Border arguments on every drawn row. A
            // receipt printer setting whose name contains both "SRP" and "350" moves them from 3
            // to 2.
            m_x = 3;
            m_y = 3;

            if (Properties.Settings.Default.Printer_PosReceipt != string.Empty && Properties.Settings.Default.Printer_PosReceipt.Contains("SRP") && Properties.Settings.Default.Printer_PosReceipt.Contains("350"))
            {
                m_x = 2;
                m_y = 2;
            }

            // m_w is the width passed to Border for most rows: 60 when PrintControl is 100,
            // otherwise 67. m_h is the height of one row, and taller rows use a multiple of it.
            if (Properties.Settings.Default.PrintControl == 100)
            {
                m_w = 60;
            }
            else
            {
                m_w = 67;
            }
            m_h = 4;

            // The title line is the first held row's c_comp_name with a fixed suffix. It opens
            // every copy.
            str0 = dt.Rows[0]["c_comp_name"].ToString() + " 보류건";

            // The output target is chosen once here. Drive mode prepares the preview window
            // through InitDrivePrint, and serial mode opens the port and stops quietly if opening
            // fails. Every later branch tests m_bPrintDriveTypeYn again to stay on the same
            // target.
            if (m_bPrintDriveTypeYn)
            {
                InitDrivePrint(win);
            }
            else
            {
                //포트 시리얼 오픈
                if (ModSerialPrint.OpenPortSerial() == false)
                {
                    return;
                }
            }

            // Each pass of this loop produces one full copy. In drive mode each copy is a separate
            // page index k. In serial mode each copy is bracketed by PrintInit and PrintEnd.
            for (int k = 0; k < printCount; k++)
            {
                m_iCopyCheck = k;

                if (m_bPrintDriveTypeYn)
                {
                    // The vertical cursor restarts for each page. Each row is placed at m_y +
                    // m_ih_base * m_ih, so with m_y 3 and m_ih_base 4 the row at m_ih 2 lands at
                    // 11. Every AddBorder is followed by m_ih++ so the next row goes below it.
                    m_ih_base = 4;
                    m_ih = 0;
                    m_wnd.pageCanvas.Children.Clear();
                    m_wnd.Document.CurrentPageIndex = k;
                    Canvas page = m_wnd.Document.CurrentPage;

                    // The drawn header is a blank row, then the title in a double-height box that
                    // takes two cursor steps, then another blank row: four steps in all before the
                    // layout rows begin.
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "", m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                    m_ih++;

                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, str0, m_CMainColor, 21, TextAlignment.Center, false, false, false, true, true, ""));
                    m_ih++;
                    m_ih++;

                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "", m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                    m_ih++;
                }
                else
                {
                    ModSerialPrint.PrintInit();

                    ModSerialPrint.PrintDrawText(str0, true, true, true);
                    ModSerialPrint.PrintDrawText(" ", true, true, true);
                }

                // str5 is the working buffer for whichever line is being built. str6 holds the
                // formatted amount for summary rows. Both are cleared at the start of each copy.
                string str5 = "";
                string str6 = "";

                // 영수증 인쇄                
                DataRow dr3 = dt.Rows[0];              
                for (int i2 = 0; i2 < dt4.Rows.Count; i2++)
                {
                    DataRow dr4 = dt4.Rows[i2];

                    // Split-line layout rows emit a separator through PrintSplitLisnes and skip
                    // every rep_type check below.
                    if (Int32.Parse(dr4["rcode"].ToString()) == (int)ReceiptType.SplitLine)//간격줄 
                    {
                        PrintSplitLisnes();
                        continue;
                    }

                    // Header and summary rows are those with rep_type receipt or ReceiptPointCard.
                    // Point-card rows are dropped when the point add-on is off in the config.
                    if (Int32.Parse(dr4["rep_type"].ToString()) == (int)RepType.receipt || Int32.Parse(dr4["rep_type"].ToString()) == (int)RepType.ReceiptPointCard)
                    {
                        if (GVar.ConfigDB.AddonPointManage == false && GMod.ConvertToInt(dr4["rep_type"].ToString()) == (int)RepType.ReceiptPointCard)//포인트 카드사용이 아니면
                        {
                            continue;
                        }

                        if (Int32.Parse(dr4["data_type"].ToString()) == (int)RepOption.Text)
                        {
                            // The alias is relabelled from the transaction-number label to the
                            // hold-number label. The change is written back into dt4, so the
                            // second and later copies find it already replaced.
                            if (dr4["rep_alias"].ToString().Contains("거래번호"))
                            {
                                dr4["rep_alias"] = dr4["rep_alias"].ToString().Replace("거래번호", "보류번호");
                            }
                            // Text rows print as the alias, a space, and the value from the held
                            // row's column named by rep_col.
                            str5 = dr4["rep_alias"].ToString() + " " + dr3[dr4["rep_col"].ToString()].ToString();

                            // Clearing str1 to str3 here means a double-line text row does not
                            // start from a previous row's split pieces before SetJuso fills them
                            // again.
                            if (dr4["doublelineyn"].ToString() == "1")
                            {
                                str1 = string.Empty;
                                str2 = string.Empty;
                                str3 = string.Empty;
                            }
                        }
                        else
                        {
                            // Numeric rows put the alias on the left and the amount right-aligned
                            // to the line width.
                            str5 = dr4["rep_alias"].ToString();
                            string sReptAlias = "";
                            sReptAlias = dr4["rep_col"].ToString();
                            // A rep_col of tot_amt is read from the tot_amt2 column of the held
                            // row instead.
                            if (sReptAlias.Equals("tot_amt"))
                            {
                                sReptAlias = "tot_amt2";
                            }

                            // The value is parsed as a double and formatted with thousands
                            // separators, for example 1234567 becomes "1,234,567".
                            str6 = string.Format("{0:#,##0}", double.Parse(dr3[sReptAlias].ToString()));
                            // The padding is what is left of the line after the alias. For
                            // example, an alias that StringUtil.GetKoreanLength reports as 10 wide
                            // on a 42-wide line leaves 32. A big-font row takes one more off (31),
                            // and the amount is left-padded to that count.
                            i = StringUtil.GetKoreanLength(str5);
                            i = m_iTotalLength - i;
                            if (Int32.Parse(dr4["bigfontyn"].ToString()) == 1)
                            {
                                i = i - 1;
                            }
                            str5 = str5 + str6.PadLeft(i, ' ');
                        }

                        // Drawn rows pick a layout by fit. A row no wider than the line takes one
                        // row. A wider double-line row is split by SetJuso into up to three rows,
                        // printing only the non-empty pieces. A long slip memo (rep_name 전표비고)
                        // gets a box tall enough for all its lines. Anything else gets a
                        // double-height box over two cursor steps.
                        if (m_bPrintDriveTypeYn)
                        {
                            if (Int32.Parse(dr4["bigfontyn"].ToString()) == 0)
                            {
                                if (StringUtil.GetKoreanLength(str5) <= m_iTotalLength)
                                {
                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str5, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                                    m_ih++;
                                }
                                else if (dr4["doublelineyn"].ToString() == "1")
                                {
                                    SetJuso(str5, m_iTotalLength, out str1, out str2, out str3);
                                    if (str1 != "")
                                    {
                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str1, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                                        m_ih++;
                                    }

                                    if (str2 != "")
                                    {
                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str2, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                                        m_ih++;
                                    }

                                    if (str3 != "")
                                    {
                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str3, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                                        m_ih++;
                                    }
                                }
                                else if (dr4["rep_name"].ToString() == "전표비고" && str5.Length > m_iTotalLength)
                                {
                                    // The memo height uses the plain character count. For example,
                                    // 100 characters on a 42-wide line gives Math.Ceiling(2.38) =
                                    // 3, so the box is m_h * 3 tall and the cursor moves three
                                    // rows.
                                    double maxline = Math.Ceiling(Convert.ToDouble(str5.Length) / Convert.ToDouble(m_iTotalLength));
                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * maxline, str5, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));

                                    for (int t = 0; t < maxline; t++)
                                    {
                                        m_ih++;
                                    }
                                }
                                else
                                {
                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, str5, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                                    m_ih++;
                                    m_ih++;
                                }
                            }
                            else
                            {
                                // Big-font rows follow the same fit rules. On these calls the
                                // first bool argument to Border is true, and a fitting row gets
                                // width m_w + 1.
                                if (StringUtil.GetKoreanLength(str5) <= m_iTotalLength)
                                {
                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w + 1, m_h, str5, m_CMainColor, 12, TextAlignment.Left, true, false, false, true, true, ""));
                                    m_ih++;
                                }
                                else if (dr4["doublelineyn"].ToString() == "1")
                                {
                                    SetJuso(str5, m_iTotalLength, out str1, out str2, out str3);
                                    if (str1 != "")
                                    {
                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str1, m_CMainColor, 12, TextAlignment.Left, true, false, false, true, true, ""));
                                        m_ih++;
                                    }

                                    if (str2 != "")
                                    {
                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str2, m_CMainColor, 12, TextAlignment.Left, true, false, false, true, true, ""));
                                        m_ih++;
                                    }

                                    if (str3 != "")
                                    {
                                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str3, m_CMainColor, 12, TextAlignment.Left, true, false, false, true, true, ""));
                                        m_ih++;
                                    }
                                }
                                else if (dr4["rep_name"].ToString() == "전표비고" && str5.Length > m_iTotalLength)
                                {
                                    double maxline = Math.Ceiling(Convert.ToDouble(str5.Length) / Convert.ToDouble(m_iTotalLength));
                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * maxline, str5, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));

                                    for (int t = 0; t < maxline; t++)
                                    {
                                        m_ih++;
                                    }
                                }
                                else
                                {
                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, str5, m_CMainColor, 12, TextAlignment.Left, true, false, false, true, true, ""));
                                    m_ih++;
                                    m_ih++;
                                }
                            }                          
                        }
                        else
                        {
                            // On the serial printer, card-number rows wider than the line are
                            // printed in two parts. The first part is KorPad's result at the line
                            // width, and the second is the rest of str5 once that part is removed.
                            // Other long rows use the SetJuso split when doublelineyn is 1.
                            if (Int32.Parse(dr4["bigfontyn"].ToString()) == 0)
                            {
                                if(Int32.Parse(dr4["rcode"].ToString()) == (int)ReceiptType.CardNum)
                                {
                                    if (StringUtil.GetKoreanLength(str5) <= m_iTotalLength)
                                    {
                                        ModSerialPrint.PrintDrawText(str5, false, false, true);
                                    }
                                    else
                                    {                                        
                                        string padText = KorPad(str5, m_iTotalLength, false);
                                        ModSerialPrint.PrintDrawText(padText, false, false, true);
                                        ModSerialPrint.PrintDrawText(str5.Replace(padText, ""), false, false, true);
                                    }
                                }
                                else if (dr4["doublelineyn"].ToString() == "1")
                                {
                                    SetJuso(str5, m_iTotalLength, out str1, out str2, out str3);
                                    if (str1 != "")
                                    {
                                        ModSerialPrint.PrintDrawText(str1, false, false, true);
                                    }

                                    if (str2 != "")
                                    {
                                        ModSerialPrint.PrintDrawText(str2, false, false, true);
                                    }

                                    if (str3 != "")
                                    {
                                        ModSerialPrint.PrintDrawText(str3, false, false, true);
                                    }
                                }
                                else
                                {
                                    ModSerialPrint.PrintDrawText(str5, false, false, true);
                                }
                            }
                            else
                            {
                                // The big-font serial branch mirrors the normal one but passes
                                // true as the second bool to PrintDrawText. A card number that
                                // fits is still sent with false there.
                                if (Int32.Parse(dr4["rcode"].ToString()) == (int)ReceiptType.CardNum)
                                {
                                    if (StringUtil.GetKoreanLength(str5) <= m_iTotalLength)
                                    {
                                        ModSerialPrint.PrintDrawText(str5, false, false, true);
                                    }
                                    else 
                                    {
                                        string padedText = KorPad(str5, m_iTotalLength, false);
                                        ModSerialPrint.PrintDrawText(padedText, false, true, true);
                                        ModSerialPrint.PrintDrawText(str5.Replace(padedText, ""), false, true, true);
                                    }                                 
                                }
                                else if (dr4["doublelineyn"].ToString() == "1")
                                {
                                    SetJuso(str5, m_iTotalLength, out str1, out str2, out str3);
                                    if (str1 != "")
                                    {
                                        ModSerialPrint.PrintDrawText(str1, false, true, true);
                                    }
                                    if (str2 != "")
                                    {
                                        ModSerialPrint.PrintDrawText(str2, false, true, true);
                                    }
                                    if (str3 != "")
                                    {
                                        ModSerialPrint.PrintDrawText(str3, false, true, true);
                                    }
                                }
                                else
                                {
                                    ModSerialPrint.PrintDrawText(str5, false, true, true);
                                }
                            }
                            
                        }
                    }
                    else if (Int32.Parse(dr4["rep_type"].ToString()) == (int)RepType.person)
                    {
                        continue;
                    }
                    else if (Int32.Parse(dr4["rep_type"].ToString()) == (int)RepType.item)
                    {
                        // For item rows the bigfontyn column is not a font flag. Its value 1 or 2
                        // puts code1 or code2 in parentheses in front of the name in the two-line
                        // layout.
                        iLinePrint = Int32.Parse(dr4["bigfontyn"].ToString());
                        double dTotal;
                        dTotal = 0;
                        // The four configured column widths are summed to check that they fit the
                        // line before the item header is built.
                        dTotal = GMod.ConvertToDouble(dr4["prod_length"].ToString()) + GMod.ConvertToDouble(dr4["qty_length"].ToString()) + GMod.ConvertToDouble(dr4["price_lenght"].ToString()) + GMod.ConvertToDouble(dr4["total_lenght"].ToString());

                        // In the KSNET terminal case, a total under 48 is replaced by 26+6+8+8 =
                        // 48. Otherwise a total over 42 is replaced by 20+6+8+8 = 42. Configured
                        // widths of 22+6+8+8 = 44, for example, become the 42 set. The new widths
                        // are written into dt4 and stay for later copies.
                        if (Properties.Settings.Default.POS_Van == 0 && Properties.Settings.Default.POS_KsnetTermianl == 1 && Properties.Settings.Default.POS_Ksnet1030 == 0 && Properties.Settings.Default.POS_PrintYn == true)
                        {
                            if (dTotal < 48)
                            {
                                dr4["prod_length"] = 26;
                                dr4["qty_length"] = 6;
                                dr4["price_lenght"] = 8;
                                dr4["total_lenght"] = 8;
                            }
                        }
                        else
                        {
                            if (dTotal > 42)
                            {
                                dr4["prod_length"] = 20;
                                dr4["qty_length"] = 6;
                                dr4["price_lenght"] = 8;
                                dr4["total_lenght"] = 8;
                            }
                        }

                        // The column header is made of four resource labels padded by KorPad to
                        // the column widths. The first is called with false and the other three
                        // with true. A separator follows the header on both targets.
                        str5 = KorPad(Properties.Resources.Str02455, (int)dr4["prod_length"], false);
                        str5 += KorPad(Properties.Resources.Str00092, (int)dr4["qty_length"], true);
                        str5 += KorPad(Properties.Resources.Str00087, (int)dr4["price_lenght"], true);
                        str5 += KorPad(Properties.Resources.Str00442, (int)dr4["total_lenght"], true);

                        if (m_bPrintDriveTypeYn)
                        {
                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str5, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                            m_ih++;
                            PrintSplitLisnes();
                        }
                        else
                        {
                            ModSerialPrint.PrintDrawText(str5, false, false, true);
                            PrintSplitLisnes();
                        }

                        List<string> list = new List<string>();

                        // Every held row becomes one item entry: a name part, then quantity, unit
                        // price and amount, and an optional discount line.
                        for (int i3 = 0; i3 < dt.Rows.Count; i3++)
                        {
                            DataRow dr5 = dt.Rows[i3];
                            sItem = "";

                            string names = dr5["pname"].ToString();
                            int nlength = 0;

                            // The name is cut at prod_length, less 2 when order numbers are
                            // printed. For example, a 30-character name with prod_length 20 and
                            // numbering on splits into 18 and 12 characters. A name that fits
                            // stays whole in list[0].
                            if (m_bIsPrintOrderNumber == true)
                            {
                                nlength = (int)dr4["prod_length"] - 2;
                            }
                            else
                            {
                                nlength = (int)dr4["prod_length"];
                            }

                            list.Clear();
                            if (names.Length > nlength)
                            {
                                list.Add(names.Substring(0, nlength));
                                list.Add(names.Substring(nlength, names.Length - nlength));
                            }
                            else
                            {
                                list.Add(names);
                            }
                            
                            // Tax-free items are marked with a leading "*" on the name text.
                            if (Int32.Parse(dr5["tax_type"].ToString()) == (int)TaxType.FREE_TAX)
                            {
                                sItem = "*";
                            }

                            // With the two-line product-name option on, sItem takes only the first
                            // cut piece of the name. Otherwise it takes the full name plus
                            // "(pnorm)" when pnorm is not empty. The option is compared as the
                            // string form of true.
                            if (GMod.GetUserConfig("PosSetUpWindow", (int)UserConfigType.Totalizer).GetValue("POS_2줄인쇄_상품명", false.ToString()) == true.ToString())
                            {
                                sItem = sItem + list[0];
                            }
                            else
                            {
                                sItem = sItem + dr5["pname"].ToString();

                                if (dr5["pnorm"].ToString() != "")
                                {
                                    sItem = sItem + "(" + dr5["pnorm"].ToString() + ")";
                                }
                            }


                            // These are direct unboxing casts, so the qty, price and tot_amt
                            // columns of the held rows must hold double values.
                            dCnt = (double)dr5["qty"];
                            dPrice = (double)dr5["price"];
                            dAmt = (double)dr5["tot_amt"];

                            // In the two-line layout, sItem becomes the first printed row. str5
                            // starts the second row with the rest of the cut name (with "(pnorm)"
                            // fitted in), or with pce_bcode1 padded to prod_length when the name
                            // was not cut or the option is off.
                            if (m_b2LineYn == true)
                            {
                                if (GMod.GetUserConfig("PosSetUpWindow", (int)UserConfigType.Totalizer).GetValue("POS_2줄인쇄_상품명", false.ToString()) == true.ToString())
                                {
                                    if (list.Count > 1)
                                    {
                                        if (dr5["pnorm"].ToString() != "")
                                        {
                                            str5 = KorPad(list[1], (int)dr4["prod_length"], false);
                                            // The padded overflow piece is shortened to make room
                                            // for "(pnorm)". If pnorm plus 2 is longer than the
                                            // padded text, only "(pnorm)" is left.
                                            str5 = str5.Substring(0, Math.Max(0, str5.Length - (dr5["pnorm"].ToString().Length + 2)));
                                            str5 = str5 + "(" + dr5["pnorm"].ToString() + ")";
                                        }
                                        else
                                        {
                                            str5 = list[1];
                                        }
                                    }
                                    else
                                    {
                                        if (iLinePrint == 0)
                                        {
                                            str5 = KorPad(dr5["pce_bcode1"].ToString(), (int)dr4["prod_length"], false);
                                        }
                                        else if (iLinePrint == 1)
                                        {
                                            if (dr5["code1"].ToString() != "")
                                            {
                                                sItem = "(" + dr5["code1"].ToString() + ")" + sItem;
                                            }
                                            str5 = KorPad(dr5["pce_bcode1"].ToString(), (int)dr4["prod_length"], false);
                                        }
                                        else if (iLinePrint == 2)
                                        {
                                            if (dr5["code2"].ToString() != "")
                                            {
                                                sItem = "(" + dr5["code2"].ToString() + ")" + sItem;
                                            }
                                            str5 = KorPad(dr5["pce_bcode1"].ToString(), (int)dr4["prod_length"], false);
                                        }
                                    }
                                }
                                else
                                {
                                    if (iLinePrint == 0)
                                    {
                                        str5 = KorPad(dr5["pce_bcode1"].ToString(), (int)dr4["prod_length"], false);
                                    }
                                    else if (iLinePrint == 1)
                                    {
                                        if (dr5["code1"].ToString() != "")
                                        {
                                            sItem = "(" + dr5["code1"].ToString() + ")" + sItem;
                                        }
                                        str5 = KorPad(dr5["pce_bcode1"].ToString(), (int)dr4["prod_length"], false);
                                    }
                                    else if (iLinePrint == 2)
                                    {
                                        if (dr5["code2"].ToString() != "")
                                        {
                                            sItem = "(" + dr5["code2"].ToString() + ")" + sItem;
                                        }
                                        str5 = KorPad(dr5["pce_bcode1"].ToString(), (int)dr4["prod_length"], false);
                                    }
                                }
                            }
                            else
                            {
                                // In the single-line layout the name column is prod_length minus 3
                                // when order numbers are on, leaving room for a prefix like "01 ".
                                // For example, prod_length 20 gives a 17-wide name.
                                int name1 = ((int)dr4["prod_length"]);
                                if (m_bIsPrintOrderNumber == true)
                                {
                                    name1 -= 3;
                                }

                                str5 = KorPad(sItem, name1, false);
                            }

                            // 순번출력
                            if (m_bIsPrintOrderNumber == true)
                            {
                                // The order number is added to sItem after str5 is built, so it
                                // shows up on the first row of the two-line layout. The drawn
                                // single-line case adds it to str5 separately below.
                                sItem = string.Format("{0:00} ", i3 + 1) + sItem;
                            }

                            // The figures are right-aligned in their columns. For example,
                            // quantity 3 in a 6-wide column becomes five spaces and "3", and 15000
                            // in an 8-wide column becomes "  15,000".
                            str5 = str5 + string.Format("{0:#,##0}", dCnt).PadLeft((int)dr4["qty_length"], ' ');
                            str5 = str5 + string.Format("{0:#,##0}", dPrice).PadLeft((int)dr4["price_lenght"], ' ');
                            str5 = str5 + string.Format("{0:#,##0}", dAmt).PadLeft((int)dr4["total_lenght"], ' ');

                            // In the two-line layout the first row is sItem padded to the full
                            // line width, and the second row is str5 with the figures.
                            if (m_bPrintDriveTypeYn)
                            {
                                if (m_b2LineYn == false)
                                {
                                    if (m_bIsPrintOrderNumber == true)
                                    {
                                        str5 = string.Format("{0:00} ", i3 + 1) + str5;
                                    }

                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str5, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                                    m_ih++;
                                }
                                else
                                {
                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, KorPad(sItem, m_iTotalLength, false), m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                                    m_ih++;

                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str5, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                                    m_ih++;
                                }
                            }
                            else
                            {
                                if (m_b2LineYn == false)
                                {
                                    ModSerialPrint.PrintDrawText(str5, false, false, true);
                                }
                                else
                                {
                                    ModSerialPrint.PrintDrawText(KorPad(sItem, m_iTotalLength, false), false, false, true);
                                    ModSerialPrint.PrintDrawText(str5, false, false, true);
                                }
                            }

                            // When discount display is on and the row's dc is not zero, an extra
                            // line follows. It has the discount label in the name column, blank
                            // quantity and price columns, and the dc amount in the total column.
                            if (GMod.GetUserConfig("PosSetUpWindow", (int)UserConfigType.Totalizer).GetValue("POS_할인표시", false.ToString()) == true.ToString() && Convert.ToDouble(dr5["dc"]) != 0)
                            {
                                str5 = "";
                                str5 = KorPad(Properties.Resources.Str02179, (int)dr4["prod_length"], false);
                                str5 += "".PadLeft((int)dr4["qty_length"], ' ');
                                str5 += "".PadLeft((int)dr4["price_lenght"], ' ');
                                str5 += string.Format("{0:#,##0}", (double)dr5["dc"]).PadLeft((int)dr4["total_lenght"], ' ');

                                if (m_bPrintDriveTypeYn)
                                {
                                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str5, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                                    m_ih++;
                                }
                                else
                                {
                                    ModSerialPrint.PrintDrawText(str5, false, false, true);
                                }
                            }
                        }
                    }
                    else if (Int32.Parse(dr4["rep_type"].ToString()) == (int)RepType.total)
                    {
                        // Total rows fill str5 by rcode. Code 6 is the alias and the logged-in
                        // user name. Code 10 is the alias and the current time, with the POS name
                        // in parentheses when one is set, padded to the line width.
                        switch (Int32.Parse(dr4["rcode"].ToString()))
                        {
                            case 6://담당자
                                str5 = dr4["rep_alias"].ToString() + " " + GVar.LoginUser.UserName;
                                break;
                            case 10://accdatetime
                                str5 = Properties.Settings.Default.POS_Name;
                                if (str5 != "")
                                {
                                    str5 = KorPad(dr4["rep_alias"].ToString() + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " (" + str5 + ")", m_iTotalLength, false);
                                }
                                else
                                {
                                    str5 = dr4["rep_alias"].ToString() + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                break;
                        }

                        // The bigfontyn value only changes the first bool passed to Border, or the
                        // second bool passed to PrintDrawText.
                        if (m_bPrintDriveTypeYn)
                        {
                            if (Int32.Parse(dr4["bigfontyn"].ToString()) == 0)
                            {
                                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str5, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                                m_ih++;
                            }
                            else
                            {
                                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, str5, m_CMainColor, 12, TextAlignment.Left, true, false, false, true, true, ""));
                                m_ih++;
                            }
                        }
                        else
                        {
                            if (Int32.Parse(dr4["bigfontyn"].ToString()) == 0)
                            {
                                ModSerialPrint.PrintDrawText(str5, false, false, true);
                            }
                            else
                            {
                                ModSerialPrint.PrintDrawText(str5, false, true, true);
                            }
                        }
                    }
                }

                // Each copy ends with blank feed: 4 lines on serial or 2 drawn rows, plus the
                // POS_하단여백 setting. For example, a setting of "3" gives 7 serial lines, and then
                // PrintEnd finishes that copy.
                if (m_bPrintDriveTypeYn == false)
                {
                    for (int i2 = 0; i2 < 4 + GMod.ConvertToInt(GMod.GetUserConfig("PosSetUpWindow", (int)UserConfigType.Totalizer).GetValue("POS_하단여백", "0")); i2++)
                    {
                        ModSerialPrint.PrintDrawText(" ", false, false, true);
                    }
                    ModSerialPrint.PrintEnd();
                }
                else
                {
                    for (int i2 = 0; i2 < 2 + GMod.ConvertToInt(GMod.GetUserConfig("PosSetUpWindow", (int)UserConfigType.Totalizer).GetValue("POS_하단여백", "0")); i2++)
                    {
                        m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "  ", m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, ""));
                        m_ih++;
                    }
                }

                // Each copy lowers exactly one of the three card-type copy counters, the first one
                // that is still above zero, in the order 01, 02, 03.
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


            // Drive mode draws and shows all pages only after every copy is built. Serial mode
            // closes the port that was opened before the copy loop.
            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.DrawPage();
                m_wnd.ShowDialog();
            }

            //포트 시리얼 클로우즈
            else
            {
                ModSerialPrint.ClosePortSerial();
            }
        }

        /// <summary>
        /// 영수증 타입 화면출력 데이터테이블
        /// </summary>
        /// <returns></returns>
        private static DataTable InitSaleHoldPrintTypeColumn()
        {
            // Builds the 12-row layout template that PrintSaleHold fills from the POS receipt
            // settings. Each column has a default value, so rows that are not filled still parse:
            // 0 for the int columns, an empty string for text, and 42 for total_length. The
            // rep_col presets name columns of the held-sale data, but the copy loop in
            // PrintSaleHold replaces them with the configured values whenever the matching
            // settings row exists.
            DataTable dt = new DataTable();

            DataColumn dc = new DataColumn("rcode", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);

            dc = new DataColumn("rep_name", typeof(string));
            dc.DefaultValue = "";
            dt.Columns.Add(dc);

            dc = new DataColumn("rep_alias", typeof(string));
            dc.DefaultValue = "";
            dt.Columns.Add(dc);

            dc = new DataColumn("rep_col", typeof(string));
            dc.DefaultValue = "";
            dt.Columns.Add(dc);

            dc = new DataColumn("rep_type", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);

            dc = new DataColumn("data_type", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);

            dc = new DataColumn("prod_length", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);

            dc = new DataColumn("qty_length", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);

            dc = new DataColumn("price_lenght", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);

            dc = new DataColumn("total_lenght", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);

            dc = new DataColumn("bigfontyn", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);

            dc = new DataColumn("memo", typeof(string));
            dc.DefaultValue = "";
            dt.Columns.Add(dc);

            dc = new DataColumn("total_length", typeof(int));
            dc.DefaultValue = 42;
            dt.Columns.Add(dc);

            dc = new DataColumn("doublelineyn", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);

            // Exactly 12 rows are added. This count is also the number of settings rows
            // PrintSaleHold copies and the number of layout rows it walks for each copy.
            for (int i = 0; i < 12; i++)
            {
                DataRow dr = dt.NewRow();

                dt.Rows.Add(dr);
            }

            dt.Rows[0]["rep_col"] = "o_comp_name";
            dt.Rows[1]["rep_col"] = "o_addr";
            dt.Rows[2]["rep_col"] = "comp_sn";
            dt.Rows[3]["rep_col"] = "ceo_name";
            dt.Rows[4]["rep_col"] = "o_telno";
            dt.Rows[5]["rep_col"] = "";
            dt.Rows[6]["rep_col"] = "";
            dt.Rows[7]["rep_col"] = "dealnum";
            dt.Rows[8]["rep_col"] = null;
            dt.Rows[9]["rep_col"] = "";
            dt.Rows[10]["rep_col"] = null;
            // The last row points at tot_amt, which PrintSaleHold reads from tot_amt2 when the row
            // is a numeric summary row.
            dt.Rows[11]["rep_col"] = "tot_amt";

            return dt;
        }
        #endregion
    }
}
