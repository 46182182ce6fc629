/*
 * Encodes barcode data through ZXing.Net and lays the result out as filled rectangles in part
 * units. Encode1D and Encode2D are the only ways to build an instance. They return null whenever
 * the data does not fit; otherwise they fill Runs and WideNarrow, or Cells, plus the
 * human-readable Text. A caller then runs Layout1D or Layout2D on that same instance, which
 * replaces Bars and sets Size and TextBounds, and a registered Painter draws the result at the
 * origin that CenterIn gives. The remaining static helpers compute check digits, convert
 * full-width input to half-width and flatten GS1 parenthesised data.
 */
using System;
using System.Collections.Generic;
using System.Text;

using EvvoDex.Core.Common;
using ZXing;
using ZXing.Common;

namespace EvvoDex.Core.Parts.Barcode
{
	/// <summary>
	/// バーコードの符号化結果とその配置です。
	/// 3 つのバーコード部品 (BarcodeBase, CFTBarcodeBase, BarcodeAd) が共通に使います。
	/// 符号化には ZXing.Net を使い、モジュールの並び (一次元はバーとスペースの幅、
	/// 二次元はセル) を部品ごとの幅で配置します。
	/// </summary>
	public class BarcodeDataCore
	{
		/// <summary>
		/// 符号化するシンボル体系です。
		/// </summary>
		internal enum Symbology
		{
			EAN8,
			EAN13,
			UPCA,
			UPCE,
			Code39,
			Code128,
			GS1_128,
			ITF,
			Codabar,
			MSI,
			Plessey,
			QR,
			PDF417,
			DataMatrix,
			/// <summary>書き出せる部品がないシンボル体系 (常にコードエラー)。</summary>
			Unsupported,
		}

		/// <summary>
		/// 配置したシンボルを描画する処理です。EvvoDex.Library.Barcode.Fx20.Drawing.Register() と
		/// EvvoDex.Library.CFTBarcode.Fx20.Drawing.Register() が各部品に登録します。
		/// </summary>
		/// <param name="drawingObject">描画先 (System.Drawing.Graphics)</param>
		/// <param name="part">部品 (単位と変形を使います)</param>
		/// <param name="symbol">配置したシンボル</param>
		/// <param name="origin">シンボル左上の位置 (部品の単位)</param>
		/// <param name="bars">バーの色</param>
		/// <param name="back">シンボルの背景の色 (null で塗らない)</param>
		/// <param name="font">読み取り文字のフォント</param>
		internal delegate void Painter(object drawingObject, PartsBase part, BarcodeDataCore symbol, PointD origin, Brush bars, Brush back, TextFont font);

		/// <summary>ZXing.Net の Code128 で FNC1 を表す文字です。</summary>
		internal const char Fnc1 = '\u00f1';

		/// <summary>
		/// The character order is the Code39 value table: the modulus 43 check digit is the sum of
		/// each character's index here, taken mod 43.
		/// </summary>
		private const string Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
		/// <summary>
		/// Codabar characters in value order; the modulus 16 check digit reads indexes from this
		/// string, where A to D have the values 16 to 19.
		/// </summary>
		private const string CodabarChars = "0123456789-$:/.+ABCD";

		#region 符号化結果

		/// <summary>一次元: バーから始まるバーとスペースの幅 (モジュール数)。</summary>
		internal int[] Runs;

		/// <summary>一次元: 細・太の 2 種の幅で作るシンボル体系か (Code39, ITF, NW-7, MSI, Plessey)。</summary>
		internal bool WideNarrow;

		/// <summary>二次元: セル (行, 列)。true が黒。</summary>
		internal bool[,] Cells;

		/// <summary>読み取り文字 (チェックデジットを含む)。</summary>
		internal string Text = string.Empty;

		#endregion

		#region 配置結果

		/// <summary>シンボル全体 (余白と文字を含む) の大きさ (部品の単位)。</summary>
		public SizeD Size;

		/// <summary>黒で塗る矩形 (シンボル左上を原点とする部品の単位)。</summary>
		public List<RectD> Bars = new List<RectD>();

		/// <summary>読み取り文字を描く矩形。文字を描かないときは空です。</summary>
		public RectD TextBounds = RectD.Empty;

