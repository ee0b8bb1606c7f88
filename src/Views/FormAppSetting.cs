/*
 * Reads, saves and applies the designer's UI language, and offers a dialog for choosing it from
 * two listed languages. The stored code comes from the config key "Designer.Language"; if none is
 * stored, the current UI culture's two-letter name is used when listed, else English.
 * SetCurrentThreadCulture turns that code into the thread's culture, and the dialog's OK button
 * writes the chosen code back.
 */
using DlDesigner.Lib;
using DlDesigner.Model;
using DlDesigner.Properties;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DlDesigner.Views
{
	public partial class FormAppSetting : Form
	{
		public static readonly string APP_LANGUAGE_CODE_EN = "en";

		public static readonly string APP_LANGUAGE_CODE_JA = "ja";

		public static readonly CodeName[] APP_LANGUAGE_LIST = new CodeName[]
		{
			new CodeName(APP_LANGUAGE_CODE_EN, "English"),
			new CodeName(APP_LANGUAGE_CODE_JA, "日本語")
		};

		public static string APP_LANGUAGE
		{
			get
			{
				string language = ConfigFile.Read<string>("Designer.Language", "");
				if (string.IsNullOrEmpty(language))
				{
					language = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
					// For example, a German UI culture gives "de", which is not listed, so the
					// result becomes "en".
					if (APP_LANGUAGE_LIST.Count((CodeName cn) => cn.Code == language) == 0)
					{
						language = FormAppSetting.APP_LANGUAGE_CODE_EN;
					}
				}
				return language;
			}
			set
			{
				// A null is stored as "", which the getter treats as unset and falls back again.
				ConfigFile.Write<string>("Designer.Language", value ?? "");
			}
		}

		public static void SetCurrentThreadCulture()
		{
			CultureInfo culture = new CultureInfo(FormAppSetting.APP_LANGUAGE);
			Thread.CurrentThread.CurrentCulture = culture;
			Thread.CurrentThread.CurrentUICulture = culture;
		}

		public FormAppSetting()
		{
			InitializeComponent();
			cmbLanguage.DataSource = APP_LANGUAGE_LIST;
			// If the resolved code is not in the list, no item is selected.
			cmbLanguage.SelectedValue = APP_LANGUAGE_LIST.FirstOrDefault((CodeName cn) => cn.Code == FormAppSetting.APP_LANGUAGE)?.Code;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// With nothing selected this is null and clears the stored setting.
			APP_LANGUAGE = (cmbLanguage.SelectedValue as string);
			Util.ShowConfirmation(Resources.ConfirmationMessage_LanguageSetting, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
			Close();
		}
	}
}
