using System.Windows;

namespace TorreVex.DbObject
{
    /// <summary>
    /// VIEW_OR_USE maps to read rights; INPUT, EDIT and DEL all map to the single edit right.
    /// </summary>
    internal enum AuthorityType
    {
        /// <summary>
        /// STAFF.GRPS 의 AUTH_READ (편집만) 에 대하여만 존재
        /// </summary>
        [StringValue("조회 및 사용")]
        VIEW_OR_USE,
        /// <summary>
        /// STAFF.GRPS 의 AUTH_EDIT (입력, 편집,삭제)에 대해 존재
        /// </summary>
        [StringValue("입력하기")]

        INPUT,
        /// <summary>
        /// STAFF.GRPS 의 AUTH_EDIT (입력, 편집,삭제)에 대해 존재
        /// </summary>
        [StringValue("편집하기")]

        EDIT,
        /// <summary>
        /// STAFF.GRPS 의 AUTH_EDIT (입력, 편집,삭제)에 대해 존재
        /// </summary>
        [StringValue("삭제하기")]

        DEL
    }
}
