/*
 * Loads the shared options table into typed properties once, at construction, and serves later
 * reads and writes key by key. The constructor reads every optname/optvalue row in one query into
 * a dictionary. It then fills the decimal, barcode and search settings, using a default for each
 * missing key, and turns on each add-on flag whose key holds a non-empty value. GetValue and the
 * static GetLastBeginMonth both go through ReadValue, which queries the table on every call.
 * SetValue writes straight to the table and does not change the properties, so they keep their
 * constructed values until set directly.
 */
using System.Collections.Generic;
using System.Data;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// DB 공통 환경설정(options 테이블, GVar.ConfigDB). 자주 쓰는 값(Opt*, Addon*)은 만들 때 읽어 둔다.
    /// </summary>
    public class Options
    {
        /// <summary>
        /// 최종 마감월(yyyy-MM)을 두는 키. 마감한 적이 없으면 "0000-00"
        /// </summary>
        private const string KEY_LAST_BEGIN_MONTH = "최종마감월";

        /// <summary>
        /// Connection used by GetValue and SetValue; GetLastBeginMonth takes its own Database
        /// instead.
        /// </summary>
        private Database m_db;

        //--------------------------------------------------------------------------------
        #region 소수점, 바코드, 검색 (환경설정 화면에서 저장)
        //--------------------------------------------------------------------------------
        public int OptQtyDecNum { get; set; }
        public int OptPriceDecNum { get; set; }
        public int OptAmtDecNum { get; set; }
        public int OptWgtDecNum { get; set; }
        public int OptBarcodeAutoLen { get; set; }
        public int OptLenBcode { get; set; }
        public bool OptAutoBcode { get; set; }
        public bool OptRepairCollectYn { get; set; }
        public bool OptPosSettingScroll { get; set; }
        public bool OptSearchSpaceCut { get; set; }
        public bool OptOverCompSn { get; set; }
        #endregion

        //--------------------------------------------------------------------------------
        #region 추가기능: 기능 키에 등록번호가 저장되어 있으면(AddonRegisterWindow가 저장하고, 해제할 때 비운다) 사용
        //--------------------------------------------------------------------------------
        public bool AddonBoxManage2 { get; private set; }
        public bool AddonBoxPrice { get; private set; }
        public bool AddonBramezaYn { get; private set; }
        public bool AddonCMSLink { get; private set; }
        public bool AddonCp2201Yn { get; private set; }
        public bool AddonHmh563Yn { get; private set; }
        public bool AddonHomeTax { get; private set; }
        public bool AddonPointManage { get; private set; }
        public bool AddonProductSet { get; private set; }
        public bool AddonProjectManage { get; private set; }
        public bool AddonSerialManager { get; private set; }
        public bool AddonSoltelio { get; private set; }
        public bool AddonToolSmart { get; private set; }
        public bool AddonWms { get; private set; }
        #endregion

        public Options(Database _db)
        {
            m_db = _db;

            // 처음 값은 한 번에 읽은 모든 키에서 가져온다.
            Dictionary<string, string> values = new Dictionary<string, string>();
            // One query for all keys instead of one per property; if it fails and returns null,
            // every property below gets its default.
            DataTable dt = m_db.GetDataTable("SELECT optname, optvalue FROM options");
            if (dt != null)
            {
                // If an optname appears twice, the later row overwrites the earlier one in the
                // dictionary.
                foreach (DataRow row in dt.Rows)
                    values[row["optname"].ToString()] = row["optvalue"].ToString();
            }
            // The default applies only when the key is absent; a stored empty string is returned
            // as empty, not replaced by def.
            string Loaded(string key, string def) => values.ContainsKey(key) ? values[key] : def;
            // Any non-empty stored text turns the add-on on; the stored number itself is not
            // checked. A missing key and an empty value both give false.
            bool IsAddonRegistered(string key) => Loaded(key, string.Empty) != string.Empty;

            OptQtyDecNum = GMod.ConvertToInt(Loaded("수량소수점수", "0"));
            OptPriceDecNum = GMod.ConvertToInt(Loaded("단가소수점수", "0"));
            OptAmtDecNum = GMod.ConvertToInt(Loaded("금액소수점수", "0"));
            OptWgtDecNum = GMod.ConvertToInt(Loaded("무게소수점수", "2"));
            OptBarcodeAutoLen = GMod.ConvertToInt(Loaded("바코드자동생성길이", "13"));
            OptLenBcode = GMod.ConvertToInt(Loaded("바코드자리수", "13"));
            // Flags are true only for the exact text "1", so a stored "True" or "1 " reads as
            // false; the default "1" is used only when the key is missing.
            OptAutoBcode = Loaded("바코드자동설정", "1") == "1";
            OptRepairCollectYn = Loaded("점검복구대상수집여부", "1") == "1";
            OptPosSettingScroll = Loaded("포스설정창스크롤여부", "1") == "1";
            OptSearchSpaceCut = Loaded("검색시띄어쓰기로구분", "1") == "1";
            // Unlike the flags above, this one is off when its key is missing.
            OptOverCompSn = Loaded("해외사업자번호입력여부", "0") == "1";

            AddonBoxManage2 = IsAddonRegistered("AddonBoxManage2");
            AddonBoxPrice = IsAddonRegistered("AddonBoxPrice");
            AddonBramezaYn = IsAddonRegistered("AddonBramezaYn");
            AddonCMSLink = IsAddonRegistered("AddonCMSLink");
            AddonCp2201Yn = IsAddonRegistered("AddonCp2201Yn");
            AddonHmh563Yn = IsAddonRegistered("AddonHmh563Yn");
            AddonHomeTax = IsAddonRegistered("AddonHomeTax");
            AddonPointManage = IsAddonRegistered("AddonPointManage");
            AddonProductSet = IsAddonRegistered("AddonProductSet");
            AddonProjectManage = IsAddonRegistered("AddonProjectManage");
            AddonSerialManager = IsAddonRegistered("AddonSerialManager");
            AddonSoltelio = IsAddonRegistered("AddonSoltelio");
            AddonToolSmart = IsAddonRegistered("AddonToolSmart");
            AddonWms = IsAddonRegistered("AddonWms");
        }

        /// <summary>
        /// 키의 값. 키가 없거나 읽지 못하면 _def
        /// </summary>
        public string GetValue(string _key, string _def)
        {
            // Reads the table again rather than the constructor's dictionary, so values saved
            // since construction are seen.
            return ReadValue(m_db, _key, _def);
        }

        /// <summary>
        /// 키의 값을 저장한다. 저장했으면 true
        /// </summary>
        public bool SetValue(string _key, string _value)
        {
            // The upsert relies on optname being a unique or primary key; a null value is stored
            // as an empty string.
            string sql = "INSERT INTO options (optname, optvalue) VALUES (@name, @value) ON DUPLICATE KEY UPDATE optvalue = VALUES(optvalue)";
            // Any non-negative row count counts as saved, so only a negative return from
            // ExecuteNonQuery gives false.
            return m_db.ExecuteNonQuery(sql, new MySqlParameter("@name", _key), new MySqlParameter("@value", _value ?? string.Empty)) >= 0;
        }

        /// <summary>
        /// 최종 마감월(yyyy-MM). 마감한 적이 없으면 "0000-00"
        /// </summary>
        public static string GetLastBeginMonth(Database _db)
        {
            // Static so a caller can read it from any Database without building an Options.
            return ReadValue(_db, KEY_LAST_BEGIN_MONTH, "0000-00");
        }

        private static string ReadValue(Database _db, string _key, string _def)
        {
            DataTable dt = _db.GetDataTable("SELECT optvalue FROM options WHERE optname = @name", new MySqlParameter("@name", _key));
            // A failed query and a missing key both return _def, but a stored empty string comes
            // back as "".
            if (dt == null || dt.Rows.Count == 0) return _def;

            return dt.Rows[0]["optvalue"].ToString();
        }
    }
}
