/*
 * Represents a mutable rectangle as an origin plus width and height in doubles, and derives its
 * edges, corners, center and radii from those four fields. The constructors and FromLTRB convert
 * other forms into that origin-and-size layout, while Offset, Inflate and Union change the value
 * in place. Nothing keeps the width or height non-negative, so the edges follow whatever the
 * fields hold.
 */
using System;
using System.Globalization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 倍精度の位置とサイズで矩形を表します。
	/// </summary>
	[Serializable]
	public struct RectD
	{
		private double _x;
		private double _y;
		private double _width;
		private double _height;

		/// <summary>空の矩形（位置もサイズも 0）。</summary>
		public static readonly RectD Empty = new RectD();

		public RectD(double x, double y, double width, double height)
		{
			_x = x;
			_y = y;
			_width = width;
			_height = height;
		}

		public RectD(PointD location, SizeD size)
			: this(location.X, location.Y, size.Width, size.Height)
		{
		}

		/// <summary>
		/// 2 点を対角とする矩形を作成します。点の順序は問いません。
		/// </summary>
		public RectD(PointD point1, PointD point2)
			: this(Math.Min(point1.X, point2.X), Math.Min(point1.Y, point2.Y),
				Math.Abs(point2.X - point1.X), Math.Abs(point2.Y - point1.Y))
		{
		}

		public RectD(SizeD size)
			: this(0.0, 0.0, size.Width, size.Height)
		{
		}

		/// <summary>
		/// Width is right minus left and height is bottom minus top, so swapped edges give negative
		/// sizes: FromLTRB(5, 0, 2, 1) has X 5 and Width -3.
		/// </summary>
		public static RectD FromLTRB(double left, double top, double right, double bottom)
		{
			return new RectD(left, top, right - left, bottom - top);
		}

		public double X { get { return _x; } set { _x = value; } }
		public double Y { get { return _y; } set { _y = value; } }
		public double Width { get { return _width; } set { _width = value; } }
		public double Height { get { return _height; } set { _height = value; } }

		public double Left { get { return _x; } }
		public double Top { get { return _y; } }
		public double Right { get { return _x + _width; } }
		public double Bottom { get { return _y + _height; } }

		public PointD TopLeft { get { return new PointD(Left, Top); } }
		public PointD TopRight { get { return new PointD(Right, Top); } }
		public PointD BottomLeft { get { return new PointD(Left, Bottom); } }
		public PointD BottomRight { get { return new PointD(Right, Bottom); } }
		/// <summary>
		/// Example: X 2 with Width 6 gives a center X of 5.
		/// </summary>
		public PointD Center { get { return new PointD(_x + _width / 2.0, _y + _height / 2.0); } }

		/// <summary>幅の半分（楕円の X 半径）。</summary>
		public double RadiusX { get { return _width / 2.0; } }
		/// <summary>高さの半分（楕円の Y 半径）。</summary>
		public double RadiusY { get { return _height / 2.0; } }

		public PointD Location
		{
			get { return new PointD(_x, _y); }
			set { _x = value.X; _y = value.Y; }
		}

		public SizeD Size
		{
			get { return new SizeD(_width, _height); }
			set { _width = value.Width; _height = value.Height; }
		}

		/// <summary>位置もサイズも 0 かどうか。</summary>
		public bool IsEmpty
		{
			// Only the all-zero rectangle counts as empty, so a zero-size rectangle at (3, 4) is
			// not empty.
			get { return _x == 0.0 && _y == 0.0 && _width == 0.0 && _height == 0.0; }
		}

		public void Offset(double dx, double dy)
		{
			_x += dx;
			_y += dy;
		}

		public void Offset(PointD offset)
		{
			Offset(offset.X, offset.Y);
		}

		public void Offset(SizeD offset)
		{
			Offset(offset.Width, offset.Height);
		}

		/// <summary>
		/// 各辺を外側へ指定量だけ広げます（幅と高さは 2 倍ずつ増えます）。
		/// </summary>
		public void Inflate(double width, double height)
		{
			// Moving the origin back by the amount and widening by twice that amount keeps the
			// center fixed: (10, 10, 4, 4) inflated by (1, 2) becomes (9, 8, 6, 8).
			_x -= width;
			_y -= height;
			_width += 2.0 * width;
			_height += 2.0 * height;
		}

		public void Inflate(SizeD size)
		{
			Inflate(size.Width, size.Height);
		}

		public bool Contains(PointD point)
		{
			// All four edges count as inside, so a point lying exactly on Right or Bottom is
			// contained.
			return point.X >= Left && point.X <= Right && point.Y >= Top && point.Y <= Bottom;
		}

		/// <summary>
		/// この矩形を、自身と指定矩形の両方を含む最小の矩形に広げます。
		/// </summary>
		public void Union(RectD rect)
		{
			// Assigning to this replaces the whole struct value, so when this runs on a temporary
			// copy the change is lost.
			this = RectD.Union(this, rect);
		}

		public static RectD Union(RectD a, RectD b)
		{
			double left = Math.Min(a.Left, b.Left);
			double top = Math.Min(a.Top, b.Top);
			double right = Math.Max(a.Right, b.Right);
			double bottom = Math.Max(a.Bottom, b.Bottom);
			// Union with Empty is not a no-op, because Empty sits at the origin: (5, 5, 2, 2)
			// united with Empty becomes (0, 0, 7, 7).
			return FromLTRB(left, top, right, bottom);
		}

		public static bool operator ==(RectD a, RectD b)
		{
			return a._x == b._x && a._y == b._y && a._width == b._width && a._height == b._height;
		}

		public static bool operator !=(RectD a, RectD b) { return !(a == b); }

		public override bool Equals(object obj)
		{
			return (obj is RectD) && this == (RectD)obj;
		}

		public override int GetHashCode()
		{
			// Each field's hash is shifted by a different amount, so equal values in different
			// fields do not simply XOR each other away.
			return _x.GetHashCode() ^ (_y.GetHashCode() << 1) ^ (_width.GetHashCode() << 2) ^ (_height.GetHashCode() << 3);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{{X={0}, Y={1}, Width={2}, Height={3}}}", _x, _y, _width, _height);
		}
	}
}
