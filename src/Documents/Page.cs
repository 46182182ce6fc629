/*
 * Models one printable page (a paper definition, a landscape flag and a list of layouts, each with
 * parts and a background) and draws it for on-screen editing, preview and printing. The two Render
 * overloads and RenderLabel are the entry points: each stores the Drawing singleton, the print
 * option and a RenderScene in fields, and Render also sets the static AppShareCommand.realIndex,
 * before any private helper runs, because IsRefreshTime, IsPartsDraw, IsDrawingLabel and
 * ResetNumberingIndex all read that state. Drawing goes background first, then parts, then label
 * outlines or decorations. For Ordinary paper the parts of LayoutList[0] cover the whole page;
 * other paper types repeat layouts per label location with clipping. partsRender dispatches by
 * part type, pushing FieldNames/FieldDatas and rebuilding image thumbnails before each part's own
 * Render. Change events from every layout's parts and background are forwarded to the ObjectBase
 * change handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using Graphics = System.Drawing.Graphics;
using GraphicsState = System.Drawing.Drawing2D.GraphicsState;

namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// ページオブジェクト
    /// </summary>
    [Serializable()]
    public class Page : ObjectBase, IDisposable
    {
        /// <summary>
        /// 描画シーン
        /// </summary>
        private RenderScene scene;

        /// <summary>
        /// 描画オブジェクト
        /// </summary>
        private Drawing drawing;

        /// <summary>
        /// 印刷設定オプション
        /// </summary>
        private PrintOption printSettingOption;

        /// <summary>
        /// 継続して印刷を行うフラグ
        /// </summary>
        private bool isContinuePrint = false;
        /// <summary>
        /// 矩形サイズオフセットキャンセル
        /// </summary>
        private bool OffsetCancelFlg = false;
        /// <summary>
        /// ページ単位のページ番号挿入値
        /// </summary>
        private int perPageNumberingIndex = 0;
        /// <summary>
        /// ページ単位のページ番号挿入値
        /// </summary>
        private int perSheetNumberingIndex = 0;
        /// <summary>
        /// ページ単位の印刷フラグ
        /// </summary>
        private bool bPrint = false;

        /// <summary>
        /// ページ名
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// 用紙
        /// </summary>
        private Paper _paper = new Paper();

        /// <summary>
        /// すべてのレイアウトが同じであるかどうか
        /// </summary>
        private bool _sameLayout = true;

        /// <summary>
        /// ラベルの配置リスト
        /// </summary>
        private LayoutCollection _layoutList = new LayoutCollection();

        /// <summary>
        /// 横印刷フラグ
        /// </summary>
        private bool _landscape = false;

        /// <summary>
        /// 各ページの印刷指定フラグリスト
        /// </summary>
        private List<bool> _printReqList = new List<bool>();

        /// <summary>
        /// フィールド名
        /// </summary>
        private ArrayList _fieldNames = new ArrayList();

        /// <summary>
        /// フィールドデータ
        /// </summary>
        private ArrayList _fieldDatas = new ArrayList();

        /// <summary>
        /// 可変オブジェクト存在フラグ
        /// </summary>
        private bool bVariableExist = false;

        /// <summary>
        /// 印刷回数
        /// </summary>
        private int printTurn = 1;

        /// <summary>
        /// 印刷済み枚数
        /// </summary>
        private int printedCount = 0;

        /// <summary>
        /// 出力指定枚数
        /// </summary>
        private int printNum = 0;

        /// <summary>
        /// 総ページ数(試験印刷用：CFTPOP対応)
        /// </summary>
        private int totalPageNum = 0;

        /// <summary>
        /// 次ページ印刷用
        /// </summary>
        private bool nextPrint = false;

        /// <summary>
        /// グループID
        /// </summary>
        private uint _groupID = 0;

        #region 印刷履歴
        /// <summary>
        /// RecordInfoArray
        /// </summary>
        private string[] recordInfoArray = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        /// <summary>
        /// RecordInfo
        /// </summary>
        public string[] RecordInfoArray
        {
            // Write-only; the array replaces the whole set of field names that SetHistory looks
            // up. Slot i of each HistoryParts.RecordInfo receives the value of the field named by
            // entry i, so the array length sets how many slots are filled.
            set { this.recordInfoArray = value; }
        }

        /// <summary>
        /// HistoryParts
        /// </summary>
        private List<HistoryParts> historyPartsArray = new List<HistoryParts>();
        #endregion

        /// <summary>
        /// ページ単位のページ番号挿入値
        /// </summary>
        public int PerPageNumberingIndex
        {
            // Read by ResetNumberingIndex for Per_Page number frames on Ordinary paper when
            // printing in the Default scene; it becomes FramePages.PageIndex as is.
            get { return this.perPageNumberingIndex; }
            set { this.perPageNumberingIndex = value; }
        }

        /// <summary>
        /// ページ単位のページ番号挿入値
        /// </summary>
        public int PerSheetNumberingIndex
        {
            // Read by ResetNumberingIndex for every Per_Sheet number frame: whatever paper type or
            // print mode, PageIndex ends up equal to this value.
            get { return this.perSheetNumberingIndex; }
            set { this.perSheetNumberingIndex = value; }
        }

        /// <summary>
        /// ページ単位の印刷フラグ
        /// </summary>
        public bool BPrint
        {
            get { return this.bPrint; }
            set { this.bPrint = value; }
        }

        /// <summary>
        /// ページ名を取得または設定
        /// </summary>
        public virtual string Name
        {
            // Null and empty names are both rejected with ArgumentNullException; assigning the
            // current name does nothing, so no update bracket runs.
            get { return this._name; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException();

                // The assignment sits inside the base class's BeginUpdate/EndUpdate(true) pair,
                // the same bracket used by the other notifying setters.
                if (value != this._name)
                {
                    BeginUpdate();
                    this._name = value;
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// 用紙を取得
        /// </summary>
        public virtual Paper Paper
        {
            get { return this._paper; }
            set
            {
                // The exception's parameter name comes from reflection on the running accessor,
                // which for this property setter is "set_Paper".
                if (value == null)
                    throw new ArgumentNullException(MethodBase.GetCurrentMethod().Name);

                // PaperChanged is raised before SizeChanged, and both only after EndUpdate has
                // closed the bracket, so handlers see the new paper already stored.
                if (value != this._paper)
                {
                    BeginUpdate();
                    this._paper = value;
                    EndUpdate(true);
                    OnPaperChanged(EventArgs.Empty);
                    OnSizeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 横置き印刷フラグを取得または設定
        /// </summary>
        public virtual bool Landscape
        {
            get { return this._landscape; }
            set
            {
                // Only SizeChanged is raised because the orientation swaps the width and height
                // that PaperSize reports; the paper object itself is unchanged.
                if (value != this._landscape)
                {
                    BeginUpdate();
                    this._landscape = value;
                    EndUpdate(true);
                    OnSizeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// ページの用紙サイズを取得
        /// </summary>
        public virtual SizeD PaperSize
        {
            get
            {
                // Swaps the paper's width and length for landscape. Example: a 210 x 297 paper
                // gives (210, 297) portrait and (297, 210) landscape, in the paper's own unit
                // (PaperUnit).
                Paper paper = this.Paper;
                SizeD result = new SizeD(paper.Width, paper.Length);
                if (Landscape)
                {
                    result.Width = paper.Length;
                    result.Height = paper.Width;
                }
                return result;
            }
        }

        /// <summary>
        /// 用紙の単位を取得
        /// </summary>
        public virtual UnitType PaperUnit
        {
            get { return this.Paper.Unit; }
        }

        /// <summary>
        /// すべてのレイアウトが同じであるかどうかを取得または設定
        /// </summary>
        public virtual bool SameLayout
        {
            // Changing this flag does not resize LayoutList; ReconstructLayoutList has to be
            // called to add or remove layouts to match the new mode.
            get { return this._sameLayout; }
            set
            {
                if (value != this._sameLayout)
                {
                    // LayoutTypeChanged is raised inside the update bracket, before EndUpdate,
                    // unlike the Paper setter which raises its events afterwards.
                    BeginUpdate();
                    this._sameLayout = value;
                    OnLayoutTypeChanged(EventArgs.Empty);
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// ラベルの配置リストを取得
        /// </summary>
        public virtual LayoutCollection LayoutList
        {
            // The collection instance is fixed for the life of the page; SetEventHandler
            // subscribes to the layouts it holds at the moment SetEventHandler runs.
            get { return this._layoutList; }
        }

        /// <summary>
        /// 各ページの印刷指定フラグリスト
        /// </summary>
        public virtual List<bool> PrintReqList
        {
            // One flag per data index; IsDrawingLabel skips indices whose flag is false while
            // printing and counts every index when not printing.
            get { return this._printReqList; }
            set { this._printReqList = value; }
        }
        /// <summary>
        /// フィールド名
        /// </summary>
        [Browsable(false)]
        public ArrayList FieldNames
        {
            // Parallel to FieldDatas: SetHistory reads FieldDatas[j] for the j whose FieldNames[j]
            // matched. Render, RenderLabel and DBFieldRefresh replace both lists together.
            get { return this._fieldNames; }
            set { this._fieldNames = value; }
        }

        /// <summary>
        /// フィールドデータ
        /// </summary>
        [Browsable(false)]
        public ArrayList FieldDatas
        {
            // Replaced wholesale by Render, RenderLabel and DBFieldRefresh; the parts receive the
            // same list references, not copies.
            get { return this._fieldDatas; }
            set { this._fieldDatas = value; }
        }

        /// <summary>
        /// 印刷フラグ
        /// </summary>
        private bool doPrint = true;
        /// <summary>
        /// 印刷フラグ
        /// </summary>
        public bool DoPrint
        {
            get { return this.doPrint; }
            set { this.doPrint = value; }
        }

        /// <summary>
        /// 可変オブジェクト存在フラグ
        /// </summary>
        public bool BVariableExist
        {
            get { return this.bVariableExist; }
            set { this.bVariableExist = value; }
        }

        /// <summary>
        /// 印刷回数
        /// </summary>
        public int PrintTurn
        {
            // Copied by the copy constructor but not written by GetObjectData, so a deserialized
            // page starts at the initial value 1.
            get { return this.printTurn; }
            set { this.printTurn = value; }
        }

        /// <summary>
        /// 印刷済み枚数
        /// </summary>
        public int PrintedCount
        {
            get { return this.printedCount; }
            set { this.printedCount = value; }
        }

        /// <summary>
        /// 出力指定枚数
        /// </summary>
        public int PrintNum
        {
            get { return this.printNum; }
            set { this.printNum = value; }
        }

        /// <summary>
        /// 総ページ数(試験印刷用：CFTPOP対応)
        /// </summary>
        public int TotalPageNum
        {
            get { return this.totalPageNum; }
            set { this.totalPageNum = value; }
        }

        /// <summary>
        /// 次ページ印刷用
        /// </summary>
        public bool NextPrint
        {
            get { return nextPrint; }
            set { nextPrint = value; }
        }

        /// <summary>
        /// Id
        /// </summary>
        private string id = "-1";
        /// <summary>
        /// Id
        /// </summary>
        public string Id
        {
            // Initial value "-1"; it is both serialized and copied by the copy constructor.
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// グループID
        /// </summary>
        public uint GroupID
        {
            // Copied by the copy constructor but not part of the serialized data.
            get { return _groupID; }
            set { this._groupID = value; }
        }

        /// <summary>
        /// デフォルト単位
        /// </summary>
        private readonly UnitType _defaultUnit = Drawing.Instance.OutputUnit;

        /// <summary>
        /// Pageクラスのインスタンスを初期化する
        /// </summary>
        public Page()
        {
            // A new page starts with exactly one layout, so LayoutList[0], which the
            // Ordinary-paper paths use, always exists. SetEventHandler then subscribes that
            // layout's parts and background events using the delegates built by
            // CreateEventHandler.
            Layout layout = new Layout();
            this.LayoutList.Add(layout);
            SetEventHandler();
        }

        /// <summary>
        /// 指定されたオブジェクトをコピーする
        /// </summary>
        protected Page(Page source) : base(source)
        {
            // Paper is cloned and layouts are deep-copied through CloneCopy so the copy shares no
            // drawable state with the source. Print-time state (PrintReqList, field lists,
            // numbering indices, counters) is not copied and starts at the field defaults.
            _name = source.Name;
            _paper = source.Paper.Clone();
            _landscape = source.Landscape;
            _sameLayout = source.SameLayout;
            this.LayoutList.CloneCopy(source.LayoutList);
            this.TotalPageNum = source.TotalPageNum;
            this.Id = source.Id;
            this.PrintTurn = source.PrintTurn;
            this.GroupID = source.GroupID;
            // Hooks the copied layouts; without this, edits to the copy's parts would not reach
            // the copy's change handlers.
            SetEventHandler();
        }

        /// <summary>
        /// このPageオブジェクトの複製を作成
        /// </summary>
        public virtual Page Clone()
        {
            // Virtual so subclasses can return their own type; the base version goes through the
            // protected copy constructor.
            return new Page(this);
        }

        /// <summary>
        /// 現在の格納データバージョンを取得
        /// </summary>
        public Version CurrentVersion
        {
            // Written under the key "Page_Version"; the deserialization constructor reads the
            // stored fields only when the stored version is at least 1.0.
            get { return new Version(1, 0); }
        }

        /// <summary>
        /// 直列化情報(SerializationInfo)から Pageクラスのインスタンスを逆直列化
        /// 初期化する
        /// </summary>
        protected Page(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The field initializers have already run, so LayoutList is a fresh empty collection
            // here (the public constructor's default layout is not added) and Copy fills it from
            // the stream.
            Version storedVersion = (Version)info.GetValue("Page_Version", typeof(Version));
            if (storedVersion >= new Version(1, 0))
            {
                this._name = (string)info.GetValue("Name", typeof(String));
                // Paper and Landscape go through their setters, so update brackets and
                // PaperChanged/SizeChanged are raised during deserialization; Name and SameLayout
                // are assigned straight to their fields.
                this.Paper = (Paper)info.GetValue("Paper", typeof(Paper));
                this.Landscape = (bool)info.GetValue("Landscape", typeof(Boolean));
                this._sameLayout = (bool)info.GetValue("SameLayout", typeof(Boolean));
                this.LayoutList.Copy((LayoutCollection)info.GetValue("LayoutList", typeof(LayoutCollection)));
                this.Id = (string)info.GetValue("Id", typeof(String));
            }
            // Subscribes only after the layouts are loaded; an older stored version skips the
            // reads and hooks the empty list.
            SetEventHandler();
        }

        /// <summary>
        /// SerializationInfo に Page の追加情報を設定する
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The key names must stay identical to those read in the deserialization constructor.
            // Only name, paper, orientation, layout mode, layouts and Id are stored; print state
            // is not.
            info.AddValue("Page_Version", this.CurrentVersion);
            info.AddValue("Name", this.Name);
            info.AddValue("Paper", this.Paper);
            info.AddValue("Landscape", this.Landscape);
            info.AddValue("SameLayout", this.SameLayout);
            info.AddValue("LayoutList", this.LayoutList);
            info.AddValue("Id", this.Id);
        }

        /// <summary>
        /// ページオブジェクトが使用しているリソースを解放
        /// </summary>
        public virtual void Dispose()
        {
            // Each layout has its nine handlers removed before it is disposed so the disposed
            // objects keep no reference back to this page. Afterwards LayoutList is empty, so the
            // LayoutList[0] access in Render would fail if the page were drawn again.
            foreach (Layout layout in _layoutList)
            {
                layout.PartsList.CollectionChanging -= partsList_CollectionChanging_EventHandler;
                layout.PartsList.CollectionChangingCancel -= partsList_CollectionChangingCancel_EventHandler;
                layout.PartsList.CollectionChanged -= partsList_CollectionChanged_EventHandler;
                layout.PartsList.PartsChanging -= partsList_PartsChanging_EventHandler;
                layout.PartsList.PartsChangingCancel -= partsList_PartsChangingCancel_EventHandler;
                layout.PartsList.PartsChanged -= partsList_PartsChanged_EventHandler;
                layout.BackGround.Changing -= backGroundChanging_EventHandler;
                layout.BackGround.ChangingCancel -= backGroundChangingCancel_EventHandler;
                layout.BackGround.Changed -= backGroundChanged_EventHandler;
                layout.Dispose();
            }
            _layoutList.Clear();
            _paper.Dispose();
        }

        /// <summary>
        /// ページを指定されたオブジェクトに描画
        /// </summary>
        public void Render(
            object drawingObject,
            int labelPos,
            int baseFramePageIndex,
            int baseNumberPageIndex,
            int dataCount,
            PrintOption printOption,
            ArrayList fieldNames,
            ArrayList fieldDatas,
            ref List<HistoryParts> printHistoryArray)
        {
            // historyPartsArray aliases the caller's list for the whole call; SetHistory appends
            // to it, and the ref parameter is written back at the end.
            historyPartsArray = printHistoryArray;

            // These fields are read by the private helpers (IsRefreshTime, IsPartsDraw,
            // ResetNumberingIndex), so they must be set before any drawing. realIndex starts at
            // the page's first data index and the per-label loops overwrite it later.
            this.drawing = Drawing.Instance;
            this.printSettingOption = printOption;
            this.scene = RenderScene.Default;
            AppShareCommand.realIndex = baseFramePageIndex;
            // Any positive dataCount marks a continuous print; IsDrawingLabel and partsRender
            // change behaviour on this flag.
            this.isContinuePrint = dataCount > 0;

            RectD bounds = new RectD(PointD.Empty, this.PaperSize);
            // Splits a running label position into sheet and slot. Example: labelPos 13 with 10
            // labels per sheet gives labelPage 1 and inLabelPos 3. A label count of 0 would throw
            // DivideByZeroException here.
            int labelCount = this.Paper.GetLabelCount(false);
            int labelPage = labelPos / labelCount;
            int inLabelPos = labelPos % labelCount;

            this.FieldNames = fieldNames;
            this.FieldDatas = fieldDatas;

            // On screen the whole page is first filled white so later passes draw on a blank
            // sheet; when printing this fill is skipped.
            if (!this.drawing.IsPrinting)
            {
                this.drawing.BeginDraw(drawingObject, this.PaperUnit);
                this.drawing.DrawRectangle(Brushes.White, Pens.Transparent, bounds);
                this.drawing.EndDraw();
            }

            // Background is skipped only for Overlay mode restricted to variable objects (see
            // IsValidBackGroundPrint).
            if (this.IsValidBackGroundPrint())
            {
                // Ordinary paper uses layout 0's background over the full page bounds; label
                // papers draw one background per label in DrawFixAndFreeBackGround.
                if (this.Paper.SurfacesType == SurfacesType.Ordinary)
                {
                    Layout layout = this.LayoutList[0];
                    if (this.IsBackGroundDraw(layout.BackGround))
                    {
                        DrawBackGround(drawingObject, layout, bounds);
                    }
                }
                else
                {
                    this.DrawFixAndFreeBackGround(drawingObject);
                }
            }
            // Must run after this.drawing is set: when printing Plain paper it also sets Printable
            // to false on top-level number frames, which makes IsPartsDraw reject them during the
            // drawing below.
            bool beNumberParts = this.IsExistNumberingObj();

            if (this.Paper.SurfacesType == SurfacesType.Ordinary)
            {
                Layout layout = this.LayoutList[0];
                // The stored parts themselves are rendered here (no clone), so any property a
                // render step changes, such as FrameTable.RowIndex or fitted bounds, persists on
                // the layout.
                foreach (PartsBase parts in layout.PartsList)
                {
                    if (parts is GroupBase)
                    {
                        this.GroupInnerFrameRender(drawingObject, parts);
                    }
                    else
                    {
                        this.RenderFrame(drawingObject, parts);
                    }
                }
                // Ordinary paper gets one history record per page; label papers get one per drawn
                // label inside FixAndFreeRenderFrame.
                SetHistory();
            }
            else
            {
                int baseNumberIndex = 0;
                // Preview passes the number page index unchanged; printing scales it to a data
                // index. Example: page 2 with 10 labels per sheet gives 20.
                if (printSettingOption.PrintMode == PrintMode.Preview)
                {
                    baseNumberIndex = baseNumberPageIndex;
                }
                else
                {
                    baseNumberIndex = baseNumberPageIndex * labelCount;
                }
                FixAndFreeRenderFrame(drawingObject, baseNumberIndex, labelCount, beNumberParts);
            }

            // Label outlines and the selection frame are drawn last so they lie over all content;
            // printing omits them.
            if (!this.drawing.IsPrinting)
            {
                this.LabelFrameAndOptionalLineRender(drawingObject, ref bounds, inLabelPos);
            }
            // Hands the (same) list back through the ref parameter after SetHistory calls have
            // appended to it.
            printHistoryArray = historyPartsArray;
        }
        /// <summary>
        /// Set PrintHistory
        /// </summary>
        private void SetHistory()
        {
            // Builds one HistoryParts for the current data index. Slot i of RecordInfo receives
            // the value of the field whose name equals recordInfoArray[i].
            HistoryParts history = new HistoryParts();
            string imageFileCaption = "画像ファイル";
            string nullstr = "\0";
            if (this.recordInfoArray != null && this.recordInfoArray.Length > 0)
            {
                for (int i = 0; i < this.recordInfoArray.Length; i++)
                {
                    // Empty entries leave that RecordInfo slot at whatever HistoryParts sets by
                    // default.
                    if (!string.IsNullOrEmpty(this.recordInfoArray[i].ToString()))
                    {
                        // Without field names the slot is blanked; the RecordNo set here is
                        // replaced at the end of the method.
                        if (this.FieldNames == null)
                        {
                            history.RecordInfo[i] = string.Empty;
                            history.RecordNo = -1;
                        }
                        else
                        {
                            int j = 0;
                            // With more than 64 field names the search starts at index 3, so the
                            // first three names can never match. Example: 70 names means j runs
                            // 3..69.
                            if (this.FieldNames.Count > 64)
                            {
                                j = 3;
                            }
                            for (; j < this.FieldNames.Count; j++)
                            {
                                // The first name that matches wins; FieldDatas must have at least
                                // as many entries as FieldNames for the index j to be valid.
                                if (this.FieldNames[j].ToString() == this.recordInfoArray[i].ToString())
                                {
                                    // A value containing a NUL character is not stored as text;
                                    // the fixed caption "画像ファイル" goes into the slot instead.
                                    if (this.FieldDatas[j].ToString().Contains(nullstr))
                                    {
                                        history.RecordInfo[i] = imageFileCaption;
                                        break;
                                    }
                                    history.RecordInfo[i] = this.FieldDatas[j].ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // RecordNo is always 1-based on the current data index: realIndex 4 gives 5,
            // regardless of the branches above.
            history.RecordNo = AppShareCommand.realIndex + 1;
            historyPartsArray.Add(history);
        }

        /// <summary>
        /// ページを指定されたオブジェクトに描画
        /// </summary>
        public void Render(
            object drawingObject,
            int labelPos,
            int baseFramePageIndex,
            int baseNumberPageIndex,
            int dataCount,
            PrintOption printOption,
            ArrayList fieldNames,
            ArrayList fieldDatas)
        {
            // Same pipeline as the history overload but records no history, and it applies the
            // edgeless offsets when printing Ordinary paper.
            this.drawing = Drawing.Instance;
            this.printSettingOption = printOption;
            this.scene = RenderScene.Default;
            AppShareCommand.realIndex = baseFramePageIndex;
            this.isContinuePrint = dataCount > 0;

            RectD bounds = new RectD(PointD.Empty, this.PaperSize);
            int labelCount = this.Paper.GetLabelCount(false);
            int labelPage = labelPos / labelCount;
            int inLabelPos = labelPos % labelCount;

            this.FieldNames = fieldNames;
            this.FieldDatas = fieldDatas;

            if (!this.drawing.IsPrinting)
            {
                this.drawing.BeginDraw(drawingObject, this.PaperUnit);
                this.drawing.DrawRectangle(Brushes.White, Pens.Transparent, bounds);
                this.drawing.EndDraw();
            }

            if (this.IsValidBackGroundPrint())
            {
                if (this.Paper.SurfacesType == SurfacesType.Ordinary)
                {
                    Layout layout = this.LayoutList[0];
                    if (this.IsBackGroundDraw(layout.BackGround))
                    {
                        // OffsetCancelFlg makes DrawEdgeLessPaperSize enlarge the background
                        // rectangle without moving its origin; it is cleared right after so later
                        // edgeless calls shift again.
                        this.OffsetCancelFlg = true;
                        DrawBackGround(drawingObject, layout, bounds);
                        this.OffsetCancelFlg = false;
                    }
                }
                else
                {
                    this.DrawFixAndFreeBackGround(drawingObject);
                }
            }
            bool beNumberParts = this.IsExistNumberingObj();

            if (this.Paper.SurfacesType == SurfacesType.Ordinary)
            {
                Layout layout = this.LayoutList[0];
                // When printing, each part is cloned so the edgeless shift changes only the
                // clone's bounds, not the stored design.
                if (this.drawing.IsPrinting)
                {
                    foreach (PartsBase parts in layout.PartsList)
                    {
                        PartsBase drawParts = parts.Clone();
                        //原点変更はClone後の座標を変更
                        if (this.drawing.IsPrinting && this.Paper.Edgeless != EDGELESS.PAPER_EDGELESS_NO)
                        {
                            // Shifts the clone by the edgeless offsets from the application
                            // settings (see PreViewDrawEdgeLessPaperParts).
                            drawParts.Bounds = this.PreViewDrawEdgeLessPaperParts(drawParts);
                        }
                        if (drawParts is GroupBase)
                        {
                            this.GroupInnerFrameRender(drawingObject, drawParts);
                        }
                        else
                        {
                            this.RenderFrame(drawingObject, drawParts);
                        }
                    }
                }
                else
                {
                    // On screen the stored parts are drawn directly without any edgeless shift.
                    foreach (PartsBase parts in layout.PartsList)
                    {
                        if (parts is GroupBase)
                        {
                            this.GroupInnerFrameRender(drawingObject, parts);
                        }
                        else
                        {
                            this.RenderFrame(drawingObject, parts);
                        }
                    }
                }
            }
            else
            {
                int baseNumberIndex = 0;
                if (printSettingOption.PrintMode == PrintMode.Preview)
                {
                    baseNumberIndex = baseNumberPageIndex;
                }
                else
                {
                    baseNumberIndex = baseNumberPageIndex * labelCount;
                }
                // Label papers draw per label; the number base index is scaled exactly as in the
                // history overload.
                FixAndFreeRenderFrame(drawingObject, baseNumberIndex, labelCount, beNumberParts);
            }

            if (!this.drawing.IsPrinting)
            {
                // Outlines and the selected label frame, on screen only.
                this.LabelFrameAndOptionalLineRender(drawingObject, ref bounds, inLabelPos);
            }
        }

        /// <summary>
        /// Edgeless用紙の印章パーツ位置調整
        /// </summary>
        /// <param name="tmpparts"></param>
        /// <returns></returns>
        private RectD PreViewDrawEdgeLessPaperParts(PartsBase tmpparts)
        {
            // Only moves the rectangle; unlike DrawEdgeLessPaperSize it never changes the size.
            // Landscape swaps which setting applies to X and Y, and dLongPapOffset always joins
            // the height offset. Example with width offset 3, height offset 4 and long offset 1:
            // portrait moves by (+3, +5), landscape by (+5, +3).
            RectD result = tmpparts.Bounds;
            if (this.Landscape)
            {
                result.X += Properties.Settings.Default.EdgeLessOffSetHeight + AppShareCommand.dLongPapOffset;
                result.Y += Properties.Settings.Default.EdgeLessOffSetWidth;
            }
            else
            {
                result.X += Properties.Settings.Default.EdgeLessOffSetWidth;
                result.Y += Properties.Settings.Default.EdgeLessOffSetHeight + AppShareCommand.dLongPapOffset;
            }
            return result;
        }
        /// <summary>
        /// ラベル境界枠、オプション罫線を描画
        /// </summary>
        /// <param name="drawingObject"></param>
        /// <param name="bounds"></param>
        /// <param name="inLabelPos"></param>
        private void LabelFrameAndOptionalLineRender(object drawingObject, ref RectD bounds, int inLabelPos)
        {
            // A cloned paper is rotated with the user's LandscapeCCW choice so the stored Paper is
            // never altered; the clone is disposed at the end.
            Paper paper = this.Paper.Clone();
            if (Landscape)
            {
                paper.ChangePortrait(UserSettings.Current.LandscapeCCW);
            }

            this.drawing.BeginDraw(drawingObject, this.PaperUnit);
            // Every label location is outlined in the order of LabelList then Locations; pos
            // counts across all SheetLabels, so the position matching inLabelPos yields the
            // rectangle of the selected label.
            if (this.Paper.SurfacesType != SurfacesType.Ordinary)
            {
                int pos = 0;
                RectD rect = RectD.Empty;
                foreach (SheetLabel label in paper.LabelList)
                {
                    foreach (PointD location in label.Locations)
                    {
                        if (inLabelPos == pos)
                        {
                            rect = new RectD(location, label.Size);
                        }
                        label.DrawLabel(this.drawing, true, location, null, false, true);
                        pos++;
                    }
                }
                // The selected label gets a 1 pt red frame. If inLabelPos is past the last
                // location, rect stays RectD.Empty.
                if (inLabelPos >= 0)
                {
                    Pen pen = new Pen(Colors.Red);
                    pen.Unit = UnitType.Point;
                    pen.Width = 1.0;
                    this.drawing.DrawRectangle(null, pen, rect);
                }
            }
            else
            {
                // Ordinary paper has no labels, so only the paper's decorations are drawn,
                // anchored at the page origin.
                foreach (FormdataDeco deco in paper.Decos)
                {
                    deco.Render(this.drawing, bounds.TopLeft, null);
                }
            }
            this.drawing.EndDraw();
            paper.Dispose();
        }

        /// <summary>
        /// 連続印刷用に各ラベルに枠パーツを描画
        /// </summary>
        /// <param name="drawingObject"></param>
        /// <param name="baseNumberPageIndex"></param>
        /// <param name="beNumberParts"></param>
        private void FixAndFreeRenderFrame(object drawingObject, int baseNumberPageIndex, int labelCount, bool beNumberParts)
        {
            // Draws each label's parts on label papers. Two modes: Plain paper with SameLayout has
            // one layout per SheetLabel repeated at each of its locations; otherwise one layout
            // per location, taken in order.
            Paper paper = this.Paper.Clone();
            if (Landscape)
            {
                paper.ChangePortrait(UserSettings.Current.LandscapeCCW);
            }

            this.drawing.BeginDraw(drawingObject, this.PaperUnit);

            // Here layouts and SheetLabels advance together, so LayoutList must hold one layout
            // per SheetLabel (what GetLayoutCount returns for this mode).
            if (paper.SurfacesType == SurfacesType.Plain && this.SameLayout)
            {
                int index = 0;
                int pos = 0;
                foreach (Layout layout in this.LayoutList)
                {
                    SheetLabel label = paper.LabelList[index++];
                    foreach (PointD point in label.Locations)
                    {
                        PointD location = point;
                        // Maps the running position to a data index, or -1 when this location gets
                        // no data and is left blank.
                        int inLabelPos = this.IsDrawingLabel(pos);
                        if (inLabelPos >= 0)
                        {
                            // realIndex is set to the label's data index so that SetInnerPartsDraw
                            // and partsRender pick this label's row and page number.
                            AppShareCommand.realIndex = inLabelPos;
                            // drawingObject must be a System.Drawing.Graphics; otherwise g is null
                            // and Save throws.
                            Graphics g = drawingObject as Graphics;
                            // The graphics state is saved before clipping and restored after the
                            // label, so each label's clip does not narrow the next one.
                            GraphicsState gs = g.Save();
                            this.ClipLabelArea(g, label, point);
                            foreach (PartsBase ptb in layout.PartsList)
                            {
                                bool isDraw = this.IsPartsDraw(ptb);
                                // Data frames that count as frame parts are drawn only when
                                // ContinueFrame is on; every other part passes through IsPartsDraw
                                // alone.
                                if (isDraw && (!IsFrameParts(ptb) || this.printSettingOption.ContinueFrame))
                                {
                                    // Each part is cloned per label so bounds shifts and per-label
                                    // tables never touch the stored design.
                                    PartsBase drawParts = ptb.Clone();
                                    FrameTable frameTable = null;
                                    FramePages framePages = null;
                                    if (!(drawParts is GroupBase))
                                    {
                                        // For a non-group part the clone is handed in as
                                        // drawParts; SetInnerPartsDraw builds its own FrameTable
                                        // internally, so frameTable stays null here.
                                        SetInnerPartsDraw(drawingObject, point, baseNumberPageIndex, ptb, drawParts, frameTable);
                                    }
                                    else
                                    {
                                        // Groups are expanded leaf by leaf by FixPaperGroupRender,
                                        // with the label location passed through.
                                        FixPaperGroupRender(drawingObject, ref location, baseNumberPageIndex, ptb, ref drawParts, ref frameTable, ref framePages);
                                    }
                                    if (frameTable != null)
                                    {
                                        frameTable.Dispose();
                                    }
                                    drawParts.Dispose();
                                }
                            }
                            g.Restore(gs);
                        }
                        pos++;

                        // One history record per drawn label in this mode; blank positions (-1)
                        // add none.
                        if (inLabelPos > -1)
                        {
                            SetHistory();
                        }
                    }
                }
            }
            else
            {
                // One layout per location: LayoutList must have at least as many entries as there
                // are locations on the paper, or LayoutList[i++] runs past the end.
                int i = 0, pos = 0;
                foreach (SheetLabel label in paper.LabelList)
                {
                    foreach (PointD location in label.Locations)
                    {
                        Layout layout = this.LayoutList[i++];
                        int inLabelPos = this.IsDrawingLabel(pos);
                        if (inLabelPos >= 0)
                        {
                            int drawIndex = 0;
                            // Continuous numbering offsets the number by the position on the
                            // sheet. Example: base 20 and pos 3 give 23; without number parts or
                            // ContinueNumbering the index stays 0.
                            if (beNumberParts && this.printSettingOption.ContinueNumbering)
                            {
                                drawIndex = baseNumberPageIndex + pos;
                            }
                            Graphics g = drawingObject as Graphics;
                            GraphicsState gs = g.Save();
                            this.ClipLabelArea(g, label, location);
                            foreach (PartsBase ptb in layout.PartsList)
                            {
                                bool isDraw = this.IsPartsDraw(ptb);
                                if (isDraw && (!IsFrameParts(ptb) || this.printSettingOption.ContinueFrame))
                                {
                                    PartsBase drawParts = ptb.Clone();
                                    FrameTable frameTable = null;
                                    FramePages framePages = null;
                                    // A copied FrameTable with this label's data index is attached
                                    // to the clone, leaving the stored frame's table and its
                                    // PageIndex untouched.
                                    if (IsFrameParts(drawParts))
                                    {
                                        DataFrame dataFrame = drawParts as DataFrame;
                                        frameTable = new FrameTable();
                                        frameTable.Copy(dataFrame.FrameTable);
                                        frameTable.PageIndex = inLabelPos;
                                        dataFrame.FrameTable = frameTable;
                                    }
                                    else if (drawParts is CftNumberFrame)
                                    {
                                        // Number frames get a copied FramePages whose PageIndex is
                                        // drawIndex, and the inner text is fixed to the frame's
                                        // current Text.
                                        CftNumberFrame numParts = drawParts as CftNumberFrame;
                                        framePages = new FramePages();
                                        framePages.Copy(numParts.FramePages.Clone());
                                        framePages.PageIndex = drawIndex;
                                        numParts.FramePages = framePages;

                                        FieldText field = numParts.InternalParts as FieldText;
                                        field.FixText = numParts.Text;
                                    }
                                    // The part's bounds are moved by the label location, converted
                                    // between the part's unit and the paper unit by
                                    // UnitTypeConverter.ToRect.
                                    RectD bounds = drawParts.Bounds;
                                    bounds.Offset(UnitTypeConverter.ToRect(drawParts.Unit, this.PaperUnit, new RectD(location, SizeD.Empty)).Location);
                                    drawParts.Bounds = bounds;
                                    // The clone is rendered directly through its own Render,
                                    // without partsRender, so no field refresh or thumbnail work
                                    // happens in this branch.
                                    drawParts.Render(drawingObject);
                                    if (frameTable != null)
                                    {
                                        frameTable.Dispose();
                                    }
                                    drawParts.Dispose();
                                }
                            }
                            g.Restore(gs);
                        }
                        pos++;
                    }
                }
            }
            this.drawing.EndDraw();
            paper.Dispose();
        }

        /// <summary>
        /// 用紙+フリーサイズ用のグループ図形描画
        /// </summary>
        /// <param name="drawingObject"></param>
        /// <param name="location"></param>
        /// <param name="numberPageIndex"></param>
        /// <param name="parts"></param>
        /// <param name="drawParts"></param>
        /// <param name="frameTable"></param>
        private void FixPaperGroupRender(object drawingObject, ref PointD location, int numberPageIndex, PartsBase parts, ref PartsBase drawParts,
                                         ref FrameTable frameTable, ref FramePages framePages)
        {
            // Walks a group recursively and draws every leaf at the label location; the group
            // objects themselves are never rendered here. The ref parameters are passed on but not
            // reassigned.
            try
            {
                GroupBase gb = parts as GroupBase;
                foreach (PartsBase ptb in gb.PartsList)
                {
                    if (ptb is GroupBase)
                    {
                        FixPaperGroupRender(drawingObject, ref location, numberPageIndex, ptb, ref drawParts, ref frameTable, ref framePages);
                    }
                    else
                    {
                        // Each leaf is cloned and passed as parts with drawParts null, so
                        // SetInnerPartsDraw clones it once more before drawing.
                        PartsBase drawParts2 = ptb.Clone();
                        SetInnerPartsDraw(drawingObject, location, numberPageIndex, drawParts2, null, frameTable);
                        drawParts2.Dispose();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// グループ、枠内部要素描画
        /// </summary>
        /// <param name="location"></param>
        /// <param name="numberPageIndex"></param>
        /// <param name="parts"></param>
        /// <param name="frameTable"></param>
        /// <param name="drawParts"></param>
        private void SetInnerPartsDraw(object drawingObject, PointD location, int numberPageIndex, PartsBase parts, PartsBase drawParts, FrameTable frameTable)
        {
            #region パーツごとの処理(属性を入れ替える等)

            // Works on a clone whenever the caller supplied none, so offsetting bounds never
            // changes the part passed in.
            if (drawParts == null)
            {
                drawParts = parts.Clone();
            }
            // Data frames get a copied FrameTable whose PageIndex is the current realIndex; the
            // frameTable parameter is a local copy, so the caller's variable is not updated.
            if (IsFrameParts(drawParts))
            {
                DataFrame dataFrame = drawParts as DataFrame;
                frameTable = new FrameTable();
                frameTable.Copy(dataFrame.FrameTable);
                frameTable.PageIndex = AppShareCommand.realIndex;
                dataFrame.FrameTable = frameTable;
            }
            else if (drawParts is CftNumberFrame)
            {
                // Number frames get a copied FramePages indexed by realIndex, plus the page's
                // field lists for their inner text.
                CftNumberFrame numParts = drawParts as CftNumberFrame;
                FramePages framePages = new FramePages();
                framePages.Copy(numParts.FramePages.Clone());
                framePages.PageIndex = AppShareCommand.realIndex;
                numParts.FramePages = framePages;

                FieldText field = numParts.InternalParts as FieldText;
                field.FixText = numParts.Text;
                field.FieldDatas = FieldDatas;
                field.FieldNames = FieldNames;
            }
            #endregion

            // Moves the part to the label location, converted between units, then draws through
            // partsRender so field refresh and thumbnails apply.
            RectD bounds = drawParts.Bounds;
            bounds.Offset(UnitTypeConverter.ToRect(drawParts.Unit, this.PaperUnit, new RectD(location, SizeD.Empty)).Location);
            drawParts.Bounds = bounds;
            this.partsRender(drawingObject, drawParts);
            drawParts.Dispose();
        }

        /// <summary>
        /// 各ラベルのFieldParts内容更新
        /// </summary>
        /// <param name="drawParts"></param>
        private void DBFieldRefresh(PartsBase drawParts)
        {
            // Replaces the page's field lists with new ones filled by
            // AppShareCommand.ChangeFieldData; every part drawn afterwards in this pass sees these
            // lists.
            ArrayList tmpDatas = new ArrayList();
            ArrayList tmpNames = new ArrayList();

            AppShareCommand.ChangeFieldData(ref tmpDatas, ref tmpNames);

            this.FieldNames = tmpNames;
            this.FieldDatas = tmpDatas;

            // Only groups have their inner parts refreshed; for any other part only the page's
            // lists change.
            if (drawParts is GroupBase)
            {
                GroupBase groupB = drawParts as GroupBase;
                foreach (PartsBase ptb in groupB.PartsList)
                {
                    InnerPartsDBRefresh(groupB, ptb, true);
                }
            }
        }
        /// <summary>
        /// グループ内部要素データ更新
        /// </summary>
        /// <param name="groupB"></param>
        /// <param name="drawParts"></param>
        /// <param name="inGroup"></param>
        private void InnerPartsDBRefresh(GroupBase groupB, PartsBase drawParts, bool inGroup)
        {
            // Nested groups recurse with inGroup false, so GroupInnerImageCheck runs only for
            // image frames that sit directly in the outer group.
            if (drawParts is GroupBase)
            {
                GroupBase gb = drawParts as GroupBase;
                foreach (PartsBase ptb in gb.PartsList)
                {
                    InnerPartsDBRefresh(groupB, ptb, false);
                }
            }
            else
            {
                // Figure types take the page's field lists and have their fill and stroke image
                // thumbnails refreshed; each branch returns after one match.
                if (drawParts is EllipseAtl)
                {
                    var ptb = (EllipseAtl)drawParts;
                    ptb.FieldDatas = this.FieldDatas;
                    ptb.FieldNames = this.FieldNames;

                    this.FillImageThumbnail(ptb);
                    this.LineThumbnail(ptb);


                    return;
                }
                else if (drawParts is ArcAtl)
                {
                    var ptb = (ArcAtl)drawParts;
                    ptb.FieldDatas = this.FieldDatas;
                    ptb.FieldNames = this.FieldNames;

                    this.FillImageThumbnail(ptb);
                    this.LineThumbnail(ptb);


                    return;
                }
                else if (drawParts is LineAtl)
                {
                    var ptb = (LineAtl)drawParts;
                    ptb.FieldDatas = this.FieldDatas;
                    ptb.FieldNames = this.FieldNames;

                    this.FillImageThumbnail(ptb);
                    this.LineThumbnail(ptb);


                    return;
                }
                else if (drawParts is PolyBezierAtl)
                {
                    var ptb = (PolyBezierAtl)drawParts;
                    ptb.FieldDatas = this.FieldDatas;
                    ptb.FieldNames = this.FieldNames;

                    this.FillImageThumbnail(ptb);
                    this.LineThumbnail(ptb);


                    return;
                }
                else if (drawParts is PolygonAtl)
                {
                    var ptb = (PolygonAtl)drawParts;
                    ptb.FieldDatas = this.FieldDatas;
                    ptb.FieldNames = this.FieldNames;

                    this.FillImageThumbnail(ptb);
                    this.LineThumbnail(ptb);


                    return;
                }
                else if (drawParts is PolyLineAtl)
                {
                    var ptb = (PolyLineAtl)drawParts;
                    ptb.FieldDatas = this.FieldDatas;
                    ptb.FieldNames = this.FieldNames;

                    this.FillImageThumbnail(ptb);
                    this.LineThumbnail(ptb);


                    return;
                }
                else if (drawParts is RectangleAtl)
                {
                    var ptb = (RectangleAtl)drawParts;
                    ptb.FieldDatas = this.FieldDatas;
                    ptb.FieldNames = this.FieldNames;

                    this.FillImageThumbnail(ptb);
                    this.LineThumbnail(ptb);

                    return;
                }
                else if (drawParts is DataFrame)
                {
                    // 印刷時に未印刷のため情報を保持していないものも印刷をおこなう
                    DataFrame dataFrame = null;
                    // Only when IsRefreshTime is true and the frame has a FrameTable is drawParts
                    // replaced by the frame's inner part; the type tests below then act on that
                    // inner part.
                    if (this.IsRefreshTime())
                    {
                        dataFrame = drawParts as DataFrame;
                        if (dataFrame.FrameTable != null)
                        {
                            //framePageIndex 形状を整える
                            drawParts = FrameTabelPageIndexChange(drawParts, dataFrame);
                        }
                    }
                    // Text receives the page's field lists and refreshes image thumbnails on its
                    // font, frame and shadow brushes.
                    if (drawParts is FieldText)
                    {
                        FieldText fText = drawParts as FieldText;
                        fText.FieldDatas = this.FieldDatas;
                        fText.FieldNames = this.FieldNames;

                        this.SetTextThumbnaile(fText);

                        return;
                    }
                    else if (drawParts is FieldBarcodeCft)
                    {
                        FieldBarcodeCft barCode = drawParts as FieldBarcodeCft;
                        barCode.FieldDatas = this.FieldDatas;
                        barCode.FieldNames = this.FieldNames;

                        return;
                    }
                    else if (drawParts is FieldBarcodeAd)
                    {
                        FieldBarcodeAd barCode = drawParts as FieldBarcodeAd;
                        barCode.FieldDatas = this.FieldDatas;
                        barCode.FieldNames = this.FieldNames;

                        return;
                    }
                    else if (drawParts is FieldImage)
                    {
                        FieldImage image = drawParts as FieldImage;
                        image.FieldDatas = this.FieldDatas;
                        image.FieldNames = this.FieldNames;

                        // Any exception thrown during the image refresh below is caught and
                        // ignored, leaving the image with whatever state it had reached.
                        ImageSourceParam thumbInfo = new ImageSourceParam();
                        ImageBrush iBr = null;
                        bool dataChanged = false;
                        try
                        {
                            // An image-type frame first refreshes its outline image brush;
                            // SetImageBrush also replaces thumbInfo, which the next statement
                            // overwrites with the image's own info.
                            if (dataFrame.FrameType == FrameTypes.Image)
                            {
                                SetImageBrush(image, ref thumbInfo, ref iBr, ref dataChanged);
                            }

                            thumbInfo = image.GetThumbInfo(ImageTarget.Image);

                            // A variable image with no data has its thumbnail cleared and nothing
                            // further is loaded.
                            if (image.DataType != DataTypes.Fix
                                && image.Data == string.Empty)
                            {
                                image.ClearThumbInfo(ref thumbInfo);
                                return;
                            }
                            SetImageToImage(image, ref thumbInfo, ref dataChanged);

                            this.SetImageThumbnail(thumbInfo, image);

                            //grouping inner image check
                            if (inGroup) GroupInnerImageCheck(groupB, image);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (drawParts is CftNumberFrame)
                {
                    // Number frames take the page number for the current label and the field lists
                    // only at refresh time; the text thumbnails are refreshed in every case.
                    CftNumberFrame numParts = drawParts as CftNumberFrame;
                    FieldText field = numParts.InternalParts as FieldText;
                    if (this.IsRefreshTime())
                    {
                        this.ResetNumberingIndex(numParts);
                        field.FieldDatas = FieldDatas;
                        field.FieldNames = FieldNames;
                        field.FixText = field.Text;
                    }
                    this.SetTextThumbnaile(field);
                    return;
                }
                else if (drawParts is TableAtl)
                {
                    // Tables only receive the field lists here; they are drawn elsewhere.
                    TableAtl tableatl = drawParts as TableAtl;
                    tableatl.FieldDatas = this.FieldDatas;
                    tableatl.FieldNames = this.FieldNames;
                }
            }
        }

        /// <summary>
        /// Framepage Change
        /// </summary>
        /// <param name="drawParts">描画オブジェクト</param>
        /// <param name="dataFrame">データ枠オブジェクト</param>
        private PartsBase FrameTabelPageIndexChange(PartsBase drawParts, DataFrame dataFrame)
        {
            // Works on a copy of the frame's table so changing PageIndex does not alter the stored
            // frame's table; the copy is attached to the frame.
            FrameTable frameTable = new FrameTable();
            if (dataFrame != null)
            {
                //枠テーブルの情報をコピー
                frameTable.Copy(dataFrame.FrameTable);
                //埋め込み側の枠は、タイプを操作できないので
                //枠テーブル側を操作しておく
                dataFrame.FrameTable = frameTable;
            }
            //枠ページのインデックスを操作する
            if (printSettingOption.PrintMode == PrintMode.Preview)//プレビュー時
            {
                // A preview started from a job uses the job's current preview index; every other
                // case uses realIndex.
                if (AppShareCommand.from == PreviewFrom.Job)
                {
                    dataFrame.FrameTable.PageIndex = AppShareCommand.currentPreviewIndex;
                }
                else
                {
                    dataFrame.FrameTable.PageIndex = AppShareCommand.realIndex;
                }
            }
            else//印刷時
            {
                dataFrame.FrameTable.PageIndex = AppShareCommand.realIndex;
            }

            // Returns the frame's inner part, which the caller then treats by its own type.
            return dataFrame.InternalParts;
        }


        /// <summary>
        /// InnerParts:Image Check
        /// </summary>
        /// <param name="groupB"></param>
        /// <param name="image"></param>
        private static void GroupInnerImageCheck(GroupBase groupB, Parts.FieldImage image)
        {
            // Turns fit-to-frame off for a fixed image when its group has been resized since the
            // last check. Sizes are compared after rounding to four decimals: 10.00004 vs 10.00001
            // count as equal, 10 vs 12 do not.
            if (image.DataType == DataTypes.Fix)
            {
                if (image.GroupOldBound.Height != 0 &&
                    image.GroupOldBound.Width != 0 &&
                    image.FitFrame != Common.FitFrameMode.off)
                {
                    double oldHeight = image.GroupOldBound.Height;
                    double nowHeight = groupB.Bounds.Height;
                    double oldWidth = image.GroupOldBound.Width;
                    double nowWidth = groupB.Bounds.Width;
                    if (Math.Round(oldHeight, 4, MidpointRounding.AwayFromZero) != Math.Round(nowHeight, 4, MidpointRounding.AwayFromZero) ||
                        Math.Round(oldWidth, 4, MidpointRounding.AwayFromZero) != Math.Round(nowWidth, 4, MidpointRounding.AwayFromZero))
                    {
                        image.FitFrame = Common.FitFrameMode.off;
                    }
                }
            }
            // The current group bounds are always recorded, so the next call compares against this
            // one; a recorded height of 0 skips the comparison.
            image.GroupOldBound = groupB.Bounds;
        }

        /// <summary>
        /// 画像データの情報を画像枠に書き込む
        /// </summary>
        /// <param name="image">画像枠オブジェクト</param>
        /// <param name="thumbInfo">画像データ情報</param>
        private void SetImageToImage(FieldImage image, ref ImageSourceParam thumbInfo, ref bool dataChanged)
        {
            //データが変更された場合、またはサムネイルイメージが存在しない場合
            ImageSourceParam info = thumbInfo;
            // The file type is derived from the image bytes when the stored info has none, since
            // SetAPPImage decides convertibility from it.
            if (thumbInfo.FileType == string.Empty)//サムネイルイメージとは別にイメージイメージのファイルタイプを設定
            {
                string fileType = ImageSourceOperator.GetFileType(image.Source.Data);
                info.FileType = fileType;
            }
            // The application base image is built only when missing; SetAPPImage may itself report
            // a change through dataChanged.
            if (info.AppBaseImage == null || info.AppBaseImage.Length == 0)
            {
                //アプリケーション共通画像に変換
                SetAPPImage(image, info, ref dataChanged);
            }
            // If nothing has reported a change yet, missing source data counts as changed;
            // otherwise DataChanged compares byte lengths.
            if (!dataChanged)
            {
                //本体データと一致するか確認
                if (image.Source.Data == null)
                {
                    dataChanged = true;
                }
                else
                {
                    dataChanged = this.DataChanged(ref info, image.Source.Data, image.ViewQuality);
                }
            }

            // Thumbnails are regenerated when the data changed or when the print or thumbnail
            // image is missing; ViewQuality is set to the global quality first.
            if (dataChanged ||
                info.PrintImage == null || info.PrintImage.Length == 0 ||
                info.ThumbImage == null || info.ThumbImage.Length == 0)
            {
                image.ViewQuality = ImageSourceOperator.imageQuality;
                info.Target = ImageTarget.Image;
                ImageSourceOperator.CreateThumbnail(ref info);
            }
            // The result is written back both to the image and to the caller's thumbInfo.
            image.ReplaceThumbInfo(info);

            thumbInfo = info;
        }

        /// <summary>
        /// BMPに変換する
        /// </summary>
        /// <param name="image">画像枠</param>
        /// <param name="imgThumb">画像情報</param>
        private void SetAPPImage(FieldImage image, ImageSourceParam imgThumb, ref bool dataChanged)
        {
            // An image already flagged as failed is not touched again.
            if (image.Error)
            {
                return;
            }
            // A fixed image with no loaded bytes is loaded from FixImagePath, through
            // ReadSpecialFile for special images. A missing file, an empty load or an exception
            // sets image.Error and the global imageErrorMsg flag.
            if (image.DataType == DataTypes.Fix)
            {
                if (image.Source.Data == null || image.Source.Data.Length == 0)
                {
                    if (!string.IsNullOrEmpty(image.FixImagePath))
                    {
                        try
                        {
                            if (File.Exists(image.FixImagePath))
                            {
                                if (image.SpecialImage)//特殊img対応
                                {
                                    image.ReadSpecialFile(image.FixImagePath);
                                }
                                else
                                {
                                    image.Source.Load(image.FixImagePath);
                                }
                                if (image.Source.Data == null || image.Source.Data.Length == 0)
                                {
                                    AppShareCommand.imageErrorMsg = true;
                                    image.Error = true;
                                }
                            }
                            else
                            {
                                image.Error = true;
                                AppShareCommand.imageErrorMsg = true;
                            }
                        }
                        catch
                        {
                            image.Error = true;
                            AppShareCommand.imageErrorMsg = true;
                        }
                    }
                }
                // FixedImageData is filled only once, from the first available source data.
                if (imgThumb.FixedImageData == null)
                {
                    imgThumb.FixedImageData = image.Source.Data;
                }
            }
            // Convertible types get an application bitmap (AppBaseImage) and keep the original
            // bytes (OrgBaseImage); other types use the raw bytes as the base image with no
            // original.
            bool possible = ImageSourceOperator.BmpConvertPossible(imgThumb.FileType);
            if (possible)//変換可能だったら
            {
                try
                {
                    // First time: convert the source and remember it as the original.
                    if (imgThumb.OrgBaseImage == null)
                    {
                        imgThumb.AppBaseImage = ImageSourceOperator.BmpConverter(image.Source.Data);
                        imgThumb.OrgBaseImage = image.Source.Data;
                    }
                    else if (image.DataType == DataTypes.Fix
                        && imgThumb.FixedImageData != imgThumb.OrgBaseImage)//画像＋インポートした場合に対応
                    {
                        imgThumb.AppBaseImage = ImageSourceOperator.BmpConverter(imgThumb.FixedImageData);
                        imgThumb.OrgBaseImage = imgThumb.FixedImageData;
                        dataChanged = true;
                    }
                    else//読出し後に画像が変わっていたら
                    {
                        // Otherwise the stored original is reconverted; if that throws, the
                        // original bytes become the base image and a fresh thumbnail is written to
                        // the image.
                        try
                        {
                            imgThumb.AppBaseImage = ImageSourceOperator.BmpConverter(imgThumb.OrgBaseImage);
                        }
                        catch
                        {
                            imgThumb.AppBaseImage = imgThumb.OrgBaseImage;
                            ImageSourceOperator.CreateThumbnail(ref imgThumb);
                            image.ReplaceThumbInfo(imgThumb);
                            dataChanged = true;
                        }
                    }
                }
                catch (ImageOperationException)
                {
                }
            }
            else//変換不可能だったら
            {
                imgThumb.AppBaseImage = image.Source.Data;
                imgThumb.OrgBaseImage = null;
            }
        }

        /// <summary>
        /// 画像枠が設定されていたらImageBrushにも同様に対応する
        /// </summary>
        /// <param name="image">画像枠オブジェクト</param>
        /// <param name="thumbInfo">画像情報オブジェクト</param>
        /// <param name="iBr">ImageBrushオブジェクト</param>
        private void SetImageBrush(FieldImage image, ref ImageSourceParam thumbInfo, ref ImageBrush iBr, ref bool dataChanged)
        {
            // Handles the image frame's outline brush. thumbInfo is replaced with the outline info
            // even when the stroke brush is not an ImageBrush.
            ImageSourceParam info = thumbInfo;
            thumbInfo = image.GetThumbInfo(ImageTarget.OutLine);
            if (thumbInfo.FileType == string.Empty)//サムネイルイメージとは別にイメージイメージのファイルタイプを設定
            {
                string fileType = ImageSourceOperator.GetFileType(image.Source.Data);
                thumbInfo.FileType = fileType;
            }
            iBr = image.Attributes.Stroke.Brush as ImageBrush;
            if (iBr != null)
            {
                // The base images are filled from the brush bytes only when missing and the brush
                // actually holds data.
                if (thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0)
                {
                    if (iBr.Source.Data != null && iBr.Source.Data.Length != 0)
                    {
                        SetImageAtDocReading(thumbInfo, iBr);
                    }
                }
                if (iBr.Source.Data != null && iBr.Source.Data.Length > 0 && !dataChanged)
                {
                    dataChanged = this.DataChanged(ref thumbInfo, iBr.Source.Data, image.ViewQuality);
                }

                // Regenerates when changed or when either derived image is missing, then stores
                // the info on the image and loads the matching stream into the brush.
                if (dataChanged || thumbInfo.ThumbImage == null || thumbInfo.ThumbImage.Length == 0 ||
                    thumbInfo.PrintImage == null || thumbInfo.PrintImage.Length == 0)
                {
                    image.ViewQuality = ImageSourceOperator.imageQuality;
                    thumbInfo.Target = ImageTarget.OutLine;
                    ImageSourceOperator.CreateThumbnail(ref thumbInfo);
                }
                image.ReplaceThumbInfo(thumbInfo);
                info = thumbInfo;
                this.SetBrushThumbnail(iBr, thumbInfo);
            }
        }

        /// <summary>
        /// リフレッシュ可能かチェック
        /// </summary>
        /// <returns>リフレッシュ可能か否か</returns>
        private bool IsRefreshTime()
        {
            // Decides whether field data and page indices are re-applied in this pass. Printing:
            // only the Default scene. On screen: RenderLabel outside Preview mode, or the Default
            // scene in Default or Preview mode. Every other combination, e.g. Default scene in
            // Overlay mode on screen, returns false.
            if (this.drawing.IsPrinting)
            {
                if (this.scene == RenderScene.Default)
                {
                    return true;
                }
            }
            else
            {
                if (this.scene == RenderScene.RenderLabel)
                {
                    if (this.printSettingOption.PrintMode != PrintMode.Preview)
                    {
                        return true;
                    }
                }
                else if (this.scene == RenderScene.Default)
                {
                    if (this.printSettingOption.PrintMode == PrintMode.Default || this.printSettingOption.PrintMode == PrintMode.Preview)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 各ラベルの背景を描画
        /// </summary>
        /// <param name="drawingObject"></param>
        private void DrawFixAndFreeBackGround(object drawingObject)
        {
            // Draws per-label backgrounds with the same layout-to-location pairing as
            // FixAndFreeRenderFrame, on a rotated paper clone.
            Paper paper = this.Paper.Clone();
            if (Landscape)
            {
                paper.ChangePortrait(UserSettings.Current.LandscapeCCW);
            }

            this.drawing.BeginDraw(drawingObject, this.PaperUnit);

            // Example: two SheetLabels with 3 and 2 locations give layouts 0,0,0,1,1 and positions
            // 0..4 in this branch; the other branch needs five layouts.
            if (paper.SurfacesType == SurfacesType.Plain && this.SameLayout)
            {
                int index = 0;
                int pos = 0;
                foreach (Layout layout in this.LayoutList)
                {
                    SheetLabel label = paper.LabelList[index++];
                    foreach (PointD location in label.Locations)
                    {
                        int inLabelPos = this.IsDrawingLabel(pos);
                        if (inLabelPos >= 0)
                        {
                            Graphics g = drawingObject as Graphics;
                            GraphicsState gs = g.Save();
                            this.ClipLabelArea(g, label, location);
                            // The background fills the whole label rectangle under the
                            // label-shaped clip, and inLabelPos picks that label's field data.
                            RectD bounds = new RectD(location, label.Size);
                            if (this.IsBackGroundDraw(layout.BackGround))
                            {
                                DrawBackGround(drawingObject, layout, bounds, inLabelPos);
                            }
                            g.Restore(gs);
                        }
                        pos++;
                    }
                }
            }
            else
            {
                int i = 0, pos = 0;
                foreach (SheetLabel label in paper.LabelList)
                {
                    foreach (PointD location in label.Locations)
                    {
                        Layout layout = this.LayoutList[i++];
                        int inLabelPos = this.IsDrawingLabel(pos);
                        if (inLabelPos >= 0)
                        {
                            Graphics g = drawingObject as Graphics;
                            GraphicsState gs = g.Save();
                            this.ClipLabelArea(g, label, location);
                            RectD bounds = new RectD(location, label.Size);
                            if (this.IsBackGroundDraw(layout.BackGround))
                            {
                                DrawBackGround(drawingObject, layout, bounds, inLabelPos);
                            }
                            g.Restore(gs);
                        }
                        pos++;
                    }
                }
            }

            this.drawing.EndDraw();
            paper.Dispose();
        }

        /// <summary>
        /// グループ内枠パーツ描画
        /// </summary>
        /// <param name="parts"></param>
        private void GroupInnerFrameRender(object drawingObject, PartsBase parts)
        {
            // Nested groups are handled first, each through its own recursion ending in
            // RenderFrame. When printing in the Default scene a nested group is marked not
            // printable, so IsPartsDraw rejects its separate render. The flag is set on whatever
            // was passed in: a clone in the second Render overload and RenderLabel, the stored
            // part in the first overload.
            GroupBase gb = parts as GroupBase;
            foreach (PartsBase ptb in gb.PartsList)
            {
                if (ptb is GroupBase)
                {
                    if (this.drawing.IsPrinting && this.scene == RenderScene.Default)
                    {
                        ptb.Printable = false;//表示/非表示
                    }

                    GroupInnerFrameRender(drawingObject, ptb);
                }
            }

            #region デジタルテスト印刷用
            //フォームにグループがあり且つグループのアングルが０以外のもの全てに対して
            //Outline変換する必要があった為、こちらに移動
            if (parts.RotationAngle != 0 ||
                parts.SkewAngleX != 0 ||
                parts.SkewAngleY != 0 ||
                parts.FlipType != FlipType.None)
            {
                //埋込み情報比較の為のBool値
                Common.AppShareCommand.bOutlineText = true;
            }
            #endregion
            // The group itself goes through RenderFrame, so IsPartsDraw and partsRender (including
            // DBFieldRefresh) apply to the whole group.
            RenderFrame(drawingObject, parts);
        }

        /// <summary>
        /// 番号枠部分が存在するかの確認
        /// </summary>
        /// <returns></returns>
        internal bool IsExistNumberingObj()
        {
            // Reports whether any number frame exists at top level or inside groups of any layout.
            // The loop does not stop early because of the side effect on top-level number frames
            // when printing Plain paper.
            bool beNumberParts = false;

            foreach (Layout layout in LayoutList)
            {
                foreach (PartsBase parts in layout.PartsList)
                {
                    if (parts is CftNumberFrame)
                    {
                        // Called before any Render, drawing is null and only the detection runs.
                        beNumberParts = true;
                        //印刷時は重複して印刷しない
                        if (this.drawing != null && this.drawing.IsPrinting && this.Paper.SurfacesType == SurfacesType.Plain)
                        {
                            //印刷するタイミングで枠を非表示にすること
                            CftNumberFrame drawParts = (CftNumberFrame)parts;
                            drawParts.Printable = false;
                        }
                    }

                    if (parts is GroupBase)
                    {
                        // The group check runs even when a number frame was already found; its
                        // result only matters while beNumberParts is still false.
                        bool existNumberingObject = IsExistNumObjInGroup(parts);
                        if (beNumberParts == false)
                        {
                            beNumberParts = existNumberingObject;
                        }
                    }
                }
            }

            return beNumberParts;
        }
        /// <summary>
        /// グループ内部要素における存在チェック
        /// </summary>
        /// <param name="parts"></param>
        /// <returns></returns>
        private bool IsExistNumObjInGroup(PartsBase parts)
        {
            // Walks nested groups fully, without stopping at the first hit.
            GroupBase gb = parts as GroupBase;
            bool exist = false;
            foreach (PartsBase ptb in gb.PartsList)
            {
                if (ptb is GroupBase)
                {
                    if (IsExistNumObjInGroup(ptb))
                    {
                        exist = true;
                    }
                }
                else if (ptb is CftNumberFrame)
                {
                    exist = true;
                }
            }
            return exist;
        }

        /// <summary>
        /// 指定されたレイアウトの1ラベルを描画
        /// </summary>
        /// <param name="drawingObject"></param>
        /// <param name="layout">レイアウトオブジェクト</param>
        /// <param name="labelPos">ラベルの位置</param>
        /// <param name="fieldNames">フィールド名</param>
        /// <param name="fieldDatas">フィールドデータ</param>
        /// <param name="printOption">印刷設定オプション</param>
        public void RenderLabel(object drawingObject, Layout layout, int labelPos, ArrayList fieldNames, ArrayList fieldDatas, PrintOption printOption)
        {
            // Draws one layout as a single label at the origin; scene RenderLabel changes what
            // IsRefreshTime, ResetNumberingIndex and the thumbnail helpers do.
            this.printSettingOption = printOption;
            this.scene = RenderScene.RenderLabel;
            this.drawing = Drawing.Instance;

            // GetLabelSize with a null paper uses the stored paper and swaps width and height for
            // landscape.
            SizeD labelSize = this.GetLabelSize(layout, null);
            RectD bounds = new RectD(0.0, 0.0, labelSize.Width, labelSize.Height);

            this.FieldNames = fieldNames;
            this.FieldDatas = fieldDatas;

            Paper paper = this.Paper.Clone();
            if (Landscape)
            {
                paper.ChangePortrait(UserSettings.Current.LandscapeCCW);
            }

            SheetLabel label = null;
            // For label papers the SheetLabel is looked up on the rotated clone, so its shape is
            // drawn in the rotated frame.
            if (this.Paper.SurfacesType != SurfacesType.Ordinary)
            {
                label = this.GetLabel(layout, paper);
            }

            this.drawing.BeginDraw(drawingObject, this.PaperUnit);
            // Ordinary paper gets a plain white rectangle; otherwise the label shape is drawn with
            // a transparent pen.
            if (label == null)
            {
                this.drawing.DrawRectangle(Brushes.White, Pens.Transparent, bounds);
            }
            else
            {
                label.DrawLabel(this.drawing, true, PointD.Empty, Pens.Transparent, true, false);
            }
            this.drawing.EndDraw();

            // The background is drawn when it is Visible, whatever its Printable flag.
            if (layout.BackGround.Visible)
            {
                DrawBackGround(drawingObject, layout, bounds);
            }

            // A global stop flag ends the call after the background, skipping parts and
            // decorations.
            if (AppShareCommand.mainRenderStop)
            {
                return;
            }

            // When printing, only visible parts are cloned and shifted; the edgeless choice comes
            // from the print option here, not from the paper.
            if (this.drawing.IsPrinting)
            {
                foreach (PartsBase parts in layout.PartsList)
                {
                    // bOutlineText is cleared before each top-level part, so
                    // GroupInnerFrameRender's setting applies to one part at a time.
                    AppShareCommand.bOutlineText = false;
                    if (parts.Visible)
                    {
                        PartsBase drawParts = parts.Clone();
                        if (this.printSettingOption.Edgeless != EDGELESS.PAPER_EDGELESS_NO)
                        {
                            drawParts.Bounds = this.DrawEdgeLessPaperParts(drawParts);
                        }
                        if (drawParts is GroupBase)
                        {
                            this.GroupInnerFrameRender(drawingObject, drawParts);
                        }
                        else
                        {
                            this.RenderFrame(drawingObject, drawParts);
                        }
                    }
                }
            }
            else
            {
                foreach (PartsBase parts in layout.PartsList)
                {
                    AppShareCommand.bOutlineText = false;
                    if (parts.Visible)
                    {
                        if (parts is GroupBase)
                        {
                            this.GroupInnerFrameRender(drawingObject, parts);
                        }
                        else
                        {
                            this.RenderFrame(drawingObject, parts);
                        }
                    }
                }
            }

            // Decorations are drawn last with a black dash-dot-dot pen: paper decorations only for
            // Ordinary paper, label decorations when a label exists.
            this.drawing.BeginDraw(drawingObject, this.PaperUnit);
            Pen pen = new Pen(Colors.Black);
            pen.DashStyle = DashStyle.DashDotDot;
            if (paper.SurfacesType == SurfacesType.Ordinary)
            {
                foreach (FormdataDeco deco in paper.Decos)
                {
                    deco.Render(this.drawing, bounds.TopLeft, pen);
                }
            }
            if (label != null)
            {
                foreach (FormdataDeco deco in label.Decos)
                {
                    deco.Render(this.drawing, bounds.TopLeft, pen);
                }
            }
            paper.Dispose();
            this.drawing.EndDraw();
        }

        /// <summary>
        /// Edgeless用紙のパーツ位置調整
        /// </summary>
        /// <param name="parts"></param>
        /// <returns></returns>
        private RectD DrawEdgeLessPaperParts(PartsBase parts)
        {
            // Grows the part's rectangle by the edgeless margins and, unless OffsetCancelFlg is
            // set, shifts it back by one margin (see DrawEdgeLessPaperSize).
            RectD result = parts.Bounds;
            this.DrawEdgeLessPaperSize(ref result);
            return result;
        }

        /// <summary>
        /// 枠パーツを描画
        /// </summary>
        /// <param name="parts"></param>
        private void RenderFrame(object drawingObject, PartsBase parts)
        {
            // Every non-group draw goes through IsPartsDraw first, so visibility, printability and
            // overlay filtering are applied in one place.
            bool isDraw = this.IsPartsDraw(parts);
            if (isDraw)
            {
                this.partsRender(drawingObject, parts);
            }
        }

        /// <summary>
        /// オブジェクトレンダー呼び出し
        /// </summary>
        /// <param name="parts"></param>
        private void partsRender(object drawingObject, PartsBase parts)
        {
            // A global stop flag suppresses every part draw while set.
            if (AppShareCommand.partsRenderStop)
            {
                return;
            }

            //印刷でもプレビューでもない|||ラベル印刷でもない
            if (this.IsRefreshTime())
            {
                // Field data is reloaded for label papers, for groups, or for a continuous print
                // with no field data yet. Example: on Ordinary paper a plain shape with field data
                // present skips the reload.
                if (this.Paper.SurfacesType != SurfacesType.Ordinary || parts is GroupBase || (this.FieldDatas == null && this.isContinuePrint))
                {
                    this.DBFieldRefresh(parts);
                }
            }

            // Figure types receive the field lists and refresh fill and stroke image thumbnails
            // before drawing; each branch returns after one match.
            if (parts is ArcAtl)
            {
                var ptb = parts as ArcAtl;
                ptb.FieldDatas = this.FieldDatas;
                ptb.FieldNames = this.FieldNames;

                this.FillImageThumbnail(ptb);
                this.LineThumbnail(ptb);
                parts.Render(drawingObject);
                return;
            }
            else if (parts is EllipseAtl)
            {
                var ptb = parts as EllipseAtl;
                ptb.FieldDatas = this.FieldDatas;
                ptb.FieldNames = this.FieldNames;

                this.FillImageThumbnail(ptb);
                this.LineThumbnail(ptb);
                parts.Render(drawingObject);
                return;
            }
            else if (parts is LineAtl)
            {
                var ptb = parts as LineAtl;
                ptb.FieldDatas = this.FieldDatas;
                ptb.FieldNames = this.FieldNames;

                this.FillImageThumbnail(ptb);
                this.LineThumbnail(ptb);
                parts.Render(drawingObject);
                return;
            }
            else if (parts is PolyBezierAtl)
            {
                var ptb = parts as PolyBezierAtl;
                ptb.FieldDatas = this.FieldDatas;
                ptb.FieldNames = this.FieldNames;

                this.FillImageThumbnail(ptb);
                this.LineThumbnail(ptb);
                parts.Render(drawingObject);
                return;
            }
            else if (parts is PolygonAtl)
            {
                var ptb = parts as PolygonAtl;
                ptb.FieldDatas = this.FieldDatas;
                ptb.FieldNames = this.FieldNames;

                this.FillImageThumbnail(ptb);
                this.LineThumbnail(ptb);
                parts.Render(drawingObject);
                return;
            }
            else if (parts is PolyLineAtl)
            {
                var ptb = parts as PolyLineAtl;
                ptb.FieldDatas = this.FieldDatas;
                ptb.FieldNames = this.FieldNames;

                this.FillImageThumbnail(ptb);
                this.LineThumbnail(ptb);
                parts.Render(drawingObject);
                return;
            }
            else if (parts is RectangleAtl)
            {
                var ptb = parts as RectangleAtl;
                ptb.FieldDatas = this.FieldDatas;
                ptb.FieldNames = this.FieldNames;

                this.FillImageThumbnail(ptb);
                this.LineThumbnail(ptb);
                parts.Render(drawingObject);
                return;
            }
            else if (parts is CftNumberFrame)
            {
                // If a number frame's inner part is not a FieldText, none of the remaining
                // branches run and the frame is not drawn.
                CftNumberFrame numParts = parts as CftNumberFrame;
                FieldText field = numParts.InternalParts as FieldText;
                if (!ReferenceEquals(field, null))
                {

                    // isModifiedAvoidance is saved and restored in finally so property changes
                    // made for drawing do not leave the global flag changed.
                    bool modifiedAvoidanceState = AppShareCommand.isModifiedAvoidance;
                    try
                    {
                        AppShareCommand.isModifiedAvoidance = true;
                        PropertyManager.UndoFontFlag = false;
                        if (this.IsRefreshTime())
                        {
                            this.ResetNumberingIndex(numParts);
                            field.FieldDatas = this.FieldDatas;
                            field.FieldNames = this.FieldNames;
                        }
                        field.FixText = numParts.Text;
                        // The inner text is forced to a fixed NumberText so it shows the frame's
                        // computed number rather than field data.
                        field.PartsType = TextBaseAtl.PartsTypeID.NumberText;
                        field.DataType = DataTypes.Fix;
                    }
                    finally
                    {
                        AppShareCommand.isModifiedAvoidance = modifiedAvoidanceState;
                    }
                    this.SetTextThumbnaile(field);
                    PropertyManager.UndoFontFlag = true;
                    parts.Render(drawingObject);
                    FrameBase fr = parts as FrameBase;
                    // With fit-to-text, the frame is resized after drawing: for 90 or 270 degree
                    // rotations with a non-zero centre the text is recentred, then frame bounds
                    // and centre take the text's bounds (fr is the same object as parts).
                    if (field.FrameSizeToCharaSize)
                    {
                        PropertyManager.UndoFontFlag = false;
                        if (field.RotationAngle == 90 || field.RotationAngle == 270)
                        {
                            if (field.CenterPosition.X != 0 && field.CenterPosition.Y != 0)
                            {
                                field.CenterAdjust();
                            }
                        }
                        fr.Bounds = numParts.Bounds = field.CenterPosition = field.Bounds;
                        PropertyManager.UndoFontFlag = true;
                    }
                    return;
                }
            }

            else if (parts is DataFrame)
            {
                DataFrame dataFrame = parts as DataFrame;

                // On-screen label editing outside Preview moves the table's current row to
                // realIndex. Example: a table with 5 rows accepts realIndex 5, since the test is
                // >=.
                if (!this.drawing.IsPrinting &&
                    this.scene == RenderScene.RenderLabel &&
                    this.printSettingOption.PrintMode != PrintMode.Preview &&
                    dataFrame.FrameTable != null &&
                    dataFrame.FrameTable.DataTable.Rows.Count >= AppShareCommand.realIndex)
                {
                    bool modifiedAvoidanceState = AppShareCommand.isModifiedAvoidance;
                    try
                    {
                        AppShareCommand.isModifiedAvoidance = true;
                        dataFrame.FrameTable.RowIndex = AppShareCommand.realIndex;
                    }
                    finally
                    {
                        AppShareCommand.isModifiedAvoidance = modifiedAvoidanceState;
                    }
                }

                // The barcode is drawn once, then checked by DrawBarcodeErrorBox; only when that
                // returns false does it receive field data and get drawn again.
                if (dataFrame.InternalParts is FieldBarcodeCft)
                {
                    parts.Render(drawingObject);
                    bool barCodeCFTError = BarcodeFunctions.DrawBarcodeErrorBox(drawingObject, parts, this.PaperUnit);
                    if (!barCodeCFTError)
                    {
                        FieldBarcodeCft barCode = dataFrame.InternalParts as FieldBarcodeCft;
                        barCode.FieldDatas = this.FieldDatas;
                        barCode.FieldNames = this.FieldNames;
                        parts.Render(drawingObject);
                        // Fit-to-text resizes the frame to the barcode's bounds, recentring first
                        // for 90 or 270 degrees, with the global flags restored in finally.
                        if (barCode.FrameSizeToCharaSize)
                        {
                            bool modifiedAvoidanceState = AppShareCommand.isModifiedAvoidance;
                            try
                            {
                                AppShareCommand.isModifiedAvoidance = true;
                                PropertyManager.UndoFontFlag = false;
                                if (barCode.RotationAngle == 90 || barCode.RotationAngle == 270)
                                {
                                    barCode.CenterAdjust();
                                }
                                dataFrame.Bounds = barCode.CenterPosition = barCode.Bounds;
                                PropertyManager.UndoFontFlag = true;
                            }
                            finally
                            {
                                AppShareCommand.isModifiedAvoidance = modifiedAvoidanceState;
                            }
                        }
                    }
                    return;
                }
                else if (dataFrame.InternalParts is FieldBarcodeAd)
                {
                    // Same sequence for this barcode type; when an error box was drawn the branch
                    // falls through without a second draw.
                    parts.Render(drawingObject);
                    bool barCodeADError = BarcodeFunctions.DrawBarcodeErrorBox(drawingObject, parts, this.PaperUnit);
                    if (!barCodeADError)
                    {
                        FieldBarcodeAd barCode = dataFrame.InternalParts as FieldBarcodeAd;
                        barCode.FieldDatas = this.FieldDatas;
                        barCode.FieldNames = this.FieldNames;
                        parts.Render(drawingObject);
                        PropertyManager.UndoFontFlag = false;
                        if (barCode.FrameSizeToCharaSize)
                        {
                            if (barCode.RotationAngle == 90 || barCode.RotationAngle == 270)
                            {
                                barCode.CenterAdjust();
                            }
                            dataFrame.Bounds = barCode.CenterPosition = barCode.Bounds;
                        }
                        PropertyManager.UndoFontFlag = true;

                        return;
                    }
                }
                else if (dataFrame.InternalParts is FieldText)
                {
                    // Text frames receive field data and the Text parts type before their image
                    // thumbnails are refreshed.
                    FieldText fText = dataFrame.InternalParts as FieldText;
                    if (!ReferenceEquals(fText, null))
                    {
                        fText.FieldDatas = this.FieldDatas;
                        fText.FieldNames = this.FieldNames;
                        fText.PartsType = TextBaseAtl.PartsTypeID.Text;
                    }
                    //サムネイルの設定
                    this.SetTextThumbnaile(fText);

                    // Non-fixed text has fit-to-text switched off on the part itself, so the
                    // setting stays off afterwards.
                    if (fText.DataType != DataTypes.Fix)
                    {
                        fText.FrameSizeToCharaSize = false;
                    }

                    //テキスト枠を文字サイズに合わせる
                    if (fText.FrameSizeToCharaSize)
                    {
                        PropertyManager.UndoFontFlag = false;
                        if (fText.RotationAngle == 90 || fText.RotationAngle == 270)
                        {
                            fText.CenterAdjust();
                        }
                        PropertyManager.UndoFontFlag = true;

                        /*
                         * fTextを回転する前のBoundsの値をDataFramによる位置決め
                         * 回転後ずらす
                         */
                        PropertyManager.UndoFontFlag = false;
                        // The chained assignment gives the text's bounds to its centre and to the
                        // frame in one step, before the draw.
                        dataFrame.Bounds = fText.CenterPosition = fText.Bounds;
                        PropertyManager.UndoFontFlag = true;

                        parts.Render(drawingObject);
                        return;
                    }
                    else
                    {
                        parts.Render(drawingObject);
                        return;
                    }
                }
                else if (dataFrame.InternalParts is FieldImage)
                {
                    ImageSourceParam thumbInfo = new ImageSourceParam();
                    ImageBrush iBr = null;
                    FieldImage image = dataFrame.InternalParts as FieldImage;
                    bool dataChanged = false;
                    // Clears any recorded group bounds; GroupInnerImageCheck skips its comparison
                    // while the recorded height is 0.
                    if (image.GroupOldBound.Height != 0)
                    {
                        image.GroupOldBound = RectD.Empty;
                    }
                    try
                    {
                        // A non-fixed image with no loaded bytes whose frame text starts with a
                        // NUL character takes its data from that text.
                        if (image.DataType != DataTypes.Fix && dataFrame.Text.Length > 0 && image.Source.Data == null && dataFrame.Text[0] == 0)
                        {
                            image.UpdateData(dataFrame.Text);
                        }

                        // Image-type frames first refresh the outline image brush in the same way
                        // as SetImageBrush.
                        if (dataFrame.FrameType == FrameTypes.Image)
                        {
                            thumbInfo = image.GetThumbInfo(ImageTarget.OutLine);
                            iBr = image.Attributes.Stroke.Brush as ImageBrush;
                            if (iBr != null)
                            {
                                if (thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0)
                                {
                                    if (iBr.Source.Data != null && iBr.Source.Data.Length != 0)
                                    {
                                        SetImageAtDocReading(thumbInfo, iBr);
                                    }
                                }
                                if (iBr.Source.Data != null && iBr.Source.Data.Length > 0 && !dataChanged)
                                {
                                    dataChanged = this.DataChanged(ref thumbInfo, iBr.Source.Data, image.ViewQuality);
                                }
                                if (dataChanged || thumbInfo.ThumbImage == null || thumbInfo.ThumbImage.Length == 0 ||
                                    thumbInfo.PrintImage == null || thumbInfo.PrintImage.Length == 0)
                                {
                                    image.ViewQuality = ImageSourceOperator.imageQuality;
                                    thumbInfo.Target = ImageTarget.OutLine;
                                    ImageSourceOperator.CreateThumbnail(ref thumbInfo);
                                }
                                image.ReplaceThumbInfo(thumbInfo);
                                //イメージブラシの場合はｻﾑﾈｲﾙ対応
                                this.SetBrushThumbnail(iBr, thumbInfo);
                            }
                        }

                        //サムネイル情報の取得
                        thumbInfo = image.GetThumbInfo(ImageTarget.Image);

                        // Empty variable data clears the thumbnail; the finally block still draws
                        // the frame.
                        if (image.DataType != DataTypes.Fix && image.Data == string.Empty)
                        {
                            image.ClearThumbInfo(ref thumbInfo);
                            return;
                        }
                        SetImageToImage(image, ref thumbInfo, ref dataChanged);

                        this.SetImageThumbnail(thumbInfo, image);

                        //固定枠の画像で、枠を変更しなくても
                        //枠のサイズが取れる場合は自動で枠に合せて出力する。
                        if (image.DataType == DataTypes.Fix && image.Source.Width != 0 && image.Source.Height != 0)
                        {
                            if (image.FitFrame != Common.FitFrameMode.off)
                            {
                                SetImageFitFrameSize(image, parts);
                            }
                        }
                    }
                    finally
                    {
                        // The frame is always drawn, even when an earlier step throws; the
                        // exception then continues to the caller.
                        parts.Render(drawingObject);
                    }
                }
            }

            else if (parts is TableAtl)
            {
                TableAtl table = parts as TableAtl;
                table.FieldDatas = this.FieldDatas;
                table.FieldNames = this.FieldNames;
                parts.Render(drawingObject);
                return;
            }

            else
            {
                parts.Render(drawingObject);
                return;
            }
        }

        /// <summary>
        /// 画像オブジェクトの四隅位置を合わせる
        /// </summary>
        /// <param name="image"></param>
        /// <param name="parts"></param>
        private void SetImageFitFrameSize(FieldImage image, PartsBase parts)
        {
            PropertyManager.UndoFontFlag = false;

            // The frame's current bounds in the default unit, or their rotated bounding box, give
            // the top-left corner the resized frame must keep.
            RectD baseBounds = parts.GetPartsBounds(_defaultUnit);                                      //基準となる四隅
            RectD baseBounds2 = baseBounds;
            if (parts.RotationAngle != 0)                                                               //回転なしの基準
                baseBounds2 = MathLib.GetBounds(MathLib.RotateRect(baseBounds, baseBounds.Center, parts.RotationAngle));
            RectD bounds = image.Bounds;
            // Vertical fit keeps the height and derives the width. Example: a 400 x 200 source
            // with a height of 50 gives a width of 100. The ratio is computed in float precision.
            if (image.FitFrame == Common.FitFrameMode.vertically)                                       //縦方向に合う
            {
                float line = (float)image.Source.Width / (float)image.Source.Height;
                if (bounds.Width != image.Bounds.Height * line)
                {
                    bounds.Width = image.Bounds.Height * line;
                    bounds.Height = image.Bounds.Height;
                }
            }
            else                                                                                        //横方向に合う
            {
                // Horizontal fit keeps the width and derives the height. Example: a 400 x 200
                // source with a width of 60 gives a height of 30.
                float verticalLine = (float)image.Source.Height / (float)image.Source.Width;
                if (bounds.Height != image.Bounds.Width * verticalLine)
                {
                    bounds.Width = bounds.Width;
                    bounds.Height = image.Bounds.Width * verticalLine;
                }
            }
            RectD bounds2 = bounds;
            if (parts.RotationAngle != 0)
                bounds2 = MathLib.GetBounds(MathLib.RotateRect(bounds, bounds.Center, parts.RotationAngle));
            // Moves the new rectangle so the top-left of its rotated bounding box lands where the
            // old frame's was, then applies it to the frame.
            bounds.Offset(baseBounds2.TopLeft - bounds2.TopLeft);
            parts.Bounds = bounds;
            PropertyManager.UndoFontFlag = true;
        }

        /// <summary>
        /// サムネイルをセット
        /// </summary>
        /// <param name="thumbInfo">サムネイルオブジェクト</param>
        /// <param name="image">図形オブジェクト</param>
        private void SetImageThumbnail(ImageSourceParam thumbInfo, FieldImage image)
        {
            // Picks which stored image bytes to load into the image: the Default scene outside
            // Preview uses full-size originals, the Default scene in Preview uses preview images,
            // on-screen label editing uses images matching the global thumbnail quality.
            Stream stream = null;
            try
            {
                //描画シーンが[デフォルト]の場合(印刷時)
                if (this.scene == RenderScene.Default)
                {
                    //印刷オプションにプレビュー設定がある場合
                    if (this.printSettingOption.PrintMode != PrintMode.Preview)
                    {
                        stream = PrintingThumbnail(thumbInfo, image, stream);
                    }
                    else//印刷時ではない場合
                    {
                        stream = PreviewThumbnail(thumbInfo, image, stream);
                    }
                }
                //描画シーンが[RenderLabel]の場合
                else if (!this.drawing.IsPrinting &&
                    this.scene == RenderScene.RenderLabel &&
                    this.printSettingOption.PrintMode != PrintMode.Preview)
                {
                    stream = RenderThumbnail(thumbInfo, image, stream);
                }
                // Loaded with isModifiedAvoidance set and restored; ImageChange is cleared so the
                // next pass does not reload the same bytes.
                if (stream != null)
                {
                    bool modifiedAvoidanceState = AppShareCommand.isModifiedAvoidance;
                    try
                    {
                        AppShareCommand.isModifiedAvoidance = true;
                        image.Source.Load(stream);
                    }
                    finally
                    {
                        AppShareCommand.isModifiedAvoidance = modifiedAvoidanceState;
                    }

                    thumbInfo.ImageChange = false;
                    image.ReplaceThumbInfo(thumbInfo);
                }
            }
            finally
            {
                // Every stream created by the helpers is closed here, even if loading throws.
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
            }
        }
        /// <summary>
        /// ラベル描画時のサムネイルストリームを取得
        /// </summary>
        /// <param name="thumbInfo"></param>
        /// <param name="image"></param>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static Stream RenderThumbnail(ImageSourceParam thumbInfo, FieldImage image, Stream stream)
        {
            //印刷オプションのサムネイルクオリティを取得しサムネイルイメージをストリームに書き込む
            if (ImageSourceOperator.imageQuality == ThumbnailQuality.Low)
            {
                // Byte lengths are the only comparison: e.g. source 5000 bytes against a 1200-byte
                // thumbnail means the thumbnail is loaded. Low quality loads the thumbnail,
                // Default the print image, None the original bytes (else the application base
                // image).
                if ((image.Source.Data == null ||
                         thumbInfo.ImageChange ||
                         (image.Source.Data != null && thumbInfo.ThumbImage != null && image.Source.Data.Length != thumbInfo.ThumbImage.Length))
                       && (thumbInfo.ThumbImage != null && thumbInfo.ThumbImage.Length > 0))
                {
                    stream = new MemoryStream(thumbInfo.ThumbImage);
                }
            }
            else if (ImageSourceOperator.imageQuality == ThumbnailQuality.Default)
            {
                if ((image.Source.Data == null ||
                        thumbInfo.ImageChange ||
                        (image.Source.Data != null && thumbInfo.PrintImage != null && image.Source.Data.Length != thumbInfo.PrintImage.Length))
                    && (thumbInfo.PrintImage != null && thumbInfo.PrintImage.Length > 0))
                {
                    stream = new MemoryStream(thumbInfo.PrintImage);
                }
            }
            //マスタと描画オプションのサムネイルクオリティが一致した場合
            //物理データでサムネイルを再作成
            else if (ImageSourceOperator.imageQuality == ThumbnailQuality.None)
            {
                if ((thumbInfo.ImageChange ||
                        ((image.Source.Data == null) ||
                        (image.Source.Data != null && thumbInfo.OrgBaseImage != null && image.Source.Data.Length != thumbInfo.OrgBaseImage.Length) ||
                        (image.Source.Data != null && thumbInfo.AppBaseImage != null && image.Source.Data.Length != thumbInfo.AppBaseImage.Length))))
                {
                    if (thumbInfo.OrgBaseImage != null && thumbInfo.OrgBaseImage.Length > 0)
                    {
                        stream = new MemoryStream(thumbInfo.OrgBaseImage);
                    }
                    else if (thumbInfo.AppBaseImage != null && thumbInfo.AppBaseImage.Length > 0)
                    {
                        stream = new MemoryStream(thumbInfo.AppBaseImage);
                    }
                }
            }
            return stream;
        }
        /// <summary>
        /// プレビュー時のサムネイルストリームを取得
        /// </summary>
        /// <param name="thumbInfo"></param>
        /// <param name="image"></param>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static Stream PreviewThumbnail(ImageSourceParam thumbInfo, FieldImage image, Stream stream)
        {
            // Preview loads the print image when available, otherwise the thumbnail, whenever the
            // image changed, has no data or differs in length from either.
            if (thumbInfo.ImageChange ||
                (image.Source.Data == null ||
                 (image.Source.Data != null && thumbInfo.PrintImage != null && image.Source.Data.Length != thumbInfo.PrintImage.Length) ||
                 (image.Source.Data != null && thumbInfo.ThumbImage != null && image.Source.Data.Length != thumbInfo.ThumbImage.Length)))
            {
                if (thumbInfo.PrintImage != null && thumbInfo.PrintImage.Length > 0)
                {
                    stream = new MemoryStream(thumbInfo.PrintImage);
                }
                else if (thumbInfo.ThumbImage != null && thumbInfo.ThumbImage.Length > 0)
                {
                    stream = new MemoryStream(thumbInfo.ThumbImage);
                }
            }
            return stream;
        }
        /// <summary>
        /// 印刷時のサムネイルストリームを取得
        /// </summary>
        /// <param name="thumbInfo"></param>
        /// <param name="image"></param>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static Stream PrintingThumbnail(ImageSourceParam thumbInfo, FieldImage image, Stream stream)
        {
            // Printing loads the original bytes when available, otherwise the application base
            // image, whenever the image changed, has no data or differs in length from either.
            if (thumbInfo.ImageChange ||
                (image.Source.Data == null ||
                 (image.Source.Data != null && thumbInfo.OrgBaseImage != null && image.Source.Data.Length != thumbInfo.OrgBaseImage.Length) ||
                 (image.Source.Data != null && thumbInfo.AppBaseImage != null && image.Source.Data.Length != thumbInfo.AppBaseImage.Length)))
            {
                if (thumbInfo.OrgBaseImage != null && thumbInfo.OrgBaseImage.Length > 0)
                {
                    stream = new MemoryStream(thumbInfo.OrgBaseImage);
                }
                else if (thumbInfo.AppBaseImage != null && thumbInfo.AppBaseImage.Length > 0)
                {
                    stream = new MemoryStream(thumbInfo.AppBaseImage);
                }
            }
            return stream;
        }

        /// <summary>
        /// イメージブラシが設定されているならサムネイルをセット
        /// </summary>
        /// <param name="iBr">イメージブラシオブジェクト</param>
        /// <param name="thumbInfo">サムネイルオブジェクト</param>
        private void SetBrushThumbnail(ImageBrush iBr, ImageSourceParam thumbInfo)
        {
            // Same stream choice as SetImageThumbnail but for an ImageBrush, without the
            // ImageChange flag or the isModifiedAvoidance guard.
            Stream stream = null;
            try
            {
                if (this.scene == RenderScene.Default)
                {
                    if (this.printSettingOption.PrintMode != PrintMode.Preview)
                    {
                        // When printing, the original bytes are loaded if their length differs
                        // from the brush's; otherwise the application base image is used if its
                        // length differs.
                        if (iBr.Source.Data == null ||
                            (iBr.Source.Data != null && thumbInfo.OrgBaseImage != null && iBr.Source.Data.Length != thumbInfo.OrgBaseImage.Length))
                        {
                            if (thumbInfo.OrgBaseImage != null && thumbInfo.OrgBaseImage.Length > 0)
                            {
                                stream = new MemoryStream(thumbInfo.OrgBaseImage);
                            }
                        }
                        else if ((iBr.Source.Data == null ||
                                 (iBr.Source.Data != null && thumbInfo.AppBaseImage != null && iBr.Source.Data.Length != thumbInfo.AppBaseImage.Length)) &&
                                 (thumbInfo.AppBaseImage != null && thumbInfo.AppBaseImage.Length > 0))
                        {
                            stream = new MemoryStream(thumbInfo.AppBaseImage);
                        }
                    }
                    else
                    {
                        // Preview falls back from the print image to the thumbnail to the
                        // application base image.
                        if (iBr.Source.Data == null ||
                            (iBr.Source.Data != null && thumbInfo.PrintImage != null && iBr.Source.Data.Length != thumbInfo.PrintImage.Length))
                        {
                            if (thumbInfo.PrintImage != null && thumbInfo.PrintImage.Length > 0)
                            {
                                stream = new MemoryStream(thumbInfo.PrintImage);
                            }
                            else if (thumbInfo.ThumbImage != null && thumbInfo.ThumbImage.Length > 0)
                            {
                                stream = new MemoryStream(thumbInfo.ThumbImage);
                            }
                            else if (thumbInfo.AppBaseImage != null && thumbInfo.AppBaseImage.Length > 0)
                            {
                                stream = new MemoryStream(thumbInfo.AppBaseImage);
                            }
                        }
                    }
                }
                else if (!this.drawing.IsPrinting &&
                    this.scene == RenderScene.RenderLabel)
                {
                    // On-screen label editing loads the stored image that matches the global
                    // thumbnail quality.
                    if (ImageSourceOperator.imageQuality == ThumbnailQuality.Low)
                    {
                        if ((iBr.Source.Data == null ||
                            (iBr.Source.Data != null && thumbInfo.ThumbImage != null && iBr.Source.Data.Length != thumbInfo.ThumbImage.Length)) &&
                             (thumbInfo.ThumbImage != null && thumbInfo.ThumbImage.Length > 0))
                        {
                            stream = new MemoryStream(thumbInfo.ThumbImage);
                        }
                    }
                    else if (ImageSourceOperator.imageQuality == ThumbnailQuality.Default)
                    {
                        if ((thumbInfo.PrintImage != null) &&
                            (iBr.Source.Data == null ||
                                (iBr.Source.Data != null && thumbInfo.PrintImage != null && iBr.Source.Data.Length != thumbInfo.PrintImage.Length)) &&
                                (thumbInfo.PrintImage != null && thumbInfo.PrintImage.Length > 0))
                        {
                            stream = new MemoryStream(thumbInfo.PrintImage);
                        }
                    }
                    //マスタと描画オプションのサムネイルクオリティに整合性がない場合
                    //元ファイルを取り込んで枠に表示
                    else if (ImageSourceOperator.imageQuality == ThumbnailQuality.None)
                    {
                        if (thumbInfo.AppBaseImage != null)
                        {
                            if (iBr.Source.Data == null ||
                                (iBr.Source.Data != null && thumbInfo.AppBaseImage != null && iBr.Source.Data.Length != thumbInfo.AppBaseImage.Length))
                            {
                                if (thumbInfo.AppBaseImage != null && thumbInfo.AppBaseImage.Length > 0)
                                {
                                    stream = new MemoryStream(thumbInfo.AppBaseImage);
                                }
                            }
                        }
                    }
                }
                if (stream != null)
                {
                    iBr.Source.Load(stream);
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// データ変更検査
        /// </summary>
        /// <param name="info">画像情報</param>
        /// <param name="orgData">元画像</param>
        /// <param name="quality">クオリティー</param>
        /// <returns>True:変更あり、False:変更無し</returns>
        private bool DataChanged(ref ImageSourceParam info, byte[] orgData, ThumbnailQuality quality)
        {
            // Reports a change only when all three stored images exist and each differs in length
            // from the data. Example: data 1000 bytes with 800, 600 and 200 stored reports true;
            // if the print image were 1000 bytes it reports false. On true, the base image is
            // replaced by the data; a null stored image means no change.
            if (info.AppBaseImage != null && info.AppBaseImage.Length != orgData.Length)
            {
                if (info.PrintImage != null && info.PrintImage.Length != orgData.Length)
                {
                    if (info.ThumbImage != null && info.ThumbImage.Length != orgData.Length)
                    {
                        info.AppBaseImage = orgData;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// テキストオブジェクトの枠、文字、背景色、文字影、文字囲みにサムネイルを設定する。
        /// </summary>
        /// <param name="fText"></param>
        private void SetTextThumbnaile(FieldText fText)
        {
            // dataChanged is shared across the five brush slots, so once one slot reports a change
            // later slots skip DataChanged and regenerate their thumbnails.
            bool dataChanged = false;

            if (fText.Font.Fill != null && fText.Font.Fill.Type == BrushType.Image)//文字色
            {
                ImageSourceParam thumbInfo = fText.GetThumbInfo(ImageTarget.FontColor);
                ImageBrush iBr = fText.Font.Fill as ImageBrush;
                SetThumbnailToImageBrush(fText, ref dataChanged, ref thumbInfo, iBr, ImageTarget.FontColor);
            }
            if (fText.Font.Stroke.Brush != null && fText.Font.Stroke.Brush.Type == BrushType.Image)//文字囲み
            {
                ImageSourceParam thumbInfo = fText.GetThumbInfo(ImageTarget.OutLine);
                ImageBrush iBr = fText.Font.Stroke.Brush as ImageBrush;
                SetThumbnailToImageBrush(fText, ref dataChanged, ref thumbInfo, iBr, ImageTarget.OutLine);
            }
            if (fText.Frame.Fill != null && fText.Frame.Fill.Type == BrushType.Image)//下地
            {
                ImageSourceParam thumbInfo = fText.GetThumbInfo(ImageTarget.BackGround);
                ImageBrush iBr = fText.Frame.Fill as ImageBrush;
                SetThumbnailToImageBrush(fText, ref dataChanged, ref thumbInfo, iBr, ImageTarget.BackGround);
            }
            // The shadow brush is checked only for text of the Text parts type.
            if (fText.PartsType == TextBaseAtl.PartsTypeID.Text && fText.Shadow.Fill != null && fText.Shadow.Fill.Type == BrushType.Image)//文字影
            {
                ImageSourceParam thumbInfo = fText.GetThumbInfo(ImageTarget.Shadow);
                ImageBrush iBr = fText.Shadow.Fill as ImageBrush;
                SetThumbnailToImageBrush(fText, ref dataChanged, ref thumbInfo, iBr, ImageTarget.Shadow);
            }
            if (fText.Frame.Stroke.Brush != null && fText.Frame.Stroke.Brush.Type == BrushType.Image)//枠線
            {
                ImageSourceParam thumbInfo = fText.GetThumbInfo(ImageTarget.Grid);
                ImageBrush iBr = fText.Frame.Stroke.Brush as ImageBrush;
                SetThumbnailToImageBrush(fText, ref dataChanged, ref thumbInfo, iBr, ImageTarget.Grid);
            }
        }

        /// <summary>
        /// FillParts:Image
        /// </summary>
        /// <param name="fText"></param>
        /// <param name="thumbInfo"></param>
        /// <param name="iBr"></param>
        /// <param name="dataChanged"></param>
        private void SetThumbnailToImageBrush(FieldText fText, ref bool dataChanged, ref ImageSourceParam thumbInfo, ImageBrush iBr, ImageTarget target)
        {
            // The file type is derived from the brush bytes when missing, then base images are
            // filled if absent.
            if (thumbInfo.FileType == string.Empty)//サムネイルイメージとは別にイメージイメージのファイルタイプを設定
            {
                string fileType = ImageSourceOperator.GetFileType(iBr.Source.Data);
                thumbInfo.FileType = fileType;
            }
            if (iBr != null)
            {
                if (thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0)
                {
                    if (iBr.Source.Data != null && iBr.Source.Data.Length != 0)
                    {
                        SetImageAtDocReading(thumbInfo, iBr);
                    }
                }
                if (iBr.Source.Data != null && iBr.Source.Data.Length > 0 && !dataChanged)
                {
                    dataChanged = this.DataChanged(ref thumbInfo, iBr.Source.Data, fText.ViewQuality);
                }

                // Regenerated info goes through a local copy, is stored on the text for this
                // slot's target, and is handed back to the caller.
                if (dataChanged || thumbInfo.ThumbImage == null || thumbInfo.ThumbImage.Length == 0 ||
                    thumbInfo.PrintImage == null || thumbInfo.PrintImage.Length == 0)
                {
                    fText.ViewQuality = ImageSourceOperator.imageQuality;
                    thumbInfo.Target = target;
                    ImageSourceParam wk = thumbInfo;
                    ImageSourceOperator.CreateThumbnail(ref wk);
                    fText.ReplaceThumbInfo(wk);
                    thumbInfo = wk;
                }
                this.SetBrushThumbnail(iBr, thumbInfo);
            }
        }

        /// <summary>
        /// ファイル読み込み後に参照される情報
        /// 保存・印刷時ではない場合に参照される。縮小画像をセットする。
        /// </summary>
        /// <param name="thumbInfo">画像情報</param>
        /// <param name="iBr">ImageBrushオブジェクト</param>
        private void SetImageAtDocReading(ImageSourceParam thumbInfo, ImageBrush iBr)
        {
            // Fills the base images from an ImageBrush: convertible types get a converted bitmap
            // and keep the original bytes; others use the raw bytes with no original. A conversion
            // exception leaves the info as it was.
            if (thumbInfo.FileType == string.Empty)//サムネイルイメージとは別にイメージイメージのファイルタイプを設定
            {
                string fileType = ImageSourceOperator.GetFileType(iBr.Source.Data);
                thumbInfo.FileType = fileType;
            }
            bool possible = ImageSourceOperator.BmpConvertPossible(thumbInfo.FileType);
            if (possible)//変換可能だったら
            {
                try
                {
                    thumbInfo.AppBaseImage = ImageSourceOperator.BmpConverter(iBr.Source.Data);
                    thumbInfo.OrgBaseImage = iBr.Source.Data;
                }
                catch (ImageOperationException)
                {
                }
            }
            else//変換不可能だったら
            {
                thumbInfo.AppBaseImage = iBr.Source.Data;
                thumbInfo.OrgBaseImage = null;
            }
        }

        /// <summary>
        /// バーコードの枠を文字サイズに合わせて引き延ばす
        /// </summary>
        /// <param name="parts"></param>
        private void AutoFitFrameSizeForBarCode(PartsBase parts)
        {
            // Keeps the frame's position and resets its size to the part's default size.
            FrameBase fBase = parts as FrameBase;
            PartsBase ptb = parts;

            RectD rect = fBase.Bounds;
            rect.Height = ptb.DefaultSize.Height;
            rect.Width = ptb.DefaultSize.Width;

            fBase.Bounds = rect;
        }

        /// <summary>
        /// 枠物ページ番号へのページ番号を挿入
        /// </summary>
        /// <param name="numParts">ページ番号枠パーツ</param>
        private void ResetNumberingIndex(CftNumberFrame numParts)
        {
            // Sets a number frame's page index for this draw. Per_Page: Ordinary paper outside
            // Preview takes PerPageNumberingIndex when printing in the Default scene and realIndex
            // in on-screen RenderLabel, leaving other cases unchanged; label papers and Preview
            // take realIndex.
            try
            {
                if (numParts.UpType == CftNumberFrame.NumberingType.Per_Page)
                {
                    if (this.printSettingOption.PrintMode != PrintMode.Preview)
                    {
                        if (this.Paper.SurfacesType == SurfacesType.Ordinary)
                        {
                            if (this.drawing.IsPrinting && this.scene == RenderScene.Default)
                            {
                                numParts.FramePages.PageIndex = this.PerPageNumberingIndex;
                            }
                            else if (!this.drawing.IsPrinting && this.scene == RenderScene.RenderLabel)
                            {
                                numParts.FramePages.PageIndex = AppShareCommand.realIndex;
                            }
                        }
                        else
                        {
                            numParts.FramePages.PageIndex = AppShareCommand.realIndex;
                        }
                    }
                    else
                    {
                        numParts.FramePages.PageIndex = AppShareCommand.realIndex;
                    }
                }
                else if (numParts.UpType == CftNumberFrame.NumberingType.Per_Sheet)
                {
                    // For Per_Sheet, whatever these branches set, the final assignment leaves
                    // PageIndex equal to PerSheetNumberingIndex.
                    if (this.printSettingOption.PrintMode != PrintMode.Preview)
                    {
                        if (this.Paper.SurfacesType == SurfacesType.Ordinary)
                        {
                            numParts.FramePages.PageIndex = this.PerSheetNumberingIndex;
                        }
                    }
                    else
                    {
                        if (this.Paper.SurfacesType == SurfacesType.Ordinary)
                        {
                            numParts.FramePages.PageIndex = this.PerSheetNumberingIndex;
                        }
                    }
                    numParts.FramePages.PageIndex = this.PerSheetNumberingIndex;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failed update leaves the previous page index in
                // place.
                CreateDebug.WriteLine(TraceLevel.Error, "ResetNumberingIndex Error!!! {0}", ex.Message);
            }
        }

        /// <summary>
        /// ラベルの上下左右の余白枠を描画
        /// </summary>
        /// <param name="drawingObject"></param>
        public void RenderMargin(object drawingObject)
        {
            Drawing draw = Drawing.Instance;
            UnitType unit = this.PaperUnit;
            RectD PageBounds = new RectD(PointD.Empty, this.PaperSize);

            // Margins are used as left, top, right, bottom, going by how they shrink the page
            // rectangle below.
            double[] margin = new double[4];
            for (int i = 0; i < 4; i++)
            {
                margin[i] = this.Paper.Margins[i];
            }

            // Landscape rotates the margin order: counter-clockwise takes indices 1,2,3,0,
            // clockwise 3,0,1,2. Example: margins 5,10,15,20 rotated counter-clockwise become left
            // 10, top 15, right 20, bottom 5.
            if (Landscape)
            {
                if (UserSettings.Current.LandscapeCCW)
                {
                    margin[0] = this.Paper.Margins[1];
                    margin[1] = this.Paper.Margins[2];
                    margin[2] = this.Paper.Margins[3];
                    margin[3] = this.Paper.Margins[0];
                }
                else
                {
                    margin[0] = this.Paper.Margins[3];
                    margin[1] = this.Paper.Margins[0];
                    margin[2] = this.Paper.Margins[1];
                    margin[3] = this.Paper.Margins[2];
                }
            }

            // Example: a 210 x 297 portrait page with margins 5,10,15,20 gives a rectangle at (5,
            // 10) of 190 x 267.
            PageBounds.X += margin[0];
            PageBounds.Y += margin[1];
            PageBounds.Width -= margin[0] + margin[2];
            PageBounds.Height -= margin[1] + margin[3];

            //エッジレス
            if (this.Paper.Edgeless != EDGELESS.PAPER_EDGELESS_NO)
            {
                // For edgeless paper the design line is drawn inside the unchanged margin
                // rectangle, then the margin rectangle is grown by the edgeless offsets.
                var DesignBounds = PageBounds;
                this.DrawEdgeLessPaperSize(ref PageBounds);
                this.DrawDesignLine(drawingObject, draw, unit, DesignBounds);
            }

            // Edgeless paper gets a blue dashed margin frame; other paper a pale violet-red one.
            Pen pen = Pens.PaleVioletRed;
            if (this.Paper.Edgeless != EDGELESS.PAPER_EDGELESS_NO)
            {
                pen = Pens.Blue;
            }
            pen.DashStyle = DashStyle.Dash;

            draw.BeginDraw(drawingObject, unit);
            draw.DrawLine(pen, RectD.Empty, PageBounds.TopLeft, PageBounds.TopRight);
            draw.DrawLine(pen, RectD.Empty, PageBounds.TopRight, PageBounds.BottomRight);
            draw.DrawLine(pen, RectD.Empty, PageBounds.BottomRight, PageBounds.BottomLeft);
            draw.DrawLine(pen, RectD.Empty, PageBounds.BottomLeft, PageBounds.TopLeft);
            draw.EndDraw();
        }

        /// <summary>
        /// 設計線描画
        /// </summary>
        /// <param name="drawingObject">描画コンテキストまたは JobContext</param>
        /// <param name="unit">座標単位</param>
        private void DrawDesignLine(object drawingObject, Drawing drawing, UnitType unit, RectD DesignBounds)
        {
            // Insets the rectangle by the configured offset on every side. Example: offset 3 on
            // 190 x 267 at (5, 10) gives 184 x 261 at (8, 13).
            var offset = Properties.Settings.Default.EdgeLessDesignOffSet;
            var pen = Pens.PaleVioletRed;
            pen.DashStyle = DashStyle.Dash;


            DesignBounds.X += offset;
            DesignBounds.Y += offset;
            DesignBounds.Width -= offset * 2;
            DesignBounds.Height -= offset * 2;


            drawing.BeginDraw(drawingObject, unit);
            drawing.DrawLine(pen, RectD.Empty, DesignBounds.TopLeft, DesignBounds.TopRight);
            drawing.DrawLine(pen, RectD.Empty, DesignBounds.TopRight, DesignBounds.BottomRight);
            drawing.DrawLine(pen, RectD.Empty, DesignBounds.BottomRight, DesignBounds.BottomLeft);
            drawing.DrawLine(pen, RectD.Empty, DesignBounds.BottomLeft, DesignBounds.TopLeft);
            drawing.EndDraw();
        }

        /// <summary>
        /// ラベルの形状で描画領域をクリップする
        /// </summary>
        /// <param name="g">グラフィックス</param>
        /// <param name="label">ラベル</param>
        /// <param name="location">ラベルの位置</param>
        private void ClipLabelArea(Graphics g, SheetLabel label, PointD location)
        {
            RectD rect = new RectD(location, label.Size);
            // The label rectangle is converted to the drawing's output unit so the clip matches
            // device coordinates.
            rect = Drawing.ToOutputUnit(this.PaperUnit, rect);
            System.Drawing.RectangleF clipRect = new System.Drawing.RectangleF(
                Convert.ToSingle(rect.X),
                Convert.ToSingle(rect.Y),
                Convert.ToSingle(rect.Width),
                Convert.ToSingle(rect.Height));
            System.Drawing.Region region = null;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.StartFigure();
            switch ((FormStyle)label.Style)
            {
                case FormStyle.Rect:
                    path.AddRectangle(clipRect);
                    break;
                case FormStyle.Circle:
                    path.AddEllipse(clipRect);
                    break;
                // Bezier labels use their BezierData points as given; GDI+ AddBeziers requires a
                // point count of 3n+1.
                case FormStyle.Bezier:
                    System.Drawing.PointF[] points = new System.Drawing.PointF[label.BezierData.Count];
                    for (int i = 0; i < label.BezierData.Count; i++)
                    {
                        points[i] = new System.Drawing.PointF(Convert.ToSingle(label.BezierData[i].X), Convert.ToSingle(label.BezierData[i].Y));
                    }
                    path.AddBeziers(points);
                    break;
                // RoundRect adds no figure, so the region is empty and intersecting with it leaves
                // no drawable area for that label.
                case FormStyle.RoundRect:
                    break;
            }
            path.CloseFigure();
            region = new System.Drawing.Region(path);
            path.Dispose();
            if (region != null)
            {
                // Intersect combines with the existing clip, which is why callers save and restore
                // the graphics state around each label.
                g.SetClip(region, System.Drawing.Drawing2D.CombineMode.Intersect);
                region.Dispose();
            }
        }

        /// <summary>
        /// 指定ラベルを印刷すべきなのかを判断し、印刷する場合はラベルリストのインデックスに印刷されるラベルのインデックスを返す
        /// </summary>
        /// <param name="labelIndex">データ中でのラベル位置</param>
        /// <returns>印刷する場合は印刷されるラベルのインデックス、印刷しない場合は-1</returns>
        private int IsDrawingLabel(int labelIndex)
        {
            // Returns the data index for a label position, or -1 when none is left. With
            // ContinueFrame off, or outside a continuous print, every position returns 0.
            int page = -1;
            if (!this.printSettingOption.ContinueFrame)
            {
                page = 0;
            }
            else if (this.isContinuePrint)
            {
                int pos = 0;
                // The walk starts at the current sheet's first data index: realIndex / labelCount,
                // multiplied back by labelCount for label papers. Example: realIndex 23 with 10
                // labels starts at 20.
                int labelCount = this.Paper.GetLabelCount(false);
                int labelPage = AppShareCommand.realIndex / labelCount;
                if (this.Paper.SurfacesType != SurfacesType.Ordinary)
                {
                    labelPage = labelPage * labelCount;
                }

                // Counts entries that are requested (or every entry when not printing) and returns
                // the index of the labelIndex-th one. Example: from 20 with flags T,F,T,T,
                // positions 0,1,2 map to 20, 22, 23.
                for (int i = labelPage; i < this.PrintReqList.Count; i++)
                {
                    if (this.PrintReqList[i] || !this.drawing.IsPrinting)
                    {
                        if (labelIndex == pos)
                        {
                            page = i;
                            break;
                        }
                        pos++;
                    }
                }
            }
            else
            {
                page = 0;
            }
            return page;
        }

        /// <summary>
        /// Draw the BackGround
        /// </summary>
        /// <param name="layout"></param>
        /// <param name="bounds"></param>
        /// <param name="labelPos"></param>
        private void DrawBackGround(object drawingObject, Layout layout, RectD bounds, int labelPos)
        {
            // Draws one label's background from a clone sized to the label, with field data chosen
            // by labelPos through ChangeFieldData.
            BackGround drawBack = (BackGround)layout.BackGround.Clone();
            drawBack.Unit = this.Paper.Unit;
            drawBack.Bounds = bounds;
            if (drawBack.Fill.Type == BrushType.Image)
            {
                ImageBrush imgBr = drawBack.Fill as ImageBrush;
                // An unstretched image gets Uniform when the label is at least as wide in
                // proportion as the image, else UniformToFill. Example: 60 x 30 label (ratio 2)
                // with a 400 x 300 image (ratio 1.33) picks Uniform.
                if (imgBr.Source.CanUse && imgBr.Stretch == ImageStretch.None)
                {
                    double rectWidthHeightRatio = drawBack.Bounds.Width / drawBack.Bounds.Height;
                    double imgWidthHeightRatio = (double)imgBr.Source.Width / (double)imgBr.Source.Height;
                    ImageStretch stretch = rectWidthHeightRatio >= imgWidthHeightRatio ? ImageStretch.Uniform : ImageStretch.UniformToFill;
                    imgBr.Stretch = stretch;
                }
                else
                {
                    Drawing draw = Drawing.Instance;
                    if (draw.IsPrinting)
                    {
                        if (imgBr.Source.CanUse && imgBr.TileMode == TileMode.None)
                        {
                            if (imgBr.Stretch == ImageStretch.UniformToFill || imgBr.Stretch == ImageStretch.Uniform)
                            {
                                double rectWidthHeightRatio = drawBack.Bounds.Width / drawBack.Bounds.Height;
                                double imgWidthHeightRatio = (double)imgBr.Source.Width / (double)imgBr.Source.Height;
                                // When printing an untiled image, these two combinations are
                                // turned into an explicit rectangle drawn with Fill stretch.
                                if ((rectWidthHeightRatio >= imgWidthHeightRatio && imgBr.Stretch == ImageStretch.UniformToFill) ||
                                    (rectWidthHeightRatio < imgWidthHeightRatio && imgBr.Stretch == ImageStretch.Uniform))
                                {
                                    RectD workBounds = bounds;
                                    PointD tpOffset = PointD.Empty;
                                    if (imgBr.Stretch == ImageStretch.Uniform)
                                    {
                                        // Uniform keeps the width and derives the height, then
                                        // aligns vertically. Example: 40 x 40 bounds with a 2:1
                                        // image give height 20 and, centred, a Y offset of 10.
                                        workBounds.Height = workBounds.Width / imgWidthHeightRatio;
                                        if (imgBr.AlignmentY == ImageAlignmentY.Center)
                                        {
                                            tpOffset.Y = (bounds.Height - workBounds.Height) / 2;
                                        }
                                        else if (imgBr.AlignmentY == ImageAlignmentY.Bottom)
                                        {
                                            tpOffset.Y = (bounds.Height - workBounds.Height);
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise the height is kept and the width derived, then
                                        // aligned horizontally. Example: 60 x 30 bounds with a 4:3
                                        // image give width 40 and, centred, an X offset of 10.
                                        workBounds.Width = workBounds.Height * imgWidthHeightRatio;
                                        if (imgBr.AlignmentX == ImageAlignmentX.Center)
                                        {
                                            tpOffset.X = (bounds.Width - workBounds.Width) / 2;
                                        }
                                        else if (imgBr.AlignmentX == ImageAlignmentX.Right)
                                        {
                                            tpOffset.X = (bounds.Width - workBounds.Width);
                                        }
                                    }
                                    workBounds.Offset(tpOffset);
                                    imgBr.Stretch = ImageStretch.Fill;
                                    drawBack.Bounds = workBounds;
                                }
                            }
                        }
                    }
                }
            }
            ArrayList fieldDatas = new ArrayList();
            ArrayList fieldNames = new ArrayList();
            AppShareCommand.ChangeFieldData(labelPos, ref fieldDatas, ref fieldNames);
            drawBack.FieldDatas = fieldDatas;
            drawBack.FieldNames = fieldNames;
            drawBack.Render(drawingObject);
            drawBack.Dispose();
        }

        /// <summary>
        /// Draw the EdgeLessPaper
        /// </summary>
        /// <param name="bounds"></param>
        private void DrawEdgeLessPaperSize(ref RectD bounds)
        {
            // The edgeless margins come from application settings; dLongPapOffset joins the height
            // margin.
            double offset_W = Properties.Settings.Default.EdgeLessOffSetWidth;
            double offset_H = Properties.Settings.Default.EdgeLessOffSetHeight + AppShareCommand.dLongPapOffset;
            // Grows by twice each margin and, unless OffsetCancelFlg is set, shifts back by one
            // margin; landscape swaps the axes. Example portrait, margins 3 and 5: (0,0,100,150)
            // becomes (-3,-5,106,160), or (0,0,106,160) with the flag set.
            if (this.Landscape)
            {
                if (!this.OffsetCancelFlg)
                {
                    bounds.X -= offset_H;
                    bounds.Y -= offset_W;
                }
                bounds.Width += (offset_H * 2);
                bounds.Height += (offset_W * 2);
            }
            else
            {
                if (!this.OffsetCancelFlg)
                {
                    bounds.X -= offset_W;
                    bounds.Y -= offset_H;
                }
                bounds.Width += (offset_W * 2);
                bounds.Height += (offset_H * 2);
            }
        }

        /// <summary>
        /// Draw the BackGround
        /// </summary>
        /// <param name="layout"></param>
        /// <param name="bounds"></param>
        private void DrawBackGround(object drawingObject, Layout layout, RectD bounds)
        {
            // Whole-page or single-label background. The clone is drawn; the original background
            // receives any regenerated thumbnail info.
            BackGround drawBack = (BackGround)layout.BackGround.Clone();
            BackGround orgBack = layout.BackGround;
            drawBack.Unit = this.Paper.Unit;
            //オフセットをなしにするブール値なのでFalseがオフセットをつける設定
            if (this.Paper.Edgeless != EDGELESS.PAPER_EDGELESS_NO)
            {
                if (drawBack.Fill.Type != BrushType.None)
                {
                    this.DrawEdgeLessPaperSize(ref bounds);
                }
            }
            drawBack.Bounds = bounds;
            if (drawBack.Fill.Type == BrushType.Image)
            {
                ImageBrush imgBr = drawBack.Fill as ImageBrush;
                // Image fills first rebuild the brush's thumbnails, then follow the same stretch
                // rules as the per-label overload.
                ImageSourceParam thumbInfo = drawBack.GetThumbInfo(ImageTarget.BackGround);
                if (thumbInfo != null)
                {
                    this.MakeBackImageBrush(drawBack, orgBack, imgBr, thumbInfo, layout);
                }
                if (imgBr.Source.CanUse && imgBr.Stretch == ImageStretch.None)
                {
                    double rectWidthHeightRatio = drawBack.Bounds.Width / drawBack.Bounds.Height;
                    double imgWidthHeightRatio = (double)imgBr.Source.Width / (double)imgBr.Source.Height;
                    ImageStretch stretch = rectWidthHeightRatio >= imgWidthHeightRatio ? ImageStretch.Uniform : ImageStretch.UniformToFill;
                    imgBr.Stretch = stretch;
                }
                else
                {
                    Drawing draw = Drawing.Instance;
                    //プレビューおよび印刷時 = Draw.IsPrinting
                    if (draw.IsPrinting)
                    {
                        if (imgBr.Source.CanUse && imgBr.TileMode == TileMode.None)
                        {
                            if (imgBr.Stretch == ImageStretch.UniformToFill || imgBr.Stretch == ImageStretch.Uniform)
                            {
                                double rectWidthHeightRatio = drawBack.Bounds.Width / drawBack.Bounds.Height;
                                double imgWidthHeightRatio = (double)imgBr.Source.Width / (double)imgBr.Source.Height;
                                if ((rectWidthHeightRatio >= imgWidthHeightRatio && imgBr.Stretch == ImageStretch.UniformToFill) ||
                                    (rectWidthHeightRatio < imgWidthHeightRatio && imgBr.Stretch == ImageStretch.Uniform))
                                {
                                    RectD workBounds = bounds;
                                    PointD tpOffset = PointD.Empty;
                                    if (imgBr.Stretch == ImageStretch.Uniform)
                                    {
                                        workBounds.Height = workBounds.Width / imgWidthHeightRatio;
                                        if (imgBr.AlignmentY == ImageAlignmentY.Center)
                                        {
                                            tpOffset.Y = (bounds.Height - workBounds.Height) / 2;
                                        }
                                        else if (imgBr.AlignmentY == ImageAlignmentY.Bottom)
                                        {
                                            tpOffset.Y = (bounds.Height - workBounds.Height);
                                        }
                                    }
                                    else
                                    {
                                        workBounds.Width = workBounds.Height * imgWidthHeightRatio;
                                        if (imgBr.AlignmentX == ImageAlignmentX.Center)
                                        {
                                            tpOffset.X = (bounds.Width - workBounds.Width) / 2;
                                        }
                                        else if (imgBr.AlignmentX == ImageAlignmentX.Right)
                                        {
                                            tpOffset.X = (bounds.Width - workBounds.Width);
                                        }
                                    }
                                    workBounds.Offset(tpOffset);
                                    imgBr.Stretch = ImageStretch.Fill;
                                    drawBack.Bounds = workBounds;
                                }
                            }
                        }
                    }
                }
            }
            // Uses the page's current field lists rather than per-label data.
            drawBack.FieldNames = this.FieldNames;
            drawBack.FieldDatas = this.FieldDatas;
            drawBack.Render(drawingObject);
            drawBack.Dispose();
        }

        /// <summary>
        /// 背景を作る
        /// </summary>
        /// <param name="drawBackGround">描画する背景</param>
        /// <param name="orgBack">元の背景</param>
        /// <param name="imageBrush">イメージブラシ</param>
        /// <param name="thumbInfo">画像データ</param>
        /// <param name="layout">レイアウト</param>
        private void MakeBackImageBrush(BackGround drawBackGround, BackGround orgBack, ImageBrush imageBrush, ImageSourceParam thumbInfo, Layout layout)
        {
            // Fills the base images if missing, then regenerates thumbnails when one is missing,
            // the background's quality differs from the global quality, or all three stored
            // lengths differ from the brush data.
            if (thumbInfo.FileType == string.Empty)//サムネイルイメージとは別にイメージイメージのファイルタイプを設定
            {
                string fileType = ImageSourceOperator.GetFileType(imageBrush.Source.Data);
                thumbInfo.FileType = fileType;
            }
            if (thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0)
            {
                if (imageBrush.Source.Data != null && imageBrush.Source.Data.Length != 0)
                {
                    SetImageAtDocReading(thumbInfo, imageBrush);
                }
            }
            if (imageBrush.Source.Data != null)
            {
                if (thumbInfo.ThumbImage == null || thumbInfo.PrintImage == null ||
                    drawBackGround.ViewQuality != ImageSourceOperator.imageQuality ||
                    (thumbInfo.AppBaseImage.Length != imageBrush.Source.Data.Length &&
                     thumbInfo.PrintImage.Length != imageBrush.Source.Data.Length &&
                     thumbInfo.ThumbImage.Length != imageBrush.Source.Data.Length))
                {
                    // The new quality is stored on both the clone and the layout's background, and
                    // the regenerated info is written to the original background.
                    drawBackGround.ViewQuality = ImageSourceOperator.imageQuality;
                    layout.BackGround.ViewQuality = ImageSourceOperator.imageQuality;
                    thumbInfo.Target = ImageTarget.BackGround;
                    ImageSourceParam wk = thumbInfo;
                    ImageSourceOperator.CreateThumbnail(ref wk);
                    orgBack.ReplaceThumbInfo(wk);
                    thumbInfo = wk;
                    bool modifiedAvoidanceState = AppShareCommand.isModifiedAvoidance;
                    try
                    {
                        AppShareCommand.isModifiedAvoidance = true;
                        PropertyManager.UndoFontFlag = false;
                        // The original brush receives the new image stream with the global flags
                        // set; exceptions are ignored and the flags restored in finally.
                        AppShareCommand.SetImageStream(thumbInfo, (ImageBrush)orgBack.Fill);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        PropertyManager.UndoFontFlag = true;
                        AppShareCommand.isModifiedAvoidance = modifiedAvoidanceState;
                    }
                }
                // The clone's brush is then loaded with the stream chosen for the current scene.
                this.SetBrushThumbnail(imageBrush, thumbInfo);
            }
        }

        #region "Image Package"

        /// <summary>
        /// Refreshes a figure's fill ImageBrush: the figure's Fill info and ViewQuality are fetched
        /// by type, base images filled if missing, thumbnails regenerated when changed or missing,
        /// then the brush is loaded. Fills that are not ImageBrush return at once.
        /// </summary>
        private void FillImageThumbnail(PartsBase parts)
        {
            bool dataChanged = false;
            ImageSourceParam thumbInfo = new ImageSourceParam();
            ImageBrush iBr = null;

            ArcAtl arcAtl = null;
            EllipseAtl ellipseAtl = null;
            RectangleAtl recatanngleAtl = null;
            LineAtl lineAtl = null;
            PolyBezierAtl polyBezierAtl = null;
            PolygonAtl polygonAtl = null;
            PolyLineAtl polyLineAtl = null;
            ThumbnailQuality viewQuality = ThumbnailQuality.Default;

            if (parts is ArcAtl)
            {
                arcAtl = parts as ArcAtl;
                thumbInfo = arcAtl.GetThumbInfo(ImageTarget.Fill);
                iBr = arcAtl.Fill as ImageBrush;

                viewQuality = arcAtl.ViewQuality;
            }

            if (parts is EllipseAtl)
            {
                ellipseAtl = parts as EllipseAtl;
                thumbInfo = ellipseAtl.GetThumbInfo(ImageTarget.Fill);
                iBr = ellipseAtl.Fill as ImageBrush;

                viewQuality = ellipseAtl.ViewQuality;
            }

            if (parts is RectangleAtl)
            {
                recatanngleAtl = parts as RectangleAtl;
                thumbInfo = recatanngleAtl.GetThumbInfo(ImageTarget.Fill);
                iBr = recatanngleAtl.Fill as ImageBrush;

                viewQuality = recatanngleAtl.ViewQuality;
            }

            if (parts is LineAtl)
            {
                lineAtl = parts as LineAtl;
                thumbInfo = lineAtl.GetThumbInfo(ImageTarget.Fill);
                iBr = lineAtl.Fill as ImageBrush;

                viewQuality = lineAtl.ViewQuality;
            }

            if (parts is PolyBezierAtl)
            {
                polyBezierAtl = parts as PolyBezierAtl;
                thumbInfo = polyBezierAtl.GetThumbInfo(ImageTarget.Fill);
                iBr = polyBezierAtl.Fill as ImageBrush;

                viewQuality = polyBezierAtl.ViewQuality;
            }

            if (parts is PolygonAtl)
            {
                polygonAtl = parts as PolygonAtl;
                thumbInfo = polygonAtl.GetThumbInfo(ImageTarget.Fill);
                iBr = polygonAtl.Fill as ImageBrush;

                viewQuality = polygonAtl.ViewQuality;
            }

            if (parts is PolyLineAtl)
            {
                polyLineAtl = parts as PolyLineAtl;
                thumbInfo = polyLineAtl.GetThumbInfo(ImageTarget.Fill);
                iBr = polyLineAtl.Fill as ImageBrush;

                viewQuality = polyLineAtl.ViewQuality;
            }

            if (iBr == null)
            {
                return;
            }

            if (iBr.Source.Data != null && iBr.Source.Data.Length > 0)
            {
                if (thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0)
                {
                    this.SetImageAtDocReading(thumbInfo, iBr);
                }
                if (!dataChanged)
                {
                    dataChanged = this.DataChanged(ref thumbInfo, iBr.Source.Data, viewQuality);
                }
            }

            if (dataChanged || thumbInfo.ThumbImage == null || thumbInfo.ThumbImage.Length == 0 ||
                thumbInfo.PrintImage == null || thumbInfo.PrintImage.Length == 0)
            {
                if (arcAtl != null)
                {
                    arcAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (recatanngleAtl != null)
                {
                    recatanngleAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (ellipseAtl != null)
                {
                    ellipseAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (lineAtl != null)
                {
                    lineAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (polyBezierAtl != null)
                {
                    polyBezierAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (polygonAtl != null)
                {
                    polygonAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (polyLineAtl != null)
                {
                    polyLineAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }

                thumbInfo.Target = ImageTarget.Fill;

                ImageSourceParam wk = thumbInfo;

                // The regenerated info is written back to the figure only when CreateThumbnail
                // returns true; the local copy is used for the brush either way.
                bool saved = ImageSourceOperator.CreateThumbnail(ref wk);

                if (saved)
                {
                    if (arcAtl != null)
                    {
                        arcAtl.ReplaceThumbInfo(wk);
                    }
                    else if (recatanngleAtl != null)
                    {
                        recatanngleAtl.ReplaceThumbInfo(wk);
                    }
                    else if (ellipseAtl != null)
                    {
                        ellipseAtl.ReplaceThumbInfo(wk);
                    }
                    else if (lineAtl != null)
                    {
                        lineAtl.ReplaceThumbInfo(wk);
                    }
                    else if (polyBezierAtl != null)
                    {
                        polyBezierAtl.ReplaceThumbInfo(wk);
                    }
                    else if (polygonAtl != null)
                    {
                        polygonAtl.ReplaceThumbInfo(wk);
                    }
                    else if (polyLineAtl != null)
                    {
                        polyLineAtl.ReplaceThumbInfo(wk);
                    }
                }
                thumbInfo = wk;
            }

            this.SetBrushThumbnail(iBr, thumbInfo);
        }

        /// <summary>
        /// Same procedure as FillImageThumbnail for the figure's stroke brush, using the Line image
        /// target.
        /// </summary>
        private void LineThumbnail(PartsBase parts)
        {
            bool dataChanged = false;
            ImageSourceParam thumbInfo = new ImageSourceParam();
            ImageBrush iBr = null;

            ArcAtl arcAtl = null;
            EllipseAtl ellipseAtl = null;
            RectangleAtl recatanngleAtl = null;
            LineAtl lineAtl = null;
            PolyBezierAtl polyBezierAtl = null;
            PolygonAtl polygonAtl = null;
            PolyLineAtl polyLineAtl = null;
            ThumbnailQuality viewQuality = ThumbnailQuality.Default;

            if (parts is ArcAtl)
            {
                arcAtl = parts as ArcAtl;
                thumbInfo = arcAtl.GetThumbInfo(ImageTarget.Line);
                iBr = arcAtl.Stroke.Brush as ImageBrush;

                viewQuality = arcAtl.ViewQuality;
            }

            if (parts is EllipseAtl)
            {
                ellipseAtl = parts as EllipseAtl;
                thumbInfo = ellipseAtl.GetThumbInfo(ImageTarget.Line);
                iBr = ellipseAtl.Stroke.Brush as ImageBrush;

                viewQuality = ellipseAtl.ViewQuality;
            }

            if (parts is RectangleAtl)
            {
                recatanngleAtl = parts as RectangleAtl;
                thumbInfo = recatanngleAtl.GetThumbInfo(ImageTarget.Line);
                iBr = recatanngleAtl.Stroke.Brush as ImageBrush;

                viewQuality = recatanngleAtl.ViewQuality;
            }

            if (parts is LineAtl)
            {
                lineAtl = parts as LineAtl;
                thumbInfo = lineAtl.GetThumbInfo(ImageTarget.Line);
                iBr = lineAtl.Stroke.Brush as ImageBrush;

                viewQuality = lineAtl.ViewQuality;
            }

            if (parts is PolyBezierAtl)
            {
                polyBezierAtl = parts as PolyBezierAtl;
                thumbInfo = polyBezierAtl.GetThumbInfo(ImageTarget.Line);
                iBr = polyBezierAtl.Stroke.Brush as ImageBrush;

                viewQuality = polyBezierAtl.ViewQuality;
            }

            if (parts is PolygonAtl)
            {
                polygonAtl = parts as PolygonAtl;
                thumbInfo = polygonAtl.GetThumbInfo(ImageTarget.Line);
                iBr = polygonAtl.Stroke.Brush as ImageBrush;

                viewQuality = polygonAtl.ViewQuality;
            }

            if (parts is PolyLineAtl)
            {
                polyLineAtl = parts as PolyLineAtl;
                thumbInfo = polyLineAtl.GetThumbInfo(ImageTarget.Line);
                iBr = polyLineAtl.Stroke.Brush as ImageBrush;

                viewQuality = polyLineAtl.ViewQuality;
            }

            if (iBr == null)
            {
                return;
            }

            if (iBr.Source.Data != null && iBr.Source.Data.Length > 0)
            {
                if (thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0)
                {
                    this.SetImageAtDocReading(thumbInfo, iBr);
                }
                if (!dataChanged)
                {
                    dataChanged = this.DataChanged(ref thumbInfo, iBr.Source.Data, viewQuality);
                }
            }

            if (dataChanged || thumbInfo.ThumbImage == null || thumbInfo.ThumbImage.Length == 0 ||
                thumbInfo.PrintImage == null || thumbInfo.PrintImage.Length == 0)
            {
                if (arcAtl != null)
                {
                    arcAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (recatanngleAtl != null)
                {
                    recatanngleAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (ellipseAtl != null)
                {
                    ellipseAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (lineAtl != null)
                {
                    lineAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (polyBezierAtl != null)
                {
                    polyBezierAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (polygonAtl != null)
                {
                    polygonAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (polyLineAtl != null)
                {
                    polyLineAtl.ViewQuality = ImageSourceOperator.imageQuality;
                }

                thumbInfo.Target = ImageTarget.Line;

                ImageSourceParam wk = thumbInfo;
                bool saved = ImageSourceOperator.CreateThumbnail(ref wk);

                if (saved)
                {
                    if (arcAtl != null)
                    {
                        arcAtl.ReplaceThumbInfo(wk);
                    }
                    else if (recatanngleAtl != null)
                    {
                        recatanngleAtl.ReplaceThumbInfo(wk);
                    }
                    else if (ellipseAtl != null)
                    {
                        ellipseAtl.ReplaceThumbInfo(wk);
                    }
                    else if (lineAtl != null)
                    {
                        lineAtl.ReplaceThumbInfo(wk);
                    }
                    else if (polyBezierAtl != null)
                    {
                        polyBezierAtl.ReplaceThumbInfo(wk);
                    }
                    else if (polygonAtl != null)
                    {
                        polygonAtl.ReplaceThumbInfo(wk);
                    }
                    else if (polyLineAtl != null)
                    {
                        polyLineAtl.ReplaceThumbInfo(wk);
                    }
                }
                thumbInfo = wk;
            }

            this.SetBrushThumbnail(iBr, thumbInfo);
        }

        #endregion

        /// <summary>
        /// イベントハンドラの作成
        /// </summary>
        protected override void CreateEventHandler()
        {
            // Builds the nine delegates that SetEventHandler subscribes and Dispose unsubscribes;
            // the same instances must be used for both, or removal would not match.
            base.CreateEventHandler();
            partsList_CollectionChanging_EventHandler = new EventHandler(PartsList_CollectionChanging);
            partsList_CollectionChangingCancel_EventHandler = new EventHandler(PartsList_CollectionChangingCancel);
            partsList_CollectionChanged_EventHandler = new EventHandler(PartsList_CollectionChanged);
            partsList_PartsChanging_EventHandler = new EventHandler(PartsList_PartsChanging);
            partsList_PartsChangingCancel_EventHandler = new EventHandler(PartsList_PartsChangingCancel);
            partsList_PartsChanged_EventHandler = new EventHandler(PartsList_PartsChanged);
            backGroundChanging_EventHandler = new EventHandler(BackGround_Changing);
            backGroundChangingCancel_EventHandler = new EventHandler(BackGround_ChangingCancel);
            backGroundChanged_EventHandler = new EventHandler(BackGround_Changed);
        }

        /// <summary>
        /// ページオブジェクトのイベントをフック
        /// </summary>
        protected virtual void SetEventHandler()
        {
            // Hooks every layout currently in the list; with null delegate fields the +=
            // statements would leave the events unchanged.
            foreach (Layout layout in _layoutList)
            {
                layout.PartsList.CollectionChanging += partsList_CollectionChanging_EventHandler;
                layout.PartsList.CollectionChangingCancel += partsList_CollectionChangingCancel_EventHandler;
                layout.PartsList.CollectionChanged += partsList_CollectionChanged_EventHandler;
                layout.PartsList.PartsChanging += partsList_PartsChanging_EventHandler;
                layout.PartsList.PartsChangingCancel += partsList_PartsChangingCancel_EventHandler;
                layout.PartsList.PartsChanged += partsList_PartsChanged_EventHandler;
                layout.BackGround.Changing += backGroundChanging_EventHandler;
                layout.BackGround.ChangingCancel += backGroundChangingCancel_EventHandler;
                layout.BackGround.Changed += backGroundChanged_EventHandler;
            }
        }

        /// <summary>
        /// レイアウトオブジェクトに配置される１ラベルのサイズを取得する
        /// </summary>
        /// <param name="layout">レイアウトオブジェクト</param>
        /// <param name="paper">ページの用紙オブジェクト</param>
        /// <returns>１ラベルのサイズ</returns>
        public SizeD GetLabelSize(Layout layout, Paper paper)
        {
            // Starts from the full paper size, uses the label size for label papers, and swaps for
            // landscape. Example: a 50 x 30 label in landscape gives 30 x 50.
            if (paper == null)
            {
                paper = this.Paper;
            }
            SizeD size = new SizeD(paper.Width, paper.Length);
            SheetLabel label = GetLabel(layout, paper);
            if (label != null)
            {
                size = label.Size;
            }
            if (Landscape)
            {
                SizeD workSize = new SizeD(size.Height, size.Width);
                size = workSize;
            }
            return size;
        }

        /// <summary>
        /// レイアウトオブジェクトに配置されているラベルオブジェクトへの参照を取得する
        /// </summary>
        /// <param name="layout">レイアウトオブジェクト</param>
        /// <param name="paper">ページの用紙オブジェクト</param>
        /// <returns>１ラベルの参照</returns>
        public SheetLabel GetLabel(Layout layout, Paper paper)
        {
            if (paper == null)
            {
                paper = this.Paper;
            }
            if (paper.SurfacesType == SurfacesType.Ordinary)
            {
                return null;
            }
            // With one layout per location (Plain paper without SameLayout) the layout index is
            // mapped to its SheetLabel by cumulative location counts. Example: labels with 3 and 2
            // locations map layout index 4 to SheetLabel 1.
            int index = this.LayoutList.IndexOf(layout);
            if (paper.SurfacesType == SurfacesType.Plain && this.SameLayout == false)
            {
                int oldCount = 0, count = 0, i = 0;
                foreach (SheetLabel label in paper.LabelList)
                {
                    count += label.Locations.Count;
                    if (oldCount <= index && index < count)
                    {
                        break;
                    }
                    oldCount = count;
                    i++;
                }
                index = i;
            }
            // In the other modes the layout index is used directly as the SheetLabel index.
            return paper.LabelList[index];
        }

        /// <summary>
        /// ラベルの位置（0,1,2…）から、対応するラベルオブジェクトへの参照を取得する
        /// </summary>
        /// <param name="pos">ラベルの位置</param>
        /// <param name="paper">ページの用紙オブジェクト</param>
        /// <returns>１ラベルの参照</returns>
        public SheetLabel GetLabel(int pos, Paper paper)
        {
            if (paper == null)
            {
                paper = this.Paper;
            }
            if (paper.SurfacesType == SurfacesType.Ordinary)
            {
                return null;
            }
            // With SameLayout on Plain paper a position is mapped through cumulative location
            // counts; otherwise pos is taken as the SheetLabel index directly.
            if (paper.SurfacesType == SurfacesType.Plain && this.SameLayout)
            {
                int oldCount = 0, count = 0, i = 0;
                foreach (SheetLabel label in paper.LabelList)
                {
                    count += label.Locations.Count;
                    if (oldCount <= pos && pos < count)
                    {
                        break;
                    }
                    oldCount = count;
                    i++;
                }
                pos = i;
            }
            return paper.LabelList[pos];
        }

        /// <summary>
        /// ラベルの位置（0,1,2…）から、対応するレイアウトオブジェクトへの参照を取得する
        /// </summary>
        /// <param name="labelPos">ラベルの位置</param>
        /// <returns>レイアウトオブジェクトの参照</returns>
        public Layout GetLayout(int labelPos)
        {
            Layout layout = null;
            if (this.Paper.SurfacesType == SurfacesType.Ordinary)
            {
                layout = this.LayoutList[0];
            }
            else
            {
                // The position is first converted by the paper; SameLayout then maps it to the
                // layout of its SheetLabel, otherwise it is a direct index and out-of-range
                // positions return null.
                labelPos = this.Paper.GetLabelIndexFromPosition(labelPos);
                //LayoutList内でのLayoutの位置の取得
                if (this.SameLayout)
                {
                    int oldCount = 0, count = 0, i = 0;
                    foreach (SheetLabel label in this.Paper.LabelList)
                    {
                        count += label.Locations.Count;
                        if (oldCount <= labelPos && labelPos < count)
                        {
                            break;
                        }
                        oldCount = count;
                        i++;
                    }
                    layout = this.LayoutList[i];
                }
                else
                {
                    if (labelPos < this.LayoutList.Count)
                    {
                        layout = this.LayoutList[labelPos];
                    }
                }
            }
            return layout;
        }

        /// <summary>
        /// すべてのレイアウトが同じであるかどうかの設定を変えたときに、LayoutListのサイズを整える。
        /// </summary>
        public void ReconstructLayoutList()
        {
            // Switching to SameLayout keeps the first layout of each SheetLabel and removes the
            // rest. Example: labels with 3 and 2 locations turn [a0,a1,a2,b0,b1] into [a0,b0].
            if (this.SameLayout)
            {
                int pos = 0;
                foreach (SheetLabel label in this.Paper.LabelList)
                {
                    pos++;
                    for (int i = 0; i < label.Locations.Count - 1; i++)
                    {
                        this.LayoutList.RemoveAt(pos);
                    }
                }
            }
            else
            {
                // Switching away inserts new empty layouts after each SheetLabel's layout.
                // Example: [a,b] with 3 and 2 locations becomes [a,new,new,b,new].
                int page = 0;
                foreach (SheetLabel label in this.Paper.LabelList)
                {
                    for (int i = 0; i < label.Locations.Count - 1; i++)
                    {
                        page++;
                        Layout layout = new Layout();
                        this.LayoutList.Insert(page, layout);
                    }
                    page++;
                }
            }
        }

        /// <summary>
        /// ページの格納アイテム数(印刷可能数)にLayoutListのサイズを整える。
        /// </summary>
        public void UpdateLayoutList()
        {
            // Resizes the list only when its count differs from GetLayoutCount.
            int count = this.GetLayoutCount();
            if (this.LayoutList.Count != count)
            {
                this.LayoutList.SetListSize(count);
            }
        }

        /// <summary>
        /// 印刷可能数を取得する
        /// </summary>
        /// <returns></returns>
        public int GetLayoutCount()
        {
            // Ordinary paper needs one layout; Plain paper one per SheetLabel with SameLayout,
            // else one per location; any other paper type one per SheetLabel. Example: Plain
            // labels with 3 and 2 locations need 2 or 5.
            int count = 0;
            if (this.Paper.SurfacesType == SurfacesType.Ordinary)
            {
                count = 1;
            }
            else if (this.Paper.SurfacesType == SurfacesType.Plain)
            {
                if (this.SameLayout)
                {
                    count = this.Paper.LabelList.Count;
                }
                else
                {
                    foreach (SheetLabel label in this.Paper.LabelList)
                    {
                        count += label.Locations.Count;
                    }
                }
            }
            else
            {
                count = this.Paper.LabelList.Count;
            }
            return count;
        }

        /// <summary>
        /// バックグラウンド印刷可能かどうかを取得する
        /// </summary>
        /// <returns>バックグラウンドを印刷しない設定であればfalse、印刷する設定あればtrue</returns>
        private bool IsValidBackGroundPrint()
        {
            //背景を除く可変データのみの場合背景は印刷しない
            if (this.printSettingOption.PrintMode == PrintMode.Overlay && this.printSettingOption.OverlayMode == OverlayMode.OnlyVariableObjects)
            {
                // Only Overlay mode restricted to variable objects suppresses backgrounds.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 要素を出力するかを取得する
        /// </summary>
        /// <param name="parts">パーツオブジェクト(枠、GroupBase、その他)</param>
        /// <returns>出力する場合はTrue</returns>
        private bool IsPartsDraw(PartsBase parts)
        {
            // On screen: visibility decides, except that Overlay/Form with only variable objects
            // shows just frame parts and number parts; groups always follow Visible. Printing:
            // Printable decides, and in the Default scene with Overlay/Form, IsDrawParts
            // classifies the part so variable parts print only in OnlyVariableObjects mode and the
            // rest only in OnlyFixedObjects mode.
            bool isDraw = false;
            //印刷指定画面の場合
            if (!this.drawing.IsPrinting)
            {
                //表示/非表示 Elementの印刷確認用(PropertyWindowで指定できるデータ)
                isDraw = parts.Visible;
                //印刷時
                if (printSettingOption.PrintMode == PrintMode.Overlay || printSettingOption.PrintMode == PrintMode.Form)
                {
                    if (printSettingOption.OverlayMode == OverlayMode.OnlyVariableObjects)
                    {
                        if (IsFrameParts(parts) || parts is NumberBase)
                        {
                            isDraw = true;
                        }
                        else
                        {
                            isDraw = false;
                        }
                    }
                }
                if (parts is GroupBase)
                {
                    isDraw = parts.Visible;
                }
            }
            else
            {
                isDraw = parts.Printable;
                if (isDraw && this.scene == RenderScene.Default &&
                    (this.printSettingOption.PrintMode == PrintMode.Overlay ||
                    this.printSettingOption.PrintMode == PrintMode.Form))
                {
                    // isDraw is true on entry, so frame and number parts stay variable even when
                    // their continuous-print options are off.
                    isDraw = IsDrawParts(isDraw, parts);
                    if (isDraw)
                    {
                        isDraw = (this.printSettingOption.OverlayMode == OverlayMode.OnlyVariableObjects);
                    }
                    else
                    {
                        isDraw = (this.printSettingOption.OverlayMode == OverlayMode.OnlyFixedObjects);
                    }
                }
            }
            return isDraw;
        }

        /// <summary>
        /// グループ内の複数図形の色可変を調べる
        /// </summary>
        /// <param name="gb"></param>
        private void CheckGroupVarialbleColorUsed(GroupBase gb)
        {
            // Walks nested groups, checking every leaf.
            foreach (var ptb in gb.PartsList)
            {
                if (ptb is GroupBase)
                {
                    GroupBase gb2 = ptb as GroupBase;
                    CheckGroupVarialbleColorUsed(gb2);
                }
                else
                {
                    CheckVarialbleColorUsed(ptb);
                }
            }
        }

        /// <summary>
        /// 図形の枠内の色可変を調べる
        /// </summary>
        /// <param name="parts"></param>
        /// <returns></returns>
        private bool CheckVarialbleColorUsed(PartsBase parts)
        {
            // Groups are walked but return false; barcodes always return false; other parts check
            // the fill first, then the outline.
            bool IsChangeColor = false;
            if (parts is GroupBase)
            {
                GroupBase gb = parts as GroupBase;
                CheckGroupVarialbleColorUsed(gb);
            }
            else
            {
                if (parts is FieldBarcodeCft || parts is FieldBarcodeAd)
                {
                    return false;
                }
                IsChangeColor = FigureFillValiableColorUsed(parts);
                if (!IsChangeColor)
                {
                    IsChangeColor = FigureOutLineValiableColorUsed(parts);
                }
            }
            return IsChangeColor;
        }

        /// <summary>
        /// 図形オブジェクトの色可変を調べる
        /// </summary>
        /// <param name="parts"></param>
        /// <returns></returns>
        private bool FigureOutLineValiableColorUsed(PartsBase parts)
        {
            // Takes the stroke brush of a figure type; any other part passes null to
            // IsColorTableObj.
            Brush tmpFill1 = null;
            ArcAtl tmpArcAtl = null;
            EllipseAtl tmpEllipseAtl = null;
            RectangleAtl tmpRecatngleAtl = null;
            LineAtl tmpLineAtl = null;
            PolyBezierAtl tmpPolyBezierAtl = null;
            PolygonAtl tmpPolygonAtl = null;
            PolyLineAtl tmpPolyLineAtl = null;

            if (parts is ArcAtl)
            {
                tmpArcAtl = parts as ArcAtl;
                tmpFill1 = tmpArcAtl.Stroke.Brush;
            }

            if (parts is EllipseAtl)
            {
                tmpEllipseAtl = parts as EllipseAtl;
                tmpFill1 = tmpEllipseAtl.Stroke.Brush;
            }

            if (parts is RectangleAtl)
            {
                tmpRecatngleAtl = parts as RectangleAtl;
                tmpFill1 = tmpRecatngleAtl.Stroke.Brush;
            }

            if (parts is LineAtl)
            {
                tmpLineAtl = parts as LineAtl;
                tmpFill1 = tmpLineAtl.Stroke.Brush;
            }

            if (parts is PolyBezierAtl)
            {
                tmpPolyBezierAtl = parts as PolyBezierAtl;
                tmpFill1 = tmpPolyBezierAtl.Stroke.Brush;
            }

            if (parts is PolygonAtl)
            {
                tmpPolygonAtl = parts as PolygonAtl;
                tmpFill1 = tmpPolygonAtl.Stroke.Brush;
            }

            if (parts is PolyLineAtl)
            {
                tmpPolyLineAtl = parts as PolyLineAtl;
                tmpFill1 = tmpPolyLineAtl.Stroke.Brush;
            }
            return AppShareCommand.IsColorTableObj(tmpFill1);
        }

        /// <summary>
        /// 図形オブジェクトの色可変を調べる
        /// </summary>
        /// <param name="parts"></param>
        /// <returns></returns>
        private bool FigureFillValiableColorUsed(PartsBase parts)
        {
            // Takes the fill brush of a figure type; any other part passes null to
            // IsColorTableObj.
            Brush tmpFill1 = null;
            ArcAtl tmpArcAtl = null;
            EllipseAtl tmpEllipseAtl = null;
            RectangleAtl tmpRecatngleAtl = null;
            LineAtl tmpLineAtl = null;
            PolyBezierAtl tmpPolyBezierAtl = null;
            PolygonAtl tmpPolygonAtl = null;
            PolyLineAtl tmpPolyLineAtl = null;

            if (parts is ArcAtl)
            {
                tmpArcAtl = parts as ArcAtl;
                tmpFill1 = tmpArcAtl.Fill;
            }

            if (parts is EllipseAtl)
            {
                tmpEllipseAtl = parts as EllipseAtl;
                tmpFill1 = tmpEllipseAtl.Fill;
            }

            if (parts is RectangleAtl)
            {
                tmpRecatngleAtl = parts as RectangleAtl;
                tmpFill1 = tmpRecatngleAtl.Fill;
            }

            if (parts is LineAtl)
            {
                tmpLineAtl = parts as LineAtl;
                tmpFill1 = tmpLineAtl.Fill;
            }

            if (parts is PolyBezierAtl)
            {
                tmpPolyBezierAtl = parts as PolyBezierAtl;
                tmpFill1 = tmpPolyBezierAtl.Fill;
            }

            if (parts is PolygonAtl)
            {
                tmpPolygonAtl = parts as PolygonAtl;
                tmpFill1 = tmpPolygonAtl.Fill;
            }

            if (parts is PolyLineAtl)
            {
                tmpPolyLineAtl = parts as PolyLineAtl;
                tmpFill1 = tmpPolyLineAtl.Fill;
            }
            return AppShareCommand.IsColorTableObj(tmpFill1);
        }

        /// <summary>
        /// 画像オブジェクトの色可変を調べる
        /// </summary>
        /// <param name="partsBase"></param>
        /// <returns></returns>
        private bool ImageVariableColorUsed(PartsBase partsBase)
        {
            // Only the image's outline brush is checked.
            FieldImage wkFieldImage = partsBase as FieldImage;
            Brush Image1 = null;
            bool pcUsed = false;
            if (wkFieldImage.Attributes.Stroke.Brush != null)
            {
                Image1 = wkFieldImage.Attributes.Stroke.Brush;
                pcUsed = AppShareCommand.IsColorTableObj(Image1);
            }
            return pcUsed;
        }

        /// <summary>
        /// テキストオブジェクトの色可変を調べる
        /// </summary>
        /// <param name="parts"></param>
        /// <returns></returns>
        private bool TextVariableColorUsed(PartsBase parts)
        {
            // Checks font fill, font outline, frame fill, shadow (Text type only) and frame
            // outline in that order until one reports true. The shadow is tested only as an
            // ImageBrush, so other shadow brushes pass null.
            FieldText tmpFieldText1 = parts as FieldText;
            Brush tmpFieldText2 = null;
            bool txUsed = false;
            if (tmpFieldText1.Font.Fill != null)
            {
                if (!txUsed)
                {
                    tmpFieldText2 = tmpFieldText1.Font.Fill;
                    txUsed = AppShareCommand.IsColorTableObj(tmpFieldText2);
                }
            }
            if (tmpFieldText1.Font.Stroke.Brush != null)
            {
                if (!txUsed)
                {
                    tmpFieldText2 = tmpFieldText1.Font.Stroke.Brush;
                    txUsed = AppShareCommand.IsColorTableObj(tmpFieldText2);
                }
            }
            if (tmpFieldText1.Frame.Fill != null)
            {
                if (!txUsed)
                {
                    tmpFieldText2 = tmpFieldText1.Frame.Fill;
                    txUsed = AppShareCommand.IsColorTableObj(tmpFieldText2);
                }
            }
            if (tmpFieldText1.PartsType == TextBaseAtl.PartsTypeID.Text)
            {
                if (tmpFieldText1.Shadow.Fill != null)
                {
                    if (!txUsed)
                    {
                        tmpFieldText2 = tmpFieldText1.Shadow.Fill as ImageBrush;
                        txUsed = AppShareCommand.IsColorTableObj(tmpFieldText2);
                    }
                }
            }
            if (tmpFieldText1.Frame.Stroke.Brush != null)
            {
                if (!txUsed)
                {
                    tmpFieldText2 = tmpFieldText1.Frame.Stroke.Brush;
                    txUsed = AppShareCommand.IsColorTableObj(tmpFieldText2);
                }
            }
            return txUsed;
        }

        /// <summary>
        /// グループ内の要素から変動する図形があるか
        /// </summary>
        /// <param name="gParts"></param>
        /// <returns></returns>
        private bool IsContainVariableObj(PartsBase gParts)
        {
            // Stops at the first inner part that counts as variable; isDraw starts false, so a
            // frame part with ContinueFrame off does not count here.
            GroupBase wkGroup = gParts as GroupBase;
            bool isDraw = false;
            foreach (PartsBase parts in wkGroup.PartsList)
            {
                isDraw = IsDrawParts(isDraw, parts);
                if (isDraw)
                {
                    break;
                }
            }
            return isDraw;
        }

        /// <summary>
        /// 可変要素として出力するかを取得する
        /// </summary>
        /// <param name="isDraw"></param>
        /// <param name="parts"></param>
        /// <returns></returns>
        private bool IsDrawParts(bool isDraw, PartsBase parts)
        {
            // Frame parts and number parts become true when their continuous-print option is on;
            // otherwise the incoming isDraw is returned unchanged.
            if (Page.IsFrameParts(parts))
            {
                if (this.printSettingOption.ContinueFrame)//枠(連続印字)：On
                {
                    isDraw = true;
                }
            }
            else if (parts is DataFrame)
            {
                // Other data frames count as variable when they use color-table brushes.
                DataFrame df = parts as DataFrame;
                if (df.InternalParts is FieldText)
                {
                    isDraw = this.TextVariableColorUsed(df.InternalParts);
                }
                else if (df.InternalParts is FieldImage)
                {
                    isDraw = this.ImageVariableColorUsed(df.InternalParts);
                }
                else
                {
                    isDraw = this.CheckVarialbleColorUsed(parts);
                }
            }
            else if (parts is NumberBase)
            {
                if (this.printSettingOption.ContinueNumbering)//番号類(連続印字)：On
                {
                    isDraw = true;
                }
            }
            else if (parts is GroupBase)
            {
                isDraw = this.IsContainVariableObj(parts);
            }
            else
            {
                isDraw = CheckVarialbleColorUsed(parts);
            }
            return isDraw;
        }

        /// <summary>
        /// 図形の描画を行うかを返す
        /// </summary>
        /// <param name="parts">パーツオブジェクト</param>
        /// <returns>True:描画する。false:描画しない。</returns>
        private bool IsBackGroundDraw(PartsBase parts)
        {
            // On screen the background's visibility decides; when printing its printability does.
            bool isDraw = false;
            if (!this.drawing.IsPrinting)
            {
                isDraw = parts.Visible;
            }
            else
            {
                isDraw = parts.Printable;
            }
            return isDraw;
        }

        /// <summary>
        /// データ枠であるかを返す
        /// </summary>
        /// <param name="parts">パーツオブジェクト</param>
        /// <returns>True:データ枠である。false:データ枠ではない。</returns>
        public static bool IsFrameParts(PartsBase parts)
        {
            // Text and the two named barcode frames count when their data is Fix or Macro; image
            // and plain barcode frames count when Variable. Anything that is not a DataFrame
            // returns false.
            bool isFrame = false;
            if (parts is DataFrame)
            {
                DataFrame df = parts as DataFrame;
                if (df.FrameType == FrameTypes.Text)
                {
                    FieldText fText = df.InternalParts as FieldText;
                    isFrame = fText.DataType == DataTypes.Fix || fText.DataType == DataTypes.Macro;
                }
                else if (df.FrameType == FrameTypes.Image)
                {
                    FieldImage fImage = df.InternalParts as FieldImage;
                    isFrame = fImage.DataType == DataTypes.Variable;
                }
                else if (df.FrameType == FrameTypes.Barcode)
                {
                    FieldBarcode fBarcode = df.InternalParts as FieldBarcode;
                    isFrame = fBarcode.DataType == DataTypes.Variable;
                }
                else if (df.FrameType == FrameTypes.FieldBarcodeCft)
                {
                    FieldBarcodeCft fBarcodeCft = df.InternalParts as FieldBarcodeCft;
                    isFrame = fBarcodeCft.DataType == DataTypes.Fix || fBarcodeCft.DataType == DataTypes.Macro;
                }
                else if (df.FrameType == FrameTypes.FieldBarcodeAd)
                {
                    FieldBarcodeAd fBarcodeAd = df.InternalParts as FieldBarcodeAd;
                    isFrame = fBarcodeAd.DataType == DataTypes.Fix || fBarcodeAd.DataType == DataTypes.Macro;
                }
            }
            return isFrame;
        }

        /// <summary>
        /// ページ内の編集可能な固定テキストオブジェクトを取得する
        /// </summary>
        /// <returns></returns>
        public List<FieldText> GetEditableFixedText()
        {
            // Only top-level data frames are inspected, so fixed text inside groups is not
            // returned.
            List<FieldText> list = new List<FieldText>();
            foreach (Layout layout in LayoutList)
            {
                foreach (PartsBase parts in layout.PartsList)
                {
                    var test = parts.GetType();
                    if (parts is DataFrame)
                    {
                        DataFrame df = parts as DataFrame;
                        if (df.FrameType == FrameTypes.Text)
                        {
                            FieldText fText = df.InternalParts as FieldText;
                            if (fText.DataType == DataTypes.Fix)
                            {
                                list.Add(fText);
                            }
                        }
                    }
                }
            }
            return list;
        }

        #region "Page SizeChanged イベント"

        /// <summary>
        /// Not serialized, so subscribers are not written with the page and a deserialized page
        /// starts with none.
        /// </summary>
        [NonSerialized]
        private EventHandler sizeChangedHandler;

        /// <summary>
        /// ページのサイズが変わったときに発生
        /// </summary>
        public event EventHandler SizeChanged
        {
            // Synchronized accessors lock on the page instance while the delegate is combined or
            // removed.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.sizeChangedHandler += value;
            }

            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                this.sizeChangedHandler -= value;
            }
        }

        /// <summary>
        /// SizeChanged イベントを発生させる
        /// </summary>
        protected virtual void OnSizeChanged(EventArgs e)
        {
            if (sizeChangedHandler != null)
            {
                sizeChangedHandler(this, e);
            }
        }

        #endregion

        #region "Page CollectionChanging, CollectionChangingCancel, CollectionChanged, PartsChanging, PartsChangingCancel, PartsChanged"

        #region "Member"

        /// <summary>
        /// The nine forwarding delegates are excluded from serialization and must be rebuilt by
        /// CreateEventHandler before SetEventHandler uses them.
        /// </summary>
        [NonSerialized]
        private EventHandler partsList_CollectionChanging_EventHandler;

        [NonSerialized]
        private EventHandler partsList_CollectionChangingCancel_EventHandler;

        [NonSerialized]
        private EventHandler partsList_CollectionChanged_EventHandler;

        [NonSerialized]
        private EventHandler partsList_PartsChanging_EventHandler;

        [NonSerialized]
        private EventHandler partsList_PartsChangingCancel_EventHandler;

        [NonSerialized]
        private EventHandler partsList_PartsChanged_EventHandler;

        [NonSerialized]
        private EventHandler backGroundChanging_EventHandler;

        [NonSerialized]
        private EventHandler backGroundChangingCancel_EventHandler;

        [NonSerialized]
        private EventHandler backGroundChanged_EventHandler;

        #endregion

        /// <summary>
        /// パーツリストのコレクション変更前
        /// </summary>
        protected virtual void PartsList_CollectionChanging(object sender, EventArgs e)
        {
            // Each handler forwards a layout's parts or background notification to the matching
            // ObjectBase handler, so edits inside any layout are reported as changes of this page.
            base.ObjectBase_Changing(sender, e);
        }

        /// <summary>
        /// パーツリストのコレクション変更キャンセル
        /// </summary>
        protected virtual void PartsList_CollectionChangingCancel(object sender, EventArgs e)
        {
            base.ObjectBase_ChangingCancel(sender, e);
        }

        /// <summary>
        /// パーツリストのコレクション変更後
        /// </summary>
        protected virtual void PartsList_CollectionChanged(object sender, EventArgs e)
        {
            base.ObjectBase_Changed(sender, e);
        }

        /// <summary>
        /// パーツ変更前
        /// </summary>
        protected virtual void PartsList_PartsChanging(object sender, EventArgs e)
        {
            base.ObjectBase_Changing(sender, e);
        }

        /// <summary>
        /// パーツ変更キャンセル
        /// </summary>
        protected virtual void PartsList_PartsChangingCancel(object sender, EventArgs e)
        {
            base.ObjectBase_ChangingCancel(sender, e);
        }

        /// <summary>
        /// パーツ変更後
        /// </summary>
        protected virtual void PartsList_PartsChanged(object sender, EventArgs e)
        {
            base.ObjectBase_Changed(sender, e);
        }

        /// <summary>
        /// 背景変更前
        /// </summary>
        protected virtual void BackGround_Changing(object sender, EventArgs e)
        {
            base.ObjectBase_Changing(sender, e);
        }

        /// <summary>
        /// 背景変更キャンセル
        /// </summary>
        protected virtual void BackGround_ChangingCancel(object sender, EventArgs e)
        {
            base.ObjectBase_ChangingCancel(sender, e);
        }

        /// <summary>
        /// 背景変更後
        /// </summary>
        protected virtual void BackGround_Changed(object sender, EventArgs e)
        {
            base.ObjectBase_Changed(sender, e);
        }

        #endregion

        #region "LayoutTypeChanged Event"

        /// <summary>
        /// Not serialized; raised only by the SameLayout setter.
        /// </summary>
        [NonSerialized]
        private EventHandler layoutTypeChangedHandler;

        /// <summary>
        /// LayoutTypeChanged イベントを発生させる
        /// </summary>
        protected virtual void OnLayoutTypeChanged(EventArgs e)
        {
            if (layoutTypeChangedHandler != null)
            {
                layoutTypeChangedHandler(this, e);
            }
        }

        /// <summary>
        /// すべてのレイアウトが同じであるかどうかが変わったときに発生
        /// </summary>
        public event EventHandler LayoutTypeChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.layoutTypeChangedHandler += value;
            }

            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                this.layoutTypeChangedHandler -= value;
            }
        }

        #endregion

        #region "PaperChanged Event"

        /// <summary>
        /// Not serialized; raised only by the Paper setter, before SizeChanged.
        /// </summary>
        [NonSerialized]
        private EventHandler paperChangedHandler;

        /// <summary>
        /// PaperChanged イベントを発生させる
        /// </summary>
        protected virtual void OnPaperChanged(EventArgs e)
        {
            if (paperChangedHandler != null)
            {
                paperChangedHandler(this, e);
            }
        }

        /// <summary>
        /// 用紙が変わったときに発生
        /// </summary>
        public event EventHandler PaperChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.paperChangedHandler += value;
            }

            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                this.paperChangedHandler -= value;
            }
        }

        #endregion

        #region "印刷しない設定の可変データ以外が存在するかの確認"
        /// <summary>
        /// 印刷を行わないNoPrintable設定の可変データ以外が存在するかの確認
        /// </summary>
        /// <returns></returns>
        internal bool IsExistNotPrintableObj()
        {
            // Only groups are inspected; a non-printable part at the top level does not count.
            bool beNotPrintableParts = false;
            foreach (Layout layout in LayoutList)
            {
                foreach (PartsBase parts in layout.PartsList)
                {
                    if (parts is GroupBase)
                    {
                        if (IsExistNotPrintableObjInGroup(parts))
                        {
                            beNotPrintableParts = true;
                        }
                    }
                }
            }

            return beNotPrintableParts;
        }
        /// <summary>
        /// 印刷を行わないNoPrintable設定の可変データ以外がグループ内に存在するかの確認
        /// </summary>
        /// <returns></returns>
        private bool IsExistNotPrintableObjInGroup(PartsBase parts)
        {
            // Returns true at the first non-printable leaf at any depth; the Printable flag of
            // nested groups themselves is not consulted.
            bool exist = false;
            if (parts is GroupBase)
            {
                GroupBase gb = parts as GroupBase;
                foreach (PartsBase ptb in gb.PartsList)
                {
                    if (ptb is GroupBase)
                    {
                        if (IsExistNotPrintableObjInGroup(ptb))
                        {
                            exist = true;
                            break;
                        }
                    }
                    else
                    {
                        if (!ptb.Printable)
                        {
                            exist = true;
                            break;
                        }
                    }
                }
            }
            return exist;
        }
        #endregion
    }
}
