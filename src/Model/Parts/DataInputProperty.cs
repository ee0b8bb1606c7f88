/*
 * Describes a numeric input part and turns it into page markup plus a script. getHtmlString builds
 * the styled element with no inner text. getJsString emits variable declarations, then a fixed
 * script that shows DefaultValue and replaces the text when an onReadData_ event for the part's
 * channel arrives. On a tap, the script opens a number dialog and sends the accepted value out as
 * an onWriteData event. The limits, decimal places and the channel in SetValTypCh all flow into
 * that script.
 */
using System;
using System.Globalization;
using System.Text;
using System.Web;

namespace DlDesigner.Model.Parts
{
    [Serializable]
    public class DataInputProperty : PartsPropertyBase
    {
        /// <summary>
        /// Fallback bounds written into the script when LowerLimit or UpperLimit is blank or not a
        /// number.
        /// </summary>
        public const double LIMIT_MIN = -10000000000;
        public const double LIMIT_MAX = 10000000000;

        public virtual double DefaultValue{ get; set; }
        public virtual int ValueSize{ get; set; }		// 大きさ
        public virtual int ValueR{ get; set; }			// 色 R
        public virtual int ValueG{ get; set; }			// 色 G
        public virtual int ValueB{ get; set; }			// 色 B
        public virtual int UnderZero{ get; set; }		// 小数点以下桁数
        public virtual bool AddComma{ get; set; }		// 3桁毎にカンマを入れるか
        public virtual string ValueAlign{ get; set; }	// 整列
        public virtual string UpperLimit{ get; set; }	// 入力上限値
        public virtual string LowerLimit{ get; set; }	// 入力下限値
        public virtual bool Verify{ get; set; }			// 入力前に確認ダイアログを表示する
        /// <summary>
        /// Channel the value is read from and written to; getJsString emits its Type and ChNo as
        /// valType and valChNo.
        /// </summary>
        public virtual DataIfProperty SetValTypCh{ get; set; }

        public DataInputProperty()	// コンストラクタ
        {
            this.SetValTypCh = new DataIfProperty();
        }

        public override PartsPropertyBase Clone()
        {
            DataInputProperty retClone = (DataInputProperty)base.Clone();
            // Gives the clone its own channel setting from SetValTypCh.Clone() in place of
            // whatever base.Clone() left there, so edits to one part's channel do not reach the
            // other's.
            retClone.SetValTypCh = this.SetValTypCh.Clone();

            return retClone;
        }

        public override string getHtmlString()
        {
            string baseStyle = this.getBaseStyleString();

            baseStyle += string.Format("font-size: {0}; ", HttpUtility.HtmlEncode(getFontSizeString(this.ValueSize)));
            baseStyle += string.Format("color: rgb({0},{1},{2}); ", this.ValueR, this.ValueG, this.ValueB);
            baseStyle += string.Format("text-align: {0}; ", HttpUtility.HtmlEncode(getTextAlignString(this.ValueAlign)));

            // The inner content is empty because the shown text is filled in by setProp in the
            // script from getJsString.
            return this.getCommonHtmlString(baseStyle, string.Empty);
        }

