using System;

using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Library.Barcode.Fx20.Barcode;

namespace EvvoDex.Library.CFTBarcode.Fx20
{
	/// <summary>
	/// CFT バーコード部品 (CFTBarcodeBase) の描画を登録します。
	/// </summary>
	public class Drawing
	{
		/// <summary>
		/// 描画処理を登録します。起動時に一度呼びます。登録前の部品は何も描きません。
		/// </summary>
		public static void Register()
		{
			CFTBarcodeBase.Painter = FrmCell.Paint;
		}
	}
}
