namespace TorreVex
{
    /// <summary>
    /// BOTH shares the side code "B" with BUY, so that code alone cannot tell them apart.
    /// </summary>
    public enum BizMode
    {
        /// <summary>
        /// 매입
        /// </summary>
        [StringValue("매입", "B")]
        BUY,

        /// <summary>
        /// 매출
        /// </summary>
        [StringValue("매출", "S")]
        SALE,

        /// <summary>
        /// 매입, 매출 둘다
        /// </summary>
        [StringValue("거래처", "B")]
        BOTH
    }
}
