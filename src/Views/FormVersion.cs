/*
 * Version dialog that formats the executing assembly's version number into its label.
 */
using DlDesigner.Properties;
using System.Reflection;
using System.Windows.Forms;

namespace DlDesigner.Views
{
	/// <summary>
	/// バージョン情報画面です。
	/// </summary>
	public partial class FormVersion : Form
	{
		public FormVersion()
		{
			InitializeComponent();
			lblVersion.Text = string.Format(Resources.FormVersion_VersionLabel, Assembly.GetExecutingAssembly().GetName().Version);
		}
	}
}
