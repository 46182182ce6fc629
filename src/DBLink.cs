namespace EvvoDex.Template
{
    /// <summary>
    /// ドキュメントとデータベースの結び付きです。名前(ToString)がドキュメントに保存されます。
    /// </summary>
    public enum DBLink
    {
        /// <summary>データベースなし</summary>
        NONE,
        /// <summary>内部データベース(編集可)</summary>
        INNER,
        /// <summary>外部データベースの参照</summary>
        OUTER
    }
}
