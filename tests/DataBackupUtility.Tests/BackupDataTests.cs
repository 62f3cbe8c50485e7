using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using Xunit;

namespace DataBackupUtility.Tests
{
	public class BackupDataTests
	{
		/// <summary>
		/// Hands each progress report to ProgressChanged at once, on the worker's thread.
		/// </summary>
		class InlineContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state)
			{
				d(state);
			}
		}

		/// <summary>
		/// Runs BackupAllData on a BackgroundWorker with the arguments that StartDataBackup builds
		/// from the checked rows, and gives its result and the names in the zip. Cancel is asked
		/// for as soon as a progress report starts with cancelAt.
		/// </summary>
		static bool RunBackup(DirectoryInfo bvm4Data, bool backupAll, bool locations, string cancelAt, out List<string> entries, string addedLocation = null)
		{
			var selectedLocationFiles = (locations) ? BVM_Data.GetBVMLocations(bvm4Data, TestFolder.Strings) : new List<BVMFile>();
			if (addedLocation != null)
			{
				selectedLocationFiles.Add(BVM_Data.BuildBVMData(new FileInfo(addedLocation), TestFolder.Strings));
			}
			var selectedExtraFiles = new List<FileInfo> { new FileInfo(Path.Combine(bvm4Data.FullName, "Docs", "notes.txt")) };
			string saveLocation = Path.Combine(bvm4Data.Parent.FullName, "backup.zip");
			var arguments = new ExecutionArguments(selectedLocationFiles, selectedExtraFiles, Path.Combine(bvm4Data.FullName, "SQL.cfg"), saveLocation, backupAll);

			var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
			var backup = new BackupData(bvm4Data, bvm4Data, new FileInfo(Path.Combine(TestFolder.Stubs, "MergeBVM.exe")), TestFolder.Strings, worker);
			var finished = new ManualResetEventSlim();
			bool result = false;
			Exception error = null;
			worker.ProgressChanged += (s, e) =>
			{
				if (cancelAt != null && ((string)e.UserState).StartsWith(cancelAt))
				{
					worker.CancelAsync();
				}
			};
			worker.DoWork += (s, e) =>
			{
				try
				{
					result = backup.BackupAllData(arguments);
				}
				catch (Exception ex)
				{
					error = ex;
				}
				finished.Set();
			};
			var context = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(new InlineContext());
			worker.RunWorkerAsync();
			SynchronizationContext.SetSynchronizationContext(context);
			Assert.True(finished.Wait(60000));
			Assert.Null(error);

			entries = new List<string>();
			if (File.Exists(saveLocation))
			{
				using (ZipArchive zip = ZipFile.OpenRead(saveLocation))
				{
					entries = zip.Entries.Select(x => x.FullName).OrderBy(x => x).ToList();
				}
			}
			return result;
		}

		[Fact]
		public void BackupZipsTheCheckedLocationsWithTheirMdbFilesAndTheExtraFiles()
		{
			DirectoryInfo bvm4Data = TestFolder.Create();
			List<string> entries;
			Assert.True(RunBackup(bvm4Data, false, true, null, out entries));
			Assert.Equal(new[] { "Files/notes.txt", "Main/Main.bvm", "Main_7.export", "Shop/Shop.bvm", "Shop/Shop.mdb" }, entries);
		}

		[Fact]
		public void CancelLeavesNoZip()
		{
			DirectoryInfo bvm4Data = TestFolder.Create();
			List<string> entries;
			Assert.False(RunBackup(bvm4Data, false, true, "Backing up the locations", out entries));
			Assert.False(File.Exists(Path.Combine(bvm4Data.Parent.FullName, "backup.zip")));

			// A cancel while the last file is compressed leaves no zip either.
			bvm4Data = TestFolder.Create();
			Assert.False(RunBackup(bvm4Data, false, true, "Compressing file 5 of 5", out entries));
			Assert.False(File.Exists(Path.Combine(bvm4Data.Parent.FullName, "backup.zip")));
		}

		[Fact]
		public void FullDatabaseBackupTakesTheBakFileElseSqlcmdOnThisMachineElseMergeBVM()
		{
			// A BVMData_Backup.bak already in BVM4Data goes in as it is.
			DirectoryInfo bvm4Data = TestFolder.Create("db-server");
			TestFolder.Write(Path.Combine(bvm4Data.FullName, "BVMData_Backup.bak"), "existing");
			List<string> entries;
			Assert.True(RunBackup(bvm4Data, true, false, null, out entries));
			Assert.Equal(new[] { "BVMData_Backup.bak", "Files/notes.txt" }, entries);

			// On this machine, sqlcmd writes the backup, told the file's path as a variable.
			bvm4Data = TestFolder.Create("localhost\\SQLEXPRESS");
			Assert.True(RunBackup(bvm4Data, true, false, null, out entries));
			Assert.Equal(new[] { "BVMData_Backup.bak", "Files/notes.txt" }, entries);
			using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(bvm4Data.Parent.FullName, "backup.zip")))
			using (var reader = new StreamReader(zip.GetEntry("BVMData_Backup.bak").Open()))
			{
				Assert.Equal("Backup of database BVMData on server localhost\\SQLEXPRESS", reader.ReadLine());
			}

			// On another server, MergeBVM.exe exports every SQL location.
			bvm4Data = TestFolder.Create("db-server");
			Assert.True(RunBackup(bvm4Data, true, false, null, out entries));
			Assert.Equal(new[] { "Files/notes.txt", "Main_7.export" }, entries);

			// A checked SQL location added from outside the BVM files folder is exported too.
			bvm4Data = TestFolder.Create("db-server");
			string remote = Path.Combine(bvm4Data.Parent.FullName, "Remote", "Remote.bvm");
			TestFolder.WriteBVM(remote, "Name=Remote Site\r\nVersion=4.0.1\r\nSQL=True\r\nLocationID=9\r\nServer=db-server\r\nPort=1433");
			Assert.True(RunBackup(bvm4Data, true, true, null, out entries, remote));
			Assert.Equal(new[] { "Files/notes.txt", "Main/Main.bvm", "Main_7.export", "Remote/Remote.bvm", "Remote_9.export", "Shop/Shop.bvm", "Shop/Shop.mdb" }, entries);
		}
	}
}
