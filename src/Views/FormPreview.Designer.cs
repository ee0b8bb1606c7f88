namespace DlDesigner.Views {
    partial class FormPreview {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPreview));
            this.browserPreview = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // browserPreview
            // 
            resources.ApplyResources(this.browserPreview, "browserPreview");
            this.browserPreview.Name = "browserPreview";
            this.browserPreview.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // FormPreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browserPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPreview";
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser browserPreview;
    }
}
