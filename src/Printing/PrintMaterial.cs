/*
 * Carries the options for one print or preview run from the code that sets them up to the code
 * that prints: record count, selected record indexes, page-break numbers, input mode, preview type
 * and end behavior, card layout, print order and back-side preview details. Every property is a
 * plain get/set pair over a private field. Nothing is checked or computed, so it is up to callers
 * to keep values within sensible ranges and combinations.
 */
using System;
using System.Collections.Generic;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Common;

namespace EvvoDex.Template.Printing
{
    public class PrintMaterial
    {
        #region　フィールド定義

        /// <summary>
        /// Stored as given, with no check against the number or values of entries in RecordIndex.
        /// </summary>
        private int dbRecordMax;
        /// <summary>
        /// Both lists start empty rather than null. The getters return the live list, so callers
        /// may add to it in place, while the setters replace the reference and accept null.
        /// </summary>
        private List<int> recordIndex = new List<int>();
        private List<int> targetPages = new List<int>();
        private AppMode mode;
        private PreviewEnd endType;
        private CARD_FORM_SELECT cardSelect;
        private PrintType type;
        private Document.PRINT_TURN_TYPE printTurn;

        private PreviewFrom from;

        private bool backPreview;
        /// <summary>
        /// Record count for the back-side preview, kept next to the form item order in
        /// backPreviewFormIndex and the item details in backPreviewStr.
        /// </summary>
        private int backPreviewIndex;
        private int backPreviewFormIndex;
        /// <summary>
        /// Starts as a fresh StrBackPreview, so BackPreviewStr returns an object until a caller
        /// assigns something else.
        /// </summary>
        private StrBackPreview backPreviewStr = new StrBackPreview();

        private bool effect;

        private bool formReverse;
        private bool formEnd;
        /// <summary>
        /// Starts at -1 while the other integers start at 0, so an unset position reads as -1 and
        /// not as zero.
        /// </summary>
        private int endFormPosition = -1;

        private bool currentFirstPreview;

        #endregion

        #region　プロパティ定義

        /// <summary>
        /// DBのレコード最大数
        /// </summary>
        public int DbRecordMax
        {
            get { return dbRecordMax; }
            set { dbRecordMax = value; }
        }
        /// <summary>
        /// 入力モード
        /// </summary>
        public AppMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        /// <summary>
        /// プレビュー終了時の挙動
        /// </summary>
        public PreviewEnd EndType
        {
            get { return endType; }
            set { endType = value; }
        }

        /// <summary>
        /// 罫線カードか表形式カード選択
        /// </summary>
        public CARD_FORM_SELECT CardSelect
        {
            get { return cardSelect; }
            set { cardSelect = value; }
        }

        /// <summary>
        /// プレビューの種類
        /// </summary>
        public PrintType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// 背面の順番変更
        /// </summary>
        public Document.PRINT_TURN_TYPE PrintTurn
        {
            get { return printTurn; }
            set { printTurn = value; }
        }

        /// <summary>
        /// プレビュードライバ
        /// </summary>
        public PreviewFrom From
        {
            get { return from; }
            set { from = value; }
        }

        /// <summary>
        /// レコード
        /// </summary>
        public List<int> RecordIndex
        {
            // Returns the same list instance each time, so changes made through it show up in this
            // object.
            get { return recordIndex; }
            set { recordIndex = value; }
        }

        /// <summary>
        /// 改ページ番号
        /// </summary>
        public List<int> TargetPages
        {
            get { return targetPages; }
            set { targetPages = value; }
        }
        /// <summary>
        /// 裏面プレビューフラグ
        /// </summary>
        public bool BackPreview
        {
            get { return backPreview; }
            set { backPreview = value; }
        }
        /// <summary>
        /// 裏面プレビューのレコード数
        /// </summary>
        public int BackPreviewIndex
        {
            get { return backPreviewIndex; }
            set { backPreviewIndex = value; }
        }

        /// <summary>
        /// 裏面のフォーム項目順
        /// </summary>
        public int BackPreviewFormIndex
        {
            get { return backPreviewFormIndex; }
            set { backPreviewFormIndex = value; }
        }

        /// <summary>
        /// 裏面項目情報
        /// </summary>
        public StrBackPreview BackPreviewStr
        {
            get { return backPreviewStr; }
            set { backPreviewStr = value; }
        }

        /// <summary>
        /// エフェクト
        /// </summary>
        public bool Effect
        {
            get { return effect; }
            set { effect = value; }
        }


        public bool FormReverse
        {
            get { return formReverse; }
            set { formReverse = value; }
        }

        public bool FormEnd
        {
            get { return formEnd; }
            set { formEnd = value; }
        }

        /// <summary>
        /// Reads -1 until a caller assigns a position.
        /// </summary>
        public int EndFormPosition
        {
            get { return endFormPosition; }
            set { endFormPosition = value; }
        }

        public bool CurrentFirstPreview
        {
            get { return currentFirstPreview; }
            set { currentFirstPreview = value; }
        }

        #endregion
    }
}