		/// <summary>読み取り文字を描くかどうかを取得します。</summary>
		public bool HasText
		{
			// Text is drawn only when layout reserved a text area and there is something to write;
			// Layout2D always clears TextBounds.
			get { return !this.TextBounds.IsEmpty && !string.IsNullOrEmpty(this.Text); }
		}

		/// <summary>
		/// 部品の境界の中央に置いたときのシンボル左上の位置を返します。
		/// </summary>
		internal PointD CenterIn(RectD bounds)
		{
			// Example: bounds 50 wide at X 0 with a symbol 40 wide give X 5; a symbol wider than
			// the bounds gets a negative offset and overflows both sides equally.
			return new PointD(bounds.X + (bounds.Width - this.Size.Width) / 2, bounds.Y + (bounds.Height - this.Size.Height) / 2);
		}

		#endregion

		/// <summary>
		/// Private, so instances come only from Encode1D or Encode2D.
		/// </summary>
		private BarcodeDataCore()
		{
		}

		#region 一次元

		/// <summary>
		/// 一次元シンボルを符号化します。データがシンボル体系に合わないときは null を返します。
		/// </summary>
		/// <param name="symbology">シンボル体系</param>
		/// <param name="data">データ</param>
		/// <param name="checkDigit">任意のチェックデジットを付けるか (Code39, ITF, NW-7, MSI)</param>
		/// <param name="codeSet">Code128 のコードセット ("A", "B", "C"、自動は null)</param>
		internal static BarcodeDataCore Encode1D(Symbology symbology, string data, bool checkDigit, string codeSet)
		{
			if (string.IsNullOrEmpty(data))
			{
				// Empty data is a code error for every symbology.
				return null;
			}
			BarcodeFormat format;
			// contents is what ZXing encodes and text is what is shown. They differ when a check
			// digit is shown but left to the writer, as for JAN and UPC.
			string contents = data;
			string text = data;
			Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
			// A zero margin keeps the writer from adding its own quiet zone, because Layout1D adds
			// one in part units.
			hints[EncodeHintType.MARGIN] = 0;
			bool wideNarrow = false;
			try
			{
				switch (symbology)
				{
					case Symbology.EAN8:
						format = BarcodeFormat.EAN_8;
						// Seven digits get their check digit appended for display; any other input
						// goes to the writer unchanged and is judged there.
						text = BarcodeDataCore.WithUpcEanCheck(data, 7);
						break;
					case Symbology.EAN13:
						format = BarcodeFormat.EAN_13;
						text = BarcodeDataCore.WithUpcEanCheck(data, 12);
						break;
					case Symbology.UPCA:
						format = BarcodeFormat.UPC_A;
						text = BarcodeDataCore.WithUpcEanCheck(data, 11);
						break;
					case Symbology.UPCE:
						format = BarcodeFormat.UPC_E;
						if (data.Length == 7 && BarcodeDataCore.IsDigits(data))
						{
							// UPC-E のチェックデジットは UPC-A に展開した値から求めます
							text = data + BarcodeDataCore.UpcEanCheck(BarcodeDataCore.ExpandUpcE(data));
						}
						break;
					case Symbology.Code39:
						format = BarcodeFormat.CODE_39;
						wideNarrow = true;
						if (checkDigit && BarcodeDataCore.IsIn(data, Code39Chars))
						{
							int sum = 0;
							foreach (char c in data)
							{
								sum += Code39Chars.IndexOf(c);
							}
							// Example: "AB" sums 10 + 11 = 21, and index 21 is 'L', so "ABL" is
							// both shown and encoded.
							text = contents = data + Code39Chars[sum % 43];
						}
						break;
					case Symbology.Code128:
						format = BarcodeFormat.CODE_128;
						if (codeSet != null)
						{
							// A non-null set forces that code set; null leaves the choice to the
							// writer.
							hints[EncodeHintType.FORCE_CODE_SET] = codeSet;
						}
						break;
					case Symbology.GS1_128:
						format = BarcodeFormat.CODE_128;
						hints[EncodeHintType.GS1_FORMAT] = true;
						// Parenthesised AIs are flattened with FNC1 separators; malformed brackets
						// give null and so a code error.
						contents = BarcodeDataCore.ToGS1Contents(data);
						if (contents == null)
						{
							return null;
						}
						break;
					case Symbology.ITF:
						format = BarcodeFormat.ITF;
						wideNarrow = true;
						if (checkDigit && BarcodeDataCore.IsDigits(data))
						{
							text = contents = data + BarcodeDataCore.Modulus10Weight3(data);
						}
						break;
					case Symbology.Codabar:
						format = BarcodeFormat.CODABAR;
						wideNarrow = true;
						// Lower-case start and stop letters are accepted because the data is
						// upper-cased before the character check.
						contents = data.ToUpperInvariant();
						if (!BarcodeDataCore.IsIn(contents, CodabarChars))
						{
							return null;
						}
						// The check digit is added only when both ends are the start/stop letters
						// A to D, so there is a stop character for the digit to sit before.
						if (checkDigit && contents.Length >= 2 && "ABCD".IndexOf(contents[0]) >= 0 && "ABCD".IndexOf(contents[contents.Length - 1]) >= 0)
						{
							// モジュラス 16: スタート・ストップを含む全文字の値の和から求め、ストップの前に置きます
							int sum = 0;
							foreach (char c in contents)
							{
								sum += CodabarChars.IndexOf(c);
							}
							// Example: "A1B" sums 16 + 1 + 17 = 34, and (16 − 34 mod 16) mod 16 =
							// 14, which is '.', so the result is "A1.B".
							char check = CodabarChars[(16 - sum % 16) % 16];
							contents = contents.Insert(contents.Length - 1, check.ToString());
							text = contents;
						}
						break;
					case Symbology.MSI:
						format = BarcodeFormat.MSI;
						wideNarrow = true;
						if (checkDigit && BarcodeDataCore.IsDigits(data))
						{
							// Example: for "79" the rightmost 9 is doubled to 18 and reduced to 9;
							// adding 7 gives 16, so the check digit is 4.
							text = contents = data + BarcodeDataCore.Luhn(data);
						}
						break;
					case Symbology.Plessey:
						format = BarcodeFormat.PLESSEY;
						wideNarrow = true;
						break;
					default:
						return null;
				}

				// Each column of row 0 is read as one module, relying on width and height 1
				// producing the minimum size.
				BitMatrix matrix = new MultiFormatWriter().encode(contents, format, 1, 1, hints);
				List<int> runs = new List<int>();
				bool color = true;
				int count = 0;
				int x = 0;
				// 余白 (白) を除いた範囲を取り出します
				int left = 0, right = matrix.Width - 1;
				while (left <= right && !matrix[left, 0]) left++;
				while (right >= left && !matrix[right, 0]) right--;
				if (left > right)
				{
					return null;
				}
				// Run-length coding that starts from black: a row 1101 gives runs 2, 1, 1, where
				// even indexes are bars.
				for (x = left; x <= right; x++)
				{
					if (matrix[x, 0] == color)
					{
						count++;
					}
					else
					{
						runs.Add(count);
						count = 1;
						color = !color;
					}
				}
				runs.Add(count);

				if (symbology == Symbology.Plessey)
				{
					// ZXing.Net の Plessey は細 5・太 20 などの単位で書くので、細 1・太 2 に直します
					for (int i = 0; i < runs.Count; i++)
					{
						// Runs over 12 pixels count as wide (2) and the rest as narrow (1), which
						// is the only distinction the WideNarrow width function makes.
						runs[i] = runs[i] > 12 ? 2 : 1;
					}
				}

				BarcodeDataCore core = new BarcodeDataCore();
				core.Runs = runs.ToArray();
				core.WideNarrow = wideNarrow;
				core.Text = text;
				return core;
			}
			catch (ArgumentException)
			{
				// Writer rejections of the content or its length become null, which Validate
				// records as a code error.
				return null;
			}
			catch (WriterException)
			{
				return null;
			}
		}

