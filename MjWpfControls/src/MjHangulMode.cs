namespace MjWpfControls
{
    /// <summary>
    ///  MjTextBox의 한/영 입력 상태
    /// </summary>
    public enum MjHangulMode
    {
        /// <summary>
        /// 한글 입력
        /// </summary>
        Hangul = 0,

        /// <summary>
        /// 영문 입력
        /// </summary>
        English = 1,
    }
}
