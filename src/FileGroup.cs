/*
 * Enumerates five groups of files, from backup files to user files.
 */
namespace DataBackupUtility
{
    public enum FileGroup { BAK_File, SQL_Location, Access_Location, BVM4Data_Files, User_Files };
}
