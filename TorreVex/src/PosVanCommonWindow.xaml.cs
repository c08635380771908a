/*
 * Sends one card or cash-receipt approval or cancel request to the terminal for the single row in
 * m_dtTable, then records the approval. Window_Loaded shows the row and works out m_sSno, which
 * btnRequest_Click reuses when it builds the VanRequest. After an approval, it inserts a vanindata
 * row and reads back its generated code. It then inserts a vanoutdata row and reloads both rows
 * into ModVan's shared fields, and a cash payment also prints a receipt. m_VanType and m_dtTable
 * must be set before the window loads, because both handlers read row 0.
 */
using System;
using System.Data;
using System.Windows;
using MySqlConnector;
using TorreVex.BaseClasses;
using Van;

namespace TorreVex
{
    /// <summary>
    /// 카드단말기(VAN) 요청 창: 신용카드와 현금영수증의 승인, 승인취소를 단말기에 보내고 받은 승인을 vanindata/vanoutdata에 남긴다
    /// (마지막 결과는 ModVan). 현금영수증은 받은 뒤 현금영수증을 찍는다. 승인을 받았으면 DialogResult가 true
    /// </summary>
    public partial class PosVanCommonWindow : Window
    {
        /// <summary>
        /// 단말기 요청 구분
        /// </summary>
        public enum VanRequestType
        {
            CARD_APPROVE,
            CARD_CANCEL,
            CASH_APPROVE,
            CASH_CANCEL,
        }

        /// <summary>
        /// If it is never set, it stays CARD_APPROVE, the enum's first value.
        /// </summary>
        public VanRequestType m_VanType { get; set; }

        /// <summary>
        /// 요청할 거래 한 행: amount(거래금액), vat, allot(할부), approvaltype(현금영수증 구분 1~3),
        /// remarks(취소할 원승인번호), orgindealdate(원거래일자). 승인 요청이면 sno(카드번호, 식별번호)도 있다.
        /// </summary>
        public DataTable m_dtTable { get; set; }

        /// <summary>
        /// 거래(sale_m.midx)
        /// </summary>
        public int ResultMasterIdx { get; set; }

        public bool m_bMisuSave { get; set; }
        public int m_iCcode { get; set; }

        /// <summary>
        /// Chosen apart from m_VanType, it decides the label text and whether approvaltype is read
        /// and a receipt is printed.
        /// </summary>
        private PosCashPayWindow.CashPayType m_PayType;
        /// <summary>
        /// Filled in Window_Loaded and sent in the request. It stays empty if a cancel finds no
        /// original approval row.
        /// </summary>
        private string m_sSno = string.Empty;

        public PosVanCommonWindow(PosCashPayWindow.CashPayType _payType)
        {
            InitializeComponent();

            m_PayType = _payType;
            // -1 is written as dealidx unchanged when the caller sets no transaction.
            ResultMasterIdx = -1;
            m_iCcode = -1;
        }

        private bool IsCancel
        {
            get { return m_VanType == VanRequestType.CARD_CANCEL || m_VanType == VanRequestType.CASH_CANCEL; }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DataRow row = m_dtTable.Rows[0];

            switch (m_VanType)
            {
                case VanRequestType.CARD_APPROVE: lblRequest.Content = "신용카드 승인"; break;
                case VanRequestType.CARD_CANCEL: lblRequest.Content = "신용카드 승인취소"; break;
                case VanRequestType.CASH_APPROVE: lblRequest.Content = "현금영수증 승인"; break;
                case VanRequestType.CASH_CANCEL: lblRequest.Content = "현금영수증 승인취소"; break;
            }
            if (IsCancel)
                btnRequest.Content = "취소요청";
            if (m_PayType == PosCashPayWindow.CashPayType.CASH)
                lblSno.Content = "식별번호";

            // 취소는 원거래의 카드번호(식별번호)를 원승인 내역에서 찾는다.
            if (IsCancel)
            {
                // When several rows share an agreeno, ORDER BY code LIMIT 1 takes the earliest
                // inserted.
                DataTable dt = GVar.Db.GetDataTable("SELECT sno FROM vanindata WHERE agreeno = @agreeno ORDER BY code LIMIT 1",
                                                    new MySqlParameter("@agreeno", row["remarks"].ToString()));
                if (dt != null && dt.Rows.Count > 0)
                    m_sSno = dt.Rows[0]["sno"].ToString();

                txtOrgAgreeNo.Text = row["remarks"].ToString();
                txtOrgDealDate.Text = string.Format("{0:yyyy-MM-dd}", row["orgindealdate"]);
            }
            else
            {
                m_sSno = row["sno"].ToString();
            }

            txtAmount.Text = row["amount"].ToString();
            // "00" or an empty value shows 일시불. Otherwise int.Parse drops the leading zero, so
            // "03" shows as "3개월", and a non-numeric value would throw.
            txtAllot.Text = (row["allot"].ToString() == "00" || row["allot"].ToString() == "") ? "일시불" : int.Parse(row["allot"].ToString()) + "개월";
            txtSno.Text = m_sSno;
        }

