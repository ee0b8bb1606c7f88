/*
 * Holds the settings of a lamp part with four display states, OFF, ON1, ON2 and ALLON, each with
 * its own label text, font size, alignment, label color and background image, plus one or two data
 * channels that drive the state. getJsString turns these settings into browser script: a block of
 * var declarations holding encoded values, followed by a setProp function and jQuery window
 * handlers that pick a state from incoming channel data and restyle the part's element. When the
 * second channel has no type (On1Only), only ON1 and OFF are written out and a single value
 * decides the state. Clone and getImagePathList extend the base versions with the two channel
 * objects and the four state images.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DlDesigner.Lib;

namespace DlDesigner.Model.Parts
{
    /// <summary>
    /// ランプ部品のプロパティを表します。
    /// </summary>
    public class LampProperty : PartsPropertyBase
    {
        /// <summary>
        /// ON1状態のラベルを取得・設定します。
        /// </summary>
        public virtual String On1Label { get; set; }
        /// <summary>
        /// ON1状態のラベルの文字サイズを取得・設定します。
        /// </summary>
        public virtual Int32 On1LabelSize { get; set; }
        /// <summary>
        /// ON1状態のラベルの文字寄せを取得・設定します。
        /// </summary>
        public virtual String On1TextAlign { get; set; }
        /// <summary>
        /// ON1状態のラベルの文字色RGB値のRを取得・設定します。
        /// </summary>
        public virtual Int32 On1LabelR { get; set; }
        /// <summary>
        /// ON1状態のラベルの文字色RGB値のGを取得・設定します。
        /// </summary>
        public virtual Int32 On1LabelG { get; set; }
        /// <summary>
        /// ON1状態のラベルの文字色RGB値のBを取得・設定します。
        /// </summary>
        public virtual Int32 On1LabelB { get; set; }
        /// <summary>
        /// ON2状態のラベルを取得・設定します。
        /// </summary>
        public virtual String On2Label { get; set; }
        /// <summary>
        /// ON2状態のラベルの文字サイズを取得・設定します。
        /// </summary>
        public virtual Int32 On2LabelSize { get; set; }
        /// <summary>
        /// ON2状態のラベルの文字寄せを取得・設定します。
        /// </summary>
        public virtual String On2TextAlign { get; set; }
        /// <summary>
        /// ON2状態のラベルの文字色RGB値のRを取得・設定します。
        /// </summary>
        public virtual Int32 On2LabelR { get; set; }
        /// <summary>
        /// ON2状態のラベルの文字色RGB値のGを取得・設定します。
        /// </summary>
        public virtual Int32 On2LabelG { get; set; }
        /// <summary>
        /// ON2状態のラベルの文字色RGB値のBを取得・設定します。
        /// </summary>
        public virtual Int32 On2LabelB { get; set; }
        /// <summary>
        /// 全ON状態のラベルを取得・設定します。
        /// </summary>
        public virtual String AllOnLabel { get; set; }
        /// <summary>
        /// 全ON状態のラベルの文字サイズを取得・設定します。
        /// </summary>
        public virtual Int32 AllOnLabelSize { get; set; }
        /// <summary>
        /// 全ON状態のラベルの文字寄せを取得・設定します。
        /// </summary>
        public virtual String AllOnTextAlign { get; set; }
        /// <summary>
        /// 全ON状態のラベルの文字色RGB値のRを取得・設定します。
        /// </summary>
        public virtual Int32 AllOnLabelR { get; set; }
        /// <summary>
        /// 全ON状態のラベルの文字色RGB値のGを取得・設定します。
        /// </summary>
        public virtual Int32 AllOnLabelG { get; set; }
        /// <summary>
        /// 全ON状態のラベルの文字色RGB値のBを取得・設定します。
        /// </summary>
        public virtual Int32 AllOnLabelB { get; set; }
        /// <summary>
        /// OFF状態のラベルを取得・設定します。
        /// </summary>
        public virtual String OffLabel { get; set; }
        /// <summary>
        /// OFF状態のラベルの文字サイズを取得・設定します。
        /// </summary>
        public virtual Int32 OffLabelSize { get; set; }
        /// <summary>
        /// OFF状態のラベルの文字寄せを取得・設定します。
        /// </summary>
        public virtual String OffTextAlign { get; set; }
        /// <summary>
        /// OFF状態のラベルの文字色RGB値のRを取得・設定します。
        /// </summary>
        public virtual Int32 OffLabelR { get; set; }
        /// <summary>
        /// OFF状態のラベルの文字色RGB値のGを取得・設定します。
        /// </summary>
        public virtual Int32 OffLabelG { get; set; }
        /// <summary>
        /// OFF状態のラベルの文字色RGB値のBを取得・設定します。
        /// </summary>
        public virtual Int32 OffLabelB { get; set; }
        /// <summary>
        /// ON1状態に表示する背景イメージのファイル名を取得・設定します。
        /// </summary>
        public virtual String On1Image { get; set; }
        /// <summary>
        /// ON1状態に表示する背景イメージのファイルの絶対パスを取得・設定します。
        /// </summary>
        public virtual String On1ImagePath { get; set; }
        /// <summary>
        /// ON1状態に表示する背景イメージのファイル名（初期選択ファイル名）を取得・設定します。
        /// </summary>
        public virtual String On1ImageOrg { get; set; }
        /// <summary>
        /// ON1状態に表示する背景イメージのファイルの絶対パス（初期選択ファイル）を取得・設定します。
        /// </summary>
        public virtual String On1ImagePathOrg { get; set; }
        /// <summary>
        /// ON1状態のイメージの繰り返し指定を取得・設定します。
        /// </summary>
        public virtual String On1ImageRepeat { get; set; }
        /// <summary>
        /// ON2状態に表示する背景イメージのファイル名を取得・設定します。
        /// </summary>
        public virtual String On2Image { get; set; }
        /// <summary>
        /// ON2状態に表示する背景イメージのファイルの絶対パスを取得・設定します。
        /// </summary>
        public virtual String On2ImagePath { get; set; }
        /// <summary>
        /// ON2状態に表示する背景イメージのファイル名（初期選択ファイル名）を取得・設定します。
        /// </summary>
        public virtual String On2ImageOrg { get; set; }
        /// <summary>
        /// ON2状態に表示する背景イメージのファイルの絶対パス（初期選択ファイル）を取得・設定します。
        /// </summary>
        public virtual String On2ImagePathOrg { get; set; }
        /// <summary>
        /// ON2状態のイメージの繰り返し指定を取得・設定します。
        /// </summary>
        public virtual String On2ImageRepeat { get; set; }
        /// <summary>
        /// ALLON状態に表示する背景イメージのファイル名を取得・設定します。
        /// </summary>
        public virtual String AllOnImage { get; set; }
        /// <summary>
        /// ALLON状態に表示する背景イメージのファイルの絶対パスを取得・設定します。
        /// </summary>
        public virtual String AllOnImagePath { get; set; }
        /// <summary>
        /// ALLON状態に表示する背景イメージのファイル名（初期選択ファイル名）を取得・設定します。
        /// </summary>
        public virtual String AllOnImageOrg { get; set; }
        /// <summary>
        /// ALLON状態に表示する背景イメージのファイルの絶対パス（初期選択ファイル）を取得・設定します。
        /// </summary>
        public virtual String AllOnImagePathOrg { get; set; }
        /// <summary>
        /// ALLON状態のイメージの繰り返し指定を取得・設定します。
        /// </summary>
        public virtual String AllOnImageRepeat { get; set; }
        /// <summary>
        /// OFF状態に表示する背景イメージのファイル名を取得・設定します。
        /// </summary>
        public virtual String OffImage { get; set; }
        /// <summary>
        /// OFF状態に表示する背景イメージのファイルの絶対パスを取得・設定します。
        /// </summary>
        public virtual String OffImagePath { get; set; }
        /// <summary>
        /// OFF状態に表示する背景イメージのファイル名（初期選択ファイル名）を取得・設定します。
        /// </summary>
        public virtual String OffImageOrg { get; set; }
        /// <summary>
        /// OFF状態に表示する背景イメージのファイルの絶対パス（初期選択ファイル）を取得・設定します。
        /// </summary>
        public virtual String OffImagePathOrg { get; set; }
        /// <summary>
        /// OFF状態のイメージの繰り返し指定を取得・設定します。
        /// </summary>
        public virtual String OffImageRepeat { get; set; }
        /// <summary>
        /// ロード時の表示状態を取得・設定します。
        /// </summary>
        public virtual String DefaultDispMode { get; set; }
        /// <summary>
        /// ON状態１を取得するタイプと通信チャンネル番号を取得・設定します。
        /// </summary>
        public virtual DataIfProperty GetOn1TypCh { get; set; }
        /// <summary>
        /// ON状態２を取得するタイプと通信チャンネル番号を取得・設定します。
        /// </summary>
        public virtual DataIfProperty GetOn2TypCh { get; set; }
        /// <summary>
        /// ON状態２がロジックに存在しないことを表します。
        /// </summary>
        /// <returns>ON状態２がロジックに存在しないとき true、それ以外の場合は false。</returns>
        public bool On1Only
        {
            // True when the second channel's Type is null or empty. It reads GetOn2TypCh directly,
            // so that property must hold an object; the constructor sets one.
            get { return String.IsNullOrEmpty(this.GetOn2TypCh.Type); }
        }

        /// <summary>
        /// <see cref="DlDesigner.Model.Parts.LampProperty"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LampProperty()
        {
            // Both channel objects are created up front, so reads of Type and ChNo, such as
            // On1Only, work on a freshly made instance.
            this.GetOn1TypCh = new DataIfProperty();
            this.GetOn2TypCh = new DataIfProperty();
        }

        /// <summary>
        /// 部品のプロパティ内で指定しているイメージファイル名を配列にして返します。
        /// </summary>
        /// <returns>イメージファイル名を格納したHashSet。</returns>
        public override HashSet<String> getImagePathList()
        {
            // The base set comes first and the four state paths are added to it. Duplicates
            // collapse, so one image used for two states is listed once, and null paths share a
            // single null entry.
            HashSet<String> list = base.getImagePathList();
            list.Add(this.On1ImagePath);
            list.Add(this.On2ImagePath);
            list.Add(this.AllOnImagePath);
            list.Add(this.OffImagePath);
            return list;
        }

        /// <summary>
        /// プロパティをコピーした新しいインスタンスを作成します。
        /// </summary>
        /// <returns>コピーしたインスタンス。</returns>
        public override PartsPropertyBase Clone()
        {
            // The cast requires base.Clone to return a LampProperty, or an InvalidCastException is
            // thrown.
            LampProperty clone = (LampProperty)base.Clone();
            // The copy gets its own DataIfProperty objects from their Clone, instead of pointing
            // at the same channel objects as this instance.
            clone.GetOn1TypCh = this.GetOn1TypCh.Clone();
            clone.GetOn2TypCh = this.GetOn2TypCh.Clone();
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
            // Only the base style goes into the HTML. Label size, alignment and color are applied
            // later by the generated script, because they change with the state.
            return this.getCommonHtmlString(style, String.Empty);
        }

        /// <summary>
        /// フロントエンド処理用JavaScriptソースを取得します。
        /// </summary>
        /// <returns>ソース文字列。</returns>
        public override String getJsString()
        {
            // Each state's color becomes a CSS rgb() literal: R=255, G=128, B=0 gives
            // "rgb(255,128,0)". The numbers are written as they are, without clamping.
            String onRgbValue1 = String.Format("rgb({0},{1},{2})", this.On1LabelR, this.On1LabelG, this.On1LabelB);
            String onRgbValue2 = String.Format("rgb({0},{1},{2})", this.On2LabelR, this.On2LabelG, this.On2LabelB);
            String allOnRgbValue = String.Format("rgb({0},{1},{2})", this.AllOnLabelR, this.AllOnLabelG, this.AllOnLabelB);
            String offRgbValue = String.Format("rgb({0},{1},{2})", this.OffLabelR, this.OffLabelG, this.OffLabelB);
            // A user-selected image (non-empty and outside CONF_DIR) is referenced by its full
            // path; otherwise the bare file name in On1Image is used. The same rule applies to the
            // other three states below.
            String on1DefaultImg = (Util.IsUserSelectedImage(this.On1ImagePath) ? this.On1ImagePath : this.On1Image);
            String on2DefaultImg = (Util.IsUserSelectedImage(this.On2ImagePath) ? this.On2ImagePath : this.On2Image);
            String allOnDefaultImg = (Util.IsUserSelectedImage(this.AllOnImagePath) ? this.AllOnImagePath : this.AllOnImage);
            String offDefaultImg = (Util.IsUserSelectedImage(this.OffImagePath) ? this.OffImagePath : this.OffImage);

            // Every state value is written as a top-level var so the setProp function appended
            // later can read it by name.
            StringBuilder builder = new StringBuilder();
            // The id is encoded without added quotes because it sits inside the single-quoted
            // jQuery selector literal.
            builder.AppendLine(String.Format("var $target  = $('#{0}');", System.Web.HttpUtility.JavaScriptStringEncode(this.getUniqueId())));
            // With the second argument true, the label becomes a double-quoted JavaScript string
            // literal, so quotes or line breaks in it cannot end the statement.
            builder.AppendLine(String.Format("var onLabel      = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(this.On1Label, true)));
            // Size and alignment go through the base class's converters before encoding, so the
            // script receives CSS-ready text rather than the stored values.
            builder.AppendLine(String.Format("var onLabelSize  = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getFontSizeString(this.On1LabelSize), true)));
            builder.AppendLine(String.Format("var onTextAlign  = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getTextAlignString(this.On1TextAlign), true)));
            builder.AppendLine(String.Format("var onColor      = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(onRgbValue1, true)));
            builder.AppendLine(String.Format("var offLabel     = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(this.OffLabel, true)));
            builder.AppendLine(String.Format("var offLabelSize = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getFontSizeString(this.OffLabelSize), true)));
            builder.AppendLine(String.Format("var offTextAlign = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getTextAlignString(this.OffTextAlign), true)));
            builder.AppendLine(String.Format("var offColor     = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(offRgbValue, true)));
            // The same literal is used twice: an empty path is falsy in JavaScript and gives null,
            // which makes setProp clear the background. Otherwise a detached img element is made
            // whose src is the path; the repeat-x and repeat-y cases later read its width and
            // height.
            builder.AppendLine(String.Format("var onImage          = {0} ? $('<img/>').prop('src', {0}) : null;", System.Web.HttpUtility.JavaScriptStringEncode(on1DefaultImg, true)));
            builder.AppendLine(String.Format("var onImageRepeat    = {0};",                                       System.Web.HttpUtility.JavaScriptStringEncode(this.On1ImageRepeat, true)));
            builder.AppendLine(String.Format("var offImage         = {0} ? $('<img/>').prop('src', {0}) : null;", System.Web.HttpUtility.JavaScriptStringEncode(offDefaultImg, true)));
            builder.AppendLine(String.Format("var offImageRepeat   = {0};",                                       System.Web.HttpUtility.JavaScriptStringEncode(this.OffImageRepeat, true)));
            // defaultDispMode is compared with strings such as 'ON' in the onLoad handler, so the
            // stored text must match those words exactly.
            builder.AppendLine(String.Format("var defaultDispMode  = {0};",                                       System.Web.HttpUtility.JavaScriptStringEncode(this.DefaultDispMode, true)));
            builder.AppendLine(String.Format("var onType           = {0};",                                       System.Web.HttpUtility.JavaScriptStringEncode(this.GetOn1TypCh.Type, true)));
            // ChNo is written unquoted, so the script looks it up in data.ch_no by indexOf with
            // strict equality; it matches only entries of the same JavaScript type.
            builder.AppendLine(String.Format("var onChNo           = {0};",                                       this.GetOn1TypCh.ChNo));

            // The ON2 and ALLON variables are emitted only when a second channel type exists, and
            // only the two-channel script reads them.
            if (!this.On1Only)
            {
                // ON2が登録できない場合は、ON2とALLONは使わない
                builder.AppendLine(String.Format("var on2Label     = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(this.On2Label, true)));
                builder.AppendLine(String.Format("var on2LabelSize = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getFontSizeString(this.On2LabelSize), true)));
                builder.AppendLine(String.Format("var on2TextAlign = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getTextAlignString(this.On2TextAlign), true)));
                builder.AppendLine(String.Format("var on2Color     = {0};",       System.Web.HttpUtility.JavaScriptStringEncode(onRgbValue2, true)));
                builder.AppendLine(String.Format("var allOnLabel       = {0};",   System.Web.HttpUtility.JavaScriptStringEncode(this.AllOnLabel, true)));
                builder.AppendLine(String.Format("var allOnLabelSize   = {0};",   System.Web.HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getFontSizeString(this.AllOnLabelSize), true)));
                builder.AppendLine(String.Format("var allOnTextAlign   = {0};",   System.Web.HttpUtility.JavaScriptStringEncode(PartsPropertyBase.getTextAlignString(this.AllOnTextAlign), true)));
                builder.AppendLine(String.Format("var allOnColor       = {0};",   System.Web.HttpUtility.JavaScriptStringEncode(allOnRgbValue, true)));
                builder.AppendLine(String.Format("var on2Image         = {0} ? $('<img/>').prop('src', {0}) : null;",     System.Web.HttpUtility.JavaScriptStringEncode(on2DefaultImg, true)));
                builder.AppendLine(String.Format("var on2ImageRepeat   = {0};",                                           System.Web.HttpUtility.JavaScriptStringEncode(this.On2ImageRepeat, true)));
                builder.AppendLine(String.Format("var allOnImage       = {0} ? $('<img/>').prop('src', {0}) : null;",     System.Web.HttpUtility.JavaScriptStringEncode(allOnDefaultImg, true)));
                builder.AppendLine(String.Format("var allOnImageRepeat = {0};",                                           System.Web.HttpUtility.JavaScriptStringEncode(this.AllOnImageRepeat, true)));
                builder.AppendLine(String.Format("var on2Type  = {0};",           System.Web.HttpUtility.JavaScriptStringEncode(this.GetOn2TypCh.Type, true)));
                // on2ChNo is the second lookup key into data.ch_no, paired with the on2Type event
                // name.
                builder.AppendLine(String.Format("var on2ChNo  = {0};",           this.GetOn2TypCh.ChNo));
            }
            
            // The var block is taken as a string here and joined to the chosen function body at
            // the end.
            String defString = builder.ToString();

            String funcString;
            // On1Only picks the script; both versions build on the var block above.
            if (this.On1Only)
            {
                // Single-channel script. A value of 1 shows the ON1 settings, and anything else
                // shows OFF. When the channel number is not found, indexOf gives -1, ch_data[-1]
                // is undefined, and OFF is shown. The background size comes from the repeat
                // setting: stretch gives '100% 100%', repeat-x gives full width at the image's own
                // height, repeat-y gives the image's own width at full height, and any other value
                // gives 'auto'. On load, defaultDispMode 'ON' selects ON1 and every other value
                // selects OFF.
                funcString = @"
// セッター
var setProp = function(value){
    var prop = {};
    if (value == 1) {
        prop['text']        = onLabel;
        prop['fontSize']    = onLabelSize;
        prop['textAlign']   = onTextAlign;
        prop['color']       = onColor;
        prop['image']       = onImage;
        prop['repeat']      = onImageRepeat;
    } else {
        prop['text']        = offLabel;
        prop['fontSize']    = offLabelSize;
        prop['textAlign']   = offTextAlign;
        prop['color']       = offColor;
        prop['image']       = offImage;
        prop['repeat']      = offImageRepeat;
    }
    $target.text(prop['text'])
            .css('font-size', prop['fontSize'])
            .css('text-align', prop['textAlign'])
            .css('color', prop['color']);
    if (prop['image']) {
        switch (prop['repeat']) {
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
        }
        $target.css('background-image', 'url(' + prop['image'].prop('src') + ')')
                .css('background-size', prop['repeat']);
    } else {
        $target.css('background-image', '');
    }
};

// データ取得
$(window).on('onReadData_' + onType, function(e, data){
    setProp(data.ch_data[data.ch_no.indexOf(onChNo)]);
});

$(window).on('onLoad', function(){
    setProp(defaultDispMode == 'ON' ? 1 : 0);
});
";
            }
            else
            {
                // Two-channel lamp: each channel's last value is kept on the element with
                // data('switch1') and data('switch2'), so an update on one channel combines with
                // the stored value of the other. Both equal to 1 selects ALLON, then ON1, then
                // ON2, else OFF. The onLoad handler passes the channel values 1 and 0 that
                // defaultDispMode stands for.
                funcString = @"
// セッター
var setProp = function(value1, value2){
    var prop = {};
    if (value1 == 1 && value2 == 1) {
        prop['text']        = allOnLabel;
        prop['fontSize']    = allOnLabelSize;
        prop['textAlign']   = allOnTextAlign;
        prop['color']       = allOnColor;
        prop['image']       = allOnImage;
        prop['repeat']      = allOnImageRepeat;
    } else if (value1 == 1) {
        prop['text']        = onLabel;
        prop['fontSize']    = onLabelSize;
        prop['textAlign']   = onTextAlign;
        prop['color']       = onColor;
        prop['image']       = onImage;
        prop['repeat']      = onImageRepeat;
    } else if (value2 == 1) {
        prop['text']        = on2Label;
        prop['fontSize']    = on2LabelSize;
        prop['textAlign']   = on2TextAlign;
        prop['color']       = on2Color;
        prop['image']       = on2Image;
        prop['repeat']      = on2ImageRepeat;
    } else {
        prop['text']        = offLabel;
        prop['fontSize']    = offLabelSize;
        prop['textAlign']   = offTextAlign;
        prop['color']       = offColor;
        prop['image']       = offImage;
        prop['repeat']      = offImageRepeat;
    }
    $target.data('switch1', value1)
            .data('switch2', value2)
            .text(prop['text'])
            .css('font-size', prop['fontSize'])
            .css('text-align', prop['textAlign'])
            .css('color', prop['color']);
    if (prop['image']) {
        switch (prop['repeat']) {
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
        }
        $target.css('background-image', 'url(' + prop['image'].prop('src') + ')')
                .css('background-size', prop['repeat']);
    } else {
        $target.css('background-image', '');
    }
};

// データ取得
$(window).on('onReadData_' + onType, function(e, data){
    setProp(data.ch_data[data.ch_no.indexOf(onChNo)], $target.data('switch2'));
});
$(window).on('onReadData_' + on2Type, function(e, data){
    setProp($target.data('switch1'), data.ch_data[data.ch_no.indexOf(on2ChNo)]);
});

$(window).on('onLoad', function(){
    switch (defaultDispMode) {
        case 'ON':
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
    }
});
";
            }

            // The caller receives one script, the var definitions followed by the setter and event
            // handlers that read them.
            return defString + funcString;
        }
    }
}
