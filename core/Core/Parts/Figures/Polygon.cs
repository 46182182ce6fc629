/*
 * Draws a regular polygon or a star inscribed in the part's bounds, starting at the top centre.
 * Corner, Ratio and Shape are the only inputs to createPolygonPoints, which DrawShape calls on
 * every draw, so a change made through a setter shows in the next drawn outline. The setters clamp
 * each value and wrap the change in BeginUpdate/EndUpdate. The copy and deserialization
 * constructors assign the fields directly. GetObjectData writes the same keys that the
 * deserialization constructor reads.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	using Drawing = EvvoDex.Core.Common.Drawing;

	/// <summary>
	/// 境界に内接する正多角形または星形です。最初の頂点は上端の中央です。
	/// </summary>
	[Serializable]
	public class Polygon : Figure
	{
		private int _corner = ConfigSettings.Figures.Polygon.DefaultCorner;
		private double _ratio = ConfigSettings.Figures.Polygon.DefaultRatio;
		private PolygonShape _shape = PolygonShape.Polygon;

		/// <summary>
		/// Polygon クラスの新しいインスタンスを初期化します。
		/// </summary>
		public Polygon()
		{
		}

		/// <summary>
		/// 指定した多角形のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected Polygon(Polygon source)
			: base(source)
		{
			_corner = source._corner;
			_ratio = source._ratio;
			_shape = source._shape;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected Polygon(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_corner = info.GetInt32("Polygon_Corner");
			_ratio = info.GetDouble("Polygon_Ratio");
			_shape = (PolygonShape)info.GetInt32("Polygon_Shape");
		}

		/// <summary>
		/// 頂点 (星形では外側の頂点) の数を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual int Corner
		{
			get { return _corner; }
			set
			{
				// The value is clamped into the configured corner range before the comparison, so
				// an out-of-range value that clamps to the current count changes nothing.
				value = Math.Max(ConfigSettings.Figures.Polygon.MinimumCorner, Math.Min(ConfigSettings.Figures.Polygon.MaximumCorner, value));
				if (value != _corner)
				{
					BeginUpdate();
					_corner = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 星形の内側の頂点の、外側に対する比率 (%) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual double Ratio
		{
			get { return _ratio; }
			set
			{
				// Ratio is a percentage. For example, 50 places the inner star vertices at half
				// the outer radius.
				value = Math.Max(ConfigSettings.Figures.Polygon.MinimumRatio, Math.Min(ConfigSettings.Figures.Polygon.MaximumRatio, value));
				if (value != _ratio)
				{
					BeginUpdate();
					_ratio = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 形 (正多角形または星形) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual PolygonShape Shape
		{
			get { return _shape; }
			set
			{
				if (value != _shape)
				{
					BeginUpdate();
					_shape = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 境界に内接する頂点の列を作ります。閉じた図形として最初の頂点を最後に繰り返します。
		/// </summary>
		public PointCollection createPolygonPoints()
		{
			RectD bounds = this.Bounds;
			PointD center = bounds.Center;
			double rx = bounds.Width / 2;
			double ry = bounds.Height / 2;
			bool star = _shape == PolygonShape.Star;
			// A star alternates outer and inner vertices, so 5 corners give 10 points, 36 degrees
			// apart. A polygon uses one point per corner, so 5 corners give 5 points, 72 degrees
			// apart.
			int count = star ? _corner * 2 : _corner;
			double step = 360.0 / count;

			PointCollection points = new PointCollection();
			for (int i = 0; i < count; i++)
			{
				// Odd indices are the inner star vertices. Scaling both radii by the same factor
				// keeps them on a smaller ellipse with the same proportions.
				double scale = (star && (i % 2) == 1) ? _ratio / 100 : 1;
				// At 270 degrees cos is 0 and sin is -1, so vertex 0 lies at (center.X, center.Y -
				// ry), the top centre. Later vertices follow in increasing angle.
				double rad = (270 + step * i) * Math.PI / 180;
				points.Add(new PointD(center.X + rx * scale * Math.Cos(rad), center.Y + ry * scale * Math.Sin(rad)));
			}
			// The guard keeps points[0] from being read when there are no vertices.
			if (count > 0)
			{
				points.Add(points[0]);
			}
			return points;
		}

		/// <summary>
		/// 多角形を描きます。
		/// </summary>
		protected override void DrawShape(Drawing drawing, Brush fill, Pen stroke)
		{
			drawing.DrawLines(fill, stroke, this.Bounds, this.createPolygonPoints());
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new Polygon(this);
		}

		/// <summary>
		/// 指定した多角形の内容をこの多角形へ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			Polygon source = sender as Polygon;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			base.Copy(source);
			// The setters clamp the values again and nest their own BeginUpdate/EndUpdate inside
			// this pair. Clone, by contrast, copies the fields unchanged.
			this.Corner = source.Corner;
			this.Ratio = source.Ratio;
			this.Shape = source.Shape;
			EndUpdate(true);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Polygon_Corner", _corner);
			info.AddValue("Polygon_Ratio", _ratio);
			// The shape is stored as its int value and cast back to PolygonShape in the
			// deserialization constructor.
			info.AddValue("Polygon_Shape", (int)_shape);
		}
	}
}
