/*
 * Describes a bar gauge part. getHtmlString draws an outer element holding a coloured inner div.
 * getJsString emits a script that resizes that div to the channel value in GetValTypCh whenever an
 * onReadData_ event for its type arrives. The scale bounds, the orientation, and the part's size
 * and border are written into the script as variables.
 */
using System;
using System.Globalization;
using System.Text;
using System.Web;

namespace DlDesigner.Model.Parts
{
    [Serializable]
    public class GaugeProperty : PartsPropertyBase
    {
        public virtual int GaugeR{ get; set; }				// ゲージ色 R
        public virtual int GaugeG{ get; set; }				// ゲージ色 G
        public virtual int GaugeB{ get; set; }				// ゲージ色 B
        public virtual double MaxScale{ get; set; }			// 最大値
        public virtual double MinScale{ get; set; }			// 最小値
        public virtual string Orientation{ get; set; }			// ゲージ方向
        public virtual DataIfProperty GetValTypCh{ get; set; }

        public GaugeProperty()	// コンストラクタ
        {
            this.GetValTypCh = new DataIfProperty();
        }

        public override PartsPropertyBase Clone()
        {
            GaugeProperty retClone = (GaugeProperty)base.Clone();
            // The clone gets its own channel setting from GetValTypCh.Clone() instead of what
            // base.Clone() left there.
            retClone.GetValTypCh = this.GetValTypCh.Clone();

            return retClone;
        }

        public override string getHtmlString()
        {
            string baseStyle = this.getBaseStyleString();

            baseStyle += string.Format("padding: 0px !important; ");
            // The width excludes the border on both sides, which is the same length the script
            // uses for a full bar.
            baseStyle += string.Format("width: {0}px !important; ", this.Width - this.Border * 2);

            string styleString = string.Empty;
            styleString += string.Format("background-color: rgb({0},{1},{2}); ", this.GaugeR, this.GaugeG, this.GaugeB);

            string divStyle = string.Format("<div style=\"{0}\"></div>", styleString);

            return this.getCommonHtmlString(baseStyle, divStyle);
        }

        public override string getJsString()
        {
            StringBuilder headJs = new StringBuilder();
            // Targets the inner div rather than the outer element, since only the bar is resized.
            headJs.AppendLine(string.Format("var $target  = $('#{0} div');", HttpUtility.JavaScriptStringEncode(getUniqueId())));
            headJs.AppendLine(string.Format("var width    = {0};", this.Width));
            headJs.AppendLine(string.Format("var height   = {0};", this.Height));
            headJs.AppendLine(string.Format("var border   = {0};", this.Border));
            headJs.AppendLine(string.Format(CultureInfo.InvariantCulture, "var maxScale     = {0};", this.MaxScale));
            headJs.AppendLine(string.Format(CultureInfo.InvariantCulture, "var minScale     = {0};", this.MinScale));
            headJs.AppendLine(string.Format("var orientation  = {0};", HttpUtility.JavaScriptStringEncode(this.Orientation, true)));
            headJs.AppendLine(string.Format("var valType  = {0};", HttpUtility.JavaScriptStringEncode(this.GetValTypCh.Type, true)));
            headJs.AppendLine(string.Format("var valChNo  = {0};", this.GetValTypCh.ChNo));
            string head = headJs.ToString();

            // setProp clamps the value into the scale range and sizes the bar in proportion. With
            // minScale 0, maxScale 100, width 200, border 2 and value 50, the length is 196, so
            // the horizontal bar is 98 px wide with left at 0. Vertically, top is length times
            // (maxScale - end) / scale, so the bar rises from the bottom: value 25 with height 104
            // gives height 25 and top 75.
            string tail = string.Format(@"
// セッター
var setProp = function(value){{
    var scale = maxScale - minScale;
    var start = minScale;
    var end = Math.min(Math.max(value, Math.min(minScale, maxScale)), Math.max(minScale, maxScale));
    var length;
    if (orientation == 'Horizontal') {{
        length = width - border * 2;
        $target.width(length * (end - start) / scale)
                .css('left', (length * (start - minScale) / scale) + 'px');
    }} else {{
        length = height - border * 2;
        $target.height(length * (end - start) / scale)
                .css('top', (length * (maxScale - end) / scale) + 'px');
    }}
}};

// データ取得
$(window).on('onReadData_' + valType, function(e, data){{
    setProp(data.ch_real[data.ch_no.indexOf(valChNo)]);
}});

setProp(0);
");

            return head + tail;
        }
    }
}
