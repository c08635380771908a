namespace TorreVex
{
    /// <summary>
    /// The second attribute value is an offset: a number with D for days or M for months, negative
    /// going back. For example "-1M" is the previous month, "0D" today.
    /// </summary>
    public enum TermSettingType
    {
        /// <summary>
        /// 데이타 없음 
        /// </summary>
        NONE = 0,

        /// <summary>
        /// 오늘
        /// </summary>
        [StringValue("오늘", "0D")]
        TODAY = 1,

        /// <summary>
        /// 전일부터
        /// </summary>
        [StringValue("전일부터", "-1D")]
        FROM_YESTERDAY = 2,

        /// <summary>
        /// 한달
        /// </summary>
        [StringValue("한달", "-1M")]
        ONE_MONTH = 3,

        /// <summary>
        /// 이번달
        /// </summary>
        [StringValue("이번달", "0M")]
        THIS_MONTH = 4,

        /// <summary>
        /// 저번달
        /// </summary>
        [StringValue("저번달", "-1M")]
        LAST_MONTH = 5
    }
}
