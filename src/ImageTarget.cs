namespace EvvoDex.Template
{
    /// <summary>
    /// 編集対象のブラシ・ペンの種類
    /// </summary>
    public enum ImageTarget
    {
        /// <summary>塗りつぶし</summary>
        Fill,
        /// <summary>線</summary>
        Line,
        /// <summary>背景</summary>
        BackGround,
        /// <summary>輪郭</summary>
        OutLine,
        /// <summary>画像</summary>
        Image,
        /// <summary>文字色</summary>
        FontColor,
        /// <summary>影</summary>
        Shadow,
        /// <summary>罫線</summary>
        Grid,
        /// <summary>なし</summary>
        NON
    }
}
