/*
 * Produces the text of a numbering frame from the arithmetic sequence set by Initial and
 * Increment. FormatNumber turns a value into digits, and the indexer wraps the result in the
 * prefix and suffix. Text chooses the position from the attached FramePages, and NumberBase.Render
 * passes that text to the inner part before drawing. Each settings setter ignores an equal value
 * and wraps a real change in BeginUpdate/EndUpdate(true); the FramePages setter does not. The copy
 * constructor, Copy and serialization all handle the same field list, and the page position is
 * cloned rather than shared.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// 連番を印字する枠です。n 番目 (0 から) の値は Initial + Increment × n で、
	/// 桁数、16 進、桁区切り、ゼロ埋め、接頭・接尾文字に従って文字列にします。
	/// </summary>
	[Serializable]
	public class NumberFrame : NumberBase
	{
		/// <summary>
		/// 番号の更新の単位です。
		/// </summary>
		public enum NumberingType
		{
			/// <summary>用紙ごとに番号を進めます。</summary>
			Per_Sheet = 0,
			/// <summary>帳票ページ (ラベル) ごとに番号を進めます。</summary>
			Per_Page = 1,
		}

		private double _initial = 1;
		private double _increment = 1;
		private int _integralDigits = 8;
		private int _decimalDigits = 0;
		private bool _hexadecimal = false;
		private bool _thousandsSeparator = false;
		private bool _zeroFill = false;
		private string _prefixText = string.Empty;
		private string _suffixText = string.Empty;
		private NumberingType _upType = NumberingType.Per_Page;
		/// <summary>
		/// Null by default, in which case Text uses position 0.
		/// </summary>
		private FramePages _framePages;

		/// <summary>
		/// NumberFrame クラスの新しいインスタンスを初期化します。
		/// </summary>
		public NumberFrame()
		{
		}

		/// <summary>
		/// 指定した枠のコピーを表す新しいインスタンスを初期化します。ページ位置は複製します。
		/// </summary>
		protected NumberFrame(NumberFrame source)
			: base(source)
		{
			// Runs after the base copy constructor. CopyCore clones FramePages, so the copy can
			// move to another page independently of the source.
			this.CopyCore(source);
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected NumberFrame(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_initial = info.GetDouble("NumberFrame_Initial");
			_increment = info.GetDouble("NumberFrame_Increment");
			_integralDigits = info.GetInt32("NumberFrame_IntegralDigits");
			_decimalDigits = info.GetInt32("NumberFrame_DecimalDigits");
			_hexadecimal = info.GetBoolean("NumberFrame_Hexadecimal");
			_thousandsSeparator = info.GetBoolean("NumberFrame_ThousandsSeparator");
			_zeroFill = info.GetBoolean("NumberFrame_ZeroFill");
			_prefixText = info.GetString("NumberFrame_PrefixText");
			_suffixText = info.GetString("NumberFrame_SuffixText");
			_upType = (NumberingType)info.GetInt32("NumberFrame_UpType");
			// Comes back null if null was saved, and Text then uses position 0.
			_framePages = (FramePages)info.GetValue("NumberFrame_FramePages", typeof(FramePages));
		}

		private void CopyCore(NumberFrame source)
		{
			_initial = source._initial;
			_increment = source._increment;
			_integralDigits = source._integralDigits;
			_decimalDigits = source._decimalDigits;
			_hexadecimal = source._hexadecimal;
			_thousandsSeparator = source._thousandsSeparator;
			_zeroFill = source._zeroFill;
			_prefixText = source._prefixText;
			_suffixText = source._suffixText;
			_upType = source._upType;
			// A cloned position, not a shared one, so advancing one frame does not move the other.
			_framePages = source._framePages == null ? null : source._framePages.Clone();
		}

		#region プロパティ

		/// <summary>最初の値を取得または設定します。</summary>
		[Browsable(false)]
		public virtual double Initial
		{
			get { return _initial; }
			// The same pattern is used by the setters below. An equal value causes no
			// notification, and doubles are compared exactly.
			set { if (value != _initial) { BeginUpdate(); _initial = value; EndUpdate(true); } }
		}

		/// <summary>増分を取得または設定します。</summary>
		[Browsable(false)]
		public virtual double Increment
		{
			get { return _increment; }
			set { if (value != _increment) { BeginUpdate(); _increment = value; EndUpdate(true); } }
		}

		/// <summary>整数部の桁数を取得または設定します。超えた上位の桁は印字しません。</summary>
		[Browsable(false)]
		public virtual int IntegralDigits
		{
			get { return _integralDigits; }
			set { if (value != _integralDigits) { BeginUpdate(); _integralDigits = value; EndUpdate(true); } }
		}

		/// <summary>小数部の桁数を取得または設定します。</summary>
		[Browsable(false)]
		public virtual int DecimalDigits
		{
			get { return _decimalDigits; }
			set { if (value != _decimalDigits) { BeginUpdate(); _decimalDigits = value; EndUpdate(true); } }
		}

		/// <summary>16 進数で印字するかどうかを取得または設定します (整数部だけを印字します)。</summary>
		[Browsable(false)]
		public virtual bool Hexadecimal
		{
			get { return _hexadecimal; }
			set { if (value != _hexadecimal) { BeginUpdate(); _hexadecimal = value; EndUpdate(true); } }
		}

		/// <summary>3 桁ごとに桁区切り (,) を入れるかどうかを取得または設定します。</summary>
		[Browsable(false)]
		public virtual bool ThousandsSeparator
		{
			get { return _thousandsSeparator; }
			set { if (value != _thousandsSeparator) { BeginUpdate(); _thousandsSeparator = value; EndUpdate(true); } }
		}

		/// <summary>整数部を桁数まで 0 で埋めるかどうかを取得または設定します。</summary>
		[Browsable(false)]
		public virtual bool ZeroFill
		{
			get { return _zeroFill; }
			set { if (value != _zeroFill) { BeginUpdate(); _zeroFill = value; EndUpdate(true); } }
		}

		/// <summary>番号の前に付ける文字列を取得または設定します。</summary>
		[Browsable(false)]
		public virtual string PrefixText
		{
			get { return _prefixText; }
			// Null is stored as an empty string. Setting null while the text is already empty
			// therefore triggers nothing.
			set { value = value ?? string.Empty; if (value != _prefixText) { BeginUpdate(); _prefixText = value; EndUpdate(true); } }
		}

		/// <summary>番号の後に付ける文字列を取得または設定します。</summary>
		[Browsable(false)]
		public virtual string SuffixText
		{
			get { return _suffixText; }
			set { value = value ?? string.Empty; if (value != _suffixText) { BeginUpdate(); _suffixText = value; EndUpdate(true); } }
		}

		/// <summary>番号の更新の単位を取得または設定します。</summary>
		[Browsable(false)]
		public virtual NumberingType UpType
		{
			get { return _upType; }
			set { if (value != _upType) { BeginUpdate(); _upType = value; EndUpdate(true); } }
		}

		/// <summary>現在のページ位置を取得または設定します。</summary>
		[Browsable(false)]
		public virtual FramePages FramePages
		{
			get { return _framePages; }
			// Stores the given object itself, with no BeginUpdate/EndUpdate. Later PageIndex
			// changes made through that object shift Text without any change notification.
			set { _framePages = value; }
		}

		/// <summary>
		/// 指定した位置 (0 から) の番号の文字列を取得します。
		/// </summary>
		public string this[uint index]
		{
			// Example: Initial 1, Increment 2, index 3 gives 7, which becomes "7" with the default
			// settings of 8 digits and no fill. The product is computed in double.
			get { return _prefixText + this.FormatNumber(_initial + _increment * index) + _suffixText; }
		}

		/// <summary>
		/// 現在のページ位置の番号の文字列を取得します。
		/// </summary>
		[Browsable(false)]
		public override string Text
		{
			get
			{
				// With no FramePages, or with a negative PageIndex, the first number (position 0)
				// is used.
				if (_framePages != null && _framePages.PageIndex >= 0)
				{
					return this[(uint)_framePages.PageIndex];
				}
				return this[0];
			}
		}

		#endregion

		#region 書式

		/// <summary>
		/// 数値を設定どおりの文字列にします (接頭・接尾文字は付けません)。
		/// </summary>
		public string FormatNumber(double value)
		{
			// The sign is removed here and added back at the end, so truncation, padding and
			// separators act only on the digits.
			bool negative = value < 0;
			double absolute = Math.Abs(value);
			// Any IntegralDigits below 1 behaves like 1.
			int integralDigits = Math.Max(1, _integralDigits);

			string integral;
			string fraction = string.Empty;
			if (_hexadecimal)
			{
				// Hex output drops the fraction and ignores DecimalDigits. Example: 255.7 gives
				// "FF".
				integral = ((long)Math.Floor(absolute)).ToString("X", CultureInfo.InvariantCulture);
			}
			else
			{
				// Clamped because Math.Round accepts only 0 to 15 fractional digits and throws
				// outside that range.
				int decimals = Math.Max(0, Math.Min(15, _decimalDigits));
				// Midpoints round away from zero, so 12.5 with 0 decimals gives "13". The
				// invariant culture guarantees '.' as the separator that IndexOf looks for.
				string text = Math.Round(absolute, decimals, MidpointRounding.AwayFromZero).ToString("F" + decimals, CultureInfo.InvariantCulture);
				int point = text.IndexOf('.');
				integral = point < 0 ? text : text.Substring(0, point);
				if (point >= 0)
				{
					fraction = text.Substring(point);
				}
			}

			// 桁数を超えた上位の桁は落とす
			if (integral.Length > integralDigits)
			{
				// Keeps the lowest digits. Example: "123456" with 4 digits becomes "3456".
				integral = integral.Substring(integral.Length - integralDigits);
			}
			if (_zeroFill)
			{
				// Example: "7" with 8 digits becomes "00000007".
				integral = integral.PadLeft(integralDigits, '0');
			}
			else
			{
				// This also strips zeros exposed by truncation. Example: 100045 with 4 digits
				// gives "0045" and then "45", and all zeros collapse to "0".
				integral = integral.TrimStart('0');
				if (integral.Length == 0)
				{
					integral = "0";
				}
			}
			if (_thousandsSeparator && !_hexadecimal)
			{
				StringBuilder builder = new StringBuilder();
				for (int i = 0; i < integral.Length; i++)
				{
					// A comma goes before each digit whose count of remaining digits is a multiple
					// of 3. Example: "1234567" gives "1,234,567", and zero-filled "00001234" gives
					// "00,001,234".
					if (i > 0 && (integral.Length - i) % 3 == 0)
					{
						builder.Append(',');
					}
					builder.Append(integral[i]);
				}
				integral = builder.ToString();
			}

			// Example: -1234 with ZeroFill and 6 digits gives "-001234".
			return (negative ? "-" : string.Empty) + integral + fraction;
		}

		#endregion

		#region 複製とシリアル化

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new NumberFrame(this);
		}

		/// <summary>
		/// 指定した枠の内容をこの枠へ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			NumberFrame source = sender as NumberFrame;
			// Any other type, and null, is rejected.
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			// Both the base fields and this class's fields are replaced inside one
			// BeginUpdate/EndUpdate pair.
			base.Copy(source);
			this.CopyCore(source);
			EndUpdate(true);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NumberFrame_Initial", _initial);
			info.AddValue("NumberFrame_Increment", _increment);
			info.AddValue("NumberFrame_IntegralDigits", _integralDigits);
			info.AddValue("NumberFrame_DecimalDigits", _decimalDigits);
			info.AddValue("NumberFrame_Hexadecimal", _hexadecimal);
			info.AddValue("NumberFrame_ThousandsSeparator", _thousandsSeparator);
			info.AddValue("NumberFrame_ZeroFill", _zeroFill);
			info.AddValue("NumberFrame_PrefixText", _prefixText);
			info.AddValue("NumberFrame_SuffixText", _suffixText);
			// The enum is saved as an int and cast back on load. The keys here must match the
			// serialization constructor.
			info.AddValue("NumberFrame_UpType", (int)_upType);
			info.AddValue("NumberFrame_FramePages", _framePages);
		}

		#endregion
	}
}
