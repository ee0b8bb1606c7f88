/*
 * Drives the settings dialogs through their click handlers. FormBaseSetting registers the folder
 * that holds the projects and copies a sample project into it. FormAppSetting stores a language
 * that takes effect only when SetCurrentThreadCulture runs. Both tests change static settings, so
 * they reset them first or restore them afterwards.
 */
using DlDesigner.Properties;
using DlDesigner.Views;
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DlDesigner.Tests
{
    /// <summary>
    /// The first start and the language setting.
    /// </summary>
    public class StartAndSettingsTests
    {
        [Fact]
        public void FirstStartRegistersTheBaseFolderAndCopiesTheSample()
        {
            string baseDir = Path.Combine(TestUtil.NewFolder(), "Projects");
            // PJ_BASE_DIR is static, so it is cleared here to show that a refused registration
            // leaves it empty.
            GlobalConstant.PJ_BASE_DIR = "";
            using (FormBaseSetting dlg = new FormBaseSetting())
            {
                TestUtil.Field<TextBox>(dlg, "txtBasePath").Text = "";
                // An empty path is refused: the dialog result is not OK.
                TestUtil.Click(dlg, "btnRegister_Click");
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("", GlobalConstant.PJ_BASE_DIR);
            }
            using (FormBaseSetting dlg = new FormBaseSetting())
            {
                // The Projects folder does not exist yet, and registering it creates it with the
                // HelloWorldProject sample inside.
                TestUtil.Field<TextBox>(dlg, "txtBasePath").Text = baseDir;
                TestUtil.Click(dlg, "btnRegister_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            Assert.Equal(baseDir, GlobalConstant.PJ_BASE_DIR);
            Assert.True(File.Exists(Path.Combine(baseDir, "HelloWorldProject", "HelloWorldProject.dlpj")));
            Assert.True(File.Exists(Path.Combine(baseDir, "HelloWorldProject", "Htxml", "Page_1.xml")));
            // Deletes the temporary parent folder, Projects included.
            Directory.Delete(Path.GetDirectoryName(baseDir), true);
        }

        [Fact]
        public void ChosenLanguageAppliesFromTheNextStart()
        {
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                using (FormAppSetting dlg = new FormAppSetting())
                {
                    TestUtil.Field<ComboBox>(dlg, "cmbLanguage").SelectedValue = FormAppSetting.APP_LANGUAGE_CODE_JA;
                    // Clicking OK shows exactly one message box, which is answered OK.
                    Assert.Single(TestUtil.AnswerDialogs(() => TestUtil.Click(dlg, "btnOK_Click")));
                }
                // Choosing a language leaves the running thread's culture unchanged.
                Assert.Equal(before, Thread.CurrentThread.CurrentUICulture);
                Assert.Equal("ja", FormAppSetting.APP_LANGUAGE);
                // Applies the stored language, so resource strings and newly built forms come out
                // in Japanese.
                FormAppSetting.SetCurrentThreadCulture();
                Assert.Equal("完了", Resources.CompleteMessage_Title);
                using (FormMain main = new FormMain())
                {
                    Assert.Equal("プロジェクト", ((MenuStrip)main.MainMenuStrip).Items[0].Text);
                }
            }
            finally
            {
                // Runs even when an assertion fails, because the language setting and the thread
                // culture outlast this test.
                FormAppSetting.APP_LANGUAGE = FormAppSetting.APP_LANGUAGE_CODE_EN;
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = before;
            }
        }
    }
}
