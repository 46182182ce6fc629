using System;
using System.ComponentModel;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 単位間の値の変換を行います。
	/// </summary>
	public static class UnitTypeConverter
	{
		/// <summary>ピクセル単位の基準解像度（dpi）。</summary>
		public const double PixelDpi = 96.0;
		/// <summary>ドット単位の解像度（dpi）。</summary>
		public const double DotDpi = 300.0;

		/// <summary>
		/// 1 単位あたりのインチ数を返します。
		/// </summary>
		private static double InchesPerUnit(UnitType unit)
		{
			switch (unit)
			{
				case UnitType.Pixel: return 1.0 / PixelDpi;
				case UnitType.Point: return 1.0 / 72.0;
				case UnitType.Inch: return 1.0;
				case UnitType.Document: return 1.0 / 25.4;
				case UnitType.Mm: return 1.0 / 25.4;
				case UnitType.Dot: return 1.0 / DotDpi;
			}
			throw new InvalidEnumArgumentException("unit", (int)unit, typeof(UnitType));
		}

		/// <summary>
		/// from 単位の値 value を to 単位の値に変換します。
		/// </summary>
		public static double ToValue(UnitType to, UnitType from, double value)
		{
			if (to == from)
			{
				return value;
			}
			return value * InchesPerUnit(from) / InchesPerUnit(to);
		}

		/// <summary>
		/// 解像度 dpi のデバイスピクセル数 value を to 単位の値に変換します。
		/// </summary>
		public static double ToValue(UnitType to, double dpi, double value)
		{
			return (value / dpi) / InchesPerUnit(to);
		}

		/// <summary>
		/// from 単位の値 value を、解像度 dpi のデバイスピクセル数に変換します。
		/// </summary>
		public static double ToValue(double dpi, UnitType from, double value)
		{
			return value * InchesPerUnit(from) * dpi;
		}

		public static SizeD ToSize(UnitType to, UnitType from, SizeD size)
		{
			return new SizeD(ToValue(to, from, size.Width), ToValue(to, from, size.Height));
		}

		/// <summary>
		/// from 単位のサイズを、解像度 dpiX / dpiY のデバイスピクセル数に変換します。
		/// </summary>
		public static SizeD ToSize(double dpiX, double dpiY, UnitType from, SizeD size)
		{
			return new SizeD(size.Width * InchesPerUnit(from) * dpiX, size.Height * InchesPerUnit(from) * dpiY);
		}

		public static RectD ToRect(UnitType to, UnitType from, RectD rect)
		{
			return new RectD(ToValue(to, from, rect.X), ToValue(to, from, rect.Y),
				ToValue(to, from, rect.Width), ToValue(to, from, rect.Height));
		}
	}
}
