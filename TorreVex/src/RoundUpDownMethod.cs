/*
 * Rounding choices, each Korean-labeled: none, round, round up or round down.
 */
namespace TorreVex
{
    public enum RoundUpDownMethod
    {
        [StringValue("없음")]
        NONE,
        [StringValue("반올림")]
        ROUND,
        [StringValue("올림")]
        ROUNDUP,
        [StringValue("내림")]
        ROUNDDOWN,
    }
}
