namespace MjWpfControls
{
    /// <summary>
    /// 크기 변환 유형
    /// </summary>
    public enum SizeChangeType
    {
        /// <summary>
        /// 포인트 -> height
        /// </summary>
        HeightSize = 0,
        RowHeight = HeightSize,
        /// <summary>
        /// 포인트 -> font
        /// </summary>
        FontSize = 1,
        /// <summary>
        /// 문자열 -> 요구길이
        /// </summary>
        SaveString = 2,
        /// <summary>
        /// printTitle의 폰트사이즈
        /// </summary>
        PrintTitleFont = 3,
        /// <summary>
        /// printHeader의 폰트사이즈
        /// </summary>
        PrintHaderFont = 4,
    }
}
