/*
 * Payment means numbered 0 to 4, each with a Korean StringValue display label.
 */
namespace TorreVex
{
    public enum PaymentType
    {
        [StringValue("현금")]
        CASH = 0,
        [StringValue("카드")]
        CREDIT_CARD = 1,
        [StringValue("계좌이체)")]
        BANK_BOOK = 2,
        [StringValue("어음")]
        BILL_NOTE = 3,
        [StringValue("상계")]
        SET_OFF = 4
    }
}
