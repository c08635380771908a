/*
 * Save modes; NONE is explicitly zero, so a default-valued SaveMode means NONE.
 */
namespace TorreVex
{
    public enum SaveMode
    {
        NONE = 0,
        ADDNEW,
        EDIT,
        COPY,
        VIEW
    }
}
