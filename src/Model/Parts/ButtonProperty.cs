/*
 * Describes a button part that keeps separate label, size, alignment, colour and image settings
 * for its on and off states, plus the channel it writes to. getHtmlString emits only the
 * positioned, styled container from the base class. getJsString emits variable declarations
 * followed by a script that fills that container by state, follows channel data and raises write
 * events. Clone also copies the channel reference, so copies are edited independently.
 */
using DlDesigner.Lib;
using DlDesigner.Properties;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace DlDesigner.Model.Parts
{
    /// <summary>
    /// ボタン部品プロパティ
    /// </summary>
    public class ButtonProperty : PartsPropertyBase
    {
        #region フィールド
        /// <summary>
        /// ON時表示文字列
        /// </summary>
        public virtual string OnLabel { get; set; }
        /// <summary>
        /// ON時表示文字列サイズ(1～7)
        /// </summary>
        public virtual int OnLabelSize { get; set; }
        /// <summary>
        /// ON時表示文字列水平配置
        /// </summary>
        public virtual string OnTextAlign { get; set; }
        /// <summary>
        /// ON時文字列色R
        /// </summary>
        public virtual int OnLabelR { get; set; }
        /// <summary>
        /// ON時文字列色G
        /// </summary>
        public virtual int OnLabelG { get; set; }
        /// <summary>
        /// ON時文字列色B
        /// </summary>
        public virtual int OnLabelB { get; set; }
        /// <summary>
        /// OFF時表示文字列
        /// </summary>
        public virtual string OffLabel { get; set; }
        /// <summary>
        /// OFF時表示文字列サイズ(1～7)
        /// </summary>
        public virtual int OffLabelSize { get; set; }
        /// <summary>
        /// OFF時表示文字列水平配置
        /// </summary>
        public virtual string OffTextAlign { get; set; }
        /// <summary>
        /// OFF時文字列色R
        /// </summary>
        public virtual int OffLabelR { get; set; }
        /// <summary>
        /// OFF時文字列色G
        /// </summary>
        public virtual int OffLabelG { get; set; }
        /// <summary>
        /// OFF時文字列色B
        /// </summary>
        public virtual int OffLabelB { get; set; }
        /// <summary>
        /// ON時画像
        /// </summary>
        public virtual string OnImage { get; set; }
        /// <summary>
        /// ON時画像パス
        /// </summary>
        public virtual string OnImagePath { get; set; }
        /// <summary>
        /// ON時オリジナル画像
        /// </summary>
        public virtual string OnImageOrg { get; set; }
        /// <summary>
        /// ON時オリジナル画像パス
        /// </summary>
        public virtual string OnImagePathOrg { get; set; }
        /// <summary>
        /// ON時画像繰り返し
        /// </summary>
        public virtual string OnImageRepeat { get; set; }
        /// <summary>
        /// OFF時画像
        /// </summary>
        public virtual string OffImage { get; set; }
        /// <summary>
        /// OFF時画像パス
        /// </summary>
        public virtual string OffImagePath { get; set; }
        /// <summary>
        /// OFF時オリジナル画像
        /// </summary>
        public virtual string OffImageOrg { get; set; }
        /// <summary>
        /// OFF時オリジナル画像パス
        /// </summary>
        public virtual string OffImagePathOrg { get; set; }
        /// <summary>
        /// OFF時画像繰り返し
        /// </summary>
        public virtual string OffImageRepeat { get; set; }
        /// <summary>
        /// 確認メッセージ有無
        /// </summary>
        public virtual bool Verify { get; set; }
        /// <summary>
        /// 初期表示
        /// </summary>
        public virtual string DefaultDispMode { get; set; }
        /// <summary>
        /// ボタンモード
        /// </summary>
        public virtual string Mode { get; set; }
        /// <summary>
        /// 状態書込み先
        /// </summary>
        public virtual DataIfProperty SetOnTypCh { get; set; }
        #endregion フィールド

        /// <summary>
        /// A new button gets an empty channel reference (Type null, ChNo 0), because Clone and
        /// getJsString read SetOnTypCh without a null check.
        /// </summary>
        public ButtonProperty()
            : base()
        {
            SetOnTypCh = new DataIfProperty();
        }

        /// <summary>
        /// 部品が扱う画像の一覧を取得
        /// </summary>
        /// <returns>画像の一覧</returns>
        public override HashSet<string> getImagePathList()
        {
            // The base list is empty, and the set drops duplicates, so on and off images sharing
            // one path are listed once; a null path is added as a null entry.
            HashSet<string> pathList = base.getImagePathList();
            pathList.Add(OnImagePath);
            pathList.Add(OffImagePath);
            return pathList;
        }

        /// <summary>
        /// base.Clone is a MemberwiseClone, so it returns a ButtonProperty and the cast holds;
        /// cloning SetOnTypCh keeps channel edits on the copy from reaching the original.
        /// </summary>
        public override PartsPropertyBase Clone()
        {
            ButtonProperty p = (ButtonProperty)base.Clone();
            p.SetOnTypCh = this.SetOnTypCh.Clone();
            return p;
        }

        /// <summary>
        /// The container gets only the base box style and no inner text; label, font, colour and
        /// background image are applied later by the script's setProp.
        /// </summary>
        public override string getHtmlString()
        {
            string style = getBaseStyleString();
            return getCommonHtmlString(style, string.Empty);
        }

        public override string getJsString()
        {
            string onColor = string.Format("rgb({0},{1},{2})", OnLabelR, OnLabelG, OnLabelB);
            string offColor = string.Format("rgb({0},{1},{2})", OffLabelR, OffLabelG, OffLabelB);
            // 画像パスの取得
            string onImage = Util.IsUserSelectedImage(this.OnImagePath) ? OnImagePath : OnImage;
            string offImage = Util.IsUserSelectedImage(this.OffImagePath) ? OffImagePath : OffImage;

            // Each setting becomes a JS variable ahead of the body. JavaScriptStringEncode with
            // true wraps text in double quotes and escapes it, and turns null or empty into "", so
            // a null OffLabel shows as empty text; numbers and flags are written bare.
            StringBuilder vars = new StringBuilder();
            vars.AppendLine(string.Format("var $target  = $('#{0}');", HttpUtility.JavaScriptStringEncode(getUniqueId())));
            vars.AppendLine(string.Format("var onLabel      = {0};", HttpUtility.JavaScriptStringEncode(OnLabel, true)));
            vars.AppendLine(string.Format("var onLabelSize  = {0};", HttpUtility.JavaScriptStringEncode(getFontSizeString(OnLabelSize), true)));
            vars.AppendLine(string.Format("var onTextAlign  = {0};", HttpUtility.JavaScriptStringEncode(getTextAlignString(OnTextAlign), true)));
            vars.AppendLine(string.Format("var onColor      = {0};", HttpUtility.JavaScriptStringEncode(onColor, true)));
            vars.AppendLine(string.Format("var offLabel     = {0};", HttpUtility.JavaScriptStringEncode(OffLabel, true)));
            vars.AppendLine(string.Format("var offLabelSize = {0};", HttpUtility.JavaScriptStringEncode(getFontSizeString(OffLabelSize), true)));
            vars.AppendLine(string.Format("var offTextAlign = {0};", HttpUtility.JavaScriptStringEncode(getTextAlignString(OffTextAlign), true)));
            vars.AppendLine(string.Format("var offColor     = {0};", HttpUtility.JavaScriptStringEncode(offColor, true)));
            // The encoded path is used twice, as the test and as the src. An empty path gives
            // null, and setProp then clears the background. A set path gives an img element, whose
            // width and height setProp reads for repeat-x and repeat-y.
            vars.AppendLine(string.Format("var onImage          = {0} ? $('<img/>').prop('src', {0}) : null;", HttpUtility.JavaScriptStringEncode(onImage, true)));
            // setProp turns this into background-size: "stretch" gives "100% 100%", "repeat-x"
            // gives full width by the image's pixel height, "repeat-y" gives the image's pixel
            // width by full height, and anything else gives "auto".
            vars.AppendLine(string.Format("var onImageRepeat    = {0};", HttpUtility.JavaScriptStringEncode(OnImageRepeat, true)));
            vars.AppendLine(string.Format("var offImage         = {0} ? $('<img/>').prop('src', {0}) : null;", HttpUtility.JavaScriptStringEncode(offImage, true)));
            vars.AppendLine(string.Format("var offImageRepeat   = {0};", HttpUtility.JavaScriptStringEncode(OffImageRepeat, true)));
            vars.AppendLine(string.Format("var verify           = {0};", Verify ? 1 : 0));
            vars.AppendLine(string.Format("var defaultDispMode  = {0};", HttpUtility.JavaScriptStringEncode(DefaultDispMode, true)));
            // The mode picks the event wiring. "ON" and "OFF" write that value on each tap, and
            // "ALT" writes OFF when the shown state is 1 and ON otherwise. "MOM" writes ON on
            // press and OFF on release, and any other value binds no handler.
            vars.AppendLine(string.Format("var mode             = {0};", HttpUtility.JavaScriptStringEncode(Mode, true)));
            // The read listener subscribes to 'onReadData_' plus this type, e.g. Type "IN" gives
            // 'onReadData_IN', and the state shown is ch_data at the index of onChNo in ch_no.
            vars.AppendLine(string.Format("var onType           = {0};", HttpUtility.JavaScriptStringEncode(SetOnTypCh.Type, true)));
            vars.AppendLine(string.Format("var onChNo           = {0};", SetOnTypCh.ChNo));
            // chEnable is filled only when dl30_dev_id is 2, from ch_enable at the channel's
            // index. Before the first read it is undefined, and undefined == 0 is false, so the
            // can-not-operate checks do not block taps or presses until data arrives.
            vars.AppendLine(string.Format("var chEnable;"));

            // The body goes through string.Format, so every literal script brace is doubled, and a
            // single brace added later would make Format throw. {0}, {3} and {4} receive the
            // can-not-operate message inside single quotes. {1} and {2} receive the verify message
            // formatted with the text value, placed unquoted in OnClickProc, where value is the
            // local holding 'ON' or 'OFF'.
            string body = string.Format(@"
// セッター
var setProp = function(value){{
    var prop = {{}};
    if (value == 1) {{
        prop['text']        = onLabel;
        prop['fontSize']    = onLabelSize;
        prop['textAlign']   = onTextAlign;
        prop['color']       = onColor;
        prop['image']       = onImage;
        prop['repeat']      = onImageRepeat;
    }} else {{
        prop['text']        = offLabel;
        prop['fontSize']    = offLabelSize;
        prop['textAlign']   = offTextAlign;
        prop['color']       = offColor;
        prop['image']       = offImage;
        prop['repeat']      = offImageRepeat;
    }}
    $target.data('switch', value)
            .text(prop['text'])
            .css('font-size', prop['fontSize'])
            .css('text-align', prop['textAlign'])
            .css('color', prop['color']);
    if (prop['image']) {{
        switch (prop['repeat']) {{
            case 'stretch':
                prop['repeat'] = '100% 100%';
                break;
            case 'repeat-x':
                prop['repeat'] = '100% ' + prop['image'].prop('height') + 'px';
                break;
            case 'repeat-y':
                prop['repeat'] = prop['image'].prop('width') + 'px 100%';
                break;
            default:
                prop['repeat'] = 'auto';
                break;
        }}
        $target.css('background-image', 'url(' + prop['image'].prop('src') + ')')
                .css('background-size', prop['repeat']);
    }} else {{
        $target.css('background-image', '');
    }}
}};

// データ取得
$(window).on('onReadData_' + onType, function(e, data){{
    if( dl30_dev_id == 2 ){{
        chEnable = data.ch_enable[data.ch_no.indexOf(onChNo)];
    }}
    setProp(data.ch_data[data.ch_no.indexOf(onChNo)]);
}});

var OnPointerdown = function(e){{
    targetId = e.target.id;
}};

// クリック処理
var OnClickProc = function(){{
    var value;
    if(BtnSelecter != null) return;
    if (mode == 'ON' || mode == 'OFF') {{
        value = mode;
    }} else if (mode == 'ALT' && $target.data('switch') == 1) {{
        value = 'OFF';
    }} else {{
        value = 'ON';
    }}
    var commitMethod = function(){{
        //setProp(value);
        // 出力
        $(window).trigger('onWriteData', [onType, onChNo, value]);
    }};
    if( dl30_dev_id == 2 ){{
        if( chEnable == 0 ){{
            $('#message').data('alert')('{0}');
        }}
        else if (verify) {{
            $('#message').data('confirm')({1}, commitMethod);
        }}else{{
            commitMethod();
        }}
    }}
    else{{
        if (verify) {{
            $('#message').data('confirm')({2}, commitMethod);
        }}else{{
            commitMethod();
        }}
    }}
}};

var OnPointerup = function(e){{
	// ポインターダウン時と同じアイテムの場合はクリックと判定
	if(e.target.id == targetId){{
		OnClickProc();
	}}
	targetId = null;
}};

var OnClick = function(){{
    OnClickProc();
}};

var OnMousedown = function(){{
    if(BtnSelecter == null){{
        BtnSelecter = $target.selector;
    }}
    else if(BtnSelecter != $target.selector){{
        return;
    }}
    // マウスダウン状態を保持
    isMouseDown = true;

    if( dl30_dev_id == 2 && chEnable == 0 ){{
        $('#message').data('alert')('{3}');

        // 操作できない場合はマウスダウン状態とボタンの選択を解除
        isMouseDown = false;
        BtnSelecter = null;
    }} else {{
        // 出力
        //var value = $target.data('switch') == 1 ? 'OFF' : 'ON';
        var value = 'ON';
        $(window).trigger('onWriteData', [onType, onChNo, value]);
    }}
}};

var OnMouseupMouseleave = function(){{
    if(BtnSelecter != $target.selector){{
        return;
    }}
    if (!isMouseDown) {{
        return;
    }}

    isMouseDown = false;

    if( dl30_dev_id == 2 && chEnable == 0 ){{
        $('#message').data('alert')('{4}');
    }} else {{
        // 出力
        //var value = $target.data('switch') == 1 ? 'ON' : 'OFF';
        var value = 'OFF';
        $(window).trigger('onWriteData', [onType, onChNo, value]);
    }}
    BtnSelecter = null;
}};
var OnTouchStart = function(ev){{
	OnMousedown();
	ev.preventDefault();
}}
var OnTouchEndCancel = function(ev){{
	OnMouseupMouseleave();
	ev.preventDefault();
}}

var isMouseDown = false;
if (mode == 'ON' || mode == 'OFF' || mode == 'ALT') {{
	if( (window.PointerEvent) || (window.navigator.pointerEnabled) ){{
        $target.bind('pointerdown', OnPointerdown);
        $target.bind('pointerup', OnPointerup);
    }}
    else {{
        $target.bind('click', OnClick);
    }}
}} else if (mode == 'MOM') {{
    if( (window.PointerEvent) || (window.navigator.pointerEnabled) ){{
        $target.bind('pointerdown', OnMousedown);
        $target.bind('pointerup pointerleave', OnMouseupMouseleave);
    }}
    else{{
        $target.bind('touchstart', OnTouchStart);
        $target.bind('touchend touchcancel', OnTouchEndCancel);
        $target.bind('mousedown', OnMousedown);
        $target.bind('mouseup mouseleave', OnMouseupMouseleave);
    }}
}}

$(window).on('onLoad', function(){{
    setProp(defaultDispMode == 'ON' ? 1 : 0);
}});
"
                , Resources.JavascriptMsg_CanNotOperate
                , string.Format(Resources.JavascriptMsg_Verify, "value")
                , string.Format(Resources.JavascriptMsg_Verify, "value")
                , Resources.JavascriptMsg_CanNotOperate
                , Resources.JavascriptMsg_CanNotOperate);
            // With pointer events, a tap counts only when pointerup hits the element id stored at
            // pointerdown; otherwise click is used. A tap writes nothing while BtnSelecter holds a
            // pressed button. For MOM, a press claims BtnSelecter when it is empty and writes ON.
            // A release or leave writes OFF only for the claiming button after its press, then
            // frees BtnSelecter. With dl30_dev_id 2 and chEnable 0, an alert replaces the write.
            return vars.ToString() + body;
        }
    }
}
