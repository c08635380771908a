/*
 * Account book entry kinds; every member except None carries a Korean label and a side code.
 */
namespace TorreVex
{
	public enum AccountBookType
	{
		None,
		[AccountBookType("일반전표", "None")]
		PaymentVoucher,
		[AccountBookType("일반전표", "d")]
		DepositSlip,
		[AccountBookType("차변전표", "d")]
		Debit,
		[AccountBookType("대변전표", "c")]
		Credit,
		[AccountBookType("차변결산", "d")]
		CloseDr,
		[AccountBookType("대변결산", "c")]
		CloseCr,
	}
}
