/*
 * Holds the settings of a lamp button part that shows one of four states (On1, On2, AllOn, Off),
 * each with its own label text, font size, alignment, RGB colour, image and image fit, and turns
 * them into page markup and a jQuery script. The constructor creates the four channel settings,
 * which the rest of the class reads without null checks, and Clone replaces them with copies so a
 * clone never shares them with its source. getJsString first emits the settings as JavaScript
 * variables, then appends one of two scripts chosen by On1Only: a single-channel on/off button, or
 * a two-channel button whose shown state combines both channels. The scripts read and write device
 * data only through window events named onReadData_ plus a type, onWriteData and onLoad.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DlDesigner.Lib;
using DlDesigner.Properties;
using System.Web;

namespace DlDesigner.Model.Parts
{
    /// <summary>
    /// ランプボタンパーツのプロパティ情報
    /// </summary>
    public class LampButtonProperty : PartsPropertyBase
    {
        /// <summary>
        /// On1ラベル
        /// </summary>
        public virtual string On1Label { get; set; }

        /// <summary>
        /// On1ラベルサイズ
        /// </summary>
        public virtual int On1LabelSize { get; set; }

        /// <summary>
        /// On1ラベル水平位置揃え
        /// </summary>
        public virtual string On1TextAlign { get; set; }

        /// <summary>
        /// On1ラベル色（R値）
        /// </summary>
        public virtual int On1LabelR { get; set; }

        /// <summary>
        /// On1ラベル色（G値）
        /// </summary>
        public virtual int On1LabelG { get; set; }

        /// <summary>
        /// On1ラベル色（B値）
        /// </summary>
        public virtual int On1LabelB { get; set; }

        /// <summary>
        /// On2ラベル
        /// </summary>
        public virtual string On2Label { get; set; }

        /// <summary>
        /// On2ラベルサイズ
        /// </summary>
        public virtual int On2LabelSize { get; set; }

        /// <summary>
        /// On2ラベル水平位置揃え
        /// </summary>
        public virtual string On2TextAlign { get; set; }

        /// <summary>
        /// On2ラベル色（R値）
        /// </summary>
        public virtual int On2LabelR { get; set; }

        /// <summary>
        /// On2ラベル色（G値）
        /// </summary>
        public virtual int On2LabelG { get; set; }

        /// <summary>
        /// On2ラベル色（B値）
        /// </summary>
        public virtual int On2LabelB { get; set; }

        /// <summary>
        /// AllOnラベル
        /// </summary>
        public virtual string AllOnLabel { get; set; }

        /// <summary>
        /// AllOnラベルサイズ
        /// </summary>
        public virtual int AllOnLabelSize { get; set; }

        /// <summary>
        /// AllOnラベル水平位置揃え
        /// </summary>
        public virtual string AllOnTextAlign { get; set; }

        /// <summary>
        /// AllOnラベル色（R値）
        /// </summary>
        public virtual int AllOnLabelR { get; set; }

        /// <summary>
        /// AllOnラベル色（G値）
        /// </summary>
        public virtual int AllOnLabelG { get; set; }

        /// <summary>
        /// AllOnラベル色（B値）
        /// </summary>
        public virtual int AllOnLabelB { get; set; }

        /// <summary>
        /// Offラベル
        /// </summary>
        public virtual string OffLabel { get; set; }

        /// <summary>
        /// Offラベルサイズ
        /// </summary>
        public virtual int OffLabelSize { get; set; }

        /// <summary>
        /// Offラベル水平位置揃え
        /// </summary>
        public virtual string OffTextAlign { get; set; }

        /// <summary>
        /// Offラベル色（R値）
        /// </summary>
        public virtual int OffLabelR { get; set; }

        /// <summary>
        /// Offラベル色（G値）
        /// </summary>
        public virtual int OffLabelG { get; set; }

        /// <summary>
        /// Offラベル色（B値）
        /// </summary>
        public virtual int OffLabelB { get; set; }

        /// <summary>
        /// On1イメージ
        /// </summary>
        public virtual string On1Image { get; set; }

        /// <summary>
        /// On1イメージパス
        /// </summary>
        public virtual string On1ImagePath { get; set; }

        /// <summary>
        /// On1イメージ
        /// </summary>
        public virtual string On1ImageOrg { get; set; }

        /// <summary>
        /// On1イメージパス
        /// </summary>
        public virtual string On1ImagePathOrg { get; set; }

        /// <summary>
        /// On1繰り返し貼り付け
        /// </summary>
        public virtual string On1ImageRepeat { get; set; }

        /// <summary>
        /// On2イメージ
        /// </summary>
        public virtual string On2Image { get; set; }

        /// <summary>
        /// On2イメージパス
        /// </summary>
        public virtual string On2ImagePath { get; set; }

        /// <summary>
        /// On2イメージ
        /// </summary>
        public virtual string On2ImageOrg { get; set; }

        /// <summary>
        /// On2イメージパス
        /// </summary>
        public virtual string On2ImagePathOrg { get; set; }

        /// <summary>
        /// On2繰り返し貼り付け
        /// </summary>
        public virtual string On2ImageRepeat { get; set; }

        /// <summary>
        /// AllOnイメージ
        /// </summary>
        public virtual string AllOnImage { get; set; }
        /// <summary>
        /// AllOnイメージパス
        /// </summary>
        public virtual string AllOnImagePath { get; set; }

        /// <summary>
        /// AllOnイメージ
        /// </summary>
        public virtual string AllOnImageOrg { get; set; }

        /// <summary>
        /// AllOnイメージパス
        /// </summary>
        public virtual string AllOnImagePathOrg { get; set; }

        /// <summary>
        /// AllOn繰り返し貼り付け
        /// </summary>
        public virtual string AllOnImageRepeat { get; set; }

        /// <summary>
        /// Offイメージ
        /// </summary>
        public virtual string OffImage { get; set; }
        /// <summary>
        /// Offイメージパス
        /// </summary>
        public virtual string OffImagePath { get; set; }

        /// <summary>
        /// Offイメージ
        /// </summary>
        public virtual string OffImageOrg { get; set; }

        /// <summary>
        /// Offイメージパス
        /// </summary>
        public virtual string OffImagePathOrg { get; set; }

        /// <summary>
        /// Off繰り返し貼り付け
        /// </summary>
        public virtual string OffImageRepeat { get; set; }

        /// <summary>
        /// 確認ダイアログ
        /// </summary>
        public virtual bool Verify { get; set; }

        /// <summary>
        /// 初期表示モード
        /// </summary>
        public virtual string DefaultDispMode { get; set; }

        /// <summary>
        /// モード
        /// </summary>
        public virtual string ModeOn1 { get; set; }

        /// <summary>
        /// 動作設定
        /// </summary>
        public virtual string ModeOn2 { get; set; }

        #region デバイス読み書き設定

        /// <summary>
        /// On1読込設定
        /// </summary>
        public virtual DataIfProperty GetOn1TypCh { get; set; }

        /// <summary>
        /// On2読込設定
        /// </summary>
        public virtual DataIfProperty GetOn2TypCh { get; set; }

        /// <summary>
        /// On1書込設定
        /// </summary>
        public virtual DataIfProperty SetOn1TypCh { get; set; }

        /// <summary>
        /// On2書込設定
        /// </summary>
        public virtual DataIfProperty SetOn2TypCh { get; set; }

        #endregion

        /// <summary>
        /// Decides which of the two scripts getJsString emits and whether the On2 and AllOn
        /// variables are written at all. An empty or null On2 read type means the button follows
        /// channel 1 only. The On2 write setting is not consulted here.
        /// </summary>
        public bool On1Only
        {
            // Reads GetOn2TypCh without a null check, so it relies on the constructor having set
            // it; assigning null to that property would make this getter throw.
            get
            {
                // On2データIDが指定されていない場合はtrue, されている場合はfalse
                return string.IsNullOrEmpty(GetOn2TypCh.Type);
            }
        }


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LampButtonProperty()
        {
            // 読込設定
            GetOn1TypCh = new DataIfProperty();
            // Both On2 objects are created even for a single-channel button, because On1Only and
            // Clone dereference them unconditionally.
            GetOn2TypCh = new DataIfProperty();
            // 書込設定
            SetOn1TypCh = new DataIfProperty();
            // Clone calls Clone on all four channel settings with no null check, so each of them
            // must stay non-null for the lifetime of the object.
            SetOn2TypCh = new DataIfProperty();
        }
        #endregion

        #region メソッド

        /// <summary>
        /// プロパティに登録されているパス情報を取得する
        /// </summary>
        /// <returns>パス文字列の一覧</returns>
        public override HashSet<string> getImagePathList()
        {
            // Starts from the set built by the base class so that its image paths are kept.
            // Because it is a HashSet, a path shared by several states appears only once.
            HashSet<string> imageList = base.getImagePathList();
            // Only the user path fields are added, not the default image names or the Org fields.
            // A null path is added as a null entry, since HashSet<string> accepts null.
            imageList.Add(this.On1ImagePath);
            imageList.Add(this.On2ImagePath);
            imageList.Add(this.AllOnImagePath);
            imageList.Add(this.OffImagePath);
            // Returns the same set object the base call produced, with the four paths added to it.
            return imageList;
        }

        /// <summary>
        /// クローンを作る
        /// </summary>
        public override PartsPropertyBase Clone()
        {
            // The base copy must already be a LampButtonProperty, or this cast throws
            // InvalidCastException. Whatever channel objects it holds are replaced below with
            // fresh clones, so that editing the copy's channel settings cannot change this part.
            LampButtonProperty prop = (LampButtonProperty)base.Clone();
            // On1読込設定
            prop.GetOn1TypCh = GetOn1TypCh.Clone();
            // On2読込設定
            prop.GetOn2TypCh = GetOn2TypCh.Clone();
            // On1書込設定
            prop.SetOn1TypCh = SetOn1TypCh.Clone();
            // On2書込設定
            prop.SetOn2TypCh = SetOn2TypCh.Clone();

            return prop;
        }

        /// <summary>
        /// The markup comes only from the base helpers, with the common style and no extra content.
        /// All state-specific look is applied later by the script's setProp, on onLoad and on read
        /// events.
        /// </summary>
        public override string getHtmlString()
        {
            // 共通スタイル文字列
            string styleString = getBaseStyleString();

            // 基本Html文字列を返す
            return getCommonHtmlString(styleString, string.Empty);
        }
        /// <summary>
        /// Builds the script in two parts: a block of var declarations holding every setting,
        /// followed by the state logic that reads them. Colours are flattened to CSS strings; for
        /// example, On1 R=255, G=128, B=0 gives "rgb(255,128,0)". For each state, the user-chosen
        /// path wins over the default image only when Util.IsUserSelectedImage accepts it.
        /// </summary>
        public override string getJsString()
        {
            // OnLabel
            string onColor = string.Format("rgb({0},{1},{2})", On1LabelR, On1LabelG, On1LabelB);

            // On2Label
            string on2Color = string.Format("rgb({0},{1},{2})", On2LabelR, On2LabelG, On2LabelB);

            // AllOnLabel
            string allOnColor = string.Format("rgb({0},{1},{2})", AllOnLabelR, AllOnLabelG, AllOnLabelB);

            // OffLabel
            string offColor = string.Format("rgb({0},{1},{2})", OffLabelR, OffLabelG, OffLabelB);

            // On1Image
            string onImage = Util.IsUserSelectedImage(this.On1ImagePath)
                ? this.On1ImagePath : this.On1Image;

            // On2Image
            string on2Image = Util.IsUserSelectedImage(this.On2ImagePath)
                ? this.On2ImagePath : this.On2Image;

            // AllOnImage
            string allOnImage = Util.IsUserSelectedImage(this.AllOnImagePath)
                ? this.AllOnImagePath : this.AllOnImage;

            // OffImage
            string offImage = Util.IsUserSelectedImage(this.OffImagePath)
                ? this.OffImagePath : this.OffImage;


            // 本処理
            StringBuilder baseJsString = new StringBuilder();

            // ボタン本体
            baseJsString.AppendLine(string.Format("var $target  = $('#{0}');", HttpUtility.JavaScriptStringEncode(this.getUniqueId())));
            // JavaScriptStringEncode with true escapes quotes and backslashes and wraps the value
            // in double quotes, and a null or empty label becomes "", so the generated line stays
            // valid JavaScript. The unique id above is encoded without quotes because it sits
            // inside the selector literal.
            baseJsString.AppendLine(string.Format("var onLabel      = {0};", HttpUtility.JavaScriptStringEncode(On1Label, true)));
            // Font size and alignment go through the base helpers first and are then quoted like
            // the label, so the script receives them as strings to pass to css().
            baseJsString.AppendLine(string.Format("var onLabelSize  = {0};", HttpUtility.JavaScriptStringEncode(getFontSizeString(this.On1LabelSize), true)));
            baseJsString.AppendLine(string.Format("var onTextAlign  = {0};", HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getTextAlignString(this.On1TextAlign), true)));
            // The colour built above is emitted as a quoted string such as "rgb(255,128,0)", ready
            // for css('color').
            baseJsString.AppendLine(string.Format("var onColor      = {0};", HttpUtility.JavaScriptStringEncode(onColor, true)));
            // Off settings are emitted for both scripts, because Off is the fallback state in each
            // setProp.
            baseJsString.AppendLine(string.Format("var offLabel     = {0};", HttpUtility.JavaScriptStringEncode(OffLabel, true)));
            baseJsString.AppendLine(string.Format("var offLabelSize = {0};", HttpUtility.JavaScriptStringEncode(getFontSizeString(this.OffLabelSize), true)));
            baseJsString.AppendLine(string.Format("var offTextAlign = {0};", HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getTextAlignString(this.OffTextAlign), true)));
            baseJsString.AppendLine(string.Format("var offColor     = {0};", HttpUtility.JavaScriptStringEncode(offColor, true)));
            // The same encoded path is pasted twice, once as the test and once as the img src. An
            // empty path becomes "", which is falsy, so onImage is null and setProp clears
            // background-image instead of loading an image.
            baseJsString.AppendLine(string.Format("var onImage          = {0} ? $('<img/>').prop('src', {0}) : null;", HttpUtility.JavaScriptStringEncode(onImage, true)));
            // The repeat value is kept as text. setProp maps stretch to '100% 100%', repeat-x to
            // '100% ' plus the image height in px, and repeat-y to the width in px plus ' 100%';
            // any other value, including "", maps to auto. For example, repeat-x with a 40 px high
            // image gives '100% 40px'.
            baseJsString.AppendLine(string.Format("var onImageRepeat    = {0};", HttpUtility.JavaScriptStringEncode(this.On1ImageRepeat, true)));
            baseJsString.AppendLine(string.Format("var offImage         = {0} ? $('<img/>').prop('src', {0}) : null;", HttpUtility.JavaScriptStringEncode(offImage, true)));
            baseJsString.AppendLine(string.Format("var offImageRepeat   = {0};", HttpUtility.JavaScriptStringEncode(this.OffImageRepeat, true)));
            // Emitted as the number 1 or 0 so that the script can test it directly with if
            // (verify).
            baseJsString.AppendLine(string.Format("var verify           = {0};", Verify ? 1 : 0));
            // On load, the single-channel script passes 1 for ON and 0 otherwise to setProp. The
            // two-channel script maps ON1, ON2 and ALLON to their channel values 1 and 0 and
            // treats anything else as Off.
            baseJsString.AppendLine(string.Format("var defaultDispMode  = {0};", HttpUtility.JavaScriptStringEncode(this.DefaultDispMode, true)));
            // ModeOn1 becomes the script variable mode. The single-channel script acts on ON, OFF,
            // ALT and MOM and registers no click or mouse handler for any other value.
            baseJsString.AppendLine(string.Format("var mode             = {0};", HttpUtility.JavaScriptStringEncode(this.ModeOn1, true)));
            // デバイス読込設定
            baseJsString.AppendLine(string.Format("var onType           = {0};", HttpUtility.JavaScriptStringEncode(GetOn1TypCh.Type, true)));
            // Channel numbers are inserted unquoted, so the script gets a number literal. The read
            // handlers pass it to indexOf on data.ch_no, which compares with strict equality.
            baseJsString.AppendLine(string.Format("var onChNo           = {0};", GetOn1TypCh.ChNo));
            // デバイス書込設定
            baseJsString.AppendLine(string.Format("var setOnType        = {0};", HttpUtility.JavaScriptStringEncode(SetOn1TypCh.Type, true)));
            // The single-channel script writes through onType and onChNo. setOnType and setOnChNo
            // are used only by the two-channel click handler.
            baseJsString.AppendLine(string.Format("var setOnChNo        = {0};", SetOn1TypCh.ChNo));

            // The On2 and AllOn variables are declared only for a two-channel button. The
            // single-channel script never references them, so omitting them changes nothing in
            // that script.
            if (On1Only == false)
            {
                // On2ボタン本体
                baseJsString.AppendLine(string.Format("var on2Label     = {0};", HttpUtility.JavaScriptStringEncode(On2Label, true)));
                // Encoded in the same way as the On1 size, so an out-of-range or unset value still
                // yields a quoted string.
                baseJsString.AppendLine(string.Format("var on2LabelSize = {0};", HttpUtility.JavaScriptStringEncode(getFontSizeString(this.On2LabelSize), true)));
                baseJsString.AppendLine(string.Format("var on2TextAlign = {0};", HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getTextAlignString(this.On2TextAlign), true)));
                // Built from On2LabelR, G and B in the same rgb() form as onColor.
                baseJsString.AppendLine(string.Format("var on2Color     = {0};", HttpUtility.JavaScriptStringEncode(on2Color, true)));
                // AllOnボタン本体
                baseJsString.AppendLine(string.Format("var allOnLabel       = {0};", HttpUtility.JavaScriptStringEncode(AllOnLabel, true)));
                // AllOn settings are shown only when both channels read 1.
                baseJsString.AppendLine(string.Format("var allOnLabelSize   = {0};", HttpUtility.JavaScriptStringEncode(getFontSizeString(this.AllOnLabelSize), true)));
                baseJsString.AppendLine(string.Format("var allOnTextAlign   = {0};", HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getTextAlignString(this.AllOnTextAlign), true)));
                baseJsString.AppendLine(string.Format("var allOnColor       = {0};", HttpUtility.JavaScriptStringEncode(allOnColor, true)));
                // As with onImage, an empty On2 or AllOn path leaves the variable null, and
                // setProp then removes the background image.
                baseJsString.AppendLine(string.Format("var on2Image         = {0} ? $('<img/>').prop('src', {0}) : null;", HttpUtility.JavaScriptStringEncode(on2Image, true)));
                baseJsString.AppendLine(string.Format("var on2ImageRepeat   = {0};", HttpUtility.JavaScriptStringEncode(this.On2ImageRepeat, true)));
                // Uses the AllOn path only when Util.IsUserSelectedImage accepted AllOnImagePath,
                // and the default AllOnImage otherwise.
                baseJsString.AppendLine(string.Format("var allOnImage       = {0} ? $('<img/>').prop('src', {0}) : null;", HttpUtility.JavaScriptStringEncode(allOnImage, true)));
                baseJsString.AppendLine(string.Format("var allOnImageRepeat = {0};", HttpUtility.JavaScriptStringEncode(this.AllOnImageRepeat, true)));
                // On2のモード
                baseJsString.AppendLine(string.Format("var modeOn2      = {0};", HttpUtility.JavaScriptStringEncode(this.ModeOn2, true)));
                // On2デバイス読込設定
                baseJsString.AppendLine(string.Format("var on2Type      = {0};", HttpUtility.JavaScriptStringEncode(GetOn2TypCh.Type, true)));
                // on2Type names the second onReadData_ event the two-channel script listens on,
                // and on2ChNo selects the entry within its ch_data.
                baseJsString.AppendLine(string.Format("var on2ChNo      = {0};", GetOn2TypCh.ChNo));
                // On2デバイス書込設定
                baseJsString.AppendLine(string.Format("var setOn2Type   = {0};", HttpUtility.JavaScriptStringEncode(SetOn2TypCh.Type, true)));
                // setOn2Type and setOn2ChNo receive the second write, which is sent 100 ms after
                // the first.
                baseJsString.AppendLine(string.Format("var setOn2ChNo   = {0};", SetOn2TypCh.ChNo));
            }

            // Holds the state logic. For two channels, setProp(value1, value2) picks AllOn when
            // both values are 1, then On1, then On2, and otherwise Off. It stores both values in
            // data switch1 and switch2 so that each read handler can keep the other channel's last
            // value. A click with neither mode set to ON or OFF cycles Off, On1, AllOn, On2 and
            // back to Off. A fixed ON or OFF mode pins that channel and toggles the other. value1
            // is written first and value2 follows after a 100 ms timeout. The confirm text
            // receives the expression value1 + ',' + value2.
            string dispModeJsString;
            // In the single-channel script, setProp(value) shows On only when value == 1; anything
            // else shows Off. A read event whose channel is missing from ch_no gives indexOf -1
            // and undefined data, and therefore Off. ALT writes OFF when the stored switch is 1
            // and ON otherwise, while ON and OFF always write their own value. MOM writes ON on
            // mousedown and OFF on mouseup or mouseleave, with isMouseDown keeping a leave without
            // a prior press from writing. When dl30_dev_id is 2 and chEnable is 0, the
            // can't-operate alert is shown instead. That text is pasted inside single quotes
            // without encoding. Slots {1} and {2} receive the Verify message formatted with the
            // expression text value. Clicks do not redraw the button; only read events and onLoad
            // do.
            if (On1Only)
            {
                // セッター
                dispModeJsString = string.Format(@"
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
    setProp(data.ch_data[data.ch_no.indexOf(onChNo)]);
}});

// マウスイベント登録
var isMouseDown = false;
if (mode == 'ON' || mode == 'OFF' || mode == 'ALT') {{
    // クリックイベント
    $target.click(function(){{
        var value;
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
    }});
}} else if (mode == 'MOM') {{
    // マウスダウンイベントを登録
    $target.mousedown(function(){{
        // マウスダウン状態を保持
        isMouseDown = true;

        if( dl30_dev_id == 2 && chEnable == 0 ){{
            $('#message').data('alert')('{3}');

            // 操作できない場合はマウスダウン状態を解除
            isMouseDown = false;
        }} else {{
            // 出力
            //var value = $target.data('switch') == 1 ? 'OFF' : 'ON';
            var value = 'ON';
            $(window).trigger('onWriteData', [onType, onChNo, value]);
        }}
    }});

    // マウスアップイベントを登録
    //（マウスダウン中にマウスカーソルが部品外に移動する場合はmouseleaveを検知してmouseupイベント扱いにする）
    $target.on('mouseup mouseleave', function(){{
        if (!isMouseDown) {{
            return;
        }}

        // マウスダウン状態を解除
        isMouseDown = false;

        if( dl30_dev_id == 2 && chEnable == 0 ){{
            $('#message').data('alert')('{4}');
        }} else {{
            // 出力
            //var value = $target.data('switch') == 1 ? 'ON' : 'OFF';
            var value = 'OFF';
            $(window).trigger('onWriteData', [onType, onChNo, value]);
        }}
    }});
}}

$(window).on('onLoad', function(){{
    setProp(defaultDispMode == 'ON' ? 1 : 0);
}});
", Resources.JavascriptMsg_CanNotOperate, string.Format(Resources.JavascriptMsg_Verify, "value"), string.Format(Resources.JavascriptMsg_Verify, "value"), Resources.JavascriptMsg_CanNotOperate, Resources.JavascriptMsg_CanNotOperate);
            }
            else
            {
                // セッター
                dispModeJsString = string.Format(@"
// セッター
var setProp = function(value1, value2){{
    var prop = {{}};
    if (value1 == 1 && value2 == 1) {{
        prop['text']        = allOnLabel;
        prop['fontSize']    = allOnLabelSize;
        prop['textAlign']   = allOnTextAlign;
        prop['color']       = allOnColor;
        prop['image']       = allOnImage;
        prop['repeat']      = allOnImageRepeat;
    }} else if (value1 == 1) {{
        prop['text']        = onLabel;
        prop['fontSize']    = onLabelSize;
        prop['textAlign']   = onTextAlign;
        prop['color']       = onColor;
        prop['image']       = onImage;
        prop['repeat']      = onImageRepeat;
    }} else if (value2 == 1) {{
        prop['text']        = on2Label;
        prop['fontSize']    = on2LabelSize;
        prop['textAlign']   = on2TextAlign;
        prop['color']       = on2Color;
        prop['image']       = on2Image;
        prop['repeat']      = on2ImageRepeat;
    }} else {{
        prop['text']        = offLabel;
        prop['fontSize']    = offLabelSize;
        prop['textAlign']   = offTextAlign;
        prop['color']       = offColor;
        prop['image']       = offImage;
        prop['repeat']      = offImageRepeat;
    }}
    $target.data('switch1', value1)
            .data('switch2', value2)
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
    setProp(data.ch_data[data.ch_no.indexOf(onChNo)], $target.data('switch2'));
}});
$(window).on('onReadData_' + on2Type, function(e, data){{
    setProp($target.data('switch1'), data.ch_data[data.ch_no.indexOf(on2ChNo)]);
}});

// クリックイベント
$target.click(function(){{
    var value1, value2;
    if ((mode == 'ON' || mode == 'OFF') && (modeOn2 == 'ON' || modeOn2 == 'OFF')) {{
        value1 = mode;
        value2 = modeOn2;
    }} else if (mode == 'ON' || mode == 'OFF') {{
        value1 = mode;
        if ($target.data('switch2') == 1) {{
            value2 = 'OFF';
        }} else {{
            value2 = 'ON';
        }}
    }} else if (modeOn2 == 'ON' || modeOn2 == 'OFF') {{
        value2 = modeOn2;
        if ($target.data('switch1') == 1) {{
            value1 = 'OFF';
        }} else {{
            value1 = 'ON';
        }}
    }} else if ($target.data('switch1') == 1 && $target.data('switch2') == 1) {{
        // AllOn ⇒ On2
        value1 = 'OFF';
        value2 = 'ON';
    }} else if ($target.data('switch1') == 1) {{
        // On1 ⇒ AllOn
        value1 = 'ON';
        value2 = 'ON';
    }} else if ($target.data('switch2') == 1) {{
        // On2 ⇒ Off
        value1 = 'OFF';
        value2 = 'OFF';
    }} else {{
        // Off ⇒ On1
        value1 = 'ON';
        value2 = 'OFF';
    }}
    var commitMethod = function(){{
        //setProp(value1, value2);
        // 出力(On1)
        $(window).trigger('onWriteData', [setOnType, setOnChNo, value1]);
        // 出力(On2) ※少し待つ
        setTimeout(function(){{
            $(window).trigger('onWriteData', [setOn2Type, setOn2ChNo, value2]);
        }}, 100);
    }};
    if (verify) {{
        $('#message').data('confirm')({0}, commitMethod);
    }}else{{
        commitMethod();
    }}
}});

$(window).on('onLoad', function(){{
    switch (defaultDispMode) {{
        case 'ON1':
            setProp(1, 0);
            break;
        case 'ON2':
            setProp(0, 1);
            break;
        case 'ALLON':
            setProp(1, 1);
            break;
        default:
            setProp(0, 0);
            break;
    }}
}});
", string.Format(Resources.JavascriptMsg_Verify, "value1 + ',' + value2"));
            }
            // The var block must come first in the same script, because setProp and the event
            // handlers are closures over those names. dispModeJsString declares only its own
            // helpers and flags, not the settings.
            return baseJsString.ToString() + dispModeJsString;
        }
        #endregion
    }
}
