/*
 * Edits one Figure part through four tab pages: stroke, fill, shape and block. Assigning Parts
 * sets the figure and calls InitializeProperty, which raises _initializing, loads the panels and
 * shape controls from the part, and chooses which tab pages to show for the part's type. The
 * control event handlers write values back into the part, and most of them return early while
 * _initializing is set. The rounding ratio is shown two ways, as a percentage and in mm, and the
 * two pairs of boxes are kept in step by detaching the mm handlers while either side is rewritten.
 * Arc angles are shown shifted by 270 degrees from the values stored in the part.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using Color = System.Drawing.Color;
using EvvoDex.Core.Parts;
using EvvoDex.Template.Parts;
using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Template
{
    public partial class FigureProperty : UserControl
    {
        // 初期化中フラグ
        private bool _initializing;

        /// <summary>
        /// The figure being edited; it stays null until a Figure is assigned through Parts.
        /// </summary>
        private Figure _parts = null;

        // ストロークパネル
        private StrokePanel _strokePanel;
        // 塗潰しパネル
        public FillPanel _fillPanel;
        // ブロックパネル
        private BlockPanel _blockPanel;

        /// <summary>
        /// A null part throws ArgumentNullException, while any other non-Figure part just yields
        /// false.
        /// </summary>
        public bool IsSupportedParts(PartsBase parts)
        {
            if (parts == null)
                throw new ArgumentNullException();
            return parts is Figure;
        }

        /// <summary>
        /// The setter gets its null check from IsSupportedParts and ignores unsupported parts, so
        /// the previous figure stays loaded.
        /// </summary>
        public PartsBase Parts
        {
            get { return _parts; }
            // Each accepted assignment reloads every tab through InitializeProperty.
            set
            {
                if (IsSupportedParts(value))
                {
                    this._parts = value as Figure;
                    InitializeProperty();
                }
            }
        }

        /// <summary>
        /// 製版表現可能範囲(用紙枠内)の矩形座標(mm)です。
        /// </summary>
        public RectD DeskBounds = new RectD(0, 0, 100, 100);

        /// <summary>
        /// InitializeComponent must run first because every step below uses the pages and boxes it
        /// creates.
        /// </summary>
        public FigureProperty()
        {
            #region Initialize
            InitializeComponent();
            // The same colour array is handed to both the stroke and fill panels.
            Color[] colors = PropertyManager.System_Drawing_Color_Array;
            strokePage.BackColor = PropertyManager.PageBackColor;
            fillPage.BackColor = PropertyManager.PageBackColor;
            shapePage.BackColor = PropertyManager.PageBackColor;
            this.blockPage.BackColor = PropertyManager.PageBackColor;
            shapePageMainPanel.BackColor = PropertyManager.PanelBackColor;	// パネルの背景色設定
            
            #region 線コントロールを作成
            {
                _strokePanel = new StrokePanel(colors);
                strokePage.Controls.Add(_strokePanel);
                _strokePanel.Dock = DockStyle.Fill;
                _strokePanel.BackColor = PropertyManager.PanelBackColor;	// パネルの背景色設定
            }
            #endregion

            #region 塗り潰しコントロールを作成
            {
                _fillPanel = new FillPanel(colors);
                // Every change in the fill panel goes straight into the part through
                // _fillPanel_Changed.
                _fillPanel.Changed += new EventHandler(_fillPanel_Changed);
                this.fillPage.Controls.Add(_fillPanel);
                _fillPanel.Dock = DockStyle.Fill;
                _fillPanel.BackColor = PropertyManager.PanelBackColor;	// パネルの背景色設定
            }
            #endregion
            #region 形状

            // The configured ranges replace the designer's limits, such as 3 to 60 corners and a
            // default ratio of 38.
            shapeRadiusX.Minimum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Rectangle.MinimumRadius);
            shapeRadiusX.Maximum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Rectangle.MaximumRadius);
            shapeRadiusY.Minimum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Rectangle.MinimumRadius);
            shapeRadiusY.Maximum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Rectangle.MaximumRadius);

            shapeNumber.Minimum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Polygon.MinimumCorner);
            shapeNumber.Maximum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Polygon.MaximumCorner);
            shapeRatio.Minimum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Polygon.MinimumRatio);
            shapeRatio.Maximum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Polygon.MaximumRatio);
            #endregion
            #region ブロック
            _blockPanel = new BlockPanel();
            blockPage.Controls.Add(_blockPanel);
            _blockPanel.Dock = DockStyle.Fill;
            _blockPanel.BackColor = PropertyManager.PanelBackColor;	// パネルの背景色設定
            #endregion
            // All four group boxes placed on the shape panel by the designer are taken off here,
            // and the Initialize* methods later add back only the group for the current part type.
            shapePageMainPanel.Controls.Clear();
            SetImeMode();

            #endregion
            // Multiline tabs are stretched so that each row fills the full width.
            this.tabControl1.SizeMode = TabSizeMode.FillToRight;
        }

        // プロパティの初期化
        public void InitializeProperty()
        {
            // Setting the controls below raises their change events, and this flag makes the
            // guarded handlers return instead of writing the loaded values back into the part.
            _initializing = true;

            #region 形状の初期化

            if (_parts != null)
            {
                // The fill tab is usable only for closed figures.
                _fillPanel.Enabled = _parts.Closed;

                // ストロークパネルの初期化
                this._strokePanel.Initialize(_parts, _parts.Stroke, _parts.Closed, false);

                this._fillPanel.Initialize(_parts.Fill, _parts, ImageTarget.Fill);

                // 形状の初期化
                InitializeShapePage();

                this._blockPanel.Initialize(_parts, DeskBounds);

                // Lineの場合は塗潰しページと形状ページを表示しない
                if (_parts is LineAtl)
                {
                    // Each branch below checks Contains before it removes or inserts a page, so
                    // loading several parts in a row never duplicates a page.
                    if (tabControl1.TabPages.Contains(this.fillPage))
                    {
                        tabControl1.TabPages.Remove(this.fillPage);
                    }

                    if (tabControl1.TabPages.Contains(this.shapePage))
                    {
                        // コントロールの参照を解除させます。
                        tabControl1.TabPages.Remove(this.shapePage);
                    }
                }
                // Ellipseの場合は塗潰しページのみ表示する

                else if (_parts is EllipseAtl)
                {
                    if (!tabControl1.TabPages.Contains(this.fillPage))
                    {
                        // Index 1 places fill right after the stroke page, which is never removed.
                        tabControl1.TabPages.Insert(1,this.fillPage);
                    }
                    if (tabControl1.TabPages.Contains(this.shapePage))
                    {
                        // コントロールの参照を解除させます。
                        tabControl1.TabPages.Remove(this.shapePage);
                    }
                }
                // それ以外は塗潰しページと形状ページを表示

                else
                {
                    if (!tabControl1.TabPages.Contains(this.fillPage))
                    {
                        tabControl1.TabPages.Insert(1, this.fillPage);
                    }

                    if (!tabControl1.TabPages.Contains(this.shapePage))
                    {
                        tabControl1.TabPages.Insert(2, this.shapePage); // 線ページ、塗り潰しページに次ぐ位置
                    }
                }
                // The loop stops one short of the last page, and that page is always blockPage
                // because inserts go in at indexes 1 and 2. The block tab therefore stays enabled
                // even when the part is not editable.
                for (int i = 0; i < tabControl1.TabPages.Count - 1; i++)
                {
                    tabControl1.TabPages[i].Enabled = _parts.Editable;
                }
                #endregion
                if (this._parts.Bounds.Width <= 0)  // 線の高さに０を入力するとコントロールが表示されなくなる
                {
                    // The part's own bounds change here, because the widened copy is assigned back
                    // through Bounds.
                    RectD pr = this._parts.Bounds;
                    pr.Width = 0.10;
                    this._parts.Bounds = pr;
                }
                #region 図形の大きさから短形の半径(mm)に対してパーセントで計算する

                // The mm rounding boxes apply only to shapes that have an area. Lines, polylines
                // and Béziers skip this step.
                if (!(_parts is LineAtl) && !(_parts is PolyLineAtl) && !(_parts is PolyBezierAtl))
                {
                    // Lowering Maximum below the current value clamps Value and raises
                    // ValueChanged. The mm handlers are detached during this step so that no
                    // percentage gets recomputed. For example, bounds 40 mm wide allow at most 20
                    // mm.
                    RectangleMmValueEvent(false);
                    horizontallyNumericUpDown.Maximum = (decimal)_parts.Bounds.Width / 2;
                    verticallyNumericUpDown.Maximum = (decimal)_parts.Bounds.Height / 2;
                    RectangleMmValueEvent(true);
                    // The null sender makes this call only recompute the mm boxes from the
                    // percentages, with no radius written to the part.
                    shapeRectangle_ValueChanged(null, null);
                }
                #endregion

                //
                // お試し版用の部品制御
                //
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    // When Program.pType is LABEL_CREATE_LITE, every editing area is disabled
                    // after loading.
                    this._strokePanel.Enabled = false;
                    this._fillPanel.Enabled = false;
                    this._blockPanel.Enabled = false;

                    this.groupBox1.Enabled = false;
                    this.groupBox2.Enabled = false;
                    this.groupBox3.Enabled = false;
                    this.groupBox4.Enabled = false;
                }
            }
            #region アクティブな入力欄の文字列を選択する

            // Only the numeric shape boxes react, so any other active control, or none, selects
            // nothing.
            figureNumericUpDowns_Enter(this.ActiveControl, null);
            #endregion
            // 初期化フラグを下ろします。
            _initializing = false;
        }
        /// <summary>
        /// Creates new stroke and fill panels in place of the old ones without loading them from a
        /// part. The block panel and shape page are left as they are.
        /// </summary>
        public void SetDefault()
        {
            Color[] colors = PropertyManager.System_Drawing_Color_Array;

            {
                this._strokePanel.Dispose();

                _strokePanel = new StrokePanel(colors);
                strokePage.Controls.Add(_strokePanel);
                _strokePanel.Dock = DockStyle.Fill;
                _strokePanel.BackColor = PropertyManager.PanelBackColor;
            }

            {
                this._fillPanel.Dispose();

                _fillPanel = new FillPanel(colors);
                // The new fill panel needs its own Changed subscription, because the handler was
                // attached to the disposed instance.
                _fillPanel.Changed += new EventHandler(_fillPanel_Changed);
                this.fillPage.Controls.Add(_fillPanel);
                _fillPanel.Dock = DockStyle.Fill;
                _fillPanel.BackColor = PropertyManager.PanelBackColor;

            }

        }

        /// <summary>
        /// This handler has no _initializing guard, so fill changes made while loading also reach
        /// the part.
        /// </summary>
        private void _fillPanel_Changed(object sender, EventArgs e)
        {
            _parts.Fill = _fillPanel.Fill;
        }

        /// <summary>
        /// 値が数値化範囲内(max,min)でにあることを保証する。
        /// 例にndWidthを指定し、textValueに100mmが入力されたが、mmで表示する設定になっている、なので取る最大値は100になる)
        /// </summary>
        /// <param name="numeric">制御している数値をしているnumericUpDown</param>
        /// <param name="value">textValue(小数言の値)が数値化範囲を超えていた場合は範囲を超えない値を代入</param>
        private void SetValueWithSafetyRange(NumericUpDown numeric, double value)
        {
            // NaN first sets Minimum and is then treated as 0. If 0 lies in range, the text is
            // also set to "0".
            if (double.IsNaN(value))
            {
                numeric.Value = numeric.Minimum;
                value = 0;
            }
            // 数値文字列に変換した時の値が、最大値より大きかったら最大値を設定
            if ((decimal)value > numeric.Maximum)
            {
                numeric.Value = numeric.Maximum;
                return;
            }
            else if ((decimal)value < numeric.Minimum)
            {
                numeric.Value = numeric.Minimum;
                return;
            }
            numeric.Text = value.ToString();
        }
        #region 形状
        // 詳細設定初期化
        private void InitializeShapePage()
        {
            #region 線コントロールの使用判定
            {
                // QuadrangleCtrl may be called up to three times, and the last call wins. A line
                // ends with false, an arc with false, an ellipse with false, and every other
                // figure with true.
                bool isLine = false != (_parts is LineAtl);
                bool notLine = 0 != (isLine ? 0 : 1);
                this._strokePanel.QuadrangleCtrl(notLine);
                if (notLine)
                {
                    bool isArc = false != (_parts is ArcAtl);
                    bool notArc = 0 != (isArc ? 0 : 1);
                    this._strokePanel.QuadrangleCtrl(notArc);
                    if (notArc)
                    {
                        bool isEllipse = false != (_parts is EllipseAtl);
                        bool notEllipse = 0 != (isEllipse ? 0 : 1);
                        this._strokePanel.QuadrangleCtrl(notEllipse);
                    }
                }
            }
            #endregion

            // Ellipses and lines load no group here; their shape page has already been removed.
            if (_parts is RectangleAtl)
            {
                InitializeShapeRectangle();
            }
            else if (_parts is PolygonAtl)
            {
                InitializeShapePolygon();
            }
            else if (_parts is ArcAtl)
            {
                InitializeShapeArc();
            }
            else if (_parts is PolyLineAtl || _parts is PolyBezierAtl)
            {
                InitializeShapePolyLine();
            }
        }

        // 四角形プロパティを初期化
        private void InitializeShapeRectangle()
        {
            // The Contains test keeps an already-built group in place. Otherwise the other groups
            // are cleared and this one is pinned to the top-left corner.
            if (!shapePageMainPanel.Contains(groupBox1))
            {
                // 現在該当ページの設定が行われていなければ行う
                shapePageMainPanel.Controls.Clear();
                shapePageMainPanel.Controls.Add(groupBox1);
                groupBox1.Location = new System.Drawing.Point(3, 3);

            }

            // ストロークコントロールを有効化
            this._strokePanel.QuadrangleCtrl(true);

            RectangleAtl atl = _parts as RectangleAtl;
            // Stored radii are clamped to the box ranges, so NaN or out-of-range values never
            // throw here.
            SetValueWithSafetyRange(this.shapeRadiusX, atl.RadiusX);
            SetValueWithSafetyRange(this.shapeRadiusY, atl.RadiusY);
        }

        // 多角形プロパティを初期化
        private void InitializeShapePolygon()
        {
            if (!shapePageMainPanel.Contains(groupBox2))
            {
                // 現在該当ページの設定が行われていなければ行う
                shapePageMainPanel.Controls.Clear();
                shapePageMainPanel.Controls.Add(groupBox2);
                groupBox2.Location = new System.Drawing.Point(3, 3);

            }


            PolygonAtl atl = _parts as PolygonAtl;
            // Both radio buttons are set explicitly, so neither stays checked from a previously
            // loaded part.
            this.shapePolygon.Checked = (atl.Shape == PolygonShape.Polygon);
            this.shapeStar.Checked = (atl.Shape == PolygonShape.Star);
            this.shapeNumber.Text = Convert.ToDecimal(atl.Corner).ToString();
            this.shapeRatio.Text = Convert.ToDecimal(atl.Ratio).ToString();
            // The ratio applies only to stars, so it is enabled only while the star option is
            // checked.
            this.shapeRatio.Enabled = this.shapeStar.Checked;
        }

        // 円弧プロパティを初期化
        private void InitializeShapeArc()
        {
            if (!shapePageMainPanel.Contains(groupBox3))
            {
                // 現在該当ページの設定が行われていなければ行う
                shapePageMainPanel.Controls.Clear();
                shapePageMainPanel.Controls.Add(groupBox3);
                groupBox3.Location = new System.Drawing.Point(3, 3);

            }

            ArcAtl atl = _parts as ArcAtl;
            this.shapeArc.Checked = (atl.Shape == ArcShape.Arc);
            this.shapePie.Checked = (atl.Shape == ArcShape.Pie);
            this.shapeChord.Checked = (atl.Shape == ArcShape.Chord);
            // Stored angles are converted to display values: a stored 270 shows as 0, and a stored
            // 90 shows as 180 because 90 - 270 + 360 = 180.
            this.shapeStartAngle.Text = Convert.ToDecimal(ConvertAngleOrg(atl.StartAngle, true)).ToString();
            this.shapeEndAngle.Text = Convert.ToDecimal(ConvertAngleOrg(atl.EndAngle, true)).ToString();
            this.shapeClockwise.Checked = atl.IsClockwise;

        }

        // ポリライン・ベジェプロパティを初期化
        private void InitializeShapePolyLine()
        {
            if (!shapePageMainPanel.Contains(groupBox4))
            {
                // 現在該当ページの設定が行われていなければ行う
                shapePageMainPanel.Controls.Clear();
                shapePageMainPanel.Controls.Add(groupBox4);
                groupBox4.Location = new System.Drawing.Point(3, 3);

            }
            this.shapeClosed.Checked = _parts.Closed;
        }
        #region 四角形

        // 四角形の大きさを設定
        private void shapeRectangle_ValueChanged(object sender, EventArgs e)
        {
            // The mm handlers are detached while RacioCalc rewrites the mm boxes, so those writes
            // do not convert back into percentages and re-enter this handler.
            RectangleMmValueEvent(false);
            RacioCalc();
            SetRectangleValue(sender);
            RectangleMmValueEvent(true);
        }

        /// <summary>
        /// Selecting the whole text on entry lets typing replace the value. Senders that match none
        /// of the boxes, including null, do nothing.
        /// </summary>
        private void figureNumericUpDowns_Enter(object sender, EventArgs e)
        {
            #region 丸め比率水平、上下イベント

            if (sender == this.shapeRadiusX)
            {
                this.shapeRadiusX.Select(0, this.shapeRadiusX.Text.Length);
            }
            else if (sender == this.shapeRadiusY)
            {
                this.shapeRadiusY.Select(0, this.shapeRadiusY.Text.Length);
            }
            #endregion

            #region 丸め水平、上下(mmで表示する設定の場合)
            if (sender == this.horizontallyNumericUpDown)
            {
                this.horizontallyNumericUpDown.Select(0, this.horizontallyNumericUpDown.Text.Length);
            }
            else if (sender == this.verticallyNumericUpDown)
            {
                this.verticallyNumericUpDown.Select(0, this.verticallyNumericUpDown.Text.Length);
            }
            #endregion

            #region  多角形
            if (sender == this.shapeNumber)
            {
                this.shapeNumber.Select(0, this.shapeNumber.Text.Length);
            }
            else if (sender == this.shapeRatio)
            {
                this.shapeRatio.Select(0, this.shapeRatio.Text.Length);
            }
            #endregion

            #region 円弧
            if (sender == this.shapeStartAngle)
            {
                this.shapeStartAngle.Select(0, this.shapeStartAngle.Text.Length);
            }
            else if (sender == this.shapeEndAngle)
            {
                this.shapeEndAngle.Select(0, this.shapeEndAngle.Text.Length);
            }
            #endregion
        }

        #region IMEの入力モード設定

        /// <summary>
        /// Alpha mode lets the numeric boxes take half-width input directly.
        /// </summary>
        private void SetImeMode()
        {
            this.shapeRadiusX.ImeMode = ImeMode.Alpha;
            this.shapeRadiusY.ImeMode = ImeMode.Alpha;
            this.horizontallyNumericUpDown.ImeMode=ImeMode.Alpha;
            this.verticallyNumericUpDown.ImeMode = ImeMode.Alpha;
            this.shapeNumber.ImeMode = ImeMode.Alpha;
            this.shapeRatio.ImeMode = ImeMode.Alpha;
            this.shapeStartAngle.ImeMode = ImeMode.Alpha;
            this.shapeEndAngle.ImeMode = ImeMode.Alpha;
        }

        #endregion
        /// <summary>
        /// 垂直水平イベントを登録、削除
        /// </summary>
        /// <param name="set">引数がtrueの場合は登録、falseの場合は削除</param>
        private void RectangleMmValueEvent(bool set)
        {
            // Calls must come in false-then-true pairs. The designer subscribes each handler once,
            // so a pair leaves exactly one subscription, while two true calls in a row would run
            // the handler twice.
            if (set)
            {
                verticallyNumericUpDown.ValueChanged += this.SharpRectangle_mmValueChanged;
                horizontallyNumericUpDown.ValueChanged += this.SharpRectangle_mmValueChanged;
            }
            else
            {
                verticallyNumericUpDown.ValueChanged -= this.SharpRectangle_mmValueChanged;
                horizontallyNumericUpDown.ValueChanged -= this.SharpRectangle_mmValueChanged;
            }
        }
        /// <summary>
        /// Converts the percentage radii into mm: half the bound dimension times the percentage
        /// divided by 100. For example, a width of 40 with RadiusX 25 gives 40 / 2 × 25 / 100 = 5
        /// mm, which is then clamped to the mm box range.
        /// </summary>
        private void RacioCalc()
        {
            #region 丸め値mm初期化
            {
                double width;
                double hieght;
                RectD pr = this._parts.Bounds;
                width = pr.Width / 2 * (double)this.shapeRadiusX.Value / 100;
                hieght = this._parts.Bounds.Height / 2 * (double)this.shapeRadiusY.Value / 100;

                try
                {
                    this.horizontallyNumericUpDown.Text = NumericAdjustValue(horizontallyNumericUpDown, (decimal)width).ToString();
                    this.verticallyNumericUpDown.Text = NumericAdjustValue(verticallyNumericUpDown, (decimal)hieght).ToString();
                    // 丸めのmm値が上下左右のmm値を超えるときがあるので try catch で処理
                }
                catch
                {
                    Console.WriteLine("numericValue over !!!");
                }
            }
            #endregion
        }

        // 半径を設定
        private void SetRectangleValue(object sender)
        {
            // Changes made while loading are not written back to the part.
            if (_initializing) return;

            RectangleAtl atl = _parts as RectangleAtl;
            if (atl != null)
            {
                // Only the radius of the box that raised the event is written. A null sender
                // writes nothing.
                if (sender == this.shapeRadiusX)
                {
                    atl.RadiusX = Convert.ToDouble(this.shapeRadiusX.Value);
                }
                else if (sender == this.shapeRadiusY)
                {
                    atl.RadiusY = Convert.ToDouble(this.shapeRadiusY.Value);
                }
            }
        }
        #endregion

        #region 多角形

        // 多角形の値を設定
        private void shapePolygon_Changed(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being unchecked and the one being checked.
            if (_initializing) return;

            PolygonAtl atl = _parts as PolygonAtl;
            if (atl != null)
            {
                if (sender == this.shapePolygon || sender == this.shapeStar)
                {
                    // Each radio button sets Shape only when it is checked, so the unchecking
                    // event leaves Shape alone.
                    if (sender == this.shapePolygon && this.shapePolygon.Checked)
                    {
                        atl.Shape = PolygonShape.Polygon;
                    }
                    else if (sender == this.shapeStar && this.shapeStar.Checked)
                    {
                        atl.Shape = PolygonShape.Star;
                    }
                    this.shapeRatio.Enabled = this.shapeStar.Checked;
                }
                else if (sender == this.shapeNumber || sender == this.shapeRatio)
                {
                    if (sender == this.shapeNumber)
                    {
                        // shapeNumber has no decimal places, so converting to int loses nothing.
                        atl.Corner = Convert.ToInt32(this.shapeNumber.Value);
                    }
                    else if (sender == this.shapeRatio)
                    {
                        atl.Ratio = Convert.ToDouble(this.shapeRatio.Value);
                    }
                }
            }
        }
        #endregion

        #region 円弧

        // 円弧の値を設定
        private void shapeArc_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing) return;

            ArcAtl atl = _parts as ArcAtl;
            if (atl != null)
            {
                // Like the polygon radios, only the newly checked button of the three sets Shape.
                if (sender == this.shapeArc && this.shapeArc.Checked)
                {
                    atl.Shape = ArcShape.Arc;
                }
                else if (sender == this.shapePie && this.shapePie.Checked)
                {
                    atl.Shape = ArcShape.Pie;
                }
                else if (sender == this.shapeChord && this.shapeChord.Checked)
                {
                    atl.Shape = ArcShape.Chord;
                }
            }
        }

        // 開始・終了角度の値を設定
        private void shapeAngle_Changed(object sender, EventArgs e)
        {
            if (_initializing) return;

            ArcAtl atl = _parts as ArcAtl;
            if (atl != null)
            {
                if (sender == this.shapeStartAngle)
                {
                    // The displayed angle is converted back to stored form by adding 270 and
                    // wrapping. For example, a shown 180 gives 450 - 360 = 90, and a shown 0 gives
                    // 270.
                    double angle = Convert.ToDouble(this.shapeStartAngle.Value);
                    atl.StartAngle = Convert.ToDouble(ConvertAngleOrg(angle, false));
                }
                else if (sender == this.shapeEndAngle)
                {
                    double angle = Convert.ToDouble(this.shapeEndAngle.Value);
                    atl.EndAngle = Convert.ToDouble(ConvertAngleOrg(angle, false));
                }
            }
        }

        // 回転の方向の値を設定
        private void shapeClockwise_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing) return;

            ArcAtl atl = _parts as ArcAtl;
            if (atl != null)
            {
                atl.IsClockwise = this.shapeClockwise.Checked;
            }
        }
        #endregion

        #region ブロック(ブロックコントロールに格納)
        /// <summary>
        /// Passes the enable state straight through to the block panel.
        /// </summary>
        internal void TargetGroupEnable(bool state)
        {
            _blockPanel.TagretGroupEnable(state);
        }

        #endregion

        #region オプション

        // 形状が閉じるかの値を設定
        private void shapeClosed_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing) return;

            // Writes the polyline or Bézier open or closed state into the part.
            _parts.Closed = this.shapeClosed.Checked;

        }
        #endregion
        
        #region ConvertAngleOrg
        
        /// <summary>
        /// With to12oclock true, the method subtracts 270 and adds 360 when the result is negative.
        /// With false, it adds 270 and subtracts 360 at 360 or more. For inputs from 0 to 360 the
        /// result stays within that range, both 0 and 360 display values store as 270, and NaN
        /// returns 0.
        /// </summary>
        private double ConvertAngleOrg(double angle, bool to12oclock)
        {
            if (double.IsNaN(angle))
            {
                return 0;
            }
            double ang = angle;

            if (to12oclock)
            {
                ang -= 270;
                if (ang < 0)
                {
                    ang += 360;
                }
            }
            else
            {
                ang += 270;
                if (ang >= 360)
                {
                    ang -= 360;
                }
            }
            return ang;
        }
        #endregion
        #endregion

        #region 丸め水平垂直(出力ラベルがmmの設定の場合のみ)
        /// <summary>
        /// 短形の値を適用
        /// </summary>
        private void SharpRectangle_mmValueChanged(object sender, EventArgs e)
        {
            // Converts the mm boxes back to percentages of half the bounds. For example, a width
            // of 40 with 5 mm gives 5 / 20 × 100 = 25 percent.
            try
            {
                double width;//  横幅
                double hieght;// 高さ
                double textWidth;// 横幅をmmに変換
                double textHieght;   // 高さをmmに変換

                RectD pr = this._parts.Bounds;
                width = this._parts.Bounds.Width / 2;
                hieght = this._parts.Bounds.Height / 2;
                textWidth = (double)this.horizontallyNumericUpDown.Value;
                textHieght = (double)this.verticallyNumericUpDown.Value;
                #region パーセントの計算
                // A zero half-dimension gives a non-finite percentage whose decimal cast throws.
                // The empty catch then leaves both percentage boxes unchanged.
                double W = textWidth / width * 100;
                double H = textHieght / hieght * 100;
                #endregion

                // Setting a new percentage raises shapeRectangle_ValueChanged. That handler
                // detaches these mm handlers, rewrites the mm boxes from the clamped percentage
                // and writes the radius to the part unless loading.
                shapeRadiusX.Value = NumericAdjustValue(shapeRadiusX, (decimal)W);
                shapeRadiusY.Value = NumericAdjustValue(shapeRadiusY, (decimal)H);
            }
            catch
            {
            }

        }
        /// <summary>
        /// 値が数値化範囲内(max,min)でにあることを保証する。
        /// 例にndWidthを指定し値が100を超えたらのでその値を100にする)
        /// </summary>
        /// <param name="numeric">制御している数値をしているnumericUpDown</param>
        /// <param name="value">numeric.maxより値が大きい時、numeric.value.minより値が少ない時は、範囲内に調整</param>
        private decimal NumericAdjustValue(NumericUpDown numeric, decimal value)
        {
            // Returns the value clamped to the box's range without assigning it; for example,
            // Maximum 100 turns 130 into 100. The caller sets Value or Text itself.
            decimal newValue = 0;
            // 数値文字列に変換した時の値が、最大値より大きかったら最大値を設定
            if (value > numeric.Maximum)
            {
                newValue = numeric.Maximum;
            }
            // 数値文字列に変換した時の値が、最小値より小さかったら最小値を設定
            else if (value < numeric.Minimum)
            {
                newValue = numeric.Minimum;
            }
            else
            {
                newValue = value;
            }
            return newValue;
        }
        #endregion
    }
}
