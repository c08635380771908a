using System;
using System.Data;
using MjLib.DB;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 상품 예약(reservation). rentyn은 예약한 상품을 대여했는지, schedules_nidx는 함께 넣은 일정(schedules)이다.
    /// </summary>
    public class ReservationTable : TableBase
    {
        public ReservationTable(Database _db)
            : base(_db, "reservation", "code")
        {
        }

        /// <summary>
        /// 새 예약: 예약일자는 오늘
        /// </summary>
        public override DataRow GetNewRow(DataTable _dt)
        {
            DataRow row = base.GetNewRow(_dt);
            row["resvdate"] = DateTime.Today;
            return row;
        }

        /// <summary>
        /// 예약일자, 고객, 상품이 있어야 한다.
        /// </summary>
        public override bool IsValidInput(SaveMode _saveMode, DataRow _row)
        {
            if (_row["resvdate"] == DBNull.Value)
                return SetInvalid("예약일자를 입력해주시기 바랍니다.", "resvdate");
            if (Convert.ToInt32(_row["ccode"]) <= 0)
                return SetInvalid("예약할 고객을 선택해주시기 바랍니다.", "ccode");
            if (Convert.ToInt32(_row["pcode"]) <= 0 || Convert.ToInt32(_row["pdcode"]) <= 0)
                return SetInvalid("예약할 상품을 선택해주시기 바랍니다.", "pcode");

            return SetInvalid(string.Empty, string.Empty);
        }
    }
}
