/*
 * Describes a part that shows one header field. getHtmlString builds the styled element with no
 * inner text. getJsString emits a script that, on each onReadData_HEADER event, writes the field
 * named by HeaderKey into that element.
 */
using System;
using System.Text;
using System.Web;

namespace DlDesigner.Model.Parts
{
    [Serializable]
    public class HeaderDispProperty : PartsPropertyBase
    {
        public virtual int ValueSize{ get; set; }		// 大きさ
        public virtual int ValueR{ get; set; }			// 色 R
        public virtual int ValueG{ get; set; }			// 色 G
        public virtual int ValueB{ get; set; }			// 色 B
        public virtual string ValueAlign{ get; set; }	// 整列
        public virtual string HeaderKey{ get; set; }

        public override string getHtmlString()
        {
            string baseStyle = this.getBaseStyleString();

            baseStyle += string.Format("font-size: {0}; ", HttpUtility.HtmlEncode(getFontSizeString(this.ValueSize)));
            baseStyle += string.Format("color: rgb({0},{1},{2}); ", this.ValueR, this.ValueG, this.ValueB);
            baseStyle += string.Format("text-align: {0}; ", HttpUtility.HtmlEncode(getTextAlignString(this.ValueAlign)));

            return this.getCommonHtmlString(baseStyle, string.Empty);
        }

        public override string getJsString()
        {
            StringBuilder headJs = new StringBuilder();
            headJs.AppendLine(string.Format("var $target  = $('#{0}');", HttpUtility.JavaScriptStringEncode(getUniqueId())));
            // The true argument puts the encoded key in quotes, so headerKey is a string used to
            // index the event data.
            headJs.AppendLine(string.Format("var headerKey    = {0};", HttpUtility.JavaScriptStringEncode(this.HeaderKey, true)));
            string head = headJs.ToString();

            // This tail is a plain verbatim string, not a format string, so its braces are single.
            string tail = @"
// セッター
var setProp = function(value){
    $target.text(value);
};

// データ取得
$(window).on('onReadData_HEADER', function(e, data){
    setProp(data[headerKey]);
});
";

            return head + tail;
        }
    }
}
