/*
 * Checks three reading paths: string lookup from a locale file with built-in fallbacks, parsing of
 * .bvm location files, and extension-filtered directory listing with a capped text summary. The
 * tests build folders through TestFolder and compare results against fixed expected values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace DataBackupUtility.Tests
{
	public class ReadingTests
	{
		[Fact]
		public void LocaleFileWinsElseBuiltInStringElseEmpty()
		{
			string locale = Path.Combine(TestFolder.Create().Parent.FullName, "Locale.txt");
			// The value keeps its second '=', so only the first '=' splits key from value, and a
			// line with no '=' must not stop loading.
			File.WriteAllLines(locale, new[] { "DETAILS_DONE=Fertig = gut", "no separator" });
			var strings = new LoadStrings(locale);
			Assert.Equal("Fertig = gut", strings.GetString("DETAILS_DONE"));
			// A key missing from the file falls back to the built-in English string.
			Assert.Equal("Full database backup", strings.GetString("LISTVIEW_FULL_DATABASE_BACKUP"));
			Assert.Equal("", strings.GetString("NO_SUCH_KEY"));
		}

		[Fact]
		public void BuildBVMDataReadsSQLAndAccessLocationsAndRefusesBrokenFiles()
		{
			DirectoryInfo bvm4Data = TestFolder.Create("db-server\\BVM");
			BVMFile sql = BVM_Data.BuildBVMData(new FileInfo(Path.Combine(bvm4Data.FullName, "Main", "Main.bvm")), TestFolder.Strings);
			Assert.Equal(new object[] { "Main Office", "4.0.1", true, 7, "db-server\\BVM", 1433 }, new object[] { sql.LocationName, sql.Version.ToString(), sql.IsSQLLocation, sql.LocationID, sql.SQLServer, sql.TCPPort });

			BVMFile access = BVM_Data.BuildBVMData(new FileInfo(Path.Combine(bvm4Data.FullName, "Shop", "Shop.bvm")), TestFolder.Strings);
			Assert.False(access.IsSQLLocation);
			Assert.Equal(Path.Combine(bvm4Data.FullName, "Shop", "Shop.bvm"), access.FilePath);

			// Broken files, and files lacking an ID line, must yield null rather than a partial
			// object.
			Assert.Null(BVM_Data.BuildBVMData(new FileInfo(Path.Combine(bvm4Data.FullName, "broken.bvm")), TestFolder.Strings));
			TestFolder.WriteBVM(Path.Combine(bvm4Data.FullName, "noid.bvm"), "Name=No ID\r\nVersion=4.0.1\r\nSQL=True");
			Assert.Null(BVM_Data.BuildBVMData(new FileInfo(Path.Combine(bvm4Data.FullName, "noid.bvm")), TestFolder.Strings));
		}

		[Fact]
		public void FilesAreFilteredByExtensionAndLongListsEndInAMoreLine()
		{
			DirectoryInfo bvm4Data = TestFolder.Create();
			TestFolder.Write(Path.Combine(bvm4Data.FullName, "Shop", "Old.MDB"), "mdb");
			var extensions = new[] { ".mdb", ".bvm" };
			// Ordinal sorting puts uppercase names before lowercase ones, so "Old.MDB" precedes
			// "broken.bvm"; its match against ".mdb" shows extension matching ignores case.
			List<string> Names(GetFilesType type, bool recursive) => DataManip.GetFilesInDirectory(bvm4Data, recursive, extensions, type).Select(x => x.Name).OrderBy(x => x, System.StringComparer.Ordinal).ToList();
			Assert.Equal(new[] { "Main.bvm", "Old.MDB", "Shop.bvm", "Shop.mdb", "broken.bvm" }, Names(GetFilesType.Whitelist, true));
			Assert.Equal(new[] { "notes.txt" }, Names(GetFilesType.Blacklist, true));
			// Without recursion, only the file in the top folder is returned.
			Assert.Equal(new[] { "broken.bvm" }, Names(GetFilesType.All_Files, false));

			var refused = Enumerable.Range(1, 20).Select(x => x + ".exe").ToList();
			// With 20 names and a limit of 15, the first 15 are listed, then one summary line for
			// the remaining 20 - 15 = 5.
			string[] lines = DataManip.BuildListOfStrings(refused, 15, TestFolder.Strings).ToString().Split('\n').Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();
			Assert.Equal(16, lines.Length);
			Assert.Equal("15.exe", lines[14]);
			Assert.Equal("...and 5 more.", lines[15]);
		}
	}
}
