namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 枠の内部要素のデータの種類です。
    /// </summary>
    public enum DataTypes
    {
        /// <summary>固定のデータ。</summary>
        Fix = 0,
        /// <summary>データベースの列のデータ。</summary>
        Variable = 1,
        /// <summary>マクロ (式) のデータ。</summary>
        Macro = 2,
    }

    /// <summary>
    /// データが空のときの扱いです。
    /// </summary>
    public enum EmptyModes
    {
        /// <summary>印刷前に確認します。</summary>
        Confirm = 0,
        /// <summary>確認せずに空のまま (部品を除いて) 印刷します。</summary>
        Empty = 1,
        /// <summary>確認済みで、そのまま残します。</summary>
        Fixed = 2,
    }

    /// <summary>
    /// 文字データの種類です。
    /// </summary>
    public enum DataKinds
    {
        /// <summary>通常の文字。</summary>
        Normal = 0,
        /// <summary>人名 (字配りを調整します)。</summary>
        Name = 1,
    }

    /// <summary>
    /// 画像を枠に合わせる向きです。
    /// </summary>
    public enum FitFrameMode
    {
        /// <summary>枠の幅に合わせます。</summary>
        horizontally = 0,
        /// <summary>枠の高さに合わせます。</summary>
        vertically = 1,
        /// <summary>合わせません。</summary>
        off = 2,
    }

    /// <summary>
    /// 部品の大きさを確かめる向きです。
    /// </summary>
    public enum ViewInclination
    {
        /// <summary>横。</summary>
        X = 0,
        /// <summary>縦。</summary>
        Y = 1,
        /// <summary>横と縦。</summary>
        XY = 2,
    }

    /// <summary>
    /// ページの表示領域を求めるときに、表示の右と下から除く幅 (ピクセル) です。
    /// </summary>
    public static class PageDrawing
    {
        /// <summary>ドラッグ中の自動スクロールで端に残す余白。</summary>
        public const int MarginVisible = 20;
    }

    /// <summary>
    /// 縁なし印刷の設定です。
    /// </summary>
    public enum EDGELESS
    {
        /// <summary>縁なしにしません。</summary>
        PAPER_EDGELESS_NO = 0,
        /// <summary>縁なしにします。</summary>
        PAPER_EDGELESS_YES = 1,
        /// <summary>縁なしにします (逆方向)。</summary>
        PAPER_EDGELESS_YES_R = 2,
    }

    /// <summary>
    /// 文書ファイルの形式です。
    /// </summary>
    public enum FileFormatType
    {
        /// <summary>以前の形式 (SOAP)。</summary>
        OldFormatFile = 0,
        /// <summary>新しい形式 (SOAP)。</summary>
        NewFormatFile = 1,
        /// <summary>バイナリ形式。</summary>
        Binary = 2,
    }
}
