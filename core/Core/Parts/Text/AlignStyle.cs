namespace EvvoDex.Core.Parts.Text
{
	/// <summary>
	/// 文字配置 (TypeAlign) の曲線の形です。
	/// </summary>
	public enum AlignStyle
	{
		/// <summary>上に膨らむ弧 (山形)。</summary>
		UpperArcWithBaseline = 0,
		/// <summary>下に膨らむ弧 (谷形)。</summary>
		LowerArcWithBaseline = 1,
		/// <summary>円の上側 (12 時を中心) に沿う。</summary>
		UpperCircle = 2,
		/// <summary>円の下側 (6 時を中心) に沿う。</summary>
		LowerCircle = 3,
		/// <summary>左端が立ち上がる基線。</summary>
		BaselineWithLeftEnd = 4,
		/// <summary>右端が立ち上がる基線。</summary>
		RightEndWithBaseline = 5,
		/// <summary>左側が曲線で右へ基線が続く。</summary>
		LeftCurveWithBaseline = 6,
		/// <summary>左から基線が続き右側が曲線。</summary>
		RightCurveWithBaseline = 7,
		/// <summary>円の右側 (3 時を中心) に沿う。</summary>
		RightEndCircle = 8,
		/// <summary>円の左側 (9 時を中心) に沿う。</summary>
		LeftEndCircle = 9,
		/// <summary>左下がりの S 字曲線。</summary>
		CurveLef = 10,
		/// <summary>右下がりの S 字曲線。</summary>
		CurveRit = 11,
	}

	/// <summary>
	/// 文字配置の文字の向きです。
	/// </summary>
	public enum TypeAlignCharacterDirection
	{
		/// <summary>曲線の向きに合わせて文字を回す。</summary>
		Normal = 0,
		/// <summary>文字を常に正立させる。</summary>
		Upright = 1,
	}
}
