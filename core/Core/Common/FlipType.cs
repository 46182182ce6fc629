using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 反転の種類を表します（組み合わせ可能）。
	/// </summary>
	[Serializable]
	[Flags]
	public enum FlipType
	{
		/// <summary>反転なし。</summary>
		None = 0,
		/// <summary>水平反転（左右）。</summary>
		FlipX = 1,
		/// <summary>垂直反転（上下）。</summary>
		FlipY = 2,
	}
}
