/*
 * Keeps one user's key/value settings for one config ID in memory, backed by the table name the
 * caller passes in. The constructor loads every row for that user and ID once. GetValue reads only
 * that cache and never queries again. SetValue and DeleteKey write to the database first and then
 * update the cache.
 */
using System.Collections.Generic;
using System.Data;
using MjLib;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 사용자별 설정(user_config, user_grid_config): 한 사용자(ucode)의 한 설정 ID(config_id)에 든 키/값.
    /// 만들 때 그 ID의 값을 모두 읽어 두고, 바꾼 값은 바로 DB에 쓴다.
    /// </summary>
    internal class UserConfig : IConfigManager
    {
        private Database m_db;
        private string m_table;
        private int m_userCode;
        private string m_id;
        /// <summary>
        /// Cache of keyname to keyvalue; stays empty when the load fails or finds no rows.
        /// </summary>
        private Dictionary<string, string> m_values = new Dictionary<string, string>();

        /// <param name="_table">user_config 또는 user_grid_config</param>
        public UserConfig(Database _db, string _table, int _userCode, string _id)
        {
            m_db = _db;
            m_table = _table;
            m_userCode = _userCode;
            m_id = _id;

            string sql = "SELECT keyname, keyvalue FROM " + m_table + " WHERE ucode = @ucode AND config_id = @id";
            DataTable dt = m_db.GetDataTable(sql, new MySqlParameter("@ucode", m_userCode), new MySqlParameter("@id", m_id));
            // After a failed read the cache stays empty, so every GetValue returns its default.
            if (dt == null) return;

            foreach (DataRow row in dt.Rows)
                m_values[row["keyname"].ToString()] = row["keyvalue"].ToString();
        }

        public string GetID()
        {
            return m_id;
        }

        public string GetValue(string key, string def)
        {
            string value;
            // Keys missing from the cache give def, e.g. GetValue("WinLeft", "") returns "" before
            // anything was saved for that key.
            return m_values.TryGetValue(key, out value) ? value : def;
        }

        public void SetValue(string key, string value)
        {
            // ON DUPLICATE KEY UPDATE turns a clash on a unique key into an update of keyvalue
            // alone, instead of an insert error.
            string sql = "INSERT INTO " + m_table + " (ucode, config_id, keyname, keyvalue) VALUES (@ucode, @id, @key, @value)"
                       + " ON DUPLICATE KEY UPDATE keyvalue = VALUES(keyvalue)";
            // A null value is written and cached as an empty string, and the cache changes only
            // when ExecuteNonQuery returns zero or more.
            if (m_db.ExecuteNonQuery(sql, new MySqlParameter("@ucode", m_userCode), new MySqlParameter("@id", m_id),
                    new MySqlParameter("@key", key), new MySqlParameter("@value", value ?? string.Empty)) >= 0)
                m_values[key] = value ?? string.Empty;
        }

        public void DeleteKey(string key)
        {
            string sql = "DELETE FROM " + m_table + " WHERE ucode = @ucode AND config_id = @id AND keyname = @key";
            m_db.ExecuteNonQuery(sql, new MySqlParameter("@ucode", m_userCode), new MySqlParameter("@id", m_id), new MySqlParameter("@key", key));
            // The key leaves the cache whatever the delete returned.
            m_values.Remove(key);
        }
    }
}
