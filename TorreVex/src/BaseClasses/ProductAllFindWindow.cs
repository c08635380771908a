namespace TorreVex.BaseClasses
{
    /// <summary>
    /// 상품 권(product_status) 검색창: ModProdFindAll로 찾아 한 권으로 정해지면 그 권이 결과이고,
    /// 아니면 찾은 권들의 목록에서 고른다.
    /// </summary>
    public class ProductAllFindWindow : FindListWindow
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
        public ProductAllFindWindow(Params _parms)
            : base("상품 검색", ModProdFindAll.GetProdFindTable(_parms), ModProdFindAll.m_ReturnYn,
                   "code1", "코드", "name_visible", "상품명", "bcode", "바코드", "pcname", "분류")
        {
        }
    }
}
