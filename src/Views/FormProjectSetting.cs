/*
 * Collects a project's ID, name, folder path, remarks and device type, and on Register builds a
 * new ProjectProperty2 that callers read from projectProp once the dialog closes with OK. The
 * constructor runs in one of three modes: new project (no pjProp), save-as (pjProp given, pjSet
 * false) or project settings (pjSet true, ID and folder locked). The folder path is always derived
 * as the folder dialog's SelectedPath joined with the project ID, recomputed by setProjectPath
 * whenever the ID text changes or a folder is picked. The type the project was opened with is kept
 * in NowPrjType so Register can ask before an N project is saved as G.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DlDesigner.Views
{
    /// <summary>
    /// プロジェクト設定画面
    /// </summary>
    public partial class FormProjectSetting : Form
    {
        /// <summary>
        /// 現在のプロジェクトのタイプ
        /// </summary>
        private enum NOW_PRJ_TYPE : short
        {
            /// <summary>
            /// Marks that no existing project type applies (new project or first start), so
            /// Register never asks for the N-to-G confirmation.
            /// </summary>
            NOW_PRJ_TYPE_NONE = 0,
            /// <summary>Nタイプ</summary>
            NOW_PRJ_TYPE_N = 1,
            /// <summary>Gタイプ</summary>
            NOW_PRJ_TYPE_G = 2,
        }

        /// <summary>
        /// プロジェクトプロパティ
        /// </summary>
        public DlDesigner.Model.ProjectProperty2 projectProp { get; private set; }

        /// <summary>
        /// プロジェクト設定モード
        /// </summary>
        private Boolean projectSetting { get; set; }

        /// <summary>
        /// 現在の開いているプロジェクトのタイプ
        /// </summary>
        private NOW_PRJ_TYPE NowPrjType { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pjProp">プロジェクトプロパティ</param>
        /// <param name="pjSet"> プロジェクト設定モード</param>
        public FormProjectSetting(DlDesigner.Model.ProjectProperty2 pjProp = null, Boolean pjSet = false)
        {
            // InitializeComponent wires txtProjectId.TextChanged to setProjectPath, so every later
            // assignment to the ID box also rewrites txtProjectPath from
            // dialogSelectFolder.SelectedPath.
            InitializeComponent();
            // In settings mode pjProp must not be null, because that branch reads its members
            // without a check.
            projectSetting = pjSet;

            // プロジェクト設定モードでなければ
            if (!pjSet)
            {
                // Shared prefix for the default ID and the default project name.
                const string DEFAULT_PJ_ID = "Project_";
                if (pjProp == null)
                {
                    // SelectedPath is set before the ID loop below because each ID assignment
                    // builds the path from it.
                    dialogSelectFolder.SelectedPath = GlobalConstant.PJ_BASE_DIR;
                    
                    // プロジェクト新規作成
                    this.Text = Properties.Resources.FormProjectSetting_Create_Title;
                }else
                {
                    // Save-as starts from the parent folder of the current project, so the default
                    // path is a sibling folder of it.
                    dialogSelectFolder.SelectedPath = Path.GetDirectoryName(pjProp.ProjectPath);

                    // プロジェクトの説明
                    txtRemarks.Text = pjProp.Remarks;

                    // 名前を付けて保存
                    this.Text = Properties.Resources.FormProjectSetting_SaveAs_Title;
                }
                // Tries Project_1, Project_2 and so on; each assignment fires TextChanged, which
                // rebuilds txtProjectPath, and the loop keeps going while that path is an existing
                // folder or file. If Project_1 exists but Project_2 does not, the ID ends as
                // Project_2.
                int defaultCnt = 1;
                do
                {
                    // 既定のプロジェクトID
                    txtProjectId.Text = DEFAULT_PJ_ID + (defaultCnt++);
                } while (System.IO.Directory.Exists(txtProjectPath.Text) || System.IO.File.Exists(txtProjectPath.Text));
                // 既定のプロジェクト名
                txtProjectName.Text = DEFAULT_PJ_ID + Lib.Util.getDateTimeString(DateTime.Now);
            }
            else
            {
                // 保存するフォルダのパスのルートをプロジェクトのパスののルートへ設定する
                dialogSelectFolder.SelectedPath = Path.GetDirectoryName(pjProp.ProjectPath);

                // プロジェクトの説明
                txtRemarks.Text = pjProp.Remarks;

                // プロジェクト設定からの遷移の場合
                this.Text = Properties.Resources.FormProjectSetting_lblProjectConfig;
                // プロジェクトID
                txtProjectId.Text = pjProp.ProjectId;

                // プロジェクトID修正不可
                txtProjectId.Enabled = false;
                // プロジェクト名
                txtProjectName.Text = pjProp.ProjectName;
                // プロジェクトフォルダのパスを設定できない場合がある。
                try
                {
                    // Replaces the path computed when the ID was assigned above with the stored
                    // project path.
                    txtProjectPath.Text = pjProp.ProjectPath;
                }
                catch (ArgumentException)
                {
                    // If the assignment raises ArgumentException, the selected folder itself is
                    // shown instead.
                    txtProjectPath.Text = dialogSelectFolder.SelectedPath;
                }

                // プロジェクトフォルダのパスを参照不可
                System.Windows.Forms.Control[] ctlBtnSelectFolder = this.Controls.Find("btnSelectFolder", true);
                // btnSelectFolder is a local in InitializeComponent, not a field, so it is found
                // by name through all child panels; the length check covers no match.
                if (ctlBtnSelectFolder.Length != 0)
                {
                    ctlBtnSelectFolder[0].Enabled = false;
                }
            }
            // The index choices below assume this list has at least three entries: index 0 for a
            // new project, 1 for N and 2 for G.
            List<String> prjDevType = GlobalConstant.PROJECT_DEVTYPE();
            cmbDevType.Items.AddRange(prjDevType.ToArray());

            // On first start the stored type is ignored and the combo is reset to its first entry.
            if (pjProp == null || GlobalConstant.PRJ_IS_FIST_START)
            {
                cmbDevType.SelectedIndex = 0;
                cmbDevType.Enabled = true;
                NowPrjType = NOW_PRJ_TYPE.NOW_PRJ_TYPE_NONE;
            }
            else
            {
                if (pjProp.DevType == Model.PRJ_DEV_TYPE.PRJ_DEV_TYPE_N)
                {
                    cmbDevType.SelectedIndex = 1;
                    cmbDevType.Enabled = true;
                    NowPrjType = NOW_PRJ_TYPE.NOW_PRJ_TYPE_N;
                }
                else if (pjProp.DevType == Model.PRJ_DEV_TYPE.PRJ_DEV_TYPE_G)
                {
                    // A G project keeps its type: the combo is disabled, so Register can never
                    // turn it back into N.
                    cmbDevType.SelectedIndex = 2;
                    // Gタイプの場合はデバイスタイプ変更不可
                    cmbDevType.Enabled = false;
                    NowPrjType = NOW_PRJ_TYPE.NOW_PRJ_TYPE_G;
                }
                else
                {
                    // この処理自体は通らない
                    cmbDevType.SelectedIndex = 1;
                    // Any other device type is shown and handled as N.
                    cmbDevType.Enabled = true;
                    NowPrjType = NOW_PRJ_TYPE.NOW_PRJ_TYPE_N;
                }
            }

            //プロジェクトを開かないままアプリケーションを開いた場合のみキャンセルを無効にする
            if (GlobalConstant.PRJ_IS_FIST_START)
            {
                // キャンセル不可
                System.Windows.Forms.Control[] ctlBtnCancel = this.Controls.Find("btnCancel", true);
                // btnCancel is also a local control, found by name; disabling it leaves Register
                // as the only button that closes the form, since ControlBox is off.
                if (ctlBtnCancel.Length != 0)
                {
                    ctlBtnCancel[0].Enabled = false;
                }
            }
        }

        /// <summary>
        /// プロジェクトフォルダのパスを設定する
        /// </summary>
        private void setProjectPath()
        {
            try
            {
                // The project folder is the ID as a subfolder of the chosen folder, e.g. C:\Work
                // plus Project_2 gives C:\Work\Project_2.
                txtProjectPath.Text = Path.Combine(dialogSelectFolder.SelectedPath, txtProjectId.Text);
            }
            catch(ArgumentException)
            {
                // If Path.Combine rejects the ID with ArgumentException, a single space takes its
                // place so the box still shows the chosen folder.
                txtProjectPath.Text = Path.Combine(dialogSelectFolder.SelectedPath, " ");
            }
        }

        /// <summary>
        /// [機能]プロジェクトID変更時、プロジェクトフォルダのパスを設定する
        /// [引数]sender 入力元
        /// [引数]e サービスのパラメータ
        /// </summary>
        private void txtProjectId_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke and on each programmatic assignment to the ID box.
            setProjectPath();
        }

        /// <summary>
        /// [機能]プロジェクトフォルダを選択する
        /// [引数]sender 入力元
        /// [引数]e サービスのパラメータ
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            // A cancelled folder dialog leaves SelectedPath and the shown path unchanged.
            if (dialogSelectFolder.ShowDialog() == DialogResult.OK)
            {
                setProjectPath();
            }
        }
        /// <summary>
        /// [機能]プロジェクト情報の登録
        /// [引数]sender 入力元
        /// [引数]e サービスのパラメータ
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {

            // ID and path checks apply only outside settings mode, where the ID is editable and
            // the folder must not exist yet; each failed check returns and keeps the form open.
            if (!projectSetting)
            {
                // プロジェクトIDが空の場合、エラー
                if (!Lib.Util.checkNotEmpty(txtProjectId.Text, lblProjectId.Text)) return;
                // プロジェクトIDが半角以外の場合、エラー
                if (!Lib.Util.checkSingleByteChars(txtProjectId.Text, lblProjectId.Text)) return;
                // プロジェクトIDが規定文字以外の場合、エラー
                if (!Lib.Util.checkValidPathNameChars(txtProjectId.Text, lblProjectId.Text)) return;

                // プロジェクトID + フォルダ参照で設定するフォルダテキストボックスにフォルダ名が存在していたら
                if (System.IO.Directory.Exists(txtProjectPath.Text) || System.IO.File.Exists(txtProjectPath.Text))
                {
                    // An existing folder or file at the target path stops registration so nothing
                    // already there is reused.
                    Lib.Util.ShowError(string.Format(DlDesigner.Properties.Resources.ErrorMessage_ExistAlready, lblProjectPath.Text), false);

                    // フォームは終了しない
                    return;
                }

            }

            // プロジェクト名が空の場合、エラー
            if (!Lib.Util.checkNotEmpty(txtProjectName.Text, lblProjectName.Text)) return;

            // デバイスタイプが未選択の場合、エラー
            if (!Lib.Util.checkNotSelect(cmbDevType.SelectedItem.ToString(), lblDevType.Text)) return;

            // Nタイプで開いているプロジェクトをGタイプにして保存するとき、確認ダイアログ表示
            if ((NowPrjType == NOW_PRJ_TYPE.NOW_PRJ_TYPE_N) && (GlobalConstant.GetDevType(cmbDevType.SelectedItem.ToString()) == Model.PRJ_DEV_TYPE.PRJ_DEV_TYPE_G))
            {
                // Only a project opened as N and now set to G needs confirmation; choosing Cancel
                // keeps the form open with nothing saved.
                if(Lib.Util.ShowConfirmation(DlDesigner.Properties.Resources.ConfirmationMessage_DevType, MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }
            }

            // A fresh object is built on every successful Register; projectProp is assigned only
            // here, so after a cancel it stays null.
            projectProp = new Model.ProjectProperty2();
            // プロジェクトID
            projectProp.ProjectId = txtProjectId.Text;
            // プロジェクト名
            projectProp.ProjectName = txtProjectName.Text;
            // プロジェクトパス
            projectProp.ProjectPath = txtProjectPath.Text;
            // プロジェクトの説明
            projectProp.Remarks = txtRemarks.Text;
            //プロジェクトデバイスタイプ
            projectProp.DevType = GlobalConstant.GetDevType(cmbDevType.SelectedItem.ToString());

            // OK tells the caller that projectProp now holds the entered values.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
