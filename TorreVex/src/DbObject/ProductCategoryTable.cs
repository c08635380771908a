using System.Data;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 상품 분류: 대분류(product_category), 소분류(product_category2, catecode가 대분류)
    /// </summary>
    public static class ProductCategoryTable
    {
        /// <summary>
        /// 분류 콤보박스 자료: code, name. 코드 0(시스템 분류)은 뺀다.
        /// </summary>
        /// <param name="_level">0: 대분류, 1: 소분류</param>
        /// <param name="_parent">소분류의 대분류 코드(0이면 모든 소분류)</param>
        public static DataTable GetFillComboBoxData(int _level, int _parent)
        {
            if (_level == 0)
                return GVar.Db.GetDataTable("SELECT code, name FROM product_category WHERE code > 0 ORDER BY code");

            string sql = "SELECT code, name FROM product_category2 WHERE code > 0";
            if (_parent > 0) sql += " AND catecode = @parent";
            sql += " ORDER BY code";
            return GVar.Db.GetDataTable(sql, new MySqlParameter("@parent", _parent));
        }

        /// <summary>
        /// 사업장(_ocode)에 따로 지정한 소분류(office_x_product_category)가 있는지
        /// </summary>
        public static bool GetOfficeXProudctCateogry(int _ocode)
        {
            DataTable dt = GVar.Db.GetDataTable("SELECT 1 FROM office_x_product_category WHERE ocode = @ocode LIMIT 1", new MySqlParameter("@ocode", _ocode));
            return dt != null && dt.Rows.Count > 0;
        }
    }
}
