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
			Panel panel = new Panel();
			Button button = new Button();
			Button button2 = new Button();
			panel.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(panel, "pnlButton");
			panel.Controls.Add(button);
			panel.Controls.Add(button2);
			panel.Name = "pnlButton";
			componentResourceManager.ApplyResources(button, "btnCancel");
			button.DialogResult = DialogResult.Cancel;
			button.Name = "btnCancel";
			button.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(button2, "btnOK");
			button2.Name = "btnOK";
			button2.UseVisualStyleBackColor = true;
			button2.Click += btnOK_Click;
			componentResourceManager.ApplyResources(cmbLanguage, "cmbLanguage");
			cmbLanguage.DisplayMember = "Name";
			cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbLanguage.FormattingEnabled = true;
			cmbLanguage.Name = "cmbLanguage";
			cmbLanguage.ValueMember = "Code";
			componentResourceManager.ApplyResources(lblLanguage, "lblLanguage");
			lblLanguage.Name = "lblLanguage";
			base.AcceptButton = button2;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = button;
			base.ControlBox = false;
			Controls.Add(cmbLanguage);
			Controls.Add(lblLanguage);
			Controls.Add(panel);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FormAppSetting";
			panel.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
