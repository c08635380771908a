/*
 * A WPF dialog for settling a customer's outstanding late fee: the user can post a payment, write
 * the fee off as a discount, or close and leave it for later. The constructor takes optional
 * Params carrying the office, customer and late fee. On load it fills the amount fields from the
 * customer's row. The receive button validates the inputs and builds a new row for the receive
 * table in SetInfo. InsertRecv then stores that row, and Publish can print a receipt built by
 * GetPrintData from the office row, the customer row and the entered amounts.
 */
using System;
using System.Collections.Generic;
using System.Printing;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data;
using System.ComponentModel;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using MjLib;
using MjWpfForms;

using TorreVex.DbObject;
using TorreVex.BaseClasses;
using TorreVex.Utils;
using TorreVex.Modules;


namespace TorreVex
{
    public partial class LatefeeManageUC : Window
    {
        /// <summary>
        /// Data access objects for the receive, customers and fees tables. The constructor creates
        /// them against the shared GVar.Db connection.
        /// </summary>
        RecvTable m_db;
        CustomersTable m_dbCust;
        FeesTable m_dbFee;

        /// <summary>
        /// Source rows for receipt rent lines. GetPrintData treats null as zero lines.
        /// </summary>
        DataTable m_dtTable;
        Params m_parms;
        int m_iOcode;
        int m_iCcode;
        double m_fLetefee;
        IConfigManager m_cfgForm = null;
        /// <summary>
        /// Row built by SetInfo and consumed by InsertRecv. It is rebuilt on every receive click.
        /// </summary>
        System.Data.DataRow m_dtRow;
        /// <summary>
        /// Current customer's row. Receipt printing and SetCustomerInfo read it, so it must be
        /// loaded before either runs.
        /// </summary>
        System.Data.DataRow m_dtRowCust;
        PrintSettingWindow m_PrintSet;

        /// <summary>
        /// Caller-supplied options. A zero Ocode means the logged-in user's office is used, and a
        /// zero Ccode means no customer is preselected.
        /// </summary>
        public class Params : FindWindowParamsBase
        {
            public int Ocode { get; set; }
            public int Ccode { get; set; }
            public double Latefee { get; set; }


            public Params(string _findText = "")
                : base(_findText, "")
            {
                Ocode = 0;
                Ccode = 0;
                Latefee = 0;
            }
        }


