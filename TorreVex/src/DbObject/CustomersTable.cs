using System;
using System.Data;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 고객(customers)
    /// </summary>
    public class CustomersTable : TableBase
    {
        public CustomersTable(Database _db)
            : base(_db, "customers", "code")
        {
        }

        /// <summary>
        /// 고객 한 명의 지금 정보: customers의 모든 열과 선불금 잔액(remainrecvbl = 입금전표의 savepoint - usepoint 합),
        /// 선불횟수 잔여(remainsavenum = savenum - usenum 합). 고객이 없거나 읽지 못하면 null
        /// </summary>
        /// <param name="_showErrMsg">DB 오류를 메시지로 보일지</param>
        public DataRow RefreshCustomerInfo(int _code, bool _showErrMsg = true)
        {
            string sql = "SELECT c.*"
                       + ", IFNULL((SELECT SUM(r.savepoint - r.usepoint) FROM receive AS r WHERE r.ccode = c.code), 0) AS remainrecvbl"
                       + ", IFNULL((SELECT SUM(r.savenum - r.usenum) FROM receive AS r WHERE r.ccode = c.code), 0) AS remainsavenum"
                       + " FROM customers AS c WHERE c.code = @code";
            DataTable dt = m_db.GetDataTable(sql, _showErrMsg, new MySqlParameter("@code", _code));
            return (dt == null || dt.Rows.Count == 0) ? null : dt.Rows[0];
        }

        /// <summary>
        /// 고객명. 없으면 ""
        /// </summary>
        public string getCname(int _code)
        {
            DataTable dt = m_db.GetDataTable("SELECT name FROM customers WHERE code = @code", new MySqlParameter("@code", _code));
            return (dt == null || dt.Rows.Count == 0) ? string.Empty : dt.Rows[0]["name"].ToString();
        }

        /// <summary>
        /// 프로그램이 고객 항목을 바꾼 내역을 customers_log에 남긴다.
        /// </summary>
        /// <param name="_item">항목 이름</param>
        /// <param name="_before">바꾸기 전 값</param>
        /// <param name="_after">바꾼 값</param>
        /// <param name="_ccode">고객 코드</param>
        /// <param name="_remarks">바꾼 까닭</param>
        public static bool WriteUpdatedLogRow(string _item, string _before, string _after, string _ccode, string _remarks)
        {
            string sql = "INSERT INTO customers_log (ccode, item, before_value, after_value, remarks, data_created, data_creator)"
                       + " VALUES (@ccode, @item, @before, @after, @remarks, NOW(), @user)";
            return GVar.Db.ExecuteNonQuery(sql, new MySqlParameter("@ccode", _ccode), new MySqlParameter("@item", _item ?? string.Empty),
                new MySqlParameter("@before", _before ?? string.Empty), new MySqlParameter("@after", _after ?? string.Empty),
                new MySqlParameter("@remarks", _remarks ?? string.Empty), new MySqlParameter("@user", GVar.LoginUser.UserCode)) > 0;
        }

        /// <summary>
        /// 고객의 현재미수금(cur_recvbl). 고객이 없으면 0
        /// </summary>
        public static double GetCurnBalance(int _ccode)
        {
            DataTable dt = GVar.Db.GetDataTable("SELECT cur_recvbl FROM customers WHERE code = @code", new MySqlParameter("@code", _ccode));
            return (dt == null || dt.Rows.Count == 0) ? 0 : Convert.ToDouble(dt.Rows[0]["cur_recvbl"]);
        }
    }
}
