namespace EvvoDex.Core.Parts.Tables
{
	/// <summary>
	/// セルの辺の線の種類です。
	/// </summary>
	public enum FrameType
	{
		/// <summary>線なし。</summary>
		None = 0,
		/// <summary>表の外枠。</summary>
		OuterLine = 1,
		/// <summary>表の内側の罫線。</summary>
		InnerLine = 2,
		/// <summary>個別に指定した線。</summary>
		Manual = 3,
		/// <summary>結合したセルのまとまりの枠。</summary>
		GroupLine = 4,
		/// <summary>選んだ範囲の枠。</summary>
		AreaLine = 5,
	}
}
