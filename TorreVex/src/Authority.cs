namespace TorreVex
{
    /// <summary>
    /// 시리얼 처리에 필요한 업무 권한
    /// </summary>
    public enum Authority
    {
        SERIAL_WRITE,
        BASIC_STOCK,
        BUY,
        SALE,
        PROD_DISPOSAL,
        STOCK_MOVE,
        AS,
    }
}
