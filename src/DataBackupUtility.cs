/*
 * Finds the BVM4Data directory and the directory holding the .bvm location files, lists the
 * locations and extra files as checkable list view items, then hands the checked selection to
 * BackupData on a BackgroundWorker that writes a zip chosen by the user. The constructor does the
 * discovery and fills the list, and exits the process if either directory is missing. The user can
 * add more files or a directory, and a check handler keeps the database backup item and the SQL
 * Locations group in step. The backup button's text moves the form through the Backup, Cancel and
 * Exit states. The shared TriggerItemCheck flag keeps list changes made by the code from
 * re-running the check coupling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using DataBackupUtility.Properties;

namespace DataBackupUtility
{
	public partial class DataBackupUtility : Form
	{
		#region Constants
		/// <summary>
		/// Process exit code that VerifyBVMData passes to Environment.Exit when the data
		/// directories cannot be used.
		/// </summary>
		private const int ERROR_INVALID_BVM4DATA_PATH = 3;
		/// <summary>
		/// File name kept out of the BVM4Data and User-Selected groups, so that a database backup
		/// file is never listed as an ordinary extra file.
		/// </summary>
		private const string BVM_DB_BACKUP_NAME = "BVMData_Backup.bak";
		/// <summary>
		/// File name searched for recursively under BVM4Data when a backup starts; the first match
		/// is passed to the backup.
		/// </summary>
		private const string SQL_CONFIG_FILENAME = "SQL.cfg";
		#endregion

		#region Fields

		readonly LoadStrings _Strings;
		readonly BackupData _Backup;
		readonly DirectoryInfo _BVM4DataPath;
		readonly DirectoryInfo _BVMFilesPath;
		readonly FileInfo _MergeBVMPath;
		/// <summary>
		/// Full paths already in the list view, plus the localized database backup label; the add
		/// methods check it so the same file is never listed twice.
		/// </summary>
		readonly List<string> _ListViewFilePaths;
		readonly Version _Version = Assembly.GetExecutingAssembly().GetName().Version;
		/// <summary>
		/// When false, ListviewFiles_ItemChecked ignores the event; it is cleared while items are
		/// added and while the handler itself changes checks.
		/// </summary>
		bool TriggerItemCheck = true;
		#endregion

		#region Constructor
		/// <summary>
		/// The order matters: _Strings must load before any dialog text is read, FindBVMFiles needs
		/// _BVM4DataPath, and VerifyBVMData must run before AddAllBVMFilesToListView, which
		/// dereferences the directory without a null check.
		/// </summary>
		public DataBackupUtility()
		{
			InitializeComponent();
			// Both panels share one location and size; StartDataBackup hides the pick panel and
			// shows this one.
			panelProgress.Enabled = false;
			panelProgress.Visible = false;
			_ListViewFilePaths = new List<string>();

			// Resolved against the current working directory, which is not always the executable's
			// directory.
			_Strings = new LoadStrings(Path.Combine(Environment.CurrentDirectory, "Locale.txt"));
			// The localized title format takes the three-part version at {0}.
			this.Text = String.Format(_Strings.GetString("DIALOG_PROGRAM_TITLE"), _Version.ToString(3));

			// Get the BVM4Data directory
			_BVM4DataPath = FindBVM4Data();

			// Get the Directory for the BVM files
			_BVMFilesPath = FindBVMFiles(_BVM4DataPath);

			// Gets the path for MergeBVM.exe
			var sysdir = (Environment.Is64BitOperatingSystem) ? Environment.SpecialFolder.ProgramFilesX86 : Environment.SpecialFolder.ProgramFiles;
			// On a 64-bit OS this resolves under Program Files (x86); the file's existence is not
			// checked here.
			var mergebvmpath = String.Format("{0}\\ELVOVEX\\BVM 4.0\\MergeBVM.exe", Environment.GetFolderPath(sysdir));
			_MergeBVMPath = new FileInfo(mergebvmpath);
			
			// Verify the integrity of the data
			VerifyBVMData();

			// Display the list of files in the listview
			AddAllBVMFilesToListView(_BVMFilesPath);
			// Extra files found under BVM4Data go into the BVM4Data Files group, checked by
			// default.
			AddAllExtraFilesToListview(_BVM4DataPath);

			// Initialize the Backup Data
			_Backup = new BackupData(_BVMFilesPath, _BVM4DataPath, _MergeBVMPath, _Strings, bgWorker);
		}
		#endregion

		#region Form Events

		private void PicboxLogo_Click(object sender, EventArgs e)
		{
			AboutBox ab = new AboutBox();
			ab.ShowDialog(this);
		}

		/// <summary>
		/// The checkbox has AutoCheck off, so a click does not toggle it by itself;
		/// ChangeSelectAllChkboxCheckedState sets its state and the items together.
		/// </summary>
		private void ChkboxSelectAll_Click(object sender, EventArgs e)
		{
			ChangeSelectAllChkboxCheckedState();
		}

		private void MenuitemSelectAll_Click(object sender, EventArgs e)
		{
			ChangeSelectAllChkboxCheckedState();
		}

		/// <summary>
		/// ChangeSQLBAKItemsCheckedState sets Checked on other items, which raises this event
		/// again; clearing the flag first makes those nested events do nothing.
		/// </summary>
		private void ListviewFiles_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (TriggerItemCheck)
			{
				TriggerItemCheck = false;
				ChangeSQLBAKItemsCheckedState(e.Item);
				TriggerItemCheck = true;
			}
		}

		/// <summary>
		/// DisplayFilePickerDialog returns an empty array on cancel, so the count test skips the
		/// add; errors from the dialog or from FileInfo construction are only written to the
		/// console.
		/// </summary>
		private void BtnAddFiles_Click(object sender, EventArgs e)
		{
			try
			{
				string[] files = DisplayFilePickerDialog(_Strings.GetString("DIALOG_TITLE_CHOOSE_FILES"));
				if (files != null && files.Count() > 0)
				{
					AddAnyFilesToListView(files.Select(x => new FileInfo(x)).ToList());
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// On cancel the dialog returns String.Empty, which the string overload ignores as
		/// whitespace.
		/// </summary>
		private void BtnAddDirectory_Click(object sender, EventArgs e)
		{
			string dir = DisplayFolderBrowserDialog(_Strings.GetString("DIALOG_TITLE_CHOOSE_DIRECTORY"));
			AddAnyFilesToListView(dir);
		}

		/// <summary>
		/// The button text is the state: StartDataBackup sets "Cancel" and RunWorkerCompleted sets
		/// "Exit", and these literals must match the ones tested here.
		/// </summary>
		private void BtnBackup_Click(object sender, EventArgs e)
		{
			if (btnBackup.Text == "Exit")
			{
				bgWorker.Dispose();
				this.Close();
			}
			else if (btnBackup.Text == "Cancel")
			{
				// Controls stay disabled with a wait cursor until RunWorkerCompleted restores
				// them; CancelAsync only sets CancellationPending, so the worker stops only if
				// BackupAllData checks it.
				btnBackup.Enabled = false;
				btnAddDirectory.Enabled = false;
				btnAddFiles.Enabled = false;
				Cursor = Cursors.WaitCursor;
				bgWorker.CancelAsync();
				txtDetails.AppendText(_Strings.GetString("DETAILS_BACKUP_CANCELLED"));
				MessageBox.Show(_Strings.GetString("MSGBOX_TEXT_BACKUP_CANCELLED"), _Strings.GetString("MSGBOX_TITLE_BACKUP_CANCELLED"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				StartDataBackup();
			}
		}

		#endregion

		#region BackgroundWorker Events

		/// <summary>
		/// Runs on a pool thread with the ExecutionArguments passed by StartDataBackup; an
		/// exception thrown here reaches RunWorkerCompleted as e.Error.
		/// </summary>
		private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			ExecutionArguments arg = e.Argument as ExecutionArguments;
			e.Result = _Backup.BackupAllData(arg);
		}

		/// <summary>
		/// Runs on the UI thread; UserState is cast to string, and a percentage outside the bar's 0
		/// to 100 range makes the Value setter throw.
		/// </summary>
		private void BgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			progbarCurrent.Value = e.ProgressPercentage;
			txtDetails.AppendText((string)e.UserState);
		}

		/// <summary>
		/// Runs after success, error or cancellation alike, and in every case turns the button into
		/// Exit; e.Result is never read, so an error does not throw here.
		/// </summary>
		private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.Text = String.Format(_Strings.GetString("DIALOG_PROGRAM_TITLE"), _Version.ToString(3));
			if (e.Error != null)
			{
				txtDetails.AppendText(_Strings.GetString("DETAILS_BACKUP_ERROR") + Environment.NewLine);
				txtDetails.AppendText(_Strings.GetString("DETAILS_BACKUP_ERROR_MESSAGE") + Environment.NewLine);
				txtDetails.AppendText(e.Error.Message + Environment.NewLine);
			}

			Cursor = Cursors.Default;
			btnBackup.Enabled = true;
			btnBackup.Text = "Exit";
			progbarCurrent.Value = 0;
			txtDetails.AppendText(_Strings.GetString("DETAILS_BACKUP_COMPLETE") + Environment.NewLine);
		}

		#endregion

		#region Private Methods - File Search

		/// <summary>
		/// Probes drive letters C to Z in order and returns the first with a BVM4Data folder, e.g.
		/// 'D' tests "D:\BVM4Data". If none has one and the user answers No, or the folder browser
		/// returns empty (which makes the DirectoryInfo constructor throw and land in the outer
		/// catch), null is returned.
		/// </summary>
		private DirectoryInfo FindBVM4Data()
		{
			DirectoryInfo dir = null;
			try
			{
				List<char> drives = new List<char> { 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };
				foreach (char drive in drives)
				{
					try
					{
						string path = String.Format("{0}:\\BVM4Data", drive);
						if (Directory.Exists(path))
						{
							dir = new DirectoryInfo(path);
							return dir;
						}
					}
					catch (Exception ex)
					{
						// Catches any errors with the specific path check and ignores the drive letter.
						Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
					}
				}
				// If we haven't returned out yet, ask the user where the directory is.
				if (MessageBox.Show(_Strings.GetString("MSGBOX_TEXT_CHOOSE_BVM4DATA"), _Strings.GetString("MSGBOX_TITLE_CHOOSE_BVM4DATA"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					dir = new DirectoryInfo(DisplayFolderBrowserDialog(_Strings.GetString("DIALOG_TITLE_CHOOSE_BVM4DATA")));
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
			}

			return dir;
		}

		/// <summary>
		/// Returns the BVM4Data directory itself when it holds any .bvm file, otherwise asks for
		/// the directory. A null argument throws on .Exists, is caught, and gives null without a
		/// prompt.
		/// </summary>
		private DirectoryInfo FindBVMFiles(DirectoryInfo bvm4data)
		{
			DirectoryInfo dir = null;
			try
			{
				if (bvm4data.Exists && HasBVMFiles(bvm4data))
				{
					return bvm4data;
				}
				
				if (MessageBox.Show(_Strings.GetString("MSGBOX_TEXT_CHOOSE_BVMDATADIR"), _Strings.GetString("MSGBOX_TITLE_CHOOSE_BVMDATADIR"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
				{
					dir = new DirectoryInfo(DisplayFolderBrowserDialog(_Strings.GetString("DIALOG_TITLE_CHOOSE_BVMDATADIR")));
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
			}

			return dir;
		}

		/// <summary>
		/// Searches the whole tree; an enumeration error such as denied access is logged and counts
		/// as no files.
		/// </summary>
		private bool HasBVMFiles(DirectoryInfo directory)
		{
			try
			{
				if (directory.Exists)
				{
					return directory.EnumerateFiles("*.bvm", SearchOption.AllDirectories).Count() > 0;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
			}
			return false;
		}

		/// <summary>
		/// Gathers files recursively with a blacklist that omits .bvm and .bak, so .bvm files in
		/// the chosen directory still reach the location route of the list overload.
		/// </summary>
		private void AddAnyFilesToListView(string directoryPath)
		{
			if (!String.IsNullOrWhiteSpace(directoryPath))
			{
				DirectoryInfo dir = new DirectoryInfo(directoryPath);
				if (dir.Exists)
				{
					string[] excludedExtensions = new string[] { ".mdb", ".mdf", ".ldf", ".exe" };
					var filesInDir = DataManip.GetFilesInDirectory(dir, true, excludedExtensions, GetFilesType.Blacklist);
					AddAnyFilesToListView(filesInDir);
				}
			}
		}

		/// <summary>
		/// Routes each file: blocked extensions are collected for one message, .bvm files are
		/// parsed into locations, and anything else except the database backup name goes to
		/// User-Selected Files. The extension is lowercased, so ".MDB" is blocked as well.
		/// </summary>
		private void AddAnyFilesToListView(List<FileInfo> files)
		{
			List<string> invalidFiles = new List<string>();
			try
			{
				if (files != null && files.Count > 0)
				{
					foreach (FileInfo file in files)
					{
						string[] excludedExtensions = new string[] { ".mdb", ".mdf", ".ldf", ".exe" };
						string extension = file.Extension.ToLower();
						if (excludedExtensions.Contains(extension))
						{
							// don't add the file if it isn't allowed.
							invalidFiles.Add(file.Name);
						}
						else if (extension == ".bvm")
						{
							// try to add the file data if it's a BVM file.
							BVMFile bvm_file = BVM_Data.BuildBVMData(file, _Strings);
							// AddBVMFileToListView skips a null BVMFile.
							AddBVMFileToListView(bvm_file);
						}
						else if (!file.Name.Equals(BVM_DB_BACKUP_NAME))
						{
							// Since the file doesn't have an extension belonging to the excluded list, and it's not a BVM file, or our database backup, we can back it up
							AddExtraFileToListView(file, FileGroup.User_Files);
						}
					}
				}

				// Display a message box showing invalid files that weren't added.
				if (invalidFiles != null && invalidFiles.Count > 0)
				{
					StringBuilder sb = DataManip.BuildListOfStrings(invalidFiles, 15, _Strings);
					MessageBox.Show(_Strings.GetString("MSGBOX_TEXT_INVALID_EXTENSION") + "\n\n" + sb.ToString(), _Strings.GetString("MSGBOX_TITLE_INVALID_EXTENSION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
			}
		}

		#endregion

		#region Private Methods - ListView Adding

		/// <summary>
		/// Called only after VerifyBVMData has ensured the directory is non-null and exists.
		/// </summary>
		private void AddAllBVMFilesToListView(DirectoryInfo directory)
		{
			if (directory.Exists)
			{
				var listOfLocations = BVM_Data.GetBVMLocations(directory, _Strings);
				foreach (BVMFile bvm in listOfLocations)
				{
					AddBVMFileToListView(bvm);
				}
			}
		}

		/// <summary>
		/// Groups are indexed by the FileGroup value cast to int, which relies on the enum values
		/// following the order the groups are added in InitializeComponent.
		/// </summary>
		private void AddBVMFileToListView(BVMFile bvmFile)
		{
			if (bvmFile != null)
			{
				TriggerItemCheck = false;
				StringBuilder tip = new StringBuilder();
				tip.AppendLine(_Strings.GetString("TOOLTIP_LOCATION_NAME") + bvmFile.LocationName);
				tip.AppendLine(_Strings.GetString("TOOLTIP_LOCATION_PATH") + bvmFile.FilePath);
				tip.AppendLine(_Strings.GetString("TOOLTIP_LOCATION_FILE_VERSION") + bvmFile.Version.ToString());
				tip.AppendLine(_Strings.GetString("TOOLTIP_LOCATION_SQL") + bvmFile.IsSQLLocation.ToString());
				if (bvmFile.IsSQLLocation)
				{
					tip.AppendLine(_Strings.GetString("TOOLTIP_LOCATION_ID") + bvmFile.LocationID.ToString());
					tip.AppendLine(_Strings.GetString("TOOLTIP_LOCATION_SERVER") + bvmFile.SQLServer);
					tip.AppendLine(_Strings.GetString("TOOLTIP_LOCATION_PORT") + bvmFile.TCPPort.ToString());

					// Add the BVMData_Backup.bak file once to the Database Backup group if there is at least one SQL Location
					string bakFile = _Strings.GetString("LISTVIEW_FULL_DATABASE_BACKUP");
					// The database backup item is keyed by its localized label and has no Tag, so
					// it appears at most once; StartDataBackup and the check handler also
					// recognize it by that text. Unlike locations, it starts unchecked.
					if (!_ListViewFilePaths.Contains(bakFile))
					{
						ListViewItem lvItemBak = new ListViewItem(bakFile)
						{
							Checked = false,
							Group = listviewFiles.Groups[(int)FileGroup.BAK_File],
							ToolTipText = _Strings.GetString("TOOLTIP_DATABASE_BACKUP")
						};

						listviewFiles.Items.Add(lvItemBak);
						_ListViewFilePaths.Add(bakFile);
					}
				}

				// Check whether to add to the SQL Group or the MDB group.
				int groupIndex = (bvmFile.IsSQLLocation) ? (int)FileGroup.SQL_Location : (int)FileGroup.Access_Location;
				// Assigning Group adds the item to that group's Items even when it is dropped
				// below as a duplicate; such orphans have Index -1.
				ListViewItem lvItem = new ListViewItem(bvmFile.ToString())
				{
					Checked = true,
					Group = listviewFiles.Groups[groupIndex],
					Tag = bvmFile,
					ToolTipText = tip.ToString().Replace("\\t", "\t")
				};
				lvItem.SubItems.Add(bvmFile.FilePath);

				// Only add if it's not already in the list
				if (!_ListViewFilePaths.Contains(bvmFile.FilePath))
				{
					listviewFiles.Items.Add(lvItem);
					_ListViewFilePaths.Add(bvmFile.FilePath);
				}
				TriggerItemCheck = true;
			}
		}

		private void AddAllExtraFilesToListview(DirectoryInfo directory)
		{
			if (directory.Exists)
			{
				// Get all files that don't contain these extensions
				string[] excludedExtensions = new string[] { ".bvm", ".mdb", ".mdf", ".ldf", ".bak", ".exe" };
				// Unlike the user-directory blacklist, this one also excludes .bak and .bvm, since
				// locations are listed separately.
				var extraFiles = DataManip.GetFilesInDirectory(directory, true, excludedExtensions, GetFilesType.Blacklist);
				foreach (FileInfo extraFile in extraFiles)
				{
					AddExtraFileToListView(extraFile, FileGroup.BVM4Data_Files);
				}
			}
		}

		/// <summary>
		/// Compares file.Extension as it is, so this check is case-sensitive, unlike the lowercased
		/// check in AddAnyFilesToListView.
		/// </summary>
		private void AddExtraFileToListView(FileInfo file, FileGroup groupType)
		{
			string[] excludedExtensions = new string[] { ".bvm", ".mdb", ".mdf", ".ldf", ".exe" };
			if (file != null // Make sure the file object isn't null
				&& !excludedExtensions.Contains(file.Extension) // Ensure the extension doesn't match the specified
				&& !file.Name.Equals(BVM_DB_BACKUP_NAME)) // Make sure that the file name doesn't match the BVM backup name
			{
				TriggerItemCheck = false;
				StringBuilder tip = new StringBuilder();
				tip.AppendLine(_Strings.GetString("TOOLTIP_EXTRA_FILENAME") + file.Name);
				tip.AppendLine(_Strings.GetString("TOOLTIP_EXTRA_FILEPATH") + file.FullName);
				tip.AppendLine(_Strings.GetString("TOOLTIP_EXTRA_FILESIZE") + file.Length.ToString() + " Bytes");
				tip.Append(_Strings.GetString("TOOLTIP_EXTRA_FILEMODIFIED"));
				// A custom year-first, 24-hour pattern; its "/" takes the current culture's date
				// separator.
				tip.AppendLine(file.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss"));
				tip.Append(_Strings.GetString("TOOLTIP_EXTRA_FILECREATED"));
				tip.AppendLine(file.CreationTime.ToString("yyyy/MM/dd HH:mm:ss"));

				ListViewItem lvItem = new ListViewItem(file.Name)
				{
					Checked = true,
					Group = listviewFiles.Groups[(int)groupType],
					Tag = file,
					ToolTipText = tip.ToString().Replace("\\t", "\t")
				};
				lvItem.SubItems.Add(file.FullName);

				// Only add the item if it's not already in the list.
				if (!_ListViewFilePaths.Contains(file.FullName))
				{
					listviewFiles.Items.Add(lvItem);
					_ListViewFilePaths.Add(file.FullName);
				}
				TriggerItemCheck = true;
			}
		}

		#endregion

		#region Private Methods - Dialogs
		/// <summary>
		/// Displays a Folder Browser Dialog to allow the user to go look for the folder locations.
		/// </summary>
		private string DisplayFolderBrowserDialog(string title)
		{
			// Returns String.Empty on cancel, on an empty selection or on any exception; the
			// dialog is always disposed.
			var fbd = new FolderBrowserDialog();
			try
			{
				fbd.Description = title;
				fbd.ShowNewFolderButton = false;

				if (fbd.ShowDialog(this) != DialogResult.Cancel && !String.IsNullOrEmpty(fbd.SelectedPath))
				{
					// Return the selected path
					return fbd.SelectedPath;
				}
			}
			catch
			{
				Console.WriteLine(_Strings.GetString("CONSOLE_DIRECTORY_PICK_ERROR"));
			}
			finally
			{
				fbd.Dispose();
			}
			return String.Empty;
		}

		/// <summary>
		/// Returns a non-empty array only on OK; otherwise an empty array, never null, so callers
		/// can test the count.
		/// </summary>
		private string[] DisplayFilePickerDialog(string title)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			try
			{
				ofd.CheckFileExists = true;
				ofd.CheckPathExists = true;
				ofd.DereferenceLinks = true;
				ofd.Multiselect = true;
				ofd.Title = title;

				var dg = ofd.ShowDialog(this);

				// Return the selected path(s)
				if (dg == DialogResult.OK && ofd.FileNames != null && ofd.FileNames.Count() > 0)
				{
					return ofd.FileNames;
				}
			}
			catch
			{
				Console.WriteLine(_Strings.GetString("CONSOLE_FILE_PICK_ERROR"));
			}
			finally
			{
				ofd.Dispose();
			}
			return new string[0];
		}

		#endregion

		#region Private Methods - ListView Interaction

		/// <summary>
		/// The header state is read before it is flipped, so every item gets the opposite of the
		/// old state, e.g. header Checked leads to all items unchecked. Each item change raises
		/// ItemChecked and may run the SQL coupling, which only adds checks.
		/// </summary>
		private void ChangeSelectAllChkboxCheckedState()
		{
			bool isChecked = chkboxSelectAll.CheckState == CheckState.Checked;
			chkboxSelectAll.CheckState = (isChecked) ? CheckState.Unchecked : CheckState.Checked;

			foreach (ListViewItem lvi in listviewFiles.Items)
			{
				lvi.Checked = !isChecked;
			}
		}

		/// <summary>
		/// Acts only when an item becomes checked and the SQL group is not empty: checking the
		/// backup item checks every SQL location, and checking an SQL location checks the backup
		/// item once all SQL locations are checked. Unchecking never spreads.
		/// </summary>
		private void ChangeSQLBAKItemsCheckedState(ListViewItem lvItem)
		{
			try
			{
				if (lvItem != null)
				{
					var sqlLocationItems = listviewFiles.Groups[(int)FileGroup.SQL_Location].Items;
					if (lvItem.Checked && sqlLocationItems != null && sqlLocationItems.Count > 0)
					{
						// Check if the lvItem is the BVMData_Backup.bak file
						string bakFile = _Strings.GetString("LISTVIEW_FULL_DATABASE_BACKUP");
						if (lvItem.Text.Equals(bakFile))
						{
							// Check all items in the SQL Locations group.
							foreach (ListViewItem sqlLocationItem in sqlLocationItems)
							{
								sqlLocationItem.Checked = true;
							}
						}
						else if (lvItem.Group.Tag.Equals(FileGroup.SQL_Location))
						{
							// Check if all items are checked.
							bool areAllItemsChecked = true;
							foreach (ListViewItem item in sqlLocationItems)
							{
								// Index -1 marks group members that were never added to the list
								// view, so they do not block the all-checked test.
								if (areAllItemsChecked && item.Index != -1 && !item.Checked)
								{
									// An item is not checked.
									areAllItemsChecked = false;
								}
							}
							if (areAllItemsChecked)
							{
								// Check the BVMData_Backup.bak if all items in the SQL Locations are checked.
								var bakFileItems = listviewFiles.Groups[(int)FileGroup.BAK_File].Items;
								if (bakFileItems != null && bakFileItems.Count > 0)
								{
									// The Database Backup group holds only the single item added
									// in AddBVMFileToListView.
									bakFileItems[0].Checked = true;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
			}
		}

		#endregion

		/// <summary>
		/// The backup item is matched by text before the group tests because it has no Tag; items
		/// in the remaining groups carry a FileInfo Tag.
		/// </summary>
		private void StartDataBackup()
		{
			List<BVMFile> selectedLocationFiles = new List<BVMFile>();
			List<FileInfo> selectedExtraFiles = new List<FileInfo>();
			bool backupAll = false;

			foreach (ListViewItem checkedItem in listviewFiles.CheckedItems)
			{
				if (checkedItem.Text.Equals(_Strings.GetString("LISTVIEW_FULL_DATABASE_BACKUP")))
				{
					backupAll = true;
				}
				else if (checkedItem.Group.Tag.Equals(FileGroup.SQL_Location) || checkedItem.Group.Tag.Equals(FileGroup.Access_Location))
				{
					selectedLocationFiles.Add((BVMFile)checkedItem.Tag);
				}
				else
				{
					selectedExtraFiles.Add((FileInfo)checkedItem.Tag);
				}
			}

			// Get the SQL configuration file if there is one
			string bvm4SQLFile = String.Empty;
			try
			{
				// The first match in enumeration order wins; on an error the path stays empty and
				// the backup still starts.
				var configfileinfo = _BVM4DataPath.EnumerateFiles(SQL_CONFIG_FILENAME, SearchOption.AllDirectories);
				if (configfileinfo != null && configfileinfo.Count() > 0)
				{
					bvm4SQLFile = configfileinfo.First().FullName;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
			}

			// Start Backing up data
			txtDetails.Clear();
			// If nothing is checked or the save dialog is cancelled, only the details box is
			// cleared and the pick panel stays in place.
			if (selectedLocationFiles.Count > 0 || selectedExtraFiles.Count > 0 || backupAll)
			{
				// First, prompt for save location
				string backupSaveLocation = PromptForLocalSave();

				if (!String.IsNullOrWhiteSpace(backupSaveLocation))
				{
					var executionArguments = new ExecutionArguments(selectedLocationFiles, selectedExtraFiles, bvm4SQLFile, backupSaveLocation, backupAll);
					panelPickLocations.Enabled = false;
					panelPickLocations.Visible = false;
					panelProgress.Enabled = true;
					panelProgress.Visible = true;
					// This text is the state that BtnBackup_Click tests to call CancelAsync on the
					// next click.
					btnBackup.Text = "Cancel";
					btnAddDirectory.Enabled = false;
					btnAddFiles.Enabled = false;
					bgWorker.RunWorkerAsync(executionArguments);
				}
			}
		}

		#region Verifications

		/// <summary>
		/// Called in the constructor before the form is shown, so on failure the process exits with
		/// no form displayed.
		/// </summary>
		private void VerifyBVMData()
		{
			if (_BVM4DataPath == null || !_BVM4DataPath.Exists || _BVMFilesPath == null || !_BVMFilesPath.Exists)
			{
				MessageBox.Show(_Strings.GetString("MSGBOX_TEXT_BVM4DATA_NOT_FOUND"), _Strings.GetString("MSGBOX_TITLE_BVM4DATA_NOT_FOUND"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Environment.Exit(ERROR_INVALID_BVM4DATA_PATH);
			}
		}

		#endregion

		/// <summary>
		/// Prompts the user with a Save File Dialog to save the file locally.
		/// </summary>
		private string PromptForLocalSave()
		{
			// Returns "" on cancel or error, which StartDataBackup treats as no backup through
			// IsNullOrWhiteSpace.
			var sfd = new SaveFileDialog();
			try
			{
				sfd.CheckPathExists = true;
				sfd.OverwritePrompt = true;
				sfd.ValidateNames = true;
				sfd.FileName = "BVM_Data.zip";
				sfd.DefaultExt = ".zip";
				sfd.Filter = "ZIP File|*.zip";
				sfd.Title = _Strings.GetString("DIALOG_TITLE_CHOOSE_ZIP_SAVE");

				if (sfd.ShowDialog(this) == DialogResult.OK)
				{
					return sfd.FileName;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
			}
			finally
			{
				sfd.Dispose();
			}
			return "";
		}

	}
}
