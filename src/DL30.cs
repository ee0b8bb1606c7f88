namespace DlDesigner
{
    /// <summary>
    /// DL-30 の機種コード（状態応答の先頭バイト）。
    /// </summary>
    public static class DL30
    {
        public const byte TYPE_N = 1;
        public const byte TYPE_G = 2;
    }
}
