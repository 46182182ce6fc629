/*
 * Declares the abstract drawing engine and static helpers that convert values between any unit and
 * the engine's output unit. The helpers all read the engine stored in Instance, so one must be
 * registered before any conversion runs. Unit-to-unit conversions go through UnitTypeConverter.
 * Device-pixel conversions multiply or divide by a per-axis factor taken from the resolution.
 */
using System;
using System.Collections;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// パーツ、用紙、ハンドルなどの描画を行う描画エンジンの基本クラスです。
	/// </summary>
	/// <remarks>
	/// 描画は BeginDraw と EndDraw の間で行います。座標は BeginDraw に渡した単位で指定し、
	/// 描画マトリックス（回転・傾斜・反転）を適用したのち出力単位（OutputUnit）に写されます。
	/// 描画先の Graphics のワールド座標は出力単位として扱います（画面では PageView がズームと
	/// スクロールの変換を設定します）。
	/// </remarks>
	public abstract class Drawing
	{
		#region static

		/// <summary>
		/// One shared engine; replacing it changes the output unit that every later static
		/// conversion uses.
		/// </summary>
		private static Drawing _instance;

		/// <summary>
		/// 現在登録されている描画エンジンを取得または設定します。
		/// </summary>
		public static Drawing Instance
		{
			get { return _instance; }
			set { _instance = value; }
		}

		/// <summary>
		/// 指定した単位の値を出力単位の値に変換します。
		/// </summary>
		public static double ToOutputUnit(UnitType from, double value)
		{
			// UnitTypeConverter.ToValue takes the target unit first and the source unit second, as
			// this call and ToSpecifiedUnit show.
			return UnitTypeConverter.ToValue(Instance.OutputUnit, from, value);
		}

		public static PointD ToOutputUnit(UnitType from, PointD point)
		{
			// Each coordinate is converted on its own with the same units, so the point and size
			// overloads are the scalar conversion applied per component.
			return new PointD(ToOutputUnit(from, point.X), ToOutputUnit(from, point.Y));
		}

		public static SizeD ToOutputUnit(UnitType from, SizeD size)
		{
			return new SizeD(ToOutputUnit(from, size.Width), ToOutputUnit(from, size.Height));
		}

		public static RectD ToOutputUnit(UnitType from, RectD rect)
		{
			return UnitTypeConverter.ToRect(Instance.OutputUnit, from, rect);
		}

		/// <summary>
		/// 出力単位の値を指定した単位の値に変換します。
		/// </summary>
		public static double ToSpecifiedUnit(UnitType to, double value)
		{
			// The same call with the units swapped, which makes it the inverse of ToOutputUnit for
			// the same unit.
			return UnitTypeConverter.ToValue(to, Instance.OutputUnit, value);
		}

		public static PointD ToSpecifiedUnit(UnitType to, PointD point)
		{
			return new PointD(ToSpecifiedUnit(to, point.X), ToSpecifiedUnit(to, point.Y));
		}

		public static SizeD ToSpecifiedUnit(UnitType to, SizeD size)
		{
			return new SizeD(ToSpecifiedUnit(to, size.Width), ToSpecifiedUnit(to, size.Height));
		}

		public static RectD ToSpecifiedUnit(UnitType to, RectD rect)
		{
			return UnitTypeConverter.ToRect(to, Instance.OutputUnit, rect);
		}

		/// <summary>
		/// 解像度 dpi のデバイスピクセル 1 つあたりの出力単位の値。
		/// </summary>
		/// <remarks>
		/// ToOutputUnit はこの値を掛け、ToSpecifiedUnit は同じ値で割るため、互いに逆変換になります
		/// （出力単位がピクセルで dpi が基準解像度の場合は 1 になり、値は変わりません）。
		/// </remarks>
		private static double OutputPerDevicePixel(double dpi)
		{
			return UnitTypeConverter.ToValue(Instance.OutputUnit, dpi, 1.0);
		}

		/// <summary>
		/// 解像度 dpiX / dpiY のデバイスピクセルの値を出力単位の値に変換します。
		/// </summary>
		public static PointD ToOutputUnit(double dpiX, double dpiY, PointD point)
		{
			// The factor is computed per axis, so differing horizontal and vertical resolutions
			// scale each axis independently.
			return new PointD(point.X * OutputPerDevicePixel(dpiX), point.Y * OutputPerDevicePixel(dpiY));
		}

		public static SizeD ToOutputUnit(double dpiX, double dpiY, SizeD size)
		{
			return new SizeD(size.Width * OutputPerDevicePixel(dpiX), size.Height * OutputPerDevicePixel(dpiY));
		}

		public static RectD ToOutputUnit(double dpiX, double dpiY, RectD rect)
		{
			// Each factor is computed once and applied to both position and size.
			double fx = OutputPerDevicePixel(dpiX);
			double fy = OutputPerDevicePixel(dpiY);
			return new RectD(rect.X * fx, rect.Y * fy, rect.Width * fx, rect.Height * fy);
		}

		/// <summary>
		/// 出力単位の値を解像度 dpiX / dpiY のデバイスピクセルの値に変換します（ToOutputUnit の逆変換）。
		/// </summary>
		public static PointD ToSpecifiedUnit(double dpiX, double dpiY, PointD point)
		{
			// Divides by the same factors the matching ToOutputUnit multiplies by, so a round trip
			// returns the starting value up to rounding.
			return new PointD(point.X / OutputPerDevicePixel(dpiX), point.Y / OutputPerDevicePixel(dpiY));
		}

		public static SizeD ToSpecifiedUnit(double dpiX, double dpiY, SizeD size)
		{
			return new SizeD(size.Width / OutputPerDevicePixel(dpiX), size.Height / OutputPerDevicePixel(dpiY));
		}

		public static RectD ToSpecifiedUnit(double dpiX, double dpiY, RectD rect)
		{
			double fx = OutputPerDevicePixel(dpiX);
			double fy = OutputPerDevicePixel(dpiY);
			return new RectD(rect.X / fx, rect.Y / fy, rect.Width / fx, rect.Height / fy);
		}

		#endregion

		/// <summary>
		/// Fixed at construction; every conversion and the engine's world coordinates depend on it,
		/// so it cannot change during the engine's life.
		/// </summary>
		private readonly UnitType _outputUnit;

		/// <summary>
		/// 出力単位を指定して描画エンジンを作成します。
		/// </summary>
		protected Drawing(UnitType outputUnit)
		{
			_outputUnit = outputUnit;
		}

		/// <summary>
		/// 出力単位（描画先のワールド座標の単位）を取得します。
		/// </summary>
		public UnitType OutputUnit
		{
			get { return _outputUnit; }
		}

		/// <summary>
		/// 現在の描画（BeginDraw で指定した）座標の単位を取得します。描画中でなければ出力単位です。
		/// </summary>
		public abstract UnitType RenderUnit { get; }

		/// <summary>
		/// 現在の描画先を取得します。描画中は描画単位と描画マトリックスの変換が設定されています。
		/// </summary>
		public abstract System.Drawing.Graphics Graphics { get; }

		/// <summary>
		/// 描画先が印刷（印刷プレビューを含む）であるかどうかを取得します。
		/// </summary>
		public abstract bool IsPrinting { get; }

		/// <summary>
		/// 描画先の水平解像度を取得します。
		/// </summary>
		public abstract double DpiX { get; }

		/// <summary>
		/// 描画先の垂直解像度を取得します。
		/// </summary>
		public abstract double DpiY { get; }

		/// <summary>
		/// 描画を開始します。
		/// </summary>
		/// <param name="drawingObject">描画先（System.Drawing.Graphics）。</param>
		/// <param name="unit">座標の単位。</param>
		public abstract void BeginDraw(object drawingObject, UnitType unit);

		/// <summary>
		/// 描画マトリックスと不透明度を指定して描画を開始します。
		/// </summary>
		/// <param name="drawingObject">描画先（System.Drawing.Graphics）。</param>
		/// <param name="unit">座標の単位。</param>
		/// <param name="renderMatrix">座標に適用する変換（座標の単位で表したもの）。</param>
		/// <param name="opacityPercent">不透明度（100 で不透明）。</param>
		public abstract void BeginDraw(object drawingObject, UnitType unit, Matrix renderMatrix, double opacityPercent);

		/// <summary>
		/// 描画を終了し、描画先を BeginDraw 前の状態に戻します。
		/// </summary>
		public abstract void EndDraw();

		public abstract void DrawRectangle(Brush fill, Pen stroke, RectD rect);

		public abstract void DrawRoundRectangle(Brush fill, Pen stroke, RectD rect, double radiusX, double radiusY);

		public abstract void DrawEllipse(Brush fill, Pen stroke, RectD rect);

		public abstract void DrawArc(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise);

		public abstract void DrawChord(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise);

		public abstract void DrawPie(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise);

		/// <summary>
		/// Unlike the other shape methods, this one takes no fill brush, only the outline pen, the
		/// bounding rectangle and the two end points.
		/// </summary>
		public abstract void DrawLine(Pen stroke, RectD rect, PointD startPoint, PointD endPoint);

		public abstract void DrawLines(Brush fill, Pen stroke, RectD rect, PointCollection points);

		public abstract void DrawBeziers(Brush fill, Pen stroke, RectD rect, PointCollection points);

		public abstract void DrawImage(RectD rect, ImageSource source, ImageAttributes attributes);

		public abstract void DrawText(RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow);

		/// <summary>
		/// テキストを 1 行として配置した場合の大きさを、指定した単位で取得します。
		/// </summary>
		public abstract SizeD GetTextSize(string text, UnitType unit, TextFont font, TextDirection direction);

		/// <summary>
		/// 使用できるフォント名の一覧を取得します。
		/// </summary>
		public abstract string[] GetFontNames();

		/// <summary>
		/// 単位に対応する GDI+ の単位を取得します。
		/// </summary>
		public abstract System.Drawing.GraphicsUnit ToGraphicsUnit(UnitType unit);

		/// <summary>
		/// 画像調整を適用した画像を取得します。
		/// </summary>
		/// <param name="source">元の画像。</param>
		/// <param name="adjustment">画像調整。</param>
		/// <param name="size">長辺の最大ピクセル数（0 で元の大きさ）。</param>
		/// <returns>調整した画像。調整も縮小も不要な場合や画像が使えない場合は null。</returns>
		public abstract ImageSource GetAdjustmentSource(ImageSource source, ImageAdjustment adjustment, int size);
	}
}
