/*
 * Loads image bytes into GDI+ images, draws them into a rectangle, turns image brushes into
 * positioned texture brushes, and builds resized or adjusted copies of images. GetImage is the
 * common entry point for all three paths; it caches each decoded image against the byte array it
 * came from. ViewRectangle picks the pixel window to use, and CreateOpacityAttributes reads the
 * opacity of the top frame on Frames. DrawImage and ToImageBrush work in the current frame's
 * units, while GetAdjustmentSource renders into its own bitmap. Decoding or drawing failures are
 * traced as warnings and give null or skip the drawing instead of throwing.
 */
namespace EvvoDex.Core.Drawing.Fx20
{
	using System;
	using System.Diagnostics;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using EvvoDex.Core.Common;
	using EvvoDex.Library.Image;

	using Graphics = System.Drawing.Graphics;
	using Bitmap = System.Drawing.Bitmap;
	using RectangleF = System.Drawing.RectangleF;
	using PointF = System.Drawing.PointF;
	using ImageAttributes = EvvoDex.Core.Common.ImageAttributes;
	using GdiImageAttributes = System.Drawing.Imaging.ImageAttributes;

	public partial class Drawing
	{
		#region 画像の読み込み

		/// <summary>
		/// 画像データ（配列そのもの）ごとに、読み込んだ画像を保持します。データが使われなくなると一緒に解放されます。
		/// </summary>
		private static readonly ConditionalWeakTable<byte[], System.Drawing.Image> _images = new ConditionalWeakTable<byte[], System.Drawing.Image>();

		/// <summary>
		/// 画像データを GDI+ の画像として取得します。読めない場合は null です。
		/// </summary>
		private static System.Drawing.Image GetImage(ImageSource source)
		{
			if (source == null || !source.CanUse || source.Data == null)
			{
				return null;
			}
			System.Drawing.Image image;
			// ConditionalWeakTable compares keys by reference, so two arrays with equal bytes are
			// decoded and cached separately. An entry lives only as long as its array is
			// reachable.
			if (_images.TryGetValue(source.Data, out image))
			{
				return image;
			}
			try
			{
				// GDI+ reads from the stream while the image lives, so the stream stays open with it.
				image = System.Drawing.Image.FromStream(new MemoryStream(source.Data, false));
			}
			catch (ArgumentException exception)
			{
				// Unreadable data is not cached, so every later call decodes it again and traces
				// another warning.
				EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
				return null;
			}
			// Cached under the same array instance, so later calls with this source skip decoding.
			_images.Add(source.Data, image);
			return image;
		}

		/// <summary>
		/// 画像の表示範囲（ピクセル）。範囲が設定されていなければ画像全体です。
		/// </summary>
		private static RectangleF ViewRectangle(ImageSource source, System.Drawing.Image image)
		{
			// Both sizes must be positive. For example, ViewWidth 50 with ViewHeight 0 falls back
			// to the whole image.
			if (source.ViewWidth > 0 && source.ViewHeight > 0)
			{
				return new RectangleF(source.ViewX, source.ViewY, source.ViewWidth, source.ViewHeight);
			}
			return new RectangleF(0f, 0f, image.Width, image.Height);
		}

		/// <summary>
		/// 現在の描画の不透明度を掛ける GDI+ の画像属性。不透明なら null。
		/// </summary>
		private GdiImageAttributes CreateOpacityAttributes()
		{
			// Uses the opacity of the top frame, or 1 when no frame is pushed. At 1 or above,
			// callers get null and GDI+ draws the pixels unchanged.
			double opacity = (Frames.Count > 0) ? Frames.Peek().Opacity : 1.0;
			if (opacity >= 1.0)
			{
				return null;
			}
			ColorMatrix matrix = new ColorMatrix();
			// A new ColorMatrix is the identity, and Matrix33 scales alpha. For example, opacity
			// 0.4 turns alpha 255 into about 102.
			matrix.Matrix33 = (float)opacity;
			GdiImageAttributes attributes = new GdiImageAttributes();
			attributes.SetColorMatrix(matrix);
			return attributes;
		}

		#endregion

		#region 画像の描画

