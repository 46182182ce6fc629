/*
 * Holds one row of an extraction condition as plain settable fields: target columns, the match
 * word, a case-sensitivity string and two integer indexes. The class is serializable and has a
 * public parameterless constructor, and Clone makes a separate copy for editing.
 */
using System;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 抽出条件の1行です。クエリファイル(XML)に保存されます。
    /// </summary>
    [Serializable()]
    public class QueryCondition
    {
        private string targetColumns = string.Empty;
        private string word = string.Empty;
        /// <summary>
        /// A new row starts on the first entry of QueryDefine.CaseSensitivityItem, so the field has
        /// a value before anything is set.
        /// </summary>
        private string caseSensitivity = QueryDefine.CaseSensitivityItem[0];
        private int conditionIndex;
        private int conditionKindIndex;

        /// <summary>対象項目</summary>
        public string TargetColumns
        {
            get { return targetColumns; }
            set { targetColumns = value; }
        }

        /// <summary>値</summary>
        public string Word
        {
            get { return word; }
            set { word = value; }
        }

        /// <summary>大文字/小文字(QueryDefine.CaseSensitivityItemの文字列)</summary>
        public string CaseSensitivity
        {
            get { return caseSensitivity; }
            set { caseSensitivity = value; }
        }

        /// <summary>条件(QueryDefine.Conditionの番号)</summary>
        public int ConditionIndex
        {
            get { return conditionIndex; }
            set { conditionIndex = value; }
        }

        /// <summary>条件種類(QueryDefine.Kindの番号)</summary>
        public int ConditionKindIndex
        {
            get { return conditionKindIndex; }
            set { conditionKindIndex = value; }
        }

        public QueryCondition()
        {
        }

        /// <summary>
        /// A shallow copy is enough, because every field is a string or an int; changing the copy
        /// never changes the original.
        /// </summary>
        internal QueryCondition Clone()
        {
            return (QueryCondition)this.MemberwiseClone();
        }
    }
}
