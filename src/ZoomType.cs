namespace EvvoDex.Template
{
    /// <summary>
    /// ページビューの拡大方法
    /// </summary>
    public enum ZoomType
    {
        /// <summary>倍率指定</summary>
        Ratio,
        /// <summary>幅に合わせる</summary>
        FitWidth,
        /// <summary>高さに合わせる</summary>
        FitHeight,
        /// <summary>全体を表示</summary>
        FitBoth,
    }

    /// <summary>
    /// ページがビューより小さいときの配置基準
    /// </summary>
    public enum OriginType
    {
        /// <summary>左上</summary>
        TopLeft,
        /// <summary>右上</summary>
        TopRight,
        /// <summary>左下</summary>
        BottomLeft,
        /// <summary>右下</summary>
        BottomRight,
        /// <summary>中央</summary>
        Center,
    }

    /// <summary>
    /// 差し込みレコードのスピン方向
    /// </summary>
    public enum SpinPosition
    {
        /// <summary>増加</summary>
        Up,
        /// <summary>減少</summary>
        Down,
        /// <summary>変化なし</summary>
        Neutral,
    }

    /// <summary>
    /// ViewHost.MouseLocationChanged イベントを処理するメソッドを表します。
    /// </summary>
    public delegate void MouseLocationChangedEventHandler(object sender, MouseLocationChangedEventArgs e);
}