		/// <summary>
		/// 画像を矩形に合わせて描画し、属性の線で枠を描きます。
		/// </summary>
		/// <param name="rect">描画する矩形。</param>
		/// <param name="source">画像（表示範囲を含む）。</param>
		/// <param name="attributes">画像の属性（枠の線）。null でもかまいません。</param>
		public override void DrawImage(RectD rect, ImageSource source, ImageAttributes attributes)
		{
			DrawFrame frame = CurrentFrame;
			// The normalized rect is used for both the image and the border, so the border matches
			// the image area.
			rect = Normalize(rect);
			System.Drawing.Image image = GetImage(source);
			// When the image cannot be loaded, the image is skipped but the border below is still
			// drawn.
			if (image != null)
			{
				Graphics g = frame.Graphics;
				RectangleF dest = ToRect(frame.Unit, rect);
				RectangleF view = ViewRectangle(source, image);
				// Saved before Apply and the transforms, so the Restore in finally undoes them
				// even when drawing throws.
				System.Drawing.Drawing2D.GraphicsState state = g.Save();
				GdiImageAttributes gdiAttributes = CreateOpacityAttributes();
				try
				{
					Apply(frame);
					// The view's pixels are mapped onto the rectangle by the transform: libgdiplus draws
					// images given by corner points without the Graphics' transform.
					System.Drawing.Rectangle pixels = new System.Drawing.Rectangle(0, 0, (int)Math.Ceiling(view.Width), (int)Math.Ceiling(view.Height));
					// The view is drawn at its pixel size, and this transform maps it onto dest.
					// For example, a 200×100 view into a 50×25 dest gives a scale of 0.25 on both
					// axes. A fractional view width of 99.5 is ceiled to 100 pixels.
					g.TranslateTransform(dest.X, dest.Y);
					g.ScaleTransform(dest.Width / pixels.Width, dest.Height / pixels.Height);
					// The source window starts at the view's corner and uses the ceiled size.
					// gdiAttributes is null when the frame is opaque.
					g.DrawImage(image, pixels, view.X, view.Y, pixels.Width, pixels.Height, System.Drawing.GraphicsUnit.Pixel, gdiAttributes);
				}
				catch (Exception exception)
				{
					// Any drawing error is only traced, so the border below is still drawn.
					EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
				}
				finally
				{
					g.Restore(state);
					// Disposed only after Restore, once GDI+ no longer needs it for this draw.
					if (gdiAttributes != null)
					{
						gdiAttributes.Dispose();
					}
				}
			}
			// Drawn after the image so the border lies on top; the null argument means the
			// rectangle gets no fill.
			if (attributes != null && attributes.Stroke != null)
			{
				DrawRectangle(null, attributes.Stroke, rect);
			}
		}

