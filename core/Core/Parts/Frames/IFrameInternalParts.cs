namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// 枠 (FrameBase) の内部要素になるパーツが実装するインターフェースです。
	/// </summary>
	public interface IFrameInternalParts
	{
		/// <summary>
		/// この内部要素が表す枠の種類を取得します。
		/// </summary>
		FrameTypes FrameType { get; }

		/// <summary>
		/// 枠から渡されるデータ (列の値に接頭・接尾文字を付けたもの) を設定します。
		/// </summary>
		string Data { set; }

		/// <summary>
		/// 描画するかどうかを取得します。
		/// </summary>
		bool IsDraw { get; }
	}
}