		/// <summary>
		/// 一次元シンボルを配置します。
		/// </summary>
		/// <param name="width">幅 (モジュール数, バーか) から部品の単位の幅を返す関数</param>
		/// <param name="quietZone">左右の余白 (部品の単位)</param>
		/// <param name="adjust">バーを太らせる量 (部品の単位)。スペースはその分細くなります。</param>
		/// <param name="barHeight">バーの高さ (部品の単位)</param>
		/// <param name="textHeight">読み取り文字の高さ (部品の単位)。0 で文字なし</param>
		/// <param name="bearerBar">ベアラーバーの太さ (部品の単位)。0 でなし</param>
		/// <param name="textGap">バーと読み取り文字の間 (部品の単位)</param>
		/// <param name="textAbove">読み取り文字をバーの上に置くか</param>
		internal void Layout1D(Func<int, bool, double> width, double quietZone, double adjust, double barHeight, double textHeight, double bearerBar, double textGap, bool textAbove)
		{
			// Bars is cleared so that repeated layouts of the same instance do not pile up
			// rectangles.
			this.Bars.Clear();
			double x = quietZone;
			// The gap is counted only when there is text.
			double textSpace = textHeight > 0 ? textHeight + textGap : 0;
			double top = bearerBar + (textAbove ? textSpace : 0);
			for (int i = 0; i < this.Runs.Length; i++)
			{
				bool isBar = (i % 2) == 0;
				double w = width(this.Runs[i], isBar);
				if (isBar)
				{
					// Each bar grows by adjust, half on each side, while x advances by the
					// unadjusted width, so the neighbouring spaces shrink by the same amount. A
					// negative adjust larger than the bar clamps its width at zero.
					double bw = Math.Max(0, w + adjust);
					this.Bars.Add(new RectD(x - adjust / 2, top, bw, barHeight));
				}
				x += w;
			}
			// The quiet zones on both sides are part of the symbol width.
			double symbolWidth = x + quietZone;
			if (bearerBar > 0)
			{
				// Bearer bars span the full width, quiet zones included, directly above and below
				// the bars.
				this.Bars.Add(new RectD(0, top - bearerBar, symbolWidth, bearerBar));
				this.Bars.Add(new RectD(0, top + barHeight, symbolWidth, bearerBar));
			}
			// Example: bar height 10, no bearer and text height 4 with no gap give a height of 14,
			// with the text at Y 10 when it is below the bars.
			double height = barHeight + bearerBar * 2 + textSpace;
			if (textHeight > 0)
			{
				this.TextBounds = new RectD(0, textAbove ? 0 : height - textHeight, symbolWidth, textHeight);
			}
			else
			{
				this.TextBounds = RectD.Empty;
			}
			this.Size = new SizeD(symbolWidth, height);
		}