		/// <summary>
		/// 画像ブラシを、外接矩形に配置したテクスチャブラシに変換します。
		/// </summary>
		/// <remarks>
		/// 画像の大きさは伸縮方法（なし＝画像の解像度どおり、全体、縦横比を保って内側・外側）で決め、
		/// 並べる数が 2 以上なら外接矩形をその数で割った大きさにします。並べない場合は画像の外側を塗りません。
		/// </remarks>
		private System.Drawing.Brush ToImageBrush(UnitType unit, RectD bounds, ImageBrush brush)
		{
			// A null brush tells the caller there is nothing to paint with.
			System.Drawing.Image image = GetImage(brush.Source);
			if (image == null)
			{
				return null;
			}
			RectangleF r = ToRect(unit, Normalize(bounds));
			RectangleF view = ViewRectangle(brush.Source, image);
			// Output units per inch. For example, this is 25.4 when the output unit is
			// millimetres.
			double outputPerInch = UnitTypeConverter.ToValue(this.OutputUnit, UnitType.Inch, 1.0);
			// A missing or zero resolution falls back to 96 dpi.
			double dpiX = (image.HorizontalResolution > 0f) ? image.HorizontalResolution : UnitTypeConverter.PixelDpi;
			double dpiY = (image.VerticalResolution > 0f) ? image.VerticalResolution : UnitTypeConverter.PixelDpi;
			// Natural size of the view. For example, 300 px at 150 dpi with millimetre output
			// gives 2 inches, which is 50.8.
			double width = view.Width / dpiX * outputPerInch;
			double height = view.Height / dpiY * outputPerInch;
			switch (brush.Stretch)
			{
				// Fill ignores the aspect ratio, and any stretch mode not listed keeps the natural
				// size.
				case ImageStretch.Fill:
					width = r.Width;
					height = r.Height;
					break;
				case ImageStretch.Uniform:
				case ImageStretch.UniformToFill:
					// Skipped for a zero-sized view to avoid dividing by zero.
					if (width > 0 && height > 0)
					{
						double sx = r.Width / width;
						double sy = r.Height / height;
						// For bounds of 100×50 and a natural size of 20×20, sx is 5 and sy is 2.5.
						// Uniform uses 2.5 and gives 50×50; UniformToFill uses 5 and gives
						// 100×100, overflowing the bounds.
						double s = (brush.Stretch == ImageStretch.Uniform) ? Math.Min(sx, sy) : Math.Max(sx, sy);
						width *= s;
						height *= s;
					}
					break;
			}
			WrapMode wrap;
			switch (brush.TileMode)
			{
				case TileMode.Tile: wrap = WrapMode.Tile; break;
				case TileMode.FlipX: wrap = WrapMode.TileFlipX; break;
				case TileMode.FlipY: wrap = WrapMode.TileFlipY; break;
				case TileMode.FlipXY: wrap = WrapMode.TileFlipXY; break;
				// Any other tile mode clamps, so only one copy is painted and the area outside it
				// stays unpainted.
				default: wrap = WrapMode.Clamp; break;
			}
			// Tile counts apply only when tiling, and each axis is handled on its own. For
			// example, TileX 4 across a width of 100 makes each tile 25 wide, replacing the
			// stretched width.
			if (wrap != WrapMode.Clamp)
			{
				if (brush.TileX > 1)
				{
					width = r.Width / brush.TileX;
				}
				if (brush.TileY > 1)
				{
					height = r.Height / brush.TileY;
				}
			}
			// A zero or negative size, such as from empty bounds, gives no brush.
			if (width <= 0 || height <= 0)
			{
				return null;
			}
			double x, y;
			// Centre is the default. For example, with r.Left 10, r.Width 100 and width 40, x is
			// 40.
			switch (brush.AlignmentX)
			{
				case ImageAlignmentX.Left: x = r.Left; break;
				case ImageAlignmentX.Right: x = r.Right - width; break;
				default: x = r.Left + (r.Width - width) / 2.0; break;
			}
			switch (brush.AlignmentY)
			{
				case ImageAlignmentY.Top: y = r.Top; break;
				case ImageAlignmentY.Bottom: y = r.Bottom - height; break;
				default: y = r.Top + (r.Height - height) / 2.0; break;
			}
			System.Drawing.TextureBrush texture;
			// The TextureBrush constructor here takes attributes, so an empty set is used when the
			// frame is opaque. The set is disposed once the brush is built.
			using (GdiImageAttributes attributes = CreateOpacityAttributes() ?? new GdiImageAttributes())
			{
				texture = new System.Drawing.TextureBrush(image, view, attributes);
			}
			texture.WrapMode = wrap;
			// Scales the view-sized texture to width × height and moves its origin to (x, y). For
			// example, a 200 px view with width 50 scales by 0.25.
			texture.Transform = new System.Drawing.Drawing2D.Matrix(
				(float)(width / view.Width), 0f, 0f, (float)(height / view.Height), (float)x, (float)y);
			return texture;
		}

		#endregion

		#region 画像調整

