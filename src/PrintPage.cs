/*
 * Holds the print state of one page during a print job. This covers required and completed
 * impression counts, cut-line flags, the target label page and its source page indexes, the print
 * option and the field data. PrintNeedCount and DoPrint are the only properties with side effects
 * in their setters. CopiesChangeInitialize uses these properties to reset the page before the next
 * copy.
 */
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;
using System.Collections;
using EvvoDex.Template.Printing;

namespace EvvoDex.Template
{
    //個々のページが持つ印刷状態
    public class PrintPage
    {
        bool recordIndexPrint;//印字記録位置連動するか
        int printNeedCount;//印字必要面数
        int listIndex;
        int printedCount;//印刷した部数 このページを印刷した回数 
        int oneCopyPrintedCount;//1面印刷の印字回数
        bool oneCopyDo;
        bool cutSetting;//切り取り線のぬり設定済み？
        bool cutCandidate;//切り取り線候補として登録されている→切り取り線はcutcandidateate == trueかつcutsettingで判定する
        bool end;
        Page printTargetPage;//印刷対象ラベルページ
        int labelPos;//印刷開始位置
        int baseFramePageIndex;//印刷対象ラベルを作るとき罫線ページのもととして使うページ
        int baseNumberPageIndex;//印刷対象ラベルを作るとき罫線ページのもととして使うページ
        int dataCount;//{印刷対象}本のデータ/28枚のラベルとか
        PrintOption printOption;//印字オプション
        ArrayList fieldNames;
        ArrayList fieldDatas;
        int formID;//印字禁止シート用のID
        CUT_TYPE cutType;//切り取り線がこのページにふくまれる

        public bool RecordIndexPrint
        {
            get { return recordIndexPrint; }
            set { recordIndexPrint = value; }
        }

        /// <summary>
        /// Assigning zero also turns DoPrint off; assigning a non-zero value never turns it back
        /// on.
        /// </summary>
        public int PrintNeedCount
        {
            get { return printNeedCount; }
            set
            {
                printNeedCount = value;
                if (printNeedCount == 0)
                    DoPrint = false;
            }
        }

        public int ListIndex
        {
            get { return listIndex; }
            set { listIndex = value; }
        }

        public int PrintedCount
        {
            get { return printedCount; }
            set { printedCount = value; }
        }

        public int OneCopyPrintedCount
        {
            get { return oneCopyPrintedCount; }
            set { oneCopyPrintedCount = value; }
        }

        public bool OneCopyDo
        {
            get { return oneCopyDo; }
            set { oneCopyDo = value; }
        }

        /// <summary>
        /// Turning printing on also sets OneCopyDo, but turning it off leaves OneCopyDo as it was.
        /// Once OneCopyDo is true, it stays true until it is assigned directly.
        /// </summary>
        public bool DoPrint
        {
            get { return doPrint; }
            set { 
                doPrint = value;
                if (doPrint)
                    OneCopyDo = doPrint;
            }
        }

        public bool CutSetting
        {
            get { return cutSetting; }
            set { cutSetting = value; }
        }

        public bool CutCandidate
        {
            get { return cutCandidate; }
            set { cutCandidate = value; }
        }

        public bool End
        {
            get { return end; }
            set { end = value; }
        }

        public Page PrintTargetPage
        {
            get { return printTargetPage; }
            set { printTargetPage = value; }
        }

        public int LabelPos
        {
            get { return labelPos; }
            set { labelPos = value; }
        }

        public int BaseFramePageIndex
        {
            get { return baseFramePageIndex; }
            set { baseFramePageIndex = value; }
        }

        public int BaseNumberPageIndex
        {
            get { return baseNumberPageIndex; }
            set { baseNumberPageIndex = value; }
        }

        public int DataCount
        {
            get { return dataCount; }
            set { dataCount = value; }
        }

        public PrintOption PrintOption
        {
            get { return printOption; }
            set { this.printOption = value; }
        }

        public ArrayList FieldNames
        {
            get { return fieldNames; }
            set { fieldNames = value; }
        }

        public ArrayList FieldDatas
        {
            get { return fieldDatas; }
            set { fieldDatas = value; }
        }

        public int FormID
        {
            get { return formID; }
            set { formID = value; }
        }

        public CUT_TYPE CutType
        {
            get { return cutType; }
            set { cutType = value; }
        }

        /// <summary>
        /// 1ページ印刷する準備 DoPrint = OneCopyDo
        /// </summary>
        internal void CopiesChangeInitialize()
        {
            // Because the DoPrint setter copies a true value back into OneCopyDo, this assignment
            // leaves OneCopyDo unchanged.
            DoPrint = OneCopyDo;
            End = false;
            // Writes the field instead of the property, so a zero count does not switch DoPrint
            // off again. Example: OneCopyDo true and OneCopyPrintedCount 3 give DoPrint true, End
            // false, PrintNeedCount 3 and OneCopyPrintedCount 0. With OneCopyPrintedCount 0,
            // DoPrint stays true but PrintNeedCount is 0.
            printNeedCount = OneCopyPrintedCount;
            OneCopyPrintedCount = 0;
        }

        /// <summary>
        /// A new page is printable until PrintNeedCount is set to zero or DoPrint to false.
        /// OneCopyDo still starts false, because this initializer does not run the setter.
        /// </summary>
        private bool doPrint = true;
    }
}
