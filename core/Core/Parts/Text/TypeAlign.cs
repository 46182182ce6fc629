/*
 * Draws the text one character at a time along the curve chosen by AlignStyle, each character
 * centered on a computed point and, unless CharDir is Upright, turned to follow the curve. Render
 * removes line breaks, measures each character with GetCharWidths and asks Layout for centers and
 * angles inside Bounds inset by half the font size. The four circle styles spread characters by
 * their widths around a middle angle on an ellipse. The other styles sample a unit-square curve
 * from GetUnitPoint and space characters evenly along its length. TypalStyleChanged sizes Bounds
 * from the same measurements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Text
{
	using Drawing = EvvoDex.Core.Common.Drawing;

	/// <summary>
	/// 文字を AlignStyle の曲線に沿って一文字ずつ並べるパーツです。
	/// 曲線は文字の高さの半分だけ内側に寄せた枠に収まり、円の形では文字の幅の合計に合わせて
	/// 中心 (上、下、右、左) から広がります。それ以外の形では曲線全体に等間隔で並べます。
	/// </summary>
	[Serializable]
	public class TypeAlign : TypeAlignBase
	{
		private AlignStyle _alignStyle = AlignStyle.UpperArcWithBaseline;
		private TypeAlignCharacterDirection _charDir = TypeAlignCharacterDirection.Normal;

		private const int Samples = 64;

		/// <summary>
		/// TypeAlign クラスの新しいインスタンスを初期化します。
		/// </summary>
		public TypeAlign()
		{
		}

		/// <summary>
		/// 指定したパーツのコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected TypeAlign(TypeAlign source)
			: base(source)
		{
			_alignStyle = source._alignStyle;
			_charDir = source._charDir;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected TypeAlign(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_alignStyle = (AlignStyle)info.GetInt32("TypeAlign_AlignStyle");
			_charDir = (TypeAlignCharacterDirection)info.GetInt32("TypeAlign_CharDir");
		}

		#region プロパティ

		/// <summary>
		/// 文字を並べる曲線の形を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual AlignStyle AlignStyle
		{
			get { return _alignStyle; }
			set
			{
				if (value != _alignStyle)
				{
					BeginUpdate();
					_alignStyle = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 文字の向きを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual TypeAlignCharacterDirection CharDir
		{
			get { return _charDir; }
			set
			{
				if (value != _charDir)
				{
					BeginUpdate();
					_charDir = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 円に沿う形 (文字数で枠の大きさが変わらない形) かどうかを取得します。
		/// </summary>
		[Browsable(false)]
		public bool IsAlignCurve
		{
			// These four styles take Layout's ellipse branch and the square sizing in
			// TypalStyleChanged, while every other style uses the sampled path.
			get
			{
				switch (_alignStyle)
				{
					case AlignStyle.UpperCircle:
					case AlignStyle.LowerCircle:
					case AlignStyle.RightEndCircle:
					case AlignStyle.LeftEndCircle:
						return true;
					default:
						return false;
				}
			}
		}

		#endregion

		#region 大きさ

		/// <summary>
		/// 文字列や形が変わったときに、枠を文字に合う大きさにします。
		/// </summary>
		/// <param name="horz">幅を合わせるかどうか。</param>
		/// <param name="vert">高さを合わせるかどうか。</param>
		public void TypalStyleChanged(bool horz, bool vert)
		{
			if (!horz && !vert)
			{
				return;
			}
			double height = this.GetCharHeight();
			double length = 0;
			foreach (double width in this.GetCharWidths(height))
			{
				length += width;
			}

			SizeD size;
			// Layout puts the characters on a circle inset by height/2 on each side. Setting half
			// its circumference, π(d − height)/2, equal to the total width gives d = 2·length/π +
			// height, with 3·height as the minimum. Example: length 30 and height 10 give 29.1, so
			// the minimum of 30 wins and the bounds become 30 by 30.
			if (this.IsAlignCurve)
			{
				// 文字列が半周に収まる円
				double diameter = Math.Max(2 * length / Math.PI + height, height * 3);
				size = new SizeD(diameter, diameter);
			}
			else
			{
				// The width is 10% more than the text length plus one character height. The height
				// is a fraction of that width plus one character height. Example: length 30 and
				// height 10 give a width of 43, then 43·0.35 + 10 = 25.05 for the two arc styles
				// or 43·0.5 + 10 = 31.5 otherwise.
				double width = length * 1.1 + height;
				double aspect;
				switch (_alignStyle)
				{
					case AlignStyle.UpperArcWithBaseline:
					case AlignStyle.LowerArcWithBaseline:
						aspect = 0.35;
						break;
					default:
						aspect = 0.5;
						break;
				}
				size = new SizeD(width, width * aspect + height);
			}

			RectD bounds = this.Bounds;
			if (horz)
			{
				bounds.Width = size.Width;
			}
			if (vert)
			{
				bounds.Height = size.Height;
			}
			this.Bounds = bounds;
		}

		/// <summary>
		/// ハンドル操作によるリサイズです。
		/// </summary>
		public void Resize(uint handle, TypeAlign src, RectD bounds, int modifiers)
		{
			// Forwards to TypeAlignBase.Resize, which checks src for null and then sets Bounds to
			// the given rectangle.
			base.Resize(handle, src, bounds, modifiers);
		}

		/// <summary>
		/// リサイズ操作の結果 (作業用のパーツ) をこのパーツに反映します。
		/// </summary>
		public void Resized(TypeAlign result)
		{
			// Takes only Bounds and a clone of the Font from the working part, leaving the text,
			// AlignStyle and CharDir as they are.
			if (result == null)
			{
				throw new ArgumentNullException("result");
			}
			BeginUpdate();
			this.Bounds = result.Bounds;
			this.Font = result.Font.Clone();
			EndUpdate(true);
		}

		#endregion

		#region 描画

		/// <summary>
		/// 文字を一文字ずつ曲線に沿って描画します。
		/// </summary>
		public override void Render(object drawingObject)
		{
			// GetCharWidths removes line breaks the same way, so text[i] and widths[i] refer to
			// the same character.
			string text = this.Text.Replace("\r", string.Empty).Replace("\n", string.Empty);
			if (text.Length == 0)
			{
				return;
			}

			double height = this.GetCharHeight();
			double[] widths = this.GetCharWidths(height);
			PointD[] centers;
			double[] angles;
			this.Layout(widths, height, out centers, out angles);

			// The part's Frame clone is forced to be centered, unwrapped, horizontal, margin-free
			// and transparent. Each single character then sits at the center of its rect without
			// the frame's fill or stroke being drawn once per character.
			TextFrame frame = this.Frame.Clone();
			frame.TextAlignment = TextAlignment.Center;
			frame.LineAlignment = LineAlignment.Center;
			frame.Wrapping = TextWrapping.None;
			frame.Direction = TextDirection.Horizontal;
			frame.Mergin = new FourWay();
			frame.Fill = Brushes.Transparent;
			frame.Stroke = Pens.Transparent;

			Drawing drawing = Drawing.Instance;
			Matrix renderMatrix = this.RenderMatrix;
			for (int i = 0; i < text.Length; i++)
			{
				double angle = (_charDir == TypeAlignCharacterDirection.Upright) ? 0 : angles[i];
				Matrix matrix = Matrix.Multiply(PartsBase.CreateMatrix(centers[i], angle, 0, 0, FlipType.None), renderMatrix);
				// 幅に余裕を持たせて折り返しを防ぐ
				double width = widths[i] * 2;
				// The rect is centered on the character's point, twice its measured width and 1.5
				// times the font size high. Example: width 10, height 10 and center (50, 20) give
				// the rect (40, 12.5, 20, 15).
				RectD rect = new RectD(centers[i].X - width / 2, centers[i].Y - height / 2 * 1.5, width, height * 1.5);

				drawing.BeginDraw(drawingObject, this.Unit, matrix, this.Opacity);
				drawing.DrawText(rect, text.Substring(i, 1), frame, this.Font, this.Shadow);
				drawing.EndDraw();
			}
		}

		/// <summary>
		/// 各文字の中心と回転角 (度) を求めます。
		/// </summary>
		private void Layout(double[] widths, double height, out PointD[] centers, out double[] angles)
		{
			int count = widths.Length;
			centers = new PointD[count];
			angles = new double[count];

			RectD bounds = this.Bounds;
			// The inset keeps characters centered on the curve inside Bounds. Width and height are
			// clamped at 0 when Bounds is smaller than one character.
			RectD inner = new RectD(bounds.X + height / 2, bounds.Y + height / 2, Math.Max(0, bounds.Width - height), Math.Max(0, bounds.Height - height));

			if (this.IsAlignCurve)
			{
				double length = 0;
				foreach (double width in widths)
				{
					length += width;
				}
				double rx = inner.Width / 2;
				double ry = inner.Height / 2;
				// The radius averages the two semi-axes and is kept above zero for the division
				// below. The span is the arc angle the text covers, capped at a full turn.
				// Example: a 90×90 inner box and three characters 10 wide give radius 45 and span
				// 30/45 rad ≈ 38.2°.
				double radius = Math.Max((rx + ry) / 2, 1e-6);
				double span = Math.Min(length / radius, 2 * Math.PI) * 180 / Math.PI;

				double centerAngle;
				double direction;
				double rotation;
				// centerAngle is where the middle of the text lands: 270° gives the smallest y,
				// 90° the largest, 0° the right and 180° the left. direction −1 runs the lower
				// circle backwards in angle so the text still reads left to right. rotation gives
				// the middle character of the upper and lower styles an angle of 270 + 90 or 90 −
				// 90.
				switch (_alignStyle)
				{
					case AlignStyle.LowerCircle:
						centerAngle = 90; direction = -1; rotation = -90;
						break;
					case AlignStyle.RightEndCircle:
						centerAngle = 0; direction = 1; rotation = 90;
						break;
					case AlignStyle.LeftEndCircle:
						centerAngle = 180; direction = 1; rotation = 90;
						break;
					default:
						centerAngle = 270; direction = 1; rotation = 90;
						break;
				}

				PointD center = inner.Center;
				double position = 0;
				for (int i = 0; i < count; i++)
				{
					// Each character's middle maps in proportion from its place in the text to the
					// span, centered on centerAngle. Continuing the example, the first character
					// gets (0 + 5)/30·38.2 − 19.1 ≈ −12.7°, so it sits at 257.3°. The second gets
					// exactly 0° and lands at 270°.
					double offset = (position + widths[i] / 2) / Math.Max(length, 1e-6) * span - span / 2;
					double angle = centerAngle + direction * offset;
					double rad = angle * Math.PI / 180;
					centers[i] = new PointD(center.X + rx * Math.Cos(rad), center.Y + ry * Math.Sin(rad));
					angles[i] = angle + rotation;
					position += widths[i];
				}
				return;
			}

			// 曲線を折れ線で近似し、全長を文字数で等分する
			PointD[] path = new PointD[Samples + 1];
			for (int i = 0; i <= Samples; i++)
			{
				PointD unit = this.GetUnitPoint((double)i / Samples);
				path[i] = new PointD(inner.X + unit.X * inner.Width, inner.Y + unit.Y * inner.Height);
			}
			double[] lengths = new double[Samples + 1];
			for (int i = 1; i <= Samples; i++)
			{
				double dx = path[i].X - path[i - 1].X;
				double dy = path[i].Y - path[i - 1].Y;
				lengths[i] = lengths[i - 1] + Math.Sqrt(dx * dx + dy * dy);
			}
			double total = lengths[Samples];

			for (int i = 0; i < count; i++)
			{
				// Characters are spaced by arc length without regard to their widths. With 4
				// characters, the targets are 1/8, 3/8, 5/8 and 7/8 of the total.
				double target = total * (i + 0.5) / count;
				int segment = 1;
				// Finds the first segment whose cumulative end reaches the target, stopping at the
				// last one. ratio then interpolates inside it and is 0 on a zero-length segment.
				while (segment < Samples && lengths[segment] < target)
				{
					segment++;
				}
				double segmentLength = lengths[segment] - lengths[segment - 1];
				double ratio = segmentLength == 0 ? 0 : (target - lengths[segment - 1]) / segmentLength;
				PointD a = path[segment - 1];
				PointD b = path[segment];
				centers[i] = new PointD(a.X + (b.X - a.X) * ratio, a.Y + (b.Y - a.Y) * ratio);
				// The angle is the segment's direction in degrees. A zero-length segment, as when
				// the inset box is 0 by 0, gives 0 instead.
				angles[i] = (b.X == a.X && b.Y == a.Y) ? 0 : Math.Atan2(b.Y - a.Y, b.X - a.X) * 180 / Math.PI;
			}
		}

		/// <summary>
		/// 円以外の形の曲線上の点を、枠を 0～1 とした座標 (下向きが正) で返します。
		/// </summary>
		private PointD GetUnitPoint(double t)
		{
			const double corner = 0.3;
			// Every shape runs x from 0 to 1 as t goes from 0 to 1, with y between 0 and 1. The
			// default (the upper arc and any unlisted value) is 1 − sin(πt): y = 1 at both ends
			// and y = 0 at t = 0.5, and LowerArc mirrors it. CurveLef runs from y = 1 to y = 0
			// along half a cosine, and CurveRit runs from y = 0 to y = 1.
			switch (_alignStyle)
			{
				case AlignStyle.LowerArcWithBaseline:
					return new PointD(t, Math.Sin(Math.PI * t));
				case AlignStyle.BaselineWithLeftEnd:
					{
						// 左上から四分円で下りて基線へ
						double curve = Math.PI / 2 * corner;
						// t is split between the curved part and the baseline in proportion to
						// π/2·corner and 1 − corner (about 0.471 and 0.7), so the curve uses about
						// 40% of t. It goes from (0, 0) to (0.3, 1), then the baseline runs to (1,
						// 1).
						double total = curve + (1 - corner);
						double s = t * total;
						if (s < curve)
						{
							double theta = s / curve * Math.PI / 2;
							return new PointD(corner - corner * Math.Cos(theta), Math.Sin(theta));
						}
						return new PointD(corner + (s - curve), 1);
					}
				case AlignStyle.RightEndWithBaseline:
					{
						double curve = Math.PI / 2 * corner;
						double total = curve + (1 - corner);
						double s = t * total;
						if (s < 1 - corner)
						{
							return new PointD(s, 1);
						}
						double theta = (s - (1 - corner)) / curve * Math.PI / 2;
						return new PointD(1 - corner + corner * Math.Sin(theta), Math.Cos(theta));
					}
				case AlignStyle.LeftCurveWithBaseline:
					{
						double x = t;
						double y = x < 0.5 ? 1 - (1 - x / 0.5) * (1 - x / 0.5) : 1;
						return new PointD(x, y);
					}
				case AlignStyle.RightCurveWithBaseline:
					{
						double x = t;
						double y = x > 0.5 ? 1 - ((x - 0.5) / 0.5) * ((x - 0.5) / 0.5) : 1;
						return new PointD(x, y);
					}
				case AlignStyle.CurveLef:
					return new PointD(t, (1 + Math.Cos(Math.PI * t)) / 2);
				case AlignStyle.CurveRit:
					return new PointD(t, (1 - Math.Cos(Math.PI * t)) / 2);
				default:
					return new PointD(t, 1 - Math.Sin(Math.PI * t));
			}
		}

		/// <summary>
		/// 文字の高さ (フォントの大きさ) をパーツの単位で返します。
		/// </summary>
		private double GetCharHeight()
		{
			return this.Font.GetFontSize(this.Unit);
		}

		/// <summary>
		/// 各文字の幅をパーツの単位で返します。測れないときは全角を高さ、半角をその半分とします。
		/// </summary>
		private double[] GetCharWidths(double height)
		{
			string text = this.Text.Replace("\r", string.Empty).Replace("\n", string.Empty);
			double[] widths = new double[text.Length];
			for (int i = 0; i < text.Length; i++)
			{
				string ch = text.Substring(i, 1);
				double width = 0;
				try
				{
					width = Drawing.Instance.GetTextSize(ch, this.Unit, this.Font, TextDirection.Horizontal).Width;
				}
				catch
				{
					width = 0;
				}
				if (width <= 0 || double.IsNaN(width))
				{
					// This fallback covers zero, negative or NaN widths, including a width zeroed
					// by a measuring exception. Characters below U+0100 get half the font size and
					// others the full size, so height 10 gives 5 for 'A' and 10 for a kanji.
					width = ch[0] < 0x100 ? height / 2 : height;
				}
				widths[i] = width;
			}
			return widths;
		}

		#endregion

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new TypeAlign(this);
		}

		/// <summary>
		/// 指定したパーツの内容をこのパーツへ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			TypeAlign source = sender as TypeAlign;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			base.Copy(source);
			// Only AlignStyle and CharDir are added here. The text, font, frame and shadow come
			// from TextBase.Copy through base.Copy.
			this.AlignStyle = source.AlignStyle;
			this.CharDir = source.CharDir;
			EndUpdate(true);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("TypeAlign_AlignStyle", (int)_alignStyle);
			info.AddValue("TypeAlign_CharDir", (int)_charDir);
		}
	}
}
