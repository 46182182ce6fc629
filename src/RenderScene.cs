namespace EvvoDex.Template
{
    /// <summary>
    /// 描画の場面です。
    /// </summary>
    public enum RenderScene
    {
        /// <summary>通常(印刷を含む)</summary>
        Default,
        /// <summary>描画</summary>
        Render,
        /// <summary>ラベルの描画</summary>
        RenderLabel,
        /// <summary>画面表示</summary>
        RenderView,
        /// <summary>初期化中</summary>
        Empty
    }

    /// <summary>
    /// レイアウト画面の表示形態です。
    /// </summary>
    public enum ViewType
    {
        /// <summary>ラベル単位</summary>
        Label,
        /// <summary>シート全体</summary>
        Sheet
    }
}
