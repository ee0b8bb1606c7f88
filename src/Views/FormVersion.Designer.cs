using System.ComponentModel;
using System.Windows.Forms;

namespace DlDesigner.Views
{
	public partial class FormVersion
	{
		private IContainer components;

		private Label lblVersion;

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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormVersion));
			lblVersion = new Label();
			Label lblProductName = new Label();
			Panel pnlButton = new Panel();
			Button btnOK = new Button();
			pnlButton.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(pnlButton, "pnlButton");
			pnlButton.Controls.Add(btnOK);
			pnlButton.Name = "pnlButton";
			componentResourceManager.ApplyResources(btnOK, "btnOK");
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Name = "btnOK";
			btnOK.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(lblProductName, "lblProductName");
			lblProductName.Name = "lblProductName";
			componentResourceManager.ApplyResources(lblVersion, "lblVersion");
			lblVersion.Name = "lblVersion";
			base.AcceptButton = btnOK;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = btnOK;
			base.ControlBox = false;
			Controls.Add(lblVersion);
			Controls.Add(lblProductName);
			Controls.Add(pnlButton);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FormVersion";
			base.ShowInTaskbar = false;
			pnlButton.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
