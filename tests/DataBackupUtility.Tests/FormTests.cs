/*
 * Tests for the main form and the About box. Each builds a test folder with TestFolder.Create,
 * constructs the form, finds its controls by name, and calls its non-public handlers through
 * reflection. Assertions then read the ListView groups or the controls' state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DataBackupUtility.Tests
{
	public class FormTests
	{
		/// <summary>
		/// Searches every nested control, not just the top level, and takes the first match. It
		/// throws when no control has the name.
		/// </summary>
		static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Picks the overload whose parameters accept the runtime types of the arguments. For
		/// example, a List&lt;FileInfo&gt; and a string reach different AddAnyFilesToListView
		/// methods. A null argument can't be used, since its type is read.
		/// </summary>
		static void Call(object target, string method, params object[] arguments)
		{
			target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, arguments.Select(x => x.GetType()).ToArray(), null).Invoke(target, arguments);
		}

		/// <summary>
		/// Indexes groups by the FileGroup value, so the group order must follow the enum. Items
		/// whose Index is -1 are no longer in the list and are left out.
		/// </summary>
		static List<string> GroupTexts(ListView list, FileGroup group)
		{
			return list.Groups[(int)group].Items.Cast<ListViewItem>().Where(x => x.Index != -1).Select(x => x.Text).ToList();
		}

		[Fact]
		public void StartListsEachLocationAndFileInItsGroup()
		{
			TestFolder.Create("db-server");
			using (var form = new DataBackupUtility())
			{
				var list = Find<ListView>(form, "listviewFiles");
				Assert.Equal(new[] { "Full database backup" }, GroupTexts(list, FileGroup.BAK_File));
				Assert.Equal(new[] { "Main Office" }, GroupTexts(list, FileGroup.SQL_Location));
				Assert.Equal(new[] { "Shop" }, GroupTexts(list, FileGroup.Access_Location));
				Assert.Equal(new[] { "notes.txt" }, GroupTexts(list, FileGroup.BVM4Data_Files));
				// The SQL server given to Create has to show in the location's tooltip.
				Assert.Contains("db-server", list.Groups[(int)FileGroup.SQL_Location].Items[0].ToolTipText);
				Assert.EndsWith(typeof(DataBackupUtility).Assembly.GetName().Version.ToString(3), form.Text);
			}
		}

		[Fact]
		public void AboutBoxShowsTheVersionAndOkClosesIt()
		{
			string version = typeof(DataBackupUtility).Assembly.GetName().Version.ToString(3);
			using (var about = new AboutBox())
			{
				bool shown = false;
				// Runs once the dialog is up. Clicking OK ends ShowDialog with the button's
				// DialogResult.
				about.Shown += (s, e) =>
				{
					shown = Find<Label>(about, "labelVersion").Text == version;
					Find<Button>(about, "btnOK").PerformClick();
				};
				Assert.Equal(DialogResult.OK, about.ShowDialog());
				Assert.True(shown);
			}
		}

		[Fact]
		public void SelectAllCheckBoxAndMenuItemToggleEveryRow()
		{
			TestFolder.Create();
			using (var form = new DataBackupUtility())
			{
				var list = Find<ListView>(form, "listviewFiles");
				Call(form, "ChkboxSelectAll_Click", form, EventArgs.Empty);
				Assert.All(list.Items.Cast<ListViewItem>(), x => Assert.False(x.Checked));
				list.ContextMenuStrip.Items["menuitemSelectAll"].PerformClick();
				Assert.All(list.Items.Cast<ListViewItem>(), x => Assert.True(x.Checked));
			}
		}

		[Fact]
		public void FullDatabaseBackupAndSQLLocationsCheckEachOther()
		{
			TestFolder.Create();
			using (var form = new DataBackupUtility())
			{
				var list = Find<ListView>(form, "listviewFiles");
				ListViewItem backupAll = list.Groups[(int)FileGroup.BAK_File].Items[0];
				ListViewItem sqlLocation = list.Groups[(int)FileGroup.SQL_Location].Items[0];

				sqlLocation.Checked = false;
				// Checking the full database backup is expected to check the SQL location too.
				backupAll.Checked = true;
				Assert.True(sqlLocation.Checked);

				backupAll.Checked = false;
				// Clears the location first, so the next line is a real change from unchecked to
				// checked.
				sqlLocation.Checked = false;
				sqlLocation.Checked = true;
				Assert.True(backupAll.Checked);
			}
		}

		[Fact]
		public void AddFilesMakesBVMFilesLocationsAndOthersUserFiles()
		{
			DirectoryInfo bvm4Data = TestFolder.Create();
			string picked = Path.Combine(bvm4Data.Parent.FullName, "Picked");
			TestFolder.WriteBVM(Path.Combine(picked, "Branch.bvm"), "Name=Branch\r\nVersion=4.0.1\r\nSQL=False");
			TestFolder.Write(Path.Combine(picked, "readme.txt"), "readme");
			using (var form = new DataBackupUtility())
			{
				Call(form, "AddAnyFilesToListView", new DirectoryInfo(picked).GetFiles().ToList());
				var list = Find<ListView>(form, "listviewFiles");
				Assert.Equal(new[] { "Shop", "Branch" }, GroupTexts(list, FileGroup.Access_Location));
				Assert.Equal(new[] { "readme.txt" }, GroupTexts(list, FileGroup.User_Files));
			}
		}

		[Fact]
		public void AddDirectoryAddsEveryFileBelowButTheRefusedKinds()
		{
			DirectoryInfo bvm4Data = TestFolder.Create();
			string picked = Path.Combine(bvm4Data.Parent.FullName, "Picked");
			TestFolder.WriteBVM(Path.Combine(picked, "Sub", "Branch.bvm"), "Name=Branch\r\nVersion=4.0.1\r\nSQL=False");
			TestFolder.Write(Path.Combine(picked, "Sub", "readme.txt"), "readme");
			TestFolder.Write(Path.Combine(picked, "Branch.mdb"), "mdb");
			// The upper-case extension makes the test expect the refused kinds to be matched
			// regardless of case.
			TestFolder.Write(Path.Combine(picked, "Tool.EXE"), "exe");
			using (var form = new DataBackupUtility())
			{
				Call(form, "AddAnyFilesToListView", picked);
				var list = Find<ListView>(form, "listviewFiles");
				Assert.Equal(new[] { "Shop", "Branch" }, GroupTexts(list, FileGroup.Access_Location));
				Assert.Equal(new[] { "readme.txt" }, GroupTexts(list, FileGroup.User_Files));
			}
		}

		[Fact]
		public void ExitClosesTheProgram()
		{
			TestFolder.Create();
			// Not in a using block, because closing the shown form is expected to dispose it.
			var form = new DataBackupUtility();
			form.Show();
			// The arguments mean result true, no error and not cancelled. After a finished backup,
			// the backup button is expected to close the program.
			Call(form, "BgWorker_RunWorkerCompleted", form, new RunWorkerCompletedEventArgs(true, null, false));
			Find<Button>(form, "btnBackup").PerformClick();
			Assert.True(form.IsDisposed);
		}
	}
}
