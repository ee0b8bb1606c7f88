/*
 * Progress dialog that ignores Alt+F4 and exposes its bar and a cancel flag, which is set when the
 * label is clicked.
 */
using System;
using System.Windows.Forms;

namespace DlDesigner.Views {
    public partial class FormProgress : Form {
        public bool cancel = false;

        public FormProgress() {
            InitializeComponent();
        }

        protected override void WndProc(ref System.Windows.Forms.Message m) {
            // Alt+F4が押されたとき
            if (m.Msg == 0x0104 && m.WParam.ToInt32() == 0x0073) {
                // Marks the message handled without passing it on.
                m.Result = IntPtr.Zero;
            } else {
                base.WndProc(ref m);
            }
        }

        private void label1_Click(object sender, EventArgs e) {
            cancel = true;
        }
    }
}
