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
			Panel pnlType = new Panel();
			Button btnCancel = new Button();
			Button btnOK = new Button();
			Panel pnlButton = new Panel();
			Button btnAdd = new Button();
			Button btnRemove = new Button();
			pnlType.SuspendLayout();
			pnlUsb.SuspendLayout();
			pnlNetwork.SuspendLayout();
			pnlButton.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(pnlType, "pnlType");
			pnlType.Controls.Add(rdoNetwork);
			pnlType.Controls.Add(rdoUsb);
			pnlType.Name = "pnlType";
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
			pnlNetwork.Controls.Add(btnRemove);
			pnlNetwork.Controls.Add(btnAdd);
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
			componentResourceManager.ApplyResources(btnAdd, "btnAdd");
			btnAdd.Name = "btnAdd";
			btnAdd.UseVisualStyleBackColor = true;
			btnAdd.Click += btnAdd_Click;
			componentResourceManager.ApplyResources(btnRemove, "btnRemove");
			btnRemove.Name = "btnRemove";
			btnRemove.UseVisualStyleBackColor = true;
			btnRemove.Click += btnRemove_Click;
			componentResourceManager.ApplyResources(lblPort, "lblPort");
			lblPort.Name = "lblPort";
			componentResourceManager.ApplyResources(txtPort, "txtPort");
			txtPort.Name = "txtPort";
			componentResourceManager.ApplyResources(lblDefaultPort, "lblDefaultPort");
			lblDefaultPort.Name = "lblDefaultPort";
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
			Controls.Add(pnlNetwork);
			Controls.Add(pnlUsb);
			Controls.Add(pnlType);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FormConnectionSetting";
			pnlType.ResumeLayout(false);
			pnlType.PerformLayout();
			pnlUsb.ResumeLayout(false);
			pnlUsb.PerformLayout();
			pnlNetwork.ResumeLayout(false);
			pnlNetwork.PerformLayout();
			pnlButton.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
