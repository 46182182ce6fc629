namespace EvvoDex.Core.Parts
{
	/// <summary>
	/// 差し込み色テーブルの組 (ブラシの ColorTableSet の値) です。
	/// </summary>
	public static class COLORTABLE
	{
		/// <summary>第 1 組。</summary>
		public const int SET1 = 0;
		/// <summary>第 2 組。</summary>
		public const int SET2 = 1;
		/// <summary>第 3 組。</summary>
		public const int SET3 = 2;
		/// <summary>第 4 組。</summary>
		public const int SET4 = 3;
		/// <summary>第 5 組。</summary>
		public const int SET5 = 4;
	}
}
