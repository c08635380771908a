using System;
using System.Data;
using System.Windows;
using System.Windows.Input;
using MjLib;
using MySqlConnector;
using TorreVex.BaseClasses;
using TorreVex.DbObject;

namespace TorreVex
{
    /// <summary>
    /// POS 결제 한 건(신용카드 또는 현금): 매출전표(ResultMasterIdx)의 남은 금액에서 결제금액과 할인액을 받아 입금전표(receive)로 남긴다.
    /// 신용카드와 현금영수증은 카드단말기 승인(PosVanCommonWindow)을 받은 뒤 그 승인번호를 입금전표에 적는다. 결제했으면 DialogResult가 true
    /// </summary>
    public partial class PosCashPayWindow : Window
    {
        /// <summary>
        /// 결제 수단
        /// </summary>
        public enum CashPayType
        {
            CARD,
            CASH,
        }

        /// <summary>
        /// 매출전표(sale_m.midx)
        /// </summary>
        public int ResultMasterIdx { get; set; }

        /// <summary>
        /// 복합결제의 한 부분이면 true(입금전표의 입력 구분이 혼합)
        /// </summary>
        public bool m_bComPlex { get; set; }

        public bool m_bMisuSave { get; set; }

        /// <summary>
        /// 입금할 고객. -1이면 매출전표의 고객
        /// </summary>
        public int m_iCcode { get; set; }

        /// <summary>
        /// 현금영수증 발행구분(cmbCashType 순서): 소득공제 2, 지출증빙 1, 자진발급 3 (receive.approvaltype, vanindata.cashtype)
        /// </summary>
        private static readonly int[] CASH_TYPES = { 2, 1, 3 };

        private CashPayType m_PayType;
        private RecvTable m_dbObject;

        /// <summary>
        /// 매출전표: ccode, ocode, pos_close_key, tot_amt, vat, paid(이미 받은 금액+할인+포인트)
        /// </summary>
        private DataRow m_rowSale;

        public PosCashPayWindow(CashPayType _payType)
        {
            InitializeComponent();

            m_PayType = _payType;
            m_dbObject = new RecvTable(GVar.Db);

            ResultMasterIdx = -1;
            m_iCcode = -1;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            bool bCard = m_PayType == CashPayType.CARD;
            Title = bCard ? "신용카드 결제" : "현금 결제";
            grpCard.Visibility = bCard ? Visibility.Visible : Visibility.Collapsed;
            grpCash.Visibility = bCard ? Visibility.Collapsed : Visibility.Visible;

            cmbAllot.Items.Add("일시불");
            for (int i = 2; i <= 12; i++)
                cmbAllot.Items.Add(i + "개월");
            cmbAllot.SelectedIndex = 0;
            cmbCashType.Items.Add("소득공제");
            cmbCashType.Items.Add("지출증빙");
            cmbCashType.Items.Add("자진발급");
            cmbCashType.SelectedIndex = 0;

            string sql = "SELECT m.ccode, m.ocode, m.pos_close_key, IFNULL(d.tot_amt, 0) AS tot_amt, IFNULL(d.vat, 0) AS vat,"
                       + " IFNULL((SELECT SUM(r.amount + r.dc + r.usepoint) FROM receive AS r WHERE r.dealidx = m.midx), 0) AS paid"
                       + " FROM sale_m AS m"
                       + " LEFT JOIN (SELECT midx, SUM(tot_amt) AS tot_amt, SUM(vat) AS vat FROM sale_d GROUP BY midx) AS d ON d.midx = m.midx"
                       + " WHERE m.midx = @midx";
            DataTable dt = GVar.Db.GetDataTable(sql, new MySqlParameter("@midx", ResultMasterIdx));
            if (dt == null || dt.Rows.Count == 0)
            {
                MsgBox.ShowInformation(this, "결제할 매출자료가 없습니다!", Title);
                Close();
                return;
            }
            m_rowSale = dt.Rows[0];

            txtDue.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
            txtAmount.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
            txtDc.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
            txtRecvMoney.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
            txtChange.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;

            double dDue = GMod.ConvertToDouble(m_rowSale["tot_amt"]) - GMod.ConvertToDouble(m_rowSale["paid"]);
            txtDue.Text = dDue.ToString();
            txtAmount.Text = dDue.ToString();
            txtAmount.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F2 && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                TorreVex.Modules.ControlsUtil.PerformClick(btnSave);
                e.Handled = true;
            }
        }

        private void txtMoney_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (!IsLoaded) return;

            double dChange = (double)txtRecvMoney.Value - (double)txtAmount.Value;
            txtChange.Text = (dChange > 0 ? dChange : 0).ToString();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            double dDue = (double)txtDue.Value;
            double dAmount = (double)txtAmount.Value;
            double dDc = (double)txtDc.Value;
            double dChange = 0;

