/*
 * Holds the settings shared by parts (type, id, instance number, layer, size, position, rotation,
 * background and border) and builds each part's HTML and script. The XmlInclude attributes let the
 * XML serializer handle the nine listed derived types through this base type. The key derived from
 * Id and Type becomes the div's class and, with the instance number, its id. Instances of this
 * exact class draw plain shapes chosen by Id, while derived parts override getHtmlString,
 * getJsString, Clone and getImagePathList.
 */
using DlDesigner.Lib;
using DlDesigner.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Web;
using System.Xml.Serialization;

namespace DlDesigner.Model
{
    /// <summary>
    /// 部品プロパティ基底クラス
    /// </summary>
    [XmlInclude(typeof(Parts.LabelProperty))]
    [XmlInclude(typeof(Parts.ButtonProperty))]
    [XmlInclude(typeof(Parts.LampProperty))]
    [XmlInclude(typeof(Parts.LampButtonProperty))]
    [XmlInclude(typeof(Parts.DataDispProperty))]
    [XmlInclude(typeof(Parts.DataInputProperty))]
    [XmlInclude(typeof(Parts.HeaderDispProperty))]
    [XmlInclude(typeof(Parts.RegionDispProperty))]
    [XmlInclude(typeof(Parts.GaugeProperty))]
    public class PartsPropertyBase
    {
        /// <summary>
        /// 部品の種類
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 部品ID
        /// </summary>
        public virtual string Id { get; set; }
        /// <summary>
        /// 表示上の種類名称
        /// </summary>
        public virtual string TypeName { get { return GlobalConstant.TYPE_NAME_STRING(key, Type); } }
        /// <summary>
        /// インスタンスNo.
        /// </summary>
        public virtual int InstanceNo { get; set; }
        /// <summary>
        /// レイヤーNo
        /// </summary>
        public virtual int LayerNo { get; set; }
        /// <summary>
        /// 部品名
        /// </summary>
        public virtual string Name { get { return TypeName + "_" + string.Format("{0:000}", this.InstanceNo); } }
        /// <summary>
        /// 幅
        /// </summary>
        public virtual int Width { get; set; }
        /// <summary>
        /// 高さ
        /// </summary>
        public virtual int Height { get; set; }
        /// <summary>
        /// X位置
        /// </summary>
        public virtual int Xpos { get; set; }
        /// <summary>
        /// Y位置
        /// </summary>
        public virtual int Ypos { get; set; }
        /// <summary>
        /// 回転角度
        /// </summary>
        public virtual int Rotate { get; set; }
        /// <summary>
        /// 背景色R
        /// </summary>
        public virtual int BgR { get; set; }
        /// <summary>
        /// 背景色G
        /// </summary>
        public virtual int BgG { get; set; }
        /// <summary>
        /// 背景色B
        /// </summary>
        public virtual int BgB { get; set; }
        /// <summary>
        /// 背景色透過指定[true:透過指定、false:不透過指定]
        /// </summary>
        public virtual bool BgTransparent { get; set; }
        /// <summary>
        /// 外枠
        /// </summary>
        public virtual int Border { get; set; }
        /// <summary>
        /// 外枠色R
        /// </summary>
        public virtual int BdR { get; set; }
        /// <summary>
        /// 外枠色G
        /// </summary>
        public virtual int BdG { get; set; }
        /// <summary>
        /// 外枠色B
        /// </summary>
        public virtual int BdB { get; set; }
        /// <summary>
        /// 外枠色透過指定[true:透過指定、false:不透過指定]
        /// </summary>
        public virtual bool BdTransparent { get; set; }

        /// <summary>
        /// 図形部品か
        /// </summary>
        public bool isGraphic => (Type.Equals("Graphic") && !GetType().IsSubclassOf(typeof(PartsPropertyBase)));
        /// <summary>
        /// 取扱い分類キー
        /// </summary>
        public string key
        {
            get
            {
                // When Id is set, it is the key, except that a part of this exact class with Type
                // "Graphic" and an Id starting with "Delta" (e.g. "Delta2") keys as "Delta", so
                // all three triangles share one class. Derived types never count as graphic, and
                // Type must be non-null whenever Id is set. With no Id, Type is the key.
                if (!string.IsNullOrEmpty(Id))
                {
                    return ((isGraphic) && Id.StartsWith("Delta")) ? "Delta" : Id;
                }
                return Type;
            }
        }

