namespace EvvoDex.Template
{
    /// <summary>
    /// 画像操作の例外コード
    /// </summary>
    public enum ImSourceErrorCode
    {
        /// <summary>不明</summary>
        UnKnown,
        /// <summary>画像データがない</summary>
        NoData,
    }
}
