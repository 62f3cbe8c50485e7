using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DataBackupUtility
{
	/// <summary>
	/// Reads BVM locations from .bvm files: Unicode (UTF-16LE) text of Key=Value lines.
	/// </summary>
	public static class BVM_Data
	{
		#region Public Methods
		/// <summary>
		/// Every readable .bvm file below the directory, subdirectories included.
		/// </summary>
		public static List<BVMFile> GetBVMLocations(DirectoryInfo directory, LoadStrings strings)
		{
			var locations = directory.EnumerateFiles("*.bvm", SearchOption.AllDirectories)
				.Select(x => BuildBVMData(x, strings))
				.Where(x => x != null)
				.ToList();
			if (locations.Count == 0)
			{
				Console.WriteLine(strings.GetString("CONSOLE_BVM_FILES_NOT_FOUND"));
			}
			return locations;
		}

		/// <summary>
		/// The location a .bvm file holds, or null when the file can't be read or parsed.
		/// </summary>
		public static BVMFile BuildBVMData(FileInfo file, LoadStrings strings)
		{
			try
			{
				string text = Encoding.Unicode.GetString(File.ReadAllBytes(file.FullName)).TrimStart('\uFEFF');
				var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int separator = line.IndexOf('=');
					if (separator > 0)
					{
						values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
					}
				}

				var bvmFile = new BVMFile
				{
					LocationName = values["Name"],
					FilePath = file.FullName,
					Version = Version.Parse(values["Version"]),
					IsSQLLocation = Boolean.Parse(values["SQL"])
				};
				if (bvmFile.IsSQLLocation)
				{
					bvmFile.LocationID = Int32.Parse(values["LocationID"]);
					bvmFile.SQLServer = values["Server"];
					bvmFile.TCPPort = Int32.Parse(values["Port"]);
				}
				return bvmFile;
			}
			catch (Exception ex)
			{
				Console.WriteLine(String.Format(strings.GetString("CONSOLE_BVM_FILE_READ_ERROR"), file.Name));
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
				return null;
			}
		}
		#endregion
	}
}
