namespace TorreVex.Common.Util
{
    /// <summary>
    /// 자료 저장용 코드값
    /// </summary>
    public static class EnumData
    {
        /// <summary>
        /// 일정 반복 주기(schedules.cycle)
        /// </summary>
        public enum CYCLETYPE
        {
            NONE = 0,
            WEEK = 1,
            MONTH = 2,
            YEAR = 3,
            PERIOD = 4,
        }
    }
}
