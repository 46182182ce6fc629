/*
 * Turns raw image bytes into the forms stored in ImageSourceParam. The format is first named from
 * its leading bytes, and that name decides whether the data may be re-encoded. Raster data is
 * redrawn as a 32-bit ARGB bitmap. From the common image, or from the original if there is none,
 * two PNG renderings are built with the longer side capped at 256 and 1024 pixels. A metafile read
 * from disk follows a separate path and is rendered onto white. GDI+ failures surface as
 * ImageOperationException, as a false result, or as unchanged ref arguments.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using EvvoDex.Template;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像データの形式判定、BMP 変換、サムネイル作成を行います。
	/// </summary>
	public static class ImageSourceOperator
	{
		/// <summary>サムネイル（動作優先表示用）の長辺の最大ピクセル数。</summary>
		private const int ThumbSize = 256;
		/// <summary>印刷用画像（標準表示とプレビュー用）の長辺の最大ピクセル数。</summary>
		private const int PrintSize = 1024;

		/// <summary>現在の表示品質。ユーザー設定の ImageQuality と同じ値を保ちます。</summary>
		public static ThumbnailQuality imageQuality = ThumbnailQuality.Default;

		/// <summary>メモリ不足の警告をまだ表示してよいかどうか。</summary>
		public static bool memErrorMsg = true;

		/// <summary>
		/// 画像データの先頭から形式を判定します。
		/// </summary>
		/// <returns>"BMP"、"JPEG"、"GIF"、"PNG"、"TIFF"、"WMF"、"EMF" のいずれか。判定できなければ空文字列。</returns>
		public static string GetFileType(byte[] data)
		{
			// Every signature test below reads at least four bytes, so null or shorter input is
			// reported as unknown (an empty string) before any index is read.
			if (data == null || data.Length < 4)
			{
				return string.Empty;
			}
			// The tests run in this order and the first match wins. BMP and JPEG need only two
			// matching bytes, while the later formats need four.
			if (data[0] == 0x42 && data[1] == 0x4D)
			{
				return "BMP";
			}
			if (data[0] == 0xFF && data[1] == 0xD8)
			{
				return "JPEG";
			}
			if (data[0] == 0x47 && data[1] == 0x49 && data[2] == 0x46 && data[3] == 0x38)
			{
				return "GIF";
			}
			if (data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47)
			{
				return "PNG";
			}
			if ((data[0] == 0x49 && data[1] == 0x49 && data[2] == 0x2A && data[3] == 0x00)
				|| (data[0] == 0x4D && data[1] == 0x4D && data[2] == 0x00 && data[3] == 0x2A))
			{
				return "TIFF";
			}
			// 配置可能メタファイル（先頭 D7 CD C6 9A）と、ヘッダーのみのメタファイル（種別 1 または 2、ヘッダー長 9 ワード）
			if ((data[0] == 0xD7 && data[1] == 0xCD && data[2] == 0xC6 && data[3] == 0x9A)
				|| ((data[0] == 0x01 || data[0] == 0x02) && data[1] == 0x00 && data[2] == 0x09 && data[3] == 0x00))
			{
				return "WMF";
			}
			// 拡張メタファイル: レコード種別 1、オフセット 40 に " EMF"
			if (data.Length >= 44 && data[0] == 0x01 && data[1] == 0x00 && data[2] == 0x00 && data[3] == 0x00
				&& data[40] == 0x20 && data[41] == 0x45 && data[42] == 0x4D && data[43] == 0x46)
			{
				// This test is reached only when the buffer is at least 44 bytes long. The length
				// check comes before the reads at offset 40, so shorter buffers fall through to
				// unknown.
				return "EMF";
			}
			return string.Empty;
		}

		/// <summary>
		/// 指定形式の画像を BMP に変換できるかどうかを返します。メタファイル（WMF、EMF）と不明な形式は変換しません。
		/// </summary>
		public static bool BmpConvertPossible(string fileType)
		{
			// Only these five raster names give true. Any other string, including the empty
			// unknown result, gives false.
			switch (fileType)
			{
				case "BMP":
				case "JPEG":
				case "GIF":
				case "PNG":
				case "TIFF":
					return true;
			}
			return false;
		}

		/// <summary>
		/// 画像データを BMP 形式に変換します。
		/// </summary>
		/// <exception cref="ImageOperationException">画像として読み込めない場合。</exception>
		public static byte[] BmpConverter(byte[] data)
		{
			// Null or empty input is rejected with a coded exception before any decoding is
			// attempted.
			if (data == null || data.Length == 0)
			{
				throw new ImageOperationException(ImSourceErrorCode.NoData);
			}
			try
			{
				using (MemoryStream input = new MemoryStream(data))
				using (Image image = Image.FromStream(input))
				using (Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb))
				{
					// Copying the source DPI keeps the bitmap at the same physical size when it is
					// later measured in inches.
					bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
					using (Graphics g = Graphics.FromImage(bitmap))
					{
						// Drawing with an explicit width and height keeps a 1:1 pixel size. It
						// also flattens indexed or palette formats into 32-bit ARGB.
						g.DrawImage(image, 0, 0, image.Width, image.Height);
					}
					using (MemoryStream output = new MemoryStream())
					{
						bitmap.Save(output, ImageFormat.Bmp);
						return output.ToArray();
					}
				}
			}
			catch (OutOfMemoryException ex)
			{
				// GDI+ commonly reports undecodable data as OutOfMemoryException, bad arguments as
				// ArgumentException and encoder faults as ExternalException. All three are
				// wrapped, with the original kept as the inner exception.
				throw new ImageOperationException("BMP conversion failed.", ex);
			}
			catch (ArgumentException ex)
			{
				throw new ImageOperationException("BMP conversion failed.", ex);
			}
			catch (System.Runtime.InteropServices.ExternalException ex)
			{
				throw new ImageOperationException("BMP conversion failed.", ex);
			}
		}

		/// <summary>
		/// 共通画像（なければ元画像）から、サムネイル（ThumbImage）と印刷用画像（PrintImage）を作成します。
		/// 作成できた場合は ImageChange を true にします。
		/// </summary>
		/// <returns>作成できた場合は true。元になる画像がないか、画像として読み込めない場合は false。</returns>
		public static bool CreateThumbnail(ref ImageSourceParam info)
		{
			if (info == null)
			{
				return false;
			}
			// AppBaseImage is preferred, and OrgBaseImage is used only when AppBaseImage is null
			// or empty. An empty array counts as missing, just as null does.
			byte[] source = (info.AppBaseImage != null && info.AppBaseImage.Length > 0) ? info.AppBaseImage : info.OrgBaseImage;
			if (source == null || source.Length == 0)
			{
				return false;
			}
			try
			{
				using (MemoryStream input = new MemoryStream(source))
				using (Image image = Image.FromStream(input))
				{
					// Both sizes come from the one decoded image. If the second Shrink fails,
					// ThumbImage has already been replaced even though false is returned.
					info.ThumbImage = Shrink(image, ThumbSize);
					info.PrintImage = Shrink(image, PrintSize);
				}
				// The flag is set only after both images exist, so every failure path leaves
				// ImageChange as it was.
				info.ImageChange = true;
				return true;
			}
			catch (OutOfMemoryException)
			{
				return false;
			}
			catch (ArgumentException)
			{
				return false;
			}
			catch (System.Runtime.InteropServices.ExternalException)
			{
				return false;
			}
		}

		/// <summary>
		/// 長辺が maxSize ピクセル以下になるよう縮小した PNG 画像を返します（小さい画像はそのままの大きさ）。
		/// </summary>
		private static byte[] Shrink(Image image, int maxSize)
		{
			int width = image.Width;
			int height = image.Height;
			// An image is scaled only when a side exceeds the limit, by the limit divided by the
			// longer side, which keeps the aspect ratio. For example, 1000 x 500 with a limit of
			// 256 gives a scale of 0.256 and a result of 256 x 128. Smaller images keep their size
			// but are still re-encoded as PNG.
			if (width > maxSize || height > maxSize)
			{
				double scale = (double)maxSize / Math.Max(width, height);
				// The floor of 1 stops a thin image from rounding to a zero size, which Bitmap
				// rejects. For example, 5000 x 1 at a limit of 256 gives 0.0512, which rounds to 0
				// and is raised to 1.
				width = Math.Max(1, (int)Math.Round(width * scale));
				height = Math.Max(1, (int)Math.Round(height * scale));
			}
			using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					// Bicubic sampling is set before drawing because it affects only the scaled
					// DrawImage that follows.
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.DrawImage(image, 0, 0, width, height);
				}
				using (MemoryStream output = new MemoryStream())
				{
					bitmap.Save(output, ImageFormat.Png);
					return output.ToArray();
				}
			}
		}

		/// <summary>
		/// ファイルとして直接読めなかった WMF を、メタファイルとして開いて BMP に描き直します。
		/// 成功すると bmpdata と bytedata に BMP、info.AppBaseImage にも同じ BMP が入ります。失敗時は何も変えません。
		/// </summary>
		public static void WMFImageOperation(string pathName, ref byte[] bmpdata, ref ImageSourceParam info, ref byte[] bytedata)
		{
			try
			{
				using (Metafile metafile = new Metafile(pathName))
				using (Bitmap bitmap = new Bitmap(metafile.Width, metafile.Height, PixelFormat.Format32bppArgb))
				{
					using (Graphics g = Graphics.FromImage(bitmap))
					{
						// The bitmap is filled white first because a 32-bit ARGB bitmap starts
						// transparent. Areas that the metafile does not paint would otherwise stay
						// transparent.
						g.Clear(System.Drawing.Color.White);
						g.DrawImage(metafile, 0, 0, metafile.Width, metafile.Height);
					}
					using (MemoryStream output = new MemoryStream())
					{
						bitmap.Save(output, ImageFormat.Bmp);
						bmpdata = output.ToArray();
					}
				}
				// bytedata and info.AppBaseImage get the same array reference as bmpdata, so all
				// three share one buffer. They are set only after rendering and saving succeed.
				bytedata = bmpdata;
				info.AppBaseImage = bmpdata;
			}
			catch (Exception ex)
			{
				// Exceptions are traced and swallowed, so a caller can detect failure only by
				// seeing that the ref arguments did not change.
				EvvoDex.Template.Trace.Template.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
			}
		}
	}
}
