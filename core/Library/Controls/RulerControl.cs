/*
 * Draws one strip of a ruler: a horizontal or vertical band of ticks and labels, or a blank corner
 * piece. The value range from RulerPosition to RulerPosition plus RulerScale is spread over the
 * control's length, and ToPixel maps values into it. On each paint, label spacing and minor tick
 * spacing are chosen from the Steps table to suit the current pixels per unit. A red line marks
 * MousePos unless it is NaN, and each setter repaints only when its value actually changes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// ルーラーの種類
    /// </summary>
    public enum RulerType
    {
        /// <summary>左上の角（目盛なし）</summary>
        Temp,
        /// <summary>水平ルーラー</summary>
        Horizontal,
        /// <summary>垂直ルーラー</summary>
        Vertical
    }

    /// <summary>
    /// ルーラーコントロール
    /// </summary>
    /// <remarks>
    /// コントロールの長さ全体が RulerScale（表示単位、通常 mm）に当たり、左端（上端）の値が RulerPosition です。
    /// MousePos の位置にマウス位置を示す線を描きます。
    /// </remarks>
    public class RulerControl : Control
    {
        /// <summary>ルーラーの太さ（ピクセル）</summary>
        private const int Thickness = 20;

        /// <summary>目盛の間隔の候補（表示単位）</summary>
        private static readonly double[] Steps = new double[] { 0.1, 0.2, 0.5, 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000 };

        private readonly RulerType _type;
        /// <summary>
        /// By default, 100 units span the whole length.
        /// </summary>
        private double _scale = 100;
        private double _position;
        /// <summary>
        /// NaN means no mouse marker is drawn.
        /// </summary>
        private double _mousePos = double.NaN;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">ルーラーの種類</param>
        public RulerControl(RulerType type)
        {
            this._type = type;
            // ResizeRedraw repaints on every resize, because Length, and with it every tick
            // position, depends on the client size.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                          ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = SystemColors.Window;
            this.ForeColor = SystemColors.WindowText;
            this.Font = new Font(FontFamily.GenericSansSerif, 7f);
        }

        /// <summary>ルーラーの種類</summary>
        public RulerType RulerType
        {
            get { return this._type; }
        }

        /// <summary>ルーラーの長さ全体に当たる値（表示単位）</summary>
        public double RulerScale
        {
            get { return this._scale; }
            set
            {
                if (this._scale != value)
                {
                    this._scale = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>ルーラー左端（上端）の値（表示単位）</summary>
        public double RulerPosition
        {
            get { return this._position; }
            set
            {
                if (this._position != value)
                {
                    this._position = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>マウス位置（表示単位）</summary>
        public double MousePos
        {
            get { return this._mousePos; }
            set
            {
                if (this._mousePos != value)
                {
                    this._mousePos = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>ルーラーの表示に必要な大きさ</summary>
        public Size CurrentSize
        {
            get { return new Size(Thickness, Thickness); }
        }

        /// <summary>ルーラーの長さ（ピクセル）</summary>
        private int Length
        {
            get { return this._type == RulerType.Vertical ? this.ClientSize.Height : this.ClientSize.Width; }
        }

        /// <summary>値をルーラー上の座標（ピクセル）に変換します。</summary>
        private float ToPixel(double value)
        {
            // Example: with position 10, scale 100 and a length of 500 pixels, value 30 maps to
            // (30 - 10) * 500 / 100 = 100. Values outside the range give pixels outside the
            // control.
            return (float)((value - this._position) * this.Length / this._scale);
        }

        /// <summary>
        /// 描画
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Size size = this.ClientSize;

            // The border goes on the inner edge: the right edge for vertical, the bottom for
            // horizontal, and both for the corner piece.
            using (Pen border = new Pen(SystemColors.ControlDark))
            {
                if (this._type == RulerType.Vertical)
                {
                    g.DrawLine(border, size.Width - 1, 0, size.Width - 1, size.Height);
                }
                else
                {
                    g.DrawLine(border, 0, size.Height - 1, size.Width, size.Height - 1);
                    if (this._type == RulerType.Temp)
                    {
                        g.DrawLine(border, size.Width - 1, 0, size.Width - 1, size.Height);
                    }
                }
            }

            // The corner piece has no scale, and a non-positive scale or length would make
            // pixelsPerUnit zero, negative or infinite.
            if (this._type == RulerType.Temp || this._scale <= 0 || this.Length <= 0)
            {
                return;
            }

            double pixelsPerUnit = this.Length / this._scale;
            // 小目盛は 4 ピクセル以上、数字は 40 ピクセル以上の間隔にする
            double major = PickStep(40 / pixelsPerUnit);
            double minor = major;
            // Minor is the smallest step that is at least 4 pixels long and divides major evenly,
            // with 1e-9 absorbing floating-point error. In the example, 0.1, 0.2 and 0.5 fall
            // under 4 pixels, so 1 is chosen, giving ten minors per major. If no step qualifies,
            // minor stays equal to major.
            foreach (double step in Steps)
            {
                double count = major / step;
                if (step * pixelsPerUnit >= 4 && Math.Abs(count - Math.Round(count)) < 1e-9)
                {
                    minor = step;
                    break;
                }
            }
            int minorPerMajor = Math.Max(1, (int)Math.Round(major / minor));
            int breadth = this._type == RulerType.Vertical ? size.Width : size.Height;

            using (Pen pen = new Pen(this.ForeColor))
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                // Floor and ceiling also take the ticks just past both ends, so partly visible
                // marks at the edges are drawn. For negative i the remainder is still zero at each
                // multiple, so labels stay on multiples of major.
                long first = (long)Math.Floor(this._position / minor);
                long last = (long)Math.Ceiling((this._position + this._scale) / minor);
                for (long i = first; i <= last; i++)
                {
                    double value = i * minor;
                    float p = this.ToPixel(value);
                    bool isMajor = (i % minorPerMajor) == 0;
                    // Only when the count per major is even does the halfway tick get middle
                    // length; with ten per major these are i = 5, 15, and so on.
                    bool isMiddle = !isMajor && minorPerMajor % 2 == 0 && (i % (minorPerMajor / 2)) == 0;
                    // Ticks grow from the inner edge: a major tick is nearly the full breadth, a
                    // middle tick half and the others a quarter, so 18, 10 and 5 pixels on a
                    // 20-pixel ruler.
                    int tick = isMajor ? breadth - 2 : (isMiddle ? breadth / 2 : breadth / 4);

                    if (this._type == RulerType.Horizontal)
                    {
                        g.DrawLine(pen, p, breadth - tick, p, breadth);
                        if (isMajor)
                        {
                            g.DrawString(FormatValue(value), this.Font, brush, p + 1, 0);
                        }
                    }
                    else
                    {
                        g.DrawLine(pen, breadth - tick, p, breadth, p);
                        if (isMajor)
                        {
                            g.DrawString(FormatValue(value), this.Font, brush, 0, p + 1);
                        }
                    }
                }
            }

            // The marker spans the full breadth in red, drawn last so it lies over the ticks.
            if (!double.IsNaN(this._mousePos))
            {
                float p = this.ToPixel(this._mousePos);
                using (Pen marker = new Pen(Color.Red))
                {
                    if (this._type == RulerType.Horizontal)
                    {
                        g.DrawLine(marker, p, 0, p, breadth);
                    }
                    else
                    {
                        g.DrawLine(marker, 0, p, breadth, p);
                    }
                }
            }
        }

        /// <summary>指定値以上で最小の目盛間隔を返します。</summary>
        private static double PickStep(double minimum)
        {
            foreach (double step in Steps)
            {
                if (step >= minimum)
                {
                    return step;
                }
            }
            // When even the largest step is too small, it is still returned, so labels may then be
            // closer than 40 pixels.
            return Steps[Steps.Length - 1];
        }

        private static string FormatValue(double value)
        {
            // Rounding to one decimal hides residues such as 3 * 0.1 giving 0.30000000000000004,
            // and the invariant culture prints a period as the decimal mark.
            return Math.Round(value, 1).ToString(CultureInfo.InvariantCulture);
        }
    }
}
