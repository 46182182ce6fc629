using System;

using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Library.Barcode.Fx20.Barcode;

namespace EvvoDex.Library.Barcode.Fx20
{
	/// <summary>
	/// バーコード部品 (BarcodeBase) と二次元・GS1 コード部品 (BarcodeAd) の描画を登録します。
	/// </summary>
	public class Drawing
	{
		/// <summary>
		/// 描画処理を登録します。起動時に一度呼びます。登録前の部品は何も描きません。
		/// </summary>
		public static void Register()
		{
			BarcodeBase.Painter = FrmCell.Paint;
			BarcodeAd.Painter = FrmCell.Paint;
		}
	}
}
