using System.ComponentModel;
using System.Windows.Forms;

namespace DlDesigner.Views.Connection
{
	public partial class FormLogin
	{
		private IContainer components;

		private TextBox txtLoginId;

		private TextBox txtPassword;

		private Label lblLoginId;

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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormLogin));
			txtLoginId = new TextBox();
			txtPassword = new TextBox();
			lblLoginId = new Label();
			Panel panel = new Panel();
			Label label = new Label();
			Panel panel2 = new Panel();
			Button button = new Button();
			Button button2 = new Button();
			panel.SuspendLayout();
			panel2.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(panel, "pnlLogin");
			panel.Controls.Add(txtPassword);
			panel.Controls.Add(label);
			panel.Controls.Add(txtLoginId);
			panel.Controls.Add(lblLoginId);
			panel.Name = "pnlLogin";
			componentResourceManager.ApplyResources(lblLoginId, "lblLoginId");
			lblLoginId.Name = "lblLoginId";
			componentResourceManager.ApplyResources(txtLoginId, "txtLoginId");
			txtLoginId.Name = "txtLoginId";
			componentResourceManager.ApplyResources(label, "lblPassword");
			label.Name = "lblPassword";
			componentResourceManager.ApplyResources(txtPassword, "txtPassword");
			txtPassword.Name = "txtPassword";
			txtPassword.UseSystemPasswordChar = true;
			componentResourceManager.ApplyResources(panel2, "pnlButton");
			panel2.Controls.Add(button);
			panel2.Controls.Add(button2);
			panel2.Name = "pnlButton";
			componentResourceManager.ApplyResources(button, "btnCancel");
			button.DialogResult = DialogResult.Cancel;
			button.Name = "btnCancel";
			button.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(button2, "btnOK");
			button2.Name = "btnOK";
			button2.UseVisualStyleBackColor = true;
			button2.Click += btnOK_Click;
			base.AcceptButton = button2;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = button;
			base.ControlBox = false;
			Controls.Add(panel2);
			Controls.Add(panel);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FormLogin";
			panel.ResumeLayout(false);
			panel.PerformLayout();
			panel2.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
