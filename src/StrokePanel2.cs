/*
 * Edits a shared pen object through three controls: a dash-style drop-down, a width box in
 * millimetres, and an embedded fill panel for the pen's brush. Initialize must run before any user
 * edit, because every handler writes straight into the stored pen. Initialize loads the controls
 * from the pen while a flag makes the change handlers return early, so loading values does not
 * write them back. Dash and width edits change the pen directly. A fill change copies the fill
 * panel's brush into the pen and then reloads the controls.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Common;

namespace EvvoDex.Template
{
    /// <summary>
    /// 線描画用のパネル。
    /// </summary>
    public partial class StrokePanel2 : UserControl
    {
        /// <summary>
        /// 種類を変更した時に単位を指定しない場合に使う単位。
        /// </summary>
        const UnitType _defaultUnit = UnitType.Mm;

        /// <summary>
        /// 初期化中を判別するフラグ
        /// </summary>
        bool _initializing = false;
        /// <summary>
        /// このフォームに設定された（または設定される予定の）線オブジェクト。
        /// </summary>
        private EvvoDex.Core.Common.Pen _stroke = null;
        /// <summary>
        /// 初期化に使われたパーツ。
        /// </summary>
        EvvoDex.Core.Parts.PartsBase _parts = null;
        /// <summary>
        /// 塗りつぶしパネル
        /// </summary>
        FillPanel _fillPanel = null;


        /// <summary>
        /// このフォームに設定された（または設定される予定の）線オブジェクト。
        /// </summary>
        public EvvoDex.Core.Common.Pen Stroke
        {
            get { return _stroke; }
        }

        public StrokePanel2(System.Drawing.Color[] colors)
        {
            InitializeComponent();
            
            // The colors array is handed on to the fill panel; this control does not read it
            // itself.
            _fillPanel = new FillPanel(colors, FILLPANELPARENT.PANEL_STOROKE);
            _fillPanel.Changed += new System.EventHandler(this._fillPanel_Changed);
            _fillPanel.AutoScroll = false;
            this.brushPanel.Controls.Add(_fillPanel);
            _fillPanel.Location = new System.Drawing.Point(0, 0);
            _fillPanel.Dock = DockStyle.Fill;
            _fillPanel.BackColor = System.Drawing.Color.Transparent;

            this.SetImeMode();
        }

        private void _fillPanel_Changed(object sender, EventArgs e)
        {
            // Relies on Initialize having stored a pen first, since _stroke starts as null.
            _stroke.Brush = _fillPanel.Fill;
            // Reloads all controls from the same parts and pen so they match the brush just
            // assigned.
            Initialize(_parts, _stroke, false, false);
        }

        /// <summary>
        /// フォームの設定を、渡された線オブジェクトの設定に初期化します。
        /// 線オブジェクトの参照が保存され、以降このパネルの操作に応じて
        /// 線オブジェクトが変更されます。
        /// </summary>
        /// <param name="stroke">この線描画パネルで設定する候補となる線</param>
        /// <param name="lineJoinEnabled">線の結合点制御ができるかどうか。バーコードなどでは線の結合点制御はできないので false を設定する。</param>
        public void Initialize(EvvoDex.Core.Parts.PartsBase parts, EvvoDex.Core.Common.Pen stroke, bool closed, bool lineJoinEnabled)
        {
            _initializing = true;
            _parts = parts;
            if (_stroke !=stroke) _stroke = stroke;

            // The drop-down index is the enum's integer value, so the five items must stay in
            // DashStyle order.
            this.dashStyle.SelectedIndex = (int)_stroke.DashStyle;
            // The width is always shown in millimetres, matching the mm label and the unit used by
            // strokeWidth_ValueChanged.
            this.width.Text = Convert.ToDecimal(_stroke.GetPenWidth(UnitType.Mm)).ToString();
            _fillPanel.Initialize(_stroke.Brush, parts, ImageTarget.Line);
            // The flag is cleared only after all three controls are loaded, so none of their
            // change events reach the pen.
            _initializing = false;
            return;
        }

        /// <summary>
        /// 塗りつぶしパネルがつくったbrushの参照を消去します。
        /// </summary>
        public void ResetBrush()
        {
            _fillPanel.ResetBrush();
        }
        private void dashStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }
            if (sender == dashStyle) //実線/点線の種類
            {
                int idx = dashStyle.SelectedIndex;
                // Skips indexes with no DashStyle member, such as -1 when nothing is selected.
                if (Enum.IsDefined(typeof(EvvoDex.Core.Common.DashStyle), idx))
                {
                    _stroke.DashStyle = (EvvoDex.Core.Common.DashStyle)idx;
                }
            }
        }

        private void strokeWidth_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }
            // The designer limits this value to 0.1 through 50 in steps of 0.1.
            _stroke.SetPenWidth(UnitType.Mm, Convert.ToDouble(width.Value));
        }

        private void strokeWidth_Enter(object sender, EventArgs e)
        {
            // 値を全選択する
            width.Select(0, width.Text.Length);
        }

        /// <summary>
        /// IMEモードを設定します。
        /// </summary>
        private void SetImeMode()
        {
            // Alpha mode keeps the IME from composing input in the numeric width box.
            width.ImeMode = ImeMode.Alpha;
            return;
        }
    }
}
