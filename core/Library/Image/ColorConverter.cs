/*
 * Applies in-place filters to 32-bit pixel buffers in B, G, R, A byte order. Each method walks
 * rows by stride and pixels in 4-byte steps. Transparent changes only alpha. ColorConvert,
 * Monotone and Monochrome change only the colour bytes and leave alpha as it is. BlurGauss and
 * Mosaic average all four bytes. Clamp rounds every computed channel into 0–255.
 */
using System;
using EvvoDex.Core.Common;

namespace EvvoDex.Library.Image
{
	/// <summary>
	/// 32 ビット ARGB（バイト順 B, G, R, A）の画素配列に対する画像調整フィルタです。
	/// </summary>
	/// <remarks>
	/// どのメソッドも、幅 width、高さ height、1 行のバイト数 stride の画素配列 data をその場で書き換えます。
	/// </remarks>
	public static class ColorConverter
	{
		/// <summary>
		/// Saturates at both ends and otherwise rounds half up, so 127.5 becomes 128.
		/// </summary>
		private static byte Clamp(double value)
		{
			if (value <= 0.0)
			{
				return 0;
			}
			if (value >= 255.0)
			{
				return 255;
			}
			return (byte)(value + 0.5);
		}

		/// <summary>
		/// 指定色（範囲 0～100 で近い色を含む）の画素を透明にします。
		/// </summary>
		public static void Transparent(int width, int height, int stride, byte[] data, TransparentColor[] colors)
		{
			if (colors == null || colors.Length == 0)
			{
				return;
			}
			for (int y = 0; y < height; y++)
			{
				int pos = y * stride;
				for (int x = 0; x < width; x++, pos += 4)
				{
					foreach (TransparentColor color in colors)
					{
						// Range 0 matches the colour exactly, 100 matches every colour.
						int tolerance = (int)Math.Round(Math.Max(0, Math.Min(100, color.Range)) * 255 / 100.0);
						// Every channel must lie within the tolerance on its own; Range 50 gives a
						// tolerance of 128. The first matching colour clears alpha, and the loop
						// stops so no other colour is checked.
						if (Math.Abs(data[pos + 2] - color.Color.R) <= tolerance &&
							Math.Abs(data[pos + 1] - color.Color.G) <= tolerance &&
							Math.Abs(data[pos] - color.Color.B) <= tolerance)
						{
							data[pos + 3] = 0;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// 明るさ（-255～255）、コントラスト（-100～100）、ガンマ補正（1.0 で変更なし）を適用します。
		/// </summary>
		public static void ColorConvert(int width, int height, int stride, byte[] data, int brightness, int contrast, double gamma)
		{
			byte[] table = new byte[256];
			// Contrast is clamped to ±100, giving a factor from 0 (everything grey at 128) up to
			// 2.
			double contrastFactor = (100.0 + Math.Max(-100, Math.Min(100, contrast))) / 100.0;
			// A gamma of zero or below falls back to exponent 1, which leaves values unchanged.
			double exponent = (gamma > 0.0) ? 1.0 / gamma : 1.0;
			for (int i = 0; i < 256; i++)
			{
				// Example: i = 100, brightness 20, contrast 50 → 120, then (120 - 128) × 1.5 + 128
				// = 116, which gamma 1 keeps.
				double v = i + brightness;
				v = (v - 128.0) * contrastFactor + 128.0;
				v = Math.Max(0.0, Math.Min(255.0, v));
				v = 255.0 * Math.Pow(v / 255.0, exponent);
				table[i] = Clamp(v);
			}
			for (int y = 0; y < height; y++)
			{
				int pos = y * stride;
				for (int x = 0; x < width; x++, pos += 4)
				{
					// All 256 results are precomputed, so each pixel needs only three lookups;
					// alpha is left out.
					data[pos] = table[data[pos]];
					data[pos + 1] = table[data[pos + 1]];
					data[pos + 2] = table[data[pos + 2]];
				}
			}
		}

		/// <summary>
		/// ガウスぼかしをかけます（value はぼかしの半径、ピクセル）。
		/// </summary>
		public static void BlurGauss(int width, int height, int stride, byte[] data, int value)
		{
			if (value <= 0 || width <= 0 || height <= 0)
			{
				return;
			}
			int radius = value;
			// Sigma is half the radius, at least 0.5. For radius 2 the weights exp(-i²/2) are
			// about 0.135, 0.607, 1, 0.607, 0.135, each divided by their sum (about 2.49) so that
			// brightness is kept.
			double sigma = Math.Max(0.5, radius / 2.0);
			double[] kernel = new double[radius * 2 + 1];
			double sum = 0.0;
			for (int i = -radius; i <= radius; i++)
			{
				kernel[i + radius] = Math.Exp(-(i * i) / (2.0 * sigma * sigma));
				sum += kernel[i + radius];
			}
			for (int i = 0; i < kernel.Length; i++)
			{
				kernel[i] /= sum;
			}
			// The separate buffer keeps the horizontal pass from reading values it has already
			// blurred.
			byte[] temp = new byte[data.Length];
			// Horizontal pass into temp, then vertical pass back into data; edges repeat the border pixel.
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					for (int c = 0; c < 4; c++)
					{
						double v = 0.0;
						for (int k = -radius; k <= radius; k++)
						{
							int xx = Math.Max(0, Math.Min(width - 1, x + k));
							v += data[y * stride + xx * 4 + c] * kernel[k + radius];
						}
						temp[y * stride + x * 4 + c] = Clamp(v);
					}
				}
			}
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					for (int c = 0; c < 4; c++)
					{
						double v = 0.0;
						for (int k = -radius; k <= radius; k++)
						{
							int yy = Math.Max(0, Math.Min(height - 1, y + k));
							v += temp[yy * stride + x * 4 + c] * kernel[k + radius];
						}
						data[y * stride + x * 4 + c] = Clamp(v);
					}
				}
			}
		}

		/// <summary>
		/// 指定色の単色画像にします。黒から指定色（中間の明るさ）を経て白までの濃淡で表します。
		/// </summary>
		public static void Monotone(int width, int height, int stride, byte[] data, Color color)
		{
			for (int y = 0; y < height; y++)
			{
				int pos = y * stride;
				for (int x = 0; x < width; x++, pos += 4)
				{
					// Rec. 601 weights give a luminance scaled to 0–1.
					double luminance = (0.299 * data[pos + 2] + 0.587 * data[pos + 1] + 0.114 * data[pos]) / 255.0;
					data[pos] = Tone(color.B, luminance);
					data[pos + 1] = Tone(color.G, luminance);
					data[pos + 2] = Tone(color.R, luminance);
				}
			}
		}

		private static byte Tone(byte middle, double luminance)
		{
			if (luminance < 0.5)
			{
				return Clamp(middle * luminance * 2.0);
			}
			// Dark half runs from black to the middle colour, light half from it to white. With
			// middle 200, luminance 0.25 gives 100 and 0.75 gives 227.5, which rounds to 228.
			return Clamp(middle + (255.0 - middle) * (luminance - 0.5) * 2.0);
		}

		/// <summary>
		/// 一辺 value ピクセルの升目ごとに平均色で塗るモザイクをかけます。
		/// </summary>
		public static void Mosaic(int width, int height, int stride, byte[] data, int value)
		{
			if (value <= 1)
			{
				return;
			}
			for (int top = 0; top < height; top += value)
			{
				for (int left = 0; left < width; left += value)
				{
					int bottom = Math.Min(height, top + value);
					int right = Math.Min(width, left + value);
					// Block totals are kept in long; count is smaller for the cut-off blocks at
					// the right and bottom edges.
					long[] total = new long[4];
					int count = 0;
					for (int y = top; y < bottom; y++)
					{
						for (int x = left; x < right; x++)
						{
							int pos = y * stride + x * 4;
							for (int c = 0; c < 4; c++)
							{
								total[c] += data[pos + c];
							}
							count++;
						}
					}
					for (int y = top; y < bottom; y++)
					{
						for (int x = left; x < right; x++)
						{
							int pos = y * stride + x * 4;
							for (int c = 0; c < 4; c++)
							{
								// Integer division truncates the average: totals of 10 over 4
								// pixels give 2.
								data[pos + c] = (byte)(total[c] / count);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// しきい値（0～255）で白と黒の 2 値にします。
		/// </summary>
		public static void Monochrome(int width, int height, int stride, byte[] data, MonochromeTypes type, int threshold)
		{
			if (type == MonochromeTypes.None)
			{
				return;
			}
			for (int y = 0; y < height; y++)
			{
				int pos = y * stride;
				for (int x = 0; x < width; x++, pos += 4)
				{
					double luminance = 0.299 * data[pos + 2] + 0.587 * data[pos + 1] + 0.114 * data[pos];
					// Same Rec. 601 weighting, on a 0–255 scale. A threshold of 0 turns every
					// pixel white.
					byte v = (luminance >= threshold) ? (byte)255 : (byte)0;
					data[pos] = v;
					data[pos + 1] = v;
					data[pos + 2] = v;
				}
			}
		}
	}
}