        private void btnRequest_Click(object sender, RoutedEventArgs e)
        {
            DataRow row = m_dtTable.Rows[0];
            bool bCash = m_PayType == PosCashPayWindow.CashPayType.CASH;
            double dAmount = GMod.ConvertToDouble(row["amount"]);
            double dVat = GMod.ConvertToDouble(row["vat"]);
            // An empty allot becomes "00", so the terminal and the stored row get the same
            // two-digit value.
            string sAllot = row["allot"].ToString() == "" ? "00" : row["allot"].ToString();
            // Only cash payments read approvaltype; card rows store 0.
            int iCashType = bCash ? GMod.ConvertToInt(row["approvaltype"]) : 0;

            // Vat goes to the terminal as an absolute value, while the stored vat keeps the
            // caller's sign.
            VanRequest req = new VanRequest
            {
                Amount = dAmount,
                Vat = Math.Abs(dVat),
                Allot = sAllot,
                Sno = m_sSno,
                CashType = iCashType,
                RequestTime = DateTime.Now,
            };
            switch (m_VanType)
            {
                case VanRequestType.CARD_APPROVE: req.Kind = VanRequestKind.CardApprove; break;
                case VanRequestType.CARD_CANCEL: req.Kind = VanRequestKind.CardCancel; break;
                case VanRequestType.CASH_APPROVE: req.Kind = VanRequestKind.CashApprove; break;
                case VanRequestType.CASH_CANCEL: req.Kind = VanRequestKind.CashCancel; break;
            }
            if (IsCancel)
            {
                req.OrgAgreeNo = row["remarks"].ToString();
                req.OrgDealDate = GMod.ConvertToDateTime(row["orgindealdate"]);
            }

            VanReply reply = VanTerminal.Request(req);
            // On a rejection, the window shows the message, stays open and stores nothing, so the
            // request can be retried.
            if (!reply.Approved)
            {
                txtMessage.Text = reply.Message;
                return;
            }

            // 취소는 금액을 음수로 남긴다(부가세는 부르는 쪽이 이미 음수로 넘긴다).
            string sql = "INSERT INTO vanindata (dealidx, agreeno, sno, price, vat, allot, cashtype) VALUES (@dealidx, @agreeno, @sno, @price, @vat, @allot, @cashtype)";
            // For a cancel of amount 10000, price is stored as -10000. If the insert affects no
            // rows, the method returns without writing vanoutdata or setting DialogResult.
            if (GVar.Db.ExecuteNonQuery(sql, new MySqlParameter("@dealidx", ResultMasterIdx), new MySqlParameter("@agreeno", reply.AgreeNo),
                                        new MySqlParameter("@sno", m_sSno), new MySqlParameter("@price", IsCancel ? -dAmount : dAmount),
                                        new MySqlParameter("@vat", dVat), new MySqlParameter("@allot", sAllot), new MySqlParameter("@cashtype", iCashType)) <= 0)
                return;
            // This generated code is used to reread exactly the row just inserted.
            int iCode = Convert.ToInt32(GVar.Db.ExecuteScalarObject("SELECT LAST_INSERT_ID()"));

            sql = "INSERT INTO vanoutdata (dealidx, agreeno, memno, memcom) VALUES (@dealidx, @agreeno, @memno, @memcom)";
            GVar.Db.ExecuteNonQuery(sql, new MySqlParameter("@dealidx", ResultMasterIdx), new MySqlParameter("@agreeno", reply.AgreeNo),
                                    new MySqlParameter("@memno", reply.MemNo), new MySqlParameter("@memcom", reply.MemCom));

            // These rows replace ModVan's previous result. Rows[0] throws if the query returns no
            // row.
            ModVan.m_dbRowVanIn = GVar.Db.GetDataTable("SELECT * FROM vanindata WHERE code = @code", new MySqlParameter("@code", iCode)).Rows[0];
            // The row is matched by dealidx and agreeno, so the first match is taken when earlier
            // rows share both.
            ModVan.m_dbRowVanOut = GVar.Db.GetDataTable("SELECT * FROM vanoutdata WHERE dealidx = @dealidx AND agreeno = @agreeno",
                                                        new MySqlParameter("@dealidx", ResultMasterIdx), new MySqlParameter("@agreeno", reply.AgreeNo)).Rows[0];

            // 현금영수증(영수증 구분 2)
            if (bCash)
                PosReceiptPrint.PrintRcpt(ResultMasterIdx, 4, this, 2);

            // Set only after both rows are stored and, for cash, the receipt is printed.
            DialogResult = true;
        }
    }
}
