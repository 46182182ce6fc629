/*
 * A Windows Forms button that shows a colour swatch and lets the user pick a new colour with the
 * standard colour dialog. Clicking opens the dialog seeded with the current colour; on OK the
 * Color property is set, which repaints, and ColorChanged is raised. Setting Color from code
 * repaints but does not raise ColorChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// 色選択ボタン（押すと色の設定ダイアログを開く）
    /// </summary>
    public class ColorButton : Button
    {
        private Color _color = Color.Black;
        private bool _isDisplayText = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ColorButton()
        {
            // Text is drawn right-aligned so the swatch painted on the left does not cover it.
            this.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>選択されている色</summary>
        public Color Color
        {
            get { return this._color; }
            set
            {
                this._color = value;
                this.Invalidate();
            }
        }

        /// <summary>色見本の右に Text を表示するかどうか</summary>
        public bool IsDisplayText
        {
            get { return this._isDisplayText; }
            set
            {
                this._isDisplayText = value;
                this.Invalidate();
            }
        }

        /// <summary>色が選ばれたときに発生します。</summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// クリックで色の設定ダイアログを開きます。
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = this._color;
                dialog.FullOpen = true;
                // Cancelling the dialog leaves the colour unchanged and raises no event.
                if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    this.Color = dialog.Color;
                    if (this.ColorChanged != null)
                    {
                        this.ColorChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 色見本（と文字）を描画します。
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            Rectangle rect = this.ClientRectangle;
            // Shrinks by 5 pixels on every side, e.g. a 75 x 23 client area gives 65 x 13; a
            // button too small for that draws no swatch.
            rect.Inflate(-5, -5);
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            // 文字は右寄せで描かれるので、色見本は左側に置く（文字を出さないときは全面）
            Rectangle swatch = (this._isDisplayText && this.Text.Length > 0)
                ? new Rectangle(rect.X, rect.Y, Math.Min(rect.Height * 2, rect.Width), rect.Height)
                : rect;
            // With text shown the swatch is at most twice as wide as tall, e.g. 26 x 13 in a 65 x
            // 13 area; a disabled button fills it with the system control colour.
            using (Brush brush = new SolidBrush(this.Enabled ? this._color : SystemColors.Control))
            {
                pevent.Graphics.FillRectangle(brush, swatch);
            }
            pevent.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
        }
    }
}
