namespace TorreVex.BaseClasses
{
    /// <summary>
    /// Parameters handed to a find window: the text to find, whether the user may register a new
    /// item when nothing is found, and what the search ended with.
    /// </summary>
    public class FindWindowParamsBase
    {
        public enum FindResult { NONE, SHOW_ADDNEW }

        public string FindText { get; set; }
        public bool IsAllowAddNew { get; set; }
        public bool IsAllowProdAddNew { get; set; }

        /// <summary>
        /// Set by the search when it ends with a decision (m_FindResultReturnYn true): SHOW_ADDNEW
        /// when the user chose to register the text that found nothing.
        /// </summary>
        public FindResult m_FindResultReturn = FindResult.NONE;
        public bool m_FindResultReturnYn = false;

        /// <param name="_findText">the text to find</param>
        /// <param name="_callType">every caller passes ""; nothing here reads it</param>
        public FindWindowParamsBase(string _findText, string _callType)
        {
            FindText = _findText;
        }
    }
}
