/*
 * Describes a text label part that can be a link and can carry a background image. getHtmlString
 * places the encoded label in a span or an anchor, depending on Link. getJsString emits a script
 * that, on the onLoad event, sets the chosen image and a background size derived from BgRepeat.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace DlDesigner.Model.Parts
{
    /// <summary>
    /// ラベル
    /// </summary>
    [Serializable]
    public class LabelProperty : PartsPropertyBase
    {
        public virtual string Label{ get; set; }			// ラベル
        public virtual int LabelSize{ get; set; }				// 大きさ
        public virtual string TextAlign{ get; set; }				// 整列
        public virtual int LabelR{ get; set; }				// 色 R
        public virtual int LabelG{ get; set; }				// 色 G
        public virtual int LabelB{ get; set; }				// 色 B
        public virtual string Link{ get; set; }				// リンク先
        public virtual string BgImage				{ get; set; }	// ボタン画像
        public virtual string BgImagePath			{ get; set; }	// ボタン画像(パス含む)(ユーザ選択)
        public virtual string BgRepeat				{ get; set; }	// 画像をパーツにフィットさせる設定
        public virtual string BgImageOrg			{ get; set; }	// 弊社共通画像名
        public virtual string BgImagePathOrg		{ get; set; }	// 弊社共通画像パス(ユーザ選択)

        public override HashSet<string> getImagePathList()
        {
            // Adds BgImagePath to the base set; because it is a HashSet, a path already listed is
            // kept once.
            HashSet<string> retList = base.getImagePathList();
            retList.Add(this.BgImagePath);

            return retList;
        }

        public override string getHtmlString()
        {
            string baseStyle = this.getBaseStyleString();

            baseStyle += string.Format("text-align: {0}; ", HttpUtility.HtmlEncode(getTextAlignString(this.TextAlign)));

            string textStyle = string.Empty;
            textStyle += string.Format("font-size: {0}; ", HttpUtility.HtmlEncode(getFontSizeString(this.LabelSize)));
            textStyle += string.Format("color: rgb({0},{1},{2}); ", this.LabelR, this.LabelG, this.LabelB);

            // The label is encoded once here and used as the content of either branch.
            string labelStr = HttpUtility.HtmlEncode(this.Label);
            // Only http, https and relative links become links; any other scheme, such as a
            // script URL, leaves the label as plain text.
            if (string.IsNullOrEmpty(this.Link) || !Regex.IsMatch(this.Link, @"^(https?:|[^:]*([/?#]|$))", RegexOptions.IgnoreCase))
            {
                // A blank Link, or one the pattern rejects, gives a span. The pattern takes
                // page.html, or a/b:c because its slash comes before the colon, but not mailto:x.
                labelStr = string.Format("<span style=\"{0}\">{1}</span>", textStyle, labelStr);
            }
            else
            {
                // The link is HTML-encoded for the attribute.
                labelStr = string.Format("<a href=\"{0}\" style=\"{1}\">{2}</a>", HttpUtility.HtmlEncode(this.Link), textStyle, labelStr);
            }

            return this.getCommonHtmlString(baseStyle, labelStr);
        }

        public override string getJsString()
        {
            // BgImagePath is used when Lib.Util.IsUserSelectedImage accepts it; otherwise BgImage
            // is used.
            string bg = Lib.Util.IsUserSelectedImage(this.BgImagePath) ? this.BgImagePath : this.BgImage;

            StringBuilder headJs = new StringBuilder();
            headJs.AppendLine(string.Format("var $target  = $('#{0}');", HttpUtility.JavaScriptStringEncode(getUniqueId())));
            // The image element is created only when the encoded name is non-empty, so its width
            // and height can be read in the onLoad handler; otherwise bgImage is null and no
            // background is set.
            headJs.AppendLine(string.Format("var bgImage  = {0} ? $('<img/>').prop('src', {0}) : null;", HttpUtility.JavaScriptStringEncode(bg, true)));
            headJs.AppendLine(string.Format("var bgRepeat = {0};", HttpUtility.JavaScriptStringEncode(this.BgRepeat, true)));
            string head = headJs.ToString();

            // On onLoad, BgRepeat becomes a background-size. stretch fills both sides, repeat-x
            // spans the full width at the image's own height, repeat-y spans the full height at
            // its own width, and any other value gives auto.
            string tail = @"
$(window).on('onLoad', function(){
    if (bgImage) {
        switch (bgRepeat) {
            case 'stretch':
                bgRepeat = '100% 100%';
                break;
            case 'repeat-x':
                bgRepeat = '100% ' + bgImage.prop('height') + 'px';
                break;
            case 'repeat-y':
                bgRepeat = bgImage.prop('width') + 'px 100%';
                break;
            default:
                bgRepeat = 'auto';
                break;
        }
        $target.css('background-image', 'url(' + bgImage.prop('src') + ')')
                .css('background-size', bgRepeat);
    }
});
";

            return head + tail;
        }
    }
}
