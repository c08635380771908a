/*
 * Writes calendar appointments and reservation entries into the schedules table, and lists the
 * schedule types used so far. The two Appointment methods share GetParameters, which reads the
 * values from the appointment's CustomFields and chooses the stored start date; DBUpdate then adds
 * the row key. After each insert, the new nidx is read with LAST_INSERT_ID and written back into
 * the appointment or the reservation row, so later updates can find that schedule.
 */
using System;
using System.Data;
using DevExpress.XtraScheduler;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 일정(schedules). 일정관리의 Appointment와는 CustomFields로 주고받는다:
    /// nidx, start_time("HH:mm" 또는 ""), schedule_type(type), period, cycle(0 없음, 1 매주, 2 매월, 3 매년, 4 기간), charge_code, hidden, start_date
    /// </summary>
    public class SchedulesTable : TableBase
    {
        /// <summary>
        /// 예약(ReservationSaveWindow)이 넣는 일정의 구분
        /// </summary>
        private const string TYPE_RESERVATION = "예약";

        public SchedulesTable(Database _db)
            : base(_db, "schedules", "nidx")
        {
        }

        /// <summary>
        /// 일정을 추가하고 새 번호를 _apt.CustomFields["nidx"]에 넣는다.
        /// </summary>
        /// <param name="_cycleYn">1이면 일정의 날짜(Start)를 시작일로 쓴다(0이면 DBUpdate와 같이 되풀이 일정의 처음 시작일을 둔다)</param>
        /// <param name="_ocode">일정의 담당 구분: 0 공용, 그 밖에는 담당 사용자</param>
        public bool DBInsert(Appointment _apt, int _cycleYn, int _ocode)
        {
            // The same parameter set is used by DBUpdate, so a column added here must also be
            // added to GetParameters and to the UPDATE statement.
            string sql = "INSERT INTO schedules (ocode, start_date, start_time, subject, `note`, cycle, charge_code, `type`, period, hidden, data_created, data_creator, data_updater)"
                       + " VALUES (@ocode, @start_date, @start_time, @subject, @note, @cycle, @charge_code, @type, @period, @hidden, NOW(), @user, @user)";
            if (m_db.ExecuteNonQuery(sql, GetParameters(_apt, _cycleYn, _ocode)) <= 0) return false;

            // This must directly follow the insert, because MySQL's LAST_INSERT_ID returns the
            // most recent auto-increment value generated on the connection.
            _apt.CustomFields["nidx"] = Convert.ToInt32(m_db.ExecuteScalarObject("SELECT LAST_INSERT_ID()"));
            return true;
        }

        /// <summary>
        /// 예약(_row: reservation 행)의 일정을 예약일자에 추가하고, 그 번호를 _row["schedules_nidx"]에 넣는다.
        /// </summary>
        /// <param name="_cname">고객명</param>
        /// <param name="_pname">상품명</param>
        public bool DBInsert(DataRow _row, string _cname, string _pname)
        {
            // A reservation becomes a single entry with no time, no repeat cycle, no assignee and
            // no period; hidden is not listed, so the column default applies.
            string sql = "INSERT INTO schedules (ocode, start_date, start_time, subject, `note`, cycle, charge_code, `type`, period, data_created, data_creator, data_updater)"
                       + " VALUES (@ocode, @start_date, '', @subject, @note, 0, 0, @type, 0, NOW(), @creator, @updater)";
            // For customer A and product B, the subject becomes "[예약] A - B". A missing
            // reservation date falls back to today, and the time part is dropped in both cases.
            int result = m_db.ExecuteNonQuery(sql,
                new MySqlParameter("@ocode", _row["ocode"]),
                new MySqlParameter("@start_date", _row["resvdate"] == DBNull.Value ? DateTime.Today : Convert.ToDateTime(_row["resvdate"]).Date),
                new MySqlParameter("@subject", string.Format("[{0}] {1} - {2}", TYPE_RESERVATION, _cname, _pname)),
                new MySqlParameter("@note", _row["remarks"].ToString()),
                new MySqlParameter("@type", TYPE_RESERVATION),
                new MySqlParameter("@creator", _row["data_creator"]), new MySqlParameter("@updater", _row["data_updater"]));
            if (result <= 0) return false;

            // The schedules_nidx column is written only when the row's table has it; the insert
            // still counts as successful without it.
            if (_row.Table.Columns.Contains("schedules_nidx"))
                _row["schedules_nidx"] = Convert.ToInt32(m_db.ExecuteScalarObject("SELECT LAST_INSERT_ID()"));
            return true;
        }

        /// <summary>
        /// 일정(_apt.CustomFields["nidx"])을 고친다.
        /// </summary>
        /// <param name="_cycleYn">0이면 되풀이 일정(cycle &gt; 0)은 CustomFields["start_date"]의 처음 시작일을 그대로 둔다</param>
        /// <param name="_ocode">일정의 담당 구분: 0 공용, 그 밖에는 담당 사용자</param>
        public bool DBUpdate(Appointment _apt, int _cycleYn, int _ocode)
        {
            string sql = "UPDATE schedules SET ocode = @ocode, start_date = @start_date, start_time = @start_time, subject = @subject, `note` = @note,"
                       + " cycle = @cycle, charge_code = @charge_code, `type` = @type, period = @period, hidden = @hidden, data_updater = @user"
                       + " WHERE nidx = @nidx";
            MySqlParameter[] prms = GetParameters(_apt, _cycleYn, _ocode);
            // Array.Resize puts the parameters into an array one slot longer, so @nidx can be
            // added after the shared parameters.
            Array.Resize(ref prms, prms.Length + 1);
            prms[prms.Length - 1] = new MySqlParameter("@nidx", ToInt(_apt.CustomFields["nidx"]));
            // This returns false when no row has that nidx, which includes a missing or
            // non-numeric nidx that ToInt turns into 0.
            return m_db.ExecuteNonQuery(sql, prms) > 0;
        }

        /// <summary>
        /// 일정 구분 콤보박스 자료(지금까지 쓴 구분): code, name 모두 구분 이름
        /// </summary>
        public static DataTable GetFillComboBoxDataType()
        {
            // Empty types are excluded, and DISTINCT gives one entry per type name, ordered by
            // name.
            return GVar.Db.GetDataTable("SELECT DISTINCT `type` AS code, `type` AS name FROM schedules WHERE `type` <> '' ORDER BY `type`");
        }

        private MySqlParameter[] GetParameters(Appointment _apt, int _cycleYn, int _ocode)
        {
            // A repeating appointment saved with _cycleYn 0 keeps its first start date from
            // CustomFields["start_date"] rather than the day of the occurrence being edited. With
            // _cycleYn 1, cycle 0 or an unparsable start_date, the date of Start is used.
            int cycle = ToInt(_apt.CustomFields["cycle"]);
            DateTime startDate = _apt.Start.Date;
            DateTime firstDate;
            if (_cycleYn == 0 && cycle > 0 && _apt.CustomFields["start_date"] != null
                && DateTime.TryParse(_apt.CustomFields["start_date"].ToString(), out firstDate))
                startDate = firstDate.Date;

            // A null hidden value is saved as false.
            object hidden = _apt.CustomFields["hidden"];
            return new[]
            {
                new MySqlParameter("@ocode", _ocode),
                new MySqlParameter("@start_date", startDate),
                new MySqlParameter("@start_time", (_apt.CustomFields["start_time"] ?? string.Empty).ToString()),
                new MySqlParameter("@subject", _apt.Subject ?? string.Empty),
                new MySqlParameter("@note", _apt.Description ?? string.Empty),
                new MySqlParameter("@cycle", cycle),
                new MySqlParameter("@charge_code", ToInt(_apt.CustomFields["charge_code"])),
                new MySqlParameter("@type", (_apt.CustomFields["schedule_type"] ?? string.Empty).ToString()),
                new MySqlParameter("@period", ToInt(_apt.CustomFields["period"])),
                new MySqlParameter("@hidden", hidden != null && Convert.ToBoolean(hidden)),
                new MySqlParameter("@user", GVar.LoginUser.UserCode),
            };
        }

        private static int ToInt(object _value)
        {
            int value;
            // The value is parsed from its ToString text, so null, empty or non-numeric values
            // give 0.
            return (_value != null && int.TryParse(_value.ToString(), out value)) ? value : 0;
        }
    }
}
