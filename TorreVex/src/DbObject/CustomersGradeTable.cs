using System.Collections.Generic;
using System.Linq;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 고객 분류(customers_grade)
    /// </summary>
    public class CustomersGradeTable : TableBase
    {
        public CustomersGradeTable(Database _db)
            : base(_db, "customers_grade", "code")
        {
        }

        /// <summary>
        /// 코드가 _codes(쉼표로 나눈 코드 목록)인 행을 지운다. 지운 행이 없으면 false
        /// </summary>
        public bool DeleteRows(string _codes)
        {
            List<MySqlParameter> prms = _codes.Split(',').Select((c, i) => new MySqlParameter("@c" + i, c.Trim())).ToList();
            string sql = string.Format("DELETE FROM `{0}` WHERE `{1}` IN ({2})", TableName, KeyField, string.Join(", ", prms.Select(p => p.ParameterName)));
            return m_db.ExecuteNonQuery(sql, prms.ToArray()) > 0;
        }
    }
}
