using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using MySqlConnector;

namespace MjLib.DB
{
    /// <summary>
    /// One connection to the program's MariaDB/MySQL database, with the query helpers the program
    /// uses. The start window creates it from the connection settings and connects it:
    /// <code>
    /// var db = new Database(server, port, database, user, password);
    /// if (!db.Connect()) { ... }   // false after an error message (none with Connect(false))
    /// ...
    /// db.Close();
    /// </code>
    /// Errors: a method returns -1, false, null or "" (see each) and shows the error in a message
    /// box, except the Silent forms and calls made with _showErrMsg = false. Every error is also
    /// written with MsgLogWrite.
    /// <para>Connection options (MySqlConnector):
    /// TreatTinyAsBoolean=true, so tinyint(1) columns read as bool ((bool)row["rent_stop"]); INT
    /// columns read as int ((int)dr["code"]), DATE/DATETIME as DateTime, with
    /// ConvertZeroDateTime=true so a '0000-00-00' date reads as DateTime.MinValue instead of throwing;
    /// AllowUserVariables=true for the queries that use @variables (@RNUM:=@RNUM+1);
    /// UseAffectedRows=false, so ExecuteNonQuery counts the rows an UPDATE matched, and an update
    /// that leaves the values as they were still counts as done; CharacterSet=utf8mb4;
    /// Pooling=false: the object keeps its one connection open until Close, so that
    /// GetConnectUsersCount counts one connection per running program.</para>
    /// </summary>
    public class Database
    {
        /// <summary>The kind of database server (the SQL dialect GetFilterSQL and MakeSqlLimit write).</summary>
        public enum DbTypes { MySql }

        /// <summary>The database servers a program connects to; Main is the one of this object.</summary>
        public enum DbServerType { Main }

        private readonly string m_connStr;
        private MySqlConnection m_conn;

        public Database(string _server, int _port, string _database, string _user, string _password)
        {
            DbUser = _user;
            var csb = new MySqlConnectionStringBuilder
            {
                Server = _server,
                Port = (uint)_port,
                Database = _database,
                UserID = _user,
                Password = _password,
                CharacterSet = "utf8mb4",
                TreatTinyAsBoolean = true,
                ConvertZeroDateTime = true,
                AllowUserVariables = true,
                UseAffectedRows = false,
                Pooling = false,
            };
            m_connStr = csb.ConnectionString;
        }

        public DbTypes DataBaseKind { get { return DbTypes.MySql; } }

        /// <summary>The user name the connection logs in with.</summary>
        public string DbUser { get; private set; }

        /// <summary>Opens the connection; false when it fails.</summary>
        public bool Connect(bool _showErrMsg = true)
        {
            try
            {
                EnsureOpen();
                return true;
            }
            catch (Exception ex)
            {
                OnError(ex, "CONNECT", _showErrMsg);
                return false;
            }
        }

        public void Close()
        {
            if (m_conn != null)
            {
                m_conn.Dispose();
                m_conn = null;
            }
        }

        /// <summary>
        /// Runs a statement, with the values of its @names given as parameters if any; the number of rows it
        /// matched, or -1 on an error.
        /// </summary>
        public int ExecuteNonQuery(string _sql, params MySqlParameter[] _params)
        {
            return Execute(_sql, true, _params);
        }

        /// <summary>ExecuteNonQuery with no message box on an error.</summary>
        public int ExecuteNonQuerySilent(string _sql, params MySqlParameter[] _params)
        {
            return Execute(_sql, false, _params);
        }

        /// <summary>
        /// The rows of a query, or null on an error. _withKey also reads the source table's key
        /// and column rules (MissingSchemaAction.AddWithKey).
        /// </summary>
        public DataTable GetDataTable(string _sql, bool _showErrMsg = true, bool _withKey = false)
        {
            return Fill(_sql, _showErrMsg, _withKey);
        }

        /// <summary>GetDataTable with the values of the query's @names given as parameters.</summary>
        public DataTable GetDataTable(string _sql, params MySqlParameter[] _params)
        {
            return Fill(_sql, true, false, _params);
        }

        /// <summary>GetDataTable with parameters; no message box on an error when _showErrMsg is false.</summary>
        public DataTable GetDataTable(string _sql, bool _showErrMsg, params MySqlParameter[] _params)
        {
            return Fill(_sql, _showErrMsg, false, _params);
        }

