namespace TorreVex
{
    /// <summary>
    /// Explicit values 0 to 2 fix the numbers used wherever the base price type is stored.
    /// </summary>
    public enum MultiPriceBaseType
    {
        /// <summary>
        /// 매입단가
        /// </summary>
        [StringValue("매입단가", "BuyPrice")]
        BuyPrice = 0,
        /// <summary>
        /// 매출단가
        /// </summary>
        [StringValue("매출단가", "SalePrice")]
        SalePrice = 1,
        /// <summary>
        /// 기준단가
        /// </summary>
        [StringValue("기준단가", "BasePrice")]
        BasePrice = 2
    }
}
