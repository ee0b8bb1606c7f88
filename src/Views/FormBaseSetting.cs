/*
 * Lets the user pick a project base folder, prefilled with the initial base directory, and browse
 * for it with a folder dialog. Registering creates the folder if needed, copies the sample project
 * into it, copies the image folder to two places, and records the folder as the project base.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.IO;
using System.Windows.Forms;

namespace DlDesigner.Views
{
	public partial class FormBaseSetting : Form
	{
		public FormBaseSetting()
		{
			InitializeComponent();
			txtBasePath.Text = GlobalConstant.INIT_PJ_BASE_DIR;
		}

		private void btnSelectFolder_Click(object sender, EventArgs e)
		{
			dialogSelectFolder.SelectedPath = txtBasePath.Text;
			if (dialogSelectFolder.ShowDialog() == DialogResult.OK)
			{
				txtBasePath.Text = dialogSelectFolder.SelectedPath;
			}
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			string basePath = txtBasePath.Text;
			try
			{
				// An empty path skips everything; the form still closes without an OK result.
				if (!string.IsNullOrEmpty(basePath))
				{
					DirectoryInfo directoryInfo = new DirectoryInfo(basePath);
					if (!directoryInfo.Exists)
					{
						directoryInfo.Create();
					}
					string sourceDirectory = Path.Combine(GlobalConstant.CONF_DIR, "HelloWorldProject");
					string targetDirectory = Path.Combine(basePath, "HelloWorldProject");
					// Passing true overwrites files that already exist in the target.
					FileSystem.CopyDirectory(sourceDirectory, targetDirectory, true);
					string imageSourceDirectory = Path.Combine(GlobalConstant.CONF_DIR, "images");
					string imageTargetDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "SampleVendor");
					FileSystem.CopyDirectory(imageSourceDirectory, imageTargetDirectory, true);
					// The same images are also copied under the config folder's Parts directory.
					imageTargetDirectory = Path.Combine(GlobalConstant.CONF_DIR, "Parts");
					FileSystem.CopyDirectory(imageSourceDirectory, imageTargetDirectory, true);
					GlobalConstant.PJ_BASE_DIR = directoryInfo.FullName;
					base.DialogResult = DialogResult.OK;
				}
			}
			finally
			{
				// Runs even when creating or copying throws, so the form closes without the OK
				// result and the exception still propagates.
				Close();
			}
		}
	}
}