        private DataTable Fill(string _sql, bool _showErrMsg, bool _withKey, params MySqlParameter[] _params)
        {
            try
            {
                using (var cmd = NewCommand(_sql, _params))
                using (var da = new MySqlDataAdapter(cmd))
                {
                    if (_withKey)
                        da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                    var dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                OnError(ex, _sql, _showErrMsg);
                return null;
            }
        }

        /// <summary>The first row of a query, or null when there is none or on an error.</summary>
        public DataRow GetDataRow(string _sql)
        {
            DataTable dt = GetDataTable(_sql);
            return (dt == null || dt.Rows.Count == 0) ? null : dt.Rows[0];
        }

        /// <summary>
        /// The first column of the first row as text (ToString, so in the current culture); ""
        /// when there is no row, the value is NULL, or on an error.
        /// </summary>
        public string ExecuteScalar(string _sql, bool _showErrMsg = true)
        {
            object val = Scalar(_sql, _showErrMsg);
            return (val == null || val == DBNull.Value) ? string.Empty : val.ToString();
        }

        /// <summary>The first column of the first row as read; null when there is no row or on an error.</summary>
        public object ExecuteScalarObject(string _sql)
        {
            return Scalar(_sql, true);
        }

        /// <summary>
        /// Opens a reader on a query; false on an error. The caller closes the reader before the
        /// next query.
        /// </summary>
        public bool ExecuteReader(string _sql, out DbDataReader _reader, bool _showErrMsg = true)
        {
            _reader = null;
            try
            {
                // The command is not disposed here: the reader still uses it until it is closed.
                _reader = NewCommand(_sql).ExecuteReader();
                return true;
            }
            catch (Exception ex)
            {
                OnError(ex, _sql, _showErrMsg);
                return false;
            }
        }

        /// <summary>Whether the table holds a row (matching the WHERE condition, when one is given).</summary>
        public bool IsExistRow(string _table, string _where = "")
        {
            string sql = "SELECT 1 FROM " + _table + Where(_where) + " LIMIT 1";
            object val = Scalar(sql, true);
            return val != null && val != DBNull.Value;
        }

        /// <summary>The number of rows of the table (matching the WHERE condition), or -1 on an error.</summary>
        public int GetRowCount(string _table, string _where = "", bool _showErrMsg = true)
        {
            object val = Scalar("SELECT COUNT(*) FROM " + _table + Where(_where), _showErrMsg);
            return val == null ? -1 : Convert.ToInt32(val);
        }

        /// <summary>
        /// The number of connections to this database, this one included (each running program
        /// holds one), or -1 on an error. Without the PROCESS privilege the server shows only the
        /// connections of this login.
        /// </summary>
        public int GetConnectUsersCount(int _serverType, bool _showErrMsg = true)
        {
            object val = Scalar("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE DB = DATABASE()", _showErrMsg);
            return val == null ? -1 : Convert.ToInt32(val);
        }

        /// <summary>The query limited to its first _count rows.</summary>
        public string MakeSqlLimit(string _sql, int _count)
        {
            return _sql + " LIMIT " + _count.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The value as text for a quoted SQL string: \ ' " and NUL get a backslash; null and DBNull give "".</summary>
        public string AddSlashes(object _value)
        {
            return Escape(_value);
        }

        internal static string Escape(object _value)
        {
            if (_value == null || _value == DBNull.Value)
                return string.Empty;
            string s = Convert.ToString(_value, CultureInfo.InvariantCulture);
            var sb = new StringBuilder(s.Length + 8);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\0': sb.Append("\\0"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        // The Append helpers build the list after "UPDATE t SET " or inside "VALUES (...)": each
        // item after the first is preceded by ", ". N writes the value as it is (numbers, NOW(),
        // bool as 1/0); A writes it as a quoted string.

        public void UpdateAppendN(StringBuilder _sb, string _field, object _value)
        {
            Separate(_sb).Append(_field).Append('=').Append(Raw(_value));
        }

        public void UpdateAppendA(StringBuilder _sb, string _field, string _value)
        {
            Separate(_sb).Append(_field).Append("='").Append(Escape(_value)).Append('\'');
        }

        public void InsertAppendN(StringBuilder _sb, object _value)
        {
            Separate(_sb).Append(Raw(_value));
        }

        public void InsertAppendA(StringBuilder _sb, string _value)
        {
            Separate(_sb).Append('\'').Append(Escape(_value)).Append('\'');
        }

        /// <summary>Makes the named columns the table's primary key, so that Rows.Find works.</summary>
        public void CreateTablePrimaryKey(DataTable _dt, params string[] _fields)
        {
            if (_dt == null)
                return;
            var cols = new DataColumn[_fields.Length];
            for (int i = 0; i < _fields.Length; i++)
                cols[i] = _dt.Columns[_fields[i]];
            _dt.PrimaryKey = cols;
        }

        /// <summary>Removes the row with this primary key value from the table, if there is one.</summary>
        public void DataRowDelete(DataTable _dt, object _key)
        {
            DataRow row = _dt.Rows.Find(_key);
            if (row != null)
                _dt.Rows.Remove(row);
        }

        /// <summary>
        /// Copies the values of _src, column by column name, onto the row of _dt that has the same
        /// primary key, and marks that row unchanged.
        /// </summary>
        public void DataRowOverwrite(DataRow _src, DataTable _dt)
        {
            DataColumn[] key = _dt.PrimaryKey;
            var keyValues = new object[key.Length];
            for (int i = 0; i < key.Length; i++)
                keyValues[i] = _src[key[i].ColumnName];
            DataRow row = _dt.Rows.Find(keyValues);
            if (row == null)
                return;
            foreach (DataColumn col in _src.Table.Columns)
            {
                if (_dt.Columns.Contains(col.ColumnName) && !_dt.Columns[col.ColumnName].ReadOnly)
                    row[col.ColumnName] = _src[col];
            }
            row.AcceptChanges();
        }

        /// <summary>Appends a dated line to the message log (DbMsg.log in the local application data folder, under MjLib).</summary>
        public void MsgLogWrite(string _msg)
        {
            try
            {
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MjLib");
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, "DbMsg.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " [" + DbUser + "] " + _msg + Environment.NewLine,
                    Encoding.UTF8);
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        private int Execute(string _sql, bool _showErrMsg, params MySqlParameter[] _params)
        {
            try
            {
                using (var cmd = NewCommand(_sql, _params))
                    return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                OnError(ex, _sql, _showErrMsg);
                return -1;
            }
        }

        private object Scalar(string _sql, bool _showErrMsg)
        {
            try
            {
                using (var cmd = NewCommand(_sql))
                    return cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                OnError(ex, _sql, _showErrMsg);
                return null;
            }
        }

        private MySqlCommand NewCommand(string _sql, params MySqlParameter[] _params)
        {
            EnsureOpen();
            var cmd = new MySqlCommand(_sql, m_conn);
            cmd.Parameters.AddRange(_params);
            return cmd;
        }

        /// <summary>Opens the connection when it is not open (first use, or after the server dropped it).</summary>
        private void EnsureOpen()
        {
            if (m_conn != null && m_conn.State == ConnectionState.Open)
                return;
            if (m_conn != null)
                m_conn.Dispose();
            m_conn = new MySqlConnection(m_connStr);
            m_conn.Open();
        }

        private static string Where(string _where)
        {
            return string.IsNullOrWhiteSpace(_where) ? string.Empty : " WHERE " + _where;
        }

        private static StringBuilder Separate(StringBuilder _sb)
        {
            if (_sb.Length > 0)
                _sb.Append(", ");
            return _sb;
        }

        private static string Raw(object _value)
        {
            if (_value == null || _value == DBNull.Value)
                return "NULL";
            if (_value is bool)
                return (bool)_value ? "1" : "0";
            return Convert.ToString(_value, CultureInfo.InvariantCulture);
        }

        private void OnError(Exception _ex, string _sql, bool _showErrMsg)
        {
            MsgLogWrite("[DB ERR] " + _ex.Message + " : " + _sql);
            if (_showErrMsg)
                ShowErrorBox(_ex.Message + "\n\n" + _sql);
        }

        // Kept apart so that the message box (WPF) is loaded only when an error is shown.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowErrorBox(string _msg)
        {
            MsgBox.ShowError(_msg, "데이터베이스 오류");
        }
    }
}
