using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace DataBackupUtility
{
	/// <summary>
	/// Backs up the checked locations, the SQL data and the checked extra files into one zip.
	/// Runs on the form's BackgroundWorker, reporting its progress and polling for a cancel.
	/// </summary>
	public class BackupData
	{
		#region Constants
		private const string BVM_DB_BACKUP_NAME = "BVMData_Backup.bak";
		private const string EXTRA_FILES_FOLDER = "Files";
		private static readonly string[] LOCAL_SERVER_NAMES = { "localhost", ".", "(local)", "127.0.0.1" };
		#endregion

		#region Fields
		readonly DirectoryInfo _BVMFilesPath;
		readonly DirectoryInfo _BVM4DataPath;
		readonly FileInfo _MergeBVMPath;
		readonly LoadStrings _Strings;
		readonly BackgroundWorker _Worker;
		int _ProgressCount;
		int _ProgressTotal;
		#endregion

		#region Constructor
		public BackupData(DirectoryInfo bvmFilesPath, DirectoryInfo bvm4DataPath, FileInfo mergeBVMPath, LoadStrings strings, BackgroundWorker worker)
		{
			_BVMFilesPath = bvmFilesPath;
			_BVM4DataPath = bvm4DataPath;
			_MergeBVMPath = mergeBVMPath;
			_Strings = strings;
			_Worker = worker;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Returns true when the zip was written, false when the backup was cancelled.
		/// </summary>
		public bool BackupAllData(ExecutionArguments arguments)
		{
			// Half of the progress is for gathering the files, half for compressing them.
			_ProgressCount = 0;
			_ProgressTotal = 2 * (arguments.LocationFiles.Count + arguments.ExtraFiles.Count + 1);

			string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(tempFolder);
			try
			{
				return CopyLocations(arguments.LocationFiles, tempFolder)
					&& ExportSQLData(arguments, tempFolder)
					&& CopyExtraFiles(arguments.ExtraFiles, Path.Combine(tempFolder, EXTRA_FILES_FOLDER))
					&& CompressFolder(tempFolder, arguments.SaveLocation);
			}
			finally
			{
				UpdateProgress(0, _Strings.GetString("DETAILS_DELETE_TEMP_FILES"), true);
				try
				{
					Directory.Delete(tempFolder, true);
				}
				catch (Exception ex)
				{
					Console.WriteLine(_Strings.GetString("CONSOLE_DELETE_TEMP_FILES_ERROR"));
					Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
				}
			}
		}
		#endregion

		#region Private Methods - Gathering Files

		/// <summary>
		/// Copies each location's .bvm file, with the .mdb files of an MS Access location, into a
		/// folder of its own.
		/// </summary>
		private bool CopyLocations(List<BVMFile> locations, string tempFolder)
		{
			UpdateProgress(0, _Strings.GetString("DETAILS_EXPORT_FILE_STRUCTURE"), true);
			foreach (BVMFile location in locations)
			{
				if (_Worker.CancellationPending)
				{
					return false;
				}
				UpdateProgress(1, String.Format(_Strings.GetString("DETAILS_BACKUP_FILE"), location.LocationName), true);
				string locationFolder = GetFreePath(tempFolder, Path.GetFileNameWithoutExtension(location.FilePath));
				Directory.CreateDirectory(locationFolder);
				CopyFile(location.FilePath, locationFolder);
				if (!location.IsSQLLocation)
				{
					foreach (FileInfo mdbFile in new FileInfo(location.FilePath).Directory.GetFiles("*.mdb"))
					{
						if (_Worker.CancellationPending)
						{
							return false;
						}
						UpdateProgress(0, String.Format(_Strings.GetString("DETAILS_BACKUP_FILE"), mdbFile.Name), true);
						CopyFile(mdbFile.FullName, locationFolder);
					}
				}
			}
			return true;
		}

		private bool CopyExtraFiles(List<FileInfo> extraFiles, string filesFolder)
		{
			UpdateProgress(0, _Strings.GetString("DETAILS_BACKUP_EXTRA_FILES"), true);
			Directory.CreateDirectory(filesFolder);
			foreach (FileInfo extraFile in extraFiles)
			{
				if (_Worker.CancellationPending)
				{
					return false;
				}
				UpdateProgress(1, String.Format(_Strings.GetString("DETAILS_BACKUP_FILE"), extraFile.FullName), true);
				CopyFile(extraFile.FullName, filesFolder);
			}
			UpdateProgress(0, _Strings.GetString("DETAILS_DONE_EXTRA_FILES"), true);
			return true;
		}

		/// <summary>
		/// Copies the file into the folder under a name that no other file there has. A file that
		/// can't be copied is reported, and the backup goes on.
		/// </summary>
		private void CopyFile(string sourcePath, string folder)
		{
			try
			{
				File.Copy(sourcePath, GetFreePath(folder, Path.GetFileName(sourcePath)));
			}
			catch (Exception ex)
			{
				Console.WriteLine(String.Format(_Strings.GetString("CONSOLE_FILE_COPY_ERROR"), sourcePath));
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
				UpdateProgress(0, String.Format(_Strings.GetString("DETAILS_ERROR"), ex.Message), true);
			}
		}

		/// <summary>
		/// The path of name in the folder, numbered where a file or folder already holds it.
		/// </summary>
		private static string GetFreePath(string folder, string name)
		{
			string path = Path.Combine(folder, name);
			for (int number = 2; File.Exists(path) || Directory.Exists(path); number++)
			{
				path = Path.Combine(folder, String.Format("{0} ({1}){2}", Path.GetFileNameWithoutExtension(name), number, Path.GetExtension(name)));
			}
			return path;
		}

		#endregion

		#region Private Methods - SQL Data

		/// <summary>
		/// Walks the ExportSQLState steps until DONE when the full database backup or a SQL
		/// location is checked.
		/// </summary>
		private bool ExportSQLData(ExecutionArguments arguments, string tempFolder)
		{
			var checkedSQLLocations = arguments.LocationFiles.Where(x => x.IsSQLLocation).ToList();
			if (!arguments.BackupAll && checkedSQLLocations.Count == 0)
			{
				return true;
			}

			// The checked SQL locations are judged and exported; with the full database backup and
			// none checked, every SQL location below the BVM files folder.
			var exportLocations = (arguments.BackupAll) ? BVM_Data.GetBVMLocations(_BVMFilesPath, _Strings).Where(x => x.IsSQLLocation).ToList() : checkedSQLLocations;
			var serverLocations = (checkedSQLLocations.Count > 0) ? checkedSQLLocations : exportLocations;

			UpdateProgress(0, _Strings.GetString("DETAILS_BACKUP_BAK_FILE"), true);
			var state = (arguments.BackupAll) ? ExportSQLState.COPY_BAK_FILE : ExportSQLState.BVM_MERGE_EXPORT;
			while (state != ExportSQLState.DONE)
			{
				if (_Worker.CancellationPending)
				{
					return false;
				}
				switch (state)
				{
					case ExportSQLState.COPY_BAK_FILE:
						state = CopyBakFile(tempFolder) ? ExportSQLState.DONE : ExportSQLState.CHECK_SQL_LOCAL;
						break;
					case ExportSQLState.CHECK_SQL_LOCAL:
						state = serverLocations.All(x => IsLocalServer(x.SQLServer)) ? ExportSQLState.SQLCMD_EXPORT : ExportSQLState.BVM_MERGE_EXPORT;
						break;
					case ExportSQLState.SQLCMD_EXPORT:
						state = SqlCmdExport(serverLocations.Select(x => x.SQLServer).FirstOrDefault() ?? ".", tempFolder) ? ExportSQLState.DONE : ExportSQLState.BVM_MERGE_EXPORT;
						break;
					case ExportSQLState.BVM_MERGE_EXPORT:
						if (!MergeBVMExport(serverLocations, arguments.SQLConfigFile, tempFolder))
						{
							return false;
						}
						state = ExportSQLState.DONE;
						break;
				}
			}
			UpdateProgress(1, _Strings.GetString("DETAILS_DONE"), true);
			return true;
		}

		/// <summary>
		/// Copies a BVMData_Backup.bak found in BVM4Data. Returns false when there is none.
		/// </summary>
		private bool CopyBakFile(string tempFolder)
		{
			FileInfo bakFile = _BVM4DataPath.EnumerateFiles(BVM_DB_BACKUP_NAME, SearchOption.AllDirectories).FirstOrDefault();
			if (bakFile == null)
			{
				UpdateProgress(0, _Strings.GetString("DETAILS_SQL_BACKUP_NOT_FOUND"), true);
				return false;
			}
			UpdateProgress(0, String.Format(_Strings.GetString("DETAILS_SQL_BACKUP_FOUND"), bakFile.FullName), true);
			CopyFile(bakFile.FullName, tempFolder);
			return true;
		}

		/// <summary>
		/// True when the server, an instance after a backslash aside, is this machine.
		/// </summary>
		private static bool IsLocalServer(string server)
		{
			string machine = (server ?? String.Empty).Split('\\')[0];
			return LOCAL_SERVER_NAMES.Contains(machine, StringComparer.OrdinalIgnoreCase)
				|| machine.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Tests the connection with sqlcmd, then backs the database up into the temporary folder.
		/// The file's path goes to sqlcmd as the scripting variable BackupFile.
		/// </summary>
		private bool SqlCmdExport(string server, string tempFolder)
		{
			UpdateProgress(0, _Strings.GetString("DETAILS_EXPORT_BAK_FILE"), true);
			string bakFile = Path.Combine(tempFolder, BVM_DB_BACKUP_NAME);
			string connection = String.Format("-S \"{0}\" -E -b", server);
			bool exported = RunProcess("sqlcmd", String.Format("{0} -Q \"{1}\"", connection, _Strings.GetString("QUERY_SQL_TEST")))
				&& RunProcess("sqlcmd", String.Format("{0} -v BackupFile=\"{1}\" -Q \"{2}\"", connection, bakFile, _Strings.GetString("QUERY_SQL_BACKUP")))
				&& File.Exists(bakFile);
			if (!exported)
			{
				Console.WriteLine(_Strings.GetString("CONSOLE_SQL_BACKUP_ERROR"));
			}
			return exported;
		}

		/// <summary>
		/// Exports each SQL location with MergeBVM.exe into a file of the temporary folder.
		/// </summary>
		private bool MergeBVMExport(List<BVMFile> sqlLocations, string sqlConfigFile, string tempFolder)
		{
			foreach (BVMFile location in sqlLocations)
			{
				if (_Worker.CancellationPending)
				{
					return false;
				}
				UpdateProgress(0, String.Format(_Strings.GetString("DETAILS_EXPORTING_BVM_SETTINGS"), location.LocationName), true);
				string exportFile = GetFreePath(tempFolder, String.Format("{0}_{1}.export", Path.GetFileNameWithoutExtension(location.FilePath), location.LocationID));
				if (!RunProcess(_MergeBVMPath.FullName, String.Format("-config \"{0}\" -location {1} -export \"{2}\"", sqlConfigFile, location.LocationID, exportFile)))
				{
					UpdateProgress(0, String.Format(_Strings.GetString("DETAILS_BACKUP_BVM_FAILED"), location.LocationName), true);
				}
			}
			return true;
		}

		/// <summary>
		/// Runs the program and waits for it. True when it ran and exited with code 0.
		/// </summary>
		private bool RunProcess(string fileName, string arguments)
		{
			try
			{
				var startInfo = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, CreateNoWindow = true };
				using (Process process = Process.Start(startInfo))
				{
					process.WaitForExit();
					return process.ExitCode == 0;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(String.Format(_Strings.GetString("CONSOLE_PROCESS_ERROR"), fileName));
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
				return false;
			}
		}

		#endregion

		#region Private Methods - Compressing

		/// <summary>
		/// Compresses every file of the folder into the zip, replacing a file already there. On a
		/// cancel the zip is deleted and false is returned.
		/// </summary>
		private bool CompressFolder(string tempFolder, string saveLocation)
		{
			string[] files = Directory.GetFiles(tempFolder, "*", SearchOption.AllDirectories);
			UpdateProgress(0, _Strings.GetString("DETAILS_COMPRESSING_DATA"), true);
			// The rest of the progress is shared out among the files.
			int remaining = _ProgressTotal - _ProgressCount;
			File.Delete(saveLocation);
			using (ZipArchive zip = ZipFile.Open(saveLocation, ZipArchiveMode.Create))
			{
				for (int i = 0; i < files.Length && !_Worker.CancellationPending; i++)
				{
					string entryName = files[i].Substring(tempFolder.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
					zip.CreateEntryFromFile(files[i], entryName);
					int increment = remaining * (i + 1) / files.Length - remaining * i / files.Length;
					UpdateProgress(increment, String.Format(_Strings.GetString("DETAILS_COMPRESSING_FILE_NUMBER"), i + 1, files.Length, entryName), true);
				}
			}
			if (_Worker.CancellationPending)
			{
				File.Delete(saveLocation);
				return false;
			}
			UpdateProgress(0, String.Format(_Strings.GetString("DETAILS_LOCAL_SAVE_COMPRESSED_FILE"), saveLocation), true);
			return true;
		}

		#endregion

		#region Private Methods - Progress

		/// <summary>
		/// Of the UpdateProgressStats shape: adds numIncrement to the running count and reports the
		/// percentage done, kept within 0..100, with the status.
		/// </summary>
		private void UpdateProgress(int numIncrement, string status, bool newLine)
		{
			_ProgressCount += numIncrement;
			int percent = Math.Max(0, Math.Min(100, _ProgressCount * 100 / _ProgressTotal));
			_Worker.ReportProgress(percent, (newLine) ? status + Environment.NewLine : status);
		}

		#endregion
	}
}
