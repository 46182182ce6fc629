using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 長さの単位を表します。
	/// 値は用紙情報ファイルなどに数値で保存されるため、変更しないでください。
	/// 既定値（0）はミリメートルです。
	/// </summary>
	[Serializable]
	public enum UnitType
	{
		/// <summary>ミリメートル。</summary>
		Mm = 0,
		/// <summary>インチ。</summary>
		Inch = 1,
		/// <summary>ポイント（1/72 インチ）。</summary>
		Point = 2,
		/// <summary>ピクセル（1/96 インチ）。</summary>
		Pixel = 3,
		/// <summary>ドキュメント単位（描画系の内部単位。ミリメートルと同じ長さ）。</summary>
		Document = 4,
		/// <summary>ドット（1/300 インチ）。</summary>
		Dot = 5,
	}
}
