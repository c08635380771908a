// Stand-in for the VAN card terminal (CAT) and its approval service, a device and a network service that are not here:
// a request that can be sent is approved, with an approval number made from the request.
using System;
using System.Globalization;
using System.Text;

namespace Van
{
    /// <summary>
    /// 요청 구분: 카드 승인/취소, 현금영수증 승인/취소
    /// </summary>
    public enum VanRequestKind
    {
        CardApprove,
        CardCancel,
        CashApprove,
        CashCancel,
    }

    /// <summary>
    /// 단말기에 보내는 요청
    /// </summary>
    public class VanRequest
    {
        public VanRequestKind Kind;
        /// <summary>거래금액(부가세 포함)</summary>
        public double Amount;
        public double Vat;
        /// <summary>할부개월("00" 일시불)</summary>
        public string Allot = "00";
        /// <summary>카드번호 또는 현금영수증 식별번호</summary>
        public string Sno = string.Empty;
        /// <summary>현금영수증 구분(1 지출증빙, 2 소득공제, 3 자진발급)</summary>
        public int CashType;
        /// <summary>취소할 원거래의 승인번호와 거래일자</summary>
        public string OrgAgreeNo = string.Empty;
        public DateTime OrgDealDate;
        public DateTime RequestTime;
    }

    /// <summary>
    /// 단말기의 응답
    /// </summary>
    public class VanReply
    {
        public bool Approved;
        public string AgreeNo = string.Empty;
        /// <summary>가맹점번호</summary>
        public string MemNo = string.Empty;
        /// <summary>매입사</summary>
        public string MemCom = string.Empty;
        public string Message = string.Empty;
    }

    public static class VanTerminal
    {
        /// <summary>
        /// 요청을 보내고 응답을 받는다. 금액이 없거나, 취소에 원승인번호가 없거나, 현금영수증에 구분이 없으면 거절한다.
        /// </summary>
        public static VanReply Request(VanRequest _req)
        {
            bool cancel = _req.Kind == VanRequestKind.CardCancel || _req.Kind == VanRequestKind.CashCancel;
            bool cash = _req.Kind == VanRequestKind.CashApprove || _req.Kind == VanRequestKind.CashCancel;

            if (_req.Amount <= 0)
                return new VanReply { Message = "거래금액이 없습니다." };
            if (cancel && string.IsNullOrEmpty(_req.OrgAgreeNo))
                return new VanReply { Message = "원승인번호가 없습니다." };
            if (cash && (_req.CashType < 1 || _req.CashType > 3))
                return new VanReply { Message = "현금영수증 구분이 없습니다." };

            // 승인번호: 요청 내용의 해시(FNV-1a)에서 8자리
            string text = string.Join("|", _req.Kind, _req.Amount.ToString(CultureInfo.InvariantCulture), _req.Vat.ToString(CultureInfo.InvariantCulture),
                                      _req.Allot, _req.Sno, _req.CashType, _req.OrgAgreeNo, _req.OrgDealDate.ToString("yyyyMMdd"),
                                      _req.RequestTime.ToString("yyyyMMddHHmmssfff"));
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(text))
            {
                hash ^= b;
                hash *= 16777619;
            }

            return new VanReply { Approved = true, AgreeNo = (hash % 100000000).ToString("D8"), Message = "정상승인" };
        }
    }
}
