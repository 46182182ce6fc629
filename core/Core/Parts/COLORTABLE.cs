namespace EvvoDex.Core.Parts
{
	/// <summary>
	/// 差し込み色テーブルの組 (ブラシの ColorTableSet の値) です。
	/// </summary>
	public static class COLORTABLE
	{
		/// <summary>第 1 組。</summary>
		public const int SET1 = 0;
	}
}
