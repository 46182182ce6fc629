/*
 * Holds the process-wide palette shown by colour-picking controls. Load takes the first palette
 * that reads successfully: the user file, then the file beside the program, and otherwise the
 * built-in 40 colours in 8 columns by 5 rows. Save makes a given palette current and writes it to
 * the user file. Both replace the static current palette and then raise PaletteChanged.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EvvoDex.Library.Controls;

namespace EvvoDex.Template
{
	/// <summary>
	/// カラーパレット（色選択ボタンの一覧に出す色）
	/// </summary>
	/// <remarks>
	/// ユーザーのパレットファイルがあればそれを、なければ標準のパレットファイルを、それもなければ既定の 40 色を使います。
	/// </remarks>
	public class ColorPalette
	{
		/// <summary>パレットファイル名</summary>
		private const string FileName = "ColorPalette.pal";

		/// <summary>既定の表示（8 列 5 行）</summary>
		private static readonly Size BuiltInSize = new Size(8, 5);

		/// <summary>既定の色</summary>
		private static readonly Color[] BuiltInColors = new Color[] {
			Color.FromArgb(0, 0, 0),       Color.FromArgb(153, 51, 0),    Color.FromArgb(51, 51, 0),     Color.FromArgb(0, 51, 0),
			Color.FromArgb(0, 51, 102),    Color.FromArgb(0, 0, 128),     Color.FromArgb(51, 51, 153),   Color.FromArgb(51, 51, 51),
			Color.FromArgb(128, 0, 0),     Color.FromArgb(255, 102, 0),   Color.FromArgb(128, 128, 0),   Color.FromArgb(0, 128, 0),
			Color.FromArgb(0, 128, 128),   Color.FromArgb(0, 0, 255),     Color.FromArgb(102, 102, 153), Color.FromArgb(128, 128, 128),
			Color.FromArgb(255, 0, 0),     Color.FromArgb(255, 153, 0),   Color.FromArgb(153, 204, 0),   Color.FromArgb(51, 153, 102),
			Color.FromArgb(51, 204, 204),  Color.FromArgb(51, 102, 255),  Color.FromArgb(128, 0, 128),   Color.FromArgb(153, 153, 153),
			Color.FromArgb(255, 0, 255),   Color.FromArgb(255, 204, 0),   Color.FromArgb(255, 255, 0),   Color.FromArgb(0, 255, 0),
			Color.FromArgb(0, 255, 255),   Color.FromArgb(0, 204, 255),   Color.FromArgb(153, 51, 102),  Color.FromArgb(192, 192, 192),
			Color.FromArgb(255, 153, 204), Color.FromArgb(255, 204, 153), Color.FromArgb(255, 255, 153), Color.FromArgb(204, 255, 204),
			Color.FromArgb(204, 255, 255), Color.FromArgb(153, 204, 255), Color.FromArgb(204, 153, 255), Color.FromArgb(255, 255, 255)
		};

		/// <summary>
		/// Starts as a copy of the built-in colours, so Current can be used before Load runs, and
		/// edits through Current.Colors cannot alter BuiltInColors.
		/// </summary>
		private static ColorPalette _current = new ColorPalette((Color[])BuiltInColors.Clone(), BuiltInSize);

		private Color[] _colors;
		private Size _displaySize;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ColorPalette(Color[] colors, Size displaySize)
		{
			// The array is kept, not copied, and the Colors getter hands out that same array, so a
			// caller that changes its elements changes this palette.
			_colors = colors;
			_displaySize = displaySize;
		}

		/// <summary>現在のパレット</summary>
		public static ColorPalette Current
		{
			get { return _current; }
		}

		/// <summary>パレットの色</summary>
		public Color[] Colors
		{
			get { return _colors; }
		}

		/// <summary>一覧の列数と行数</summary>
		public Size DisplaySize
		{
			get { return _displaySize; }
		}

		/// <summary>ユーザーのパレットファイル</summary>
		public static string UserPathName
		{
			get { return Path.Combine(Folder.UserAppDataPath, FileName); }
		}

		/// <summary>標準のパレットファイル（プログラムと同じ場所）</summary>
		public static string DefaultPathName
		{
			get { return Path.Combine(Application.StartupPath, FileName); }
		}

		/// <summary>パレットが変更されたときに発生します。</summary>
		public static event EventHandler PaletteChanged;

		/// <summary>
		/// パレットを読み込みます。
		/// </summary>
		public static void Load()
		{
			// A user file that does not read falls back to LoadDefault, which in turn falls back
			// to a fresh copy of the built-in colours, so _current is never null after this.
			_current = LoadFile(UserPathName) ?? LoadDefault();
			OnPaletteChanged();
		}

		/// <summary>
		/// 標準のパレットを返します（標準のパレットファイル、なければ既定の色）。
		/// </summary>
		public static ColorPalette LoadDefault()
		{
			return LoadFile(DefaultPathName) ?? new ColorPalette((Color[])BuiltInColors.Clone(), BuiltInSize);
		}

		/// <summary>
		/// パレットを現在のパレットにして、ユーザーのパレットファイルに保存します。
		/// </summary>
		public static void Save(ColorPalette palette)
		{
			// The current palette is replaced before the file is written, and listeners are told
			// only after Write returns.
			_current = palette;
			ColorPaletteFile.Write(UserPathName, palette.Colors, palette.DisplaySize);
			OnPaletteChanged();
		}

		private static ColorPalette LoadFile(string path)
		{
			Color[] colors;
			Size size;
			// Read reports failure by returning false; null is then returned so the callers' ??
			// moves on to the next source.
			if (ColorPaletteFile.Read(path, out colors, out size))
			{
				return new ColorPalette(colors, size);
			}
			return null;
		}

		private static void OnPaletteChanged()
		{
			// Raised with a null sender because the event is static; with no listeners, nothing
			// happens.
			if (PaletteChanged != null)
			{
				PaletteChanged(null, EventArgs.Empty);
			}
		}
	}
}
