namespace TorreVex
{
    /// <summary>
    /// 판매유형을 enum으로 리턴
    /// </summary>
    public enum SaleType
    {
        /// <summary>
        /// 정상판매
        /// </summary>
        [StringValue("")]
        Normal,

        /// <summary>
        /// 반품
        /// </summary>
        [StringValue("C")]
        Return = 10,

        /// <summary>
        /// 파기
        /// </summary>
        [StringValue("T")]
        Discard = 11,

        /// <summary>
        /// 무상증정
        /// </summary>
        [StringValue("F")]
        FreeAddition = 20,

        /// <summary>
        /// 사은품
        /// </summary>
        [StringValue("Y")]
        Gift = 21,

        /// <summary>
        /// 시제품용
        /// </summary>
        [StringValue("P")]
        Sample = 22,
    }
}
