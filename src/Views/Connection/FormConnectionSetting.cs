/*
 * Loads the stored connection settings into the dialog, lets the user edit the list of network
 * targets in memory, and writes everything back only when OK passes all checks. The radio buttons
 * choose between USB and network, and the port is stored separately for the model given to the
 * constructor.
 */
using DlDesigner.Lib;
using DlDesigner.Model;
using DlDesigner.Properties;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DlDesigner.Views.Connection
{
	/// <summary>
	/// 接続設定画面です。USB の COM ポート、またはネットワークの接続先とポート番号を保存します。
	/// </summary>
	public partial class FormConnectionSetting : Form
	{
		/// <summary>
		/// Selects which model's stored port is shown and later saved.
		/// </summary>
		private PRJ_DEV_TYPE devType;

		public FormConnectionSetting(PRJ_DEV_TYPE devType)
		{
			InitializeComponent();
			this.devType = devType;
			cmbUsbCom.Items.AddRange(GlobalConstant.USB_COM_LIST.ToArray());
			// 一覧にないポート（擬似端末のパスなど）も入力できます。
			cmbUsbCom.Text = GlobalConstant.SELECTED_USB_COM;
			foreach (CodeName codename in GlobalConstant.NETWORK_LIST)
			{
				lstNetwork.Items.Add(codename);
			}
			// The saved target is matched by name. If no name matches, FirstOrDefault gives null
			// and nothing is selected.
			lstNetwork.SelectedItem = lstNetwork.Items.Cast<CodeName>().FirstOrDefault(cn => cn.Name == GlobalConstant.SELECTED_NETWORK);
			txtPort.Text = Convert.ToString(GlobalConstant.SELECTED_NETWORK_PORT(devType));
			lblDefaultPort.Text = string.Format(Resources.FormConnectionSetting_DefaultPortLabel, GlobalConstant.DEFAULT_NETWORK_PORT);
			rdoUsb.Checked = GlobalConstant.USE_USB_COM;
			rdoNetwork.Checked = !rdoUsb.Checked;
			// Assigning Checked the value it already has raises no CheckedChanged, so the handler
			// is called directly to enable the right panel from the start.
			rdoUsb_CheckedChanged(this, EventArgs.Empty);
		}

		private void rdoUsb_CheckedChanged(object sender, EventArgs e)
		{
			pnlUsb.Enabled = rdoUsb.Checked;
			pnlNetwork.Enabled = !rdoUsb.Checked;
		}

		private void lstNetwork_Format(object sender, ListControlConvertEventArgs e)
		{
			CodeName codename = (CodeName)e.ListItem;
			// Shows each target as "Name (Code)", where Code is the address, for example "A (x)".
			e.Value = string.Format("{0} ({1})", codename.Name, codename.Code);
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (!Util.checkNotEmpty(txtName.Text, lblName.Text) || !Util.checkNotEmpty(txtAddress.Text, lblAddress.Text))
			{
				return;
			}
			// Names must be unique, with an exact case-sensitive comparison, because the selected
			// target is saved and found again by name.
			if (lstNetwork.Items.Cast<CodeName>().Any(cn => cn.Name == txtName.Text))
			{
				Util.ShowError(Resources.FormNetworkList_Duplicated);
				return;
			}
			// Items.Add returns the new index, so the new target becomes the selection that OK
			// will save.
			lstNetwork.SelectedIndex = lstNetwork.Items.Add(new CodeName(txtAddress.Text, txtName.Text));
			txtName.Text = txtAddress.Text = string.Empty;
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (lstNetwork.SelectedItem != null)
			{
				lstNetwork.Items.Remove(lstNetwork.SelectedItem);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// In USB mode this can be null, and SELECTED_NETWORK then stores "".
			CodeName network = lstNetwork.SelectedItem as CodeName;
			if (rdoUsb.Checked)
			{
				if (!Util.checkNotEmpty(cmbUsbCom.Text, lblUsbCom.Text))
				{
					return;
				}
			}
			else if (network == null)
			{
				Util.ShowError(Resources.ErrorMessage_SelectConnectionAddress);
				return;
			}
			// The port is checked in both modes and saved for this model either way.
			// Convert.ToInt32 runs only after checkInteger has accepted the text.
			if (!Util.checkInteger(txtPort.Text, lblPort.Text))
			{
				return;
			}
			int port = Convert.ToInt32(txtPort.Text);
			// Valid TCP port numbers run from 1 to 65535. Both 0 and 70000 are refused here before
			// anything is saved.
			if (port < 1 || port > 65535)
			{
				Util.ShowError(Resources.ErrorMessage_OutOfRangePortNo);
				return;
			}
			// 一覧から選ばれた場合は、表示名ではなくポートのコードを保存します。
			CodeName usbCom = cmbUsbCom.SelectedItem as CodeName;
			// If the text no longer matches the selected item's name because the user typed over
			// it, the typed text is saved as it is.
			GlobalConstant.SELECTED_USB_COM = (usbCom != null && usbCom.Name == cmbUsbCom.Text) ? usbCom.Code : cmbUsbCom.Text;
			GlobalConstant.NETWORK_LIST = lstNetwork.Items.Cast<CodeName>();
			GlobalConstant.SELECTED_NETWORK = network?.Name;
			GlobalConstant.SET_SELECTED_NETWORK_PORT(devType, port);
			GlobalConstant.USE_USB_COM = rdoUsb.Checked;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
