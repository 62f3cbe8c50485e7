/*
 * Enumerates the steps of an SQL export, ending with DONE.
 */
namespace DataBackupUtility
{
    public enum ExportSQLState { COPY_BAK_FILE, CHECK_SQL_LOCAL, SQLCMD_EXPORT, BVM_MERGE_EXPORT, DONE };
}
