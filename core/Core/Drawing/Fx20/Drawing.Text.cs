/*
 * Measures and draws text with GDI+ inside a frame, including font lookup with fallbacks, size
 * measurement and outline-based drawing. DrawText first fills and strokes the frame, then moves
 * the origin to the frame's start corner and clips to it. CreateLineText measures each character
 * on its own, surrogate pairs as one unit, and breaks lines at the usable length. Each Line then
 * aligns its characters along the writing direction, and LineCollection.SetLineAlignment shifts
 * all lines across it. CreateTextPath turns the placed characters into one GraphicsPath, keeping
 * them upright or rotating them in vertical text, and DrawLineTextShadow and DrawLineText fill and
 * stroke that path.
 */
namespace EvvoDex.Core.Drawing.Fx20
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing.Drawing2D;
	using EvvoDex.Core.Common;

	using Graphics = System.Drawing.Graphics;
	using Font = System.Drawing.Font;
	using FontFamily = System.Drawing.FontFamily;
	using StringFormat = System.Drawing.StringFormat;
	using StringFormatFlags = System.Drawing.StringFormatFlags;
	using CharacterRange = System.Drawing.CharacterRange;
	using RectangleF = System.Drawing.RectangleF;
	using PointF = System.Drawing.PointF;
	using Region = System.Drawing.Region;

	public partial class Drawing
	{
		#region フォント

		/// <summary>
		/// Cache of families by requested name, with null stored under the empty string. Every
		/// access takes a lock on the dictionary.
		/// </summary>
		private readonly Dictionary<string, FontFamily> _fontFamilies = new Dictionary<string, FontFamily>();

		/// <summary>
		/// フォント名に対応するフォントファミリーを取得します。
		/// </summary>
		/// <remarks>
		/// この環境にないフォントは、既定のフォントで代替します（フォント名が空の場合も同じ）。
		/// </remarks>
		public FontFamily GetFontFamily(string name)
		{
			string key = name ?? string.Empty;
			FontFamily family;
			lock (_fontFamilies)
			{
				if (_fontFamilies.TryGetValue(key, out family))
				{
					return family;
				}
			}
			// The family is built outside the lock, so two concurrent calls for a new name may
			// each build one; the later store wins.
			try
			{
				// A name the FontFamily constructor rejects falls back to the configured default,
				// then to the generic sans serif. The substitute is cached under the requested
				// name, so the fallback is not repeated.
				family = new FontFamily(key);
			}
			catch (ArgumentException)
			{
				try
				{
					family = new FontFamily(ConfigSettings.TextFont.DefaultName);
				}
				catch (ArgumentException)
				{
					family = FontFamily.GenericSansSerif;
				}
			}
			lock (_fontFamilies)
			{
				_fontFamilies[key] = family;
			}
			return family;
		}

		/// <summary>
		/// この環境で使用できるフォント名の一覧を、名前順に取得します。
		/// </summary>
		public override string[] GetFontNames()
		{
			// Names come from the installed fonts, sorted by the current culture's string order.
			using (System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection())
			{
				List<string> names = new List<string>();
				foreach (FontFamily family in fonts.Families)
				{
					names.Add(family.Name);
				}
				names.Sort(StringComparer.CurrentCulture);
				return names.ToArray();
			}
		}

		/// <summary>
		/// テキストを配置した場合の大きさを、指定した単位で取得します。改行は行として数えます。
		/// </summary>
		public override SizeD GetTextSize(string text, UnitType unit, TextFont font, TextDirection direction)
		{
			// Empty text or no font measures as SizeD.Empty.
			if (string.IsNullOrEmpty(text) || font == null)
			{
				return SizeD.Empty;
			}
			FontFamily family = GetFontFamily(font.Name);
			System.Drawing.FontStyle style = AvailableStyle(family, ToFontStyle(font.Style));
			// The 1×1 bitmap only provides a Graphics to measure with.
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Font drawFont = new Font(family, (float)font.GetFontSize(UnitType.Point), style))
			using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
			{
				// Measured in pixels of a 96 dpi bitmap.
				g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
				// Counts trailing spaces, so "a " measures wider than "a".
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				System.Drawing.SizeF size = g.MeasureString(text, drawFont, PointF.Empty, format);
				// Pixels are converted with the bitmap's dpi. For example, 96 px at 96 dpi is 1
				// when unit is Inch.
				double width = UnitTypeConverter.ToValue(unit, g.DpiX, size.Width);
				double height = UnitTypeConverter.ToValue(unit, g.DpiY, size.Height);
				// Only VerticalLeft swaps the measured sides; the text is always measured
				// horizontally.
				if (direction == TextDirection.VerticalLeft)
				{
					return new SizeD(height, width);
				}
				return new SizeD(width, height);
			}
		}

		/// <summary>
		/// Returns the requested style if the family has it, otherwise Regular if available,
		/// otherwise the requested style unchanged.
		/// </summary>
		private static System.Drawing.FontStyle AvailableStyle(FontFamily family, System.Drawing.FontStyle style)
		{
			if (family.IsStyleAvailable(style))
			{
				return style;
			}
			return family.IsStyleAvailable(System.Drawing.FontStyle.Regular) ? System.Drawing.FontStyle.Regular : style;
		}

		#endregion

		#region テキスト

		/// <summary>
		/// テキストを矩形の中に描画します。
		/// </summary>
		/// <remarks>
		/// 枠の塗りと線、書字方向（横書き・縦書き）、折り返し、文字間隔と行間隔、文字揃えと行揃え、
		/// 余白、影を扱います。文字は枠の外にはみ出さないように切り取られます。
		/// </remarks>
		public override void DrawText(RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow)
		{
			Graphics g = this.Graphics;
			// Drawing needs the Graphics set up on this object; without it the call throws instead
			// of drawing nothing.
			if (g == null)
			{
				throw new InvalidOperationException("BeginDraw has not been called.");
			}
			UnitType unit = this.RenderUnit;
			rect = Normalize(rect);
			if (frame == null)
			{
				// A default frame lets the frame's properties be read without null checks further
				// down.
				frame = new TextFrame();
			}
			// The frame is drawn even when there is no text or no font.
			DrawTextFrame(g, unit, rect, frame);
			if (string.IsNullOrEmpty(text) || font == null)
			{
				return;
			}
			FontFamily family = GetFontFamily(font.Name);
			System.Drawing.FontStyle style = AvailableStyle(family, ToFontStyle(font.Style));
			RectangleF rectangle = ToRect(unit, rect);
			TextDirection direction = frame.Direction;
			// Spacing is read in the output unit, the same unit ToMergin converts margins into.
			float spaceX = (float)frame.GetCharacterSpacing(this.OutputUnit);
			float spaceY = (float)frame.GetLineSpacing(this.OutputUnit);
			// Saved so the translation and clip set below are undone in finally.
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			try
			{
				using (Font drawFont = new Font(family, (float)font.GetFontSize(UnitType.Point), style))
				using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
				{
					format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
					if (direction == TextDirection.VerticalLeft)
					{
						// Vertical layout also affects how CreateLineText measures each character.
						format.FormatFlags |= StringFormatFlags.DirectionVertical;
					}
					// The layout runs in frame-local coordinates: the origin is the top-left corner for
					// horizontal text and the top-right corner for vertical text.
					RectD local = rect;
					// For a frame at (10,20) sized 100×50, horizontal text gets the rectangle
					// (0,0,100,50). Vertical text gets (-100,0,100,50), so x runs leftward as
					// negative values from the right edge.
					if (direction == TextDirection.Horizontal)
					{
						g.TranslateTransform(rectangle.Left, rectangle.Top, MatrixOrder.Prepend);
						rectangle.Offset(-rectangle.Left, -rectangle.Top);
						// local gets the same move in the RectD units and is used to place fills
						// and strokes.
						local.Offset(-rect.Left, -rect.Top);
					}
					else
					{
						g.TranslateTransform(rectangle.Right, rectangle.Top, MatrixOrder.Prepend);
						rectangle.Offset(-rectangle.Right, -rectangle.Top);
						local.Offset(-rect.Right, -rect.Top);
					}
					// Clipping to the moved frame cuts away any glyph parts outside the frame.
					ClipToRectangle(g, rectangle);
					LineCollection lines = CreateLineText(g, text, rectangle, drawFont, format, frame, spaceX, spaceY);
					// The shadow is drawn first, so the text paints over it.
					if (shadow != null && shadow.Type != TextShadowType.None)
					{
						DrawLineTextShadow(g, local, frame, font, shadow, family, style, drawFont, format, lines);
					}
					DrawLineText(g, local, frame, font, shadow, family, style, drawFont, format, lines);
				}
			}
			catch (Exception exception)
			{
				// Errors are only traced; the finally block still restores the Graphics state.
				EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
			}
			finally
			{
				g.Restore(state);
			}
		}

		/// <summary>
		/// Fills before stroking so the outline stays visible. Either the brush or the pen may be
		/// absent, and both are disposed afterwards.
		/// </summary>
		private void DrawTextFrame(Graphics g, UnitType unit, RectD rect, TextFrame frame)
		{
			RectangleF rectangle = ToRect(unit, rect);
			System.Drawing.Brush brush = ToBrush(unit, rect, frame.Fill);
			System.Drawing.Pen pen = ToPen(unit, rect, frame.Stroke);
			try
			{
				if (brush != null)
				{
					g.FillRectangle(brush, rectangle);
				}
				if (pen != null)
				{
					g.DrawRectangle(pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
				}
			}
			finally
			{
				if (brush != null)
				{
					brush.Dispose();
				}
				if (pen != null)
				{
					pen.Dispose();
				}
			}
		}

		/// <summary>
		/// テキストの枠の余白（描画単位）を、描画先のワールド座標（出力単位）の値で取得します。
		/// </summary>
		protected FourWay ToMergin(TextFrame frame)
		{
			FourWay mergin = frame.Mergin;
			// For example, with a Mm render unit and a Pixel output unit the scale is 96/25.4 ≈
			// 3.78, so a 5 mm margin becomes about 18.9.
			double scale = UnitTypeConverter.ToValue(this.OutputUnit, this.RenderUnit, 1.0);
			return new FourWay(mergin.Left * scale, mergin.Top * scale, mergin.Right * scale, mergin.Bottom * scale);
		}

		/// <summary>
		/// テキストを行と文字に分けて、枠（原点に移した矩形）の中に配置します。
		/// </summary>
		private LineCollection CreateLineText(Graphics g, string text, RectangleF rectangle, Font drawFont, StringFormat format,
			TextFrame frame, float spaceX, float spaceY)
		{
			TextDirection direction = frame.Direction;
			bool vertical = (direction == TextDirection.VerticalLeft);
			LineCollection lines = new LineCollection(direction, frame.LineAlignment);
			FourWay mergin = ToMergin(frame);
			// Along the writing direction: the usable length of a line.
			float limit = vertical
				? rectangle.Height - (float)(mergin.Top + mergin.Bottom)
				: rectangle.Width - (float)(mergin.Left + mergin.Right);
			// Any wrapping mode other than None breaks lines at the usable length.
			bool wrap = (frame.Wrapping != TextWrapping.None);
			// The character spacing runs along the writing direction, the line spacing across it.
			float pitch = drawFont.GetHeight(g) + spaceY;
			float advanceSpace = spaceX;
			// The layout box is twice the size of the whole text, so any single character fits
			// when measured. For vertical text its sides are swapped.
			RectangleF measureFrame = new RectangleF(PointF.Empty, g.MeasureString(text, drawFont));
			measureFrame.Width *= 2f;
			measureFrame.Height *= 2f;
			if (vertical)
			{
				measureFrame = new RectangleF(0f, 0f, measureFrame.Height, measureFrame.Width);
			}
			// A single range array is reused for every character measured.
			CharacterRange[] ranges = { new CharacterRange(0, 1) };
			float lineOffset = 0f;
			// CRLF and LF both end a paragraph. Each paragraph starts a new line, and an empty
			// paragraph still adds an empty Line and advances one pitch.
			string[] paragraphs = text.Replace("\r\n", "\n").Split('\n');
			foreach (string paragraph in paragraphs)
			{
				CollectionBase<Character> chars = new CollectionBase<Character>();
				int lineStart = 0;
				float position = 0f;
				for (int i = 0; i < paragraph.Length; )
				{
					// A surrogate pair is measured and placed as a single character of length 2.
					int length = char.IsSurrogatePair(paragraph, i) ? 2 : 1;
					string target = paragraph.Substring(i, length);
					ranges[0] = new CharacterRange(0, length);
					format.SetMeasurableCharacterRanges(ranges);
					// Each character is measured alone, so the width of neighbouring pairs is not
					// taken into account.
					Region[] regions = g.MeasureCharacterRanges(target, drawFont, measureFrame, format);
					RectangleF cell = regions[0].GetBounds(g);
					regions[0].Dispose();
					float advance = vertical ? cell.Height : cell.Width;
					// A line always keeps at least one character, even one wider than the limit.
					// For example, with limit 100, position 90 and advance 15, the overshoot of 5
					// starts a new line.
					if (wrap && chars.Count > 0 && position + advance - limit > 0.001f)
					{
						// Character indices count from lineStart, which matches this substring.
						lines.Add(new Line(paragraph.Substring(lineStart, i - lineStart), chars, rectangle, 1f, 1f, direction, frame.TextAlignment, mergin));
						chars = new CollectionBase<Character>();
						lineStart = i;
						position = 0f;
						lineOffset += pitch;
					}
					if (vertical)
					{
						// Vertical columns grow leftward from x = 0, the frame's right edge. The
						// first column spans from -width to 0, and each later column moves one
						// pitch further left.
						cell = new RectangleF(-lineOffset - cell.Width, position, cell.Width, cell.Height);
					}
					else
					{
						cell = new RectangleF(position, lineOffset, cell.Width, cell.Height);
					}
					chars.Add(new Character(i - lineStart, length, cell));
					// Spacing is added after every character, including the last one on a line.
					position += advance + advanceSpace;
					i += length;
				}
				// The last line of a paragraph is always added, even when it has no characters.
				lines.Add(new Line(paragraph.Substring(lineStart), chars, rectangle, 1f, 1f, direction, frame.TextAlignment, mergin));
				lineOffset += pitch;
			}
			// Stretch 1 means the layout coordinates are used as they are.
			lines.SetLineAlignment(rectangle, 1f, 1f, mergin);
			return lines;
		}

		/// <summary>
		/// 配置した行のテキストを、フォントの塗りと線で描画します。
		/// </summary>
		/// <param name="g">描画先（枠の原点に移した変換が設定されたもの）。</param>
		/// <param name="rect">枠を原点に移した矩形（描画単位）。塗りの配置に使います。</param>
		/// <param name="frame">テキストの枠。</param>
		/// <param name="font">フォント（塗りと線）。</param>
		/// <param name="shadow">影（ここでは使いません）。</param>
		/// <param name="fontFamily">フォントファミリー。</param>
		/// <param name="fontStyle">フォントスタイル。</param>
		/// <param name="drawFont">配置に使ったフォント。</param>
		/// <param name="stringFormat">配置に使った書式。</param>
		/// <param name="lines">配置した行。</param>
		public void DrawLineText(Graphics g, RectD rect, TextFrame frame, TextFont font, TextShadow shadow, FontFamily fontFamily,
			System.Drawing.FontStyle fontStyle, Font drawFont, StringFormat stringFormat, LineCollection lines)
		{
			// The whole text becomes one path, so a fill brush spans all the glyphs together.
			using (GraphicsPath path = CreateTextPath(g, fontFamily, fontStyle, drawFont, lines))
			{
				FillTextPath(g, path, rect, font.Fill, font.Stroke);
			}
		}

		/// <summary>
		/// 配置した行のテキストの影を、影の塗りと線で描画します（平行移動または傾斜）。
		/// </summary>
		public void DrawLineTextShadow(Graphics g, RectD rect, TextFrame frame, TextFont font, TextShadow shadow, FontFamily fontFamily,
			System.Drawing.FontStyle fontStyle, Font drawFont, StringFormat stringFormat, LineCollection lines)
		{
			// Without a shadow type, nothing is drawn.
			if (shadow == null || shadow.Type == TextShadowType.None)
			{
				return;
			}
			using (GraphicsPath path = CreateTextPath(g, fontFamily, fontStyle, drawFont, lines))
			{
				// The offset is in the output unit, the same unit as the layout.
				PointD offset = shadow.GetShadowPosition(this.OutputUnit);
				using (System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix())
				{
					if (shadow.Type == TextShadowType.Skew)
					{
						// The shadow leans from the bottom of the text block.
						RectangleF bounds = path.GetBounds();
						// shear = tan(angle). Horizontally each point moves by shear × (bottom −
						// y), so the bottom edge stays fixed. For example, at 45° the top of text
						// 20 high moves 20 to the right.
						float shear = (float)Math.Tan(shadow.SkewAngle * Math.PI / 180.0);
						if (frame != null && frame.Direction == TextDirection.VerticalLeft)
						{
							// For vertical text each point moves by shear × (right − x), so the
							// right edge stays fixed and columns further left drop further down.
							matrix.Shear(0f, -shear);
							matrix.Translate(0f, shear * bounds.Right, MatrixOrder.Append);
						}
						else
						{
							matrix.Shear(-shear, 0f);
							matrix.Translate(shear * bounds.Bottom, 0f, MatrixOrder.Append);
						}
					}
					// Appended after the shear, so the offset moves the already slanted shadow.
					matrix.Translate((float)offset.X, (float)offset.Y, MatrixOrder.Append);
					path.Transform(matrix);
				}
				FillTextPath(g, path, rect, shadow.Fill, shadow.Stroke);
			}
		}

		private void FillTextPath(Graphics g, GraphicsPath path, RectD rect, EvvoDex.Core.Common.Brush fill, EvvoDex.Core.Common.Pen stroke)
		{
			// Fills and strokes are laid out against rect in the render unit.
			UnitType unit = this.RenderUnit;
			System.Drawing.Brush brush = ToBrush(unit, rect, fill);
			System.Drawing.Pen pen = ToPen(unit, rect, stroke);
			try
			{
				if (brush != null)
				{
					g.FillPath(brush, path);
				}
				if (pen != null)
				{
					g.DrawPath(pen, path);
				}
			}
			finally
			{
				if (brush != null)
				{
					brush.Dispose();
				}
				if (pen != null)
				{
					pen.Dispose();
				}
			}
		}

		/// <summary>
		/// 配置した文字の輪郭を 1 つの経路にします。
		/// </summary>
		/// <remarks>
		/// 縦書きでは、漢字・かななどの全角文字は立てたまま、それ以外の文字は右に 90 度回して、
		/// 文字ごとの枠の中に置きます。
		/// </remarks>
		private GraphicsPath CreateTextPath(Graphics g, FontFamily family, System.Drawing.FontStyle style, Font drawFont, LineCollection lines)
		{
			GraphicsPath path = new GraphicsPath();
			// The em size in the same world units the layout was measured in.
			float lineHeight = drawFont.GetHeight(g);
			// Converts the line height into an em size. For example, with em 2048, line spacing
			// 2355 and a line height of 23, em is 20 in the layout's world units.
			float em = lineHeight * family.GetEmHeight(style) / family.GetLineSpacing(style);
			using (StringFormat horizontal = (StringFormat)StringFormat.GenericTypographic.Clone())
			{
				horizontal.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				foreach (Line line in lines)
				{
					foreach (Character character in line.Characters)
					{
						CharacterRange range = character.Range;
						// Ranges that fall outside the line's text are skipped.
						if (range.First < 0 || range.First + range.Length > line.Text.Length)
						{
							continue;
						}
						string s = line.Text.Substring(range.First, range.Length);
						// Whitespace adds no outline, but it still took up space during layout.
						if (s.Trim().Length == 0)
						{
							continue;
						}
						RectangleF cell = character.Bounds;
						if (lines.Direction != TextDirection.VerticalLeft)
						{
							// Horizontal glyphs are placed at the top-left corner of their cell.
							path.AddString(s, family, (int)style, em, cell.Location, horizontal);
						}
						else if (IsUpright(s))
						{
							// Upright glyphs are centred in the cell using their horizontal
							// measured size.
							System.Drawing.SizeF size = g.MeasureString(s, drawFont, PointF.Empty, horizontal);
							PointF origin = new PointF(cell.X + (cell.Width - size.Width) / 2f, cell.Y + (cell.Height - size.Height) / 2f);
							path.AddString(s, family, (int)style, em, origin, horizontal);
						}
						else
						{
							using (GraphicsPath glyph = new GraphicsPath())
							using (System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix())
							{
								glyph.AddString(s, family, (int)style, em, PointF.Empty, horizontal);
								// Turned a quarter clockwise: the line height becomes the column width.
								matrix.Rotate(90f);
								// The translation centres that band in the cell. For example, a
								// cell width of 30 with a line height of 20 leaves 5 on each side.
								matrix.Translate(cell.X + cell.Width - (cell.Width - lineHeight) / 2f, cell.Y, MatrixOrder.Append);
								glyph.Transform(matrix);
								path.AddPath(glyph, false);
							}
						}
					}
				}
			}
			return path;
		}

		/// <summary>
		/// 縦書きで立てたまま置く文字（漢字、かな、全角の記号など）かどうか。
		/// </summary>
		private static bool IsUpright(string s)
		{
			// Only the first character decides.
			char c = s[0];
			if (char.IsSurrogate(c))
			{
				// A surrogate pair is kept upright.
				return true;
			}
			// These long marks and brackets are rotated with the line rather than kept upright.
			switch (c)
			{
				case '\u30FC': // ー
				case '\u2015': // ―
				case '\u301C': // 〜
				case '\uFF5E': // ～
				case '\uFF0D': // －
				case '\uFF08': // （
				case '\uFF09': // ）
				case '\u300C': // 「
				case '\u300D': // 」
				case '\u3010': // 【
				case '\u3011': // 】
					return false;
			}
			// Upright for U+2E80 up to U+FF60, which includes kana, kanji and fullwidth forms, and
			// for U+FFE0 and above. Latin letters, digits and halfwidth katakana are rotated.
			return (c >= '\u2E80' && c < '\uFF61') || (c >= '\uFFE0');
		}

		#endregion

		#region 行と文字

		/// <summary>
		/// 配置した 1 文字（文字列の範囲と枠）を表します。
		/// </summary>
		public class Character
		{
			/// <summary>
			/// Range counts within the line's text. Bounds is moved by alignment after the
			/// character is created.
			/// </summary>
			private CharacterRange _range;
			private RectangleF _bounds;

			/// <summary>
			/// 行の文字列の中の位置と長さ、配置した枠を指定して作成します。
			/// </summary>
			public Character(int index, int length, RectangleF bounds)
			{
				_range = new CharacterRange(index, length);
				_bounds = bounds;
			}

			/// <summary>行の文字列の中の範囲。</summary>
			public CharacterRange Range
			{
				get { return _range; }
			}

			/// <summary>配置した枠。</summary>
			public RectangleF Bounds
			{
				get { return _bounds; }
				set { _bounds = value; }
			}

			internal void Offset(float dx, float dy)
			{
				_bounds.Offset(dx, dy);
			}
		}

		/// <summary>
		/// 配置した 1 行を表します。作成時に、書字方向に沿った文字揃えを行います。
		/// </summary>
		public class Line
		{
			private readonly string _text;
			private readonly CollectionBase<Character> _characters;
			private RectangleF _bounds;

			/// <summary>
			/// 行を作成し、枠の中で文字揃えを行います。
			/// </summary>
			/// <param name="text">行の文字列。</param>
			/// <param name="characters">配置した文字（書字方向に並んだもの）。</param>
			/// <param name="rectangle">枠（拡大縮小前の座標）。</param>
			/// <param name="stretchX">文字の水平方向の拡大率（文字の座標はこの率で縮めた座標）。</param>
			/// <param name="stretchY">文字の垂直方向の拡大率。</param>
			/// <param name="direction">書字方向。</param>
			/// <param name="alignment">文字揃え。</param>
			/// <param name="mergin">枠の余白。</param>
			public Line(string text, CollectionBase<Character> characters, RectangleF rectangle, float stretchX, float stretchY,
				TextDirection direction, TextAlignment alignment, FourWay mergin)
			{
				// Null text or characters become empty values, so the properties never return
				// null.
				_text = text ?? string.Empty;
				_characters = characters ?? new CollectionBase<Character>();
				// A zero stretch counts as 1, which avoids dividing by zero below.
				if (stretchX == 0f)
				{
					stretchX = 1f;
				}
				if (stretchY == 0f)
				{
					stretchY = 1f;
				}
				if (_characters.Count > 0)
				{
					bool vertical = (direction == TextDirection.VerticalLeft);
					// start and end limit the span inside the margins, along the writing
					// direction.
					float start = vertical
						? (rectangle.Top + (float)mergin.Top) / stretchY
						: (rectangle.Left + (float)mergin.Left) / stretchX;
					float end = vertical
						? (rectangle.Bottom - (float)mergin.Bottom) / stretchY
						: (rectangle.Right - (float)mergin.Right) / stretchX;
					// VerticalRight is passed as the right-to-left flag but is laid out
					// horizontally.
					Align(vertical, direction == TextDirection.VerticalRight, alignment, start, end);
				}
				// Bounds is recomputed after alignment so it matches where the characters now sit.
				UpdateBounds();
			}

			/// <summary>行の文字列。</summary>
			public string Text
			{
				get { return _text; }
			}

			/// <summary>配置した文字。</summary>
			public CollectionBase<Character> Characters
			{
				get { return _characters; }
			}

			/// <summary>配置した文字全体の外接矩形。</summary>
			public RectangleF Bounds
			{
				get { return _bounds; }
			}

			private void Align(bool vertical, bool rightToLeft, TextAlignment alignment, float start, float end)
			{
				// Measures the extent of the characters along the line and the sum of their sizes.
				float min = float.MaxValue;
				float max = float.MinValue;
				float sum = 0f;
				foreach (Character character in _characters)
				{
					RectangleF b = character.Bounds;
					min = Math.Min(min, vertical ? b.Top : b.Left);
					max = Math.Max(max, vertical ? b.Bottom : b.Right);
					sum += vertical ? b.Height : b.Width;
				}
				float shift;
				switch (alignment)
				{
					case TextAlignment.Center:
						// For example, with start 0, end 100, min 0 and max 60, the shift is 20.
						shift = (start + end) / 2f - (min + max) / 2f;
						break;
					case TextAlignment.Right:
						shift = end - max;
						break;
					case TextAlignment.Justify:
						// For example, with start 0, end 100 and three characters totalling 70,
						// the gap is 15. Characters are placed in order of their leading edge, and
						// the common shift below is skipped.
						if (_characters.Count > 1 && end - start > sum)
						{
							// The characters are spread evenly over the whole line.
							List<Character> ordered = new List<Character>(_characters);
							ordered.Sort((a, b) => vertical ? a.Bounds.Top.CompareTo(b.Bounds.Top) : a.Bounds.Left.CompareTo(b.Bounds.Left));
							float gap = (end - start - sum) / (ordered.Count - 1);
							float position = start;
							foreach (Character character in ordered)
							{
								RectangleF b = character.Bounds;
								if (vertical)
								{
									character.Offset(0f, position - b.Top);
									position += b.Height + gap;
								}
								else
								{
									character.Offset(position - b.Left, 0f);
									position += b.Width + gap;
								}
							}
							return;
						}
						// A single character, or text that does not fit, falls back to start
						// alignment.
						shift = rightToLeft ? end - max : start - min;
						break;
					case TextAlignment.Left:
						shift = start - min;
						break;
					default:
						// Default (and start alignment) begins at the reading start: the right edge for
						// right-to-left lines.
						shift = rightToLeft ? end - max : start - min;
						break;
				}
				// Every character moves by the same shift, so the spacing between them is kept.
				foreach (Character character in _characters)
				{
					if (vertical)
					{
						character.Offset(0f, shift);
					}
					else
					{
						character.Offset(shift, 0f);
					}
				}
			}

			/// <summary>
			/// Recomputes bounds after moving so the collection's extent stays correct.
			/// </summary>
			internal void Offset(float dx, float dy)
			{
				foreach (Character character in _characters)
				{
					character.Offset(dx, dy);
				}
				UpdateBounds();
			}

			private void UpdateBounds()
			{
				// A line with no characters keeps empty bounds.
				_bounds = RectangleF.Empty;
				bool first = true;
				foreach (Character character in _characters)
				{
					_bounds = first ? character.Bounds : RectangleF.Union(_bounds, character.Bounds);
					first = false;
				}
			}
		}

		/// <summary>
		/// 配置した行の集まりです。全行を配置したあと、行揃えを行います。
		/// </summary>
		public class LineCollection : IEnumerable<Line>
		{
			/// <summary>
			/// Lines are kept in the order added, which is the order they are enumerated.
			/// </summary>
			private readonly List<Line> _lines = new List<Line>();
			private readonly TextDirection _direction;
			private readonly LineAlignment _lineAlignment;

			/// <summary>
			/// 書字方向と行揃えを指定して作成します。
			/// </summary>
			public LineCollection(TextDirection direction, LineAlignment lineAlignment)
			{
				_direction = direction;
				_lineAlignment = lineAlignment;
			}

			public TextDirection Direction
			{
				get { return _direction; }
			}

			public int Count
			{
				get { return _lines.Count; }
			}

			public Line this[int index]
			{
				get { return _lines[index]; }
			}

			public void Add(Line line)
			{
				_lines.Add(line);
			}

			/// <summary>
			/// 行の並び全体を、枠の中で行揃えに従って置き直します。横書きは上下、縦書きは左右（上揃えで右端）に揃えます。
			/// </summary>
			public void SetLineAlignment(RectangleF rectangle, float stretchX, float stretchY, FourWay mergin)
			{
				if (stretchX == 0f)
				{
					stretchX = 1f;
				}
				if (stretchY == 0f)
				{
					stretchY = 1f;
				}
				bool vertical = (_direction == TextDirection.VerticalLeft);
				float min = float.MaxValue;
				float max = float.MinValue;
				foreach (Line line in _lines)
				{
					// Empty lines are left out of the extent but are still moved by the shift
					// below.
					if (line.Characters.Count == 0)
					{
						continue;
					}
					RectangleF b = line.Bounds;
					min = Math.Min(min, vertical ? b.Left : b.Top);
					max = Math.Max(max, vertical ? b.Right : b.Bottom);
				}
				// When every line is empty, min stays above max and nothing moves.
				if (min > max)
				{
					return;
				}
				float shift;
				if (vertical)
				{
					// For vertical text, Center centres the columns, Bottom puts the leftmost
					// column at the left edge, and the default puts the first column at the right
					// edge. For example, with the right edge at 0, a right margin of 5 and max 0,
					// the shift is −5.
					float left = (rectangle.Left + (float)mergin.Left) / stretchX;
					float right = (rectangle.Right - (float)mergin.Right) / stretchX;
					switch (_lineAlignment)
					{
						case LineAlignment.Center: shift = (left + right) / 2f - (min + max) / 2f; break;
						case LineAlignment.Bottom: shift = left - min; break;
						default: shift = right - max; break;
					}
				}
				else
				{
					// For horizontal text, the default puts the top line at the top margin. For
					// example, with a top margin of 4 and min 0, the shift is 4.
					float top = (rectangle.Top + (float)mergin.Top) / stretchY;
					float bottom = (rectangle.Bottom - (float)mergin.Bottom) / stretchY;
					switch (_lineAlignment)
					{
						case LineAlignment.Center: shift = (top + bottom) / 2f - (min + max) / 2f; break;
						case LineAlignment.Bottom: shift = bottom - max; break;
						default: shift = top - min; break;
					}
				}
				// The shift runs across the writing direction, so each line's own alignment is
				// kept.
				foreach (Line line in _lines)
				{
					if (vertical)
					{
						line.Offset(shift, 0f);
					}
					else
					{
						line.Offset(0f, shift);
					}
				}
			}

			public IEnumerator<Line> GetEnumerator()
			{
				return _lines.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return _lines.GetEnumerator();
			}
		}

		#endregion
	}
}