        /// <summary>
        /// Any argument that is null or not a Params falls back to default Params, so the fields
        /// below are always set.
        /// </summary>
        public LatefeeManageUC(object _parms) {
            InitializeComponent();
            
            if (_parms == null || !(_parms is Params)) {
                m_parms = new Params("");
            }
            else {
                m_parms = (Params)_parms;
            }

            m_db = new RecvTable(GVar.Db);
            m_dbCust = new CustomersTable(GVar.Db);
            m_dbFee = new FeesTable(GVar.Db);

            if (m_parms.Ocode > 0) {
                m_iOcode = m_parms.Ocode;
            }
            else {
                m_iOcode = GVar.LoginUser.OfficeCode;
            }
            m_iCcode = m_parms.Ccode;
            m_fLetefee = m_parms.Latefee;

            // Per-window user config, keyed by this window's type name. The load and closing
            // handlers both use it.
            m_cfgForm = GMod.GetUserConfig(this.GetType().Name, 1);
        }
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // If the common setup or InitControls fails, the window closes before the user sees
            // it.
            if (!InitControls()) {
                Close();
                return;
            }
        }
        private void Window_ContentRendered(object sender, EventArgs e) {
        }
        private void Window_Closing(object sender, CancelEventArgs e) {
            // Hands the window and its config to the shared closing routine.
            GMod.WindowClosingCommon(this, m_cfgForm);
        }
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e) {
            // Plain F4, with no Ctrl, Alt or Shift, acts as the Ignore button. Marking it handled
            // keeps child controls from also processing the key.
            if (e.Key == Key.F4 && e.KeyboardDevice.Modifiers == ModifierKeys.None) {
                ControlsUtil.PerformClick(btnIgnore);
                e.Handled = true;
            }
        }
        private bool InitControls() {
            if (!GMod.WindowLoadedCommon(this, m_cfgForm)) {
                return false;
            }

            // Only a preselected customer is loaded here. Otherwise the fields wait until
            // fbCustomer_AfterFind succeeds.
            if (m_iCcode != 0) {
                fbCustomer.SetTextCode(m_iCcode, m_dbCust.getCname(m_iCcode));
                m_dtRowCust = m_dbCust.RefreshCustomerInfo(fbCustomer.GetCodeToInt());
                SetCustomerInfo();
            }
            // The label explains the three choices: Receive posts the entered amount, Ignore
            // discounts the current late fee, and Close leaves it to be collected later.
            lblLatefeeInfo.Content = "해당 고객에 대한 현재연체료 미수금이 있습니다." + "\n" + "현재연체료에 대해서 어떻게 처리하시겠습니까?" + "\n\n" +
                                     "[입금] : 입력하신 수금액 만큼 입금처리가 됩니다." + "\n" +
                                     "[무시] : 현재연체료를 할인할 경우 사용됩니다." + "\n" +
                                     "[닫기] : 현재연체료를 다음에 받을 경우 사용됩니다.";
            return true;
        }

        /// <summary>
        /// Validates the row for an add-new save before inserting. It shows the table's own error
        /// message if one was set, otherwise a generic resource string.
        /// </summary>
        private bool InsertFee(DataRow _dtRow) {
            if (!m_db.IsValidInput(SaveMode.ADDNEW, _dtRow)) {
                if (m_db.LastInvalidErrMessage != string.Empty) {
                    MessageBox.Show(m_db.LastInvalidErrMessage);
                }
                else {
                    MessageBox.Show(Properties.Resources.Str03985);
                }
                return false;
            }

            if (!m_db.InsertRow(_dtRow)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false when the row update fails, true otherwise.
        /// </summary>
        private bool UpdateFee(DataRow _dtRow) {
            if (!m_db.UpdateRow(_dtRow)) {
                return false;
            }
            return true;
        }



        private void btnClose_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }

        private void btnRecv_Click(object sender, RoutedEventArgs e) {
            // A customer and a received amount are required before anything is saved.
            if (string.IsNullOrEmpty(fbCustomer.Code) || string.IsNullOrEmpty(txtRecvAmount.Text)) {
                MsgBox.ShowInformation("필수 입력값(고객, 수금액)을 입력해주시기 바랍니다.");
                return;
            }

            // Prepaid balance check. For example, a remaining 5000 with 6000 to use is rejected.
            // Both boxes must hold numbers for double.Parse to succeed.
            if (double.Parse(txtRemainRecvbl.Text) < double.Parse(txtUseRecvbl.Text)) {
                MsgBox.ShowInformation("선불금이 부족합니다.");
                return;
            }

            // Same check for the remaining prepaid count against the count being used.
            if (double.Parse(txtRemainRecvblNum.Text) < double.Parse(txtUseRecvblNum.Text)) {
                MsgBox.ShowInformation("선불횟수가 부족합니다.");
                return;
            }
            SetInfo();
            // If the insert fails, the dialog stays open with no receipt printed and no
            // DialogResult set.
            if (!InsertRecv(m_dtRow)) {
                return;
            }
            // Index 0 of the receipt combo means no receipt; any later choice prints one after the
            // insert succeeds.
            if (cmbPrnReceipt.SelectedIndex > 0) {
                Publish();
            }
            this.DialogResult = true;
            this.Close();
        }

        private void SetInfo() {
            // The always-false condition returns no rows but gives the receive table's schema, so
            // NewRow has every column to fill.
            string strSql = "SELECT * FROM receive WHERE 1 != 1";
            System.Data.DataTable dt = GVar.Db.GetDataTable(strSql);
            System.Data.DataRow dtRow = dt.NewRow();
            dtRow["recvdate"] = System.DateTime.Now.ToString("yyyy-MM-dd");
            dtRow["recvtime"] = System.DateTime.Now.ToString("HH:mm:ss");
            dtRow["ocode"] = GVar.LoginUser.OfficeCode;
            dtRow["ccode"] = fbCustomer.Code;
            // The deal type is stored as the combo's selected index.
            dtRow["dealtype"] = cmbDealType.SelectedIndex;
            dtRow["amount"] = txtRecvAmount.Text;
            dtRow["dc"] = txtDC.Text;
            dtRow["fee"] = 0;
            // Total is the paid amount plus the discount. For example, 3000 received with a 1000
            // discount stores 4000.
            dtRow["total"] = Convert.ToDouble(txtRecvAmount.Text) + Convert.ToDouble(txtDC.Text);
            dtRow["remarks"] = txtMemo.Text;
            dtRow["type"] = 1;
            dtRow["savepoint"] = 0;
            // The prepaid amount and count used come straight from their text boxes.
            dtRow["usepoint"] = txtUseRecvbl.Text;
            dtRow["savenum"] = 0;
            dtRow["usedate"] = "1900-01-01";
            dtRow["usenum"] = txtUseRecvblNum.Text;
            dtRow["message"] = "";
            dtRow["changemoney"] = 0;
            dtRow["subcode"] = "";
            dtRow["submemo"] = "";
            dtRow["cancel_flag"] = 0;
            dtRow["ret_pair_nidx"] = 0;
            dtRow["approvaltype"] = 0;
            dtRow["pos_close_key"] = 0;
            dtRow["complexnum"] = "";
            dtRow["bf_recvbl_back"] = -1;
            
            dtRow["data_creator"] = GVar.LoginUser.UserCode;
            dtRow["data_created"] = DateTime.Now;
            dtRow["data_updater"] = GVar.LoginUser.UserCode;
            // Stored for InsertRecv. Nothing is written to the database here.
            m_dtRow = dtRow;
        }

        /// <summary>
        /// Same validation-then-insert sequence as InsertFee: it returns false, after showing a
        /// message, when validation fails, and false when the insert fails.
        /// </summary>
        private bool InsertRecv(DataRow _dtRow) {
            if (!m_db.IsValidInput(SaveMode.ADDNEW, _dtRow)) {
                if (m_db.LastInvalidErrMessage != string.Empty) {
                    MessageBox.Show(m_db.LastInvalidErrMessage);
                }
                else {
                    MessageBox.Show(Properties.Resources.Str03985);
                }
                return false;
            }

            if (!m_db.InsertRow(_dtRow)) {
                return false;
            }

            return true;
        }

        void Publish() {
            m_PrintSet = new PrintSettingWindow(m_cfgForm);
            PrintPreviewWindow _PW = new PrintPreviewWindow(true);
            _PW.Owner = this.Owner;
            _PW.m_PrintName = Properties.Settings.Default.Printer;
            _PW.m_iPrintSheetCount = 1;
            List<ReceiptPrint.PrintData> _PdataList = new List<ReceiptPrint.PrintData>();
            _PW.m_bRcptPrint = true;
            ReceiptPrint _RPrint = new ReceiptPrint(GetPrintData(_PdataList), _PdataList);
            // Receipt_PrintType 0 prints to the serial receipt printer; if the port cannot be
            // opened, nothing prints. Any other value renders into the preview window and shows it
            // modally.
            if (Properties.Settings.Default.Receipt_PrintType == 0) {
                if (ModSerialPrint.OpenPortRecipt() == false)
                    return;
                // One pass, so one copy is printed.
                for (int x = 0; x < 1; x++) {
                    _RPrint.PrintRcpt(_PW, true);
                }
                ModSerialPrint.ClosePortSerial();
            }
            else {
                _RPrint.PrintRcpt(_PW, false);
                _PW.ShowDialog();
            }
        }

        /// <summary>
        /// Builds a single PrintData entry into the caller's list and returns the sheet count,
        /// which is always 1. A progress dialog tracks any rent rows.
        /// </summary>
        private int GetPrintData(List<ReceiptPrint.PrintData> _printDataList) {
            ProgressDialog _progressDialog = new ProgressDialog();
            int _iTotalCount = 0;
            if (m_dtTable != null) _iTotalCount = m_dtTable.Rows.Count;
            _progressDialog.Show(Owner, Properties.Resources.Str05356, _iTotalCount);


            ReceiptPrint.FromInfo _FromInfo = new ReceiptPrint.FromInfo();
            _FromInfo = SetFromInfo(_FromInfo);

            ReceiptPrint.ToInfo _Toinfo = new ReceiptPrint.ToInfo();
            _Toinfo = SetToInfo(m_dtRowCust, _Toinfo);

            List<ReceiptPrint.RentInfo> _rentInfoList = new List<ReceiptPrint.RentInfo>();

            ReceiptPrint.TotalInfo _ttInfo = new ReceiptPrint.TotalInfo();

            // Each source row becomes one rent line, adding 1 to the quantity and its fee to the
            // amount.
            if (m_dtTable != null) {
                foreach (System.Data.DataRow dr in m_dtTable.Rows) {
                    ReceiptPrint.RentInfo _Rentinfo = GetRentInfo(dr);
                    _ttInfo.Qty++;
                    _ttInfo.Amount += _Rentinfo.Fee;
                    _rentInfoList.Add(_Rentinfo);
                    _progressDialog.Increase();
                }
            }
            _ttInfo.Dc = Convert.ToDouble(txtDC.Text);
            _ttInfo.Recvbl = 0;
            // The late fee printed is read from the customer's cur_latefee at print time, which is
            // after the receive row has been inserted.
            _ttInfo.Latefee = Convert.ToDouble(GVar.Db.ExecuteScalar(string.Format("SELECT c.cur_latefee FROM customers AS c WHERE c.code = {0}", fbCustomer.GetCodeToInt())));
            _ttInfo.SavePoint = 0;
            _ttInfo.UsePoint = 0;
            _ttInfo.CurPoint = 0;
            _ttInfo.DepositAmount = Convert.ToDouble(txtRecvAmount.Text);
            // Matches the total stored by SetInfo: received amount plus discount.
            _ttInfo.Total = Convert.ToDouble(txtRecvAmount.Text) + Convert.ToDouble(txtDC.Text); ;
            
            int _iRentCount = _rentInfoList.Count;

            ReceiptPrint.PrintData _pData = new ReceiptPrint.PrintData(1, _FromInfo, _Toinfo, _rentInfoList, _ttInfo);

            _printDataList.Add(_pData);

            int _iTtQty = 1;

            _progressDialog.Close();
            
            return _iTtQty;
        }
        /// <summary>
        /// Copies the customer row's fields onto the receipt recipient. The row must contain every
        /// column named here.
        /// </summary>
        private ReceiptPrint.ToInfo SetToInfo(DataRow _row, ReceiptPrint.ToInfo _Toinfo) {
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
        /// Loads the logged-in user's office row and copies it onto the receipt issuer block.
        /// </summary>
        private ReceiptPrint.FromInfo SetFromInfo(ReceiptPrint.FromInfo _FromInfo) {
            string _strSql = "SELECT comp_sn, comp_name, ceo_name, addr_m, addr_d, biz_status, biz_item, telno1, hpno, faxno, email ";
            _strSql += " FROM office ";
            _strSql += string.Format(" WHERE code = {0}", GVar.LoginUser.OfficeCode);
            DataRow _row = GVar.Db.GetDataRow(_strSql);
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
        private ReceiptPrint.RentInfo GetRentInfo(DataRow _row) {

            int _iPNidx = Convert.ToInt32(_row["code"]);
            string _strRentDate = _row["rentdate"].ToString();
            string _strReturnDate = _row["returndate"].ToString();
            // The product name is prefixed with a late-fee tag.
            string _strpName = "[연체]" + _row["pname"].ToString();
            string _strSeriesName = _row["seriesname"].ToString();
            string _strSeriesNo = _row["seriesno"].ToString();
            // Both fee and receivable come from the late fee passed in Params, not from the row.
            double _fFee = m_fLetefee;
            double _fRecvbl = m_fLetefee;

            string _remarks = _row["remarks"].ToString();
            return new TorreVex.BaseClasses.ReceiptPrint.RentInfo(_iPNidx, _strRentDate, _strReturnDate, _strpName, _strSeriesName, _strSeriesNo, _fFee, _fRecvbl, _remarks);
        }

        private void btnRecvList_Click(object sender, RoutedEventArgs e) {
            // Opens the receive/payment list as an MDI child of the main window, then closes this
            // dialog.
            MainWindow _wnd = (MainWindow)System.Windows.Application.Current.MainWindow;
            _wnd.MdiChildShow(new RecvPayManageUC(BizMode.BOTH, -1, false));
            this.Close();
        }

        private void cmbPrnReceipt_SelectionChanged(object sender, SelectionChangedEventArgs e) {

        }

        /// <summary>
        /// Ignore does not save anything. It only copies the current late fee into the discount
        /// box, so a later Receive records it as discounted. For example, a late fee of 2000
        /// becomes DC 2000.
        /// </summary>
        private void btnIgnore_Click(object sender, RoutedEventArgs e) {
            if (string.IsNullOrEmpty(fbCustomer.Code) || string.IsNullOrEmpty(txtRecvAmount.Text)) {
                MsgBox.ShowInformation("필수 입력값(고객, 수금액)을 입력해주시기 바랍니다.");
                return;
            }
            txtDC.Text = txtLatefee.Text;
        }

        private void fbCustomer_AfterFind(object sender, bool succ) {
            if (!succ) return;
            // Runs only after a successful lookup. It reloads the customer's row so the fields and
            // receipt use fresh values.
            m_dtRowCust = m_dbCust.RefreshCustomerInfo(fbCustomer.GetCodeToInt());
            SetCustomerInfo();
        }

        private void SetCustomerInfo() {
            ClearCustomerInfo();

            // The received amount defaults to the full current late fee, and the remaining prepaid
            // amount and count are shown for the checks in btnRecv_Click.
            txtLatefee.Text = Convert.ToDouble(m_dtRowCust["cur_latefee"]).ToString();
            txtRecvAmount.Text = m_dtRowCust["cur_latefee"].ToString();
            txtRemainRecvbl.Text = m_dtRowCust["remainrecvbl"].ToString();
            txtRemainRecvblNum.Text = m_dtRowCust["remainsavenum"].ToString();
        }
        private void ClearCustomerInfo() {
            // Resets both amount boxes to zero before new values are loaded.
            txtLatefee.Text = "0";
            txtRecvAmount.Text = "0";
        }

        private void cmbDealType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        }
    }
}