		#endregion

		#region 二次元

		/// <summary>
		/// 二次元シンボルを符号化します。データがシンボル体系や指定に合わないときは null を返します。
		/// </summary>
		/// <param name="symbology">QR, PDF417, DataMatrix</param>
		/// <param name="data">データ (バイナリは ISO-8859-1 の文字列)</param>
		/// <param name="characterSet">文字セット (null で既定)</param>
		/// <param name="hints">ZXing.Net の符号化指定</param>
		internal static BarcodeDataCore Encode2D(Symbology symbology, string data, string characterSet, IDictionary<EncodeHintType, object> hints)
		{
			if (string.IsNullOrEmpty(data))
			{
				return null;
			}
			BarcodeFormat format;
			switch (symbology)
			{
				case Symbology.QR: format = BarcodeFormat.QR_CODE; break;
				case Symbology.PDF417: format = BarcodeFormat.PDF_417; break;
				case Symbology.DataMatrix: format = BarcodeFormat.DATA_MATRIX; break;
				default: return null;
			}
			// The caller's hints are copied, so forcing MARGIN and the character set does not
			// change the caller's dictionary.
			Dictionary<EncodeHintType, object> all = new Dictionary<EncodeHintType, object>(hints);
			all[EncodeHintType.MARGIN] = 0;
			if (characterSet != null)
			{
				all[EncodeHintType.CHARACTER_SET] = characterSet;
				// With an explicit character set the ECI marker is turned off, so the symbol
				// carries bytes in that set without announcing it.
				all[EncodeHintType.DISABLE_ECI] = true;
			}
			try
			{
				BitMatrix matrix = new MultiFormatWriter().encode(data, format, 1, 1, all);
				int rows = matrix.Height, cols = matrix.Width;
				bool[,] cells;
				// PDF417 は縦長になると ZXing.Net が 90 度回して返すので、戻します
				// (各段はスタートパターンの黒 8 モジュールで始まります)
				if (format == BarcodeFormat.PDF_417 && !BarcodeDataCore.StartsWithBars(matrix, 8))
				{
					// Rotating back: matrix column c becomes row c and row r becomes column
					// rows-1-r, so the result has cols rows and rows columns.
					cells = new bool[cols, rows];
					for (int r = 0; r < rows; r++)
					{
						for (int c = 0; c < cols; c++)
						{
							cells[c, rows - 1 - r] = matrix[c, r];
						}
					}
				}
				else
				{
					// Cells are indexed row first, while BitMatrix is indexed column first.
					cells = new bool[rows, cols];
					for (int r = 0; r < rows; r++)
					{
						for (int c = 0; c < cols; c++)
						{
							cells[r, c] = matrix[c, r];
						}
					}
				}
				BarcodeDataCore core = new BarcodeDataCore();
				core.Cells = cells;
				core.Text = data;
				return core;
			}
			catch (ArgumentException)
			{
				return null;
			}
			catch (WriterException)
			{
				return null;
			}
			catch (NotSupportedException)
			{
				// NotSupportedException is caught along with the other writer failures and also
				// yields null.
				return null;
			}
		}

