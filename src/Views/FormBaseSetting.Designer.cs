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
			Panel panel = new Panel();
			Label label = new Label();
			Panel panel2 = new Panel();
			Button button = new Button();
			Button button2 = new Button();
			panel.SuspendLayout();
			panel2.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(panel, "pnlBasePath");
			panel.Controls.Add(txtBasePath);
			panel.Controls.Add(label);
			panel.Name = "pnlBasePath";
			componentResourceManager.ApplyResources(txtBasePath, "txtBasePath");
			txtBasePath.Name = "txtBasePath";
			componentResourceManager.ApplyResources(label, "lblBasePath");
			label.Name = "lblBasePath";
			componentResourceManager.ApplyResources(panel2, "pnlButton");
			panel2.Controls.Add(button);
			panel2.Controls.Add(button2);
			panel2.Name = "pnlButton";
			componentResourceManager.ApplyResources(button, "btnRegister");
			button.Name = "btnRegister";
			button.UseVisualStyleBackColor = true;
			button.Click += btnRegister_Click;
			componentResourceManager.ApplyResources(button2, "btnSelectFolder");
			button2.Name = "btnSelectFolder";
			button2.UseVisualStyleBackColor = true;
			button2.Click += btnSelectFolder_Click;
			componentResourceManager.ApplyResources(dialogSelectFolder, "dialogSelectFolder");
			base.AcceptButton = button;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ControlBox = false;
			Controls.Add(panel2);
			Controls.Add(panel);
			base.Name = "FormBaseSetting";
			panel.ResumeLayout(false);
			panel.PerformLayout();
			panel2.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
