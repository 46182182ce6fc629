/*
 * Collects the PrintPage entries built for one form from PrintPageInfo records, decides which of
 * them are printed and how many times, and answers progress questions for the caller. SetPage
 * copies each incoming record into a new PrintPage, appends it, and flags cut candidates from
 * PrintSetting, which must be assigned first because SetPage reads it on every call. GetPage then
 * hands out the first page still marked DoPrint, after collapsing fixed-data forms to a single
 * printed page. The counting and Check/Is methods sum PrintedCount and PrintNeedCount across the
 * list or scan DoPrint flags, so their answers change as the caller prints pages and updates those
 * fields.
 */
using System;
using System.Collections.Generic;

namespace EvvoDex.Template.Printing
{
    public class FormPrintPageMgr
    {
        /// <summary>
        /// While false, SetPage ignores incoming records, so the page list stops growing.
        /// </summary>
        private bool addMore = true;

        /// <summary>pagegetが使われるときは以下のリストを元に</summary>
        private List<PrintPage> printPageList = new List<PrintPage>();

        /// <summary>
        /// Backs PrintSetting. SetPage reads BFormCut and PrintPerFormat from it, and the GetByPage
        /// methods read PrintPerFormat and CutNumRecord, so it must be assigned before those calls.
        /// </summary>
        private CustomSettingInfo lcSettingInfo;
        private List<int> recordIndexes = new List<int>();

        /// <summary>一行ごとの設定値で初期化されないように、ここで値を持たせておく</summary>
        private string formName = string.Empty;

        /// <summary>
        /// Set to true by SetPrintPageInfo the first time a fixed-data page arrives, and this class
        /// never sets it back. Once it is true, GetPage disables every page after the first.
        /// </summary>
        private bool fixedObject;
        /// <summary>
        /// Stays -1 until the caller assigns it. CheckAllPageRegist treats 0 apart from every other
        /// value, including this default.
        /// </summary>
        private int frameCount = -1;
        private int copies = 1;

        /// <summary>
        /// Copied into FormID of each page this instance builds.
        /// </summary>
        private int id;              // 全体の通し番号
        
        public CustomSettingInfo PrintSetting
        {
            get { return lcSettingInfo; }
            set { lcSettingInfo = value; }
        }

        public bool FixedObject
        {
            get { return fixedObject; }
            set { fixedObject = value; }
        }

