namespace EvvoDex.Core.Parts
{
	/// <summary>
	/// パーツの設定範囲と既定値です。
	/// </summary>
	public static class ConfigSettings
	{
		/// <summary>
		/// 図形の設定範囲と既定値です。
		/// </summary>
		public static class Figures
		{
			/// <summary>
			/// 矩形の角の半径の範囲 (幅・高さの半分に対する %) です。
			/// </summary>
			public static class Rectangle
			{
				/// <summary>最小の半径。</summary>
				public const double MinimumRadius = 0;
				/// <summary>最大の半径。</summary>
				public const double MaximumRadius = 100;
			}

			/// <summary>
			/// 多角形の頂点数と星形の比率 (%) の範囲です。
			/// </summary>
			public static class Polygon
			{
				/// <summary>最小の頂点数。</summary>
				public const int MinimumCorner = 3;
				/// <summary>最大の頂点数。</summary>
				public const int MaximumCorner = 100;
				/// <summary>最小の比率。</summary>
				public const double MinimumRatio = 1;
				/// <summary>最大の比率。</summary>
				public const double MaximumRatio = 100;
				/// <summary>既定の頂点数。</summary>
				public const int DefaultCorner = 5;
				/// <summary>既定の比率。</summary>
				public const double DefaultRatio = 50;
			}

			/// <summary>
			/// 折れ線の既定値です。
			/// </summary>
			public static class PolyLine
			{
				/// <summary>既定で閉じるかどうか。</summary>
				public const bool DefaultClosed = false;
			}

			/// <summary>
			/// ベジエ曲線の既定値です。
			/// </summary>
			public static class PolyBezier
			{
				/// <summary>既定で閉じるかどうか。</summary>
				public const bool DefaultClosed = false;
			}
		}
	}
}
