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
			Panel pnlLogin = new Panel();
			Label lblPassword = new Label();
			Panel pnlButton = new Panel();
			Button btnCancel = new Button();
			Button btnOK = new Button();
			pnlLogin.SuspendLayout();
			pnlButton.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(pnlLogin, "pnlLogin");
			pnlLogin.Controls.Add(txtPassword);
			pnlLogin.Controls.Add(lblPassword);
			pnlLogin.Controls.Add(txtLoginId);
			pnlLogin.Controls.Add(lblLoginId);
			pnlLogin.Name = "pnlLogin";
			componentResourceManager.ApplyResources(lblLoginId, "lblLoginId");
			lblLoginId.Name = "lblLoginId";
			componentResourceManager.ApplyResources(txtLoginId, "txtLoginId");
			txtLoginId.Name = "txtLoginId";
			componentResourceManager.ApplyResources(lblPassword, "lblPassword");
			lblPassword.Name = "lblPassword";
			componentResourceManager.ApplyResources(txtPassword, "txtPassword");
			txtPassword.Name = "txtPassword";
			txtPassword.UseSystemPasswordChar = true;
			componentResourceManager.ApplyResources(pnlButton, "pnlButton");
			pnlButton.Controls.Add(btnCancel);
			pnlButton.Controls.Add(btnOK);
			pnlButton.Name = "pnlButton";
			componentResourceManager.ApplyResources(btnCancel, "btnCancel");
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Name = "btnCancel";
			btnCancel.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(btnOK, "btnOK");
			btnOK.Name = "btnOK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;
			base.AcceptButton = btnOK;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = btnCancel;
			base.ControlBox = false;
			Controls.Add(pnlButton);
			Controls.Add(pnlLogin);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FormLogin";
			pnlLogin.ResumeLayout(false);
			pnlLogin.PerformLayout();
			pnlButton.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
