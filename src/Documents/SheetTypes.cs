namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// 用紙の面付けの種類 (Paper.SurfacesType の値) です。
    /// </summary>
    public static class SurfacesType
    {
        /// <summary>面付けなし (1 ページに 1 帳票)。</summary>
        public const int Ordinary = 0;
        /// <summary>固定面付けのラベル用紙 (1 種類のラベルを格子状に配置。全ラベル同じレイアウトか、配置位置ごとに 1 レイアウト)。</summary>
        public const int Plain = 1;
        /// <summary>自由配置のラベル用紙 (ラベルごとに 1 か所、ラベルごとに 1 レイアウト)。</summary>
        public const int Free = 2;
    }

    /// <summary>
    /// 用紙情報ファイルに書く面付けの種類です (値は SurfacesType と同じ)。
    /// </summary>
    public enum FormType
    {
        /// <summary>面付けなし。</summary>
        Ordinary = SurfacesType.Ordinary,
        /// <summary>固定面付けのラベル用紙。</summary>
        Plain = SurfacesType.Plain,
        /// <summary>自由配置のラベル用紙。</summary>
        Free = SurfacesType.Free,
    }

    /// <summary>
    /// 用紙の分類です。
    /// </summary>
    public enum SheetGenre
    {
        /// <summary>製品に付属の用紙。</summary>
        Default_Sheet = 0,
        /// <summary>ユーザーが作った用紙。</summary>
        Custom = 1,
    }

    /// <summary>
    /// ラベルの形 (SheetLabel.Style の値) です。
    /// </summary>
    public enum FormStyle
    {
        /// <summary>矩形。</summary>
        Rect = 0,
        /// <summary>円。</summary>
        Circle = 1,
        /// <summary>角丸矩形。</summary>
        RoundRect = 2,
        /// <summary>線。</summary>
        Line = 3,
        /// <summary>ベジエ曲線で囲んだ形 (貝形)。形は SheetLabel.BezierData にあります。</summary>
        Bezier = 4,
    }

    /// <summary>
    /// 用紙の識別番号 (Paper.Identity の値) です。印刷の用紙番号 (PaperKind) があるものはその値です。
    /// </summary>
    public enum JIS
    {
        /// <summary>定形外。</summary>
        JIS_NONE = 0,
        /// <summary>タブロイド。</summary>
        JIS_TABLOID = 3,
        /// <summary>A3。</summary>
        JIS_A3 = 8,
        /// <summary>A4。</summary>
        JIS_A4 = 9,
        /// <summary>A5。</summary>
        JIS_A5 = 11,
        /// <summary>B4 (JIS)。</summary>
        JIS_B4 = 12,
        /// <summary>B5 (JIS)。</summary>
        JIS_B5 = 13,
        /// <summary>A5 ワイド。</summary>
        JIS_A5wide = 64,
        /// <summary>B6 (JIS)。</summary>
        JIS_B6 = 88,
        /// <summary>B3 (JIS)。</summary>
        JIS_B3 = 257,
        /// <summary>200 × 300 mm。</summary>
        MM_200_300 = 258,
        /// <summary>ナガオシール。</summary>
        NAGAO_SEAL = 259,
    }

    /// <summary>
    /// JIS にない用紙の識別番号です。
    /// </summary>
    public enum PrintPaperIndex
    {
        /// <summary>ナガオシール 420。</summary>
        NagaoSeal_420 = 260,
    }
}