        /// <summary>
        /// ユニークキー
        /// </summary>
        /// <returns>部品IDとインスタンスNoの組合せ</returns>
        public string getUniqueId()
        {
            // Pads the number to three digits: key "Circle" with InstanceNo 7 gives "Circle_007",
            // and 1234 gives "Circle_1234".
            return key + "_" + string.Format("{0:000}", this.InstanceNo);
        }

        /// <summary>
        /// 部品が扱う画像の一覧を取得
        /// </summary>
        /// <returns>画像の一覧</returns>
        public virtual HashSet<string> getImagePathList()
        {
            // Shapes drawn by this class use no images; derived parts add their own paths.
            return new HashSet<string>();
        }

        public virtual PartsPropertyBase Clone()
        {
            // A shallow copy: strings and numbers are copied, but derived classes with mutable
            // reference members must clone those themselves, as the button and data display parts
            // do.
            return (PartsPropertyBase)this.MemberwiseClone();
        }

        /// <summary>
        /// 表示用のHTMLタグ生成
        /// </summary>
        /// <returns>表示用のHTMLタグ</returns>
        public virtual string getHtmlString()
        {
            // Id picks the shape drawer, and Rectangle and Circle share one. Any other Id, null
            // included, returns an empty string, so no markup is produced.
            switch (Id)
            {
                case "Delta1":
                    return DELTA1_getHtmlString();
                case "Delta2":
                    return DELTA2_getHtmlString();
                case "Delta3":
                    return DELTA3_getHtmlString();
                case "Straight":
                    return STRAIGHT_getHtmlString();
                case "Rectangle":
                case "Circle":
                    return GRAPHIC_getHtmlString();
                default:
                    return string.Empty;
            }
        }

        protected string getBaseStyleString()
        {
            string result;
            result = string.Empty;
            // サイズ
            result += string.Format("width: {0}px; ", Width - (Border + 8) * 2);   // 設定値 - (外枠 + 左右パディング) * 2
            result += string.Format("height: {0}px; ", Height - Border * 2);      // 設定値 - 外枠 * 2
            // ラベル高さ
            result += string.Format("line-height: {0}px; ", Height - Border * 2); // 文字を上下中央に配置
            // 外枠（はみ出した場合に見えなくする）
            result += "overflow: hidden;";
            // パディング（領域の拡大を「8」で統一）
            result += string.Format("padding-left: {0}px; ", 8);                     // 指示値 ※枠外に表示されないように「8」を入れておく
            result += string.Format("padding-right: {0}px; ", 8);                    // 同上
            // 背景色
            result += string.Format("background-color: {0}; ", this.BgTransparent ? "transparent" : string.Format("rgb({0},{1},{2})", this.BgR, this.BgG, this.BgB));
            // 外枠
            result += string.Format("border: {0}px solid {1}; ", this.Border, this.BdTransparent ? "transparent" : string.Format("rgb({0},{1},{2})", this.BdR, this.BdG, this.BdB));
            return result;
        }

        private string GRAPHIC_getHtmlString()
        {
            string style = getBaseStyleString();
            // 円
            if (this.Id.Equals("Circle"))
            {
                // A 50% radius rounds the box into a circle, or an ellipse when Width and Height
                // differ.
                style += "border-radius: 50%; ";
            }
            // 回転
            style += string.Format("transform: rotate({0}deg); ", Rotate);
            // For 90 degrees the origin sits at (Height/2, Height/2), and for 270 degrees at
            // (Width/2, Width/2). In both cases the turned box spans Height wide by Width tall
            // from the same left and top. For example, Width 100 and Height 20 at 90 degrees give
            // origin 10px 10px, and the box covers 20 by 100. Other angles turn about the CSS
            // default centre.
            if (Rotate == 90) style += string.Format("transform-origin: {0}px {0}px; ", Height / 2);
            else if (Rotate == 270) style += string.Format("transform-origin: {0}px {0}px; ", Width / 2);
            return getCommonHtmlString(style, string.Empty);
        }

        private string STRAIGHT_getHtmlString()
        {
            string style = string.Empty;
            // サイズ
            style += string.Format("width: {0}px; ", Width);
            style += string.Format("height: {0}px; ", Height);
            // The canvas attributes set its drawing surface to Width by Height pixels. The part's
            // line script draws on it, using Border as the line width.
            string value = string.Format("<canvas width=\"{0}\" height=\"{1}\"></canvas>", Width, Height);
            return getCommonHtmlString(style, value);
        }

