namespace MjLib
{
    /// <summary>
    /// String helpers.
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// The width of the text in the columns of a receipt printer: an ASCII character counts 1,
        /// any other (Korean, full-width) 2, as its length in the Korean code page.
        /// </summary>
        public static int GetKoreanLength(string _text)
        {
            if (string.IsNullOrEmpty(_text))
                return 0;
            int len = 0;
            foreach (char c in _text)
                len += c < 0x80 ? 1 : 2;
            return len;
        }
    }
}
