/*
 * A PrintDocument subclass that turns a cloned Document, its frame table and per-record print
 * flags into an ordered list of PrintJobPage entries, then renders them one at a time with
 * Page.Render. MakePages registers forms, records and copies with the shared PrintPageManager from
 * GetInstance, and drains it through GetPage into jobPages. PrintAct and DoPrintPreview then set
 * the jobStart..jobEnd window that OnBeginPrint, OnQueryPageSettings and OnPrintPage walk with
 * jobIndex. A print collects history entries while rendering and writes them to the history file
 * after Print returns. A preview swaps in its own data and restores the printing fields when it
 * finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 印刷・プレビューの共通処理を行う印刷ドキュメント
    /// </summary>
    /// <remarks>
    /// 印刷するフォーム × レコード × 部数を PrintPageManager に登録し、
    /// 取り出した順に Page.Render で1ページずつ描画します。
    /// 部数はすべてこのクラスで作るので、印刷中はプリンター側の部数を1にします。
    /// </remarks>
    public class PrintManager : PrintDocument
    {
        #region フィールド
        /// <summary>
        /// 印刷ダイアログからのプレビューで1回に作るページ数
        /// </summary>
        public int previewNext = 100;
        /// <summary>
        /// 印刷ダイアログからのプレビューで、現在のプレビューまでに作ったページ数
        /// </summary>
        public int previewTotalCount = 0;

        /// <summary>
        /// プレビューダイアログ
        /// </summary>
        protected PrintPreviewDialogEX ppEX;
        /// <summary>
        /// 印刷ページの管理
        /// </summary>
        protected PrintPageManager ppManager;
        /// <summary>
        /// 印刷設定
        /// </summary>
        protected CustomSettingInfo customInfo = new CustomSettingInfo();

        /// <summary>
        /// Set by SetPrintData or PrintAct, and swapped out only for the duration of
        /// DoPrintPreview. While it is null, MakePrintPages produces no pages.
        /// </summary>
        private Document printingDocument;
        private FrameTable frameTable;
        private FramePages framePages;
        /// <summary>
        /// Print flags indexed by row. Rows beyond the end of the list count as printable in
        /// GetPrintRecords.
        /// </summary>
        private List<bool> printReqList = new List<bool>();
        private PrintOption printOption = new PrintOption();

        private FrameDataWindow fdWindow;
        private DataTable dbTB;
        private CommonSetting hisSetting;
        private Paper activePaper;
        private List<int> repList = new List<int>();
        private List<int> variableIndexList;
        private List<uint> sheetNumList;
        private bool previewButtonEnable = true;
        private bool propertyChange;
        private bool jobCancel;
        private int printNum;
        private int previewRemoveCount;

        /// <summary>
        /// 印刷・プレビューするページの並び
        /// </summary>
        private List<PrintJobPage> jobPages = new List<PrintJobPage>();
        /// <summary>
        /// 次に描画するページ
        /// </summary>
        private int jobIndex;
        /// <summary>
        /// 描画する最初のページ
        /// </summary>
        private int jobStart;
        /// <summary>
        /// 描画する最後のページの次
        /// </summary>
        private int jobEnd;
        /// <summary>
        /// 印刷ダイアログからのプレビューで表示している先頭ページ
        /// </summary>
        private int previewTotal;
        /// <summary>
        /// 印刷履歴（プレビューではnull）
        /// </summary>
        private HistoryAdder historyAdder;
        /// <summary>
        /// Stamped on every history entry of one job, so all labels of that job share the same
        /// start time.
        /// </summary>
        private DateTime jobStartTime;
        #endregion

        #region イベント
        /// <summary>
        /// プリンター設定が切り替わった
        /// </summary>
        public event EventHandler PrinterSettingsChanged;
        /// <summary>
        /// 印刷ダイアログからプレビューが要求された（senderはPrintMaterial）
        /// </summary>
        public event EventHandler DoPreview;
        /// <summary>
        /// プレビューが終了した
        /// </summary>
        public event EventHandler PreviewJogEnd;
        #endregion

        #region プロパティ
        /// <summary>
        /// プリンター設定。設定し直すと PrinterSettingsChanged が発生します。
        /// </summary>
        public new PrinterSettings PrinterSettings
        {
            get { return base.PrinterSettings; }
            set
            {
                // Raises PrinterSettingsChanged only when a new PrinterSettings object is
                // assigned; changing members of the current object does not raise it.
                base.PrinterSettings = value;
                if (this.PrinterSettingsChanged != null)
                {
                    this.PrinterSettingsChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 印刷設定
        /// </summary>
        public CustomSettingInfo PrintCustomInfo
        {
            get { return customInfo; }
            set { customInfo = value; }
        }

        /// <summary>
        /// 印刷用に複製したドキュメント
        /// </summary>
        public Document PrintingDocument
        {
            get { return printingDocument; }
            set { printingDocument = value; }
        }

        /// <summary>
        /// データウィンドウ
        /// </summary>
        public FrameDataWindow FdWindow
        {
            get { return fdWindow; }
            set { fdWindow = value; }
        }

        /// <summary>
        /// 印刷に使うフレームテーブル
        /// </summary>
        public FrameTable FrameTable
        {
            get { return frameTable; }
            set { frameTable = value; }
        }

        /// <summary>
        /// データテーブル
        /// </summary>
        public DataTable DbTB
        {
            get { return dbTB; }
            set { dbTB = value; }
        }

        /// <summary>
        /// 印刷履歴の保存先などの共通設定
        /// </summary>
        public CommonSetting HisSetting
        {
            get { return hisSetting; }
            set { hisSetting = value; }
        }

        /// <summary>
        /// 編集中の用紙
        /// </summary>
        public Paper ActivePaper
        {
            get { return activePaper; }
            set { activePaper = value; }
        }

        /// <summary>
        /// 印刷ダイアログのプレビューボタンを有効にするか
        /// </summary>
        public bool PreviewButtonEnable
        {
            get { return previewButtonEnable; }
            set { previewButtonEnable = value; }
        }

        /// <summary>
        /// 担当者のレコード位置
        /// </summary>
        public List<int> RepList
        {
            get { return repList; }
            set { repList = value; }
        }

        /// <summary>
        /// 印刷するレコードの位置（0始まり、昇順）。nullなら全レコード
        /// </summary>
        public List<int> VariableIndexList
        {
            get { return variableIndexList; }
            set { variableIndexList = value; }
        }

        /// <summary>
        /// レコードごとの部数。nullなら全レコード1部
        /// </summary>
        public List<uint> SheetNumList
        {
            get { return sheetNumList; }
            set { sheetNumList = value; }
        }

        /// <summary>
        /// プリンターのプロパティ画面かプリンター選択で設定が変わったか
        /// </summary>
        public bool PropertyChange
        {
            get { return propertyChange; }
            set { propertyChange = value; }
        }

        /// <summary>
        /// 印刷が中止されたか
        /// </summary>
        public bool JobCancel
        {
            get { return jobCancel; }
            set { jobCancel = value; }
        }

        /// <summary>
        /// 印刷枚数
        /// </summary>
        public int PrintNum
        {
            get { return printNum; }
            set { printNum = value; }
        }

        /// <summary>
        /// プレビュー用テーブルから除いたレコード数
        /// </summary>
        public int PreviewRemoveCount
        {
            get { return previewRemoveCount; }
            set { previewRemoveCount = value; }
        }
        #endregion

        #region プリンター確認
        /// <summary>
        /// 印刷設定のプリンターが存在するか
        /// </summary>
        public bool IsExistPrinter()
        {
            return this.IsExistPrinter(customInfo.PrinterName);
        }

        /// <summary>
        /// 指定のプリンターが存在するか（名前が空なら既定のプリンターを使うのでtrue）
        /// </summary>
        /// <param name="printerName">プリンター名</param>
        public bool IsExistPrinter(string printerName)
        {
            // An empty name means the default printer will be used, so it counts as present
            // without asking the system.
            if (string.IsNullOrEmpty(printerName))
            {
                return true;
            }
            // The name must match an installed printer exactly. If enumeration fails the list is
            // empty, and the result is false.
            return PrintDialogAction.GetInstalledPrinter().Contains(printerName);
        }

        /// <summary>
        /// 現在のプリンターにアクセスできるか
        /// </summary>
        public bool CanPrinterAccess()
        {
            try
            {
                // A printer that is valid but reports no paper sizes counts as unreachable. Any
                // exception while asking also gives false.
                return this.PrinterSettings.IsValid && this.PrinterSettings.PaperSizes.Count > 0;
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "PrintManager.CanPrinterAccess() {0}", ex.Message);
                return false;
            }
        }
        #endregion

        #region 印刷の準備
        /// <summary>
        /// 印刷前にパラメーターを初期化する
        /// </summary>
        public void InitParamBeforePrint()
        {
            // Clears per-job state. A null historyAdder makes OnPrintPage skip history until
            // PrintAct creates a new one.
            this.jobCancel = false;
            this.previewTotal = 0;
            this.previewTotalCount = 0;
            this.previewRemoveCount = 0;
            this.jobPages = new List<PrintJobPage>();
            this.historyAdder = null;
        }

        /// <summary>
        /// 印刷・プレビューするドキュメントとデータを設定する
        /// </summary>
        /// <param name="document">印刷用に複製したドキュメント</param>
        /// <param name="table">印刷に使うフレームテーブル</param>
        /// <param name="pages">ナンバリングのページ情報</param>
        /// <param name="reqList">レコードごとの印刷要否</param>
        /// <param name="option">印刷オプション</param>
        public void SetPrintData(Document document, FrameTable table, FramePages pages, List<bool> reqList, PrintOption option)
        {
            this.printingDocument = document;
            this.frameTable = table;
            this.framePages = pages;
            // Null lists and options are replaced with empty defaults, so page building and
            // rendering can read them without null checks.
            this.printReqList = reqList ?? new List<bool>();
            this.printOption = option ?? new PrintOption();
            if (table != null)
            {
                // The data table follows the frame table, and every data frame in every layout is
                // pointed at that same table.
                this.dbTB = table.DataTable;
                // 印刷用ドキュメントのデータ枠はこのテーブルのレコードを描く
                foreach (Page page in document.Pages)
                {
                    foreach (Layout layout in page.LayoutList)
                    {
                        this.SetFrameTable(layout.PartsList, table);
                    }
                }
            }
        }

        /// <summary>
        /// Recurses into groups so data frames at any nesting depth are reached. Parts of any other
        /// kind are left untouched.
        /// </summary>
        private void SetFrameTable(PartsCollection partsList, FrameTable table)
        {
            foreach (PartsBase parts in partsList)
            {
                if (parts is GroupBase)
                {
                    this.SetFrameTable(((GroupBase)parts).PartsList, table);
                }
                else if (parts is DataFrame)
                {
                    ((DataFrame)parts).FrameTable = table;
                }
            }
        }

        /// <summary>
        /// 部数と部単位をプリンター設定に反映する
        /// </summary>
        public void SetCopies(short copies, bool collate)
        {
            this.PrinterSettings.Copies = copies;
            this.PrinterSettings.Collate = collate;
        }

        /// <summary>
        /// 印刷設定のプリンターを選択し、保存されたDEVMODEを戻す
        /// </summary>
        public void DevMemConstruct()
        {
            // An empty saved name keeps the current printer. Otherwise the saved printer is
            // selected before its DEVMODE is applied, since those bytes belong to that printer's
            // driver.
            if (customInfo.PrinterName != string.Empty && this.PrinterSettings.PrinterName != customInfo.PrinterName)
            {
                this.PrinterSettings.PrinterName = customInfo.PrinterName;
            }
            this.SetHdevmode(customInfo.Dev);
        }

        /// <summary>
        /// プロパティ画面で設定されたDEVMODEをプリンター設定に反映する
        /// </summary>
        public void PropatyDevmodeSet()
        {
            // Applied only when the properties DEVMODE was saved for the printer that is selected
            // now.
            if (customInfo.pDevPropatySet != null && customInfo.PropatyDeviceName == this.PrinterSettings.PrinterName)
            {
                this.SetHdevmode(customInfo.pDevPropatySet);
            }
        }

        private void SetHdevmode(byte[] devArray)
        {
            if (devArray == null || devArray.Length == 0)
            {
                return;
            }
            // The bytes are copied into a temporary global block and given to both printer and
            // page settings. The block is freed in finally on every path.
            IntPtr hDevmode = System.Runtime.InteropServices.Marshal.AllocHGlobal(devArray.Length);
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(devArray, 0, hDevmode, devArray.Length);
                this.PrinterSettings.SetHdevmode(hDevmode);
                this.DefaultPageSettings.SetHdevmode(hDevmode);
            }
            catch (NotImplementedException)
            {
                // MonoのPrinterSettingsはDEVMODEを受け付けない
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(hDevmode);
            }
        }

        /// <summary>
        /// 印刷枚数を求める
        /// </summary>
        /// <returns>印刷するページがあればtrue</returns>
        public bool SetTotalPrintNum()
        {
            // Builds the whole page list just to count it, so printNum equals the number of
            // entries in jobPages.
            this.MakePrintPages();
            this.printNum = this.jobPages.Count;
            if (this.printNum == 0)
            {
                MessageBox.Show("印刷するページがありません。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 印刷前後の画面描画の停止と再開
        /// </summary>
        /// <param name="state">印刷前ならtrue</param>
        public void BeforePrintAction(bool state)
        {
            // Sets the shared mainRenderStop flag: true before printing, false afterwards
            // (PrintSafetyEndAction passes false).
            AppShareCommand.mainRenderStop = state;
        }

        /// <summary>
        /// カードの印刷面を切り替える
        /// </summary>
        /// <param name="side">印刷面</param>
        /// <param name="state">印刷用ドキュメントの印刷フォームも切り替えるか</param>
        public void SetPrintSide(CARD_FORM_SELECT side, bool state)
        {
            // The chosen side is always stored. Forms are re-flagged only when state is true and a
            // printing document exists.
            customInfo.CardFormSelectEnum = side;
            if (!state || printingDocument == null)
            {
                return;
            }
            foreach (Page page in printingDocument.Pages)
            {
                // Duplex prints every form. Surface or back prints only the form whose name
                // matches the resource name, so BACK leaves the surface form with BPrint false.
                page.BPrint = side == CARD_FORM_SELECT.DUPLEX
                    || (side == CARD_FORM_SELECT.SURFACE && page.Name == Resources.SurfaceFormName)
                    || (side == CARD_FORM_SELECT.BACK && page.Name == Resources.BackFormName);
            }
        }

        /// <summary>
        /// 権限で限定されたレコードを設定する
        /// </summary>
        public virtual void SetClient(List<int> index)
        {
            this.VariableIndexList = index;
        }

        /// <summary>
        /// プレビュー終了時に印刷対象フォームを選び直す
        /// </summary>
        public void PrintTargetSelect(PrintMaterial material)
        {
            if (printingDocument == null)
            {
                return;
            }
            for (int i = 0; i < printingDocument.Pages.Count; i++)
            {
                // A form prints only when its index is among the material's target pages; every
                // other form is switched off.
                printingDocument.Pages[i].BPrint = material.TargetPages.Contains(i);
            }
        }
        #endregion

        #region 印刷
        /// <summary>
        /// 印刷を実行する
        /// </summary>
        /// <param name="document">印刷用に複製したドキュメント</param>
        public void PrintAct(Document document)
        {
            // The document passed here replaces the one from SetPrintData, while the table, flags
            // and options stay as SetPrintData left them.
            this.printingDocument = document;
            this.MakePrintPages();
            // With no pages, Print is never called and no history is written.
            if (this.jobPages.Count == 0)
            {
                return;
            }
            // A print covers the whole list, unlike a print-dialog preview, which shows a window
            // of previewNext pages.
            this.jobStart = 0;
            this.jobEnd = this.jobPages.Count;
            this.historyAdder = new HistoryAdder();
            this.jobStartTime = DateTime.Now;
            this.DocumentName = document.Name;

            // 部数はページの並びで作ってあるので、プリンターには1部ずつ送る
            short copies = this.PrinterSettings.Copies;
            bool collate = this.PrinterSettings.Collate;
            // The user's copies and collate values are put back in finally even if Print throws.
            this.PrinterSettings.Copies = 1;
            this.PrinterSettings.Collate = false;
            try
            {
                this.Print();
            }
            finally
            {
                this.PrinterSettings.Copies = copies;
                this.PrinterSettings.Collate = collate;
            }
            // Reached only when Print returns normally; an exception from Print skips saving the
            // history.
            this.SaveHistory();
        }

        /// <summary>
        /// 印刷終了後の後始末
        /// </summary>
        public void PrintSafetyEndAction()
        {
            this.BeforePrintAction(false);
            this.historyAdder = null;
            this.jobPages = new List<PrintJobPage>();
            // Drops the reference to the page manager; the next MakePages takes it again from
            // GetInstance and initialises it.
            this.ppManager = null;
        }

        /// <summary>
        /// 印刷設定から印刷ページを作る
        /// </summary>
        private void MakePrintPages()
        {
            List<int> forms = new List<int>();
            if (printingDocument == null)
            {
                this.jobPages = new List<PrintJobPage>();
                return;
            }
            for (int i = 0; i < printingDocument.Pages.Count; i++)
            {
                if (printingDocument.Pages[i].BPrint)
                {
                    forms.Add(i);
                }
            }
            // フォームが選ばれていなければ現在のフォーム
            if (forms.Count == 0)
            {
                // Without any marked form, the saved current index is clamped into range. For
                // example, with 3 forms, -1 becomes 0 and 7 becomes 2.
                forms.Add(Math.Min(Math.Max(customInfo.CurrentIndex, 0), printingDocument.Pages.Count - 1));
            }
            List<int> records = this.GetPrintRecords();
            if (variableIndexList != null && variableIndexList.Count > 0)
            {
                // The filter keeps the order of GetPrintRecords and drops rows absent from the
                // variable list. A null or empty list means no filter.
                records = records.FindAll(delegate(int r) { return variableIndexList.Contains(r); });
            }
            // A copy count below 1 is raised to 1. The collation flag and per-record copies come
            // from the saved settings.
            this.MakePages(forms, records, customInfo.PrintPerFormat, Math.Max(1, customInfo.Copies), customInfo.Collate, sheetNumList, PrintMode.Normal);
        }

        /// <summary>
        /// 印刷要否リストで印刷するレコードの位置
        /// </summary>
        private List<int> GetPrintRecords()
        {
            List<int> records = new List<int>();
            // Without a frame table or its data table there are no records. MakePages then still
            // builds one page per form.
            int rows = (frameTable != null && frameTable.DataTable != null) ? frameTable.DataTable.Rows.Count : 0;
            for (int i = 0; i < rows; i++)
            {
                // For example, 5 rows with flags {true, false} yield records 0, 2, 3 and 4.
                if (i >= printReqList.Count || printReqList[i])
                {
                    records.Add(i);
                }
            }
            return records;
        }

        /// <summary>
        /// フォーム × レコード × 部数を PrintPageManager に登録し、取り出した順にページを並べる
        /// </summary>
        /// <param name="forms">印刷するフォームの位置</param>
        /// <param name="records">印刷するレコードの位置</param>
        /// <param name="printPerFormat">0:フォーム単位 1:レコード単位</param>
        /// <param name="copies">部数</param>
        /// <param name="collate">部単位で印刷するか</param>
        /// <param name="recordCopies">レコードごとの部数（null可）</param>
        /// <param name="mode">印刷かプレビューか</param>
        private void MakePages(List<int> forms, List<int> records, int printPerFormat, int copies, bool collate,
            List<uint> recordCopies, PrintMode mode)
        {
            // dataCount is the full table size, while records may be a filtered subset. Both feed
            // the page information below.
            this.jobPages = new List<PrintJobPage>();
            int dataCount = (frameTable != null && frameTable.DataTable != null) ? frameTable.DataTable.Rows.Count : 0;

            // PrintPageManager が読む設定は複製に書き込み、利用者の設定は変えない
            CustomSettingInfo info = customInfo.Clone();
            // With a single form the order setting has no effect, so it is forced to 0.
            info.PrintPerFormat = forms.Count > 1 ? printPerFormat : 0;
            // A collated job lets the page manager repeat the whole set copies times. An
            // uncollated job keeps Copies at 1 and multiplies each record's need count further
            // down.
            info.Copies = collate ? copies : 1;
            info.Collate = collate;
            info.CopyModePrint = false;
            info.RecordSelectCheckState = false;

            // GetInstance returns a shared manager, so Initialize must clear any earlier job's
            // state before the new settings are assigned.
            ppManager = PrintPageManager.GetInstance();
            ppManager.Initialize();
            ppManager.PrintSettingInfo = info;
            ppManager.Doc = printingDocument;
            ppManager.Table = frameTable ?? new FrameTable();
            ppManager.NumTable = framePages;
            // The manager-level copy count stays 1, because copies arrive through info.Copies or
            // RecordCopiesList.
            ppManager.Copies = 1;

            int expected = 0;
            int labelsPerSheet = 1;
            Dictionary<int, List<bool>> sheetReqLists = new Dictionary<int, List<bool>>();
            foreach (int formIndex in forms)
            {
                // forms index into printingDocument.Pages. MakePrintPages clamps its fallback
                // index, while the preview path passes material targets or curPageIndex as they
                // are.
                Page page = printingDocument.Pages[formIndex];
                int labels = LabelsPerSheet(page.Paper);
                // ラベル用紙は1枚にlabels件、単票は1枚に1件。データが無くても1枚は印刷する
                List<int> frames = new List<int>();
                if (labels > 1)
                {
                    // ラベル用紙の1枚は先頭レコードの位置で表し、その枚のレコードだけを印刷要否リストで選ぶ
                    for (int s = 0; s * labels < Math.Max(1, records.Count); s++)
                    {
                        List<int> sheet = records.Skip(s * labels).Take(labels).ToList();
                        int first = sheet.Count > 0 ? sheet[0] : 0;
                        frames.Add(first);
                        // Each key gets one flag list marking only that sheet's rows, sized to the
                        // larger of the row count and printReqList.
                        if (!sheetReqLists.ContainsKey(first))
                        {
                            List<bool> reqList = new List<bool>();
                            for (int r = 0; r < Math.Max(dataCount, printReqList.Count); r++)
                            {
                                reqList.Add(sheet.Contains(r));
                            }
                            sheetReqLists.Add(first, reqList);
                        }
                    }
                }
                else
                {
                    // Single-label paper gives one page per record, or a single page for record 0
                    // when there are no records.
                    frames.AddRange(records);
                    if (frames.Count == 0)
                    {
                        frames.Add(0);
                    }
                }
                // ラベル用紙(SurfacesType 1)はラベル数、それ以外は枚数で登録の終わりを判定する
                ppManager.DataFrameCount = page.Paper.SurfacesType == SurfacesType.Plain ? Math.Max(1, records.Count) : frames.Count;
                ppManager.RecordCopiesList = new List<uint>();
                for (int i = 0; i < frames.Count; i++)
                {
                    // Per-record copies apply only to single-label paper, where a frame is one
                    // record. Frames past the end of the list use 1.
                    uint recordNeed = 1;
                    if (labels == 1 && recordCopies != null && frames[i] < recordCopies.Count)
                    {
                        recordNeed = recordCopies[frames[i]];
                    }
                    // Uncollated copies multiply into each record; for example, a need of 2 with 3
                    // copies gives 6 prints of that record. Collated jobs keep the bare record
                    // need.
                    ppManager.RecordCopiesList.Add(recordNeed * (uint)(collate ? 1 : copies));
                }
                ppManager.RegistFormPPMgr(formIndex, page.Name, 0);
                for (int i = 0; i < frames.Count; i++)
                {
                    PrintPageInfo ppInfo = new PrintPageInfo();
                    ppInfo.FormPage = page;
                    ppInfo.FrameIndex = frames[i];
                    // On label paper the numbering index is the sheet number i, while single-label
                    // pages number by record index.
                    ppInfo.NumberIndex = labels > 1 ? i : frames[i];
                    ppInfo.DfCount = labels > 1 ? records.Count : dataCount;
                    ppInfo.Option = printOption;
                    ppManager.SetPage(ppInfo);
                }
                FormPrintPageMgr mgr = ppManager.NowForm;
                if (mgr.FixedObject && !collate && mgr.PrintPageList.Count > 0)
                {
                    // 固定オブジェクトだけのフォームは1枚を部数分
                    mgr.PrintPageList[0].PrintNeedCount = copies;
                }
                // expected is the number of pages the drain loop must collect: the manager's need
                // total, multiplied by copies when collated, since whole sets repeat.
                expected += mgr.GetTotalNeedPrintNum() * (collate ? copies : 1);
                if (page.Paper.SurfacesType == SurfacesType.Plain)
                {
                    // ラベル用紙は PrintPageManager が1枚目のラベル列の数で最終ページを求める
                    labelsPerSheet = page.Paper.LabelList[0].Locations.Count;
                }
            }
            // labelsPerSheet comes from the last plain-paper form seen and stays 1 when there is
            // none.
            ppManager.TotalPrintNum = expected * labelsPerSheet;
            // Only forms that need at least one print count toward FormNum.
            int formNum = 0;
            foreach (FormPrintPageMgr mgr in ppManager.formPPList)
            {
                if (mgr.GetTotalNeedPrintNum() > 0)
                {
                    formNum++;
                }
            }
            ppManager.FormNum = formNum;

            // 取り出した順にページを並べる。nullはフォームや部の切り替わり
            Dictionary<int, int> formPageCount = new Dictionary<int, int>();
            int nulls = 0;
            // A null from GetPage marks a form or set boundary. The loop ends once expected pages
            // are collected, or when consecutive nulls exceed forms × (copies + 1), which stops it
            // from spinning if the manager runs dry.
            while (this.jobPages.Count < expected && nulls <= ppManager.formPPList.Count * (copies + 1))
            {
                bool formChange = false;
                bool dequeue = false;
                PrintPage printPage = ppManager.GetPage(ref formChange, ref dequeue);
                if (printPage == null)
                {
                    nulls++;
                    continue;
                }
                nulls = 0;
                int count;
                formPageCount.TryGetValue(printPage.FormID, out count);
                formPageCount[printPage.FormID] = count + 1;
                PrintJobPage job = new PrintJobPage();
                job.Page = printPage.PrintTargetPage;
                // A negative label position is treated as position 0.
                job.LabelPos = printPage.LabelPos < 0 ? 0 : printPage.LabelPos;
                job.BaseFramePageIndex = printPage.BaseFramePageIndex;
                job.BaseNumberPageIndex = printPage.BaseNumberPageIndex;
                if (mode == PrintMode.Preview)
                {
                    // プレビューではラベル単位の番号を渡す
                    job.BaseNumberPageIndex = printPage.BaseNumberPageIndex * LabelsPerSheet(job.Page.Paper);
                }
                job.DataCount = printPage.DataCount;
                // A label sheet uses the flag list built for its first record. Single-label pages,
                // or sheets without an entry, fall back to the job-wide printReqList.
                if (!sheetReqLists.TryGetValue(job.BaseFramePageIndex, out job.ReqList) || LabelsPerSheet(job.Page.Paper) == 1)
                {
                    job.ReqList = printReqList;
                }
                job.Option = printPage.PrintOption;
                // count is how many pages of this form were already taken, giving 0-based
                // numbering per form. PerSheetNumberingIndex is the running position in the whole
                // job.
                job.PerPageNumberingIndex = count;
                job.PerSheetNumberingIndex = this.jobPages.Count;
                // Collated entries record the set copy count, and uncollated ones the page's need
                // count, at least 1. The value is only copied into history entries.
                job.Copies = collate ? copies : Math.Max(1, printPage.PrintNeedCount);
                this.jobPages.Add(job);
            }
        }

        /// <summary>
        /// 1枚の用紙に印刷するラベル（レコード）の数。単票は1、ラベル用紙は全ラベルの配置位置の数
        /// </summary>
        internal static int LabelsPerSheet(Paper paper)
        {
            // Ordinary paper holds one record per sheet. Other types sum the label positions of
            // every label group, with a floor of 1; for example, groups of 6 and 4 give 10.
            if (paper.SurfacesType == SurfacesType.Ordinary)
            {
                return 1;
            }
            int count = 0;
            foreach (SheetLabel label in paper.LabelList)
            {
                count += label.Locations.Count;
            }
            return Math.Max(1, count);
        }

        /// <summary>
        /// 印刷開始。先頭ページの用紙を既定の用紙にする（プレビューは描画し直すたびに呼ばれる）
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // Resetting jobIndex here makes every pass, including each preview redraw, start again
            // from jobStart.
            this.jobIndex = this.jobStart;
            if (jobIndex < jobPages.Count)
            {
                Page page = jobPages[jobIndex].Page;
                // The default page settings take the first page's orientation and paper, so the
                // job starts on that paper.
                this.DefaultPageSettings.Landscape = page.Landscape;
                this.DefaultPageSettings.PaperSize = this.GetPaperSize(page.Paper);
            }
        }

        /// <summary>
        /// 印刷ページの設定（用紙サイズと向き）
        /// </summary>
        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            base.OnQueryPageSettings(e);
            // Each page sets its own size and orientation, so a job mixing forms on different
            // papers switches per page.
            if (jobIndex >= jobPages.Count)
            {
                return;
            }
            Page page = jobPages[jobIndex].Page;
            e.PageSettings.Landscape = page.Landscape;
            e.PageSettings.PaperSize = this.GetPaperSize(page.Paper);
        }

        /// <summary>
        /// 用紙に合うプリンターの用紙サイズ。無ければ用紙の大きさのユーザー定義サイズ
        /// </summary>
        protected PaperSize GetPaperSize(Paper paper)
        {
            PaperSize size = this.FindPaperSize(paper);
            if (size == null)
            {
                // PaperSize takes hundredths of an inch, so the paper's size is converted to
                // inches and scaled by 100. For example, 100 mm becomes 3.937 inches and then 394.
                size = new PaperSize(paper.ProductName,
                    (int)Math.Round(UnitTypeConverter.ToValue(UnitType.Inch, paper.Unit, paper.Width) * 100),
                    (int)Math.Round(UnitTypeConverter.ToValue(UnitType.Inch, paper.Unit, paper.Length) * 100));
            }
            return size;
        }

        /// <summary>
        /// 用紙と同じ大きさのプリンターの用紙サイズ。無ければnull
        /// </summary>
        protected PaperSize FindPaperSize(Paper paper)
        {
            // Widths and heights are compared within 2 hundredths of an inch. For example, A4
            // gives 827 × 1169 and would also match a printer entry of 826 × 1170.
            int width = (int)Math.Round(UnitTypeConverter.ToValue(UnitType.Inch, paper.Unit, paper.Width) * 100);
            int height = (int)Math.Round(UnitTypeConverter.ToValue(UnitType.Inch, paper.Unit, paper.Length) * 100);
            try
            {
                foreach (PaperSize size in this.PrinterSettings.PaperSizes)
                {
                    // 0.5mm程度の違いは同じ用紙とみなす
                    if (Math.Abs(size.Width - width) <= 2 && Math.Abs(size.Height - height) <= 2)
                    {
                        return size;
                    }
                }
            }
            catch (InvalidPrinterException)
            {
            }
            // Reached when no size matches, or when InvalidPrinterException is caught.
            // GetPaperSize then builds a custom size.
            return null;
        }

        /// <summary>
        /// 1ページ描画する
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // Rendering stops at the window end, so a preview window ends at jobEnd even when
            // jobPages holds more.
            if (jobIndex >= jobEnd || jobIndex >= jobPages.Count)
            {
                e.HasMorePages = false;
                return;
            }
            PrintJobPage job = jobPages[jobIndex];
            Page page = job.Page;
            List<HistoryParts> histories = new List<HistoryParts>();
            try
            {
                // データ枠は印刷用テーブルの現在ページのレコードを描く
                if (frameTable != null)
                {
                    // The frame table's page index selects which record the data frames draw. The
                    // numbering index is the base number page times the paper's label count.
                    frameTable.PageIndex = job.BaseFramePageIndex;
                }
                if (framePages != null)
                {
                    framePages.PageIndex = job.BaseNumberPageIndex * page.Paper.GetLabelCount(false);
                }
                // Per-page state is written onto the Page object just before Render, because
                // several job entries can refer to the same form page.
                page.PrintReqList = job.ReqList;
                page.PerPageNumberingIndex = job.PerPageNumberingIndex;
                page.PerSheetNumberingIndex = job.PerSheetNumberingIndex;
                page.RecordInfoArray = printingDocument.RecordInfoArray;
                page.Render(e.Graphics, job.LabelPos, job.BaseFramePageIndex, job.BaseNumberPageIndex, job.DataCount,
                    job.Option, null, null, ref histories);
            }
            catch (Exception ex)
            {
                // A rendering error is logged and the job goes on. History for whatever was drawn
                // is still added, and the next page is still requested.
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "PrintManager.OnPrintPage() {0}", ex.ToString());
            }
            // Only PrintAct creates historyAdder, so previews add no history.
            if (historyAdder != null)
            {
                this.AddHistory(histories, job);
            }
            jobIndex++;
            // More pages are requested only while jobIndex stays inside both the window and the
            // list.
            e.HasMorePages = jobIndex < jobEnd && jobIndex < jobPages.Count;
        }

        /// <summary>
        /// 描画したラベルの印刷履歴を追加する
        /// </summary>
        private void AddHistory(List<HistoryParts> histories, PrintJobPage job)
        {
            DataTable table = (frameTable != null) ? frameTable.DataTable : null;
            string[] infoNames = printingDocument.RecordInfoArray;
            foreach (HistoryParts history in histories)
            {
                // TargetSheet below is the 1-based sheet position, because jobIndex is not
                // incremented until after this method returns.
                history.StartTime = jobStartTime;
                history.DocName = printingDocument.Name;
                history.PrinterName = this.PrinterSettings.PrinterName;
                history.FormName = job.Page.Name;
                history.Copies = job.Copies;
                history.DbPath = printingDocument.FrameDataFullPath;
                history.TargetSheet = jobIndex + 1;
                // RecordNo is 1-based; row is its 0-based table index.
                int row = history.RecordNo - 1;
                // レコード情報が描画時に取れなかった場合はテーブルから取る
                if (table != null && infoNames != null && row >= 0 && row < table.Rows.Count)
                {
                    for (int i = 0; i < infoNames.Length && i < history.RecordInfo.Length; i++)
                    {
                        if (string.IsNullOrEmpty(history.RecordInfo[i]) && !string.IsNullOrEmpty(infoNames[i]))
                        {
                            foreach (DataColumn column in table.Columns)
                            {
                                // Column captions are compared after passing through
                                // RejectColmunHeader. The first matching column fills the blank
                                // slot, and slots that already hold a value are kept.
                                if (PrintCommonMethod.RejectColmunHeader(column.Caption) == infoNames[i])
                                {
                                    history.RecordInfo[i] = table.Rows[row][column].ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
                historyAdder.AddHistory(history);
            }
        }

        /// <summary>
        /// 印刷履歴をファイルに追加する
        /// </summary>
        private void SaveHistory()
        {
            // Nothing is written when there are no entries or no history setting.
            if (historyAdder == null || hisSetting == null || historyAdder.HistoryAdderCollection.Count == 0)
            {
                return;
            }
            PrintHistoryIO io = new PrintHistoryIO();
            io.Setting = hisSetting;
            // The existing history is read, merged with this job's entries, and the file is
            // rewritten with FileMode.Create. A null read returns before anything is written.
            PrintHistory history = io.Deserialize(string.Empty);
            if (history == null)
            {
                return;
            }
            history.MargeCollection(historyAdder.HistoryAdderCollection);
            io.Selealize(string.Empty, FileMode.Create);
        }
        #endregion

        #region プレビュー
        /// <summary>
        /// プレビューを表示する
        /// </summary>
        /// <returns>プレビュー終了時の挙動</returns>
        public virtual PreviewEnd DoPrintPreview(Document document, FrameTable frameTable,
                                                 FramePages framePages, List<bool> printReqList,
                                                 PrintOption printOption, int curPageIndex, MainForm mainform, PrintMaterial material)
        {
            // 印刷ダイアログからのプレビューの後は、ダイアログの印刷対象に戻す
            Document printDocument = this.printingDocument;
            FrameTable printTable = this.frameTable;
            FramePages printPages = this.framePages;
            List<bool> printReq = this.printReqList;
            PrintOption printOpt = this.printOption;
            DataTable printDbTB = this.dbTB;

            // Preview data replaces the printing fields for the duration of this call, and
            // historyAdder is cleared so rendering adds no history.
            this.SetPrintData(document, frameTable, framePages, printReqList, printOption);
            this.historyAdder = null;
            // Target forms come from the material; when it names none, the current page is
            // previewed.
            List<int> forms = new List<int>(material.TargetPages);
            if (forms.Count == 0)
            {
                forms.Add(curPageIndex);
            }
            // プレビュー用テーブルは対象レコードだけに絞ってある
            List<int> records = new List<int>();
            int rows = (frameTable != null && frameTable.DataTable != null) ? frameTable.DataTable.Rows.Count : 0;
            for (int i = 0; i < rows; i++)
            {
                records.Add(i);
            }
            // A preview uses every row once, one uncollated copy and no per-record copies, and
            // passes Preview mode so label numbering is per label.
            this.MakePages(forms, records, (int)material.PrintTurn, 1, false, null, PrintMode.Preview);

            PreviewEnd result = PreviewEnd.End;
            while (true)
            {
                int total = jobPages.Count;
                if (material.From == PreviewFrom.PrintDlg)
                {
                    // Clamps the window start to a multiple of previewNext within range. For
                    // example, with 250 pages and previewNext 100 the valid starts are 0, 100 and
                    // 200; a request of 300 becomes 200 and -100 becomes 0.
                    this.previewTotal = Math.Max(0, Math.Min(this.previewTotal, ((total - 1) / previewNext) * previewNext));
                    this.jobStart = this.previewTotal;
                    // The window end is at most previewNext pages past the start, and
                    // previewTotalCount records it.
                    this.jobEnd = Math.Min(total, this.previewTotal + previewNext);
                    this.previewTotalCount = this.jobEnd;
                }
                else
                {
                    this.jobStart = 0;
                    this.jobEnd = total;
                }

                // A new dialog is built on each pass and disposed after it closes.
                ppEX = new PrintPreviewDialogEX(this, document.Pages, mainform, material);
                ppEX.FirstView = true;
                ppEX.ArrowButtonAdd = true;
                ppEX.PreviewTotal = this.previewTotal;
                if (material.From == PreviewFrom.DesignPreview)
                {
                    // Design previews start at the shared current preview index. Otherwise End is
                    // set only when the window reaches the last page.
                    ppEX.NowStartIndex = AppShareCommand.currentPreviewIndex;
                }
                else if (this.jobEnd >= total)
                {
                    ppEX.End = true;
                    // 終了位置はフォーム単位ならレコード、レコード単位ならページで数える
                    ppEX.EndIndex = (material.PrintTurn == Document.PRINT_TURN_TYPE.PER_RECORD)
                        ? total - 1 : total / Math.Max(1, material.TargetPages.Count) - 1;
                }
                ppEX.Document = this;
                DialogResult dr = ppEX.ShowDialog(mainform);
                // PreviewEnd is read before Dispose, because the dialog object is not used
                // afterwards.
                PreviewEnd previewEnd = ppEX.PreviewEnd;
                ppEX.Dispose();

                if (previewEnd == PreviewEnd.OpenPrint)
                {
                    result = PreviewEnd.OpenPrint;
                    break;
                }
                // Retry and Ignore are navigation results; any other result ends the preview.
                if (dr != DialogResult.Retry && dr != DialogResult.Ignore)
                {
                    result = PreviewEnd.End;
                    break;
                }
                if (material.From != PreviewFrom.PrintDlg)
                {
                    // デザイン画面からは次のレコードで呼び出し元がプレビューし直す
                    result = PreviewEnd.Continue;
                    break;
                }
                // 印刷ダイアログからは前後のページをプレビューし直す
                this.previewTotal += (dr == DialogResult.Retry) ? previewNext : -previewNext;
            }
            // The printing fields are restored on every exit from the loop, so the print dialog's
            // data survives the preview.
            this.printingDocument = printDocument;
            this.frameTable = printTable;
            this.framePages = printPages;
            this.printReqList = printReq;
            this.printOption = printOpt;
            this.dbTB = printDbTB;
            // PreviewJogEnd fires only for a plain end, not for OpenPrint or Continue.
            if (result == PreviewEnd.End && this.PreviewJogEnd != null)
            {
                this.PreviewJogEnd(this, EventArgs.Empty);
            }
            return result;
        }

        /// <summary>
        /// 印刷ダイアログからのプレビュー要求を通知する
        /// </summary>
        /// <param name="material">プレビューの要求</param>
        public void IF_DoPreview(PrintMaterial material)
        {
            if (this.DoPreview != null)
            {
                // The sender is the material rather than this manager, so handlers read the
                // request from sender.
                this.DoPreview(material, EventArgs.Empty);
            }
        }
        #endregion

        #region 内部クラス
        /// <summary>
        /// 描画する1ページ分の情報
        /// </summary>
        private class PrintJobPage
        {
            /// <summary>
            /// The form page from printingDocument, shared between entries; OnPrintPage writes this
            /// entry's state onto it before Render.
            /// </summary>
            public Page Page;
            public int LabelPos;
            public int BaseFramePageIndex;
            public int BaseNumberPageIndex;
            public int DataCount;
            /// <summary>
            /// Either the flag list built for one label sheet or the job-wide printReqList itself.
            /// </summary>
            public List<bool> ReqList;
            public PrintOption Option;
            public int PerPageNumberingIndex;
            public int PerSheetNumberingIndex;
            /// <summary>
            /// Copied only into history entries; rendering does not read it.
            /// </summary>
            public int Copies;
        }
        #endregion
    }
}
