namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の表示品質を表します。
	/// </summary>
	[System.Serializable]
	public enum ThumbnailQuality
	{
		/// <summary>標準（印刷用の縮小画像で表示）。</summary>
		Default,
		/// <summary>動作優先（小さなサムネイルで表示）。</summary>
		Low,
		/// <summary>縮小しない（元の画像で表示）。</summary>
		None,
	}
}
