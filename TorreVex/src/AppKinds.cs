namespace TorreVex
{
    /// <summary>
    /// Only LOCAL carries a StringValue, paired with the local host address from AppConfig.
    /// </summary>
    public enum AppKinds
    {
        /// <summary>
        /// CS용 프로그램
        /// </summary>
        CS,
        /// <summary>
        /// CS+LOCAL  항상 왕복하며 사용이 가능한 버전
        /// </summary>
        [StringValue("보급형", AppConfig.LOCAL_HOST)]
        LOCAL,
        /// <summary>
        /// CS+LOCAL  항상 왕복하며 사용이 가능한 버전  다중센터
        /// </summary>
        OFFLINE
    }
}
