using System.Reflection;
using System.Windows.Forms;

namespace DataBackupUtility
{
	/// <summary>
	/// Shows the logo, the program's name and its version.
	/// </summary>
	public partial class AboutBox : Form
	{
		#region Constructor
		public AboutBox()
		{
			InitializeComponent();
			AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
			labelProductName.Text = assemblyName.Name;
			// ToString(3) gives major.minor.build, as in the title bar.
			labelVersion.Text = assemblyName.Version.ToString(3);
		}
		#endregion
	}
}
