/*
 * Lets the user edit the outline of the selected parts: dash style, width and, through an embedded
 * MultiFillPanel, the brush. Initialize builds a fresh default pen in _stroke, scans the selected
 * editable parts to preset the controls, then initializes the fill panel, while the _initializing
 * flag keeps the control handlers from reacting to these programmatic changes. Afterwards each
 * handler writes the user's choice into _stroke and raises Changed, passing a ChangeDataEvent
 * value as the sender so listeners can tell which property changed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using EvvoDex.Template.Parts;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Template
{
	/// <summary>
	/// 線の設定コンポーネント
	/// </summary>
	public partial class MultiStrokePanel : UserControl
	{
        /// <summary>
        /// プロパティでの単位系のデフォルト
        /// </summary>
        private const EvvoDex.Core.Common.UnitType _defaultUnit = EvvoDex.Core.Common.UnitType.Pixel;

        /// <summary> データの初期化中の場合はtrue </summary>
        private bool _initializing = false;
        /// <summary> 描画設定 </summary>
        public EvvoDex.Core.Common.Pen _stroke = null;
        private EvvoDex.Core.Parts.PartsCollection _partsCollection = null;	// 初期化済み
        private EvvoDex.Core.Parts.PartsBase _parts = null;	// 初期化済み
        /// <summary>
        /// Child panel that edits the stroke brush; its Changed event is forwarded through
        /// FillPanel_Changed.
        /// </summary>
        private MultiFillPanel _fillPanel = null;

        /// <summary> @object の描画設定を返します。 </summary>
        public EvvoDex.Core.Common.Pen Stroke
        {
            get
            {
                // Returns the live pen that the handlers modify, not a copy; it is null until
                // Initialize has run.
                return _stroke;
            }
        }

        /// <summary> ユーザーによる値変更時に送信 </summary>
        public event EventHandler Changed;
        /// <summary> Changedが呼び出されたときの値を一時的に保存
        public EvvoDex.Template.Common.ChangeDataEvent ChangeData = EvvoDex.Template.Common.ChangeDataEvent.NON;

        /// <summary>
        /// MultiStrokePanelクラスのコンストラクタ
        /// </summary>
        /// <param name="colors"></param>
        public MultiStrokePanel(Color[] colors)
        {
            // コンポーネント初期化
            InitializeComponent();

            // The colors are passed straight to the fill panel, which is told it sits inside a
            // stroke panel.
            _fillPanel = new MultiFillPanel(colors, FILLPANELPARENT.PANEL_STOROKE);
            _fillPanel.Changed += new EventHandler(FillPanel_Changed);
            _fillPanel.AutoScroll = false; // コントロールのサイズ調整をした場合、スクロールバーの有無に影響されるためスクロールバーを表示しない
            brushPanel.Controls.Add(_fillPanel);
            _fillPanel.Location = new Point(0, 0);
            // Docking fills brushPanel, which grows and shrinks with its content, so the fill
            // panel sets the size of that area.
            _fillPanel.Dock = DockStyle.Fill;
            // 座標系の幅・高さに使うコントロールに対しては、
            // ImeModeはAlphaNumericHalfを推奨。（Microsoft）
            width.ImeMode = ImeMode.Alpha;

            // Transparent so the surrounding panel's background shows through the embedded fill
            // panel.
            _fillPanel.BackColor = System.Drawing.Color.Transparent;
            
        }

        /// <summary>
        /// The enum value is passed as the sender instead of this, so subscribers must unbox the
        /// sender to ChangeDataEvent to learn what changed.
        /// </summary>
        protected void OnChanged(EvvoDex.Template.Common.ChangeDataEvent eve)
        {
            if (Changed != null)
            {
                Changed(eve, EventArgs.Empty);
            }
        }

        /// <summary>
        /// UIが変更されたらAtlに反映させて、PreviewCtrlに更新指示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FillPanel_Changed(object sender, EventArgs e)
        {
            // Copies the brush edited in the fill panel into the shared pen before the change is
            // reported.
            _stroke.Brush = _fillPanel.Fill;
            // The cast requires the fill panel to send a boxed ChangeDataEvent as the sender; any
            // other sender makes it throw.
            OnChanged((EvvoDex.Template.Common.ChangeDataEvent)sender);
        }

		/// <summary>
		/// StrokePanelを初期化する
		/// 
		/// 常に先頭のパーツの値を信用すればいい。
		/// ・FieldTextのフォントのみ複数選択可能なので先頭のパーツの値を見ればよい
		/// ・ほかのフォームはFieldText以外が選択されるのは1つだけだからの一緒
		/// </summary>
		/// <param name="partsCollection">パーツのコレクション</param>
		public void Initialize(PartsCollection partsCollection, bool lineJoinEnabled)
		{
			// 初期化中はTrue
			_initializing = true;

            // A new default pen on every call, so edits from an earlier selection are discarded;
            // the handlers mutate this object afterwards.
            _stroke = new EvvoDex.Template.Parts.TextBaseAtl().Font.Stroke;
			_partsCollection = partsCollection;
			_parts = _partsCollection[0];

			// StrokeのUI初期化
			SetStrokeInitialData(partsCollection);

            // Runs after SetStrokeInitialData, which may already have called AllTypeOFF on the
            // fill panel when the brushes differ.
            _fillPanel.Initialize(partsCollection, ImageTarget.Line);

			// Cleared only after both steps, so every handler fired by the programmatic control
			// updates above returns early.
			_initializing = false;
		}

		/// <summary>
		/// StrokeのUIの情報をセットする
		/// </summary>
        private void SetStrokeInitialData(EvvoDex.Core.Parts.PartsCollection partsCollection)
        {
            // 実線点線
            bool dashStyleSet = false;

            EvvoDex.Core.Common.Pen stroke = null;
            bool brushSet = false;

            // Merges the pens of all parts: the first pen is cloned, and each later one is
            // compared in the order dash style, width, brush; the else-if chain means width and
            // brush are only compared when dash styles match.
            foreach (EvvoDex.Core.Parts.PartsBase p in partsCollection)
            {
                EvvoDex.Core.Common.Pen pen = GetStrokeInfo(p);
                if (pen != null)
                {

                    if (stroke == null)
                    {
                        stroke = pen.Clone();
                    }

                    else if (stroke.DashStyle != pen.DashStyle)
                    {
                        // Mixed dash styles leave the combo box blank instead of showing the first
                        // part's style.
                        dashStyleSet = true;
                    }

                    else if (stroke.Width != pen.Width)
                    {
                        // Keeps the thinnest width, e.g. pens of 2.0 and 1.5 with the same dash
                        // style leave 1.5 in the merged pen.
                        if (stroke.Width > pen.Width)
                        {
                            stroke.Width = pen.Width;
                        }
                    } 
                    else if (!_fillPanel.CheckBrushDetail(stroke.Brush, pen.Brush))
                    {
                        // Mixed brushes turn off every brush type in the fill panel.
                        brushSet = true;
                    }

                }
            }

            if (stroke == null)
            {
                // No selected editable part had a pen, so the controls show the default pen.
                stroke = new EvvoDex.Template.Parts.TextBaseAtl().Font.Stroke;
            }

                // 実線、点線
                if (dashStyleSet)
                {
                    dashStyle.SelectedIndex = -1;
                }
                else
                {
                    // Relies on the combo box items being listed in the same order as the
                    // DashStyle enum values.
                    dashStyle.SelectedIndex = (int)stroke.DashStyle;
                }
                // 幅
                width.Text = Convert.ToDecimal(stroke.Width).ToString();


                // ブラシ
                if (brushSet)
                {
                    _fillPanel.AllTypeOFF();
                }
                else
                {
                    // Only the brush is copied into _stroke here; the merged dash style and width
                    // are shown in the controls but stay at the default in _stroke.
                    _stroke.Brush = stroke.Brush;
                }


        }

		private EvvoDex.Core.Common.Pen GetStrokeInfo(EvvoDex.Core.Parts.PartsBase parts)
		{
			EvvoDex.Core.Common.Pen pen = null;

			// Only parts that are both selected and editable contribute; anything else, including
			// null, yields a null pen.
			if (parts != null && parts.Selected && parts.Editable)
			{
                // Frames wrap an inner part, so the pen is taken from the wrapped text's frame or
                // the wrapped image's attributes.
                if (parts is EvvoDex.Core.Parts.Frames.DataFrame)
				{
                    EvvoDex.Core.Parts.Frames.DataFrame df = parts as EvvoDex.Core.Parts.Frames.DataFrame;
                    if (df.InternalParts is TextBaseAtl)
					{
						EvvoDex.Template.Parts.TextBaseAtl ftp = df.InternalParts as EvvoDex.Template.Parts.TextBaseAtl;
                        pen = ftp.Frame.Stroke;
					}

                    else if (df.InternalParts is FieldImage)
                    {
                        FieldImage fi = df.InternalParts as FieldImage;
                        pen = fi.Attributes.Stroke;
                    }
				}

                else if (parts is CftNumberFrame)
                {
                    CftNumberFrame cnf = parts as CftNumberFrame;
                    if (cnf.InternalParts is TextBaseAtl)
                    {
                        TextBaseAtl tpb = cnf.InternalParts as TextBaseAtl;
                        pen = tpb.Frame.Stroke;
                    }
                }

                // A separate if from the frame checks above: for the figure types listed here the
                // pen is read directly from the part, and a part matching none of them returns
                // null.
                if (parts is LineAtl)
				{
					EvvoDex.Template.Parts.LineAtl line = parts as EvvoDex.Template.Parts.LineAtl;
					pen = line.Stroke;
				}
				else if (parts is EllipseAtl)
				{
					EvvoDex.Template.Parts.EllipseAtl ec
						= parts as EvvoDex.Template.Parts.EllipseAtl;

					pen = ec.Stroke;
				}
				else if (parts is PolyBezierAtl)
				{
					EvvoDex.Template.Parts.PolyBezierAtl mc = parts as EvvoDex.Template.Parts.PolyBezierAtl;
					pen = mc.Stroke;
				}
				else if (parts is PolygonAtl)
				{
					EvvoDex.Template.Parts.PolygonAtl pc = parts as EvvoDex.Template.Parts.PolygonAtl;
					pen = pc.Stroke;
				}
				else if (parts is PolyLineAtl)
				{
					EvvoDex.Template.Parts.PolyLineAtl plc = parts as EvvoDex.Template.Parts.PolyLineAtl;
					pen = plc.Stroke;
				}
				else if (parts is RectangleAtl)
				{
					EvvoDex.Template.Parts.RectangleAtl rc = parts as EvvoDex.Template.Parts.RectangleAtl;
					pen = rc.Stroke;
				}
                else if (parts is ArcAtl)
                {
                    EvvoDex.Template.Parts.ArcAtl arc = parts as EvvoDex.Template.Parts.ArcAtl;
                    pen = arc.Stroke;
                }
            }

			return pen;
		}

		#region Controlイベント

		/// <summary>
		/// 実線点線の種類を設定する
		/// </summary>
		/// <param name="sender">ComboBox</param>
		/// <param name="e">データ</param>
		private void dashStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			// 初期化中は何もしない
			if (_initializing)
			{
				return;
			}

			if (sender == this.dashStyle)
			{
				int index = dashStyle.SelectedIndex;
				// SelectedIndex is -1 when nothing is chosen; IsDefined filters such indexes so
				// _stroke keeps its previous style.
				if (Enum.IsDefined(typeof(EvvoDex.Core.Common.DashStyle), index))
				{
					_stroke.DashStyle = (EvvoDex.Core.Common.DashStyle)index;
				}
			}

			// The dash cap setting only matters for non-solid lines, so it and its label are
			// disabled for solid lines.
			dashCap.Enabled = (_stroke.DashStyle != EvvoDex.Core.Common.DashStyle.Solid);	// 実線なら無効
			label4.Enabled = dashCap.Enabled;

			// このパーツ共有の部分が変更されたことを通知
			OnChanged(Common.ChangeDataEvent.STROKE_DASHSTYLE);
		}

		/// <summary>
		/// 数値が変わった場合
		/// </summary>
		private void strokeWidth_ValueChanged(object sender, EventArgs e)
		{
			// 初期化中は何もしない
			if (_initializing) { return; }

			// The designer limits the box to 0.1–50 in steps of 0.1; the value is stored in the
			// pen in the _defaultUnit unit.
			_stroke.SetPenWidth(_defaultUnit, Convert.ToDouble(width.Value));
    		OnChanged(Common.ChangeDataEvent.STROKE_SIZE);
		}

		/// <summary>
		/// 線の太さの入力ボックスにフォーカスが入った場合は値をすべて選択状態にする
		/// </summary>
		private void width_Enter(object sender, EventArgs e)
		{
			// Selecting the whole text lets a typed number replace the old value instead of being
			// inserted into it.
			width.Select(0, width.Text.Length);
		}


        #endregion Controlイベント


    }
}
