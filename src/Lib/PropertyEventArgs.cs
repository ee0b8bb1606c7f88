using System;

namespace DlDesigner.Lib
{
    /// <summary>
    /// プロパティ変更イベントの情報を保持するクラスです。
    /// </summary>
    public class PropertyEventArgs<T> : EventArgs
    {
        /// <summary>
        /// 変更後の値を取得します。
        /// </summary>
        public T value { get; private set; }

        /// <summary>
        /// イベントの情報を保持するクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="value">変更後の値。</param>
        public PropertyEventArgs(T value)
        {
            // The setter is private, so the value is fixed once the event is raised.
            this.value = value;
        }
    }
}
