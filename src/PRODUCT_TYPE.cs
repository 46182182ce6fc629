namespace EvvoDex.Template
{
    /// <summary>
    /// 製品種別
    /// </summary>
    /// <remarks>
    /// The first four values index the per-edition arrays of CommonSetting (product key, version,
    /// CSV folder), so they stay 0..3 in this order.
    /// </remarks>
    public enum PRODUCT_TYPE
    {
        /// <summary>ラベル作成 SE版</summary>
        LABEL_CREATE_SE = 0,
        /// <summary>ラベル作成 ライト版</summary>
        LABEL_CREATE_LITE = 1,
        /// <summary>カード SE版</summary>
        CARD_SE = 2,
        /// <summary>カード ライト版</summary>
        CARD_LITE = 3,
        /// <summary>ラベル作成 ベーシック版</summary>
        LABEL_CREATE_BASIC,
        /// <summary>プロフェッショナル版</summary>
        LB_PROFESSIONAL,
    }
}
