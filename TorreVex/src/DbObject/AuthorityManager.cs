using System.Collections.Generic;
using System.Data;
using MjLib;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 로그인한 사용자의 권한(GVar.Auth): 사용자 권한그룹의 authority_set을 authority_item과 함께 읽어 둔다.
    /// </summary>
    internal class AuthorityManager
    {
        /// <summary>
        /// 지점 선택(콤보박스)을 바꿀 수 있는 권한 항목
        /// </summary>
        private const string AUTH_OFFICE_COMBOBOX = "(GV)OfficeComboBoxEnabledView";

        private static readonly string[] AUTH_COLUMNS = { "view", "input", "edit", "del" };

        private Database m_db;
        /// <summary>
        /// 권한 항목 코드별 행: name, *_auth_able, *_auth_allow
        /// </summary>
        private Dictionary<string, DataRow> m_items = new Dictionary<string, DataRow>();

        public AuthorityManager(Database _db)
        {
            m_db = _db;
        }

        /// <summary>
        /// 사용자(employees.code)의 권한그룹으로 모든 권한 항목을 읽는다. 읽지 못하면 false
        /// </summary>
        public bool Load(int _userCode)
        {
            string sql = "SELECT i.code, i.name,"
                       + " i.view_auth_able, i.input_auth_able, i.edit_auth_able, i.del_auth_able,"
                       + " IFNULL(s.view_auth_allow, 0) AS view_auth_allow, IFNULL(s.input_auth_allow, 0) AS input_auth_allow,"
                       + " IFNULL(s.edit_auth_allow, 0) AS edit_auth_allow, IFNULL(s.del_auth_allow, 0) AS del_auth_allow"
                       + " FROM authority_item i"
                       + " LEFT JOIN authority_set s ON s.auth_item_code = i.code"
                       + " AND s.auth_group_code = (SELECT e.auth_group_code FROM employees e WHERE e.code = @ucode)";
            DataTable dt = m_db.GetDataTable(sql, new MySqlParameter("@ucode", _userCode));
            if (dt == null) return false;

            m_items.Clear();
            foreach (DataRow row in dt.Rows)
                m_items[row["code"].ToString()] = row;

            return true;
        }

        /// <summary>
        /// 권한 값. 관리자는 _isAdminAllow이면 언제나 허용.
        /// 등록되지 않은 항목은 _isDenyNoItem이 아니면 허용하고, 그 종류의 권한을 두지 않는 항목(*_auth_able=0)도 허용한다.
        /// </summary>
        public bool GetValue(string _authItemCode, AuthorityType _authType, bool _isDenyNoItem, bool _isAdminAllow)
        {
            if (_isAdminAllow && GVar.LoginUser.IsAdmin) return true;

            DataRow row;
            if (!m_items.TryGetValue(_authItemCode, out row)) return !_isDenyNoItem;

            string column = AUTH_COLUMNS[(int)_authType];
            if (GMod.ConvertToInt(row[column + "_auth_able"]) == 0) return true;

            return GMod.ConvertToInt(row[column + "_auth_allow"]) != 0;
        }

        /// <summary>
        /// GetValue와 같고, 권한이 없으면 _isShowMessage일 때 알린다.
        /// </summary>
        public bool CheckAuth(string _authItemCode, AuthorityType _authType, bool _isDenyNoItem = false, bool _isAdminAllow = true, bool _isShowMessage = true)
        {
            if (GetValue(_authItemCode, _authType, _isDenyNoItem, _isAdminAllow)) return true;

            if (_isShowMessage)
            {
                DataRow row;
                string name = m_items.TryGetValue(_authItemCode, out row) ? row["name"].ToString() : _authItemCode;
                MsgBox.ShowExclamation(string.Format("[{0}] {1} 권한이 없습니다.", name, GetAuthTypeName(_authType)), GMod.GetApplicationProductName());
            }
            return false;
        }

        /// <summary>
        /// 지점 선택을 바꿀 수 있는지: 관리자이거나 (GV)OfficeComboBoxEnabledView 조회 권한이 있을 때
        /// </summary>
        public bool IsEnabledOfficeComboBox
        {
            get { return GetValue(AUTH_OFFICE_COMBOBOX, AuthorityType.VIEW_OR_USE, true, true); }
        }

        /// <summary>
        /// 권한 종류의 표시명(StringValue)
        /// </summary>
        private static string GetAuthTypeName(AuthorityType _authType)
        {
            StringValueAttribute attr = (StringValueAttribute)System.Attribute.GetCustomAttribute(
                typeof(AuthorityType).GetField(_authType.ToString()), typeof(StringValueAttribute));
            return attr != null ? attr.Value : _authType.ToString();
        }
    }
}