            if (dAmount <= 0)
            {
                MsgBox.ShowInformation(this, "결제금액을 입력해 주세요.", Title);
                txtAmount.Focus();
                return;
            }
            if (dAmount + dDc > dDue)
            {
                MsgBox.ShowInformation(this, "결제금액과 할인액의 합이 결제할금액보다 많습니다.", Title);
                txtAmount.Focus();
                return;
            }
            if (m_PayType == CashPayType.CASH && txtRecvMoney.Value != 0)
            {
                if ((double)txtRecvMoney.Value < dAmount)
                {
                    MsgBox.ShowInformation(this, "받은금액이 결제금액보다 적습니다.", Title);
                    txtRecvMoney.Focus();
                    return;
                }
                dChange = (double)txtRecvMoney.Value - dAmount;
            }

            // 카드 승인, 현금영수증 승인
            string sAgreeNo = string.Empty;
            int iApprovalType = 0;
            string sSubMemo = m_PayType == CashPayType.CARD ? "신용카드" : "현금";
            bool bVan = m_PayType == CashPayType.CARD || chkCashReceipt.IsChecked == true;
            if (bVan)
            {
                if (m_PayType == CashPayType.CASH)
                {
                    iApprovalType = CASH_TYPES[cmbCashType.SelectedIndex];
                    sSubMemo = "현금영수증";
                }

                double dTot = GMod.ConvertToDouble(m_rowSale["tot_amt"]);
                DataTable dtVan = new DataTable();
                dtVan.Columns.Add("amount", typeof(double));
                dtVan.Columns.Add("vat", typeof(double));
                dtVan.Columns.Add("allot", typeof(string));
                dtVan.Columns.Add("sno", typeof(string));
                dtVan.Columns.Add("approvaltype", typeof(int));
                dtVan.Columns.Add("remarks", typeof(string));
                dtVan.Columns.Add("orgindealdate", typeof(DateTime));
                // 부가세는 매출전표의 부가세 비율로 나눈다.
                dtVan.Rows.Add(dAmount, dTot == 0 ? 0 : Math.Round(dAmount * GMod.ConvertToDouble(m_rowSale["vat"]) / dTot),
                               cmbAllot.SelectedIndex == 0 ? "00" : (cmbAllot.SelectedIndex + 1).ToString("00"),
                               m_PayType == CashPayType.CARD ? txtCardNo.Text.Trim() : txtCashNo.Text.Trim(), iApprovalType, string.Empty, DBNull.Value);

                PosVanCommonWindow dlg = new PosVanCommonWindow(m_PayType);
                dlg.Owner = this;
                dlg.m_dtTable = dtVan;
                dlg.m_bMisuSave = m_bMisuSave;
                dlg.m_iCcode = m_iCcode;
                dlg.ResultMasterIdx = ResultMasterIdx;
                dlg.m_VanType = m_PayType == CashPayType.CARD ? PosVanCommonWindow.VanRequestType.CARD_APPROVE : PosVanCommonWindow.VanRequestType.CASH_APPROVE;
                if ((dlg.ShowDialog() ?? false) == false)
                    return;

                sAgreeNo = ModVan.m_dbRowVanIn["agreeno"].ToString();
                if (m_PayType == CashPayType.CARD)
                    iApprovalType = 4;
            }

            // 입금전표
            int iCcode = m_iCcode > 0 ? m_iCcode : GMod.ConvertToInt(m_rowSale["ccode"]);
            DataTable dtCust = GVar.Db.GetDataTable("SELECT cur_recvbl FROM customers WHERE code = @code", new MySqlParameter("@code", iCcode));

            DataTable dt;
            if (!m_dbObject.LoadDataTable(out dt, "-1"))
                return;
            DataRow row = m_dbObject.GetNewRow(dt);
            row["recvdate"] = DateTime.Today;
            row["recvtime"] = DateTime.Now.TimeOfDay;
            row["ocode"] = m_rowSale["ocode"];
            row["ccode"] = iCcode;
            row["type"] = 0;
            row["dealtype"] = m_PayType == CashPayType.CARD ? 1 : 0;
            row["amount"] = dAmount;
            row["dc"] = dDc;
            row["total"] = dAmount + dDc;
            row["changemoney"] = dChange;
            row["remarks"] = sAgreeNo;
            row["submemo"] = sSubMemo;
            row["approvaltype"] = iApprovalType;
            row["input_type"] = (int)(m_bComPlex ? Enums.수납입력종류.POS수납후P.혼합 : Enums.수납입력종류.POS수납후P.현금);
            row["dealidx"] = ResultMasterIdx;
            row["pos_close_key"] = m_rowSale["pos_close_key"];
            row["bf_recvbl_back"] = (dtCust != null && dtCust.Rows.Count > 0) ? dtCust.Rows[0]["cur_recvbl"] : (object)(-1);
            row["dealnum_recv"] = DBNull.Value;
            row["data_creator"] = GVar.LoginUser.UserCode;

            if (!m_dbObject.IsValidInput(SaveMode.ADDNEW, row))
            {
                MsgBox.ShowInformation(this, m_dbObject.LastInvalidErrMessage, Title);
                return;
            }
            if (!m_dbObject.InsertRow(row))
                return;

            DialogResult = true;
        }
    }
}
