/*
 * Static barcode helpers: one passes Code128 text conversion on to BarcodeDataCore, and the other
 * draws a red crossed box over a barcode part whose data cannot be drawn, using the part's own
 * bounds and transform.
 */
using System;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.Barcode;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template.Common
{
	/// <summary>
	/// バーコード部品の共通処理
	/// </summary>
	public static class BarcodeFunctions
	{
		/// <summary>
		/// 入力文字列を Code128 のデータ (Code128Code) にします。全角の英数字・記号・空白は半角にします。
		/// </summary>
		/// <param name="text">入力文字列</param>
		/// <returns>Code128 のデータ</returns>
		public static string TextToCode128Chara(string text)
		{
			return BarcodeDataCore.TextToCode128Chara(text);
		}

		/// <summary>
		/// バーコード部品 (または枠の中のバーコード部品) のデータが描けないとき、
		/// 部品の境界に赤い×の枠を描きます。
		/// </summary>
		/// <param name="drawingObject">描画先</param>
		/// <param name="parts">バーコード部品か、それを内部要素に持つ枠</param>
		/// <param name="unit">描画に使う単位</param>
		/// <returns>エラーの枠を描いたとき true</returns>
		public static bool DrawBarcodeErrorBox(object drawingObject, PartsBase parts, UnitType unit)
		{
			// A frame is judged by the barcode inside it, but the box is drawn with the outer
			// part's bounds, rotation, skew, flip and opacity.
			PartsBase barcode = parts;
			FrameBase frame = parts as FrameBase;
			if (frame != null)
			{
				barcode = frame.InternalParts;
			}

			bool error = false;
			if (barcode is LinearBarcodeBase)
			{
				error = ((LinearBarcodeBase)barcode).IsCodeError;
			}
			else if (barcode is BarcodeAd)
			{
				FieldBarcodeAd field = barcode as FieldBarcodeAd;
				error = !((BarcodeAd)barcode).CanDraw || (field != null && field.IsInputDataError);
			}
			// A part that is neither a LinearBarcodeBase nor a BarcodeAd never counts as an error,
			// so nothing is drawn and false is returned.
			if (!error)
			{
				return false;
			}

			RectD bounds = parts.GetPartsBounds(unit);
			// The matrix is centred on the bounds, so the rectangle and its two diagonals turn
			// with the part; BeginDraw and EndDraw bracket the three drawing calls.
			Matrix matrix = PartsBase.CreateMatrix(bounds.Center, parts.RotationAngle, parts.SkewAngleX, parts.SkewAngleY, parts.FlipType);
			Pen pen = Pens.Red;
			pen.SetPenWidth(UnitType.Mm, 0.1);
			EvvoDex.Core.Common.Drawing g = EvvoDex.Core.Common.Drawing.Instance;
			g.BeginDraw(drawingObject, unit, matrix, parts.Opacity);
			g.DrawRectangle(null, pen, bounds);
			g.DrawLine(pen, RectD.Empty, bounds.TopLeft, bounds.BottomRight);
			g.DrawLine(pen, RectD.Empty, bounds.TopRight, bounds.BottomLeft);
			g.EndDraw();
			return true;
		}
	}
}
