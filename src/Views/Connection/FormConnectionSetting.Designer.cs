using System.ComponentModel;
using System.Windows.Forms;

namespace DlDesigner.Views.Connection
{
	public partial class FormConnectionSetting
	{
		private IContainer components;

		private RadioButton rdoUsb;

		private RadioButton rdoNetwork;

		private Panel pnlUsb;

		private Label lblUsbCom;

		private ComboBox cmbUsbCom;

		private Panel pnlNetwork;

		private ListBox lstNetwork;

		private Label lblName;

		private TextBox txtName;

		private Label lblAddress;

		private TextBox txtAddress;

		private Label lblPort;

		private TextBox txtPort;

		private Label lblDefaultPort;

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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormConnectionSetting));
			rdoUsb = new RadioButton();
			rdoNetwork = new RadioButton();
			pnlUsb = new Panel();
			lblUsbCom = new Label();
			cmbUsbCom = new ComboBox();
			pnlNetwork = new Panel();
			lstNetwork = new ListBox();
			lblName = new Label();
			txtName = new TextBox();
			lblAddress = new Label();
			txtAddress = new TextBox();
			lblPort = new Label();
			txtPort = new TextBox();
			lblDefaultPort = new Label();
			Panel panel = new Panel();
			Button button = new Button();
			Button button2 = new Button();
			Panel panel2 = new Panel();
			Button button3 = new Button();
			Button button4 = new Button();
			panel.SuspendLayout();
			pnlUsb.SuspendLayout();
			pnlNetwork.SuspendLayout();
			panel2.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(panel, "pnlType");
			panel.Controls.Add(rdoNetwork);
			panel.Controls.Add(rdoUsb);
			panel.Name = "pnlType";
			componentResourceManager.ApplyResources(rdoUsb, "rdoUsb");
			rdoUsb.Name = "rdoUsb";
			rdoUsb.CheckedChanged += rdoUsb_CheckedChanged;
			componentResourceManager.ApplyResources(rdoNetwork, "rdoNetwork");
			rdoNetwork.Name = "rdoNetwork";
			componentResourceManager.ApplyResources(pnlUsb, "pnlUsb");
			pnlUsb.Controls.Add(cmbUsbCom);
			pnlUsb.Controls.Add(lblUsbCom);
			pnlUsb.Name = "pnlUsb";
			componentResourceManager.ApplyResources(lblUsbCom, "lblUsbCom");
			lblUsbCom.Name = "lblUsbCom";
			componentResourceManager.ApplyResources(cmbUsbCom, "cmbUsbCom");
			cmbUsbCom.DisplayMember = "Name";
			cmbUsbCom.FormattingEnabled = true;
			cmbUsbCom.Name = "cmbUsbCom";
			componentResourceManager.ApplyResources(pnlNetwork, "pnlNetwork");
			pnlNetwork.Controls.Add(lblDefaultPort);
			pnlNetwork.Controls.Add(txtPort);
			pnlNetwork.Controls.Add(lblPort);
			pnlNetwork.Controls.Add(button4);
			pnlNetwork.Controls.Add(button3);
			pnlNetwork.Controls.Add(txtAddress);
			pnlNetwork.Controls.Add(lblAddress);
			pnlNetwork.Controls.Add(txtName);
			pnlNetwork.Controls.Add(lblName);
			pnlNetwork.Controls.Add(lstNetwork);
			pnlNetwork.Name = "pnlNetwork";
			componentResourceManager.ApplyResources(lstNetwork, "lstNetwork");
			lstNetwork.FormattingEnabled = true;
			lstNetwork.Name = "lstNetwork";
			lstNetwork.Format += lstNetwork_Format;
			componentResourceManager.ApplyResources(lblName, "lblName");
			lblName.Name = "lblName";
			componentResourceManager.ApplyResources(txtName, "txtName");
			txtName.Name = "txtName";
			componentResourceManager.ApplyResources(lblAddress, "lblAddress");
			lblAddress.Name = "lblAddress";
			componentResourceManager.ApplyResources(txtAddress, "txtAddress");
			txtAddress.Name = "txtAddress";
			componentResourceManager.ApplyResources(button3, "btnAdd");
			button3.Name = "btnAdd";
			button3.UseVisualStyleBackColor = true;
			button3.Click += btnAdd_Click;
			componentResourceManager.ApplyResources(button4, "btnRemove");
			button4.Name = "btnRemove";
			button4.UseVisualStyleBackColor = true;
			button4.Click += btnRemove_Click;
			componentResourceManager.ApplyResources(lblPort, "lblPort");
			lblPort.Name = "lblPort";
			componentResourceManager.ApplyResources(txtPort, "txtPort");
			txtPort.Name = "txtPort";
			componentResourceManager.ApplyResources(lblDefaultPort, "lblDefaultPort");
			lblDefaultPort.Name = "lblDefaultPort";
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
			Controls.Add(pnlNetwork);
			Controls.Add(pnlUsb);
			Controls.Add(panel);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FormConnectionSetting";
			panel.ResumeLayout(false);
			panel.PerformLayout();
			pnlUsb.ResumeLayout(false);
			pnlUsb.PerformLayout();
			pnlNetwork.ResumeLayout(false);
			pnlNetwork.PerformLayout();
			panel2.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
