/*
 * Runs a modal payment dialog for one sale master record. It loads the sale's totals and the
 * payments already registered against it, lets the user add card or cash payments through child
 * PosCashPayWindow dialogs, and lets them cancel single payments. When the user finishes, it
 * prints a receipt and, if configured, marks the sale's statement as issued. ResultMasterIdx,
 * m_bMisuSave, m_iCcode and m_bCredit are read in Window_Loaded and by every query, so they need
 * to be set before the window is shown. After each added payment, LoadDataTable, RefreshData and
 * RefreshReceive run again in that order. The row count of m_dtTable, the grid's source, decides
 * whether the window may be left without completing payment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using MjLib;
using TorreVex.BaseClasses;
using TorreVex.Modules;
using TorreVex.DbObject;
using MjWpfControls;
using MjWpfForms;


namespace TorreVex
{
    /// <summary>
    /// PosCashPayComPlexWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PosCashPayComPlexWindow : Window   
    {
        #region -- 멤버 참조 ...

        /// <summary>
        /// Data object over GVar.Db; used here only to write the deletion log and to delete receive
        /// rows by nidx.
        /// </summary>
        private RecvTable m_dbObject = null;
        /// <summary>
        /// Receive rows of this sale shown in dataGrid1. It stays null until RefreshReceive first
        /// runs. A non-empty table blocks btnClose and makes a window close count as completion.
        /// </summary>
        private DataTable m_dtTable = null;

        private IConfigManager m_cfgForm = null;        //윈도우의 속성 및환경값.
        /// <summary>
        /// Grid layout settings looked up by the form config's ID and handed to SetMjStyle in
        /// InitSpread.
        /// </summary>
        private IConfigManager m_cfgGrid = null;        //윈도우의 속성 및환경값.

        /// <summary>
        /// Holds the single aggregated row built by LoadDataTable. RefreshData reads its Rows[0]
        /// for the text boxes, and Receipt reads midx and ccode from it.
        /// </summary>
        private DataTable m_dtTableSale;

        /// <summary>
        /// The one receive row being cancelled, with extra vat, allot and orgindealdate columns. It
        /// is handed to PosVanCommonWindow as that dialog's m_dtTable.
        /// </summary>
        private DataTable m_dtTable_M_Receipt = null;

        /// <summary>
        /// midx of the sale master being paid. It defaults to -1 and is concatenated into every
        /// query and print call here.
        /// </summary>
        public int ResultMasterIdx { get; set; }


        /// <summary>
        /// When true, receipts print with mode 1, the statement step in btnSave_Click is skipped,
        /// and monitoring is initialised with m_iCcode instead of the sale midx.
        /// </summary>
        public bool m_bMisuSave { get; set; }
        /// <summary>
        /// Customer code passed on to the child payment dialogs and to the monitoring start. It
        /// defaults to -1.
        /// </summary>
        public int m_iCcode { get; set; }
        /// <summary>
        /// When true, GetCreditKey looks up one receive row. That row is hidden from the grid and
        /// deleted when payment is completed.
        /// </summary>
        public bool m_bCredit { get; set; }

        /// <summary>
        /// nidx of the row found by GetCreditKey, as text. It stays empty when none is found, and
        /// both users of it test for empty before splicing it into SQL.
        /// </summary>
        private string m_sCreditKey;

        /// <summary>
        /// Detail rows of the sale selected by Receipt through GetSelectSql; ReceiptPublish
        /// iterates them.
        /// </summary>
        private DataTable m_dtTableReceipt;

        #endregion

        #region -- 생성자 ...

        public PosCashPayComPlexWindow()
        {
            this.InitializeComponent();

            // The data object is bound to the global connection GVar.Db, the same one the inline
            // queries use.
            this.m_dbObject = new RecvTable(GVar.Db);

            // Form settings are keyed by the runtime type name, so a subclass would get its own
            // settings entry.
            m_cfgForm = GMod.GetUserConfig(this.GetType().Name, 1);
            m_cfgGrid = GMod.GetUserGridConfig(m_cfgForm.GetID());

            // -1 and false are the defaults, used when the caller sets nothing. A -1 midx matches
            // no sale, so Window_Loaded would then close after the no-data message.
            this.ResultMasterIdx = -1;
            m_iCcode = -1;
            m_bMisuSave = false;
            m_bCredit = false;

            m_sCreditKey = string.Empty;
        }

        #endregion

        #region -- 이벤트 처리 ...

        /// <summary>
        /// Startup order: common window setup, grid styling, sale totals, text boxes, credit row
        /// lookup, then the payment grid. Any failed step before the grid closes the window at
        /// once.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!GMod.WindowLoadedCommon(this, m_cfgForm))
            {
                this.Close();

                return;
            }

            // Styling runs before RefreshReceive assigns ItemsSource, so the amount column's
            // number format is in place when data is bound.
            this.InitSpread();

            // A false result here means either no row came back or GetDataTable returned null;
            // either way the window closes.
            if (!LoadDataTable(this.ResultMasterIdx)) //매출마스터 관련 정보
            {
                this.Close();

                return;
            }

            if (!RefreshData()) //매출마스터 관련 정보
            {
                this.Close();

                return;
            }

            //신용카드로 결제했는지 확인
            if (m_bCredit)
                GetCreditKey();

            // Runs after GetCreditKey so that m_sCreditKey is already known and the credit row can
            // be filtered out of the grid query.
            this.RefreshReceive(this.ResultMasterIdx); //결제관련 정보
        }

        /// <summary>
        /// Grid rows use height 30 and font size 18. The amount column and all six amount text
        /// boxes take their decimal places from the same OptAmtDecNum setting, so they display
        /// alike.
        /// </summary>
        private void InitSpread()
        {
            MjDataGridStyleBuilder builder = new MjDataGridStyleBuilder();

            builder.DefaultRowHeight = 30;
            builder.DefaultFontSzie = 18;

            this.dataGrid1.SetMjStyle(m_cfgGrid, this, MjDataGrid.MjDataGridStyle.Detail, builder, true);
            this.dataGrid1.SetColumnTypeNumber("amount", GVar.ConfigDB.OptAmtDecNum, true, false, true);

            this.txtTotamt.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
            this.txtReceipt.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
            this.txtApprove_Card.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
            this.txtDcCard.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
            this.txtApprove_Cash.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
            this.txtDcCash.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
        }

        /// <summary>
        /// Covers every close that did not come from btnSave_Click setting DialogResult to true. If
        /// payment rows exist, the user is told they will be treated as completed, a receipt is
        /// printed, and DialogResult is set to true. btnClose_Click only gets this far with an
        /// empty grid, so nothing prints on that path.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.DialogResult != true) // 대화상자가 아닌 경우에만,
            {
                if (!CheckReceiptCloseWindow())
                {
                    // Print mode 1 is used for the m_bMisuSave case and 0 otherwise. This matches
                    // the first argument pattern used in btnSave_Click.
                    PosReceiptPrint.PrintRcpt(ResultMasterIdx, m_bMisuSave == true ? 1 : 0);
                    this.DialogResult = true;
                }
            }

            // Runs on every close path, including the auto-completion above, so the common closing
            // logic always receives the form config.
            GMod.WindowClosingCommon(this, this.m_cfgForm);
        }

        /// <summary>
        /// F2 with no modifier keys acts as the save button. Marking the event handled keeps the
        /// key from reaching the focused control.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.F2 && e.KeyboardDevice.Modifiers == System.Windows.Input.ModifierKeys.None)
            {
                TorreVex.Modules.ControlsUtil.PerformClick(this.btnSave);
                e.Handled = true;
            }
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds one aggregated row for the given midx in three layers. The inner query sums
        /// sale_d tot_amt per sale and joins the customer's cur_recvbl. The middle layer LEFT JOINs
        /// receive rows and splits amount, dc and usepoint into a cash side (dealtype 0 or 2) and a
        /// card side (dealtype 1). The outer layer sums each side and derives the remaining amount.
        /// </summary>
        private bool LoadDataTable( int _midx )
        {
            string sSQL = " SELECT";
            sSQL += " a.midx, a.ccode, ";
            sSQL += " SUM(a.amount1) AS cash_amount, ";
            sSQL += " SUM(a.amount2) AS card_amount, ";
            sSQL += " SUM(a.dc1) AS cash_dc, ";
            sSQL += " SUM(a.dc2) AS card_dc, ";
            sSQL += " SUM(a.usepoint1) AS cash_usepoint, ";
            sSQL += " SUM(a.usepoint2) AS card_usepoint, ";
            sSQL += " SUM(a.amount1) + SUM(a.amount2) AS amount,";
            // With this POS option on, the remaining amount is the customer's current balance, and
            // the total is that balance plus everything already received, discounts and points
            // included. For example, a balance of 20000 with 30000 received gives tot_amt 50000
            // and receipt_amount 20000.
            if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_입금액미수금포함", false.ToString()) == bool.TrueString)
            {
                sSQL += " a.cur_recvbl as receipt_amount, a.cur_recvbl + (SUM(a.amount1) + SUM(a.amount2) + sum(a.dc1) + sum(a.dc2) + sum(a.usepoint1) + sum(a.usepoint2)) as tot_amt,";
            }
            else
            {
                // Default mode: remaining equals the sale total minus all received amounts,
                // discounts and used points. For example, a total of 50000 with one card payment
                // of 30000 and a dc of 1000 gives receipt_amount 19000.
                sSQL += " a.tot_amt - (SUM(a.amount1) + SUM(a.amount2) + sum(a.dc1) + sum(a.dc2) + sum(a.usepoint1) + sum(a.usepoint2)) as receipt_amount, a.tot_amt as tot_amt,";
            }
            sSQL += " a.dealdate";
            sSQL += " FROM (";
            sSQL += " SELECT a.*, ";
            // A sale with no receive rows gets a NULL dealtype. IFNULL turns it into 10, which
            // matches no WHEN branch, so every split column is 0 instead of NULL and the outer
            // sums stay numeric.
            sSQL += " CASE IFNULL(b.dealtype,10) WHEN 0 THEN b.amount WHEN 2 THEN b.amount ELSE 0 END AS amount1, ";
            sSQL += " CASE IFNULL(b.dealtype,10) WHEN 1 THEN b.amount ELSE 0 END AS amount2, ";
            sSQL += " CASE IFNULL(b.dealtype,10) WHEN 0 THEN IFNULL(b.dc,0) WHEN 2 THEN IFNULL(b.dc,0) ELSE 0 END AS dc1,";
            sSQL += " CASE IFNULL(b.dealtype,10) WHEN 1 THEN IFNULL(b.dc,0) ELSE 0 END AS dc2, ";
            sSQL += " CASE IFNULL(b.dealtype,10) WHEN 0 THEN IFNULL(b.usepoint,0) WHEN 2 THEN IFNULL(b.usepoint,0) ELSE 0 END AS usepoint1,";
            sSQL += " CASE IFNULL(b.dealtype,10) WHEN 1 THEN IFNULL(b.usepoint,0) ELSE 0 END AS usepoint2 ";
            sSQL += " FROM (";
            sSQL += " SELECT  m.midx, m.ccode, m.dealdate, SUM(d.tot_amt) AS tot_amt, c.cur_recvbl";
            sSQL += " FROM ((sale_m AS m";
            sSQL += " INNER JOIN sale_d as d ON m.midx = d.midx)";
            sSQL += " INNER JOIN customers AS c ON m.ccode = c.code)";
            sSQL += " WHERE ( m.input_type in (10,11,61)";
            sSQL += " OR  m.receipt_date IS NOT NULL ) ";
            sSQL += " AND m.dealdate ";
            sSQL += " AND m.midx = " + _midx.ToString();
            sSQL += " GROUP BY m.midx, m.ccode, m.dealdate, c.cur_recvbl) AS a";
            sSQL += " LEFT JOIN receive AS b ON a.midx = b.dealidx) AS a";

            // The GROUP BY has to match the select list chosen above, so cur_recvbl is grouped
            // only in the branch that selects it.
            if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_입금액미수금포함", false.ToString()) == bool.TrueString)
            {
                sSQL += " GROUP BY a.tot_amt, a.midx, a.ccode, a.dealdate, a.cur_recvbl";
            }
            else
            {
                sSQL += " GROUP BY a.tot_amt, a.midx, a.ccode, a.dealdate";
            }

            // A null table returns false with no message. An empty result shows a message first
            // and then returns false, so callers can tell neither case apart.
            m_dtTableSale = GVar.Db.GetDataTable(sSQL, true);

            if (m_dtTableSale == null)
                return false;

            if (m_dtTableSale.Rows.Count == 0)
            {
                MessageBox.Show("결제할 매출자료가 없습니다!", Properties.Resources.Str01055);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the aggregated row into the text boxes. Each discount box shows dc plus used
        /// points for its side; for example, card_dc 1000 and card_usepoint 500 show 1500.
        /// Convert.ToInt32 rounds any fractional part of those sums.
        /// </summary>
        private bool RefreshData()
        {
            DataRow rowPrn = this.m_dtTableSale.Rows[0];

            this.txtTotamt.Text = rowPrn["tot_amt"].ToString();   //총 매출액을 표시한다.
            this.txtReceipt.Text = rowPrn["receipt_amount"].ToString();

            this.txtApprove_Card.Text = rowPrn["card_amount"].ToString();
            this.txtApprove_Cash.Text = rowPrn["cash_amount"].ToString();

            this.txtDcCard.Text = (Convert.ToInt32(rowPrn["card_dc"]) + Convert.ToInt32(rowPrn["card_usepoint"])).ToString();
            this.txtDcCash.Text = (Convert.ToInt32(rowPrn["cash_dc"]) + Convert.ToInt32(rowPrn["cash_usepoint"])).ToString();

            return true;
        }

        //입금등록 내역 조회
        private void RefreshReceive( int _midx )
        {
            // Clearing the selection first keeps no selected item pointing at the table about to
            // be replaced.
            this.dataGrid1.SelectedItems.Clear();

            string strSQL = "";

            strSQL = " SELECT ";
            // The dealtype codes are turned into display names in SQL. Codes other than 0, 1 and 2
            // all show under one catch-all label.
            strSQL += " case when dealtype = 0 then '현금' ";
            strSQL += " when dealtype = 1 then '카드' ";
            strSQL += " when dealtype = 2 then '통장' ";
            strSQL += " else '기타' end as dealname, ";
            strSQL += " submemo, amount, remarks, nidx, dealtype FROM receive ";
            strSQL += " WHERE ";
            strSQL += " dealidx = " + _midx.ToString();
            // The credit row found by GetCreditKey is left out of the grid, so it neither counts
            // toward the close checks nor can be cancelled from here.
            if (m_bCredit)
            {
                if (m_sCreditKey != "")
                    strSQL += " and nidx <> " + m_sCreditKey;
            }
            strSQL += " order by nidx asc";

            // The previous table is disposed before being replaced, because each refresh creates a
            // new DataTable.
            if (m_dtTable != null)
                m_dtTable.Dispose();

            m_dtTable = GVar.Db.GetDataTable(strSQL, true);

            // Setting nidx as the primary key lets rows be found by nidx. DataDelete later passes
            // an nidx to GVar.Db.DataRowDelete for this table.
            GVar.Db.CreateTablePrimaryKey(m_dtTable, "nidx");

            this.dataGrid1.ItemsSource = m_dtTable;
        }

        /// <summary>
        /// Completes payment. It requires at least one payment row and confirms if an amount is
        /// still outstanding. It then prints, removes the credit row, optionally issues the
        /// statement, and closes with DialogResult true.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // A null table and an empty table show the same message, so at least one registered
            // payment is needed before completion.
            if (m_dtTable == null)
            {
                MessageBox.Show("결제등록된 건이 한건도 없습니다.", Properties.Resources.Str01055);
                return;
            }
            if (m_dtTable.Rows.Count == 0)
            {
                MessageBox.Show("결제등록된 건이 한건도 없습니다.", Properties.Resources.Str01055);
                return;
            }

            if (!CheckReceipt())
            {
                return;
            }

            //프린트 출력
            if (m_bMisuSave)
            {
                // Mode 1 prints in the m_bMisuSave case. Otherwise mode 0 prints with the extra
                // arguments null and 1.
                PosReceiptPrint.PrintRcpt(this.ResultMasterIdx, 1);
            }
            else
            {
                PosReceiptPrint.PrintRcpt(this.ResultMasterIdx, 0, null, 1);
            }

            // The hidden credit row is deleted only here, after printing. Closing through
            // Window_Closing leaves it in the receive table.
            if (m_bCredit)
            {
                if (m_sCreditKey != "")
                    this.m_dbObject.DeleteRow_Biz(m_sCreditKey);
            }

            //거래명세표출력
            if (bool.Parse(GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_거래명세표발행", false.ToString())) && m_bMisuSave == false)
            {
                // Receipt has to run first, because ReceiptPublish iterates the m_dtTableReceipt
                // table that Receipt fills.
                Receipt();
                this.ReceiptPublish();//매출에 등록된 명세서번호가 있는지 체크하여 없으면 부여
            }
            
            // Setting DialogResult to true closes the window. Window_Closing then skips its own
            // auto-completion branch, so the receipt is not printed twice.
            this.DialogResult = true;
        }
        /// <summary>
        /// 영수증 프린트 종류
        /// </summary>
        /// <returns></returns>
        private int SetPrintRcpt()
        {
            // Picks the receipt layout from the distinct dealtypes paid on this sale. It returns 2
            // only when exactly one dealtype exists and it is 0. Mixed dealtypes, a single
            // non-zero dealtype, no rows, or a null table all give 1.
            string sSQL = string.Empty;
            int iType = 0;

            DataTable dtRecv = null;


            sSQL = "select a.dealtype from receive as a";
            sSQL += " where ";
            sSQL += " a.dealidx = " + this.ResultMasterIdx.ToString();
            sSQL += " group by a.dealtype ";

            dtRecv = GVar.Db.GetDataTable(sSQL, true);

            // Starts at 1 so every path that does not find a single cash dealtype falls back to
            // the card layout.
            iType = 1;
            if (dtRecv != null)
            {
                if (dtRecv.Rows.Count > 0)
                {
                    if (dtRecv.Rows.Count == 1)
                    {
                        //(receive 입금타입) 0:현금, 1:신용카드, 2:통장, 3:어음, 4:상품권 5:제휴카드
                        //(영수증형식 구분) 1:신용카드 일반영수증 프린트, 2: 현금일때 영수증양식 프린트
                        if (dtRecv.Rows[0]["dealtype"].ToString() == "0")
                        {
                            iType = 2;//현금영수증 양식
                        }
                        else
                        {
                            iType = 1;    //신용카드영수증 양식
                        }
                    }
                }
            }

            return iType;
        }
        /// <summary>
        /// Asks for confirmation only when the remaining amount is above 0; zero or a negative
        /// value passes without asking. double.Parse reads the formatted text box value.
        /// </summary>
        private bool CheckReceipt()
        {
            if (double.Parse(txtReceipt.Text.ToString()) > 0)
            {
                if (MsgBox.ShowYesNo("아직 결제할 금액이 남아 있습니다.\n\n정말 결제완료 하시겠습니까?", "결제완료", false) == MessageBoxResult.No)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Cancelling is refused while payment rows exist. The user has to complete payment or
        /// cancel each approval first.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckReceiptClose()) return;
            
            this.DialogResult = false;
        }

        /// <summary>
        /// Returns false and explains why whenever m_dtTable has rows, which blocks btnClose_Click.
        /// </summary>
        private bool CheckReceiptClose()
        {
            if (m_dtTable != null)
            {
                if (m_dtTable.Rows.Count > 0)
                {
                    MessageBox.Show("결제한 내역이 있습니다.\n\n결제완료버튼을 클릭하시거나 또는\n\n결제된 내역을 승인취소 후 취소하여 주십시오.", Properties.Resources.Str01055);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same row test as CheckReceiptClose, but the message only informs. A false result makes
        /// Window_Closing print and complete instead of blocking the close.
        /// </summary>
        private bool CheckReceiptCloseWindow()
        {
            if (m_dtTable != null)
            {
                if (m_dtTable.Rows.Count > 0)
                {
                    MessageBox.Show("결제한 내역이 결제완료로 처리됩니다.", Properties.Resources.Str01055);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the card payment dialog only while the remaining amount is positive. The dialog
        /// receives the same sale, customer and m_bMisuSave values, with m_bComPlex set. After a
        /// true result everything is reloaded from the database; if the reload finds no data, the
        /// boxes and grid keep their old values.
        /// </summary>
        private void btnApprove_Card_Click(object sender, RoutedEventArgs e)
        {
            if (double.Parse(txtReceipt.Text) <= 0)
            {
                MessageBox.Show("결제할 금액이 0이거나 음수값입니다.!", Properties.Resources.Str01055);
                return;
            }
            
            PosCashPayWindow dlg = new PosCashPayWindow(PosCashPayWindow.CashPayType.CARD);     // 신용카드
            dlg.Owner = this;
            dlg.m_bMisuSave = this.m_bMisuSave;
            dlg.m_bComPlex = true;
            dlg.m_iCcode = this.m_iCcode;
            dlg.ResultMasterIdx = this.ResultMasterIdx;

            if (dlg.ShowDialog() ?? false)
            {
                if (LoadDataTable(this.ResultMasterIdx)) //데이터 리프레쉬해준다.
                {
                    RefreshData();
                    RefreshReceive(this.ResultMasterIdx);//결제관련 정보
                }
            }
        }

        /// <summary>
        /// Cash counterpart of btnApprove_Card_Click. It differs only in the CASH pay type it
        /// passes to the child dialog.
        /// </summary>
        private void btnApprove_Cash_Click(object sender, RoutedEventArgs e)
        {
            if (double.Parse(this.txtReceipt.Text) <= 0)
            {
                MessageBox.Show("결제할 금액이 0이거나 음수값입니다.!", Properties.Resources.Str01055);
                return;
            }

            PosCashPayWindow dlg = new PosCashPayWindow(PosCashPayWindow.CashPayType.CASH);     // 현금
            dlg.Owner = this;
            dlg.m_bMisuSave = this.m_bMisuSave;
            dlg.m_bComPlex = true;
            dlg.m_iCcode = this.m_iCcode;
            dlg.ResultMasterIdx = this.ResultMasterIdx;

            if (dlg.ShowDialog() ?? false)
            {
                if (LoadDataTable(this.ResultMasterIdx)) //데이터 리프레쉬해준다.
                {
                    RefreshData();
                    RefreshReceive(this.ResultMasterIdx);//결제관련 정보
                }
            }
        }

        /// <summary>
        /// Cancels the focused payment row. A negative row handle means nothing is focused. The
        /// row's nidx is read from the underlying DataRowView before any monitoring or VAN step
        /// runs.
        /// </summary>
        private void btnApprove_Cancel_Click(object sender, RoutedEventArgs e)
        {
            int iSelRow = 0;
            int iNidx = 0;
            iSelRow = this.dataview.FocusedRowHandle;

            if (iSelRow < 0)
            {
                MessageBox.Show(Properties.Resources.MSG_NOT_SELECT, Properties.Resources.Str01055);
                return;
            }
            // The unboxing cast needs nidx to come back as a boxed int; any other type throws
            // InvalidCastException.
            iNidx = (int)((this.dataGrid1.GetRow(iSelRow) as DataRowView).Row["nidx"]);

            // Monitoring is on unless the setting holds a value other than "1". Proc_End below
            // uses the same test, so the start and end calls stay paired whatever ApproveCancel
            // returns.
            if (GVar.ConfigDB.GetValue("POS모니터링수집", "1") == "1")
            {
                if (m_bMisuSave)
                    ModPosProc.Proc_Init(m_iCcode, 2, 1);
                else
                    ModPosProc.Proc_Init(this.ResultMasterIdx, 2, 0);

                ModPosProc.Proc_Updatekey(iNidx, 2);
            }

            if (this.ApproveCancel(iNidx))//결제 승인 취소
            {
                FloatMsg.Show(Properties.Resources.MSG_DEL_SUCC, this, false, 1000);
                this.dataGrid1.SelectedItems.Clear();
                this.dataGrid1.View.Focus();
            }

            if (GVar.ConfigDB.GetValue("POS모니터링수집", "1") == "1")
                ModPosProc.Proc_End();
        }

        /// <summary>
        /// Cancels one receive row. Rows without remarks skip VAN communication. Rows with remarks
        /// load vat and allot, then may open the VAN dialog for a cash or card cancel. If that
        /// succeeds, the row is deleted, and the text boxes are adjusted locally instead of
        /// reloading from the database.
        /// </summary>
        private bool ApproveCancel(int _iNidx)
        {
            bool result = true;

            string sSQL = string.Empty;
            double dVat;
            string sAllot = "00";

            double dRTOTAL = 0;
            double dRDC = 0;
            double dApprove = 0;


            m_dtTable_M_Receipt = null;
            DataRow drRow;

            // Adds vat, allot and orgindealdate columns so the row carries the fields the VAN
            // dialog reads. The added columns start at 0 and '00' and are filled in from vanindata
            // below.
            sSQL = " select a.* , 0 as vat, '00' as allot, dealdate AS orgindealdate from receive as a ";
            sSQL += " where a.nidx = " + _iNidx.ToString();
            m_dtTable_M_Receipt = GVar.Db.GetDataTable(sSQL, true);

            if (m_dtTable_M_Receipt == null)
                return false;
            // Exactly one row must match the nidx; zero rows or a null table makes the cancel fail
            // with no message.
            if (m_dtTable_M_Receipt.Rows.Count != 1)
                return false;

            drRow = m_dtTable_M_Receipt.Rows[0];

            // These unboxing casts need amount, dc and usepoint to come back as double. dRDC
            // combines discount and used points because both count against the remaining amount.
            dRTOTAL = (double)(drRow["amount"]);
            dRDC = (double)(drRow["dc"]) + (double)(drRow["usepoint"]);

            int iDealType = int.Parse(drRow["dealtype"].ToString()); 

            if (drRow["remarks"].ToString() == "")
            {
                result = true;
            }
            else
            {
                GetApprovalData(drRow["remarks"].ToString()
                            , out dVat
                            , out sAllot);
                // VAT is stored negated on the cancel row. For example, an approval VAT of 909
                // becomes -909.
                drRow["vat"] = dVat * (-1);
                drRow["allot"] = (string)sAllot;

                // Accepting changes marks the vat and allot values just written as unchanged.
                drRow.AcceptChanges();
                if (int.Parse(drRow["dealtype"].ToString()) == 0 || int.Parse(drRow["dealtype"].ToString()) == 2) //현금
                {
                    if (int.Parse(drRow["approvaltype"].ToString()) != 0)// DB 저장모드이면 취소통신까지 하지 않는다.
                    {
                        result = this.VanCommunication(PosCashPayWindow.CashPayType.CASH, PosVanCommonWindow.VanRequestType.CASH_CANCEL);
                    }
                }
                else if (int.Parse(drRow["dealtype"].ToString()) == 1 && int.Parse(drRow["approvaltype"].ToString()) == 4) //카드
                {
                    result = this.VanCommunication(PosCashPayWindow.CashPayType.CARD, PosVanCommonWindow.VanRequestType.CARD_CANCEL);
                }
            }
            // If the VAN dialog was cancelled or failed, nothing is deleted and the text boxes
            // stay as they were.
            if (result == false)
            {
                return false;
            }
            
            if (DataDelete(drRow) == false)
            {
                return false;
    
            }

            // dealtype 0 and 2 adjust the cash boxes and dealtype 1 adjusts the card boxes,
            // matching the cash and card split in LoadDataTable.
            if (iDealType == 0 || iDealType == 2)
            {
                dApprove = double.Parse(txtApprove_Cash.Text.ToString()) - dRTOTAL;
                this.txtApprove_Cash.Text = dApprove.ToString();
                dApprove = double.Parse(txtDcCash.Text.ToString()) - dRDC;
                this.txtDcCash.Text = dApprove.ToString();
            }
            else if (iDealType == 1)
            {
                dApprove = double.Parse(txtApprove_Card.Text.ToString()) - dRTOTAL;
                this.txtApprove_Card.Text = dApprove.ToString();
                dApprove = double.Parse(txtDcCard.Text.ToString()) - dRDC;
                this.txtDcCard.Text = dApprove.ToString();
            }

            // The remaining amount grows by the payment plus its discount and points. For example,
            // a cash row of 10000 with dc 500 lowers cash by 10000, lowers the cash discount by
            // 500, and raises the remaining amount by 10500.
            dApprove = double.Parse(txtReceipt.Text.ToString()) + dRTOTAL + dRDC;
            this.txtReceipt.Text = dApprove.ToString();
            return result;
        }

        /// <summary>
        /// Deletes in this order: a log entry, a customer balance update, the receive row in the
        /// database, then the grid row. Each step returns false on failure before the next one
        /// runs.
        /// </summary>
        private bool DataDelete(DataRow _nRow)
        {
            this.m_dbObject.WriteLog(null, BizMode.SALE, 2, (int)_nRow["nidx"]);

            // The row's total column, not its amount, is added back to the customer's balance.
            if (Before_Customers_Update((int)_nRow["ccode"], (double)_nRow["total"])==false)
            {
                return false;
            }

            if (!this.m_dbObject.DeleteRow_Biz(_nRow["nidx"].ToString()))
            {
                return false;
            }

            double dfp = double.Parse(_nRow["usepoint"].ToString());
            double dfh = double.Parse(_nRow["savepoint"].ToString());

            // Removes the cancelled row from the grid's table, found by its nidx primary key, so
            // the grid updates without a requery.
            GVar.Db.DataRowDelete(m_dtTable, (int)_nRow["nidx"]);

            return true;
        }

        /// <summary>
        /// Adds the cancelled total back to the customer's current balance; for example, a balance
        /// of 20000 and a total of 10000 give 30000. data_updated is assigned to itself, so its
        /// value stays as it was.
        /// </summary>
        private bool Before_Customers_Update(int _ccode, double _total)
        {
            string sSQL = string.Empty;

            sSQL = "UPDATE customers SET "  
                + " cur_recvbl = cur_recvbl + " + _total.ToString() + " , data_updated = data_updated where code = " + _ccode.ToString();

            if (sSQL != string.Empty)
            {
                // Zero affected rows, for example when no customer has that code, counts as
                // failure.
                int result = GVar.Db.ExecuteNonQuery(sSQL);
                if (result <= 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Opens the VAN dialog in cancel mode for the row held in m_dtTable_M_Receipt. The dialog
        /// gets m_iCcode -1 whatever this window holds. A null or false dialog result both count as
        /// failure.
        /// </summary>
        private bool VanCommunication(PosCashPayWindow.CashPayType _PayType, PosVanCommonWindow.VanRequestType _VanType)
        {
            PosVanCommonWindow dlg = new PosVanCommonWindow(_PayType);
            dlg.Owner = this;
            dlg.m_dtTable = this.m_dtTable_M_Receipt;
            dlg.m_bMisuSave = m_bMisuSave;
            dlg.ResultMasterIdx = this.ResultMasterIdx;
            dlg.m_iCcode = -1;
            dlg.m_VanType = _VanType;

            if ((dlg.ShowDialog() ?? false) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks up the VAT and installment code of an approval number in vanindata. If the table
        /// is null or no row matches, the defaults 0 and "00" are returned.
        /// </summary>
        private void GetApprovalData(string _sAgreeno,
                                out double _dVat,
                                out string _sAllot)
        {
            string sSQL = string.Empty;

            DataTable dt = null;

            _dVat = 0;
            _sAllot = "00";

            // Backslashes and single quotes are doubled so the approval number stays inside the
            // SQL string literal.
            sSQL = "select vat, allot from vanindata where agreeno = '" + (_sAgreeno ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''") + "'";

            dt = GVar.Db.GetDataTable(sSQL, true);


            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // Only the first matching row is used. The cast needs vat to come back as a
                    // double.
                    _dVat = (double)dt.Rows[0]["vat"];
                    _sAllot = dt.Rows[0]["allot"].ToString();
                }
            }
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            // 0 means move up and any other value means move down.
            MoveUpandDown(0);
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            MoveUpandDown(1);
        }

        /// <summary>
        /// Moves only the grid's focused row, not the data order. The focus has to land on a
        /// DataRowView, and the bounds are handle 0 and Rows.Count - 1. For example, with 3 rows
        /// and focus on handle 2, moving down shows a message and nothing changes.
        /// </summary>
        private void MoveUpandDown(int _iUpandDown)
        {
            if (!( this.dataGrid1.GetRow(this.dataGrid1.View.FocusedRowHandle) is DataRowView)) //선택을 안했다면...
            {
                MessageBox.Show("이동할 자료를 선택하여 주십시오", Properties.Resources.Str01055);
                return;
            }

            int iSelRow = this.dataGrid1.View.FocusedRowHandle;

            if (_iUpandDown == 0)  //up
            {
                if (iSelRow == 0)
                {
                    MessageBox.Show("더이상 위로 이동 할 수 없습니다.", Properties.Resources.Str01055);
                    return;
                }
                this.dataGrid1.View.FocusedRowHandle = iSelRow - 1;
            }
            else
            {
                if (iSelRow == this.m_dtTable.Rows.Count - 1)
                {
                    MessageBox.Show("더이상 아래로 이동 할 수 없습니다.", Properties.Resources.Str01055);
                    return;
                }

                this.dataGrid1.View.FocusedRowHandle = iSelRow + 1;
            }
        }


        //신용카드로 결제했는지 확인
        private void GetCreditKey()
        {
            // Finds receive rows for this sale with cancel_flag 0 and total 0, and keeps only the
            // first row's nidx. If none is found, m_sCreditKey stays empty.
            string sSQL = string.Empty;
            DataTable dt = null;

            sSQL = "select nidx from receive ";
            sSQL += " where ";
            sSQL += " dealidx = " + this.ResultMasterIdx.ToString();
            sSQL += " and cancel_flag = 0 ";
            sSQL += " and total = 0 ";

            dt = GVar.Db.GetDataTable(sSQL, true);

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    m_sCreditKey = dt.Rows[0]["nidx"].ToString();
                }
            }

        }

        /// <summary>
        /// Selects the sale's detail rows for statement issuing. They are filtered by midx and
        /// ccode from m_dtTableSale, the logged-in user as detail creator, the user's office, and
        /// receipt_yn 0. As written it returns true whatever the query yields.
        /// </summary>
        private bool Receipt()
        {
            int iMidx = Convert.ToInt32(m_dtTableSale.Rows[0]["midx"].ToString());
            int iCcode = Convert.ToInt32(m_dtTableSale.Rows[0]["ccode"].ToString());

            string sSQL = "";
            string sWHERE = "";
            sWHERE += string.Format(" AND a.midx = {0}", iMidx);
            sWHERE += string.Format(" AND a.ccode = {0}", iCcode);
            sWHERE += string.Format(" AND b.data_creator = {0}", GVar.LoginUser.UserCode);
            sWHERE += " AND a.receipt_yn = 0";
            sWHERE += string.Format(" AND a.ocode = {0}", GVar.LoginUser.OfficeCode);
            // Every condition starts with " AND", so Substring(4) drops the first " AND" before "
            // WHERE" is prepended. For example, " AND a.midx = 5 AND ..." becomes " WHERE  a.midx
            // = 5 AND ...".
            if (sWHERE != string.Empty) sWHERE = " WHERE " + sWHERE.Substring(4);
            sSQL = GetSelectSql(sWHERE);

            sSQL += " ORDER BY";
            sSQL += " a.dealnum, a.midx";
            sSQL += ", a.seq";

            if (this.m_dtTableReceipt != null) this.m_dtTableReceipt.Dispose();
            this.m_dtTableReceipt = GVar.Db.GetDataTable(sSQL, true);

            return true;
        }

        /// <summary>
        /// Builds the statement query over sale_m and sale_d joined to customers, products,
        /// categories, employees, makers, stock and storehouses. Optional add-ons add columns and
        /// joins, and the result is wrapped in an outer select that numbers rows.
        /// </summary>
        private string GetSelectSql(string _sWHERE)
        {
            string sSQL = string.Empty;
            string sAlias1 = string.Empty;

            string sTableSaleM = "sale_m";
            string sTableSaleD = "sale_d";

            #region -- AddOn.프로젝트관리

            // Each optional LEFT JOIN below ends with ")", so each one gets a matching "(" here to
            // keep the nested join parentheses balanced.
            if (GVar.ConfigDB.AddonProjectManage)
            {
                sAlias1 += "(";
            }


            if (GVar.ConfigDB.AddonSoltelio)
            {
                sAlias1 += "(";
            }
            #endregion

            // @RNUM numbers the result rows as mkey. It is reset to 0 by the cross-joined "(select
            // @RNUM:=0) AS b" at the end of the query.
            sSQL += "SELECT @RNUM:=@RNUM + 1 AS mkey, a.*";
            sSQL += ", a.dealnum AS sort_receipt";
            sSQL += " FROM (";

            sSQL += "SELECT ";
            sSQL += " a.midx, a.dealseq, a.dealnum, a.ccode, a.ocode, a.dealdate, a.receipt_yn";
            sSQL += ", a.remarks as slip_bigo";
            sSQL += ", a.email_send_date";
            // With this option on, detail rows of the same product are merged: quantities and
            // amounts are summed, and the other detail fields use MIN. The GROUP BY further down
            // must list every non-aggregated column, and it is added only in this mode.
            if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_동일상품한건처리", false.ToString()) == bool.TrueString)
            {
                // 매출데이타
                sSQL += ", MIN(a.data_created) as data_created";
                sSQL += ", MIN(b.data_created) AS data_created_d, MIN(b.data_creator) AS data_creator_d, MIN(b.data_updated) AS data_updated_d, MIN(b.data_updater) AS data_updater_d";
                sSQL += ", MIN(b.seq) as seq, b.charge_code, b.pname, b.pnorm, SUM(b.qty) as qty, b.price, SUM(b.sup_amt) as sup_amt, SUM(b.vat) as vat, SUM(b.dc) as dc, SUM(b.tot_amt) as tot_amt, b.remarks, b.tax_type";
                sSQL += ", SUM(b.box_qty) as box_qty, SUM(b.pce_qty) as pce_qty, SUM(b.bowl_qty) as bowl_qty";
                if (GVar.ConfigDB.AddonBoxPrice) sSQL += " , b.box_price";
            }
            else
            {
                // 매출데이타
                sSQL += ", a.data_created";
                sSQL += ", b.data_created AS data_created_d, b.data_creator AS data_creator_d, b.data_updated AS data_updated_d, b.data_updater AS data_updater_d";
                sSQL += ", b.seq, b.charge_code, b.pname, b.pnorm, b.qty, b.price, b.sup_amt, b.vat, b.dc, b.tot_amt, b.remarks, b.tax_type";
                sSQL += ", b.box_qty, b.pce_qty, b.bowl_qty";
                if (GVar.ConfigDB.AddonBoxPrice) sSQL += " , b.box_price";
            }
            sSQL += ", d.code1 AS cust_code1, d.code2 AS cust_code2, d.biztype AS cust_biztype, d.comp_name, d.comp_alias, d.ceo_name AS cust_ceo_name";
            sSQL += ", d.comp_sn AS cust_comp_sn, d.addr_m AS cust_addr_m, d.addr_d AS cust_addr_d, d.telno AS cust_telno, d.biz_status AS cust_biz_status";
            sSQL += ", d.biz_item AS cust_biz_item, d.hpno AS cust_hpno, d.faxno AS cust_faxno, d.email AS cust_email";
            sSQL += ", d.cust_cate_code, d.cust_cate2_code, d.cust_cate3_code, d.remarks AS cust_remarks, d.cur_recvbl, d.print_recvbl, '' AS print_recvbl_state";
            sSQL += ", d.bankbook_code_sale";
            // 상품정보
            sSQL += ", e.code AS prod_code, e.code1 AS prod_code1, e.code2 AS prod_code2, e.pce_bcode1 AS prod_bcode, e.unit AS prod_unit, e.remarks AS prod_remarks";
            if (GVar.ConfigDB.AddonCp2201Yn) sSQL += " , e.cp2201_lot";
            if (GVar.ConfigDB.AddonSoltelio)
            {
                sSQL += " , e.color_name, e.prod_wt";
                sSQL += ", IF(distr.pcode is null, 0, 1) AS distr_yn";
            }
            // 보관위치
            sSQL += ", f.loadplace As prod_loadplace";
            // 분류
            sSQL += ", m.name AS prod_category_name";
            // 거래처 분류
            sSQL += ", g.name AS cust_cate_name";   // 기분류
            sSQL += ", h.name AS cust_cate2_name";    // 2차분류
            sSQL += ", i.name AS cust_cate3_name";    // 3차분류

            // 입력.수정사원
            sSQL += ", j.name AS charge_name";      // 담당자
            // 재고
            sSQL += ", k.qty AS current_qty";
            #region -- AddOn.프로젝트관리

            if (GVar.ConfigDB.AddonProjectManage)
            {
                sSQL += ", b.gcode, l.const_name, CONCAT('[', b.gcode, '] ', l.const_name) AS const_alias";
                sSQL += ",l.cust_charge_name AS const_cust_charge_name, l.hpno AS const_hpno, l.faxno AS const_faxno, l.remarks AS const_remarks";
                sSQL += ", l.email AS const_email";
                sSQL += ", l.addr_m AS const_addr_m, l.addr_d AS const_addr_d";
            }
            #endregion
            sSQL += ", CONCAT(d.comp_alias, ' ', '[', d.code1, ']') AS cust_alias";
            if (GVar.ConfigDB.AddonPointManage)
            {
                // Constant numeric zero columns, so point fields exist with a numeric type without
                // reading any point data.
                sSQL += ", '0' + 0.0 AS savepoint, '0' + 0.0 AS usepoint";
            }

            //CMS
            if (GVar.ConfigDB.AddonCMSLink)
            {
                sSQL += ", d.cms_bankcode, d.cms_acntnumber, d.cms_accountholder";
            }

            sSQL += ", maker.name AS maker_name, e.maker_code";
            sSQL += ", e.user_define1";
            sSQL += ", e.user_define2";
            sSQL += ", e.user_define3";
            sSQL += ", e.user_define4";
            sSQL += ", e.user_define5";
            sSQL += ", e.user_define6";
            sSQL += ", e.user_define7";
            sSQL += ", e.user_define8";
            sSQL += ", e.user_define9";
            sSQL += ", e.user_define10";
            sSQL += ", c.name AS creator_name";
            sSQL += ", m.code2 AS cate_code";
            sSQL += ", sh.name AS storehouses_name";

            sSQL += ", m.cate2_name AS prod_category_name2";
            if (GVar.ConfigDB.AddonSerialManager)
            {
                sSQL += ", '' AS serialno";
            }
            sSQL += ", a.sign_nidx";
            sSQL += ", j.hpno AS charge_hp_no";
            sSQL += ", c.hpno AS creator_hp_no";

            if (GVar.ConfigDB.AddonBramezaYn)
            {
                sSQL += ", d.memo2";
            }

            sSQL += ", d.memo";
            sSQL += ", '' as number ";

            // 조회조건
            sSQL += " FROM ";
            // The thirteen "(" here match the ")" that ends each fixed join, from sale_d through
            // storehouses.
            sSQL += sAlias1 + "(((((((((((((" + sTableSaleM + " AS a";      // 매출마스터
            sSQL += " INNER JOIN " + sTableSaleD + " AS b ON a.midx = b.midx)";      // -- 매출디테일
            sSQL += " INNER JOIN customers AS d ON a.ccode = d.code)";           // -- 거래처테이블
            sSQL += " INNER JOIN product_m AS e ON b.pcode = e.code)";               // -- 품목마스터        
            sSQL += " INNER JOIN product_d AS f ON b.pcode = f.pcode AND a.ocode = f.ocode)";               // -- 품목마스터
            sSQL += " INNER JOIN product_category m ON m.code = e.catecode)";           // -- 품목분류

            sSQL += " INNER JOIN customer_category AS g ON d.cust_cate_code = g.code)";           // -- 거래처분류          
            sSQL += " INNER JOIN customer_category2 AS h ON d.cust_cate2_code = h.code)";          // -- 거래처분류
            sSQL += " INNER JOIN customer_category3 AS i ON d.cust_cate3_code = i.code)";           // -- 거래처분류

            sSQL += " INNER JOIN employees AS j ON b.charge_code = j.code)";           // -- 사원테이블1(담당자)
            sSQL += " INNER JOIN employees AS c ON b.data_creator = c.code)";          // -- 사원테이블2(입력자) 

            sSQL += " INNER JOIN product_maker AS maker ON e.maker_code = maker.code)";

            //WMS 사용 시 재고는 품목.사업장.보관처별 합계로 가져온다.
            if (GVar.ConfigDB.AddonWms)
            {
                sSQL += " LEFT JOIN (SELECT a.pcode, a.ocode, a.scode, SUM(a.qty) AS qty FROM stock_current AS a";

                // The logged-in office code limits the stock joined in, so current_qty reflects
                // only that office.
                sSQL += " GROUP BY a.pcode, a.ocode, a.scode) AS k ON (b.pcode = k.pcode AND b.scode = k.scode AND k.ocode = " + GVar.LoginUser.OfficeCode.ToString() + "))";
            }
            else
            {
                sSQL += " LEFT JOIN stock_current AS k ON (b.pcode = k.pcode AND b.scode = k.scode AND k.ocode = " + GVar.LoginUser.OfficeCode.ToString() + "))";
            }
            #region -- AddOn.프로젝트관리

            if (GVar.ConfigDB.AddonProjectManage)
            {
                sSQL += " LEFT JOIN constrt AS l ON (b.gcode = l.code))";
            }

            if (GVar.ConfigDB.AddonSoltelio)
            {
                sSQL += " LEFT JOIN product_distribute AS distr ON (b.pcode = distr.pcode))";
            }
            #endregion
            sSQL += " LEFT JOIN storehouses AS sh ON b.scode = sh.code)";

            // 조회조건 -
            sSQL += _sWHERE;

            //매출디테일정보 제조사별로 보여주기 select distinct 되도록 group by 조건
            if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_동일상품한건처리", false.ToString()) == bool.TrueString)
            {
                // Lists the non-aggregated columns of the merged mode. The Box Price and CP2201
                // add-on columns are appended here too when their flags are on.
                sSQL += " GROUP BY a.midx, a.dealseq, a.dealnum, a.ccode, a.ocode, a.dealdate, a.receipt_yn, a.remarks";
                sSQL += " , b.charge_code, b.pname, b.pnorm, b.price, b.remarks, b.tax_type, d.code1, d.code2, d.biztype, d.comp_name, d.comp_alias, d.ceo_name, d.comp_sn, d.addr_m";
                sSQL += " , d.addr_d, d.telno, d.biz_status, d.biz_item, d.hpno, d.faxno, d.email, d.cust_cate_code, d.cust_cate2_code, d.cust_cate3_code, d.remarks, d.cur_recvbl, d.print_recvbl";
                sSQL += " , d.bankbook_code_sale, e.code, e.code1, e.code2, e.pce_bcode1, e.unit, e.remarks, f.loadplace, m.name, g.name, h.name, i.name, j.name, k.qty, d.comp_name, d.code1, maker.name, e.maker_code, e.user_define1 ";
                sSQL += " , sign_nidx";
                sSQL += ", a.email_send_date";
                if (GVar.ConfigDB.AddonBoxPrice) sSQL += " , b.box_price";
                if (GVar.ConfigDB.AddonCp2201Yn) sSQL += " , e.cp2201_lot";
            }
            // Closes the derived table and cross-joins the one-row @RNUM initialiser, which is
            // what makes the mkey numbering start at 1.
            sSQL += " ) AS a, (select @RNUM:=0) AS b";

            return sSQL;
        }

        /// <summary>
        /// Marks each distinct sale in m_dtTableReceipt as issued by setting receipt_yn to 1 and
        /// stamping receipt_date, with a progress dialog. Rows whose midx converts to 0 have their
        /// mkey collected instead and handled in the second pass below.
        /// </summary>
        private bool ReceiptPublish()
        {
            string sTableSaleM = "sale_m";
            string sTableReceive = "receive";

            List<int> arrMasterKey = new List<int>();     // 마스터키
            List<string> arrReceiptDate = new List<string>();
            List<int> arrCustomerKey = new List<int>();
            List<DateTime> arrCreateDate = new List<DateTime>();
            List<int> arrConstKey = new List<int>();
            List<string> arrMkey = new List<string>(); //작업 Key값 

            foreach (DataRow dr in m_dtTableReceipt.Rows)
            {
                int iMidx = GMod.ConvertToInt(dr["midx"].ToString());

                if( iMidx == 0)
                {
                    arrMkey.Add( dr["mkey"].ToString());
                }
                else
                {
                    // Contains keeps each sale master once even when it has many detail rows, so
                    // each sale is updated only once.
                    if (arrMasterKey.Contains(iMidx) == false)
                    {
                        arrMasterKey.Add(iMidx);
                        arrReceiptDate.Add(string.Format("{0:yyyy-MM-dd}", dr["dealdate"]));
                        arrCustomerKey.Add(Convert.ToInt32(dr["ccode"]));
                        arrCreateDate.Add(Convert.ToDateTime(dr["data_created"]));
                        if (GVar.ConfigDB.AddonProjectManage)
                        {
                            arrConstKey.Add(Convert.ToInt32(dr["gcode"]));
                        }
                    }
                }
            }

            MjWpfForms.ProgressDialog dlg = new MjWpfForms.ProgressDialog();
            // The progress maximum is the number of distinct sales, and it is increased once per
            // successful update.
            dlg.Show(Owner, Properties.Resources.Str05337, (double)(arrMasterKey.Count));

            for (int ii = 0; ii < arrMasterKey.Count; ii++)
            {
                string sSQL = string.Empty;

                sSQL = string.Format("UPDATE {0} SET receipt_yn = 1, receipt_date = NOW() WHERE midx = {1}", sTableSaleM, arrMasterKey[ii]);

                // The first update that affects no rows stops the loop: an error is shown, the
                // progress dialog closes, and false is returned. Sales updated before it stay
                // marked.
                if (GVar.Db.ExecuteNonQuery(sSQL) <= 0)
                {
                    MjLib.MsgBox.ShowError(Properties.Resources.Str05338, "");
                    dlg.Close();
                    return false;
                }

                dlg.Increase();
            }

            string sWhereCondition = string.Empty;
            if (arrMkey.Count > 0)
            {
                foreach(string str in arrMkey)
                {
                    sWhereCondition += str + ",";
                }

                // Drops the trailing comma; for example, "3,7," becomes "3,7" for the IN list.
                sWhereCondition = sWhereCondition.Substring(0, sWhereCondition.Length - 1);
            }

            if (sWhereCondition != string.Empty)
            {

                DataRow[] dataReChk = m_dtTable.Select("(midx = 0 or midx is null) AND mkey in ( " + sWhereCondition + ")");

                foreach (DataRow dReRow in dataReChk)
                {

                    string sSQL = string.Empty;

                    string Dealnum = string.Empty;

                    // Each selected row gets its own newly numbered value from AssignDealNum_recv
                    // before the update runs.
                    Dealnum = AssignDealNum_recv(dReRow);

                    sSQL = "UPDATE " + sTableReceive + " SET dealnum_recv = '" + Dealnum + "'";
                    sSQL += string.Format(" AND ccode = {0}", dReRow["ccode"].ToString());
                    sSQL += string.Format(" AND ocode = {0}", dReRow["ocode"].ToString());
                    sSQL += " AND dealnum_recv is null";
                    sSQL += " AND (dealidx = 0 or dealidx is null)";
                    sSQL += " AND (dealidx2 = 0 or dealidx2 is null)";
                    if (GVar.Db.ExecuteNonQuery(sSQL) <= 0)
                    {
                        MjLib.MsgBox.ShowError(Properties.Resources.Str05338, "");
                        dlg.Close();
                        return false;
                    }
                }
            }
            dlg.Close();
            return true;
        }

        /// <summary>
        /// Builds the next receive number for the row's deal date and office: a yyMMdd date, then a
        /// three-digit sequence, then "R" and the two-digit user code. For example, a stored
        /// maximum of "041" with user 5 gives sequence 042 and ends in "042R05". If no numbered row
        /// exists, the sequence starts at 001.
        /// </summary>
        private string AssignDealNum_recv(DataRow _dtRow)
        {
            int iDealnum = 0;
            DateTime dtDealDate = (DateTime)_dtRow["dealdate"];
            int iOcode = (int)_dtRow["ocode"];

            string sSQL = string.Empty;


            // SUBSTRING(dealnum_recv, 7, 3) reads characters 7 to 9, the sequence that follows the
            // six-digit date in numbers built below.
            sSQL = "SELECT MAX(SUBSTRING(dealnum_recv, 7, 3)) AS dealseq FROM receive ";
            sSQL += string.Format(" WHERE dealdate = '{0}'", dtDealDate.ToString("yyyy-MM-dd"));
            sSQL += string.Format(" AND ocode = {0}", iOcode);
            sSQL += " AND dealnum_recv is not null";
            DataRow drRow = GVar.Db.GetDataRow(sSQL);

            // MAX over no rows returns NULL, which converts to an empty string here, so numbering
            // starts at 1.
            if (drRow["dealseq"].ToString() == string.Empty)
            {
                iDealnum = 1;
            }
            else
            {
                iDealnum = GMod.ConvertToInt(drRow["dealseq"].ToString()) + 1;
            }

            // "D3" pads to three digits but does not cut longer values, so a sequence above 999
            // produces four digits.
            return dtDealDate.ToString("yyMMdd") + iDealnum.ToString("D3") + "R" + string.Format("{0:D2}", GVar.LoginUser.UserCode);
        }
        #endregion
    }
}
