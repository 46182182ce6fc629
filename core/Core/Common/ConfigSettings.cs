/*
 * Holds default values and allowed ranges for fonts, text frames, text shadows, transforms and
 * pens, grouped into nested static classes. They are static readonly fields rather than constants,
 * so other assemblies read the current values at run time. DefaultName is taken from the
 * platform's generic sans-serif family during type initialization rather than being fixed text.
 */
using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 共通オブジェクトの既定値と入力範囲を提供します。
	/// </summary>
	public static class ConfigSettings
	{
		/// <summary>フォントの設定。</summary>
		public static class TextFont
		{
			/// <summary>フォントサイズの既定の単位。</summary>
			public static readonly UnitType DefaultUnit = UnitType.Point;
			/// <summary>フォントサイズの既定値（DefaultUnit 単位）。</summary>
			public static readonly double DefaultSize = 10.5;
			/// <summary>フォントサイズの最小値（DefaultUnit 単位）。</summary>
			public static readonly double MinimumSize = 1.0;
			/// <summary>フォントサイズの最大値（DefaultUnit 単位）。</summary>
			public static readonly double MaximumSize = 999.0;
			/// <summary>既定の書体名（この環境の標準のゴシック体）。</summary>
			public static readonly string DefaultName = System.Drawing.FontFamily.GenericSansSerif.Name;
		}

		/// <summary>文字枠の設定。</summary>
		public static class TextFrame
		{
			/// <summary>文字間隔、行間隔、余白の既定の単位。</summary>
			public static readonly UnitType DefaultSpaceUnit = UnitType.Mm;
			/// <summary>
			/// Line and character spacing may go as low as -100 and as high as 100, in the unit
			/// given by DefaultSpaceUnit.
			/// </summary>
			public static readonly double MinimumLineSpacing = -100.0;
			public static readonly double MaximumLineSpacing = 100.0;
			public static readonly double MinimumCharacterSpacing = -100.0;
			public static readonly double MaximumCharacterSpacing = 100.0;
			/// <summary>
			/// Unlike the spacing bounds, the margin bounds cannot go below 0.
			/// </summary>
			public static readonly double MinimumMergin = 0.0;
			public static readonly double MaximumMergin = 100.0;
		}

		/// <summary>文字の影の設定。</summary>
		public static class TextShadow
		{
			/// <summary>影のずれの最小値（mm）。</summary>
			public static readonly double MinimumOffset = -100.0;
			/// <summary>影のずれの最大値（mm）。</summary>
			public static readonly double MaximumOffset = 100.0;
			/// <summary>影の傾きの最小値（度）。</summary>
			public static readonly double MinimumSkewAngle = -89.0;
			/// <summary>影の傾きの最大値（度）。</summary>
			public static readonly double MaximumSkewAngle = 89.0;
		}

		/// <summary>変形の設定。</summary>
		public static class Transform
		{
			/// <summary>傾きの最小値（度）。</summary>
			public static readonly double MinimumSkewAngle = -89.0;
			/// <summary>傾きの最大値（度）。</summary>
			public static readonly double MaximumSkewAngle = 89.0;
		}

		/// <summary>線の設定。</summary>
		public static class Pen
		{
			/// <summary>線の幅の最小値。</summary>
			public static readonly double MinimumWidth = 0.1;
			/// <summary>線の幅の最大値。</summary>
			public static readonly double MaximumWidth = 100.0;
		}
	}
}
