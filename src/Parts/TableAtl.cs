/*
 * Keeps a table part as a grid of RowCount × ColumnCount cells, stored row by row in CellInfos,
 * together with RowCount + 1 horizontal and ColumnCount + 1 vertical rule positions measured from
 * the part's top-left corner. It draws, edits, resizes, copies and serializes that grid. Cell
 * sides are indexed 0 top, 1 right, 2 bottom, 3 left. A shared edge is styled on the upper cell's
 * bottom or the left cell's right, and editing methods mark the neighbour's facing side
 * FrameType.None. Edits run inside BeginUpdate/EndUpdate, merge pens and brushes through
 * UpdatePenStyle and UpdateBrushStyle, and tag cells with group, fill-area and border-area numbers
 * that the Release and GetUsable methods reset and recycle. Render draws in four passes:
 * backgrounds, text, rules with the outer frame, then selection marks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Template.CftDrawing.Fx20;
using System.Collections;
using Drawing = EvvoDex.Template.CftDrawing.Fx20.Drawing;
using ConfigSettings = EvvoDex.Core.Parts.Tables.ConfigSettings;

namespace EvvoDex.Template.Parts
{
    /// <summary>
    /// 表オブジェクトを定義します。
    /// </summary>
    [Serializable]
    public class TableAtl : PartsBase
    {
        #region Properties
        #region Selected //［選択状態］
        /// <summary>
        /// 選択状態を取得または設定します。
        /// </summary>
        /// <value>パーツの選択状態を設定します。</value>
        [Browsable(false)]
        public override bool Selected
        {
            // Reading this property has a side effect: when the base part is not selected, the
            // Selected flag of every cell is cleared before the result is returned. Because of
            // this, Render and CellSelected never see selected cells inside an unselected table.
            // The loop covers RowCount × ColumnCount cells, so CellInfos must hold at least that
            // many entries.
            get
            {
                if (!base.Selected)
                {
                    for (int i = 0; i < TableInfo.RowCount * TableInfo.ColumnCount; i++)
                    {
                        CellInfos[i].Selected = false;
                    }
                }
                return base.Selected;
            }
        }
        #endregion
        #region TableInfo //［表情報］
        /// <summary>
        /// 表枠情報を取得または設定します。
        /// </summary>
        /// <value>表枠情報を設定します。</value>
        public TableInfoAtl TableInfo
        {
            get
            {
                return _tableInfo;
            }
            // A null value throws ArgumentNullException, and assigning the instance already held
            // does nothing. Otherwise the Changing, ChangingCancel and Changed handlers are
            // detached from the old TableInfoAtl and attached to the new one, so only the current
            // table info forwards its change events to this part. The swap runs inside
            // BeginUpdate/EndUpdate.
            set
            {
                // 引数チェック
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                // 参照の比較
                if (value != _tableInfo)
                {
                    BeginUpdate();

                    _tableInfo.Changing -= Changing_EventHandler;
                    _tableInfo.ChangingCancel -= ChangingCancel_EventHandler;
                    _tableInfo.Changed -= Changed_EventHandler;
                    _tableInfo = value;
                    _tableInfo.Changing += Changing_EventHandler;
                    _tableInfo.ChangingCancel += ChangingCancel_EventHandler;
                    _tableInfo.Changed += Changed_EventHandler;

                    EndUpdate();
                }
            }
        }
        #endregion
        #region HorzLineInfos //［水平線情報］
        /// <summary>
        /// 水平線情報を取得または設定します。
        /// </summary>
        /// <value>水平線情報を設定します。</value>

        public EvvoDex.Core.Common.CollectionBase<LineInfo> HorzLineInfos
        {
            get
            {
                return _horzLineInfos;
            }
            // A null value throws ArgumentNullException. The previous collection is emptied with
            // Clear before the field is replaced, so any code still holding that old instance sees
            // it become empty. The new collection is stored by reference, not copied. Entry k is
            // the rule at the top edge of row k, with its Y measured from the part's top.
            set
            {
                // 引数チェック
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                BeginUpdate();
                if (_horzLineInfos != null)
                {
                    _horzLineInfos.Clear();
                }
                _horzLineInfos = value;
                EndUpdate();
            }
        }
        #endregion
        #region VertLineInfos //［垂直線情報］
        /// <summary>
        /// 垂直線情報を取得または設定します。
        /// </summary>
        /// <value>垂直線情報を設定します。</value>
        public EvvoDex.Core.Common.CollectionBase<LineInfo> VertLineInfos
        {
            get
            {
                return _vertLineInfos;
            }
            // Follows the same replacement rule as HorzLineInfos: null throws, the old collection
            // is cleared, and the new one is kept by reference. Entry k holds the X of the
            // boundary on the left of column k, so index 0 is the left edge and index ColumnCount
            // the right edge, measured from the part's left.
            set
            {
                // 引数チェック
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                BeginUpdate();
                if (_vertLineInfos != null)
                {
                    _vertLineInfos.Clear();
                }
                _vertLineInfos = value;
                EndUpdate();
            }
        }
        #endregion
        #region CellInfos //［セル情報］

        /// <summary>
        /// セル情報を取得または設定します。
        /// </summary>
        /// <value>セル情報を設定します。</value>
        public EvvoDex.Core.Common.CollectionBase<CellInfo2> CellInfos
        {
            get
            {
                return _cellInfos;
            }
            // Follows the same replacement rule as the line collections. Cells are kept row by
            // row: the cell at row r, column c sits at index r × ColumnCount + c. Most members
            // assume the count equals RowCount × ColumnCount.
            set
            {
                // 引数チェック
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                BeginUpdate();
                if (_cellInfos != null)
                {
                    _cellInfos.Clear();
                }
                _cellInfos = value;
                EndUpdate();
            }
        }
        #endregion
        #region Bounds //［境界線情報］
        /// <summary>
        /// 境界線情報を取得または設定します。
        /// </summary>
        /// <value>境界線情報を設定します。</value>
        public override RectD Bounds
        {
            // Only a changed rectangle is passed to the base, inside BeginUpdate/EndUpdate. Rule
            // positions are not touched here, so Resize moves the rules first and assigns Bounds
            // last.
            set
            {
                if (value != Bounds)
                {
                    BeginUpdate();
                    base.Bounds = value;
                    EndUpdate();
                }
            }
        }
        #endregion
        #region CellSelected //［セル情報］
        /// <summary>
        /// セルの選択状態を取得します。
        /// </summary>
        /// <value>セルの選択状態を取得します。</value>
        public bool CellSelected
        {
            // True as soon as any of the first RowCount × ColumnCount cells is flagged Selected;
            // false for a table with no selected cell.
            get
            {
                bool selected = false;
                for (int i = 0; i < TableInfo.RowCount * TableInfo.ColumnCount; i++)
                {
                    if (CellInfos[i].Selected)
                    {
                        selected = true;
                        break;
                    }
                }
                return selected;
            }
        }
        #endregion
        #region SelectedCell //［選択セル情報］
        /// <summary>
        /// 選択セルを取得します。
        /// </summary>
        /// <value>選択セルを取得します。</value>
        public int SelectedCell
        {
            // Returns the row-major index of the first selected cell, or -1 when none is selected.
            // With 3 columns, a selected cell at row 1, column 2 gives 5.
            get
            {
                int selectedCell = -1;
                for (int i = 0; i < TableInfo.RowCount * TableInfo.ColumnCount; i++)
                {
                    if (CellInfos[i].Selected)
                    {
                        selectedCell = i;
                        break;
                    }
                }
                return selectedCell;
            }
        }
        #endregion
        #region ColumnName //［表キー情報］
        /// <summary>
        /// 表のキー列名取得または設定します。
        /// </summary>
        /// <value>表のキー列名をを設定または取得します。</value>
        [Browsable(false)]
        public virtual string ColumnName
        {
            // Plain string storage. The cloning constructor copies it, but Copy and GetObjectData
            // do not touch it.
            get
            {
                return _columnname;
            }
            set
            {
                _columnname = value;
            }
        }
        #endregion
        #region FieldNames //［フィールド名情報］
        /// <summary>
        /// フィールド名リストを取得または設定します。
        /// </summary>
        /// <value>フィールド名リストを設定します。</value>
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            // The list is stored by reference and passed, together with FieldDatas, to the
            // DrawRectangle and DrawLine calls for backgrounds, rules and the frame. Clones and
            // Copy share the same ArrayList instead of copying it.
            get
            {
                return _fieldNames;
            }
            set
            {
                _fieldNames = value;
            }
        }
        #endregion
        #region FieldDatas //［フィールドデータ情報］
        /// <summary>
        /// フィールドデータリストを取得または設定します。
        /// </summary>
        /// <value>フィールドデータを設定します。</value>
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            // Paired with FieldNames and shared by reference in the same way. GetObjectData writes
            // neither list.
            get
            {
                return _fieldDatas;
            }
            set
            {
                _fieldDatas = value;
            }
        }
        #endregion
        #region ［プレビュー品質情報］
        /// <summary>
        /// プレビュー品質情報を取得または設定します。
        /// </summary>
        /// <value>プレビュー品質情報を設定します。</value>
        public ThumbnailQuality ViewQuality
        {
            // Plain stored value; GetObjectData does not write it.
            get { return viewQuality; }
            set { viewQuality = value; }
        }
        #endregion
        #region ［プレビュー画像設定情報］画像情報
        /// <summary>
        /// プレビュー画像設定情報を取得または設定します。
        /// </summary>
        /// <value>プレビュー画像設定情報を設定します。</value>
        [Browsable(false)]
        public List<ImageSourceParam> ImgParam
        {
            // Holds the preview image settings. GetThumbInfo and ReplaceThumbInfo look entries up
            // by Target and add one only when none matches. GetObjectData writes the list as an
            // array under ImageParam.
            get { return strThumbInfo; }
            set { strThumbInfo = value; }
        }
        #endregion
        #endregion
        #region Fields
        /// <summary>
        /// Starts as a fresh TableInfoAtl, whose RowCount and ColumnCount decide the grid that
        /// SetDefault builds in the default constructor.
        /// </summary>
        private TableInfoAtl _tableInfo = new TableInfoAtl();
        /// <summary>
        /// Holds RowCount + 1 horizontal rules once SetDefault or DefaultLineInfo has run; index k
        /// is the top edge of row k.
        /// </summary>
        private CollectionBase<LineInfo> _horzLineInfos = new CollectionBase<LineInfo>();
        /// <summary>
        /// Holds ColumnCount + 1 vertical rules after layout; index k is the left edge of column k.
        /// </summary>
        private CollectionBase<LineInfo> _vertLineInfos = new CollectionBase<LineInfo>();
        /// <summary>
        /// Holds one entry per cell in row-major order; GetRowColumnNo and GetCellNo convert
        /// between index and position.
        /// </summary>
        private CollectionBase<CellInfo2> _cellInfos = new CollectionBase<CellInfo2>();
        private string _columnname = string.Empty;
        /// <summary>
        /// Null until assigned; the drawing calls receive whatever is stored, null included.
        /// </summary>
        private ArrayList _fieldNames;
        private ArrayList _fieldDatas;
        ThumbnailQuality viewQuality = ThumbnailQuality.Default; // プレビュー品質情報
        List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>(); // プレビュー画像設定情報格納用リスト	
        #endregion
        #region Methods
        #region コンストラクタ
        /// <summary>
        /// TableAtlクラスのインスタンスを初期化します。
        /// </summary>
        public TableAtl()
        {
            // パーツのデフォルト値を設定
            SetDefault();

            // The handlers are hooked straight onto the field here because the initial
            // TableInfoAtl never passes through the TableInfo setter, which is what attaches them
            // in the other constructors.
            _tableInfo.Changing += Changing_EventHandler;
            _tableInfo.ChangingCancel += ChangingCancel_EventHandler;
            _tableInfo.Changed += Changed_EventHandler;
        }
        #endregion
        #region コンストラクタ(クローン作成用)
        /// <summary>
        /// drawingPartsクラスの初期化処理を行う。(クローン作成用)
        /// </summary>
        /// <param name="source">複製元パーツ</param>
        protected TableAtl(TableAtl source)
            : base(source)
        {
            // This constructor does not chain to the default one, so SetDefault is skipped and the
            // field initialisers leave empty collections to fill. Assigning through the TableInfo
            // setter moves the event handlers onto the cloned table info. Rules and cells are
            // cloned one by one, so the copy can be edited without touching the source.
            // ColumnName, FieldNames and FieldDatas are assigned by reference.
            TableInfo = source.TableInfo.Clone();
            foreach (LineInfo lineInfo in source.HorzLineInfos)
            {
                HorzLineInfos.Add(lineInfo.Clone());
            }
            foreach (LineInfo lineInfo in source.VertLineInfos)
            {
                VertLineInfos.Add(lineInfo.Clone());
            }
            foreach (CellInfo2 cellInfo in source.CellInfos)
            {
                CellInfos.Add(cellInfo.Clone());
            }
            ColumnName = source.ColumnName;
            FieldNames = source.FieldNames;
            FieldDatas = source.FieldDatas;
            // ImgParam is not null right after the field initialiser, so this branch runs. The
            // list is emptied and refilled with one Cone result per source entry.
            if (ImgParam != null)
            {
                ImgParam.Clear();
                foreach (ImageSourceParam thumb in source.ImgParam)
                {
                    ImgParam.Add(thumb.Cone());
                }
            }
        }
        #endregion
        #region クローン作成
        /// <summary>
        /// 自オブジェクトのクローンを作成します。
        /// </summary>
        /// <returns>自オブジェクトのクローンを返します。</returns>
        public override PartsBase Clone()
        {
            // Delegates to the protected copy constructor. The clone therefore holds copies of
            // rules, cells and table info, but shares FieldNames and FieldDatas.
            return new TableAtl(this);
        }
        #endregion
        #region コピー
        /// <summary>
        /// 自オブジェクトに複製元パーツをコピーします。
        /// </summary>
        /// <param name="sender">複製元パーツ</param>
        public override void Copy(object sender)
        {
            // Only another TableAtl is accepted. Anything else, null included, throws
            // InvalidCastException before any state changes.
            TableAtl source = sender as TableAtl;
            if (source == null)
            {
                throw new InvalidCastException();
            }
            BeginUpdate();

            // base.Copy runs first inside the update bracket. The table info is then replaced by a
            // clone, and each collection is cleared before being refilled with clones of the
            // source items, so old rules and cells never mix with new ones.
            base.Copy(source);

            TableInfo = source.TableInfo.Clone();
            HorzLineInfos.Clear();
            foreach (LineInfo lineInfo in source.HorzLineInfos)
            {
                HorzLineInfos.Add(lineInfo.Clone());
            }
            VertLineInfos.Clear();
            foreach (LineInfo lineInfo in source.VertLineInfos)
            {
                VertLineInfos.Add(lineInfo.Clone());
            }
            CellInfos.Clear();
            foreach (CellInfo2 cellInfo in source.CellInfos)
            {
                CellInfos.Add(cellInfo.Clone());
            }

            // EndUpdate is called with false here, unlike the parameterless calls elsewhere. The
            // field lists are assigned by reference after the bracket closes, while ColumnName and
            // ImgParam keep this part's values.
            EndUpdate(false);

            FieldNames = source.FieldNames;
            FieldDatas = source.FieldDatas;
        }
        #endregion
        #region 現在のバージョン
        /// <summary>
        /// 現在のバージョンを取得します。
        /// </summary>
        /// <value>後方互換性が保たれるように、オブジェクトの構造が変化するたびに増分を返します。</value>
        public Version CurrentVersion
        {
            // Returns a new Version(1, 0) on each read. GetObjectData stores it under
            // TableAtl_Version, and the deserialising constructor reads table data only when the
            // stored version is at least 1.0.
            get { return new Version(1, 0); }
        }
        #endregion
        #region コンストラクタ(シリアル化用)
        /// <summary>
        /// drawingPartsクラスの初期化処理を行う。(シリアル化用)
        /// </summary>
        /// <param name="info">SerializationInfoクラスの新しいインスタンス</param>
        /// <param name="context">StreamingContext情報</param>
        protected TableAtl(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            try
            {
                // The stored version gates the whole read. Data written with a lower version
                // leaves the part with the empty collections from the field initialisers, because
                // this constructor does not run SetDefault either.
                Version version = (Version)info.GetValue("TableAtl_Version", typeof(Version));
                if (version >= new Version(1, 0))
                {
                    TableInfo = (TableInfoAtl)info.GetValue("TableInfo", typeof(TableInfoAtl));
                    // Each collection is stored as a count followed by items keyed with a
                    // one-based suffix, e.g. HLI_Count = 3 with HLI_Item-1 to HLI_Item-3. These
                    // keys must stay identical to the ones written in GetObjectData.
                    int c = (int)info.GetValue("HLI_Count", typeof(int));
                    for (int i = 0; i < c; i++)
                    {
                        HorzLineInfos.Add((LineInfo)info.GetValue(string.Format("HLI_Item-{0}", i + 1), typeof(LineInfo)));
                    }
                    c = (int)info.GetValue("VLI_Count", typeof(int));
                    for (int i = 0; i < c; i++)
                    {
                        VertLineInfos.Add((LineInfo)info.GetValue(string.Format("VLI_Item-{0}", i + 1), typeof(LineInfo)));
                    }
                    c = (int)info.GetValue("CLI_Count", typeof(int));
                    for (int i = 0; i < c; i++)
                    {
                        CellInfos.Add((CellInfo2)info.GetValue(string.Format("CLI_Item-{0}", i + 1), typeof(CellInfo2)));
                    }

                    // プロパティ値呼び出し
                    try
                    {
                        // The preview settings are read in their own try block. If the ImageParam
                        // entry is missing or cannot be read, the catch leaves an empty list
                        // instead of failing the whole load.
                        if (ImgParam != null)
                        {
                            ImgParam.Clear();
                        }
                        else
                        {
                            ImgParam = new List<ImageSourceParam>();
                        }
                        ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImageParam", typeof(ImageSourceParam[])));
                    }
                    catch
                    {
                        ImgParam = new List<ImageSourceParam>();
                    }
                }
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                // A SerializationException from the outer block is written to the console and
                // rethrown with throw;, which keeps the original stack trace.
                System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
                throw;
            }
        }
        #endregion
        #region オブジェクトの状態を格納して、その状態を再構築する
        /// <summary>
        /// 自オブジェクトの状態を記憶したSerializationInfo取得します。
        /// </summary>
        /// <param name="info">SerializationInfo情報</param>
        /// <param name="context">StreamingContext情報</param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base part writes its values first. The table then adds its version, the
            // TableInfo object, each collection as a count plus one-based keyed items in the order
            // the deserialising constructor reads them, and finally the preview settings as an
            // array.
            base.GetObjectData(info, context);
            try
            {
                info.AddValue("TableAtl_Version", CurrentVersion);
                info.AddValue("TableInfo", TableInfo);
                int c = HorzLineInfos.Count;
                info.AddValue("HLI_Count", c);
                for (int i = 0; i < c; i++)
                {
                    info.AddValue(string.Format("HLI_Item-{0}", i + 1), HorzLineInfos[i]);
                }
                c = VertLineInfos.Count;
                info.AddValue("VLI_Count", c);
                for (int i = 0; i < c; i++)
                {
                    info.AddValue(string.Format("VLI_Item-{0}", i + 1), VertLineInfos[i]);
                }
                c = CellInfos.Count;
                info.AddValue("CLI_Count", c);
                for (int i = 0; i < c; i++)
                {
                    info.AddValue(string.Format("CLI_Item-{0}", i + 1), CellInfos[i]);
                }
                info.AddValue("ImageParam", ImgParam.ToArray());  // プレビュー画像用データ保存処理。
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
                throw;
            }
        }
        #endregion
        #region SetPartsBounds
        /// <summary>
        /// 指定された単位と矩形の幅と高さにパーツをリサイズします。
        /// </summary>
        /// <param name="unit">矩形の幅と高さの単位</param>
        /// <param name="bounds">矩形の幅と高さ</param>
        public override void SetPartsBounds(UnitType unit, RectD bounds)
        {
            // bounds goes through UnitTypeConverter.ToRect with the given unit and the part's
            // Unit. Resize then rescales the rules and adopts the converted rectangle, and both
            // steps run inside one BeginUpdate/EndUpdate pair.
            BeginUpdate();
            RectD targetRect = UnitTypeConverter.ToRect(Unit, unit, bounds);
            Resize(targetRect);
            EndUpdate();
        }
        #endregion
        #region Resize
        /// <summary>
        /// 指定された矩形に罫線をリサイズします。
        /// </summary>
        /// <param name="bounds">リサイズ後の矩形</param>
        public void Resize(RectD bounds)
        {
            // The current Bounds is read before anything changes, because the old size is the
            // reference for both scale factors. Bounds is replaced only at the very end.
            RectD org = Bounds;
            RectD dst = bounds;
            int i = 0;

            // Vertical rules keep their relative position: each X is multiplied by new width / old
            // width. For example, old width 200, new width 300 and a rule at X 80 moves the rule
            // to 120. Both end points take the scaled start X, so every rule stays vertical.
            if (org.Width != 0)
            {
                double wrate;
                wrate = dst.Width / org.Width;
                for (i = 0; i < VertLineInfos.Count; i++)
                {
                    PointD ptVT = VertLineInfos[i].StartPoint;
                    double nVTH = ptVT.X * wrate;
                    VertLineInfos[i].StartPoint = new PointD(nVTH, VertLineInfos[i].StartPoint.Y);
                    VertLineInfos[i].EndPoint = new PointD(nVTH, VertLineInfos[i].EndPoint.Y);
                }
            }
            else
            {
                // A zero old width gives no usable ratio, so the vertical rules are rebuilt
                // evenly. This creates ColumnCount + 1 lines spaced new width / ColumnCount apart;
                // width 90 with 3 columns gives X = 0, 30, 60, 90.
                double wd = dst.Width / TableInfo.ColumnCount;
                VertLineInfos.Clear();
                for (i = 0; i < TableInfo.ColumnCount + 1; i++)
                {
                    LineInfo lineInfo = new LineInfo();
                    double nX = wd * i;
                    lineInfo.StartPoint = new PointD(nX, 0);
                    lineInfo.EndPoint = new PointD(nX, dst.Height);
                    VertLineInfos.Add(lineInfo);
                }
            }
            // ■通常サイズ＞0の場合

            if (org.Height != 0)
            {
                double h_rate;
                // Horizontal rules are scaled the same way by new height / old height, and only
                // their Y changes. A rule at Y 50 in a table 100 high that is resized to 60 ends
                // at Y 30.
                h_rate = (dst.Height) / (org.Height);
                for (i = 0; i < HorzLineInfos.Count; i++)
                {
                    PointD ptHL = HorzLineInfos[i].StartPoint;
                    double nHLV = ptHL.Y * h_rate;
                    HorzLineInfos[i].StartPoint = new PointD(HorzLineInfos[i].StartPoint.X, nHLV);
                    HorzLineInfos[i].EndPoint = new PointD(HorzLineInfos[i].EndPoint.X, nHLV);
                }
            }
            else
            {
                // With a zero old height, the horizontal rules are rebuilt at equal spacing:
                // RowCount + 1 of them, from Y 0 to the new height.
                double ht = (dst.Height) / TableInfo.RowCount;
                HorzLineInfos.Clear();
                for (i = 0; i < TableInfo.RowCount + 1; i++)
                {
                    LineInfo lineInfo = new LineInfo();
                    double y = ht * i;
                    lineInfo.StartPoint = new PointD(0, y);
                    lineInfo.EndPoint = new PointD(dst.Width, y);
                    HorzLineInfos.Add(lineInfo);
                }
            }
            // ■水平線の調整
            for (i = 0; i < HorzLineInfos.Count; i++)
            {
                // Whichever branch ran, every horizontal rule is stretched to end at the new width
                // and every vertical rule at the new height, so the rules meet the outer frame.
                // Start points stay where the scaling put them.
                PointD posH = new PointD(dst.Width, HorzLineInfos[i].EndPoint.Y);
                HorzLineInfos[i].EndPoint = posH;
            }
            // ■垂直線の調整
            for (i = 0; i < VertLineInfos.Count; i++)
            {
                PointD posV = new PointD(VertLineInfos[i].EndPoint.X, dst.Height);
                VertLineInfos[i].EndPoint = posV;
            }

            // Assigning Bounds last goes through the override, which passes the rectangle to the
            // base only when it differs from the current one.
            this.Bounds = bounds;
        }
        #endregion
        #region Resize
        /// <summary>
        /// 指定された矩形に罫線をリサイズします。
        /// </summary>
        /// <param name="type">パーツの状態
        ///		<list type="bullet">
        ///			<item value="PartsCommon.StatusResizeStart">リサイズ開始状態</item>
        ///			<item value="PartsCommon.StatusResizeMove">リサイズ中状態</item>
        ///			<item value="PartsCommon.StatusResizeEnd">リサイズ終了状態</item>
        ///		</list>
        /// </param>
        /// <param name="baseParts">リサイズさせる元になるパーツ</param>
        /// <param name="tmpParts">リサイズさせるパーツ</param>
        /// <param name="keys">処理モード</param>
        public RectD Resize(uint type, PartsBase baseParts, PartsBase tmpParts, int keys)
        {
            // Rescales rule positions from baseParts to tmpParts (both expected to be TableAtl)
            // through ResizeLineInfo, which also copies the result into this part. It then adopts
            // tmpParts.Bounds and returns it.
            ResizeLineInfo(baseParts, tmpParts);
            Bounds = tmpParts.Bounds;
            return tmpParts.Bounds;
        }
        #endregion
        #region Resized
        /// <summary>
        /// リサイズ元のパーツの罫線・セル情報を取り込みます。
        /// </summary>
        /// <param name="source">リサイズさせる元になるパーツ</param>
        public void Resized(TableAtl source)
        {
            // Adopts the bounds and the very TableInfoAtl instance of source, without Clone, so
            // both parts refer to one table info and the setter attaches this part's handlers to
            // it. Rules and cells are deep-copied, and then each rule end point is reset to this
            // part's width or height.
            BeginUpdate();
            this.Bounds = source.Bounds;
            TableInfo = source.TableInfo;

            HorzLineInfos.Clear();
            foreach (LineInfo lineInfo in source.HorzLineInfos)
            {
                HorzLineInfos.Add(lineInfo.Clone());
            }
            VertLineInfos.Clear();
            foreach (LineInfo lineInfo in source.VertLineInfos)
            {
                VertLineInfos.Add(lineInfo.Clone());
            }
            for (int i = 0; i < HorzLineInfos.Count; i++)
            {
                PointD posH = new PointD(this.Bounds.Width, HorzLineInfos[i].EndPoint.Y);
                HorzLineInfos[i].EndPoint = posH;
            }
            for (int i = 0; i < VertLineInfos.Count; i++)
            {
                PointD posV = new PointD(VertLineInfos[i].EndPoint.X, this.Bounds.Height);
                VertLineInfos[i].EndPoint = posV;
            }
            CellInfos.Clear();
            foreach (CellInfo2 cellInfo in source.CellInfos)
            {
                CellInfos.Add(cellInfo.Clone());
            }
            EndUpdate();
        }
        #endregion
        #region ChangeRowColumn
        /// <summary>
        /// 行数・列数変更
        /// </summary>
        /// <param name="rowCount">行数</param>
        /// <param name="columnCount">列数</param>
        public void ChangeRowColumn(int rowCount, int columnCount)
        {
            int i, j;
            int count;
            int currentRow;
            int currentColumn;
            // Row and column changes are handled in two separate passes over the cell list. Rows
            // go first, using the old column count; columns go second, using the new row count.
            // The old counts are captured before TableInfo is updated because both passes need
            // them to compute indices.
            BeginUpdate();
            // 行数・列数の変更
            currentRow = TableInfo.RowCount;
            currentColumn = TableInfo.ColumnCount;
            // The new counts are written first because DefaultLineInfo, called next, lays out
            // RowCount + 1 and ColumnCount + 1 evenly spaced rules across the current Bounds. This
            // discards any rule positions that had been moved.
            TableInfo.RowCount = rowCount;
            TableInfo.ColumnCount = columnCount;
            // 罫線情報クリア・再設定
            DefaultLineInfo(Bounds);
            // 表枠情報の変更
            int row = rowCount - currentRow;
            // row and column hold the signed differences; going from 4 × 3 to 2 × 5 gives row = -2
            // and column = 2.
            int column = columnCount - currentColumn;
            if (row < 0)
            {
                // 行の削減
                row = -row;
                // Removing rows deletes trailing cells: RemoveAt is called repeatedly at the first
                // index of the first removed row. For 4 rows × 3 columns cut to 2 rows, row = 2
                // and count = 6, so six removals at index 6 leave cells 0 to 5.
                count = (currentRow - row) * currentColumn;
                int cnt = currentColumn * row;
                for (i = 0; i < cnt; i++)
                {
                    CellInfos.RemoveAt(count);
                }
                // 最終行の罫線書式は外線書式に変更する。
                count = (rowCount - 1) * currentColumn;
                // The cells of the new last row get the table's BorderStyle as their bottom side
                // and become OuterLine, since they now sit on the outer frame.
                for (i = 0; i < currentColumn; i++)
                {
                    CellInfos[count + i].FrameStyle[2].LineStyle = TableInfo.BorderStyle.Clone();
                    CellInfos[count + i].FrameStyle[2].FrameType = FrameType.OuterLine;
                }
            }
            else if (row > 0)
            {
                // 行の追加
                count = (currentRow - 1) * currentColumn;
                // When rows are added, the bottom sides of the old last row become inner rules
                // with the table's LineStyle, because the new rows will sit below them.
                for (i = 0; i < currentColumn; i++)
                {
                    CellInfos[count + i].FrameStyle[2].LineStyle = TableInfo.LineStyle.Clone();
                    CellInfos[count + i].FrameStyle[2].FrameType = FrameType.InnerLine;
                }

                // One template cell is prepared with the table fill, inner LineStyle on all four
                // sides and the default text registration. It is cloned for every new cell, so no
                // two cells share style objects.
                CellInfo2 cellTmp = new CellInfo2();
                cellTmp.CellStyle.FillStyle = TableInfo.FillStyle.Clone();
                for (i = 0; i < 4; i++)
                {
                    cellTmp.FrameStyle[i].LineStyle = TableInfo.LineStyle.Clone();
                    cellTmp.FrameStyle[i].FrameType = FrameType.InnerLine;
                }
                DefaultText(cellTmp);
                for (i = 0; i < row; i++)
                {
                    for (j = 0; j < currentColumn; j++)
                    {
                        CellInfo2 cellTemp = cellTmp.Clone();
                        // Each clone is adjusted by position: the first column gets an outer left
                        // side, the last column an outer right side, and only the last new row an
                        // outer bottom. In a single-column table, the same cell gets both outer
                        // sides.
                        if (j == 0)
                        {
                            cellTemp.FrameStyle[3].LineStyle = TableInfo.BorderStyle.Clone();
                            cellTemp.FrameStyle[3].FrameType = FrameType.OuterLine;
                        }
                        if (j == currentColumn - 1)
                        {
                            cellTemp.FrameStyle[1].LineStyle = TableInfo.BorderStyle.Clone();
                            cellTemp.FrameStyle[1].FrameType = FrameType.OuterLine;
                        }
                        if (i == row - 1)
                        {
                            cellTemp.FrameStyle[2].LineStyle = TableInfo.BorderStyle.Clone();
                            cellTemp.FrameStyle[2].FrameType = FrameType.OuterLine;
                        }
                        CellInfos.Add(cellTemp);
                    }
                }
            }


            if (column < 0)
            {
                // 列の削減
                column = -column;
                // Columns are removed row by row from the last row backwards, so removals never
                // shift the indices of rows still to be processed. Example, 2 rows × 4 columns cut
                // to 2: for row 1, count = 4 + 2 = 6, and two removals at 6 drop cells 6 and 7;
                // for row 0, count = 2 drops cells 2 and 3.
                for (i = rowCount - 1; i >= 0; i--)
                {
                    count = i * currentColumn + (currentColumn - column);
                    for (j = 0; j < column; j++)
                    {
                        CellInfos.RemoveAt(count);
                    }
                    // 右端列の罫線書式は外線書式に変更する
                    CellInfos[count - 1].FrameStyle[1].LineStyle = TableInfo.BorderStyle.Clone();
                    CellInfos[count - 1].FrameStyle[1].FrameType = FrameType.OuterLine;
                }
            }
            else if (column > 0)
            {
                // 列の追加
                CellInfo2 cellTmp = new CellInfo2();
                cellTmp.CellStyle.FillStyle = TableInfo.FillStyle.Clone();
                for (i = 0; i < 4; i++)
                {
                    cellTmp.FrameStyle[i].LineStyle = TableInfo.LineStyle.Clone();
                    cellTmp.FrameStyle[i].FrameType = FrameType.InnerLine;
                }
                DefaultText(cellTmp);
                // count = (i + 1) × old column count is the index just past the row's last cell.
                // Processing rows from the bottom keeps the indices of the rows above valid while
                // cells are inserted.
                for (i = rowCount - 1; i >= 0; i--)
                {
                    count = (i + 1) * currentColumn;
                    // The old rightmost cell of the row loses its outer right side and gets the
                    // inner LineStyle, because new columns will follow it.
                    CellInfos[count - 1].FrameStyle[1].LineStyle = TableInfo.LineStyle.Clone();
                    CellInfos[count - 1].FrameStyle[1].FrameType = FrameType.InnerLine;
                    for (j = 0; j < column; j++)
                    {
                        CellInfo2 cellTemp = cellTmp.Clone();
                        // New cells in the top row get an outer top side, and new cells in the
                        // bottom row an outer bottom side.
                        if (i == 0)
                        {
                            cellTemp.FrameStyle[0].LineStyle = TableInfo.BorderStyle.Clone();
                            cellTemp.FrameStyle[0].FrameType = FrameType.OuterLine;
                        }
                        if (i == rowCount - 1)
                        {
                            cellTemp.FrameStyle[2].LineStyle = TableInfo.BorderStyle.Clone();
                            cellTemp.FrameStyle[2].FrameType = FrameType.OuterLine;
                        }
                        // Every new cell is inserted at the same index, so each insertion pushes
                        // the earlier ones to the right. The first clone, j == 0, therefore ends
                        // up in the last column, which is why it receives the outer right side.
                        if (j == 0)
                        {
                            cellTemp.FrameStyle[1].LineStyle = TableInfo.BorderStyle.Clone();
                            cellTemp.FrameStyle[1].FrameType = FrameType.OuterLine;
                        }
                        CellInfos.Insert(count, cellTemp);
                    }
                }
            }
            //ゴミ掃除
            CleanAreaGroup();
            // CleanAreaGroup has just released any group or area number left on a single cell
            // after rows or columns were removed, before the update bracket closes.
            EndUpdate();
        }
        #endregion
        #region UpdateCell[All]StyleAll //［セルスタイルの変更(すべて)］
        /// <summary>
        /// すべてのセルの背景スタイルを変更する
        /// </summary>
        /// <param name="backStyle">背景スタイル設定値</param>
        /// <param name="propertyNames">背景スタイルプロパティ名(すべて更新時はnull)</param>
        public void UpdateCellStyleAll(Brush backStyle, List<string> propertyNames)
        {
            // The brush is first merged into TableInfo.FillStyle, and that merged table fill, not
            // backStyle itself, is then merged into every cell. Each per-cell call also dissolves
            // any fill area the cell belonged to.
            BeginUpdate();
            TableInfo.FillStyle = UpdateBrushStyle(TableInfo.FillStyle, backStyle, propertyNames);
            for (int i = 0; i < TableInfo.RowCount * TableInfo.ColumnCount; i++)
            {
                UpdateCellBackStyle(i, TableInfo.FillStyle, propertyNames);
            }
            EndUpdate();
        }
        #endregion
        #region UpdateBorderStyleAll //［罫線スタイル(枠)の変更(すべて)］
        /// <summary>
        /// すべてのセルの罫線スタイル(枠)を変更する
        /// </summary>
        /// <param name="borderStyle">罫線スタイル(枠)設定値</param>
        /// <param name="propertyNames">罫線スタイル(枠)プロパティ名(すべて更新時はnull)</param>
        public void UpdateBorderStyleAll(Pen borderStyle, List<string> propertyNames)
        {
            // Only the outer frame is touched. The merged TableInfo.BorderStyle is merged into the
            // sides of cells on the table edge, and those sides are marked OuterLine. A corner
            // cell gets two sides, and in a 1 × 1 table the single cell gets all four.
            BeginUpdate();
            TableInfo.BorderStyle = UpdatePenStyle(TableInfo.BorderStyle, borderStyle, propertyNames);
            Pen newSetting = TableInfo.BorderStyle;
            int row;
            int column;
            int rowCount = TableInfo.RowCount;
            int colCount = TableInfo.ColumnCount;
            for (row = 0; row < rowCount; row++)
            {
                for (column = 0; column < colCount; column++)
                {
                    CellInfo2 cellInfo;
                    cellInfo = CellInfos[row * colCount + column];
                    if (row == 0)
                    {
                        cellInfo.FrameStyle[0].LineStyle = UpdatePenStyle(cellInfo.FrameStyle[0].LineStyle, newSetting, propertyNames);
                        cellInfo.FrameStyle[0].FrameType = FrameType.OuterLine;
                    }
                    if (row == rowCount - 1)
                    {
                        cellInfo.FrameStyle[2].LineStyle = UpdatePenStyle(cellInfo.FrameStyle[2].LineStyle, newSetting, propertyNames);
                        cellInfo.FrameStyle[2].FrameType = FrameType.OuterLine;
                    }
                    if (column == 0)
                    {
                        cellInfo.FrameStyle[3].LineStyle = UpdatePenStyle(cellInfo.FrameStyle[3].LineStyle, newSetting, propertyNames);
                        cellInfo.FrameStyle[3].FrameType = FrameType.OuterLine;
                    }
                    if (column == colCount - 1)
                    {
                        cellInfo.FrameStyle[1].LineStyle = UpdatePenStyle(cellInfo.FrameStyle[1].LineStyle, newSetting, propertyNames);
                        cellInfo.FrameStyle[1].FrameType = FrameType.OuterLine;
                    }
                }
            }
            EndUpdate();
        }
        #endregion
        #region UpdateCellBackStyle //［セルスタイルの変更(指定セル)］
        /// <summary>
        /// 指定されたセルの背景スタイルを変更する
        /// </summary>
        /// <param name="cell">指定セル</param>
        /// <param name="backStyle">背景スタイル設定値</param>
        /// <param name="propertyNames">背景スタイルプロパティ名(すべて更新時はnull)</param>
        public void UpdateCellBackStyle(int cell, Brush backStyle, List<string> propertyNames)
        {
            // If the cell belongs to a fill area, the whole area is dissolved first, which resets
            // the area number and anchor of every member cell.
            BeginUpdate();
            int fillAreaNo = CellInfos[cell].FillAreaNo;
            if (fillAreaNo > 0)
            {
                ReleaseFillArea(fillAreaNo);
            }
            int row;
            int column;
            // After the brush merge, the cell's CellStyle.Row and Column point back at the cell
            // itself and its area number is 0, making it a separate fill. GetAreaArea reads Row
            // and Column as the top-left anchor of a fill area.
            row = GetRowColumnNo(cell, out column);
            CellInfos[cell].CellStyle.FillStyle = UpdateBrushStyle(CellInfos[cell].CellStyle.FillStyle, backStyle, propertyNames);
            CellInfos[cell].CellStyle.Row = row;
            CellInfos[cell].CellStyle.Column = column;
            CellInfos[cell].FillAreaNo = 0;
            EndUpdate();
        }
        #endregion
        #region UpdateAreaBackStyle //［セルスタイルの変更(領域セル)］
        /// <summary>
        /// 指定された領域のセルの背景スタイルを変更する
        /// </summary>
        /// <param name="startCell">始点セル</param>
        /// <param name="endCell">終点セル</param>
        /// <param name="backStyle">背景スタイル設定値</param>
        /// <param name="propertyNames">背景スタイルプロパティ名(すべて更新時はnull)</param>
        public void UpdateAreaBackStyle(int startCell, int endCell, Brush backStyle, List<string> propertyNames)
        {
            // startCell must be the top-left corner and endCell the bottom-right: the row and
            // column spans are taken as end minus start plus one, with no reordering. With 4
            // columns, cells 5 and 10 give rows 1 to 2 and columns 1 to 2.
            BeginUpdate();
            int startRow;
            int startColumn;
            startRow = GetRowColumnNo(startCell, out startColumn);
            int endRow;
            int endColumn;
            endRow = GetRowColumnNo(endCell, out endColumn);
            int rows;
            int columns;
            rows = endRow - startRow + 1;
            columns = endColumn - startColumn + 1;
            int colNum;
            int i;
            int row;
            int column;
            int cell;
            int areaNo;
            // Fill areas overlapping the range are dissolved first, so the number picked next may
            // be one just freed and no cell is left in a partly overwritten area.
            for (i = 0; i < rows; i++)
            {
                row = startRow + i;
                for (colNum = 0; colNum < columns; colNum++)
                {
                    column = startColumn + colNum;
                    cell = GetCellNo(row, column);
                    areaNo = CellInfos[cell].FillAreaNo;
                    if (areaNo > 0)
                    {
                        ReleaseFillArea(areaNo);
                    }
                }
            }
            areaNo = GetUsableFillAreaNo();
            bool bSameArea = true;
            Brush baseBrush = CellInfos[GetCellNo(startRow, startColumn)].CellStyle.FillStyle;
            for (i = 0; i < rows; i++)
            {
                row = startRow + i;
                for (colNum = 0; colNum < columns; colNum++)
                {
                    column = startColumn + colNum;
                    cell = GetCellNo(row, column);
                    // Each cell's brush is merged separately, so with a partial property list the
                    // cells can end up different. Every cell records the range's top-left as its
                    // anchor, and bSameArea tracks whether all merged brushes still match the
                    // first one.
                    CellInfos[cell].CellStyle.FillStyle = UpdateBrushStyle(CellInfos[cell].CellStyle.FillStyle, backStyle, propertyNames);
                    CellInfos[cell].CellStyle.Row = startRow;
                    CellInfos[cell].CellStyle.Column = startColumn;
                    if (colNum == 0 && i == 0)
                    {
                        baseBrush = CellInfos[cell].CellStyle.FillStyle;
                    }
                    else if (bSameArea)
                    {
                        bSameArea = IsSameBrush(baseBrush, CellInfos[cell].CellStyle.FillStyle);
                    }
                }
            }
            // The area number is written only when every merged brush matches. Otherwise the cells
            // keep area number 0 while still holding the anchor set above.
            if (bSameArea)
            {
                for (i = 0; i < rows && bSameArea != false; i++)
                {
                    row = startRow + i;
                    for (colNum = 0; colNum < columns; colNum++)
                    {
                        column = startColumn + colNum;
                        cell = GetCellNo(row, column);
                        CellInfos[cell].FillAreaNo = areaNo;
                    }
                }
            }
            EndUpdate();
        }
        #endregion
        #region UpdateCellBorderStyle //［罫線スタイルの変更(指定セル)］
        /// <summary>
        /// 指定セルの罫線スタイルを設定する
        /// </summary>
        /// <param name="cell">指定セル</param>
        /// <param name="borderStyle">罫線スタイル設定値</param>
        /// <param name="propertyNames">罫線スタイルプロパティ名(すべて更新時はnull)</param>
        public void UpdateCellBorderStyle(int cell, Pen borderStyle, List<string> propertyNames)
        {
            BeginUpdate();
            // All four sides of the cell get the merged pen and FrameType.Manual. Each existing
            // neighbour then gets a copy of the matching pen on its facing side with
            // FrameType.None, so both cells hold the same style while only this cell's side is
            // flagged.
            foreach (FrameStyle frameStyle in CellInfos[cell].FrameStyle)
            {
                Pen style = UpdatePenStyle(frameStyle.LineStyle, borderStyle, propertyNames);
                frameStyle.LineStyle = style;
                frameStyle.FrameType = FrameType.Manual;
            }
            // 隣接セルのセルのフレームタイプをなしにする
            int i = GetNextCellNo(cell, 0);
            if (i >= 0)
            {
                CellInfos[i].FrameStyle[2].FrameType = FrameType.None;
                CellInfos[i].FrameStyle[2].LineStyle = CellInfos[cell].FrameStyle[0].LineStyle.Clone();
            }
            i = GetNextCellNo(cell, 1);
            if (i >= 0)
            {
                CellInfos[i].FrameStyle[3].FrameType = FrameType.None;
                CellInfos[i].FrameStyle[3].LineStyle = CellInfos[cell].FrameStyle[1].LineStyle.Clone();
            }
            i = GetNextCellNo(cell, 2);
            if (i >= 0)
            {
                CellInfos[i].FrameStyle[0].FrameType = FrameType.None;
                CellInfos[i].FrameStyle[0].LineStyle = CellInfos[cell].FrameStyle[2].LineStyle.Clone();
            }
            i = GetNextCellNo(cell, 3);
            if (i >= 0)
            {
                CellInfos[i].FrameStyle[1].FrameType = FrameType.None;
                CellInfos[i].FrameStyle[1].LineStyle = CellInfos[cell].FrameStyle[3].LineStyle.Clone();
            }
            // Only this cell leaves its border area; the other cells of that area keep their
            // number.
            CellInfos[cell].BorderAreaNo = 0;
            EndUpdate();
        }
        #endregion
        #region UpdateAreaBorderStyle //［罫線スタイル(枠)の変更(領域セル)］
        /// <summary>
        /// 指定された領域のセルの罫線スタイルを変更する
        /// </summary>
        /// <param name="startCell">始点セル</param>
        /// <param name="endCell">終点セル</param>
        /// <param name="borderStyle">罫線スタイル設定値</param>
        /// <param name="propertyNames">罫線スタイルプロパティ名(すべて更新時はnull)</param>
        public void UpdateAreaBorderStyle(int startCell, int endCell, Pen borderStyle, List<string> propertyNames)
        {
            BeginUpdate();
            // GetCellCase returns 1 when the whole range is one group, which gives GroupLine. A
            // single cell, plain cells or a mix give AreaLine.
            int cellCase = GetCellCase(startCell, endCell);
            FrameType frameType = (cellCase == 1) ? FrameType.GroupLine : FrameType.AreaLine;
            int startRow;
            int startColumn;
            // As in UpdateAreaBackStyle, startCell is taken as the top-left corner and endCell as
            // the bottom-right, without reordering.
            startRow = GetRowColumnNo(startCell, out startColumn);
            int endRow;
            int endColumn;
            endRow = GetRowColumnNo(endCell, out endColumn);
            int rows;
            int columns;
            rows = endRow - startRow + 1;
            columns = endColumn - startColumn + 1;
            int colNum;
            int i;
            int row;
            int column;
            int cell;
            int borderArea;
            // Border areas overlapping the range are released first, which turns their AreaLine
            // sides into Manual, before a free number is chosen.
            for (i = 0; i < rows; ++i)
            {
                row = startRow + i;
                for (colNum = 0; colNum < columns; ++colNum)
                {
                    column = startColumn + colNum;
                    cell = GetCellNo(row, column);
                    borderArea = CellInfos[cell].BorderAreaNo;
                    if (borderArea > 0)
                    {
                        ReleaseBorderArea(borderArea);
                    }
                }
            }
            borderArea = GetUsableBorderAreaNo();
            for (i = 0; i < rows; ++i)
            {
                row = startRow + i;
                for (colNum = 0; colNum < columns; ++colNum)
                {
                    column = startColumn + colNum;
                    cell = GetCellNo(row, column);
                    // Only the perimeter of the range is restyled: the top side of the first row,
                    // the bottom of the last, the left of the first column and the right of the
                    // last. The outside neighbour of each restyled side gets a clone of the pen
                    // with FrameType.None. Interior sides are left as they were.
                    if (i == 0)
                    {
                        Pen pen = UpdatePenStyle(CellInfos[cell].FrameStyle[0].LineStyle, borderStyle, propertyNames);
                        CellInfos[cell].FrameStyle[0].LineStyle = pen;
                        CellInfos[cell].FrameStyle[0].FrameType = frameType;
                        int SiteCell;
                        SiteCell = GetNextCellNo(cell, 0);
                        if (SiteCell >= 0)
                        {
                            CellInfos[SiteCell].FrameStyle[2].LineStyle = pen.Clone();
                            CellInfos[SiteCell].FrameStyle[2].FrameType = FrameType.None;
                        }
                    }
                    if (i == (rows - 1))
                    {
                        Pen pen = UpdatePenStyle(CellInfos[cell].FrameStyle[2].LineStyle, borderStyle, propertyNames);
                        CellInfos[cell].FrameStyle[2].LineStyle = pen;
                        CellInfos[cell].FrameStyle[2].FrameType = frameType;
                        int SiteCell;
                        SiteCell = GetNextCellNo(cell, 2);
                        if (SiteCell >= 0)
                        {
                            CellInfos[SiteCell].FrameStyle[0].LineStyle = pen.Clone();
                            CellInfos[SiteCell].FrameStyle[0].FrameType = FrameType.None;
                        }
                    }
                    if (colNum == 0)
                    {
                        Pen pen = UpdatePenStyle(CellInfos[cell].FrameStyle[3].LineStyle, borderStyle, propertyNames);
                        CellInfos[cell].FrameStyle[3].LineStyle = pen;
                        CellInfos[cell].FrameStyle[3].FrameType = frameType;
                        int SiteCell;
                        SiteCell = GetNextCellNo(cell, 3);
                        if (SiteCell >= 0)
                        {
                            CellInfos[SiteCell].FrameStyle[1].LineStyle = pen.Clone();
                            CellInfos[SiteCell].FrameStyle[1].FrameType = FrameType.None;
                        }
                    }
                    if (colNum == (columns - 1))
                    {
                        Pen pen = UpdatePenStyle(CellInfos[cell].FrameStyle[1].LineStyle, borderStyle, propertyNames);
                        CellInfos[cell].FrameStyle[1].LineStyle = pen;
                        CellInfos[cell].FrameStyle[1].FrameType = frameType;
                        int SiteCell;
                        SiteCell = GetNextCellNo(cell, 1);
                        if (SiteCell >= 0)
                        {
                            CellInfos[SiteCell].FrameStyle[3].LineStyle = pen.Clone();
                            CellInfos[SiteCell].FrameStyle[3].FrameType = FrameType.None;
                        }
                    }
                    // Every cell of the range, interior ones included, carries the new border area
                    // number, so ReleaseBorderArea, CleanAreaGroup and GetAreaArea can find the
                    // whole area later.
                    CellInfos[cell].BorderAreaNo = borderArea;
                }
            }
            EndUpdate();
        }
        #endregion
        #region UpdateLineStyle //［罫線スタイルの変更(罫線単位)］
        /// <summary>
        /// 指定された罫線の罫線スタイルを変更する
        /// </summary>
        /// <param name="line">罫線</param>
        /// <param name="isHorzLine">true:横罫線,false:縦罫線</param>
        /// <param name="lineStyle">罫線スタイル設定</param>
        /// <param name="propertyNames">罫線スタイルプロパティ名(すべて更新時はnull)</param>
        public void UpdateLineStyle(int line, bool isHorzLine, Pen lineStyle, List<string> propertyNames)
        {
            int rows = TableInfo.RowCount;
            int columns = TableInfo.ColumnCount;
            int rowNum;
            int colNum;
            CellInfo2 cellInfo;
            if (isHorzLine)
            {
                for (colNum = 0; colNum < columns; colNum++)
                {
                    // The owning side is the bottom of the upper cell, marked InnerLine. The lower
                    // cell's top receives a clone with FrameType.None, so both cells describe the
                    // same rule.
                    cellInfo = CellInfos[line * columns + colNum];
                    Pen style = UpdatePenStyle(cellInfo.FrameStyle[2].LineStyle, lineStyle, propertyNames);
                    cellInfo.FrameStyle[2].LineStyle = style;
                    cellInfo.FrameStyle[2].FrameType = FrameType.InnerLine;
                    // 隣接セルの上線スタイルを同期させる
                    cellInfo = CellInfos[(line + 1) * columns + colNum];
                    cellInfo.FrameStyle[0].LineStyle = style.Clone();
                    cellInfo.FrameStyle[0].FrameType = FrameType.None;
                }
            }
            else
            {
                for (rowNum = 0; rowNum < rows; rowNum++)
                {
                    cellInfo = CellInfos[rowNum * columns + line];
                    Pen style = UpdatePenStyle(cellInfo.FrameStyle[1].LineStyle, lineStyle, propertyNames);
                    cellInfo.FrameStyle[1].LineStyle = style;
                    cellInfo.FrameStyle[1].FrameType = FrameType.InnerLine;
                    cellInfo = CellInfos[rowNum * columns + line + 1];
                    cellInfo.FrameStyle[3].LineStyle = style.Clone();
                    cellInfo.FrameStyle[3].FrameType = FrameType.None;
                }
            }
        }
        #endregion
        #region UpdateAreaLineStyle //［罫線スタイルの変更(領域)］
        /// <summary>
        /// 指定された領域の太線スタイルを変更する
        /// </summary>
        /// <param name="startCell">始点セル</param>
        /// <param name="endCell">終点セル</param>
        /// <param name="lineStyle">罫線スタイル設定値</param>
        /// <param name="propertyNames">罫線スタイルプロパティ名(すべて更新時はnull)</param>
        public void UpdateAreaLineStyle(int startCell, int endCell, Pen lineStyle, List<string> propertyNames)
        {
            // Restyles only the rules inside the range, never its perimeter. Start and end are
            // again taken as the top-left and bottom-right corners.
            BeginUpdate();
            int startRow;
            int startColumn;
            startRow = GetRowColumnNo(startCell, out startColumn);
            int endRow;
            int endColumn;
            endRow = GetRowColumnNo(endCell, out endColumn);
            int rows;
            int columns;
            rows = endRow - startRow + 1;
            columns = endColumn - startColumn + 1;
            int colNum;
            int i;
            int row;
            int column;
            int cell;
            // 横線
            if (rows > 1)
            {
                // Interior horizontal rules are the bottoms of all rows but the last, so a one-row
                // range has none. The neighbour's top side only has its type set to None; its pen
                // is left as it was.
                for (i = 0; i < rows - 1; i++)
                {
                    row = startRow + i;
                    for (colNum = 0; colNum < columns; colNum++)
                    {
                        column = startColumn + colNum;
                        cell = GetCellNo(row, column);
                        Pen style = UpdatePenStyle(CellInfos[cell].FrameStyle[2].LineStyle, lineStyle, propertyNames);
                        CellInfos[cell].FrameStyle[2].LineStyle = style;
                        CellInfos[cell].FrameStyle[2].FrameType = FrameType.InnerLine;
                        // 隣接セルの上線のフレームタイプをなしにする
                        int siteCell;
                        siteCell = GetNextCellNo(cell, 2);
                        if (siteCell >= 0)
                        {
                            CellInfos[siteCell].FrameStyle[0].FrameType = FrameType.None;
                        }
                    }
                }
            }
            // 縦線
            if (columns > 1)
            {
                // Interior vertical rules are the right sides of all columns but the last, in each
                // row of the range; a one-column range has none.
                for (i = 0; i < rows; i++)
                {
                    row = startRow + i;
                    for (colNum = 0; colNum < columns - 1; colNum++)
                    {
                        column = startColumn + colNum;
                        cell = GetCellNo(row, column);
                        Pen style = UpdatePenStyle(CellInfos[cell].FrameStyle[1].LineStyle, lineStyle, propertyNames);
                        CellInfos[cell].FrameStyle[1].LineStyle = style;
                        CellInfos[cell].FrameStyle[1].FrameType = FrameType.InnerLine;
                        int siteCell;
                        siteCell = GetNextCellNo(cell, 1);
                        if (siteCell >= 0)
                        {
                            CellInfos[siteCell].FrameStyle[3].FrameType = FrameType.None;
                        }
                    }
                }
            }
            EndUpdate();
        }
        #endregion
        #region UpdateStyle
        /// <summary>
        /// 表初期化
        /// </summary>
        /// <param name="source">コピー元になるパーツ</param>
        public void UpdateStyle(PartsBase source)
        {
            // source must be a TableAtl, since the as cast yields null otherwise and the first
            // member access throws. Table info, rules and cells are replaced by clones, while
            // bounds, field lists and the base part's values stay as they are.
            TableAtl tableParts = source as TableAtl;
            BeginUpdate();
            TableInfo = tableParts.TableInfo.Clone();
            HorzLineInfos.Clear();
            foreach (LineInfo lineInfo in tableParts.HorzLineInfos)
            {
                HorzLineInfos.Add(lineInfo.Clone());
            }
            VertLineInfos.Clear();
            foreach (LineInfo lineInfo in tableParts.VertLineInfos)
            {
                VertLineInfos.Add(lineInfo.Clone());
            }
            CellInfos.Clear();
            foreach (CellInfo2 cellInfo in tableParts.CellInfos)
            {
                CellInfos.Add(cellInfo.Clone());
            }
            EndUpdate();
        }
        #endregion
        #region UpdateLineStyleAll //［罫線スタイルの変更(すべて)］
        /// <summary>
        /// すべての罫線の罫線スタイルを変更する
        /// </summary>
        /// <param name="lineStyle">罫線スタイル設定値</param>
        /// <param name="propertyNames">罫線スタイルプロパティ名(すべて更新時はnull)</param>

        public void UpdateLineStyleAll(Pen lineStyle, List<string> propertyNames)
        {
            BeginUpdate();
            // The pen is merged into TableInfo.LineStyle, and the merged table pen is passed to
            // UpdateLineStyle for each interior rule. A 3 × 4 table has 2 horizontal and 3
            // vertical interior rules, and a single row or column has none in that direction.
            TableInfo.LineStyle = UpdatePenStyle(TableInfo.LineStyle, lineStyle, propertyNames);
            Pen setting = TableInfo.LineStyle;
            int rows = TableInfo.RowCount;
            int columns = TableInfo.ColumnCount;
            int i;
            // 横罫線
            if (rows > 1)
            {
                for (i = 0; i < rows - 1; i++)
                {
                    UpdateLineStyle(i, true, setting, propertyNames);
                }
            }
            // 縦罫線
            if (columns > 1)
            {
                for (i = 0; i < columns - 1; i++)
                {
                    UpdateLineStyle(i, false, setting, propertyNames);
                }
            }
            EndUpdate();
        }
        #endregion
        #region UpdateBrushStyle
        /// <summary>
        /// 現在のブラシ情報から更新対象プロパティを取得する
        /// </summary>
        /// <param name="baseBrush"></param>
        /// <param name="changedBrush"></param>
        /// <param name="propertyNames"></param>
        /// <returns></returns>
        private Brush UpdateBrushStyle(Brush baseBrush, Brush changedBrush, List<string> propertyNames)
        {
            // A null or empty list means a full replacement by a clone of changedBrush. A change
            // of brush type also means a full replacement, because property-wise merging is done
            // only within one brush kind.
            if (propertyNames == null || propertyNames.Count == 0)
            {
                return changedBrush.Clone();
            }
            if (baseBrush.Type != changedBrush.Type)
            {
                return changedBrush.Clone();
            }

            // Otherwise a clone of the base brush is the starting point, and each property not
            // named in propertyNames is taken from changedBrush; named properties keep the base
            // value. An ObjectType entry keeps the whole base clone untouched.
            Brush newField = baseBrush.Clone();

            if (propertyNames.Contains("ObjectType") == false)
            {
                switch (changedBrush.Type)
                {
                    case BrushType.Solid:
                        {
                            SolidBrush obj = newField as SolidBrush;
                            SolidBrush changed = changedBrush as SolidBrush;
                            // A solid brush has only its color to take over.
                            if (!propertyNames.Contains("Color")) obj.Color = changed.Color;

                        }
                        break;
                    case BrushType.Hatch:
                        {
                            HatchBrush obj = newField as HatchBrush;
                            HatchBrush changed = changedBrush as HatchBrush;
                            if (!propertyNames.Contains("Style")) obj.Style = changed.Style;
                            if (!propertyNames.Contains("ForegroundColor")) obj.ForegroundColor = changed.ForegroundColor;
                            if (!propertyNames.Contains("BackgroundColor")) obj.BackgroundColor = changed.BackgroundColor;

                        }
                        break;
                    case BrushType.Image:
                        {
                            ImageBrush obj = newField as ImageBrush;
                            ImageBrush changed = changedBrush as ImageBrush;
                            if (!propertyNames.Contains("ImageSource"))
                            {
                                // 画像ソースを複製する（範囲で編集するとブラシパラメータに同じ画像インスタンスが設定されるため、相互に影響してしまう）
                                obj = new ImageBrush(changed.Source) { TileMode = obj.TileMode, TileX = obj.TileX, TileY = obj.TileY, Stretch = obj.Stretch, AlignmentX = obj.AlignmentX, AlignmentY = obj.AlignmentY }.Clone() as ImageBrush;
                                newField = obj;
                            }
                            // TileX and TileY are considered only together with TileMode, so
                            // naming TileMode keeps all three from the base.
                            if (!propertyNames.Contains("TileMode"))
                            {
                                obj.TileMode = changed.TileMode;
                                if (!propertyNames.Contains("TileX")) obj.TileX = changed.TileX;
                                if (!propertyNames.Contains("TileY")) obj.TileY = changed.TileY;
                            }
                            if (!propertyNames.Contains("Stretch"))
                            {
                                obj.Stretch = changed.Stretch;
                                // Alignment follows the stretch mode of changedBrush: AlignmentX
                                // is taken only for None or Uniform, and AlignmentY only for None
                                // or UniformToFill. Neither is taken when Stretch itself is named.
                                if (changed.Stretch == ImageStretch.None || changed.Stretch == ImageStretch.Uniform)
                                {
                                    if (!propertyNames.Contains("AlignmentX")) obj.AlignmentX = changed.AlignmentX;
                                }
                                if (changed.Stretch == ImageStretch.None || changed.Stretch == ImageStretch.UniformToFill)
                                {
                                    if (!propertyNames.Contains("AlignmentY")) obj.AlignmentY = changed.AlignmentY;
                                }
                            }
                        }
                        break;
                    case BrushType.Gradient:
                        {
                            GradientBrush obj = newField as GradientBrush;
                            GradientBrush changed = changedBrush as GradientBrush;
                            if (!propertyNames.Contains("Style")) obj.Style = changed.Style;
                            // Gradient colors are replaced as a two-stop array at 0 and 100, built
                            // from the new start or end color and the current value at the other
                            // end.
                            if (!propertyNames.Contains("StartColor")) obj.Colors = new GradientColor[] { new GradientColor(changed.StartColor, 0), new GradientColor(obj.EndColor, 100) };
                            if (!propertyNames.Contains("EndColor")) obj.Colors = new GradientColor[] { new GradientColor(obj.StartColor, 0), new GradientColor(changed.EndColor, 100) };
                            if (!propertyNames.Contains("OffsetX")) obj.OffsetX = changed.OffsetX;
                            if (!propertyNames.Contains("OffsetY")) obj.OffsetY = changed.OffsetY;
                            if (!propertyNames.Contains("Angle")) obj.Angle = changed.Angle;
                        }
                        break;
                }
            }
            return newField;
        }
        #endregion
        #region UpdatePenStyle
        /// <summary>
        /// 現在の罫線スタイルから更新対象プロパティを取得する
        /// </summary>
        /// <param name="basePen"></param>
        /// <param name="changedPen"></param>
        /// <param name="propertyNames"></param>
        /// <returns></returns>
        private Pen UpdatePenStyle(Pen basePen, Pen changedPen, List<string> propertyNames)
        {
            // Unlike UpdateBrushStyle, only null means a full replacement. An empty list copies
            // dash style, width, line join, caps and brush from changedPen into a clone of
            // basePen, which keeps basePen's other values such as Unit. A Color entry keeps
            // basePen's whole brush.
            if (propertyNames == null)
            {
                return changedPen.Clone();
            }
            Pen newField = basePen.Clone();
            if (!propertyNames.Contains("DashStyle")) newField.DashStyle = changedPen.DashStyle;
            if (!propertyNames.Contains("Width")) newField.Width = changedPen.Width;
            if (!propertyNames.Contains("LineJoin")) newField.LineJoin = changedPen.LineJoin;
            if (!propertyNames.Contains("StartCap")) newField.StartCap = changedPen.StartCap;
            if (!propertyNames.Contains("EndCap")) newField.EndCap = changedPen.EndCap;
            if (!propertyNames.Contains("EndCap")) newField.EndCap = changedPen.EndCap;
            if (!propertyNames.Contains("Color")) newField.Brush = changedPen.Brush.Clone();
            return newField;
        }
        #endregion
        #region UpdateCell[All]TextStyle //［セルスタイルの変更］
        /// <summary>
        /// 指定されたセルのテキスト属性を更新する
        /// </summary>
        /// <param name="cell">指定セル</param>
        /// <param name="parts">テキストパーツ</param>
        /// <param name="style">false:テキストの変更,true:スタイルの変更</param>
        /// <param name="allView">全て表示</param>
        /// <param name="selected">選択セル状態</param>
        /// <param name="propertyNames">スタイルプロパティ名(すべて更新時はnull)</param>
        public void UpdateCellTextStyle(int cell, DataFrame parts, bool style, bool allView, bool selected, List<string> propertyNames)
        {
            // Both parts are read as TextBaseAtl, so parts.InternalParts and the cell's text must
            // each hold one. style selects which values are copied: false copies text, text color,
            // AllView and Selected; true copies font name, size, the four style flags and both
            // alignments.
            BeginUpdate();
            TextBaseAtl src = parts.InternalParts as TextBaseAtl;
            TextBaseAtl dest = CellInfos[cell].Text.InternalParts as TextBaseAtl;

            // A null or empty list copies the whole selected group. Otherwise each value named in
            // the list is left unchanged on the cell.
            if (propertyNames == null || (propertyNames != null && propertyNames.Count == 0))
            {
                if (!style)
                {
                    dest.Text = src.Text;
                    dest.Font.Fill = src.Font.Fill.Clone();
                    CellInfos[cell].AllView = allView;
                    CellInfos[cell].Selected = selected;
                }
                else
                {
                    dest.Font.Name = src.Font.Name;
                    dest.Font.Size = src.Font.Size;
                    // Only the Bold, Italic, Underline and Strikeout bits of the source style are
                    // carried over; any other bits in the source are dropped.
                    FontStyle fs = FontStyle.Regular;
                    fs |= src.Font.Style & FontStyle.Bold;
                    fs |= src.Font.Style & FontStyle.Italic;
                    fs |= src.Font.Style & FontStyle.Underline;
                    fs |= src.Font.Style & FontStyle.Strikeout;
                    dest.Font.Style = fs;
                    dest.Frame.TextAlignment = src.Frame.TextAlignment;
                    dest.Frame.LineAlignment = src.Frame.LineAlignment;
                }
            }
            else
            {
                if (!style)
                {
                    if (!propertyNames.Contains("Text"))
                    {
                        dest.Text = src.Text;
                    }
                    if (!propertyNames.Contains("Color"))
                    {
                        dest.Font.Fill = src.Font.Fill.Clone();
                    }
                    if (!propertyNames.Contains("AllView"))
                    {
                        CellInfos[cell].AllView = allView;
                    }
                    if (!propertyNames.Contains("Selected"))
                    {
                        CellInfos[cell].Selected = selected;
                    }
                }
                else
                {
                    if (!propertyNames.Contains("Name"))
                    {
                        dest.Font.Name = src.Font.Name;
                    }
                    if (!propertyNames.Contains("Size"))
                    {
                        dest.Font.Size = src.Font.Size;
                    }
                    // Each flag not named in the list is cleared and then copied from the source,
                    // while named flags keep the cell's bit. Example: cell Bold | Italic, source
                    // Underline, list naming Italic: Bold is cleared, Italic is kept and Underline
                    // is set, giving Italic | Underline.
                    FontStyle fs;
                    fs = dest.Font.Style;
                    if (!propertyNames.Contains("Bold"))
                    {
                        fs &= (~FontStyle.Bold);
                        fs |= src.Font.Style & FontStyle.Bold;
                    }
                    if (!propertyNames.Contains("Italic"))
                    {
                        fs &= (~FontStyle.Italic);
                        fs |= src.Font.Style & FontStyle.Italic;
                    }
                    if (!propertyNames.Contains("Underline"))
                    {
                        fs &= (~FontStyle.Underline);
                        fs |= src.Font.Style & FontStyle.Underline;
                    }
                    if (!propertyNames.Contains("Strikeout"))
                    {
                        fs &= (~FontStyle.Strikeout);
                        fs |= src.Font.Style & FontStyle.Strikeout;
                    }
                    dest.Font.Style = fs;
                    if (!propertyNames.Contains("TextAlignment"))
                    {
                        dest.Frame.TextAlignment = src.Frame.TextAlignment;
                    }
                    if (!propertyNames.Contains("LineAlignment"))
                    {
                        dest.Frame.LineAlignment = src.Frame.LineAlignment;
                    }
                }
            }
            EndUpdate();
        }
        #endregion
        #region Render
        /// <summary>
        /// パーツを描画先に描画します。
        /// </summary>
        /// <param name="drawingObject">描画先オブジェクト</param>
        public override void Render(Object drawingObject)
        {
            Drawing drawing;
            // Each layer has its own BeginDraw/EndDraw pair with the part's unit, render matrix
            // and opacity. The order puts backgrounds under text, rules and the outer frame over
            // both, and selection marks on top.
            drawing = (Drawing)Drawing.Instance;
            // 背景描画	
            drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
            for (int cell = 0; cell < TableInfo.RowCount * TableInfo.ColumnCount; cell++)
            {
                DrawCellBack(drawing, cell);
            }
            drawing.EndDraw();
            // テキスト描画
            drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
            for (int row = 0; row < TableInfo.RowCount; row++)
            {
                for (int column = 0; column < TableInfo.ColumnCount; column++)
                {
                    int cell = GetCellNo(row, column);
                    DrawCellText(drawingObject, cell);
                }
            }
            drawing.EndDraw();
            // 罫線	描画
            drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
            DrawRuledLines(drawing);
            DrawTableBorder(drawing);
            drawing.EndDraw();
            // 選択セル描画
            drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
            // Reading Selected clears every cell flag when the part itself is not selected, so
            // cell marks appear only on a selected table.
            if (Selected)
            {
                for (int cell = 0; cell < TableInfo.RowCount * TableInfo.ColumnCount; cell++)
                {
                    if (CellInfos[cell].Selected)
                    {
                        DrawCellSelected(drawing, cell);
                    }
                }
            }
            drawing.EndDraw();
        }
        #region DrawCellBack
        /// <summary>
        /// セルの背景を描画する
        /// </summary>
        /// <param name="drawing">Drawingインスタンス</param>
        /// <param name="cell">セル</param>
        private void DrawCellBack(Drawing drawing, int cell)
        {
            // Cells whose fill is BrushType.None are skipped. Other cells are filled over the
            // rectangle between their rules with a transparent outline, so no edge is drawn here.
            RectD rect = RectD.Empty;
            if (GetFillRectPoint(cell, ref rect))
            {
                Brush fill = CellInfos[cell].CellStyle.FillStyle;
                Pen stroke = new Pen(Colors.Transparent);
                drawing.DrawRectangle(fill, stroke, rect, FieldNames, FieldDatas);
            }
        }
        #endregion
        #region DrawRuledLines
        /// <summary>
        /// 罫線情報１本を描画する
        /// </summary>
        /// <param name="drawing">Drawingインスタンス</param>
        private void DrawRuledLines(Drawing drawing)
        {
            // Interior rules are drawn one row of rules at a time. For the rule below each of rows
            // 0 to RowCount − 2, each cell's segment is its bottom side. Its ends are lengthened
            // or shortened so that at every junction the stronger line, by CompareLine, covers the
            // crossing and the weaker one stops at its edge.
            int rows = TableInfo.RowCount;
            int columns = TableInfo.ColumnCount;
            int row;
            int column;
            List<Pen> linePenList = new List<Pen>();
            List<RectD> lineRectList = new List<RectD>();
            FrameStyle frameStyle;
            Pen pen0 = null;
            Pen pen1 = null;
            Pen pen2 = null;
            Pen pen3 = null;
            RectD rect = RectD.Empty;
            Double widthTop = 0;
            for (row = 0; row < rows - 1; row++)
            {
                for (column = 0; column < columns; column++)
                {
                    // セル単位
                    frameStyle = CellInfos[GetCellNo(row, column)].FrameStyle[2];
                    // The pen is cloned into the list, while pen0 keeps the original for
                    // comparisons. The segment rectangle starts as the full cell rectangle, and
                    // only its width and X are adjusted.
                    linePenList.Add(frameStyle.LineStyle.Clone());
                    rect = GetCellRect(GetCellNo(row, column));
                    pen0 = frameStyle.LineStyle;
                    // 右端のセルを除く
                    if (column < columns - 1)
                    {
                        pen1 = CellInfos[GetCellNo(row, column + 1)].FrameStyle[2].LineStyle;
                        pen2 = CellInfos[GetCellNo(row, column)].FrameStyle[1].LineStyle;
                        pen3 = CellInfos[GetCellNo(row + 1, column)].FrameStyle[1].LineStyle;
                        // widthTop is half the width of the wider of the two vertical rules
                        // meeting this junction; pens of width 2 and 4 give 2. The segment reaches
                        // past the junction only when it beats the next segment and at least ties
                        // both vertical rules. If all four pens compare equal it is left alone;
                        // otherwise it stops short by widthTop.
                        widthTop = Math.Max(pen2.Width, pen3.Width);
                        widthTop /= 2;	// 半分
                        if (CompareLine(pen0, pen1) != 0 || CompareLine(pen0, pen2) != 0 || CompareLine(pen0, pen3) != 0)
                        {
                            if (CompareLine(pen0, pen1) > 0 && CompareLine(pen0, pen2) >= 0 && CompareLine(pen0, pen3) >= 0)
                            {
                                rect.Width += widthTop;
                            }
                            else
                            {
                                rect.Width -= widthTop;
                            }
                        }
                    }
                    // 左端のセルを除く
                    if (column > 0)
                    {
                        // The left end applies the same test against the previous segment and the
                        // vertical rules at the left junction. It moves X together with Width, so
                        // the right end stays put.
                        pen1 = CellInfos[GetCellNo(row, column - 1)].FrameStyle[2].LineStyle;
                        pen2 = CellInfos[GetCellNo(row, column - 1)].FrameStyle[1].LineStyle;
                        pen3 = CellInfos[GetCellNo(row + 1, column - 1)].FrameStyle[1].LineStyle;
                        widthTop = Math.Max(pen2.Width, pen3.Width);
                        widthTop /= 2;	// 半分
                        if (CompareLine(pen0, pen1) != 0 || CompareLine(pen0, pen2) != 0 || CompareLine(pen0, pen3) != 0)
                        {
                            if (CompareLine(pen0, pen1) > 0 && CompareLine(pen0, pen2) >= 0 && CompareLine(pen0, pen3) >= 0)
                            {
                                // 左から右に線を引く
                                rect.X -= widthTop;
                                rect.Width += widthTop;
                            }
                            else
                            {
                                // 右から左に線を引く
                                rect.X += widthTop;
                                rect.Width -= widthTop;
                            }
                        }
                    }
                    lineRectList.Add(rect);

                }
                // DrawLines uses the bottom edge (pos 2) of each collected rectangle and joins
                // runs of equal pens into single strokes. The lists are then cleared for the next
                // row of rules.
                DrawLines(drawing, 0, columns, lineRectList, linePenList, 2);
                lineRectList.Clear();
                linePenList.Clear();
            }

            // Vertical interior rules follow the same scheme on the right sides of columns 0 to
            // ColumnCount − 2. They adjust Height and Y by half the width of the crossing
            // horizontal rules and are drawn on the right edge (pos 1).
            for (column = 0; column < columns - 1; column++)
            {
                for (row = 0; row < rows; row++)
                {
                    // セル単位
                    frameStyle = CellInfos[GetCellNo(row, column)].FrameStyle[1];
                    linePenList.Add(frameStyle.LineStyle.Clone());
                    rect = GetCellRect(GetCellNo(row, column));
                    pen0 = frameStyle.LineStyle;
                    // 下端のセルを除く
                    if (row < rows - 1)
                    {
                        pen1 = CellInfos[GetCellNo(row + 1, column)].FrameStyle[1].LineStyle;
                        pen2 = CellInfos[GetCellNo(row, column)].FrameStyle[2].LineStyle;
                        pen3 = CellInfos[GetCellNo(row, column + 1)].FrameStyle[2].LineStyle;
                        widthTop = Math.Max(pen2.Width, pen3.Width);
                        widthTop /= 2;	// 半分
                        if (CompareLine(pen0, pen1) != 0 || CompareLine(pen0, pen2) != 0 || CompareLine(pen0, pen3) != 0)
                        {
                            if (CompareLine(pen0, pen1) > 0 && CompareLine(pen0, pen2) >= 0 && CompareLine(pen0, pen3) >= 0)
                            {
                                rect.Height += widthTop;
                            }
                            else
                            {
                                rect.Height -= widthTop;
                            }
                        }
                    }
                    // 上端のセルを除く
                    if (row > 0)
                    {
                        pen1 = CellInfos[GetCellNo(row - 1, column)].FrameStyle[1].LineStyle;
                        pen2 = CellInfos[GetCellNo(row - 1, column)].FrameStyle[2].LineStyle;
                        pen3 = CellInfos[GetCellNo(row - 1, column + 1)].FrameStyle[2].LineStyle;
                        widthTop = Math.Max(pen2.Width, pen3.Width);
                        widthTop /= 2;	// 半分
                        if (CompareLine(pen0, pen1) != 0 || CompareLine(pen0, pen2) != 0 || CompareLine(pen0, pen3) != 0)
                        {
                            if (CompareLine(pen0, pen1) > 0 && CompareLine(pen0, pen2) >= 0 && CompareLine(pen0, pen3) >= 0)
                            {
                                // 下から上に線を引く
                                rect.Y -= widthTop;
                                rect.Height += widthTop;
                            }
                            else
                            {
                                // 上から下に線を引く
                                rect.Y += widthTop;
                                rect.Height -= widthTop;
                            }
                        }
                    }
                    lineRectList.Add(rect);
                }
                DrawLines(drawing, 0, rows, lineRectList, linePenList, 1);
                lineRectList.Clear();
                linePenList.Clear();
            }
        }
        #endregion
        #region DrawTableBorder
        /// <summary>
        /// 表の外枠を描画する
        /// </summary>
        /// <param name="drawing">Drawingインスタンス</param>
        private void DrawTableBorder(Drawing drawing)
        {
            // Collects one rectangle and pen per outer cell side in a fixed order: top row left to
            // right, right column top to bottom, bottom row left to right, left column top to
            // bottom. DrawBorderLine relies on this order to find each side by offset.
            int rows = TableInfo.RowCount;
            int columns = TableInfo.ColumnCount;
            int row;
            int column;
            List<Pen> borderPenList = new List<Pen>();
            List<RectD> borderRectList = new List<RectD>();
            FrameStyle frameStyle;
            Pen pen0 = null;
            Pen pen1 = null;
            RectD rect = RectD.Empty;
            // 上端
            for (column = 0; column < columns; column++)
            {
                row = 0;
                frameStyle = CellInfos[GetCellNo(row, column)].FrameStyle[0];
                borderPenList.Add(frameStyle.LineStyle.Clone());
                rect = GetCellRect(GetCellNo(row, column));
                if (column == 0)
                {
                    pen1 = CellInfos[GetCellNo(row, column)].FrameStyle[3].LineStyle;
                    pen0 = pen1;
                }
                else
                {
                    pen0 = CellInfos[GetCellNo(row, column - 1)].FrameStyle[0].LineStyle;
                    pen1 = CellInfos[GetCellNo(row, column - 1)].FrameStyle[1].LineStyle;
                }
                int cmp0;
                // The left end of a top segment moves by half the width of the vertical rule at
                // that junction: outward when the segment at least ties the previous top segment
                // (or its own left side, for the first cell), inward when it is weaker. The right
                // end grows by half the cell's right-side width when it at least ties the next top
                // segment, or its own right side for the last cell.
                cmp0 = CompareLine(frameStyle.LineStyle, pen0);
                if (cmp0 >= 0)
                {
                    rect.X -= pen1.Width / 2;// 半分
                    rect.Width += pen1.Width / 2;// 半分
                }
                else if (cmp0 < 0)
                {
                    rect.X += pen1.Width / 2;// 半分
                    rect.Width -= pen1.Width / 2;// 半分
                }
                pen1 = CellInfos[GetCellNo(row, column)].FrameStyle[1].LineStyle;
                if (column >= columns - 1)
                {
                    pen0 = pen1;
                }
                else
                {
                    pen0 = CellInfos[GetCellNo(row, column + 1)].FrameStyle[0].LineStyle;
                }
                if (CompareLine(frameStyle.LineStyle, pen0) >= 0)
                {
                    // 右側に伸ばす。
                    rect.Width += pen1.Width / 2;//　半分
                }
                borderRectList.Add(rect);
            }
            // 右端
            for (row = 0; row < rows; row++)
            {
                column = columns - 1;
                frameStyle = CellInfos[GetCellNo(row, column)].FrameStyle[1];
                borderPenList.Add(frameStyle.LineStyle.Clone());
                rect = GetCellRect(GetCellNo(row, column));
                if (row == 0)
                {
                    pen1 = CellInfos[GetCellNo(row, column)].FrameStyle[0].LineStyle;
                    pen0 = pen1;
                }
                else
                {
                    pen0 = CellInfos[GetCellNo(row - 1, column)].FrameStyle[1].LineStyle;
                    pen1 = CellInfos[GetCellNo(row - 1, column)].FrameStyle[2].LineStyle;
                }
                int cmp0;
                // The right column uses the same scheme vertically, with two differences. The
                // upper end moves only on a strict win or loss, and the lower end is shortened
                // whenever the segment does not strictly beat the next one.
                cmp0 = CompareLine(frameStyle.LineStyle, pen0);
                if (cmp0 > 0)
                {
                    // 上側に伸ばす
                    rect.Y -= pen1.Width / 2;//　半分
                    rect.Height += pen1.Width / 2;//　半分
                }
                else if (cmp0 < 0)
                {
                    rect.Y += pen1.Width / 2;//　半分
                    rect.Height -= pen1.Width / 2;//　半分
                }
                pen1 = CellInfos[GetCellNo(row, column)].FrameStyle[2].LineStyle;
                if (row >= rows - 1)
                {
                    pen0 = pen1;
                }
                else
                {
                    pen0 = CellInfos[GetCellNo(row + 1, column)].FrameStyle[1].LineStyle;
                }
                if (CompareLine(frameStyle.LineStyle, pen0) > 0)
                {
                    // 下側に伸ばす。
                    rect.Height += pen1.Width / 2;//　半分
                }
                else
                {
                    rect.Height -= pen1.Width / 2;//　半分
                }
                borderRectList.Add(rect);
            }
            // 下端
            for (column = 0; column < columns; column++)
            {
                row = rows - 1;
                frameStyle = CellInfos[GetCellNo(row, column)].FrameStyle[2];
                borderPenList.Add(frameStyle.LineStyle.Clone());
                rect = GetCellRect(GetCellNo(row, column));
                if (column == 0)
                {
                    pen1 = CellInfos[GetCellNo(row, column)].FrameStyle[3].LineStyle;
                    pen0 = pen1;
                }
                else
                {
                    pen0 = CellInfos[GetCellNo(row, column - 1)].FrameStyle[2].LineStyle;
                    pen1 = CellInfos[GetCellNo(row, column - 1)].FrameStyle[1].LineStyle;
                }
                int cmp0;
                // The bottom row mirrors the top row, except that the right end is also shortened
                // when the next bottom segment is stronger.
                cmp0 = CompareLine(frameStyle.LineStyle, pen0);
                if (cmp0 >= 0)
                {
                    rect.X -= pen1.Width / 2;// 半分
                    rect.Width += pen1.Width / 2;// 半分
                }
                else if (cmp0 < 0)
                {
                    rect.X += pen1.Width / 2;// 半分
                    rect.Width -= pen1.Width / 2;// 半分
                }
                pen1 = CellInfos[GetCellNo(row, column)].FrameStyle[1].LineStyle;
                if (column >= columns - 1)
                {
                    pen0 = pen1;
                }
                else
                {
                    pen0 = CellInfos[GetCellNo(row, column + 1)].FrameStyle[2].LineStyle;
                }
                if (CompareLine(frameStyle.LineStyle, pen0) >= 0)
                {
                    rect.Width += pen1.Width / 2;// 半分
                }
                else
                {
                    rect.Width -= pen1.Width / 2;//　半分
                }
                borderRectList.Add(rect);
            }
            // 左端
            for (row = 0; row < rows; row++)
            {
                column = 0;
                frameStyle = CellInfos[GetCellNo(row, column)].FrameStyle[3];
                borderPenList.Add(frameStyle.LineStyle.Clone());
                rect = GetCellRect(GetCellNo(row, column));
                if (row == 0)
                {
                    pen1 = CellInfos[GetCellNo(row, column)].FrameStyle[0].LineStyle;
                    pen0 = pen1;
                }
                else
                {
                    pen0 = CellInfos[GetCellNo(row - 1, column)].FrameStyle[3].LineStyle;
                    pen1 = CellInfos[GetCellNo(row - 1, column)].FrameStyle[2].LineStyle;
                }
                int cmp0;
                // The left column repeats the right-column rules using the left sides of column 0.
                cmp0 = CompareLine(frameStyle.LineStyle, pen0);
                if (cmp0 > 0)
                {
                    // 上側に伸ばす
                    rect.Y -= pen1.Width / 2;//　半分
                    rect.Height += pen1.Width / 2;//　半分
                }
                else if (cmp0 < 0)
                {
                    rect.Y += pen1.Width / 2;// 半分
                    rect.Height -= pen1.Width / 2;// 半分
                }
                pen1 = CellInfos[GetCellNo(row, column)].FrameStyle[2].LineStyle;
                if (row >= rows - 1)
                {
                    pen0 = pen1;
                }
                else
                {
                    pen0 = CellInfos[GetCellNo(row + 1, column)].FrameStyle[3].LineStyle;
                }
                if (CompareLine(frameStyle.LineStyle, pen0) > 0)
                {
                    // 下側に伸ばす。
                    rect.Height += pen1.Width / 2;//　半分
                }
                else
                {
                    rect.Height -= pen1.Width / 2;//　半分
                }
                borderRectList.Add(rect);
            }
            // 枠線を線状に作る
            DrawBorderLine(drawing, rows, columns, borderRectList, borderPenList);
            borderPenList.Clear();
            borderRectList.Clear();
        }
        #endregion
        #region DrawBorderLine
        /// <summary>
        /// 外枠を決められた単位で描画する
        /// </summary>
        /// <param name="drawing">Drawingインスタンス</param>
        /// <param name="rowNum"></param>
        /// <param name="columnNum"></param>
        /// <param name="rectList"></param>
        /// <param name="styleList"></param>
        private void DrawBorderLine(Drawing drawing, int rowNum, int columnNum, List<RectD> rectList, List<Pen> styleList)
        {
            int i;
            // rect becomes the union of all side rectangles, which is the outer frame. When every
            // pen matches the first one (ignoring caps), the frame is drawn as one rectangle
            // outline, or not at all when that pen's brush type is None. Otherwise each side is
            // drawn separately.
            RectD rect = rectList[0];
            foreach (RectD r in rectList)
            {
                rect.Union(r);
            }
            bool bSame = true;
            foreach (Pen p in styleList)
            {
                if (IsSamePen(styleList[0], p, false) == false)
                {
                    bSame = false;
                    break;
                }
            }
            if (bSame)
            {
                if (styleList[0].Brush.Type != BrushType.None)
                {
                    // pen is same style use rectangle
                    drawing.DrawRectangle(null, styleList[0], rect, FieldNames, FieldDatas);
                }
            }
            else
            {
                // top
                i = 0;
                // Sides start at offsets 0, columns, columns + rows and 2 × columns + rows in the
                // list; for 2 rows × 3 columns these are 0, 3, 5 and 8.
                DrawLines(drawing, i, columnNum, rectList, styleList, 0);
                // right
                i += columnNum;
                DrawLines(drawing, i, rowNum, rectList, styleList, 1);
                // bottom
                i += rowNum;
                DrawLines(drawing, i, columnNum, rectList, styleList, 2);
                // left
                i += columnNum;
                DrawLines(drawing, i, rowNum, rectList, styleList, 3);
            }
        }
        #endregion
        #region DrawLines
        /// <summary>
        /// 罫線並びを描画する
        /// </summary>
        /// <param name="drawing">Drawingインスタンス</param>
        /// <param name="startPos"></param>
        /// <param name="lineNum"></param>
        /// <param name="rectList"></param>
        /// <param name="styleList"></param>
        /// <param name="pos"></param>
        private void DrawLines(Drawing drawing, int startPos, int lineNum, List<RectD> rectList, List<Pen> styleList, int pos)
        {
            // Walks lineNum entries from startPos, growing rect by union while the pen stays equal
            // (caps ignored). When the pen changes, the finished run is drawn and a new run
            // starts, so pens A, A, B, B give two strokes.
            RectD rect = rectList[startPos];
            Pen style = styleList[startPos];
            for (int i = 1; i < lineNum; ++i)
            {
                int n = startPos + i;
                if (IsSamePen(style, styleList[n], false))
                {
                    rect.Union(rectList[n]);
                }
                else
                {
                    // Runs whose brush type is None are not drawn, but they still end the current
                    // run.
                    if (style.Brush.Type != BrushType.None)
                    {
                        PointD end = PointD.Empty;
                        PointD start = GetLinePos(rect, pos, ref end);
                        RectD r = new RectD(start, end);
                        // Gradient and image pens get a band rectangle as wide as the pen and
                        // centred on the line. For other brushes, r is just the box spanned by
                        // start and end. Either way, r is passed to DrawLine with the end points.
                        if (style.Brush.Type == BrushType.Gradient || style.Brush.Type == BrushType.Image)
                        {
                            if (pos == 0 || pos == 2)
                            {
                                r.Y -= style.Width / 2;
                                r.Height = style.Width;
                            }
                            else
                            {
                                r.X -= style.Width / 2;
                                r.Width = style.Width;
                            }
                        }
                        drawing.DrawLine(style, r, start, end, FieldNames, FieldDatas);
                    }
                    rect = rectList[n];
                    style = styleList[n];
                }
            }
            // The last run is drawn only after the loop, so a single entry still produces one
            // stroke.
            if (style.Brush.Type != BrushType.None)
            {
                PointD end = PointD.Empty;
                PointD start = GetLinePos(rect, pos, ref end);
                RectD r = new RectD(start, end);
                if (style.Brush.Type == BrushType.Gradient || style.Brush.Type == BrushType.Image)
                {
                    if (pos == 0 || pos == 2)
                    {
                        r.Y -= style.Width / 2;
                        r.Height = style.Width;
                    }
                    else
                    {
                        r.X -= style.Width / 2;
                        r.Width = style.Width;
                    }
                }
                drawing.DrawLine(style, r, start, end, FieldNames, FieldDatas);
            }
        }
        #endregion
        #region GetLinePos
        /// <summary>
        /// 引かれる罫線位置情報を取得する
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="pos"></param>
        /// <param name="endPoint"></param>
        /// <returns></returns>
        private PointD GetLinePos(RectD rect, int pos, ref PointD endPoint)
        {
            // pos picks the edge of rect: 1 right, 2 bottom, 3 left; 0 and any other value give
            // the top edge. Start and end run left to right or top to bottom.
            PointD start;
            // default top left-right
            start = rect.TopLeft;
            endPoint = rect.TopRight;
            // got right top-bottom
            if (pos == 1)
            {
                start = rect.TopRight;
                endPoint = rect.BottomRight;
            }
            // got bottom left-right
            else if (pos == 2)
            {
                start = rect.BottomLeft;
                endPoint = rect.BottomRight;
            }
            // got left top-bottom
            else if (pos == 3)
            {
                start = rect.TopLeft;
                endPoint = rect.BottomLeft;
            }
            return start;
        }
        #endregion
        #region DrawCellText
        /// <summary>
        /// 表セルの文字を描画する
        /// </summary>
        /// <param name="drawingObject">描画先オブジェクト</param>
        /// <param name="cell">セル</param>
        private void DrawCellText(Object drawingObject, int cell)
        {
            // Only a TextBaseAtl with non-empty text is drawn, inside the cell rectangle taken
            // from the rule positions.
            TextBaseAtl text = CellInfos[cell].Text.InternalParts as TextBaseAtl;
            if (text != null)
            {
                if (string.IsNullOrEmpty(text.Text))
                {
                    return;
                }
                RectD bounds = GetCellRect(cell);
                DrawText(drawingObject, text, bounds, CellInfos[cell].AllView);
            }
        }
        #endregion
        #region DrawText
        /// <summary>
        /// テキストを描画する
        /// </summary>
        /// <param name="drawingObject">描画先オブジェクト</param>
        /// <param name="parts">テキストパーツ</param>
        /// <param name="rect">表示矩形</param>
        /// <param name="allView">表示モード
        ///		<list type="bullet">
        ///			<item>true：全文 / 自動縮小</item>
        ///			<item>false：そのままの大きさで描画</item>
        ///		</list>
        /// </param>
        private void DrawText(Object drawingObject, TextBaseAtl parts, RectD rect, bool allView)
        {
            // The cell's own text part receives the cell rectangle as Bounds before cloning. The
            // font shrinking happens on the clone, so the stored font size never changes, and the
            // clone is disposed after rendering.
            parts.Bounds = rect;
            TextBaseAtl text = parts.Clone() as TextBaseAtl;
            EvvoDex.Core.Common.Drawing drawing = EvvoDex.Core.Common.Drawing.Instance;
            drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);

            // With allView, text wider than the cell is first scaled in one step by cell width /
            // text width, but not below the configured minimum size. Text 100 wide at size 10 in a
            // cell 50 wide starts at size 5.
            if (allView)
            {
                SizeD size = drawing.GetTextSize(text.Text, Unit, text.Font, text.Frame.Direction);
                if (rect.Width < size.Width)
                {
                    double widthRatio = rect.Width / size.Width;
                    double value = text.Font.Size * widthRatio;
                    if (value < EvvoDex.Core.Common.ConfigSettings.TextFont.MinimumSize)
                    {
                        value = EvvoDex.Core.Common.ConfigSettings.TextFont.MinimumSize;
                    }
                    text.Font.Size = value;
                    size = drawing.GetTextSize(text.Text, Unit, text.Font, text.Frame.Direction);
                    // The loop then shrinks the font by 1 % per step until the text fits with
                    // 0.001 to spare, stopping before the size would fall below the minimum. The
                    // slack means text exactly as wide as the cell still shrinks one more step.
                    while (rect.Width < size.Width + 0.001)
                    {
                        value = text.Font.Size;
                        value *= 0.99;
                        if (value < EvvoDex.Core.Common.ConfigSettings.TextFont.MinimumSize)
                        {
                            break;
                        }
                        text.Font.Size = value;
                        size = drawing.GetTextSize(text.Text, Unit, text.Font, text.Frame.Direction);
                    }
                }
            }
            text.Render(drawing);
            drawing.EndDraw();
            text.Dispose();
        }
        #endregion
        #region DrawCellSelected
        /// <summary>
        /// 選択セルを描画する
        /// </summary>
        /// <param name="drawing">Drawingインスタンス</param>
        /// <param name="cell">カレントセル</param>
        private void DrawCellSelected(EvvoDex.Core.Common.Drawing drawing, int cell)
        {
            // A blue outline, 0.3 pixel wide, marks the cell with the same color at every
            // selection.
            RectD rect = GetCellRect(cell);
            Pen sizingPen = new Pen(new SolidBrush(Color.FromArgb(0, 0, 255)), UnitType.Pixel, 0.3);// この青色は全体的な選択とは違い固定色とする
            sizingPen.StartCap = LineCap.Round;
            sizingPen.EndCap = LineCap.Round;
            drawing.DrawRectangle(null, sizingPen, rect);

            PointD[] points = new PointD[5] { rect.TopLeft, rect.TopRight, rect.BottomRight, rect.BottomLeft, rect.TopLeft };
            // ■セルの各罫線と補色でラインを作る
            FrameStyle[] frameStyles = GetFrameStyles(cell);
            for (int i = 0; i < 4; i++)
            {
                RectD pointR = new RectD(points[i], points[i + 1]);
                if (frameStyles[i].LineStyle.Brush.Type != BrushType.Solid)
                {
                    drawing.DrawLine(sizingPen, pointR, points[i], points[i + 1]);
                }
                else
                {
                    SolidBrush brush = frameStyles[i].LineStyle.Brush as SolidBrush;
                    Color color = GetComplementaryColor(brush.Color);
                    Pen cmpPen = new Pen(new SolidBrush(color), UnitType.Pixel, 0.01);
                    cmpPen.StartCap = LineCap.Round;
                    cmpPen.EndCap = LineCap.Round;
                    drawing.DrawLine(cmpPen, pointR, points[i], points[i + 1]);
                }
            }
        }
        #endregion
        #region SelectCell
        /// <summary>
        /// 選択セル処理
        /// </summary>
        /// <param name="point">選択ポイント</param>
        /// <param name="margin">選択範囲</param>
        public void SelectCell(PointD point, double margin)
        {
            // All cell flags are cleared first, so at most one cell is selected afterwards. The
            // hit test shrinks each cell by margin on every side, so a click within margin of a
            // rule selects no cell; a 10 × 10 cell with margin 2 accepts only its inner 6 × 6.
            int cell;
            for (cell = 0; cell < TableInfo.RowCount * TableInfo.ColumnCount; cell++)
            {
                CellInfos[cell].Selected = false;
            }
            for (cell = 0; cell < TableInfo.RowCount * TableInfo.ColumnCount; cell++)
            {
                RectD rect = GetCellRect(cell);
                rect.Inflate(-margin, -margin);
                if (rect.Contains(point))
                {
                    CellInfos[cell].Selected = true;
                    break;
                }
            }
        }
        #endregion
        #region GetFrameStyles
        /// <summary>
        /// 罫線情報を取得する
        /// </summary>
        /// <param name="cell">カレントセル</param>
        /// <returns>罫線情報</returns>
        public FrameStyle[] GetFrameStyles(int cell)
        {
            // Returns the FrameStyle objects that actually describe each side, in the order top,
            // right, bottom, left. The top of a cell below row 0 comes from the bottom of the cell
            // above, and the left of a cell beyond column 0 from the right of the cell to its
            // left. The entries are the live objects, not copies.
            FrameStyle[] styles = new FrameStyle[4];
            int column;
            int row;
            row = GetRowColumnNo(cell, out column);
            if (row == 0)
            {
                styles[0] = CellInfos[cell].FrameStyle[0];
            }
            else
            {
                int site = GetNextCellNo(cell, 0);
                styles[0] = CellInfos[site].FrameStyle[2];
            }
            styles[1] = CellInfos[cell].FrameStyle[1];
            styles[2] = CellInfos[cell].FrameStyle[2];
            if (column == 0)
            {
                styles[3] = CellInfos[cell].FrameStyle[3];
            }
            else
            {
                int site = GetNextCellNo(cell, 3);
                styles[3] = CellInfos[site].FrameStyle[1];
            }
            return styles;
        }
        #endregion
        #region UpdateFrameStyles
        /// <summary>
        /// 罫線情報を設定する
        /// </summary>
        /// <param name="cell">カレントセル</param>
        /// <param name="frameStyles">罫線情報設定値</param>
        public void UpdateFrameStyles(int cell, FrameStyle[] frameStyles)
        {
            // Indices outside the grid are ignored. Clones of the four styles, in the order top,
            // right, bottom, left, are written to the same owning sides that GetFrameStyles reads,
            // so a style read there and edited comes back to the same place.
            if (cell < 0 || cell >= TableInfo.RowCount * TableInfo.ColumnCount)
            {
                return;
            }
            BeginUpdate();
            int column;
            int row;
            row = GetRowColumnNo(cell, out column);
            if (row == 0)
            {
                CellInfos[cell].FrameStyle[0] = frameStyles[0].Clone();
            }
            else
            {
                int site = GetNextCellNo(cell, 0);
                CellInfos[site].FrameStyle[2] = frameStyles[0].Clone();
            }
            CellInfos[cell].FrameStyle[1] = frameStyles[1].Clone();
            CellInfos[cell].FrameStyle[2] = frameStyles[2].Clone();
            if (column == 0)
            {
                CellInfos[cell].FrameStyle[3] = frameStyles[3].Clone();
            }
            else
            {
                int site = GetNextCellNo(cell, 3);
                CellInfos[site].FrameStyle[1] = frameStyles[3].Clone();
            }
            EndUpdate();
        }
        #endregion
        #region GetCellLineStyles
        /// <summary>
        /// 罫線スタイルのリスト情報を取得する
        /// </summary>
        /// <param name="border">外罫線かどうか</param>
        /// <returns>リスト</returns>
        public List<Pen> GetCellLineStyles(bool border)
        {
            // true returns the outer frame pens and false the interior rule pens; both lists hold
            // the cells' live Pen objects.
            if (border)
            {
                return GetBorderStyles();
            }
            return GetLineStyles();
        }
        #endregion
        #region GetBorderStyles
        /// <summary>
        /// 外罫線のスタイルのリスト情報を取得する
        /// </summary>
        /// <returns>リスト</returns>
        public List<Pen> GetBorderStyles()
        {
            // Walks the cells row by row and adds, per cell, the top pen (first row), left pen
            // (first column), right pen (last column) and bottom pen (last row) in that order. For
            // 2 × 2 the list is: cell 0 top, left; cell 1 top, right; cell 2 left, bottom; cell 3
            // right, bottom.
            List<Pen> styles = new List<Pen>();
            int cell = 0;
            for (int row = 0; row < TableInfo.RowCount; row++)
            {
                for (int column = 0; column < TableInfo.ColumnCount; column++)
                {
                    if (row == 0)
                    {
                        styles.Add(CellInfos[cell].FrameStyle[0].LineStyle);
                    }
                    if (column == 0)
                    {
                        styles.Add(CellInfos[cell].FrameStyle[3].LineStyle);
                    }
                    if (TableInfo.ColumnCount - 1 <= column)
                    {
                        styles.Add(CellInfos[cell].FrameStyle[1].LineStyle);
                    }
                    if (TableInfo.RowCount - 1 <= row)
                    {
                        styles.Add(CellInfos[cell].FrameStyle[2].LineStyle);
                    }
                    cell++;
                }
            }
            return styles;
        }
        #endregion
        #region GetLineStyles
        /// <summary>
        /// 中罫線のスタイルのリスト情報を取得する
        /// </summary>
        /// <returns>リスト</returns>
        public List<Pen> GetLineStyles()
        {
            // Adds, for each cell in row-major order, the bottom pen unless the cell is in the
            // last row, then the right pen unless it is in the last column. This gives (RowCount −
            // 1) × ColumnCount + RowCount × (ColumnCount − 1) entries.
            List<Pen> styles = new List<Pen>();
            int cell = 0;
            for (int row = 0; row < TableInfo.RowCount; row++)
            {
                for (int column = 0; column < TableInfo.ColumnCount; column++)
                {
                    if (row < TableInfo.RowCount - 1)
                    {
                        styles.Add(CellInfos[cell].FrameStyle[2].LineStyle);
                    }
                    if (column < TableInfo.ColumnCount - 1)
                    {
                        styles.Add(CellInfos[cell].FrameStyle[1].LineStyle);
                    }
                    cell++;
                }
            }
            return styles;
        }
        #endregion
        #region GetLineStyles
        /// <summary>
        /// 選択線のスタイルのリスト情報を取得する
        /// </summary>
        /// <param name="lineType">罫線種別</param>
        /// <param name="lineIndex">罫線Index</param>
        /// <returns>リスト</returns>
        public List<Pen> GetLineStyles(int lineType, int lineIndex)
        {
            // lineIndex counts rules from the outer edge, as in the line collections, so rule 1 is
            // the first interior one. lineType 1 collects the right sides of column lineIndex − 1
            // in each row; any other type collects the bottom sides of row lineIndex − 1 in each
            // column.
            List<Pen> styles = new List<Pen>();
            int cell = 0;
            if (lineType == 1)
            {
                for (int row = 0; row < TableInfo.RowCount; row++)
                {
                    cell = row * TableInfo.ColumnCount + (lineIndex - 1);
                    styles.Add(CellInfos[cell].FrameStyle[1].LineStyle);
                }
            }
            else
            {
                for (int column = 0; column < TableInfo.ColumnCount; column++)
                {
                    cell = (lineIndex - 1) * TableInfo.ColumnCount + column;
                    styles.Add(CellInfos[cell].FrameStyle[2].LineStyle);
                }
            }
            return styles;
        }
        #endregion
        #region UpdateFrameStyles
        /// <summary>
        /// 指定の罫線スタイルを設定する
        /// </summary>
        /// <param name="lineType">罫線種別</param>
        /// <param name="lineIndex">罫線Index</param>
        /// <param name="lineStyles">罫線スタイル設定値</param>
        public void UpdateFrameStyles(int lineType, int lineIndex, List<Pen> lineStyles)
        {
            // Writes clones of lineStyles in the order GetLineStyles(lineType, lineIndex) returns
            // them, so the list needs at least RowCount entries for a vertical rule or ColumnCount
            // for a horizontal one. Only the owning sides change; frame types and the neighbours'
            // copies are left as they are.
            BeginUpdate();
            int cell = 0;
            int i = 0;
            if (lineType == 1)
            {
                for (int row = 0; row < TableInfo.RowCount; row++)
                {
                    cell = row * TableInfo.ColumnCount + (lineIndex - 1);
                    CellInfos[cell].FrameStyle[1].LineStyle = lineStyles[i].Clone();
                    i++;
                }
            }
            else
            {
                for (int column = 0; column < TableInfo.ColumnCount; column++)
                {
                    cell = (lineIndex - 1) * TableInfo.ColumnCount + column;
                    CellInfos[cell].FrameStyle[2].LineStyle = lineStyles[i].Clone();
                    i++;
                }
            }
            EndUpdate();
        }
        #endregion
        #region CompareLine
        /// <summary>
        /// 2つの罫線の優先度を比較する
        /// </summary>
        /// <param name="pen1"></param>
        /// <param name="pen2"></param>
        /// <returns></returns>
        public int CompareLine(Pen pen1, Pen pen2)
        {
            // A positive result means pen1 wins at a junction. Widths are compared in pixels
            // first, and the wider pen wins, so a 1-pixel pen against a 2-pixel pen gives -1.
            int retV = 0;

            Double size1 = UnitTypeConverter.ToValue(UnitType.Pixel, pen1.Unit, pen1.Width);
            Double size2 = UnitTypeConverter.ToValue(UnitType.Pixel, pen2.Unit, pen2.Width);
            if (size1 == size2)
            {
                Brush br1 = pen1.Brush;
                Brush br2 = pen2.Brush;
                // At equal width, solid beats hatch and hatch beats the rest. Two solid or two
                // hatch pens go to CompareBrush, and two pens of any other same type give 1 in
                // either order.
                if (br1.Type == br2.Type)
                {
                    if (br1.Type == BrushType.Solid || br1.Type == BrushType.Hatch)
                    {
                        retV = CompareBrush(br1, br2);
                    }
                    else
                    {
                        retV = 1;
                    }
                }
                else
                {
                    if (br1.Type == BrushType.Solid)
                    {
                        retV = 1;
                    }
                    else if (br1.Type == BrushType.Hatch)
                    {
                        if (br2.Type == BrushType.Solid)
                        {
                            retV = -1;
                        }
                        else
                        {
                            retV = 1;
                        }
                    }
                    else
                    {
                        if (br2.Type == BrushType.Solid || br2.Type == BrushType.Hatch)
                        {
                            retV = -1;
                        }
                        else
                        {
                            retV = 1;
                        }
                    }
                }
            }
            else
            {
                if (size1 > size2)
                {
                    retV = 1;
                }
                else
                {
                    retV = -1;
                }
            }
            return retV;
        }
        #endregion
        #region CompareBrush
        /// <summary>
        /// ブラシ情報を比較し、明度の高さを返却する
        /// </summary>
        /// <param name="brush1"></param>
        /// <param name="brush2"></param>
        /// <returns></returns>
        private int CompareBrush(Brush brush1, Brush brush2)
        {
            int retV = 0;
            // Solid brushes compare their colors. Hatch brushes compare foreground colors and fall
            // back to background colors on a tie. Both brushes must be of the same type, which
            // CompareLine ensures.
            if (brush1.Type == BrushType.Solid)
            {
                SolidBrush solid1 = brush1 as SolidBrush;
                SolidBrush solid2 = brush2 as SolidBrush;
                retV = CompareColor(solid1.Color, solid2.Color);
            }
            else
            {
                HatchBrush hash1 = brush1 as HatchBrush;
                HatchBrush hash2 = brush2 as HatchBrush;
                Color color1_F = hash1.ForegroundColor;
                Color color1_B = hash1.BackgroundColor;
                Color color2_F = hash2.ForegroundColor;
                Color color2_B = hash2.BackgroundColor;
                retV = CompareColor(color1_F, color2_F);
                if (retV == 0)
                {
                    retV = CompareColor(color1_B, color2_B);
                }
            }
            return retV;
        }
        #endregion
        #region CompareColor
        /// <summary>
        /// 色情報を比較し、明度の高さを返却する
        /// </summary>
        /// <param name="color1"></param>
        /// <param name="color2"></param>
        /// <returns></returns>
        private int CompareColor(Color color1, Color color2)
        {
            int retV = 0;
            // Equal colors give 0. Otherwise the darker color wins: the lower HSL lightness
            // returns 1, so black against white gives 1. At equal lightness the larger hue wins,
            // and equal hue and lightness still give 1.
            if (color1 != color2)
            {
                int h1 = 0;
                int s1 = 0;
                int l1 = 0;
                // HSLを計算
                Rgb2Hsl(color1.R, color1.G, color1.B, ref h1, ref s1, ref l1);
                int h2 = 0;
                int s2 = 0;
                int l2 = 0;
                // HSLを計算
                Rgb2Hsl(color2.R, color2.G, color2.B, ref h2, ref s2, ref l2);
                if (l1 != l2)
                {
                    retV = l1 < l2 ? 1 : -1;
                }
                else if (h1 != h2)
                {
                    retV = h1 > h2 ? 1 : -1;
                }
                else
                {
                    retV = 1;
                }
            }
            return retV;
        }
        /// <summary>
        /// rgbをhslに変換する
        /// </summary>
        /// <param name="nR"></param>
        /// <param name="nG"></param>
        /// <param name="nB"></param>
        /// <param name="nH"></param>
        /// <param name="nS"></param>
        /// <param name="nL"></param>
        private void Rgb2Hsl(int nR, int nG, int nB, ref int nH, ref int nS, ref int nL)
        {
            // Scales each channel to 0–1, converts, then maps hue to 0–359 and saturation and
            // lightness to 0–255. Pure red (255, 0, 0) gives H 0, S 255, L 128.
            double dH = 0;
            double dS = 0;
            double dL = 0;
            rgb2hsl(conv255To1(nR), conv255To1(nG), conv255To1(nB), ref dH, ref dS, ref dL);
            nH = conv2PaiTo360(dH);
            nS = conv1To255(dS);
            nL = conv1To255(dL);
        }
        /// <summary>
        ///  RGB色空間からHSL色空間に変換
        /// </summary>
        /// <param name="R">R値(0～1)</param>
        /// <param name="G">G値(0～1)</param>
        /// <param name="B">B値(0～1)</param>
        /// <param name="H">色相(0～2π)</param>
        /// <param name="S">彩度(0～1)</param>
        /// <param name="L">明度(0～1)</param>
        private void rgb2hsl(double R, double G, double B, ref double H, ref double S, ref double L)
        {
            double max;
            double min;
            // max and min are the largest and smallest channel, and lightness is their mean. Grays
            // have max == min and get hue and saturation 0.
            if (R >= G && R >= B)
            {
                max = R;
            }
            else if (G >= B)
            {
                max = G;
            }
            else
            {
                max = B;
            }

            if (R < G && R < B)
            {
                min = R;
            }
            else if (G < B)
            {
                min = G;
            }
            else
            {
                min = B;
            }

            double h = 0;
            double s;
            double l = (max + min) / 2;

            if (max == min)
            {
                s = h = 0;
            }
            else
            {
                // Saturation divides the spread by max + min for lightness up to 0.5, and by 2 −
                // (max + min) above it; (1, 0.5, 0.5) has l 0.75 and s = 0.5 / 0.5 = 1.
                if (l <= 0.5)
                {
                    s = (max - min) / (max + min);
                }
                else
                {
                    s = (max - min) / (2 - (max + min));
                }
                // Hue in radians comes from the channel holding the maximum: sectors start at 0
                // for red, 2π/3 for green and 4π/3 for blue, and negative results wrap by adding
                // 2π. Pure green (0, 1, 0) gives dR = dB = 1 and h = 2π/3.
                double dR = (max - R) / (max - min);
                double dG = (max - G) / (max - min);
                double dB = (max - B) / (max - min);
                if (R == max)
                {
                    h = (Math.PI / 3) * (dB - dG);
                }
                else if (G == max)
                {
                    h = (Math.PI / 3) * (2 + dR - dB);
                }
                else if (B == max)
                {
                    h = (Math.PI / 3) * (4 + dG - dR);
                }
                if (h < 0)
                {
                    h += 2 * Math.PI;
                }
            }
            H = h;
            S = s;
            L = l;
        }
        /// <summary>
        /// 255となるものを1とする値に変換する
        /// </summary>
        /// <param name="nValue"></param>
        /// <returns></returns>
        private double conv255To1(int nValue)
        {
            // Clamps to 0–255 before dividing, so 300 becomes 1.0 and 51 becomes 0.2.
            if (nValue < 0)
            {
                nValue = 0;
            }
            else if (nValue > 255)
            {
                nValue = 255;
            }
            return ((double)nValue) / 255;
        }
        /// <summary>
        /// 2πとなるものを360とする値に変換する
        /// </summary>
        /// <param name="dValue"></param>
        /// <returns></returns>
        private int conv2PaiTo360(double dValue)
        {
            // Clamps to 0–2π, converts to degrees, then scales by 359/360 and rounds, so 2π maps
            // to 359 rather than 360 and π maps to 180.
            if (dValue < 0)
            {
                dValue = 0;
            }
            else if (dValue > 2 * Math.PI)
            {
                dValue = 2 * Math.PI;
            }
            dValue = dValue / Math.PI * 180;
            const double RN = 360 - 1;
            const double RD = 360;
            return (int)((dValue * (RN / RD)) + 0.5);
        }
        /// <summary>
        /// 1になるものを255とする値に変換する
        /// </summary>
        /// <param name="dValue"></param>
        /// <returns></returns>
        private int conv1To255(double dValue)
        {
            // Clamps to 0–1 and rounds half up, so 0.5 gives 128 and 1 gives 255.
            int ret = 0;
            if (dValue < 0)
            {
                dValue = 0;
            }
            else if (dValue > 1)
            {
                dValue = 1;
            }
            ret = (int)((dValue * 255) + 0.5);
            return ret;
        }
        /// <summary>
        /// 全体的な選択様に補色を取る
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private Color GetComplementaryColor(Color color)
        {
            // Each channel is reflected in the sum of the color's largest and smallest channels,
            // which keeps lightness and turns the hue; (255, 0, 0) gives (0, 255, 255) and (200,
            // 100, 50) gives (50, 150, 200). Black has a sum of 0, which is replaced by 255, so
            // black yields white.
            int r = color.R;
            int g = color.G;
            int b = color.B;
            int max = Math.Max(r, g);
            max = Math.Max(max, b);
            int min = Math.Min(r, g);
            min = Math.Min(min, b);
            int min255 = max + min;
            if (min255 == 0)
            {
                min255 = 255;
            }
            return Color.FromArgb(min255 - r, min255 - g, min255 - b);
        }
        #endregion
        #endregion
        #endregion
        #region Private Method
        #region GetPoints
        /// <summary>
        /// 外枠上の位置から線の端点を取得する
        /// </summary>
        /// <param name="rowNum">行数</param>
        /// <param name="columnNum">列数</param>
        /// <param name="refPos">参照位置</param>
        /// <param name="rectList">矩形リスト</param>
        /// <param name="points">端点</param>
        /// <returns>線上の位置</returns>
        private int GetPoints(int rowNum, int columnNum, int refPos, List<RectD> rectList, ref PointD[] points)
        {
            // refPos is an index into the border list built in DrawTableBorder order: columnNum
            // top entries, then rowNum right, columnNum bottom and rowNum left. For 2 rows × 3
            // columns the limits are 3, 5 and 8, so refPos 4 is on the right side and gets
            // TopRight to BottomRight.
            int pos = 0;
            int endV = pos + columnNum;
            int endH = endV + rowNum;
            int endV2 = endH + columnNum;
            // 線上の位置をposで判別
            int pos2 = 0;
            if (endV <= refPos && refPos < endH)
            {
                pos2 = 1;
            }
            else if (endH <= refPos && refPos < endV2)
            {
                pos2 = 2;
            }
            else if (endV2 <= refPos)
            {
                pos2 = 3;
            }
            RectD rect = rectList[refPos];
            // End points follow the frame clockwise, so bottom segments run right to left and left
            // segments bottom to top. points must have room for two entries.
            switch (pos2)
            {
                case 0:
                    points[0] = rect.TopLeft;
                    points[1] = rect.TopRight;
                    break;
                case 1:
                    points[0] = rect.TopRight;
                    points[1] = rect.BottomRight;
                    break;
                case 2:
                    points[0] = rect.BottomRight;
                    points[1] = rect.BottomLeft;
                    break;
                case 3:
                    points[0] = rect.BottomLeft;
                    points[1] = rect.TopLeft;
                    break;
            }
            return pos2;
        }
        #endregion
        #region GetFillRectPoint
        /// <summary>
        /// 塗りつぶし矩形の座標を算出する
        /// </summary>
        /// <param name="cell">カレントセル</param>
        /// <param name="rect">矩形情報</param>
        /// <returns>TRUE：有効、FALSE：無効</returns>
        private bool GetFillRectPoint(int cell, ref RectD rect)
        {
            // Returns false without touching rect for an unfilled cell. Otherwise the rectangle
            // spans from the rules on the left of and above the cell to the rules on its right and
            // below it, shifted by Bounds.Left and Bounds.Top because rule positions are relative
            // to the part.
            if (CellInfos[cell].CellStyle.FillStyle.Type == BrushType.None)
            {
                return false;
            }
            int column;
            int row;
            row = GetRowColumnNo(cell, out column);
            rect = new RectD(new PointD(VertLineInfos[column].StartPoint.X, HorzLineInfos[row].StartPoint.Y), new PointD(VertLineInfos[column + 1].StartPoint.X, HorzLineInfos[row + 1].StartPoint.Y));

            rect.X = rect.X + Bounds.Left;
            rect.Y = rect.Y + Bounds.Top;
            return true;
        }
        #endregion
        #region GetCellRect
        /// <summary>
        /// カレントセルの範囲情報を取得する。
        /// </summary>
        /// <param name="cell">カレントセル</param>
        /// <returns>カレントセルの範囲情報</returns>
        private RectD GetCellRect(int cell)
        {
            // Gives the same rectangle as GetFillRectPoint, without the fill check. Cell (r, c)
            // uses VertLineInfos[c] and [c + 1] and HorzLineInfos[r] and [r + 1], so each line
            // list needs one more entry than there are columns or rows.
            int column;
            int row;
            row = GetRowColumnNo(cell, out column);
            RectD rect = new RectD(new PointD(VertLineInfos[column].StartPoint.X, HorzLineInfos[row].StartPoint.Y), new PointD(VertLineInfos[column + 1].StartPoint.X, HorzLineInfos[row + 1].StartPoint.Y));
            rect.X = rect.X + Bounds.Left;
            rect.Y = rect.Y + Bounds.Top;
            return rect;
        }
        #endregion
        #region GetCellAreaRect
        /// <summary>
        /// 指定された領域のセルの範囲情報を取得する。
        /// </summary>
        /// <param name="startRow">始点セルの行</param>
        /// <param name="startColumn">始点セルの列</param>
        /// <param name="endRow">終点セルの行</param>
        /// <param name="endColumn">終点セルの列</param>
        /// <returns>指定された領域の矩形情報</returns>
        private RectD GetCellAreaRect(int startRow, int startColumn, int endRow, int endColumn)
        {
            // Corners may be given in any order, since min and max are taken first. The result is
            // the union of every cell rectangle in the block, starting from the top-left cell;
            // rows 1 to 2 and columns 0 to 1 span from the top-left of cell (1, 0) to the
            // bottom-right of cell (2, 1).
            int minRow = Math.Min(startRow, endRow);
            int minColumn = Math.Min(startColumn, endColumn);
            int maxRow = Math.Max(startRow, endRow);
            int maxColumn = Math.Max(startColumn, endColumn);
            RectD rect = new RectD(
                new PointD(VertLineInfos[minColumn].StartPoint.X,
                          HorzLineInfos[minRow].StartPoint.Y),
                new PointD(VertLineInfos[minColumn + 1].StartPoint.X,
                          HorzLineInfos[minRow + 1].StartPoint.Y));

            rect.X = rect.X + Bounds.Left;
            rect.Y = rect.Y + Bounds.Top;
            int cell;
            int i;
            int row;
            int column;
            for (i = 0; i < maxRow - minRow + 1; i++)
            {
                row = minRow + i;
                for (column = 0; column < maxColumn - minColumn + 1; column++)
                {
                    int j = minColumn + column;
                    cell = GetCellNo(row, j);
                    RectD rectangle = GetCellRect(cell);
                    rect.Union(rectangle);
                }
            }
            return rect;
        }
        #endregion
        #region GetCellAreaRect
        /// <summary>
        /// 指定された領域のセルの範囲情報を取得する。
        /// </summary>
        /// <param name="startCell">始点セル</param>
        /// <param name="endCell">終点セル</param>
        /// <returns>指定された領域の矩形情報</returns>
        private RectD GetCellAreaRect(int startCell, int endCell)
        {
            // Converts both cell indices to row and column and lets the other overload normalise
            // them.
            int startColumn;
            int startRow;
            startRow = GetRowColumnNo(startCell, out startColumn);
            int endColumn;
            int endRow;
            endRow = GetRowColumnNo(endCell, out endColumn);
            return GetCellAreaRect(startRow, startColumn, endRow, endColumn);
        }
        #endregion
        #region GetGroupRect
        /// <summary>
        /// 指定されたグループのセルの範囲情報を取得する。
        /// </summary>
        /// <param name="groupNo">グループNo</param>
        /// <returns>指定された領域の矩形情報</returns>
        private RectD GetGroupRect(int groupNo)
        {
            // Finds the group's top-left cell and extent with GetGroupArea, then measures that
            // block.
            int startColumn;
            int endRow;
            int endColumn;
            int startRow;
            startRow = GetGroupArea(groupNo, out startColumn, out endRow, out endColumn);
            return GetCellAreaRect(startRow, startColumn, endRow, endColumn);
        }
        #endregion
        #region GetAreaRect
        /// <summary>
        /// 指定されたエリアのセルの範囲情報を取得する。
        /// </summary>
        /// <param name="border">TRUE：罫線エリア、FALSE：背景エリア</param>
        /// <param name="areaNo">エリアNo</param>
        /// <returns>指定された領域の矩形情報</returns>
        private RectD GetAreaRect(bool border, int areaNo)
        {
            // Does the same for a border or fill area, located through GetAreaArea.
            int startColumn;
            int endRow;
            int endColumn;
            int startRow;
            startRow = GetAreaArea(border, areaNo, out startColumn, out endRow, out endColumn);
            return GetCellAreaRect(startRow, startColumn, endRow, endColumn);
        }
        #endregion
        #region IsSamePen
        /// <summary>
        /// 同じペンかどうかを判定する
        /// </summary>
        /// <param name="pen1"></param>
        /// <param name="pen2"></param>
        /// <param name="compareLineCap"></param>
        /// <returns></returns>
        private bool IsSamePen(Pen pen1, Pen pen2, bool compareLineCap)
        {
            // All checks are ANDed together. Caps count only when compareLineCap is true;
            // DrawBorderLine and DrawLines pass false, so pens that differ only in caps still join
            // into one stroke.
            bool retV = true;
            retV &= (pen1.Unit == pen2.Unit);
            retV &= (pen1.Width == pen2.Width);
            retV &= (pen1.DashStyle == pen2.DashStyle);
            if (compareLineCap)
            {
                retV &= (pen1.StartCap == pen2.StartCap);
                retV &= (pen1.EndCap == pen2.EndCap);
            }
            retV &= (pen1.DashCap == pen2.DashCap);
            retV &= (pen1.LineJoin == pen2.LineJoin);
            retV &= (pen1.MiterLimit == pen2.MiterLimit);
            retV &= IsSameBrush(pen1.Brush, pen2.Brush);
            return retV;
        }
        #endregion
        #region IsSameBrush
        /// <summary>
        /// 同じブラシかどうかを判定する
        /// </summary>
        /// <param name="brush1"></param>
        /// <param name="brush2"></param>
        /// <returns></returns>
        private bool IsSameBrush(Brush brush1, Brush brush2)
        {
            // Brushes of different types never match. For equal types the per-kind check decides,
            // and types without a case, such as None, match on type alone.
            bool retV = false;
            retV = (brush1.Type == brush2.Type);
            if (retV)
            {
                switch (brush1.Type)
                {
                    case BrushType.Solid:
                        retV &= IsSameSolidBrush(brush1, brush2);
                        break;
                    case BrushType.Hatch:
                        retV &= IsSameHatchBrush(brush1, brush2);
                        break;
                    case BrushType.Image:
                        retV &= IsSameImageBrush(brush1, brush2);
                        break;
                    case BrushType.Gradient:
                        retV &= IsSameGradientBrush(brush1, brush2);
                        break;
                }
            }
            return retV;
        }
        #endregion
        #region IsSameSolidBrush
        /// <summary>
        /// 2つのブラシが等しいかどうかを判定する
        /// </summary>
        /// <param name="brush1"></param>
        /// <param name="brush2"></param>
        /// <returns></returns>
        private bool IsSameSolidBrush(Brush brush1, Brush brush2)
        {
            // Compares the type and, for a brush that is not None, the color.
            bool retV = false;
            SolidBrush solidBrush1 = (SolidBrush)brush1;
            SolidBrush solidBrush2 = (SolidBrush)brush2;
            retV = (solidBrush1.Type == solidBrush2.Type);
            if (retV && solidBrush1.Type != BrushType.None)
            {
                retV &= (solidBrush1.Color == solidBrush2.Color);
            }
            return retV;
        }
        #endregion
        #region IsSameHatchBrush
        /// <summary>
        /// 2つのブラシが等しいかどうかを判定する
        /// </summary>
        /// <param name="brush1"></param>
        /// <param name="brush2"></param>
        /// <returns></returns>
        private bool IsSameHatchBrush(Brush brush1, Brush brush2)
        {
            // Compares the style first, then both colors.
            bool retV = false;
            retV = (((HatchBrush)brush1).Style == ((HatchBrush)brush2).Style);
            if (retV)
            {
                retV &= (((HatchBrush)brush1).ForegroundColor == ((HatchBrush)brush2).ForegroundColor);
                retV &= (((HatchBrush)brush1).BackgroundColor == ((HatchBrush)brush2).BackgroundColor);
            }
            return retV;
        }
        #endregion
        #region IsSameImageBrush
        /// <summary>
        /// 2つのブラシが等しいかどうかを判定する
        /// </summary>
        /// <param name="brush1"></param>
        /// <param name="brush2"></param>
        /// <returns></returns>
        private bool IsSameImageBrush(Brush brush1, Brush brush2)
        {
            // Source must compare equal with ==, and then Stretch must match. Alignment is ignored
            // under ImageStretch.Fill, and tile offsets are ignored when TileMode is None.
            bool retV = false;
            ImageBrush imageBrush1 = (ImageBrush)brush1;
            ImageBrush imageBrush2 = (ImageBrush)brush2;
            retV = (imageBrush1.Source == imageBrush2.Source);
            if (retV)
            {
                retV &= (imageBrush1.Stretch == imageBrush2.Stretch);
                if (retV)
                {
                    if (imageBrush1.Stretch != ImageStretch.Fill)
                    {
                        retV &= (imageBrush1.AlignmentX == imageBrush2.AlignmentX);
                        retV &= (imageBrush1.AlignmentY == imageBrush2.AlignmentY);
                    }
                    if (retV)
                    {
                        retV &= (imageBrush1.TileMode == imageBrush2.TileMode);
                        if (retV && imageBrush1.TileMode != TileMode.None)
                        {
                            retV &= (imageBrush1.TileX == imageBrush2.TileX);
                            retV &= (imageBrush1.TileY == imageBrush2.TileY);
                        }
                    }
                }
            }
            return retV;
        }
        #endregion
        #region IsSameGradientBrush
        /// <summary>
        /// 2つのブラシが等しいかどうかを判定する
        /// </summary>
        /// <param name="brush1"></param>
        /// <param name="brush2"></param>
        /// <returns></returns>
        private bool IsSameGradientBrush(Brush brush1, Brush brush2)
        {
            // Compares the style, then the color stops element by element with Equals, stopping at
            // the first mismatch, then offsets and angle. Arrays of different length never match.
            bool retV = false;
            GradientBrush gradientBrush1 = (GradientBrush)brush1;
            GradientBrush gradientBrush2 = (GradientBrush)brush2;
            retV = (gradientBrush1.Style == gradientBrush2.Style);
            if (retV)
            {
                retV &= (gradientBrush1.Colors.Length == gradientBrush2.Colors.Length);
                if (retV)
                {
                    for (int i = 0; i < gradientBrush1.Colors.Length && retV != false; i++)
                    {
                        retV &= (gradientBrush1.Colors[i].Equals(gradientBrush2.Colors[i]));
                    }
                    if (retV)
                    {
                        retV &= (gradientBrush1.OffsetX == gradientBrush2.OffsetX);
                        retV &= (gradientBrush1.OffsetY == gradientBrush2.OffsetY);
                        retV &= (gradientBrush1.Angle == gradientBrush2.Angle);
                    }
                }
            }
            return retV;
        }
        #endregion
        #region SetDefault
        /// <summary>
        /// 設定のデフォルト値を設定する
        /// </summary>
        private void SetDefault()
        {
            // The default width and height come from ConfigSettings.Table in pixels and are
            // converted between pixels and the part's Unit; the position of Bounds is kept. The
            // rules are then laid out evenly, and CellInfos is rebuilt with RowCount × ColumnCount
            // new cells whose sides on the table edge are OuterLine.
            RectD rect = Bounds;
            rect.Width = UnitTypeConverter.ToValue(Unit, UnitType.Pixel, ConfigSettings.Table.DefaultWidth);
            rect.Height = UnitTypeConverter.ToValue(Unit, UnitType.Pixel, ConfigSettings.Table.DefaultHeight);
            Bounds = rect;
            // 罫線情報を初期化する
            DefaultLineInfo(Bounds);
            // セルスタイル情報を初期化する
            CellInfos.Clear();
            for (int i = 0; i < TableInfo.RowCount; i++)
            {
                for (int j = 0; j < TableInfo.ColumnCount; j++)
                {
                    CellInfo2 cellTmp = new CellInfo2();
                    if (i == 0)
                    {
                        cellTmp.FrameStyle[0].FrameType = FrameType.OuterLine;
                    }
                    if (j == (TableInfo.ColumnCount - 1))
                    {
                        cellTmp.FrameStyle[1].FrameType = FrameType.OuterLine;
                    }
                    if (i == (TableInfo.RowCount - 1))
                    {
                        cellTmp.FrameStyle[2].FrameType = FrameType.OuterLine;
                    }
                    if (j == 0)
                    {
                        cellTmp.FrameStyle[3].FrameType = FrameType.OuterLine;
                    }
                    DefaultText(cellTmp);
                    CellInfos.Add(cellTmp);
                }
            }
        }
        #endregion
        #region DefaultLineInfo
        /// <summary>
        /// 罫線情報を初期化する
        /// </summary>
        /// <param name="bounds">表の矩形情報</param>
        private void DefaultLineInfo(RectD bounds)
        {
            // Rules are spaced evenly from 0 to the full width and height of bounds, relative to
            // the part's corner; the X and Y of bounds are ignored. Width 300 with 3 columns gives
            // vertical rules at X 0, 100, 200 and 300, each running from Y 0 to the height.
            int count = 0;
            double nColSpan;
            double nRowSpan;
            double nX;
            double nY;
            nColSpan = bounds.Width / TableInfo.ColumnCount;
            nRowSpan = bounds.Height / TableInfo.RowCount;
            HorzLineInfos.Clear();
            for (count = 0; count < TableInfo.RowCount + 1; count++)
            {
                LineInfo lineInfo = new LineInfo();
                nY = nRowSpan * count;
                lineInfo.StartPoint = new PointD(0, nY);
                lineInfo.EndPoint = new PointD(bounds.Width, nY);
                HorzLineInfos.Add(lineInfo);
            }
            VertLineInfos.Clear();
            for (count = 0; count < TableInfo.ColumnCount + 1; count++)
            {
                LineInfo lineInfo = new LineInfo();
                nX = nColSpan * count;
                lineInfo.StartPoint = new PointD(nX, 0);
                lineInfo.EndPoint = new PointD(nX, bounds.Height);
                VertLineInfos.Add(lineInfo);
            }
        }
        #endregion
        #region DefaultText
        /// <summary>
        /// テキスト情報を初期化する
        /// </summary>
        /// <param name="cellInfo">カレントセル情報</param>
        private void DefaultText(CellInfo2 cellInfo)
        {
            // Registers the field kinds the cell frame may hold and sets the frame to the text
            // type. SetDefault and ChangeRowColumn call it on each new cell, or on the template
            // that new cells are cloned from.
            FrameBase frame = cellInfo.Text;
            frame.Regist(typeof(FieldText));
            frame.Regist(typeof(FieldImage));
            frame.Regist(typeof(FieldBarcode));
            frame.Regist(typeof(FieldBarcodeCft));     // CFTバーコード追加
            frame.Regist(typeof(FieldBarcodeAd));      // バーコードAD追加
            frame.FrameType = FrameTypes.Text;
        }
        #endregion
        #region ResizeLineInfo
        /// <summary>
        /// 罫線のリサイズを行う
        /// </summary>
        /// <param name="baseParts">リサイズ対象パーツ</param>
        /// <param name="tmpParts">リサイズ置き換えパーツ</param>
        private void ResizeLineInfo(PartsBase baseParts, PartsBase tmpParts)
        {
            // Both parts must be TableAtl. Nothing happens when the base part has no rules.
            // Otherwise the base part's rule positions are scaled by the ratio of the new size to
            // the old and written into the rules of tmpParts, which must have at least as many
            // entries.
            TableAtl before = baseParts as TableAtl;
            TableAtl after = tmpParts as TableAtl;
            if (before.HorzLineInfos.Count == 0 || before.VertLineInfos.Count == 0)
            {
                return;
            }
            // dBounds is the size before the resize and tBounds the size after; an old width of
            // 200 and a new width of 100 halve every vertical rule's X.
            RectD dBounds = before.Bounds;
            RectD tBounds = after.Bounds;
            int i = 0;
            // ■通常サイズ＞0の場合

            if (dBounds.Width != 0)
            {
                double wrate;
                wrate = tBounds.Width / dBounds.Width;
                for (i = 0; i < before.VertLineInfos.Count; i++)
                {
                    PointD ptVT = before.VertLineInfos[i].StartPoint;
                    double nVTH = ptVT.X * wrate;
                    after.VertLineInfos[i].StartPoint = new PointD(nVTH, after.VertLineInfos[i].StartPoint.Y);
                    after.VertLineInfos[i].EndPoint = new PointD(nVTH, after.VertLineInfos[i].EndPoint.Y);
                }
            }
            else
            {
                double wd = tBounds.Width / after.TableInfo.ColumnCount;
                after.VertLineInfos.Clear();
                for (i = 0; i < after.TableInfo.ColumnCount + 1; i++)
                {
                    LineInfo lineInfo = new LineInfo();
                    double nX = wd * i;
                    lineInfo.StartPoint = new PointD(nX, 0);
                    lineInfo.EndPoint = new PointD(nX, tBounds.Height);
                    after.VertLineInfos.Add(lineInfo);
                }
            }
            // This part's vertical rules are cleared and then filled from tmpParts with Copy. The
            // horizontal rules follow the same path below.
            VertLineInfos.Clear();
            VertLineInfos.Copy(after.VertLineInfos);
            // ■通常サイズ＞0の場合

            if (dBounds.Height != 0)
            {
                double h_rate;
                h_rate = tBounds.Height / dBounds.Height;
                for (i = 0; i < before.HorzLineInfos.Count; i++)
                {
                    PointD ptHL = before.HorzLineInfos[i].StartPoint;
                    double nHLV = ptHL.Y * h_rate;
                    after.HorzLineInfos[i].StartPoint = new PointD(after.HorzLineInfos[i].StartPoint.X, nHLV);
                    after.HorzLineInfos[i].EndPoint = new PointD(after.HorzLineInfos[i].EndPoint.X, nHLV);
                }
            }
            else
            {
                double ht = (tBounds.Height) / TableInfo.RowCount;
                after.HorzLineInfos.Clear();
                for (i = 0; i < TableInfo.RowCount + 1; i++)
                {
                    LineInfo lineInfo = new LineInfo();
                    double y = ht * i;
                    lineInfo.StartPoint = new PointD(0, y);
                    lineInfo.EndPoint = new PointD(tBounds.Width, y);
                    after.HorzLineInfos.Add(lineInfo);
                }
            }
            HorzLineInfos.Clear();
            HorzLineInfos.Copy(after.HorzLineInfos);
        }
        #endregion
        #region GetRowColumnNo
        /// <summary>
        /// セル位置情報から行と列を取得する。
        /// </summary>
        /// <param name="cell">指定セル</param>
        /// <param name="column">列</param>
        /// <returns>行</returns>
        public int GetRowColumnNo(int cell, out int column)
        {
            // Uses integer division and remainder by ColumnCount; with 3 columns, cell 7 is row 2,
            // column 1.
            int row;
            row = cell / TableInfo.ColumnCount;
            column = cell % TableInfo.ColumnCount;
            return row;
        }
        #endregion
        #region GetCellNo
        /// <summary>
        /// 行と列情報からセル位置を取得する。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="column">列</param>
        /// <returns>セル位置</returns>
        public int GetCellNo(int row, int column)
        {
            int cell;
            // Inverse of GetRowColumnNo: row 2, column 1 with 3 columns is cell 7.
            cell = row * TableInfo.ColumnCount + column;
            return cell;
        }
        #endregion
        #region GetGroupArea
        /// <summary>
        /// 指定されたグループ範囲を取得する
        /// </summary>
        /// <param name="groupNo">グループNo</param>
        /// <param name="startColumn">始点列</param>
        /// <param name="endRow">終点行</param>
        /// <param name="endColumn">終点列</param>
        /// <returns>始点行</returns>
        public int GetGroupArea(int groupNo, out int startColumn, out int endRow, out int endColumn)
        {
            // The start is the first cell, in row-major order, that carries the group number. From
            // there the group is measured down its start column and along its start row while the
            // number continues, so a rectangular group is assumed. A group covering rows 1–2 and
            // columns 2–3 returns 1, with startColumn 2, endRow 2 and endColumn 3.
            int startRow = -1;
            startColumn = -1;
            endRow = -1;
            endColumn = -1;
            int row;
            int column;
            for (row = 0; row < TableInfo.RowCount && startRow == -1; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    if (groupNo == CellInfos[GetCellNo(row, column)].GroupNo)
                    {
                        startRow = row;
                        startColumn = column;
                        break;
                    }
                }
            }
            for (row = startRow; row < TableInfo.RowCount; row++)
            {
                if (groupNo != CellInfos[GetCellNo(row, startColumn)].GroupNo)
                {
                    break;
                }
                endRow = row;
            }
            for (column = startColumn; column < TableInfo.ColumnCount; column++)
            {
                if (groupNo != CellInfos[GetCellNo(startRow, column)].GroupNo)
                {
                    break;
                }
                endColumn = column;
            }
            return startRow;
        }
        #endregion
        #region GetAreaArea
        /// <summary>
        /// 指定の背景範囲または罫線範囲を取得する
        /// </summary>
        /// <param name="border">true:罫線,false:背景</param>
        /// <param name="areaNo">領域No</param>
        /// <param name="startColumn">始点列</param>
        /// <param name="endRow">終点行</param>
        /// <param name="endColumn">終点列</param>
        /// <returns>始点行</returns>
        public int GetAreaArea(bool border, int areaNo, out int startColumn, out int endRow, out int endColumn)
        {
            // For border areas the start is the first matching cell; for fill areas it is the
            // anchor stored in that cell's CellStyle.Row and Column. The end is the largest row
            // and column of any matching cell at or beyond the start, so the result is the
            // bounding block.
            int startRow = -1;
            startColumn = -1;
            endRow = -1;
            endColumn = -1;
            int row;
            int column;
            for (row = 0; row < TableInfo.RowCount && startRow == -1; ++row)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    int cell;
                    cell = GetCellNo(row, column);
                    if (areaNo == (border ? CellInfos[cell].BorderAreaNo : CellInfos[cell].FillAreaNo))
                    {
                        startRow = border ? row : CellInfos[cell].CellStyle.Row;
                        startColumn = border ? column : CellInfos[cell].CellStyle.Column;
                        break;
                    }
                }
            }
            endRow = startRow;
            endColumn = startColumn;
            for (row = startRow; row < TableInfo.RowCount; ++row)
            {
                for (column = startColumn; column < TableInfo.ColumnCount; column++)
                {
                    int cell;
                    cell = GetCellNo(row, column);
                    if (areaNo == (border ? CellInfos[cell].BorderAreaNo : CellInfos[cell].FillAreaNo))
                    {
                        if (endRow < row)
                        {
                            endRow = row;
                        }
                        if (endColumn < column)
                        {
                            endColumn = column;
                        }
                    }
                }
            }
            return startRow;
        }
        #endregion
        #region GetUsableGroupNo
        /// <summary>
        /// 使用できるグループNoを取得する
        /// </summary>
        /// <returns>グループNo</returns>
        public int GetUsableGroupNo()
        {
            // グループ未使用ビット配列を構築
            System.Int32 maximumCell = ConfigSettings.Table.MaximumRows * ConfigSettings.Table.MaximumColumns;
            // Used numbers are marked in a bitmap sized for the configured maximum cell count:
            // number n sets bit 0x80 >> ((n − 1) % 8) of byte (n − 1) / 8. The first clear bit
            // gives the smallest free number, so with 1 and 2 in use the first byte is 0xC0 and 3
            // is returned.
            System.Int32 uiBytePitch = (maximumCell + 7) / 8;
            System.Byte[] paGroup = new Byte[uiBytePitch];
            int i;
            for (i = 0; i < paGroup.Length; i++)
            {
                paGroup[i] = 0;
            }
            foreach (CellInfo2 cellInfo in CellInfos)
            {
                int groupNo = cellInfo.GroupNo;
                if (groupNo > 0)
                {
                    paGroup[(groupNo - 1) / 8] |= (Byte)(0x80 >> ((groupNo - 1) % 8));
                }
            }
            // 未使用グループ番号を取得
            int groupIndex = 0;
            for (i = 0; i < paGroup.Length && groupIndex == 0; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if ((paGroup[i] & (Byte)(0x80 >> (j % 8))) == 0)
                    {
                        groupIndex = i * 8 + j + 1;
                        break;
                    }
                }
            }
            // 0 is returned when every bit is set; 0 is also the value that marks a cell as having
            // no group.
            return groupIndex;
        }
        #endregion
        #region Grouping
        /// <summary>
        /// 指定されたセルのグループ化を行う
        /// </summary>
        /// <param name="startCell">始点セル</param>
        /// <param name="endCell">終点セル</param>
        public void Grouping(int startCell, int endCell)
        {
            // The two corners are put in index order, and the columns are then ordered so the
            // range runs from top-left to bottom-right.
            int minCell = Math.Min(startCell, endCell);
            int maxCell = Math.Max(startCell, endCell);
            int startColumn;
            int startRow;
            startRow = GetRowColumnNo(minCell, out startColumn);
            int endColumn;
            int endRow;
            endRow = GetRowColumnNo(maxCell, out endColumn);
            if (startColumn > endColumn)
            {
                int tmpColumn = startColumn;
                startColumn = endColumn;
                endColumn = tmpColumn;
            }
            int i;
            int j;
            int row;
            int column;
            int cell;
            int areaNo;
            int groupNo;
            // Any group, fill area or border area touching the block is dissolved first across its
            // full extent, even outside the block, so no old number survives partly inside the new
            // group.
            for (i = 0; i < endRow - startRow + 1; i++)
            {
                for (j = 0; j < endColumn - startColumn + 1; j++)
                {
                    row = startRow + i;
                    column = startColumn + j;
                    cell = GetCellNo(row, column);
                    groupNo = CellInfos[cell].GroupNo;
                    if (groupNo > 0)
                    {
                        ReleaseGroup(groupNo);
                    }
                    areaNo = CellInfos[cell].FillAreaNo;
                    if (areaNo > 0)
                    {
                        ReleaseFillArea(areaNo);
                    }
                    areaNo = CellInfos[cell].BorderAreaNo;
                    if (areaNo > 0)
                    {
                        ReleaseBorderArea(areaNo);
                    }
                }
            }
            // The number is chosen after the releases, so freed numbers can be reused. The
            // top-left cell becomes the style source: its group, anchor and cleared area numbers
            // are set, and its CellStyle is cloned into every other cell of the block, whose text
            // is emptied.
            groupNo = GetUsableGroupNo();
            cell = GetCellNo(startRow, startColumn);
            CellInfos[cell].GroupNo = groupNo;
            CellInfos[cell].CellStyle.Row = startRow;
            CellInfos[cell].CellStyle.Column = startColumn;
            CellInfos[cell].FillAreaNo = 0;
            CellInfos[cell].BorderAreaNo = 0;
            CellInfo2 styleCell = CellInfos[cell];
            for (i = 0; i < endRow - startRow + 1; i++)
            {
                for (j = 0; j < endColumn - startColumn + 1; j++)
                {
                    row = startRow + i;
                    column = startColumn + j;
                    cell = GetCellNo(row, column);
                    if (!(i == 0 && j == 0))
                    {
                        CellInfos[cell].GroupNo = styleCell.GroupNo;
                        CellInfos[cell].FillAreaNo = 0;
                        CellInfos[cell].BorderAreaNo = 0;
                        CellInfos[cell].CellStyle = styleCell.CellStyle.Clone();
                        CellInfos[cell].Text.Text = string.Empty;
                    }
                    // Perimeter sides of the block become GroupLine. For the right and bottom
                    // sides, the neighbour outside the block gets FrameType.None on its facing
                    // side.
                    if (i == 0)
                    {
                        CellInfos[cell].FrameStyle[0].FrameType = FrameType.GroupLine;
                    }
                    if (j + startColumn == endColumn)
                    {
                        CellInfos[cell].FrameStyle[1].FrameType = FrameType.GroupLine;
                        int siteCell = GetNextCellNo(cell, 1);
                        if (siteCell >= 0)
                        {
                            CellInfos[siteCell].FrameStyle[3].FrameType = FrameType.None;
                        }
                    }
                    if (i + startRow == endRow)
                    {
                        CellInfos[cell].FrameStyle[2].FrameType = FrameType.GroupLine;
                        int siteCell = GetNextCellNo(cell, 2);
                        if (siteCell >= 0)
                        {
                            CellInfos[siteCell].FrameStyle[0].FrameType = FrameType.None;
                        }
                    }
                    if (j == 0)
                    {
                        CellInfos[cell].FrameStyle[3].FrameType = FrameType.GroupLine;
                    }
                }
            }
        }
        #endregion
        #region UnGrouping
        /// <summary>
        /// 指定されたセルのグループ化解除を行う
        /// </summary>
        /// <param name="startCell">始点セル</param>
        /// <param name="endCell">終点セル</param>
        public void UnGrouping(int startCell, int endCell)
        {
            int minCell;
            int maxCell;
            // Corners are normalised as in Grouping. Each group found on a cell of the block is
            // released as a whole, including parts outside the block; a group already released is
            // simply not found again.
            minCell = Math.Min(startCell, endCell);
            maxCell = Math.Max(startCell, endCell);
            int startColumn;
            int startRow;
            startRow = GetRowColumnNo(minCell, out startColumn);
            int endColumn;
            int endRow;
            endRow = GetRowColumnNo(maxCell, out endColumn);
            if (startColumn > endColumn)
            {
                int tmpColumn = startColumn;
                startColumn = endColumn;
                endColumn = tmpColumn;
            }
            int row;
            int column;
            for (row = 0; row < endRow - startRow + 1; row++)
            {
                for (column = 0; column < endColumn - startColumn + 1; column++)
                {
                    int r;
                    int c;
                    r = startRow + row;
                    c = startColumn + column;
                    int cell;
                    cell = GetCellNo(r, c);
                    int groupNo;
                    groupNo = CellInfos[cell].GroupNo;
                    if (groupNo > 0)
                    {
                        ReleaseGroup(groupNo);
                    }
                }
            }
        }
        #endregion
        #region ReleaseGroup
        /// <summary>
        /// グループを解除する
        /// </summary>
        /// <param name="groupNo">グループNo</param>
        private void ReleaseGroup(int groupNo)
        {
            // Every cell of the group gets group 0, fill area 0 and its own position as anchor.
            // GroupLine and AreaLine sides become Manual and keep their pens. Border area numbers
            // are left as they are.
            int row;
            int column;
            for (row = 0; row < TableInfo.RowCount; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    int cell;
                    cell = GetCellNo(row, column);
                    if (CellInfos[cell].GroupNo > 0 && groupNo == CellInfos[cell].GroupNo)
                    {
                        CellInfos[cell].GroupNo = 0;
                        CellInfos[cell].FillAreaNo = 0;
                        CellInfos[cell].CellStyle.Row = row;
                        CellInfos[cell].CellStyle.Column = column;
                        foreach (FrameStyle frameStyle in CellInfos[cell].FrameStyle)
                        {
                            if (frameStyle.FrameType == FrameType.GroupLine || frameStyle.FrameType == FrameType.AreaLine)
                            {
                                frameStyle.FrameType = FrameType.Manual;
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region ReleaseFillArea
        /// <summary>
        /// 背景領域を解除する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        private void ReleaseFillArea(int areaNo)
        {
            // Cells of the area drop the number and get their own position back as anchor; their
            // brushes are kept.
            int row;
            int column;
            for (row = 0; row < TableInfo.RowCount; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    int cell;
                    cell = GetCellNo(row, column);
                    if (CellInfos[cell].FillAreaNo > 0 && areaNo == CellInfos[cell].FillAreaNo)
                    {
                        CellInfos[cell].FillAreaNo = 0;
                        CellInfos[cell].CellStyle.Row = row;
                        CellInfos[cell].CellStyle.Column = column;
                    }
                }
            }
        }
        #endregion
        #region ReleaseBorderArea
        /// <summary>
        /// 罫線領域を解除する
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        private void ReleaseBorderArea(int areaNo)
        {
            // Cells of the area drop the number, and their AreaLine sides become Manual with the
            // same pens; GroupLine sides are left untouched.
            int row;
            int column;
            for (row = 0; row < TableInfo.RowCount; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    int cell;
                    cell = GetCellNo(row, column);
                    if (CellInfos[cell].BorderAreaNo > 0 && areaNo == CellInfos[cell].BorderAreaNo)
                    {
                        CellInfos[cell].BorderAreaNo = 0;
                        for (int i = 0; i < 4; i++)
                        {
                            if (CellInfos[cell].FrameStyle[i].FrameType == FrameType.AreaLine)
                            {
                                CellInfos[cell].FrameStyle[i].FrameType = FrameType.Manual;
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region GetCellCase
        /// <summary>
        /// 指定されたセルの状態を取得する
        /// </summary>
        /// <param name="startCell">始点セル</param>
        /// <param name="endCell">終点セル</param>
        /// <returns>状態区分
        /// <list type="bullet">
        /// <item value="0">通常セル</item>
        /// <item value="1">グループセル</item>
        /// <item value="2">混合セル</item>
        /// </list>
        /// </returns>
        public int GetCellCase(int startCell, int endCell)
        {
            // Returns 0 for a single cell or a block of plain cells, 1 when every cell of the
            // block belongs to one group, and 2 for two different groups or for groups mixed with
            // plain cells. Four cells all in group 3 give 1; three in group 3 plus one plain cell
            // give 2.
            int tmpColumn1;
            int tmpRow1;
            tmpRow1 = GetRowColumnNo(startCell, out tmpColumn1);
            int tmpColumn2;
            int tmpRow2;
            tmpRow2 = GetRowColumnNo(endCell, out tmpColumn2);
            int minRow;
            int minColumn;
            int maxRow;
            int maxColumn;
            minRow = Math.Min(tmpRow1, tmpRow2);
            minColumn = Math.Min(tmpColumn1, tmpColumn2);
            maxRow = Math.Max(tmpRow1, tmpRow2);
            maxColumn = Math.Max(tmpColumn1, tmpColumn2);
            if (minRow == maxRow && minColumn == maxColumn)
            {
                return 0;
            }
            int countNormal = 0;
            int countGroup = 0;
            int i;
            int j;
            int cell;
            int groupNo;
            for (i = 0; i < maxRow - minRow + 1; i++)
            {
                for (j = 0; j < maxColumn - minColumn + 1; j++)
                {
                    int r = minRow + i;
                    int c = minColumn + j;
                    cell = GetCellNo(r, c);
                    groupNo = CellInfos[cell].GroupNo;
                    if (groupNo > 0)
                    {
                        if (countGroup == 0)
                        {
                            countGroup = groupNo;
                        }
                        else if (groupNo != countGroup)
                        {
                            return 2;
                        }
                    }
                    else
                    {
                        countNormal++;
                    }
                }
            }
            if (countNormal > 0)
            {
                return countGroup == 0 ? 0 : 2;
            }
            return 1;
        }
        #endregion
        #region GetNextCellNo
        /// <summary>
        /// カレントセル位置の隣の位置情報を取得する。
        /// </summary>
        /// <param name="cell">カレントセル</param>
        /// <param name="pos">カレントセルからの隣の位置</param>
        /// <returns>カレントセル位置の隣の位置情報</returns>
        private int GetNextCellNo(int cell, int pos)
        {
            // pos 0 is the cell above, 1 the right, 2 below, and any other value the left; -1 is
            // returned at the table edge. With 3 columns, cell 5 has no right neighbour, and cell
            // 4's upper neighbour is 1.
            int rows = TableInfo.RowCount;
            int columns = TableInfo.ColumnCount;
            int row = cell / columns;
            int column = cell % columns;
            int ret = -1;
            if (pos == 0)
            {
                if (row >= 1)
                {
                    // Up
                    ret = (cell - columns);
                }
            }
            else if (pos == 1)
            {
                if (column < columns - 1)
                {
                    // Right
                    ret = (cell + 1);
                }
            }
            else if (pos == 2)
            {
                if (row < rows - 1)
                {
                    // Bottom
                    ret = (cell + columns);
                }
            }
            else
            {
                if (column > 0)
                {
                    // Left
                    ret = (cell - 1);
                }
            }
            return ret;

        }
        #endregion
        #region GetUsableFillAreaNo
        /// <summary>
        /// 使用できる背景領域Noを取得する
        /// </summary>
        /// <returns>背景領域No</returns>
        public int GetUsableFillAreaNo()
        {
            // アイテム領域未使用ビット配列を構築
            System.Int32 maximumCell = ConfigSettings.Table.MaximumRows * ConfigSettings.Table.MaximumColumns;
            // Runs the same bitmap search as GetUsableGroupNo over the FillAreaNo values,
            // returning the smallest unused number or 0.
            System.Int32 uiBytePitch = (maximumCell + 7) / 8;
            Byte[] paArea = new Byte[uiBytePitch];
            for (int i = 0; i < paArea.Length; i++)
            {
                paArea[i] = 0;
            }
            foreach (CellInfo2 cellInfo in CellInfos)
            {
                int areaNo = cellInfo.FillAreaNo;
                if (areaNo > 0)
                {
                    paArea[(areaNo - 1) / 8] |= (Byte)(0x80 >> ((areaNo - 1) % 8));
                }
            }
            // 未使用のアイテム領域番号を取得
            int areaIndex = 0;
            for (int i = 0; i < paArea.Length && areaIndex == 0; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if ((paArea[i] & (Byte)(0x80 >> (j % 8))) == 0)
                    {
                        areaIndex = i * 8 + j + 1;
                        break;
                    }
                }
            }
            return areaIndex;
        }
        #endregion
        #region GetUsableBorderAreaNo
        /// <summary>
        /// 使用できる罫線領域Noを取得する
        /// </summary>
        /// <returns>罫線領域No</returns>
        public int GetUsableBorderAreaNo()
        {
            // アイテム領域未使用ビット配列を構築
            System.Int32 maximumCell = ConfigSettings.Table.MaximumRows * ConfigSettings.Table.MaximumColumns;
            // Runs the same bitmap search over the BorderAreaNo values, returning the smallest
            // unused border area number or 0.
            System.Int32 uiBytePitch = (maximumCell + 7) / 8;
            Byte[] paArea = new Byte[uiBytePitch];
            for (int i = 0; i < paArea.Length; i++)
            {
                paArea[i] = 0;
            }
            foreach (CellInfo2 cellInfo in CellInfos)
            {
                int areaNo = cellInfo.BorderAreaNo;
                if (areaNo > 0)
                {
                    paArea[(areaNo - 1) / 8] |= (Byte)(0x80 >> ((areaNo - 1) % 8));
                }
            }
            // 未使用のアイテム領域番号を取得
            int areaIndex = 0;
            for (int i = 0; i < paArea.Length && areaIndex == 0; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if ((paArea[i] & (Byte)(0x80 >> (j % 8))) == 0)
                    {
                        areaIndex = i * 8 + j + 1;
                        break;
                    }
                }
            }
            return areaIndex;
        }
        #endregion
        #region CellBorderCheck
        /// <summary>
        /// セルの罫線状態を取得する
        /// </summary>
        /// <param name="cell">セル</param>
        /// <returns>罫線状態
        ///		<list type="bullet">
        ///		<item value="true">表の枠線あり</item>
        ///		<item value="false">表の枠線なし</item>
        ///		</list>
        /// </returns>
        private bool CellBorderCheck(int cell)
        {
            int column;
            int row;
            // True when a cell side on the table's outer edge is Manual, or when the cell lies on
            // the edge of a border area and that side is Manual. The border-area part measures
            // every area with GetAreaArea, so its cost grows with the number of areas.
            row = GetRowColumnNo(cell, out column);
            if (row == 0 && CellInfos[cell].FrameStyle[0].FrameType == FrameType.Manual)
            {
                return true;
            }
            if (row == TableInfo.RowCount - 1 && CellInfos[cell].FrameStyle[2].FrameType == FrameType.Manual)
            {
                return true;
            }
            if (column == 0 && CellInfos[cell].FrameStyle[3].FrameType == FrameType.Manual)
            {
                return true;
            }
            if (column == TableInfo.ColumnCount - 1 && CellInfos[cell].FrameStyle[1].FrameType == FrameType.Manual)
            {
                return true;
            }
            List<int> list = GetBorderAreaNo();
            int startColumn;
            int endRow;
            int endColumn;
            foreach (int areaNo in list)
            {
                int startRow;
                startRow = GetAreaArea(true, areaNo, out startColumn, out endRow, out endColumn);
                if (row == startRow && CellInfos[cell].FrameStyle[0].FrameType == FrameType.Manual)
                {
                    return true;
                }
                if (row == endRow && CellInfos[cell].FrameStyle[2].FrameType == FrameType.Manual)
                {
                    return true;
                }
                if (column == startColumn && CellInfos[cell].FrameStyle[3].FrameType == FrameType.Manual)
                {
                    return true;
                }
                if (column == endColumn && CellInfos[cell].FrameStyle[1].FrameType == FrameType.Manual)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region AreaBorderCheck
        /// <summary>
        /// 領域の中で罫線が使われているかどうか判断する
        /// </summary>
        /// <param name="areaNo">領域No</param>
        /// <returns>判断結果</returns>
        private bool AreaBorderCheck(int areaNo)
        {
            int startRow;
            int startColumn;
            int endRow;
            int endColumn;
            // True when the area touches an outer edge of the table and any of its sides along
            // that edge still has FrameType.AreaLine.
            startRow = GetAreaArea(true, areaNo, out startColumn, out endRow, out endColumn);
            if (startRow == 0)
            {
                for (int i = 0; i < endColumn - startColumn + 1; i++)
                {
                    if (CellInfos[GetCellNo(startRow, startColumn + i)].FrameStyle[0].FrameType == FrameType.AreaLine)
                    {
                        return true;
                    }
                }
            }
            if (endRow == TableInfo.RowCount - 1)
            {
                for (int i = 0; i < endColumn - startColumn + 1; i++)
                {
                    if (CellInfos[GetCellNo(endRow, startColumn + i)].FrameStyle[2].FrameType == FrameType.AreaLine)
                    {
                        return true;
                    }
                }
            }
            if (startColumn == 0)
            {
                for (int i = 0; i < endRow - startRow + 1; i++)
                {
                    if (CellInfos[GetCellNo(startRow + i, startColumn)].FrameStyle[3].FrameType == FrameType.AreaLine)
                    {
                        return true;
                    }
                }
            }
            if (endColumn == TableInfo.ColumnCount - 1)
            {
                for (int i = 0; i < endRow - startRow + 1; i++)
                {
                    if (CellInfos[GetCellNo(startRow + i, endColumn)].FrameStyle[1].FrameType == FrameType.AreaLine)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
        #region GroupBorderCheck
        /// <summary>
        /// グループの中で罫線が使われているかどうか判断する
        /// </summary>
        /// <param name="groupNo">グループNo</param>
        /// <returns>判断結果</returns>
        private bool GroupBorderCheck(int groupNo)
        {
            int startRow;
            int startColumn;
            int endRow;
            int endColumn;
            // Runs the same test for a group, looking for GroupLine on the parts of its outline
            // that lie on the table edge.
            startRow = GetGroupArea(groupNo, out startColumn, out endRow, out endColumn);
            if (startRow == 0)
            {
                for (int i = 0; i < endColumn - startColumn + 1; i++)
                {
                    if (CellInfos[GetCellNo(startRow, startColumn + i)].FrameStyle[0].FrameType == FrameType.GroupLine)
                    {
                        return true;
                    }
                }
            }
            if (endRow == TableInfo.RowCount - 1)
            {
                for (int i = 0; i < endColumn - startColumn + 1; i++)
                {
                    if (CellInfos[GetCellNo(endRow, startColumn + i)].FrameStyle[2].FrameType == FrameType.GroupLine)
                    {
                        return true;
                    }
                }
            }
            if (startColumn == 0)
            {
                for (int i = 0; i < endRow - startRow + 1; i++)
                {
                    if (CellInfos[GetCellNo(startRow + i, startColumn)].FrameStyle[3].FrameType == FrameType.GroupLine)
                    {
                        return true;
                    }
                }
            }
            if (endColumn == TableInfo.ColumnCount - 1)
            {
                for (int i = 0; i < endRow - startRow + 1; i++)
                {
                    if (CellInfos[GetCellNo(startRow + i, endColumn)].FrameStyle[1].FrameType == FrameType.GroupLine)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
        #region GetBorderAreaNo
        /// <summary>
        /// 罫線領域番号を取得する
        /// </summary>
        /// <returns>罫線領域番号</returns>
        private List<int> GetBorderAreaNo()
        {
            // Returns the distinct border area numbers in order of first appearance, excluding 0.
            List<int> list = new List<int>();
            int areaNo;
            foreach (CellInfo2 cellInfo in CellInfos)
            {
                areaNo = cellInfo.BorderAreaNo;
                if (areaNo > 0 && !list.Contains(areaNo))
                {
                    list.Add(areaNo);
                }
            }
            return list;
        }
        #endregion
        #region CleanAreaGroup
        /// <summary>
        /// ごみ掃除を行いカレントセルの状態をチェックし必要ならば領域を開放する
        /// </summary>
        private void CleanAreaGroup()
        {
            // Finds group, fill-area and border-area numbers used by exactly one cell: a number
            // becomes a candidate at its first cell and is dropped at its second. The candidates
            // are then released, so a block that ChangeRowColumn cut down to one cell loses its
            // number.
            List<int> fillCandidates = new List<int>();
            List<int> fillAreas = new List<int>();
            List<int> borderCandidates = new List<int>();
            List<int> borderAreas = new List<int>();
            List<int> groupCandidates = new List<int>();
            List<int> groups = new List<int>();
            int row;
            int column;
            for (row = 0; row < TableInfo.RowCount; row++)
            {
                for (column = 0; column < TableInfo.ColumnCount; column++)
                {
                    int cell;
                    cell = GetCellNo(row, column);
                    int fillAreaNo = CellInfos[cell].FillAreaNo;
                    int borderAreaNo = CellInfos[cell].BorderAreaNo;
                    int groupNo = CellInfos[cell].GroupNo;
                    if (fillAreaNo > 0)
                    {
                        if (!fillAreas.Contains(fillAreaNo))
                        {
                            fillCandidates.Add(fillAreaNo);
                            fillAreas.Add(fillAreaNo);
                        }
                        else if (fillCandidates.Contains(fillAreaNo))
                        {
                            fillCandidates.Remove(fillAreaNo);
                        }
                    }
                    if (borderAreaNo > 0)
                    {
                        if (!borderAreas.Contains(borderAreaNo))
                        {
                            borderCandidates.Add(borderAreaNo);
                            borderAreas.Add(borderAreaNo);
                        }
                        else if (borderCandidates.Contains(borderAreaNo))
                        {
                            borderCandidates.Remove(borderAreaNo);
                        }
                    }
                    if (groupNo > 0)
                    {
                        if (!groups.Contains(groupNo))
                        {
                            groupCandidates.Add(groupNo);
                            groups.Add(groupNo);
                        }
                        else if (groupCandidates.Contains(groupNo))
                        {
                            groupCandidates.Remove(groupNo);
                        }
                    }
                }
            }
            // The releases run only after the scan, so the scan sees every number before any is
            // cleared.
            foreach (int index in fillCandidates)
            {
                ReleaseFillArea(index);
            }
            foreach (int index in borderCandidates)
            {
                ReleaseBorderArea(index);
            }
            foreach (int index in groupCandidates)
            {
                ReleaseGroup(index);
            }
            fillCandidates.Clear();
            fillAreas.Clear();
            borderCandidates.Clear();
            borderAreas.Clear();
            groupCandidates.Clear();
            groups.Clear();
        }
        #endregion
        #region MemberwiseEquals
        /// <summary>
        /// 2つのオブジェクトの値をメンバごとに比較し、異なるプロパティ名を収集します。
        /// </summary>
        /// <param name="obj1">比較オブジェクト</param>
        /// <param name="obj2">比較オブジェクト</param>
        /// <param name="propertyNames">異なるプロパティ名の格納先</param>
        /// <param name="leader">プロパティ名の接頭辞</param>
        /// <returns>常に True</returns>
        public static bool MemberwiseEquals(Object obj1, Object obj2, List<string> propertyNames, string leader)
        {
            // Collects into propertyNames the names of public value-type properties whose values
            // differ between two objects of the same type, recursing into properties of reference
            // type. A null on either side ends that branch, and arrays are not inspected. The
            // return value is always true.
            if ((obj1 != null) && (obj2 != null))
            {
                Type type1 = obj1.GetType();
                Type type2 = obj2.GetType();

                if (type1 == type2)
                {
                    // プロパティを調べる
                    if (!type1.IsArray)
                    {
                        System.Reflection.PropertyInfo[] array = type1.GetProperties();
                        foreach (System.Reflection.PropertyInfo pi in array)
                        {
                            if (pi.PropertyType.IsValueType)
                            {
                                object a = pi.GetValue(obj1, null), b = pi.GetValue(obj2, null);
                                if (!Object.Equals(a, b))
                                {
                                    string name = string.Format("{0}", pi.Name);
                                    // For SolidBrush, a differing value is reported as ObjectType
                                    // rather than the property name; ObjectType is the name
                                    // UpdateBrushStyle checks to keep the whole base brush.
                                    if (type1 == typeof(SolidBrush))
                                    {
                                        name = "ObjectType";
                                    }
                                    // With a leader, names take the form leader.Class.Property,
                                    // where Class is the text after the last dot of
                                    // obj1.ToString().
                                    if (!string.IsNullOrEmpty(leader))
                                    {
                                        string classNamem = obj1.ToString();
                                        if (!string.IsNullOrEmpty(classNamem))
                                        {
                                            int index = classNamem.LastIndexOf(".");
                                            if (index >= 0)
                                            {
                                                classNamem = classNamem.Substring(index + 1);
                                            }
                                        }
                                        name = string.Format("{0}.{1}.{2}", leader, classNamem, pi.Name);
                                    }
                                    if (!propertyNames.Contains(name))
                                    {
                                        propertyNames.Add(name);
                                    }
                                }
                            }
                            else
                            {
                                MemberwiseEquals(pi.GetValue(obj1, null), pi.GetValue(obj2, null), propertyNames, leader);
                            }
                        }
                    }
                }
                else
                {
                    // Objects of different runtime types are reported once as ObjectType.
                    string name = "ObjectType";
                    if (!propertyNames.Contains(name))
                    {
                        propertyNames.Add(name);
                    }
                }
            }
            return true;
        }
        #endregion
        #region MoveLine
        /// <summary>
        /// 罫線の移動を行う
        /// </summary>
        /// <param name="lineType">罫線の種類</param>
        /// <param name="lineIndex">罫線の位置</param>
        /// <param name="offset">オフセット</param>
        public void MoveLine(int lineType, int lineIndex, SizeD offset)
        {
            // lineType 1 moves a vertical rule along X, and any other value moves a horizontal
            // rule along Y. At 90° or 270° rotation the offset axes are swapped, and retType,
            // which decides which flip applies, switches axis.
            CollectionBase<LineInfo> lineInfos = (lineType == 1) ? VertLineInfos : HorzLineInfos;
            int retType = lineType;
            if (RotationAngle == 90.0 || RotationAngle == 270.0)
            {
                Double temp = offset.Width;
                offset.Width = offset.Height;
                offset.Height = temp;
                retType = (retType == 1) ? 2 : 1;
            }

            // The component matching the rule's axis is taken. Its sign is flipped for 180°
            // rotation, for a horizontal rule at 90°, for a vertical rule at 270°, and for FlipX
            // or FlipY on the axis retType names.
            Double nMove = (lineType == 1) ? offset.Width : offset.Height;

            if (RotationAngle == 180.0)
            {
                nMove = -nMove;
            }
            if (lineType == 2 && RotationAngle == 90.0)
            {
                nMove = -nMove;
            }
            if (lineType == 1 && RotationAngle == 270.0)
            {
                nMove = -nMove;
            }
            if (retType == 1 && (FlipType & FlipType.FlipX) != 0)
            {
                nMove = -nMove;
            }
            if (retType == 2 && (FlipType & FlipType.FlipY) != 0)
            {
                nMove = -nMove;
            }

            // The move is capped at the distance to the neighbouring rule in the move direction,
            // so a rule can reach that rule but not cross it. A rule at X 100 with the next at X
            // 130 dragged by +50 moves 30. For the first or last rule moving outward, the
            // neighbour index is clamped to the rule itself, the distance is 0 and the rule stays
            // put.
            LineInfo lineInfo = lineInfos[lineIndex].Clone();
            int nMoveIndex = lineIndex + ((nMove >= 0.0) ? 1 : -1);
            if (nMoveIndex < 0)
            {
                nMoveIndex = 0;
            }
            else if (nMoveIndex >= lineInfos.Count)
            {
                nMoveIndex = lineInfos.Count - 1;
            }
            LineInfo moveLineInfo = lineInfos[nMoveIndex];
            Double nMoveLen;
            if (lineType != 1)
            {
                nMoveLen = moveLineInfo.StartPoint.Y - lineInfo.StartPoint.Y;
            }
            else
            {
                nMoveLen = moveLineInfo.StartPoint.X - lineInfo.StartPoint.X;
            }

            if (Math.Abs(nMove) > Math.Abs(nMoveLen))
            {
                nMove = nMoveLen;
            }

            // A moved clone with both end points shifted replaces the collection entry; cells,
            // bounds and other rules are unchanged.
            offset = (lineType == 1) ? new SizeD(nMove, 0) : new SizeD(0, nMove);

            PointD start = lineInfo.StartPoint;
            start.Offset(offset.Width, offset.Height);
            lineInfo.StartPoint = start;
            PointD end = lineInfo.EndPoint;
            end.Offset(offset.Width, offset.Height);
            lineInfo.EndPoint = end;
            lineInfos[lineIndex] = lineInfo;
        }
        #endregion
        #region UpdateLinePosition
        /// <summary>
        /// 罫線位置を更新する
        /// </summary>
        /// <param name="srcParts">複製元パーツ</param>
        /// <param name="lineType">罫線の種類</param>
        /// <param name="lineIndex">罫線の位置</param>
        public void UpdateLinePosition(PartsBase srcParts, int lineType, int lineIndex)
        {
            // Copies a clone of one rule from another TableAtl at the same index and of the same
            // kind; other part types are ignored.
            if (srcParts is TableAtl)
            {
                TableAtl source = (TableAtl)srcParts;
                CollectionBase<LineInfo> lineInfos = (lineType == 1) ? source.VertLineInfos : source.HorzLineInfos;
                LineInfo lineInfo = lineInfos[lineIndex].Clone();
                CollectionBase<LineInfo> targetLineInfos = (lineType == 1) ? VertLineInfos : HorzLineInfos;
                targetLineInfos[lineIndex] = lineInfo;
            }
        }
        #endregion
        #region GetThumbInfo
        /// <summary>
        /// 指定対象のプレビュー画像設定情報を取得する（無ければ追加する）
        /// </summary>
        /// <param name="imageTarget">画像対象</param>
        /// <returns>プレビュー画像設定情報</returns>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
        {
            // Returns the first entry whose Target matches, or appends and returns a new entry
            // with only Target set, so callers always get an entry to fill in.
            foreach (ImageSourceParam thumb in ImgParam)
            {
                if (thumb.Target == imageTarget)
                {
                    return thumb;
                }
            }
            ImageSourceParam newThumb = new ImageSourceParam();
            newThumb.Target = imageTarget;
            ImgParam.Add(newThumb);
            return newThumb;
        }
        #endregion
        #region ReplaceThumbInfo
        /// <summary>
        /// 同じ対象のプレビュー画像設定情報を置き換える（無ければ追加する）
        /// </summary>
        /// <param name="strThumb">プレビュー画像設定情報</param>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb)
        {
            // Replaces the first entry with the same Target by the given instance itself, not a
            // copy, or appends it when none matches.
            for (int i = 0; i < ImgParam.Count; i++)
            {
                if (strThumb.Target == ImgParam[i].Target)
                {
                    ImgParam[i] = strThumb;
                    return;
                }
            }
            ImgParam.Add(strThumb);
        }
        #endregion
        #endregion
    }
}
