using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Template.Common;
using EvvoDex.Template.Dialogs;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Properties;
using Matrix = EvvoDex.Core.Common.Matrix;
using Rectangle = System.Drawing.Rectangle;
using DashStyle = System.Drawing.Drawing2D.DashStyle;


namespace EvvoDex.Template.Tools
{
    /// <summary>
    /// 編集ツールです。
    /// </summary>
    /// <remarks>
    /// 部品の編集を行います。
    /// </remarks>
    public class Editing : ToolBase
    {

        #region /// private 列挙型 ///
        /// <summary>
        /// ツールの動作ステータスを表す列挙型です。
        /// </summary>
        protected enum ToolAction
        {
            /// <summary>
            /// 編集ツールが動作していない状態を表す列挙子です。
            /// </summary>
            None,
            /// <summary>
            /// 部品を移動している状態を表す列挙子です。
            /// </summary>
            Move,
            /// <summary>
            /// 部品を回転している状態を表す列挙子です。
            /// </summary>
            Rotate,
            /// <summary>
            /// 部品のサイズを変更している状態を表す列挙子です。
            /// </summary>
            Resize,
            /// <summary>
            /// 部品の編集ポイントを移動している状態を表す列挙子です。
            /// </summary>
            MovePoints,
            /// <summary>
            /// エリア選択の始点が設定された状態を表す列挙子です。
            /// </summary>
            AreaBegin,
            /// <summary>
            /// エリアを選択中の状態を表す列挙子です。
            /// </summary>
            AreaDrag,
            /// <summary>
            /// ガイドバーを作成している状態を表す列挙子です。
            /// </summary>
            GuideImport,
            /// <summary>
            /// ガイドバーを移動している状態を表す列挙子です。
            /// </summary>
            GuideMove,
            /// <summary>
            /// 表枠内の線移動状態を表す列挙子です。
            /// </summary>
            LineMove,
        }
        #endregion

        #region /// private メンバ変数 ///
        /// <summary>
        /// 部品編集時のサイズの最大値
        /// </summary>
        /// <remarks>
        /// ユーザ部品編集時、マウスドラッグによるコントロールポイントの指定値が部品サイズの最大値から
        /// 大きくなると、フレーム情報が消えるなど不具合が発生するため、チェックを行う。
        /// </remarks>
        private SizeD _partsSizeMax = UnitTypeConverter.ToSize(EvvoDex.Core.Common.Drawing.Instance.OutputUnit, Settings.Default.DeskSizeUnit, new SizeD(Settings.Default.PartsWidth_Maximum, Settings.Default.PartsHeight_Maximum));

        /// <summary>
        /// マウスの左ボタン以外で操作が開始されたか
        /// </summary>
        private bool rightClick;
        /// <summary>
        /// 範囲外に出る前のカーソル
        /// </summary>
        private System.Windows.Forms.Cursor tempCursor;
        /// <summary>
        /// 再描画要求フラグ
        /// </summary>
        private bool doRefresh;
        /// <summary>
        /// ガイドバーの上にマウスがあるか
        /// </summary>
        private bool mouseOnGude;

        /// <summary>
        /// ドラッグが開始したポイントを格納するフィールドです。
        /// </summary>
        protected PointF _beginPoint;
        /// <summary>
        /// ドラッグが開始したハンドルを格納するフィールドです。
        /// </summary>
        protected Handle _handle;
        /// <summary>
        /// 頂点のインデックスを格納するフィールドです。
        /// </summary>
        protected int _pointsIndex = -1;

        /// <summary>
        /// ツールの動作ステータスを格納するフィールドです。
        /// </summary>
        protected ToolAction _toolAction;
        /// <summary>
        /// 動作対象の部品リストを格納するフィールドです。
        /// </summary>
        protected PartsCollection _srcPartsList = new PartsCollection();
        /// <summary>
        /// ドラッグ中の部品リストを格納するフィールドです。
        /// </summary>
        protected PartsCollection _dstPartsList = new PartsCollection();
        /// <summary>
        /// 移動中の部品位置リストを格納するフィールドです。
        /// </summary>
        protected List<RectD> _dstPartsBounds = new List<RectD>();
        /// <summary>
        /// 移動中の部品位置リストを格納するフィールドです。(回転枠含む)
        /// </summary>
        protected List<RectD> _dstPartsRenderBounds = new List<RectD>();
        /// <summary>
        /// 動作対象の線インデックスを格納するフィールドです。
        /// </summary>
        protected int _lineIndex = -1;
        /// <summary>
        /// 線移動中か
        /// </summary>
        protected bool _startMoving = false;

        /// <summary>
        /// ドラッグ開始フラグを格納するフィールドです。
        /// </summary>
        protected bool _reqAddPartsChangedToToolPartsList = false;
        /// <summary>
        /// 移動できない辺上にあった
        /// </summary>
        protected int _lineType = 0;
        /// <summary>
        /// クリックした対象がすでに選択状態であった
        /// </summary>
        protected bool _soonSelected = false;
        /// <summary>
        /// 辺の中にマウスを置いて右クリックをした
        /// </summary>
        protected bool _rightClickedOnLine = false;
        /// <summary>
        /// ドラッグオーバー実行フラグを格納するフィールドです。
        /// </summary>
        protected bool _dragEnter;
        /// <summary>
        /// ドラッグに使用するガイドバーを格納するフィールドです。
        /// </summary>
        protected GuideBar _guideBar;
        /// <summary>
        /// ガイドバー移動開始点
        /// </summary>
        protected System.Drawing.Point _guideStartPoint = System.Drawing.Point.Empty;
        /// <summary>
        /// エリア選択フラグ
        /// </summary>
        protected bool _areaView = false;
        /// <summary>
        /// エリア選択中ドラッグ位置矩形を格納するフィールドです。
        /// </summary>
        protected RectangleF _areaRect = new RectangleF(0, 0, 0,0);
        #endregion

        #region /// private メソッド ///
        #region Windowsライン描画
	        /// <summary>
	        /// GDI function used only by DrawReversibleFrame. SetROP2 switches the device context
	        /// to an inverting mix mode, so drawing the same frame twice restores the pixels
	        /// underneath; this is how rubber-band frames are erased in frame-only mode.
	        /// </summary>
	        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
            private static extern int SetROP2(IntPtr hdc, int fnDrawMode);
	
	        /// <summary>
	        /// MoveToEx sets the current pen position. Its last argument would receive the previous
	        /// position; it is passed as IntPtr.Zero, so that position is not returned.
	        /// </summary>
	        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
            private static extern bool MoveToEx(IntPtr hdc, int X, int Y, IntPtr lprect);
	
	        /// <summary>
	        /// LineTo draws from the current position to the given point with the selected pen and
	        /// mix mode; DrawReversibleFrame calls it once per side of the frame.
	        /// </summary>
	        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
            private static extern bool LineTo(IntPtr hdc, int X, int Y);
	
	        /// <summary>
	        /// CreatePen returns a GDI pen handle that the caller owns and must free with
	        /// DeleteObject once the pen is no longer selected into the device context.
	        /// </summary>
	        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
            private static extern IntPtr CreatePen(int penStyle, int width, uint col);
	
	        /// <summary>
	        /// SelectObject returns the object previously selected into the context, which
	        /// DrawReversibleFrame selects again before deleting its own pen.
	        /// </summary>
	        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
            private static extern IntPtr SelectObject(IntPtr hdc, IntPtr hOblect);
	
	        /// <summary>
	        /// DeleteObject frees the pen handle. A pen should not be deleted while it is still
	        /// selected into a device context, so the old pen is put back first.
	        /// </summary>
	        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
            private static extern bool DeleteObject(IntPtr hObject);
        #endregion

