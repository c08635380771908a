using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 입금전표(receive). type 0은 미수금 입금, 1은 연체료 입금이며, 입금액+할인액+선불금사용액(amount + dc + usepoint)만큼
    /// 고객의 현재미수금(cur_recvbl) 또는 현재연체료(cur_latefee)가 준다(DataRepairWindow가 다시 계산하는 것과 같은 규칙).
    /// 수정/삭제 내역은 receive_log에 남긴다.
    /// </summary>
    public class RecvTable : TableBase
    {
        /// <summary>
        /// receive_log.app_code: 이 프로그램의 코드(등록 페이지에 보내는 parm_app_code와 같은 값)
        /// </summary>
        private const int APP_CODE = 53;

        public RecvTable(Database _db)
            : base(_db, "receive", "code")
        {
        }

        /// <summary>
        /// 고객과 입금일자가 있어야 한다. 수정할 때는 전표 코드도 있어야 한다.
        /// </summary>
        public override bool IsValidInput(SaveMode _saveMode, DataRow _row)
        {
            if (_saveMode == SaveMode.EDIT && ToInt(_row["code"]) <= 0)
                return SetInvalid("수정할 입금전표가 없습니다.", "code");

            int ccode = ToInt(_row["ccode"]);
            DataTable cust = m_db.GetDataTable("SELECT code FROM customers WHERE code = @code", new MySqlParameter("@code", ccode));
            if (cust == null || cust.Rows.Count == 0)
                return SetInvalid("고객을 선택해주시기 바랍니다.", "ccode");

            if (_row["recvdate"] == DBNull.Value)
                return SetInvalid("입금일자를 입력해주시기 바랍니다.", "recvdate");

            return SetInvalid(string.Empty, string.Empty);
        }

        /// <summary>
        /// 입금전표를 추가하고 고객의 미수금(연체료)에서 뺀다. 새 전표 코드는 행의 code에 들어간다.
        /// </summary>
        public override bool InsertRow(DataRow _row, bool _showErrMsg = true)
        {
            if (!base.InsertRow(_row, _showErrMsg)) return false;

            return UpdateCustomerBalance(ToInt(_row["ccode"]), ToInt(_row["type"]), -RecvAmount(_row), _showErrMsg);
        }

        /// <summary>
        /// 입금전표를 고친다: 고치기 전의 금액을 고객에게 되돌리고 고친 금액을 뺀다. 수정 전/후를 receive_log에 남긴다.
        /// </summary>
        public override bool UpdateRow(DataRow _row, bool _showErrMsg = true)
        {
            int code = ToInt(_row["code"]);
            DataTable dt = m_db.GetDataTable("SELECT ccode, type, amount, dc, usepoint FROM receive WHERE code = @code", new MySqlParameter("@code", code));
            if (dt == null || dt.Rows.Count == 0) return false;
            DataRow before = dt.Rows[0];

            int logNo = WriteLog(null, BizMode.SALE, 0, code);
            if (!base.UpdateRow(_row, _showErrMsg)) return false;
            WriteLog(logNo, BizMode.SALE, 1, code);

            return UpdateCustomerBalance(ToInt(before["ccode"]), ToInt(before["type"]), RecvAmount(before), _showErrMsg)
                && UpdateCustomerBalance(ToInt(_row["ccode"]), ToInt(_row["type"]), -RecvAmount(_row), _showErrMsg);
        }

        /// <summary>
        /// 입금전표 한 건을 지운다(고객 잔액은 부르는 쪽이 고친다). 지우지 못하면 false
        /// </summary>
        public bool DeleteRow_Biz(string _code)
        {
            return m_db.ExecuteNonQuery("DELETE FROM receive WHERE code = @code", new MySqlParameter("@code", _code)) > 0;
        }

        /// <summary>
        /// 저장된 입금전표 _code를 receive_log에 남긴다(_part 0: 수정 전, 1: 수정 후, 2: 삭제).
        /// 입금전표는 매출 쪽(receive) 하나뿐이라 _bizMode는 로그를 나누지 않는다.
        /// </summary>
        /// <param name="_logNo">로그 번호. null이면 새 번호를 매긴다(수정 후는 수정 전의 번호를 넘긴다)</param>
        /// <returns>로그 번호. 남기지 못하면 -1</returns>
        public int WriteLog(int? _logNo, BizMode _bizMode, int _part, int _code)
        {
            int logNo = _logNo ?? ToInt(m_db.ExecuteScalarObject("SELECT IFNULL(MAX(logno), 0) + 1 FROM receive_log"));

            string sql = "INSERT INTO receive_log (logno, part, code, ocode, dealdate, ccode, dealtype, amount, dc, total, fee, savepoint, usepoint,"
                       + " subcode, submemo, billnote_code, card_code, bankbook_code, expiredate, remarks, input_type,"
                       + " pc_mac, pc_ip, pc_name, app_ver, app_code, data_created, data_creator, slip_data_created, slip_data_creator)"
                       + " SELECT @logno, @part, r.code, r.ocode, r.recvdate, r.ccode, r.dealtype, r.amount, r.dc, r.total, r.fee, r.savepoint, r.usepoint,"
                       + " r.subcode, r.submemo, r.billnote_code, r.card_code, r.bankbook_code, r.expiredate, r.remarks, r.input_type,"
                       + " @mac, @ip, @pcname, @ver, @appcode, NOW(), @user, r.data_created, r.data_creator"
                       + " FROM receive AS r WHERE r.code = @code";
            int result = m_db.ExecuteNonQuery(sql,
                new MySqlParameter("@logno", logNo), new MySqlParameter("@part", _part), new MySqlParameter("@code", _code),
                new MySqlParameter("@mac", GVar.MyPC.MacAddress), new MySqlParameter("@ip", GetLocalIp()),
                new MySqlParameter("@pcname", GVar.MyPC.MyComputerName), new MySqlParameter("@ver", GVar.AppVer),
                new MySqlParameter("@appcode", APP_CODE), new MySqlParameter("@user", GVar.LoginUser.UserCode));

            return result > 0 ? logNo : -1;
        }

        /// <summary>
        /// POS 마감(_posCloseKey)의 현금 입금 가운데 POS 수납 화면(현금, 혼합) 밖에서 입력한 것의 합
        /// (시재 확인에 모든 현금 내역을 넣을 때 더한다)
        /// </summary>
        public static double GetPosSiJeTotal(int _posCloseKey)
        {
            string sql = "SELECT IFNULL(SUM(amount), 0) FROM receive"
                       + " WHERE dealtype = 0 AND pos_close_key = @key AND input_type NOT IN (@cash, @complex)";
            DataTable dt = GVar.Db.GetDataTable(sql, new MySqlParameter("@key", _posCloseKey),
                new MySqlParameter("@cash", (int)Enums.수납입력종류.POS수납후P.현금), new MySqlParameter("@complex", (int)Enums.수납입력종류.POS수납후P.혼합));
            return (dt == null || dt.Rows.Count == 0) ? 0 : Convert.ToDouble(dt.Rows[0][0]);
        }

        /// <summary>
        /// 거래(dealidx = _mkey)의 입금 때 저장해 둔 거래 전 미수금(bf_recvbl_back). 저장된 값이 없으면 -1.
        /// 매출이든 미수 수납(_bMisuYn)이든 거래의 첫 입금전표에 둔 값이다.
        /// </summary>
        public static double GetPosBfRecvbl(int _mkey, bool _bMisuYn)
        {
            string sql = "SELECT bf_recvbl_back FROM receive WHERE dealidx = @key AND bf_recvbl_back <> -1 ORDER BY code LIMIT 1";
            DataTable dt = GVar.Db.GetDataTable(sql, new MySqlParameter("@key", _mkey));
            return (dt == null || dt.Rows.Count == 0) ? -1 : Convert.ToDouble(dt.Rows[0][0]);
        }

        /// <summary>
        /// 고객의 미수금(type 0) 또는 연체료(type 1)에 _amount를 더한다. 다른 type은 고객 잔액과 상관없다.
        /// </summary>
        private bool UpdateCustomerBalance(int _ccode, int _type, double _amount, bool _showErrMsg)
        {
            string field;
            if (_type == 0) field = "cur_recvbl";
            else if (_type == 1) field = "cur_latefee";
            else return true;

            string sql = string.Format("UPDATE customers SET {0} = {0} + @amount, data_updated = NOW() WHERE code = @code", field);
            return Execute(sql, _showErrMsg, new MySqlParameter("@amount", _amount), new MySqlParameter("@code", _ccode)) >= 0;
        }

        private static double RecvAmount(DataRow _row)
        {
            return ToDouble(_row["amount"]) + ToDouble(_row["dc"]) + ToDouble(_row["usepoint"]);
        }

        private static int ToInt(object _value)
        {
            return (_value == null || _value == DBNull.Value) ? 0 : Convert.ToInt32(_value);
        }

        private static double ToDouble(object _value)
        {
            return (_value == null || _value == DBNull.Value) ? 0 : Convert.ToDouble(_value);
        }

        private static string GetLocalIp()
        {
            try
            {
                IPAddress ip = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                return ip == null ? string.Empty : ip.ToString();
            }
            catch (SocketException)
            {
                return string.Empty;
            }
        }
    }
}