        public bool AddMore
        {
            get { return addMore; }
            set { addMore = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public List<PrintPage> PrintPageList
        {
            get { return printPageList; }
            set { printPageList = value; }
        }

        public List<int> RecordIndexes
        {
            get { return recordIndexes; }
            set { recordIndexes = value; }
        }

        public string FormName
        {
            get { return formName; }
            set { formName = value; }
        }

        public int FrameCount
        {
            get { return frameCount; }
            set { frameCount = value; }
        }

        public int Copies
        {
            get { return copies; }
            set { copies = value; }
        }

        /// <summary>
        /// Runs once per incoming record. With BFormCut on and PrintPerFormat 0, the new page
        /// becomes a cut candidate when the list length reaches FrameCount or when FixedObject is
        /// true. For example, with FrameCount 3 the third page is marked. With PrintPerFormat 1
        /// every page is a candidate, and other values mark nothing.
        /// </summary>
        internal void SetPage(PrintPageInfo ppInfo)
        {
            if (!addMore)
            {
                return;
            }

            PrintPage printPage = new PrintPage();

            // Runs before Add so that, inside SetPrintPageInfo, printPageList.Count equals the
            // index the new page will take. FixedObject is also set there before the cut check
            // below reads it.
            this.SetPrintPageInfo(ppInfo, printPage);

            this.printPageList.Add(printPage);

            // データ切れた時点で、出力候補設定
            if (PrintSetting.BFormCut)
            {
                if (PrintSetting.PrintPerFormat == 0)
                {
                    if (FrameCount == PrintPageList.Count)
                    {
                        printPage.CutCandidate = true;
                    }

                    if (FixedObject)
                    {
                        // 固定オブジェクトが描かれていて、FormCutの時、
                        // 新規ページが作られているので、出力候補にして終了

                        printPage.CutCandidate = true;
                    }
                }
                else if (PrintSetting.PrintPerFormat == 1)
                {
                    printPage.CutCandidate = true;
                }
            }
        }

        /// <summary>
        /// PrintPageInfoからPrintPageにセットする
        /// </summary>
        /// <param name="ppInfo">PageInfoクラスの値</param>
        /// <param name="printPage">コピー先のクラス</param>
        private void SetPrintPageInfo(PrintPageInfo ppInfo, PrintPage printPage)
        {
            // Copies the record's fields into the page and resets its per-run state: CutSetting
            // and End become false and LabelPos becomes -1.
            printPage.BaseFramePageIndex = ppInfo.FrameIndex;
            printPage.BaseNumberPageIndex = ppInfo.NumberIndex;
            printPage.CutSetting = false;
            printPage.DataCount = ppInfo.DfCount;
            printPage.FieldDatas = ppInfo.FieldDatas;
            printPage.FieldNames = ppInfo.FieldNames;
            printPage.LabelPos = -1;
            printPage.End = false;
            printPage.PrintOption = ppInfo.Option;
            printPage.PrintTargetPage = ppInfo.FormPage;
            printPage.RecordIndexPrint = ppInfo.RecordIndexPrint;
            printPage.FormID = this.Id;

            //--------------------------
            // 固定データの場合の対応

            if (!ppInfo.FormPage.BVariableExist && !ppInfo.RecordNumPrint)
            {
                // Fixed data means a page with no variables and no record numbering. Only the
                // first such page in the list gets one print. Later ones are registered with a
                // need of 0 and are not printed.
                if (this.printPageList.Count == 0)
                {
                    printPage.PrintNeedCount = 1;
                    printPage.DoPrint = true;
                }
                else
                {
                    printPage.PrintNeedCount = 0;
                    printPage.DoPrint = false;
                }

                // Setting this field is what later makes FixedPrintNumChange and SetPage's cut
                // check treat the whole form as fixed. Returning here leaves ListIndex unset for
                // fixed pages.
                this.fixedObject = true;
                return;
            }

            //---------------------------------------

            printPage.ListIndex = ppInfo.FrameIndex;
            printPage.DoPrint = true;

            // With RecordIndexPrint, the copy count is looked up by FrameIndex. Otherwise it is
            // looked up by the page's position in the list, so the third page added reads
            // RecordCopiesList[2]. Without a copies list, each page needs one print.
            if (ppInfo.RecordCopiesList != null && ppInfo.RecordCopiesList.Count != 0)
            {
                if (printPage.RecordIndexPrint)
                {
                    printPage.PrintNeedCount = (int)ppInfo.RecordCopiesList[printPage.ListIndex];
                }
                else
                {
                    printPage.PrintNeedCount = (int)ppInfo.RecordCopiesList[this.printPageList.Count];
                }
            }
            else
            {
                printPage.PrintNeedCount = 1;
            }
        }

        /// <summary>
        /// 印刷を開始すべき印刷最小単位のPrintPageクラスを取得する
        /// </summary>
        /// <returns></returns>
        internal PrintPage GetPage()
        {
            //固定データの場合 印刷数を1のみに変更する

            this.FixedPrintNumChange();

            // Returns the first page still pending, or null when none is. Pages not indexed by
            // record get ListIndex refreshed to their current list position.
            for (int ii = 0; ii < this.printPageList.Count; ii++)
            {
                if (this.printPageList[ii].DoPrint)
                {
                    if (!this.printPageList[ii].RecordIndexPrint)
                    {
                        this.printPageList[ii].ListIndex = ii;
                    }
                    return this.printPageList[ii];
                }
            }

            return null;
        }

        /// <summary>
        /// GetPageで固定データだけを印刷する場合に、DoPrintのみを1回印刷するように変更する
        /// </summary>
        private void FixedPrintNumChange()
        {
            // Only index 0 keeps its DoPrint flag. That flag is never turned back on here, so it
            // stays off once the caller has cleared it.
            if (!this.fixedObject)
            {
                return;
            }

            for (int i = 1; i < this.printPageList.Count; i++)
            {
                this.printPageList[i].DoPrint = false;
            }
        }

        /// <summary>
        /// Delegates to each page's own CopiesChangeInitialize and leaves the list order and
        /// contents unchanged.
        /// </summary>
        internal void CopiesChangeInitialize()
        {
            foreach (PrintPage ppg in this.printPageList)
                ppg.CopiesChangeInitialize();

        }


        /// <summary>
        /// Sum of PrintedCount over all pages. IsPrintFinishedForm compares it with
        /// GetTotalNeedPrintNum.
        /// </summary>
        internal int GetPrintedNum()
        {
            int num = 0;

            for (int i = 0; i < PrintPageList.Count; i++)
            {
                num += PrintPageList[i].PrintedCount;
            }
            return num;
        }

        /// <summary>
        /// Sum of PrintNeedCount over all pages. Fixed-data pages after the first add 0.
        /// </summary>
        internal int GetTotalNeedPrintNum()
        {
            int need = 0;

            for (int i = 0; i < this.PrintPageList.Count; i++)
            {
                need += this.PrintPageList[i].PrintNeedCount;
            }

            return need;
        }


        /// <summary>
        /// Empties the page list only. fixedObject, FrameCount, RecordIndexes and the other fields
        /// keep their values.
        /// </summary>
        internal void Initialeze()
        {
            if (this.printPageList != null)
            {
                this.printPageList.Clear();
            }
        }

        /// <summary>
        /// 帳票設定の印刷数分で、このクラスが生成される時、
        /// 帳票データの残量が１もなくなったか確認する。
        /// (フレームとかジャンプは今のところ考慮してない)
        /// </summary>
        /// <returns></returns>
        internal bool CheckAllPageRegist()
        {
            // Any FrameCount other than 0, including the default -1, takes this branch. A fixed
            // form is complete only when exactly one page exists and it is no longer pending.
            if (this.FrameCount != 0)
            {
                if (this.FixedObject)
                {
                    if (this.printPageList.Count == 1)
                    {
                        if (this.printPageList[0].DoPrint)
                        {
                            return false;
                        }
                        return true;
                    }
                    return false;
                }

                // When the first page's paper has SurfacesType 1, each page holds several labels.
                // Registration is complete once pages times labels per page covers FrameCount and
                // nothing is pending: FrameCount 10 with 3 pages of 4 labels gives 12 >= 10. The
                // first page's paper stands for every page, so the list must hold at least one
                // entry here.
                if (this.printPageList[0].PrintTargetPage.Paper.SurfacesType == 1)
                {
                    if (this.FrameCount <= this.printPageList.Count
                        * this.printPageList[0].PrintTargetPage.Paper.GetLabelCount(false))
                    {
                        for (int ii = 0; ii < this.printPageList.Count; ii++)
                        {
                            if (this.printPageList[ii].DoPrint)
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    return false;
                }

                // Otherwise each frame has one page: registration is complete when the two counts
                // match and no page is pending.
                if (this.FrameCount == this.printPageList.Count)
                {
                    for (int ii = 0; ii < this.printPageList.Count; ii++)
                    {
                        if (this.printPageList[ii].DoPrint)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }
            else
            {
                // With FrameCount 0, an empty list counts as complete. A non-empty list is
                // complete when no page is pending.
                if (this.printPageList.Count > 0)
                {
                    for (int i = 0; i < this.printPageList.Count; i++)
                    {
                        if (this.printPageList[i].DoPrint)
                        {
                            return false;
                        }
                    }

                    return true;
                }
                return true;
            }
        }

        /// <summary>
        /// 呼び出し元から渡されたページが一連の、最後のページか判断するメソッド
        /// </summary>
        /// <param name="targetPage"></param>
        /// <returns></returns>
        internal bool IsFinalPage(PrintPage targetPage)
        {
            // Returns true only when registration is complete and targetPage is the same object as
            // the last list entry. The comparison is by reference, so an equal copy does not
            // match.
            if (!this.CheckAllPageRegist())
            {
                return false;
            }

            for (int ii = 0; ii < this.printPageList.Count; ii++)
            {
                if (this.printPageList[this.printPageList.Count - 1] == targetPage)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True while any page is still pending. Unlike CheckAllPageRegist, it ignores FrameCount.
        /// </summary>
        internal bool IsExistRemainderPage()
        {
            for (int ii = 0; ii < this.printPageList.Count; ii++)
            {
                if (this.printPageList[ii].DoPrint)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finished when the printed and needed totals match exactly, for example 4 printed of 4
        /// needed. An empty list gives 0 == 0 and counts as finished.
        /// </summary>
        internal bool IsPrintFinishedForm()
        {
            if (this.GetPrintedNum() == this.GetTotalNeedPrintNum())
            {
                return true;
            }

            return false;

        }

        #region 誰がPrintFormatbyRecordでフォームを扱うか判断させるためにできた
        /// <summary>
        /// With PrintPerFormat 1, returns the PrintedCount of the last page in list order whose
        /// DoPrint is false, because later matches overwrite earlier ones. With PrintPerFormat 0,
        /// returns the total needed count. Any other value gives 0.
        /// </summary>
        internal int GetByPageByForm()
        {
            int num = 0;

            if (this.PrintSetting.PrintPerFormat == 1)
            {
                for (int i = 0; i < this.printPageList.Count; i++)
                {
                    if (!this.printPageList[i].DoPrint)
                    {
                        num = this.printPageList[i].PrintedCount;
                    }
                }
            }
            else if (this.PrintSetting.PrintPerFormat == 0)
            {
                num = this.GetTotalNeedPrintNum();
            }

            return num;
        }

        /// <summary>
        /// Uses the same scan as the PrintPerFormat 1 case above, whatever the setting. Returns 0
        /// when every page is still pending.
        /// </summary>
        internal int GetByPageByRecordUnit()
        {
            int num = 0;

            for (int i = 0; i < this.printPageList.Count; i++)
            {
                if (!this.printPageList[i].DoPrint)
                {
                    num = this.printPageList[i].PrintedCount;
                }
            }

            return num;
        }

        internal int GetByPageByRecordInner()
        {
            return this.PrintSetting.CutNumRecord;
        }

        /// <summary>
        /// Remainder of needCount over CutNumRecord: 7 records cut every 3 gives 1. A CutNumRecord
        /// of 0 throws DivideByZeroException.
        /// </summary>
        internal int GetByPageByRecChange(int needCount)
        {
            int num = 0;

            num = needCount % this.PrintSetting.CutNumRecord;

            return num;
        }


        internal int GetByPageByFormRecUnit()
        {
            return this.GetByPageByRecordUnit();
        }

        internal int GetByPageByFormRecInner()
        {
            return this.GetByPageByRecordInner();
        }

        /// <summary>
        /// Computes the same sum as GetPrintedNum.
        /// </summary>
        internal int FormPageIndex()
        {
            int num = 0;

            for (int i = 0; i < this.printPageList.Count; i++)
            {
                num += this.printPageList[i].PrintedCount;
            }

            return num;
        }
        #endregion
    }
}
