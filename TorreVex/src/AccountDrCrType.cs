/*
 * Debit and credit sides, each tagged with a Korean StringValue label.
 */
namespace TorreVex
{
	public enum AccountDrCrType
	{
		[StringValue("차변")]
		Debit,
		[StringValue("대변")]
		Credit,
	}
}
