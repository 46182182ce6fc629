namespace EvvoDex.Template.Authority
{
    /// <summary>
    /// カラムのアクセス属性です。
    /// </summary>
    public enum ColumnAttrib
    {
        /// <summary>属性なし</summary>
        None,
        /// <summary>ログインID</summary>
        UserID,
        /// <summary>パスワード</summary>
        Pass,
        /// <summary>代行者</summary>
        Representation
    }

    /// <summary>
    /// カラムの表示、編集設定の種類です。
    /// </summary>
    public enum ColumnType
    {
        /// <summary>表示</summary>
        VIEW,
        /// <summary>編集</summary>
        EDIT
    }

    /// <summary>
    /// 代行者列の設定要求です。
    /// </summary>
    public enum RepColumn
    {
        None,
        Add,
        Remove
    }

    /// <summary>
    /// 画面で設定したカラムの表示、編集設定です。
    /// </summary>
    public struct ColumnSetting
    {
        /// <summary>カラム名</summary>
        public string name;
        /// <summary>表示するか</summary>
        public bool view;
        /// <summary>編集できるか</summary>
        public bool edit;
    }
}
