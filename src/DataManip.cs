using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DataBackupUtility.Properties;

namespace DataBackupUtility
{
	/// <summary>
	/// Lists the files of a folder and builds the lines of a message.
	/// </summary>
	public static class DataManip
	{
		#region Public Methods
		/// <summary>
		/// The files of the directory, and of every directory below it when recursive, filtered by
		/// their extension as the type says.
		/// </summary>
		public static List<FileInfo> GetFilesInDirectory(DirectoryInfo directory, bool recursive, string[] extensions, GetFilesType type)
		{
			var files = new List<FileInfo>();
			try
			{
				foreach (FileInfo file in directory.GetFiles())
				{
					bool listed = extensions.Any(x => x.Equals(file.Extension, StringComparison.OrdinalIgnoreCase));
					if (type == GetFilesType.All_Files || (type == GetFilesType.Whitelist) == listed)
					{
						files.Add(file);
					}
				}
				if (recursive)
				{
					foreach (DirectoryInfo subdirectory in directory.GetDirectories())
					{
						files.AddRange(GetFilesInDirectory(subdirectory, true, extensions, type));
					}
				}
			}
			catch (Exception ex)
			{
				// The folder can't be read, so it is passed over.
				Console.WriteLine(String.Format(Resources.CONSOLE_LIST_BVM4DATA_FILES_ERROR, directory.FullName));
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
			}
			return files;
		}

		/// <summary>
		/// The first max items, one a line, then a line telling how many more there are.
		/// </summary>
		public static StringBuilder BuildListOfStrings(List<string> items, int max, LoadStrings strings)
		{
			var sb = new StringBuilder();
			foreach (string item in items.Take(max))
			{
				sb.AppendLine(item);
			}
			if (items.Count > max)
			{
				sb.AppendLine(String.Format(strings.GetString("MSGBOX_MORE_TEXT"), items.Count - max));
			}
			return sb;
		}
		#endregion
	}
}
