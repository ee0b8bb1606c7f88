/*
 * Starts the designer. It sets the thread culture and the WinForms rendering defaults, requires a
 * project save folder before the main window can open, and closes the application without opening
 * FormMain if the user cancels that setup dialog.
 */
using DlDesigner.Lib;
using DlDesigner.Properties;
using DlDesigner.Views;
using System;
using System.Windows.Forms;

namespace DlDesigner
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            FormAppSetting.SetCurrentThreadCulture();
            Application.EnableVisualStyles();
            // Must run before any window is created, so it stays ahead of the setup dialog and
            // FormMain.
            Application.SetCompatibleTextRenderingDefault(false);
            // 初回起動時、またはプロジェクト保存フォルダが未登録の場合は登録画面を表示します。
            if (GlobalConstant.PRJ_IS_FIST_START || string.IsNullOrEmpty(GlobalConstant.PJ_BASE_DIR))
            {
                using (FormBaseSetting dlg = new FormBaseSetting())
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        // Returning here ends Main, so the application exits without a project
                        // folder and asks again on the next start.
                        Util.ShowError(Resources.ErrorMessage_NotSetProjectSaveDir, true);
                        return;
                    }
                }
            }
            Application.Run(new FormMain());
        }
    }
}
