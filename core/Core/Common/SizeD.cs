/*
 * Stores a mutable width and height pair in doubles. It supports addition and subtraction between
 * sizes, exact field-by-field equality, and an explicit conversion to PointD that uses width as X
 * and height as Y.
 */
using System;
using System.Globalization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 倍精度の幅と高さの組を表します。
	/// </summary>
	[Serializable]
	public struct SizeD
	{
		private double _width;
		private double _height;

		/// <summary>空のサイズ。</summary>
		public static readonly SizeD Empty = new SizeD();

		public SizeD(double width, double height)
		{
			_width = width;
			_height = height;
		}

		public double Width { get { return _width; } set { _width = value; } }
		public double Height { get { return _height; } set { _height = value; } }

		/// <summary>幅と高さがともに 0 かどうか。</summary>
		public bool IsEmpty { get { return _width == 0.0 && _height == 0.0; } }

		public static SizeD Add(SizeD a, SizeD b)
		{
			return new SizeD(a.Width + b.Width, a.Height + b.Height);
		}

		public static SizeD Subtract(SizeD a, SizeD b)
		{
			// Nothing is clamped, so subtracting a larger size gives negative components: (2, 3)
			// minus (5, 1) is (-3, 2).
			return new SizeD(a.Width - b.Width, a.Height - b.Height);
		}

		public static SizeD operator +(SizeD a, SizeD b) { return Add(a, b); }
		public static SizeD operator -(SizeD a, SizeD b) { return Subtract(a, b); }
		/// <summary>
		/// This is an exact double comparison, so a NaN component makes a size unequal to itself.
		/// </summary>
		public static bool operator ==(SizeD a, SizeD b) { return a._width == b._width && a._height == b._height; }
		public static bool operator !=(SizeD a, SizeD b) { return !(a == b); }
		public static explicit operator PointD(SizeD size) { return new PointD(size.Width, size.Height); }

		public override bool Equals(object obj)
		{
			return (obj is SizeD) && this == (SizeD)obj;
		}

		public override int GetHashCode()
		{
			// Height's hash is shifted so that a size and its transpose, such as (1, 2) and (2,
			// 1), do not simply XOR to the same value.
			return _width.GetHashCode() ^ (_height.GetHashCode() << 1);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{{Width={0}, Height={1}}}", _width, _height);
		}
	}
}
