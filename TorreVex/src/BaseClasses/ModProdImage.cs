// Stand-in for the vendor's product image server (the default server of the product image web share; it cannot be had): no image is stored there, so the space used is 0.
namespace TorreVex.BaseClasses
{
    /// <summary>
    /// 상품 이미지 저장 공간(판매사의 기본 서버). 서버가 없으므로 올린 이미지가 없고, 사용량은 0이다.
    /// </summary>
    public static class ModProdImage
    {
        /// <summary>
        /// 올린 상품 이미지 크기의 합(바이트). 환경설정(PrefPanel_09_DB)의 사용량 표시가 true로 부른다.
        /// </summary>
        public static long GetFileSize(bool _isDefaultServer)
        {
            return 0;
        }
    }
}
