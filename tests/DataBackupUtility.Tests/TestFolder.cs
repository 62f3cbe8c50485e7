/*
 * Builds a fresh temporary BVM4Data tree for each backup test, writing its .bvm files as UTF-16
 * text the way BVM_Data reads them. The static constructor puts the stubs folder first on PATH, so
 * a program started by bare name, such as sqlcmd, runs the stub. Create also changes the
 * process-wide current directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataBackupUtility.Tests
{
	/// <summary>
	/// A fresh working folder holding C:\BVM4Data, as the form finds it under Mono: a SQL location,
	/// an MS Access location with its .mdb file, an extra file and a .bvm file that can't be read.
	/// </summary>
	public static class TestFolder
	{
		public static readonly string Stubs = FindStubs();
		public static readonly LoadStrings Strings = new LoadStrings("no-locale.txt");

		static TestFolder()
		{
			// Prepended, so the stub is found before any sqlcmd already on PATH.
			Environment.SetEnvironmentVariable("PATH", Stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
		}

		public static DirectoryInfo Create(string sqlServer = "localhost")
		{
			string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			// Off Windows this name isn't rooted, so it becomes one folder named C:\BVM4Data under
			// root.
			string bvm4Data = Path.Combine(root, "C:\\BVM4Data");
			WriteBVM(Path.Combine(bvm4Data, "Main", "Main.bvm"), "Name=Main Office\r\nVersion=4.0.1\r\nSQL=True\r\nLocationID=7\r\nServer=" + sqlServer + "\r\nPort=1433");
			WriteBVM(Path.Combine(bvm4Data, "Shop", "Shop.bvm"), "Name=Shop\r\nVersion=4.0.1\r\nSQL=False");
			Write(Path.Combine(bvm4Data, "Shop", "Shop.mdb"), "mdb");
			Write(Path.Combine(bvm4Data, "Docs", "notes.txt"), "notes");
			// Not UTF-16 and lacking Version and SQL, so BuildBVMData returns null for it.
			Write(Path.Combine(bvm4Data, "broken.bvm"), "Name=Broken");
			Environment.CurrentDirectory = root;
			return new DirectoryInfo(bvm4Data);
		}

		public static void WriteBVM(string path, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text, Encoding.Unicode);
		}

		public static void Write(string path, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
		}

		static string FindStubs()
		{
			var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			// Climbs from the test binaries' folder until a folder holding stubs is reached.
			while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
			{
				dir = dir.Parent;
			}
			return Path.Combine(dir.FullName, "stubs");
		}
	}
}
