/*
 * Two bill modes, beginning and general, each with a Korean label.
 */
namespace TorreVex
{
    public enum BillMode
    {
        [StringValue("기초")]
        BeginBill,
        [StringValue("일반")]
        GeneralBill,
    }

}