        private string DELTA1_getHtmlString()
        {
            // Draws an upward isosceles triangle from borders in the background colour, ignoring
            // BgTransparent. Width 100 and Height 60 give 50px transparent sides and a 60px
            // coloured bottom edge, and an odd Width loses 1px to integer division.
            string style = string.Empty;
            // △上
            style += "border-top: 0; ";
            style += string.Format("border-right: {0}px solid transparent; ", Width / 2);
            style += string.Format("border-bottom: {0}px solid {1}; ", Height, string.Format("rgb({0},{1},{2})", this.BgR, this.BgG, this.BgB));
            style += string.Format("border-left: {0}px solid transparent; ", Width / 2);
            // 回転
            style += string.Format("transform: rotate({0}deg); ", Rotate);
            if (Rotate == 90) style += string.Format("transform-origin: {0}px {0}px; ", Height / 2);
            else if (Rotate == 270) style += string.Format("transform-origin: {0}px {0}px; ", Width / 2);
            return getCommonHtmlString(style, string.Empty);
        }

        private string DELTA2_getHtmlString()
        {
            string style = string.Empty;
            // ▷右
            style += string.Format("border-top: {0}px solid transparent; ", Height / 2);
            // Halved borders with the bottom and left ones coloured form the right-angled triangle
            // with its right angle at the bottom left, as the designer draws it.
            style += string.Format("border-right: {0}px solid transparent; ", Width / 2);
            // Every border is halved, so the shape still spans Width by Height, e.g. 100 by 60
            // gives 50px sides and 30px top and bottom.
            style += string.Format("border-bottom: {0}px solid {1}; ", Height / 2, string.Format("rgb({0},{1},{2})", this.BgR, this.BgG, this.BgB));
            style += string.Format("border-left: {0}px solid {1}; ", Width / 2, string.Format("rgb({0},{1},{2})", this.BgR, this.BgG, this.BgB));
            // 回転
            style += string.Format("transform: rotate({0}deg); ", Rotate);
            if (Rotate == 90) style += string.Format("transform-origin: {0}px {0}px; ", Height / 2);
            else if (Rotate == 270) style += string.Format("transform-origin: {0}px {0}px; ", Width / 2);
            return getCommonHtmlString(style, string.Empty);
        }

        private string DELTA3_getHtmlString()
        {
            string style = string.Empty;
            // ◁左
            style += string.Format("border-top: {0}px solid transparent; ", Height / 2);
            // The coloured right and bottom borders form the right-angled triangle with its right
            // angle at the bottom right, as the designer draws it.
            style += string.Format("border-right: {0}px solid {1}; ", Width / 2, string.Format("rgb({0},{1},{2})", this.BgR, this.BgG, this.BgB));
            // As in DELTA2, halved borders keep the footprint at Width by Height, but here the
            // right and bottom borders carry the colour.
            style += string.Format("border-bottom: {0}px solid {1}; ", Height / 2, string.Format("rgb({0},{1},{2})", this.BgR, this.BgG, this.BgB));
            style += string.Format("border-left: {0}px solid transparent; ", Width / 2);
            // 回転
            style += string.Format("transform: rotate({0}deg); ", Rotate);
            if (Rotate == 90) style += string.Format("transform-origin: {0}px {0}px; ", Height / 2);
            else if (Rotate == 270) style += string.Format("transform-origin: {0}px {0}px; ", Width / 2);
            return getCommonHtmlString(style, string.Empty);
        }

        public virtual string getJsString()
        {
            // Only the straight line needs a script; every other Id returns an empty string.
            switch (Id)
            {
                case "Straight":
                    return STRAIGHT_getJsString();
                default:
                    return string.Empty;
            }
        }

