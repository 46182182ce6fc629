/*
 * Keeps print history entries in two PrintHistory variants: HistoryViewer works on
 * HistoryViewCollection and HistoryAdder works on HistoryAdderCollection. Each one overrides the
 * same four operations: clear, append, remove by index and replace by index. Replacement is a
 * removal followed by an insertion at the same position. An index outside the list is not passed
 * on to the caller. The ArgumentOutOfRangeException is caught and written through
 * CreateDebug.WriteLine at TraceLevel.Error, and the list stays as it was. HistoryAdder also sets
 * JobStart on an entry added to an empty list, so after ClearHistory the next added entry gets the
 * flag again.
 */
using System;
using System.Diagnostics;

namespace EvvoDex.Template.Common
{
    /// <summary>
    ///     印刷履歴を参照するための印刷履歴ビューワクラス
    /// </summary>
    [Serializable]
    public class HistoryViewer : PrintHistory
    {
        #region ClearHistory
        //*******************************************
        /// <summary> 
        /// 　印刷履歴をクリアする
        /// 
        /// <para><b>Notes :</b></para>
        /// </summary>
        //*******************************************
        internal override void ClearHistory()
        {
            // 登録されているHistoryPartsをクリアする
            HistoryViewCollection.Clear();

        }
        #endregion

        #region AddHistory
        //*******************************************
        /// <summary> 
        /// 印刷履歴に追加
        /// 
        /// <para><b>Notes :</b></para>
        /// <list type="bullet">
        /// <item>
        /// 印刷履歴に追加
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="history">追加する印刷履歴</param>
        //*******************************************
        internal override void AddHistory(HistoryParts history)
        {
           // 印刷履歴に追加
            HistoryViewCollection.Add(history);
        }
        #endregion

        #region RemoveHistory
        //*******************************************
        /// <summary> 
        /// 　印刷履歴削除
        /// 
        /// <para><b>Notes :</b></para>
        /// <list type="bullet">
        /// <item>
        /// 　印刷履歴の指定箇所のIndexを削除する
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="index">削除する印刷履歴のIndex</param>
        //*******************************************
        internal override void RemoveHistory(int index)
        {
            // Valid indexes run from 0 to Count - 1. With three entries, index 3 or -1 makes
            // RemoveAt throw, and the catch below only logs the message, so the caller cannot tell
            // from the call that nothing was removed.
            try
            {
                // 印刷履歴の指定箇所のIndexを削除する
                HistoryViewCollection.RemoveAt(index);
            }
            catch (ArgumentOutOfRangeException e)
            {
                // Debugログ
                CreateDebug.WriteLine(
                    TraceLevel.Error,
                    string.Format("HistoryViewer.RemoveHistory() Error!!!"),
                    e.Message);
            }


        }
        #endregion

        #region EditHistory
        //*******************************************
        /// <summary> 
        /// 　印刷履歴編集
        /// 
        /// <para><b>Notes :</b></para>
        /// <list type="bullet">
        /// <item>
        /// 　印刷履歴の指定箇所に印刷履歴を上書きする
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="history">上書きする印刷履歴パーツ</param>
        //*******************************************
        internal override void EditHistory(int index, HistoryParts history)
        {
            // The entry at index is replaced by removing it and inserting history at the same
            // place, so the order of the other entries is kept. An out-of-range index fails at
            // RemoveAt before Insert runs, leaving the list unchanged. After a successful removal,
            // index is at most the new Count, so with two entries, index 1 becomes the new second
            // entry.
            try
            {
                // 印刷履歴の指定箇所のIndexを削除する
                HistoryViewCollection.RemoveAt(index);

                // 印刷履歴を挿入
                HistoryViewCollection.Insert(index, history);
            }
            catch (ArgumentOutOfRangeException e)
            {
                // Debugログ
                CreateDebug.WriteLine(
                    TraceLevel.Error,
                    string.Format("HistoryViewer.EditHistory() Error!!!"),
                    e.Message);
            }
        }
        #endregion
    }


    //*******************************************
    /// <summary> 
    ///     印刷履歴を追加する印刷履歴追加クラス
    /// </summary>
    //*******************************************
    [Serializable]
    public class HistoryAdder : PrintHistory
    {
        #region ClearHistory
        //*******************************************
        /// <summary> 
        /// 印刷履歴をクリアする
        /// 
        /// <para><b>Notes :</b></para>
        /// </summary>
        //*******************************************
        internal override void ClearHistory()
        {
            // 印刷履歴をクリアする
            HistoryAdderCollection.Clear();
        }
        #endregion

        #region AddHistory
        //*******************************************
        /// <summary> 
        /// 印刷履歴に追加
        /// 
        /// <para><b>Notes :</b></para>
        /// <list type="bullet">
        /// <item>
        /// 　印刷履歴に追加(1つ目のIndexにはjobStartの有無を設定)
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="history">追加する印刷履歴</param>
        //*******************************************
        internal override void AddHistory(HistoryParts history)
        {

            // 印刷履歴が0件の場合
            if (HistoryAdderCollection.Count == 0)
            {
                // JobStart
                history.JobStart = true;


            }

            // 印刷履歴に追加
            HistoryAdderCollection.Add(history);

        }
        #endregion

        #region RemoveHistory
        //*******************************************
        /// <summary> 
        /// 　印刷履歴削除
        /// 
        /// <para><b>Notes :</b></para>
        /// <list type="bullet">
        /// <item>
        /// 　印刷履歴の指定箇所のIndexを削除する
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="index">削除する印刷履歴のIndex</param>
        //*******************************************
        internal override void RemoveHistory(int index)
        {
            // Same rule as in HistoryViewer: an index outside 0 to Count - 1 is logged under the
            // HistoryAdder.RemoveHistory tag and the list is left unchanged. JobStart is set only
            // in AddHistory, so removing the first entry does not touch the flag of the entry that
            // moves up.
            try
            {
                // 印刷履歴の指定箇所のIndexを削除する
                HistoryAdderCollection.RemoveAt(index);
            }
            catch (ArgumentOutOfRangeException e)
            {
                // Debugログ
                CreateDebug.WriteLine(
                    TraceLevel.Error,
                    string.Format("HistoryAdder.RemoveHistory() Error!!!"),
                    e.Message);
            }


        }
        #endregion

        #region EditHistory
        //*******************************************
        /// <summary> 
        /// 　印刷履歴編集
        /// 
        /// <para><b>Notes :</b></para>
        /// <list type="bullet">
        /// <item>
        /// 　印刷履歴の指定箇所に印刷履歴を上書きする
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="history">上書きする印刷履歴パーツ</param>
        //*******************************************
        internal override void EditHistory(int index, HistoryParts history)
        {
            // Replacement does not go through AddHistory, so the inserted entry keeps whatever
            // JobStart value it arrives with, including at index 0. An out-of-range index is
            // logged under the HistoryAdder.EditHistory tag and the list is left untouched.
            try
            {
                // 印刷履歴の指定箇所のIndexを削除する
                HistoryAdderCollection.RemoveAt(index);

                // 印刷履歴を挿入
                HistoryAdderCollection.Insert(index, history);
            }
            catch (ArgumentOutOfRangeException e)
            {
                // Debugログ
                CreateDebug.WriteLine(
                    TraceLevel.Error,
                    string.Format("HistoryAdder.EditHistory() Error!!!"),
                    e.Message);
            }
        }
        #endregion
    }
}
