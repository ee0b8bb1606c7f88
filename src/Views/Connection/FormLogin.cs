/*
 * Login dialog that fills in the saved login ID, requires an ID when OK is pressed, and stores the
 * ID together with the password, which may be empty.
 */
using DlDesigner.Lib;
using System;
using System.Windows.Forms;

namespace DlDesigner.Views.Connection
{
	/// <summary>
	/// 機器へのログイン画面です。入力したログインIDとパスワードを保存します。
	/// </summary>
	public partial class FormLogin : Form
	{
		public FormLogin()
		{
			InitializeComponent();
			txtLoginId.Text = GlobalConstant.SERV_LOGIN_ID;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!Util.checkNotEmpty(txtLoginId.Text, lblLoginId.Text))
			{
				return;
			}
			GlobalConstant.SERV_LOGIN_ID = txtLoginId.Text;
			GlobalConstant.SERV_PASSWORD = txtPassword.Text;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
