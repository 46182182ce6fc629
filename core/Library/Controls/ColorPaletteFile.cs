/*
 * Reads and writes a colour palette as UTF-8 text: a size line giving columns and rows, then one
 * colour per line as eight ARGB hex digits. Read returns false instead of throwing for a missing
 * path, unparsable content, no colours or a non-positive size, and then leaves colors null and
 * displaySize empty. Write emits the size line first, then each colour in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// カラーパレットファイルの読み書き
    /// </summary>
    /// <remarks>
    /// テキスト形式です。1 行目は "size=列数,行数"、以降 1 行に 1 色を ARGB の 16 進数 8 桁で書きます。
    /// </remarks>
    public static class ColorPaletteFile
    {
        /// <summary>
        /// パレットファイルを読み込みます。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="colors">色</param>
        /// <param name="displaySize">表示の列数と行数</param>
        /// <returns>読み込めたかどうか</returns>
        public static bool Read(string path, out Color[] colors, out Size displaySize)
        {
            colors = null;
            displaySize = Size.Empty;
            // A null or empty path counts as no file, so callers can try several paths in turn.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }
            try
            {
                List<Color> list = new List<Color>();
                foreach (string rawLine in File.ReadAllLines(path, Encoding.UTF8))
                {
                    string line = rawLine.Trim();
                    // Surrounding whitespace is trimmed first; blank lines and lines starting with
                    // # are skipped.
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    if (line.StartsWith("size=", StringComparison.OrdinalIgnoreCase))
                    {
                        // A size line without a comma or with a non-number part throws and ends in
                        // the catch below.
                        string[] parts = line.Substring(5).Split(',');
                        displaySize = new Size(int.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                                               int.Parse(parts[1].Trim(), CultureInfo.InvariantCulture));
                        continue;
                    }
                    // HexNumber parses all eight digits into the signed int, e.g. FFFF0000 gives
                    // opaque red.
                    list.Add(Color.FromArgb(int.Parse(line, NumberStyles.HexNumber, CultureInfo.InvariantCulture)));
                }
                // If several size lines appear, the last one wins.
                if (list.Count == 0 || displaySize.Width <= 0 || displaySize.Height <= 0)
                {
                    return false;
                }
                colors = list.ToArray();
                return true;
            }
            catch (Exception)
            {
                // Outputs are reset because displaySize may already hold a value when a later line
                // fails.
                colors = null;
                displaySize = Size.Empty;
                return false;
            }
        }

        /// <summary>
        /// パレットファイルを書き込みます。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="colors">色</param>
        /// <param name="displaySize">表示の列数と行数</param>
        public static void Write(string path, Color[] colors, Size displaySize)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "size={0},{1}", displaySize.Width, displaySize.Height));
            foreach (Color color in colors)
            {
                sb.AppendLine(color.ToArgb().ToString("X8", CultureInfo.InvariantCulture));
            }
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }
    }
}
