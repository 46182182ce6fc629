/*
 * Stores a mutable double-precision X/Y pair and supplies the arithmetic that links it to SizeD.
 * Moving a point by a size gives a point, and the difference of two points is a SizeD. Equality
 * compares both coordinates exactly, and the hash and text form come from the same two fields.
 */
using System;
using System.Globalization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 倍精度の X 座標と Y 座標の組を表します。
	/// </summary>
	[Serializable]
	public struct PointD
	{
		private double _x;
		private double _y;

		/// <summary>空の点（原点）。</summary>
		public static readonly PointD Empty = new PointD();

		public PointD(double x, double y)
		{
			_x = x;
			_y = y;
		}

		public double X { get { return _x; } set { _x = value; } }
		public double Y { get { return _y; } set { _y = value; } }

		/// <summary>X と Y がともに 0 かどうか。</summary>
		public bool IsEmpty { get { return _x == 0.0 && _y == 0.0; } }

		/// <summary>
		/// Changes this value in place. When it is called on a copy, such as a value returned from
		/// a property, only the copy moves.
		/// </summary>
		public void Offset(double dx, double dy)
		{
			_x += dx;
			_y += dy;
		}

		public void Offset(PointD p)
		{
			Offset(p.X, p.Y);
		}

		public static PointD Add(PointD pt, SizeD sz)
		{
			return new PointD(pt.X + sz.Width, pt.Y + sz.Height);
		}

		public static PointD Subtract(PointD pt, SizeD sz)
		{
			return new PointD(pt.X - sz.Width, pt.Y - sz.Height);
		}

		/// <summary>
		/// Example: (5, 7) minus (2, 3) gives the size (3, 4). Nothing is clamped, so the result
		/// can be negative.
		/// </summary>
		public static SizeD Subtract(PointD pt1, PointD pt2)
		{
			return new SizeD(pt1.X - pt2.X, pt1.Y - pt2.Y);
		}

		public static PointD operator +(PointD pt, SizeD sz) { return Add(pt, sz); }
		public static PointD operator -(PointD pt, SizeD sz) { return Subtract(pt, sz); }
		public static SizeD operator -(PointD pt1, PointD pt2) { return Subtract(pt1, pt2); }
		/// <summary>
		/// This is an exact double comparison, so a coordinate of NaN makes a point unequal even to
		/// itself, and Equals behaves the same way.
		/// </summary>
		public static bool operator ==(PointD a, PointD b) { return a._x == b._x && a._y == b._y; }
		public static bool operator !=(PointD a, PointD b) { return !(a == b); }
		public static explicit operator SizeD(PointD pt) { return new SizeD(pt.X, pt.Y); }

		public override bool Equals(object obj)
		{
			return (obj is PointD) && this == (PointD)obj;
		}

		public override int GetHashCode()
		{
			// Y's hash is shifted so that a point and its mirror, such as (1, 2) and (2, 1), do
			// not simply XOR to the same value.
			return _x.GetHashCode() ^ (_y.GetHashCode() << 1);
		}

		public override string ToString()
		{
			// Uses the current culture, so the decimal separator in the text follows the thread's
			// culture settings.
			return string.Format(CultureInfo.CurrentCulture, "{{X={0}, Y={1}}}", _x, _y);
		}
	}
}
