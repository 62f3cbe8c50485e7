using System;

namespace DataBackupUtility
{
	/// <summary>
	/// One BVM location, as read from its .bvm file.
	/// </summary>
	public class BVMFile
	{
		#region Properties
		public string LocationName { get; set; }
		/// <summary>
		/// The full path of the .bvm file.
		/// </summary>
		public string FilePath { get; set; }
		public Version Version { get; set; }
		public bool IsSQLLocation { get; set; }
		public int LocationID { get; set; }
		public string SQLServer { get; set; }
		public int TCPPort { get; set; }
		#endregion

		public override string ToString()
		{
			return LocationName;
		}
	}
}
