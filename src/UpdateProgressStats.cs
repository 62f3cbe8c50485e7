/*
 * Delegate that reports a progress increment, status text and new-line flag.
 */
namespace DataBackupUtility
{
    public delegate void UpdateProgressStats(int numIncrement, string status, bool newLine);
}
