/*
 * Holds a record index and a form index, both starting at zero; the properties store any value
 * given to them without checks.
 */
namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// 出力をレイアウトのオートに取り決めるステートメントの定義
    /// </summary>
    public class DocumentStatement
    {
        #region フィールド
        /// <summary>
        /// レコードのカウントインデックス
        /// </summary>
        private int recordIndex = 0;
        /// <summary>
        /// フォームのカウントインデックス
        /// </summary>
        private int formIndex = 0;
        #endregion
        #region プロパティ
        /// <summary>
        /// レコードのカウントインデックス
        /// </summary>
        public int RecordIndex
        {
            set { recordIndex = value; }
            get { return recordIndex; }
        }
        /// <summary>
        /// フォームのカウントインデックス
        /// </summary>
        public int FormIndex
        {
            set { formIndex = value; }
            get { return formIndex; }
        }
        #endregion
    }
}
