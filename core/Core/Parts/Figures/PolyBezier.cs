/*
 * A chain of cubic Bézier segments stored in PointBase's point list. Closing adds two control
 * points at 1/3 and 2/3 of the straight line from the last point to the first, then lets the base
 * append the first point, which forms a straight closing segment. Opening removes those three
 * points, but only when there are at least 7 and the last point equals the first. Nothing is drawn
 * until the list holds one full segment of 4 points.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	using Drawing = EvvoDex.Core.Common.Drawing;

	/// <summary>
	/// 連続した 3 次ベジエ曲線です。点列は 端点, 制御点1, 制御点2, 端点, … の順です。
	/// </summary>
	[Serializable]
	public class PolyBezier : PointBase
	{
		/// <summary>
		/// PolyBezier クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PolyBezier()
		{
		}

		/// <summary>
		/// 指定した曲線のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected PolyBezier(PolyBezier source)
			: base(source)
		{
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected PolyBezier(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// 一区間 (端点 2 つと制御点 2 つ) の点の数です。
		/// </summary>
		[Browsable(false)]
		public override int MinimumPointCount
		{
			get { return 4; }
		}

		/// <summary>
		/// 閉じた曲線かどうかを取得または設定します。
		/// 閉じるときは最後の端点から最初の端点へ直線状の区間を加え、開くときはそれを取り除きます。
		/// </summary>
		[Browsable(false)]
		public override bool Closed
		{
			get { return base.Closed; }
			set
			{
				if (value == base.Closed)
				{
					return;
				}
				BeginUpdate();
				PointCollection points = this.Points;
				if (value && points.Count >= 4)
				{
					PointD last = points[points.LastIndex];
					PointD first = points[0];
					// For example, with last = (0, 0) and first = (9, 3) the controls are (3, 1)
					// and (6, 2). base.Closed then appends (9, 3).
					points.Add(new PointD(last.X + (first.X - last.X) / 3, last.Y + (first.Y - last.Y) / 3));
					points.Add(new PointD(last.X + (first.X - last.X) * 2 / 3, last.Y + (first.Y - last.Y) * 2 / 3));
					base.Closed = true;
				}
				else if (!value && points.Count >= 7 && points[points.LastIndex] == points[0])
				{
					// The base removes the duplicated first point, and the two removals that
					// follow take away the closing control points.
					base.Closed = false;
					points.RemoveAt(points.LastIndex);
					points.RemoveAt(points.LastIndex);
				}
				else
				{
					// With too few points the flag is set without adding control points. When
					// closing a non-empty list, the base still appends the first point.
					base.Closed = value;
				}
				EndUpdate(true);
			}
		}

		/// <summary>
		/// 曲線を描きます。
		/// </summary>
		protected override void DrawShape(Drawing drawing, Brush fill, Pen stroke)
		{
			if (this.Points.Count >= this.MinimumPointCount)
			{
				drawing.DrawBeziers(fill, stroke, this.Bounds, this.Points);
			}
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new PolyBezier(this);
		}
	}
}
