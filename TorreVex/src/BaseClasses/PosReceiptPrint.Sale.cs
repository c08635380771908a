/*
 * Prints the receipt for one sale, either as rows placed on a page in the m_wnd report window
 * (drive mode, m_bPrintDriveTypeYn true) or as text lines sent to a serial receipt printer through
 * ModSerialPrint. It loads four tables for the sale key: item rows, one summary row, the receipt
 * layout rows and card approval rows. It then fixes the line width in m_iTotalLength and opens the
 * output. Next it prints m_iCopy copies. Each copy walks the layout rows in order and builds each
 * printed line from the sale data, choosing how by rcode, rep_type and data_type. Drive mode
 * tracks its vertical position in the shared counters m_ih_base and m_ih. The window is shown, or
 * the serial port closed, only after every copy is built.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using MjLib;
using MjLib.Db;
using System.Data;
using System.IO.Ports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using TextAlignment = System.Windows.TextAlignment;
using MjWpfControls.Report.View;
using MjWpfControls.Report;

namespace TorreVex.BaseClasses
{
    public static partial class PosReceiptPrint
    {


        /// <summary>
        /// 영수증 인쇄
        /// </summary>
        private static void PrintRcptSale( int iKey, Window win, bool _RecvCancelYn = false )
        {
            // With zero copies nothing is loaded, opened or printed; m_iCopy is also the count of
            // the copy loop further down.
            if( m_iCopy == 0 )
                return;

            // The four tables used below, going by the columns read from them: drExData holds one
            // row per sold item (pname, pnorm, qty, price, tot_amt, dc, tax_type, codes), drSum
            // has its first row used as the sale summary, drRcptType holds the receipt layout rows
            // in print order, and drVan holds card approval rows.
            DataTable drExData = null;
            DataTable drSum = null;
            DataTable drRcptType = null;
            DataTable drVan = null;

            // sValue is the line being built and is reused by every layout row. sJuso, sJuso2 and
            // sJuso3 receive the up to three pieces that SetJuso returns for rows marked
            // doublelineyn.
            string sValue = string.Empty;
            string sBasicValue = string.Empty;
            string sJuso = string.Empty;
            string sJuso1 = string.Empty;
            string sJuso2 = string.Empty;
            string sJuso3 = string.Empty;
            string sComName = string.Empty;
            string sName = string.Empty;
            int iKLength=0;
            string sQtyStr = string.Empty;

            // Both amounts stay 0 unless GetBaln runs before the copy loop. dBalnAmt feeds rcode
            // 14 and the POS_입금액미수금포함 option, and dRecvAmt feeds rcode 24.
            double dBalnAmt = 0, dRecvAmt = 0;
            // Set from the bigfontyn column of the item-table layout row (rep_type 1). It picks
            // whether the second line of an item in two-line mode starts with pce_bcode1 alone or
            // also puts code1 or code2 in front of the name line.
            int iCodebarType = 0;



            // The item rows are copied once and read again for every copy printed.
            drExData = GetSaleExData(iKey, _RecvCancelYn).Copy();



            if( drExData == null )
            {
                MessageBox.Show( TorreVex.Properties.Resources.Str09069, TorreVex.Properties.Resources.Str01055 );
                return;
            }


            // Only the first row of the summary is used, as drSumData. Layout rows name which of
            // its columns to print through rep_col, so each rep_col value must be a column of this
            // table.
            drSum = GetSaleSumData(iKey, _RecvCancelYn).Copy();



            if( drSum == null )
            {
                MessageBox.Show( TorreVex.Properties.Resources.Str09069, TorreVex.Properties.Resources.Str01055 );
                return;
            }

            // The layout is copied once before the copy loop. The item-table branch writes new
            // column widths into these rows, so a change made while printing the first copy is
            // already in place for the following copies of the same call.
            drRcptType = GetReceiptType().Copy();


            if ( drRcptType.Rows.Count > 0 )
            {
                // The first layout row's total_length sets the printable line width in characters.
                // It is later used to right-align amounts and to decide when a line is too long.
                m_iTotalLength = GMod.ConvertToInt(drRcptType.Rows[0]["total_length"].ToString());
            }

            // A width of 0, which is what ConvertToInt gives here when total_length is missing or
            // not a number, falls back to 42 columns.
            if(m_iTotalLength==0)
            {
                m_iTotalLength = 42;
            }
            // The width overrides below run in order, and each later one replaces the earlier
            // result. For example, with POS_Van 5 the width becomes 48. If drive mode is also on,
            // the last check sets it back to 42.
            if(TorreVex.Properties.Settings.Default.POS_Van ==0 && ( TorreVex.Properties.Settings.Default.POS_KsnetTermianl ==1 && TorreVex.Properties.Settings.Default.POS_Ksnet1030 == 0) && TorreVex.Properties.Settings.Default.POS_PrintYn ==true  )
            {
                m_iTotalLength = 48;
            }
            // POS_Van 8 with POS_Ksnet1030 at 0, or POS_Van 4, 5 or 7, forces a 48-column line
            // whatever total_length said.
            if( TorreVex.Properties.Settings.Default.POS_Van == 8 && TorreVex.Properties.Settings.Default.POS_Ksnet1030 == 0 )
            {
                m_iTotalLength = 48;
            }
            else if( TorreVex.Properties.Settings.Default.POS_Van == 4 || TorreVex.Properties.Settings.Default.POS_Van == 5 || TorreVex.Properties.Settings.Default.POS_Van == 7 )
            {
                m_iTotalLength = 48;
            }
            // Drive mode wins over every earlier rule because it comes last. The window output is
            // always laid out for 42 columns.
            if( m_bPrintDriveTypeYn == true )
            {
                m_iTotalLength = 42;
            }


            // An empty layout stops the print with a message. This happens before any output is
            // opened, so nothing needs closing.
            if( drRcptType == null )
            {
                MessageBox.Show( TorreVex.Properties.Resources.Str09070, TorreVex.Properties.Resources.Str01055 );
                return;
            }



            if( drRcptType.Rows.Count == 0 )
            {
                MessageBox.Show( TorreVex.Properties.Resources.Str09071, TorreVex.Properties.Resources.Str01055 );
                return;
            }

            // Card approval rows for this sale key. Only the Card branch with rcode 28 reads them.
            drVan = GetVanData(iKey).Copy();

            // A receipt title from the user settings replaces the company name. When the setting
            // is empty, the next lines fall back to the summary's o_comp_name.
            sComName = GMod.GetUserConfig("PosSetUpWindow",1).GetValue("POS_영수증제목", "");

            DataRow drSumData = drSum.Rows[0];

            if( sComName == "" )
                sComName = drSumData["o_comp_name"].ToString();

            // Exactly one output is prepared for the whole call. Drive mode calls InitDrivePrint
            // with the owner window before any page is filled. Serial mode opens the port once for
            // all copies and gives up quietly if opening fails; every later serial call relies on
            // this open port.
            if( m_bPrintDriveTypeYn == true )
            {
                InitDrivePrint( win );
            }
            else
            {
                if( ModSerialPrint.OpenPortSerial( false ) == false )
                {
                    return;
                }
            }
            // GetBaln runs only when table receipt_d has a row with nidx equal to m_iReceipt and
            // rcode 14 or 24. These are the same codes the Replace branch prints from dRecvAmt and
            // dBalnAmt; otherwise both stay 0.
            dBalnAmt = 0;
            dRecvAmt = 0;
            if( GVar.Db.GetRowCount( "receipt_d", string.Format("nidx = {0} AND rcode IN ( 14, 24 ) ",m_iReceipt), false ) > 0 )
            {
                GetBaln(drSumData, false, iKey, out dRecvAmt, out dBalnAmt);
            }
            // Each pass prints one full copy of the receipt from the same data. In drive mode each
            // copy goes to its own page, and the card receipt counters at the end of the pass
            // change which card label the next copy shows.
            for( int iCopy = 0; iCopy < m_iCopy; iCopy++ )
            {
                // Holds the index of the copy being built while the layout rows are printed.
                m_iCopyCheck = iCopy;
                if (m_bPrintDriveTypeYn == true)
                {
                    // Drive layout restarts at the top of each copy. A row's top is m_y +
                    // m_ih_base * m_ih, so with m_ih_base 4 the third row (m_ih 2) sits at m_y +
                    // 8. Every row drawn must raise m_ih by the number of rows it occupies, or the
                    // next row overlaps it.
                    m_ih_base = 4;
                    m_ih = 0;
                    m_wnd.pageCanvas.Children.Clear();

                    // The copy index selects the page, so copy 0 is drawn on the first page, copy
                    // 1 on the second, and so on. The canvas is cleared first so no rows from the
                    // previous copy remain.
                    m_wnd.Document.CurrentPageIndex = iCopy;
                    var page = m_wnd.Document.CurrentPage;

                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "", m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false));//여백
                    m_ih++;
                    // The company name is drawn at double height (m_h * 2) with size 21, centred.
                    // That is why m_ih rises twice before the blank spacer row.
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, sComName, m_CMainColor, 21, TextAlignment.Center, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false));//상호명
                    m_ih++;
                    m_ih++;
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "", m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false));//여백
                    m_ih++;
                    
                }
                else
                {
                    // Serial mode starts each copy with PrintInit, and the matching PrintEnd comes
                    // after the bottom margin, so every copy is sent as one unit.
                    ModSerialPrint.PrintInit();
                    ModSerialPrint.PrintDrawText( sComName, true, true,true );//상호명
                    ModSerialPrint.PrintDrawText( " ", true, true, true );//여백
                }

                // The sale-level discount is parsed once per copy. Any parse failure is swallowed
                // and leaves 0, so the discount-exclusion option below then subtracts nothing.
                double dDc = 0;
                try
                {
                    dDc = double.Parse( drSumData["dc"].ToString() );
                }
                catch( Exception )
                { }   
          



                // Layout rows are handled strictly in table order, which is the printed order.
                // rcode 0 is a separator line. rep_type 0 and 5 are label and value rows. rep_type
                // 1 to 4 are the item table, replaced fields, card data and free text.
                for( int iRepRow = 0; iRepRow < drRcptType.Rows.Count; iRepRow++ )
                {

                    DataRow dr = drRcptType.Rows[iRepRow];

                    // rcode 0 prints a separator whatever the row's rep_type is.
                    if( int.Parse(dr["rcode"].ToString()) == 0 )
                    {
                        PrintSplitLisnes();
                    }
                    else if ( int.Parse( dr["rep_type"].ToString() ) == 0 || int.Parse( dr["rep_type"].ToString() ) == 5 )
                    {
                        // rep_type 5 rows are skipped entirely unless the AddonPointManage setting
                        // is on; rep_type 0 rows always print.
                        if( GVar.ConfigDB.AddonPointManage == false &&  GMod.ConvertToInt(dr["rep_type"].ToString()) == 5 )
                        {
                            continue;
                        }

                        // data_type 0 prints the alias followed by the summary column as text,
                        // with no alignment. Any other data_type treats the column as a number and
                        // right-aligns it at the end of the line.
                        if( int.Parse(dr["data_type"].ToString()) == 0 )
                        {

                            sValue = dr["rep_alias"].ToString() + " " + drSumData[dr["rep_col"].ToString()].ToString();
                          
                            // For wrapped rows the pieces from any earlier row are cleared, so
                            // SetJuso's outputs for this row start empty.
                            if( dr["doublelineyn"].ToString() == "1" )
                            {
                                sBasicValue = string.Empty;
                                sJuso = string.Empty;
                                sJuso1 = string.Empty;
                                sJuso2 = string.Empty;
                                sJuso3 = string.Empty;
                                sBasicValue = dr["rep_alias"].ToString() + " "; 
                            }
                                
                        }
                        else
                        {
                            sValue = dr["rep_alias"].ToString();

                            // The summary value is formatted with thousands separators and no
                            // decimals. For example 1234567.4 becomes "1,234,567". The column must
                            // parse as a double or double.Parse throws.
                            sBasicValue = string.Format("{0:#,##0}", double.Parse(drSumData[dr["rep_col"].ToString()].ToString()));

                            bool bSubtractType = false;

                            // Four amount rows, matched by rep_name against resource strings, are
                            // the ones the discount-exclusion option may reduce.
                            if(dr["rep_name"].Equals(TorreVex.Properties.Resources.Str09039) || dr["rep_name"].Equals(TorreVex.Properties.Resources.Str09042)
                                || dr["rep_name"].Equals(TorreVex.Properties.Resources.Str09040) || dr["rep_name"].Equals(TorreVex.Properties.Resources.Str09041))
                            {
                                bSubtractType = true;
                            }

                            // With POS_영수증_할인금액제외 on, the sale discount dDc is taken off those
                            // four rows. For example, a value of 50000 with dc 2000 prints
                            // "48,000". Other rows keep the plain value.
                            if(GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_영수증_할인금액제외", false.ToString())==true.ToString())
                            {
                                if(bSubtractType)
                                {
                                    // For the Str09041 and Str09040 rows the discount is taken off
                                    // only when receive_total equals receive_money. When they
                                    // differ, the unreduced value is printed.
                                    if (dr["rep_name"].Equals(TorreVex.Properties.Resources.Str09041) || dr["rep_name"].Equals(TorreVex.Properties.Resources.Str09040))
                                    {
                                        double dReceive = double.Parse(drSumData["receive_total"].ToString());//입금
                                        double dMiscellaneous = double.Parse(drSumData["receive_money"].ToString());//잡비

                                        if (dReceive != dMiscellaneous)
                                        {
                                            sBasicValue = string.Format("{0:#,##0}",double.Parse(drSumData[dr["rep_col"].ToString()].ToString()) );
                                        }
                                        else
                                        {
                                            sBasicValue = string.Format("{0:#,##0}", (double.Parse(drSumData[dr["rep_col"].ToString()].ToString())  - dDc));
                                        }
                                    }
                                    else
                                    {
                                        sBasicValue = string.Format("{0:#,##0}", (double.Parse(drSumData[dr["rep_col"].ToString()].ToString())  - dDc));
                                    }
                                }
                                
                            }

                            //미수금포함 설정 시 입금 금액에 미수금을 합하여 인쇄
                            if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_입금액미수금포함", false.ToString()) == true.ToString())
                            {
                                // The check compares rep_alias here, not rep_name as above. Spaces
                                // are removed from the alias before the comparison with Str09042.
                                // The balance dBalnAmt is added, so 30000 paid with 5000 balance
                                // prints "35,000".
                                if (dr["rep_alias"].ToString() == TorreVex.Properties.Resources.Str09039 || dr["rep_alias"].ToString().Replace(" ", "") == TorreVex.Properties.Resources.Str09042)//입금
                                {
                                    sBasicValue = string.Format("{0:#,##0}", (double.Parse(drSumData[dr["rep_col"].ToString()].ToString())  + dBalnAmt));
                                }
                            }

                            // Padding uses the width reported by GetKoreanLength rather than
                            // string.Length. For example, if it reports 10 for the alias on a
                            // 42-column line, the amount is padded to 32 characters so it ends at
                            // column 42.
                            iKLength = MjLib.StringUtil.GetKoreanLength(sValue); //한글이 있는 경우 길이 지정 잘못되면서 하단 금액 위치 틀어짐 값을 구해서 치환해줌
                            iKLength = m_iTotalLength - iKLength;

                           
                            // Big-font rows give up one more column, so the amount is padded one
                            // character shorter.
                            if ( int.Parse( dr["bigfontyn"].ToString() ) == 1 )
                            {
                                iKLength--;
                            }

                            // If the alias leaves fewer columns than the formatted amount needs,
                            // PadLeft adds no spaces and the line is longer than the width. Such
                            // lines are then handled by the too-wide branches below.
                            sValue = sValue + sBasicValue.PadLeft( iKLength, ' ' );
                   
                        }

                        // In drive mode a line that fits takes one row. A doublelineyn line is
                        // split by SetJuso. A long 전표비고 line gets as many rows as it needs. Any
                        // other long line gets one double-height row.
                        if( m_bPrintDriveTypeYn == true )
                        {
                            if( int.Parse( dr["bigfontyn"].ToString() ) == 0 )
                            {
                                // A line of at most m_iTotalLength display columns is drawn as one
                                // single-height row.
                                if( MjLib.StringUtil.GetKoreanLength(sValue) <= m_iTotalLength )
                                {
                                    m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left,false,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                    m_ih++;
                                }
                                else if( dr["doublelineyn"].ToString() == "1" )
                                {
                                    // SetJuso splits sValue against the line width into up to
                                    // three pieces. Only the non-empty pieces are drawn, each as
                                    // its own row, so the row count follows the piece count.
                                    SetJuso( sValue, m_iTotalLength, out sJuso, out sJuso2,out sJuso3);

                                    if( sJuso != "" )
                                    {

                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sJuso, m_CMainColor, 12, TextAlignment.Left,false,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                        m_ih++;
                                    }

                                    if( sJuso2 != "" )
                                    {
                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sJuso2, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                        m_ih++;
                                    }

                                    if( sJuso3 != "" )
                                    {
                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sJuso3, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                        m_ih++;
                                    }
                                }
                                else if( dr["rep_name"].ToString() == "전표비고" && sValue.Length > m_iTotalLength )
                                {
                                    // The row count is the character count divided by the width,
                                    // rounded up. For example, 100 characters at width 42 gives 3,
                                    // so one row of height m_h * 3 is drawn and m_ih rises by 3.
                                    // This check uses Length, not GetKoreanLength.
                                    double dLength = Math.Ceiling( Convert.ToDouble( sValue.Length ) / Convert.ToDouble( m_iTotalLength ) );

                                    m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h * dLength, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );

                                    for( int j = 0; j < dLength; j++ )
                                        m_ih++;
                                }
                                else
                                {
                                    // Any other too-long line is assumed to need two rows: it is
                                    // drawn at height m_h * 2 and m_ih advances twice.
                                    m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, sValue, m_CMainColor, 12, TextAlignment.Left,false,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                    m_ih++;
                                    m_ih++;
                                }
                                
                            }
                            else
                            {
                                if( MjLib.StringUtil.GetKoreanLength(sValue) <= m_iTotalLength )
                                {
                                    // Big-font rows differ from the normal ones by the first
                                    // boolean argument to Border being true, and a line that fits
                                    // gets width m_w + 1.
                                    m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w + 1, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, true,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                    m_ih++;
                                }
                                else if( dr["doublelineyn"].ToString() == "1" )
                                {
                                    SetJuso( sValue, m_iTotalLength, out sJuso, out sJuso2,out sJuso3 );

                                    if( sJuso != "" )
                                    {
                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sJuso, m_CMainColor, 12, TextAlignment.Left, true, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                        m_ih++;
                                    }

                                    if( sJuso2 != "" )
                                    {
                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sJuso2, m_CMainColor, 12, TextAlignment.Left, true, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                        m_ih++;
                                    }

                                    if( sJuso3 != "" )
                                    {
                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sJuso3, m_CMainColor, 12, TextAlignment.Left, true, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                        m_ih++;
                                    }
                                }
                                else if( dr["rep_name"].ToString() == "전표비고" && sValue.Length > m_iTotalLength )
                                {
                                    double dLength = Math.Ceiling( Convert.ToDouble( sValue.Length ) / Convert.ToDouble( m_iTotalLength ) );

                                    m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h * dLength, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );

                                    for( int j = 0; j < dLength; j++ )
                                        m_ih++;
                                }
                                else
                                {
                                    m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, sValue, m_CMainColor, 12, TextAlignment.Left, true, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                
                                    m_ih++;
                                    m_ih++;
                                }

                            }
                        }
                        else
                        {
                            // Serial output picks its branch by bigfontyn first and then handles
                            // rcode 35, doublelineyn and plain lines. Big-font text is sent with
                            // PrintDrawText's second flag set to true.
                            if( int.Parse( dr["bigfontyn"].ToString() ) == 0 )
                            {
                             

                                // Only rcode 35 is split when too wide. The first piece comes from
                                // KorPad at the line width, and the rest is what remains after
                                // that piece is removed with Replace.
                                if( int.Parse( dr["rcode"].ToString() ) == 35 )
                                {
                                    if( MjLib.StringUtil.GetKoreanLength(sValue) <= m_iTotalLength )
                                    {
                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                    }
                                    else
                                    {

                                        string sSpace = KorPad( sValue, m_iTotalLength,false );

                                        ModSerialPrint.PrintDrawText( sSpace, false, false, true );

                                        ModSerialPrint.PrintDrawText( sValue.Replace( sSpace, "" ), false, false, true );
                                    }
                                }
                                else if( dr["doublelineyn"].ToString() == "1" )
                                {

                                    // The same three-piece split as in drive mode. Each non-empty
                                    // piece is sent as its own printer line.
                                    SetJuso( sValue, m_iTotalLength, out sJuso, out sJuso2, out sJuso3 );

                                    if( sJuso != "" )
                                    {
                                        ModSerialPrint.PrintDrawText( sJuso, false, false, true );
                                    }

                                    if( sJuso2 != "" )
                                    {
                                        ModSerialPrint.PrintDrawText( sJuso2, false, false, true );
                                    }

                                    if( sJuso3 != "" )
                                    {
                                        ModSerialPrint.PrintDrawText( sJuso3, false, false, true );
                                    }
                                }
                                else
                                {
                                    // Other serial lines are sent whole, whatever their length.
                                    ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                }
                                
                            }
                            else
                            {
                                if( int.Parse( dr["rcode"].ToString() ) == 35 )
                                {
                                    if( MjLib.StringUtil.GetKoreanLength(sValue) <= m_iTotalLength )
                                    {
                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                    }
                                    else
                                    {

                                        string sSpace = KorPad( sValue, m_iTotalLength, false );

                                        ModSerialPrint.PrintDrawText( sSpace, false, true, true );

                                        ModSerialPrint.PrintDrawText( sValue.Replace( sSpace, "" ), false, true, true );
                                    }
                                }
                                else if( dr["doublelineyn"].ToString() == "1" )
                                {

                                    SetJuso( sValue, m_iTotalLength, out sJuso, out sJuso2, out sJuso3 );

                                    if( sJuso != "" )
                                    {
                                        ModSerialPrint.PrintDrawText( sJuso, false, true, true );
                                    }

                                    if( sJuso2 != "" )
                                    {
                                        ModSerialPrint.PrintDrawText( sJuso2, false, true, true );
                                    }

                                    if( sJuso3 != "" )
                                    {
                                        ModSerialPrint.PrintDrawText( sJuso3, false, true, true );
                                    }
                                }
                                else
                                {
                                    ModSerialPrint.PrintDrawText( sValue, false, true, true );
                                }
                            }


                        }
                    }
                    else
                    {

                        // The other layout types are handled by rep_type: 1 is the item table, 2
                        // replaces the row with a runtime value, 3 prints card data, and 4 prints
                        // the row's memo text.
                        switch( int.Parse( dr["rep_type"].ToString() ) )
                        {
                            case 1:     //Select
                                // For the item table, the bigfontyn column does not mean big font;
                                // its value becomes the code type used for the second item line.
                                iCodebarType = int.Parse( dr["bigfontyn"].ToString() );

                                double dValue = 0;
                                // The four configured column widths (name, quantity, price, total)
                                // are summed to check them against the line width.
                                dValue += GMod.ConvertToDouble(dr["prod_length"].ToString()) + GMod.ConvertToDouble(dr["qty_length"].ToString()) + 
                                    GMod.ConvertToDouble(dr["price_lenght"].ToString()) + GMod.ConvertToDouble(dr["total_lenght"].ToString());

                                // With the KSNET printer settings and a sum under 48, the widths
                                // become 26+6+8+8 = 48. Otherwise any sum over 42 becomes 20+6+8+8
                                // = 42, so 22+6+8+8 = 44 is cut to 42. These writes go into the
                                // copied layout row, so later copies see the new widths.
                                if(TorreVex.Properties.Settings.Default.POS_Van ==0 && ( TorreVex.Properties.Settings.Default.POS_KsnetTermianl ==1 && TorreVex.Properties.Settings.Default.POS_Ksnet1030 == 0) && TorreVex.Properties.Settings.Default.POS_PrintYn ==true)
                                {
                                    if( dValue < 48 )
                                    { 
                                        dr["prod_length"] = 26;
                                        dr["qty_length"] = 6;
                                        dr["price_lenght"] = 8;
                                        dr["total_lenght"] = 8;
                                    }
                                }
                                else if( dValue > 42 )
                                { 
                                    dr["prod_length"] = 20;
                                    dr["qty_length"] = 6;
                                    dr["price_lenght"] = 8;
                                    dr["total_lenght"] = 8;
                                }


                                sValue = string.Empty;
                                // The column heading is built from four resource labels at the
                                // current widths. KorPad gets false for the name column and true
                                // for the three number columns.
                                sValue = KorPad(Properties.Resources.Str02455, (int)dr["prod_length"], false);

                                sValue += KorPad(Properties.Resources.Str00092, (int)dr["qty_length"], true);

                                sValue += KorPad(Properties.Resources.Str00087, (int)dr["price_lenght"], true);

                                sValue += KorPad(Properties.Resources.Str00442, (int)dr["total_lenght"], true);

                                // The heading is followed by a separator line on either output.
                                if( m_bPrintDriveTypeYn == true )
                                {
                                    m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                    m_ih++;

                                    PrintSplitLisnes();
                                }
                                else
                                {
                                    ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                    PrintSplitLisnes();
                                }

                                // listName holds the item name, split into at most two pieces; it
                                // is cleared and refilled for each item.
                                List<string> listName = new List<string>();

                                for( int i = 0; i < drExData.Rows.Count; i++ )
                                {

                                    DataRow drRow = drExData.Rows[i];
                                    sBasicValue = "";


                                    sName = drRow["pname"].ToString();
                                    int splitMaxLength = 0;

                                    // With order numbers on, the name split point is two
                                    // characters shorter than the name column.
                                    if( m_bIsPrintOrderNumber == true )
                                        splitMaxLength = (int)dr["prod_length"] - 2;
                                    else
                                        splitMaxLength = (int) dr["prod_length"];


                                    listName.Clear();
                                    // A name longer than the split point is cut into two pieces.
                                    // For example, with a 20-column name and a 25-character name,
                                    // the pieces are the first 20 characters and the last 5. The
                                    // split counts characters, not display width.
                                    if (sName.Length > splitMaxLength)
                                    {
                                        listName.Add(sName.Substring(0, splitMaxLength));
                                        listName.Add(sName.Substring(splitMaxLength, sName.Length - splitMaxLength));
                                    }
                                    else
                                    {
                                        listName.Add(sName);
                                    }

                                    // Items with tax_type 0 get a leading "*" on their name text.
                                    if( int.Parse( drRow["tax_type"].ToString() ) == 0 )
                                    {
                                        sBasicValue = "*";                        
                                    }

                                    // With POS_2줄인쇄_상품명 on, only the first name piece goes on the
                                    // name line. Otherwise the full name is used, followed by
                                    // "(pnorm)" when the item has a pnorm value.
                                    if( GMod.GetUserConfig( "PosSetUpWindow", 1 ).GetValue( "POS_2줄인쇄_상품명", false.ToString() ) == true.ToString() )
                                    {
                                        sBasicValue = sBasicValue + listName[0];
                                    }
                                    else
                                    {
                                        sBasicValue += drRow["pname"].ToString();

                                        if( drRow["pnorm"].ToString() != "" ) //규격 2행에 인쇄체크시 규격안나오는것 임시 처리
                                        {
                                            sBasicValue = sBasicValue + "(" + drRow["pnorm"].ToString() + ")";
                                        }
                                    }
                    
                                    // These direct casts need the item columns to hold doubles;
                                    // any other stored type throws InvalidCastException.
                                    double dQty       = (double)drRow["qty"];
                                    double dPrice     = (double)drRow["price"];
                                    double dTotal     = (double)drRow["tot_amt"];

                                    // In two-line mode the name text (sBasicValue) prints on a
                                    // line of its own. sValue becomes the second line: a first
                                    // column from the code or name rest, then the three number
                                    // columns.
                                    if (m_b2LineYn == true)
                                    {
                                        if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_2줄인쇄_상품명", false.ToString()) == true.ToString())
                                        {
                                            // When the name was split, the second line starts with
                                            // the rest of the name instead of a barcode, with
                                            // pnorm appended when present.
                                            if (listName.Count > 1) // 상품명이 20자 보다 긴경우에 규격명이 2줄인쇄 되면서 규격명이 나오기 때문에 수정함
                                            {
                                                if (drRow["pnorm"].ToString() != "")
                                                {
                                                    sValue = KorPad(listName[1], (int)dr["prod_length"], false);
                                                    // Space for "(pnorm)" is cut from the end of the
                                                    // padded name rest. With a 20-column name field and
                                                    // pnorm "500ml", 20 - (5 + 2) = 13 characters are
                                                    // kept, and adding "(500ml)" brings it back to 20.
                                                    // Math.Max keeps the length from going negative.
                                                    sValue = sValue.Substring(0, Math.Max(0, sValue.Length - (drRow["pnorm"].ToString().Length + 2)));
                                                    sValue = sValue + "(" + drRow["pnorm"].ToString() + ")";
                                                }
                                                else
                                                {
                                                    sValue = listName[1];
                                                }
                                            }
                                            else
                                            {

                                                // Code type 0 puts only pce_bcode1 in the first
                                                // column. Types 1 and 2 also put code1 or code2, in
                                                // parentheses, in front of the name line when that
                                                // code is not empty.
                                                if (iCodebarType == 0)
                                                {
                                                    sValue = KorPad(drRow["pce_bcode1"].ToString(), (int)dr["prod_length"], false);
                                                }
                                                else if (iCodebarType == 1)
                                                {
                                                    if (drRow["code1"].ToString() != "")
                                                    {
                                                        sBasicValue = "(" + drRow["code1"].ToString() + ")" + sBasicValue;
                                                    }

                                                    sValue = KorPad(drRow["pce_bcode1"].ToString(), (int)dr["prod_length"], false);
                                                }
                                                else if (iCodebarType == 2)
                                                {
                                                    if (drRow["code2"].ToString() != "")
                                                    {
                                                        sBasicValue = "(" + drRow["code2"].ToString() + ")" + sBasicValue;
                                                    }

                                                    sValue = KorPad(drRow["pce_bcode1"].ToString(), (int)dr["prod_length"], false);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (iCodebarType == 0)
                                            {
                                                sValue = KorPad(drRow["pce_bcode1"].ToString(), (int)dr["prod_length"], false);
                                            }
                                            else if (iCodebarType == 1)
                                            {
                                                if (drRow["code1"].ToString() != "")
                                                {
                                                    sBasicValue = "(" + drRow["code1"].ToString() + ")" + sBasicValue;
                                                }

                                                sValue = KorPad(drRow["pce_bcode1"].ToString(), (int)dr["prod_length"], false);
                                            }
                                            else if (iCodebarType == 2)
                                            {
                                                if (drRow["code2"].ToString() != "")
                                                {
                                                    sBasicValue = "(" + drRow["code2"].ToString() + ")" + sBasicValue;
                                                }

                                                sValue = KorPad(drRow["pce_bcode1"].ToString(), (int)dr["prod_length"], false);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Single-line mode pads the name into the name column.
                                        // With order numbers on it is three columns shorter, which
                                        // leaves room for the "01 " prefix.
                                        iKLength = (int)dr["prod_length"];
                                        if( m_bIsPrintOrderNumber == true ) iKLength -= 3;

                                        sValue = KorPad( sBasicValue, iKLength, false ); 
                                    }


                                    if( m_bIsPrintOrderNumber == true )
                                    {
                                        // The number is the item's position in the table,
                                        // formatted with two digits and a space, so the first item
                                        // gets "01 ". Here it is added to the name text that
                                        // two-line mode prints.
                                        sBasicValue = String.Format("{0:00} ", (i + 1)) + sBasicValue;
                                    }

                                    // Each number is formatted with thousands separators and
                                    // right-aligned in its column. For example, quantity 3 in a
                                    // 6-column field becomes five spaces and "3". A number wider
                                    // than its column is not cut and pushes the later columns
                                    // right.
                                    sQtyStr = string.Format("{0:#,##0}", dQty);
                                    sQtyStr = sQtyStr.PadLeft((int)dr["qty_length"], ' '); 

                                    sValue += sQtyStr;

                                    sQtyStr = string.Format("{0:#,##0}", dPrice);
                                    sQtyStr = sQtyStr.PadLeft((int)dr["price_lenght"], ' ');  

                                    sValue += sQtyStr;

                                    sQtyStr = string.Format("{0:#,##0}", dTotal);
                                    sQtyStr = sQtyStr.PadLeft((int)dr["total_lenght"], ' '); 

                                    sValue += sQtyStr;


                                    // In drive mode, single-line items take one row. Two-line
                                    // items take two: the name line padded to the full width, then
                                    // the number line.
                                    if( m_bPrintDriveTypeYn == true )
                                    {
                                        if (m_b2LineYn == false)
                                        {
                                            if (m_bIsPrintOrderNumber == true)
                                            {
                                                // In this single-line drive path the order number is
                                                // added in front of the whole line.
                                                sValue = String.Format("{0:00} ", (i + 1)) + sValue;
                                            }

                                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false));
                                            m_ih++;
                                        }
                                        else {
                                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, KorPad(sBasicValue, m_iTotalLength, false), m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false));
                                            m_ih++;
                                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false));
                                            m_ih++;
                                        }
                                    }
                                    else
                                    {
                                        
                                        if (m_b2LineYn == false)
                                        {
                                            ModSerialPrint.PrintDrawText(sValue, false, false, true);
                                        }
                                        else
                                        {

                                            // In serial two-line mode the name line is padded to
                                            // the full width before the number line.
                                            ModSerialPrint.PrintDrawText(KorPad(sBasicValue, m_iTotalLength, false), false, false, true);
                                            ModSerialPrint.PrintDrawText(sValue, false, false, true);
                                        }
                                    }

                                    // With POS_할인표시 on, each item that has a nonzero dc gets an
                                    // extra line after it.
                                    if( GMod.GetUserConfig( "PosSetUpWindow", 1 ).GetValue( "POS_할인표시", false.ToString() ) == true.ToString() )
                                    {
                                        if( (double)drRow["dc"] != 0 )
                                        {

                                            sValue = "";

                        
                                            // The discount line is built from the same column
                                            // widths as the item line. It has a label in the name
                                            // column, blank quantity and price columns, and the
                                            // discount amount right-aligned in the total column.
                                            sValue = KorPad( TorreVex.Properties.Resources.Str02179,(int)dr["prod_length"], false );

                                            sQtyStr = "";
                                            sQtyStr = sQtyStr.PadLeft((int)dr["qty_length"], ' ');

                                            sValue += sQtyStr;

                                            sQtyStr = "";
                                            sQtyStr = sQtyStr.PadLeft((int)dr["price_lenght"], ' ');

                                            sValue += sQtyStr;

                                            sQtyStr =string.Format("{0:#,##0}", (double)drRow["dc"] );
                                            sQtyStr = sQtyStr.PadLeft((int)dr["total_lenght"], ' ');

                                            sValue += sQtyStr;


                                            if( m_bPrintDriveTypeYn == true )
                                            {
                                                m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                                m_ih++;
                                            }
                                            else
                                            {
                                                ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                            }
                                        }


                                    }



                                }

                                break;

                            case 2: //Replace
                                
                                // Replace rows print a value from outside the layout. rcode 6 is
                                // the logged-in user name, 10 is the current time, 14 the balance
                                // and 24 the received amount.
                                switch( int.Parse( dr["rcode"].ToString() ) )
                                {
                                    case 6:
                                        sValue = dr["rep_alias"].ToString() + " " + GVar.LoginUser.UserName;
                                        break;
                                    case 10:
                                        // When a POS_Name is set, it is added in parentheses after
                                        // the time and the whole text is passed through KorPad at
                                        // the line width. Without a name the time line is used as
                                        // is.
                                        sName = TorreVex.Properties.Settings.Default.POS_Name;
                                        if( sName != "" )
                                        {
                                            sValue = KorPad(dr["rep_alias"].ToString() + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " (" + sName + ")", m_iTotalLength, false);
                                        }
                                        else
                                        {
                                            sValue = dr["rep_alias"].ToString() + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        }
                                        break;
                                    case 14:
                                        sValue = dr["rep_alias"].ToString();

                                        // The balance from GetBaln is right-aligned the same way
                                        // as other amounts. If GetBaln did not run, this prints
                                        // "0".
                                        sBasicValue = string.Format("{0:#,##0}", dBalnAmt);

                                        iKLength = MjLib.StringUtil.GetKoreanLength(sValue); //한글이 있는 경우 길이 지정 잘못되면서 하단 금액 위치 틀어짐 값을 구해서 치환해줌
                                        iKLength = m_iTotalLength - iKLength;

                                        sValue = sValue + sBasicValue.PadLeft( iKLength, ' ' );
                                        break;
                                    case 24:
                                        sValue = dr["rep_alias"].ToString();

                                        sBasicValue = string.Format("{0:#,##0}", dRecvAmt);

                                        iKLength = MjLib.StringUtil.GetKoreanLength(sValue); //한글이 있는 경우 길이 지정 잘못되면서 하단 금액 위치 틀어짐 값을 구해서 치환해줌
                                        iKLength = m_iTotalLength - iKLength;

                                        sValue = sValue + sBasicValue.PadLeft( iKLength, ' ' );
                                        break;
                                   
                                }

                                // Replace rows always take one row or line. Big font is chosen
                                // only by bigfontyn, and no too-wide check is made.
                                if( m_bPrintDriveTypeYn == true )
                                {
                                    if( int.Parse( dr["bigfontyn"].ToString() ) == 0 )
                                    {
                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left,false,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                        m_ih++;
                                    }
                                    else
                                    {
                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left,true,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                        m_ih++;
                                    }

                                }
                                else
                                {

                                    if( int.Parse( dr["bigfontyn"].ToString() ) == 0 )
                                    {
                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                    }
                                    else
                                    {
                                        ModSerialPrint.PrintDrawText( sValue, false, true, true );
                                    }
                                }
                                break;

                            case 3: //Card


                                // Card rows: rcode 28 lists the card approvals, 29 prints a
                                // message chosen by the card amount, and 30 prints the deal number
                                // as a barcode.
                                switch( int.Parse( dr["rcode"].ToString() ) )
                                {
                                    case 28:
                                        // The approval list prints only when m_iReceipType is
                                        // positive and the sale has at least one van row. Each van
                                        // row is printed as its own block.
                                        if( m_iReceipType > 0 && drVan != null && drVan.Rows.Count > 0 )
                                        {
                                            for(int i=0;i < drVan.Rows.Count;i++)
                                            {
                                                DataRow drCard = drVan.Rows[i];

                                                // approvaltype 4 prints a full approval block
                                                // between separators: number, card company, card
                                                // number, amount, installment, approval number and,
                                                // optionally, the receipt-type label.
                                                if( int.Parse(drCard["approvaltype"].ToString()) == 4)
                                                {
                                                    PrintSplitLisnes();
                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, string.Format("<{0}>",TorreVex.Properties.Resources.Str02498), m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( string.Format("<{0}>",TorreVex.Properties.Resources.Str02498), false, false, true );
                                                    }
                                                    PrintSplitLisnes();

                                                    sValue = "";
                                                    sValue = TorreVex.Properties.Resources.Str02506 + " " + drCard["sno"].ToString();

                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left,false,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                    }

                                                    sValue = "";
                                                    sValue = TorreVex.Properties.Resources.Str09072 + " " + drCard["memcom"].ToString();

                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                    }


                                                    sValue = "";
                                                    sValue = TorreVex.Properties.Resources.Str09073 + " " + drCard["memno"].ToString();

                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left,false,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                    }


                                                    sValue = "";
                                                    sValue = TorreVex.Properties.Resources.Str02658 + " " + string.Format("{0:#,##0}", double.Parse(drCard["price"].ToString()));
                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left,false,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                    }

                                                    sValue = "";

                                                    // An allot of "00" or empty prints the Str09074
                                                    // text. Any other value goes through int.Parse,
                                                    // which drops leading zeros, so "03" becomes "3"
                                                    // followed by the Str09075 suffix. A value that is
                                                    // not a number throws.
                                                    if(drCard["allot"].ToString() == "00" || drCard["allot"].ToString() == "")
                                                    {
                                                        sValue = TorreVex.Properties.Resources.Str09074;
                                                    }
                                                    else
                                                    {
                                                        sValue = int.Parse(drCard["allot"].ToString()).ToString() + TorreVex.Properties.Resources.Str09075;
                                                    }

                                                    sValue = TorreVex.Properties.Resources.Str02671 + " " + sValue;
                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left,false,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                    }


                                                    sValue = "";
                                                    sValue = TorreVex.Properties.Resources.Str02529 + " " + drCard["agreeno"].ToString();
                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left,false,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                    }

                                                    // With POS_카드영수증구분 on, the label follows the first
                                                    // card-type counter that is still above zero,
                                                    // checked in order 01, 02, 03. Because the counters
                                                    // drop at the end of each copy, successive copies
                                                    // can carry different labels.
                                                    if( GMod.GetUserConfig( "PosSetUpWindow", 1 ).GetValue( "POS_카드영수증구분", false.ToString() ) == true.ToString() )
                                                    {
                                                        sValue = "";
                                                        if (m_iCopies_CardType01 > 0)
                                                        {
                                                            sValue = TorreVex.Properties.Resources.Str09084;
                                                        }
                                                        else if (m_iCopies_CardType02 > 0)
                                                        {
                                                            sValue = TorreVex.Properties.Resources.Str09085;
                                                        }
                                                        else if (m_iCopies_CardType03 > 0)
                                                        {
                                                            sValue = TorreVex.Properties.Resources.Str09086;
                                                        }

                                                        if (sValue != "")
                                                        {
                                                            if (m_bPrintDriveTypeYn == true)
                                                            {
                                                                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Center, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false));
                                                                m_ih++;
                                                            }
                                                            else
                                                            {
                                                                // On the serial printer the label is padded on the
                                                                // right to 15 characters. The drive window centres
                                                                // it instead.
                                                                sValue = sValue.PadRight(15, ' ');
                                                                ModSerialPrint.PrintDrawText(sValue, false, false, true);
                                                            }
                                                        }
                                                    }
                                                } 
                                                else
                                                {
                                                    // Other approval types print a status line picked by
                                                    // approvaltype 1, 2 or 3 between separators, then
                                                    // the number, approval number, amount and card
                                                    // company.
                                                    PrintSplitLisnes();

                                                    //승인거절
                                                    if (int.Parse( drCard["approvaltype"].ToString()) == 1)
                                                    {
                                                        sValue = TorreVex.Properties.Resources.Str09087;
                                                    }
                                                    else if (int.Parse(drCard["approvaltype"].ToString()) == 2)//재전송오류
                                                    {
                                                        sValue = TorreVex.Properties.Resources.Str09088;
                                                    }
                                                    else if (int.Parse(drCard["approvaltype"].ToString()) == 3)//승인실패
                                                    {
                                                        sValue = TorreVex.Properties.Resources.Str09089;
                                                    }

                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                    }

                                                    PrintSplitLisnes();



                                                    sValue = "";
                                                    sValue = TorreVex.Properties.Resources.Str09080 + " " + drCard["sno"].ToString();

                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                    }



                                                    sValue = "";
                                                    sValue = TorreVex.Properties.Resources.Str02529 + " " + drCard["agreeno"].ToString();
                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                    }


                                                    sValue = "";
                                                    sValue = TorreVex.Properties.Resources.Str02625 + string.Format("{0:#,##0}", double.Parse(drCard["price"].ToString()));
                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                                        m_ih++;
                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                    }


                                                    sValue = "";
                                                    sValue = TorreVex.Properties.Resources.Str09076 + " " + drCard["memcom"].ToString();
                                                    if( m_bPrintDriveTypeYn == true )
                                                    {
                                                        // In drive mode a card company line wider than the
                                                        // line width takes one double-height row and
                                                        // advances m_ih twice.
                                                        if( MjLib.StringUtil.GetKoreanLength(sValue) <= m_iTotalLength )
                                                        {
                                                            m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                                            m_ih++;
                                                        }
                                                        else
                                                        {
                                                            m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                                                            m_ih++;
                                                            m_ih++;
                                                        }

                                                    }
                                                    else
                                                    {
                                                        ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                    }
                                                }

                                            }
                                        }

                                         
                                        break;
                                    case 29:
                                        sValue = "";

                                        // The card amount from the summary decides which message
                                        // prints. For example, 60000 is over 50000.0, so Str09090
                                        // prints, while exactly 50000 prints Str09091.
                                        if (double.Parse(drSumData["card_amount"].ToString()) > 50000.0)
                                        {
                                            sValue = TorreVex.Properties.Resources.Str09090;
                                        }
                                        else
                                        {
                                            sValue = TorreVex.Properties.Resources.Str09091;
                                        }

                                        if (m_bPrintDriveTypeYn == true)
                                        {
                                            m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false));
                                            m_ih++;
                                        }
                                        else
                                        {
                                            ModSerialPrint.PrintDrawText(sValue, false, false, true);
                                        }
                                        break;
                                 
                                    case 30:
                                        // The barcode exists only on the serial printer. In drive
                                        // mode this row adds nothing and takes no space.
                                        if( m_bPrintDriveTypeYn == true )
                                            break;

                                        sValue = drSumData["dealnum"].ToString();
                                        ModSerialPrint.PrintBarCode( sValue, -1, 2, 60, 2 );
                                        break;



                                }

                                break;

                            case 4:     //Content

                                // Content rows print the layout row's own memo. An empty or
                                // all-space memo prints nothing.
                                sValue = dr["memo"].ToString().Trim();

                                if (sValue != "")
                                {
                                    // Line breaks in the memo become '|' before the split, so each
                                    // memo line prints separately. A '|' already in the memo also
                                    // starts a new line.
                                    sValue = sValue.Replace("\r\n", "|");

                                    string[] splitValue = sValue.Split('|');

                                    if (splitValue != null && splitValue.Length > 0)
                                    {
                                        for (int i = 0; i < splitValue.Length; i++)
                                        {
                                            sValue = splitValue[i];

                                            if( m_bPrintDriveTypeYn == true )
                                            {
                                                // In drive mode, memo lines wider than the line
                                                // width become one double-height row.
                                                if( MjLib.StringUtil.GetKoreanLength(sValue) <= m_iTotalLength )
                                                {
                                                    m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h, sValue, m_CMainColor, 12, TextAlignment.Left,false,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                                    m_ih++;
                                                }
                                                else
                                                {
                                                    m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h * 2, sValue, m_CMainColor, 12, TextAlignment.Left,false,false,false,true,true,"",VerticalAlignment.Center,0,0,"0",false,false ) );
                                                    m_ih++;
                                                    m_ih++;
                                                }
                                            }
                                            else
                                            {
                                                if( MjLib.StringUtil.GetKoreanLength( sValue ) <= m_iTotalLength )
                                                {
                                                    ModSerialPrint.PrintDrawText( sValue, false, false, true );
                                                }
                                                else
                                                {
                                                    string sSpace = KorPad( sValue, m_iTotalLength, false );
                                                    // On the serial printer a line that is too long
                                                    // prints the first line-width part, then the part
                                                    // after it, found by Replace.
                                                    ModSerialPrint.PrintDrawText( sSpace, false, false, true );
                                                    ModSerialPrint.PrintDrawText( sValue.Replace( sSpace, "" ), false, false, true );
                                                }
                                            }
                                    
                                        }
                                    }
                                }
                                break;
                        }
                    }

                }

                if( m_bPrintDriveTypeYn == false )
                {
                    // The bottom margin is 4 blank serial lines plus POS_하단여백. For example, a
                    // setting of "3" gives 7 blank lines before PrintEnd closes this copy.
                    for( int i = 0; i < 4 + GMod.ConvertToInt( GMod.GetUserConfig( "PosSetUpWindow", 1 ).GetValue( "POS_하단여백", "0" ) ); i++ )
                        ModSerialPrint.PrintDrawText( " ", false, false, true );//여백

                    ModSerialPrint.PrintEnd();
                }
                else
                {
                    // Drive mode adds 2 blank rows plus the same POS_하단여백 setting, so "3" gives 5
                    // rows.
                    for( int i = 0; i < 2 + GMod.ConvertToInt( GMod.GetUserConfig( "PosSetUpWindow", 1 ).GetValue( "POS_하단여백", "0" ) ); i++ )
                    {
                        m_wnd.Document.AddBorder( m_wnd.Border( m_x, m_y + m_ih_base * m_ih, m_w, m_h,"  ", m_CMainColor, 12, TextAlignment.Left, false, false, false, true, true, "", VerticalAlignment.Center, 0, 0, "0", false, false ) );
                        m_ih++;
                    }
                }

                // Only one card-type counter drops per copy, the first one still above zero in
                // order 01, 02, 03. With counts 1 and 1, the first copy uses type 01 and the
                // second type 02.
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

            // The window is drawn and shown only after all copies are built on their pages. On the
            // serial side the port opened before the loop is closed once here.
            if( m_bPrintDriveTypeYn == true )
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