		/// <summary>
		/// 二次元シンボルを配置します。横に続く黒セルは 1 つの矩形にまとめます。
		/// </summary>
		/// <param name="pitch">セルの大きさ (部品の単位)</param>
		/// <param name="quietZone">周囲の余白 (部品の単位)</param>
		/// <param name="adjust">黒セルを太らせる量 (部品の単位)</param>
		internal void Layout2D(double pitch, double quietZone, double adjust)
		{
			this.Bars.Clear();
			// Cells must come from Encode2D, because a one-dimensional result leaves it unset.
			int rows = this.Cells.GetLength(0), cols = this.Cells.GetLength(1);
			for (int r = 0; r < rows; r++)
			{
				int c = 0;
				while (c < cols)
				{
					if (!this.Cells[r, c])
					{
						c++;
						continue;
					}
					int start = c;
					while (c < cols && this.Cells[r, c]) c++;
					// Example: a row true, true, false, true gives two rectangles, 2 and 1 pitches
					// wide. adjust widens each one by adjust/2 on every side, and Math.Max keeps
					// sizes non-negative.
					this.Bars.Add(new RectD(quietZone + start * pitch - adjust / 2, quietZone + r * pitch - adjust / 2,
						Math.Max(0, (c - start) * pitch + adjust), Math.Max(0, pitch + adjust)));
				}
			}
			this.TextBounds = RectD.Empty;
			// Size ignores adjust, so grown cells at the edge extend into the quiet zone.
			this.Size = new SizeD(cols * pitch + quietZone * 2, rows * pitch + quietZone * 2);
		}

		#endregion

		#region 補助

