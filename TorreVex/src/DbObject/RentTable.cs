/*
 * Counts rental late days minus holidays, using the holiday settings kept in the options table.
 * GetHoliDayMinusLateDay reads four settings through ReadOptions on each call. It then walks every
 * day after the due date up to the given date and counts those on a flagged weekday or, if
 * enabled, on a national holiday. IsNationalHoliday checks the fixed solar dates first, then lunar
 * dates through GetLunarMonthDay, which uses one shared KoreanLunisolarCalendar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MjLib.DB;
using MySqlConnector;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 대여전표(rent)
    /// </summary>
    public class RentTable : TableBase
    {
        // 휴일 설정(HolidaySettingWindow가 options에 저장)
        private const string OPT_WEEKLY_HOLIDAY = "요일별휴일지정";      // "0;0;0;0;0;0;0" 일요일부터 토요일까지, 0이 아니면 휴일
        private const string OPT_NATIONAL_HOLIDAY = "국/공휴일휴일지정";  // "True"/"False"
        private const string OPT_RETURN_CALC = "반납일계산방식";          // 0: 언체크시간 전, 1: 언체크시간 후
        private const string OPT_USE_HOLIDAY = "휴일설정사용";            // "True"/"False"

        private static readonly KoreanLunisolarCalendar m_lunar = new KoreanLunisolarCalendar();

        public RentTable(Database _db)
            : base(_db, "rent", "code")
        {
        }

        /// <summary>
        /// 연체일수(반납예정일 _returnDate 다음 날부터 _date까지)에서 그 사이의 휴일을 뺀 일수.
        /// 휴일설정사용이 켜져 있고 반납일계산방식이 0(언체크시간 전)일 때만 휴일을 빼고, 그 밖에는 연체일수 그대로다.
        /// 휴일: 요일별휴일지정의 요일, 국/공휴일휴일지정이 켜져 있으면 국경일·공휴일(설날, 추석 등 음력 공휴일 포함)
        /// </summary>
        public int GetHoliDayMinusLateDay(DateTime _returnDate, DateTime _date)
        {
            // Only the dates count and the times are dropped: a due time on one evening and a
            // check two mornings later give 2.
            int lateDays = (_date.Date - _returnDate.Date).Days;
            // A return on or before the due date gives 0 before any options are read.
            if (lateDays <= 0) return 0;

            Dictionary<string, string> opt = ReadOptions();
            // Holidays are subtracted only when 휴일설정사용 parses as true ("True" in any case) and
            // 반납일계산방식 is "0" or missing.
            if (!IsTrue(opt, OPT_USE_HOLIDAY) || GetOption(opt, OPT_RETURN_CALC, "0") != "0") return lateDays;

            // Indexed by DayOfWeek with Sunday as 0; weekdays beyond a short setting are never
            // holidays.
            string[] weekly = GetOption(opt, OPT_WEEKLY_HOLIDAY, "0;0;0;0;0;0;0").Split(';');
            bool national = IsTrue(opt, OPT_NATIONAL_HOLIDAY);

            int holidays = 0;
            // Walks the same range that lateDays counts, so holidays never exceed lateDays.
            // Example: due on a Friday and returned on Monday, lateDays is 3; with Saturday and
            // Sunday flagged, 2 holidays leave 1.
            for (DateTime day = _returnDate.Date.AddDays(1); day <= _date.Date; day = day.AddDays(1))
            {
                int dow = (int)day.DayOfWeek;
                // A day that is both a weekly holiday and a national holiday is counted once.
                if ((dow < weekly.Length && weekly[dow].Trim() != "0") || (national && IsNationalHoliday(day)))
                    holidays++;
            }

            return lateDays - holidays;
        }

        /// <summary>
        /// 국경일·공휴일: 양력 1/1, 3/1, 5/5, 6/6, 8/15, 10/3, 10/9, 12/25와 음력 설날(전날, 당일, 다음 날), 4/8, 추석(8/14~16)
        /// </summary>
        private static bool IsNationalHoliday(DateTime _day)
        {
            // Month*100+day key, for example August 15 gives 815.
            switch (_day.Month * 100 + _day.Day)
            {
                case 101: case 301: case 505: case 606: case 815: case 1003: case 1009: case 1225:
                    return true;
            }

            int lunar = GetLunarMonthDay(_day);
            // The eve is found by testing whether the next day is lunar 1/1, so the length of the
            // last lunar month is never needed.
            return lunar == 101 || lunar == 102 || lunar == 408 || lunar == 814 || lunar == 815 || lunar == 816
                || GetLunarMonthDay(_day.AddDays(1)) == 101;    // 설날 전날(섣달 그믐)
        }

        /// <summary>
        /// 음력 월*100+일. 윤달이거나 달력 범위 밖이면 0
        /// </summary>
        private static int GetLunarMonthDay(DateTime _day)
        {
            // Dates outside the calendar's range give 0, so they are never lunar holidays and the
            // calendar throws nothing.
            if (_day < m_lunar.MinSupportedDateTime || _day > m_lunar.MaxSupportedDateTime) return 0;

            int year = m_lunar.GetYear(_day);
            int month = m_lunar.GetMonth(_day);
            // GetMonth numbers the leap month as its own month and shifts the ones after it. With
            // a leap month after month 4, GetLeapMonth is 5: month 5 gives 0 and month 9 becomes
            // 8.
            int leapMonth = m_lunar.GetLeapMonth(year);
            if (leapMonth > 0)
            {
                if (month == leapMonth) return 0;
                if (month > leapMonth) month--;
            }

            return month * 100 + m_lunar.GetDayOfMonth(_day);
        }

        private Dictionary<string, string> ReadOptions()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            // Not cached, so settings saved to options take effect on the next call.
            DataTable dt = m_db.GetDataTable("SELECT optname, optvalue FROM options WHERE optname IN (@o1, @o2, @o3, @o4)",
                new MySqlParameter("@o1", OPT_WEEKLY_HOLIDAY), new MySqlParameter("@o2", OPT_NATIONAL_HOLIDAY),
                new MySqlParameter("@o3", OPT_RETURN_CALC), new MySqlParameter("@o4", OPT_USE_HOLIDAY));
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                    values[row["optname"].ToString()] = row["optvalue"].ToString();
            }
            return values;
        }

        private static string GetOption(Dictionary<string, string> _values, string _key, string _def)
        {
            string value;
            return _values.TryGetValue(_key, out value) ? value : _def;
        }

        private static bool IsTrue(Dictionary<string, string> _values, string _key)
        {
            bool value;
            // A missing or unparseable value counts as false.
            return bool.TryParse(GetOption(_values, _key, "False"), out value) && value;
        }
    }
}