        private string STRAIGHT_getJsString()
        {
            // The line colour comes from the border colour, and BdTransparent is not applied.
            string bdColor = string.Format("rgb({0},{1},{2})", BdR, BdG, BdB);
            StringBuilder vars = new StringBuilder();
            // The selector targets the canvas inside the part's div, which STRAIGHT_getHtmlString
            // created.
            vars.AppendLine(string.Format("var $target  = $('#{0} canvas');", HttpUtility.JavaScriptStringEncode(getUniqueId())));
            vars.AppendLine(string.Format("var rotate   = {0};", Rotate));
            vars.AppendLine(string.Format("var border   = {0};", Border));
            vars.AppendLine(string.Format("var bdColor  = {0};", HttpUtility.JavaScriptStringEncode(bdColor, true)));

            // The script draws one line per rotation. At 0 degrees, or any unlisted angle such as
            // 30, the line runs along the top; at 180 it runs along the bottom, at 90 the left
            // edge and at 270 the right edge. Each edge line is inset by border / 2, so the whole
            // stroke stays on the canvas. 45 and 225 run from top-left to bottom-right, and 135
            // and 315 from top-right to bottom-left.
            string body = @"
var ctx = $target.get(0).getContext('2d');
ctx.lineWidth = border;
ctx.strokeStyle = bdColor;
ctx.beginPath();
switch (rotate) {
    case 45:
    case 225:
        ctx.moveTo(0, 0);
        ctx.lineTo($target.width(), $target.height());
        break;
    case 90:
        ctx.moveTo(border / 2, 0);
        ctx.lineTo(border / 2, $target.height());
        break;
    case 135:
    case 315:
        ctx.moveTo($target.width(), 0);
        ctx.lineTo(0, $target.height());
        break;
    case 180:
        ctx.moveTo(0, $target.height() - border / 2);
        ctx.lineTo($target.width(), $target.height() - border / 2);
        break;
    case 270:
        ctx.moveTo($target.width() - border / 2, 0);
        ctx.lineTo($target.width() - border / 2, $target.height());
        break;
    case 0:
    default:
        ctx.moveTo(0, border / 2);
        ctx.lineTo($target.width(), border / 2);
        break;
}
ctx.stroke();
";
            return vars.ToString() + body;
        }

        /// <summary>
        /// 共通部分のHTMLタグ生成
        /// </summary>
        /// <param name="style">特有のスタイル</param>
        /// <param name="value">表示する値（主にラベル）</param>
        /// <returns></returns>
        protected string getCommonHtmlString(string style, string value)
        {
            // key and the unique id are HTML-encoded. style follows left and top inside the same
            // attribute, and value becomes the div's content; both are inserted as given.
            return string.Format("<div class=\"parts_box {0}\" id=\"{1}\" style=\"left:{2}px; top:{3}px; {4}\">{5}</div>"
                , HttpUtility.HtmlEncode(this.key)
                , HttpUtility.HtmlEncode(this.getUniqueId())
                , this.Xpos
                , this.Ypos
                , style
                , value);
        }

        /// <summary>
        /// 水平方向の取得（1=右,2=左,3=中央）
        /// </summary>
        /// <param name="textAlignValue">水平方向位置指定</param>
        /// <returns>水平方向の文字列</returns>
        public static string getTextAlignString(string textAlignValue)
        {
            string result;
            // Any text other than "1", "2" or "3", a CSS word or null included, is returned
            // unchanged.
            switch (textAlignValue)
            {
                case "1":
                    result = "right";
                    break;
                case "2":
                    result = "left";
                    break;
                case "3":
                    result = "center";
                    break;
                default:
                    result = textAlignValue;
                    break;
            }
            return result;
        }

        /// <summary>
        /// フォントサイズの取得（Pxのみ）
        /// </summary>
        /// <param name="fontSizeNumber">指定値（1～7）</param>
        /// <returns>フォントサイズ(Px)</returns>
        public static int getFontSize(int fontSizeNumber)
        {
            int result;
            // Steps 1 to 7 rise from 10px to 48px, and any other number, 0 or negative included,
            // gets 16px, the same as step 3.
            switch (fontSizeNumber)
            {
                case 1:
                    result = 10;
                    break;
                case 2:
                    result = 13;
                    break;
                case 3:
                    result = 16;
                    break;
                case 4:
                    result = 18;
                    break;
                case 5:
                    result = 24;
                    break;
                case 6:
                    result = 32;
                    break;
                case 7:
                    result = 48;
                    break;
                default:
                    result = 16;   // 16px固定
                    break;
            }
            return result;
        }

        /// <summary>
        /// フォントサイズの取得
        /// </summary>
        /// <param name="fontSizeNumber">指定値（1～7）</param>
        /// <returns>フォントサイズ文字列</returns>
        protected static string getFontSizeString(int fontSizeNumber)
        {
            int fontSize = getFontSize(fontSizeNumber);
            // Appends the unit, e.g. step 6 gives "32px".
            return fontSize > 0 ? fontSize + "px" : string.Empty;
        }
    }
}
