using DlDesigner.Properties;
using System.Drawing;

namespace DlDesigner.Model
{
    /// <summary>
    /// ページプロパティ
    /// </summary>
    public class PageProperty
    {
        /// <summary>
        /// ページID
        /// </summary>
        public virtual string PageId { get; set; }
        /// <summary>
        /// ページ名
        /// </summary>
        public virtual string PageName { get; set; }
        /// <summary>
        /// 幅
        /// </summary>
        public virtual int Width { get; set; }
        /// <summary>
        /// 高さ
        /// </summary>
        public virtual int Height { get; set; }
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
        /// 切替周期（単位：ms, 0～)
        /// </summary>
        public virtual int Interval { get; set; }
        /// <summary>
        /// 背景画像ファイル名
        /// </summary>
        public virtual string BgImage { get; set; }
        /// <summary>
        /// 背景画像ファイルパス
        /// </summary>
        public virtual string BgImagePath { get; set; }
        /// <summary>
        /// 背景画像繰り返し
        /// </summary>
        public virtual string BgRepeat { get; set; }
        /// <summary>
        /// 備考
        /// </summary>
        public virtual string Remarks { get; set; }
        /// <summary>
        /// 作成日時
        /// </summary>
        public virtual string CreatedDateTime { get; set; }
        /// <summary>
        /// 更新日時
        /// </summary>
        public virtual string UpdatedDateTime { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageProperty()
        {
            // 標準値を設定
            Size defaultSize = GlobalConstant.PAGE_DEFAULT_SIZE;

            // A new page starts with the default page size, a white background, a 1000ms switching
            // interval and no background image repetition.
            this.Width = defaultSize.Width;
            this.Height = defaultSize.Height;
            this.BgR = 255;
            this.BgG = 255;
            this.BgB = 255;
            this.Interval = 1000;
            this.BgRepeat = "no-repeat";
        }

        /// <summary>
        /// This is a shallow copy. It is enough for now because every member is a value type or an
        /// immutable string.
        /// </summary>
        public PageProperty Clone()
        {
            return (PageProperty)this.MemberwiseClone();
        }
    }
}
