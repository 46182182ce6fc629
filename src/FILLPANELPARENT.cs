namespace EvvoDex.Template
{
    /// <summary>
    /// 塗りつぶしパネルを載せる親パネルの種類
    /// </summary>
    public enum FILLPANELPARENT
    {
        /// <summary>輪郭パネル</summary>
        PANEL_STOROKE,
        /// <summary>文字の背景</summary>
        PANEL_TEXT_BACK,
        /// <summary>文字の表面</summary>
        PANEL_TEXT_FACE,
        /// <summary>その他</summary>
        PANEL_ELSE
    }
}
