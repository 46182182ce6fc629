/*
 * Reads a comma-separated parameter file into an array of NameSpaceFactor records. It then looks
 * up the record whose pair of name lengths matches a two-part name. Until LoadFile runs, or after
 * it finds no file, the table is empty and every lookup returns null. Lookups scan in file order,
 * so the first matching row wins.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

namespace EvvoDex.Template.Common
{
	/// <summary>
	/// 人名（苗字と名前）の文字数の組み合わせごとに、ネーム表示の空白の割合を保持する表です。
	/// </summary>
	/// <remarks>
	/// パラメータファイルは 1 行に 1 組で「苗字と名前の短い方の文字数,長い方の文字数,苗字と名前の間,短い方の文字間,長い方の文字間」
	/// を書きます（空白の割合は文字の高さに対する比）。空行と # で始まる行は読み飛ばします。
	/// </remarks>
	[Serializable]
	public class NameBalanceTable
	{
		/// <summary>
		/// The field starts as an empty array rather than null, so Count and the lookup loop work
		/// before any file is loaded.
		/// </summary>
		private NameSpaceFactor[] _factors = new NameSpaceFactor[0];

		/// <summary>
		/// 空の表を作成します。
		/// </summary>
		public NameBalanceTable()
		{
		}

		/// <summary>
		/// 登録されている組み合わせの数を取得します。
		/// </summary>
		public int Count
		{
			get { return _factors.Length; }
		}

		/// <summary>
		/// パラメータファイルを読み込みます。ファイルがない場合は表を空にします。
		/// </summary>
		/// <param name="path">パラメータファイルのパス。</param>
		public void LoadFile(string path)
		{
			// Rows are collected here and replace _factors only at the end. A missing file
			// therefore empties the table, while an exception while reading leaves the old table
			// in place.
			ArrayList factors = new ArrayList();
			if (File.Exists(path))
			{
				foreach (string row in File.ReadAllLines(path, Encoding.UTF8))
				{
					string line = row.Trim();
					if (line.Length == 0 || line.StartsWith("#"))
					{
						continue;
					}
					string[] items = line.Split(',');
					// Rows with fewer than five fields are skipped, and any fields after the fifth
					// are ignored.
					if (items.Length < 5)
					{
						continue;
					}
					int count1, count2;
					double factor0, factor1, factor2;
					// The invariant culture makes the decimal separator a period in every locale.
					// If any of the five values fails to parse, the whole row is dropped. For
					// example, "2,3,1.0,0.5,0.25" gives the counts 2 and 3.
					if (int.TryParse(items[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out count1) &&
						int.TryParse(items[1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out count2) &&
						double.TryParse(items[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out factor0) &&
						double.TryParse(items[3].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out factor1) &&
						double.TryParse(items[4].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out factor2))
					{
						factors.Add(new NameSpaceFactor(count1, count2, factor0, factor1, factor2));
					}
				}
			}
			_factors = (NameSpaceFactor[])factors.ToArray(typeof(NameSpaceFactor));
		}

		/// <summary>
		/// 人名を苗字と名前に分け、その文字数の組み合わせの空白の割合を取得します。
		/// </summary>
		/// <param name="text">苗字と名前を空白（半角または全角）で区切った人名。</param>
		/// <param name="spaceFactor">空白の割合。</param>
		/// <returns>苗字と名前の配列。区切りがない場合や表に組み合わせがない場合は null。</returns>
		public string[] GetNameBalance(string text, out NameSpaceFactor spaceFactor)
		{
			// The out value is set first because it must be assigned on every return path. Callers
			// therefore get a default factor whenever null is returned.
			spaceFactor = new NameSpaceFactor();
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			// Splitting on half-width and full-width spaces with empty entries removed makes a run
			// of spaces act as one separator. Exactly two parts are required, so a single name or
			// a three-part name gives null.
			string[] parts = text.Trim().Split(new char[] { ' ', '\u3000' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length != 2)
			{
				return null;
			}
			// Text elements are counted rather than chars, so a surrogate pair or a letter with a
			// combining mark counts as one character.
			int familyLength = new StringInfo(parts[0]).LengthInTextElements;
			int givenLength = new StringInfo(parts[1]).LengthInTextElements;
			// The lengths are ordered short then long, so the lookup does not depend on which part
			// is longer. For example, a 3-character family name and a 2-character given name look
			// up Count1 2 and Count2 3.
			int count1 = Math.Min(familyLength, givenLength);
			int count2 = Math.Max(familyLength, givenLength);
			foreach (NameSpaceFactor factor in _factors)
			{
				if (factor.Count1 == count1 && factor.Count2 == count2)
				{
					spaceFactor = factor;
					return parts;
				}
			}
			return null;
		}
	}
}
