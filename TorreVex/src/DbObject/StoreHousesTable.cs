/*
 * Reads the storehouses linked to one office in office_x_storehouse, as code and name rows for a
 * combo box.
 */
using System.Data;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 소장위치(storehouses)
    /// </summary>
    public static class StoreHousesTable
    {
        /// <summary>
        /// 사업장(_ocode)에 지정한(office_x_storehouse) 소장위치 콤보박스 자료: code, name
        /// </summary>
        public static DataTable GetFillComboBoxData(int _ocode)
        {
            // Storehouses with no link row for the office, or with hidden set, are left out; rows
            // come in code order.
            string sql = "SELECT s.code, s.name FROM storehouses AS s"
                       + " INNER JOIN office_x_storehouse AS x ON x.scode = s.code"
                       + " WHERE x.ocode = @ocode AND s.hidden = 0"
                       + " ORDER BY s.code";
            return GVar.Db.GetDataTable(sql, new MySqlParameter("@ocode", _ocode));
        }
    }
}
