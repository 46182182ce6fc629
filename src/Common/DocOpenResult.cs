namespace EvvoDex.Template.Common
{
    /// <summary>
    /// ドキュメントを開いた結果
    /// </summary>
    public enum DocOpenResult
    {
        /// <summary>開いた</summary>
        Success,
        /// <summary>開けなかった（キャンセル、読み込みエラー）</summary>
        Failed,
        /// <summary>同時に開けるドキュメント数の上限を超えた</summary>
        LimitOver,
    }
}
