/*
 * A four-byte ARGB color value and a set of named colors. The component overloads check that each
 * value is in 0–255, while the packed-int overload masks instead. Equality and hashing both go
 * through the packed 32-bit value from ToArgb.
 */
using System;
using System.Globalization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// ARGB（アルファ、赤、緑、青）で表される色です。
	/// </summary>
	[Serializable]
	public struct Color
	{
		private byte _a;
		private byte _r;
		private byte _g;
		private byte _b;

		public byte A { get { return _a; } set { _a = value; } }
		public byte R { get { return _r; } set { _r = value; } }
		public byte G { get { return _g; } set { _g = value; } }
		public byte B { get { return _b; } set { _b = value; } }

		/// <summary>
		/// 32 ビットの ARGB 値から色を作成します。
		/// </summary>
		public static Color FromArgb(int argb)
		{
			Color color = new Color();
			// Shifting and masking each byte accepts any int; for example, unchecked 0xFF102030
			// gives A=255, R=16, G=32, B=48.
			color._a = (byte)((argb >> 24) & 0xFF);
			color._r = (byte)((argb >> 16) & 0xFF);
			color._g = (byte)((argb >> 8) & 0xFF);
			color._b = (byte)(argb & 0xFF);
			return color;
		}

		public static Color FromArgb(int alpha, int red, int green, int blue)
		{
			// Every component is checked before the color is built, so FromArgb(256, 0, 0, 0)
			// throws ArgumentException naming alpha.
			CheckByte(alpha, "alpha");
			CheckByte(red, "red");
			CheckByte(green, "green");
			CheckByte(blue, "blue");
			Color color = new Color();
			color._a = (byte)alpha;
			color._r = (byte)red;
			color._g = (byte)green;
			color._b = (byte)blue;
			return color;
		}

		/// <summary>
		/// 指定色のアルファ値だけを置き換えた色を作成します。
		/// </summary>
		public static Color FromArgb(int alpha, Color baseColor)
		{
			return FromArgb(alpha, baseColor.R, baseColor.G, baseColor.B);
		}

		public static Color FromArgb(int red, int green, int blue)
		{
			// Alpha is fixed at 255, so the result is always opaque.
			return FromArgb(255, red, green, blue);
		}

		private static void CheckByte(int value, string name)
		{
			if (value < 0 || value > 255)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} = {1}: 0 - 255", name, value), name);
			}
		}

		/// <summary>
		/// 32 ビットの ARGB 値を返します。
		/// </summary>
		public int ToArgb()
		{
			// With alpha of 128 or more the top bit is set and the result is negative: opaque
			// black packs to 0xFF000000, which is -16777216.
			return (_a << 24) | (_r << 16) | (_g << 8) | _b;
		}

		public static bool operator ==(Color left, Color right)
		{
			// Two colors are equal only when all four bytes match, and GetHashCode uses the same
			// packed value.
			return left.ToArgb() == right.ToArgb();
		}

		public static bool operator !=(Color left, Color right)
		{
			return !(left == right);
		}

		public override bool Equals(object obj)
		{
			return (obj is Color) && this == (Color)obj;
		}

		public override int GetHashCode()
		{
			return ToArgb();
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "Color [A={0}, R={1}, G={2}, B={3}]", _a, _r, _g, _b);
		}
	}

	/// <summary>
	/// 定義済みの色を提供します。
	/// </summary>
	public static class Colors
	{
		public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }
		public static Color Blue { get { return Color.FromArgb(255, 0, 0, 255); } }
		public static Color DimGray { get { return Color.FromArgb(255, 105, 105, 105); } }
		public static Color LightGray { get { return Color.FromArgb(255, 211, 211, 211); } }
		public static Color Lime { get { return Color.FromArgb(255, 0, 255, 0); } }
		public static Color PaleVioletRed { get { return Color.FromArgb(255, 219, 112, 147); } }
		public static Color Red { get { return Color.FromArgb(255, 255, 0, 0); } }
		public static Color Silver { get { return Color.FromArgb(255, 192, 192, 192); } }
		/// <summary>
		/// White with alpha 0, which SolidBrush reports as BrushType.None.
		/// </summary>
		public static Color Transparent { get { return Color.FromArgb(0, 255, 255, 255); } }
		public static Color White { get { return Color.FromArgb(255, 255, 255, 255); } }
	}
}
