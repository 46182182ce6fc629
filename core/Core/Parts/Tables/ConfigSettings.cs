namespace EvvoDex.Core.Parts.Tables
{
	/// <summary>
	/// 表の設定範囲と既定値です。
	/// </summary>
	public static class ConfigSettings
	{
		/// <summary>
		/// 表の行数・列数の上限と既定の大きさ (ピクセル) です。
		/// </summary>
		public static class Table
		{
			/// <summary>最大の行数。</summary>
			public const int MaximumRows = 100;
			/// <summary>最大の列数。</summary>
			public const int MaximumColumns = 100;
			/// <summary>既定の幅 (ピクセル)。</summary>
			public const double DefaultWidth = 200;
			/// <summary>既定の高さ (ピクセル)。</summary>
			public const double DefaultHeight = 100;
		}
	}
}
