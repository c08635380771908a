/*
 * Four account customer kinds: none, normal, bankbook and credit card.
 */
namespace TorreVex
{
	public enum AccountCustType
	{
		None,
		Normal,
		Bankbook,
		CreditCard,
	}
}
