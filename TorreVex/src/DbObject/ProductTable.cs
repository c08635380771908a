using System;
using System.Data;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 상품(product_m). 대여는 상품 한 권(product_status, pscode) 단위라서 pscode로 찾는다.
    /// </summary>
    public class ProductTable : TableBase
    {
        public ProductTable(Database _db)
            : base(_db, "product_m", "code")
        {
        }

        /// <summary>
        /// 상품 한 권(pscode)의 정보: product_m의 모든 열(code는 상품 코드)과 상세(pdcode, 시리즈), 그 권의 pscode, 대여상태(rent_status).
        /// 없거나 읽지 못하면 null
        /// </summary>
        /// <param name="_showErrMsg">DB 오류를 메시지로 보일지</param>
        public DataRow RefreshProductInfo(int _pscode, bool _showErrMsg = true)
        {
            string sql = "SELECT p.*, d.pdcode, d.seriesno, d.seriesname, d.catecode2, d.feecode, s.pscode, s.rent_status, s.ocode"
                       + " FROM product_status AS s"
                       + " INNER JOIN product_m AS p ON s.pcode = p.code"
                       + " INNER JOIN product_d AS d ON s.pdcode = d.pdcode"
                       + " WHERE s.pscode = @pscode";
            DataTable dt = m_db.GetDataTable(sql, _showErrMsg, new MySqlParameter("@pscode", _pscode));
            return (dt == null || dt.Rows.Count == 0) ? null : dt.Rows[0];
        }

        /// <summary>
        /// 상품 한 권(pscode)의 상품 코드. 없으면 0
        /// </summary>
        public int findPcode(string _pscode)
        {
            return FindStatusField("pcode", _pscode);
        }

        /// <summary>
        /// 상품 한 권(pscode)의 상세 코드(pdcode). 없으면 0
        /// </summary>
        public int findPdcode(string _pscode)
        {
            return FindStatusField("pdcode", _pscode);
        }

        private int FindStatusField(string _field, string _pscode)
        {
            DataTable dt = m_db.GetDataTable(string.Format("SELECT {0} FROM product_status WHERE pscode = @pscode", _field), new MySqlParameter("@pscode", _pscode));
            return (dt == null || dt.Rows.Count == 0) ? 0 : Convert.ToInt32(dt.Rows[0][0]);
        }
    }
}
