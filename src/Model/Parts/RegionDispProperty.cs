/*
 * Holds the settings of a part that shows one channel's current value as text, with its own font
 * size, color and alignment. getHtmlString puts these text styles on the element as CSS, so only
 * the content and background change at run time. getJsString emits a small jQuery script that
 * listens for the channel's data event and writes the channel's status or area text, along with
 * its color when one is given.
 */
using System;
using System.Text;
using DlDesigner.Lib;

namespace DlDesigner.Model.Parts
{
    /// <summary>
    /// 選択項目表示部品のプロパティを表します。
    /// </summary>
    public class RegionDispProperty : PartsPropertyBase
    {
        /// <summary>
        /// 表示する値の文字サイズを取得・設定します。
        /// </summary>
        public virtual Int32 ValueSize { get; set; }
        /// <summary>
        /// 表示する値の文字色RGB値のRを取得・設定します。
        /// </summary>
        public virtual Int32 ValueR { get; set; }
        /// <summary>
        /// 表示する値の文字色RGB値のGを取得・設定します。
        /// </summary>
        public virtual Int32 ValueG { get; set; }
        /// <summary>
        /// 表示する値の文字色RGB値のBを取得・設定します。
        /// </summary>
        public virtual Int32 ValueB { get; set; }
        /// <summary>
        /// 表示する値の文字寄せを取得・設定します。
        /// </summary>
        public virtual String ValueAlign { get; set; }
        /// <summary>
        /// 値を取得するタイプと通信チャンネル番号を取得・設定します。
        /// </summary>
        public virtual DataIfProperty GetValTypCh { get; set; }

        /// <summary>
        /// <see cref="DlDesigner.Model.Parts.RegionDispProperty"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public RegionDispProperty()
        {
            // The channel object is created at construction, so getJsString can read Type and ChNo
            // on a fresh instance.
            this.GetValTypCh = new DataIfProperty();
        }

        /// <summary>
        /// プロパティをコピーした新しいインスタンスを作成します。
        /// </summary>
        /// <returns>コピーしたインスタンス。</returns>
        public override PartsPropertyBase Clone()
        {
            // The cast requires base.Clone to return a RegionDispProperty; the copy then gets its
            // own channel object from DataIfProperty.Clone.
            RegionDispProperty clone = (RegionDispProperty)base.Clone();
            clone.GetValTypCh = this.GetValTypCh.Clone();
            return clone;
        }

        /// <summary>
        /// HTML画面生成用のスタイル指定文字列を取得します。
        /// </summary>
        /// <returns>スタイル指定文字列。</returns>
        public override String getHtmlString()
        {
            // CSSスタイル指定を生成
            String style = getBaseStyleString();
            // Unlike the lamp part, the text styles are fixed in the HTML, because this part does
            // not switch between states.
            style += String.Format("font-size: {0}; ", System.Web.HttpUtility.HtmlEncode(PartsPropertyBase.getFontSizeString(this.ValueSize)));
            // The RGB numbers go into the style as they are, without range checks or encoding.
            style += String.Format("color: rgb({0},{1},{2}); ", this.ValueR, this.ValueG, this.ValueB);
            style += String.Format("text-align: {0}; ", System.Web.HttpUtility.HtmlEncode(PartsPropertyBase.getTextAlignString(this.ValueAlign)));
            return this.getCommonHtmlString(style, String.Empty);
        }

        /// <summary>
        /// フロントエンド処理用JavaScriptソースを取得します。
        /// </summary>
        /// <returns>ソース文字列。</returns>
        public override String getJsString()
        {
            StringBuilder builder = new StringBuilder();
            // The id is encoded without quotes because it sits inside the single-quoted selector.
            builder.AppendLine(String.Format("var $target  = $('#{0}');", System.Web.HttpUtility.JavaScriptStringEncode(this.getUniqueId())));
            builder.AppendLine(String.Format("var valType  = {0};", System.Web.HttpUtility.JavaScriptStringEncode(this.GetValTypCh.Type, true)));
            // ChNo is written unquoted and matched against data.ch_no with indexOf, so both must
            // have the same JavaScript type.
            builder.AppendLine(String.Format("var valChNo  = {0};", this.GetValTypCh.ChNo));
            String defString = builder.ToString();

            // The DI, MD, DO and GDO types show ch_status, while AI, PI and MA show ch_area; both
            // also pass ch_color. Any other type ignores the data. The background color is set
            // only when a color arrives, so a missing one keeps the previous color.
            String funcString = @"
// セッター
var setProp = function(value, color){
    $target.text(value);
    if (color) {
        $target.css('background-color', color);
    }
};

// データ取得
$(window).on('onReadData_' + valType, function(e, data){
    switch (valType)
    {
        case 'DI':
        case 'MD':
        case 'DO':
        case 'GDO':
            setProp(data['ch_status'][data.ch_no.indexOf(valChNo)], data['ch_color'][data.ch_no.indexOf(valChNo)]);
            break;
        case 'AI':
        case 'PI':
        case 'MA':
            setProp(data['ch_area'][data.ch_no.indexOf(valChNo)], data['ch_color'][data.ch_no.indexOf(valChNo)]);
            break;
    }
});
";
            // The var definitions come first so the handler can read valType and valChNo.
            return defString + funcString;
        }
    }
}
