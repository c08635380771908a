using System.Data;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 사업장(office)
    /// </summary>
    public class OfficeTable : TableBase
    {
        public OfficeTable(Database _db)
            : base(_db, "office", "code")
        {
        }

        /// <summary>
        /// 사업장과 그 사업장에 지정한 창고(office_x_storehouse), 상품 소분류(office_x_product_category)를 지운다.
        /// </summary>
        public override bool DeleteRow(string _code)
        {
            if (m_db.ExecuteNonQuery("DELETE FROM office_x_storehouse WHERE ocode = @code", new MySqlParameter("@code", _code)) < 0) return false;
            if (m_db.ExecuteNonQuery("DELETE FROM office_x_product_category WHERE ocode = @code", new MySqlParameter("@code", _code)) < 0) return false;

            return base.DeleteRow(_code);
        }

        /// <summary>
        /// 사업장 콤보박스 자료: code(사업장 코드), name(회사명)
        /// </summary>
        /// <param name="_where">더할 조건(없으면 모든 사업장)</param>
        public static DataTable GetFillComboBoxData(string _where = "")
        {
            string sql = "SELECT code, comp_name AS name FROM office";
            if (!string.IsNullOrWhiteSpace(_where)) sql += " WHERE " + _where;
            sql += " ORDER BY code";
            return GVar.Db.GetDataTable(sql);
        }
    }
}
