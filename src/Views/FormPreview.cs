/*
 * Shows a page's HTML in an embedded browser, inside a fixed dialog titled with the page name.
 * InitializeSize sizes the window to the page's width and height, fits it to the screen's working
 * area and centres it.
 */
using DlDesigner.Control;
using DlDesigner.Lib;
using DlDesigner.Model;
using DlDesigner.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace DlDesigner.Views {
    /// <summary>
    /// システム (DL30)
    /// プレビュー画面クラス
    /// </summary>
    public partial class FormPreview: Form {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="url">表示するHTMLのURL</param>
        /// <param name="pageProp">描画サイズ情報</param>
        public FormPreview(string url, PageProperty pageProp) {
            // The url must be an absolute URI, because new Uri(string) throws on a relative one.
            InitializeComponent();

            // 位置、画面サイズの初期化
            InitializeSize(pageProp);

            // HTMLの表示
            this.browserPreview.Url = new System.Uri(url);

            // 画面表示
            this.Text = string.Format(Resources.FormPreview_Title, pageProp.PageName);
        }


        /// <summary>
        /// 画面サイズをページサイズに合わせ、画面中央に座標を設定する
        /// </summary>
        /// <remarks>
        /// プロパティのタイトルバー降下
        /// </remarks>
        private void InitializeSize(PageProperty pageProp){
            // モニタのサイズを所得
            Rectangle monitorArea = Screen.GetWorkingArea(this);
            Size monitorSize = monitorArea.Size;
            
            // 要求サイズに設定
            this.ClientSize = new Size(pageProp.Width, pageProp.Height);

            // タスクバーを除いた表示可能サイズより要求サイズが大きければ、表示可能サイズに合わせる。
            Size formSize = this.Size;
            // ClientSize set the page area, so Size now includes the borders and title bar; only
            // that outer size is clamped. Example: a 1400x800 form on a 1366x728 working area
            // becomes 1366x728 and sits at the area's top-left.
            formSize.Width  = System.Math.Min(monitorSize.Width, formSize.Width);
            formSize.Height = System.Math.Min(monitorSize.Height, formSize.Height);
            this.Size = formSize;

            // フォーム表示位置を画面の中央にする
            this.StartPosition = FormStartPosition.Manual;
            this.Left = monitorArea.Left + (monitorSize.Width - this.Size.Width) / 2;
            this.Top  = monitorArea.Top + (monitorSize.Height - this.Size.Height) / 2;
        }
    }
}