        #region GetSelectingPartsBounds：選択部品の外接矩形
        /// <summary>
        /// 選択されている部品の描画範囲を合わせた矩形を取得します。
        /// </summary>
        /// <param name="editableOnly">編集可能な部品のみを対象とする場合は true を指定します。</param>
        /// <returns>選択部品の描画範囲を合わせた矩形を返します。</returns>
        private RectD GetSelectingPartsBounds(bool editableOnly)
        {
            // Builds the reference box for the alignment and spacing commands. It is the union of
            // RenderBounds, which include each part's rotation, over every selected part, narrowed
            // to editable parts when editableOnly is true. Visibility is not checked here, and
            // with no matching part the result stays RectD.Empty.
            RectD bounds = RectD.Empty;
            // The first match seeds the box directly instead of being united with RectD.Empty, so
            // the result comes only from matching parts. Example: render boxes (10,10,20,20) and
            // (50,5,10,10) give (10,5,50,25).
            bool first = true;
            PartsCollection list = Manager.PartsList;
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && (!editableOnly || parts.Editable))
                {
                    RectD renderBounds = parts.RenderBounds;
                    if (first)
                    {
                        bounds = renderBounds;
                        first = false;
                    }
                    else
                    {
                        bounds = RectD.Union(bounds, renderBounds);
                    }
                }
            }
            return bounds;
        }
        #endregion
        #endregion

        #region /// public プロパティ ///

        #region PartsCount：部品パーツ数
        /// <summary>
        /// 部品パーツ数を取得します。
        /// </summary>
        public int PartsCount
        {
            get 
            {
                // Counts every part on the page, including hidden and unselected ones. The z-order
                // commands compare this count with SelectingPartsCount. They refuse when fewer
                // than two parts exist or when the visible selection covers every part.
                PartsCollection list = Manager.PartsList;
                return list.Count;
            }
        }
        #endregion

        #region VisiblePartsCount：選択状態パーツ数
        /// <summary>
        /// 選択状態パーツ数を取得します。
        /// </summary>
        public int VisiblePartsCount
        {
            get
            {
                // Counts the parts whose Visible flag is set; the Selected flag is not consulted
                // in this loop.
                PartsCollection list = Manager.PartsList;
                int rtn = 0;
                foreach (PartsBase parts in list)
                {
                    if (parts.Visible)
                    {
                        rtn++;
                    }
                }
                return rtn;
            }
        }
        #endregion

        #region SelectingPartsCount：選択状態パーツ数
        /// <summary>
        /// 選択状態パーツ数を取得します。
        /// </summary>
        public int SelectingPartsCount
        {
            get
            {
                // Counts parts that are both selected and visible. Children moved into a group by
                // Grouping are hidden, so they are not counted even when their Selected flag is
                // set.
                PartsCollection list = Manager.PartsList;
                int rtn = 0;
                foreach (PartsBase parts in list)
                {
                    if (parts.Selected && parts.Visible)
                    {
                        rtn++;
                    }
                }
                return rtn;
            }
        }
        #endregion

        #region SelectingEditablePartsCount：選択状態かつ編集可能パーツ数
        /// <summary>
        /// 選択状態かつ編集可能パーツ数を取得します。
        /// </summary>
        public int SelectingEditablePartsCount
        {
            get
            {
                // Counts selected, visible, editable parts. Grouping and the edge and centre
                // alignments need at least two of them; the spacing commands need at least three.
                PartsCollection list = Manager.PartsList;
                int rtn = 0;
                foreach (PartsBase parts in list)
                {
                    if (parts.Selected && parts.Editable && parts.Visible)
                    {
                        rtn++;
                    }
                }
                return rtn;
            }
        }
        #endregion

        #region IsSelectingParts：部品選択判定
        /// <summary>
        /// 部品が選択されているかどうかを判定します。
        /// </summary>
        public bool IsSelectingParts
        {
            get
            {
                // True when at least one visible part is selected; hidden selected parts do not
                // count.
                return (SelectingPartsCount > 0);
            }
        }
        #endregion

        #region IsSelectGroupParts（グループが選択されているかの判定）
        /// <summary>
        /// 部品選択時、グループが選択可能かの判定
        /// </summary>
        public bool IsSelectGroupParts
        {
            get
            {
                // Returns at the first visible selected group. Ungrouping uses this only as a
                // gate, and it releases only those selected groups that are also editable.
                PartsCollection list = Manager.PartsList;
                foreach (PartsBase parts in list)
                {
                    if (parts.Selected && parts.Visible && parts is GroupBase)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region IsSelectEditableParts：編集可能な部品が選択されているかの判定
        /// <summary>
        /// 部品選択時、編集可能な部品が選択されているかの判定
        /// </summary>
        public bool IsSelectEditableParts
        {
            get
            {
                // Stops at the first selected, visible, editable part. The rotate, flip and centre
                // commands require this to be true before they change anything.
                PartsCollection list = Manager.PartsList;
                foreach (PartsBase parts in list)
                {
                    if (parts.Selected && parts.Visible && parts.Editable)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region IsSelectUneditableParts：編集不可な部品が選択されているかの判定
        /// <summary>
        /// 部品選択時、編集不可な部品が選択されているかの判定
        /// </summary>
        public bool IsSelectUneditableParts
        {
            get
            {
                // One selected, visible, locked part is enough to return true. Most commands in
                // this class then refuse the whole operation rather than skipping the locked part.
                PartsCollection list = Manager.PartsList;
                foreach (PartsBase parts in list)
                {
                    if (parts.Selected && parts.Visible && !parts.Editable)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion

        #region IsSelectRotatedParts（回転している部品が選択されているかの判定）
        /// <summary>
        /// 部品選択時、回転している部品が選択されているかの判定
        /// </summary>
        public bool IsSelectRotatedParts
        {
            get
            {
                // The angle is compared with exactly 0.0, so any other stored angle counts as
                // rotated; RotateCancel uses this as its gate.
                PartsCollection list = Manager.PartsList;
                foreach (PartsBase parts in list)
                {
                    if (parts.Selected && parts.Visible && parts.RotationAngle != 0.0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region IsSlectedCellInTableParts（表部品セル選択判定）
        /// <summary>
        /// 表部品セルが選択されているかの判定
        /// </summary>
        public bool IsSlectedCellInTableParts
        {
            get
            {
                // Only the first selected, visible, editable table in list order is consulted. Its
                // CellSelected value is returned even when a later table has a selected cell.
                PartsCollection list = Manager.PartsList;

                foreach (PartsBase parts in list)
                {
                    if (parts is TableAtl && parts.Selected && parts.Visible && parts.Editable)
                    {
                        TableAtl tableParts = parts as TableAtl;

                        return tableParts.CellSelected;
                    }
                }
                return false;
            }
        }
        #endregion

        #region ReGroupID：グルーピング用ID
        /// <summary>
        /// グルーピング用IDを取得します。
        /// </summary>
        public uint ReGroupID
        {
            get
            {
                // countList collects IDs seen once, and distinctList collects IDs seen at least
                // twice. Both are ArrayLists searched linearly. The result is the largest regroup
                // ID shared by two or more editable visible parts, or 0.
                ArrayList countList = new ArrayList();
                ArrayList distinctList = new ArrayList();
                uint max = 0;
                PartsCollection list = Manager.PartsList;

                foreach (PartsBase parts in list)
                {
                    uint id = parts.ReGroupID;

                    // A selected part without a regroup ID makes the whole answer 0 at once,
                    // whatever its visibility or editability. ReGrouping stops on that answer, so
                    // a selection containing a part without an ID cannot be regrouped.
                    if (parts.Selected && id == 0)
                    {
                        return 0;
                    }
                    else if (parts.Editable && parts.Visible && id != 0)
                    {
                        // 重複チェック
                        if (!countList.Contains(id))
                        {
                            // First sighting of an ID. A second sighting moves the ID into
                            // distinctList as well, and further sightings change nothing.
                            countList.Add(id);
                        }
                        else if (!distinctList.Contains(id))
                        {
                            distinctList.Add(id);
                        }
                    }
                }

                // Sorting the boxed uint values puts the largest ID last. Example: editable
                // visible IDs 3, 3, 5, 5, 7 give distinctList {3, 5} and a result of 5; 7 appears
                // once and is ignored.
                if (distinctList.Count > 0)
                {
                    // 昇順に並べ替え
                    distinctList.Sort();

                    // 2重以上使われているID配列の最大値
                    max = (uint)distinctList[distinctList.Count - 1];
                }

                return max;
            }
        }
        #endregion

        #endregion

        #region コンストラクタ
        /// <summary>
        /// 編集ツールを初期化します。
        /// </summary>
        /// <param name="manager">ツールを操作するマネージャを指定します。</param>
        public Editing(ToolManager manager)
            : base(manager)
        {
        }
        #endregion

        #region /// public プロパティ ///
        #region RightClickedOnLine：右クリックされたか、辺の上であったか
        /// <summary>
        /// 右クリックされたか、辺の上であったか
        /// </summary>
        public bool IsRightClickedOnLine
        {
            get
            {
                // Set by MouseDown when a right-button press lands on an inner line of an editable
                // table. It is reset on every press, so callers must read it after MouseDown has
                // run for the same press.
                return _rightClickedOnLine;
            }
        }

        #endregion

        #region SelectedLine：選択した辺の種類と行数の取得
        /// <summary>
        /// 選択した辺の種類と行数の取得
        /// </summary>
        public List<int> SelectedLine
        {
            get
            {               
                // Returns a new two-element list [line kind, line index] from the last press. Kind
                // 0 means no line, 1 a vertical inner line and 2 a horizontal one. The index is -1
                // when no line was found.
                return new List<int>() {_lineType, _lineIndex};
            }
        }

    #endregion


        #endregion

        #region /// public 動作メソッド ///

        #region 部品の操作
        /// <summary>
        /// レイアウト上の選択している部品を切り取ります。
        /// </summary>
        public bool Cut()
        {
            // Copy must run before Delete. Delete removes and disposes the selected parts, while
            // the clipboard receives the clones that Copy made.
            Copy();
            Delete();
            return true;
        }

        /// <summary>
        /// レイアウト上の選択している部品をコピーします。
        /// </summary>
        public bool Copy()
        {
            // Every part with Selected set is cloned, without checking visibility or editability.
            // Delete, by contrast, refuses when a locked part is selected.
            PartsCollection list = Manager.PartsList;
            PartsCollection copyList = new PartsCollection();
            foreach (PartsBase src in list)
            {
                if (src.Selected)
                {
                    PartsBase parts = src.Clone();
                    parts.ReGroupID = 0; // 複写したら再グルーピングID解除
                    copyList.Add(parts);
                }
            }
            // The clipboard format name joins the collection's full type name with
            // Application.ProductName. Paste rebuilds the same string, so the two must stay
            // identical for Paste to find the data.
            string format = typeof(PartsCollection).FullName + ":" + Application.ProductName;
            DataFormats.Format dataFormat = DataFormats.GetFormat(format);
            DataObject dataObject = new DataObject(dataFormat.Name, copyList);
            // Passing true asks the clipboard to keep the data after the application exits.
            Clipboard.SetDataObject(dataObject, true);
            // Resets the paste point to (PasteOffset, PasteOffset) with the continuous flag false.
            // The next Paste then shifts the stored positions by that offset instead of placing
            // the parts at a clicked point.
            Manager.SetPastePoint(new PointD(UserSettings.PasteOffset, UserSettings.PasteOffset), false);
            return true;
        }

        /// <summary>
        /// レイアウト上にクリップボード内の部品を貼り付けます。
        /// </summary>
        public bool Paste(object param)
        {
            // Pastes parts stored by Copy when the clipboard carries this program's format,
            // otherwise falls back to PasteImage. Returns false when neither kind of data is
            // present or the data cannot be read as a parts collection.
            bool rtn = false;

            string format = typeof(PartsCollection).FullName + ":" + Application.ProductName;
            DataFormats.Format dataFormat = DataFormats.GetFormat(format);
            IDataObject dataObject = Clipboard.GetDataObject();
            if (dataObject.GetDataPresent(dataFormat.Name))
            {
                // The as cast yields null when the stored object is not a PartsCollection. The
                // method then returns before any update bracket is opened, so nothing is left to
                // close.
                PartsCollection copyList = dataObject.GetData(dataFormat.Name) as PartsCollection;
                if (copyList == null)
                {
                    return false;
                }
                PartsCollection page = Manager.PartsList;
                // The collection bracket is closed by EndUpdateCollection at the end of this
                // branch, and the selection bracket right after the deselect loop; each Begin must
                // keep its matching End.
                page.BeginUpdateCollection();
                page.BeginUpdatePartsSelected();
                // Existing parts are deselected first, so the previous selection does not stay
                // mixed with the pasted batch.
                foreach (PartsBase existing in page)
                {
                    if (existing.Selected)
                    {
                        existing.Selected = false;
                    }
                }
                page.EndUpdatePartsSelected();
                PointD pastePoint = PointD.Empty;
                // The flag is true only when the paste point came from a click on empty space in
                // MouseDown. Copy and an earlier plain paste store the point with false.
                bool isContinuous = Manager.GetPastePoint(ref pastePoint);
                PointD offset = pastePoint;
                // Continuous case: the batch is shifted so the top-left of its combined bounds
                // lands on the clicked point. Example: a combined top-left of (10,15) and a
                // clicked point converting to (40,60) give an offset of (30,45) for every part.
                if (isContinuous)
                {
                    RectD bounds = RectD.Empty;
                    foreach (PartsBase pasting in copyList)
                    {
                        if (bounds.IsEmpty)
                        {
                            bounds = pasting.Bounds;
                        }
                        else
                        {
                            bounds.Union(pasting.Bounds);
                        }
                    }
                    PointD location = bounds.Location;
                    // The paste point is kept in points; it is brought into the pasted parts' unit.
                    offset = UnitTypeConverter.ToRect(copyList[0].Unit, UnitType.Point, new RectD(pastePoint, SizeD.Empty)).Location;
                    // Subtracting the union's top-left turns the absolute target into a delta, so
                    // the pasted parts keep their relative layout. The first clipboard part's unit
                    // is used to convert the point for the whole batch.
                    offset.Offset(-location.X, -bounds.Location.Y);
                }
                // In the plain case the offset is the paste point itself, for example (5,5) after
                // Copy, added to the positions stored in the clipboard data.
                foreach (PartsBase pasting in copyList)
                {
                    PointD location = pasting.Location;
                    location.Offset(offset.X, offset.Y);
                    pasting.Location = location;
                    // Pasted data frames are bound to param read as a FrameTable; when param is of
                    // another type, the as cast gives null.
                    if (pasting is DataFrame)
                    {
                        DataFrame df = pasting as DataFrame;
                        if (df != null)
                        {
                            df.FrameTable = param as FrameTable;
                        }
                    }
                    else if (pasting is GroupBase)
                    {
                        // Groups are walked recursively, so frames nested at any depth get the
                        // same rebinding as top-level ones.
                        ResetGroupInnerFrame(pasting, param);
                    }
                    else if (pasting is CftNumberFrame)
                    {
                        CftNumberFrame numberingFrame = pasting as CftNumberFrame;
                        // A numbering frame that already has FramePages keeps them; only a missing
                        // set is filled with a clone of param read as FramePages.
                        if (numberingFrame.FramePages == null)
                        {
                            FramePages pasteFramePage = param as FramePages;
                            numberingFrame.FramePages = pasteFramePage.Clone();
                        }
                    }
                    // Adding the parts inside the collection bracket lets the page report the
                    // whole batch when EndUpdateCollection runs.
                    Manager.AddParts(this, pasting);
                }
                page.EndUpdateCollection(false);
                rtn = true;
                // After a plain paste the point moves by PasteOffset. With an offset of 5 the
                // points run (5,5), (10,10), (15,15), so repeated pastes step diagonally instead
                // of stacking exactly.
                if (!isContinuous)
                {
                    pastePoint.Offset(UserSettings.PasteOffset, UserSettings.PasteOffset);
                    Manager.SetPastePoint(pastePoint, false);
                }
            }
            // image をペースト
            else if (Clipboard.ContainsImage())
            {
                // Reached only when the parts format is absent; a clipboard holding both kinds of
                // data pastes the parts.
                rtn = PasteImage(param);
            }


            return rtn;
        }

        /// <summary>
        /// イメージをペースト
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool PasteImage(object param)
        {
            // Wraps the clipboard bitmap in a new data frame whose internal part is a fixed image
            // field, and places the frame at the paste point. The nested blocks below only scope
            // variables. Returns false when the clipboard holds no image.
            bool rtn = false;
            if (Clipboard.ContainsImage())
            {
                PartsCollection page = Manager.PartsList;
                // The collection bracket opened here is closed inside the innermost block, after
                // the frame has been added.
                page.BeginUpdateCollection();
                page.BeginUpdatePartsSelected();
                foreach (PartsBase existing in page)
                {
                    if (existing.Selected)
                    {
                        existing.Selected = false;
                    }
                }
                page.EndUpdatePartsSelected();
                {
                    FieldImage image = null;

                    DataFrame dataFrame = new DataFrame();
                    FrameBase frame = dataFrame as FrameBase;
                    {
                        // Registering FieldImage creates the frame's internal part, which the next
                        // lines read back through InternalParts.
                        frame.Regist(typeof(FieldImage));
                        frame.FrameType = FrameTypes.Image;
                        {
                            image = frame.InternalParts as FieldImage;
                            // The fixed data type is one of the conditions CheckImagFrameMode
                            // tests, with a non-zero image size and a fit mode other than off.
                            // When all hold, resizing keeps the aspect ratio.
                            image.DataType = DataTypes.Fix;
                            frame.Stroke = EvvoDex.Core.Common.Pens.Transparent;
                            {
                                // The image is converted by ImageConverter into a byte array,
                                // which is then loaded into the field's source from a
                                // MemoryStream.
                                System.Drawing.Image img = Clipboard.GetImage();
                                ImageConverter ic = new ImageConverter();
                                {
                                    byte[] ba = (byte[])ic.ConvertTo(img, typeof(Byte[]));
                                    {
                                        FrameTable frameTable = param as FrameTable;
                                        dataFrame.FrameTable = frameTable;
                                        {
                                            MemoryStream ms = new MemoryStream(ba);
                                            if (ms != null)
                                            {
                                                image.Source.Load(ms);
                                            }
                                            double dpiX = image.Source.DpiX / Resulution.inchMagnification;
                                            double dpiY = image.Source.DpiY / Resulution.inchMagnification;
                                            {
                                                PointD pastePoint = PointD.Empty;
                                                // The continuous flag returned here is ignored; the
                                                // frame is placed at the stored paste point either
                                                // way.
                                                Manager.GetPastePoint(ref pastePoint);
                                                // The frame starts as a 20 by 20 box, in its own
                                                // unit, at the paste point; the image does not set
                                                // its size here.
                                                dataFrame.Bounds = new RectD(pastePoint.X, pastePoint.Y, 20, 20);
                                                Manager.AddParts(this, dataFrame);
                                                page.EndUpdateCollection(false);
                                                rtn = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// グループ内部品内のデータテーブルを再設定する
        /// </summary>
        /// <param name="parts"></param>
        /// <param name="param"></param>
        private void ResetGroupInnerFrame(PartsBase parts, object param)
        {
            // Applies the same per-type rebinding as Paste to the children of a pasted group,
            // recursing into nested groups. Data frames get param as a FrameTable, and numbering
            // frames without FramePages get a clone of param as FramePages.
            GroupBase group = parts as GroupBase;

            foreach (PartsBase gl in group.PartsList)
            {
                // 部品がグループの場合、
                if (gl is GroupBase)
                {
                    ResetGroupInnerFrame(gl, param);
                }
                else if (gl is DataFrame)
                {
                    DataFrame df = gl as DataFrame;
                    if (df != null)
                    {
                        df.FrameTable = param as FrameTable;
                    }
                }
                else if (gl is CftNumberFrame)
                {
                    CftNumberFrame numberingFrame = gl as CftNumberFrame;
                    if (numberingFrame.FramePages == null)
                    {
                        FramePages framePage = param as FramePages;
                        numberingFrame.FramePages = framePage.Clone();
                    }
                }
            }
        }

        /// <summary>
        /// レイアウトに現在選択している部品を削除します。
        /// </summary>
        public bool Delete()
        {
            // Deletion is disabled for the LABEL_CREATE_LITE product type; the method returns
            // false without touching the page.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                return false;
            }
            // One selected, visible, locked part blocks the whole deletion: nothing is removed and
            // false is returned.
            if (IsSelectUneditableParts)
            {
                return false;
            }
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateCollection();
            // A snapshot array is iterated because RemoveParts changes the live collection, which
            // must not be altered while it is being enumerated.
            PartsBase[] backup = list.ToArray();
            foreach (PartsBase parts in backup)
            {
                if (parts.Selected)
                {
                    Manager.RemoveParts(this, parts);
                    // Removed parts are disposed at once, so nothing may use them afterwards; Cut
                    // relies on the clones Copy made.
                    parts.Dispose();
                }
            }
            list.EndUpdateCollection(false);
            return true;
        }

        /// <summary>
        /// レイアウト上の部品のすべてを選択します。
        /// </summary>
        public bool SelectAll()
        {
            // Only visible parts are selected, so children hidden inside a group stay unselected.
            PartsCollection list = Manager.PartsList;
            list.BeginUpdatePartsSelected();
            foreach (PartsBase parts in list)
            {
                if (!parts.Selected && parts.Visible)
                {
                    parts.Selected = true;
                }
            }
            list.EndUpdatePartsSelected();
            return true;
        }

        /// <summary>
        /// レイアウト上の選択している部品を未選択の状態にします。
        /// </summary>
        public void SelectCancel()
        {
            // Clears Selected on every part, hidden ones included, inside one selection bracket so
            // listeners are notified once.
            PartsCollection list = Manager.PartsList;
            list.BeginUpdatePartsSelected();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected)
                {
                    parts.Selected = false;
                }
            }
            list.EndUpdatePartsSelected();
        }
        #endregion

        #region 選択状態を変更させる操作

        #region Lock：部品ロック
        /// <summary>
        /// 部品をロックします。
        /// </summary>
        public void Lock()
        {
            // Does nothing unless some selected visible part is editable. Otherwise every selected
            // editable part, hidden ones included, is locked inside one parts-update bracket.
            if (!IsSelectEditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable)
                {
                    parts.Editable = false;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region Unlock：部品ロック解除
        /// <summary>
        /// 部品ロック解除します。
        /// </summary>
        public void Unlock()
        {
            // Mirror of Lock: it needs a selected, visible, locked part, and then unlocks every
            // selected locked part.
            if (!IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && !parts.Editable)
                {
                    parts.Editable = true;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region Grouping：グループ化確認
        /// <summary>
        /// グループ化できるかを確認します。
        /// </summary>
        public void Grouping()
        {
            // The check passes only with two or more editable parts and no locked part selected.
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
                return;
            // Selected parts are moved off the page into a new group in list order, so the
            // children keep their relative stacking order inside the group.
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateCollection();
            // Snapshot for the same reason as in Delete: RemoveParts edits the collection being
            // walked.
            PartsBase[] backup = list.ToArray();
            GroupBase group = new GroupBase();
            foreach (PartsBase parts in backup)
            {
                if (parts.Selected)
                {
                    // Each child is removed, deselected, stripped of any regroup ID and hidden.
                    // Hidden children are ignored by the visible-only counts and by SelectAll.
                    Manager.RemoveParts(this, parts);
                    parts.Selected = false;
                    parts.ReGroupID = 0; // RegroupIDを持つ部品をグループ化したときは解除
                    parts.Visible = false;
                    (group.PartsList).Add(parts);
                }
            }
            // CalculateBounds must run after all children are added and before AddParts, so the
            // group's frame encloses them when the page receives the group.
            group.CalculateBounds();
            Manager.AddParts(this, group);
            list.EndUpdateCollection(false);
        }
        #endregion

        #region Ungrouping：グループ解除確認
        /// <summary>
        /// グループ解除できるかを確認します。
        /// </summary>
        public void Ungrouping()
        {
            // Needs at least one visible selected group; inside the loop, only selected groups
            // that are also editable are released.
            if (!IsSelectGroupParts) 
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateCollection();
            PartsCollection partsCl = new PartsCollection();
            PartsBase[] backup = list.ToArray();
            foreach (PartsBase parts in backup)     
            {
                if (parts is GroupBase && parts.Selected && parts.Editable)        
                {
                    // Each released group draws its own ID, so ungrouping two groups at once still
                    // lets ReGrouping rebuild them separately.
                    uint groupID = Manager.GetGroupID();           // 選択したグループ内の全部品には解除後も共通のGroupIdを割り振る
                    Manager.RemoveParts(this, parts);

                    GroupBase groupParts = parts as GroupBase;
                    // Release is called on the group before its children are read and handed back
                    // to the page.
                    groupParts.Release();
                    foreach (PartsBase gl in groupParts.PartsList)
                    {
                        // The children take the shared ID, become visible and selected, and are
                        // collected so they can be added back in one call.
                        gl.ReGroupID = groupID;
                        gl.Visible = true;
                        gl.Selected = true;
                        (partsCl).Add(gl);                         // 解除した部品を束ねて

                    }
                    // The group's list is emptied before Dispose, so the disposed group no longer
                    // holds the children that now live on the page.
                    groupParts.PartsList.Clear();
                    parts.Dispose();
                }
            }
            Manager.AddUngroupingParts(this, partsCl);         // グループの解除一回に向き、Undoされるのも一回だけにする
            list.EndUpdateCollection(false);

        }
        #endregion

        #region ReGrouping：再グループ化確認
        /// <summary>
        /// 再グループ化できるかを確認します。
        /// </summary>
        public void ReGrouping()
        {

            // ReGroupID returns 0 when a selected part has no regroup ID or when no ID is shared
            // by two editable visible parts. Otherwise it names the largest shared ID, which is
            // the one rebuilt here.
            uint maxReId = ReGroupID;
            // グルーピングされた項目がないか、複数のIDがある場合は
            // このメソッドを抜ける
            if (maxReId == 0)
            {
                return;
            }

            PartsCollection list = Manager.PartsList;
            list.BeginUpdateCollection();
            PartsBase[] backup = list.ToArray();
            GroupBase group = new GroupBase();
            foreach (PartsBase parts in backup)
            {
                // 同一リグループIDのみを対象とする
                if (parts.Editable && parts.Visible && parts.ReGroupID == maxReId)
                {
                    // Every editable visible part carrying the target ID joins the new group,
                    // whether or not it is selected. Its ID is cleared and it is hidden, as in
                    // Grouping.
                    Manager.RemoveParts(this, parts);
                    parts.Selected = false;
                    parts.ReGroupID = 0; // RegroupIDを持つ部品をグループ化したときは解除
                    parts.Visible = false;
                    (group.PartsList).Add(parts);
                }
                else
                {
                    // それ以外は選択状態を解除しておく
                    parts.Selected = false;
                }
            }
            // As in Grouping, the group's bounds are computed from all its children before the
            // group is added to the page.
            group.CalculateBounds();
            Manager.AddParts(this, group);
            list.EndUpdateCollection(false);

        }
        #endregion
        #endregion

        #region 残ったもの
        #region ZOrderFront：部品最前面移動確認
        /// <summary>
        /// 部品を最前面移動できるかを確認します。
        /// </summary>
        public void ZOrderFront()
        {
            // Refuses when a locked part is selected, when fewer than two parts exist, when
            // nothing visible is selected, or when the visible selection covers every part, since
            // no reordering is possible then.
            int partsCount = PartsCount;

            if (IsSelectUneditableParts || partsCount < 2 || !IsSelectingParts || SelectingPartsCount >= partsCount)
                return;
            PartsCollection list = Manager.PartsList;
            // Movable selected parts are appended, while every other part is inserted at mark,
            // which then advances. The selection ends up at the end of the list, and both groups
            // keep their own order. Example: [A, B*, C, D*] becomes [A, C, B, D].
            int mark = 0;
            PartsCollection temp = new PartsCollection();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable && parts.Visible)
                {
                    // parts.Selected && parts.Editableのとき行番号をずらすカウンタをインクリメントしない
                    temp.Add(parts);
                }
                else
                {
                    // parts.Selected && parts.EditableのときはinsertされるのでIndexをずらす
                    temp.Insert(mark++, parts);
                }
            }
            // Copy replaces the page order with the rebuilt collection.
            list.Copy(temp);
        }
        #endregion

        #region ZOrderForward：部品前面移動確認
        /// <summary>
        /// 部品を前面移動できるかを確認します。
        /// </summary>
        public void ZOrderForward()
        {
            int partsCount = PartsCount;

            if (IsSelectUneditableParts || partsCount < 2 || !IsSelectingParts || SelectingPartsCount >= partsCount) 
                return;
            PartsCollection list = Manager.PartsList;
            PartsBase[] backup = list.ToArray();
            // Walking from the end, each movable selected part swaps with its successor, moving
            // one place toward the end of the list. Example: [A*, B, C] becomes [B, A, C]; a
            // selected part that is already last has no successor and stays.
            for (int i = backup.Length - 1; i >= 0; i--)
            {
                PartsBase parts = backup[i];    
                if (parts.Selected && parts.Editable && parts.Visible)
                {
                    int j = i + 1;
                    if (j < backup.Length)
                    {
                        // swap
                        PartsBase bparts = backup[i];
                        backup[i] = backup[j];
                        backup[j] = bparts;
                    }
                }
            }
            list.Copy(backup);
        }
        #endregion

        #region ZOrderBackward：部品背面移動確認
        /// <summary>
        /// 部品を背面移動できるかを確認します。
        /// </summary>
        public void ZOrderBackward()
        {
            int partsCount = PartsCount;

            if (IsSelectUneditableParts || partsCount < 2 || !IsSelectingParts || SelectingPartsCount >= partsCount) 
                return;
            PartsCollection list = Manager.PartsList;
            PartsBase[] backup = list.ToArray();
            // Walking from the start, each movable selected part swaps with its predecessor.
            // Example: [A, B*, C] becomes [B, A, C]; a selected part that is already first stays.
            for (int i = 0; i < backup.Length; i++)
            {
                PartsBase parts = backup[i];
                if (parts.Selected && parts.Editable && parts.Visible)
                {
                    int j = i - 1;
                    if (j >= 0)
                    {
                        // swap
                        PartsBase bparts = backup[i];
                        backup[i] = backup[j];
                        backup[j] = bparts;
                    }
                }
            }
            list.Copy(backup);
        }
        #endregion

        #region ZOrderBack：部品最背面移動確認
        /// <summary>
        /// 部品を最背面移動できるかを確認します。
        /// </summary>
        public void ZOrderBack()
        {
            int partsCount = PartsCount;

            if (IsSelectUneditableParts || partsCount < 2 || !IsSelectingParts || SelectingPartsCount >= partsCount)
                return;
            PartsCollection list = Manager.PartsList;
            // Movable selected parts are inserted at mark, which advances, and all other parts are
            // appended. The selection moves to the start of the list in its own order. Example:
            // [A, B*, C, D*] becomes [B, D, A, C].
            int mark = 0;
            PartsCollection temp = new PartsCollection();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable && parts.Visible)
                {
                    temp.Insert(mark++, parts);
                }
                else
                {
                    temp.Add(parts);
                }
            }
            list.Copy(temp);
        }
        #endregion

        #region RotateRight：部品右方向回転確認
        /// <summary>
        /// 部品が回転できるかを確認します。
        /// </summary>
        public void RotateRight()
        {
            // Needs an editable selected part and no locked one; then 90 is added to each selected
            // editable part's angle inside one parts-update bracket.
            if (!IsSelectEditableParts || IsSelectUneditableParts) 
                return;
            PartsCollection list = Manager.PartsList;

            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    // 回転
                    parts.RotationAngle += 90.0;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region RotateLeft：部品左方向回転確認
        /// <summary>
        /// 部品が回転できるかを確認します。
        /// </summary>
        public void RotateLeft()
        {
            // Same as RotateRight, with 90 subtracted from each selected editable part's angle.
            if (!IsSelectEditableParts || IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    // 回転
                    parts.RotationAngle -= 90.0;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region RotateCancel：部品回転解除確認
        /// <summary>
        /// 部品が回転解除できるかを確認します。
        /// </summary>
        public void RotateCancel()
        {
            // Needs a rotated, visible, selected part and no locked one; then every selected
            // editable part is set back to angle 0.
            if (!IsSelectRotatedParts || IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    // 初期へ
                    parts.RotationAngle = 0.0;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region FlipX：部品水平反転確認
        /// <summary>
        /// 部品の水平反転移動ができるかを確認します。
        /// </summary>
        public void FlipX()
        {
            // FlipX is toggled as a bit, so a flag already set for the other axis survives.
            // Example: FlipX|FlipY becomes FlipY, and FlipY becomes FlipX|FlipY.
            if (!IsSelectEditableParts || IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    // 水平反転
                    FlipType oldFlip = parts.FlipType;
                    FlipType flip = FlipType.FlipX;
                    if ((oldFlip & flip) > 0)
                    {
                        parts.FlipType = oldFlip & ~flip;
                    }
                    else
                    {
                        parts.FlipType = oldFlip | flip;
                    }
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region FlipY：部品垂直反転確認
        /// <summary>
        /// 部品の垂直反転移動ができるかを確認します。
        /// </summary>
        public void FlipY()
        {
            // Toggles the FlipY bit in the same way FlipX toggles its own bit, leaving FlipX
            // untouched.
            if (!IsSelectEditableParts || IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    // 垂直反転
                    FlipType oldFlip = parts.FlipType;
                    FlipType flip = FlipType.FlipY;
                    if ((oldFlip & flip) > 0)
                    {
                        parts.FlipType = oldFlip & ~flip;
                    }
                    else
                    {
                        parts.FlipType = oldFlip | flip;
                    }
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region CenterXReverse（選択部品を座標軸の左-右位置へ合わせるメソッド。Y座標を基準に合わせる）
        /// <summary>
        /// 選択部品を座標軸の左-右位置へ整列します。
        /// </summary>
        public void CenterXReverse(RectD rect)
        {
            // Shifts each selected editable part horizontally so that its Bounds centre X equals
            // rect.Center.Y; the vertical position is kept. Example: rect centre (30,50) and part
            // centre X 20 give a shift of 30.
            if (!IsSelectEditableParts || IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    RectD bounds = parts.Bounds;
                    PointD offset = new PointD(rect.Center.Y - bounds.Center.X, 0.0);
                    bounds.Offset(offset);
                    parts.Bounds = bounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region CenterX（選択部品を座標軸の左-右位置へ合わせるメソッド。X座標を基準に合わせる）
        /// <summary>
        /// 選択部品を座標軸の左-右位置へ整列します。
        /// </summary>
        public void CenterX(RectD rect)
        {
            // Centres each part horizontally on rect, using Bounds rather than RenderBounds.
            // Example: rect centre X 50 and part centre X 20 give a shift of 30, with the vertical
            // position unchanged.
            if (!IsSelectEditableParts || IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    RectD bounds = parts.Bounds;
                    PointD offset = new PointD(rect.Center.X - bounds.Center.X, 0.0);
                    bounds.Offset(offset);
                    parts.Bounds = bounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region CenterYReverse（選択部品を座標軸の上-下位置へ合わせるメソッド。X座標を基準に合わせる）
        /// <summary>
        /// 選択部品を座標軸の上-下位置へ整列します。
        /// </summary>
        public void CenterYReverse(RectD rect)
        {
            // Shifts each part vertically so that its Bounds centre Y equals rect.Center.X; the
            // horizontal position is kept.
            if (!IsSelectEditableParts || IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    RectD bounds = parts.Bounds;
                    PointD offset = new PointD(0.0, rect.Center.X - bounds.Center.Y);
                    bounds.Offset(offset);
                    parts.Bounds = bounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region CenterY（選択部品を座標軸の上-下位置へ合わせるメソッド。Y座標を基準に合わせる）
        /// <summary>
        /// 選択部品を座標軸の上-下位置へ整列します。
        /// </summary>
        public void CenterY(RectD rect)
        {
            // Centres each part vertically on rect.Center.Y, using Bounds; the horizontal position
            // is kept.
            if (!IsSelectEditableParts || IsSelectUneditableParts) 
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    RectD bounds = parts.Bounds;
                    PointD offset = new PointD(0.0, rect.Center.Y - bounds.Center.Y);
                    bounds.Offset(offset);
                    parts.Bounds = bounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region CenterXY（選択部品を座標軸の中心位置へ合わせるメソッド。XY両座標を基準に合わせる）
        /// <summary>
        /// 選択部品を座標軸の中心位置へ整列します。
        /// </summary>
        public void CenterXY(RectD rect)
        {
            // Moves each part so both of its Bounds centre coordinates match rect's centre.
            // Example: rect centre (50,40) and part centre (20,25) give an offset of (30,15).
            if (!IsSelectEditableParts || IsSelectUneditableParts) 
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    RectD bounds = parts.Bounds;
                    PointD offset = new PointD(rect.Center.X - bounds.Center.X, rect.Center.Y - bounds.Center.Y);
                    bounds.Offset(offset);
                    parts.Bounds = bounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region CenterXYReverse（選択部品を座標軸の中心位置へ合わせるメソッド。XY両座標を基準に合わせる。X-Y座標入れ替え）
        /// <summary>
        /// 選択部品を座標軸の中心位置へ整列します。
        /// </summary>
        public void CenterXYReverse(RectD rect)
        {
            // Works like CenterXY with the rect's coordinates swapped: the part's centre X goes to
            // rect.Center.Y and its centre Y to rect.Center.X.
            if (!IsSelectEditableParts || IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    RectD bounds = parts.Bounds;
                    PointD offset = new PointD(rect.Center.Y - bounds.Center.X, rect.Center.X - bounds.Center.Y);
                    bounds.Offset(offset);
                    parts.Bounds = bounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region MoveLeft：部品整列（左揃え）移動確認
        /// <summary>
        /// 部品が整列（左揃え）移動できるかを確認します。
        /// </summary>
        public void MoveLeft()
        {
            // Left alignment needs two or more editable selected parts and no locked one.
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            // The reference box is the union of the editable selection's RenderBounds, so rotated
            // parts align by their drawn extent.
            RectD bounds2 = GetSelectingPartsBounds(true);
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD bounds = parts.RenderBounds;
                    // The shift is measured on RenderBounds but applied to Bounds, so the drawn
                    // edges line up. Example: a reference left of 10 and a part drawn from 25 give
                    // a shift of -15.
                    PointD offset = new PointD(bounds2.Left - bounds.Left, 0.0);
                    RectD dstBounds = parts.Bounds;
                    dstBounds.Offset(offset);
                    parts.Bounds = dstBounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region MoveCenter：部品整列（中央揃え）移動確認
        /// <summary>
        /// 部品が整列（中央揃え）移動できるかを確認します。
        /// </summary>
        public void MoveCenter()
        {
            // Centres each drawn box horizontally on the reference box. Example: reference centre
            // X 60 and part drawn centre X 40 give a shift of 20.
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            RectD bounds2 = GetSelectingPartsBounds(true);
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD bounds = parts.RenderBounds;
                    PointD offset = new PointD(bounds2.Center.X - bounds.Center.X, 0.0);
                    RectD dstBounds = parts.Bounds;
                    dstBounds.Offset(offset);
                    parts.Bounds = dstBounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region MoveRight：部品整列（右揃え）移動確認
        /// <summary>
        /// 部品が整列（右揃え）移動できるかを確認します。
        /// </summary>
        public void MoveRight()
        {
            // Aligns the right edges of the drawn boxes with the reference box's right edge.
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
                return;
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            RectD bounds2 = GetSelectingPartsBounds(true);
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD bounds = parts.RenderBounds;
                    PointD offset = new PointD(bounds2.Right - bounds.Right, 0.0);
                    RectD dstBounds = parts.Bounds;
                    dstBounds.Offset(offset);
                    parts.Bounds = dstBounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region MoveSpaceX：部品整列（左右スペース均等）移動確認
        /// <summary>
        /// 部品が整列（左右スペース均等）移動できるかを確認します。
        /// </summary>
        public void MoveSpaceX()
        {
            // With three or more parts, the divisor temp.Count - 1 used below is at least 2.
            if (SelectingEditablePartsCount < 3 || IsSelectUneditableParts)
                return;
            RectD bounds2 = GetSelectingPartsBounds(true);
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            PartsCollection temp = new PartsCollection();
            double sum = 0.0;
            // Selected editable parts are insertion-sorted into temp by the centre X of their
            // drawn boxes; ties keep list order because the comparison is strict. sum accumulates
            // their drawn widths.
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    RectD bounds = parts.RenderBounds;
                    bool done = false;
                    double value = bounds.Center.X;
                    for (int i = 0; i < temp.Count && done == false; i++)
                    {
                        if (value < (temp[i]).RenderBounds.Center.X)
                        {
                            temp.Insert(i, parts);
                            done = true;
                        }
                    }
                    if (!done)
                    {
                        temp.Add(parts);
                    }
                    sum += bounds.Width;
                }
            }
            // offset is the total free space to share out: the reference width minus the summed
            // widths. Example: a reference from 0 to 100 with widths 10, 20 and 10 gives 60.
            double offset = bounds2.Width - sum;
            int count = 1;
            double offfx = bounds2.Left;
            double psum = 0.0;
            foreach (PartsBase parts in temp)
            {
                RectD bounds = parts.RenderBounds;
                PointD offset2 = PointD.Empty;
                offset2.X = offfx - bounds.Left;
                RectD dstBounds = parts.Bounds;
                dstBounds.Offset(offset2);
                parts.Bounds = dstBounds;
                psum += bounds.Width;
                // The next left edge is the reference left plus the widths placed so far plus
                // count shares of the free space. Continuing the example, the parts start at 0, 40
                // and 90, leaving two 30-unit gaps and the last right edge at 100.
                offfx = bounds2.Left + psum + offset * count / (temp.Count - 1);
                count++;
            }
            temp.Clear();
            list.EndUpdateParts(false);
        }
        #endregion

        #region MoveTop：部品整列（上揃え）移動確認
        /// <summary>
        /// 部品が整列（上揃え）移動できるかを確認します。
        /// </summary>
        public void MoveTop()
        {
            // Aligns the top edges of the drawn boxes with the reference box's top.
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
                return;
            RectD bounds2 = GetSelectingPartsBounds(true);
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD bounds = parts.RenderBounds;
                    PointD offset = new PointD(0.0, bounds2.Top - bounds.Top);
                    RectD dstBounds = parts.Bounds;
                    dstBounds.Offset(offset);
                    parts.Bounds = dstBounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region MoveMiddle：部品整列（中央揃え）移動確認
        /// <summary>
        /// 部品が整列（中央揃え）移動できるかを確認します。
        /// </summary>
        public void MoveMiddle()
        {
            // Centres each drawn box vertically on the reference box.
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts) 
                return;
            RectD bounds2 = GetSelectingPartsBounds(true);
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD bounds = parts.RenderBounds;
                    PointD offset = new PointD(0.0, bounds2.Center.Y - bounds.Center.Y);
                    RectD dstBounds = parts.Bounds;
                    dstBounds.Offset(offset);
                    parts.Bounds = dstBounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region MoveBottom：部品の下揃え確認
        /// <summary>
        /// 部品が下揃えできるかを確認します。
        /// </summary>
        public void MoveBottom()
        {
            // Aligns the bottom edges of the drawn boxes with the reference box's bottom.
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts) 
                return;
            RectD bounds2 = GetSelectingPartsBounds(true);
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD bounds = parts.RenderBounds;
                    PointD offset = new PointD(0.0, bounds2.Bottom - bounds.Bottom);
                    RectD dstBounds = parts.Bounds;
                    dstBounds.Offset(offset);
                    parts.Bounds = dstBounds;
                }
            }
            list.EndUpdateParts(false);
        }
        #endregion

        #region MoveSpaceY：部品整列（Y方向均等）移動確認
        /// <summary>
        /// 部品が整列（Y方向均等）移動できるかを確認します。
        /// </summary>
        public void MoveSpaceY()
        {
            // Vertical counterpart of MoveSpaceX: parts are sorted by the centre Y of their drawn
            // boxes and the free height is shared equally between neighbours.
            if (SelectingEditablePartsCount < 3 || IsSelectUneditableParts)
                return;
            RectD bounds2 = GetSelectingPartsBounds(true);
            PartsCollection list = Manager.PartsList;
            list.BeginUpdateParts();
            PartsCollection temp = new PartsCollection();
            double sum = 0;
            foreach (PartsBase parts in list)
            {
                if (parts.Selected && parts.Editable == true)
                {
                    RectD bounds = parts.RenderBounds;
                    bool done = false;
                    double value = bounds.Center.Y;
                    for (int i = 0; i < temp.Count && done == false; i++)
                    {
                        if (value < (temp[i]).RenderBounds.Center.Y)
                        {
                            temp.Insert(i, parts);
                            done = true;
                        }
                    }
                    if (!done)
                    {
                        temp.Add(parts);
                    }
                    sum += bounds.Height;
                }
            }
            // The free height is the reference height minus the summed drawn heights. Example: a
            // reference from 0 to 90 with three heights of 10 gives 60, placing the tops at 0, 40
            // and 80.
            double offset = bounds2.Height - sum;
            int count = 1;
            double offfy = bounds2.Top;
            double psum = 0;
            foreach (PartsBase parts in temp)
            {
                RectD bounds = parts.RenderBounds;
                PointD offset2 = PointD.Empty;
                offset2.Y = offfy - bounds.Top;
                RectD dstBounds = parts.Bounds;
                dstBounds.Offset(offset2);
                parts.Bounds = dstBounds;
                psum += bounds.Height;
                // Positions are built from the running height sum and the reference top, so the
                // spacing depends only on the sizes, not on where the parts started.
                offfy = bounds2.Top + psum + offset * count / (temp.Count - 1);
                count++;
            }
            temp.Clear();
            list.EndUpdateParts(false);
        }
        #endregion
        #endregion
        #endregion
        #region /// protected プロパティ ///

        /// <summary>
        /// ガイドバーの上にマウスがあるかどうかを取得するプロパティです。
        /// </summary>
        /// <value>ガイドバー上にマウスがある場合はtrue、otherwiseはfalse</value>
        private bool MouseOnGuide
        {
            get { return mouseOnGude; }
            set
            {
                // Only a change of value raises doRefresh, so moving along a guide bar does not
                // repaint on every mouse move; MouseMove clears the flag after refreshing.
                if (value != mouseOnGude)
                {
                    mouseOnGude = value;
                    doRefresh = true;
                }
            }
        }
        #endregion

        #region  部品選択に関わるメソッド
        #region MouseDown（マウスダウン）
        /// <summary>
        /// 動作を開始する際に実行するメソッドです。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトを指定します。</param>
        /// <param name="e">イベント情報が格納された PointFEventArgs オブジェクトを指定します。</param>
        /// <remarks>
        /// <para>本コントロールの MouseDown イベントから呼ばれます。</para>
        /// </remarks>
        public override void MouseDown(object sender, MousePointFEventArgs e)
        {
            // For the LABEL_CREATE_LITE product type the state is forced back to None first, so
            // every press is handled as a fresh click.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                _toolAction = ToolAction.None;
            }
            bool frameReset = true;
            // Any button other than left counts as a right click. MouseMove then ignores dragging,
            // and MouseUp uses the flag to decide which releases end the action.
            if (e.Button != MouseButtons.Left)
            {
                rightClick = true;
            }
            else
            {
                rightClick = false;
            }
            // Per-press state is reset before the switch, so line hits, the click flag and the
            // right-click line flag from an earlier press cannot carry over to this one.
            _startMoving = false;
            _dstPartsBounds.Clear();        //移動時の枠削除Clearはここでやる
            _dstPartsRenderBounds.Clear();        //移動時の枠削除Clearはここでやる
            _lineType = 0;
            _lineIndex = -1;
            _soonSelected = false;
            _rightClickedOnLine = false;
            PartsCollection list = Manager.PartsList;
            // Only the None state starts an action; a press arriving while an action is already
            // running is ignored by the other cases.
            switch (_toolAction)
            {
                case ToolAction.None:
                    bool empty = true;
                    // empty stays true only when the press is neither on a handle nor inside any
                    // selected part. Handles are hit-tested with the point converted into the
                    // part's unit.
                    foreach (PartsBase parts in list)
                    {
                        if (parts.Selected)
                        {
                            if (Manager.HitTestHandles(parts, ConvertToSpecifiedUnit(parts.Unit, e.Location)) != null)
                            {
                                empty = false;
                                break;
                            }
                            else if (IsContains(parts, e.Location))
                            {
                                empty = false;
                                break;
                            }
                        }
                    }
                    // DeleteEmptyParts is asked only for a press outside the selection; when it
                    // reports true the press is consumed. It may also change frameReset through
                    // the reference.
                    if (empty && Manager.DeleteEmptyParts(ref frameReset))
                    {
                        return;
                    }
                    PartsCollection selectedList = new PartsCollection();
                    // Walking backward and inserting at index 0 leaves selectedList in page order.
                    for (int i = list.LastIndex; i >= 0; i--)
                    {
                        PartsBase parts = list[i];
                        if (parts.Selected)
                        {
                            selectedList.Insert(0, parts);
                        }
                    }
                    if (selectedList.Count >= 1)
                    {
                        PartsBase first = selectedList[0];
                        bool found = false;
                        // With one selected editable part any handle type counts. found is set
                        // even when no handle was hit, so a double-click inside the part can still
                        // be detected below.
                        if (selectedList.Count == 1)
                        {
                            if (first.Editable == true)
                            {
                                _handle = Manager.HitTestHandles(first, ConvertToSpecifiedUnit(first.Unit, e.Location));
                                found = true;
                            }
                        }
                        else
                        {
                            // With several selected parts only bounds handles are accepted. The
                            // first editable part in page order that owns one becomes first and
                            // the resize target.
                            foreach (PartsBase parts in selectedList)
                            {
                                if (parts.Editable == true)
                                {
                                    _handle = Manager.HitTestHandles(parts, ConvertToSpecifiedUnit(parts.Unit, e.Location));
                                    if (_handle != null && (_handle.Type & HandleTypes.Bounds) > 0)
                                    {
                                        first = parts;
                                        found = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (found)
                        {
                            if (_handle != null)
                            {
                                // The drag works on the whole selection, not only on the part
                                // whose handle was hit.
                                _srcPartsList = selectedList;
                                _beginPoint = e.Location;
                                ViewControl.Cursor = _handle.Cursor;
                                // Handle flags are tested in the order bounds, rotate, points, so
                                // a handle carrying several type bits resizes.
                                if ((_handle.Type & HandleTypes.Bounds) > 0)
                                {
                                    _toolAction = ToolAction.Resize;
                                }
                                else if ((_handle.Type & HandleTypes.Rotate) > 0)
                                {
                                    _toolAction = ToolAction.Rotate;
                                }
                                else if ((_handle.Type & HandleTypes.Points) > 0)
                                {
                                    _toolAction = ToolAction.MovePoints;
                                    // For a point handle, the index of the grabbed vertex is found
                                    // by transforming the stored points into the drawing space the
                                    // handles use.
                                    PointBase figure = first as PointBase;
                                    if (figure != null)
                                    {
                                        int count = figure.Points.Count;
                                        PointD[] points = figure.Points.ToArray();
                                        figure.RenderMatrix.Transform(points);
                                        if (figure.Closed)
                                        {
                                            // A closed figure repeats its first point at the end.
                                            // Leaving the last entry out makes a grab on that spot
                                            // pick index 0, which MouseMove and MouseUp mirror
                                            // back to the last entry.
                                            count--;
                                        }
                                        // Searching from the end lets the later vertex win when
                                        // handle boxes overlap; with no match, _pointsIndex keeps
                                        // its previous value.
                                        for (int i = count - 1; i >= 0; i--)
                                        {
                                            if (_handle.Bounds.Contains(points[i]))
                                            {
                                                _pointsIndex = i;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (e.Clicks > 1)
                            {
                                // A double-click with no handle hit starts the part's double-click
                                // handling only when the pointer is inside first; the press ends
                                // there.
                                if (IsContains(first, e.Location))
                                {
                                    Manager.DoDoubleClickInParts(); 
                                    return;
                                }
                            }
                        }
                    }
                    else if (rightClick)
                    {
                        // A right press with nothing selected cancels the tool and ends.
                        Cancel();
                        return;
                    }
                    if (_toolAction == ToolAction.None)
                    {
                        // Shift must be the only modifier pressed. Only the topmost part under the
                        // pointer has its selection toggled, and selectedList is rebuilt from the
                        // result.
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            bool first = false;
                            selectedList.Clear();
                            list.BeginUpdatePartsSelected();
                            for (int i = list.LastIndex; i >= 0; i--)
                            {
                                PartsBase parts = list[i];
                                if (!first && IsContains(parts, e.Location))
                                {
                                    first = true;
                                    parts.Selected = !parts.Selected;
                                }
                                if (parts.Selected)
                                {
                                    selectedList.Insert(0, parts);
                                }
                            }
                            list.EndUpdatePartsSelected();
                        }
                        else
                        {
                            // Inner table lines are looked for only when at most one part is
                            // selected. Every editable table containing the pointer is tested in
                            // turn, and each test overwrites _lineType and _lineIndex.
                            if (selectedList.Count <= 1)
                            {
                                for (int i = list.LastIndex; i >= 0; i--)
                                {
                                    PartsBase parts = list[i];
                                    if (parts is TableAtl && parts.Editable == true)
                                    {
                                        if (IsContains(parts, e.Location))
                                        {
                                            if (!rightClick)
                                            {
                                                _lineIndex = -1;
                                                // CheckOnline returns 1 for a vertical inner line, 2
                                                // for a horizontal one and 0 otherwise, and writes
                                                // the line's index through the reference.
                                                _lineType = CheckOnline(parts, e.Location, ref _lineIndex);
                                            }
                                            else //rightClick
                                            {
                                                // The same test for a right press, which also raises
                                                // _rightClickedOnLine when a line was hit.
                                                _lineIndex = -1;
                                                _lineType = CheckOnline(parts, e.Location, ref _lineIndex);
                                                if (_lineType != 0)
                                                {
                                                    _rightClickedOnLine = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            bool hitParts = false;
                            // Finds the topmost part under the pointer. If it is already selected,
                            // the selection is kept, so a drag moves every selected part together.
                            for (int i = list.LastIndex; i >= 0; i--)
                            {
                                PartsBase parts = list[i];
                                if (IsContains(parts, e.Location))
                                {
                                    if (parts.Selected)
                                    {
                                        frameReset = false;
                                    }
                                    hitParts = true;
                                    break;
                                }
                            }

                            //フレーム表示OFFでもSHIFT未使用で、ヒットする部品が無く、ワークテーブルをクリックしたとき
                            //部品の選択を行わずにワークテーブルの項目を消えないようにする
                            if (UserSettings.Current.ViewFrameOnly
                                && !hitParts
                                && selectedList.Count == 0)
                            {
                                frameReset = false;
                            } 
                            // Otherwise the selection is replaced: only the topmost part under the
                            // pointer is selected, or nothing when the press hit no part.
                            if (frameReset)
                            {
                                bool first = false;
                                selectedList.Clear();
                                list.BeginUpdatePartsSelected();
                                for (int i = list.LastIndex; i >= 0; i--)
                                {
                                    PartsBase parts = list[i];
                                    if (!first && IsContains(parts, e.Location))
                                    {
                                        first = true;
                                        parts.Selected = true;
                                    }
                                    else
                                    {
                                        parts.Selected = false;
                                    }
                                    if (parts.Selected)
                                    {
                                        selectedList.Insert(0, parts);
                                    }
                                }
                                list.EndUpdatePartsSelected();
                            }
                        }
                        // A press inside any selected part starts a move of the whole selection
                        // from this point; a line found earlier turns it into a table line move
                        // instead.
                        foreach (PartsBase parts in selectedList)
                        {
                            if (IsContains(parts, e.Location))
                            {
                                _srcPartsList = selectedList;
                                _beginPoint = e.Location;
                                _toolAction = ToolAction.Move;
                                if (_lineType != 0)
                                {
                                    _toolAction = ToolAction.LineMove;
                                }
                                break;
                            }
                        }
                    }
                    if (_toolAction == ToolAction.None)
                    {
                        // Guide bars are tried only when nothing else claimed the press.
                        GuideBar bar = Manager.HitTestGuideBar(this, e.Location);
                        if (bar != null)
                        {
                            _toolAction = ToolAction.GuideMove;
                            // The drag starts inside the control, so the flag is raised before the
                            // drag loop; QueryContinueDrag treats a drop with the flag down as a
                            // drop outside the control.
                            DragEnterFlag = true;
                            // ガイドバー移動開始点保存
                            GuideStartPoint = bar.ClientLocation;
                            // DoDragDrop runs the drag loop and returns only after the drop or a
                            // cancellation. DragDrop and QueryContinueDrag call Cancel, which sets
                            // the state back to None.
                            ViewControl.DoDragDrop(bar, DragDropEffects.Move);


                            // ダブルクリックでポップアップを表示
                            if (e.Clicks == 2)
                            {
                                // A double-click edits the bar's position in a dialog bounded by
                                // the client area with margins. OK updates the bar and repaints,
                                // and the tool is cancelled either way.
                                GuideBarPosDialog guideBarPos = new GuideBarPosDialog();
                                guideBarPos.GuideBar = bar;
                                guideBarPos.ClientBounds = Manager.GetClientRect(PageDrawing.MarginVisible);
                                if (guideBarPos.ShowDialog() == DialogResult.OK)
                                {
                                    Manager.UpdateGuideBarPos(this, guideBarPos.GuideBar);
                                    ViewControl.Refresh();
                                }
                                guideBarPos.Dispose();
                                Cancel();
                                return;
                            }
                            // A click without a drag (Mono raises no drag events for it) ends the guide move here.
                            if (_toolAction == ToolAction.GuideMove)
                            {
                                Cancel();
                                return;
                            }
                        }
                    }
                    if (_toolAction == ToolAction.None)
                    {
                        // 選択部品無しかつガイドバーの上でないならば、エリア選択
                        _toolAction = ToolAction.AreaBegin;
                        // The band starts at the press point in client coordinates (under Mono the
                        // first DragEnter comes only after the pointer has moved).
                        _beginPoint = Manager.TransformPointToClient(ViewControl, e.Location);
                        // The drag data is an empty RectangleF. The drag handlers recognise an
                        // area selection by that data type, and DragOver replaces the data with
                        // the current band.
                        ViewControl.DoDragDrop(RectangleF.Empty, DragDropEffects.Move);
                        // A click without a drag (Mono raises no drag events for it) ends the area selection here.
                        if (_toolAction == ToolAction.AreaBegin)
                        {
                            Cancel();
                        }
                        // The press point, converted to points, becomes the paste point with the
                        // continuous flag set, so a later Paste places the parts' top-left there.
                        Manager.SetPastePoint(ConvertToSpecifiedUnit(UnitType.Point, e.Location), true);
                    }
                    break;
                case ToolAction.Move:
                case ToolAction.Rotate:
                case ToolAction.Resize:
                case ToolAction.MovePoints:
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                case ToolAction.LineMove:
                    break;
                default:
                    // Reached only for a value outside the enumeration, since every defined state
                    // is listed above.
                    throw new NotSupportedException();
            }
        }
        #endregion

        #region MouseMove（マウス移動）
        /// <summary>
        /// 動作を実行する際に実行するメソッドです。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトを指定します。</param>
        /// <param name="e">イベント情報が格納された PointFEventArgs オブジェクトを指定します。</param>
        /// <remarks>
        /// <para>本コントロールの MouseMove イベントから呼ばれます。</para>
        /// </remarks>
        public override void MouseMove(object sender, MousePointFEventArgs e)
        {
            // While any selected part is locked the handler returns at once. No hover cursor is
            // chosen and no drag is updated, even for the editable parts of the same selection.
            PartsCollection list = Manager.PartsList;

            // 非編集可能の部品が選択されているかチェック
            for (int i = list.LastIndex; i >= 0; i--)
            {
                PartsBase parts = list[i];
                if (parts.Selected && !parts.Editable)
                {
                    return;
                }
            }

            // Drags started with a non-left button never update clones or cursors here.
            if (rightClick)
            {
                return;
            }

            switch (_toolAction)
            {
                case ToolAction.None:
                    // Hover feedback runs only while no button is held.
                    if (e.Button == MouseButtons.None)
                    {
                        // delList gathers the selected parts from the top of the list down.
                        PartsCollection delList = new PartsCollection();

                        for (int i = list.LastIndex; i >= 0; i--)
                        {
                            PartsBase parts = list[i];
                            if (parts.Selected)
                            {
                                delList.Add(parts);
                            }
                        }
                        bool found = false;

                        if (delList.Count >= 1)
                        {
                            bool delCursor = false;

                            if (delList.Count == 1)
                            {
                                // 編集可能な部品を取得
                                PartsBase parts = delList[0];
                                if (parts.Editable == true)
                                {
                                    // Same handle rule as in MouseDown, used here only to pick the
                                    // cursor; _handle is computed again on the next press.
                                    _handle = Manager.HitTestHandles(parts, ConvertToSpecifiedUnit(parts.Unit, e.Location));
                                    delCursor = true;
                                }
                            }
                            else
                            {
                                foreach (PartsBase parts in delList)
                                {
                                    // 編集可能な部品なら
                                    if (parts.Editable == true)
                                    {
                                        _handle = Manager.HitTestHandles(parts, ConvertToSpecifiedUnit(parts.Unit, e.Location));
                                        if (_handle != null && (_handle.Type & HandleTypes.Bounds) > 0)
                                        {
                                            delCursor = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (delCursor && _handle != null)
                            {
                                found = true;
                                ViewControl.Cursor = _handle.Cursor;
                            }
                        }
                        // カーソル設定ができるか？
                        if (!found)
                        {
                            // Holding Shift skips the table line cursor, matching MouseDown, which
                            // toggles selection instead of looking for lines.
                            if (!(Control.ModifierKeys == Keys.Shift))
                            {
                                if (delList.Count <= 1)
                                {
                                    for (int i = list.LastIndex; i >= 0; i--)
                                    {
                                        PartsBase parts = list[i];

                                        if (parts is TableAtl && parts.Editable == true)
                                        {
                                            if (IsContains(parts, e.Location))
                                            {
                                                int lineIndex = -1;
                                                int line = CheckOnline(parts, e.Location, ref lineIndex);
                                                if (line != 0)
                                                {
                                                    found = true;
                                                    if (parts.RotationAngle == 90 || parts.RotationAngle == 270)// 回転している表枠を行列どちらも移動できない問題
                                                    {
                                                        // At 90 or 270 degrees a table's vertical line is
                                                        // drawn horizontally and the other way round, so the
                                                        // kind is swapped before the cursor is chosen.
                                                        // Example: a vertical line (1) on a table at 90
                                                        // degrees gets the MoveV cursor.
                                                        line = (line == 1) ? 2 : 1;
                                                    }
                                                    // A vertical line is dragged sideways, hence MoveH;
                                                    // a horizontal line gets MoveV.
                                                    if (line == 1)
                                                    {
                                                        ViewControl.Cursor = ToolCursors.MoveH;
                                                    }
                                                    else
                                                    {
                                                        ViewControl.Cursor = ToolCursors.MoveV;
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (found)
                                {
                                    // This break leaves the switch, so the line cursor set above
                                    // is kept and no later check overrides it.
                                    break;
                                }
                            }

                            // Over any part the cursor shows Move, or Copy when Control is the
                            // only modifier, matching the copy-on-release rule in MouseUp.
                            for (int i = list.LastIndex; i >= 0; i--)
                            {
                                PartsBase parts = list[i];
                                if (IsContains(parts, e.Location))
                                {
                                    found = true;
                                    if (Control.ModifierKeys == Keys.Control)
                                    {
                                        ViewControl.Cursor = ToolCursors.Copy;
                                        break;
                                    }
                                    ViewControl.Cursor = ToolCursors.Move;
                                    break;
                                }
                            }
                        }

                        // 選択されていないとき
                        if (!found && delList.Count == 0)
                        {
                            // Guide bars get a hover cursor only when nothing is selected and no
                            // part was hit.
                            GuideBar bar = Manager.HitTestGuideBar(this, e.Location);
                            if (bar != null)
                            {
                                MouseOnGuide = true;
                                found = true;
                                ViewControl.Cursor = bar.Cursor;
                            }
                            else
                            {
                                MouseOnGuide = false;
                            }
                            // The repaint happens only when MouseOnGuide changed value, and the
                            // flag is cleared before repainting.
                            if (doRefresh)
                            {
                                doRefresh = false;
                                Control ctl = sender as Control;
                                ctl.Refresh();
                            }
                        }
                        // 部品が何か選択されていて（ハンドルのヒットテストに対して入った時）カーソルがノーにならない
                        if (found)
                        {
                            break;
                        }
                        // Default cursor when nothing under the pointer reacts.
                        ViewControl.Cursor = ToolCursors.Select;
                    }
                    break;
                case ToolAction.Move:
                    {
                        // Move updates only while the left button is held and a source selection
                        // exists.
                        if (_srcPartsList.Count <= 0 || e.Button != MouseButtons.Left)
                            break;
                        Manager.TrackMouseMove(e.Location);
                        RectangleF clientRect = Manager.GetClientRect(PageDrawing.MarginVisible);
                        // Outside the visible client area the No cursor is shown, and MouseUp
                        // reads that cursor to drop the move.
                        if (clientRect.Left > e.Location.X
                        || e.Location.X > clientRect.Left + clientRect.Width
                        || clientRect.Top > e.Location.Y
                        || e.Location.Y > clientRect.Top + clientRect.Height)
                        {
                            ViewControl.Cursor = ToolCursors.No;
                        }
                        else
                        {
                            // A Copy cursor set through the Control key is left as it is.
                            if (ViewControl.Cursor != ToolCursors.Copy)
                            {
                                ViewControl.Cursor = ToolCursors.Move;
                            }
                        }
                        // With no motion since the press, no clones are made, and _soonSelected
                        // stops the table cell selection that a plain click would trigger on
                        // release.
                        if (e.Location == _beginPoint)
                        {
                            _soonSelected = true;
                            break;
                        }
                        // Clones are made on the first real motion only and reused for the rest of
                        // the drag; each update is computed from the sources.
                        if (_dstPartsList.Count == 0)
                        {
                            ViewControl.Cursor = ToolCursors.Move;
                            try
                            {
                                // Any failure while cloning cancels the whole drag and shows the
                                // user a memory-shortage warning.
                                _dstPartsList.CloneCopy(_srcPartsList);
                            }
                            catch
                            {
                                Cancel();
                                MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            // In frame-only mode the starting frames are recorded and the clones
                            // are marked Temporary; _startMoving tells the loop below that no
                            // earlier frame is on screen to erase.
                            if (UserSettings.Current.ViewFrameOnly)
                            {
                                _startMoving = true;
                                _dstPartsBounds.Clear();        //移動時の枠削除Clearはここでやる
                                _dstPartsRenderBounds.Clear();        //移動時の枠削除Clearはここでやる
                                foreach (PartsBase parts in _dstPartsList)
                                {
                                    _dstPartsBounds.Add(parts.Bounds);
                                    _dstPartsRenderBounds.Add(parts.RenderBounds);
                                    parts.Temporary = true;
                                }
                            }
                            // Registers the clones with the manager as the tool's parts for the
                            // duration of the drag.
                            Manager.UpdateToolPartsList(this, _dstPartsList);
                            if (UserSettings.Current.ViewFrameOnly)
                            {
                                // In frame-only mode the change notifications for the tool part
                                // list are suspended; the flag makes ResetTool restore them.
                                Manager.CancelPartsChangedToolPartsList();
                                _reqAddPartsChangedToToolPartsList = true;
                            }
                        }
                        PointD begin = new PointD(_beginPoint.X, _beginPoint.Y);
                        PointD end = new PointD(e.Location.X, e.Location.Y);
                        SizeD size = PointD.Subtract(end, begin);
                        // Shift keeps only the larger motion component. Example: a drag of (12,-5)
                        // moves horizontally only; equal components keep the horizontal one
                        // because the comparison is strict.
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            // 垂直方向移動成分が大きければ垂直方向にのみ移動する
                            // 増分が等しい場合は何もしない
                            if (Math.Abs(size.Width) < Math.Abs(size.Height))
                            {
                                size.Width = 0.0;
                            }
                            else
                            {
                                size.Height = 0.0;
                            }
                        }

                        // グリッド補正
                        // １部品であっても部品群であっても
                        // 左上と右下の位置だけで算出するようにした
                        RectangleF rcOuterPartsBounds = new RectangleF();
                        // The outer box of the selection is built in output units, so parts in
                        // different units combine; it is used only to find snap positions for the
                        // whole group.
                        for (int i = 0; i < _srcPartsList.Count; i++)
                        {
                            PartsBase parts = _srcPartsList[i];
                            RectD bounds2 = parts.Bounds;
                            // 部品をコピー回転後移動させると、部品枠が元の位置に点滅する
                            if (parts.RotationAngle == 90 || parts.RotationAngle == 270)
                            {
                                // At 90 or 270 degrees width and height are swapped about the
                                // centre to give the drawn box. Example: (10,20,40,10) with centre
                                // (30,25) becomes (25,5,10,40).
                                bounds2 = new RectD(bounds2.Center.X - bounds2.Height / 2, bounds2.Center.Y - bounds2.Width / 2, bounds2.Height, bounds2.Width);
                            }
                            RectangleF rc = ConvertToOutputUnit(parts.Unit, bounds2);
                            if (i == 0)
                            {
                                rcOuterPartsBounds = rc;
                            }
                            else
                            {
                                rcOuterPartsBounds = RectangleF.Union(rcOuterPartsBounds, rc);
                            }

                        }

                        PointD p1 = new PointD(rcOuterPartsBounds.Left, rcOuterPartsBounds.Top);
                        PointD p2 = new PointD(rcOuterPartsBounds.Right, rcOuterPartsBounds.Bottom);

                        // Both corners of the outer box are moved by the drag, and the snap search
                        // looks for positions near them.
                        p1 = PointD.Add(p1, size);
                        p2 = PointD.Add(p2, size);

                        SizeD delOffset = SizeD.Empty;
                        PointD[] points = new PointD[] { p1, p2 };
                        // With Shift only the free axis is snapped, so the locked axis stays
                        // exactly at zero.
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            // 垂直方向移動はＸ座標、水平方向移動はＹ座標
                            // グリッド補正
                            if (size.Width == 0.0)
                            {
                                if (Manager.FindNearestPos(points, Orientation.Vertical, out delOffset))
                                {
                                    size += delOffset;
                                }
                            }
                            else if (size.Height == 0.0)
                            {
                                if (Manager.FindNearestPos(points, Orientation.Horizontal, out delOffset))
                                {
                                    size += delOffset;
                                }
                            }
                        }
                        else
                        {
                            // Without Shift both orientations are tried, and each correction found
                            // is added to the drag offset.
                            if (Manager.FindNearestPos(points, Orientation.Vertical, out delOffset))
                            {
                                size += delOffset;
                            }
                            if (Manager.FindNearestPos(points, Orientation.Horizontal, out delOffset))
                            {
                                size += delOffset;
                            }
                        }

                        SizeF offsetSizeF = new SizeF((float)size.Width, (float)size.Height);
                        if (!UserSettings.Current.ViewFrameOnly)
                        {
                            // In live mode the clone updates are bracketed and closed by
                            // EndUpdateToolParts below; frame-only mode breaks out before that
                            // call and never opens the bracket.
                            Manager.BeginUpdateToolParts(this);
                        }
                        for (int i = 0; i < _srcPartsList.Count; i++)
                        {
                            PartsBase srcParst = _srcPartsList[i];
                            PartsBase dstParst = _dstPartsList[i];

                            // The shared offset is converted into each part's own unit.
                            SizeD offsetSize = ConvertToSpecifiedUnit(srcParst.Unit, offsetSizeF);

                            if (UserSettings.Current.ViewFrameOnly)
                            {
                                // Except on the first update, the previous frame for this index is
                                // drawn again, which erases it.
                                if (!_startMoving)
                                {
                                    if (_dstPartsBounds.Count > 0)
                                    {
                                        // 一つ前の位置に点線を描く。
                                        RectD srcBounds = _dstPartsRenderBounds[i];

                                        Manager.DrawReversibleFrame(srcBounds);
                                    }
                                }
                                RectD dstBounds = dstParst.Bounds;
                                // The target is the source location plus the offset, computed
                                // fresh each time, so offsets do not build up between mouse moves.
                                dstBounds.Location = PointD.Add(srcParst.Location, offsetSize);
                                RectD dstBoundsRotated = dstParst.RenderBounds;
                                // The drawn box of the unmoved clone is shifted by the same delta
                                // the bounds would move.
                                dstBoundsRotated.Location = dstBoundsRotated.Location + (dstBounds.Location - dstParst.Bounds.Location);
                                RectD boundsDrawn = dstBoundsRotated;

                                // 移動先に枠を作る。
                                Manager.DrawReversibleFrame(boundsDrawn);

                                // Stores the frame just drawn so the next update can erase it and
                                // MouseUp can commit its location.
                                if (_dstPartsBounds.Count == 0)
                                {
                                    _dstPartsBounds.Add(dstBounds);
                                    _dstPartsRenderBounds.Add(boundsDrawn);
                                }
                                else
                                {
                                    _dstPartsBounds.RemoveAt(i);
                                    _dstPartsBounds.Insert(i, dstBounds);
                                    _dstPartsRenderBounds.RemoveAt(i);
                                    _dstPartsRenderBounds.Insert(i, boundsDrawn);
                                }
                            }
                            // 再印字設定を使用すると、メモリ不足になる。
                            if (!UserSettings.Current.ViewFrameOnly)
                            {
                                // Live mode moves the clone itself, and the display follows it.
                                dstParst.Location = PointD.Add(srcParst.Location, offsetSize);
                            }
                        }
                        // After the first pass there are frames on screen that later passes must
                        // erase.
                        _startMoving = false;
                        if (UserSettings.Current.ViewFrameOnly)
                        {
                            break;
                        }
                        Manager.EndUpdateToolParts(this, false);
                    }
                    break;
                case ToolAction.Rotate:
                    {
                        // Rotation follows the angle swept around each part's centre between the
                        // press point and the pointer.
                        if (_srcPartsList.Count <= 0 || e.Button != MouseButtons.Left)
                            break;
                        Manager.TrackMouseMove(e.Location);
                        if (_dstPartsList.Count == 0)
                        {
                            try
                            {
                                _dstPartsList.CloneCopy(_srcPartsList);
                            }
                            catch
                            {
                                Cancel();
                                MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            // Frame-only rotation uses _dstPartsBounds only as a marker that a
                            // frame is on screen.
                            if (UserSettings.Current.ViewFrameOnly)
                            {
                                _startMoving = true;
                                _dstPartsBounds.Clear();        //移動時の枠削除Clearはここでやる
                                foreach (PartsBase parts in _dstPartsList)
                                {
                                    parts.Temporary = true;
                                }
                            }
                            Manager.UpdateToolPartsList(this, _dstPartsList);
                            if (UserSettings.Current.ViewFrameOnly)
                            {
                                Manager.CancelPartsChangedToolPartsList();
                                _reqAddPartsChangedToToolPartsList = true;
                            }
                        }
                        for (int i = 0; i < _srcPartsList.Count; i++)
                        {
                            PartsBase srcParst = _srcPartsList[i];
                            PartsBase dstParst = _dstPartsList[i];

                            PointD begin = ConvertToSpecifiedUnit(srcParst.Unit, _beginPoint);
                            PointD end = ConvertToSpecifiedUnit(srcParst.Unit, e.Location);

                            RectD boundsRect = srcParst.Bounds;
                            PointD center = boundsRect.Center;

                            // Angles are measured, in the part's unit, from its bounds centre to
                            // the press point and to the pointer; their difference is the sweep.
                            double staAng = EvvoDex.Core.Common.Angles.CalculateLineDegree(center, begin);//最初のコピー部品の中心点からクリック時の始点までの角度
                            double endAng = EvvoDex.Core.Common.Angles.CalculateLineDegree(center, end);//最初のコピー部品の中心点からドラッグ時の終点までの角度
                            double sabAng = endAng - staAng;//始点と終点の角度の差
                            // A part flipped on exactly one axis reverses the sweep; with both
                            // flip bits set, FlipType equals neither single value and the sweep is
                            // kept.
                            if (srcParst.FlipType == FlipType.FlipX ||
                                srcParst.FlipType == FlipType.FlipY)
                            {
                                sabAng = sabAng * -1;
                            }
                            // The sweep is added to the current angle, and the absolute value is
                            // snapped to 0, 90, 180 or 270 with boundaries at 45, 135, 225 and
                            // 315, keeping the sign. Example: 100 becomes 90, -100 becomes -90 and
                            // 330 becomes 0.
                            double angle = srcParst.RotationAngle + sabAng;//コピー部品そのものが傾いて描かれた時のために、角度の差を足す

                            bool isMinus = (angle < 0.0);

                            angle = Math.Abs(angle);

                            //回転中心から見て左上から右にマウスを動かすと回転してもらえないのを修正
                            if (45 <= angle && angle < 135)
                            {
                                angle = 90.0;
                            }
                            else if (135 <= angle && angle < 225)
                            {
                                angle = 180.0;
                            }
                            else if (225 <= angle && angle < 315)
                            {
                                angle = 270.0;
                            }
                            else
                            {
                                angle = 0.0;
                            }
                            if (isMinus)
                            {
                                angle *= -1.0;
                            }
                            // Live mode sets the clone's angle directly.
                            if (!UserSettings.Current.ViewFrameOnly)
                            {
                                dstParst.RotationAngle = angle;
                            }
                            else
                            {
                                if (!_startMoving)
                                {
                                    //一つ前の位置に枠を再現
                                    if (_dstPartsBounds.Count > 0)
                                    {
                                        RectD rect = dstParst.RenderBounds;

                                        // The old frame is erased only when the snapped angle
                                        // changed, since an unchanged angle leaves the frame as
                                        // drawn.
                                        if (dstParst.RotationAngle != angle)
                                        {
                                            Manager.DrawReversibleFrame(rect);
                                            _dstPartsBounds.Clear();
                                        }

                                    }
                                }

                                // A new frame is drawn and remembered only when the snapped angle
                                // changed.
                                bool rotated = (dstParst.RotationAngle != angle);
                                dstParst.RotationAngle = angle;
                                //現在サイズの大きな枠を点線を作成
                                RectD dstRect = dstParst.RenderBounds;
                                if (rotated)
                                {
                                    Manager.DrawReversibleFrame(dstRect);
                                    _dstPartsBounds.Add(dstParst.Bounds);
                                }
                            }
                        }
                        _startMoving = false;
                    }
                    break;
                case ToolAction.Resize:
                    {
                        // Resize updates only while the left button is held and a source selection
                        // exists.
                        if (_srcPartsList.Count <= 0 || e.Button != MouseButtons.Left)
                            break;
                        Manager.TrackMouseMove(e.Location);
                        RectangleF clientRect = Manager.GetClientRect(PageDrawing.MarginVisible);
                        if (clientRect.Left > e.Location.X
                        || e.Location.X > clientRect.Left + clientRect.Width
                        || clientRect.Top > e.Location.Y
                        || e.Location.Y > clientRect.Top + clientRect.Height)
                        {
                            // The handle cursor is saved before No is shown outside the client
                            // area, and it is restored when the pointer comes back.
                            if (ViewControl.Cursor != ToolCursors.No)
                            {
                                tempCursor = ViewControl.Cursor;
                                ViewControl.Cursor = ToolCursors.No;
                            }
                        }
                        else
                        {
                            if (tempCursor != null && ViewControl.Cursor == ToolCursors.No)
                            {
                                ViewControl.Cursor = tempCursor;
                            }
                        }
                        if (_dstPartsList.Count == 0)
                        {
                            try
                            {
                                _dstPartsList.CloneCopy(_srcPartsList);
                            }
                            catch
                            {
                                Cancel();
                                MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            if (UserSettings.Current.ViewFrameOnly)
                            {
                                _startMoving = true;
                                _dstPartsBounds.Clear();        //移動時の枠削除Clearはここでやる
                                foreach (PartsBase parts in _dstPartsList)
                                {
                                    _dstPartsBounds.Add(parts.Bounds);
                                    _dstPartsRenderBounds.Add(parts.RenderBounds);
                                    parts.Temporary = true;
                                }
                            }
                            Manager.UpdateToolPartsList(this, _dstPartsList);
                            if (UserSettings.Current.ViewFrameOnly)
                            {
                                Manager.CancelPartsChangedToolPartsList();
                                _reqAddPartsChangedToToolPartsList = true;
                            }
                        }
                        // Shift keeps the original aspect ratio for corner handles; ResizeParts
                        // also forces this for fitted fixed images.
                        bool isEqualRatio = (Control.ModifierKeys == Keys.Shift);
                        PartsBase tempParts = null;
                        // The grabbed handle is turned into a logical index once, and each part
                        // maps it back through its own handle table with GetPhysicalHandle.
                        int logicalHandle = _handle.GetLogicalHandle();
                        if (!UserSettings.Current.ViewFrameOnly)
                        {
                            Manager.BeginUpdateToolParts(this);
                        }
                        for (int i = 0; i < _srcPartsList.Count; i++)
                        {
                            PartsBase srcParst = _srcPartsList[i];
                            PartsBase dstParst = _dstPartsList[i];
                            // ハンドル操作が制限されている部品は対象外
                            if (AppShareCommand.IsExistHandleLimitter(dstParst))
                            {
                                // Parts with a handle limiter are skipped, and their clones keep
                                // their size.
                                continue;
                            }
                            HandleTypes physicalHandle = GetPhysicalHandle(srcParst, logicalHandle);
                            PointD begin = ConvertToSpecifiedUnit(srcParst.Unit, _beginPoint);
                            PointD end = ConvertToSpecifiedUnit(srcParst.Unit, e.Location);
                            // The screen-space offset is kept in tempOffset for snapping, while
                            // the inverse render matrix turns the drag into the part's own
                            // unrotated axes.
                            SizeD offset = PointD.Subtract(end, begin);

                            SizeD tempOffset = offset;
                            Matrix m = srcParst.RenderMatrix;
                            m.Invert();
                            offset = PointD.Subtract(m.Transform(end), m.Transform(begin));

                            try
                            {
                                // A throw-away copy of the current clone receives the resize and
                                // is disposed at the end of each iteration.
                                tempParts = dstParst.Clone();
                            }
                            catch
                            {
                                if (tempParts != null)
                                {
                                    tempParts.Dispose();
                                }
                                Cancel();
                                MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }

                            // ResizeParts returns the handle that is really moving. Dragging an
                            // edge past the opposite one swaps it, for example left becoming
                            // right.
                            HandleTypes resizedHandle = ResizeParts(srcParst, physicalHandle, isEqualRatio, offset, ref tempParts);

                            // リサイズ後のサイズを拡大時、
                            // 画面もしくは印刷物内に留まるように制御する
                            RectD dstRectD = tempParts.Bounds;
                            // As in Move, a part at 90 or 270 degrees has its drawn box made by
                            // swapping width and height about the centre.
                            if (tempParts.RotationAngle == 90 || tempParts.RotationAngle == 270)
                            {
                                dstRectD = new RectD(dstRectD.Center.X - dstRectD.Height / 2, dstRectD.Center.Y - dstRectD.Width / 2, dstRectD.Height, dstRectD.Width);
                            }
                            RectangleF dstRect = ConvertToOutputUnit(tempParts.Unit, dstRectD);
                            RectD rc = new RectD(dstRect.Left, dstRect.Top, dstRect.Width, dstRect.Height);
                            PointD pt = PointD.Empty;
                            // Chooses the snap axis: 1 uses Orientation.Horizontal, 2 uses
                            // Orientation.Vertical, and 3, for corner handles, uses both.
                            int pointNotFound = 0; // ０：上の処理がNGではない、１：横、２：縦、３：横・縦
                            // Picks the corner of the drawn box where the moving edge or corner
                            // now sits, accounting for rotation and flips. Example: BoundsLeft at
                            // 0 degrees uses TopLeft, or TopRight when FlipX is set.
                            switch (resizedHandle)
                            {
                                case HandleTypes.BoundsLeft:
                                    if (dstParst.RotationAngle == 0 || dstParst.RotationAngle == 180)
                                    {
                                        pointNotFound = 1;
                                        if (dstParst.RotationAngle == 0)
                                        {
                                            pt = rc.TopLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt = rc.TopRight;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.BottomRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt = rc.BottomLeft;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // At 90 or 270 degrees a left or right edge lies along the
                                        // other axis, so the other snap axis is used.
                                        pointNotFound = 2;
                                        if (dstParst.RotationAngle == 90)
                                        {
                                            pt = rc.TopRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt = rc.BottomRight;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.BottomLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt = rc.TopLeft;
                                            }
                                        }
                                    }
                                    break;
                                case HandleTypes.BoundsTop:
                                    if (dstParst.RotationAngle == 0 || dstParst.RotationAngle == 180)
                                    {
                                        pointNotFound = 2;
                                        if (dstParst.RotationAngle == 0)
                                        {
                                            pt = rc.TopLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt = rc.BottomLeft;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.BottomRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt = rc.TopRight;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        pointNotFound = 1;
                                        if (dstParst.RotationAngle == 90)
                                        {
                                            pt = rc.TopRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt = rc.TopLeft;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.BottomLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt = rc.BottomRight;
                                            }
                                        }
                                    }
                                    break;
                                case HandleTypes.BoundsRight:
                                    if (dstParst.RotationAngle == 0 || dstParst.RotationAngle == 180)
                                    {
                                        pointNotFound = 1;
                                        if (dstParst.RotationAngle == 0)
                                        {
                                            pt = rc.TopRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt = rc.TopLeft;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.BottomLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt = rc.BottomRight;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        pointNotFound = 2;
                                        if (dstParst.RotationAngle == 90)
                                        {
                                            pt = rc.BottomRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt = rc.TopRight;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.TopLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt = rc.BottomLeft;
                                            }
                                        }
                                    }
                                    break;
                                case HandleTypes.BoundsBottom:
                                    if (dstParst.RotationAngle == 0 || dstParst.RotationAngle == 180)
                                    {
                                        pointNotFound = 2;
                                        if (dstParst.RotationAngle == 0)
                                        {
                                            pt = rc.BottomLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt = rc.TopLeft;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.TopRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt = rc.BottomRight;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        pointNotFound = 1;
                                        if (dstParst.RotationAngle == 90)
                                        {
                                            pt = rc.TopLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt = rc.TopRight;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.BottomRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt = rc.BottomLeft;
                                            }
                                        }
                                    }
                                    break;
                                case HandleTypes.BoundsTopLeft:
                                    // Corner handles snap on both axes, and each flip bit replaces
                                    // the matching coordinate separately.
                                    pointNotFound = 3;
                                    if (dstParst.RotationAngle == 0 || dstParst.RotationAngle == 180)
                                    {
                                        if (dstParst.RotationAngle == 0)
                                        {
                                            pt = rc.TopLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Right;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Bottom;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.BottomRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Left;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Top;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (dstParst.RotationAngle == 90)
                                        {
                                            pt = rc.TopRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Left;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Bottom;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.BottomLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Right;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Top;
                                            }
                                        }
                                    }
                                    break;
                                case HandleTypes.BoundsTopRight:
                                    pointNotFound = 3;
                                    if (dstParst.RotationAngle == 0 || dstParst.RotationAngle == 180)
                                    {
                                        if (dstParst.RotationAngle == 0)
                                        {
                                            pt = rc.TopRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Left;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Bottom;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.BottomLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Right;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Top;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (dstParst.RotationAngle == 90)
                                        {
                                            pt = rc.BottomRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Left;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Top;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.TopLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Right;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Bottom;
                                            }
                                        }
                                    }
                                    break;
                                case HandleTypes.BoundsBottomLeft:
                                    pointNotFound = 3;
                                    if (dstParst.RotationAngle == 0 || dstParst.RotationAngle == 180)
                                    {
                                        if (dstParst.RotationAngle == 0)
                                        {
                                            pt = rc.BottomLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Right;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Top;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.TopRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Left;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Bottom;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (dstParst.RotationAngle == 90)
                                        {
                                            pt = rc.TopLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Right;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Bottom;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.BottomRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Left;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Top;
                                            }
                                        }
                                    }
                                    break;
                                case HandleTypes.BoundsBottomRight:
                                    pointNotFound = 3;
                                    if (dstParst.RotationAngle == 0 || dstParst.RotationAngle == 180)
                                    {
                                        if (dstParst.RotationAngle == 0)
                                        {
                                            pt = rc.BottomRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Left;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Top;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.TopLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Right;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Bottom;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (dstParst.RotationAngle == 90)
                                        {
                                            pt = rc.BottomLeft;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Right;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Top;
                                            }
                                        }
                                        else
                                        {
                                            pt = rc.TopRight;
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipX) > 0)
                                            {
                                                pt.X = rc.Left;
                                            }
                                            if (((int)dstParst.FlipType & (int)FlipType.FlipY) > 0)
                                            {
                                                pt.Y = rc.Bottom;
                                            }
                                        }
                                    }
                                    break;
                            }
                            // snaped records whether any snap correction was added to tempOffset.
                            bool snaped = false; // グリッド補正の実施フラグ
                            SizeD delOffset = SizeD.Empty;
                            PointD[] points = new PointD[] { pt };
                            if (pointNotFound == 1)
                            {
                                if (Manager.FindNearestPos(points, Orientation.Horizontal, out delOffset))
                                {
                                    tempOffset += delOffset;
                                    snaped = true;
                                }
                            }
                            else if (pointNotFound == 2)
                            {
                                if (Manager.FindNearestPos(points, Orientation.Vertical, out delOffset))
                                {
                                    tempOffset += delOffset;
                                    snaped = true;
                                }
                            }
                            else if (pointNotFound == 3)
                            {
                                if (Manager.FindNearestPos(points, Orientation.Horizontal, out delOffset))
                                {
                                    tempOffset += delOffset;
                                    snaped = true;
                                }
                                if (Manager.FindNearestPos(points, Orientation.Vertical, out delOffset))
                                {
                                    tempOffset += delOffset;
                                    snaped = true;
                                }
                            }

                            if (snaped)
                            {
                                // A snap changes the screen-space offset. That offset is mapped
                                // into part space and applied again to a fresh clone, because the
                                // first resize was based on the unsnapped offset.
                                Matrix a = srcParst.RenderMatrix;
                                a.Invert();
                                tempOffset = a.Transform(tempOffset);

                                //元方向から得た座標にグリッド補正を行ったら作業用部品の生成は必須
                                tempParts.Dispose();
                                tempParts = dstParst.Clone();

                                ResizeParts(srcParst, physicalHandle, isEqualRatio, tempOffset, ref tempParts);
                            }

                            // TypeAlign and TableAtl parts resize themselves from the source, the
                            // computed bounds or work clone, and the modifier keys, in both
                            // display modes.
                            if (dstParst is TypeAlign)
                            {
                                TypeAlign dstAlign = (TypeAlign)(object)dstParst;
                                ((TypeAlignBase)dstAlign).Resize((uint)resizedHandle, srcParst, tempParts.Bounds, (int)Control.ModifierKeys);
                            }
                            else if (dstParst is TableAtl)
                            {
                                TableAtl dstAlign = (TableAtl)(object)dstParst;
                                dstAlign.Resize((uint)resizedHandle, srcParst, tempParts, (int)Control.ModifierKeys);
                            }
                            else if (!UserSettings.Current.ViewFrameOnly)
                            {
                                // Live mode copies the computed bounds to the clone.
                                dstParst.Bounds = tempParts.Bounds;
                            }
                            // 再印字設定を使用すると、メモリ不足になる。
                            else
                            {
                                // Frame-only mode erases the previous frame for this index unless
                                // this is the first update, draws the new one, and stores both
                                // boxes for the commit.
                                if (!_startMoving)
                                {
                                    if (_dstPartsBounds.Count > 0)
                                    {
                                        RectD rect = _dstPartsRenderBounds[i];
                                        Manager.DrawReversibleFrame(rect);
                                    }
                                }
                                RectD drawPartsRect = tempParts.Bounds;
                                RectD drawPartsRect2 = tempParts.RenderBounds;
                                Manager.DrawReversibleFrame(drawPartsRect2);
                                if (_dstPartsBounds.Count == 0)
                                {
                                    _dstPartsBounds.Add(drawPartsRect);
                                    _dstPartsRenderBounds.Add(drawPartsRect2);
                                }
                                else
                                {
                                    _dstPartsBounds.RemoveAt(i);
                                    _dstPartsBounds.Insert(i, drawPartsRect);
                                    _dstPartsRenderBounds.RemoveAt(i);
                                    _dstPartsRenderBounds.Insert(i, drawPartsRect2);
                                }
                            }

                            // The work clone is disposed on each iteration; only its bounds were
                            // used.
                            tempParts.Dispose();
                        }
                        _startMoving = false;
                        if (UserSettings.Current.ViewFrameOnly)
                        {
                            break;
                        }
                        Manager.EndUpdateToolParts(this, false);
                    }
                    break;
                case ToolAction.MovePoints:
                    {
                        // Point editing updates only while the left button is held and a source
                        // selection exists.
                        if (_srcPartsList.Count <= 0 || e.Button != MouseButtons.Left)
                            break;
                        Manager.TrackMouseMove(e.Location);
                        RectangleF clientRect = Manager.GetClientRect(PageDrawing.MarginVisible);
                        if (clientRect.Left > e.Location.X
                        || e.Location.X > clientRect.Left + clientRect.Width
                        || clientRect.Top > e.Location.Y
                        || e.Location.Y > clientRect.Top + clientRect.Height)
                        {
                            ViewControl.Cursor = ToolCursors.No;
                        }
                        else
                        {
                            ViewControl.Cursor = ToolCursors.Move;
                        }
                        if (_dstPartsList.Count == 0)
                        {
                            try
                            {
                                _dstPartsList.CloneCopy(_srcPartsList);
                            }
                            catch
                            {
                                Cancel();
                                MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            foreach (PartsBase parts in _dstPartsList)
                            {
                                PointBase figure = parts as PointBase;
                                if (figure != null)
                                {
                                    // ターゲット部品からクリックしたポイント位置(_pointsIndex[index])を直接参照するようにしている

                                    // 古いマトリクスで行列演算されると
                                    // ポイント位置が一致しないので、リセット
                                    figure.ResetMatrix();
                                }
                            }
                            // The clones, with their matrices reset, are registered with the
                            // manager for display.
                            Manager.UpdateToolPartsList(this, _dstPartsList);
                        }
                        for (int i = 0; i < _srcPartsList.Count; i++)
                        {
                            PartsBase srcParst = _srcPartsList[i];
                            PartsBase dstParst = _dstPartsList[i];

                            // Both ends of the drag are converted into the part's unit; the
                            // branches below may replace them.
                            PointD begin = ConvertToSpecifiedUnit(srcParst.Unit, _beginPoint);
                            PointD end = ConvertToSpecifiedUnit(srcParst.Unit, e.Location);
                            bool shiftKeyPush = false;
                            if (_handle.Type == HandleTypes.LinePoint)
                            {
                                // 直線を移動
                                PointBase figure = srcParst as PointBase;
                                // For a line point, begin becomes the stored point, and the other
                                // endpoint (index 1 or 0) is the anchor that Shift uses to make
                                // the line horizontal or vertical.
                                begin = figure.Points[_pointsIndex];
                                // 操作対象の点の相方を取得
                                PointD basePoint = figure.Points[_pointsIndex == 0 ? 1 : 0];

                                // 移動先（マウスポインタ）の調整
                                end = GetAdjustPoint(basePoint, end);

                                // Shiftキーの押下チェック
                                shiftKeyPush = (Control.ModifierKeys == Keys.Shift);
                            }

                            // 両端の矢印の位置を調整
                            if (_handle.Type != HandleTypes.Radius
                                && _handle.Type != HandleTypes.ArcPoint 
                                && shiftKeyPush == false
                                && _pointsIndex >= 0)
                            {
                                // 元の座標位置へ戻す
                                PointBase figure = srcParst as PointBase;
                                // Except for radius and arc handles, Shift-constrained lines and a
                                // missing vertex, the drag runs from the vertex's drawn position
                                // to the snapped pointer, so the vertex lands on snap positions.
                                PointD pointRetransform = figure.Points[_pointsIndex];
                                begin = figure.RenderMatrix.Transform(pointRetransform);
                                PointF pointf = e.Location;
                                Manager.SnapPoint(ref pointf);
                                end = ConvertToSpecifiedUnit(srcParst.Unit, pointf);

                            }

                            SizeD offset = PointD.Subtract(end, begin);

                            Matrix m = srcParst.RenderMatrix;
                            m.Invert();
                            // The offset is taken in the part's unrotated space by applying the
                            // inverse render matrix to both ends; the value computed just before
                            // is overwritten.
                            offset = PointD.Subtract(m.Transform(end), m.Transform(begin));
                            switch (_handle.Type)
                            {
                                case HandleTypes.LinePoint:
                                case HandleTypes.PolylinePoint:
                                    {
                                        if (_pointsIndex >= 0)
                                        {
                                            PointBase srcFigure = srcParst as PointBase;
                                            PointBase dstFigure = dstParst as PointBase;
                                            if (srcFigure != null && dstFigure != null)
                                            {
                                                // The local offset is added to the stored vertex,
                                                // and the result is transformed by the source's
                                                // render matrix, because the clone's matrix was
                                                // reset when it was made.
                                                PointD pt = srcFigure.Points[_pointsIndex];
                                                pt = PointD.Add(pt, offset);
                                                // 線を斜めに動かしたい
                                                pt = srcFigure.RenderMatrix.Transform(pt);
                                                dstFigure.Points[_pointsIndex] = pt;
                                                // Moving the first vertex of a closed figure also
                                                // moves its duplicate at the last index.
                                                if (_pointsIndex == 0 && srcFigure.Closed)
                                                {
                                                    dstFigure.Points[dstFigure.Points.LastIndex] = pt;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case HandleTypes.Radius:
                                    {
                                        EvvoDex.Core.Parts.Figures.Rectangle srcRectangle = srcParst as EvvoDex.Core.Parts.Figures.Rectangle;
                                        EvvoDex.Core.Parts.Figures.Rectangle dstRectangle = dstParst as EvvoDex.Core.Parts.Figures.Rectangle;
                                        if (srcRectangle != null && dstRectangle != null)
                                        {
                                            // Without Shift the offset is added to both radii.
                                            // With Shift they become equal: the smaller radius,
                                            // capped at half the shorter side. Example: radii
                                            // (4,6) plus (1,1) give (5,7) and so 5; an 8 by 20
                                            // rectangle caps this at 4, giving (4,4).
                                            SizeD radisSize = srcRectangle.RadiusSize;
                                            if (Control.ModifierKeys != Keys.Shift)
                                            {
                                                dstRectangle.RadiusSize = SizeD.Add(radisSize, offset);
                                            }
                                            else
                                            {
                                                radisSize = SizeD.Add(radisSize, offset);

                                                double sameRadisSize = Math.Min(radisSize.Width, radisSize.Height);
                                                double borderMax = Math.Min(srcRectangle.Bounds.Width, srcRectangle.Bounds.Height) / 2;
                                                sameRadisSize = Math.Min(sameRadisSize, borderMax);
                                                dstRectangle.RadiusSize = new SizeD(sameRadisSize, sameRadisSize);
                                            }
                                        }
                                    }
                                    break;
                                case HandleTypes.ArcPoint:
                                    {
                                        EvvoDex.Core.Parts.Figures.Arc srcArc = srcParst as EvvoDex.Core.Parts.Figures.Arc;
                                        EvvoDex.Core.Parts.Figures.Arc dstArc = dstParst as EvvoDex.Core.Parts.Figures.Arc;
                                        if (srcArc != null && dstArc != null)
                                        {
                                            // The handle box decides which arc end moves. The
                                            // start point is tested first, in drawn coordinates,
                                            // and only the matching end is shifted.
                                            Matrix matrix = srcArc.RenderMatrix;
                                            PointD start = srcArc.StartPoint;
                                            PointD end2 = srcArc.EndPoint;

                                            if (_handle.Bounds.Contains(matrix.Transform(start)))
                                            {
                                                dstArc.StartPoint = PointD.Add(start, offset);
                                            }
                                            else if (_handle.Bounds.Contains(matrix.Transform(end2)))
                                            {
                                                dstArc.EndPoint = PointD.Add(end2, offset);
                                            }

                                        }
                                    }
                                    break;
                                case HandleTypes.BezierAnchor:
                                case HandleTypes.BezierControl1:
                                case HandleTypes.BezierControl2:
                                    {
                                        if (_pointsIndex >= 0)
                                        {
                                            PointBase srcFigure = srcParst as PointBase;
                                            PointBase dstFigure = dstParst as PointBase;
                                            if (srcFigure != null && dstFigure != null)
                                            {
                                                // Bezier anchors and control points move in the same
                                                // way as polyline vertices.
                                                PointD pt = srcFigure.Points[_pointsIndex];
                                                pt = PointD.Add(pt, offset);
                                                pt = srcFigure.RenderMatrix.Transform(pt);
                                                dstFigure.Points[_pointsIndex] = pt;
                                                if (_pointsIndex == 0 && srcFigure.Closed)
                                                {
                                                    dstFigure.Points[dstFigure.Points.LastIndex] = pt;
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    break;
                case ToolAction.LineMove:
                    {
                        // Table line moves update only while the left button is held and a source
                        // selection exists.
                        if (_srcPartsList.Count <= 0 || e.Button != MouseButtons.Left)
                            break;
                        Manager.TrackMouseMove(e.Location);
                        RectangleF clientRect = Manager.GetClientRect(PageDrawing.MarginVisible);
                        if (clientRect.Left > e.Location.X
                        || e.Location.X > clientRect.Left + clientRect.Width
                        || clientRect.Top > e.Location.Y
                        || e.Location.Y > clientRect.Top + clientRect.Height)
                        {
                            ViewControl.Cursor = ToolCursors.No;
                        }
                        else
                        {
                            // The cursor is set only from the first table. A vertical line (1)
                            // gets MoveH at 0 or 180 degrees, and a horizontal line (2) gets MoveH
                            // at 90 or 270.
                            PartsBase firstParts = _srcPartsList[0];
                            if (_lineType == 1)
                            {
                                if (firstParts.RotationAngle == 0 || firstParts.RotationAngle == 180)
                                {
                                    ViewControl.Cursor = ToolCursors.MoveH;
                                }
                            }
                            else if (_lineType == 2)
                            {
                                if (firstParts.RotationAngle == 90 || firstParts.RotationAngle == 270)
                                {
                                    ViewControl.Cursor = ToolCursors.MoveH;
                                }
                            }
                        }
                        if (_dstPartsList.Count == 0)
                        {
                            try
                            {
                                _dstPartsList.CloneCopy(_srcPartsList);
                            }
                            catch
                            {
                                Cancel();
                                MessageBox.Show("メモリ不足のため、編集操作ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            Manager.UpdateToolPartsList(this, _dstPartsList);
                        }
                        PointD begin = new PointD(_beginPoint.X, _beginPoint.Y);
                        PointD end = new PointD(e.Location.X, e.Location.Y);
                        // The offset is measured from the press point and converted into the
                        // table's unit below.
                        SizeD offset = PointD.Subtract(end, begin);
                        SizeF offsetSizeF = new SizeF((float)offset.Width, (float)offset.Height);
                        PartsBase srcParst = _srcPartsList[0];
                        PartsBase dstParst = _dstPartsList[0];
                        SizeD offsetSize = ConvertToSpecifiedUnit(srcParst.Unit, offsetSizeF);

                        // Each update moves the line on a fresh clone of the source table and
                        // copies only the affected line list into the display clone, so offsets
                        // never build up.
                        TableAtl table = (TableAtl)(object)_srcPartsList[0].Clone();
                        table.MoveLine(_lineType, _lineIndex, offsetSize);
                        TableAtl newTable = (TableAtl)(object)dstParst;
                        // Kind 2 moves horizontal lines, so HorzLineInfos is copied; kind 1 copies
                        // VertLineInfos.
                        if (_lineType == 2)
                        {
                            newTable.HorzLineInfos = table.HorzLineInfos;
                        }
                        else
                        {
                            newTable.VertLineInfos = table.VertLineInfos;
                        }
                        table.Dispose();
                    }
                    break;
                default:
                    // Unknown states throw. The area and guide states listed after it are handled
                    // by the drag events instead.
                    throw new NotSupportedException();
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    break;
            }
        }

        /// <summary>
        /// Imageか否かの判定 true = image
        /// </summary>
        /// <returns></returns>
        private bool CheckImagFrameMode(PartsBase parts)
        {
            // True only for a data frame whose internal part is a fixed image with a non-zero
            // source size and a fit mode other than off. ResizeParts then keeps the aspect ratio
            // whatever the Shift key does.
            bool rtn = false;

            if (parts is DataFrame)
            {
                DataFrame df = parts as DataFrame;
                if (df.InternalParts is FieldImage)
                {
                    FieldImage fi = df.InternalParts as FieldImage;

                    if (fi.DataType == DataTypes.Fix && fi.Source.Width != 0 && fi.Source.Height != 0 && fi.FitFrame != FitFrameMode.off)
                    {
                        rtn = true;
                    }
                }
            }
            return rtn;
        }
        #endregion

        #region MouseUp（マウスアップ）
        /// <summary>
        /// 動作を終了する際に実行するメソッドです。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトを指定します。</param>
        /// <param name="e">イベント情報が格納された PointFEventArgs オブジェクトを指定します。</param>
        /// <remarks>
        /// <para>本コントロールの MouseUp イベントから呼ばれます。</para>
        /// </remarks>
        public override void MouseUp(object sender, MousePointFEventArgs e)
        {

            // Commits the clone state of the running action to the source parts and then cancels;
            // each commit branch jumps to the None case, which clears rightClick.
            var list = Manager.PartsList;
            switch (_toolAction)
            {
                case ToolAction.Move:
                    {
                        // Another button released during a left drag skips the commit and keeps
                        // the action running; only rightClick is cleared.
                        if (e.Button != MouseButtons.Left && !rightClick)
                            goto case ToolAction.None;
                        // A release with the No cursor, outside the client area, discards the
                        // move.
                        if (ViewControl.Cursor != ToolCursors.No)
                        {
                            // Clones exist only after real motion, so a click without dragging
                            // commits nothing here.
                            if (_srcPartsList.Count > 0 && _dstPartsList.Count > 0)
                            {
                                bool copyMode = (Control.ModifierKeys == Keys.Control);
                                // A drop with Control copies, so the collection and selection
                                // brackets are opened; a plain move needs only the parts bracket.
                                if (copyMode)
                                {
                                    list.BeginUpdateCollection();
                                    list.BeginUpdatePartsSelected();
                                }
                                else
                                {
                                    list.BeginUpdateParts();
                                }
                                bool outOfMemory = false;
                                for (int i = 0; i < _srcPartsList.Count; i++)
                                {
                                    PartsBase srcParst = _srcPartsList[i];
                                    PartsBase dstParst = _dstPartsList[i];
                                    if (copyMode)
                                    {
                                        // Locked sources are skipped. In copy mode each source is
                                        // deselected and a clone of its display copy is added; in
                                        // frame-only mode that clone is moved to the recorded
                                        // frame and made permanent.
                                        if (srcParst.Editable)
                                        {
                                            srcParst.Selected = false;
                                            PartsBase tempParts = null;
                                            try
                                            {
                                                tempParts = dstParst.Clone();
                                                if (UserSettings.Current.ViewFrameOnly)
                                                {
                                                    tempParts.Location = _dstPartsBounds[i].Location;
                                                    tempParts.Temporary = false;
                                                }
                                                tempParts.ReGroupID = 0; // コピー＆ペースト時に再グルーピングID解除
                                                Manager.AddParts(this, tempParts);
                                            }
                                            catch
                                            {
                                                // A failed clone is recorded and the loop continues
                                                // with the remaining parts; one message is shown
                                                // afterwards.
                                                outOfMemory = true;
                                                if (tempParts != null)
                                                {
                                                    tempParts.Dispose();
                                                }
                                            }
                                        }
                                    }
                                    else if (srcParst.Editable)
                                    {
                                        // A plain move takes the clone's location in live mode and
                                        // the recorded frame's location in frame-only mode,
                                        // falling back to the clone when no frame was stored.
                                        if (!UserSettings.Current.ViewFrameOnly)
                                        {
                                            srcParst.Location = dstParst.Location;
                                        }
                                        else if (_dstPartsBounds.Count > 0)
                                        {
                                            srcParst.Location = _dstPartsBounds[i].Location;
                                        }
                                        else
                                        {
                                            srcParst.Location = dstParst.Location;
                                        }
                                    }
                                }
                                if (outOfMemory)
                                {
                                    MessageBox.Show("メモリ不足のため、複製できない部品がありました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                // Closes whichever brackets were opened above.
                                if (copyMode && ViewControl.Cursor != ToolCursors.No)
                                {
                                    list.EndUpdatePartsSelected();
                                    list.EndUpdateCollection(false);
                                }
                                else
                                {
                                    list.EndUpdateParts(false);
                                }
                            }
                            // 1部品の枠線付近をクリックして移動操作をキャンセル→表枠の文字を選択状態にする
                            else if (
                                !rightClick 
                                && !_soonSelected 
                                && _srcPartsList.Count == 1 
                                && _dstPartsList.Count == 0 
                                )
                            {
                                // Reached for a single selected part pressed without motion and
                                // not with the right button; a single click inside a table then
                                // selects the cell under the pointer.
                                PartsBase parts = _srcPartsList[0];
                                if ((e.Clicks == 1) && IsContains(parts, e.Location) && parts is TableAtl)
                                {
                                    //このpointの値は回転済み座標上のポインタを指定している
                                    PointD point = ConvertToSpecifiedUnit(parts.Unit, e.Location);
                                    //回転値を想定して元の座標位置へ移動させる
                                    Matrix m = parts.RenderMatrix;
                                    // The inverse render matrix maps the pointer back into the
                                    // table's unrotated space before the cell is selected.
                                    m.Invert();
                                    // セル選択
                                    TableAtl tableNow = parts as TableAtl;
                                    tableNow.SelectCell(m.Transform(point), 0 /* rotationAngle */);
                                }
                            }
                        }
                        // The flag is reset before Cancel, so no suppression reaches the next
                        // press.
                        _soonSelected = false;
                        Cancel();
                        goto case ToolAction.None;
                    }
                case ToolAction.Rotate:
                    {
                        if (e.Button != MouseButtons.Left && !rightClick)
                            goto case ToolAction.None;
                        // Copies the snapped angle from each clone to its source.
                        if (_srcPartsList.Count > 0 && _dstPartsList.Count > 0)
                        {
                            list.BeginUpdateParts();
                            for (int i = 0; i < _srcPartsList.Count; i++)
                            {
                                PartsBase srcParst = _srcPartsList[i];
                                PartsBase dstParst = _dstPartsList[i];

                                srcParst.RotationAngle = dstParst.RotationAngle;
                            }
                            list.EndUpdateParts(false);
                        }
                        Cancel();
                        goto case ToolAction.None;
                    }
                case ToolAction.Resize:
                    {
                        if (e.Button != MouseButtons.Left && !rightClick)
                            goto case ToolAction.None;
                        if (_srcPartsList.Count > 0 && _dstPartsList.Count > 0)
                        {
                            list.BeginUpdateParts();
                            for (int i = 0; i < _srcPartsList.Count; i++)
                            {
                                PartsBase srcParst = _srcPartsList[i];
                                PartsBase dstParst = _dstPartsList[i];

                                // TypeAlign and TableAtl parts take over their clones' changes
                                // through Resized.
                                if (srcParst is TypeAlign)
                                {
                                    TypeAlign srcAlign = (TypeAlign)(object)srcParst;
                                    TypeAlign dstAlign = (TypeAlign)(object)dstParst;

                                    srcAlign.Resized(dstAlign);
                                }
                                else if (srcParst is TableAtl)
                                {
                                    TableAtl srcAlign = (TableAtl)(object)srcParst;
                                    TableAtl dstAlign = (TableAtl)(object)dstParst;

                                    srcAlign.Resized(dstAlign);
                                }

                                else if (!UserSettings.Current.ViewFrameOnly)
                                {
                                    srcParst.Bounds = dstParst.Bounds;
                                }
                                else if (_dstPartsBounds.Count > 0 && ViewControl.Cursor != ToolCursors.No)
                                {
                                    // Frame-only mode commits the recorded frame unless the
                                    // pointer was released outside the client area. In that case
                                    // the clone bounds, untouched in this mode, are copied back,
                                    // which leaves the part as it was.
                                    srcParst.Bounds = _dstPartsBounds[i];
                                }
                                else
                                {
                                    srcParst.Bounds = dstParst.Bounds;
                                }

                            }
                            list.EndUpdateParts(false);
                        }
                        Cancel();
                        goto case ToolAction.None;
                    }
                case ToolAction.MovePoints:
                    {
                        if (e.Button != MouseButtons.Left && !rightClick)
                            goto case ToolAction.None;
                        if (_srcPartsList.Count > 0 && _dstPartsList.Count > 0)
                        {
                            list.BeginUpdateParts();
                            for (int i = 0; i < _srcPartsList.Count; i++)
                            {
                                PartsBase srcParst = _srcPartsList[i];
                                PartsBase dstParst = _dstPartsList[i];
                                // A release with the No cursor discards the point edit.
                                if (ViewControl.Cursor != ToolCursors.No)
                                {
                                    switch (_handle.Type)
                                    {
                                        case HandleTypes.LinePoint:
                                        case HandleTypes.PolylinePoint:
                                        case HandleTypes.BezierAnchor:
                                        case HandleTypes.BezierControl1:
                                        case HandleTypes.BezierControl2:
                                            {
                                                PointBase srcFigure = srcParst as PointBase;
                                                PointBase dstFigure = dstParst as PointBase;
                                                if (srcFigure != null && dstFigure != null)
                                                {
                                                    // The matrix is reset before the vertex is written
                                                    // and again after it, mirroring the reset applied to
                                                    // the clone in MouseMove; BeginUpdate and
                                                    // EndUpdate(false) bracket the change.
                                                    srcFigure.BeginUpdate();
                                                    srcFigure.ResetMatrix();
                                                    srcFigure.Points[_pointsIndex] = dstFigure.Points[_pointsIndex];
                                                    if (_pointsIndex == 0 && srcFigure.Closed)
                                                    {
                                                        srcFigure.Points[srcFigure.Points.LastIndex] = dstFigure.Points[dstFigure.Points.LastIndex];
                                                    }
                                                    srcFigure.ResetMatrix();
                                                    srcFigure.EndUpdate(false);
                                                }
                                            }
                                            break;
                                        case HandleTypes.Radius:
                                            {
                                                EvvoDex.Core.Parts.Figures.Rectangle srcRectangle = srcParst as EvvoDex.Core.Parts.Figures.Rectangle;
                                                EvvoDex.Core.Parts.Figures.Rectangle dstRectangle = dstParst as EvvoDex.Core.Parts.Figures.Rectangle;
                                                if (srcRectangle != null && dstRectangle != null)
                                                {
                                                    srcRectangle.RadiusSize = dstRectangle.RadiusSize;
                                                }
                                            }
                                            break;
                                        case HandleTypes.ArcPoint:
                                            {
                                                EvvoDex.Core.Parts.Figures.Arc srcArc = srcParst as EvvoDex.Core.Parts.Figures.Arc;
                                                EvvoDex.Core.Parts.Figures.Arc dstArc = dstParst as EvvoDex.Core.Parts.Figures.Arc;
                                                if (srcArc != null && dstArc != null)
                                                {
                                                    // The changed end is found by comparing points, and
                                                    // only that end's angle is copied.
                                                    if (dstArc.StartPoint != srcArc.StartPoint)
                                                    {
                                                        srcArc.StartAngle = dstArc.StartAngle;
                                                    }
                                                    else if (dstArc.EndPoint != srcArc.EndPoint)
                                                    {
                                                        srcArc.EndAngle = dstArc.EndAngle;
                                                    }
                                                }
                                            }
                                            break;

                                    }
                                }
                            }
                            list.EndUpdateParts(false);
                        }
                        Cancel();
                        goto case ToolAction.None;
                    }

                case ToolAction.LineMove:
                    {
                        if (e.Button != MouseButtons.Left && !rightClick)
                            goto case ToolAction.None;
                        // A table line move is committed only when the button is released inside
                        // the client area.
                        if (ViewControl.Cursor != ToolCursors.No)
                        {
                            if (_srcPartsList.Count > 0 && _dstPartsList.Count > 0)
                            {
                                list.BeginUpdateParts();
                                PartsBase srcParst = _srcPartsList[0];
                                PartsBase dstParst = _dstPartsList[0];
                                TableAtl table = (TableAtl)(object)srcParst;
                                // The table takes the new line position from the display clone.
                                table.UpdateLinePosition(dstParst, _lineType, _lineIndex);
                                list.EndUpdateParts(false);
                            }
                        }
                        Cancel();
                        goto case ToolAction.None;
                    }
                default:
                    throw new NotSupportedException();
                case ToolAction.None:
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    // Reached directly or through goto; clearing rightClick here closes out every
                    // press.
                    rightClick = false;
                    break;
            }
        }
        #endregion

        #region サイズを丸める処理
        /// <summary>
        /// 同倍率で縮小する際、サイズを丸めます。
        /// </summary>
        /// <param name="isEqualRatio">等倍フラグ</param>
        /// <param name="bounds">とりあえず縮小したサイズ</param>
        /// <param name="size">最大・最小サイズ調整後サイズ</param>
        /// <returns>丸められたサイズ</returns>
        private SizeD GetEqualRatioSize(bool isEqualRatio, RectD bounds, SizeD size)
        {
            // With equal ratio on, the original bounds are scaled by the smaller of the two
            // new/old ratios, so the result fits inside the dragged size. Example: original 40 by
            // 20 and dragged 30 by 18 give ratios 0.75 and 0.9, so 30 by 15.
            SizeD returnSize = size;

            // 等倍フラグが立っている場合(シフトが押されている)
            if (isEqualRatio)
            {
                // 幅高さ両方とも０でない場合
                if (bounds.Width != 0 && bounds.Height != 0)
                {
                    // サイズの縦横比を計算
                    double xRatio = size.Width / bounds.Width;
                    double yRatio = size.Height / bounds.Height;

                    // まだ拡大縮小中のサイズと変形前サイズの比較
                    // どちらか小さいスケールを適用
                    double ratio = (xRatio <= yRatio) ? xRatio : yRatio;

                    // サイズを決定
                    returnSize = new SizeD(bounds.Width * ratio, bounds.Height * ratio);
                }
                // 幅高さが両方とも０の時
                else if (bounds.Width == 0 && bounds.Height == 0)
                {
                    // 自分で大きさをきめて０じゃなくしちゃう
                    double minimum = (size.Width <= size.Height) ? size.Width : size.Height;

                    // With both original sides zero there is no ratio, so a square of the smaller
                    // dragged side is used.
                    returnSize = new SizeD(minimum, minimum);
                }
                // どちらか一方だけが０
                else
                {
                    // 幅高さのどちらか一方が０の場合は入れ替わるような丸めはしない
                    if (bounds.Width == 0)
                    {
                        // With one original side zero, that side stays zero and the other keeps
                        // its dragged value.
                        returnSize.Width = 0;
                    }
                    else
                    {
                        returnSize.Height = 0;
                    }
                }
            }
            return returnSize;
        }
        #endregion

        #region ハンドル方向に対してリサイズして元のサイズと比較して大きさを返す処理
        /// <summary>
        /// パーツの大きさを変更してSizeを返します。
        /// </summary>
        /// <param name="tmpParts">計算用の部品</param>
        /// <returns>動いた分のハンドル位置</returns>
        /// <remarks>
        /// このメソッドはパーツのサイズ変更時に呼ばれます。
        /// </remarks>
        private HandleTypes ResizeParts(PartsBase srcParts, HandleTypes srcHType, bool isEqualRatio, SizeD offset, ref PartsBase tmpParts)
        {
            // Computes new bounds for tmpParts from the source bounds and a part-space offset for
            // the given handle, and caps the size. It then shifts the result so the opposite edge
            // or corner stays at the same drawn position under rotation. It returns the handle
            // that ends up moving.
            HandleTypes handle = srcHType;
            //フレームにビットマップを取り込み、コード枠からはみ出して印刷した後、そのコード枠の右下を
            //拡大すると、印刷できなくなる不具合を修正 
            if (CheckImagFrameMode(srcParts))
            {
                // Fitted fixed images keep their aspect ratio regardless of the caller's flag.
                isEqualRatio = true;
            }
            PointD loc;
            PointD moved;

            RectD src = srcParts.Bounds;
            PointD point = src.Location;
            SizeD size = src.Size;
            HandleTypes hndle = srcHType;
            switch (hndle)
            {
                case HandleTypes.BoundsLeft:
                    // Left edge: moving it right by the offset shrinks the width. Example: x 10
                    // and width 40 with offset 5 give x 15 and width 35.
                    point.X += offset.Width;

                    // 移動先がくるっていないか
                    // 移動先X座標 > Right
                    if (point.X > src.Right)
                    {
                        // Past the right edge the box flips. An offset of 50 puts x at 60, so the
                        // width becomes 10, x becomes the old right edge 50, and the handle
                        // becomes BoundsRight.
                        size.Width = point.X - src.Right;
                        point.X = src.Right;

                        handle = HandleTypes.BoundsRight;
                    }
                    else
                    {
                        // 始点の辺が移動する分を引いた辺がサイズ
                        size.Width -= offset.Width;
                    }

                    // The cap applies before the bounds are set, limiting the size that dragging
                    // can reach.
                    PartsSizeCheck((int)ViewInclination.X, ref size);

                    tmpParts.Bounds = new RectD(point, size);

                    // 座標移動量計算
                    loc = srcParts.RenderMatrix.Transform(src.TopRight);

                    // loc is the drawn position of the anchor corner before the change, and moved
                    // is the drawn position of the same physical corner afterwards, which is the
                    // new left corner when the box flipped.
                    if (point.X == src.Right)
                    {
                        moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                    }
                    else
                    {
                        moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                    }

                    // Rotation makes a plain bounds change move the anchor on screen; shifting
                    // Location by the difference puts it back.
                    tmpParts.Location += PointD.Subtract(loc, moved);

                    break;
                case HandleTypes.BoundsTop:
                    {
                        // Top edge: the same scheme as the left edge on the vertical axis, with
                        // the bottom side as the anchor.
                        point.Y += offset.Height;

                        // 移動先がくるっていないか
                        // 移動先Y座標 > Bottom
                        if (point.Y > src.Bottom)
                        {
                            size.Height = point.Y - src.Bottom;
                            point.Y = src.Bottom;

                            handle = HandleTypes.BoundsBottom;
                        }
                        else
                        {
                            // 始点の辺が移動する分を引いた辺がサイズ
                            size.Height -= offset.Height;
                        }

                        PartsSizeCheck((int)ViewInclination.Y, ref size);

                        tmpParts.Bounds = new RectD(point, size);

                        // 座標移動量計算
                        loc = srcParts.RenderMatrix.Transform(src.BottomRight);

                        if (point.Y == src.Bottom)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                        }
                        else
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                        }

                        tmpParts.Location += PointD.Subtract(loc, moved);

                        break;
                    }
                case HandleTypes.BoundsRight:
                    {
                        // 移動後のサイズを計算（幅）
                        size.Width += offset.Width;
                        // Right edge: a negative width means the edge passed the left one, so the
                        // box moves left by the overshoot. Example: x 10 and width 40 with offset
                        // -50 give width -10, so x 0, width 10 and handle BoundsLeft.
                        if (size.Width < 0)
                        {
                            point.X += size.Width;
                            size.Width = Math.Abs(size.Width);

                            handle = HandleTypes.BoundsLeft;
                        }

                        PartsSizeCheck((int)ViewInclination.X, ref size);

                        tmpParts.Bounds = new RectD(point, size);

                        // 座標移動量計算
                        loc = srcParts.RenderMatrix.Transform(src.BottomLeft);

                        // When the box flipped to the left, the anchor is matched by the new right
                        // corner.
                        if (point.X < src.Left)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                        }
                        else
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                        }

                        tmpParts.Location += PointD.Subtract(loc, moved);


                        break;
                    }
                case HandleTypes.BoundsBottom:
                    {
                        // Bottom edge: the mirror of the right edge on the vertical axis, with the
                        // top side as the anchor.
                        size.Height += offset.Height;
                        if (size.Height < 0)
                        {
                            point.Y += size.Height;
                            size.Height = Math.Abs(size.Height);

                            handle = HandleTypes.BoundsTop;
                        }

                        PartsSizeCheck((int)ViewInclination.Y, ref size);

                        tmpParts.Bounds = new RectD(point, size);

                        // 座標移動量計算
                        loc = srcParts.RenderMatrix.Transform(src.TopLeft);

                        if (point.Y < src.Top)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                        }
                        else
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                        }

                        tmpParts.Location += PointD.Subtract(loc, moved);

                        break;
                    }
                case HandleTypes.BoundsTopLeft:
                    {
                        // Top-left corner applies the left-edge rule and then the top-edge rule.
                        // The handle is updated for each axis that crosses, so crossing both gives
                        // BoundsBottomRight.
                        point.X += offset.Width;
                        // 移動先がくるっていないか
                        // 移動先X座標 > Right
                        if (point.X > src.Right)
                        {
                            size.Width = point.X - src.Right;
                            point.X = src.Right;

                            handle = HandleTypes.BoundsTopRight;
                        }
                        else
                        {
                            // 始点の辺が移動する分を引いた辺がサイズ
                            size.Width -= offset.Width;
                        }

                        point.Y += offset.Height;
                        // 移動先がくるっていないか
                        // 移動先Y座標 > Bottom
                        if (point.Y > src.Bottom)
                        {
                            size.Height = point.Y - src.Bottom;
                            point.Y = src.Bottom;

                            if (handle == HandleTypes.BoundsTopLeft)
                            {
                                handle = HandleTypes.BoundsBottomLeft;
                            }
                            else
                                handle = HandleTypes.BoundsBottomRight;
                        }
                        else
                        {
                            // 始点の辺が移動する分を引いた辺がサイズ
                            size.Height -= offset.Height;
                        }

                        // Both dimensions are capped, then the equal-ratio rule may shrink them
                        // further.
                        PartsSizeCheck((int)ViewInclination.XY, ref size);

                        size = GetEqualRatioSize(isEqualRatio, src, size);

                        tmpParts.Bounds = new RectD(point, size);

                        // 座標移動量計算
                        loc = srcParts.RenderMatrix.Transform(src.BottomRight);

                        // Chooses the new corner that matches the anchor's physical position,
                        // depending on which axes flipped.
                        if (point.X == src.Right && point.Y == src.Bottom)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                        }
                        else if (point.X == src.Right)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                        }
                        else if (point.Y == src.Bottom)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                        }
                        else
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                        }

                        tmpParts.Location += PointD.Subtract(loc, moved);

                        break;
                    }
                case HandleTypes.BoundsTopRight:
                    {
                        // Top-right corner: the top-edge rule on Y and the right-edge rule on X.
                        point.Y += offset.Height;
                        // 移動先がくるっていないか
                        // 移動先Y座標 > Bottom
                        if (point.Y > src.Bottom)
                        {
                            size.Height = point.Y - src.Bottom;
                            point.Y = src.Bottom;

                            handle = HandleTypes.BoundsBottomRight;
                        }
                        else
                        {
                            // 始点の辺が移動する分を引いた辺がサイズ
                            size.Height -= offset.Height;
                        }

                        size.Width += offset.Width;
                        if (size.Width < 0)
                        {
                            point.X += size.Width;
                            size.Width = Math.Abs(size.Width);

                            if (handle == HandleTypes.BoundsTopRight)
                            {
                                handle = HandleTypes.BoundsTopLeft;
                            }
                            else
                                handle = HandleTypes.BoundsBottomLeft;
                        }

                        PartsSizeCheck((int)ViewInclination.XY, ref size);

                        size = GetEqualRatioSize(isEqualRatio, src, size);

                        tmpParts.Bounds = new RectD(point, size);

                        // 座標移動量計算
                        loc = srcParts.RenderMatrix.Transform(src.BottomLeft);

                        if (point.X < src.Left && point.Y == src.Bottom)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                        }
                        else if (point.X < src.Left)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                        }
                        else if (point.Y == src.Bottom)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                        }
                        else
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                        }

                        tmpParts.Location += PointD.Subtract(loc, moved);

                        break;
                    }
                case HandleTypes.BoundsBottomLeft:
                    {
                        // Bottom-left corner: the left-edge rule on X and the bottom-edge rule on
                        // Y.
                        point.X += offset.Width;
                        // 移動先がくるっていないか
                        // 移動先X座標 > Right
                        if (point.X > src.Right)
                        {
                            size.Width = point.X - src.Right;
                            point.X = src.Right;

                            handle = HandleTypes.BoundsBottomRight;
                        }
                        else
                        {
                            // 始点の辺が移動する分を引いた辺がサイズ
                            size.Width -= offset.Width;
                        }

                        size.Height += offset.Height;
                        if (size.Height < 0)
                        {
                            point.Y += size.Height;
                            size.Height = Math.Abs(size.Height);

                            if (handle == HandleTypes.BoundsBottomLeft)
                            {
                                handle = HandleTypes.BoundsTopLeft;
                            }
                            else
                                handle = HandleTypes.BoundsTopRight;
                        }

                        PartsSizeCheck((int)ViewInclination.XY, ref size);

                        size = GetEqualRatioSize(isEqualRatio, src, size);

                        tmpParts.Bounds = new RectD(point, size);

                        // 座標移動量計算
                        loc = srcParts.RenderMatrix.Transform(src.TopRight);

                        if (point.X == src.Right && point.Y < src.Top)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                        }
                        else if (point.X == src.Right)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                        }
                        else if (point.Y < src.Top)
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                        }
                        else
                        {
                            moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                        }

                        tmpParts.Location += PointD.Subtract(loc, moved);

                        break;
                    }
                case HandleTypes.BoundsBottomRight:
                    // 移動後のサイズを計算（幅）
                    size.Width += offset.Width;
                    // Bottom-right corner: the right-edge rule on X and then the bottom-edge rule
                    // on Y; crossing both turns the handle into BoundsTopLeft.
                    if (size.Width < 0)
                    {
                        point.X += size.Width;
                        size.Width = Math.Abs(size.Width);

                        handle = HandleTypes.BoundsBottomLeft;
                    }

                    // 移動後のサイズを計算（高さ）
                    size.Height += offset.Height;
                    if (size.Height < 0)
                    {
                        point.Y += size.Height;
                        size.Height = Math.Abs(size.Height);

                        if (handle == HandleTypes.BoundsBottomRight)
                        {
                            handle = HandleTypes.BoundsTopRight;
                        }
                        else
                            handle = HandleTypes.BoundsTopLeft;
                    }

                    PartsSizeCheck((int)ViewInclination.XY, ref size);

                    size = GetEqualRatioSize(isEqualRatio, src, size);

                    tmpParts.Bounds = new RectD(point, size);

                    // 座標移動量計算
                    loc = srcParts.RenderMatrix.Transform(src.TopLeft);

                    if (point.X < src.Left && point.Y < src.Top)
                    {
                        moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                    }
                    else if (point.X < src.Left)
                    {
                        moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                    }
                    else if (point.Y < src.Top)
                    {
                        moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                    }
                    else
                    {
                        moved = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                    }

                    tmpParts.Location += PointD.Subtract(loc, moved);

                    break;
            }
            // A handle outside the listed bounds handles leaves tmpParts untouched and comes back
            // unchanged.
            return handle;
        }
        /// <summary>
        /// 大きさの最大値チェックと補正
        /// </summary>
        /// <param name="mode">チェックモード (0:幅のチェック, 1:高さのチェック, 2:幅と高さのチェック)</param>
        /// <param name="size">チェック対象</param>
        private void PartsSizeCheck(int mode, ref SizeD size)
        {
            // Caps width, height or both at _partsSizeMax, depending on mode; mode values other
            // than 0, 1 and 2 cap nothing. The limit is built when the tool is created from the
            // PartsWidth_Maximum and PartsHeight_Maximum settings through a unit conversion
            // involving DeskSizeUnit and the drawing output unit.
            switch (mode)
            {
                //幅をチェック
                case 0:
                    if (size.Width > _partsSizeMax.Width)
                    {
                        size.Width = _partsSizeMax.Width;
                    }
                    break;
                //高さをチェック
                case 1:
                    if (size.Height > _partsSizeMax.Height)
                    {
                        size.Height = _partsSizeMax.Height;
                    }
                    break;
                //幅と高さをチェック
                case 2:
                    if (size.Width > _partsSizeMax.Width)
                    {
                        size.Width = _partsSizeMax.Width;
                    }
                    if (size.Height > _partsSizeMax.Height)
                    {
                        size.Height = _partsSizeMax.Height;
                    }
                    break;
            }


        }
        #endregion
        #region GetPhysicalHandle
        /// <summary>
        /// 物理的なハンドルの位置を取得します。
        /// </summary>
        /// <param name="parts">部品を指定します。</param>
        /// <param name="logicalHandle">処理用ハンドル位置を指定します。</param>
        /// <returns>物理的なハンドル位置を返します。</returns>
        private HandleTypes GetPhysicalHandle(PartsBase parts, int logicalHandle)
        {
            // Handle.GetTransformedHandlePosition gives the part's handle table, and the logical
            // index selects one entry; an index outside the array throws.
            HandleTypes[] handles = Handle.GetTransformedHandlePosition(parts);
            return handles[logicalHandle];
        }
        #endregion

        /// <summary>
        /// 移動中の部品枠を消去し、作業用部品を破棄します。
        /// </summary>
        public void DrawMovingPartsFrame()
        {
            //サイズ変更時の追加枠削除
            if (_dstPartsRenderBounds.Count > 0)
            {
                // Erases frame-only frames by drawing them once more, using the stored render
                // boxes when there are any; the number of clones decides how many entries are
                // read.
                for (int i = 0; i < _dstPartsList.Count; i++)
                {
                    RectD rect = _dstPartsRenderBounds[i];

                    Manager.DrawReversibleFrame(rect);
                }

            }
            else if (_dstPartsBounds.Count > 0)
            {
                for (int i = 0; i < _dstPartsList.Count; i++)
                {
                    RectD rect = _dstPartsBounds[i];
                    PartsBase tempParts = _dstPartsList[i];
                    if (tempParts.RotationAngle != 0)
                    {
                        // The plain bounds of a rotated clone are rotated about their centre and
                        // then boxed before drawing.
                        rect = EvvoDex.Core.Common.MathLib.GetBounds(EvvoDex.Core.Common.MathLib.RotateRect(rect, rect.Center, tempParts.RotationAngle));
                    }
                    Manager.DrawReversibleFrame(rect);
                }

            }

            // The clones are then disposed and the list emptied, so a following ResetTool finds
            // nothing left to dispose.
            foreach (PartsBase parts in _dstPartsList)
            {
                parts.Dispose();
            }
            _dstPartsList.Clear();
        }

        #region 基準点から終点までの調整
        /// <summary>
        /// 基準点から終点までの調整を行います。
        /// </summary>
        /// <param name="basePoint">基準点を指定します。</param>
        /// <param name="point">調整後の座標です。</param>
        /// <returns>調整された座標を返します。</returns>
        protected PointD GetAdjustPoint(PointD basePoint, PointD point)
        {
            // With Shift, the end point is pulled onto the anchor's horizontal or vertical line,
            // depending on which side of the spanned rectangle is longer. Example: anchor (0,0)
            // and pointer (3,10) span a rectangle taller than it is wide, so the end becomes
            // (0,10).
            PointD endPoint = point;
            RectD dragRect = new RectD(basePoint, point);
            if (Control.ModifierKeys == Keys.Shift)
            {
                // 線を真っ直ぐ描くための処理
                if (dragRect.Width < dragRect.Height)
                {
                    endPoint.X = basePoint.X;
                }
                else
                {
                    endPoint.Y = basePoint.Y;
                }
            }

            return endPoint;

        }
        #endregion

        #region 部品判定
        /// <summary>
        /// 点強調判定
        /// </summary>
        /// <param name="parts"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        protected virtual bool IsContains(PartsBase parts, PointF point)
        {
            // Hit test: the pointer is converted into the part's unit and mapped through the
            // inverse render matrix into unrotated space before it is tested against Bounds.
            PointD pt = ConvertToSpecifiedUnit(parts.Unit, point);
            Matrix m = parts.RenderMatrix;
            m.Invert();

            RectD rc = parts.Bounds;

            Graphics graphics = ViewControl.CreateGraphics();
            // A tolerance derived from the screen DPI in the part's unit is divided by zoom/100,
            // so it shrinks in part units as the view zooms in. Example: at 200 percent it is
            // halved.
            double dpiX = UnitTypeConverter.ToValue(parts.Unit, graphics.DpiX, 1);
            double dpiY = UnitTypeConverter.ToValue(parts.Unit, graphics.DpiY, 1);

            PageView currentPageView = ViewControl as PageView;

            dpiX = dpiX / (currentPageView.ZoomRatio / 100);
            dpiY = dpiY / (currentPageView.ZoomRatio / 100);

            graphics.Dispose();


            // 親枠の表示最小サイズがあるので調整
            SizeD szOffset = SizeD.Empty;
            // A side thinner than twice the tolerance is grown by the tolerance, so thin lines and
            // zero-width parts can still be hit.
            if (rc.Width < dpiX * 2)
            {
                szOffset.Width = dpiX;
            }
            if (rc.Height < dpiY * 2)
            {
                szOffset.Height = dpiY;
            }

            rc.Inflate(szOffset);
            return rc.Contains(m.Transform(pt));
        }

        /// <summary>
        /// 矩形の部品強調判定
        /// </summary>
        /// <param name="parts"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        protected virtual bool IsContains(PartsBase parts, RectangleF rect)
        {
            // Containment for area selection: all four drawn corners, converted to output units,
            // must lie inside rect; the first corner outside ends the loop with false.
            RectD rc = parts.Bounds;
            PointD[] points = new PointD[]
                          {
                              rc.TopLeft,
                              rc.TopRight,
                              rc.BottomRight,
                              rc.BottomLeft
                          };
            Matrix matrix = parts.RenderMatrix;
            matrix.Transform(points);
            bool outside = false;
            foreach (PointD pt in points)
            {
                PointF point = ConvertToOutputUnit(parts.Unit, pt);
                outside = (rect.Contains(point));
                if (!outside)
                {
                    break;
                }
            }
            return outside;
        }

        /// <summary>
        /// 矩形と部品の包含判定
        /// </summary>
        /// <param name="parts"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        protected virtual bool IsIntersect(PartsBase parts, RectangleF rect)
        {
            // 部品を矩形で囲む
            RectD rcParts = parts.Bounds;

            // 回転等により X or Y が０になる場合はダミーの値を入れる
            SizeD szOffset = SizeD.Empty;
            // Intersection for area selection: a side under 1 is grown by 0.5, so a degenerate
            // part still has an area.
            if (rcParts.Width < 1)
            {
                szOffset.Width = 0.5;
            }
            if (rcParts.Height < 1)
            {
                szOffset.Height = 0.5;
            }

            rcParts.Inflate(szOffset);


            PointD[] points = new PointD[]
                          {
                              rcParts.TopLeft,
                              rcParts.TopRight,
                              rcParts.BottomRight,
                              rcParts.BottomLeft
                          };
            Matrix matrix = parts.RenderMatrix;
            matrix.Transform(points);


            Graphics graphics = ViewControl.CreateGraphics();
            
            GraphicsPath gPath = new GraphicsPath();
            // The drawn corners form a polygon region for the overlap test.
            gPath.AddPolygon(new PointF[] {
                new PointF(System.Convert.ToSingle(points[0].X), System.Convert.ToSingle(points[0].Y)),
                new PointF(System.Convert.ToSingle(points[1].X), System.Convert.ToSingle(points[1].Y)),
                new PointF(System.Convert.ToSingle(points[2].X), System.Convert.ToSingle(points[2].Y)),
                new PointF(System.Convert.ToSingle(points[3].X), System.Convert.ToSingle(points[3].Y))});
            
            bool done = false;
            Region regi = new Region(gPath);

            // An empty region falls back to testing the first corner as a single point.
            if (regi.IsEmpty(graphics))
            {
                done = rect.Contains(System.Convert.ToInt32(points[0].X), 
                    System.Convert.ToInt32(points[0].Y));
            }
            else
            {
                // Otherwise the part overlaps when the region clipped to rect is not empty.
                regi.Intersect(rect);
                done = !regi.IsEmpty(graphics);
            }
            regi.Dispose();

            gPath.Dispose();
            graphics.Dispose();

            return done;
        }

        /// <summary>
        /// 辺上判定
        /// </summary>
        /// <param name="parts"></param>
        /// <param name="point"></param>
        /// <param name="index"></param>
        /// <returns>上に乗っている辺、縦であれば1、横であれば2、乗っていなければ0</returns>
        protected virtual int CheckOnline(PartsBase parts, PointF point, ref int index)
        {
            // Only tables are tested. The pointer is mapped into the table's unrotated space and
            // compared with bands around its inner lines; index 0 and the last index are skipped
            // as the outer border.
            int rtn = 0;
            index = -1;
            if (parts is TableAtl)
            {
                TableAtl table = parts as TableAtl;

                // マウスの位置に対して部品が回転していないポインタの位置に調整している
                PointD pt = ConvertToSpecifiedUnit(parts.Unit, point);
                Matrix m = parts.RenderMatrix;
                m.Invert();

                Graphics graphics = ViewControl.CreateGraphics();

                // The band half-width is the same zoom-adjusted DPI tolerance that IsContains
                // uses.
                double dpiX = UnitTypeConverter.ToValue(parts.Unit, graphics.DpiX, 1);
                double dpiY = UnitTypeConverter.ToValue(parts.Unit, graphics.DpiY, 1);

                PageView currentPageView = ViewControl as PageView;

                dpiX = dpiX / (currentPageView.ZoomRatio / 100);
                dpiY = dpiY / (currentPageView.ZoomRatio / 100);

                graphics.Dispose();

                RectD rcParts = parts.Bounds;

                // 横線のチェック
                int i;
                // Horizontal lines are tried first, so they win when the pointer is near both
                // kinds.
                for (i = 1; i < table.HorzLineInfos.Count - 1; i++)
                {
                    LineInfo line = table.HorzLineInfos[i];
                    // 外枠と左右の線に関しては点取得
                    PointD pt1 = line.StartPoint;
                    PointD pt2 = line.EndPoint;
                    // 最小値と合わせて親座標にすり合わせる
                    pt1.Offset(rcParts.TopLeft);
                    pt2.Offset(rcParts.TopLeft);
                    // Line points are relative to the table, so they are moved by its top-left.
                    // The band covers the line minus the tolerance at each end and extends the
                    // tolerance above and below it.
                    RectD linePoint = RectD.FromLTRB(pt1.X + dpiX, pt1.Y - dpiY, pt2.X - dpiX, pt2.Y + dpiY);
                    if (linePoint.Contains(m.Transform(pt)))
                    {
                        rtn = 2;
                        index = i;
                        break;
                    }
                }
                if (rtn == 0)
                {
                    for (i = 1; i < table.VertLineInfos.Count - 1; i++)
                    {
                        LineInfo line = table.VertLineInfos[i];
                        // 外枠と上下の線に関しては点取得
                        PointD pt1 = line.StartPoint;
                        PointD pt2 = line.EndPoint;
                        // 最小値と合わせて親座標にすり合わせる
                        pt1.Offset(rcParts.TopLeft);
                        pt2.Offset(rcParts.TopLeft);
                        // Vertical band: the tolerance on each side horizontally, inset by the
                        // tolerance at both ends vertically; a hit returns 1.
                        RectD linePoint = RectD.FromLTRB(pt1.X - dpiX, pt1.Y + dpiY, pt2.X + dpiX, pt2.Y - dpiY);
                        if (linePoint.Contains(m.Transform(pt)))
                        {
                            rtn = 1;
                            index = i;
                            break;
                        }
                    }
                }
            }
            return rtn;
        }
        #endregion
        #region ガイドバー表示部分
        /// <summary>
        /// ドラッグに使用するガイドバーを表示するかどうかを示す値を取得または設定します。
        /// </summary>
        public bool DragEnterFlag
        {
            get
            {
                return this._dragEnter;
            }
            set
            {
                this._dragEnter = value;
            }
        }

        /// <summary>
        /// ガイドバー移動開始点を取得または設定します。
        /// </summary>
        public System.Drawing.Point GuideStartPoint
        {
            get
            {
                return this._guideStartPoint;
            }
            set
            {
                this._guideStartPoint = value;
            }
        }

        /// <summary>
        /// ドラッグ時に何度か呼ばれるメソッドです。（スピードが速いとだめです。）
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトを指定します。</param>
        /// <param name="e">イベント情報が格納された DragEventArgs オブジェクトを指定します。</param>
        /// <remarks>
        /// <para>本コントロールの DragEnter イベントから呼ばれます。</para>
        /// </remarks>
        public override void DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Drag handling is disabled for the LABEL_CREATE_LITE product type.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                return;
            }
            Control ctl = sender as Control;

            switch (_toolAction)
            {
                case ToolAction.None:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    // A dragged guide bar is remembered for QueryContinueDrag. Arriving while idle
                    // means a bar dragged in from elsewhere, so the state becomes GuideImport.
                    if (e.Data.GetDataPresent(typeof(GuideBar)))
                    {
                        GuideBar bar = (GuideBar)e.Data.GetData(typeof(GuideBar));
                        bar.overGuide = true;
                        _guideBar = bar;
                        e.Effect = e.AllowedEffect;
                        // The cursor change is skipped when Program.LimitUserLogin is set.
                        if (!Program.LimitUserLogin)
                        {
                            ctl.Cursor = bar.Cursor;
                        }
                        if (_toolAction == ToolAction.None)
                        {
                            _toolAction = ToolAction.GuideImport;
                        }
                    }
                    break;
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                    // Area drags accept only their own RectangleF data.
                    if (e.Data.GetDataPresent(typeof(RectangleF)))
                    {
                        e.Effect = e.AllowedEffect;
                        ctl.Cursor = ToolCursors.Select;
                        if (_toolAction == ToolAction.AreaBegin)
                        {
                            // The first DragEnter of an area drag moves the state to AreaDrag.
                            _toolAction = ToolAction.AreaDrag;
                            _areaView = false;
                        }
                        else if (UserSettings.Current.ViewFrameOnly && _areaView)
                        {
                            // On re-entry in frame-only mode with a band shown, the old band is
                            // erased and redrawn at the current pointer, in client coordinates.
                            Graphics graphics = ctl.CreateGraphics();
                            DrawReversibleFrame(graphics, _areaRect);
                            System.Drawing.Point cur = ctl.PointToClient(new System.Drawing.Point(e.X, e.Y));
                            _areaRect = new RectangleF(Math.Min(cur.X, _beginPoint.X), Math.Min(cur.Y, _beginPoint.Y), Math.Abs(cur.X - _beginPoint.X), Math.Abs(cur.Y - _beginPoint.Y));
                            DrawReversibleFrame(graphics, _areaRect);
                            graphics.Dispose();
                        }
                    }
                    break;
            }
            // _dragEnter records whether a drop here would be accepted.
            _dragEnter = (e.Effect == e.AllowedEffect);
        }

        /// <summary>
        /// ドラッグ中に抜けた時に実行されます。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトを指定します。</param>
        /// <param name="e">イベント情報が格納された EventArgs オブジェクトを指定します。</param>
        /// <remarks>
        /// <para>本コントロールの DragLeave イベントから呼ばれます。</para>
        /// </remarks>
        public override void DragLeave(object sender, EventArgs e)
        {
            // Leaving the control clears the flag, so a drop outside is handled by
            // QueryContinueDrag.
            _dragEnter = false;
        }

        /// <summary>
        /// ドラッグした時に実行されます。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトを指定します。</param>
        /// <param name="e">イベント情報が格納された DragEventArgs オブジェクトを指定します。</param>
        /// <remarks>
        /// <para>本コントロールの DragOver イベントから呼ばれます。</para>
        /// </remarks>
        public override void DragOver(object sender, DragEventArgs e)
        {
            // Also disabled for the CARD_SE product type when Program.LimitUserLogin is set.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE
                || Program.pType == PRODUCT_TYPE.CARD_SE && Program.LimitUserLogin)
            {
                return;
            }
            Control control = sender as Control;
            // The event's screen coordinates are turned into client coordinates, matching
            // _beginPoint.
            System.Drawing.Point point = control.PointToClient(new System.Drawing.Point(e.X, e.Y));
            switch (_toolAction)
            {
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    if (e.Data.GetDataPresent(typeof(GuideBar)))
                    {
                        GuideBar bar = (GuideBar)e.Data.GetData(typeof(GuideBar));
                        // The bar follows the pointer: the control is repainted, the bar is drawn
                        // on top, and the updated bar is put back into the drag data.
                        bar.ClientLocation = point;
                        control.Refresh();
                        bar.ClientRender(control);
                        e.Data.SetData(bar);
                    }
                    break;
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                    if (e.Data.GetDataPresent(typeof(RectangleF)))
                    {
                        // The band is normalised so its size is never negative. Example: press
                        // (50,40) and pointer (20,60) give (20,40,30,20).
                        RectangleF dragRect = new RectangleF(Math.Min(point.X, _beginPoint.X), Math.Min(point.Y, _beginPoint.Y), Math.Abs(point.X - _beginPoint.X), Math.Abs(point.Y - _beginPoint.Y));
                        // Live mode repaints the whole control and draws a blue dashed band on
                        // top.
                        if (!UserSettings.Current.ViewFrameOnly)
                        {
                            control.Refresh();
                            Graphics graphics = control.CreateGraphics();
                            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Blue);
                            pen.DashStyle = DashStyle.Dash;
                            graphics.DrawRectangle(pen, dragRect.X, dragRect.Y, dragRect.Width, dragRect.Height);
                            pen.Dispose();
                            graphics.Dispose();
                        }
                        else
                        {
                            // Frame-only mode erases the previous band by drawing it again, or, on
                            // the first call, marks that a band is now shown.
                            Graphics graphics = control.CreateGraphics();
                            if (_areaView)
                            {
                                DrawReversibleFrame(graphics, _areaRect);
                            }
                            else
                            {
                                _areaView = true;
                            }
                            _areaRect = dragRect;
                            DrawReversibleFrame(graphics, _areaRect);
                            graphics.Dispose();
                        }
                        // Storing the band in the drag data lets DragDrop read the final
                        // rectangle.
                        e.Data.SetData(dragRect);
                    }
                    break;
                default:
                    // Any other state is not a drag this tool runs, so the tool is cancelled.
                    Cancel();
                    break;
            }
        }

        /// <summary>
        /// マウスボタンを放した際に実行するメソッドです。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトを指定します。</param>
        /// <param name="e">イベント情報が格納された DragEventArgs オブジェクトを指定します。</param>
        /// <remarks>
        /// <para>本コントロールの DragDrop イベントから呼ばれます。</para>
        /// </remarks>
        public override void DragDrop(object sender, DragEventArgs e)
        {
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                return;
            }
            Control control = sender as Control;
            // Guide bars dropped outside the client rectangle are not added on import and are
            // removed on move.
            Rectangle controlRect = control.ClientRectangle;
            switch (_toolAction)
            {
                case ToolAction.GuideImport:
                    if (e.Data.GetDataPresent(typeof(GuideBar)))
                    {
                        control.Refresh();
                        GuideBar bar = (GuideBar)e.Data.GetData(typeof(GuideBar));
                        bar.overGuide = false;
                        // An imported bar is added only when it is dropped inside the control.
                        if (controlRect.Contains(bar.ClientLocation))
                        {
                            Manager.AddGuideBar(this, bar);
                        }
                    }
                    break;
                case ToolAction.GuideMove:
                    if (e.Data.GetDataPresent(typeof(GuideBar)))
                    {
                        control.Refresh();
                        GuideBar bar = (GuideBar)e.Data.GetData(typeof(GuideBar));
                        bar.overGuide = false;
                        if (controlRect.Contains(bar.ClientLocation))
                        {
                            if (bar.Orientation == Orientation.Horizontal)
                            {
                                // A horizontal bar counts as moved when its Y differs from the
                                // start point; the break skips the modified flag for a bar that
                                // did not move.
                                if (bar.ClientLocation.Y != _guideStartPoint.Y)                    // ドラッグの始点と終点が異なる?
                                {
                                    // 移動した場合は更新を行う
                                    Manager.UpdateGuideBar(this, bar);
                                }
                                else
                                {
                                    // 移動していない場合は何もしない
                                    break;
                                }
                            }
                            else
                            {
                                // A vertical bar compares X in the same way.
                                if (bar.ClientLocation.X != _guideStartPoint.X)                    // ドラッグの始点と終点が異なる?
                                {
                                    // 移動した場合は更新を行う
                                    Manager.UpdateGuideBar(this, bar);
                                }
                                else
                                {
                                    // 移動していない場合は何もしない
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Dropping a moved bar outside the client area removes it.
                            Manager.RemoveGuideBar(this, bar);
                        }
                        // ガイド線が移動した際にフラグを変更
                        Manager.IsModified = true;
                    }
                    break;
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                    if (e.Data.GetDataPresent(typeof(RectangleF)))
                    {
                        // The band is erased, by repainting in live mode or by drawing it again in
                        // frame-only mode.
                        if (!UserSettings.Current.ViewFrameOnly)
                        {
                            control.Refresh();
                        }
                        else if (_areaView)
                        {
                            Graphics graphics = control.CreateGraphics();
                            DrawReversibleFrame(graphics, _areaRect);
                            graphics.Dispose();
                            _areaView = false;
                        }
                        RectangleF dragRect = (RectangleF)e.Data.GetData(typeof(RectangleF));
                        // An empty band selects nothing and keeps the current selection.
                        if (!dragRect.Size.IsEmpty)
                        {
                            // ページ座標に変換
                            RectangleF clientRect = Manager.TransformRectangleToOutputUnit(sender, Rectangle.Round(dragRect));
                            // 線分を含めるかは設定による
                            PartsCollection partsClient = Manager.PartsList;
                            // Every part's Selected flag is assigned, so parts outside the band
                            // become unselected; Manager.IsSelectContain chooses full containment
                            // over any overlap.
                            partsClient.BeginUpdatePartsSelected();
                            foreach (PartsBase parts in partsClient)
                            {
                                if (Manager.IsSelectContain)
                                {
                                    parts.Selected = IsContains(parts, (RectangleF)Rectangle.Round(clientRect));
                                }
                                else
                                {
                                    parts.Selected = IsIntersect(parts, (RectangleF)Rectangle.Round(clientRect));
                                }
                            }
                            partsClient.EndUpdatePartsSelected();
                        }
                    }
                    break;
            }
            // Every drop ends the tool and clears the flag.
            Cancel();
            _dragEnter = false;

        }

        /// <summary>
        /// ドラッグの継続、カーソルの変更（ESC）などを判定する処理
        /// </summary>
        public override void QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Same product-type gate as DragOver.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE
                || Program.pType == PRODUCT_TYPE.CARD_SE && Program.LimitUserLogin)
            {
                return;
            }
            switch (e.Action)
            {
                case DragAction.Drop:
                    // コントロールコンテンツ外でマウスが離された
                    if (!_dragEnter)
                    {
                        // A drop while no accepting control is under the pointer ends the drag
                        // here, and a guide bar being moved is removed.
                        if (_toolAction == ToolAction.GuideMove)
                        {
                            Manager.RemoveGuideBar(this, _guideBar);
                        }
                        Cancel();
                    }
                    return;
                // Escape and other cancellations reset the tool.
                case DragAction.Cancel:
                    // Escキーが押されたときなどにここに入ります
                    Cancel();
                    break;
                case DragAction.Continue:
                    break;
            }
        }

        /// <summary>
        /// ドラッグ中でマウスカーソルを変更する時に発生するメソッドです。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトを指定します。</param>
        /// <param name="e">イベント情報が格納された GiveFeedbackEventArgs オブジェクトを指定します。</param>
        /// <remarks>
        /// <para>本コントロールの GiveFeedback イベントから呼ばれます。</para>
        /// </remarks>
        public override void GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Default drag cursors are suppressed, so the cursors set by the tool stay visible.
            e.UseDefaultCursors = false;
        }
        #endregion

        #region 点滅描画メソッド
        /// <summary>
        /// 矩形を反転描画します。
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        public void DrawReversibleFrame(Graphics g, RectangleF rect)
        {
            // X の描画単位を Int32 に変更
            Rectangle r = new Rectangle(
												(int)System.Math.Round(rect.Left, 0, MidpointRounding.AwayFromZero),
												(int)System.Math.Round(rect.Top, 0, MidpointRounding.AwayFromZero),
												(int)System.Math.Round(rect.Width, 0, MidpointRounding.AwayFromZero),
												(int)System.Math.Round(rect.Height, 0, MidpointRounding.AwayFromZero));

            //Windows ライン描画
            IntPtr hdc;
            // The frame is rounded half away from zero to whole pixels. The device context taken
            // here is released after drawing, on the fallback path as well.
            hdc = g.GetHdc();
            // R2_NOTXORPEN and PS_DOT are the GDI mix mode and dotted pen style; with this mode,
            // drawing the same frame twice restores the screen.
            const int R2_NOTXORPEN = 10;
            const int PS_DOT = 2;

            IntPtr hPen;
            IntPtr hOldPen;
            
            try
            {
            // A zero-width pen draws one-pixel lines.
            hPen = CreatePen(PS_DOT, 0, ((uint)System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Blue)));
            hOldPen = SelectObject(hdc, hPen);
            SetROP2(hdc, R2_NOTXORPEN);
            // The four sides are drawn separately, each from its own start point.
            MoveToEx(hdc, r.Left, r.Top, IntPtr.Zero);
            LineTo(hdc, r.Right, r.Top);
            MoveToEx(hdc, r.Right, r.Top, IntPtr.Zero);
            LineTo(hdc, r.Right, r.Bottom);
            MoveToEx(hdc, r.Right, r.Bottom, IntPtr.Zero);
            LineTo(hdc, r.Left, r.Bottom);
            MoveToEx(hdc, r.Left, r.Bottom, IntPtr.Zero);
            LineTo(hdc, r.Left, r.Top);
            
            // The old pen is put back before the new pen is deleted.
            SelectObject(hdc, hOldPen);
            DeleteObject(hPen);	
            }
            catch (TypeLoadException)
            {
                // Without gdi32 (Mono) the desktop inverts the frame; drawn twice it is erased the same way.
                ControlPaint.DrawReversibleFrame(Manager.ViewControl.RectangleToScreen(r), System.Drawing.Color.White, System.Windows.Forms.FrameStyle.Dashed);
            }
			// ReleaseHdc must pair with GetHdc before the Graphics object can be used again.
			g.ReleaseHdc(hdc);
        }
        #endregion
        #endregion

        #region /// public オーバーライド メソッド ///

        /// <summary>
        /// キーが押された時に実行するメソッドです。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトを指定します。</param>
        /// <param name="e">イベント情報が格納された KeyEventArgs オブジェクトを指定します。</param>
        /// <remarks>
        /// <para>本コントロールの KeyDown イベントから呼ばれます。</para>
        /// </remarks>
        public override void KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // 基本機能
            base.KeyDown(sender, e);

            // Escape deselects everything when idle and cancels the running action otherwise.
            if (e.KeyCode == Keys.Escape)
            {
                if (_toolAction == ToolAction.None)
                {
                    // 選択解除のみ
                    SelectCancel();
                }
                else
                {
                    // ツールの取消
                    Cancel();
                }
                return;
            }

            switch (_toolAction)
            {
                case ToolAction.None:
                    // Pressing Control turns the Move cursor into Copy, both when idle and during
                    // a move, unless the move shows No.
                    if (e.Control && ViewControl.Cursor == ToolCursors.Move)
                    {
                        ViewControl.Cursor = ToolCursors.Copy;
                    }
                    break;
                case ToolAction.Move:
                    if (e.Control && ViewControl.Cursor != ToolCursors.No)
                    {
                        ViewControl.Cursor = ToolCursors.Copy;
                    }
                    break;
                default:
                    // Reached only for values outside the enumeration.
                    throw new NotSupportedException();
                case ToolAction.Rotate:
                case ToolAction.Resize:
                case ToolAction.MovePoints:
                case ToolAction.LineMove:
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    break;
            }
        }

        /// <summary>
        /// キーを離す時に実行するメソッドです。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトを指定します。</param>
        /// <param name="e">イベント情報が格納された KeyEventArgs オブジェクトを指定します。</param>
        /// <remarks>
        /// <para>本コントロールの KeyUp イベントから呼ばれます。</para>
        /// </remarks>
        public override void KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // 基本機能
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                // Key releases are ignored for the LABEL_CREATE_LITE product type, including the
                // base class handling.
                return;
            }
            base.KeyUp(sender, e);

            switch (_toolAction)
            {
                case ToolAction.None:
                    // The Delete key removes the selection when idle, subject to the checks in
                    // Delete.
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (IsSelectingParts)
                        {
                            Delete();
                        }
                    }
                    else if (!e.Control && ViewControl.Cursor == ToolCursors.Copy)
                    {
                        // Releasing Control while idle turns a Copy cursor back into Move.
                        ViewControl.Cursor = ToolCursors.Move;
                    }
                    break;
                case ToolAction.Move:
                    // During a move, a key release without Control sets the Move cursor.
                    if (!e.Control)
                    {
                        ViewControl.Cursor = ToolCursors.Move;
                    }
                    break;

                default:
                    throw new NotSupportedException();
                case ToolAction.Rotate:
                case ToolAction.Resize:
                case ToolAction.MovePoints:
                case ToolAction.LineMove:
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    break;
            }
        }

        /// <summary>
        /// キーが押された時に実行するメソッドです。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトを指定します。</param>
        /// <param name="e">イベント情報が格納された PreviewKeyDownEventArgs オブジェクトを指定します。</param>
        /// <remarks>
        /// <para>
        /// 本コントロールの PreviewKeyDown イベントから呼ばれます。<br />
        /// 上下左右キーで選択部品を移動します。<br />
        /// </para>
        /// </remarks>
        public override void PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            // 基本機能
            base.PreviewKeyDown(sender, e);
            switch (_toolAction)
            {
                case ToolAction.None:
                    // Arrow keys move the selected editable parts when idle; with no such part,
                    // control jumps to the Move case, which does nothing.
                    if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE
                        && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down))
                    {
                        PartsCollection allList = Manager.PartsList;
                        PartsCollection selectedList = new PartsCollection();

                        foreach (PartsBase parts in allList)
                        {
                            if (parts.Selected && parts.Editable)
                            {
                                selectedList.Add(parts);
                            }
                        }

                        if (selectedList.Count <= 0) goto case ToolAction.Move;

                        SelectPartsMove(e, allList, selectedList);
                    }
                    break;

                default:
                    throw new NotSupportedException();
                case ToolAction.Move:
                case ToolAction.Rotate:
                case ToolAction.Resize:
                case ToolAction.MovePoints:
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                case ToolAction.LineMove:
                    break;
            }
        }

        /// <summary>
        /// 部品移動を行います。
        /// </summary>
        ///<param name="e">キーボードの状態</param>
        ///<param name="partsList">オール部品のコレクション</param>
        ///<param name="selectedPartsList">選択状態部品のコレクション</param>
        private void SelectPartsMove(System.Windows.Forms.PreviewKeyDownEventArgs e, PartsCollection partsList, PartsCollection selectedPartsList)
        {
            // Steps the selected editable parts by the amount SetDefaultMovingValue chooses;
            // without Control the step is adjusted to the grid using the selection's outer box.
            SizeD offset = SizeD.Empty;
            double value = 0.0;
            bool ctrlPush = false;  // コントロールキーが押されているか

            // 標準でキー操作の値設定(コントロールキーの有無)
            SetDefaultMovingValue(e, ref offset, ref value, ref ctrlPush);

            PointD sp, ep;
            // The outer box is measured in output units, with parts at 90 or 270 degrees swapped,
            // as during mouse moves.
            GetPartsPosition(selectedPartsList, out sp, out ep);
            // ctrlキー無しの場合グリッドに合わせて移動
            if (!ctrlPush)
            {
                SetGridOffset(e, ref offset, ref sp, ref ep);
            }

            offset = PartsOffsetMove(partsList, selectedPartsList, offset);
            // Closes the bracket that PartsOffsetMove opened; the two calls must stay paired.
            partsList.EndUpdateParts(false);
        }

        /// <summary>
        /// 標準でキー操作の値設定(コントロールキーの有無)を行います。
        /// </summary>
        /// <param name="e"></param>
        /// <param name="offset"></param>
        /// <param name="value"></param>
        /// <param name="ctrlPush"></param>
        private static void SetDefaultMovingValue(System.Windows.Forms.PreviewKeyDownEventArgs e,
            ref SizeD offset, ref double value, ref bool ctrlPush)
        {
            // コントロールキーが押されていれば微小移動
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                // Control gives a fine step of 0.1 and disables grid snapping; otherwise the step
                // is 1.0.
                value = 0.1;
                ctrlPush = true;
            }
            else
            {
                value = 1.0;
            }

            // Up and Left move in the negative direction. Example: Right without Control gives an
            // offset of (1.0, 0).
            switch (e.KeyCode)
            {
                case Keys.Up:
                    offset.Height = -value;
                    break;
                              
                case Keys.Left:                
                    offset.Width = -value;  
                    break;

                case Keys.Right:
                    offset.Width = value;
                    break;

                case Keys.Down:
                    offset.Height = value;
                    break;
            }
        }

        /// <summary>
        /// 部品の位置を設定します。
        /// </summary>
        /// <param name="selectedPartsList">選択した部品のコレクション</param>
        /// <param name="sp">ポイント左上</param>
        /// <param name="ep">ポイント右下</param>
        private void GetPartsPosition(PartsCollection selectedPartsList, out PointD sp, out PointD ep)
        {
            // selectedPartsList の Bounds を取得
            RectangleF rcOuterPartsBounds = new RectangleF();
            // Unions the selection's boxes in output units, swapping width and height for parts at
            // 90 or 270 degrees; sp is the top-left corner and ep the bottom-right.
            for (int i = 0; i < selectedPartsList.Count; i++)
            {
                PartsBase parts = selectedPartsList[i];
                RectD rcParts = parts.Bounds;

                if (parts.RotationAngle == 90 || parts.RotationAngle == 270)
                {
                    rcParts = new RectD(rcParts.Center.X - rcParts.Height / 2, rcParts.Center.Y - rcParts.Width / 2, rcParts.Height, rcParts.Width);
                }

                RectangleF rc = ConvertToOutputUnit(parts.Unit, rcParts);
                if (i == 0)
                {
                    rcOuterPartsBounds = rc;
                }
                else
                {
                    rcOuterPartsBounds = RectangleF.Union(rcOuterPartsBounds, rc);
                }

            }

            sp = new PointD(rcOuterPartsBounds.Left, rcOuterPartsBounds.Top);
            ep = new PointD(rcOuterPartsBounds.Right, rcOuterPartsBounds.Bottom);
        }

        /// <summary>
        /// グリッドに合わせて最終的な SizeD に変更します。
        /// </summary>
        /// <param name="e"></param>
        /// <param name="offset"></param>
        /// <param name="sp"></param>
        /// <param name="ep"></param>
        private void SetGridOffset(System.Windows.Forms.PreviewKeyDownEventArgs e, ref SizeD offset, ref PointD sp, ref PointD ep)
        {
            // 選択対象が複数とかで移動量が調整された分をリトライ
            sp = PointD.Add(sp, offset);
            // The box corners are moved by the raw step, and the manager is asked for grid
            // corrections for the pressed key.
            ep = PointD.Add(ep, offset);

            SizeD calcSize = SizeD.Empty;
            PointD[] pts = new PointD[] { sp, ep };

            if (Manager.FindNearestGridKey(pts, Orientation.Vertical, out calcSize, e.KeyCode))
            {
                offset.Height += calcSize.Height;
            }
            if (Manager.FindNearestGridKey(pts, Orientation.Horizontal, out calcSize, e.KeyCode))
            {
                offset.Width += calcSize.Width;
            }

            // 左,右方向のみ
            if (e.KeyCode == System.Windows.Forms.Keys.Left || e.KeyCode == System.Windows.Forms.Keys.Right)
            {
                // Only the key's axis keeps any movement; a correction on the other axis is
                // dropped.
                offset.Height = 0;
            }
            // 上,下方向のみ
            else
            {
                offset.Width = 0;
            }
        }

        /// <summary>
        /// 部品位置を変更します。
        /// </summary>
        /// <param name="partsList"></param>
        /// <param name="selectedPartsList"></param>
        /// <param name="offset"></param>
        private static SizeD PartsOffsetMove(PartsCollection partsList, PartsCollection selectedPartsList, SizeD offset)
        {
            // Opens the parts-update bracket that the caller closes, adds the offset to each
            // selected part's location, and returns the offset unchanged.
            partsList.BeginUpdateParts();

            foreach (PartsBase parts in selectedPartsList)
            {
                RectD bounds = parts.Bounds;
                PointD location = bounds.Location;
                location.Offset(offset.Width, offset.Height);
                bounds.Location = location;
                parts.Location = bounds.Location;
            }
            return offset;
        }
        #endregion

        #region /// protected オーバーライド メソッド ///

        #region Cancel
        /// <summary>
        /// ツールをキャンセル(Escキーを含む)します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// 本メソッドはツールを調整するのではなく終了させる為に使用用途は限定的です。<br />
        /// ほぼ　ドラッグ終了（マウス移動を伴うもの）の時に呼び出されている<br />
        /// </para>
        /// </remarks>
        public override void Cancel()
        {
            // Clears the tool part list in the manager before resetting, so no clone stays
            // displayed.
            Manager.UpdateToolParts(this, null);
            ResetTool();
        }
        #endregion

        #region ResetTool
        /// <summary>
        /// 実行中のドラッグ系の処理を中止して、待機モードに戻す扱いです。
        /// </summary>
        public override void ResetTool()
        {
            // Drops the handle and vertex index, forgets the sources and disposes the clones this
            // tool owns.
            base.ResetTool();
            _handle = null;
            _pointsIndex = -1;
            _srcPartsList.Clear();
            foreach (PartsBase parts in _dstPartsList)
            {
                parts.Dispose();
            }
            _dstPartsList.Clear();
            // Frame-only drag state is cleared, and change notifications suspended during a drag
            // are restored once.
            if (UserSettings.Current.ViewFrameOnly)
            {
                _startMoving = false;
                _dstPartsBounds.Clear();        //移動時の枠削除Clearはここでやる
                _dstPartsRenderBounds.Clear();        //移動時の枠削除Clearはここでやる
                if (_reqAddPartsChangedToToolPartsList)
                {
                    Manager.AddPartsChangedToolPartsList();
                    _reqAddPartsChangedToToolPartsList = false;
                }
            }
            // The state returns to idle, and the manager is told the tool has ended.
            _toolAction = ToolAction.None;
            Manager.EndTool(this);
        }
        #endregion
        #endregion
    }
}
