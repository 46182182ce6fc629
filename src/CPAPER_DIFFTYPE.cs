namespace EvvoDex.Template
{
    /// <summary>
    /// 読み込んだ用紙とカスタム用紙の違い（PaperProperty.CheckExistPaper の結果）
    /// </summary>
    public enum CPAPER_DIFFTYPE
    {
        /// <summary>同じグループ・用紙名で大きさも同じ</summary>
        NONE,
        /// <summary>同じグループ・用紙名で大きさが違う</summary>
        SIZE,
        /// <summary>グループがない</summary>
        GROUP_NAME,
        /// <summary>グループはあるが用紙名がない</summary>
        PAPER_NAME,
        /// <summary>該当なし</summary>
        NOT_EXIST
    }
}
