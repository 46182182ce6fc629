/*
 * Keeps two lists of print-history entries: a view list of recorded history and an adder list of
 * entries staged before printing. HistoryAdjust copies the staged entries onto the end of the view
 * list, and MargeCollection appends any other list in the same way; neither one removes
 * duplicates. The add, remove, edit and clear operations on the staged list are empty virtual
 * methods here and only take effect in subclasses. XmlInclude lets XmlSerializer write and read
 * the two listed derived types in place of this base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 印刷履歴を扱う親クラスです。
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(HistoryAdder))]
    [XmlInclude(typeof(HistoryViewer))]
    public class PrintHistory
    {
        #region メンバー変数を定義しています。

        /// <summary>
        /// 表示データとして管理している印刷履歴のリストです。全ての項目はこのリストで実現されています。
        /// </summary>
        private List<HistoryParts> historyViewCollection = new List<HistoryParts>();

        /// <summary>
        /// 印刷前に仮想で入れる印刷データのリストです。
        /// </summary>
        private List<HistoryParts> historyAdderCollection = new List<HistoryParts>();

        #endregion

        #region クラスのメソッドを定義しています。

        #region プロパティ

        /// <summary>
        /// 表示データとして管理している印刷履歴のリストを取得します。
        /// </summary>
        public List<HistoryParts> HistoryViewCollection
        {
            get
            {
                return historyViewCollection;
            }
            set
            {
                // The setter accepts any list, including null; GetLastDay is the only method here
                // that checks for a null view list.
                historyViewCollection = value;
            }
        }

        /// <summary>
        /// 印刷前に仮想で入れる印刷データのリストを取得します。
        /// </summary>
        public List<HistoryParts> HistoryAdderCollection
        {
            get
            {
                return historyAdderCollection;
            }
            set
            {
                historyAdderCollection = value;
            }
        }
        #endregion

        #region 指定された分のコレクションを、HistoryViewCollectionにマージします。
        /// <summary>
        ///  指定された分のコレクションを、HistoryViewCollectionにマージします。 
        /// </summary>
        /// <param name="historyCollection">HistoryViewCollectionにマージする分のリスト。</param>
        internal void MargeCollection(List<HistoryParts> historyCollection)
        {
            foreach (HistoryParts item in historyCollection)
            {
                // Items keep the given order and go after the entries already present; an empty
                // list leaves the view unchanged.
                historyViewCollection.Add(item);
            }
        }
        #endregion

        #region historyAdderCollectionから印刷履歴を削除、追加します。

        #region historyCollectionAdderに追加します。
        /// <summary>
        /// historyCollectionAdderに追加します。
        /// </summary>
        /// <param name="history">印刷パーツの情報</param>
        internal virtual void AddHistory(HistoryParts history)
        {
        }

        #endregion

        #region historyCollectionAdderから削除します。
        /// <summary>
        /// historyCollectionAdderから削除します。
        /// </summary>
        /// <param name="index">リストから削除するインデックス</param>
        internal virtual void RemoveHistory(int index)
        {
        }
        #endregion

        #region historyCollectionAdder編集します。
        /// <summary>
        /// historyCollectionAdder編集します。
        /// </summary>
        /// <param name="index">historyCollectionAdderのインデックス</param>
        internal virtual void EditHistory(int index, HistoryParts history)
        {
        }
        #endregion

        #region historyCollectionAdderをクリアします。
        /// <summary>
        /// historyCollectionAdderをクリアします。
        /// </summary>
        internal virtual void ClearHistory()
        {
        }
        #endregion

        #endregion

        #region 印刷履歴ビューに、印刷前に仮想で入れた印刷データを追加します。
        /// <summary>
        /// 印刷履歴ビューに、印刷前に仮想で入れた印刷データを追加します。
        /// </summary>
        internal void HistoryAdjust()
        {
            // The staged list is not cleared afterwards, so calling this twice appends the same
            // entries twice; ClearAllHistory empties both lists.
            foreach (HistoryParts history in HistoryAdderCollection)
            {
                historyViewCollection.Add(history);
            }
        }
        #endregion

        #region 一番最後の印刷履歴の、印刷開始時刻を取得します。
        /// <summary>
        /// 一番最後の印刷履歴の、印刷開始時刻を取得します。
        /// </summary>
        internal DateTime GetLastDay(ref bool result)
        {
            // 印刷履歴ビューがnullかあるいは履歴が無い場合はfalseを返して処理終了。
            if (HistoryViewCollection == null || HistoryViewCollection.Count == 0)
            {
                // result is only ever written here. On the success path it keeps whatever the
                // caller passed in, so callers must set it to true before the call.
                result = false;
                return DateTime.Now;
            }

            DateTime dt = DateTime.Now;

            // The entry at the end of the list is taken as the most recent, matching the append
            // order of MargeCollection and HistoryAdjust.
            try
            {
                // 一番最後の印刷時刻を取得する。
                dt = HistoryViewCollection[HistoryViewCollection.Count - 1].StartTime;
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "PrintHistory.GetLastDay() Error!!! {0}", ex.Message);
            }

            // If reading the last entry threw, the error was logged and dt still holds
            // DateTime.Now, with result left unchanged.
            return dt;
        }
        #endregion

        /// <summary>
        /// 全ての印刷履歴をクリアします。
        /// </summary>
        internal void ClearAllHistory()
        {
            HistoryViewCollection.Clear();
            HistoryAdderCollection.Clear();
        }

        #endregion
    }
}
