/*
 * Selects whether to take all files, a whitelist or a blacklist.
 */
namespace DataBackupUtility
{
    public enum GetFilesType { All_Files, Whitelist, Blacklist };
}
