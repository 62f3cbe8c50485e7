using System;
using System.Collections.Generic;
using System.IO;
using DataBackupUtility.Properties;

namespace DataBackupUtility
{
	/// <summary>
	/// The texts of the program: the KEY=value lines of a locale file, else the built-in strings.
	/// </summary>
	public class LoadStrings
	{
		#region Fields
		readonly Dictionary<string, string> _LocaleStrings = new Dictionary<string, string>();
		#endregion

		#region Constructor
		public LoadStrings(string localeFilePath)
		{
			try
			{
				if (File.Exists(localeFilePath))
				{
					foreach (string line in File.ReadAllLines(localeFilePath))
					{
						// Split at the first '=' only, so a value may hold more of them.
						int separator = line.IndexOf('=');
						if (separator >= 0)
						{
							_LocaleStrings[line.Substring(0, separator)] = line.Substring(separator + 1);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(Resources.CONSOLE_RESOURCE_FILE_ERROR);
				Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
			}
		}
		#endregion

		#region Public Methods
		public string GetString(string key)
		{
			string value;
			if (_LocaleStrings.TryGetValue(key, out value))
			{
				return value;
			}

			value = Resources.ResourceManager.GetString(key);
			if (value != null)
			{
				return value;
			}

			Console.WriteLine(String.Format(Resources.CONSOLE_RESOURCE_STRING_ERROR, key));
			return String.Empty;
		}
		#endregion
	}
}
