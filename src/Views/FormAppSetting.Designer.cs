using System.ComponentModel;
using System.Windows.Forms;

namespace DlDesigner.Views
{
	public partial class FormAppSetting
	{
		private IContainer components;

		private ComboBox cmbLanguage;

		private Label lblLanguage;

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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormAppSetting));
			cmbLanguage = new ComboBox();
			lblLanguage = new Label();
			Panel pnlButton = new Panel();
			Button btnCancel = new Button();
			Button btnOK = new Button();
			pnlButton.SuspendLayout();
			SuspendLayout();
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
			componentResourceManager.ApplyResources(cmbLanguage, "cmbLanguage");
			cmbLanguage.DisplayMember = "Name";
			cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbLanguage.FormattingEnabled = true;
			cmbLanguage.Name = "cmbLanguage";
			cmbLanguage.ValueMember = "Code";
			componentResourceManager.ApplyResources(lblLanguage, "lblLanguage");
			lblLanguage.Name = "lblLanguage";
			base.AcceptButton = btnOK;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = btnCancel;
			base.ControlBox = false;
			Controls.Add(cmbLanguage);
			Controls.Add(lblLanguage);
			Controls.Add(pnlButton);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FormAppSetting";
			pnlButton.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
