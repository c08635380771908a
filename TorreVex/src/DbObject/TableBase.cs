using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 테이블 한 개의 자료를 다루는 객체들의 공통부분: 키 한 개(KeyField)로 행을 읽고, DataRow를 그대로 추가/수정/삭제한다.
    /// DataRow에는 조인한 열이 더 있어도 되며, 테이블에 있는 열만 쓴다.
    /// </summary>
    public class TableBase
    {
        protected Database m_db;

        /// <summary>
        /// 테이블의 열 정보(이름 → EXTRA). 처음 쓸 때 읽는다.
        /// </summary>
        private Dictionary<string, string> m_columns;
        private string m_columnsTable;

        public string TableName { get; set; }
        public string KeyField { get; protected set; }

        /// <summary>
        /// IsValidInput이 false일 때의 메시지(없으면 "")
        /// </summary>
        public string LastInvalidErrMessage { get; protected set; } = string.Empty;
        /// <summary>
        /// IsValidInput이 false일 때 잘못된 항목(열 이름)
        /// </summary>
        public string LastInvalidErrField { get; protected set; } = string.Empty;

        public TableBase(Database _db, string _tableName, string _keyField)
        {
            m_db = _db;
            TableName = _tableName;
            KeyField = _keyField;
        }

        /// <summary>
        /// 값이 다를 때만 대입한다(행의 RowState가 바뀐 항목만 Modified가 되게). 값은 열의 형식으로 바꿔서 비교한다. null은 DBNull.
        /// </summary>
        /// <returns>값을 바꿨으면 true</returns>
        public static bool ChangedAssign(DataRow _row, string _field, object _value)
        {
            object value = _value ?? DBNull.Value;
            Type type = _row.Table.Columns[_field].DataType;
            if (value != DBNull.Value && value.GetType() != type)
            {
                try
                {
                    value = (type == typeof(TimeSpan)) ? TimeSpan.Parse(value.ToString(), CultureInfo.InvariantCulture)
                                                       : Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
                }
                catch (FormatException) { }
                catch (InvalidCastException) { }
                catch (OverflowException) { }
            }

            if (_row[_field].Equals(value)) return false;

            _row[_field] = value;
            return true;
        }

        /// <summary>
        /// 키가 _key인 행(없으면 빈 테이블)을 읽는다. 읽지 못하면 false
        /// </summary>
        public virtual bool LoadDataTable(out DataTable _dt, string _key)
        {
            _dt = m_db.GetDataTable(string.Format("SELECT * FROM `{0}` WHERE `{1}` = @key", TableName, KeyField), new MySqlParameter("@key", _key));
            return _dt != null;
        }

        /// <summary>
        /// 새 행을 만들어 _dt에 추가한다. 숫자는 0, 문자는 "", 참/거짓은 false이고 날짜/시각은 비워 둔다(DB 기본값).
        /// </summary>
        public virtual DataRow GetNewRow(DataTable _dt)
        {
            DataRow row = _dt.NewRow();
            foreach (DataColumn col in _dt.Columns)
            {
                if (col.DataType == typeof(string)) row[col] = string.Empty;
                else if (col.DataType == typeof(bool)) row[col] = false;
                else if (col.DataType.IsPrimitive || col.DataType == typeof(decimal)) row[col] = Convert.ChangeType(0, col.DataType, CultureInfo.InvariantCulture);
            }
            _dt.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// 저장할 수 있는 값인지 확인한다. false면 LastInvalidErrMessage, LastInvalidErrField에 까닭을 둔다.
        /// </summary>
        public virtual bool IsValidInput(SaveMode _saveMode, DataRow _row)
        {
            return SetInvalid(string.Empty, string.Empty);
        }

        /// <summary>
        /// 행을 추가한다. 키가 자동 번호이면 새 번호를 행의 키에 넣는다.
        /// </summary>
        /// <param name="_showErrMsg">DB 오류를 메시지로 보일지</param>
        public virtual bool InsertRow(DataRow _row, bool _showErrMsg = true)
        {
            Dictionary<string, string> columns = GetColumns();
            if (columns == null) return false;

            StringBuilder names = new StringBuilder();
            StringBuilder values = new StringBuilder();
            List<MySqlParameter> prms = new List<MySqlParameter>();
            foreach (string name in WritableColumns(_row, columns))
            {
                if (_row[name] == DBNull.Value || IsAutoIncrement(columns[name])) continue;

                names.Append(names.Length > 0 ? ", " : string.Empty).Append('`').Append(name).Append('`');
                values.Append(values.Length > 0 ? ", " : string.Empty).Append("@p").Append(prms.Count);
                prms.Add(new MySqlParameter("@p" + prms.Count, _row[name]));
            }

            string sql = string.Format("INSERT INTO `{0}` ({1}) VALUES ({2})", TableName, names, values);
            if (Execute(sql, _showErrMsg, prms.ToArray()) <= 0) return false;

            if (columns.ContainsKey(KeyField) && IsAutoIncrement(columns[KeyField]) && _row.Table.Columns.Contains(KeyField))
                _row[KeyField] = Convert.ChangeType(m_db.ExecuteScalarObject("SELECT LAST_INSERT_ID()"), _row.Table.Columns[KeyField].DataType, CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>
        /// 키가 같은 행을 행의 값으로 고친다. 등록일시(data_created)와 DB가 채우는 열은 두고, 키는 바꾸지 않는다.
        /// </summary>
        public virtual bool UpdateRow(DataRow _row, bool _showErrMsg = true)
        {
            Dictionary<string, string> columns = GetColumns();
            if (columns == null) return false;

            StringBuilder sets = new StringBuilder();
            List<MySqlParameter> prms = new List<MySqlParameter>();
            foreach (string name in WritableColumns(_row, columns))
            {
                if (name == KeyField || name == "data_created") continue;

                sets.Append(sets.Length > 0 ? ", " : string.Empty).Append('`').Append(name).Append("` = @p").Append(prms.Count);
                prms.Add(new MySqlParameter("@p" + prms.Count, _row[name]));
            }
            prms.Add(new MySqlParameter("@key", _row[KeyField]));

            string sql = string.Format("UPDATE `{0}` SET {1} WHERE `{2}` = @key", TableName, sets, KeyField);
            return Execute(sql, _showErrMsg, prms.ToArray()) > 0;
        }

        /// <summary>
        /// 키가 _key인 행을 지운다. 지운 행이 없으면 false
        /// </summary>
        public virtual bool DeleteRow(string _key)
        {
            return m_db.ExecuteNonQuery(string.Format("DELETE FROM `{0}` WHERE `{1}` = @key", TableName, KeyField), new MySqlParameter("@key", _key)) > 0;
        }

        protected bool SetInvalid(string _message, string _field)
        {
            LastInvalidErrMessage = _message;
            LastInvalidErrField = _field;
            return _message == string.Empty;
        }

        protected int Execute(string _sql, bool _showErrMsg, params MySqlParameter[] _params)
        {
            return _showErrMsg ? m_db.ExecuteNonQuery(_sql, _params) : m_db.ExecuteNonQuerySilent(_sql, _params);
        }

        /// <summary>
        /// 행의 열 가운데 테이블에 있고 프로그램이 쓰는 열: 계산 열(GENERATED)과 수정 때 DB가 채우는 열(on update)은 뺀다.
        /// </summary>
        private IEnumerable<string> WritableColumns(DataRow _row, Dictionary<string, string> _columns)
        {
            return _row.Table.Columns.Cast<DataColumn>()
                .Select(c => c.ColumnName)
                .Where(n => _columns.ContainsKey(n))
                .Where(n => _columns[n].IndexOf("GENERATED", StringComparison.OrdinalIgnoreCase) < 0
                         && _columns[n].IndexOf("on update", StringComparison.OrdinalIgnoreCase) < 0);
        }

        private static bool IsAutoIncrement(string _extra)
        {
            return _extra.IndexOf("auto_increment", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private Dictionary<string, string> GetColumns()
        {
            if (m_columns != null && m_columnsTable == TableName) return m_columns;

            DataTable dt = m_db.GetDataTable("SELECT COLUMN_NAME, EXTRA FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @table",
                                             new MySqlParameter("@table", TableName));
            if (dt == null || dt.Rows.Count == 0) return null;

            m_columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in dt.Rows)
                m_columns[row["COLUMN_NAME"].ToString()] = row["EXTRA"].ToString();
            m_columnsTable = TableName;
            return m_columns;
        }
    }
}
