/*
 * Describes a numeric display part whose box style adds font size, colour and alignment to the
 * base style. Its script shows DefaultValue as soon as it runs, then replaces it with ch_real at
 * the configured channel's index whenever data for the channel type arrives. Each shown value goes
 * through formatValue with the decimal-place count and the comma flag.
 */
using DlDesigner.Lib;
using System;
using System.Globalization;
using System.Text;
using System.Web;

namespace DlDesigner.Model.Parts
{
    /// <summary>
    /// データ表示部品プロパティ
    /// </summary>
    public class DataDispProperty : PartsPropertyBase
    {
        #region フィールド
        /// <summary>
        /// 初期値
        /// </summary>
        public virtual double DefaultValue { get; set; }
        /// <summary>
        /// フォントサイズ(1～7)
        /// </summary>
        public virtual int ValueSize { get; set; }
        /// <summary>
        /// 文字列色R
        /// </summary>
        public virtual int ValueR { get; set; }
        /// <summary>
        /// 文字列色G
        /// </summary>
        public virtual int ValueG { get; set; }
        /// <summary>
        /// 文字列色B
        /// </summary>
        public virtual int ValueB { get; set; }
        /// <summary>
        /// 小数点以下桁数
        /// </summary>
        public virtual int UnderZero { get; set; }
        /// <summary>
        /// 桁区切り表示
        /// </summary>
        public virtual bool AddComma { get; set; }
        /// <summary>
        /// 水平配置
        /// </summary>
        public virtual string ValueAlign { get; set; }
        /// <summary>
        /// 取得データ元
        /// </summary>
        public virtual DataIfProperty GetValTypCh { get; set; }
        #endregion フィールド

        public DataDispProperty()
            : base()
        {
            // A new part gets an empty channel reference, because Clone and getJsString read
            // GetValTypCh without a null check.
            GetValTypCh = new DataIfProperty();
        }

        public override PartsPropertyBase Clone()
        {
            DataDispProperty p = (DataDispProperty)base.Clone();
            // Without this, the copy would share the original's channel reference, and editing one
            // would change both.
            p.GetValTypCh = this.GetValTypCh.Clone();
            return p;
        }

        public override string getHtmlString()
        {
            string style = getBaseStyleString();
            // font値
            style += string.Format("font-size: {0}; ", HttpUtility.HtmlEncode(getFontSizeString(ValueSize)));
            // 色
            style += string.Format("color: rgb({0},{1},{2}); ", ValueR, ValueG, ValueB);
            // 配置
            style += string.Format("text-align: {0}; ", HttpUtility.HtmlEncode(getTextAlignString(ValueAlign)));
            return getCommonHtmlString(style, string.Empty);
        }

        public override string getJsString()
        {
            StringBuilder vars = new StringBuilder();
            vars.AppendLine(string.Format("var $target  = $('#{0}');", HttpUtility.JavaScriptStringEncode(getUniqueId())));
            // A double is formatted with the invariant culture, so a system that uses a decimal
            // comma still gets valid JS such as "1.5".
            vars.AppendLine(string.Format(CultureInfo.InvariantCulture, "var defaultValue = {0};", DefaultValue));
            vars.AppendLine(string.Format("var underZero    = {0};", UnderZero));
            // The flag is written as 1 or 0, and UnderZero as a bare number, for the formatValue
            // call in the body.
            vars.AppendLine(string.Format("var addComma     = {0};", AddComma ? 1 : 0));
            vars.AppendLine(string.Format("var valType  = {0};", HttpUtility.JavaScriptStringEncode(GetValTypCh.Type, true)));
            vars.AppendLine(string.Format("var valChNo  = {0};", GetValTypCh.ChNo));

            // This body is a plain verbatim string, not a Format template, so its braces stay
            // single. Unlike the button, setProp(defaultValue) runs as soon as the script is
            // evaluated rather than on the window onLoad event.
            string body = @"
// セッター
var setProp = function(value){
    $target.text(formatValue(value, underZero, addComma));
};

// データ取得
$(window).on('onReadData_' + valType, function(e, data){
    setProp(data.ch_real[data.ch_no.indexOf(valChNo)]);
});

setProp(defaultValue);
";
            return vars.ToString() + body;
        }
    }
}
