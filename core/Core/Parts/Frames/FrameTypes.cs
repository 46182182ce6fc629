namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// 枠の種類です。内部要素 (IFrameInternalParts) の FrameType と同じ値で枠の中身を選びます。
	/// </summary>
	public enum FrameTypes
	{
		/// <summary>
		/// データ枠 (登録した最初の内部要素を使います)。
		/// </summary>
		Data = 0,
		/// <summary>
		/// 文字 (FieldText)。
		/// </summary>
		Text = 1,
		/// <summary>
		/// 画像 (FieldImage)。
		/// </summary>
		Image = 2,
		/// <summary>
		/// バーコード (FieldBarcode)。
		/// </summary>
		Barcode = 3,
		/// <summary>
		/// CFT バーコード (FieldBarcodeCft)。
		/// </summary>
		FieldBarcodeCft = 4,
		/// <summary>
		/// GS1・二次元バーコード (FieldBarcodeAd)。
		/// </summary>
		FieldBarcodeAd = 5,
	}
}
