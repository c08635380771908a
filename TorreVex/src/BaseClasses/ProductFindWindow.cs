namespace TorreVex.BaseClasses
{
    /// <summary>
    /// 상품(product_m) 검색창: ModProdFind로 찾아 한 상품으로 정해지면 그 상품이 결과이고,
    /// 아니면 찾은 상품들의 목록에서 고른다.
    /// </summary>
    public class ProductFindWindow : FindListWindow
    {
        public class Params : FindWindowParamsBase
        {
            public int Ocode { get; set; }
            public bool IsShowHiddenData { get; set; }
            public bool IsGetByBarCode { get; set; }

            public Params(string _findText)
                : base(_findText, "")
            {
            }
        }

        // The arguments run in order, so m_ReturnYn is read after GetProdFindTable has set it.
        public ProductFindWindow(Params _parms)
            : base("상품 검색", ModProdFind.GetProdFindTable(_parms), ModProdFind.m_ReturnYn,
                   "code1", "코드", "name", "상품명", "bcode", "바코드", "publisher", "출판사", "author", "저자")
        {
        }
    }
}
