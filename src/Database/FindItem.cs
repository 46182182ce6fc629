/*
 * Plain data passed from the search and replace dialogs to DBOperation. FindItem carries one
 * request, and Direction and ReplaceMethod choose how it runs. Its defaults are a downward start
 * search on the whole cell with empty words. MakeItem and MakeReplaceItem overwrite the fields
 * they use.
 */
namespace EvvoDex.Template.Database
{
    /// <summary>
    /// データベース画面の検索、置換の条件です。
    /// </summary>
    public class FindItem
    {
        /// <summary>検索する文字列</summary>
        public string searchWord = string.Empty;
        /// <summary>置換後の文字列</summary>
        public string replaceWord = string.Empty;
        /// <summary>大文字と小文字を区別するか</summary>
        public bool distinguish;
        /// <summary>すべて置換か</summary>
        public bool all;
        /// <summary>検索範囲(すべての項目、または列見出し)</summary>
        public string range = string.Empty;
        /// <summary>検索方向</summary>
        public Direction direction = Direction.Down;
        /// <summary>置換方法</summary>
        public ReplaceMethod method = ReplaceMethod.Cell;
        /// <summary>操作の種類</summary>
        public DBSearch.SelectType fKind = DBSearch.SelectType.StartSearch;
    }

    /// <summary>
    /// 検索方向です。Noneはまだ検索していない状態です。
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Never produced by MakeItem, which only picks Up or Down.
        /// </summary>
        None,
        Up,
        Down
    }

    /// <summary>
    /// 置換方法です。Cellはセル全体を、Sentenceはセル内の一致した部分を置き換えます。
    /// </summary>
    public enum ReplaceMethod
    {
        Cell,
        Sentence
    }
}
