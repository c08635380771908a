/*
 * Builds the cash-count and payment-summary sections of a POS closing receipt, plus the layout and
 * cash-drawer helpers those sections use. Each section method reads amounts from the database by a
 * POS close key and formats every line to a fixed byte width with KorPad. When m_bPrintDriveTypeYn
 * is true, the line is added to the m_wnd print document at a row that the shared counter m_ih
 * tracks; otherwise it goes to ModSerialPrint. InitDrivePrint creates m_wnd and shifts the origin
 * by the configured margins, so it has to run before any driver-mode output. GetDataWorkshift does
 * no printing and returns a six-row per-payment-type summary table.
 */
namespace TorreVex.BaseClasses
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Printing;
    using System.Windows.Media;
    using System.Text;
    using MjLib;

    public static partial class PosReceiptPrint
    {
        //인수1)POS마감버튼키
        private static void PrnRcpt_4_SiJe(int _iCode)
        {
            // Prints a header, then the opening amount, the cash received and their sum for one
            // close key. For example, an opening amount of 100,000 and cash receipts of 250,000
            // print a current amount of 350,000.
            string sQry;
            string stext;

            double dCash = 0;
            double dCash2 = 0;
            double dCash3 = 0;
            double dCash4 = 0;
            // The setting is stored as text and matches only the exact string "True". Its default
            // is "False", so the extra total from GetPosSiJeTotal is left out unless the setting
            // is turned on.
            if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_시재확인시모든현금내역", false.ToString()) == true.ToString())
            {
                dCash4 = DbObject.RecvTable.GetPosSiJeTotal(_iCode);
            }
            sQry = " select amount from posmoney ";
            sQry += " where ";
            sQry += " itype = 0 ";
            sQry += " and pos_close_key = " + _iCode.ToString() + "";

            DataTable dt = new DataTable();
            // Only the first posmoney row with itype 0 is used. If there is none, the opening
            // amount stays 0.
            dt = (DataTable)GVar.Db.GetDataTable(sQry);
            if (dt.Rows.Count > 0)
            {
                dCash = double.Parse(dt.Rows[0]["amount"].ToString());
            }

            dt = null;

            // ifnull makes the sum come back as 0 rather than NULL when no receipt matches, so the
            // parse below always sees a number.
            sQry = " select ifnull(sum(amount),0) as cashamount from receive ";
            sQry += " where ";
            sQry += " dealtype = 0 ";
            // Only receipts entered as mixed or cash POS payments are counted, and dealtype 0
            // limits the sum to the cash part of them.
            sQry += " and input_type in (" + (int)Enums.수납입력종류.POS수납후P.혼합 + "," + (int)Enums.수납입력종류.POS수납후P.현금 + ")";
            sQry += " and pos_close_key = " + _iCode.ToString() + "";

            dt = (DataTable)GVar.Db.GetDataTable(sQry);
            if (dt.Rows.Count > 0)
            {
                dCash2 = double.Parse(dt.Rows[0]["cashamount"].ToString());
            }

            // The optional extra total is added to received cash, so it appears on the received
            // line and in the current amount.
            dCash2 += dCash4;
            dCash3 = dCash + dCash2;

            //시재내역
            stext = string.Empty;
            // The title is padded to 12 bytes, with m_iTotalLength - 27 dashes on each side. With
            // m_iTotalLength 42 that gives 15 + 12 + 15 = 42 columns. A total length below 27
            // makes PadLeft throw.
            stext = "-".PadLeft(m_iTotalLength - 27, '-') + KorPad("＊시재내역＊", 12) + "-".PadLeft(m_iTotalLength - 27, '-');

            if (m_bPrintDriveTypeYn == true)
            {
                // In driver mode each line is a bordered text box at m_y + m_ih_base * m_ih.
                // Incrementing m_ih afterwards moves the next line one row down.
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, stext, m_CMainColor, 12));
                m_ih += 1;
            }
            else
            {
                ModSerialPrint.PrintDrawText(stext, false);
            }

            //초기시재
            stext = KorPad(Properties.Resources.Str09103, 29);
            // The label takes 29 bytes and the amount is right-aligned in 13 characters. "#,##0"
            // adds thousands separators and rounds away decimals, so 1234567.6 prints as
            // 1,234,568.
            stext += String.Format("{0:#,##0}", dCash).PadLeft(13, ' ');

            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, stext, m_CMainColor, 12));
                m_ih += 1;
            }
            else
            {
                ModSerialPrint.PrintDrawText(stext, false);
            }

            //현금수납
            stext = KorPad(Properties.Resources.Str09104, 29);
            stext += String.Format("{0:#,##0}", dCash2).PadLeft(13, ' ');

            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, stext, m_CMainColor, 12));
                m_ih += 1;
            }
            else
            {
                ModSerialPrint.PrintDrawText(stext, false);
            }

            //현재시재
            stext = KorPad(Properties.Resources.Str09105, 29);
            stext += String.Format("{0:#,##0}", dCash3).PadLeft(13, ' ');

            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, stext, m_CMainColor, 12));
                m_ih += 1;
            }
            else
            {
                ModSerialPrint.PrintDrawText(stext, false);
            }
        }
        //인수1)POS마감버튼키 2)POS백업마감버튼키
        private static void PrnRcpt_5_Money(int _iCode, int _iBackCode)
        {
            // Prints the counted notes and coins for the shift row _iCode, their total, and the
            // difference from the expected amount. The opening amount and cash receipts behind the
            // expected amount are read under _iBackCode, not _iCode.
            string sQry;
            string stext;

            double dCash = 0;
            double dCash2 = 0;
            double dCash3 = 0;
            double dCash4 = 0;
            double dCash_j = 0;
            if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_시재확인시모든현금내역", false.ToString()) == true.ToString())
            {
                // This extra total is read for the backup key, matching the two queries below.
                dCash4 = DbObject.RecvTable.GetPosSiJeTotal(_iBackCode);
            }

            int i = 0;
            // Index 0 through 7 holds the denominations from 50000 down to 10. dMoney holds piece
            // counts and dMoney2 holds counts times face value.
            double[] dMoney = new double[8];
            double[] dMoney2 = new double[8];
            string[] sMoney = new string[8];
            for (i = 0; i < 8; i++)
            {
                dMoney[i] = 0;
                dMoney2[i] = 0;
            }

            // The labels must stay in the same order as the denominations in the arrays and the
            // query.
            sMoney[0] = Properties.Resources.Str02693;
            sMoney[1] = Properties.Resources.Str02695;
            sMoney[2] = Properties.Resources.Str02696;
            sMoney[3] = Properties.Resources.Str02697;
            sMoney[4] = Properties.Resources.Str02698;
            sMoney[5] = Properties.Resources.Str02699;
            sMoney[6] = Properties.Resources.Str02700;
            sMoney[7] = Properties.Resources.Str02701;

            //지폐 동전
            sQry = " select  ";
            // Multiplying by face value in SQL gives each denomination's amount. totsum adds all
            // eight amounts into the counted total.
            sQry += " a.qty50000 * 50000 as tot50000, a.qty10000 * 10000 as tot10000, a.qty5000 * 5000 as tot5000, a.qty1000 * 1000 as tot1000, ";
            sQry += " a.qty500 * 500 as tot500, a.qty100 * 100 as tot100, a.qty50 * 50 as tot50, a.qty10 * 10 as tot10, ";
            sQry += " a.qty50000, a.qty10000, a.qty5000, a.qty1000, a.qty500, a.qty100, a.qty50, a.qty10, ";
            sQry += " (a.qty50000 * 50000) + (a.qty10000 * 10000) + (a.qty5000 * 5000) + (a.qty1000 * 1000) +  ";
            sQry += " (a.qty500 * 500) + (a.qty100 * 100) +  (a.qty50 * 50) + (a.qty10 * 10 ) as totsum ";
            sQry += " from workshift as a ";
            sQry += " where ";
            sQry += " a.code = " + _iCode.ToString() + "";

            DataTable dt = new DataTable();
            dt = (DataTable)GVar.Db.GetDataTable(sQry);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // These are direct casts, so the columns must come back as double. Any other
                // column type throws InvalidCastException. If no workshift row exists, every count
                // and the counted total stay 0.
                dMoney[0] = (double)row["qty50000"];
                dMoney[1] = (double)row["qty10000"];
                dMoney[2] = (double)row["qty5000"];
                dMoney[3] = (double)row["qty1000"];
                dMoney[4] = (double)row["qty500"];
                dMoney[5] = (double)row["qty100"];
                dMoney[6] = (double)row["qty50"];
                dMoney[7] = (double)row["qty10"];

                dMoney2[0] = (double)row["tot50000"];
                dMoney2[1] = (double)row["tot10000"];
                dMoney2[2] = (double)row["tot5000"];
                dMoney2[3] = (double)row["tot1000"];
                dMoney2[4] = (double)row["tot500"];
                dMoney2[5] = (double)row["tot100"];
                dMoney2[6] = (double)row["tot50"];
                dMoney2[7] = (double)row["tot10"];
                dCash_j = (double)row["totsum"];
            }

            dt = null;

            // The opening amount and cash receipts are computed the same way as in PrnRcpt_4_SiJe,
            // but under the backup key.
            sQry = " select amount from posmoney ";
            sQry += " where ";
            sQry += " itype = 0 ";
            sQry += " and pos_close_key = " + _iBackCode.ToString() + "";

            dt = (DataTable)GVar.Db.GetDataTable(sQry);
            if (dt.Rows.Count > 0)
            {
                dCash = double.Parse(dt.Rows[0]["amount"].ToString());
            }

            dt = null;

            sQry = " select ifnull(sum(amount),0) as cashamount from receive ";
            sQry += " where ";
            sQry += " dealtype = 0 ";
            sQry += " and input_type in (" + (int)Enums.수납입력종류.POS수납후P.혼합 + "," + (int)Enums.수납입력종류.POS수납후P.현금 + ")";
            sQry += " and pos_close_key = " + _iBackCode.ToString() + "";

            dt = (DataTable)GVar.Db.GetDataTable(sQry);
            if (dt.Rows.Count > 0)
            {
                dCash2 = double.Parse(dt.Rows[0]["cashamount"].ToString());
            }

            dCash2 += dCash4;
            // dCash3 is the expected cash: the opening amount plus cash received, including the
            // optional extra total.
            dCash3 = dCash + dCash2;

            //==========
            PrintSplitLisnes();

            //지폐 동전
            for (i = 0; i < 8; i++)
            {
                // The label is right-aligned in 10 bytes, the count takes 19 characters and the
                // amount 13, giving 42 columns. For example, three 50000 notes print a count of 3
                // and an amount of 150,000.
                stext = KorPad(sMoney[i], 10, true);
                stext += String.Format("{0:#,##0}", dMoney[i]).PadLeft(19, ' ');
                stext += String.Format("{0:#,##0}", dMoney2[i]).PadLeft(13, ' ');
                if (m_bPrintDriveTypeYn == true)
                {
                    m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, stext, m_CMainColor, 12));
                    m_ih += 1;
                }
                else
                {
                    ModSerialPrint.PrintDrawText(stext, false);
                }
            }

            //실제집계
            stext = KorPad(Properties.Resources.Str09095, 29);
            stext += String.Format("{0:#,##0}", dCash_j).PadLeft(13, ' ');

            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, stext, m_CMainColor, 12));
                m_ih += 1;
            }
            else
            {
                ModSerialPrint.PrintDrawText(stext, false);
            }

            //시재과부족
            stext = KorPad(Properties.Resources.Str09106, 29);
            // The printed difference is expected minus counted. For example, 350,000 expected
            // against 340,000 counted prints 10,000, and a surplus prints as a negative number.
            stext += String.Format("{0:#,##0}", dCash3 - dCash_j).PadLeft(13, ' ');

            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, stext, m_CMainColor, 12));
                m_ih += 1;
            }
            else
            {
                ModSerialPrint.PrintDrawText(stext, false);
            }
        }

        //인수1)POS마감버튼키
        private static DataTable GetDataWorkshift(int _iKey)
        {
            // Builds an in-memory table with one row per payment category. cnt1/amount1 collect
            // groups that have a deal index, cnt2/amount2 collect groups whose deal index is null,
            // and cnt3/amount3 collect both.
            string sQry = string.Empty;
            bool bCancelYn = false;
            double dCash = 0;
            double dCard = 0;
            double dBank = 0;
            double dDc1 = 0;
            double dPoint1 = 0;
            DataTable dt = null;
            DataTable dt2 = null;
            DataTable dt3 = null;
            DataRowCollection dr = null;
            double dCoung_cash = 0;
            double dCoung_card = 0;
            double dCoung_bank = 0;

            //결제종류별 집계 테이블
            sQry = " select '' as rtype, 0 as cnt1, 0 as amount1,  0 as cnt2,0 as amount2, 0 as cnt3, 0 as amount3 from dual where 1 = 2 ";
            dt3 = (DataTable)GVar.Db.GetDataTable(sQry);
            // The row positions carry the meaning: rows 0, 1 and 2 receive dealtype 0, 1 and 2
            // sums, row 3 receives sales that have no receipt, row 4 discounts and row 5 points.
            // Code below indexes dr by these positions, so the order must not change.
            for (int k = 0; k < 6; k++)
            {
                DataRow newRow = dt3.NewRow();
                switch (k)
                {
                    case 0:
                        newRow["rtype"] = Properties.Resources.Str00245;
                        break;
                    case 1:
                        newRow["rtype"] = Properties.Resources.Str00894;
                        break;
                    case 2:
                        newRow["rtype"] = Properties.Resources.Str01223;
                        break;
                    case 3:
                        newRow["rtype"] = Properties.Resources.Str09099;
                        break;
                    case 4:
                        newRow["rtype"] = Properties.Resources.Str00456;
                        break;
                    case 5:
                        newRow["rtype"] = Properties.Resources.Str01755;
                        break;
                }
                newRow["cnt1"] = 0;
                newRow["amount1"] = 0;
                newRow["cnt2"] = 0;
                newRow["amount2"] = 0;
                newRow["cnt3"] = 0;
                newRow["amount3"] = 0;
                dt3.Rows.Add(newRow);
            }
            dr = dt3.Rows;

            // Receipts are grouped per deal, and every receipt without a deal index falls into the
            // single group -1. Cancelled rows and rows whose amount, points and discount add up to
            // zero are excluded. Each group gets per-dealtype sums and receipt counts.
            sQry = "";
            sQry += " select ";
            sQry += "  ifnull(r.dealidx,-1) as dealidx, ";
            sQry += "  SUM(IF(r.dealtype = 0, r.amount, 0)) AS sum_cash, ";
            sQry += "  SUM(IF(r.dealtype = 1, r.amount, 0)) AS sum_card, ";
            sQry += " SUM(IF(r.dealtype = 2, r.amount, 0)) AS sum_bank, ";
            sQry += "  SUM(usepoint) AS sum_pt, ";
            sQry += "  SUM(dc) AS sum_dc ";
            sQry += ", COUNT(case when r.dealtype = 0 then 1 END) AS sum_cash_count";
            sQry += ", COUNT(case when r.dealtype = 1 then 1 END) AS sum_card_count";
            sQry += ", COUNT(case when r.dealtype = 2 then 1 END) AS sum_bank_count";
            sQry += "  from receive as r ";
            sQry += "  where ";
            sQry += "  r.input_type in (" + (int)Enums.수납입력종류.POS수납후P.혼합 + "," + (int)Enums.수납입력종류.POS수납후P.현금 + ")";
            sQry += "  and r.cancel_flag = 0 ";
            sQry += "  and r.pos_close_key = " + _iKey + "";
            sQry += "  and (r.amount + r.usepoint + r.dc) <> 0 ";
            sQry += "  group by ifnull(r.dealidx,-1) ";
            dt = (DataTable)GVar.Db.GetDataTable(sQry);
            if (dt.Rows.Count > 0)
            {
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    DataRow row = dt.Rows[j];
                    // The -1 group sets bCancelYn, which sends its values to the cnt2/amount2
                    // columns instead of cnt1/amount1.
                    if (int.Parse(row["dealidx"].ToString()) == -1)
                    {
                        bCancelYn = true;
                    }
                    else
                    {
                        bCancelYn = false;
                    }

                    dCash = (double)row["sum_cash"];
                    dCard = (double)row["sum_card"];
                    dBank = (double)row["sum_bank"];
                    dDc1 = (double)row["sum_dc"];
                    dPoint1 = (double)row["sum_pt"];

                    dCoung_cash = GMod.ConvertToDouble(row["sum_cash_count"]);
                    dCoung_card = GMod.ConvertToDouble(row["sum_card_count"]);
                    dCoung_bank = GMod.ConvertToDouble(row["sum_bank_count"]);


                    // A group paid by exactly one method adds its receipt count and amount to that
                    // method's row only.
                    if (dCash != 0 && dCard == 0 && dBank == 0)
                    {
                        dr[0]["cnt3"] = double.Parse(dr[0]["cnt3"].ToString()) + dCoung_cash;
                        dr[0]["amount3"] = double.Parse(dr[0]["amount3"].ToString()) + dCash;
                        // AcceptChanges marks the row Unchanged after each edit. The values stay
                        // in the in-memory table.
                        dr[0].AcceptChanges();

                        if (bCancelYn == false)
                        {
                            dr[0]["cnt1"] = double.Parse(dr[0]["cnt1"].ToString()) + dCoung_cash;
                            dr[0]["amount1"] = double.Parse(dr[0]["amount1"].ToString()) + dCash;
                            dr[0].AcceptChanges();
                        }
                        else
                        {
                            dr[0]["cnt2"] = double.Parse(dr[0]["cnt2"].ToString()) + dCoung_cash;
                            dr[0]["amount2"] = double.Parse(dr[0]["amount2"].ToString()) + dCash;
                            dr[0].AcceptChanges();
                        }
                    }
                    else if (dCash == 0 && dCard != 0 && dBank == 0)
                    {
                        dr[1]["cnt3"] = double.Parse(dr[1]["cnt3"].ToString()) + dCoung_card;
                        dr[1]["amount3"] = double.Parse(dr[1]["amount3"].ToString()) + dCard;
                        dr[1].AcceptChanges();

                        if (bCancelYn == false)
                        {
                            dr[1]["cnt1"] = double.Parse(dr[1]["cnt1"].ToString()) + dCoung_card;
                            dr[1]["amount1"] = double.Parse(dr[1]["amount1"].ToString()) + dCard;
                            dr[1].AcceptChanges();
                        }
                        else
                        {
                            dr[1]["cnt2"] = double.Parse(dr[1]["cnt2"].ToString()) + dCoung_card;
                            dr[1]["amount2"] = double.Parse(dr[1]["amount2"].ToString()) + dCard;
                            dr[1].AcceptChanges();
                        }
                    }
                    else if (dCash == 0 && dCard == 0 && dBank != 0)
                    {
                        dr[2]["cnt3"] = double.Parse(dr[2]["cnt3"].ToString()) + dCoung_bank;
                        dr[2]["amount3"] = double.Parse(dr[2]["amount3"].ToString()) + dBank;
                        dr[2].AcceptChanges();

                        if (bCancelYn == false)
                        {
                            dr[2]["cnt1"] = double.Parse(dr[2]["cnt1"].ToString()) + dCoung_bank;
                            dr[2]["amount1"] = double.Parse(dr[2]["amount1"].ToString()) + dBank;
                            dr[2].AcceptChanges();
                        }
                        else
                        {
                            dr[2]["cnt2"] = double.Parse(dr[2]["cnt2"].ToString()) + dCoung_bank;
                            dr[2]["amount2"] = double.Parse(dr[2]["amount2"].ToString()) + dBank;
                            dr[2].AcceptChanges();
                        }
                    }
                    else if (bCancelYn == false)
                    {
                        // A group that has a deal index and uses several methods counts 1 per
                        // nonzero method rather than its receipt count. For example, 30,000 cash
                        // and 20,000 card add 1 and 30,000 to row 0, and 1 and 20,000 to row 1. A
                        // group with no cash, card or bank amount adds nothing here.
                        if (dCash != 0)
                        {
                            dr[0]["cnt3"] = double.Parse(dr[0]["cnt3"].ToString()) + 1;
                            dr[0]["amount3"] = double.Parse(dr[0]["amount3"].ToString()) + dCash;
                            dr[0]["cnt1"] = double.Parse(dr[0]["cnt1"].ToString()) + 1;
                            dr[0]["amount1"] = double.Parse(dr[0]["amount1"].ToString()) + dCash;
                            dr[0].AcceptChanges();
                        }

                        if (dCard != 0)
                        {
                            dr[1]["cnt3"] = double.Parse(dr[1]["cnt3"].ToString()) + 1;
                            dr[1]["amount3"] = double.Parse(dr[1]["amount3"].ToString()) + dCard;
                            dr[1]["cnt1"] = double.Parse(dr[1]["cnt1"].ToString()) + 1;
                            dr[1]["amount1"] = double.Parse(dr[1]["amount1"].ToString()) + dCard;
                            dr[1].AcceptChanges();
                        }

                        if (dBank != 0)
                        {
                            dr[2]["cnt3"] = double.Parse(dr[2]["cnt3"].ToString()) + 1;
                            dr[2]["amount3"] = double.Parse(dr[2]["amount3"].ToString()) + dBank;
                            dr[2]["cnt1"] = double.Parse(dr[2]["cnt1"].ToString()) + 1;
                            dr[2]["amount1"] = double.Parse(dr[2]["amount1"].ToString()) + dBank;
                            dr[2].AcceptChanges();
                        }
                    }
                    else
                    {
                        // The null-deal-index group with mixed payments adds each method's receipt
                        // count and amount to cnt2 and cnt3. Methods with no amount add 0.
                        dr[0]["cnt3"] = double.Parse(dr[0]["cnt3"].ToString()) + dCoung_cash;
                        dr[0]["amount3"] = double.Parse(dr[0]["amount3"].ToString()) + dCash;
                        dr[0]["cnt2"] = double.Parse(dr[0]["cnt2"].ToString()) + dCoung_cash;
                        dr[0]["amount2"] = double.Parse(dr[0]["amount2"].ToString()) + dCash;
                        dr[0].AcceptChanges();

                        dr[1]["cnt3"] = double.Parse(dr[1]["cnt3"].ToString()) + dCoung_card;
                        dr[1]["amount3"] = double.Parse(dr[1]["amount3"].ToString()) + dCard;
                        dr[1]["cnt2"] = double.Parse(dr[1]["cnt2"].ToString()) + dCoung_card;
                        dr[1]["amount2"] = double.Parse(dr[1]["amount2"].ToString()) + dCard;
                        dr[1].AcceptChanges();

                        dr[2]["cnt3"] = double.Parse(dr[2]["cnt3"].ToString()) + dCoung_bank;
                        dr[2]["amount3"] = double.Parse(dr[2]["amount3"].ToString()) + dBank;
                        dr[2]["cnt2"] = double.Parse(dr[2]["cnt2"].ToString()) + dCoung_bank;
                        dr[2]["amount2"] = double.Parse(dr[2]["amount2"].ToString()) + dBank;
                        dr[2].AcceptChanges();
                    }
                    // Discount and points amounts are added for every group. A group is counted in
                    // row 4 only when its discount is the only nonzero value among cash, card,
                    // discount and points, and row 5 applies the same rule to points.
                    dr[4]["amount3"] = double.Parse(dr[4]["amount3"].ToString()) + dDc1;
                    //할인만 있는 경우도 카운트 표시
                    if (dDc1 != 0 && dCash == 0 && dCard == 0 && dPoint1 == 0)
                    {
                        dr[4]["cnt3"] = double.Parse(dr[4]["cnt3"].ToString()) + 1;
                    }
                    dr[5]["amount3"] = double.Parse(dr[5]["amount3"].ToString()) + dPoint1;
                    //포인트만 있는 경우도 카운트 표시
                    if (dPoint1 != 0 && dCash == 0 && dCard == 0 && dDc1 == 0)
                    {
                        dr[5]["cnt3"] = double.Parse(dr[5]["cnt3"].ToString()) + 1;
                    }
                    
                    if (bCancelYn == false)
                    {
                        // The same discount and points rules are repeated for the column chosen by
                        // bCancelYn.
                        dr[4]["amount1"] = double.Parse(dr[4]["amount1"].ToString()) + dDc1;
                        //할인만 있는 경우도 카운트 표시
                        if (dDc1 != 0 && dCash == 0 && dCard == 0 && dPoint1 == 0)
                        {
                            dr[4]["cnt1"] = double.Parse(dr[4]["cnt1"].ToString()) + 1;
                        }
                        dr[5]["amount1"] = double.Parse(dr[5]["amount1"].ToString()) + dPoint1;
                        //포인트만 있는 경우도 카운트 표시
                        if (dPoint1 != 0 && dCash == 0 && dCard == 0 && dDc1 == 0)
                        {
                            dr[5]["cnt1"] = double.Parse(dr[5]["cnt1"].ToString()) + 1;
                        }
                    }
                    else
                    {
                        dr[4]["amount2"] = double.Parse(dr[4]["amount2"].ToString()) + dDc1;
                        //할인만 있는 경우도 카운트 표시
                        if (dDc1 != 0 && dCash == 0 && dCard == 0 && dPoint1 == 0)
                        {
                            dr[4]["cnt2"] = double.Parse(dr[4]["cnt2"].ToString()) + 1;
                        }
                        dr[5]["amount2"] = double.Parse(dr[5]["amount2"].ToString()) + dPoint1;
                        //포인트만 있는 경우도 카운트 표시
                        if (dPoint1 != 0 && dCash == 0 && dCard == 0 && dDc1 == 0)
                        {
                            dr[5]["cnt2"] = double.Parse(dr[5]["cnt2"].ToString()) + 1;
                        }
                    }
                    dr[4].AcceptChanges();
                    dr[5].AcceptChanges();
                }
            }

            // Finds sales for the logged-in office and this close key that have no matching
            // non-cancelled, nonzero receipt, with one row per sale and its nonzero line total.
            sQry = " select a.midx, sum(b.tot_amt) as tot_amt from sale_m as a ";
            sQry += " inner join sale_d as b on a.midx = b.midx ";
            sQry += " where ";
            sQry += " a.ocode = " + GVar.LoginUser.OfficeCode.ToString() + "";
            sQry += " and a.input_type in ( " + (int)Enums.수납입력종류.POS수납후P.혼합 + "," + (int)Enums.수납입력종류.POS수납후P.현금 + ")";
            sQry += " and a.pos_close_key = " + _iKey + "";
            sQry += " and NOT EXISTS ( ";
            sQry += " select  1 ";
            sQry += " from receive as r ";
            sQry += " where ";
            sQry += " a.midx = r.dealidx";
            sQry += " and r.input_type in ( " + (int)Enums.수납입력종류.POS수납후P.혼합 + "," + (int)Enums.수납입력종류.POS수납후P.현금 + ")";
            sQry += " and r.cancel_flag = 0 ";
            sQry += " and r.pos_close_key = " + _iKey + "";
            sQry += " and (r.amount + r.usepoint + r.dc) <> 0";
            sQry += ")";
            sQry += " group by a.midx";
            sQry += " having sum(b.tot_amt) <> 0 ";

            dt2 = (DataTable)GVar.Db.GetDataTable(sQry);
            if (dt2.Rows.Count > 0)
            {
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    DataRow row2 = dt2.Rows[i];
                    // Each such sale adds 1 and its total to row 3 in the with-deal and combined
                    // columns. Its cnt2/amount2 stay 0.
                    dr[3]["cnt3"] = double.Parse(dr[3]["cnt3"].ToString()) + 1;
                    dr[3]["amount3"] = double.Parse(dr[3]["amount3"].ToString()) + (double)row2["tot_amt"];
                    dr[3]["cnt1"] = double.Parse(dr[3]["cnt1"].ToString()) + 1;
                    dr[3]["amount1"] = double.Parse(dr[3]["amount1"].ToString()) + (double)row2["tot_amt"];
                    dr[3].AcceptChanges();
                }
            }

            return dt3;
        }

        private static void InitDrivePrint(System.Windows.Window win)
        {
            string stemp = string.Empty;

            // Creates the preview window that driver-mode lines are added to, owned by the calling
            // window.
            m_wnd = new PrintPreviewWindow(true);    //출력 프리뷰윈도우
            m_wnd.Owner = win;

            // The default print queue name is looked up only when GMod.DrivePrintYn allows it.
            // Otherwise stemp stays empty.
            if (GMod.DrivePrintYn() == true)
            {
                LocalPrintServer printServer = new System.Printing.LocalPrintServer();
                if (printServer.DefaultPrintQueue != null)
                {
                    stemp = printServer.DefaultPrintQueue.FullName;
                }
            }

            // A configured receipt printer name overrides the default queue.
            if (Properties.Settings.Default.Printer_PosReceipt == "")
            {
                m_wnd.m_PrintName = stemp;
            }
            else
            {
                m_wnd.m_PrintName = Properties.Settings.Default.Printer_PosReceipt;
            }

            // The preview is skipped and m_iCopy sets the number of copies printed.
            m_wnd.m_bPreviewSkip = true;
            m_wnd.m_PageCount = m_iCopy;
            m_wnd.InitializeDocument();
            m_CMainColor = Colors.Black;

            // The margins are added with +=, so each call shifts the origin again. Non-numeric
            // margin settings make double.Parse throw.
            m_x += double.Parse(Properties.Settings.Default.POS_LeftMargin);
            m_y += double.Parse(Properties.Settings.Default.POS_UpMargin);
        }

        private static string KorPad(string text, int length, bool isLeftPad = false)
        {
            // Pads or cuts text to exactly length bytes in Encoding.Default, so a character
            // encoded as two bytes takes two columns. For example, KorPad("AB", 5) gives "AB   ",
            // and with isLeftPad it gives "   AB".
            if (length == 0)
            {
                return "";
            }

            byte[] realByte;
            byte[] buffer = new byte[length];

            for (int i = 0; i < buffer.Length; i++)  //버퍼 공백으로 초기화
            {
                buffer[i] = Encoding.Default.GetBytes(" ")[0];
            }

            // Null text returns length spaces. Text that fails to encode returns an empty string.
            if (text == null)
            {
                return Encoding.Default.GetString(buffer, 0, buffer.Length);
            }

            try
            {
                realByte = Encoding.Default.GetBytes(text);
            }
            catch (Exception)
            {
                return "";
            }

            // Text that fits is copied either to the start or to the end of the space-filled
            // buffer.
            if (realByte.Length <= length)
            {
                if (isLeftPad)
                {
                    Array.Copy(realByte, 0, buffer, length - realByte.Length, realByte.Length);
                }
                else
                {
                    Array.Copy(realByte, 0, buffer, 0, realByte.Length);
                }
            }
            else
            {
                // For text that is too long, trailing bytes with the high bit set are counted back
                // from the cut point. An odd count means the last kept byte is the first half of a
                // two-byte character. For example, with length 5 and "AB" followed by two-byte
                // characters, three such bytes are found and byte 4 becomes a space.
                int korCount = 0;
                for (int i = length - 1; i >= 0; i--)  //2바이트 검사
                {
                    if ((realByte[i] & 0x80) == 0)
                    {
                        break;
                    }
                    korCount++;
                }

                if (korCount % 2 == 1)  //맨뒤 문자 2바이트일때 잘림 방지
                {
                    realByte[length - 1] = Encoding.Default.GetBytes(" ")[0];
                }

                Array.Copy(realByte, 0, buffer, 0, length);
            }

            try
            {
                return Encoding.Default.GetString(buffer, 0, buffer.Length);
            }
            catch (Exception)
            {
                return "";
            }
        }

        //수평 구분선 프린트할때 : 최대 줄자수를 '-'로 채운다.
        private static void PrintSplitLisnes()
        {
            // Fills the full m_iTotalLength width with dashes, which must be at least 1. In driver
            // mode it also advances m_ih like the other lines.
            if (m_bPrintDriveTypeYn == true)
            {
                m_wnd.Document.AddBorder(m_wnd.Border(m_x, m_y + m_ih_base * m_ih, m_w, m_h, "-".PadLeft(m_iTotalLength, '-'), m_CMainColor, 12));
                m_ih += 1;
            }
            else
            {
                ModSerialPrint.PrintDrawText("-".PadLeft(m_iTotalLength, '-'), false);
            }
        }


        private static void SetJuso(string _sTemp, int _iLen, out string _sJuso1, out string _sJuso2, out string _sJuso3)
        {
            // Splits _sTemp into up to three lines. A return of 0 from GetKorCnt means the text is
            // kept whole on the first line.
            _sJuso1 = string.Empty;
            _sJuso2 = string.Empty;
            _sJuso3 = string.Empty;
            int iLen1 = 0;
            int iLen2 = 0;
            int iLen3 = 0;
            string sTemp1 = string.Empty;

            iLen1 = _sTemp.Length;
            iLen2 = GetKorCnt(_sTemp, _iLen);
            if (iLen2 == 0)
            {
                _sJuso1 = _sTemp;
            }
            else
            {
                _sJuso1 = _sTemp.Substring(0, iLen2);
                if (iLen1 != iLen2)
                {
                    // Continuation lines are indented with 11 spaces, and that indent counts
                    // toward the width checked for the second line.
                    _sJuso2 = _sTemp.Substring(iLen2, iLen1 - iLen2);
                    _sJuso2 = "           " + _sJuso2;
                    sTemp1 = _sJuso2;
                    iLen2 = sTemp1.Length;
                    iLen3 = GetKorCnt(sTemp1, _iLen);
                    if (iLen3 == 0)
                    {
                        _sJuso2 = sTemp1;
                    }
                    else
                    {
                        _sJuso2 = sTemp1.Substring(0, iLen3);
                        if (iLen2 != iLen3)
                        {
                            // Whatever follows the second cut goes onto the third line unchanged,
                            // without being checked against _iLen.
                            _sJuso3 = sTemp1.Substring(iLen3, iLen2 - iLen3);
                            _sJuso3 = "           " + _sJuso3;
                        }
                    }
                }
            }

            return;
        }

        private static int GetKorCnt(string _sTemp, int _iLen)
        {
            // Measures prefixes in steps of two characters with StringUtil.GetKoreanLength. It
            // returns the length of the last prefix measured before the first one that reaches
            // _iLen, or 0 if none reaches it. For example, if the 8-character prefix is the first
            // to reach _iLen, it returns 6.
            string sJuso = string.Empty;
            int iLen = 0;
            int iLen1 = 0;
            iLen1 = _sTemp.Length;
            for (int i = 0; i < iLen1; i += 2)
            {
                sJuso = _sTemp.Substring(0, i);
                if (sJuso != "" && StringUtil.GetKoreanLength(sJuso) >= _iLen)
                {
                    // When the 2-character prefix already reaches _iLen, this also yields 0, which
                    // callers cannot tell apart from "fits".
                    iLen = i - 2;
                    break;
                }
            }
            return iLen;
        }


        //캐셔박스를 OPEN 하는 코드
        public static void OpenCashDrawer(bool _bMsgYn = false)
        {
            // _bMsgYn true means a manual request, checked against POS_OpenCD, with a message if
            // the drawer is disabled. False uses POS_OpenCD_Auto and returns silently when
            // disabled.
            bool bValue = false;

            if (_bMsgYn == true)
            {
                bValue = Properties.Settings.Default.POS_OpenCD;
            }
            else
            {
                bValue = Properties.Settings.Default.POS_OpenCD_Auto;
            }

            if (bValue == false)
            {
                if (_bMsgYn == true)
                {
                    System.Windows.MessageBox.Show(Properties.Resources.Str09107, Properties.Resources.Str01055);
                }
                return;
            }

            //동글이
            if (Properties.Settings.Default.POS_Van == 4)
            {
                ModFDK_Dongle.FDK_CashBoxOpen();
            }
            else
            {
                if (!ModSerialPrint.OpenPortCashSerial())
                {
                    MessageBox.Show(Properties.Resources.Str09108, Properties.Resources.Str01055);
                    return;
                }
                ModSerialPrint.OpenCashDrawer();
            }
        }
    }
}
