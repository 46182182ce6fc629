using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// グリッドの表示形式を表します。
	/// </summary>
	[Serializable]
	public enum GridStyles
	{
		/// <summary>線。</summary>
		Lines,
		/// <summary>十字。</summary>
		Crosses,
		/// <summary>点。</summary>
		Points,
	}
}
