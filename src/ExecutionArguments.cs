using System.Collections.Generic;
using System.IO;

namespace DataBackupUtility
{
	/// <summary>
	/// What a backup takes: the checked locations and extra files, the SQL.cfg path, the zip to
	/// write and whether the full database backup is checked.
	/// </summary>
	public class ExecutionArguments
	{
		#region Properties
		public List<BVMFile> LocationFiles { get; }
		public List<FileInfo> ExtraFiles { get; }
		public string SQLConfigFile { get; }
		public string SaveLocation { get; }
		public bool BackupAll { get; }
		#endregion

		#region Constructor
		public ExecutionArguments(List<BVMFile> locationFiles, List<FileInfo> extraFiles, string sqlConfigFile, string saveLocation, bool backupAll)
		{
			LocationFiles = locationFiles;
			ExtraFiles = extraFiles;
			SQLConfigFile = sqlConfigFile;
			SaveLocation = saveLocation;
			BackupAll = backupAll;
		}
		#endregion
	}
}
