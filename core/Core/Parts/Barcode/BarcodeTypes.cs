namespace EvvoDex.Core.Parts.Barcode
{
	/// <summary>
	/// バーコード部品 (BarcodeBase) のコードの種類です。
	/// 名前はプロパティパネルのコンボボックスの文字列 (Enum.Parse / ToString) と一致させます。
	/// </summary>
	public enum BarcodeTypes
	{
		/// <summary>JAN-8 (EAN-8)</summary>
		Jan8 = 0,
		/// <summary>JAN-13 (EAN-13)</summary>
		Jan13 = 1,
		/// <summary>UPC-A</summary>
		UpcA = 2,
		/// <summary>UPC-E</summary>
		UpcE = 3,
		/// <summary>NW-7 (Codabar)</summary>
		Nw7 = 4,
		/// <summary>ITF</summary>
		Itf = 5,
		/// <summary>Code39</summary>
		Code39 = 6,
		/// <summary>Code128</summary>
		Code128 = 7,
		/// <summary>GS1-128 (UCC/EAN-128)</summary>
		EAN128 = 8,
	}
}
