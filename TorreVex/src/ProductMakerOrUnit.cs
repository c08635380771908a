namespace TorreVex
{
    /// <summary>
    /// Attribute numbers are passed alongside the code name; their meaning lies with the
    /// StringValue consumer.
    /// </summary>
    public enum ProductMakerOrUnit
    {
        /// <summary>
        /// 제조사/원산지
        /// </summary>
        [StringValue("MAKER", 4, 1)]
        MAKER_MANGE,

        /// <summary>
        /// 수량구분
        /// </summary>
        [StringValue("UNIT", 5, 1)]
        UNIT_MANAGE,
    }
}
