/*
 * Keeps a WinForms text box limited to file-name characters (ASCII letters, digits, underscore,
 * hyphen and dot) while AlphaNumOnly is on. Typed characters are filtered in OnKeyPress through
 * IsFnameChar plus a caller-set list of extra allowed control characters. A paste message is
 * checked in WndProc against the whole clipboard text through Util.IsFnameChars. Turning the flag
 * on also disables the IME, and the hidden ImeMode property ignores assignments so that setting
 * stays as AlphaNumOnly left it.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using DlDesigner.Lib;

namespace DlDesigner.Control
{
    /// <summary>
    /// 英数字専用テキストボックスクラスです。
    /// </summary>
    public class AlphaNumTextBox : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Backing field for AlphaNumOnly; WndProc and OnKeyPress read it through the property.
        /// </summary>
        private bool aplphaNumOnly = false;
        private const int WM_PASTE = 0x0302;
        /// <summary>
        /// Extra characters accepted while AlphaNumOnly is on even though they fail IsFnameChar.
        /// The array is held by reference, so later edits to the caller's array take effect.
        /// </summary>
        private char[] _allowKeyChars;

        /// <summary>
        /// 英数字の入力制限を設定します。
        /// </summary>
        public bool AlphaNumOnly
        {
            get { return this.aplphaNumOnly; }
            set
            {
                this.aplphaNumOnly = value;
                // When the flag is true the IME is disabled; when it is false the IME is set to
                // Off rather than returned to whatever mode it had before.
                base.ImeMode = this.aplphaNumOnly ? System.Windows.Forms.ImeMode.Disable : System.Windows.Forms.ImeMode.Off; // 日本語入力をオフにする
            }
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m) 
        {
            // Only WM_PASTE is inspected, and only with the flag on; every other message goes
            // straight to the base handler.
            if (this.AlphaNumOnly && m.Msg == WM_PASTE)
            {
                IDataObject data = Clipboard.GetDataObject();
                if ((data != null) && data.GetDataPresent(DataFormats.Text))
                {
                    String clipString = data.GetData(DataFormats.Text) as String;
                    // The whole clipboard text must match. One space or one non-ASCII character
                    // drops the entire paste, and an empty text also fails because the pattern
                    // needs at least one character.
                    if (!Util.IsFnameChars(clipString))
                    {
                        // Returning without calling base.WndProc discards the paste. Clipboard
                        // data with no text format skips this check and falls through to the base
                        // handler.
                        return;
                    }
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// <see cref="DlDesigner.Control.AlphaNumTextBox"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public AlphaNumTextBox()
        {
            this.AlphaNumOnly = false;
            SetAllowKeyChars(new char[] { '\x08', '\x03', '\x16' }); // バックスペース、Ctrl+C、Ctrl+V
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new System.Windows.Forms.ImeMode ImeMode
        {
            get { return base.ImeMode; }
            // Assignments are ignored, so the IME state stays as AlphaNumOnly set it. The
            // attributes hide the property from the designer grid and from IntelliSense.
            set { }
        }

        /// <summary>
        /// 英数字の場合に入力を有効にするキーを指定します。
        /// </summary>
        /// <param name="keyChars">英数字以外で入力を有効にする文字。</param>
        public void SetAllowKeyChars(Char[] keyChars)
        {
            _allowKeyChars = keyChars;
        }
        
        /// <summary>
        /// 英数字の場合に入力を有効にするキーを取得します。
        /// </summary>
        /// <returns>英数字以外で入力を有効にする文字。</returns>
        public Char[] GetAllowKeyChars()
        {
            return _allowKeyChars;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The base call comes first, so KeyPress subscribers see every key before the filter
            // may mark it handled.
            base.OnKeyPress(e);

            if (AlphaNumOnly)
            {
                if (!IsFnameChar(e.KeyChar))
                {
                    // Array.IndexOf throws on a null array, so the allowed list must not be set to
                    // null while the flag is on.
                    if (Array.IndexOf(_allowKeyChars, e.KeyChar) < 0)
                    {
                        // Marking the event handled keeps the character out of the text. For
                        // example, 'a' and '-' pass, while a space is blocked unless it is in the
                        // allowed list.
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// ファイル名文字チェック。
        /// </summary>
        /// <param name="ch">チェックする値。</param>
        /// <returns>ファイル名に使用できない文字の場合は false。</returns>
        public static Boolean IsFnameChar(Char ch)
        {
            // The character is tested as a one-character string. 'x' becomes "x" and matches,
            // while '/' does not.
            return Util.IsFnameChars(ch.ToString());
        }
    }
}
