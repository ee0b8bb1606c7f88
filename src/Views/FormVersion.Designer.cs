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
			Label label = new Label();
			Panel panel = new Panel();
			Button button = new Button();
			panel.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(panel, "pnlButton");
			panel.Controls.Add(button);
			panel.Name = "pnlButton";
			componentResourceManager.ApplyResources(button, "btnOK");
			button.DialogResult = DialogResult.OK;
			button.Name = "btnOK";
			button.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(label, "lblProductName");
			label.Name = "lblProductName";
			componentResourceManager.ApplyResources(lblVersion, "lblVersion");
			lblVersion.Name = "lblVersion";
			base.AcceptButton = button;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = button;
			base.ControlBox = false;
			Controls.Add(lblVersion);
			Controls.Add(label);
			Controls.Add(panel);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FormVersion";
			base.ShowInTaskbar = false;
			panel.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
