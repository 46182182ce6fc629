/*
 * Drives paged printing across several forms. RegistFormPPMgr creates or selects one
 * FormPrintPageMgr per form, SetPage feeds page info into the selected one, and GetPage then pulls
 * printable pages back out one at a time. Shared counters (pages printed, current copy, current
 * form index) decide when a page is finished, when the job ends, which form comes next and whether
 * the paper is cut. PrintPerFormat 0 moves to another form only after a form's final page, while 1
 * rotates among forms that still have pages left. With collated copies, once every form has
 * registered all its pages, all forms are reset and the copy counter rises. PrintSettingInfo and
 * Table must be set before GetPage, and Initialize clears the job state between runs.
 */
using System.Collections.Generic;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template
{
    public class PrintPageManager
    {
        #region private フィールド

        /// <summary>
        /// Handed by reference to every PrintPageInfo in SetPage, so later changes to this list are
        /// seen by pages already set.
        /// </summary>
        List<uint> recordCopiesList = new List<uint>();
        /// <summary>
        /// When non-empty, SetPage copies these indexes into a new form and flags record-index
        /// printing. When the settings select records, its count becomes the new form's FrameCount.
        /// </summary>
        List<int> recordIndexList = new List<int>();
        /// <summary>
        /// RegistFormPPMgr allows null here, but SetPage, GetPage and the cut logic dereference it,
        /// so it must be assigned before those run.
        /// </summary>
        CustomSettingInfo printSettingInfo = null;
        int dataFrameCount;
        /// <summary>
        /// Target page count for the whole job; SetPageInfo marks a page End by comparing
        /// printedPageCount against it.
        /// </summary>
        int totalPrintNum;
        /// <summary>
        /// Pages counted as printed so far. While it is 0, GetPage re-chooses the starting form on
        /// every call.
        /// </summary>
        int printedPageCount;
        EvvoDex.Core.Parts.Frames.FrameTable table;
        EvvoDex.Core.Parts.Frames.FramePages numTable;
        /// <summary>
        /// Form index used by GetPage when PrintPerFormat is 1; -1 means no form has pages left.
        /// </summary>
        private int recordPrintFormID = 0;
        bool[] isNumberFrames = null;

        /// <summary>
        /// Position in formPPList of the current form, not a FormPrintPageMgr.Id; -1 means none has
        /// been chosen.
        /// </summary>
        int formID = -1;
        FormPrintPageMgr nowForm = null;
        bool copiesEnd = false;

        /// <summary>
        /// One-based number of the copy being produced; IsCopiesUp raises it up to
        /// printSettingInfo.Copies under collation.
        /// </summary>
        int copies = 1;

        /// <summary>
        /// Set by GetInstance; NullPageAction checks final pages through this static instance.
        /// </summary>
        static PrintPageManager ppManager;
        List<List<int>> formRecords = new List<List<int>>();
        /// <summary>
        /// Expected number of forms with pages to print; GetPage and IsCopiesUp compare it with the
        /// live count from GetPrintTargetFormNum.
        /// </summary>
        int formNum = 0;

        #endregion

        /// <summary>
        /// Forms in registration order; every lookup by formID, recordPrintFormID or a formIndex
        /// uses positions in this list.
        /// </summary>
        public List<FormPrintPageMgr> formPPList = new List<FormPrintPageMgr>();

        Document doc;

        public Document Doc
        {
            get { return doc; }
            set { doc = value; }
        }
        
        /// <summary>
        /// Private so that instances come only from GetInstance.
        /// </summary>
        private PrintPageManager()
        {
        }

        #region パブリックプロパティ

        public int FormID
        {
            get
            {
                return formID;
            }
        }
        public int FormNum
        {
            get
            {
                return formNum;
            }
            set
            {
                formNum = value;
            }
        }
        
        /// <summary>
        /// 現在記録した印刷情報
        /// </summary>
        public FormPrintPageMgr NowForm
        {
            get
            {
                return nowForm;
            }
        }
        
        /// <summary>
        /// 印刷済み枚数
        /// </summary>
        public int PrintedPageCount
        {
            get
            {
                return printedPageCount;
            }
            set
            {
                printedPageCount = value;
            }
        }
        public bool CopiesEnd
        {
            get
            {
                return copiesEnd;
            }
            set
            {
                copiesEnd = value;
            }
        }
        public int Copies
        {
            get
            {
                return copies;
            }
            set
            {
                copies = value;
            }
        }
        public bool[] IsNumberFrames
        {
            get
            {
                return isNumberFrames;
            }
            set
            {
                isNumberFrames = value;
            }
        }
        public EvvoDex.Core.Parts.Frames.FramePages NumTable
        {
            get
            {
                return numTable;
            }
            set
            {
                numTable = value;
            }
        }
        public EvvoDex.Core.Parts.Frames.FrameTable Table
        {
            get
            {
                return table;
            }
            set
            {
                table = value;
            }
        }

        public List<int> RecordIndexList
        {
            get
            {
                return recordIndexList;
            }
            set
            {
                recordIndexList = value;
            }
        }
        public List<uint> RecordCopiesList
        {
            get
            {
                return recordCopiesList;
            }
            set
            {
                recordCopiesList = value;
            }
        }
        public int TotalPrintNum
        {
            get
            {
                return totalPrintNum;
            }
            set
            {
                totalPrintNum = value;
            }
        }
        public int DataFrameCount
        {
            get
            {
                return dataFrameCount;
            }
            set
            {
                dataFrameCount = value;
            }
        }

        public CustomSettingInfo PrintSettingInfo
        {
            get
            {
                return printSettingInfo;
            }
            set
            {
                printSettingInfo = value;
            }
        }

        public List<List<int>> FormRecords
        {
            get
            {
                return formRecords;
            }
            set
            {
                formRecords = value;
            }
        }

        /// <summary>
        /// Wraps recPrnFormID, not recordPrintFormID; the two are tracked separately.
        /// </summary>
        public int RecPrnFormID
        {
            get
            {
                return recPrnFormID;
            }
            set
            {
                recPrnFormID = value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// インスタンスを生成する
        /// </summary>
        /// <returns></returns>
        public static PrintPageManager GetInstance()
        {
            // Each call builds a fresh manager and replaces the static one, so state from any
            // earlier instance is not carried over.
            ppManager = new PrintPageManager();

            return ppManager;
        }
        /// <summary>
        /// FormPrintPageMgrの登録
        /// </summary>
        /// <param name="index"></param>
        public void RegistFormPPMgr(int index, string formName, int contPrnStartIndex)
        {
            // A form already registered under this Id only becomes current again; its name,
            // copies, settings and frame count stay as first set.
            foreach (FormPrintPageMgr fpMgr in formPPList)
            {
                if (fpMgr.Id == index)
                {
                    nowForm = fpMgr;
                    return;
                }
            }

            FormPrintPageMgr mgr = new FormPrintPageMgr();
            mgr.Id = index;
            mgr.FormName = formName;
            // The new form takes the copy number current at registration time.
            mgr.Copies = this.Copies;
            mgr.PrintSetting = this.printSettingInfo;

            // Frame count is the selected record count only when a setting exists and record
            // selection is on; otherwise it is the data frame count.
            if (printSettingInfo != null)
            {
                if (printSettingInfo.RecordSelectCheckState)
                {
                    mgr.FrameCount = this.RecordIndexList.Count;
                }
                else
                {
                    mgr.FrameCount = this.DataFrameCount;
                }
            }
            else
            {
                mgr.FrameCount = this.DataFrameCount;
            }

            formPPList.Add(mgr);

            nowForm = mgr;
        }

        #endregion

        #region 印刷ページのセット処理

        /// <summary>
        /// ページ設定。ページ設定終了時にtrueを返す。
        /// </summary>
        /// <param name="ppInfo"></param>
        /// <returns></returns>
        public bool SetPage(PrintPageInfo ppInfo)
        {
            bool result = true;
            try
            {
                // Without a current form nothing is registered and false is returned; any
                // exception inside, such as a null printSettingInfo, also gives false.
                if (nowForm != null)
                {
                    if (this.RecordIndexList != null && this.RecordIndexList.Count != 0)
                    {
                        //新しく帳票を作るときだけ
                        //帳票内レコード印刷機能を使って印刷するのに印刷対象データを見てデータ分増枚数するとき
                        //InitializeRecordInfoListが呼ばれるので要再作成。
                        if (nowForm.PrintPageList == null || nowForm.PrintPageList.Count == 0)
                        {
                            // Indexes are copied only while the form has no pages, so later
                            // SetPage calls for the same form keep the list already built.
                            int[] recordIndexes = this.RecordIndexList.ToArray();
                            nowForm.RecordIndexes.Clear();
                            foreach (int idx in recordIndexes)
                            {
                                nowForm.RecordIndexes.Add(idx);
                            }
                        }
                        ppInfo.RecordIndexPrint = true;
                    }
                    ppInfo.RecordCopiesList = this.RecordCopiesList;
                    ppInfo.RecordNumPrint = printSettingInfo.FixObjRecordPrint;
                    nowForm.SetPage(ppInfo);
                    return true;
                }
                result = false;
            }
            catch
            {
                result = false;
            }
            return result;
        }
        
        /// <summary>
        /// 最後のページが登録されたかどうか
        /// </summary>
        /// <returns></returns>
        private bool CheckfinalPage(int formIndex)
        {
            // Throws when formIndex is outside formPPList.
            return formPPList[formIndex].CheckAllPageRegist();
        }
        
        /// <summary>
        /// カットが必要かどうか
        /// </summary>
        /// <param name="targetPage">印刷情報</param>
        //printPage.CutCandidateは帳票内でページをカットしなければならないかを判定する際に使用する
        //printSettingInfo.CutNumRecordは帳票内レコードカットのページ数
        private void CheckCutTiming(PrintPage targetPage)
        {
            // Pages marked End keep their earlier cut flags. Example for the count test:
            // PrintNeedCount 3, Copies 2 and PrintedCount 6 give 3*2-6 = 0, so the page has used
            // all its prints across copies and is cut.
            bool doCut = false;
            CUT_TYPE cutType = CUT_TYPE.NONE;
            if (targetPage.End) return;

            // A form cut needs both the form-cut setting and a page flagged as a cut candidate.
            if (this.printSettingInfo.BFormCut && targetPage.CutCandidate)
            {
                if (targetPage.PrintNeedCount * this.Copies - targetPage.PrintedCount == 0)
                {
                    doCut = true;
                    cutType = CUT_TYPE.FORM_CUT;
                }
            }
            if (this.printSettingInfo.BRecordUnitCut)
            {
                // Uses the same "all prints for all copies done" test as the form cut, but without
                // needing CutCandidate.
                if (targetPage.PrintNeedCount * this.Copies - targetPage.PrintedCount == 0)
                {
                    //帳票カットと帳票内レコードカットは同時実行が可能なのでカットのタイプをチェック
                    doCut = true;
                    if (cutType == CUT_TYPE.FORM_CUT)
                    {
                     cutType = CUT_TYPE.FORM_RECORD_UNIT_CUT;
                    }
                    else
                    {
                     cutType = CUT_TYPE.RECORD_UNIT_CUT;
                    }
                    if (this.printSettingInfo.BRecordInnerCut)
                    {
                        //帳票単位するタイミングが設定枚数であったとしてもレコード単位カットが必要な場合は
                        //カットは帳票単位の後にするので対応する
                        if (cutType == CUT_TYPE.FORM_RECORD_UNIT_CUT)
                        {
                            cutType = CUT_TYPE.FORM_RECORD_INNER_CUT;
                        }
                        else if (cutType ==  CUT_TYPE.RECORD_UNIT_CUT)
                        {
                            cutType = CUT_TYPE.RECORD_UNIT_INNER_CUT;
                        }
                    }
                }
            }
            // Every CutNumRecord prints inside a record also cuts. Example: CutNumRecord 2 and
            // PrintedCount 4 give 4 % 2 = 0, so a cut happens; CutNumRecord must be nonzero here.
            if (this.printSettingInfo.BRecordInnerCut && this.printSettingInfo.BRecordUnitCut)
            {
                int modValue = targetPage.PrintedCount % this.printSettingInfo.CutNumRecord;
                if (modValue == 0)
                {
                    //印刷済みの枚数が、設定帳票内レコードカットの倍数のとき
                    doCut = true;
                    // Merges the inner cut with whatever earlier step chose; types already
                    // containing the inner cut match no branch and stay unchanged.
                    if (cutType == CUT_TYPE.FORM_CUT)
                    {
                        cutType = CUT_TYPE.FORM_RECORD_INNER_CUT;
                    }
                    else if(cutType == CUT_TYPE.RECORD_UNIT_CUT)
                    {
                        cutType = CUT_TYPE.RECORD_UNIT_INNER_CUT;
                    }
                    else if (cutType == CUT_TYPE.FORM_RECORD_UNIT_CUT)
                    {
                        cutType = CUT_TYPE.FORM_RECORD_INNER_CUT;
                    }
                    else if (cutType == CUT_TYPE.NONE)
                    {
                        cutType = CUT_TYPE.RECORD_INNER_CUT;
                    }
                }
            }
            // doCut and cutType are written together, so CutSetting is true whenever CutType is
            // not NONE.
            targetPage.CutSetting = doCut;
            targetPage.CutType = cutType;
        }
        

        #endregion

        #region 印刷ページを取得。最終順次のページとふりなおす。

        /// <summary>
        /// ページ取得。
        /// </summary>
        /// <param name="_formChange">帳票切り替えかどうか</param>
        /// <returns></returns>
        internal PrintPage GetPage(ref bool _formChange, ref bool dequeu)
        {
            // Any exception while fetching or updating a page makes GetPage return null, leaving
            // the ref flags as they were at that point.
            try
            {
                PrintPage resultPage = null;

                // In mode 1, a mismatch between FormNum and the count of forms still needing
                // prints ends fetching without touching any state.
                if (printSettingInfo.PrintPerFormat == 1 && GetPrintTargetFormNum() != FormNum)
                {
                    //未印刷のデータが無いのにpageQueに一つ残っている。
                    return null;
                }

                SetStartFormIndex();

                // PrintPerFormat values other than 0 and 1 leave formIx at 0.
                int formIx = 0;
                if (printSettingInfo.PrintPerFormat == 0)
                {
                    formIx = formID;
                }
                else if (printSettingInfo.PrintPerFormat == 1)
                {
                    formIx = recordPrintFormID;
                }

                if (formIx != -1 && formPPList.Count > formIx)
                {
                    resultPage = formPPList[formIx].GetPage();
                }
                else
                {
                    resultPage = null;
                }

                // A null page moves on to the next form, marks the queue entry for removal and may
                // start a new copy.
                if (resultPage == null)
                {
                    NullPageAction(ref _formChange, ref dequeu);
                    return null;
                }
                PageAction(ref _formChange, resultPage);
                // Copy advance is checked after PageAction so it sees the form-change flag that
                // the page update set.
                IsCopiesUp(ref _formChange);
                if (printSettingInfo.PrintPerFormat == 1)
                {
                    RecPrintFormChangeCheck(ref _formChange, resultPage);
                }

                return resultPage;
            }
            catch
            {
                return null;            
            }
        }

        private void RecPrintFormChangeCheck(ref bool _formChange, PrintPage targetPage)
        {
            // Only acts when the page belongs to another form than the last one seen. The change
            // counts as a form change only on that page's first print (OneCopyPrintedCount of 1 or
            // less); later prints of the same page continue without one.
            if (targetPage.FormID != RecPrnFormID)
            {
                if (targetPage.OneCopyPrintedCount > 1)
                {
                    _formChange = false;
                }
                else
                {
                    _formChange = true;
                }
                RecPrnFormID = targetPage.FormID;
            }
        }

        private void PageAction(ref bool _formChange, PrintPage targetPage)
        {
            // Counts the print first, so DoPrint and End below reflect the state after this print.
            SetPageInfo(targetPage);

            // A page that has used up its prints but is not the job's last page triggers a form
            // switch: in mode 0 only after the current form's final page, in mode 1 always.
            if (!targetPage.DoPrint && !targetPage.End)
            {
                if (printSettingInfo.PrintPerFormat == 0)
                {
                    if (formPPList[formID].IsFinalPage(targetPage))
                    {
                        UpFormPrintID(ref _formChange, targetPage.FormID);
                    }
                }
                else if (printSettingInfo.PrintPerFormat == 1)
                {
                    // Lines formID up with the rotating form before UpRecordPrintID advances the
                    // rotation from it.
                    if (this.recordPrintFormID != this.formID)
                    {
                        this.formID = this.recordPrintFormID;
                    }
                    UpRecordPrintID(formID);
                }
            }
            else
            {
                if (printSettingInfo.PrintPerFormat == 0)
                {
                    // A page that still prints, or the last page, clears any pending form change
                    // in mode 0.
                    _formChange = false;
                }
                else if (printSettingInfo.PrintPerFormat == 1
                    && this.recordPrintFormID != this.formID)
                {
                    this.formID = this.recordPrintFormID;
                }
            }
        }

        private void NullPageAction(ref bool _formChange, ref bool dequeu)
        {
            int formIx = 0;


            if (printSettingInfo.PrintPerFormat == 0)
            {
                formIx = formID;
            }
            else
            {
                formIx = recordPrintFormID;
            }

            bool lastPage = false;

            // The form counts as finished when none is chosen, when all its pages are registered,
            // or when it needs no prints at all.
            if (formIx == -1)
            {
                lastPage = true;
            }
            else if (ppManager.CheckfinalPage(formIx) || this.formPPList[formIx].GetTotalNeedPrintNum() < 1)
            {
                lastPage = true;
            }

            if (lastPage)
            {
                if (printSettingInfo.PrintPerFormat == 0)
                {
                    // -1 tells UpFormPrintID to move to the next form after formID that still
                    // needs prints.
                    UpFormPrintID(ref _formChange, -1);
                }
                else if (printSettingInfo.PrintPerFormat == 1)
                {
                    UpRecordPrintID(RecPrnFormID);
                }
            }
            
            // Set on every null page, whether or not the form was finished.
            dequeu = true;
            IsCopiesUp(ref _formChange);
        }

        /// <summary>
        /// 最初の印刷ページの設定
        /// </summary>
        private void SetStartFormIndex()
        {
            if (this.printedPageCount == 0)
            {
                // Both mode indexes start at the same form until the first page is counted.
                this.recordPrintFormID = formID = FirstFormIndex();
            }
        }

        private int FirstFormIndex()
        {
            for (int ix = 0; ix < this.formPPList.Count; ix++)
            {
                if (this.formPPList[ix].GetTotalNeedPrintNum() > 0)
                {
                    return ix;
                }
            }
            // Falls back to 0 when no form needs prints, including an empty list.
            return 0;
        }

        /// <summary>
        /// 指定のページの印刷設定を更新する。
        /// </summary>
        /// <param name="targetPage"></param>
        /// <returns></returns>
        private PrintPage SetPageInfo(PrintPage targetPage)
        {
            bool countSet = false;
            // Copy mode driven by a database column or per-record copies, with no numbering
            // object, counts all of a page's prints in one step instead of one at a time.
            if (printSettingInfo.CopyModePrint)
            {
                if (printSettingInfo.DbPrintTargetColmun != string.Empty
                    || printSettingInfo.CopyModePrintByDBorRecord)
                {
                    if (!PrintCommonMethod.IsExistNumberingObj(doc, printSettingInfo))
                    {
                        targetPage.PrintedCount = targetPage.PrintNeedCount;
                        printedPageCount = printedPageCount + targetPage.PrintNeedCount;
                        // A page needing 0 prints keeps its DoPrint value in this branch.
                        if (targetPage.PrintNeedCount >= 1)
                        {
                            targetPage.DoPrint = false;
                        }
                        countSet = true;
                    }
                }
            }

            if (!countSet)
            {
                // Normal path counts one print; the page stops printing when its per-copy count
                // reaches PrintNeedCount.
                targetPage.PrintedCount++;
                printedPageCount++;
                targetPage.OneCopyPrintedCount++;

                if (targetPage.PrintNeedCount == targetPage.OneCopyPrintedCount)
                {
                    targetPage.DoPrint = false;
                }
            }

            // In mode 1 the page keeps the FormID it already had, which RecPrintFormChangeCheck
            // compares.
            if (this.printSettingInfo.PrintPerFormat == 0)
            {
                targetPage.FormID = formID;
            }
            Table.PageIndex = targetPage.ListIndex;

            int count = targetPage.PrintTargetPage.Paper.GetLabelCount(false);
            if (NumTable != null)
            {
                // The numbering table moves in whole pages of labels: BaseNumberPageIndex 3 with 4
                // labels per paper gives index 12.
                NumTable.PageIndex = targetPage.BaseNumberPageIndex * count;
            }
            // For SurfacesType 1 the end is found in sheets. Example: totalPrintNum 10, collated
            // with 2 copies gives 5 labels per copy; with 4 labels per page 5 % 4 = 1, so 5/4+1 =
            // 2 pages, times 2 copies = 4. The page is End once PrintedPageCount reaches 4 or
            // more.
            if (targetPage.PrintTargetPage.Paper.SurfacesType == 1)
            {
                int labelPerPage = targetPage.PrintTargetPage.Paper.LabelList[0].Locations.Count;

                int targetPrintNum = 1;

                if (printSettingInfo.Collate)
                {
                    targetPrintNum = this.totalPrintNum / printSettingInfo.Copies;
                }
                else
                {
                    targetPrintNum = this.totalPrintNum;
                }
                int pageCount = 1;
                if (targetPrintNum % labelPerPage != 0)
                {
                    pageCount = targetPrintNum / labelPerPage + 1;
                }
                else
                {
                    pageCount = targetPrintNum / labelPerPage;
                }

                int totalPageCount = 1;
                if (printSettingInfo.Collate)
                {
                    totalPageCount = pageCount * printSettingInfo.Copies;
                }
                else
                {
                    totalPageCount = pageCount;
                }

                if (totalPageCount <= this.PrintedPageCount)
                {
                    targetPage.End = true;
                }
            }
            else if (printedPageCount == totalPrintNum)
            {
                targetPage.End = true;
            }
            CheckCutTiming(targetPage);

            return targetPage;
        }
        /// <summary>
        /// 枚数単位での帳票ページ切り替えの場合の、印刷ページ番号更新
        /// </summary>
        /// <param name="id">ページ番号</param>
        private void UpRecordPrintID(int id)
        {
            // Rotates to the next form with remaining pages, wrapping round; see GetNextFormID.
            int nextFormId = 0;
            nextFormId = GetNextFormID(id);
            this.recordPrintFormID = nextFormId;

            if (nextFormId == -1)
            {
                return;
            }

            // After the first print, formID is set to the form just left, not to the next one.
            if (this.printedPageCount >= 1 && nextFormId != id)
            {
                formID = id;
            }
        }

        private int GetNextFormID(int formID)
        {
            // From the last form, or beyond it, the search restarts at index 0. Example with 3
            // forms: id 2 searches 0, 1, 2; id 0 searches 1, 2 and then nothing before 0, so the
            // current form itself is not picked.
            if (formID >= formPPList.Count - 1)
            {
                formID = -1;
            }
            int nextID = formID + 1;
            for (int ix = nextID; ix < formPPList.Count; ix++)
            {
                if (formPPList[ix].IsExistRemainderPage())
                {
                    return ix;
                }
            }
            // Reached after a wrapped search found nothing; no second pass is needed.
            if (formID >= formPPList.Count || formID < 0)
            {
                return -1;
            }
            try
            {
                // Second pass checks only forms before the starting one.
                for (int i = 0; i < formID; i++)
                {
                    if (formPPList[i].IsExistRemainderPage())
                    {
                        return i;
                    }
                }
            }
            catch
            {
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// ページ単位での帳票ページ切り替えの場合の、印刷ページ番号更新
        /// </summary>
        /// <param name="_formChange"></param>
        /// <param name="id"></param>
        private void UpFormPrintID(ref bool _formChange, int id)
        {
            // Before the second print, a move to a specific form is ignored; a search for the next
            // form (-1) still runs.
            if (this.printedPageCount <= 1 && id != -1)
            {
                return;
            }

            // With id -1 the flag is set even when no later form needs prints and formID stays
            // where it is.
            if (this.formID != id)
            {
                _formChange = true;
            }
            if (id == -1)
            {
                for (int ix = this.formID + 1; ix < this.formPPList.Count; ix++)
                {
                    if (this.formPPList[ix].GetTotalNeedPrintNum() > 0)
                    {
                        this.formID = ix;
                        return;
                    }
                }
            }
            else
            {
                this.formID = id;
            }
        }


        #endregion

        #region 冊数移行作業メソッド

        /// <summary>
        /// 枚数を１枚増やす
        /// </summary>
        /// <param name="_formChange"></param>
        private void IsCopiesUp(ref bool _formChange)
        {
            // Only collated printing with copies still to produce can start a new copy.
            if (PrintSettingInfo.Collate)
            {
                if (copies != printSettingInfo.Copies)
                {
                    bool flagByPage = false;
                    for (int ix = 0; ix < formPPList.Count; ix++)
                    {
                        // If the live count of forms needing prints no longer equals FormNum, the
                        // copy is not advanced.
                        if (GetPrintTargetFormNum() != FormNum)
                        {
                            flagByPage = false;
                            break;
                        }

                        // Forms needing no prints are skipped; if none needs prints flagByPage
                        // stays false and no new copy starts.
                        if (formPPList[ix].GetTotalNeedPrintNum() > 0)
                        {
                            flagByPage = formPPList[ix].CheckAllPageRegist();
                            if (flagByPage == false)
                            {
                                break;
                            }
                        }
                    }
                    if (flagByPage)
                    {
                        // In mode 0 a new copy starts only together with a form change.
                        if (printSettingInfo.PrintPerFormat == 0)
                        {
                            if (_formChange == false)
                            {
                                return;
                            }
                        }
                        // Resets every form before the counter rises, then restarts from the first
                        // form that needs prints.
                        CopiesChangeInitialize();
                        this.copies++;
                        this.formID = this.FirstFormIndex();

                        _formChange = true;
                        this.CopiesEnd = false;
                    }
                }
            }
        }

        /// <summary>
        /// 印刷対象となる帳票の数を返す。
        /// </summary>
        /// <returns>印刷対象となる帳票の数</returns>
        private int GetPrintTargetFormNum()
        {
            int formCount = 0;
            for (int ix = 0; ix < formPPList.Count; ix++)
            {
                if (formPPList[ix].GetTotalNeedPrintNum() > 0)
                {
                    formCount++;
                }
            }
            return formCount;
        }

        /// <summary>
        /// 冊数移行作業前処理
        /// </summary>
        internal void CopiesChangeInitialize()
        {
            foreach (FormPrintPageMgr mgr in formPPList)
            {
                mgr.CopiesChangeInitialize();
            }
        }
        #endregion

        /// <summary>
        /// 印刷済みであるかどうか
        /// </summary>
        /// <returns></returns>
        internal bool CheckAllPagePrint()
        {
            // nowForm must not be null. A normal form is complete when its registered pages equal
            // FrameCount; a fixed-object form is complete with exactly one page.
            if ((!nowForm.FixedObject
                && nowForm.PrintPageList.Count == nowForm.FrameCount)
                || (nowForm.FixedObject && nowForm.PrintPageList.Count == 1))
            {
                // Completion also stops further page additions for the current form.
                nowForm.AddMore = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 現在の帳票について登録した印刷ページを取得します
        /// </summary>
        /// <returns></returns>
        internal int GetNowFormPrinted()
        {
            if (nowForm == null || nowForm.PrintPageList == null)
            {
                return 0;
            }
            // Counts pages registered for the current form, not prints made.
            return nowForm.PrintPageList.Count;
        }

        /// <summary>
        /// 現在印刷登録を行なったページ枚数を取得する。
        /// 印刷ページ数とは異なる点に注意。
        /// 冊数印刷でさまざまな形の印刷を終了したかときに使用する
        /// </summary>
        /// <returns></returns>
        internal int GetNowPrintedCount()
        {
            int count = 0;
            for (int ix = 0; ix < formPPList.Count; ix++)
            {
                // Sums each form's own printed count; this can differ from printedPageCount, which
                // counts every print.
                count += formPPList[ix].GetPrintedNum();
            }
            return count;
        }

        /// <summary>
        /// 印刷が終了であるかを判定
        /// </summary>
        /// <returns></returns>
        internal bool CheckTotalPagePrinted()
        {
            // Requires an exact match with TotalPrintNum; a count past it returns false.
            if (this.PrintedPageCount == this.TotalPrintNum)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        internal void Initialize()
        {
            // Resets counters and settings only; formID, recordPrintFormID, recPrnFormID, formNum,
            // formRecords, nowForm and doc keep their values.
            if (formPPList != null)
            {
               formPPList.Clear();
            }
            this.printedPageCount = 0;
            this.TotalPrintNum = 0;
            this.DataFrameCount = 0;
            this.CopiesEnd = false;
            this.Copies = 1;
            this.IsNumberFrames = null;
            this.NumTable = null;
            this.Table = null;

            printSettingInfo = null;
            // New list objects are created, so lists already handed to pages through SetPage are
            // left unchanged.
            this.RecordIndexList = new List<int>();
            this.RecordCopiesList = new List<uint>();
        }

        /// <summary>
        /// 指定された帳票が印刷を終了したか
        /// </summary>
        /// <param name="formID"></param>
        /// <returns></returns>
        internal bool IsPrintFinishedForm(int formID)
        {
            return formPPList[formID].IsPrintFinishedForm();
        }

        /// <summary>
        /// Picks the current form's query by the cut type; NONE or any unlisted type returns 0, and
        /// FormID must be a valid position in formPPList.
        /// </summary>
        internal int GetFormCutByPage(PrintPage printPage)
        {
            int num = 0;
            if (printPage.CutType == CUT_TYPE.FORM_CUT)
            {
                num = formPPList[FormID].GetByPageByForm();
            }
            else if (printPage.CutType == CUT_TYPE.RECORD_UNIT_CUT)
            {
                num = formPPList[FormID].GetByPageByRecordUnit();
            }
            else if (printPage.CutType == CUT_TYPE.RECORD_INNER_CUT)
            {
                num = formPPList[FormID].GetByPageByRecordInner();
            }
            else if (printPage.CutType == CUT_TYPE.RECORD_UNIT_INNER_CUT)
            {
                // The combined record-unit and inner cut passes the page's needed print count to
                // the form.
                num = formPPList[FormID].GetByPageByRecChange(printPage.PrintNeedCount);
            }

            else if (printPage.CutType == CUT_TYPE.FORM_RECORD_UNIT_CUT)
            {
                num = formPPList[FormID].GetByPageByFormRecUnit();
            }
            else if (printPage.CutType == CUT_TYPE.FORM_RECORD_INNER_CUT)
            {
                num = formPPList[FormID].GetByPageByFormRecInner();
            }

            return num;
        }

        internal int FormPageIndex(int formID)
        {
            return formPPList[formID].FormPageIndex();
        }

        /// <summary>
        /// Written by RecPrintFormChangeCheck and read by NullPageAction to continue the rotation
        /// after an empty page.
        /// </summary>
        int recPrnFormID;                       //レコード単位印刷時に先行印刷した帳票ID
    }
}