        public override string getJsString()
        {
            StringBuilder headJs = new StringBuilder();
            // The id is escaped for a JavaScript string so it stays inside the quoted selector.
            headJs.AppendLine(string.Format("var $target  = $('#{0}');", HttpUtility.JavaScriptStringEncode(getUniqueId())));
            // Numbers are written with the invariant culture, so a culture whose decimal separator
            // is a comma still emits valid script such as 1.5.
            headJs.AppendLine(string.Format(CultureInfo.InvariantCulture, "var defaultValue = {0};", this.DefaultValue));
            headJs.AppendLine(string.Format("var underZero    = {0};", this.UnderZero));
            headJs.AppendLine(string.Format("var addComma     = {0};", this.AddComma ? 1 : 0));
            // The limit text is read with the current culture, as it was checked when typed. An
            // empty limit, or one that is not a number, becomes LIMIT_MAX, so the emitted script
            // always holds a number and the null check in checkMethod never fires for a blank field.
            headJs.AppendLine(string.Format(CultureInfo.InvariantCulture, "var upperLimit   = {0};", double.TryParse(this.UpperLimit, out double upperLimit) ? upperLimit : LIMIT_MAX));
            headJs.AppendLine(string.Format(CultureInfo.InvariantCulture, "var lowerLimit   = {0};", double.TryParse(this.LowerLimit, out double lowerLimit) ? lowerLimit : LIMIT_MIN));
            headJs.AppendLine(string.Format("var verify   = {0};", this.Verify ? 1 : 0));
            // The true argument wraps the encoded type in double quotes, so valType is a string
            // literal that names the onReadData_ event.
            headJs.AppendLine(string.Format("var valType  = {0};", HttpUtility.JavaScriptStringEncode(this.SetValTypCh.Type, true)));
            headJs.AppendLine(string.Format("var valChNo  = {0};", this.SetValTypCh.ChNo));
            headJs.AppendLine(string.Format("var chEnable;"));
            string head = headJs.ToString();

            // The tail is a format string, so every script brace is doubled; {0} to {4} take the
            // resource messages listed after it, and {3} is inserted without quotes, unlike the
            // others. With pointer events, a tap counts only when pointerup lands on the element
            // id recorded at pointerdown; otherwise a plain click is used. When dl30_dev_id is 2
            // and the last read chEnable is 0, an alert replaces the dialog. The dialog starts
            // from the shown text with commas removed. checkMethod returns an error message or ''.
            // confirmMethod asks first only when verify is 1.
            string tail = string.Format(@"
// セッター
var setProp = function(value){{
    $target.text(formatValue(value, underZero, addComma));
}};

// データ取得
$(window).on('onReadData_' + valType, function(e, data){{
    if( dl30_dev_id == 2 ){{
        chEnable = data.ch_enable[data.ch_no.indexOf(valChNo)];
    }}
    setProp(data.ch_real[data.ch_no.indexOf(valChNo)]);
}});

var OnPointerdown = function(e){{
    targetId = e.target.id;
}};

var OnClickProc = function(){{
    if(BtnSelecter != null) return;
    // 各種チェック
    var checkMethod = function(){{
        var value = $('#message [name=number]').val();
        // ・数値チェック
        if (!$.isNumeric(value)) {{
            return '{0}';
        }}
        // ・上限チェック
        if (upperLimit !== null && value > upperLimit) {{
            return '{1}';
        }}
        // ・下限チェック
        if (lowerLimit !== null && value < lowerLimit) {{
            return '{2}';
        }}
        return '';
    }};

    var commitMethod = function(){{
        var value = $('#message [name=number]').val();
        // 出力
        $(window).trigger('onWriteData', [valType, valChNo, value]);
    }};

    var confirmMethod = function(){{
        var value = $('#message [name=number]').val();
        var text = formatValue(value, underZero, addComma);
        if (verify) {{
            $('#message').data('confirm')({3}, commitMethod);
        }}else{{
            commitMethod();
        }}
    }}
    if( dl30_dev_id == 2 ){{
        if( chEnable == 0 ){{
            $('#message').data('alert')('{4}');
        }}
        else{{
            $('#message').data('number')($target.text().replace(/,/g, ''), underZero, checkMethod, confirmMethod);
        }}
    }}
    else{{
        $('#message').data('number')($target.text().replace(/,/g, ''), underZero, checkMethod, confirmMethod);
    }}
}};

var OnPointerup = function(e){{
	if(e.target.id == targetId){{
		OnClickProc();
	}}
	targetId = null;
}};

var OnClick = function(){{
    OnClickProc();
}};

if( (window.PointerEvent) || (window.navigator.pointerEnabled) ){{
    $target.bind('pointerdown', OnPointerdown);
    $target.bind('pointerup', OnPointerup);
}}
else{{
	$target.bind('click', OnClick);
}}

setProp(defaultValue);
", Properties.Resources.JavascriptMsg_InvalidValue, Properties.Resources.JavascriptMsg_UpperLimitError, Properties.Resources.JavascriptMsg_LowerLimitError, string.Format(Properties.Resources.JavascriptMsg_Verify, "text"), Properties.Resources.JavascriptMsg_CanNotOperate);

            // The declarations must come first, since the fixed tail uses every variable they
            // define.
            return head + tail;
        }
    }
}