		/// <summary>
		/// 画像調整（透明色、明るさ・コントラスト・ガンマ、ぼかし、単色化、モザイク、2 値化）を適用した画像を取得します。
		/// </summary>
		/// <param name="source">元の画像。</param>
		/// <param name="adjustment">画像調整。null なら調整しません。</param>
		/// <param name="size">長辺の最大ピクセル数。0 以下なら元の大きさのままです。</param>
		/// <returns>調整した画像。調整も縮小も要らない場合や、画像が使えない場合は null。</returns>
		public override ImageSource GetAdjustmentSource(ImageSource source, ImageAdjustment adjustment, int size)
		{
			System.Drawing.Image image = GetImage(source);
			if (image == null)
			{
				return null;
			}
			// True only when some setting differs from its neutral value: brightness 0, contrast
			// 0, gamma 1, all flags off and both types None.
			bool adjust = (adjustment != null) &&
				(adjustment.IsTransparent || adjustment.Brightness != 0 || adjustment.Contrast != 0 || adjustment.GammaCorrection != 1.0 ||
				 adjustment.IsBlur || adjustment.MonotoneType != MonotoneTypes.None || adjustment.IsMosaic ||
				 adjustment.Monochrome != MonochromeTypes.None);
			int width = image.Width;
			int height = image.Height;
			// For example, 4000×3000 with size 1000 gives a ratio of 0.25 and a result of
			// 1000×750. The Max(1) keeps a thin side alive: 5000×2 would round to 0 and becomes 1.
			if (size > 0 && Math.Max(width, height) > size)
			{
				double ratio = (double)size / Math.Max(width, height);
				width = Math.Max(1, (int)Math.Round(width * ratio));
				height = Math.Max(1, (int)Math.Round(height * ratio));
			}
			else if (!adjust)
			{
				// With neither a resize nor an adjustment, null tells the caller to keep the
				// original.
				return null;
			}
			try
			{
				using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
				{
					// Resolution scales with the pixel count, so the physical size stays the same.
					// For example, a 300 dpi image shrunk to a quarter becomes 75 dpi.
					bitmap.SetResolution(image.HorizontalResolution * width / image.Width, image.VerticalResolution * height / image.Height);
					using (Graphics g = Graphics.FromImage(bitmap))
					{
						g.InterpolationMode = InterpolationMode.HighQualityBicubic;
						// The whole image is drawn, not just its view; the view window is rescaled
						// further below.
						g.DrawImage(image, new System.Drawing.Rectangle(0, 0, width, height), 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel);
					}
					if (adjust)
					{
						// Stride can include row padding, so the buffer is stride × height bytes
						// of 32-bit ARGB.
						BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
						try
						{
							int stride = data.Stride;
							byte[] bytes = new byte[stride * height];
							// The pixels are worked on in a managed copy, written back afterwards,
							// and UnlockBits runs even if a step throws.
							Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
							// Same order as the program's sized adjustment: transparency, colour, blur,
							// monotone, mosaic, monochrome.
							if (adjustment.IsTransparent)
							{
								ColorConverter.Transparent(width, height, stride, bytes, adjustment.TransparentColors);
							}
							if (adjustment.Brightness != 0 || adjustment.Contrast != 0 || adjustment.GammaCorrection != 1.0)
							{
								ColorConverter.ColorConvert(width, height, stride, bytes, adjustment.Brightness, adjustment.Contrast, adjustment.GammaCorrection);
							}
							if (adjustment.IsBlur)
							{
								ColorConverter.BlurGauss(width, height, stride, bytes, adjustment.BlurValue);
							}
							if (adjustment.MonotoneType != MonotoneTypes.None)
							{
								// MonotoneColor is used for custom tones, while Monochrome and
								// Sepia replace it with their fixed colours.
								Color color = adjustment.MonotoneColor;
								if (adjustment.MonotoneType == MonotoneTypes.Monochrome)
								{
									color = ImageAdjustment.MonochromeColor;
								}
								else if (adjustment.MonotoneType == MonotoneTypes.Sepia)
								{
									color = ImageAdjustment.SepiaColor;
								}
								ColorConverter.Monotone(width, height, stride, bytes, color);
							}
							if (adjustment.IsMosaic)
							{
								ColorConverter.Mosaic(width, height, stride, bytes, adjustment.MosaicValue);
							}
							if (adjustment.Monochrome != MonochromeTypes.None)
							{
								ColorConverter.Monochrome(width, height, stride, bytes, adjustment.Monochrome, adjustment.ThresholdValue);
							}
							Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
						}
						finally
						{
							bitmap.UnlockBits(data);
						}
					}
					using (MemoryStream stream = new MemoryStream())
					{
						// The bitmap is encoded as PNG and reloaded through Load, so the result
						// owns its own data; a failed load gives null.
						bitmap.Save(stream, ImageFormat.Png);
						stream.Position = 0;
						ImageSource result = new ImageSource();
						if (!result.Load(stream))
						{
							return null;
						}
						// Of the source's settings, only FixedAspect and the view window are
						// carried over.
						result.FixedAspect = source.FixedAspect;
						// The view window is rescaled with the image.
						double x = (double)width / image.Width;
						double y = (double)height / image.Height;
						if (source.ViewWidth > 0 && source.ViewHeight > 0)
						{
							result.ViewX = (int)Math.Round(source.ViewX * x, MidpointRounding.AwayFromZero);
							result.ViewY = (int)Math.Round(source.ViewY * y, MidpointRounding.AwayFromZero);
							result.ViewWidth = Math.Max(1, (int)Math.Round(source.ViewWidth * x, MidpointRounding.AwayFromZero));
							result.ViewHeight = Math.Max(1, (int)Math.Round(source.ViewHeight * y, MidpointRounding.AwayFromZero));
						}
						return result;
					}
				}
			}
			catch (Exception exception)
			{
				// Any failure while building the copy gives null instead of throwing.
				EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
				return null;
			}
		}

		#endregion
	}
}
