namespace EvvoDex.Core.Parts.CFTBarcode
{
	/// <summary>
	/// CFT バーコード部品 (CFTBarcodeBase) のコードの種類です。
	/// 0～8 の一次元コードは FieldBarcodeCft.barCodeIputInfo の添字と、9 以降はプリンタの
	/// バー幅調整 (BarcodePropertyAdjuster) の種類番号と同じ値です。
	/// </summary>
	public enum BarcodeTypes
	{
		/// <summary>JAN-8 (EAN-8)</summary>
		Barcode_EAN8 = 0,
		/// <summary>JAN-13 (EAN-13)</summary>
		Barcode_EAN13 = 1,
		/// <summary>UPC-A</summary>
		UPCA = 2,
		/// <summary>UPC-E</summary>
		UPCE = 3,
		/// <summary>NW-7 (Codabar)</summary>
		NW7 = 4,
		/// <summary>ITF</summary>
		Barcode_Itf = 5,
		/// <summary>Code39</summary>
		Barcode_Code39 = 6,
		/// <summary>Code128</summary>
		Barcode128 = 7,
		/// <summary>GS1-128</summary>
		Barcode_GS1_128 = 8,
		/// <summary>QR コード (この部品では描けないため、常にコードエラー)</summary>
		QR = 9,
		/// <summary>Code39 フルアスキー</summary>
		CODE39_FULL = 14,
		/// <summary>アステカコード (この部品では描けないため、常にコードエラー)</summary>
		AztecCode = 15,
	}
}
