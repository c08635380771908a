/*
 * Four outcomes: server backup, hard backup, exit or cancel.
 */
namespace TorreVex
{
    public enum RetunBackupType
    {
        SERVERBACKUP,
        HARDBACKUP,
        EXIT,
        CANCEL,
    }
}