		/// <summary>
		/// 入力した文字列を Code128 で表せる文字にします。全角の英数字・記号・空白を半角にします。
		/// </summary>
		public static string TextToCode128Chara(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}
			StringBuilder sb = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				// Full-width U+FF01 to U+FF5E map to ASCII U+0021 to U+007E by subtracting 0xFEE0;
				// for example, full-width A (U+FF21) becomes 'A'.
				if (c >= '\uFF01' && c <= '\uFF5E')
				{
					sb.Append((char)(c - 0xFEE0));
				}
				else if (c == '\u3000')
				{
					sb.Append(' ');
				}
				else
				{
					// Other characters pass through unchanged and are left for the encoder.
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Tests whether the first count pixels of row 0 are black; a matrix narrower than count
		/// fails the test.
		/// </summary>
		private static bool StartsWithBars(BitMatrix matrix, int count)
		{
			if (matrix.Width < count)
			{
				return false;
			}
			for (int x = 0; x < count; x++)
			{
				if (!matrix[x, 0])
				{
					return false;
				}
			}
			return true;
		}

		private static bool IsDigits(string s)
		{
			foreach (char c in s)
			{
				if (c < '0' || c > '9')
				{
					return false;
				}
			}
			return true;
		}

		private static bool IsIn(string s, string chars)
		{
			foreach (char c in s)
			{
				if (chars.IndexOf(c) < 0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// チェックデジットのない JAN/EAN/UPC の数字に、チェックデジットを付けて返します。
		/// </summary>
		private static string WithUpcEanCheck(string data, int length)
		{
			// Only input of exactly the given length made up of digits gets a check digit;
			// anything else is returned as typed.
			if (data.Length == length && BarcodeDataCore.IsDigits(data))
			{
				return data + BarcodeDataCore.UpcEanCheck(data);
			}
			return data;
		}

		/// <summary>
		/// JAN/EAN/UPC のモジュラス 10 ウェイト 3 のチェックデジットです (右端から 3,1,3,1...)。
		/// </summary>
		private static char UpcEanCheck(string digits)
		{
			return BarcodeDataCore.Modulus10Weight3(digits);
		}

		/// <summary>
		/// モジュラス 10 ウェイト 3 (右端の数字から 3,1,3,1...) のチェックデジットです。
		/// </summary>
		internal static char Modulus10Weight3(string digits)
		{
			int sum = 0;
			// Digits are weighted from the right, so the rightmost one gets 3. Example: "12" gives
			// 2×3 + 1 = 7, and (10 − 7) mod 10 = 3.
			for (int i = 0; i < digits.Length; i++)
			{
				int d = digits[digits.Length - 1 - i] - '0';
				sum += (i % 2 == 0) ? d * 3 : d;
			}
			// The outer mod 10 turns a sum that is already divisible by ten into check digit 0
			// instead of 10.
			return (char)('0' + (10 - sum % 10) % 10);
		}

		/// <summary>
		/// MSI のモジュラス 10 (ルーン) のチェックデジットです。
		/// </summary>
		private static char Luhn(string digits)
		{
			int sum = 0;
			for (int i = 0; i < digits.Length; i++)
			{
				int d = digits[digits.Length - 1 - i] - '0';
				// The rightmost digit and every second digit to its left are doubled, with 9
				// subtracted when the product exceeds 9.
				if (i % 2 == 0)
				{
					d *= 2;
					if (d > 9) d -= 9;
				}
				sum += d;
			}
			return (char)('0' + (10 - sum % 10) % 10);
		}

		/// <summary>
		/// UPC-E の 7 桁 (ナンバーシステム + 6 桁) を UPC-A の 11 桁に展開します。
		/// </summary>
		private static string ExpandUpcE(string upce)
		{
			char ns = upce[0];
			string d = upce.Substring(1, 6);
			// The last UPC-E digit decides how the six digits expand. Example: "0123450" ends in
			// 0, giving "12" + "0" + "0000" + "345" and the UPC-A digits "01200000345".
			char last = d[5];
			string body;
			switch (last)
			{
				case '0':
				case '1':
				case '2':
					body = d.Substring(0, 2) + last + "0000" + d.Substring(2, 3);
					break;
				case '3':
					body = d.Substring(0, 3) + "00000" + d.Substring(3, 2);
					break;
				case '4':
					body = d.Substring(0, 4) + "00000" + d[4];
					break;
				default:
					body = d.Substring(0, 5) + "0000" + last;
					break;
			}
			return ns + body;
		}

		/// <summary>
		/// GS1-128 のデータを ZXing.Net の Code128 の内容にします。
		/// "(01)04912345678904(10)ABC" の括弧を外し、2 つ目からのアプリケーション識別子の前に
		/// FNC1 を置きます (先頭の FNC1 は GS1_FORMAT で付きます)。括弧がなければそのまま使います。
		/// </summary>
		private static string ToGS1Contents(string data)
		{
			// Data without '(' is passed through as the raw content.
			if (data.IndexOf('(') < 0)
			{
				return data;
			}
			StringBuilder sb = new StringBuilder();
			int i = 0;
			bool first = true;
			while (i < data.Length)
			{
				// Each segment must start with '('; text before the first bracket makes the data
				// invalid.
				if (data[i] != '(')
				{
					return null;
				}
				int close = data.IndexOf(')', i);
				// A missing ')' or an empty AI such as "()" returns null.
				if (close < 0 || close == i + 1)
				{
					return null;
				}
				if (!first)
				{
					// Every AI after the first is preceded by FNC1, which ends the previous field.
					sb.Append(Fnc1);
				}
				first = false;
				sb.Append(data, i + 1, close - i - 1);
				int next = data.IndexOf('(', close);
				if (next < 0)
				{
					next = data.Length;
				}
				// The value runs up to the next '(' or to the end. Example:
				// "(01)04912345678904(10)ABC" becomes "0104912345678904", then FNC1, then "10ABC".
				sb.Append(data, close + 1, next - close - 1);
				i = next;
			}
			return sb.ToString();
		}

		#endregion
	}
}
