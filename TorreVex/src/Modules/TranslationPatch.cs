using System.Windows;
using MjLib;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.Modules
{
    /// <summary>
    /// 언어를 바꿀 때 DB의 언어별 표시명 테이블(GMod.GetTransTable: [테이블]_translation)을 준비한다.
    /// ko-KR은 원본 테이블을 쓰므로 할 일이 없고, 다른 언어는 번역 테이블이 없으면 만들고
    /// 그 언어의 행이 없는 항목을 원본 이름으로 채운다(번역하기 전까지 한국어 이름이 보인다).
    /// </summary>
    public class TranslationPatch
    {
        /// <summary>
        /// 번역 테이블: 이름, 만드는 문장, 그 언어의 빠진 행을 원본에서 채우는 문장(@lang)
        /// </summary>
        private static readonly string[][] TRANS_TABLES =
        {
            new[] { "authority_category_translation",
                "CREATE TABLE IF NOT EXISTS `authority_category_translation` (`code` INT NOT NULL, `lang_code` VARCHAR(10) NOT NULL,"
                + " `name` VARCHAR(50) NOT NULL DEFAULT '', PRIMARY KEY (`code`, `lang_code`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4",
                "INSERT IGNORE INTO `authority_category_translation` (`code`, `lang_code`, `name`) SELECT `code`, @lang, `name` FROM `authority_category`" },
            new[] { "authority_item_translation",
                "CREATE TABLE IF NOT EXISTS `authority_item_translation` (`code` VARCHAR(50) NOT NULL, `lang_code` VARCHAR(10) NOT NULL,"
                + " `name` VARCHAR(100) NOT NULL DEFAULT '', PRIMARY KEY (`code`, `lang_code`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4",
                "INSERT IGNORE INTO `authority_item_translation` (`code`, `lang_code`, `name`) SELECT `code`, @lang, `name` FROM `authority_item`" },
            new[] { "code_dictionary_translation",
                "CREATE TABLE IF NOT EXISTS `code_dictionary_translation` (`cate_code` INT NOT NULL, `code` INT NOT NULL, `lang_code` VARCHAR(10) NOT NULL,"
                + " `name` VARCHAR(50) NOT NULL DEFAULT '', PRIMARY KEY (`cate_code`, `code`, `lang_code`)) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4",
                "INSERT IGNORE INTO `code_dictionary_translation` (`cate_code`, `code`, `lang_code`, `name`) SELECT `cate_code`, `code`, @lang, `name` FROM `code_dictionary`" },
        };

        private Database m_db;
        private string m_cultureName;
        private Window m_owner;

        public TranslationPatch(Database _db, string _cultureName, Window _owner)
        {
            m_db = _db;
            m_cultureName = _cultureName;
            m_owner = _owner;
        }

        /// <summary>
        /// 언어별 표시명 테이블을 준비한다. 다 준비했으면 true
        /// </summary>
        public bool CheckPatch()
        {
            if (string.IsNullOrEmpty(m_cultureName) || m_cultureName == "ko-KR") return true;

            foreach (string[] table in TRANS_TABLES)
            {
                if (m_db.ExecuteNonQuerySilent(table[1]) < 0
                    || m_db.ExecuteNonQuery(table[2], new MySqlParameter("@lang", m_cultureName)) < 0)
                {
                    MsgBox.ShowExclamation(m_owner, string.Format("[{0}] 언어별 표시명을 준비하지 못했습니다.", table[0]), GMod.GetApplicationProductName());
                    return false;
                }
            }

            return true;
        }
    }
}
