namespace TorreVex
{
    /// <summary>
    /// Members have no explicit values, so FREE_TAX is 0 and the default; the third attribute value
    /// is a letter code separate from that order.
    /// </summary>
    public enum TaxType
    {
        /// <summary>
        /// 면세
        /// </summary>
        [StringValue("FREE_TAX", "면세", "B")]
        FREE_TAX,
        /// <summary>
        /// 과세
        /// </summary>
        [StringValue("NORMAL_TAX", "과세", "A")]
        NORMAL_TAX,
        /// <summary>
        /// 영세율
        /// </summary>
        [StringValue("ZERO_TAX", "영세율", "C")]
        ZERO_TAX,
    }
}
