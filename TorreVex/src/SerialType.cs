namespace TorreVex
{
    /// <summary>
    /// The third attribute argument names the Authority needed for this serial movement.
    /// </summary>
    public enum SerialType
    {
        /// <summary>
        /// 바코드 그대로
        /// </summary>
        [StringValue("RANDOM", "바코드", Authority.SERIAL_WRITE)]
        RANDOM = 0,
        /// <summary>
        /// 기초재고
        /// </summary>
        [StringValue("BASICSTOCK", "기초재고", Authority.BASIC_STOCK)]
        BASICSTOCK = 1,
        /// <summary>
        /// 구매
        /// </summary>
        [StringValue("BUY", "구매", Authority.BUY)]
        BUY = 2,
        /// <summary>
        /// 입고
        /// </summary>
        [StringValue("STOCKIN", "입고", Authority.SERIAL_WRITE)]
        STOCKIN = 3,

        /// <summary>
        /// 제조입고
        /// </summary>
        [StringValue("MAKEIN", "제조입고", Authority.SERIAL_WRITE)]
        MAKEIN = 4,

        /// <summary>
        /// 판매반품
        /// </summary>
        [StringValue("SALERETURN", "반품", Authority.SALE)]
        SALERETURN = 5,

        /// <summary>
        /// 판매
        /// </summary>
        [StringValue("SALE", "판매", Authority.SALE)]
        SALE = 12,

        /// <summary>
        /// 출고
        /// </summary>
        [StringValue("STOCKOUT", "출고", Authority.SERIAL_WRITE)]
        STOCKOUT = 13,

        /// <summary>
        /// 제조출고
        /// </summary>
        [StringValue("MAKEOUT", "제조출고", Authority.SERIAL_WRITE)]
        MAKEOUT = 14,

        /// <summary>
        /// 구매반품
        /// </summary>
        [StringValue("BUYRETURN", "반품", Authority.BUY)]
        BUYRETURN = 15,

        /// <summary>
        /// 폐기
        /// </summary>
        [StringValue("DISPOSAL", "폐기", Authority.PROD_DISPOSAL)]
        DISPOSAL = 16,

        /// <summary>
        /// 이동
        /// </summary>
        [StringValue("STOCKMOVE", "이동", Authority.STOCK_MOVE)]
        STOCKMOVE = 20,

        /// <summary>
        /// A.S
        /// </summary>
        [StringValue("AS", "A.S", Authority.AS)]
        AS = 21
    }
}
