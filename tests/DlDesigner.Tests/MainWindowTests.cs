/*
 * Runs the main window's private handlers on a copy of the sample HelloWorld project placed in a
 * fresh folder, and answers every dialog through TestUtil.AnswerDialogs. Each test checks both the
 * controls on screen and the files written to disk. The constructor copies the project, points the
 * project base folder at the copy's parent and shows the window. Dispose releases the open
 * project, the window and the folder. The helper properties re-read the window's private fields on
 * every access, so they always reflect the current project, page, parts and property rows. Some
 * tests load the generated pages in a browser or send them to the Python device script.
 */
using DlDesigner.Control;
using DlDesigner.Model;
using DlDesigner.Model.Parts;
using DlDesigner.Properties;
using DlDesigner.Views;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DlDesigner.Tests
{
    /// <summary>
    /// The editing work as the main window runs it: its menu and button handlers on a copy of
    /// the sample project.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, so projects created or saved by one test never
        /// meet another's.
        /// </summary>
        private readonly string baseDir = TestUtil.NewFolder();
        private readonly string sample;
        private readonly FormMain main = new FormMain();

        public MainWindowTests()
        {
            // Copies the whole sample project folder, including its page files, so saves change
            // only the copy.
            FileSystem.CopyDirectory(Path.Combine(GlobalConstant.CONF_DIR, "HelloWorldProject"), Path.Combine(baseDir, "HelloWorldProject"));
            sample = Path.Combine(baseDir, "HelloWorldProject", "HelloWorldProject.dlpj");
            // New projects and Save As write their folders under this base folder.
            GlobalConstant.PJ_BASE_DIR = baseDir;
            GlobalConstant.PRJ_IS_FIST_START = true;
            // Shown as the program shows it, so that its controls are created.
            main.Show();
        }

        public void Dispose()
        {
            // The work folder of the open project goes with its control.
            project?.Dispose();
            main.Dispose();
            Directory.Delete(baseDir, true);
        }

        private T mainField<T>(string name) => TestUtil.Field<T>(main, name);
        private ProjectControl project => mainField<ProjectControl>("nowEditProject");
        private PageControl page => mainField<PageControl>("nowEditPage");
        /// <summary>
        /// The cast expects only PageControl children in the page list panel.
        /// </summary>
        private List<PageControl> pages => mainField<Panel>("pnlPageList").Controls.Cast<PageControl>().ToList();
        /// <summary>
        /// Reads the drawing panel of the current page, so it fails while no page is current.
        /// </summary>
        private List<PartsControl> parts => page.pnlDraw.Controls.Cast<PartsControl>().ToList();
        private List<PropertyContainer> pageRows => mainField<Panel>("pnlPageProp").Controls.Cast<PropertyContainer>().ToList();
        private List<PropertyContainer> partsRows => mainField<Panel>("pnlPartsProp").Controls.Cast<PropertyContainer>().ToList();

        /// <summary>
        /// Invokes a handler by name and returns what was shown. answer is given to each dialog,
        /// and fill receives each form opened.
        /// </summary>
        private List<string> run(string handler, DialogResult answer = DialogResult.OK, Action<Form> fill = null)
        {
            return TestUtil.AnswerDialogs(() => TestUtil.Click(main, handler), answer, fill);
        }

        /// <summary>
        /// The handler's return value is caught in the closure because AnswerDialogs returns only
        /// the messages, which are dropped here.
        /// </summary>
        private bool open(string path)
        {
            bool result = false;
            TestUtil.AnswerDialogs(() => result = (bool)TestUtil.Call(main, "openProject", path));
            return result;
        }

        private void openSamplePage()
        {
            Assert.True(open(sample));
            // Makes the first page current, so the parts and property-row helpers refer to it.
            TestUtil.Call(main, "setPage", pages[0]);
        }

        private void select(params PartsControl[] selection)
        {
            // The selection list is passed as the event sender, as the page control raises it.
            TestUtil.Call(main, "pageCtrl_selectParts", selection.ToList(), EventArgs.Empty);
        }

        /// <summary>
        /// Types into a property row and leaves it, as the user does; returns the messages shown.
        /// </summary>
        private static List<string> edit(PropertyContainer row, string text)
        {
            TestUtil.Field<TextBox>(row, "txtValue").Text = text;
            return TestUtil.AnswerDialogs(() =>
            {
                CancelEventArgs e = new CancelEventArgs();
                TestUtil.Call(row, "OnValidating", e);
                if (!e.Cancel)
                {
                    TestUtil.Call(row, "OnValidated", EventArgs.Empty);
                }
            });
        }

        private static PropertyContainer row(List<PropertyContainer> rows, string name)
        {
            // Finds the row by its label text; First throws if no row has that label.
            return rows.First(r => TestUtil.Field<Label>(r, "lblName").Text == name);
        }

        private static void menu(PartsControl partsCtrl, string text)
        {
            // Runs the context menu item whose text matches, as a user click would.
            partsCtrl.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }

        [Fact]
        public void OpenShowsThePagesAndPartsOfTheProject()
        {
            openSamplePage();
            Assert.Equal("HelloWorldProject", project.myProjectProperty.ProjectId);
            Assert.Equal(Path.GetDirectoryName(sample), project.myProjectProperty.ProjectPath);
            Assert.Equal(sample, GlobalConstant.LAST_PROJECT);
            // Both sides are sorted, so the check does not depend on the order of the controls.
            Assert.Equal(new[] { "Button", "Lamp", "Label" }.OrderBy(k => k), parts.Select(p => p.myPartsProperty.key).OrderBy(k => k));
            Assert.Equal(string.Format(Resources.PageProp_Title, "Hello World"), main.Text);
        }

        [Fact]
        public void OldProjectFormatOpensAndNewerVersionIsRefused()
        {
            string old = Path.Combine(baseDir, "HelloWorldProject", "Old.dlpj");
            // An old-format file has no version or device type, and it opens with version 1 and
            // device type N.
            File.WriteAllText(old, "<?xml version=\"1.0\"?><ProjectProperty><ProjectId>Old</ProjectId><ProjectName>Old one</ProjectName></ProjectProperty>");
            Assert.True(open(old));
            Assert.Equal("Old one", project.myProjectProperty.ProjectName);
            Assert.Equal(1, project.myProjectProperty.PrjVer);
            Assert.Equal(PRJ_DEV_TYPE.PRJ_DEV_TYPE_N, project.myProjectProperty.DevType);

            // Raising the version to 2 makes the sample newer than the program, so opening it is
            // refused with the latest-version message and the project already open, "Old", stays.
            File.WriteAllText(sample, File.ReadAllText(sample).Replace("<PrjVer>1</PrjVer>", "<PrjVer>2</PrjVer>"));
            List<string> shown = null;
            shown = TestUtil.AnswerDialogs(() => Assert.False((bool)TestUtil.Call(main, "openProject", sample)));
            Assert.Equal(new[] { Resources.ErrorMessage_Use_Latest_Ver }, shown);
            Assert.Equal("Old", project.myProjectProperty.ProjectId);
        }

        [Fact]
        public void NewProjectChecksIdAndFolderThenCreatesIt()
        {
            // Builds a callback that fills the project setting form; devType is the combo index,
            // and index 2 is used as device type G below.
            Action<Form> fill(string id, int devType) => form =>
            {
                TestUtil.Field<TextBox>(form, "txtProjectId").Text = id;
                TestUtil.Field<ComboBox>(form, "cmbDevType").SelectedIndex = devType;
                TestUtil.Click(form, "btnRegister_Click");
            };
            // With Cancel answered, the list holds the form's name followed by the validation
            // message, and none of these refused inputs creates a project.
            Assert.Equal(new[] { "FormProjectSetting", string.Format(Resources.ErrorMessage_Empty, "Project ID") },
                run("menuProjectCreate_Click", DialogResult.Cancel, fill("", 1)));
            // An ID made of Japanese characters is refused as holding invalid characters.
            Assert.Equal(string.Format(Resources.ErrorMessage_InvalidChars, "Project ID"), run("menuProjectCreate_Click", DialogResult.Cancel, fill("プロジェクト", 1))[1]);
            // The copied sample already occupies this folder under the base folder.
            Assert.Equal(string.Format(Resources.ErrorMessage_ExistAlready, "Project folder"), run("menuProjectCreate_Click", DialogResult.Cancel, fill("HelloWorldProject", 1))[1]);
            // Index 0 selects no device type and is refused.
            Assert.Equal(string.Format(Resources.ErrorMessage_NotSelected, "Device type"), run("menuProjectCreate_Click", DialogResult.Cancel, fill("P2", 0))[1]);
            Assert.Null(project);

            // Valid input shows only the form. The project is created and the current device type
            // becomes G.
            Assert.Equal(new[] { "FormProjectSetting" }, run("menuProjectCreate_Click", DialogResult.Cancel, fill("P2", 2)));
            Assert.Equal("P2", project.myProjectProperty.ProjectId);
            Assert.Equal(PRJ_DEV_TYPE.PRJ_DEV_TYPE_G, GlobalConstant.DEV_TYPE);
            run("btnNewPage_Click");
            run("menuProjectSave_Click");
            // Saving writes the project file and each page's XML under Htxml in the new project's
            // folder.
            Assert.True(File.Exists(Path.Combine(baseDir, "P2", "P2.dlpj")));
            Assert.True(File.Exists(Path.Combine(baseDir, "P2", "Htxml", "Page_1.xml")));
        }

        [Fact]
        public void SaveKeepsChangesAndSaveAsWritesTheNewFolder()
        {
            openSamplePage();
            select(parts.First(p => p.myPartsProperty.key == "Lamp"));
            Assert.Empty(edit(row(partsRows, Resources.PartsProp_X_Coordinate), "300"));
            run("btnNewPage_Click");
            // The save handler reports completion with a single message.
            Assert.Equal(new[] { Resources.CompleteMessage_CompleteSave }, run("menuProjectSave_Click"));

            // Reopening from disk shows the added page and the Lamp at X 300, so both changes were
            // saved.
            Assert.True(open(sample));
            Assert.Equal(2, pages.Count);
            TestUtil.Call(main, "setPage", pages.First(p => p.myPageProperty.PageId == "Page_1"));
            Assert.Equal(300, parts.First(p => p.myPartsProperty.key == "Lamp").myPartsProperty.Xpos);

            run("menuProjectSaveAs_Click", DialogResult.Cancel, form =>
            {
                TestUtil.Field<TextBox>(form, "txtProjectId").Text = "Copy";
                TestUtil.Click(form, "btnRegister_Click");
            });
            Assert.True(File.Exists(Path.Combine(baseDir, "Copy", "Copy.dlpj")));
            // Save As writes both page files into the new folder and makes the copy the last
            // project.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(baseDir, "Copy", "Htxml"), "*.xml").Length);
            Assert.Equal(Path.Combine(baseDir, "Copy", "Copy.dlpj"), GlobalConstant.LAST_PROJECT);
        }

        [Fact]
        public void ProjectSettingsChangeNToGAfterConfirmationAndGStaysG()
        {
            openSamplePage();
            Action<Form> toG = form =>
            {
                TestUtil.Field<TextBox>(form, "txtProjectName").Text = "Renamed";
                TestUtil.Field<ComboBox>(form, "cmbDevType").SelectedIndex = 2;
                TestUtil.Click(form, "btnRegister_Click");
            };
            // Answering Cancel to the device-type confirmation keeps the project on N.
            Assert.Equal(new[] { "FormProjectSetting", Resources.ConfirmationMessage_DevType }, run("menuProjectSetting_Click", DialogResult.Cancel, toG));
            Assert.Equal(PRJ_DEV_TYPE.PRJ_DEV_TYPE_N, project.myProjectProperty.DevType);
            // Answering OK switches the project and the global device type to G and also applies
            // the new name.
            run("menuProjectSetting_Click", DialogResult.OK, toG);
            Assert.Equal(PRJ_DEV_TYPE.PRJ_DEV_TYPE_G, project.myProjectProperty.DevType);
            Assert.Equal(PRJ_DEV_TYPE.PRJ_DEV_TYPE_G, GlobalConstant.DEV_TYPE);
            Assert.Equal("Renamed", project.myProjectProperty.ProjectName);
            // Once the project is G, the device type combo is disabled, so G cannot be changed
            // back.
            run("menuProjectSetting_Click", DialogResult.Cancel, form => Assert.False(TestUtil.Field<ComboBox>(form, "cmbDevType").Enabled));
        }

        [Fact]
        public void PagesAreAddedCopiedDeletedAndTheirPropertiesChecked()
        {
            openSamplePage();
            // Copying the first page makes the copy current as Page_2, with its three parts.
            Assert.Empty(TestUtil.AnswerDialogs(() => TestUtil.Call(main, "pageCtrl_copyPage", pages[0], EventArgs.Empty)));
            Assert.Equal("Page_2", page.myPageProperty.PageId);
            Assert.Equal(3, parts.Count);
            // After the delete, one page remains and no page is current.
            Assert.Empty(TestUtil.AnswerDialogs(() => TestUtil.Call(main, "pageCtrl_deletePage", page, EventArgs.Empty)));
            Assert.Single(pages);
            Assert.Null(page);

            run("btnNewPage_Click");
            Assert.Equal("Page_2", page.myPageProperty.PageId);
            Assert.Empty(parts);
            PropertyContainer id = row(pageRows, Resources.PageProp_ID);
            // "page_1" clashes with the existing "Page_1", so the duplicate check ignores case.
            Assert.Equal(new[] { Resources.ErrorMessage_DuplicatePageID }, edit(id, "page_1"));
            // A 20-character ID is over the maximum length.
            Assert.Equal(new[] { Resources.ErrorMessage_PageIDNumberOfCharsOverMax }, edit(id, new string('a', 20)));
            Assert.Equal(new[] { string.Format(Resources.ErrorMessage_InvalidChars, Resources.PageProp_ID) }, edit(id, "a/b"));
            Assert.Empty(edit(id, "Top"));
            Assert.Equal("Top", page.myPageProperty.PageId);
            // An update period of 50 ms is out of range.
            Assert.Equal(new[] { Resources.ErrorMessage_OutOfRangeUpdateCycle }, edit(row(pageRows, Resources.PageProp_UpdatePeriodMS), "50"));
            Assert.Empty(edit(row(pageRows, Resources.PageProp_Name), "Top page"));
            // A page name change is shown at once on that page's entry in the page list.
            Assert.Equal("Top page", pages.First(p => p.myPageProperty.PageId == "Top").Text);
        }

        [Fact]
        public void PaletteFiltersByTypeAndAClickPlacesThePart()
        {
            List<PartsControl> palette = mainField<List<PartsControl>>("partsList");
            // The palette holds one entry for each XML file in the Parts folder.
            Assert.Equal(Directory.GetFiles(Path.Combine(GlobalConstant.CONF_DIR, "Parts"), "*.xml").Length, palette.Count);
            // Finds the type filter as the first ComboBox among the children of the controls of
            // the palette panel's grandparent.
            ComboBox types = (ComboBox)mainField<Panel>("pnlPartsList").Parent.Parent.Controls.Cast<System.Windows.Forms.Control>()
                .SelectMany(c => c.Controls.Cast<System.Windows.Forms.Control>()).OfType<ComboBox>().First();
            types.SelectedValue = "Lamp";
            // Filtering on "Lamp" leaves two palette entries visible.
            Assert.Equal(2, mainField<Panel>("pnlPartsList").Controls.Count);

            openSamplePage();
            // Clicking the first visible entry places a Lamp on the page. The sample already has a
            // Lamp, so the new one gets instance number 2, and transaction marks the page as
            // changed.
            TestUtil.Call(main, "partsCtrl_Click", mainField<Panel>("pnlPartsList").Controls[0], EventArgs.Empty);
            Assert.Equal(4, parts.Count);
            PartsControl placed = mainField<PartsControl>("nowEditParts");
            Assert.Equal("Lamp", placed.myPartsProperty.key);
            Assert.Equal(2, placed.myPartsProperty.InstanceNo);
            Assert.True(page.transaction);
        }

        [Fact]
        public void EveryPaletteEntryIsPlacedSavedAndReopened()
        {
            openSamplePage();
            // Places every palette entry, and DoEvents handles pending window messages between
            // placements.
            foreach (PartsControl entry in mainField<List<PartsControl>>("partsList"))
            {
                Assert.Empty(TestUtil.AnswerDialogs(() => TestUtil.Call(main, "partsCtrl_Click", entry, EventArgs.Empty)));
                Application.DoEvents();
            }
            // A freshly placed two-channel lamp button starts with label size 3, centred text and
            // channel 2 for ON2.
            LampButtonProperty lampButton = parts.Select(p => p.myPartsProperty).OfType<LampButtonProperty>().First(p => !p.On1Only);
            Assert.Equal(3, lampButton.On1LabelSize);
            Assert.Equal("center", lampButton.On1TextAlign);
            Assert.Equal(2, lampButton.SetOn2TypCh.ChNo);
            string[] placed = parts.Select(p => p.myPartsProperty.getUniqueId()).OrderBy(k => k).ToArray();
            // The three sample parts plus the 17 palette entries make 20.
            Assert.Equal(20, placed.Length);
            run("menuProjectSave_Click");
            Assert.True(open(sample));
            TestUtil.Call(main, "setPage", pages[0]);
            // Save and reopen give back the same sorted set of unique IDs, so every part type
            // round-trips through the page XML.
            Assert.Equal(placed, parts.Select(p => p.myPartsProperty.getUniqueId()).OrderBy(k => k).ToArray());
        }

        [Fact]
        public void PartsAreSelectedMovedCopiedEditedAndDeleted()
        {
            openSamplePage();
            // One step forward and one step backward, in the drawing and in LayerNo.
            List<PartsControl> layers = parts;
            menu(layers[2], Resources.Menu_Parts_Front);
            Assert.Equal(new[] { layers[0], layers[2], layers[1] }, parts);
            menu(layers[0], Resources.Menu_Parts_Back);
            Assert.Equal(new[] { layers[2], layers[0], layers[1] }, parts);
            Assert.Equal(new[] { 3, 2, 1 }, parts.Select(p => p.myPartsProperty.LayerNo));

            PartsControl lamp = parts.First(p => p.myPartsProperty.key == "Lamp");
            select(lamp);
            Assert.Equal(lamp, mainField<PartsControl>("nowEditParts"));
            // Moving by (15, 5) takes the Lamp from (40, 120) to (55, 125), and its stored X
            // follows.
            TestUtil.Call(main, "pageCtrl_moveParts", new Point(15, 5), EventArgs.Empty);
            Assert.Equal(new Point(55, 125), lamp.Location);
            Assert.Equal(55, lamp.myPartsProperty.Xpos);

            Assert.Empty(edit(row(partsRows, Resources.PartsProp_PartsWidth), "150"));
            Assert.Equal(150, lamp.Width);
            // X 700 plus the new width of 150 runs past the page's right edge, so the value is
            // refused.
            Assert.Equal(new[] { Resources.ErrorMessage_PartsX_Width_OverPageWidth }, edit(row(partsRows, Resources.PartsProp_X_Coordinate), "700"));
            Assert.Empty(edit(row(partsRows, Resources.PartsProp_OffText), "STOP"));
            Assert.Equal("STOP", ((LampProperty)lamp.myPartsProperty).OffLabel);

            PropertyContainer lampRow = partsRows[0];
            // The copy lands 10 pixels right and down, from (55, 125) to (65, 135), and carries
            // the edited label. It becomes the current part, so the old property rows are disposed
            // and rebuilt.
            TestUtil.Call(page, "newPartsCtrl_copyParts", lamp, EventArgs.Empty);
            PartsControl copy = mainField<PartsControl>("nowEditParts");
            Assert.True(lampRow.IsDisposed);
            Assert.Equal(new Point(65, 135), copy.Location);
            Assert.Equal("STOP", ((LampProperty)copy.myPartsProperty).OffLabel);

            select(lamp, copy);
            // With two parts selected, no single part is current.
            Assert.Null(mainField<PartsControl>("nowEditParts"));
            // Delete removes both selected lamps, leaving the Button and the Label.
            run("menuAlignDelete_Click");
            Assert.Equal(2, parts.Count);

            // A straight line turned to 90 degrees keeps the size it is given, as on the page.
            PartsPropertyBase line = place<PartsPropertyBase>(p => p.Id == "Straight");
            line.Rotate = 90;
            line.Width = 3;
            line.Height = 100;
            mainField<PartsControl>("nowEditParts").refreshParts();
            Assert.Equal(new Size(3, 100), mainField<PartsControl>("nowEditParts").Size);
        }

        [Fact]
        public void AlignLinesUpSeveralParts()
        {
            openSamplePage();
            PartsControl label = parts.First(p => p.myPartsProperty.key == "Label");
            PartsControl button = parts.First(p => p.myPartsProperty.key == "Button");
            select(label, button);
            // Both right edges move to 280, the right edge of one of the two parts; the Label's X
            // of 80 follows from its width of 200.
            run("menuAlignRight_Click");
            Assert.Equal(280, button.Right);
            Assert.Equal(280, label.Right);
            Assert.Equal(80, label.myPartsProperty.Xpos);
            run("menuAlignMiddle_Click");
            // Middle lines up the vertical centres, and Top then puts both parts at Y 80.
            Assert.Equal(label.Top + label.Height / 2, button.Top + button.Height / 2);
            run("menuAlignTop_Click");
            Assert.Equal(80, button.myPartsProperty.Ypos);
            // A null list clears the selection before a single part is selected.
            TestUtil.Call(main, "pageCtrl_selectParts", null, EventArgs.Empty);
            select(button);
            run("menuAlignLeft_Click");
            Assert.Equal(180, button.Left);
        }

        [Fact]
        public void CreateHtmlWritesEveryPageWithTheConfigurationFiles()
        {
            openSamplePage();
            // The HTML is written to Htmls in the project folder. Each configured CSS and JS file
            // is copied there and linked from the page as "./name".
            Assert.Equal(new[] { Resources.CompleteMessage_CompleteOutputHtml }, run("menuHtmlCreate_Click"));
            string htmls = Path.Combine(baseDir, "HelloWorldProject", "Htmls");
            string html = File.ReadAllText(Path.Combine(htmls, "Page_1.html"));
            foreach (string file in GlobalConstant.CONF_CSS_FILS.Concat(GlobalConstant.CONF_JS_FILS))
            {
                Assert.True(File.Exists(Path.Combine(htmls, file)), file);
                Assert.Contains("./" + file, html);
            }
            Assert.Contains("id=\"Lamp_001\"", html);
            Assert.Contains("onReadData_DO", File.ReadAllText(Path.Combine(htmls, "Page_1.js")));
            Assert.Contains("var xml_cmd_time_out", File.ReadAllText(Path.Combine(htmls, "common.js")));
        }

        [Fact]
        public void PreviewOpensThePageWrittenWithoutDeviceRequests()
        {
            // With no page current, preview refuses with the select-page message.
            Assert.Equal(new[] { Resources.ErrorMessage_SelectPage }, run("menuHtmlPreview_Click"));
            openSamplePage();
            FormPreview preview = null;
            // The preview form is sized to the 800 by 480 page, and the page script it writes
            // contains no getJSON request.
            Assert.Equal(new[] { "FormPreview" }, run("menuHtmlPreview_Click", DialogResult.OK, form => preview = (FormPreview)form));
            Assert.Equal(string.Format(Resources.FormPreview_Title, "Hello World"), preview.Text);
            Assert.Equal(new Size(800, 480), preview.ClientSize);
            string js = File.ReadAllText(Path.Combine(project.workPath, "Htmls", "Page_1.js"));
            Assert.DoesNotContain("getJSON", js);
        }

        /// <summary>
        /// Places the first palette entry whose property is of type T and passes the filter, then
        /// returns the new current part's property.
        /// </summary>
        private T place<T>(Func<T, bool> which) where T : PartsPropertyBase
        {
            PartsControl entry = mainField<List<PartsControl>>("partsList").First(p => p.myPartsProperty is T t && which(t));
            TestUtil.Call(main, "partsCtrl_Click", entry, EventArgs.Empty);
            return (T)mainField<PartsControl>("nowEditParts").myPartsProperty;
        }

        [Fact]
        public void PreviewStartsThePartsAsSetOnADecimalCommaSystem()
        {
            openSamplePage();
            // Switches the project to G before the parts are placed.
            run("menuProjectSetting_Click", DialogResult.OK, form =>
            {
                TestUtil.Field<ComboBox>(form, "cmbDevType").SelectedIndex = 2;
                TestUtil.Click(form, "btnRegister_Click");
            });
            ((LampProperty)parts.First(p => p.myPartsProperty.key == "Lamp").myPartsProperty).DefaultDispMode = "ON";
            ButtonProperty button = (ButtonProperty)parts.First(p => p.myPartsProperty.key == "Button").myPartsProperty;
            button.Mode = "MOM";
            // This two-channel lamp starts in ALLON mode.
            place<LampProperty>(p => !p.On1Only).DefaultDispMode = "ALLON";
            // Switched ON from its menu, a two-channel lamp starts as ON1.
            place<LampProperty>(p => !p.On1Only);
            menu(mainField<PartsControl>("nowEditParts"), Resources.Menu_Parts_OnOff);
            place<LampButtonProperty>(p => !p.On1Only).DefaultDispMode = "ON2";
            place<DataDispProperty>(p => true).DefaultValue = 1.5;
            place<GaugeProperty>(p => true).MaxScale = 99.5;
            // A data input with a default of 2.5 and an upper limit written with a decimal comma.
            DataInputProperty input = place<DataInputProperty>(p => true);
            input.DefaultValue = 2.5;
            input.UpperLimit = "10,5";
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The preview is generated under de-DE, which uses a comma as its decimal separator.
            // The finally block restores the culture so later tests are unaffected.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                run("menuHtmlPreview_Click");
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            // The page written by the preview is loaded straight from disk.
            using (Browser browser = new Browser(new Uri(Path.Combine(project.workPath, "Htmls", "Page_1.html")).AbsoluteUri))
            {
                Assert.Equal("ON", browser.WaitFor("$('#Lamp_001').text()", "ON"));
                Assert.Equal("ALL ON", browser.Evaluate("$('#Lamp_002').text()"));
                Assert.Equal("ON", browser.Evaluate("$('#Lamp_003').text()"));
                Assert.Equal("ON2", browser.Evaluate("$('#LampButton_001').text()"));
                // 1.5 and 2.5 show with a decimal point even though they were written under de-DE.
                Assert.Equal("1.5", browser.Evaluate("$('#DataDisp_001').text()"));
                Assert.Equal("2.5", browser.Evaluate("$('#DataInput_001').text()"));

                // A momentary button on a disabled channel leaves the other parts working.
                browser.Evaluate(string.Format("$(window).trigger('onReadData_{0}', {{ ch_no: [{1}], ch_data: [0], ch_enable: [0] }}); " +
                    "$('#Button_001').trigger('pointerdown').trigger('pointerup')", button.SetOnTypCh.Type, button.SetOnTypCh.ChNo));
                // After the button press on a disabled channel, the number panel stays hidden.
                Assert.Equal(false, browser.Evaluate("$('#message .number').is(':visible')"));
                browser.Evaluate("$('#DataInput_001').trigger('pointerdown').trigger('pointerup')");
                // Pressing the data input shows the number panel, so the page's other parts still
                // respond.
                Assert.Equal(true, browser.Evaluate("$('#message .number').is(':visible')"));
            }
        }

        [Fact]
        public void ClosingWithUnsavedChangesAsksToSave()
        {
            openSamplePage();
            FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // With nothing changed, closing shows no question.
            Assert.Empty(TestUtil.AnswerDialogs(() => TestUtil.Call(main, "FormMain_FormClosing", main, closing)));
            run("btnNewPage_Click");
            Assert.Equal(new[] { Resources.ConfirmationMessage_SaveChangesBeforeClosing },
                TestUtil.AnswerDialogs(() => TestUtil.Call(main, "FormMain_FormClosing", main, closing), DialogResult.Cancel));
            // Answering Cancel to the save question cancels the close.
            Assert.True(closing.Cancel);
            closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // Answering Yes saves the new page and lets the window close.
            TestUtil.AnswerDialogs(() => TestUtil.Call(main, "FormMain_FormClosing", main, closing), DialogResult.Yes);
            Assert.False(closing.Cancel);
            Assert.True(File.Exists(Path.Combine(baseDir, "HelloWorldProject", "Htxml", "Page_2.xml")));
        }

        [Fact]
        public void PagesSentToTheDeviceShowItsValuesAndWriteToIt()
        {
            openSamplePage();
            // No extra options, and network rather than USB.
            using (DeviceStandIn device = new DeviceStandIn("", false))
            {
                // Sending asks for confirmation and then reports that the files were transferred.
                Assert.Equal(new[] { Resources.ConfirmationMessage_Transfer, Resources.CompleteMessage_CompleteTransferFile }, run("menuHtmlDlFileSend_Click"));
                using (Browser browser = new Browser("http://127.0.0.1:" + device.HttpPort + "/Page_1.html"))
                {
                    Assert.Equal("Hello World", browser.WaitFor("$('#Label_001').text()", "Hello World"));
                    Assert.Equal("OFF", browser.WaitFor("$('#Lamp_001').text()", "OFF"));
                    // Clicks the Button at (230, 140), after which the Lamp turns ON and the
                    // Button shows ON.
                    browser.Click(230, 140);
                    Assert.Equal("ON", browser.WaitFor("$('#Lamp_001').text()", "ON"));
                    Assert.Equal("ON", browser.Evaluate("$('#Button_001').text()"));
                }
            }
        }

        [Fact]
        public void VersionShowsTheProgramVersion()
        {
            FormVersion version = null;
            Assert.Equal(new[] { "FormVersion" }, run("menuVersion_Click", DialogResult.OK, form => version = (FormVersion)form));
            // The label shows the program assembly's version, formatted with the version-label
            // resource.
            Assert.Equal(string.Format(Resources.FormVersion_VersionLabel, typeof(GlobalConstant).Assembly.GetName().Version), TestUtil.Field<Label>(version, "lblVersion").Text);
        }
    }
}
