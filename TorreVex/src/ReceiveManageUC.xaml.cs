/*
 * A WPF dialog that records a customer payment row in the receive table, either as a new row or by
 * editing an existing one, and can print a receipt for it. The constructor reads a Params object
 * to choose the receive code, office, customer and optional rental rows and total. Window_Loaded
 * then runs InitControls, LoadDataTable and RefreshData in that order. The amount boxes feed
 * CalcCharge, which keeps the change box current. On save, SetInfo builds m_dtRow from the
 * controls, InsertRecv or UpdateRecv writes it, and Publish prints from the office row, the
 * customer row in m_dtRowCust and the rental rows, so m_dtRowCust must be loaded before a receipt
 * is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using MjLib;
using MjWpfControls;
using MjWpfForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorreVex.BaseClasses;
using TorreVex.DbObject;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace TorreVex
{
    public partial class ReceiveManageUC : Window
    {
        #region ========== Member Variables ==========

        RecvTable m_db;
        CustomersTable m_dbCust;
        /// <summary>
        /// Filled by LoadDataTable. In EDIT it holds the receive row joined with the customer,
        /// card, bankbook and billnote columns. Otherwise it is queried with code -1, and its
        /// columns give SetInfo the schema for NewRow.
        /// </summary>
        DataTable m_dtTable;
        /// <summary>
        /// Rental rows passed in through Params. When this table has rows, SetCustomerInfo fills
        /// the amounts from m_fRentTotal instead of the customer balance, and GetPrintData puts one
        /// receipt line per row.
        /// </summary>
        DataTable m_dtTable_Rent;
        Params m_parms;
        SaveMode m_saveMode;
        /// <summary>
        /// The receive code being edited, or -1 in any mode other than EDIT.
        /// </summary>
        int m_iCode;
        int m_iOcode;
        int m_iCcode;
        int m_iRentCode;
        double m_fRentTotal;
        IConfigManager m_cfgForm;
        PaymentType m_PaymentType;
        /// <summary>
        /// The row built by SetInfo and handed to InsertRecv or UpdateRecv. In EDIT it is the
        /// loaded row itself.
        /// </summary>
        DataRow m_dtRow;
        /// <summary>
        /// Customer row from RefreshCustomerInfo. SetCustomerInfo reads cur_recvbl, remainrecvbl
        /// and remainsavenum from it, and SetToInfo reads the contact columns from it.
        /// </summary>
        DataRow m_dtRowCust;
        PrintSettingWindow m_PrintSet;


        #endregion
        #region ========== Constructor & Destructor ==========

        /// <summary>
        /// Any argument that is not a Params falls back to an empty Params whose Ocode, Ccode and
        /// RentCode are 0, so the dialog starts with no preset customer and uses the login user's
        /// office.
        /// </summary>
        public ReceiveManageUC(SaveMode _saveMode, Object _parms)
        {
            InitializeComponent();

            if (_parms == null || !(_parms is Params))
                m_parms = new Params("");
            else
                m_parms = (Params)_parms;

            m_db = new RecvTable(GVar.Db);
            m_dbCust = new CustomersTable(GVar.Db);
            if (_saveMode == SaveMode.EDIT) 
                m_iCode = m_parms.Code;
            else
                m_iCode = -1;

            // An office code of 0 or less in Params means the login user's office is used.
            if (m_parms.Ocode > 0)
                m_iOcode = m_parms.Ocode;
            else
                m_iOcode = GVar.LoginUser.OfficeCode;
            m_saveMode = _saveMode;
            m_iCcode = m_parms.Ccode;
            m_iRentCode = m_parms.RentCode;
            m_fRentTotal = m_parms.rentTotal;
            m_dtTable_Rent = m_parms.rentTable;
            m_PaymentType = PaymentType.CASH;
            // Per-window configuration keyed by the type name. It stores the receive-date checkbox
            // state and is passed to the common load and close helpers and to the printer
            // settings.
            m_cfgForm = GMod.GetUserConfig(GetType().Name, 1);   
        }

        #endregion
        #region ========== Event Handlers ==========

        #region ===== 창 관련 이벤트 =====

        /// <summary>
        /// The order matters. InitControls may preload the customer, LoadDataTable fills m_dtTable,
        /// and RefreshData copies that row into the controls. A false result from a later step
        /// closes the window.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!InitControls()) Close();
            if (!LoadDataTable()) { Close(); return; }
            if (!RefreshData()) { Close(); return; }
        }

        /// <summary>
        /// The permission check runs once the content is shown. New records need the INPUT right
        /// and every other mode needs EDIT, and a failed check closes the dialog.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            if (m_saveMode == SaveMode.ADDNEW)
            {
                if (!GVar.Auth.CheckAuth("RecvPayManageUC", AuthorityType.INPUT, false, true, true))
                    Close();
            }
            else
            {
                if (!GVar.Auth.CheckAuth("RecvPayManageUC", AuthorityType.EDIT, false, true, true))
                    Close();
            }
        }

        /// <summary>
        /// For ADDNEW and EDIT, CheckAuth is called again with its last argument false before the
        /// shared closing routine runs. Any other mode goes straight to that routine.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (m_saveMode == SaveMode.ADDNEW)
            {
                GVar.Auth.CheckAuth("RecvPayManageUC", AuthorityType.INPUT, false, true, false);
                GMod.WindowClosingCommon(this, m_cfgForm);
            }
            else if (m_saveMode == SaveMode.EDIT)
            {
                GVar.Auth.CheckAuth("RecvPayManageUC", AuthorityType.EDIT, false, true, false);
                GMod.WindowClosingCommon(this, m_cfgForm);
            }
            else
            {
                GMod.WindowClosingCommon(this, m_cfgForm);
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        #endregion
        /// <summary>
        /// Returns false only when the common window setup fails, which makes Window_Loaded close
        /// the dialog.
        /// </summary>
        private bool InitControls()
        {
            if (!GMod.WindowLoadedCommon(this, m_cfgForm)) return false;

            // A customer code from Params fills the finder and loads that customer's balances
            // before any receive row is read.
            if (m_iCcode != 0)
            {
                fbCustomer.SetTextCode(m_iCcode, m_dbCust.getCname(m_iCcode), null);

                m_dtRowCust = m_dbCust.RefreshCustomerInfo(fbCustomer.GetCodeToInt(), false);
                SetCustomerInfo();
            }


           

            // The checkbox state is stored as the string form of a bool ("True" or "False"), so it
            // is compared with true.ToString() rather than parsed.
            if (m_cfgForm.GetValue("chkReceiveDate", false.ToString()) == true.ToString())
            {
                chkReceiveDate.IsChecked = true;
                dtpReceiveDate.IsEnabled = true;
            }
            else
            {
                chkReceiveDate.IsChecked = false;
                dtpReceiveDate.IsEnabled = false;
            }



            // Reprinting is offered only when editing an existing receipt. Hidden, unlike
            // Collapsed, keeps the button's layout space.
            if (m_saveMode == SaveMode.EDIT)
            {
                btnReprn.Visibility = Visibility.Visible;
            }
            else
            {
                btnReprn.Visibility = Visibility.Hidden;
            }

            return true;
        }

        /// <summary>
        /// Validation comes first. If the table supplied its own error text, that text is shown;
        /// otherwise a generic resource message is shown. A false result from either validation or
        /// insert keeps the dialog open.
        /// </summary>
        private bool InsertRecv(DataRow _dtRow)
        {
            if (!m_db.IsValidInput(SaveMode.ADDNEW, _dtRow))
            {
                if (m_db.LastInvalidErrMessage != string.Empty)
                    MessageBox.Show(m_db.LastInvalidErrMessage);
                else
                    MessageBox.Show(Properties.Resources.Str03985);
                return false;
            }

            if (!m_db.InsertRow(_dtRow, true)) return false;

            return true;
        }

        /// <summary>
        /// Only the result of UpdateRow decides success here, because no IsValidInput call is made
        /// for edits.
        /// </summary>
        private bool UpdateRecv(DataRow _dtRow)
        {
          
            if (!m_db.UpdateRow(_dtRow, true)) return false;

            return true;
        }

        /// <summary>
        /// Loads at most the row whose code equals m_iCode. Because customers is joined with INNER
        /// JOIN, a receive row without a matching customer yields no row. A null table makes
        /// Window_Loaded close the dialog.
        /// </summary>
        private bool LoadDataTable()
        {
            string sql = string.Empty;
            sql = @"SELECT a.code, a.recvdate, a.recvtime, a.ocode, a.ccode, a.dealtype, a.amount, a.dc, a.total, a.fee, a.remarks, a.type, a.savepoint, a.usepoint, ";
            sql += @"a.savenum, a.usedate, a.usenum, a.message, a.subcode, a.submemo, a.billnote_code, a.card_code, a.bankbook_code, a.expiredate, a.cancel_flag, ";
            sql += @"a.accountbook_code, a.ret_pair_nidx, a.approvaltype, a.pos_close_key, a.complexnum, a.dealnum_recv, a.bf_recvbl_back, ";
            sql += @"a.data_creator, a.data_created, a.data_updater, a.data_updated, ";
            sql += @"c.name AS cname, cc.name AS cardname, cc.cardnumber, cc.setday, ";
            sql += @"bb.name AS bankbookname, bb.bankcode, bb.acntnumber, bb.accountholder, ";
            sql += @"bn.amount AS billamount, bn.publisher, bn.remarks AS billremarks";
            sql += @", a.changemoney";
            sql += @" FROM receive AS a";
            sql += @" INNER JOIN customers AS c ON a.ccode = c.code";
            sql += @" LEFT JOIN credit_card AS cc ON a.card_code = cc.nidx";
            sql += @" LEFT JOIN bankbook AS bb ON a.bankbook_code = bb.nidx";
            sql += @" LEFT JOIN billnote AS bn ON a.billnote_code = bn.code";
            sql += " WHERE a.code = " + m_iCode.ToString();
            m_dtTable = GVar.Db.GetDataTable(sql, true, false);
            if (m_dtTable == null)
                return false;

            return true;
        }

        /// <summary>
        /// In every mode except ADDNEW this reads Rows[0], so the edited receive code must return a
        /// row. Deal type is stored as the combo index, and SetInfo writes it back the same way.
        /// </summary>
        private bool RefreshData()
        {
            if (m_dtTable == null) return false;

            if (m_saveMode != SaveMode.ADDNEW)
            {
                DataRow dr = m_dtTable.Rows[0];
                dtpReceiveDate.EditValue = GMod.ConvertToDateTime(dr["recvdate"]);
                cmbDealType.SelectedIndex = Convert.ToInt32(dr["dealtype"]);

                // This replaces any customer preset from Params with the one stored on the
                // receipt.
                fbCustomer.SetTextCode(dr["ccode"], dr["cname"], null);
        

                txtDepositAmount.Text = dr["amount"].ToString();

                txtDC.Text = dr["dc"].ToString();

                txtMemo.Text = dr["remarks"].ToString();

                txtUseRecvbl.Text = dr["usepoint"].ToString();
                txtUseRecvblNum.Text = dr["usenum"].ToString();
               
            }

            return true;
        }

        // 닫기...
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Required fields are checked first. The remaining prepaid amount and count must each
        /// cover what is being used; for example, a remaining balance of 5000 with a use of 7000
        /// shows a message and saves nothing. These boxes must hold numbers, because double.Parse
        /// reads them directly.
        /// </summary>
        private void btnRecv_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(fbCustomer.Code) || string.IsNullOrEmpty(txtDepositAmount.Text))
            {
                MsgBox.ShowInformation("필수 입력값(고객, 수금액)을 입력해주시기 바랍니다.", "");
                return;
            }


            if (double.Parse(txtRemainRecvbl.Text) < double.Parse(txtUseRecvbl.Text))
            {
                MsgBox.ShowInformation("선불금이 부족합니다.", "");
                return;
            }

            if (double.Parse(txtRemainRecvblNum.Text) < double.Parse(txtUseRecvblNum.Text))
            {
                MsgBox.ShowInformation("선불횟수가 부족합니다.", "");
                return;
            }

            // SetInfo must run first, because InsertRecv and UpdateRecv save the row it leaves in
            // m_dtRow. When the insert or update fails, nothing prints and the dialog stays open.
            SetInfo();
            bool bSaved;
            if (m_saveMode == SaveMode.ADDNEW)
                bSaved = InsertRecv(m_dtRow);
            else
                bSaved = UpdateRecv(m_dtRow);
            if (!bSaved) return;

            // Index 0 means no receipt. Any larger index also becomes the sheet count in Publish.
            if (cmbPrnReceipt.SelectedIndex > 0)
            {
                Publish();
            }

            // A true DialogResult tells the caller that the row was saved.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Opens the receive report as an MDI child of the application's main window, which is cast
        /// to MainWindow.
        /// </summary>
        private void btnRecvList_Click(object sender, RoutedEventArgs e)
        {
            (System.Windows.Application.Current.MainWindow as MainWindow).MdiChildShow(new ReceiveReportWindow(null));
        }

        private void cmbPrnReceipt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only a successful lookup reloads the customer row. SetCustomerInfo then resets the
        /// amount boxes for that customer.
        /// </summary>
        private void fbCustomer_AfterFind(object sender, bool succ)
        {
            if (!succ) return;

            m_dtRowCust = m_dbCust.RefreshCustomerInfo(fbCustomer.GetCodeToInt(), false);
            SetCustomerInfo();
        }

        /// <summary>
        /// Copies the controls into a receive row. In EDIT it writes into the loaded row, so
        /// UpdateRow sees the changes. Otherwise it builds a new row from the same schema. In both
        /// branches the columns the form does not show are set to fixed values, such as type,
        /// savepoint and savenum 0, usedate 1900-01-01 and bf_recvbl_back -1, and data_creator and
        /// data_created take the current user and time.
        /// </summary>
        private void SetInfo()
        {
            if (m_saveMode == SaveMode.EDIT)
            {
                DataRow Drow = m_dtTable.Rows[0];
                Drow["code"] = m_iCode;
                Drow["recvdate"] = dtpReceiveDate.DateText;
                // Today's date keeps the current time. Any other date is stored as "00:00:00".
                Drow["recvtime"] = dtpReceiveDate.DateText == DateTime.Now.ToString("yyyy-MM-dd") ? DateTime.Now.ToString("HH:mm:ss") : "00:00:00";
                Drow["dealtype"] = cmbDealType.SelectedIndex;
                Drow["ocode"] = GVar.LoginUser.OfficeCode;
                Drow["ccode"] = fbCustomer.Code;
                Drow["amount"] = txtDepositAmount.Text;
                Drow["dc"] = txtDC.Text;
                // The stored total is deposit plus discount, for example 10000 + 500 = 10500. The
                // prepaid use is not part of it, unlike the printed total in GetPrintData.
                Drow["total"] = Convert.ToDouble(txtDepositAmount.Text) + Convert.ToDouble(txtDC.Text);
                Drow["remarks"] = txtMemo.Text;
                Drow["type"] = 0;
                Drow["savepoint"] = 0;
                Drow["usepoint"] = txtUseRecvbl.Text;
                Drow["changemoney"] = txtCharge.Text;
                Drow["savenum"] = 0;
                Drow["usedate"] = "1900-01-01";
                Drow["usenum"] = txtUseRecvblNum.Text;
                Drow["message"] = "";
                Drow["cancel_flag"] = 0;
                Drow["ret_pair_nidx"] = 0;
                Drow["approvaltype"] = 0;
                Drow["pos_close_key"] = 0;
                Drow["complexnum"] = "";
                Drow["bf_recvbl_back"] = -1;
                Drow["fee"] = 0;
                Drow["subcode"] = "";
                Drow["submemo"] = "";
                Drow["data_creator"] = GVar.LoginUser.UserCode;
                Drow["data_created"] = DateTime.Now;
                Drow["data_updater"] = GVar.LoginUser.UserCode;
                m_dtRow = Drow;
            }
            else
            {
                DataRow Drow;
                // NewRow takes the column layout from LoadDataTable but does not add the row to
                // m_dtTable, and code is left unset for the insert.
                Drow = m_dtTable.NewRow();
                Drow["recvdate"] = dtpReceiveDate.DateText;
                Drow["recvtime"] = dtpReceiveDate.DateText == DateTime.Now.ToString("yyyy-MM-dd") ? DateTime.Now.ToString("HH:mm:ss") : "00:00:00";
                Drow["dealtype"] = cmbDealType.SelectedIndex;
                Drow["ocode"] = GVar.LoginUser.OfficeCode;
                Drow["ccode"] = fbCustomer.Code;
                Drow["amount"] = txtDepositAmount.Text;
                Drow["dc"] = txtDC.Text;
                Drow["total"] = Convert.ToDouble(txtDepositAmount.Text) + Convert.ToDouble(txtDC.Text);
                Drow["remarks"] = txtMemo.Text;
                Drow["type"] = 0;
                Drow["savepoint"] = 0;
                Drow["usepoint"] = txtUseRecvbl.Text;
                Drow["changemoney"] = txtCharge.Text;
                Drow["savenum"] = 0;
                Drow["usedate"] = "1900-01-01";
                Drow["usenum"] = txtUseRecvblNum.Text;
                Drow["message"] = "";
                Drow["cancel_flag"] = 0;
                Drow["ret_pair_nidx"] = 0;
                Drow["approvaltype"] = 0;
                Drow["pos_close_key"] = 0;
                Drow["complexnum"] = "";
                Drow["bf_recvbl_back"] = -1;
                Drow["fee"] = 0;
                Drow["subcode"] = "";
                Drow["submemo"] = "";
                Drow["data_creator"] = GVar.LoginUser.UserCode;
                Drow["data_created"] = DateTime.Now;
                Drow["data_updater"] = GVar.LoginUser.UserCode;
                m_dtRow = Drow;
            }
        }
        
        /// <summary>
        /// Clears the boxes and then fills them from m_dtRowCust. Each change to a box fires its
        /// TextChanged handler, so the change amount is recalculated as the boxes fill.
        /// </summary>
        private void SetCustomerInfo()
        {
            ClearCustomerInfo();

            // With no rental rows, both the received and the deposit amount start at the
            // customer's current balance, cur_recvbl.
            if (m_dtTable_Rent == null || m_dtTable_Rent.Rows.Count <= 0)
            {
                txtRecvAmount.Text = m_dtRowCust["cur_recvbl"].ToString();
                txtDepositAmount.Text = m_dtRowCust["cur_recvbl"].ToString(); // 입금 액션.
            }
            else
            {
                // With rental rows and a positive prepaid balance, the rental total is paid from
                // prepaid money. For example, a balance of 30000 and a rent total of 12000 give
                // received 12000, deposit 0 and use 12000, so the change is 12000 − (0 + discount
                // + 12000) = −discount, which is 0 with no discount.
                if (Convert.ToDouble(m_dtRowCust["remainrecvbl"]) > 0)
                {
                    txtRecvAmount.Text = m_fRentTotal.ToString();
                    txtDepositAmount.Text = "0";
                    txtUseRecvbl.Text = m_fRentTotal.ToString();
                    txtRemainRecvbl.Text = (Convert.ToDouble(m_dtRowCust["remainrecvbl"]) - m_fRentTotal).ToString();
                }
                else
                {

                    // With no prepaid balance left, the whole rental total is entered as the
                    // deposit.
                    txtRecvAmount.Text = m_fRentTotal.ToString();
                    txtDepositAmount.Text = m_fRentTotal.ToString(); // 입금 액션.
                    txtRemainRecvbl.Text = m_dtRowCust["remainrecvbl"].ToString();
                }
            }

            // The remaining prepaid amount and count always end as the stored values from the
            // customer row. This is what btnRecv_Click compares with the amounts being used.
            txtRemainRecvbl.Text = m_dtRowCust["remainrecvbl"].ToString();// 선불금.
            txtRemainRecvblNum.Text = m_dtRowCust["remainsavenum"].ToString();// 선불횟수.
        }

        /// <summary>
        /// Sets the four boxes to "0" rather than leaving them empty, so TextIsValid still passes
        /// and CalcCharge can run. The use, discount and change boxes are left as they are.
        /// </summary>
        private void ClearCustomerInfo()
        {
            txtRecvAmount.Text = "0";
            txtDepositAmount.Text = "0";
            txtRemainRecvbl.Text = "0";
            txtRemainRecvblNum.Text = "0";
        }

        /// <summary>
        /// Enables the date picker to match the checkbox and stores the state as "True" or "False"
        /// for InitControls to restore.
        /// </summary>
        private void chkReceiveDate_Click(object sender, RoutedEventArgs e)
        {
            if (chkReceiveDate.IsChecked == true)
            {
                dtpReceiveDate.IsEnabled = true;
            }
            else
            {
                dtpReceiveDate.IsEnabled = false;
            }
            m_cfgForm.SetValue("chkReceiveDate", chkReceiveDate.IsChecked.ToString());
        }

        private void CalcCharge()
        {
            double CalcVal = 0;
            CalcVal = Convert.ToDouble(txtRecvAmount.Text) - (Convert.ToDouble(txtDepositAmount.Text) + Convert.ToDouble(txtDC.Text) +
                Convert.ToDouble(txtUseRecvbl.Text));
            txtCharge.Text = CalcVal.ToString();
        }

        /// <summary>
        /// Every amount box uses the same pattern: check that all boxes hold text, then recalculate
        /// the change.
        /// </summary>
        private void txtRecvAmount_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!TextIsValid()) return;
            CalcCharge();
        }

        private void txtDepositAmount_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!TextIsValid()) return;
            CalcCharge();
        }

        private void txtUseRecvbl_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!TextIsValid()) return;
            CalcCharge();
        }
        private void txtUseRecvblNum_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!TextIsValid()) return;
            CalcCharge();
        }

        private void txtDC_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!TextIsValid()) return;
            CalcCharge();
        }

        /// <summary>
        /// The null checks matter because TextChanged can fire while InitializeComponent is still
        /// creating controls, before later fields are assigned. txtCharge is part of the check, so
        /// recalculation happens only once the change box holds text.
        /// </summary>
        private bool TextIsValid()
        {
            if (txtRecvAmount == null || string.IsNullOrEmpty(txtRecvAmount.Text) ||
                txtDepositAmount == null || string.IsNullOrEmpty(txtDepositAmount.Text) ||
                txtUseRecvbl == null || string.IsNullOrEmpty(txtUseRecvbl.Text) ||
                txtUseRecvblNum == null || string.IsNullOrEmpty(txtUseRecvblNum.Text) ||
                txtDC == null || string.IsNullOrEmpty(txtDC.Text) ||
                txtCharge == null || string.IsNullOrEmpty(txtCharge.Text)
                )
                return false;
            return true;
        }
        /// <summary>
        /// Reloads the customer row so that the printed balances are current. It then rebuilds
        /// m_dtRow from the form without saving and prints from the current form values.
        /// </summary>
        private void btnReprn_Click(object sender, RoutedEventArgs e)
        {
            m_dtRowCust = m_dbCust.RefreshCustomerInfo(fbCustomer.GetCodeToInt(), false);
             SetInfo();
            Publish();
        }
        /// <summary>
        /// Opens the printer settings dialog with the same configuration store. It is owned by this
        /// window's owner.
        /// </summary>
        private void btnSelPrn_Click(object sender, RoutedEventArgs e)
        {
            if (e.RoutedEvent == null) return;

            // 프린터 선택
            PrintSettingWindow wShowPrint = new PrintSettingWindow(m_cfgForm) { Owner = this.Owner };
            bool? bResult = wShowPrint.ShowDialog();
            if (bResult == true)
            {

            }
        }
        /// <summary>
        /// Receipt_PrintType 0 sends the receipt to the serial receipt printer; any other value
        /// renders it into the preview and shows that modally. The sheet count is the receipt combo
        /// index. GetPrintData is evaluated before the ReceiptPrint constructor runs, so the list
        /// it fills already holds the data.
        /// </summary>
        private void Publish()
        {
            m_PrintSet = new PrintSettingWindow(m_cfgForm);

            PrintPreviewWindow preview = new PrintPreviewWindow(true);
            preview.Owner = this.Owner;
            preview.m_PrintName = Properties.Settings.Default.Printer;
            preview.m_iPrintSheetCount = cmbPrnReceipt.SelectedIndex;

            List<ReceiptPrint.PrintData> _printDataList = new List<ReceiptPrint.PrintData>();

            preview.m_bRcptPrint = true;
            ReceiptPrint r = new ReceiptPrint(GetPrintData(_printDataList), _printDataList);
            if (Properties.Settings.Default.Receipt_PrintType == 0)
            {
                // 시리얼
                // 프린터 Open
                if (!ModSerialPrint.OpenPortRecipt()) return;

                for (int i = 0; i < 1; i++)
                {
                    r.PrintRcpt(preview, true);
                }

                // 프린터 Close
                ModSerialPrint.ClosePortSerial();

            }
            else
            {
                r.PrintRcpt(preview, false);
                preview.ShowDialog();
            }

        }
        /// <summary>
        /// Builds one PrintData that combines the office header, the customer block, one line per
        /// rental row and the totals. Rental totals count the rows and sum their fees; for example,
        /// two rentals of 3000 and 4000 give a quantity of 2 and an amount of 7000. The method
        /// always returns 1.
        /// </summary>
        private int GetPrintData(List<ReceiptPrint.PrintData> _printDataList)
        {
            ProgressDialog pd = new ProgressDialog();
            int iCount = 0;
            if (m_dtTable != null)
                iCount = m_dtTable.Rows.Count;
            pd.Show(Owner, Properties.Resources.Str05356, iCount);
            ReceiptPrint.FromInfo _FromInfo = new ReceiptPrint.FromInfo();
            _FromInfo = SetFromInfo(_FromInfo);
            ReceiptPrint.ToInfo _ToInfo = new ReceiptPrint.ToInfo();
            _ToInfo = SetToInfo(m_dtRowCust, _ToInfo);
            List<ReceiptPrint.RentInfo> _rentinfolist = new List<ReceiptPrint.RentInfo>();
            ReceiptPrint.TotalInfo _TotalInfo = new ReceiptPrint.TotalInfo();

            if (m_dtTable_Rent != null)
            {
                foreach (DataRow drRow in m_dtTable_Rent.Rows)
                {
                    ReceiptPrint.RentInfo _rentinfo = new ReceiptPrint.RentInfo();
                    _rentinfo = GetRentInfo(drRow);

                    _TotalInfo.Qty += 1;
                    _TotalInfo.Amount += _rentinfo.Fee;
                    _rentinfolist.Add(_rentinfo);

                    pd.Increase();
                }
            }
            _TotalInfo.Dc = Convert.ToDouble(txtDC.Text);
            // The balance and late fee are read straight from the customers table at print time.
            // After a save, they show whatever the database holds then.
            _TotalInfo.Recvbl = Convert.ToDouble(GVar.Db.ExecuteScalar(string.Format("SELECT c.cur_recvbl FROM customers AS c WHERE c.code = {0}", fbCustomer.GetCodeToInt(0))));
            _TotalInfo.Latefee = Convert.ToDouble(GVar.Db.ExecuteScalar(string.Format("SELECT c.cur_latefee FROM customers AS c WHERE c.code = {0}", fbCustomer.GetCodeToInt(0))));
            _TotalInfo.SavePoint = 0;
            _TotalInfo.UsePoint = Convert.ToDouble(txtUseRecvbl.Text);
            _TotalInfo.CurPoint = 0;
            _TotalInfo.DepositAmount = Convert.ToDouble(txtDepositAmount.Text);
            // The printed total is deposit + discount + prepaid use. For example, 5000 + 0 + 2000
            // = 7000.
            _TotalInfo.Total = Convert.ToDouble(txtDepositAmount.Text) + Convert.ToDouble(txtDC.Text) + Convert.ToDouble(txtUseRecvbl.Text);
            int _icountqty = _rentinfolist.Count;
            ReceiptPrint.PrintData _printData = new ReceiptPrint.PrintData(1, _FromInfo, _ToInfo, _rentinfolist, _TotalInfo);

            _printDataList.Add(_printData);

            int rtnVal;
            rtnVal = 1;

            pd.Close();
            return rtnVal;
        }

        /// <summary>
        /// Maps the customer row to the receipt recipient block. telno2 is printed as the mobile
        /// number and telno3 as the fax number.
        /// </summary>
        private ReceiptPrint.ToInfo SetToInfo(DataRow _row, ReceiptPrint.ToInfo _Toinfo)
        {
            _Toinfo.Code = _row["code"].ToString();
            _Toinfo.Code1 = _row["code1"].ToString();
            _Toinfo.Alias = _row["alias"].ToString();
            _Toinfo.Name = _row["name"].ToString();
            _Toinfo.Ssn = _row["ssn"].ToString();
            _Toinfo.AddrM = _row["addr_m"].ToString();
            _Toinfo.AddrD = _row["addr_d"].ToString();
            _Toinfo.Telno = _row["telno"].ToString();
            _Toinfo.Hpno = _row["telno2"].ToString();
            _Toinfo.Faxno = _row["telno3"].ToString();
            _Toinfo.Email = _row["email"].ToString();
            _Toinfo.CustRemarks = _row["remarks"].ToString();
            return _Toinfo;
        }

        /// <summary>
        /// Reads the office row for the login user's office and copies its company details into the
        /// receipt sender block. The row returned by GetDataRow is used without a check.
        /// </summary>
        private ReceiptPrint.FromInfo SetFromInfo(ReceiptPrint.FromInfo _FromInfo)
        {
            string strSql = "SELECT comp_sn, comp_name, ceo_name, addr_m, addr_d, biz_status, biz_item, telno1, hpno, faxno, email ";
            strSql += " FROM office ";
            strSql += string.Format(" WHERE code = {0}", GVar.LoginUser.OfficeCode);
            DataRow _row;
            _row = GVar.Db.GetDataRow(strSql);
            _FromInfo.CompSn = _row["comp_sn"].ToString();
            _FromInfo.CompName = _row["comp_name"].ToString();
            _FromInfo.CeoName = _row["ceo_name"].ToString();
            _FromInfo.AddrM = _row["addr_m"].ToString();
            _FromInfo.AddrD = _row["addr_d"].ToString();
            _FromInfo.BizStats = _row["biz_status"].ToString();
            _FromInfo.BizItem = _row["biz_item"].ToString();
            _FromInfo.Telno = _row["telno1"].ToString();
            _FromInfo.Hpno = _row["hpno"].ToString();
            _FromInfo.Faxno = _row["faxno"].ToString();
            _FromInfo.Email = _row["email"].ToString();

            return _FromInfo;
        }

        /// <summary>
        /// Both fee and amount on a receipt line come from the rental row's amount column.
        /// </summary>
        private ReceiptPrint.RentInfo GetRentInfo(DataRow _row)
        {
            int code = Convert.ToInt32(_row["code"]);
            string rentdate = _row["rentdate"].ToString();
            string returndate = _row["returndate"].ToString();
            string pname = _row["pname"].ToString();
            string seriesname = _row["seriesname"].ToString();
            string seriesno = _row["seriesno"].ToString();
            double fee = Convert.ToDouble(_row["amount"]);
            double amount = Convert.ToDouble(_row["amount"]);
            string remarks = _row["remarks"].ToString();

            return new ReceiptPrint.RentInfo(code, rentdate, returndate, pname, seriesname, seriesno, fee, amount, remarks);
        }

        private void cmbDealType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 이전 값
            int removeCount = e.RemovedItems.Count;
        }

      
        #endregion

        /// <summary>
        /// Carries the caller's inputs into the dialog. A value of 0 means "not given": Ocode 0
        /// falls back to the login office, Ccode 0 skips the customer preload, and a zero rentTotal
        /// goes with a missing rental table.
        /// </summary>
        public class Params : FindWindowParamsBase
        {
            public int Code { get; set; }
            public int Ocode { get; set; }
            public int Ccode { get; set; }
            public int RentCode { get; set; }
            public DataTable rentTable { get; set; }
            public double rentTotal { get; set; }

            public Params(string _findText = "")
                : base(_findText, "")
            {
                Ocode = 0;
                Ccode = 0;
                RentCode = 0;
                rentTotal = 0;
            }
        }
    }
}
