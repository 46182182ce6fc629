/*
 * Paints a placed barcode symbol through the shared drawing engine: an optional background over
 * the whole symbol size, each bar rectangle shifted by the origin, then the readable text centred
 * in its bounds. It is assigned as the Painter of the barcode, two-dimensional and CFT barcode
 * parts at startup, and every draw call sits between BeginDraw and EndDraw.
 */
using System;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;

namespace EvvoDex.Library.Barcode.Fx20.Barcode
{
	/// <summary>
	/// 配置したバーコードのシンボル (BarcodeDataCore) のセル・バーと読み取り文字を、
	/// 描画エンジン (EvvoDex.Core.Common.Drawing.Instance) で描きます。
	/// </summary>
	public static class FrmCell
	{
		/// <summary>
		/// シンボルを描きます (BarcodeDataCore.Painter の実装)。
		/// </summary>
		/// <param name="drawingObject">描画先 (System.Drawing.Graphics)</param>
		/// <param name="part">部品 (単位と変形を使います)</param>
		/// <param name="symbol">配置したシンボル</param>
		/// <param name="origin">シンボル左上の位置 (部品の単位)</param>
		/// <param name="bars">バーの色</param>
		/// <param name="back">背景の色 (null で塗らない)</param>
		/// <param name="font">読み取り文字のフォント</param>
		internal static void Paint(object drawingObject, PartsBase part, BarcodeDataCore symbol, PointD origin, Brush bars, Brush back, TextFont font)
		{
			EvvoDex.Core.Common.Drawing g = EvvoDex.Core.Common.Drawing.Instance;
			g.BeginDraw(drawingObject, part.Unit, part.RenderMatrix, part.Opacity);
			try
			{
				if (back != null)
				{
					g.DrawRectangle(back, Pens.Transparent, new RectD(origin, symbol.Size));
				}
				foreach (RectD bar in symbol.Bars)
				{
					// Bar coordinates are relative to the symbol's top-left corner, so a bar at
					// (3, 0) with origin (10, 5) is drawn at (13, 5).
					g.DrawRectangle(bars, Pens.Transparent, new RectD(origin.X + bar.X, origin.Y + bar.Y, bar.Width, bar.Height));
				}
				if (symbol.HasText)
				{
					RectD rect = symbol.TextBounds;
					// The text bounds are symbol-relative too and get the same shift.
					rect.Offset(origin.X, origin.Y);
					TextFrame frame = new TextFrame();
					frame.Fill = Brushes.Transparent;
					frame.Stroke = Pens.Transparent;
					frame.TextAlignment = TextAlignment.Center;
					frame.LineAlignment = LineAlignment.Center;
					frame.Wrapping = TextWrapping.None;
					g.DrawText(rect, symbol.Text, frame, font, null);
				}
			}
			finally
			{
				g.EndDraw();
			}
		}
	}
}
