/*
 * Checks how RentTable counts late days between a due date and a return date under holiday options
 * kept in the options table. The constructor writes the weekday, national-holiday and return-day
 * options, and the test flips the holiday-use option between its two cases. Dispose deletes all
 * four option rows.
 */
using System;
using MjLib.DB;
using MySqlConnector;
using TorreVex.DbObject;
using TorreVex.Tests.MjLib;
using Xunit;

namespace TorreVex.Tests.DbObject
{
    [Collection("database")]
    public class RentTableTests : IDisposable
    {
        private readonly Database m_db = TestDb.Open(Environment.GetEnvironmentVariable("TORREVEX_DB_PASSWORD") ?? "torrevex");

        public RentTableTests()
        {
            Assert.True(m_db.Connect(false), "no test database: run .ci/run or set TORREVEX_DB_*");
            // Seven semicolon-separated weekday flags; per the note, the leading 1 marks Sunday
            // closed.
            SetOption("요일별휴일지정", "1;0;0;0;0;0;0");   // 일요일 휴무
            SetOption("국/공휴일휴일지정", "True");
            SetOption("반납일계산방식", "0");
        }

        [Fact]
        public void LateDaysLeaveOutClosedWeekdaysAndNationalHolidaysOnlyWhenTheHolidaySettingIsOn()
        {
            var rent = new RentTable(m_db);
            // Due Fri 2024-09-13, returned Fri 09-20: 7 late days; Sun 09-15 and Chuseok 09-16..18 are holidays.
            DateTime due = new DateTime(2024, 9, 13), returned = new DateTime(2024, 9, 20);

            SetOption("휴일설정사용", "True");
            // With the setting on, the four holidays drop out of the seven late days: 7 - 4 = 3.
            Assert.Equal(3, rent.GetHoliDayMinusLateDay(due, returned));

            SetOption("휴일설정사용", "False");
            Assert.Equal(7, rent.GetHoliDayMinusLateDay(due, returned));
        }

        private void SetOption(string _key, string _value)
        {
            // REPLACE inserts or overwrites the row for the key, so a value left by an earlier run
            // doesn't matter.
            m_db.ExecuteNonQuery("REPLACE INTO options (optname, optvalue) VALUES (@name, @value)", new MySqlParameter("@name", _key), new MySqlParameter("@value", _value));
        }

        public void Dispose()
        {
            m_db.ExecuteNonQuery("DELETE FROM options WHERE optname IN ('요일별휴일지정', '국/공휴일휴일지정', '반납일계산방식', '휴일설정사용')");
            m_db.Close();
        }
    }
}
