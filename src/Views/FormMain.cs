/*
 * Main designer window. At load it reads part templates from the Parts configuration folder into a
 * palette and a type filter. It then opens a project and loads that project's page definitions
 * into a page list. Selecting a page hosts its drawing panel and builds the page property rows;
 * selecting parts builds part property rows. Each row's validate and change handlers write
 * straight into the page or part property object and mark the page dirty through beginTransaction.
 * Project, current page, selected parts and the guide-line Graphics are shared by all handlers;
 * saving commits pages then project, and output menus run HTML, ROM file and send in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DlDesigner.Control;
using DlDesigner.Lib;
using DlDesigner.Model;
using DlDesigner.Model.Parts;
using DlDesigner.Properties;

namespace DlDesigner.Views
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// Current part selection on the edited page; it may hold zero, one or many parts. setParts
        /// replaces the whole list by reference, and the move and alignment handlers sort it in
        /// place, so its order carries no meaning between calls.
        /// </summary>
        private List<PartsControl> nowEditPartsList = new List<PartsControl>();
        /// <summary>
        /// Yields the selected part only when exactly one part is selected. With none or several
        /// selected it returns null, which is why the part property panel stays empty and
        /// changeParts does nothing during a multi-selection.
        /// </summary>
        private PartsControl nowEditParts
        {
            get
            {
                if (nowEditPartsList.Count != 1)
                {
                    return null;
                }
                return nowEditPartsList[0];
            }
        }

        /// <summary>
        /// Palette of part templates, built once at form load and kept for the form's lifetime.
        /// setPartsList re-adds these same controls whenever the type filter changes, and a click
        /// clones the template's property so the template itself is never placed on a page.
        /// </summary>
        private List<PartsControl> partsList = new List<PartsControl>();

        /// <summary>
        /// Null while no project is open. Most menu handlers test it first, and the property-row
        /// factories read its DevType, so they run only when a project exists.
        /// </summary>
        private ProjectControl nowEditProject;
        /// <summary>
        /// Page whose drawing panel is currently hosted in pnlPage; it changes only through
        /// setPage, and null means no page is shown.
        /// </summary>
        private PageControl nowEditPage;
        /// <summary>
        /// Graphics obtained from the current page's drawing panel, used to repaint its background
        /// and draw guide lines while parts move. It is null when no page is shown and is disposed
        /// and recreated on every page switch.
        /// </summary>
        private Graphics guideLines;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormMain()
        {
            // Controls must exist before InitializeSize, which reads pnlPage.Size.
            this.InitializeComponent();
            this.InitializeSize();

            // With ".dlpj" the format yields a filter of the form "name(*.dlpj)|*.dlpj": the
            // visible label, then the pattern the dialog matches.
            this.dialogSelectProject.Filter = string.Format("{0}(*{1})|*{1}", Resources.Dialog_ProjectFile_FilterName, ".dlpj");
        }

        /// <summary>
        /// フォームのサイズを画面サイズに合わせる
        /// </summary>
        private void InitializeSize()
        {
            // The working area excludes the taskbar, so the window is fitted to the usable part of
            // the screen holding this form.
            Size screenSize = Screen.GetWorkingArea(this).Size;

            // The form may grow only until the page panel reaches the default page size. For
            // example, with a 1000x700 form, a 600x400 pnlPage and an 800x600 default page, the
            // difference is 200x200 and the maximum becomes 1200x900.
            this.MaximumSize = this.Size + (GlobalConstant.PAGE_DEFAULT_SIZE - pnlPage.Size);

            // Each dimension takes the smaller of the working area and the maximum. A 1280x1024
            // working area with a 1200x900 maximum gives a 1200x900 window; a 1024x768 area gives
            // 1024x768.
            Size = new Size(
                Math.Min(screenSize.Width, this.MaximumSize.Width),
                Math.Min(screenSize.Height, this.MaximumSize.Height));

            // Manual start position is needed, or the Left and Top values set below would be
            // overridden when the form is shown.
            this.StartPosition = FormStartPosition.Manual;
            // Centring uses half the spare space in each direction: a 1280x1024 area with a
            // 1200x900 window gives Left 40 and Top 62.
            this.Left = (screenSize.Width - this.Size.Width) / 2;
            this.Top = (screenSize.Height - this.Size.Height) / 2;
        }

        #region Form制御

        /// <summary>
        /// フォームロード時初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Clears any status labels before the startup sequence.
            hideStatus();
            // Fills partsList and the type combo; it must run before the empty check below.
            loadPartsList();
            // No templates means the Parts folder is missing or holds no XML files, and the editor
            // cannot work without them.
            if (this.partsList.Count == 0)
            {
                // 部品が読み込めない場合はプログラム終了
                Util.ShowError(Resources.ErrorMessage_NotInstalledProperly, true);
                // No project has been opened yet, so confirmRollbackProject finds no dirty flags
                // and the close is not held up by a save prompt.
                this.Close();
                // Skips the project opening below, which would otherwise run on a closing form.
                return;
            }
            // An empty type shows every template, matching the unselected combo entry.
            this.setPartsList(string.Empty);

            string lastpjFilePath;
            // Element 0 is the program path, so only element 1, the first real argument, is used
            // as a project file.
            string[] args = Environment.GetCommandLineArgs();
            // Any further command-line arguments are ignored.
            if (args.Length > 1)
            {
                // コマンドラインで指定された場合は初回起動時でなくてもオープンさせる
                lastpjFilePath = args[1];
            }
            else
            {
                // Without an argument, the project used last is reopened.
                lastpjFilePath = GlobalConstant.LAST_PROJECT;
            }

            // On the first start, no project is opened at all, even when a path was passed on the
            // command line.
            if (GlobalConstant.PRJ_IS_FIST_START)
            {
                // A null project hides the new-page button and empties the page list and property
                // panels.
                setProject(null);
            }
            else if (File.Exists(lastpjFilePath))
            {
                // 前回のプロジェクトをオープンさせる
                if (!this.openProject(lastpjFilePath))
                {
                    // A failed open, such as a file written in a later project format, falls back
                    // to the empty state rather than leaving a half-loaded project.
                    setProject(null);
                }
            }
            else
            {
                // A missing file is not reported; the form simply starts empty.
                setProject(null);
            }
            // Cleared after startup; saveProject checks this flag before showing its completion
            // dialog.
            GlobalConstant.PRJ_IS_FIST_START = false;
        }

        /// <summary>
        /// フォームクローズ時初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 未保存の場合には保存するかを確認する
            e.Cancel = (e.CloseReason == CloseReason.UserClosing) &&
                    (!confirmRollbackProject())
                ;
        }

        #endregion

        #region Parts制御

        /// <summary>
        /// 部品マスタ取得
        /// </summary>
        private void loadPartsList()
        {
            // The unselected entry carries an empty code, which setPartsList treats as show all.
            // It is added first so it stays at index 0 ahead of every real type.
            partsTypeBindingSource.Add(new CodeName(string.Empty, Resources.PartsType_UnSelect));

            // Templates are read from the Parts subfolder of the configuration directory.
            string xmlDir = Path.Combine(GlobalConstant.CONF_DIR, "Parts");
            // Returning here leaves partsList empty, and FormMain_Load then reports an
            // installation error and closes the form.
            if (!Directory.Exists(xmlDir))
            {
                // ありえないけど
                return;
            }

            // Tracks type codes already added so each type appears once in the combo, ordered by
            // the first file that uses it.
            List<string> types = new List<string>();
            // Palette order follows the order Directory.GetFiles returns the XML files in.
            foreach (string xmlPath in Directory.GetFiles(xmlDir, "*.xml"))
            {
                PartsPropertyBase partsProp = PropertyControl.loadXmlPartsProp(xmlPath);

                PartsControl partsCtrl = new PartsControl(partsProp);
                // The click handler is attached once per template here; because the same controls
                // are reused on every filter change, it never stacks.
                partsCtrl.Click += new EventHandler(this.partsCtrl_Click);
                partsList.Add(partsCtrl);

                if (!types.Contains(partsProp.Type))
                {
                    // Display name is the text TYPE_STRING gives for the type, or, when that is
                    // null, the TypeName read from the template XML.
                    partsTypeBindingSource.Add(new CodeName(partsProp.Type, GlobalConstant.TYPE_STRING(partsProp.Type) ?? partsProp.TypeName));
                    types.Add(partsProp.Type);
                }
            }
        }

        /// <summary>
        /// 部品一覧に部品を表示させる
        /// </summary>
        /// <param name="selectedType">表示させる部品</param>
        private void setPartsList(string selectedType)
        {
            // Controls.Clear detaches without disposing, so the template controls stay usable and
            // can be added again below.
            pnlPartsList.Controls.Clear();
            foreach (PartsControl partsCtrl in this.partsList)
            {
                // A null or empty type shows every template; otherwise the match on Type is exact
                // and case-sensitive.
                if (string.IsNullOrEmpty(selectedType) ||
                    (selectedType.Equals(partsCtrl.myPartsProperty.Type)))
                {
                    // Adding attaches the template control to the panel again for this filter.
                    pnlPartsList.Controls.Add(partsCtrl);
                }
            }
            // Refreshing the scrolling parent redraws the palette area after the controls change.
            pnlPartsList.Parent.Refresh();
        }

        /// <summary>
        /// 種別選択変更時に部品一覧を更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPartsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the Code of the chosen CodeName because the combo's ValueMember is
            // Code; the unselected entry yields an empty string.
            setPartsList((string)((ComboBox)sender).SelectedValue);
        }

        /// <summary>
        /// パーツクリック時に対象ページにパーツを配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void partsCtrl_Click(object sender, EventArgs e)
        {
            // Without a current page there is nowhere to place the part, so the click is ignored.
            // Otherwise the template property is cloned before being handed to the page, which
            // keeps the palette template unchanged.
            if (this.nowEditPage == null)
            {
                return;
            }
            // 対象ページにパーツを配置する
            this.nowEditPage.createNewParts(((PartsControl)sender).myPartsProperty.Clone());
        }

        #endregion

        #region Project制御

        /// <summary>
        /// プロジェクト切替処理
        /// </summary>
        /// <param name="pjCtrl">プロジェクト情報</param>
        private void setProject(ProjectControl pjCtrl)
        {
            // 現在編集中のページを解除する
            this.setPage(null);

            // setPage(null) has already run, so the old project's page panel is no longer hosted
            // when the reference is swapped.
            this.nowEditProject = pjCtrl;
            if (pjCtrl != null)
            {
                // DEV_TYPE is a global that other code reads; with a null project it keeps
                // whatever value it had before.
                GlobalConstant.DEV_TYPE = pjCtrl.myProjectProperty.DevType;
            }

            // loadPageList disposes the previous project's page controls and loads the new ones
            // from its work path.
            loadPageList();
            // Window title and project label follow the new project, or are blanked when it is
            // null.
            refreshProject();
        }

        /// <summary>
        /// プロジェクトプロパティ表示を更新
        /// </summary>
        private void refreshProject()
        {
            // With no project, both texts are formatted with an empty argument so the resource
            // wording stays visible.
            if (this.nowEditProject == null)
            {
                this.Text = string.Format(Resources.PageProp_Title, string.Empty);
                lblProjectTitle.Text = string.Format(Resources.PageProp_ProjectLabel, string.Empty);
            }
            else
            {
                // Window title shows the project name while the side label shows the project ID.
                ProjectProperty2 pjProp = this.nowEditProject.myProjectProperty;

                this.Text = string.Format(Resources.PageProp_Title,
                    pjProp.ProjectName);
                lblProjectTitle.Text = string.Format(Resources.PageProp_ProjectLabel,
                    pjProp.ProjectId);
            }
            // Status messages from the previous state are cleared whenever the project display
            // changes.
            hideStatus();
        }

        /// <summary>
        /// プロジェクトファイルを開く
        /// </summary>
        /// <param name="pjFilePath">プロジェクトファイルのフルパス</param>
        /// <returns>成否</returns>
        private bool openProject(string pjFilePath)
        {
            // Created up front so the fallback branch has an object to copy the older format's
            // fields into.
            ProjectProperty2 prop = new ProjectProperty2();
            try
            {
                // The current project file format is tried first.
                prop = PropertyControl.loadXmlProjectProp2(pjFilePath);
            }
            catch
            {
                // Any failure of the current loader falls back to the older format. If that loader
                // also fails, its exception leaves openProject, because nothing here catches it.
                ProjectProperty prop1 = PropertyControl.loadXmlProjectProp(pjFilePath);
                // Fields are copied one by one because the older format is a different type.
                prop.ProjectId = prop1.ProjectId;
                prop.ProjectName = prop1.ProjectName;
                prop.ProjectPath = prop1.ProjectPath;
                // A version of 0 marks the file as read from the older format.
                prop.PrjVer = 0;
                prop.Remarks = prop1.Remarks;
                prop.CreatedDateTime = prop1.CreatedDateTime;
                prop.UpdatedDateTime = prop1.UpdatedDateTime;
            }

            // A version above 1 belongs to a later format; the user is told to use the latest
            // designer and the current project is left untouched.
            if (prop.PrjVer > 1)
            {
                this.ShowError(Resources.ErrorMessage_Use_Latest_Ver);
                return false;
            }
            // From here on the project carries version 1, whether it was read as 0 or 1.
            prop.PrjVer = 1;

            // Whatever path was stored in the file is replaced by the folder the file was actually
            // opened from, so a moved project still finds its pages.
            prop.ProjectPath = Path.GetDirectoryName(pjFilePath);
            // setProject loads the pages from this control's work path and replaces the page list.
            ProjectControl ctrl = new ProjectControl(prop);

            setProject(ctrl);
            ctrl.saveProjectHistory();

            // Switches to the page tab so the freshly loaded page list is visible.
            this.tabPageParts.SelectedTab = this.tabPageInfo;
            // A project with no pages still counts as opened; the error only informs the user, and
            // true is returned.
            if (pnlPageList.Controls.Count == 0)
            {
                this.ShowError(Resources.ErrorMessage_NoPageDefinition);
            }
            // True means the project was switched; callers that fall back to an empty state rely
            // on false coming back only before setProject ran.
            return true;
        }

        /// <summary>
        /// 保存チェックを行い、保存しない場合はロールバックさせる
        /// </summary>
        /// <returns></returns>
        private bool confirmRollbackProject()
        {
            // Starts from the project's own dirty flag; a missing project contributes nothing.
            bool editFlg = (this.nowEditProject != null) && (this.nowEditProject.transaction);
            // Any one dirty page is enough to require a prompt, so the scan stops at the first.
            foreach (PageControl page in pnlPageList.Controls)
            {
                if (page.transaction)
                {
                    // One dirty page decides the prompt; the remaining pages need not be checked.
                    editFlg = true;
                    break;
                }
            }

            // With nothing dirty, the caller may continue without a prompt.
            if (editFlg)
            {
                // 保存済みでない場合は終了時に保存するかの確認後に保存する
                DialogResult result = Util.ShowConfirmation(Resources.ConfirmationMessage_SaveChangesBeforeClosing,
                    MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button3);
                // Yes saves and continues only if the save succeeds; Cancel stops the caller; No
                // falls through to true, so the caller continues and the unsaved edits are not
                // written.
                switch (result)
                {
                    case DialogResult.Yes:
                        // A failed save returns false, so a close or project switch is held back
                        // and the edits stay in memory.
                        return saveProject();
                    case DialogResult.Cancel:
                        // Cancel keeps the current project open and the caller stops.
                        return false;
                }
            }
            // Reached with no edits, or after No was chosen.
            return true;
        }

        private void menuProjectOpen_Click(object sender, EventArgs e)
        {
            // ValidateChildren runs the validation of the focused property row; an invalid value
            // blocks the command so it is never half-applied.
            if (!this.ValidateChildren())
            {
                return;
            }

            // 編集が中途の場合は保存するかの確認
            if (!this.confirmRollbackProject())
            {
                // The user cancelled or the save failed, so the current project stays open.
                return;
            }

            // プロジェクト選択ダイアログの設定
            this.dialogSelectProject.InitialDirectory = GlobalConstant.PJ_BASE_DIR;
            // Clearing the name keeps the previous selection from being proposed again.
            this.dialogSelectProject.FileName = string.Empty;

            // プロジェクト選択ダイアログを表示
            if (this.dialogSelectProject.ShowDialog() == DialogResult.OK)
            {
                // The result is not checked; if the file is in a later format, openProject has
                // already shown an error and the current project stays loaded.
                openProject(this.dialogSelectProject.FileName);
            }
        }

        private void menuProjectCreate_Click(object sender, EventArgs e)
        {
            // Pending property edits must pass validation before a new project replaces them.
            if (!this.ValidateChildren())
            {
                return;
            }

            // 編集が中途の場合は保存するかの確認
            if (!this.confirmRollbackProject())
            {
                return;
            }

            // A null property makes the settings dialog start from blank values for a new project.
            FormProjectSetting dialog = new FormProjectSetting(null, false);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                // Cancelling the dialog leaves the current project in place, even if the user
                // chose No at the save prompt.
                return;
            }

            // Pages are loaded from the new project's work path; if no page folder exists there
            // the list is simply empty.
            this.setProject(new ProjectControl(dialog.projectProp));
            // The page tab is shown so the new project's page list and new-page button are
            // visible.
            this.tabPageParts.SelectedTab = this.tabPageInfo;
        }

        private void menuProjectSave_Click(object sender, EventArgs e)
        {
            // A value still failing validation stops the save.
            if (!this.ValidateChildren())
            {
                return;
            }
            // The menu is reachable with no project open, so this guard stops a null dereference
            // in saveProject.
            if (this.nowEditProject == null)
            {
                // ありえないけど
                this.ShowError(Resources.ErrorMessage_NoTargetProject);
                return;
            }
            // saveProject shows its own messages, so its result is not needed here.
            this.saveProject();
        }

        /// <summary>
        /// プロジェクトに紐づくデータファイルを保存する
        /// </summary>
        private void menuProjectSaveAs_Click(object sender, EventArgs e)
        {
            // Pending property edits must validate before the project settings are reopened.
            if (!this.ValidateChildren())
            {
                return;
            }
            // Without a project there are no settings to save under a new name.
            if (this.nowEditProject == null)
            {
                // ありえないけど
                this.ShowError(Resources.ErrorMessage_NoTargetProject);
                return;
            }

            // The dialog is seeded with the current settings so the user edits them rather than
            // starting blank.
            FormProjectSetting dialog = new FormProjectSetting(this.nowEditProject.myProjectProperty, false);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The project takes over the settings returned by the dialog.
            this.nowEditProject.change(dialog.projectProp);
            // Titles are refreshed before saving so the window already shows the new name if the
            // save then fails.
            this.refreshProject();
            // Saved immediately, so no separate dirty flag is set here, unlike the settings menu.
            this.saveProject();
        }

        private void menuProjectSetting_Click(object sender, EventArgs e)
        {
            // Pending property edits must validate before the settings dialog opens.
            if (!this.ValidateChildren())
            {
                return;
            }
            // The settings dialog needs an existing project to edit.
            if (this.nowEditProject == null)
            {
                // ありえないけど
                this.ShowError(Resources.ErrorMessage_NoTargetProject);
                return;
            }

            // パーツの選択を解除しておく
            this.setParts(null);

            // Clearing the active control removes focus from any property row before the modal
            // dialog opens.
            this.ActiveControl = null;
            FormProjectSetting dialog = new FormProjectSetting(this.nowEditProject.myProjectProperty, true);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Applies the settings returned by the dialog to the open project.
            this.nowEditProject.change(dialog.projectProp);
            // DevType may have changed, and later property rows and channel lists are built from
            // the project's DevType.
            GlobalConstant.DEV_TYPE = nowEditProject.myProjectProperty.DevType;
            // Window title and project label follow any renamed project or new ID.
            this.refreshProject();

            // Marks the project dirty so the change is offered for saving on close or project
            // switch.
            this.nowEditProject.beginTransaction();
        }

        private void menuAppSetting_Click(object sender, EventArgs e)
        {
            // The application settings dialog does not depend on an open project, so no checks run
            // before it.
            FormAppSetting appSetting = new FormAppSetting();
            appSetting.ShowDialog();
        }

        private bool saveProject()
        {
            try
            {
                // Every page is committed, dirty or not; what commit does on an unchanged page is
                // left to PageControl.
                foreach (PageControl page in pnlPageList.Controls)
                {
                    // A dirty page also marks the project dirty, so the project commit after the
                    // loop sees that pages changed.
                    if (page.transaction)
                    {
                        // プロジェクトのみを更新する場合でもページのデータも作成されることを防止する
                        this.nowEditProject.beginTransaction();
                    }
                    // Committing a page clears its dirty state for the next confirmRollbackProject
                    // check.
                    page.commit();
                }
                // The project is committed only after all pages, so its data reflects the
                // committed pages.
                this.nowEditProject.commit();

                // Clears any earlier error from the status bar after a successful save.
                hideStatus();
                // The completion dialog is suppressed while the first-start flag is still set.
                if (!GlobalConstant.PRJ_IS_FIST_START)
                {
                    Util.ShowComp(Resources.CompleteMessage_CompleteSave);
                }
                // Re-reads the page timestamps into their rows, since commit may have updated
                // them.
                this.refreshPage();
                // True tells confirmRollbackProject that the caller may go on closing or
                // switching.
                return true;
            }
            catch (IOException ex)
            {
                // Only IOException is caught here; ShowError adds a hint about open files or
                // folders and the exception text.
                ShowError(Resources.ErrorMessage_FailedSave, ex);
                // False keeps a close or project switch from continuing after a failed save.
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the page list for nowEditProject, replacing and disposing every previous page
        /// control.
        /// </summary>
        private void loadPageList()
        {
            // New pages are collected first and swapped in after the old ones are disposed.
            List<PageControl> pageList = new List<PageControl>();
            // With no project there is nothing to add pages to, so the add button is hidden.
            if (nowEditProject == null)
            {
                // 登録ボタンを非表示
                this.btnNewPage.Visible = false;
            }
            else
            {
                // 登録ボタンを表示
                this.btnNewPage.Visible = true;
                // Page definitions are read from the Htxml folder under the project's work path.
                string xmlDir = Path.Combine(nowEditProject.workPath, "Htxml");
                // A project without that folder simply has no pages yet.
                if (Directory.Exists(xmlDir))
                {
                    // Each XML file in the folder becomes one page control.
                    foreach (string xmlPath in Directory.GetFiles(xmlDir, "*.xml"))
                    {
                        // The null third argument means the page is not a copy of another page,
                        // unlike createNewPage.
                        PageControl page = new PageControl(PropertyControl.loadXmlPageProp(xmlPath),
                            nowEditProject.workPath, null);
                        // Each page loads its own parts before being shown in the list.
                        page.loadPartsList();
                        pageList.Add(page);
                    }
                }
                // Pages are ordered by CreatedDateTime ascending, so creation order decides the
                // list order rather than file order.
                pageList.Sort(delegate(PageControl x, PageControl y) { return x.myPageProperty.CreatedDateTime.CompareTo(y.myPageProperty.CreatedDateTime); });
            }

            // The old page controls and their draw panels are disposed, which detaches them.
            for (int i = pnlPageList.Controls.Count - 1; i >= 0; i--)
            {
                ((PageControl)pnlPageList.Controls[i]).pnlDraw.Dispose();
                // Each page's drawing panel is disposed on its own because setPage may have
                // parented it to pnlPage rather than to the page control. The loop runs from the
                // end because disposing a child removes it from the collection and shifts later
                // indexes.
                pnlPageList.Controls[i].Dispose();
            }
            // Clear catches any control the disposal loop did not remove.
            pnlPageList.Controls.Clear();
            // AddRange raises ControlAdded for each page, which sets its caption and wires its
            // events.
            pnlPageList.Controls.AddRange(pageList.ToArray());
            // Refreshing the scrolling parent redraws the page list area after the swap.
            pnlPageList.Parent.Refresh();
        }

        /// <summary>
        /// Runs for pages added by loadPageList and by createNewPage. Each page control is new when
        /// added, so each handler is wired once per page.
        /// </summary>
        private void pnlPageList_ControlAdded(object sender, ControlEventArgs e)
        {
            // pnlPageList holds only PageControl children, so the cast is expected to succeed.
            PageControl pageCtrl = (PageControl)e.Control;
            // The list entry shows the page name, not its ID.
            pageCtrl.Text = pageCtrl.myPageProperty.PageName;
            // A click on the entry makes that page the edited page.
            pageCtrl.Click += new EventHandler(pageCtrl_Click);
            // Copy, delete and the three part events are forwarded to the handlers below with the
            // page or part as sender.
            pageCtrl.copyPage += new EventHandler(pageCtrl_copyPage);
            pageCtrl.deletePage += new EventHandler(pageCtrl_deletePage);
            // selectParts passes a part, a list of parts or null as sender; pageCtrl_selectParts
            // tells them apart.
            pageCtrl.selectParts += new EventHandler(pageCtrl_selectParts);
            // moveParts passes a Point offset as sender when parts are dragged.
            pageCtrl.moveParts += new EventHandler(pageCtrl_moveParts);
            // changeParts keeps the property rows of the selected part in step with edits made on
            // the page.
            pageCtrl.changeParts += new EventHandler(pageCtrl_changeParts);
        }

        private void btnNewPage_Click(object sender, EventArgs e)
        {
            // A blank page is created; copies go through pageCtrl_copyPage instead.
            createNewPage();
        }

        private void pageCtrl_Click(object sender, EventArgs e)
        {
            // setPage ignores a click on the page that is already selected.
            setPage((PageControl)sender);
        }

        private void pageCtrl_copyPage(object sender, EventArgs e)
        {
            // The sending page is the one to copy.
            PageControl sourcePageCtrl = (PageControl)sender;
            // The source page's saveParts runs before the copy is built from it.
            sourcePageCtrl.saveParts();
            // Passing the source makes the new page start as a copy of it.
            createNewPage(sourcePageCtrl);
        }

        private void createNewPage(PageControl sourcePageCtrl = null)
        {
            // At 20 pages no further page is added and an error is shown.
            if (pnlPageList.Controls.Count == 20)
            {
                Util.ShowError(Resources.ExceptionMessage_NoMoreAdditions);
                return;
            }

            PageProperty pageProp;
            if (sourcePageCtrl == null)
            {
                // A blank page starts from default property values.
                pageProp = new PageProperty();
            }
            else
            {
                // The copy gets its own property object; its timestamps are cleared so it does not
                // inherit the source's creation and update times.
                pageProp = sourcePageCtrl.myPageProperty.Clone();
                pageProp.CreatedDateTime = null;
                pageProp.UpdatedDateTime = null;
            }

            // New IDs are "Page_" followed by the lowest free number, starting at 1.
            string key = "Page_";
            uint id = 1;
            do
            {
                // The counter advances on each attempt. For example, with Page_1 and Page_3
                // present, Page_1 is rejected and Page_2 is taken.
                pageProp.PageId = key + (id++);
                foreach (PageControl page in pnlPageList.Controls)
                {
                    // Every existing page counts here, including the current one, and the match
                    // ignores case, so "page_2" also blocks Page_2. With an empty list the check
                    // never runs and Page_1 is taken at once.
                    if (existsPageId(pageProp.PageId, false))
                    {
                        // Nulling the ID is what keeps the do-while loop going to the next number.
                        pageProp.PageId = null;
                        break;
                    }
                }
            } while (pageProp.PageId == null);
            // The default name is "Page_" followed by the current date and time as
            // getDateTimeString formats it.
            pageProp.PageName = "Page_" + Util.getDateTimeString(DateTime.Now);

            // The source page, null for a blank page, lets the new control copy its content.
            PageControl pageCtrl = new PageControl(pageProp, nowEditProject.workPath, sourcePageCtrl);
            // The new page loads its parts before being shown.
            pageCtrl.loadPartsList();
            // Adding raises ControlAdded, which wires this page's events.
            pnlPageList.Controls.Add(pageCtrl);
            // Both project and page are marked dirty so the new page is offered for saving.
            this.nowEditProject.beginTransaction();
            // The new page itself is dirty until the next save commits it.
            pageCtrl.beginTransaction();
            // The new page becomes the edited page at once.
            this.setPage(pageCtrl);
        }

        private void pageCtrl_deletePage(object sender, EventArgs e)
        {
            // The sending page is the one to delete.
            PageControl pageCtrl = (PageControl)sender;
            // Deselecting first releases the page's drawing panel from pnlPage and disposes the
            // guide-line Graphics tied to it.
            if (this.nowEditPage == pageCtrl)
            {
                this.setPage(null);
            }
            // Removed from the list before delete runs.
            pnlPageList.Controls.Remove(pageCtrl);
            // delete is left to the page control itself.
            pageCtrl.delete();
            // The project is marked dirty so the deletion is offered for saving.
            this.nowEditProject.beginTransaction();
        }

        private void setPage(PageControl pageCtrl)
        {
            // Reselecting the current page does nothing; null always proceeds, so it clears the
            // display even when nothing was selected.
            if (pageCtrl != null &&
                this.nowEditPage == pageCtrl)
            {
                return;
            }
            // Selected parts belong to the page being left, so the part selection and its rows are
            // cleared first.
            setParts(null);

            // The field is set before loadPageProp, which builds rows for nowEditPage, or none
            // when it is null.
            this.nowEditPage = pageCtrl;
            loadPageProp();
            // The old Graphics is tied to the previous page's panel. Clearing it to Transparent
            // wipes the guide lines drawn on it before it is disposed.
            if (this.guideLines != null)
            {
                this.guideLines.Clear(Color.Transparent);
                this.guideLines.Dispose();
                // Nulling the field lets later code and the next switch see that no Graphics is
                // held.
                this.guideLines = null;
            }

            // Clear detaches the old page's drawing panel without disposing it, since the page
            // still owns it and may be shown again.
            pnlPage.Controls.Clear();
            if (this.nowEditPage != null)
            {
                // The page's drawing panel is hosted directly in the editor area.
                pnlPage.Controls.Add(this.nowEditPage.pnlDraw);
                // The panel's Location from its previous placement is read before the panel is
                // reset to the origin, and its negation is passed to AutoScrollPosition.
                Point basePoint = this.nowEditPage.pnlDraw.Location;
                this.nowEditPage.pnlDraw.Left = 0;
                this.nowEditPage.pnlDraw.Top = 0;
                this.pnlPage.AutoScrollPosition = new Point(-basePoint.X, -basePoint.Y);

                // Drawing through this Graphics is not kept by the panel; a later repaint of the
                // panel covers it.
                this.guideLines = this.nowEditPage.pnlDraw.CreateGraphics();
                // The background image is drawn unscaled from the top-left, or the panel is
                // cleared to its back color, wiping guide lines drawn before.
                if (this.nowEditPage.pnlDraw.BackgroundImage != null)
                {
                    this.guideLines.DrawImage(this.nowEditPage.pnlDraw.BackgroundImage, 0, 0);
                }
                else
                {
                    this.guideLines.Clear(this.nowEditPage.pnlDraw.BackColor);
                }

                // Removing first keeps a page shown several times from receiving duplicate
                // MouseDown handlers; removing a handler that is not attached does nothing.
                this.nowEditPage.pnlDraw.MouseDown -= new MouseEventHandler(this.pnlDraw_MouseDown);
                this.nowEditPage.pnlDraw.MouseDown += new MouseEventHandler(this.pnlDraw_MouseDown);
            }

            // Page labels and timestamp rows follow the new selection.
            refreshPage();
        }

        private void pnlDraw_MouseDown(object sender, MouseEventArgs e)
        {
            // A property row holding an invalid value blocks the click on the page.
            if (!this.ValidateChildren())
            {
                return;
            }
            // The point is in drawing-panel coordinates and the page decides what it selects.
            this.nowEditPage.setSelectPoint(e.Location);
        }

        /// <summary>
        /// Updates page labels and the two timestamp rows; all other page property rows keep their
        /// current values.
        /// </summary>
        private void refreshPage()
        {
            // With no page, the title keeps its wording with an empty ID and the name label is
            // blanked.
            if (this.nowEditPage == null)
            {
                lblPagePropTitle.Text = string.Format(Resources.PageProp_Label, string.Empty);
                lblPageTitle.Text = string.Empty;
            }
            else
            {
                PageProperty pageProp = this.nowEditPage.myPageProperty;
                // The property panel title shows the page ID and the caption below the page shows
                // its name.
                lblPagePropTitle.Text = string.Format(Resources.PageProp_Label,
                    pageProp.PageId);
                lblPageTitle.Text = pageProp.PageName;

                // Only rows tagged in loadPageProp are refreshed here; the others are left as they
                // are.
                foreach (PropertyContainer prop in pnlPageProp.Controls)
                {
                    // Convert.ToString of a null Tag gives an empty string, so untagged rows match
                    // no case.
                    switch (Convert.ToString(prop.Tag))
                    {
                        case "CreatedDateTime":
                            prop.setTextProp(pageProp.CreatedDateTime, true);
                            break;
                        case "UpdatedDateTime":
                            prop.setTextProp(pageProp.UpdatedDateTime, true);
                            break;
                    }
                }
            }
            // Status messages are cleared after each refresh.
            hideStatus();
        }

        /// <summary>
        /// Builds the page property rows for nowEditPage, or none without a page, and swaps them
        /// into pnlPageProp.
        /// </summary>
        private void loadPageProp()
        {
            // Rows are collected first and added in one AddRange at the end.
            List<PropertyContainer> listCtrl = new List<PropertyContainer>();
            if (this.nowEditPage != null)
            {
                PageProperty pageProp = this.nowEditPage.myPageProperty;

                // The second argument limits the ID box to alphanumeric input, and the ID is used
                // in the file name for page HTML, as menuHtmlPreview shows.
                PropertyContainer propPageId = this.createPagePropContainer(Resources.PageProp_ID, true);
                propPageId.setTextProp(pageProp.PageId, false);
                // Checks run in order and each one is skipped once Cancel is set, so the user sees
                // only the first problem: non-empty, file-name characters, path characters, then
                // uniqueness and length.
                propPageId.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                {
                    string text = ((TextBox)sender).Text;
                    e.Cancel = e.Cancel ||
                        !Util.checkNotEmpty(text, Resources.PageProp_ID);
                    e.Cancel = e.Cancel ||
                        !Util.checkFnameChars(text, Resources.PageProp_ID);
                    e.Cancel = e.Cancel ||
                        !Util.checkValidPathNameChars(text, Resources.PageProp_ID);

                    // Excluding the current page lets it keep its own ID. Matching ignores case,
                    // so "PAGE_1" is rejected when another page is "Page_1".
                    if (!e.Cancel && existsPageId(((TextBox)sender).Text, true))
                    {
                        Util.ShowError(Resources.ErrorMessage_DuplicatePageID);
                        e.Cancel = true;
                    }
                    // Nineteen characters is the longest accepted ID; a 20-character ID is
                    // rejected.
                    if (!e.Cancel && text.Length > 19)
                    {
                        Util.ShowError(Resources.ErrorMessage_PageIDNumberOfCharsOverMax);
                        e.Cancel = true;
                    }
                });
                propPageId.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                {
                    // The ID change is handed to the page control rather than assigned to the
                    // property, unlike the other page rows.
                    this.nowEditPage.changePageId(e.value);
                });
                listCtrl.Add(propPageId);

                // The name row accepts any characters.
                PropertyContainer propPageName = this.createPagePropContainer(Resources.PageProp_Name);
                propPageName.setTextProp(pageProp.PageName, false);
                propPageName.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                {
                    // The closure writes into the property object captured when the rows were
                    // built; the rows are rebuilt on every page switch, so it always belongs to
                    // the shown page.
                    pageProp.PageName = e.value;
                });
                listCtrl.Add(propPageName);

                PropertyContainer propPageWidth = this.createPagePropContainer(Resources.PageProp_Width);
                // Width and height are shown read-only, so page size is not changed from these
                // rows.
                propPageWidth.setIntegerProp(pageProp.Width, true);
                listCtrl.Add(propPageWidth);

                PropertyContainer propPageHeight = this.createPagePropContainer(Resources.PageProp_Height);
                propPageHeight.setIntegerProp(pageProp.Height, true);
                listCtrl.Add(propPageHeight);

                PropertyContainer propPageBackColor = this.createPagePropContainer(Resources.PageProp_BackColor);
                propPageBackColor.setColorProp(pageProp.BgR, pageProp.BgG, pageProp.BgB, null);
                propPageBackColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                {
                    // Only red, green and blue are stored; the alpha of the chosen color is
                    // dropped.
                    pageProp.BgR = e.value.R;
                    pageProp.BgG = e.value.G;
                    pageProp.BgB = e.value.B;
                });
                listCtrl.Add(propPageBackColor);

                PropertyContainer propPageUpdatePeriod = this.createPagePropContainer(Resources.PageProp_UpdatePeriodMS);
                // The interval row starts editable, unlike the read-only size rows.
                propPageUpdatePeriod.setIntegerProp(pageProp.Interval, false);
                propPageUpdatePeriod.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                {
                    // Negative numbers are rejected first; 0 is accepted, 1 to 99 are rejected as
                    // too short, and 100 or more pass. For example, 50 fails and 0 or 250 are
                    // accepted.
                    int number = Convert.ToInt32(((TextBox)sender).Text);
                    e.Cancel = e.Cancel ||
                        !Util.checkNotNegativeNumber(number, Resources.PageProp_UpdatePeriod);
                    // 100より小さい場合は見た目の負荷が大きいのでエラーに
                    if (!e.Cancel &&
                        0 < number &&
                        number < 100)
                    {
                        Util.ShowError(Resources.ErrorMessage_OutOfRangeUpdateCycle);
                        e.Cancel = true;
                    }
                });
                propPageUpdatePeriod.changeInteger += new PropertyEventHandler<int>(delegate(object sender, PropertyEventArgs<int> e)
                {
                    // The interval is stored as the integer the row converted.
                    pageProp.Interval = e.value;
                });
                listCtrl.Add(propPageUpdatePeriod);

                PropertyContainer propImage = this.createPagePropContainer(Resources.PageProp_BackImage);
                // The page background row starts with the stored path and an empty second path.
                propImage.setImageProp(pageProp.BgImagePath, string.Empty, true);
                propImage.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                {
                    // An empty value removes the background: both the file name and the stored
                    // path are cleared.
                    if (string.IsNullOrEmpty(e.value))
                    {
                        pageProp.BgImage = string.Empty;
                        pageProp.BgImagePath = string.Empty;
                    }
                    else
                    {
                        // The file name part goes into BgImage; for example, a chosen path ending
                        // in bg.png stores "bg.png".
                        FileInfo file = new FileInfo(e.value);
                        pageProp.BgImage = file.Name;

                        // The stored path is the one ReplaceImagePath derives, and the chosen file
                        // is copied to it by the page, so the project keeps its own copy.
                        pageProp.BgImagePath = Util.ReplaceImagePath(e.value);
                        this.nowEditPage.copyImage(e.value, pageProp.BgImagePath);
                    }
                });
                listCtrl.Add(propImage);

                PropertyContainer propImageRepeat = this.createPagePropContainer(Resources.PageProp_BackImageDisplay);
                // Kept in sync with the property even though the row is hidden.
                propImageRepeat.setSelectProp(GlobalConstant.IMAGE_SIMPLE_REPEAT_LIST, pageProp.BgRepeat);
                propImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                {
                    pageProp.BgRepeat = e.value;
                });
                // 背景イメージ表示はcontrolのbackgroundImageLayoutから取得した値がonloadの時点でnormalなっていることが判明したので
                // 画面表示に影響を与えない限り変更不要。よって使われないプロパティになったので非表示にする
                propImageRepeat.Visible = false;
                // The hidden row is still added, so its value stays in the page property set.
                listCtrl.Add(propImageRepeat);

                PropertyContainer propPageRemarks = this.createPagePropContainer(Resources.PageProp_Remarks);
                // Remarks are free text with no validation.
                propPageRemarks.setTextProp(pageProp.Remarks, false);
                propPageRemarks.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                {
                    pageProp.Remarks = e.value;
                });
                listCtrl.Add(propPageRemarks);

                PropertyContainer propCreated = this.createPagePropContainer(Resources.PageProp_Created);
                // Timestamp rows are read-only and tagged so refreshPage can update them after a
                // save.
                propCreated.setTextProp(pageProp.CreatedDateTime, true);
                propCreated.Tag = "CreatedDateTime";
                listCtrl.Add(propCreated);

                PropertyContainer propUpdated = this.createPagePropContainer(Resources.PageProp_Modified);
                propUpdated.setTextProp(pageProp.UpdatedDateTime, true);
                propUpdated.Tag = "UpdatedDateTime";
                listCtrl.Add(propUpdated);
            }

            pnlPageProp.Controls.Clear();
            // Replaces every page row at once with the new set.
            pnlPageProp.Controls.AddRange(listCtrl.ToArray());
        }

        /// <summary>
        /// ページプロパティのプロパティ表示領域を生成する
        /// </summary>
        /// <returns>生成されたプロパティ表示領域</returns>
        private PropertyContainer createPagePropContainer(string name, bool alphaNumOnly = false)
        {
            // Rows take the project's DevType, so a project must be open; page rows are built only
            // when a page exists, which requires one.
            PropertyContainer propCtrl = new PropertyContainer(name, nowEditProject.myProjectProperty.DevType, alphaNumOnly);
            // After any accepted change: page labels and timestamps are refreshed, the page
            // redraws itself and it is marked dirty for saving.
            propCtrl.changedValue += new EventHandler(delegate(object sender, EventArgs e)
            {
                refreshPage();
                nowEditPage.refreshPage();
                nowEditPage.beginTransaction();
            });
            return propCtrl;
        }

        /// <summary>
        /// ページIDが重複しているか判定する
        /// </summary>
        /// <param name="pageId">チェック対象のページID</param>
        /// <returns>重複しており使用できない場合 = true</returns>
        private bool existsPageId(string pageId, bool excludeNowPage)
        {
            // The first case-insensitive match decides the result; later pages are not examined.
            foreach (PageControl page in pnlPageList.Controls)
            {
                if (page.myPageProperty.PageId.Equals(pageId, StringComparison.OrdinalIgnoreCase))
                {
                    // A match on the current page counts as free when excludeNowPage is set. With
                    // the current page "Page_1", checking "page_1" gives false with exclusion and
                    // true without it.
                    return !(excludeNowPage && page == this.nowEditPage);
                }
            }
            // No page uses the ID at all.
            return false;
        }

        private void setParts(List<PartsControl> partsCtrlList)
        {
            // A null argument clears the selection.
            if (partsCtrlList == null)
            {
                partsCtrlList = new List<PartsControl>();
            }

            // Only reselecting the same single part skips the rebuild; any other change, including
            // the same multi-selection again, rebuilds the rows.
            if ((partsCtrlList.Count != 1) ||
                (this.nowEditParts != partsCtrlList[0])
                )
            {
                foreach (PartsControl oldCtr in nowEditPartsList)
                {
                    // The previously selected parts are refreshed with 0, the size of a selection
                    // they no longer belong to.
                    oldCtr.refreshParts(0);
                }

                // The list is taken over by reference, not copied, so later sorting here also
                // reorders the caller's list.
                this.nowEditPartsList = partsCtrlList;
                foreach (PartsControl newCtr in nowEditPartsList)
                {
                    // Each newly selected part is refreshed with the new selection size.
                    newCtr.refreshParts(this.nowEditPartsList.Count);
                }

                // Rows are rebuilt before refreshParts updates the title and position labels.
                loadPartsProp();
                refreshParts();
            }
        }

        /// <summary>
        /// Updates the part panel title and the X/Y labels for the current selection.
        /// </summary>
        private void refreshParts()
        {
            // No single selection, including several parts, leaves the title with an empty type
            // name.
            if (this.nowEditParts == null)
            {
                lblPartsPropTitle.Text = string.Format(Resources.PageProp_PartsLabel, string.Empty);
            }
            else
            {
                PartsPropertyBase partsProp = this.nowEditParts.myPartsProperty;
                // The title shows the template's TypeName of the selected part.
                lblPartsPropTitle.Text = string.Format(Resources.PageProp_PartsLabel, partsProp.TypeName);
            }

            // 座標を更新させる
            pageCtrl_moveParts(null, EventArgs.Empty);
            // pageCtrl_moveParts has just run with a null sender, which is not a Point, so it only
            // repainted the panel and refreshed the X/Y labels without moving any part.
            hideStatus();
        }

        /// <summary>
        /// パーツプロパティ表示を更新する
        /// 注：パーツプロパティの表示と後で使用するコントロールにアクセスできる様にインスタンス変数に格納する
        /// </summary>
        private void loadPartsProp()
        {
            // Rows are collected and replace the old ones at the end; zero or several selected
            // parts leave the panel empty.
            List<PropertyContainer> listCtrl = new List<PropertyContainer>();
            if (this.nowEditParts != null)
            {
                // Every row handler below writes into this property object of the part selected
                // when the rows were built.
                PartsPropertyBase partsProp = this.nowEditParts.myPartsProperty;

                PropertyContainer propName = this.createPartsPropContainer(Resources.PartsProp_PartsName);
                // The part name is shown read-only.
                propName.setTextProp(partsProp.Name, true);
                listCtrl.Add(propName);

                // The layer row is hidden but tagged, so changeParts can still keep it in step.
                PropertyContainer propLayerNo = this.createPartsPropContainer(Resources.PartsProp_LayerNumber);
                propLayerNo.setIntegerProp(partsProp.LayerNo, true);
                propLayerNo.Tag = "refreshLayerNo";
                propLayerNo.Visible = false;
                listCtrl.Add(propLayerNo);

                // Delta graphics get a type row; choosing an entry rewrites the part's Id, which
                // chooses the variant.
                if (partsProp.isGraphic && partsProp.Id.StartsWith("Delta"))
                {
                    // 線分（デルタ）プロパティ
                    PropertyContainer propDeltaType = this.createPartsPropContainer(Resources.PartsProp_Type);
                    propDeltaType.setSelectProp(GlobalConstant.DELTA_ANGLE_LIST, partsProp.Id);
                    propDeltaType.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        partsProp.Id = e.value;
                    });
                    listCtrl.Add(propDeltaType);
                }

                // Width, height and position rows share one rule: a part must stay inside the
                // page, with width and height swapped for rotated non-straight graphics.
                PropertyContainer propPartsWidth = this.createPartsPropContainer(Resources.PartsProp_PartsWidth);
                propPartsWidth.setIntegerProp(partsProp.Width, false);
                // A graphic that is not Straight and is rotated 90 or 270 has its width running
                // vertically, so Ypos + width is checked against the page height; otherwise Xpos +
                // width is checked against the page width. With an 800-wide page and Xpos 700, a
                // width of 150 gives 850 and is rejected.
                propPartsWidth.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                {
                    int number = Convert.ToInt32(((TextBox)sender).Text);
                    e.Cancel = e.Cancel ||
                        !Util.checkPositiveNumber(number, Resources.PartsProp_PartsWidth);
                    if (partsProp.isGraphic && !partsProp.Id.Equals("Straight") &&
                        (partsProp.Rotate == 90 || partsProp.Rotate == 270))
                    {
                        if (!e.Cancel &&
                            nowEditPage.myPageProperty.Height < partsProp.Ypos + number)
                        {
                            Util.ShowError(Resources.ErrorMessage_PartsY_Width_OverPageHeight);
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        if (!e.Cancel &&
                            nowEditPage.myPageProperty.Width < partsProp.Xpos + number)
                        {
                            Util.ShowError(Resources.ErrorMessage_PartsX_Width_OverPageWidth);
                            e.Cancel = true;
                        }
                    }
                    // The width must hold the border on both sides: a border of 5 needs a width of
                    // at least 10.
                    if (!e.Cancel &&
                         partsProp.Border * 2 > number)
                    {
                        Util.ShowError(Resources.ErrorMessage_PartsWidthInsufficient);
                        e.Cancel = true;
                    }
                });
                propPartsWidth.changeInteger += new PropertyEventHandler<int>(delegate(object sender, PropertyEventArgs<int> e)
                {
                    partsProp.Width = e.value;
                });
                // The tag lets changeParts rewrite this row after drags and clamping.
                propPartsWidth.Tag = "refreshWidth";
                listCtrl.Add(propPartsWidth);

                PropertyContainer propPartsHeight = this.createPartsPropContainer(Resources.PartsProp_PartsHeight);
                propPartsHeight.setIntegerProp(partsProp.Height, false);
                // Mirrors the width rule: a rotated graphic's height runs horizontally, so Xpos +
                // height must fit the page width; otherwise Ypos + height must fit the page
                // height.
                propPartsHeight.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                {
                    int number = Convert.ToInt32(((TextBox)sender).Text);
                    e.Cancel = e.Cancel ||
                        !Util.checkPositiveNumber(number, Resources.PartsProp_PartsHeight);
                    if (partsProp.isGraphic && !partsProp.Id.Equals("Straight") &&
                        (partsProp.Rotate == 90 || partsProp.Rotate == 270))
                    {
                        if (!e.Cancel &&
                            nowEditPage.myPageProperty.Width < partsProp.Xpos + number)
                        {
                            Util.ShowError(Resources.ErrorMessage_PartsX_Height_OverPageWidth);
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        if (!e.Cancel &&
                            nowEditPage.myPageProperty.Height < partsProp.Ypos + number)
                        {
                            Util.ShowError(Resources.ErrorMessage_PartsY_Height_OverPageHeight);
                            e.Cancel = true;
                        }
                    }
                    // As for width, a border of 5 needs a height of at least 10.
                    if (!e.Cancel &&
                     partsProp.Border * 2 > number)
                    {
                        Util.ShowError(Resources.ErrorMessage_PartsHeightInsufficient);
                        e.Cancel = true;
                    }
                });
                propPartsHeight.changeInteger += new PropertyEventHandler<int>(delegate(object sender, PropertyEventArgs<int> e)
                {
                    partsProp.Height = e.value;
                });
                propPartsHeight.Tag = "refreshHeight";
                listCtrl.Add(propPartsHeight);

                PropertyContainer propX = this.createPartsPropContainer(Resources.PartsProp_X_Coordinate);
                propX.setIntegerProp(partsProp.Xpos, false);
                // Negative X is rejected. Rotated non-straight graphics need X + Height within the
                // page width; others need X + Width. With an 800-wide page and width 150, X 651 is
                // rejected and 650 is accepted.
                propX.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                {
                    int number = Convert.ToInt32(((TextBox)sender).Text);
                    e.Cancel = e.Cancel ||
                        !Util.checkNotNegativeNumber(number, Resources.PartsProp_X_Coordinate);
                    if (partsProp.isGraphic && !partsProp.Id.Equals("Straight") &&
                        (partsProp.Rotate == 90 || partsProp.Rotate == 270))
                    {
                        if (!e.Cancel &&
                            nowEditPage.myPageProperty.Width < number + partsProp.Height)
                        {
                            Util.ShowError(Resources.ErrorMessage_PartsX_Height_OverPageWidth);
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        if (!e.Cancel &&
                            nowEditPage.myPageProperty.Width < number + partsProp.Width)
                        {
                            Util.ShowError(Resources.ErrorMessage_PartsX_Width_OverPageWidth);
                            e.Cancel = true;
                        }
                    }
                });
                // The property follows the row; the part on the page picks up the value through
                // the shared change handler.
                propX.changeInteger += new PropertyEventHandler<int>(delegate(object sender, PropertyEventArgs<int> e)
                {
                    partsProp.Xpos = e.value;
                });
                propX.Tag = "refreshLeft";
                listCtrl.Add(propX);

                PropertyContainer propY = this.createPartsPropContainer(Resources.PartsProp_Y_Coordinate);
                propY.setIntegerProp(partsProp.Ypos, false);
                // Mirrors X: rotated graphics need Y + Width within the page height, others Y +
                // Height.
                propY.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                {
                    int number = Convert.ToInt32(((TextBox)sender).Text);
                    e.Cancel = e.Cancel ||
                        !Util.checkNotNegativeNumber(number, Resources.PartsProp_Y_Coordinate);
                    if (partsProp.isGraphic && !partsProp.Id.Equals("Straight") &&
                        (partsProp.Rotate == 90 || partsProp.Rotate == 270))
                    {
                        if (!e.Cancel &&
                            nowEditPage.myPageProperty.Height < number + partsProp.Width)
                        {
                            Util.ShowError(Resources.ErrorMessage_PartsY_Width_OverPageHeight);
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        if (!e.Cancel &&
                            nowEditPage.myPageProperty.Height < number + partsProp.Height)
                        {
                            Util.ShowError(Resources.ErrorMessage_PartsY_Height_OverPageHeight);
                            e.Cancel = true;
                        }

                    }
                });
                propY.changeInteger += new PropertyEventHandler<int>(delegate(object sender, PropertyEventArgs<int> e)
                {
                    partsProp.Ypos = e.value;
                });
                // Tagged so drags and clamping are reflected in this row.
                propY.Tag = "refreshTop";
                listCtrl.Add(propY);

                // Only graphic parts have a rotation row; Straight lines use their own angle list
                // and no clamping.
                if (partsProp.isGraphic)
                {
                    PropertyContainer propPartsRotation;
                    if (partsProp.Id.Equals("Straight"))
                    {
                        // 直線プロパティ
                        propPartsRotation = this.createPartsPropContainer(Resources.PartsProp_Straight);
                        // Straight lines choose from the half-angle list and the value is stored
                        // without any repositioning.
                        propPartsRotation.setSelectProp(GlobalConstant.ROTATE_HALF_ANGLE_LIST, Convert.ToString(partsProp.Rotate));
                        propPartsRotation.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            partsProp.Rotate = Convert.ToInt32(e.value);
                        });
                    }
                    else
                    {
                        // 直線以外に共通のプロパティ
                        propPartsRotation = this.createPartsPropContainer(Resources.PartsProp_Rotation);
                        // Other graphics choose from the full angle list and are pushed back
                        // inside the page after each change.
                        propPartsRotation.setSelectProp(GlobalConstant.ROTATE_ANGLE_LIST, Convert.ToString(partsProp.Rotate));
                        propPartsRotation.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            partsProp.Rotate = Convert.ToInt32(e.value);

                            if (partsProp.isGraphic && !partsProp.Id.Equals("Straight"))
                            {
                                // 直線は処理対象外
                                if (partsProp.Rotate == 90 || partsProp.Rotate == 270)
                                {
                                    // At 90 or 270 degrees Height is the horizontal extent, so
                                    // Xpos is pulled left until Xpos + Height fits. If Xpos turns
                                    // negative the part is wider than the page, so Height shrinks
                                    // by the overflow and Xpos becomes 0. Page width 800, Height
                                    // 900, Xpos 50: Xpos becomes -100, then Height 800 and Xpos 0.
                                    partsProp.Xpos = Math.Min(partsProp.Xpos, nowEditPage.myPageProperty.Width - partsProp.Height);
                                    if (partsProp.Xpos < 0)
                                    {
                                        partsProp.Height += partsProp.Xpos;
                                        partsProp.Xpos = 0;
                                    }

                                    // The vertical extent is Width at these angles, clamped the
                                    // same way against the page height.
                                    partsProp.Ypos = Math.Min(partsProp.Ypos, nowEditPage.myPageProperty.Height - partsProp.Width);
                                    if (partsProp.Ypos < 0)
                                    {
                                        partsProp.Width += partsProp.Ypos;
                                        partsProp.Ypos = 0;
                                    }
                                }
                                else
                                {
                                    // At 0 or 180 degrees Width is horizontal: page width 800,
                                    // Width 300, Xpos 600 gives Xpos 500.
                                    partsProp.Xpos = Math.Min(partsProp.Xpos, nowEditPage.myPageProperty.Width - partsProp.Width);
                                    if (partsProp.Xpos < 0)
                                    {
                                        partsProp.Width += partsProp.Xpos;
                                        partsProp.Xpos = 0;
                                    }

                                    // Height is the vertical extent here, clamped against the page
                                    // height the same way.
                                    partsProp.Ypos = Math.Min(partsProp.Ypos, nowEditPage.myPageProperty.Height - partsProp.Height);
                                    if (partsProp.Ypos < 0)
                                    {
                                        partsProp.Height += partsProp.Ypos;
                                        partsProp.Ypos = 0;
                                    }
                                }
                            }

                            // Pushes the clamped size and position back into their tagged rows.
                            changeParts();
                        });
                    }
                    listCtrl.Add(propPartsRotation);
                }

                // 直線（絶対位置）以外の部品
                if (!partsProp.isGraphic || !partsProp.Id.Equals("Straight"))
                {
                    // Every part except a Straight graphic gets a background color row.
                    PropertyContainer propBackColor = this.createPartsPropContainer(Resources.PartsProp_BackColor);
                    // Delta graphics pass null as the fourth argument; other parts pass their
                    // BgTransparent value.
                    if (partsProp.isGraphic && partsProp.Id.StartsWith("Delta"))
                    {
                        propBackColor.setColorProp(partsProp.BgR, partsProp.BgG, partsProp.BgB, null);
                    }
                    else
                    {
                        propBackColor.setColorProp(partsProp.BgR, partsProp.BgG, partsProp.BgB, partsProp.BgTransparent);
                    }
                    propBackColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        partsProp.BgR = e.value.R;
                        partsProp.BgG = e.value.G;
                        partsProp.BgB = e.value.B;
                        // The transparency flag is set only when the chosen value equals
                        // Color.Transparent; the RGB values are stored either way.
                        partsProp.BgTransparent = (e.value == Color.Transparent);
                    });
                    listCtrl.Add(propBackColor);
                }

                // 線分（デルタ）以外の部品
                if (!partsProp.isGraphic || !partsProp.Id.StartsWith("Delta"))
                {
                    // Every part except a Delta graphic gets line thickness and line color rows.
                    PropertyContainer propLineWidth = this.createPartsPropContainer(Resources.PartsProp_LineThickness);
                    propLineWidth.setIntegerProp(partsProp.Border, false);
                    propLineWidth.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                    {
                        int number = Convert.ToInt32(((TextBox)sender).Text);
                        // A Straight line needs a thickness of at least 1; other parts accept 0.
                        if (partsProp.isGraphic && partsProp.Id.Equals("Straight"))
                        {
                            e.Cancel = e.Cancel ||
                                !Util.checkPositiveNumber(number, Resources.PartsProp_LineThickness);
                        }
                        else
                        {
                            e.Cancel = e.Cancel ||
                                !Util.checkNotNegativeNumber(number, Resources.PartsProp_LineThickness);
                        }
                        // Twice the thickness must not exceed either dimension. With width 10 and
                        // height 6, a thickness of 3 passes and 4 fails on height.
                        if (!e.Cancel && number * 2 > partsProp.Width)
                        {
                            Util.ShowError(Resources.ErrorMessage_RectWidth);
                            e.Cancel = true;
                        }
                        if (!e.Cancel && number * 2 > partsProp.Height)
                        {
                            Util.ShowError(Resources.ErrorMessage_RectHeight);
                            e.Cancel = true;
                        }
                    });
                    propLineWidth.changeInteger += new PropertyEventHandler<int>(delegate(object sender, PropertyEventArgs<int> e)
                    {
                        partsProp.Border = e.value;
                    });
                    listCtrl.Add(propLineWidth);

                    PropertyContainer propLineColor = this.createPartsPropContainer(Resources.PartsProp_LineColor);
                    // A Straight line's color row passes null as the fourth argument; other parts
                    // pass their BdTransparent value.
                    if (partsProp.isGraphic && partsProp.Id.Equals("Straight"))
                    {
                        propLineColor.setColorProp(partsProp.BdR, partsProp.BdG, partsProp.BdB, null);
                    }
                    else
                    {
                        propLineColor.setColorProp(partsProp.BdR, partsProp.BdG, partsProp.BdB, partsProp.BdTransparent);
                    }

                    propLineColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        partsProp.BdR = e.value.R;
                        partsProp.BdG = e.value.G;
                        partsProp.BdB = e.value.B;
                        partsProp.BdTransparent = (e.value == Color.Transparent);
                    });
                    listCtrl.Add(propLineColor);
                }

                // Label parts get text, font size, alignment and font color rows, plus link and
                // image rows when those properties exist.
                if (partsProp is LabelProperty)
                {
                    LabelProperty labelProp = (LabelProperty)partsProp;
                    PropertyContainer propText = this.createPartsPropContainer(Resources.PartsProp_Text);
                    propText.setTextProp(labelProp.Label, false);
                    propText.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        labelProp.Label = e.value;
                    });
                    listCtrl.Add(propText);

                    PropertyContainer propTextSize = this.createPartsPropContainer(Resources.PartsProp_FontSize);
                    // The size is shown as text from the font size list and parsed back with
                    // Convert.ToInt32.
                    propTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(labelProp.LabelSize));
                    propTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        labelProp.LabelSize = Convert.ToInt32(e.value);
                    });
                    listCtrl.Add(propTextSize);

                    PropertyContainer propTextAlign = this.createPartsPropContainer(Resources.PartsProp_TextAlign);
                    // The row shows the value getTextAlignString gives for the stored alignment;
                    // the handler stores the chosen list value as it is.
                    propTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(labelProp.TextAlign));
                    propTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        labelProp.TextAlign = e.value;
                    });
                    listCtrl.Add(propTextAlign);

                    PropertyContainer propFontColor = this.createPartsPropContainer(Resources.PartsProp_FontColor);
                    propFontColor.setColorProp(labelProp.LabelR, labelProp.LabelG, labelProp.LabelB, null);
                    propFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        labelProp.LabelR = e.value.R;
                        labelProp.LabelG = e.value.G;
                        labelProp.LabelB = e.value.B;
                    });
                    listCtrl.Add(propFontColor);

                    // A null Link means the label kind has no link, so no row is created; an empty
                    // string still gets a row.
                    if (labelProp.Link != null)
                    {
                        PropertyContainer propLink = this.createPartsPropContainer(Resources.PartsProp_LinkURL);
                        propLink.setTextProp(labelProp.Link, false);
                        propLink.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            labelProp.Link = e.value;
                        });
                        listCtrl.Add(propLink);
                    }

                    // A null BgImage likewise means this label kind takes no image.
                    if (labelProp.BgImage != null)
                    {
                        PropertyContainer propImage = this.createPartsPropContainer(Resources.PartsProp_Image);
                        // The third argument is true only when no original image path is stored.
                        propImage.setImageProp(labelProp.BgImagePath, labelProp.BgImagePathOrg, string.IsNullOrEmpty(labelProp.BgImagePathOrg));
                        propImage.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            if (string.IsNullOrEmpty(e.value))
                            {
                                labelProp.BgImage = string.Empty;
                                labelProp.BgImagePath = string.Empty;
                            }
                            else
                            {
                                FileInfo file = new FileInfo(e.value);
                                // Only the file name part is kept in BgImage; the path depends on
                                // how the image was chosen.
                                labelProp.BgImage = file.Name;

                                if (Util.IsUserSelectedImage(e.value))
                                {
                                    // 参照ボタンから設定する場合
                                    labelProp.BgImagePath = Util.ReplaceImagePath(e.value);
                                    this.nowEditPage.copyImage(e.value, labelProp.BgImagePath);
                                }
                                else
                                {
                                    // コンボボックスから選択する場合
                                    labelProp.BgImagePath = e.value;
                                }
                            }
                        });
                        listCtrl.Add(propImage);

                        PropertyContainer propImageRepeat = this.createPartsPropContainer(Resources.PartsProp_ImageDisplay);
                        propImageRepeat.setSelectProp(GlobalConstant.IMAGE_REPEAT_LIST, labelProp.BgRepeat);
                        propImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            labelProp.BgRepeat = e.value;
                        });
                        listCtrl.Add(propImageRepeat);
                    }
                }

                // Button parts get separate text, font and image rows for their off and on states,
                // plus confirmation, display, mode and channel rows.
                if (partsProp is ButtonProperty)
                {
                    ButtonProperty buttonProp = (ButtonProperty)partsProp;
                    PropertyContainer propOffText = this.createPartsPropContainer(Resources.PartsProp_OffText);
                    propOffText.setTextProp(buttonProp.OffLabel, false);
                    propOffText.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        buttonProp.OffLabel = e.value;
                    });
                    listCtrl.Add(propOffText);

                    PropertyContainer propOffTextSize = this.createPartsPropContainer(Resources.PartsProp_OffFontSize);
                    propOffTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(buttonProp.OffLabelSize));
                    propOffTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        buttonProp.OffLabelSize = Convert.ToInt32(e.value);
                    });
                    listCtrl.Add(propOffTextSize);

                    PropertyContainer propOffTextAlign = this.createPartsPropContainer(Resources.PartsProp_OffTextAlign);
                    propOffTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(buttonProp.OffTextAlign));
                    propOffTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        buttonProp.OffTextAlign = e.value;
                    });
                    listCtrl.Add(propOffTextAlign);

                    PropertyContainer propOffFontColor = this.createPartsPropContainer(Resources.PartsProp_OffFontColor);
                    propOffFontColor.setColorProp(buttonProp.OffLabelR, buttonProp.OffLabelG, buttonProp.OffLabelB, null);
                    propOffFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        buttonProp.OffLabelR = e.value.R;
                        buttonProp.OffLabelG = e.value.G;
                        buttonProp.OffLabelB = e.value.B;
                    });
                    listCtrl.Add(propOffFontColor);

                    PropertyContainer propOffImage = this.createPartsPropContainer(Resources.PartsProp_OffImage);
                    // Both the stored path and the original path are passed, and the third
                    // argument is true.
                    propOffImage.setImageProp(buttonProp.OffImagePath, buttonProp.OffImagePathOrg, true);
                    propOffImage.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        if (string.IsNullOrEmpty(e.value))
                        {
                            buttonProp.OffImage = string.Empty;
                            buttonProp.OffImagePath = string.Empty;
                        }
                        else
                        {
                            FileInfo file = new FileInfo(e.value);
                            buttonProp.OffImage = file.Name;

                            // Browsed files are copied into the page under a derived path, while
                            // combo choices are stored as given.
                            if (Util.IsUserSelectedImage(e.value))
                            {
                                    // 参照ボタンから設定する場合
                                    buttonProp.OffImagePath = Util.ReplaceImagePath(e.value);
                                this.nowEditPage.copyImage(e.value, buttonProp.OffImagePath);
                            }
                            else
                            {
                                // コンボボックスから選択する場合
                                buttonProp.OffImagePath = e.value;
                            }
                        }
                    });
                    listCtrl.Add(propOffImage);

                    PropertyContainer propOffImageRepeat = this.createPartsPropContainer(Resources.PartsProp_OffImageDisplay);
                    propOffImageRepeat.setSelectProp(GlobalConstant.IMAGE_REPEAT_LIST, buttonProp.OffImageRepeat);
                    propOffImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        buttonProp.OffImageRepeat = e.value;
                    });
                    listCtrl.Add(propOffImageRepeat);

                    PropertyContainer propOnText = this.createPartsPropContainer(Resources.PartsProp_OnText);
                    propOnText.setTextProp(buttonProp.OnLabel, false);
                    propOnText.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        buttonProp.OnLabel = e.value;
                    });
                    listCtrl.Add(propOnText);

                    PropertyContainer propOnTextSize = this.createPartsPropContainer(Resources.PartsProp_OnFontSize);
                    propOnTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(buttonProp.OnLabelSize));
                    propOnTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        buttonProp.OnLabelSize = Convert.ToInt32(e.value);
                    });
                    listCtrl.Add(propOnTextSize);

                    PropertyContainer propOnTextAlign = this.createPartsPropContainer(Resources.PartsProp_OnTextAlign);
                    propOnTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(buttonProp.OnTextAlign));
                    propOnTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        buttonProp.OnTextAlign = e.value;
                    });
                    listCtrl.Add(propOnTextAlign);

                    PropertyContainer propOnFontColor = this.createPartsPropContainer(Resources.PartsProp_OnFontColor);
                    propOnFontColor.setColorProp(buttonProp.OnLabelR, buttonProp.OnLabelG, buttonProp.OnLabelB, null);
                    propOnFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        buttonProp.OnLabelR = e.value.R;
                        buttonProp.OnLabelG = e.value.G;
                        buttonProp.OnLabelB = e.value.B;
                    });
                    listCtrl.Add(propOnFontColor);

                    PropertyContainer propOnImage = this.createPartsPropContainer(Resources.PartsProp_OnImage);
                    propOnImage.setImageProp(buttonProp.OnImagePath, buttonProp.OnImagePathOrg, true);
                    propOnImage.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        if (string.IsNullOrEmpty(e.value))
                        {
                            buttonProp.OnImage = string.Empty;
                            buttonProp.OnImagePath = string.Empty;
                        }
                        else
                        {
                            FileInfo file = new FileInfo(e.value);
                            buttonProp.OnImage = file.Name;

                            if (Util.IsUserSelectedImage(e.value))
                            {
                                    // 参照ボタンから設定する場合
                                    buttonProp.OnImagePath = Util.ReplaceImagePath(e.value);
                                this.nowEditPage.copyImage(e.value, buttonProp.OnImagePath);
                            }
                            else
                            {
                                // コンボボックスから選択する場合
                                buttonProp.OnImagePath = e.value;
                            }
                        }

                    });
                    listCtrl.Add(propOnImage);

                    PropertyContainer propOnImageRepeat = this.createPartsPropContainer(Resources.PartsProp_OnImageDisplay);
                    propOnImageRepeat.setSelectProp(GlobalConstant.IMAGE_REPEAT_LIST, buttonProp.OnImageRepeat);
                    propOnImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        buttonProp.OnImageRepeat = e.value;
                    });
                    listCtrl.Add(propOnImageRepeat);

                    PropertyContainer propVerify = this.createPartsPropContainer(Resources.PartsProp_Bool);
                    // Convert.ToString of a bool gives "True" or "False", and the handler parses
                    // the selection back with Convert.ToBoolean.
                    propVerify.setSelectProp(GlobalConstant.BOOL_LIST, Convert.ToString(buttonProp.Verify));
                    propVerify.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        buttonProp.Verify = Convert.ToBoolean(e.value);
                    });
                    listCtrl.Add(propVerify);

                    PropertyContainer propDefaultMode = this.createPartsPropContainer(Resources.PartsProp_InitialDisplayState);
                    // Buttons always use the display-mode list built with true.
                    propDefaultMode.setSelectProp(GlobalConstant.DISP_MODE_LIST(true), Convert.ToString(buttonProp.DefaultDispMode));
                    propDefaultMode.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        buttonProp.DefaultDispMode = e.value;
                    });
                    // Tagged so changeParts can reselect the initial display state when it changes
                    // elsewhere.
                    propDefaultMode.Tag = "refreshDefaultDispMode";
                    listCtrl.Add(propDefaultMode);

                    PropertyContainer propMode = this.createPartsPropContainer(Resources.PartsProp_Mode);
                    propMode.setSelectProp(GlobalConstant.MODE_LIST, Convert.ToString(buttonProp.Mode));
                    propMode.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        buttonProp.Mode = e.value;
                    });
                    listCtrl.Add(propMode);

                    // The channel row's label is the literal "CH" rather than a resource text.
                    PropertyContainer propTypeCh = this.createPartsPropContainer("CH");
                    // The type list depends on the project's DevType; the stored type and channel
                    // number select the initial entry.
                    propTypeCh.setSelectProp(GlobalConstant.TYPE_LIST_BUTTON(this.nowEditProject.myProjectProperty.DevType), buttonProp.SetOnTypCh.Type, Convert.ToString(buttonProp.SetOnTypCh.ChNo));
                    propTypeCh.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                    {
                        // The whole data interface value is replaced with the one the row
                        // produces.
                        buttonProp.SetOnTypCh = e.value;
                    });
                    listCtrl.Add(propTypeCh);
                }

                // Lamp parts get off, on and, for two-channel lamps, second-on and all-on rows,
                // followed by display state and channel rows.
                if (partsProp is LampProperty)
                {
                    LampProperty lampProp = (LampProperty)partsProp;
                    PropertyContainer propOffText = this.createPartsPropContainer(Resources.PartsProp_OffText);
                    propOffText.setTextProp(lampProp.OffLabel, false);
                    propOffText.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampProp.OffLabel = e.value;
                    });
                    listCtrl.Add(propOffText);

                    PropertyContainer propOffTextSize = this.createPartsPropContainer(Resources.PartsProp_OffFontSize);
                    propOffTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(lampProp.OffLabelSize));
                    propOffTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampProp.OffLabelSize = Convert.ToInt32(e.value);
                    });
                    listCtrl.Add(propOffTextSize);

                    PropertyContainer propOffTextAlign = this.createPartsPropContainer(Resources.PartsProp_OffTextAlign);
                    propOffTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(lampProp.OffTextAlign));
                    propOffTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampProp.OffTextAlign = e.value;
                    });
                    listCtrl.Add(propOffTextAlign);

                    PropertyContainer propOffFontColor = this.createPartsPropContainer(Resources.PartsProp_OffFontColor);
                    propOffFontColor.setColorProp(lampProp.OffLabelR, lampProp.OffLabelG, lampProp.OffLabelB, null);
                    propOffFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        lampProp.OffLabelR = e.value.R;
                        lampProp.OffLabelG = e.value.G;
                        lampProp.OffLabelB = e.value.B;
                    });
                    listCtrl.Add(propOffFontColor);

                    PropertyContainer propOffImage = this.createPartsPropContainer(Resources.PartsProp_OffImage);
                    propOffImage.setImageProp(lampProp.OffImagePath, lampProp.OffImagePathOrg, true);
                    propOffImage.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        if (string.IsNullOrEmpty(e.value))
                        {
                            lampProp.OffImage = string.Empty;
                            lampProp.OffImagePath = string.Empty;
                        }
                        else
                        {
                            FileInfo file = new FileInfo(e.value);
                            lampProp.OffImage = file.Name;

                            if (Util.IsUserSelectedImage(e.value))
                            {
                                    // 参照ボタンから設定する場合
                                    lampProp.OffImagePath = Util.ReplaceImagePath(e.value);
                                this.nowEditPage.copyImage(e.value, lampProp.OffImagePath);
                            }
                            else
                            {
                                // コンボボックスから選択する場合
                                lampProp.OffImagePath = e.value;
                            }
                        }

                    });
                    listCtrl.Add(propOffImage);

                    PropertyContainer propOffImageRepeat = this.createPartsPropContainer(Resources.PartsProp_OffImageDisplay);
                    propOffImageRepeat.setSelectProp(GlobalConstant.IMAGE_REPEAT_LIST, lampProp.OffImageRepeat);
                    propOffImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampProp.OffImageRepeat = e.value;
                    });
                    listCtrl.Add(propOffImageRepeat);

                    PropertyContainer propOn1Text = this.createPartsPropContainer(Resources.PartsProp_OnText);
                    propOn1Text.setTextProp(lampProp.On1Label, false);
                    propOn1Text.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampProp.On1Label = e.value;
                    });
                    listCtrl.Add(propOn1Text);

                    PropertyContainer propOn1TextSize = this.createPartsPropContainer(Resources.PartsProp_OnFontSize);
                    propOn1TextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(lampProp.On1LabelSize));
                    propOn1TextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampProp.On1LabelSize = Convert.ToInt32(e.value);
                    });
                    listCtrl.Add(propOn1TextSize);

                    PropertyContainer propOn1TextAlign = this.createPartsPropContainer(Resources.PartsProp_OnTextAlign);
                    propOn1TextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(lampProp.On1TextAlign));
                    propOn1TextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampProp.On1TextAlign = e.value;
                    });
                    listCtrl.Add(propOn1TextAlign);

                    PropertyContainer propOn1FontColor = this.createPartsPropContainer(Resources.PartsProp_OnFontColor);
                    propOn1FontColor.setColorProp(lampProp.On1LabelR, lampProp.On1LabelG, lampProp.On1LabelB, null);
                    propOn1FontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        lampProp.On1LabelR = e.value.R;
                        lampProp.On1LabelG = e.value.G;
                        lampProp.On1LabelB = e.value.B;
                    });
                    listCtrl.Add(propOn1FontColor);

                    PropertyContainer propOn1Image = this.createPartsPropContainer(Resources.PartsProp_OnImage);
                    propOn1Image.setImageProp(lampProp.On1ImagePath, lampProp.On1ImagePathOrg, true);
                    propOn1Image.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        if (string.IsNullOrEmpty(e.value))
                        {
                            lampProp.On1Image = string.Empty;
                            lampProp.On1ImagePath = string.Empty;
                        }
                        else
                        {
                            FileInfo file = new FileInfo(e.value);
                            lampProp.On1Image = file.Name;

                            if (Util.IsUserSelectedImage(e.value))
                            {
                                    // 参照ボタンから設定する場合
                                    lampProp.On1ImagePath = Util.ReplaceImagePath(e.value);
                                this.nowEditPage.copyImage(e.value, lampProp.On1ImagePath);
                            }
                            else
                            {
                                // コンボボックスから選択する場合
                                lampProp.On1ImagePath = e.value;
                            }
                        }
                    });
                    listCtrl.Add(propOn1Image);

                    PropertyContainer propOn1ImageRepeat = this.createPartsPropContainer(Resources.PartsProp_OnImageDisplay);
                    propOn1ImageRepeat.setSelectProp(GlobalConstant.IMAGE_REPEAT_LIST, lampProp.On1ImageRepeat);
                    propOn1ImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampProp.On1ImageRepeat = e.value;
                    });
                    listCtrl.Add(propOn1ImageRepeat);

                    // Second-on and all-on rows exist only for lamps that are not On1Only.
                    if (!lampProp.On1Only)
                    {
                        PropertyContainer propOn2Text = this.createPartsPropContainer(Resources.PartsProp_On2Text);
                        propOn2Text.setTextProp(lampProp.On2Label, false);
                        propOn2Text.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampProp.On2Label = e.value;
                        });
                        listCtrl.Add(propOn2Text);

                        PropertyContainer propOn2TextSize = this.createPartsPropContainer(Resources.PartsProp_On2FontSize);
                        propOn2TextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(lampProp.On2LabelSize));
                        propOn2TextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampProp.On2LabelSize = Convert.ToInt32(e.value);
                        });
                        listCtrl.Add(propOn2TextSize);

                        PropertyContainer propOn2TextAlign = this.createPartsPropContainer(Resources.PartsProp_On2TextAlign);
                        propOn2TextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(lampProp.On2TextAlign));
                        propOn2TextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampProp.On2TextAlign = e.value;
                        });
                        listCtrl.Add(propOn2TextAlign);

                        PropertyContainer propOn2FontColor = this.createPartsPropContainer(Resources.PartsProp_On2FontColor);
                        propOn2FontColor.setColorProp(lampProp.On2LabelR, lampProp.On2LabelG, lampProp.On2LabelB, null);
                        propOn2FontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                        {
                            lampProp.On2LabelR = e.value.R;
                            lampProp.On2LabelG = e.value.G;
                            lampProp.On2LabelB = e.value.B;
                        });
                        listCtrl.Add(propOn2FontColor);

                        PropertyContainer propOn2Image = this.createPartsPropContainer(Resources.PartsProp_On2Image);
                        propOn2Image.setImageProp(lampProp.On2ImagePath, lampProp.On2ImagePathOrg, true);
                        propOn2Image.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            if (string.IsNullOrEmpty(e.value))
                            {
                                lampProp.On2Image = string.Empty;
                                lampProp.On2ImagePath = string.Empty;
                            }
                            else
                            {
                                FileInfo file = new FileInfo(e.value);
                                lampProp.On2Image = file.Name;

                                if (Util.IsUserSelectedImage(e.value))
                                {
                                        // 参照ボタンから設定する場合
                                        lampProp.On2ImagePath = Util.ReplaceImagePath(e.value);
                                    this.nowEditPage.copyImage(e.value, lampProp.On2ImagePath);
                                }
                                else
                                {
                                    // コンボボックスから選択する場合
                                    lampProp.On2ImagePath = e.value;
                                }
                            }
                        });
                        listCtrl.Add(propOn2Image);

                        PropertyContainer propOn2ImageRepeat = this.createPartsPropContainer(Resources.PartsProp_On2ImageDisplay);
                        propOn2ImageRepeat.setSelectProp(GlobalConstant.IMAGE_REPEAT_LIST, lampProp.On2ImageRepeat);
                        propOn2ImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampProp.On2ImageRepeat = e.value;
                        });
                        listCtrl.Add(propOn2ImageRepeat);

                        PropertyContainer propOnAllText = this.createPartsPropContainer(Resources.PartsProp_AllOnText);
                        propOnAllText.setTextProp(lampProp.AllOnLabel, false);
                        propOnAllText.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampProp.AllOnLabel = e.value;
                        });
                        listCtrl.Add(propOnAllText);

                        PropertyContainer propOnAllTextSize = this.createPartsPropContainer(Resources.PartsProp_AllOnFontSize);
                        propOnAllTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(lampProp.AllOnLabelSize));
                        propOnAllTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampProp.AllOnLabelSize = Convert.ToInt32(e.value);
                        });
                        listCtrl.Add(propOnAllTextSize);

                        PropertyContainer propOnAllTextAlign = this.createPartsPropContainer(Resources.PartsProp_AllOnTextAlign);
                        propOnAllTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(lampProp.AllOnTextAlign));
                        propOnAllTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampProp.AllOnTextAlign = e.value;
                        });
                        listCtrl.Add(propOnAllTextAlign);

                        PropertyContainer propOnAllFontColor = this.createPartsPropContainer(Resources.PartsProp_AllOnFontColor);
                        propOnAllFontColor.setColorProp(lampProp.AllOnLabelR, lampProp.AllOnLabelG, lampProp.AllOnLabelB, null);
                        propOnAllFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                        {
                            lampProp.AllOnLabelR = e.value.R;
                            lampProp.AllOnLabelG = e.value.G;
                            lampProp.AllOnLabelB = e.value.B;
                        });
                        listCtrl.Add(propOnAllFontColor);

                        PropertyContainer propOnAllImage = this.createPartsPropContainer(Resources.PartsProp_AllOnImage);
                        propOnAllImage.setImageProp(lampProp.AllOnImagePath, lampProp.AllOnImagePathOrg, true);
                        propOnAllImage.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            if (string.IsNullOrEmpty(e.value))
                            {
                                lampProp.AllOnImage = string.Empty;
                                lampProp.AllOnImagePath = string.Empty;
                            }
                            else
                            {
                                FileInfo file = new FileInfo(e.value);
                                lampProp.AllOnImage = file.Name;

                                if (Util.IsUserSelectedImage(e.value))
                                {
                                        // 参照ボタンから設定する場合
                                        lampProp.AllOnImagePath = Util.ReplaceImagePath(e.value);
                                    this.nowEditPage.copyImage(e.value, lampProp.AllOnImagePath);
                                }
                                else
                                {
                                    // コンボボックスから選択する場合
                                    lampProp.AllOnImagePath = e.value;
                                }
                            }
                        });
                        listCtrl.Add(propOnAllImage);

                        PropertyContainer propOnAllImageRepeat = this.createPartsPropContainer(Resources.PartsProp_AllOnImageDisplay);
                        propOnAllImageRepeat.setSelectProp(GlobalConstant.IMAGE_REPEAT_LIST, lampProp.AllOnImageRepeat);
                        propOnAllImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampProp.AllOnImageRepeat = e.value;
                        });
                        listCtrl.Add(propOnAllImageRepeat);
                    }

                    PropertyContainer propDefaultMode = this.createPartsPropContainer(Resources.PartsProp_InitialDisplayState);
                    // getLampDispMode shows a two-channel lamp's stored "ON" as "ON1", the
                    // matching entry in its list, rather than leaving the row unselected.
                    propDefaultMode.setSelectProp(GlobalConstant.DISP_MODE_LIST(lampProp.On1Only), getLampDispMode(lampProp));
                    propDefaultMode.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampProp.DefaultDispMode = e.value;
                    });
                    propDefaultMode.Tag = "refreshDefaultDispMode";
                    listCtrl.Add(propDefaultMode);

                    // A single-channel lamp gets one channel row.
                    if (lampProp.On1Only)
                    {
                        PropertyContainer propTypeCh = this.createPartsPropContainer("CH");
                        propTypeCh.setSelectProp(GlobalConstant.TYPE_LIST_LAMP(this.nowEditProject.myProjectProperty.DevType), lampProp.GetOn1TypCh.Type, Convert.ToString(lampProp.GetOn1TypCh.ChNo));
                        propTypeCh.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                        {
                            lampProp.GetOn1TypCh = e.value;
                        });
                        listCtrl.Add(propTypeCh);
                    }
                    else
                    {
                        // A two-channel lamp gets one row per channel, labelled "CH" and "On2CH".
                        PropertyContainer propType1Ch = this.createPartsPropContainer("CH");
                        propType1Ch.setSelectProp(GlobalConstant.TYPE_LIST_LAMP(this.nowEditProject.myProjectProperty.DevType), lampProp.GetOn1TypCh.Type, Convert.ToString(lampProp.GetOn1TypCh.ChNo));
                        PropertyContainer propType2Ch = this.createPartsPropContainer("On2CH");
                        propType2Ch.setSelectProp(GlobalConstant.TYPE_LIST_LAMP(this.nowEditProject.myProjectProperty.DevType), lampProp.GetOn2TypCh.Type, Convert.ToString(lampProp.GetOn2TypCh.ChNo));

                        // The first channel may not equal the stored second channel, compared as
                        // their ToString text. The check is made against the value already stored,
                        // not against the other row's unconfirmed input.
                        propType1Ch.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                        {
                            if (!e.Cancel &&
                                (((PropertyContainer)sender).getDataIfProperty().ToString() == lampProp.GetOn2TypCh.ToString()))
                            {
                                Util.ShowError(Resources.ErrorMessage_ChIsOn2Ch);
                                e.Cancel = true;
                            }
                        });
                        propType1Ch.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                        {
                            lampProp.GetOn1TypCh = e.value;
                        });
                        // The mirror check keeps the second channel from equalling the stored
                        // first channel.
                        propType2Ch.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                        {
                            if (!e.Cancel &&
                                (((PropertyContainer)sender).getDataIfProperty().ToString() == lampProp.GetOn1TypCh.ToString()))
                            {
                                Util.ShowError(Resources.ErrorMessage_On2ChIsCh);
                                e.Cancel = true;
                            }
                        });
                        propType2Ch.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                        {
                            lampProp.GetOn2TypCh = e.value;
                        });
                        // The two channel rows are added together, first channel above second.
                        listCtrl.Add(propType1Ch);
                        listCtrl.Add(propType2Ch);
                    }
                }

                // Lamp buttons combine both sets: display rows for each state, and separate send
                // and read channels.
                if (partsProp is LampButtonProperty)
                {
                    LampButtonProperty lampButtonProp = (LampButtonProperty)partsProp;
                    PropertyContainer propOnOffText = this.createPartsPropContainer(Resources.PartsProp_OffText);
                    propOnOffText.setTextProp(lampButtonProp.OffLabel, false);
                    propOnOffText.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampButtonProp.OffLabel = e.value;
                    });
                    listCtrl.Add(propOnOffText);

                    PropertyContainer propOnOffTextSize = this.createPartsPropContainer(Resources.PartsProp_OffFontSize);
                    propOnOffTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(lampButtonProp.OffLabelSize));
                    propOnOffTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampButtonProp.OffLabelSize = Convert.ToInt32(e.value);
                    });
                    listCtrl.Add(propOnOffTextSize);

                    PropertyContainer propOnOffTextAlign = this.createPartsPropContainer(Resources.PartsProp_OffTextAlign);
                    propOnOffTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(lampButtonProp.OffTextAlign));
                    propOnOffTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampButtonProp.OffTextAlign = e.value;
                    });
                    listCtrl.Add(propOnOffTextAlign);

                    PropertyContainer propOnOffFontColor = this.createPartsPropContainer(Resources.PartsProp_OffFontColor);
                    propOnOffFontColor.setColorProp(lampButtonProp.OffLabelR, lampButtonProp.OffLabelG, lampButtonProp.OffLabelB, null);
                    propOnOffFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        lampButtonProp.OffLabelR = e.value.R;
                        lampButtonProp.OffLabelG = e.value.G;
                        lampButtonProp.OffLabelB = e.value.B;
                    });
                    listCtrl.Add(propOnOffFontColor);

                    PropertyContainer propOnOffImage = this.createPartsPropContainer(Resources.PartsProp_OffImage);
                    propOnOffImage.setImageProp(lampButtonProp.OffImagePath, lampButtonProp.OffImagePathOrg, true);
                    propOnOffImage.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        if (string.IsNullOrEmpty(e.value))
                        {
                            lampButtonProp.OffImage = string.Empty;
                            lampButtonProp.OffImagePath = string.Empty;
                        }
                        else
                        {
                            FileInfo file = new FileInfo(e.value);
                            lampButtonProp.OffImage = file.Name;

                            if (Util.IsUserSelectedImage(e.value))
                            {
                                    // 参照ボタンから設定する場合
                                    lampButtonProp.OffImagePath = Util.ReplaceImagePath(e.value);
                                this.nowEditPage.copyImage(e.value, lampButtonProp.OffImagePath);
                            }
                            else
                            {
                                // コンボボックスから選択する場合
                                lampButtonProp.OffImagePath = e.value;
                            }
                        }

                    });
                    listCtrl.Add(propOnOffImage);

                    PropertyContainer propOnOffImageRepeat = this.createPartsPropContainer(Resources.PartsProp_OffImageDisplay);
                    propOnOffImageRepeat.setSelectProp(GlobalConstant.IMAGE_REPEAT_LIST, lampButtonProp.OffImageRepeat);
                    propOnOffImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampButtonProp.OffImageRepeat = e.value;
                    });
                    listCtrl.Add(propOnOffImageRepeat);

                    PropertyContainer propOnText = this.createPartsPropContainer(Resources.PartsProp_OnText);
                    propOnText.setTextProp(lampButtonProp.On1Label, false);
                    propOnText.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampButtonProp.On1Label = e.value;
                    });
                    listCtrl.Add(propOnText);

                    PropertyContainer propOnTextSize = this.createPartsPropContainer(Resources.PartsProp_OnFontSize);
                    propOnTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(lampButtonProp.On1LabelSize));
                    propOnTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampButtonProp.On1LabelSize = Convert.ToInt32(e.value);
                    });
                    listCtrl.Add(propOnTextSize);

                    PropertyContainer propOnTextAlign = this.createPartsPropContainer(Resources.PartsProp_OnTextAlign);
                    propOnTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(lampButtonProp.On1TextAlign));
                    propOnTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampButtonProp.On1TextAlign = e.value;
                    });
                    listCtrl.Add(propOnTextAlign);

                    PropertyContainer propOnFontColor = this.createPartsPropContainer(Resources.PartsProp_OnFontColor);
                    propOnFontColor.setColorProp(lampButtonProp.On1LabelR, lampButtonProp.On1LabelG, lampButtonProp.On1LabelB, null);
                    propOnFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        lampButtonProp.On1LabelR = e.value.R;
                        lampButtonProp.On1LabelG = e.value.G;
                        lampButtonProp.On1LabelB = e.value.B;
                    });
                    listCtrl.Add(propOnFontColor);

                    PropertyContainer propOnImage = this.createPartsPropContainer(Resources.PartsProp_OnImage);
                    propOnImage.setImageProp(lampButtonProp.On1ImagePath, lampButtonProp.On1ImagePathOrg, true);
                    propOnImage.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        if (string.IsNullOrEmpty(e.value))
                        {
                            lampButtonProp.On1Image = string.Empty;
                            lampButtonProp.On1ImagePath = string.Empty;
                        }
                        else
                        {
                            FileInfo file = new FileInfo(e.value);
                            lampButtonProp.On1Image = file.Name;

                            if (Util.IsUserSelectedImage(e.value))
                            {
                                    // 参照ボタンから設定する場合
                                    lampButtonProp.On1ImagePath = Util.ReplaceImagePath(e.value);
                                this.nowEditPage.copyImage(e.value, lampButtonProp.On1ImagePath);
                            }
                            else
                            {
                                // コンボボックスから選択する場合
                                lampButtonProp.On1ImagePath = e.value;
                            }
                        }

                    });
                    listCtrl.Add(propOnImage);

                    PropertyContainer propOnImageRepeat = this.createPartsPropContainer(Resources.PartsProp_OnImageDisplay);
                    propOnImageRepeat.setSelectProp(GlobalConstant.IMAGE_REPEAT_LIST, lampButtonProp.On1ImageRepeat);
                    propOnImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampButtonProp.On1ImageRepeat = e.value;
                    });
                    listCtrl.Add(propOnImageRepeat);


                    // Second-on and all-on rows exist only for lamp buttons that are not On1Only.
                    if (!lampButtonProp.On1Only)
                    {
                        PropertyContainer propOn2Text = this.createPartsPropContainer(Resources.PartsProp_On2Text);
                        propOn2Text.setTextProp(lampButtonProp.On2Label, false);
                        propOn2Text.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampButtonProp.On2Label = e.value;
                        });
                        listCtrl.Add(propOn2Text);

                        PropertyContainer propOn2TextSize = this.createPartsPropContainer(Resources.PartsProp_On2FontSize);
                        propOn2TextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(lampButtonProp.On2LabelSize));
                        propOn2TextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampButtonProp.On2LabelSize = Convert.ToInt32(e.value);
                        });
                        listCtrl.Add(propOn2TextSize);

                        PropertyContainer propOn2TextAlign = this.createPartsPropContainer(Resources.PartsProp_On2TextAlign);
                        propOn2TextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(lampButtonProp.On2TextAlign));
                        propOn2TextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampButtonProp.On2TextAlign = e.value;
                        });
                        listCtrl.Add(propOn2TextAlign);

                        PropertyContainer propOn2FontColor = this.createPartsPropContainer(Resources.PartsProp_On2FontColor);
                        propOn2FontColor.setColorProp(lampButtonProp.On2LabelR, lampButtonProp.On2LabelG, lampButtonProp.On2LabelB, null);
                        propOn2FontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                        {
                            lampButtonProp.On2LabelR = e.value.R;
                            lampButtonProp.On2LabelG = e.value.G;
                            lampButtonProp.On2LabelB = e.value.B;
                        });
                        listCtrl.Add(propOn2FontColor);

                        PropertyContainer propOn2Image = this.createPartsPropContainer(Resources.PartsProp_On2Image);
                        propOn2Image.setImageProp(lampButtonProp.On2ImagePath, lampButtonProp.On2ImagePathOrg, true);
                        propOn2Image.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            if (string.IsNullOrEmpty(e.value))
                            {
                                lampButtonProp.On2Image = string.Empty;
                                lampButtonProp.On2ImagePath = string.Empty;
                            }
                            else
                            {
                                FileInfo file = new FileInfo(e.value);
                                lampButtonProp.On2Image = file.Name;

                                if (Util.IsUserSelectedImage(e.value))
                                {
                                        // 参照ボタンから設定する場合
                                        lampButtonProp.On2ImagePath = Util.ReplaceImagePath(e.value);
                                    this.nowEditPage.copyImage(e.value, lampButtonProp.On2ImagePath);
                                }
                                else
                                {
                                    // コンボボックスから選択する場合
                                    lampButtonProp.On2ImagePath = e.value;
                                }
                            }
                        });
                        listCtrl.Add(propOn2Image);

                        PropertyContainer propOn2ImageRepeat = this.createPartsPropContainer(Resources.PartsProp_On2ImageDisplay);
                        propOn2ImageRepeat.setSelectProp(GlobalConstant.IMAGE_REPEAT_LIST, lampButtonProp.On2ImageRepeat);
                        propOn2ImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampButtonProp.On2ImageRepeat = e.value;
                        });
                        listCtrl.Add(propOn2ImageRepeat);

                        PropertyContainer propOnAllText = this.createPartsPropContainer(Resources.PartsProp_AllOnText);
                        propOnAllText.setTextProp(lampButtonProp.AllOnLabel, false);
                        propOnAllText.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampButtonProp.AllOnLabel = e.value;
                        });
                        listCtrl.Add(propOnAllText);

                        PropertyContainer propOnAllTextSize = this.createPartsPropContainer(Resources.PartsProp_AllOnFontSize);
                        propOnAllTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(lampButtonProp.AllOnLabelSize));
                        propOnAllTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampButtonProp.AllOnLabelSize = Convert.ToInt32(e.value);
                        });
                        listCtrl.Add(propOnAllTextSize);

                        PropertyContainer propOnAllTextAlign = this.createPartsPropContainer(Resources.PartsProp_AllOnTextAlign);
                        propOnAllTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(lampButtonProp.AllOnTextAlign));
                        propOnAllTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampButtonProp.AllOnTextAlign = e.value;
                        });
                        listCtrl.Add(propOnAllTextAlign);

                        PropertyContainer propOnAllFontColor = this.createPartsPropContainer(Resources.PartsProp_AllOnFontColor);
                        propOnAllFontColor.setColorProp(lampButtonProp.AllOnLabelR, lampButtonProp.AllOnLabelG, lampButtonProp.AllOnLabelB, null);
                        propOnAllFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                        {
                            lampButtonProp.AllOnLabelR = e.value.R;
                            lampButtonProp.AllOnLabelG = e.value.G;
                            lampButtonProp.AllOnLabelB = e.value.B;
                        });
                        listCtrl.Add(propOnAllFontColor);

                        PropertyContainer propOnAllImage = this.createPartsPropContainer(Resources.PartsProp_AllOnImage);
                        propOnAllImage.setImageProp(lampButtonProp.AllOnImagePath, lampButtonProp.AllOnImagePathOrg, true);
                        propOnAllImage.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            if (string.IsNullOrEmpty(e.value))
                            {
                                lampButtonProp.AllOnImage = string.Empty;
                                lampButtonProp.AllOnImagePath = string.Empty;
                            }
                            else
                            {
                                FileInfo file = new FileInfo(e.value);
                                lampButtonProp.AllOnImage = file.Name;

                                if (Util.IsUserSelectedImage(e.value))
                                {
                                        // 参照ボタンから設定する場合
                                        lampButtonProp.AllOnImagePath = Util.ReplaceImagePath(e.value);
                                    this.nowEditPage.copyImage(e.value, lampButtonProp.AllOnImagePath);
                                }
                                else
                                {
                                    // コンボボックスから選択する場合
                                    lampButtonProp.AllOnImagePath = e.value;
                                }
                            }
                        });
                        listCtrl.Add(propOnAllImage);

                        PropertyContainer propOnAllImageRepeat = this.createPartsPropContainer(Resources.PartsProp_AllOnImageDisplay);
                        propOnAllImageRepeat.setSelectProp(GlobalConstant.IMAGE_REPEAT_LIST, lampButtonProp.AllOnImageRepeat);
                        propOnAllImageRepeat.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampButtonProp.AllOnImageRepeat = e.value;
                        });
                        listCtrl.Add(propOnAllImageRepeat);
                    }

                    PropertyContainer propVerify = this.createPartsPropContainer(Resources.PartsProp_Bool);
                    propVerify.setSelectProp(GlobalConstant.BOOL_LIST, Convert.ToString(lampButtonProp.Verify));
                    propVerify.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampButtonProp.Verify = Convert.ToBoolean(e.value);
                    });
                    listCtrl.Add(propVerify);

                    PropertyContainer propDefaultMode = this.createPartsPropContainer(Resources.PartsProp_InitialDisplayState);
                    // The initial state list depends on On1Only, and the stored value is used as
                    // it is.
                    propDefaultMode.setSelectProp(GlobalConstant.DISP_MODE_LIST(lampButtonProp.On1Only), Convert.ToString(lampButtonProp.DefaultDispMode));
                    propDefaultMode.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampButtonProp.DefaultDispMode = e.value;
                    });
                    propDefaultMode.Tag = "refreshDefaultDispMode";
                    listCtrl.Add(propDefaultMode);

                    PropertyContainer propMode = this.createPartsPropContainer(Resources.PartsProp_Mode);
                    // The first channel's mode is stored in ModeOn1; a two-channel lamp button
                    // adds ModeOn2 below.
                    propMode.setSelectProp(GlobalConstant.MODE_LIST, Convert.ToString(lampButtonProp.ModeOn1));
                    propMode.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        lampButtonProp.ModeOn1 = e.value;
                    });
                    listCtrl.Add(propMode);

                    // A second mode row exists only for two-channel lamp buttons.
                    if (!lampButtonProp.On1Only)
                    {
                        PropertyContainer propOn2Mode = this.createPartsPropContainer(Resources.PartsProp_On2Mode);
                        propOn2Mode.setSelectProp(GlobalConstant.MODE_LIST, Convert.ToString(lampButtonProp.ModeOn2));
                        propOn2Mode.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                        {
                            lampButtonProp.ModeOn2 = e.value;
                        });
                        listCtrl.Add(propOn2Mode);
                    }

                    // Send channels use the button type list for the project's DevType.
                    if (lampButtonProp.On1Only)
                    {
                        PropertyContainer propTypeCh = this.createPartsPropContainer(Resources.PartsProp_SetCh);
                        propTypeCh.setSelectProp(GlobalConstant.TYPE_LIST_BUTTON(this.nowEditProject.myProjectProperty.DevType), lampButtonProp.SetOn1TypCh.Type, Convert.ToString(lampButtonProp.SetOn1TypCh.ChNo));
                        propTypeCh.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                        {
                            lampButtonProp.SetOn1TypCh = e.value;
                        });
                        listCtrl.Add(propTypeCh);
                    }
                    else
                    {
                        PropertyContainer propType1Ch = this.createPartsPropContainer(Resources.PartsProp_SetCh);
                        propType1Ch.setSelectProp(GlobalConstant.TYPE_LIST_BUTTON(this.nowEditProject.myProjectProperty.DevType), lampButtonProp.SetOn1TypCh.Type, Convert.ToString(lampButtonProp.SetOn1TypCh.ChNo));
                        PropertyContainer propType2Ch = this.createPartsPropContainer(Resources.PartsProp_On2SetCh);
                        propType2Ch.setSelectProp(GlobalConstant.TYPE_LIST_BUTTON(this.nowEditProject.myProjectProperty.DevType), lampButtonProp.SetOn2TypCh.Type, Convert.ToString(lampButtonProp.SetOn2TypCh.ChNo));

                        // The two send channels may not equal each other, compared as their
                        // ToString text against the stored other value.
                        propType1Ch.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                        {
                            if (!e.Cancel &&
                                (((PropertyContainer)sender).getDataIfProperty().ToString() == lampButtonProp.SetOn2TypCh.ToString()))
                            {
                                Util.ShowError(Resources.ErrorMessage_ChIsOn2ChTransmittion);
                                e.Cancel = true;
                            }
                        });
                        propType1Ch.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                        {
                            lampButtonProp.SetOn1TypCh = e.value;
                        });
                        propType2Ch.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                        {
                            if (!e.Cancel &&
                                (((PropertyContainer)sender).getDataIfProperty().ToString() == lampButtonProp.SetOn1TypCh.ToString()))
                            {
                                Util.ShowError(Resources.ErrorMessage_On2ChIsChTransmittion);
                                e.Cancel = true;
                            }
                        });
                        propType2Ch.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                        {
                            lampButtonProp.SetOn2TypCh = e.value;
                        });
                        listCtrl.Add(propType1Ch);
                        listCtrl.Add(propType2Ch);
                    }
                    // Read channels use the lamp type list, with the same pairwise check in the
                    // two-channel case.
                    if (lampButtonProp.On1Only)
                    {
                        PropertyContainer propTypeCh = this.createPartsPropContainer(Resources.PartsProp_GetCh);
                        propTypeCh.setSelectProp(GlobalConstant.TYPE_LIST_LAMP(this.nowEditProject.myProjectProperty.DevType), lampButtonProp.GetOn1TypCh.Type, Convert.ToString(lampButtonProp.GetOn1TypCh.ChNo));
                        propTypeCh.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                        {
                            lampButtonProp.GetOn1TypCh = e.value;
                        });
                        listCtrl.Add(propTypeCh);
                    }
                    else
                    {
                        PropertyContainer propType1Ch = this.createPartsPropContainer(Resources.PartsProp_GetCh);
                        propType1Ch.setSelectProp(GlobalConstant.TYPE_LIST_LAMP(this.nowEditProject.myProjectProperty.DevType), lampButtonProp.GetOn1TypCh.Type, Convert.ToString(lampButtonProp.GetOn1TypCh.ChNo));
                        PropertyContainer propType2Ch = this.createPartsPropContainer(Resources.PartsProp_On2GetCh);
                        propType2Ch.setSelectProp(GlobalConstant.TYPE_LIST_LAMP(this.nowEditProject.myProjectProperty.DevType), lampButtonProp.GetOn2TypCh.Type, Convert.ToString(lampButtonProp.GetOn2TypCh.ChNo));

                        propType1Ch.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                        {
                            if (!e.Cancel &&
                                (((PropertyContainer)sender).getDataIfProperty().ToString() == lampButtonProp.GetOn2TypCh.ToString()))
                            {
                                Util.ShowError(Resources.ErrorMessage_ChIsOn2ChAcquisition);
                                e.Cancel = true;
                            }
                        });
                        propType1Ch.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                        {
                            lampButtonProp.GetOn1TypCh = e.value;
                        });
                        propType2Ch.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                        {
                            if (!e.Cancel &&
                                (((PropertyContainer)sender).getDataIfProperty().ToString() == lampButtonProp.GetOn1TypCh.ToString()))
                            {
                                Util.ShowError(Resources.ErrorMessage_On2ChIsChAcquisition);
                                e.Cancel = true;
                            }
                        });
                        propType2Ch.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                        {
                            lampButtonProp.GetOn2TypCh = e.value;
                        });
                        listCtrl.Add(propType1Ch);
                        listCtrl.Add(propType2Ch);
                    }
                }

                // Data display parts get initial value, font, decimals, separator, alignment and
                // channel rows.
                if (partsProp is DataDispProperty)
                {
                    DataDispProperty dataDispProp = (DataDispProperty)partsProp;
                    PropertyContainer propInitValue = this.createPartsPropContainer(Resources.PartsProp_InitialValue);
                    // The initial value is a double.
                    propInitValue.setDoubleProp(dataDispProp.DefaultValue, false);
                    propInitValue.changeDouble += new PropertyEventHandler<double>(delegate(object sender, PropertyEventArgs<double> e)
                    {
                        dataDispProp.DefaultValue = e.value;
                    });
                    listCtrl.Add(propInitValue);

                    PropertyContainer propTextSize = this.createPartsPropContainer(Resources.PartsProp_FontSize);
                    propTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(dataDispProp.ValueSize));
                    propTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        dataDispProp.ValueSize = Convert.ToInt32(e.value);
                    });
                    listCtrl.Add(propTextSize);

                    PropertyContainer propFontColor = this.createPartsPropContainer(Resources.PartsProp_FontColor);
                    propFontColor.setColorProp(dataDispProp.ValueR, dataDispProp.ValueG, dataDispProp.ValueB, null);
                    propFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        dataDispProp.ValueR = e.value.R;
                        dataDispProp.ValueG = e.value.G;
                        dataDispProp.ValueB = e.value.B;
                    });
                    listCtrl.Add(propFontColor);

                    PropertyContainer propDecimalNum = this.createPartsPropContainer(Resources.PartsProp_DecimalPlaces);
                    // Decimal places must be 0 to 3: negatives fail the first check and 4 or more
                    // fail the second.
                    propDecimalNum.setIntegerProp(dataDispProp.UnderZero, false);
                    propDecimalNum.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                    {
                        int number = Convert.ToInt32(((TextBox)sender).Text);
                        e.Cancel = e.Cancel ||
                        !Util.checkNotNegativeNumber(number, Resources.PartsProp_DecimalPlaces);
                        if (!e.Cancel &&
                            4 <= number)
                        {
                            Util.ShowError(Resources.ErrorMessage_DecimalPlacesOver);
                            e.Cancel = true;
                        }
                    });
                    propDecimalNum.changeInteger += new PropertyEventHandler<int>(delegate(object sender, PropertyEventArgs<int> e)
                    {
                        dataDispProp.UnderZero = e.value;
                    });
                    listCtrl.Add(propDecimalNum);

                    PropertyContainer propComma = this.createPartsPropContainer(Resources.PartsProp_DigitSeparation);
                    // Digit separation is a bool shown as "True" or "False" and parsed back with
                    // Convert.ToBoolean.
                    propComma.setSelectProp(GlobalConstant.BOOL_LIST, Convert.ToString(dataDispProp.AddComma));
                    propComma.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        dataDispProp.AddComma = Convert.ToBoolean(e.value);
                    });
                    listCtrl.Add(propComma);

                    PropertyContainer propTextAlign = this.createPartsPropContainer(Resources.PartsProp_TextAlign);
                    propTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(dataDispProp.ValueAlign));
                    propTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        dataDispProp.ValueAlign = e.value;
                    });
                    listCtrl.Add(propTextAlign);

                    PropertyContainer propType = this.createPartsPropContainer("CH");
                    // The read channel list does not depend on DevType, unlike the button, lamp
                    // and region lists.
                    propType.setSelectProp(GlobalConstant.TYPE_LIST_GETDATA, dataDispProp.GetValTypCh.Type, Convert.ToString(dataDispProp.GetValTypCh.ChNo));
                    propType.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                    {
                        dataDispProp.GetValTypCh = e.value;
                    });
                    listCtrl.Add(propType);
                }

                // Data input parts add confirmation, upper and lower limit rows to the data
                // display set and write to a set channel.
                if (partsProp is DataInputProperty)
                {
                    DataInputProperty dataInputProp = (DataInputProperty)partsProp;
                    PropertyContainer propInitValue = this.createPartsPropContainer(Resources.PartsProp_InitialValue);
                    propInitValue.setDoubleProp(dataInputProp.DefaultValue, false);
                    propInitValue.changeDouble += new PropertyEventHandler<double>(delegate(object sender, PropertyEventArgs<double> e)
                    {
                        dataInputProp.DefaultValue = e.value;
                    });
                    listCtrl.Add(propInitValue);

                    PropertyContainer propTextSize = this.createPartsPropContainer(Resources.PartsProp_FontSize);
                    propTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(dataInputProp.ValueSize));
                    propTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        dataInputProp.ValueSize = Convert.ToInt32(e.value);
                    });
                    listCtrl.Add(propTextSize);

                    PropertyContainer propFontColor = this.createPartsPropContainer(Resources.PartsProp_FontColor);
                    propFontColor.setColorProp(dataInputProp.ValueR, dataInputProp.ValueG, dataInputProp.ValueB, null);
                    propFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        dataInputProp.ValueR = e.value.R;
                        dataInputProp.ValueG = e.value.G;
                        dataInputProp.ValueB = e.value.B;
                    });
                    listCtrl.Add(propFontColor);

                    PropertyContainer propDecimalNum = this.createPartsPropContainer(Resources.PartsProp_DecimalPlaces);
                    propDecimalNum.setIntegerProp(dataInputProp.UnderZero, false);
                    propDecimalNum.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                    {
                        int number = Convert.ToInt32(((TextBox)sender).Text);
                        e.Cancel = e.Cancel ||
                        !Util.checkNotNegativeNumber(number, Resources.PartsProp_DecimalPlaces);
                        if (!e.Cancel &&
                            4 <= number)
                        {
                            Util.ShowError(Resources.ErrorMessage_DecimalPlacesOver);
                            e.Cancel = true;
                        }
                    });
                    propDecimalNum.changeInteger += new PropertyEventHandler<int>(delegate(object sender, PropertyEventArgs<int> e)
                    {
                        dataInputProp.UnderZero = e.value;
                    });
                    listCtrl.Add(propDecimalNum);

                    PropertyContainer propComma = this.createPartsPropContainer(Resources.PartsProp_DigitSeparation);
                    propComma.setSelectProp(GlobalConstant.BOOL_LIST, Convert.ToString(dataInputProp.AddComma));
                    propComma.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        dataInputProp.AddComma = Convert.ToBoolean(e.value);
                    });
                    listCtrl.Add(propComma);

                    PropertyContainer propTextAlign = this.createPartsPropContainer(Resources.PartsProp_TextAlign);
                    propTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(dataInputProp.ValueAlign));
                    propTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        dataInputProp.ValueAlign = e.value;
                    });
                    listCtrl.Add(propTextAlign);

                    PropertyContainer propVerify = this.createPartsPropContainer(Resources.PartsProp_Bool);
                    propVerify.setSelectProp(GlobalConstant.BOOL_LIST, Convert.ToString(dataInputProp.Verify));
                    propVerify.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        dataInputProp.Verify = Convert.ToBoolean(e.value);
                    });
                    listCtrl.Add(propVerify);

                    PropertyContainer propMaxNum = this.createPartsPropContainer(Resources.PartsProp_InputUpperLimit);
                    // The limits are stored as text, so an empty value is accepted and means no
                    // limit is set.
                    propMaxNum.setTextProp(dataInputProp.UpperLimit, false);
                    // A non-empty limit must parse as a double and lie within LIMIT_MIN to
                    // LIMIT_MAX inclusive; each failure shows its own message with the bound
                    // inserted.
                    propMaxNum.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                    {
                        string text = ((TextBox)sender).Text;
                        if (!string.IsNullOrEmpty(text))
                        {
                            e.Cancel = e.Cancel ||
                                !Util.checkDouble(text, Resources.PartsProp_InputUpperLimit);
                            if (!e.Cancel)
                            {
                                double number = Convert.ToDouble(text);
                                if (!e.Cancel && number < DataInputProperty.LIMIT_MIN)
                                {
                                    Util.ShowError(string.Format(Resources.ErrorMessage_InputUpperValueLimitMin,
                                        DataInputProperty.LIMIT_MIN));
                                    e.Cancel = true;
                                }

                                if (!e.Cancel && DataInputProperty.LIMIT_MAX < number)
                                {
                                    Util.ShowError(string.Format(Resources.ErrorMessage_InputUpperValueLimitMax,
                                        DataInputProperty.LIMIT_MAX));
                                    e.Cancel = true;
                                }
                            }
                        }
                    });
                    propMaxNum.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        dataInputProp.UpperLimit = e.value;
                    });
                    listCtrl.Add(propMaxNum);

                    PropertyContainer propMinNum = this.createPartsPropContainer(Resources.PartsProp_InputLowerLimit);
                    propMinNum.setTextProp(dataInputProp.LowerLimit, false);
                    // The lower limit follows the same parse and range rules as the upper limit.
                    propMinNum.validateProp += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
                    {
                        string text = ((TextBox)sender).Text;
                        if (!string.IsNullOrEmpty(text))
                        {
                            e.Cancel = e.Cancel ||
                                !Util.checkDouble(text, Resources.PartsProp_InputLowerLimit);
                            if (!e.Cancel)
                            {
                                double number = Convert.ToDouble(text);
                                if (!e.Cancel && number < DataInputProperty.LIMIT_MIN)
                                {
                                    Util.ShowError(string.Format(Resources.ErrorMessage_InputLowerValueLimitMin,
                                        DataInputProperty.LIMIT_MIN));
                                    e.Cancel = true;
                                }
                                if (!e.Cancel && DataInputProperty.LIMIT_MAX < number)
                                {
                                    Util.ShowError(string.Format(Resources.ErrorMessage_InputLowerValueLimitMax,
                                        DataInputProperty.LIMIT_MAX));
                                    e.Cancel = true;
                                }
                            }
                        }
                    });
                    propMinNum.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        dataInputProp.LowerLimit = e.value;
                    });
                    listCtrl.Add(propMinNum);

                    PropertyContainer propType = this.createPartsPropContainer("CH");
                    // The set channel comes from the fixed set-data type list.
                    propType.setSelectProp(GlobalConstant.TYPE_LIST_SETDATA, dataInputProp.SetValTypCh.Type, Convert.ToString(dataInputProp.SetValTypCh.ChNo));
                    propType.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                    {
                        dataInputProp.SetValTypCh = e.value;
                    });
                    listCtrl.Add(propType);
                }

                // Header display parts get font, alignment and a header key row chosen from a
                // fixed list.
                if (partsProp is HeaderDispProperty)
                {
                    HeaderDispProperty headerDispProp = (HeaderDispProperty)partsProp;

                    PropertyContainer propTextSize = this.createPartsPropContainer(Resources.PartsProp_FontSize);
                    propTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(headerDispProp.ValueSize));
                    propTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        headerDispProp.ValueSize = Convert.ToInt32(e.value);
                    });
                    listCtrl.Add(propTextSize);

                    PropertyContainer propFontColor = this.createPartsPropContainer(Resources.PartsProp_FontColor);
                    propFontColor.setColorProp(headerDispProp.ValueR, headerDispProp.ValueG, headerDispProp.ValueB, null);
                    propFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        headerDispProp.ValueR = e.value.R;
                        headerDispProp.ValueG = e.value.G;
                        headerDispProp.ValueB = e.value.B;
                    });
                    listCtrl.Add(propFontColor);

                    PropertyContainer propTextAlign = this.createPartsPropContainer(Resources.PartsProp_TextAlign);
                    propTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(headerDispProp.ValueAlign));
                    propTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        headerDispProp.ValueAlign = e.value;
                    });
                    listCtrl.Add(propTextAlign);

                    PropertyContainer propHeaderKey = this.createPartsPropContainer(Resources.PartsProp_HeaderKey);
                    propHeaderKey.setSelectProp(GlobalConstant.HEADER_KEY_LIST, Convert.ToString(headerDispProp.HeaderKey));
                    propHeaderKey.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        headerDispProp.HeaderKey = e.value;
                    });
                    listCtrl.Add(propHeaderKey);
                }

                // Region display parts get font and alignment rows and a channel list that depends
                // on the project's DevType.
                if (partsProp is RegionDispProperty)
                {
                    RegionDispProperty regionDispProp = (RegionDispProperty)partsProp;
                    PropertyContainer propTextSize = this.createPartsPropContainer(Resources.PartsProp_FontSize);
                    propTextSize.setSelectProp(GlobalConstant.FONT_SIZE_LIST, Convert.ToString(regionDispProp.ValueSize));
                    propTextSize.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        regionDispProp.ValueSize = Convert.ToInt32(e.value);
                    });
                    listCtrl.Add(propTextSize);

                    PropertyContainer propFontColor = this.createPartsPropContainer(Resources.PartsProp_FontColor);
                    propFontColor.setColorProp(regionDispProp.ValueR, regionDispProp.ValueG, regionDispProp.ValueB, null);
                    propFontColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        regionDispProp.ValueR = e.value.R;
                        regionDispProp.ValueG = e.value.G;
                        regionDispProp.ValueB = e.value.B;
                    });
                    listCtrl.Add(propFontColor);

                    PropertyContainer propTextAlign = this.createPartsPropContainer(Resources.PartsProp_TextAlign);
                    propTextAlign.setSelectProp(GlobalConstant.TEXT_ARIGN_LIST, PartsPropertyBase.getTextAlignString(regionDispProp.ValueAlign));
                    propTextAlign.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        regionDispProp.ValueAlign = e.value;
                    });
                    listCtrl.Add(propTextAlign);

                    PropertyContainer propType = this.createPartsPropContainer("CH");
                    propType.setSelectProp(GlobalConstant.TYPE_LIST_REGION(this.nowEditProject.myProjectProperty.DevType), regionDispProp.GetValTypCh.Type, Convert.ToString(regionDispProp.GetValTypCh.ChNo));
                    propType.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                    {
                        regionDispProp.GetValTypCh = e.value;
                    });
                    listCtrl.Add(propType);
                }

                // Gauge parts get graph color, maximum, minimum, direction and channel rows.
                if (partsProp is GaugeProperty)
                {
                    GaugeProperty gaugeProp = (GaugeProperty)partsProp;

                    PropertyContainer propGaugeColor = this.createPartsPropContainer(Resources.PartsProp_GraphColor);
                    propGaugeColor.setColorProp(gaugeProp.GaugeR, gaugeProp.GaugeG, gaugeProp.GaugeB, null);
                    propGaugeColor.changeColor += new PropertyEventHandler<Color>(delegate(object sender, PropertyEventArgs<Color> e)
                    {
                        gaugeProp.GaugeR = e.value.R;
                        gaugeProp.GaugeG = e.value.G;
                        gaugeProp.GaugeB = e.value.B;
                    });
                    listCtrl.Add(propGaugeColor);

                    PropertyContainer propMaxNum = this.createPartsPropContainer(Resources.PartsProp_MaxValue);
                    propMaxNum.setDoubleProp(gaugeProp.MaxScale, false);
                    PropertyContainer propMinNum = this.createPartsPropContainer(Resources.PartsProp_MinValue);
                    propMinNum.setDoubleProp(gaugeProp.MinScale, false);
                    propMaxNum.changeDouble += new PropertyEventHandler<double>(delegate(object sender, PropertyEventArgs<double> e)
                    {
                        gaugeProp.MaxScale = e.value;
                    });
                    propMinNum.changeDouble += new PropertyEventHandler<double>(delegate(object sender, PropertyEventArgs<double> e)
                    {
                        gaugeProp.MinScale = e.value;
                    });
                    // Maximum and minimum are added together, maximum first.
                    listCtrl.Add(propMaxNum);
                    listCtrl.Add(propMinNum);

                    PropertyContainer propOrientation = this.createPartsPropContainer(Resources.PartsProp_Direction);
                    propOrientation.setSelectProp(GlobalConstant.ORIENTATION_LIST, gaugeProp.Orientation);
                    // Each direction change swaps width and height, then clamps the part back into
                    // the page.
                    propOrientation.changeString += new PropertyEventHandler<string>(delegate(object sender, PropertyEventArgs<string> e)
                    {
                        gaugeProp.Orientation = e.value;

                        // A 200x40 gauge becomes 40x200.
                        Size size = new Size(gaugeProp.Width, gaugeProp.Height);
                        gaugeProp.Width = size.Height;
                        gaugeProp.Height = size.Width;

                        // On an 800x600 page, the 40x200 gauge at X 780 moves to X 760; at Y 500
                        // it moves to Y 400. A negative result means the part is larger than the
                        // page, so the size shrinks and the position becomes 0.
                        gaugeProp.Xpos = Math.Min(gaugeProp.Xpos, nowEditPage.myPageProperty.Width - gaugeProp.Width);
                        if (gaugeProp.Xpos < 0)
                        {
                            gaugeProp.Width += gaugeProp.Xpos;
                            gaugeProp.Xpos = 0;
                        }

                        gaugeProp.Ypos = Math.Min(gaugeProp.Ypos, nowEditPage.myPageProperty.Height - gaugeProp.Height);
                        if (gaugeProp.Ypos < 0)
                        {
                            gaugeProp.Height += gaugeProp.Ypos;
                            gaugeProp.Ypos = 0;
                        }
                        // Pushes the swapped size and clamped position into their tagged rows.
                        changeParts();
                    });
                    listCtrl.Add(propOrientation);

                    PropertyContainer propType = this.createPartsPropContainer("CH");
                    propType.setSelectProp(GlobalConstant.TYPE_LIST_GETDATA, gaugeProp.GetValTypCh.Type, Convert.ToString(gaugeProp.GetValTypCh.ChNo));
                    propType.changeDataIfProp += new PropertyEventHandler<DataIfProperty>(delegate(object sender, PropertyEventArgs<DataIfProperty> e)
                    {
                        gaugeProp.GetValTypCh = e.value;
                    });
                    listCtrl.Add(propType);
                }
            }

            // Old rows are disposed, which detaches them, and replaced in one AddRange.
            for (int i = pnlPartsProp.Controls.Count - 1; i >= 0; i--)
            {
                pnlPartsProp.Controls[i].Dispose();
            }
            pnlPartsProp.Controls.Clear();
            pnlPartsProp.Controls.AddRange(listCtrl.ToArray());
            // Refreshing the scrolling parent redraws the part property area after the swap.
            pnlPartsProp.Parent.Refresh();
        }

        /// <summary>
        /// ランプの初期表示状態を、その選択肢の中の値で取得する
        /// </summary>
        /// <returns>2CHランプの ON は、描画と実行と同じく ON1</returns>
        private static string getLampDispMode(LampProperty lampProp)
        {
            // A two-channel lamp lists no ON, so its row shows ON1 rather than clearing the value
            // it cannot select.
            return (lampProp.DefaultDispMode == "ON" && !lampProp.On1Only) ? "ON1" : lampProp.DefaultDispMode;
        }

        /// <summary>
        /// パーツプロパティのプロパティ表示領域を生成する
        /// </summary>
        /// <returns>生成されたプロパティ表示領域</returns>
        private PropertyContainer createPartsPropContainer(string name)
        {
            // Part rows are never alphanumeric-only and take the project's DevType, so an open
            // project is required.
            PropertyContainer propCtrl = new PropertyContainer(name, nowEditProject.myProjectProperty.DevType, false);
            // After any accepted change: labels are refreshed, the part redraws itself and the
            // page is marked dirty. nowEditParts is not null here because part rows exist only for
            // a single selection.
            propCtrl.changedValue += new EventHandler(delegate(object sender, EventArgs e)
            {
                refreshParts();
                nowEditParts.refreshParts(null);
                nowEditPage.beginTransaction();
            });
            return propCtrl;
        }

        /// <summary>
        /// ドロップされた部品をパーツタブに表示させる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pageCtrl_selectParts(object sender, EventArgs e)
        {
            // The sender is a list that replaces the selection, a single part that is toggled, or
            // null, which clears the selection.
            List<PartsControl> partsCtrlList = sender as List<PartsControl>;
            if (partsCtrlList == null)
            {
                partsCtrlList = new List<PartsControl>();
                // A null sender leaves the new list empty, which clears the selection.
                if (sender != null)
                {
                    // チェックした部品を追加する
                    foreach (PartsControl nowCtrl in this.nowEditPartsList)
                    {
                        partsCtrlList.Add(nowCtrl);
                    }

                    PartsControl partsCtrl = (PartsControl)sender;
                    // Clicking a selected part removes it; any other part is added. With A and B
                    // selected, B gives A alone and C gives A, B and C.
                    if (partsCtrlList.Contains(partsCtrl))
                    {
                        partsCtrlList.Remove(partsCtrl);
                    }
                    else
                    {
                        partsCtrlList.Add(partsCtrl);
                    }
                }
            }
            else
            {
                // The selection changes only if the list holds a part not yet selected. With A and
                // B selected, a list of A alone changes nothing, and an empty list changes nothing
                // either.
                bool isEquals = true;
                foreach (PartsControl partsCtrl in partsCtrlList)
                {
                    if (!this.nowEditPartsList.Contains(partsCtrl))
                    {
                        isEquals = false;
                        break;
                    }
                }
                if (isEquals)
                {
                    return;
                }
            }

            // setParts rebuilds the rows unless the same single part was chosen again.
            setParts(partsCtrlList);
            // With one part selected, the parts tab opens and the part receives focus; a
            // multi-selection keeps the current tab.
            if (this.nowEditParts != null)
            {
                tabPageParts.SelectedTab = tabPartsInfo;
                this.ActiveControl = this.nowEditParts;
            }
        }

        /// <summary>
        /// 部品の座標が移動された場合の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pageCtrl_moveParts(object sender, EventArgs e)
        {
            // guideLines exists only while a page is shown, so nowEditPage is not null inside this
            // block.
            if (this.guideLines != null)
            {
                // Repainting the background erases the guide lines drawn on the previous move.
                if (this.nowEditPage.pnlDraw.BackgroundImage != null)
                {
                    this.guideLines.DrawImage(this.nowEditPage.pnlDraw.BackgroundImage, 0, 0);
                }
                else
                {
                    this.guideLines.Clear(this.nowEditPage.pnlDraw.BackColor);
                }
            }

            // With nothing selected, the position labels are cleared.
            if (nowEditPartsList.Count == 0)
            {
                this.lblPosX.Text = string.Empty;
                this.lblPosY.Text = string.Empty;

            }
            else
            {
                // 先ずは最左の部品を求める
                Point polystartBase = Point.Empty;
                // Sorting by Left puts the leftmost part first, giving the left edge of the
                // selection's bounding box.
                nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return x.Left.CompareTo(y.Left); });
                polystartBase.X = nowEditPartsList[0].Left;

                // 先ずは最上の部品を求める
                nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return x.Top.CompareTo(y.Top); });
                // A second sort by Top gives its upper edge; both sorts reorder nowEditPartsList
                // in place.
                polystartBase.Y = nowEditPartsList[0].Top;

                // Only a Point sender moves the parts; a null sender just repaints and updates the
                // labels.
                if (sender is Point)
                {
                    Point polystartOffset = (Point)sender;

                    Size polygonSize = Size.Empty; // 選択された部品群のサイズ
                    // 対象外とすべき部品で現配置が不正な場合があるので注意する
                    nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return (y.Left + y.Width).CompareTo(x.Left + x.Width); });
                    // Sorted by right edge descending, the first part gives the group width: the
                    // rightmost right edge minus the left edge.
                    polygonSize.Width = nowEditPartsList[0].Left + nowEditPartsList[0].Width - polystartBase.X;
                    nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return (y.Top + y.Height).CompareTo(x.Top + x.Height); });
                    // The group height is found the same way from bottom edges.
                    polygonSize.Height = nowEditPartsList[0].Top + nowEditPartsList[0].Height - polystartBase.Y;

                    // The offset becomes a new absolute left edge, is clamped so the group stays
                    // within the panel, and is turned back into an offset. Left 100, group width
                    // 200, panel 800: an offset of +550 becomes 500, and -150 becomes -100.
                    polystartOffset.X = polystartOffset.X + polystartBase.X;
                    polystartOffset.X = Math.Max(polystartOffset.X, 0);
                    polystartOffset.X = Math.Min(polystartOffset.X, this.nowEditPage.pnlDraw.Width - polygonSize.Width);
                    polystartOffset.X = polystartOffset.X - polystartBase.X;

                    // The vertical offset is clamped the same way against the panel height.
                    polystartOffset.Y = polystartOffset.Y + polystartBase.Y;
                    polystartOffset.Y = Math.Max(polystartOffset.Y, 0);
                    polystartOffset.Y = Math.Min(polystartOffset.Y, this.nowEditPage.pnlDraw.Height - polygonSize.Height);
                    polystartOffset.Y = polystartOffset.Y - polystartBase.Y;

                    // The base point becomes the group's new top-left, used for the guide lines
                    // and the labels.
                    polystartBase.Offset(polystartOffset);


                    // 部品の再配置
                    foreach (PartsControl box in this.nowEditPartsList)
                    {
                        // The chained assignment moves the control and stores the same value in
                        // the part's Xpos.
                        box.myPartsProperty.Xpos = box.Left = box.Left + polystartOffset.X;
                        box.myPartsProperty.Ypos = box.Top = box.Top + polystartOffset.Y;
                        box.setSelectedColor(-1);
                    }
                    // Tagged rows follow the move when exactly one part is selected.
                    changeParts();

                    // グリットを再描画する
                    Pen pen = new Pen(Color.Gray);
                    // The vertical guide runs the full panel height at the group's new left edge;
                    // the horizontal one runs the full width at its top edge.
                    this.guideLines.DrawLine(pen, polystartBase.X, 0, polystartBase.X, this.nowEditPage.pnlDraw.Height);
                    this.guideLines.DrawLine(pen, 0, polystartBase.Y, this.nowEditPage.pnlDraw.Width, polystartBase.Y);
                    // The pen is released once both lines are drawn.
                    pen.Dispose();
                }

                // ステータスを表示する
                this.lblPosX.Text = Convert.ToString(polystartBase.X);
                // The labels show the group's top-left, moved or not.
                this.lblPosY.Text = Convert.ToString(polystartBase.Y);
            }
        }

        /// <summary>
        /// 部品のプロパティ値が変更された場合の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pageCtrl_changeParts(object sender, EventArgs e)
        {
            // The rows are resynchronised only when the changed part is the single selected part;
            // the page redraws either way.
            if ((sender as PartsControl) == this.nowEditParts)
            {
                changeParts();
            }
            this.nowEditPage.refreshPage();
        }

        private void changeParts()
        {
            // Rows exist only for a single selection, so there is nothing to sync otherwise.
            if (this.nowEditParts == null)
            {
                return;
            }
            PartsPropertyBase partsProp = this.nowEditParts.myPartsProperty;
            // Tagged rows are located by their Tag string, set when loadPartsProp built them.
            foreach (PropertyContainer prop in pnlPartsProp.Controls)
            {
                switch (Convert.ToString(prop.Tag))
                {
                    case "refreshWidth":
                        // When changeIntegerProp returns true, the page is marked dirty.
                        if (prop.changeIntegerProp(partsProp.Width))
                        {
                            this.nowEditPage.beginTransaction();
                        }
                        break;
                    case "refreshHeight":
                        if (prop.changeIntegerProp(partsProp.Height))
                        {
                            this.nowEditPage.beginTransaction();
                        }
                        break;
                    case "refreshLeft":
                        if (prop.changeIntegerProp(partsProp.Xpos))
                        {
                            this.nowEditPage.beginTransaction();
                        }
                        break;
                    case "refreshTop":
                        if (prop.changeIntegerProp(partsProp.Ypos))
                        {
                            this.nowEditPage.beginTransaction();
                        }
                        break;
                    case "refreshLayerNo":
                        if (prop.changeIntegerProp(partsProp.LayerNo))
                        {
                            this.nowEditPage.beginTransaction();
                        }
                        break;
                    case "refreshDefaultDispMode":
                        // Only buttons and lamps supply a value; any other part leaves it null and
                        // the row is skipped.
                        string defaultDispMode = null;
                        if (partsProp is ButtonProperty)
                        {
                            defaultDispMode = ((ButtonProperty)partsProp).DefaultDispMode;
                        }
                        if (partsProp is LampProperty)
                        {
                            // Lamps go through getLampDispMode so a two-channel lamp's "ON" is
                            // shown as "ON1".
                            defaultDispMode = getLampDispMode((LampProperty)partsProp);
                        }
                        if (defaultDispMode != null && prop.changeSelectProp(defaultDispMode))
                        {
                            this.nowEditPage.beginTransaction();
                        }
                        break;
                }
            }
        }

        #region 部品押下サブメニュー

        /// <summary>
        /// 押下された部品同士を左端にて位置揃えをする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuAlignLeft_Click(object sender, EventArgs e)
        {
            // Alignment needs at least two selected parts.
            if (nowEditPartsList.Count <= 1)
            {
                return;
            }

            // 先ずは最左の部品を求める
            nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return x.Left.CompareTo(y.Left); });
            // The leftmost edge of the selection becomes the common left edge.
            int polystartX = nowEditPartsList[0].Left;

            foreach (PartsControl partsCtrl in nowEditPartsList)
            {
                // Left and the stored Xpos get the same value.
                partsCtrl.myPartsProperty.Xpos = partsCtrl.Left = polystartX;
            }
        }

        /// <summary>
        /// 押下された部品同士を中央にて位置揃えをする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuAlignCenter_Click(object sender, EventArgs e)
        {
            if (nowEditPartsList.Count <= 1)
            {
                return;
            }

            // 先ずは最左の部品を求める
            nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return x.Left.CompareTo(y.Left); });
            // The left edge of the selection is taken before the sort by right edge below.
            int leftPosX = nowEditPartsList[0].Left;

            // 対象外とすべき部品で現配置が不正な場合があるので注意する
            nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return (y.Left + y.Width).CompareTo(x.Left + x.Width); });
            // The centre line is the middle of the bounding box. Lefts at 100 and 300 with a
            // rightmost right edge of 400 give (400 - 100) / 2 + 100 = 250.
            int polystartX = (nowEditPartsList[0].Left + nowEditPartsList[0].Width - leftPosX) / 2 + leftPosX;

            foreach (PartsControl partsCtrl in nowEditPartsList)
            {
                // Each part is centred on that line; a 60-wide part gets Left 220. Integer
                // division rounds odd widths down.
                partsCtrl.myPartsProperty.Xpos = partsCtrl.Left = polystartX - partsCtrl.Width / 2;
            }
        }

        /// <summary>
        /// 押下された部品同士を右端にて位置揃えをする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuAlignRight_Click(object sender, EventArgs e)
        {
            if (nowEditPartsList.Count <= 1)
            {
                return;
            }

            // 先ずは最右の部品を求める
            nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return (y.Left + y.Width).CompareTo(x.Left + x.Width); });
            // The rightmost right edge becomes the common right edge: at 400, a 60-wide part gets
            // Left 340.
            int polystartX = nowEditPartsList[0].Left + nowEditPartsList[0].Width;

            foreach (PartsControl partsCtrl in nowEditPartsList)
            {
                partsCtrl.myPartsProperty.Xpos = partsCtrl.Left = polystartX - partsCtrl.Width;
            }
        }

        /// <summary>
        /// 押下された部品同士を上端にて位置揃えをする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuAlignTop_Click(object sender, EventArgs e)
        {
            if (nowEditPartsList.Count <= 1)
            {
                return;
            }

            // 先ずは最上の部品を求める
            nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return x.Top.CompareTo(y.Top); });
            // The topmost edge becomes the common top edge.
            int polystartY = nowEditPartsList[0].Top;

            foreach (PartsControl partsCtrl in nowEditPartsList)
            {
                partsCtrl.myPartsProperty.Ypos = partsCtrl.Top = polystartY;
            }
        }

        /// <summary>
        /// 押下された部品同士を中央にて位置揃えをする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuAlignMiddle_Click(object sender, EventArgs e)
        {
            if (nowEditPartsList.Count <= 1)
            {
                return;
            }

            // 先ずは最上の部品を求める
            nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return x.Top.CompareTo(y.Top); });
            // The top edge of the selection is taken before the sort by bottom edge below.
            int topPosY = nowEditPartsList[0].Top;

            // 対象外とすべき部品で現配置が不正な場合があるので注意する
            nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return (y.Top + y.Height).CompareTo(x.Top + x.Height); });
            // The middle line is the middle of the bounding box. Tops at 50 and 150 with a lowest
            // bottom edge of 250 give (250 - 50) / 2 + 50 = 150.
            int polystartY = (nowEditPartsList[0].Top + nowEditPartsList[0].Height - topPosY) / 2 + topPosY;

            foreach (PartsControl partsCtrl in nowEditPartsList)
            {
                // Each part is centred vertically on that line; a 40-high part gets Top 130.
                partsCtrl.myPartsProperty.Ypos = partsCtrl.Top = polystartY - partsCtrl.Height / 2;
            }
        }

        /// <summary>
        /// 押下された部品同士を下端にて位置揃えをする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuAlignBottom_Click(object sender, EventArgs e)
        {
            if (nowEditPartsList.Count <= 1)
            {
                return;
            }

            // 先ずは最下の部品を求める
            nowEditPartsList.Sort(delegate(PartsControl x, PartsControl y) { return (y.Top + y.Height).CompareTo(x.Top + x.Height); });
            // The lowest bottom edge becomes the common bottom edge: at 250, a 40-high part gets
            // Top 210.
            int polystartY = nowEditPartsList[0].Top + nowEditPartsList[0].Height;

            foreach (PartsControl partsCtrl in nowEditPartsList)
            {
                partsCtrl.myPartsProperty.Ypos = partsCtrl.Top = polystartY - partsCtrl.Height;
            }
        }

        /// <summary>
        /// 部品を削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuAlignDelete_Click(object sender, EventArgs e)
        {
            if (this.nowEditPage == null)
            {
                return;
            }
            // The page receives the current selection list as it stands, whether empty or not.
            this.nowEditPage.deleteParts(this.nowEditPartsList);
        }
        #endregion

        /// <summary>
        /// 通信先設定画面表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuHtmlSetUp_Click(object sender, EventArgs e)
        {
            // Pending property edits must validate before the connection settings dialog opens.
            if (!this.ValidateChildren())
            {
                return;
            }

            // Connection settings need an open project.
            if (this.nowEditProject == null)
            {
                Util.ShowError(Resources.ErrorMessage_NoTargetProject);
                return;
            }

            FormConnection dialog = new FormConnection();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The completion message appears only when the dialog was confirmed.
                hideStatus();
                Util.ShowComp(Resources.CompleteMessage_CompleteConnectionSetting);
            }
        }

        /// <summary>
        /// プレビュー画面を表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuHtmlPreview_Click(object sender, EventArgs e)
        {
            // Pending property edits must validate before the preview is built from them.
            if (!this.ValidateChildren())
            {
                return;
            }

            // The preview opens on the selected page, so one is required.
            if (this.nowEditPage == null)
            {
                Util.ShowError(Resources.ErrorMessage_SelectPage);
                return;
            }

            // HTML output is reset before the pages write theirs.
            nowEditProject.initializeHtml();

            foreach (PageControl page in pnlPageList.Controls)
            {
                // Every page is written with true, while createHtml writes them with false.
                page.saveHtml(true);
            }
            // The preview loads workPath/Htmls/<PageId>.html, which is why page IDs are checked
            // for file-name characters.
            FormPreview dialog = new FormPreview(Path.Combine(nowEditProject.workPath, "Htmls", this.nowEditPage.myPageProperty.PageId + ".html"),
                this.nowEditPage.myPageProperty);
            dialog.ShowDialog();
        }

        /// <summary>
        /// IDFのみ変換を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuHtmlCreate_Click(object sender, EventArgs e)
        {
            // checkMenuHtml covers pending validation, an open project and at least one page.
            if (!checkMenuHtml())
            {
                return;
            }

            // Generates HTML and shows the completion message.
            createHtml(true);
        }

        private bool createHtml(bool showCompleteMessage)
        {
            try
            {
                // The project's HTML output is reset first.
                nowEditProject.initializeHtml();

                foreach (PageControl page in pnlPageList.Controls)
                {
                    // Each page writes its HTML before the project writes its own.
                    page.saveHtml(false);
                }
                // The project writes its own HTML after all pages.
                this.nowEditProject.saveHtml();

                // The send and ROM-file menus pass false so only their final step reports success.
                if (showCompleteMessage)
                {
                    hideStatus();
                    Util.ShowComp(Resources.CompleteMessage_CompleteOutputHtml);
                }

                return true;

            }
            catch (IOException ex)
            {
                // Only IOException is caught; ShowError adds the open-file hint and the exception
                // text.
                ShowError(Resources.ErrorMessage_FailedOutputHtml, ex);
                return false;
            }
        }

        private void menuHtmlDlFileCreate_Click(object sender, EventArgs e)
        {
            if (!checkMenuHtml())
            {
                return;
            }

            // HTML is regenerated first, so the file is built from the current pages; a failure
            // stops here after its own error.
            if (!createHtml(false))
            {
                return;
            }
            // The completion message is shown by createDlFile.
            createDlFile(true);
        }

        private bool createDlFile(bool showCompleteMessage)
        {
            try
            {
                // The steps run in order: reset, build, then save.
                nowEditProject.initializeRomFile();

                this.nowEditProject.createRomFile();
                this.nowEditProject.saveRomFile();

                if (showCompleteMessage)
                {
                    hideStatus();
                    Util.ShowComp(Resources.CompleteMessage_CompleteMargeFile);
                }

                return true;
            }
            catch (IOException ex)
            {
                // The message includes the exception text, but not the open-file hint that
                // ShowError adds when given an exception.
                ShowError(string.Format(Resources.ErrorMessage_FailedMargeFile, ex.Message.Trim()));
                return false;
            }
        }

        private void menuHtmlDlFileSend_Click(object sender, EventArgs e)
        {
            if (!checkMenuHtml())
            {
                return;
            }

            // The user confirms before anything is generated; Cancel stops with nothing written.
            if (Util.ShowConfirmation(Resources.ConfirmationMessage_Transfer,
                    MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
            {
                return;
            }

            // Each step stops the send on failure, after its own error message.
            if (!createHtml(false))
            {
                return;
            }
            if (!createDlFile(false))
            {
                return;
            }

            try
            {
                // The wait cursor covers only the transfer and is restored in finally, even when
                // the transfer throws.
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    this.nowEditProject.sendRomFile();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
                hideStatus();
                // Success is reported only after the transfer returns without an exception.
                Util.ShowComp(Resources.CompleteMessage_CompleteTransferFile);
            }
            catch (ApplicationException ex)
            {
                // An ApplicationException's message is shown as it is.
                ShowError(ex.Message);
            }
            catch (IOException ex)
            {
                // I/O failures are wrapped in the transfer failure message.
                ShowError(string.Format(Resources.ErrorMessage_FailedTransferFile, ex.Message.Trim()));
            }
        }

        /// <summary>
        /// HTML作成メニューの入力検証処理
        /// </summary>
        /// <returns>作成して良い場合 = true</returns>
        private bool checkMenuHtml()
        {
            // 編集させたくないのでフォーカスの判定をしてから処理を開始する
            if (!this.ValidateChildren())
            {
                // A row failing validation keeps its focus and nothing is generated.
                return false;
            }

            if (this.nowEditProject == null)
            {
                // Output needs an open project.
                this.ShowError(Resources.ErrorMessage_NoTargetProject);
                return false;
            }

            if (pnlPageList.Controls.Count == 0)
            {
                // A project without pages produces no output.
                this.ShowError(Resources.ErrorMessage_NoPageDefinition);
                return false;
            }

            // True lets the calling menu handler continue.
            return true;
        }

        /// <summary>
        /// バージョン情報画面を表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuVersion_Click(object sender, EventArgs e)
        {
            FormVersion dialog = new FormVersion();
            // The version dialog is modal and needs no project.
            dialog.ShowDialog();
        }

        /// <summary>
        /// 状態表示領域を非表示にする
        /// </summary>
        private void hideStatus()
        {
            // All three status labels are hidden, so at most one message is visible after any Show
            // call.
            this.lblInfo.Visible = false;
            this.lblWarn.Visible = false;
            this.lblError.Visible = false;
        }

        /// <summary>
        /// 通知をステータスバーに表示する
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
        private void ShowInfo(string message)
        {
            hideStatus();
            // Line breaks become spaces so the message fits the one-line status bar.
            message = message.Replace(Environment.NewLine, " ").Trim();
            this.lblInfo.Text = message;
            this.lblInfo.Visible = true;
        }

        /// <summary>
        /// 警告をステータスバーに表示する
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
        private void ShowWarn(string message)
        {
            hideStatus();
            // Same single-line collapse as ShowInfo.
            message = message.Replace(Environment.NewLine, " ").Trim();
            this.lblWarn.Text = message;
            this.lblWarn.Visible = true;
        }

        /// <summary>
        /// エラーをステータスバーに表示する
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
        /// <param name="ex">入出力でされた場合は設定する</param>
        private void ShowError(string message, IOException ex = null)
        {
            hideStatus();

            // Without an exception the message is shown as given, in a dialog and in the status
            // bar.
            if (ex == null)
            {
                Util.ShowError(message);
            }
            else
            {
                // With an exception, the open-file hint is added to the message used for both the
                // dialog and the status bar, while the exception text goes to the dialog only.
                message = message + Environment.NewLine + Resources.ErrorMessage_CloseFileOrDir;
                Util.ShowError(message + Environment.NewLine + "(" + ex.Message.Trim() + ")");
            }
            // The status bar gets the single-line form of the message.
            message = message.Replace(Environment.NewLine, " ").Trim();
            this.lblError.Text = message;
            this.lblError.Visible = true;
        }

        /// <summary>
        /// Container for designer components; disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Releases the designer components before the base form is disposed.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: menus, tab pages, split panels, status bar and the project
        /// dialog, and wires the menu, button, combo, ControlAdded, Load and FormClosing handlers
        /// used above. The type combo binds to partsTypeBindingSource with Name shown and Code as
        /// value, which setPartsList relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.ToolStripMenuItem menuProject = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuProjectOpen = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuProjectSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuProjectSave = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuProjectCreate = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuProjectSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAppSetting = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.SplitContainer splitPageInfo = new System.Windows.Forms.SplitContainer();
            System.Windows.Forms.Panel pnlPageListScroll = new System.Windows.Forms.Panel();
            this.btnNewPage = new System.Windows.Forms.Button();
            this.pnlPageList = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel pnlProjectTitle = new System.Windows.Forms.Panel();
            this.lblProjectTitle = new System.Windows.Forms.Label();
            System.Windows.Forms.Panel pnlPagePropScroll = new System.Windows.Forms.Panel();
            this.pnlPageProp = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel pnlPagePropTitle = new System.Windows.Forms.Panel();
            this.lblPagePropTitle = new System.Windows.Forms.Label();
            System.Windows.Forms.SplitContainer splitPartsInfo = new System.Windows.Forms.SplitContainer();
            System.Windows.Forms.Panel pnlPartsListScroll = new System.Windows.Forms.Panel();
            this.pnlPartsList = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel pnlTypeInfo = new System.Windows.Forms.Panel();
            System.Windows.Forms.ComboBox cmbPartsType = new System.Windows.Forms.ComboBox();
            this.partsTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            System.Windows.Forms.Label lblType = new System.Windows.Forms.Label();
            System.Windows.Forms.Panel pnlPartsPropScroll = new System.Windows.Forms.Panel();
            this.pnlPartsProp = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel pnlPartsPropTitle = new System.Windows.Forms.Panel();
            this.lblPartsPropTitle = new System.Windows.Forms.Label();
            System.Windows.Forms.ToolStripMenuItem menuHtml = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuHtmlSetUp = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuHtmlCreate = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuHtmlDlFileCreate = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuHtmlDlFileSend = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuAlign = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuAlignLeft = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuAlignCenter = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuAlignRight = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuAlignTop = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuAlignMiddle = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuAlignBottom = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuAlignDelete = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.Panel pnlMain = new System.Windows.Forms.Panel();
            this.pnlPage = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel pnlPageInfo = new System.Windows.Forms.Panel();
            this.lblPosY = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblPosYTitle = new System.Windows.Forms.Label();
            this.lblPosX = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblPosXTitle = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblPosTitle = new System.Windows.Forms.Label();
            this.lblPageTitle = new System.Windows.Forms.Label();
            System.Windows.Forms.StatusStrip statusBar = new System.Windows.Forms.StatusStrip();
            this.lblInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblWarn = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblError = new System.Windows.Forms.ToolStripStatusLabel();
            System.Windows.Forms.MenuStrip menuBar = new System.Windows.Forms.MenuStrip();
            System.Windows.Forms.ToolStripMenuItem menuPreview = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menuVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.tabPageParts = new System.Windows.Forms.TabControl();
            this.tabPartsInfo = new System.Windows.Forms.TabPage();
            this.dialogSelectProject = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(splitPageInfo)).BeginInit();
            splitPageInfo.Panel1.SuspendLayout();
            splitPageInfo.Panel2.SuspendLayout();
            splitPageInfo.SuspendLayout();
            pnlPageListScroll.SuspendLayout();
            pnlProjectTitle.SuspendLayout();
            pnlPagePropScroll.SuspendLayout();
            pnlPagePropTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitPartsInfo)).BeginInit();
            splitPartsInfo.Panel1.SuspendLayout();
            splitPartsInfo.Panel2.SuspendLayout();
            splitPartsInfo.SuspendLayout();
            pnlPartsListScroll.SuspendLayout();
            pnlTypeInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.partsTypeBindingSource)).BeginInit();
            pnlPartsPropScroll.SuspendLayout();
            pnlPartsPropTitle.SuspendLayout();
            pnlMain.SuspendLayout();
            pnlPageInfo.SuspendLayout();
            statusBar.SuspendLayout();
            menuBar.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.tabPageParts.SuspendLayout();
            this.tabPartsInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuProject
            // 
            menuProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuProjectOpen,
            menuProjectSaveAs,
            menuProjectSave,
            menuProjectCreate,
            menuProjectSetting,
            this.menuAppSetting});
            menuProject.Name = "menuProject";
            resources.ApplyResources(menuProject, "menuProject");
            // 
            // menuProjectOpen
            // 
            menuProjectOpen.Name = "menuProjectOpen";
            resources.ApplyResources(menuProjectOpen, "menuProjectOpen");
            menuProjectOpen.Click += new System.EventHandler(this.menuProjectOpen_Click);
            // 
            // menuProjectSaveAs
            // 
            menuProjectSaveAs.Name = "menuProjectSaveAs";
            resources.ApplyResources(menuProjectSaveAs, "menuProjectSaveAs");
            menuProjectSaveAs.Click += new System.EventHandler(this.menuProjectSaveAs_Click);
            // 
            // menuProjectSave
            // 
            menuProjectSave.Name = "menuProjectSave";
            resources.ApplyResources(menuProjectSave, "menuProjectSave");
            menuProjectSave.Click += new System.EventHandler(this.menuProjectSave_Click);
            // 
            // menuProjectCreate
            // 
            menuProjectCreate.Name = "menuProjectCreate";
            resources.ApplyResources(menuProjectCreate, "menuProjectCreate");
            menuProjectCreate.Click += new System.EventHandler(this.menuProjectCreate_Click);
            // 
            // menuProjectSetting
            // 
            menuProjectSetting.Name = "menuProjectSetting";
            resources.ApplyResources(menuProjectSetting, "menuProjectSetting");
            menuProjectSetting.Click += new System.EventHandler(this.menuProjectSetting_Click);
            // 
            // menuAppSetting
            // 
            this.menuAppSetting.Name = "menuAppSetting";
            resources.ApplyResources(this.menuAppSetting, "menuAppSetting");
            this.menuAppSetting.Click += new System.EventHandler(this.menuAppSetting_Click);
            // 
            // splitPageInfo
            // 
            resources.ApplyResources(splitPageInfo, "splitPageInfo");
            splitPageInfo.Name = "splitPageInfo";
            // 
            // splitPageInfo.Panel1
            // 
            splitPageInfo.Panel1.Controls.Add(pnlPageListScroll);
            splitPageInfo.Panel1.Controls.Add(pnlProjectTitle);
            // 
            // splitPageInfo.Panel2
            // 
            splitPageInfo.Panel2.Controls.Add(pnlPagePropScroll);
            splitPageInfo.Panel2.Controls.Add(pnlPagePropTitle);
            // 
            // pnlPageListScroll
            // 
            resources.ApplyResources(pnlPageListScroll, "pnlPageListScroll");
            pnlPageListScroll.Controls.Add(this.btnNewPage);
            pnlPageListScroll.Controls.Add(this.pnlPageList);
            pnlPageListScroll.Name = "pnlPageListScroll";
            // 
            // btnNewPage
            // 
            this.btnNewPage.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.btnNewPage, "btnNewPage");
            this.btnNewPage.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnNewPage.Font = global::DlDesigner.Properties.Settings.Default.BasicTitleFont;
            this.btnNewPage.Name = "btnNewPage";
            this.btnNewPage.UseVisualStyleBackColor = true;
            this.btnNewPage.Click += new System.EventHandler(this.btnNewPage_Click);
            // 
            // pnlPageList
            // 
            resources.ApplyResources(this.pnlPageList, "pnlPageList");
            this.pnlPageList.Name = "pnlPageList";
            this.pnlPageList.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.pnlPageList_ControlAdded);
            // 
            // pnlProjectTitle
            // 
            pnlProjectTitle.Controls.Add(this.lblProjectTitle);
            resources.ApplyResources(pnlProjectTitle, "pnlProjectTitle");
            pnlProjectTitle.Name = "pnlProjectTitle";
            // 
            // lblProjectTitle
            // 
            resources.ApplyResources(this.lblProjectTitle, "lblProjectTitle");
            this.lblProjectTitle.Font = global::DlDesigner.Properties.Settings.Default.BasicTitleFont;
            this.lblProjectTitle.Name = "lblProjectTitle";
            this.lblProjectTitle.UseMnemonic = false;
            // 
            // pnlPagePropScroll
            // 
            resources.ApplyResources(pnlPagePropScroll, "pnlPagePropScroll");
            pnlPagePropScroll.Controls.Add(this.pnlPageProp);
            pnlPagePropScroll.Name = "pnlPagePropScroll";
            // 
            // pnlPageProp
            // 
            resources.ApplyResources(this.pnlPageProp, "pnlPageProp");
            this.pnlPageProp.Name = "pnlPageProp";
            // 
            // pnlPagePropTitle
            // 
            pnlPagePropTitle.BackColor = System.Drawing.Color.PowderBlue;
            pnlPagePropTitle.Controls.Add(this.lblPagePropTitle);
            resources.ApplyResources(pnlPagePropTitle, "pnlPagePropTitle");
            pnlPagePropTitle.Name = "pnlPagePropTitle";
            // 
            // lblPagePropTitle
            // 
            resources.ApplyResources(this.lblPagePropTitle, "lblPagePropTitle");
            this.lblPagePropTitle.Font = global::DlDesigner.Properties.Settings.Default.BasicTitleFont;
            this.lblPagePropTitle.Name = "lblPagePropTitle";
            this.lblPagePropTitle.UseMnemonic = false;
            // 
            // splitPartsInfo
            // 
            resources.ApplyResources(splitPartsInfo, "splitPartsInfo");
            splitPartsInfo.Name = "splitPartsInfo";
            // 
            // splitPartsInfo.Panel1
            // 
            splitPartsInfo.Panel1.Controls.Add(pnlPartsListScroll);
            splitPartsInfo.Panel1.Controls.Add(pnlTypeInfo);
            // 
            // splitPartsInfo.Panel2
            // 
            splitPartsInfo.Panel2.Controls.Add(pnlPartsPropScroll);
            splitPartsInfo.Panel2.Controls.Add(pnlPartsPropTitle);
            // 
            // pnlPartsListScroll
            // 
            resources.ApplyResources(pnlPartsListScroll, "pnlPartsListScroll");
            pnlPartsListScroll.Controls.Add(this.pnlPartsList);
            pnlPartsListScroll.Name = "pnlPartsListScroll";
            // 
            // pnlPartsList
            // 
            resources.ApplyResources(this.pnlPartsList, "pnlPartsList");
            this.pnlPartsList.Name = "pnlPartsList";
            // 
            // pnlTypeInfo
            // 
            pnlTypeInfo.Controls.Add(cmbPartsType);
            pnlTypeInfo.Controls.Add(lblType);
            resources.ApplyResources(pnlTypeInfo, "pnlTypeInfo");
            pnlTypeInfo.Name = "pnlTypeInfo";
            // 
            // cmbPartsType
            // 
            resources.ApplyResources(cmbPartsType, "cmbPartsType");
            cmbPartsType.DataSource = this.partsTypeBindingSource;
            cmbPartsType.DisplayMember = "Name";
            cmbPartsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPartsType.Font = global::DlDesigner.Properties.Settings.Default.BasicTitleFont;
            cmbPartsType.Name = "cmbPartsType";
            cmbPartsType.ValueMember = "Code";
            cmbPartsType.SelectedIndexChanged += new System.EventHandler(this.cmbPartsType_SelectedIndexChanged);
            // 
            // partsTypeBindingSource
            // 
            this.partsTypeBindingSource.DataSource = typeof(DlDesigner.Model.CodeName);
            // 
            // lblType
            // 
            resources.ApplyResources(lblType, "lblType");
            lblType.Font = global::DlDesigner.Properties.Settings.Default.BasicTitleFont;
            lblType.Name = "lblType";
            // 
            // pnlPartsPropScroll
            // 
            resources.ApplyResources(pnlPartsPropScroll, "pnlPartsPropScroll");
            pnlPartsPropScroll.Controls.Add(this.pnlPartsProp);
            pnlPartsPropScroll.Name = "pnlPartsPropScroll";
            // 
            // pnlPartsProp
            // 
            resources.ApplyResources(this.pnlPartsProp, "pnlPartsProp");
            this.pnlPartsProp.Name = "pnlPartsProp";
            // 
            // pnlPartsPropTitle
            // 
            pnlPartsPropTitle.Controls.Add(this.lblPartsPropTitle);
            resources.ApplyResources(pnlPartsPropTitle, "pnlPartsPropTitle");
            pnlPartsPropTitle.Name = "pnlPartsPropTitle";
            // 
            // lblPartsPropTitle
            // 
            resources.ApplyResources(this.lblPartsPropTitle, "lblPartsPropTitle");
            this.lblPartsPropTitle.Font = global::DlDesigner.Properties.Settings.Default.BasicTitleFont;
            this.lblPartsPropTitle.Name = "lblPartsPropTitle";
            this.lblPartsPropTitle.UseMnemonic = false;
            // 
            // menuHtml
            // 
            menuHtml.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuHtmlSetUp,
            menuHtmlCreate,
            menuHtmlDlFileCreate,
            menuHtmlDlFileSend});
            menuHtml.Margin = new System.Windows.Forms.Padding(40, 0, 0, 0);
            menuHtml.Name = "menuHtml";
            resources.ApplyResources(menuHtml, "menuHtml");
            // 
            // menuHtmlSetUp
            // 
            menuHtmlSetUp.Name = "menuHtmlSetUp";
            resources.ApplyResources(menuHtmlSetUp, "menuHtmlSetUp");
            menuHtmlSetUp.Click += new System.EventHandler(this.menuHtmlSetUp_Click);
            // 
            // menuHtmlCreate
            // 
            menuHtmlCreate.Name = "menuHtmlCreate";
            resources.ApplyResources(menuHtmlCreate, "menuHtmlCreate");
            menuHtmlCreate.Click += new System.EventHandler(this.menuHtmlCreate_Click);
            // 
            // menuHtmlDlFileCreate
            // 
            menuHtmlDlFileCreate.Name = "menuHtmlDlFileCreate";
            resources.ApplyResources(menuHtmlDlFileCreate, "menuHtmlDlFileCreate");
            menuHtmlDlFileCreate.Click += new System.EventHandler(this.menuHtmlDlFileCreate_Click);
            // 
            // menuHtmlDlFileSend
            // 
            menuHtmlDlFileSend.Name = "menuHtmlDlFileSend";
            resources.ApplyResources(menuHtmlDlFileSend, "menuHtmlDlFileSend");
            menuHtmlDlFileSend.Click += new System.EventHandler(this.menuHtmlDlFileSend_Click);
            // 
            // menuAlign
            // 
            menuAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuAlignLeft,
            menuAlignCenter,
            menuAlignRight,
            menuAlignTop,
            menuAlignMiddle,
            menuAlignBottom,
            menuAlignDelete});
            menuAlign.Margin = new System.Windows.Forms.Padding(20, 0, 0, 0);
            menuAlign.Name = "menuAlign";
            resources.ApplyResources(menuAlign, "menuAlign");
            // 
            // menuAlignLeft
            // 
            menuAlignLeft.Name = "menuAlignLeft";
            resources.ApplyResources(menuAlignLeft, "menuAlignLeft");
            menuAlignLeft.Click += new System.EventHandler(this.menuAlignLeft_Click);
            // 
            // menuAlignCenter
            // 
            menuAlignCenter.Name = "menuAlignCenter";
            resources.ApplyResources(menuAlignCenter, "menuAlignCenter");
            menuAlignCenter.Click += new System.EventHandler(this.menuAlignCenter_Click);
            // 
            // menuAlignRight
            // 
            menuAlignRight.Name = "menuAlignRight";
            resources.ApplyResources(menuAlignRight, "menuAlignRight");
            menuAlignRight.Click += new System.EventHandler(this.menuAlignRight_Click);
            // 
            // menuAlignTop
            // 
            menuAlignTop.Name = "menuAlignTop";
            resources.ApplyResources(menuAlignTop, "menuAlignTop");
            menuAlignTop.Click += new System.EventHandler(this.menuAlignTop_Click);
            // 
            // menuAlignMiddle
            // 
            menuAlignMiddle.Name = "menuAlignMiddle";
            resources.ApplyResources(menuAlignMiddle, "menuAlignMiddle");
            menuAlignMiddle.Click += new System.EventHandler(this.menuAlignMiddle_Click);
            // 
            // menuAlignBottom
            // 
            menuAlignBottom.Name = "menuAlignBottom";
            resources.ApplyResources(menuAlignBottom, "menuAlignBottom");
            menuAlignBottom.Click += new System.EventHandler(this.menuAlignBottom_Click);
            // 
            // menuAlignDelete
            // 
            menuAlignDelete.Name = "menuAlignDelete";
            resources.ApplyResources(menuAlignDelete, "menuAlignDelete");
            menuAlignDelete.Click += new System.EventHandler(this.menuAlignDelete_Click);
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(this.pnlPage);
            pnlMain.Controls.Add(pnlPageInfo);
            resources.ApplyResources(pnlMain, "pnlMain");
            pnlMain.Name = "pnlMain";
            // 
            // pnlPage
            // 
            resources.ApplyResources(this.pnlPage, "pnlPage");
            this.pnlPage.Name = "pnlPage";
            // 
            // pnlPageInfo
            // 
            pnlPageInfo.Controls.Add(this.lblPosY);
            pnlPageInfo.Controls.Add(lblPosYTitle);
            pnlPageInfo.Controls.Add(this.lblPosX);
            pnlPageInfo.Controls.Add(lblPosXTitle);
            pnlPageInfo.Controls.Add(lblPosTitle);
            pnlPageInfo.Controls.Add(this.lblPageTitle);
            resources.ApplyResources(pnlPageInfo, "pnlPageInfo");
            pnlPageInfo.Name = "pnlPageInfo";
            // 
            // lblPosY
            // 
            resources.ApplyResources(this.lblPosY, "lblPosY");
            this.lblPosY.Name = "lblPosY";
            // 
            // lblPosYTitle
            // 
            resources.ApplyResources(lblPosYTitle, "lblPosYTitle");
            lblPosYTitle.Name = "lblPosYTitle";
            // 
            // lblPosX
            // 
            resources.ApplyResources(this.lblPosX, "lblPosX");
            this.lblPosX.Name = "lblPosX";
            // 
            // lblPosXTitle
            // 
            resources.ApplyResources(lblPosXTitle, "lblPosXTitle");
            lblPosXTitle.Name = "lblPosXTitle";
            // 
            // lblPosTitle
            // 
            resources.ApplyResources(lblPosTitle, "lblPosTitle");
            lblPosTitle.Name = "lblPosTitle";
            // 
            // lblPageTitle
            // 
            resources.ApplyResources(this.lblPageTitle, "lblPageTitle");
            this.lblPageTitle.AutoEllipsis = true;
            this.lblPageTitle.Font = global::DlDesigner.Properties.Settings.Default.BasicTitleFont;
            this.lblPageTitle.Name = "lblPageTitle";
            this.lblPageTitle.UseMnemonic = false;
            // 
            // statusBar
            // 
            statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblInfo,
            this.lblWarn,
            this.lblError});
            resources.ApplyResources(statusBar, "statusBar");
            statusBar.Name = "statusBar";
            // 
            // lblInfo
            // 
            this.lblInfo.Name = "lblInfo";
            resources.ApplyResources(this.lblInfo, "lblInfo");
            // 
            // lblWarn
            // 
            resources.ApplyResources(this.lblWarn, "lblWarn");
            this.lblWarn.Name = "lblWarn";
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Name = "lblError";
            // 
            // menuBar
            // 
            menuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuProject,
            menuHtml,
            menuPreview,
            menuAlign,
            menuVersion});
            resources.ApplyResources(menuBar, "menuBar");
            menuBar.Name = "menuBar";
            // 
            // menuPreview
            // 
            menuPreview.Margin = new System.Windows.Forms.Padding(40, 0, 0, 0);
            menuPreview.Name = "menuPreview";
            resources.ApplyResources(menuPreview, "menuPreview");
            menuPreview.Click += new System.EventHandler(this.menuHtmlPreview_Click);
            // 
            // menuVersion
            // 
            menuVersion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            menuVersion.Name = "menuVersion";
            resources.ApplyResources(menuVersion, "menuVersion");
            menuVersion.Click += new System.EventHandler(this.menuVersion_Click);
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.BackColor = System.Drawing.Color.PaleTurquoise;
            this.tabPageInfo.Controls.Add(splitPageInfo);
            resources.ApplyResources(this.tabPageInfo, "tabPageInfo");
            this.tabPageInfo.Name = "tabPageInfo";
            // 
            // tabPageParts
            // 
            this.tabPageParts.Controls.Add(this.tabPageInfo);
            this.tabPageParts.Controls.Add(this.tabPartsInfo);
            resources.ApplyResources(this.tabPageParts, "tabPageParts");
            this.tabPageParts.Name = "tabPageParts";
            this.tabPageParts.SelectedIndex = 0;
            // 
            // tabPartsInfo
            // 
            this.tabPartsInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(255)))), ((int)(((byte)(204)))));
            this.tabPartsInfo.Controls.Add(splitPartsInfo);
            resources.ApplyResources(this.tabPartsInfo, "tabPartsInfo");
            this.tabPartsInfo.Name = "tabPartsInfo";
            // 
            // dialogSelectProject
            // 
            this.dialogSelectProject.RestoreDirectory = true;
            resources.ApplyResources(this.dialogSelectProject, "dialogSelectProject");
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(pnlMain);
            this.Controls.Add(this.tabPageParts);
            this.Controls.Add(statusBar);
            this.Controls.Add(menuBar);
            this.MainMenuStrip = menuBar;
            this.Name = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            splitPageInfo.Panel1.ResumeLayout(false);
            splitPageInfo.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitPageInfo)).EndInit();
            splitPageInfo.ResumeLayout(false);
            pnlPageListScroll.ResumeLayout(false);
            pnlPageListScroll.PerformLayout();
            pnlProjectTitle.ResumeLayout(false);
            pnlPagePropScroll.ResumeLayout(false);
            pnlPagePropScroll.PerformLayout();
            pnlPagePropTitle.ResumeLayout(false);
            splitPartsInfo.Panel1.ResumeLayout(false);
            splitPartsInfo.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitPartsInfo)).EndInit();
            splitPartsInfo.ResumeLayout(false);
            pnlPartsListScroll.ResumeLayout(false);
            pnlPartsListScroll.PerformLayout();
            pnlTypeInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.partsTypeBindingSource)).EndInit();
            pnlPartsPropScroll.ResumeLayout(false);
            pnlPartsPropScroll.PerformLayout();
            pnlPartsPropTitle.ResumeLayout(false);
            pnlMain.ResumeLayout(false);
            pnlPageInfo.ResumeLayout(false);
            statusBar.ResumeLayout(false);
            statusBar.PerformLayout();
            menuBar.ResumeLayout(false);
            menuBar.PerformLayout();
            this.tabPageInfo.ResumeLayout(false);
            this.tabPageParts.ResumeLayout(false);
            this.tabPartsInfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TabPage tabPartsInfo;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.Panel pnlPartsList;

        private System.Windows.Forms.Label lblPartsPropTitle;
        /// <summary>
        /// Holds only PageControl children; the loops above cast each child without checking.
        /// </summary>
        private System.Windows.Forms.Panel pnlPageList;
        private System.Windows.Forms.Label lblPagePropTitle;
        /// <summary>
        /// Holds only PropertyContainer rows built by loadPageProp.
        /// </summary>
        private System.Windows.Forms.Panel pnlPageProp;
        private System.Windows.Forms.Label lblPosX;
        private System.Windows.Forms.Label lblPosY;
        private System.Windows.Forms.Label lblPageTitle;
        /// <summary>
        /// Filled with CodeName entries by loadPartsList; index 0 is the unselected entry.
        /// </summary>
        private System.Windows.Forms.BindingSource partsTypeBindingSource;
        private System.Windows.Forms.Label lblProjectTitle;
        private System.Windows.Forms.OpenFileDialog dialogSelectProject;
        /// <summary>
        /// Hosts the drawing panel of the current page and nothing else.
        /// </summary>
        private System.Windows.Forms.Panel pnlPage;
        private System.Windows.Forms.Button btnNewPage;
        private System.Windows.Forms.ToolStripStatusLabel lblInfo;
        private System.Windows.Forms.ToolStripStatusLabel lblWarn;
        private System.Windows.Forms.ToolStripStatusLabel lblError;
        /// <summary>
        /// Holds both the page tab and the parts tab; code switches between them through
        /// SelectedTab.
        /// </summary>
        private TabControl tabPageParts;
        /// <summary>
        /// Holds the PropertyContainer rows built by loadPartsProp; changeParts walks them by Tag.
        /// </summary>
        private Panel pnlPartsProp;
        private ToolStripMenuItem menuAppSetting;
    }
}
