/*
 * Holds the base print settings of a form: copies, collate, printer and device data, mask and
 * overlay, record-range and database-driven printing, and form selection lists. Several settings
 * are mirrored under two property names. Each mirroring setter writes its own field first and
 * calls the partner's setter only when the partner differs, which keeps both equal and stops the
 * recursion after one round. Setting RecordRangeWord also switches record-range printing on or
 * off. AllInitialize puts a subset of fields back to the same values as their initializers.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Xml.Serialization;
using EvvoDex.Template.Database;

namespace EvvoDex.Template.Printing {
    /// <summary>
    /// 帳票による通常用印刷設定クラス
    /// </summary>
    [Serializable]
    public class PrintSettingInfo
    {
        /// <summary>
        /// Backing fields are split between this block and a block after the properties. Field
        /// initializers run before the constructor body wherever they are declared, so every new
        /// instance starts with these defaults.
        /// </summary>
        private bool collate = false;
        private bool overlay = false;
        private bool recordSelectCheckState = false;
        private bool printAutoSave = false;
        private int printPerFormat = 0;
        private bool bExistForms = false;

        /// <summary>
        /// 印刷バージョン
        /// </summary>
        public string PrintVersion
        {
            get { return printVersion; }
            set { printVersion = value; }
        }

        /// <summary>
        /// 登録する解像度
        /// </summary>
        public double Resulution
        {
            // Starts at 600. The reset does not change it.
            get { return resulution; }
            set { resulution = value; }
        }

        /// <summary>
        /// 部単位指示プロパティ
        /// 有効 : true 部単位で印刷される
        /// 無効 : false ページ単位で印刷される
        /// </summary>
        public bool Collate
        {
            get { return collate; }
            set { collate = value; }
        }

        /// <summary>
        /// 印刷部数(表記:Mode式印刷部数)
        /// </summary>
        public int Copies
        {
            get { return copies; }
            set { copies = value; }
        }

        /// <summary>
        /// 印刷プリンタの設定
        /// </summary>
        public string PrinterName
        {
            get { return printerName; }
            set { printerName = value; }
        }

        /// <summary>
        /// 重ね合わせ印刷
        /// </summary>
        public bool Overlay
        {
            get { return overlay; }
            set { overlay = value; }
        }

        /// <summary>
        /// 非印刷マスク部の印刷
        /// true:マスク部を印刷しない/false:マスク部を印刷する
        /// </summary>
        public bool Mask
        {
            // Defaults to true and is set back to true by BaseSettingInitialize.
            get { return mask; }
            set { mask = value; }
        }

        /// <summary>
        /// 固定オブジェクト、レコード印刷プロパティ
        /// </summary>
        public bool BRecordNumPrint
        {
            // The mirroring runs one way only: setting this updates FixObjRecordPrint, but setting
            // FixObjRecordPrint directly leaves this field alone. The two can therefore differ.
            get { return bRecordNumPrint; }
            set
            {
                bRecordNumPrint = value;
                if (FixObjRecordPrint != value)
                    FixObjRecordPrint = value;
            }
        }

        /// <summary>
        /// 固定オブジェクト、レコード印刷選択プロパティ
        /// true:固定オブジェクト優先
        /// false:レコード優先印刷
        /// </summary>
        public bool FixObjRecordPrint
        {
            get { return fixObjRecordPrint; }
            set { fixObjRecordPrint = value; }
        }

        /// <summary>
        /// 印刷対象帳票選択
        /// </summary>
        public int FormSelect
        {
            get { return formSelect; }
            set { formSelect = value; }
        }

        /// <summary>
        /// レコード印刷有効選択プロパティ
        /// </summary>
        public bool RecordSelectCheckState
        {
            get { return recordSelectCheckState; }
            set
            {
                recordSelectCheckState = value;
                // Mirrors BRecordSelectPrint. Setting true here writes the field, then sees the
                // partner as false and sets it. The partner's setter then finds this property
                // already true and stops.
                if (BRecordSelectPrint != value)
                    BRecordSelectPrint = value;
            }
        }

        /// <summary>
        /// 印刷自動保存
        /// </summary>
        public bool PrintAutoSave
        {
            get { return printAutoSave; }
            set { printAutoSave = value; }
        }

        /// <summary>
        /// １ページ毎に印刷：true / １ページ単位印刷：false
        /// </summary>
        public int PrintPerFormat
        {
            // Held as an integer that starts at 0 and is reset to 0.
            get { return printPerFormat; }
            set { printPerFormat = value; }
        }

        /// <summary>
        /// シート数オブジェクト用Indexプロパティ(表記:LOT用)
        /// </summary>
        public int SheetNumIndex
        {
            get { return sheetNumIndex; }
            set
            {
                sheetNumIndex = value;
                // Trace for 5: sheetNumIndex becomes 5, DBPrintCIndex is still -1 so its setter
                // runs, stores 5, finds SheetNumIndex already 5 and stops. Writing the field
                // before the check is what prevents endless recursion.
                if (DBPrintCIndex != value)
                    DBPrintCIndex = value;
            }
        }
        public int DBPrintCIndex
        {
            get { return dBPrintCIndex; }
            set
            {
                dBPrintCIndex = value;
                if (SheetNumIndex != value)
                    SheetNumIndex = value;
            }
        }
        /// <summary>
        /// 存在帳票プロパティ
        /// </summary>
        public bool BExistForms
        {
            get { return bExistForms; }
            set { bExistForms = value; }
        }
        /// <summary>
        /// 印刷設定共有クラス変更時所間旬選択されていた帳票のプロパティ
        /// </summary>
        [XmlIgnore]
        public int CurrentIndex
        {
            // XmlIgnore, so it is not written by XmlSerializer. The backing field is protected.
            get { return currentIndex; }
            set { currentIndex = value; }
        }

        /// <summary>
        /// プリンタ出力を行う時に必要とされるデバイス情報の保存
        /// </summary>
        public byte[] Dev
        {
            // Returns and stores the caller's array itself, with no copy. It is null until set.
            get { return dev; }
            set { dev = value; }
        }
        /// <summary>
        /// 帳票が複数あった時に、次の帳票に以降するかどうかのプロパティ
        /// </summary>
        public bool FormPrintTurnChange
        {
            get { return formPrintTurnChange; }
            set { formPrintTurnChange = value; }
        }
        /// <summary>
        /// レコード印刷で使用するコントロールの入力文字列指示を行うプロパティ
        /// </summary>
        public string RecordIndexSelect
        {
            get { return recordIndexSelect; }
            set
            {
                recordIndexSelect = value;
                // One-way link: this updates RecordRangeWord, which in turn updates
                // RecordSelectCheckState. Setting RecordRangeWord never writes back here.
                if (RecordRangeWord != value)
                    RecordRangeWord = value;
            }
        }

        /// <summary>
        /// レコード印刷で使用するコントロールの入力文字列指示を行うプロパティ
        /// </summary>
        public string RecordRangeWord
        {
            get { return recordRangeWord; }
            set
            {
                recordRangeWord = value;
                // Unconditional. For example, "1-5" gives true, while an empty string or null
                // gives false. Any earlier RecordSelectCheckState value is overwritten, so callers
                // that want a specific flag set it after the range word.
                RecordSelectCheckState = !string.IsNullOrEmpty(recordRangeWord);
            }
        }

        /// <summary>
        /// 状態保存に使用する使用する対象データの数のプロパティ
        /// </summary>
        public int DataCount
        {
            get { return dataCount; }
            set { dataCount = value; }
        }

        /// <summary>
        /// レコード印刷での処理に使用する反転帳票を状態を保持しておくリストのプロパティ
        /// </summary>
        public List<string> TurnList
        {
            get { return turnList; }
            set { turnList = value; }
        }

        /// <summary>
        /// レコード印刷で処理に使用するレコードパラメータを保持しておくプロパティ
        /// </summary>
        public string RecordPrintColmun
        {
            get { return recordPrintColmun; }
            set
            {
                recordPrintColmun = value;
                if (DbPrintTargetColmun != value)
                    DbPrintTargetColmun = value;
            }
        }
        public string DbPrintTargetColmun
        {
            get { return dbPrintTargetColmun; }
            set
            {
                dbPrintTargetColmun = value;
                // Mirrors RecordPrintColmun with the same write-then-compare pattern. Null counts
                // as a value and is mirrored as well.
                if (RecordPrintColmun != value)
                    RecordPrintColmun = value;
            }
        }
        /// <summary>
        /// レコード印刷有効選択プロパティ
        /// </summary>
        public bool BRecordSelectPrint
        {
            get { return bRecordSelectPrint; }
            set
            {
                bRecordSelectPrint = value;
                if (RecordSelectCheckState != value)
                    RecordSelectCheckState = value;
            }
        }

        /// <summary>
        /// レコード印刷有効選択プロパティ
        /// </summary>
        public bool CopiesFromRecordNum
        {
            get { return copiesFromRecordNum; }
            set
            {
                copiesFromRecordNum = value;
                // Mirrors BCopyNumDBRecord.
                if (BCopyNumDBRecord != value)
                    BCopyNumDBRecord = value;
            }
        }
        /// <summary>
        /// 印刷部数の直接入力の印刷有効の選択プロパティ
        /// ※bindingの事情としては良くないのだが
        /// realprintengineの部数設定にはこのプロパティから使用している
        /// ので、保持した状態ではプロパティを保持しないように変更している
        /// （印刷中の状態ではコントロールのClickイベントなどが発生しないから）
        /// </summary>
        public bool BCopiesSelectPrint
        {
            get { return bCopiesSelectPrint; }
            set
            {
                bCopiesSelectPrint = value;
                if (CopiesFromDBNum != value)
                    CopiesFromDBNum = value;
            }
        }

        /// <summary>
        /// 印刷部数の直接入力の印刷有効の選択プロパティ
        /// ※bindingの事情としては良くないのだが
        /// realprintengineの部数設定にはこのプロパティから使用している
        /// ので、保持した状態ではプロパティを保持しないように変更している
        /// （印刷中の状態ではコントロールのClickイベントなどが発生しないから）
        /// </summary>
        public bool CopiesFromDBNum
        {
            get { return copiesFromDBNum; }
            set
            {
                copiesFromDBNum = value;
                // Mirrors BCopiesSelectPrint, so copying either one of the pair carries both.
                if (BCopiesSelectPrint != value)
                    BCopiesSelectPrint = value;
            }
        }
        /// <summary>
        /// プロパティ：1 ページに複数フォームがある場合のフォームの配列
        /// </summary>
        [XmlIgnore]
        public List<int> PerFormPages
        {
            // XmlIgnore, so the page list comes back empty after XML deserialization.
            get { return perFormPages; }
            set { perFormPages = value; }
        }
        /// <summary>
        /// 判定対象がForm順番で管轄できないので
        /// 選択可能帳票の文字列配列を対象に尺取虫法
        /// </summary>
        public List<string> SelectedForms
        {
            get { return selectedForms; }
            set { selectedForms = value; }
        }

        /// <summary>
        /// プロパティ：QueryCol
        /// </summary>
        public QueryCollection QueryCol
        {
            get { return queryCol; }
            set { queryCol = value; }
        }

        /// <summary>
        /// プロパティ：OldQueryCol
        /// </summary>
        [XmlIgnore]
        public QueryCollection OldQueryCol
        {
            // XmlIgnore. Only QueryCol is written to XML.
            get { return oldqueryCol; }
            set { oldqueryCol = value; }
        }

        /// <summary>
        /// 部数用の予備の部数保存用リスト
        /// </summary>
        public List<int> CopiesTemp
        {
            // The setter accepts null. BaseSettingInitialize, and Marge in the derived class,
            // check for null before using it.
            get { return copiesTemp; }
            set { copiesTemp = value; }
        }
        /// <summary>
        /// ナンバリング調整判定用
        /// </summary>
        public bool NumberingAdjust
        {
            get { return numberingAdjust; }
            set { numberingAdjust = value; }
        }

        /// <summary>
        /// 印刷部数を帳票DB・DB式・ナンバリングを利用して指定を行うプロパティ
        /// </summary>
        public bool BCopyNumDBRecord
        {
            get { return bCopyNumDBRecord; }
            set
            {
                bCopyNumDBRecord = value;
                if(CopiesFromRecordNum != value)
                    CopiesFromRecordNum = value;
            }
        }
        /// <summary>
        /// オプションの印刷部数に対する印刷モードオプション
        /// 変数か配列での印刷模索
        /// </summary>
        public bool CopyModePrintByDBorRecord
        {
            get { return copyModePrintByDBorRecord; }
            set { copyModePrintByDBorRecord = value; }
        }

        /// <summary>
        /// Backing fields for the mirrored flag pairs, all starting false.
        /// </summary>
        private bool bRecordSelectPrint = false;
        private bool copiesFromRecordNum = false;
        private bool bCopiesSelectPrint = false;
        private bool copiesFromDBNum = false;
        private bool numberingAdjust = false;
        private bool bCopyNumDBRecord = false;
        private bool copyModePrintByDBorRecord = false;


        // 部数/レコード印刷
        private string printVersion = string.Empty;
        private double resulution = 600;
        private int copies = 1;
        private string printerName = string.Empty;
        private bool mask = true;
        private bool bRecordNumPrint = true;
        private bool fixObjRecordPrint = true;
        private int formSelect = 1;
        /// <summary>
        /// Both start at -1, the same value BaseSettingInitialize restores, and the paired setters
        /// keep them equal.
        /// </summary>
        private int sheetNumIndex = -1;
        private int dBPrintCIndex = -1;//DBListViewIndex
        private string recordIndexSelect = string.Empty;
        private string recordRangeWord = string.Empty;
        /// <summary>
        /// Each instance creates its own lists and query collections, so Clone can add elements to
        /// them without touching the source.
        /// </summary>
        private List<string> turnList = new List<string>();
        private string recordPrintColmun = string.Empty;
        private string dbPrintTargetColmun = string.Empty;

        private List<int> perFormPages = new List<int>();
        private List<string> selectedForms = new List<string>();
        private QueryCollection queryCol = new QueryCollection();
        private QueryCollection oldqueryCol = new QueryCollection();
        private List<int> copiesTemp = new List<int>();
        protected int currentIndex;//表記でEntryIndex
        private byte[] dev = null;
        private bool formPrintTurnChange;
        private int dataCount;
        // ナンバリング、オブジェクト存在状態
        private bool numObjExist = false;
        /// <summary>
        /// Starts false and is set back to false by BaseSettingInitialize.
        /// </summary>
        public bool NumObjExist
        {
            get { return numObjExist; }
            set { numObjExist = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintSettingInfo()
        {
        }


        /// <summary>
        /// Virtual so a derived class can reset its own state first. The derived override calls
        /// this after its cut reset.
        /// </summary>
        public virtual void AllInitialize()
        {
            BaseSettingInitialize();
        }

        private void BaseSettingInitialize()
        {
            // Goes through the property, so SheetNumIndex is also set to -1.
            DBPrintCIndex = -1;
            // Plain fields are written directly, so no mirroring runs for them. bRecordNumPrint,
            // for example, is left as it was.
            printerName = string.Empty;
            overlay = false;
            mask = true;
            fixObjRecordPrint = true;
            formSelect = 1;
            // Through the property, this also sets BRecordSelectPrint to false.
            RecordSelectCheckState = false;
            printAutoSave = false;
            printPerFormat = 0;
            collate = false;
            bExistForms = false;
            numberingAdjust = false;
            numObjExist = false;

            // The empty word sets RecordSelectCheckState to false again. RecordIndexSelect is not
            // touched and may still hold an older string.
            RecordRangeWord = string.Empty;
            // The mirrored setter clears RecordPrintColmun as well.
            DbPrintTargetColmun = string.Empty;
            // The list is cleared in place, so its instance survives. A null list is skipped.
            if (copiesTemp != null)
            {
                copiesTemp.Clear();
            }
        }
    }

}
