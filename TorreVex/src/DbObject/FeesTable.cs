using MjLib.DB;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 대여요금(fees): 분류별 요금(fee), 대여일수(rentdays), 하루 연체료(latefee)
    /// </summary>
    public class FeesTable : TableBase
    {
        public FeesTable(Database _db)
            : base(_db, "fees", "code")
        {
        }
    }
}
