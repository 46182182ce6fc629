/*
 * Finds which rows of a table, or of the table behind a grid, meet a list of query conditions, and
 * returns their row indexes instead of copying rows. QueryStart walks the conditions. For each
 * matching column, ConditionQuery picks one of seven comparisons, and each comparison scans every
 * row and passes its hits to HitQueryAdder. The first condition's kind alone sets the mode for the
 * whole query. In AND mode one condition's hits gather in andIndexList and are intersected with
 * the result; otherwise they go straight into the result without duplicates. When a grid is given,
 * only rows visible in it count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Printing;

namespace EvvoDex.Template.Database
{
    public class ImageQueryFunc : QueryFunc
    {
        /// <summary>
        /// Table the comparisons read. In the grid constructor it is a copy taken at construction,
        /// so grid edits made later are not seen by a search.
        /// </summary>
        private DataTable targetTable;
        /// <summary>
        /// Hits of the current condition in AND mode; QueryStart gives it a fresh list before each
        /// condition.
        /// </summary>
        private List<int> andIndexList = new List<int>();
        /// <summary>
        /// Null when built from a DataTable. When set, HitQueryAdder drops rows hidden in it,
        /// looking them up by the same row index used in targetTable.
        /// </summary>
        private FrameDataGridView gridView;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_query">クエリー情報</param>
        /// <param name="_dt">DataTable</param>
        public ImageQueryFunc(Query _query, DataTable _dt)
        {
            // Only the inherited query is filled; the base class's tables stay unset, because
            // searches here read targetTable.
            this.query = _query;
            this.targetTable = _dt;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_query">クエリー情報</param>
        /// <param name="_dataGrid">FrameDataGridView</param>
        public ImageQueryFunc(Query _query, FrameDataGridView _dataGrid)
        {
            this.query = _query;
            this.gridView = _dataGrid;
            this.targetTable = this.gridView.Table.Copy();
        }

        /// <summary>
        /// クエリ実行メソッド
        /// </summary>
        /// <param name="queryRowIndex">クエリ検索を行う行、列のインデックスリスト</param>
        internal void QueryStart(ref List<int> queryRowIndex)
        {
            // The caller's list is replaced rather than appended to, so anything it held before is
            // discarded.
            queryRowIndex = new List<int>();
            for (int queryCount = 0; queryCount < this.query.Condition.Count; queryCount++)
            {
                this.andIndexList = new List<int>();
                // Columns before DataColumnFirstIndex are never searched. Every column whose
                // caption matches is searched, not just the first one, so a condition can hit
                // through several columns.
                for (int colIndex = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; colIndex < this.targetTable.Columns.Count; colIndex++)
                {
                    if (PrintCommonMethod.RejectColmunHeader(this.targetTable.Columns[colIndex].Caption) == this.query.Condition[queryCount].TargetColumns)
                    {
                        // 表示設定が大文字小文字を区別するに設定しているか
                        bool caseSensitivity = this.query.Condition[queryCount].CaseSensitivity == QueryDefine.CaseSensitivityItem[1] ? true : false;

                        // クエリ検索
                        this.ConditionQuery(colIndex, queryCount, caseSensitivity, ref queryRowIndex);
                    }
                }

                // Reads condition 0's kind, not the current condition's, so a query is all AND or
                // all OR. Example in AND mode: condition 0 hits rows 1, 3, 5 and condition 1 hits
                // 3, 4, 5, giving 3, 5. In OR mode the same hits give 1, 3, 5, 4.
                if (this.query.Condition[0].ConditionKindIndex == 0)
                {
                    // The first condition's hits are used whole.
                    if (queryCount == 0)
                    {
                        // The result now shares one list object with andIndexList. It stays intact
                        // because the next pass assigns a new list at the top of the loop instead
                        // of clearing this one.
                        queryRowIndex = this.andIndexList;
                    }
                    else
                    {
                        // Keeps the order of the earlier result. A condition that matched no
                        // column leaves andIndexList empty, so the result becomes empty.
                        List<int> tempIndex = new List<int>();
                        foreach (int index in queryRowIndex)
                        {
                            if (this.andIndexList.Contains(index))
                            {
                                tempIndex.Add(index);
                            }
                        }
                        queryRowIndex = tempIndex;
                    }
                }
            }
        }

        /// <summary>
        /// クエリ検索を実行して結果をリストにする
        /// </summary>
        /// <param name="dbColIndex">DBで検索を行う列インデックス</param>
        /// <param name="conditionIndex">クエリ条件情報にアクセスするためのインデックス</param>
        /// <param name="caseSensitivity">大文字小文字の設定</param>
        /// <param name="queryRowIndex">検索結果を格納する検索を行う行、列のインデックスリスト</param>
        private void ConditionQuery(int dbColIndex, int conditionIndex, bool caseSensitivity,
            ref List<int> queryRowIndex)
        {
            // The three text comparisons get the case flag; the four ordered comparisons ignore
            // it. A ConditionIndex outside 0 to 6 adds no hits.
            string keyWord = this.query.Condition[conditionIndex].Word;
            if (this.query.Condition[conditionIndex].ConditionIndex == 0)
            {
                this.EqualQuery(ref queryRowIndex, dbColIndex, keyWord, caseSensitivity);
                return;
            }
            else if (this.query.Condition[conditionIndex].ConditionIndex == 1)
            {
                this.ContainQuery(ref queryRowIndex, dbColIndex, keyWord, caseSensitivity);
                return;
            }
            else if (this.query.Condition[conditionIndex].ConditionIndex == 2)
            {
                this.NotContainQuery(ref queryRowIndex, dbColIndex, keyWord, caseSensitivity);
                return;
            }
            else if (this.query.Condition[conditionIndex].ConditionIndex == 3)
            {
                this.OverQuery(ref queryRowIndex, dbColIndex, keyWord);
                return;
            }
            else if (this.query.Condition[conditionIndex].ConditionIndex == 4)
            {
                this.AboveQuery(ref queryRowIndex, dbColIndex, keyWord);
                return;
            }
            else if (this.query.Condition[conditionIndex].ConditionIndex == 5)
            {
                this.FollowingQuery(ref queryRowIndex, dbColIndex, keyWord);
                return;

            }
            else if (this.query.Condition[conditionIndex].ConditionIndex == 6)
            {
                this.UnderQuery(ref queryRowIndex, dbColIndex, keyWord);
                return;
            }
        }

        /// <summary>
        /// FrameDataGridView検索【≦】
        /// </summary>
        private void FollowingQuery(ref List<int> queryRowIndex, int colIndex, string keyWord)
        {
            // A hit is a cell less than or equal to the keyword. Both are compared as long when
            // both parse. Otherwise both are parsed as DateTime with the current culture, so a
            // numeric cell against a non-numeric keyword also takes the date branch. A cell that
            // fails both, such as an empty one, is logged and skipped. The keyword is parsed again
            // on each row.
            long intTargetTableData;
            long intKeyWord;
            for (int rowIndex = 0; rowIndex < this.targetTable.Rows.Count; rowIndex++)
            {
                if (long.TryParse(this.targetTable.Rows[rowIndex].ItemArray[colIndex].ToString(), out intTargetTableData)
                    && long.TryParse(keyWord, out intKeyWord))
                {
                    if (intTargetTableData <= intKeyWord)
                    {
                        this.HitQueryAdder(queryRowIndex, rowIndex);
                    }
                }
                else
                {
                    //日付型の処理
                    try
                    {
                        System.DateTime d1 = System.DateTime.Parse(this.targetTable.Rows[rowIndex].ItemArray[colIndex].ToString());
                        System.DateTime d2 = System.DateTime.Parse(keyWord);
                        int compareResult = d1.CompareTo(d2);
                        if (compareResult <= 0)
                        {
                            this.HitQueryAdder(queryRowIndex, rowIndex);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("ERROR_QueryF DateTime.Parse [<]");
                        Trace.Template.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// FrameDataGridView検索【＜】
        /// </summary>
        private void UnderQuery(ref List<int> queryRowIndex, int colIndex, string keyWord)
        {
            // Uses the same numeric-then-date scheme as FollowingQuery but with strict less-than,
            // so a cell equal to the keyword is not a hit.
            long intTargetTableData;
            long intKeyWord;
            for (int rowIndex = 0; rowIndex < this.targetTable.Rows.Count; rowIndex++)
            {
                if (long.TryParse(this.targetTable.Rows[rowIndex].ItemArray[colIndex].ToString(), out intTargetTableData)
                    && long.TryParse(keyWord, out intKeyWord))
                {
                    if (intTargetTableData < intKeyWord)
                    {
                        this.HitQueryAdder(queryRowIndex, rowIndex);
                    }
                }
                else
                {
                    //日付型の処理
                    try
                    {
                        System.DateTime d1 = System.DateTime.Parse(this.targetTable.Rows[rowIndex].ItemArray[colIndex].ToString());
                        System.DateTime d2 = System.DateTime.Parse(keyWord);
                        int compareResult = d1.CompareTo(d2);
                        if (compareResult < 0)
                        {
                            this.HitQueryAdder(queryRowIndex, rowIndex);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("ERROR_QueryF DateTime.Parse [<]");
                        Trace.Template.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// FrameDataGridView検索【≧】
        /// </summary>
        private void AboveQuery(ref List<int> queryRowIndex, int colIndex, string keyWord)
        {
            // Greater than or equal. Example with keyword "10": cells "10" and "12" hit, "9" does
            // not.
            long intTargetTableData;
            long intKeyWord;
            for (int rowIndex = 0; rowIndex < this.targetTable.Rows.Count; rowIndex++)
            {
                if (long.TryParse(this.targetTable.Rows[rowIndex].ItemArray[colIndex].ToString(), out intTargetTableData)
                    && long.TryParse(keyWord, out intKeyWord))
                {
                    if (intTargetTableData >= intKeyWord)
                    {
                        this.HitQueryAdder(queryRowIndex, rowIndex);
                    }
                }
                else
                {
                    //日付型の処理
                    try
                    {
                        System.DateTime d1 = System.DateTime.Parse(this.targetTable.Rows[rowIndex].ItemArray[colIndex].ToString());
                        System.DateTime d2 = System.DateTime.Parse(keyWord);
                        int compareResult = d1.CompareTo(d2);
                        if (compareResult >= 0)
                        {
                            this.HitQueryAdder(queryRowIndex, rowIndex);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("ERROR_QueryF DateTime.Parse [>]");
                        Trace.Template.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// FrameDataGridView検索【＞】
        /// </summary>
        private void OverQuery(ref List<int> queryRowIndex, int colIndex, string keyWord)
        {
            // Strict greater-than, for numbers and dates alike, so a value equal to the keyword is
            // not a hit.
            long intTargetTableData;
            long intKeyWord;
            for (int rowIndex = 0; rowIndex < this.targetTable.Rows.Count; rowIndex++)
            {
                if (long.TryParse(this.targetTable.Rows[rowIndex].ItemArray[colIndex].ToString(), out intTargetTableData)
                    && long.TryParse(keyWord, out intKeyWord))
                {
                    if (intTargetTableData > intKeyWord)
                    {
                        this.HitQueryAdder(queryRowIndex, rowIndex);
                    }
                }
                else
                {
                    //日付型の処理
                    try
                    {
                        System.DateTime d1 = System.DateTime.Parse(this.targetTable.Rows[rowIndex].ItemArray[colIndex].ToString());
                        System.DateTime d2 = System.DateTime.Parse(keyWord);
                        int compareResult = d1.CompareTo(d2);
                        if (compareResult > 0)
                        {
                            this.HitQueryAdder(queryRowIndex, rowIndex);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("ERROR_QueryF DateTime.Parse [>]");
                        Trace.Template.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// FrameDataGridView検索【含まない】
        /// </summary>
        private void NotContainQuery(ref List<int> queryRowIndex, int colIndex, string keyWord, bool caseSensitivity)
        {
            for (int rowIndex = 0; rowIndex < this.targetTable.Rows.Count; rowIndex++)
            {
                string targetTableData = this.targetTable.Rows[rowIndex].ItemArray[colIndex].ToString();
                targetTableData = this.CovertDataString(targetTableData, caseSensitivity);
                // keyWord is converted again on every row; after the first row it is already upper
                // case when case is ignored.
                keyWord = this.CovertDataString(keyWord, caseSensitivity);

                // An empty cell is a hit whenever the keyword is non-empty. An empty keyword is
                // contained in every string, so then no row hits.
                if (!targetTableData.Contains(keyWord))
                {
                    this.HitQueryAdder(queryRowIndex, rowIndex);
                }
            }
        }

        /// <summary>
        /// FrameDataGridView検索【含む】
        /// </summary>
        private void ContainQuery(ref List<int> queryRowIndex, int colIndex, string keyWord, bool caseSensitivity)
        {
            for (int rowIndex = 0; rowIndex < this.targetTable.Rows.Count; rowIndex++)
            {
                string targetTableData = this.targetTable.Rows[rowIndex].ItemArray[colIndex].ToString();
                targetTableData = this.CovertDataString(targetTableData, caseSensitivity);
                keyWord = this.CovertDataString(keyWord, caseSensitivity);

                // An empty keyword is contained in every string, so every row hits.
                if (targetTableData.Contains(keyWord))
                {
                    this.HitQueryAdder(queryRowIndex, rowIndex);
                }
            }
        }

        /// <summary>
        /// FrameDataGridView検索【＝】
        /// </summary>
        private void EqualQuery(ref List<int> queryRowIndex, int colIndex, string keyWord, bool caseSensitivity)
        {
            for (int rowIndex = 0; rowIndex < this.targetTable.Rows.Count; rowIndex++)
            {
                string targetTableData = this.targetTable.Rows[rowIndex].ItemArray[colIndex].ToString();
                targetTableData = this.CovertDataString(targetTableData, caseSensitivity);
                keyWord = this.CovertDataString(keyWord, caseSensitivity);

                // Whole-string ordinal comparison after the optional uppercasing, so "ab" equals
                // "AB" only when case is ignored.
                if (targetTableData == keyWord)
                {
                    this.HitQueryAdder(queryRowIndex, rowIndex);
                }
            }
        }

        /// <summary>
        /// ヒットしたインデックスをリストに追加する
        /// </summary>
        private void HitQueryAdder(List<int> queryRowIndex, int index)
        {
            // An index past gridView.Rows throws inside this block and the hit is dropped with no
            // log. Without a gridView, every row counts as visible.
            try
            {
                // Uses the same condition-0 mode test as QueryStart. The two must agree, since
                // QueryStart intersects andIndexList only in AND mode, and only OR mode writes
                // into queryRowIndex here.
                if (this.query.Condition[0].ConditionKindIndex == 0)
                {
                    if (this.gridView == null || this.gridView.Rows[index].Visible)
                    {
                        // There is no duplicate check here. Each row is visited once per column,
                        // so the same row can only be added twice through two matching columns.
                        this.andIndexList.Add(index);
                    }
                }
                else if ((this.gridView == null || this.gridView.Rows[index].Visible) && !queryRowIndex.Contains(index))
                {
                    queryRowIndex.Add(index);
                }
            }
            catch
            {
            }
        }
    }
}
