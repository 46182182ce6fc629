namespace EvvoDex.Template.Common
{
    /// <summary>
    /// ファイルパスの種類です。
    /// </summary>
    public enum PATH_TYPE
    {
        /// <summary>フルパス</summary>
        FULL,
        /// <summary>相対パス</summary>
        RELACTIVE
    }

    /// <summary>
    /// 外部データベース選択画面の表示形態です。
    /// </summary>
    public enum SelectExDBFormUI
    {
        /// <summary>データベースの読み込み</summary>
        Normal,
        /// <summary>差分の取り込み</summary>
        DiffWindow
    }

    /// <summary>
    /// 進捗表示の種類です。
    /// </summary>
    public enum ProgressEnum
    {
        /// <summary>データベース読み込み中</summary>
        DBReadProgress
    }

    /// <summary>
    /// 進捗ダイアログの形態です。
    /// </summary>
    public enum ProgressViewType
    {
        /// <summary>キャンセルボタンなし</summary>
        WithoutCancel
    }
}
