namespace DlDesigner.Views {
    partial class FormConnection {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConnection));
            this.txtDest = new System.Windows.Forms.TextBox();
            this.txtType = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Panel pnlConnection = new System.Windows.Forms.Panel();
            System.Windows.Forms.Button btnDetail = new System.Windows.Forms.Button();
            System.Windows.Forms.Label lblDest = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblType = new System.Windows.Forms.Label();
            System.Windows.Forms.Panel pnlButton = new System.Windows.Forms.Panel();
            System.Windows.Forms.Button btnCancel = new System.Windows.Forms.Button();
            System.Windows.Forms.Button btnConnect = new System.Windows.Forms.Button();
            pnlConnection.SuspendLayout();
            pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlConnection
            // 
            resources.ApplyResources(pnlConnection, "pnlConnection");
            pnlConnection.Controls.Add(btnDetail);
            pnlConnection.Controls.Add(this.txtDest);
            pnlConnection.Controls.Add(lblDest);
            pnlConnection.Controls.Add(this.txtType);
            pnlConnection.Controls.Add(lblType);
            pnlConnection.Name = "pnlConnection";
            // 
            // btnDetail
            // 
            resources.ApplyResources(btnDetail, "btnDetail");
            btnDetail.Name = "btnDetail";
            btnDetail.UseVisualStyleBackColor = true;
            btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // txtDest
            // 
            resources.ApplyResources(this.txtDest, "txtDest");
            this.txtDest.Name = "txtDest";
            this.txtDest.ReadOnly = true;
            // 
            // lblDest
            // 
            resources.ApplyResources(lblDest, "lblDest");
            lblDest.Name = "lblDest";
            // 
            // txtType
            // 
            resources.ApplyResources(this.txtType, "txtType");
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = true;
            // 
            // lblType
            // 
            resources.ApplyResources(lblType, "lblType");
            lblType.Name = "lblType";
            // 
            // pnlButton
            // 
            resources.ApplyResources(pnlButton, "pnlButton");
            pnlButton.Controls.Add(btnCancel);
            pnlButton.Controls.Add(btnConnect);
            pnlButton.Name = "pnlButton";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnConnect
            // 
            resources.ApplyResources(btnConnect, "btnConnect");
            btnConnect.Name = "btnConnect";
            btnConnect.UseVisualStyleBackColor = true;
            btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // FormConnection
            // 
            this.AcceptButton = btnConnect;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = btnCancel;
            this.ControlBox = false;
            this.Controls.Add(pnlButton);
            this.Controls.Add(pnlConnection);
            this.Name = "FormConnection";
            pnlConnection.ResumeLayout(false);
            pnlConnection.PerformLayout();
            pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox txtType;
        private System.Windows.Forms.TextBox txtDest;
    }
}
