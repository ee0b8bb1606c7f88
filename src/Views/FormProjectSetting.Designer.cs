namespace DlDesigner.Views
{
    partial class FormProjectSetting
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProjectSetting));
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtProjectId = new System.Windows.Forms.TextBox();
            this.lblProjectId = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.txtProjectPath = new System.Windows.Forms.TextBox();
            this.lblProjectPath = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDevType = new System.Windows.Forms.Label();
            this.cmbDevType = new System.Windows.Forms.ComboBox();
            this.dialogSelectFolder = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.Panel pnlProject = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label lblRemarks = new System.Windows.Forms.Label();
            System.Windows.Forms.Panel pnlProjectId = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel pnlProjectName = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel pnlButton = new System.Windows.Forms.Panel();
            System.Windows.Forms.Button btnRegister = new System.Windows.Forms.Button();
            System.Windows.Forms.Button btnCancel = new System.Windows.Forms.Button();
            System.Windows.Forms.Panel pnlProjectPath = new System.Windows.Forms.Panel();
            System.Windows.Forms.Button btnSelectFolder = new System.Windows.Forms.Button();
            pnlProject.SuspendLayout();
            pnlProjectId.SuspendLayout();
            pnlProjectName.SuspendLayout();
            pnlButton.SuspendLayout();
            pnlProjectPath.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProject
            // 
            resources.ApplyResources(pnlProject, "pnlProject");
            pnlProject.Controls.Add(this.txtRemarks);
            pnlProject.Controls.Add(lblRemarks);
            pnlProject.Name = "pnlProject";
            // 
            // txtRemarks
            // 
            resources.ApplyResources(this.txtRemarks, "txtRemarks");
            this.txtRemarks.Name = "txtRemarks";
            // 
            // lblRemarks
            // 
            resources.ApplyResources(lblRemarks, "lblRemarks");
            lblRemarks.Name = "lblRemarks";
            // 
            // pnlProjectId
            // 
            resources.ApplyResources(pnlProjectId, "pnlProjectId");
            pnlProjectId.Controls.Add(this.txtProjectId);
            pnlProjectId.Controls.Add(this.lblProjectId);
            pnlProjectId.Name = "pnlProjectId";
            // 
            // txtProjectId
            // 
            resources.ApplyResources(this.txtProjectId, "txtProjectId");
            this.txtProjectId.Name = "txtProjectId";
            this.txtProjectId.TextChanged += new System.EventHandler(this.txtProjectId_TextChanged);
            // 
            // lblProjectId
            // 
            resources.ApplyResources(this.lblProjectId, "lblProjectId");
            this.lblProjectId.Name = "lblProjectId";
            // 
            // pnlProjectName
            // 
            resources.ApplyResources(pnlProjectName, "pnlProjectName");
            pnlProjectName.Controls.Add(this.txtProjectName);
            pnlProjectName.Controls.Add(this.lblProjectName);
            pnlProjectName.Name = "pnlProjectName";
            // 
            // txtProjectName
            // 
            resources.ApplyResources(this.txtProjectName, "txtProjectName");
            this.txtProjectName.Name = "txtProjectName";
            // 
            // lblProjectName
            // 
            resources.ApplyResources(this.lblProjectName, "lblProjectName");
            this.lblProjectName.Name = "lblProjectName";
            // 
            // pnlButton
            // 
            resources.ApplyResources(pnlButton, "pnlButton");
            pnlButton.Controls.Add(btnRegister);
            pnlButton.Controls.Add(btnCancel);
            pnlButton.Name = "pnlButton";
            // 
            // btnRegister
            // 
            resources.ApplyResources(btnRegister, "btnRegister");
            btnRegister.Name = "btnRegister";
            btnRegister.UseVisualStyleBackColor = true;
            btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlProjectPath
            // 
            resources.ApplyResources(pnlProjectPath, "pnlProjectPath");
            pnlProjectPath.Controls.Add(btnSelectFolder);
            pnlProjectPath.Controls.Add(this.txtProjectPath);
            pnlProjectPath.Controls.Add(this.lblProjectPath);
            pnlProjectPath.Name = "pnlProjectPath";
            // 
            // btnSelectFolder
            // 
            resources.ApplyResources(btnSelectFolder, "btnSelectFolder");
            btnSelectFolder.Name = "btnSelectFolder";
            btnSelectFolder.UseVisualStyleBackColor = true;
            btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // txtProjectPath
            // 
            resources.ApplyResources(this.txtProjectPath, "txtProjectPath");
            this.txtProjectPath.Name = "txtProjectPath";
            this.txtProjectPath.ReadOnly = true;
            // 
            // lblProjectPath
            // 
            resources.ApplyResources(this.lblProjectPath, "lblProjectPath");
            this.lblProjectPath.Name = "lblProjectPath";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.lblDevType);
            this.panel1.Controls.Add(this.cmbDevType);
            this.panel1.Name = "panel1";
            // 
            // lblDevType
            // 
            resources.ApplyResources(this.lblDevType, "lblDevType");
            this.lblDevType.Name = "lblDevType";
            // 
            // cmbDevType
            // 
            resources.ApplyResources(this.cmbDevType, "cmbDevType");
            this.cmbDevType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevType.FormattingEnabled = true;
            this.cmbDevType.Name = "cmbDevType";
            // 
            // dialogSelectFolder
            // 
            resources.ApplyResources(this.dialogSelectFolder, "dialogSelectFolder");
            // 
            // FormProjectSetting
            // 
            this.AcceptButton = btnRegister;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(pnlButton);
            this.Controls.Add(pnlProject);
            this.Controls.Add(pnlProjectName);
            this.Controls.Add(pnlProjectPath);
            this.Controls.Add(pnlProjectId);
            this.Name = "FormProjectSetting";
            pnlProject.ResumeLayout(false);
            pnlProject.PerformLayout();
            pnlProjectId.ResumeLayout(false);
            pnlProjectId.PerformLayout();
            pnlProjectName.ResumeLayout(false);
            pnlProjectName.PerformLayout();
            pnlButton.ResumeLayout(false);
            pnlProjectPath.ResumeLayout(false);
            pnlProjectPath.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtProjectName;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.TextBox txtProjectId;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.Label lblProjectId;
        private System.Windows.Forms.TextBox txtProjectPath;
        private System.Windows.Forms.Label lblProjectPath;
        private System.Windows.Forms.FolderBrowserDialog dialogSelectFolder;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblDevType;
        private System.Windows.Forms.ComboBox cmbDevType;
    }
}
