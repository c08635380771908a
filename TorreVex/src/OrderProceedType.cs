/*
 * Order progress states; each attribute pairs a Korean label, an English key and the member's
 * integer value.
 */
namespace TorreVex
{
    public enum OrderProceedType
    {
        [StringValue("출고예정", "delivery", 0)]
        Delivery = 0,

        [StringValue("주문취소", "ordCancel", 1)]
        OrderCancel = 1,

        [StringValue("보류", "keeping", 2)]
        Keeping = 2,

        [StringValue("지연중", "delay", 3)]
        Delay = 3,
    }
}
