using System.ComponentModel;
using System.Windows.Forms;

namespace DlDesigner.Views
{
	public partial class FormBaseSetting
	{
		private IContainer components;

		private TextBox txtBasePath;

		private FolderBrowserDialog dialogSelectFolder;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormBaseSetting));
			txtBasePath = new TextBox();
			dialogSelectFolder = new FolderBrowserDialog();
			Panel pnlBasePath = new Panel();
			Label lblBasePath = new Label();
			Panel pnlButton = new Panel();
			Button btnRegister = new Button();
			Button btnSelectFolder = new Button();
			pnlBasePath.SuspendLayout();
			pnlButton.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(pnlBasePath, "pnlBasePath");
			pnlBasePath.Controls.Add(txtBasePath);
			pnlBasePath.Controls.Add(lblBasePath);
			pnlBasePath.Name = "pnlBasePath";
			componentResourceManager.ApplyResources(txtBasePath, "txtBasePath");
			txtBasePath.Name = "txtBasePath";
			componentResourceManager.ApplyResources(lblBasePath, "lblBasePath");
			lblBasePath.Name = "lblBasePath";
			componentResourceManager.ApplyResources(pnlButton, "pnlButton");
			pnlButton.Controls.Add(btnRegister);
			pnlButton.Controls.Add(btnSelectFolder);
			pnlButton.Name = "pnlButton";
			componentResourceManager.ApplyResources(btnRegister, "btnRegister");
			btnRegister.Name = "btnRegister";
			btnRegister.UseVisualStyleBackColor = true;
			btnRegister.Click += btnRegister_Click;
			componentResourceManager.ApplyResources(btnSelectFolder, "btnSelectFolder");
			btnSelectFolder.Name = "btnSelectFolder";
			btnSelectFolder.UseVisualStyleBackColor = true;
			btnSelectFolder.Click += btnSelectFolder_Click;
			componentResourceManager.ApplyResources(dialogSelectFolder, "dialogSelectFolder");
			base.AcceptButton = btnRegister;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ControlBox = false;
			Controls.Add(pnlButton);
			Controls.Add(pnlBasePath);
			base.Name = "FormBaseSetting";
			pnlBasePath.ResumeLayout(false);
			pnlBasePath.PerformLayout();
			pnlButton.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
