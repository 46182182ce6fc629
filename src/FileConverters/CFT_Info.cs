using System;

namespace EvvoDex.Template.FileConverters
{
    /// <summary>
    /// 変換元のデータベースの情報です。
    /// </summary>
    [Serializable]
    public class CFT_DataBaseInfo
    {
    }

    /// <summary>
    /// 変換元の背景の情報です。
    /// </summary>
    [Serializable]
    public class CFT_BackGroundInfo
    {
    }

    /// <summary>
    /// 変換元の画像の情報です。
    /// </summary>
    [Serializable]
    public class CFT_ImageInfo
    {
        /// <summary>透過色の赤。</summary>
        public byte TransColor_R;
        /// <summary>透過色の緑。</summary>
        public byte TransColor_G;
        /// <summary>透過色の青。</summary>
        public byte TransColor_B;
    }
}
