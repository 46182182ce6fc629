namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 円弧の形です。
	/// </summary>
	public enum ArcShape
	{
		/// <summary>弧。</summary>
		Arc = 0,
		/// <summary>弦 (弧と両端を結ぶ線)。</summary>
		Chord = 1,
		/// <summary>扇形。</summary>
		Pie = 2,
	}

	/// <summary>
	/// 多角形の形です。
	/// </summary>
	public enum PolygonShape
	{
		/// <summary>正多角形。</summary>
		Polygon = 0,
		/// <summary>星形。</summary>
		Star = 1,
	}
}
