/*
 * Describes text styling as a face name, a size with its unit, combinable style flags, a fill
 * brush and an outline pen. The brush and pen are registered through AttachChild at the end of
 * every constructor, and their setters detach the old object before attaching the new one. Each
 * setter does nothing when the value is unchanged and otherwise wraps the assignment in
 * BeginUpdate and EndUpdate(true). Sizes can be read or written in any UnitType through
 * UnitTypeConverter, while the stored unit stays the same.
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字のスタイルを表します（組み合わせ可能）。
	/// </summary>
	[Serializable]
	[Flags]
	public enum FontStyle
	{
		/// <summary>標準。</summary>
		Regular = 0,
		/// <summary>太字。</summary>
		Bold = 1,
		/// <summary>斜体。</summary>
		Italic = 2,
		/// <summary>下線。</summary>
		Underline = 4,
		/// <summary>取り消し線。</summary>
		Strikeout = 8,
	}

	/// <summary>
	/// よく使う FontStyle の値を提供します。
	/// </summary>
	public static class FontStyles
	{
		public const FontStyle Bold = FontStyle.Bold;
		public const FontStyle Italic = FontStyle.Italic;
	}

	/// <summary>
	/// 文字のフォント（書体、サイズ、スタイル、塗り、輪郭）を表します。
	/// </summary>
	[Serializable]
	public class TextFont : ObjectBase
	{
		private string _name;
		private double _size;
		private UnitType _unit;
		private FontStyle _style = FontStyle.Regular;
		private Brush _fill;
		private Pen _stroke;

		public TextFont()
		{
			// The face, unit and size defaults are copied from ConfigSettings when the font is
			// built, so later changes to those settings do not alter fonts that already exist.
			_name = ConfigSettings.TextFont.DefaultName;
			_unit = ConfigSettings.TextFont.DefaultUnit;
			_size = ConfigSettings.TextFont.DefaultSize;
			_fill = Brushes.Black;
			_stroke = Pens.Transparent;
			Attach();
		}

		protected TextFont(TextFont source)
			: base(source)
		{
			_name = source._name;
			_size = source._size;
			_unit = source._unit;
			_style = source._style;
			// Fill and stroke are taken through Clone() rather than shared by reference, and
			// Attach then registers those new objects with this font.
			_fill = source._fill.Clone();
			_stroke = source._stroke.Clone();
			Attach();
		}

		protected TextFont(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_name = info.GetString("Name");
			_size = info.GetDouble("Size");
			// Enums are stored as int, so reading depends on the numeric values staying as they
			// were when the data was written.
			_unit = (UnitType)info.GetInt32("Unit");
			_style = (FontStyle)info.GetInt32("Style");
			_fill = (Brush)info.GetValue("Fill", typeof(Brush));
			_stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
			Attach();
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Every key written here must match the one the serialization constructor reads, or
			// saved fonts cannot be read back.
			base.GetObjectData(info, context);
			info.AddValue("Name", _name);
			info.AddValue("Size", _size);
			info.AddValue("Unit", (int)_unit);
			info.AddValue("Style", (int)_style);
			info.AddValue("Fill", _fill);
			info.AddValue("Stroke", _stroke);
		}

		private void Attach()
		{
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		/// <summary>書体名。</summary>
		public string Name
		{
			get { return _name; }
			set
			{
				if (value != _name)
				{
					BeginUpdate();
					_name = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>サイズ（Unit 単位）。</summary>
		public double Size
		{
			get { return _size; }
			set
			{
				if (value != _size)
				{
					BeginUpdate();
					_size = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>Size の単位。</summary>
		public UnitType Unit
		{
			get { return _unit; }
			set
			{
				if (value != _unit)
				{
					BeginUpdate();
					_unit = value;
					EndUpdate(true);
				}
			}
		}

		public FontStyle Style
		{
			get { return _style; }
			set
			{
				if (value != _style)
				{
					BeginUpdate();
					_style = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>文字の塗り。</summary>
		public Brush Fill
		{
			get { return _fill; }
			set
			{
				if (value != _fill)
				{
					BeginUpdate();
					// Detaching the old brush before overwriting the field, and attaching the new
					// one before EndUpdate, keeps the child registration matching whatever _fill
					// holds when the update ends.
					DetachChild(_fill);
					_fill = value;
					AttachChild(_fill);
					EndUpdate(true);
				}
			}
		}

		/// <summary>文字の輪郭。</summary>
		public Pen Stroke
		{
			get { return _stroke; }
			set
			{
				if (value != _stroke)
				{
					BeginUpdate();
					DetachChild(_stroke);
					_stroke = value;
					AttachChild(_stroke);
					EndUpdate(true);
				}
			}
		}

		/// <summary>サイズを指定単位で返します。</summary>
		public double GetFontSize(UnitType unit)
		{
			// The wanted unit is passed first and the stored unit second. SetFontSize swaps them,
			// so the incoming value is converted into the stored unit before Size is set.
			return UnitTypeConverter.ToValue(unit, _unit, _size);
		}

		/// <summary>指定単位の値でサイズを設定します。</summary>
		public void SetFontSize(UnitType unit, double size)
		{
			// Going through the Size property means a converted value equal to the current size
			// causes no update.
			Size = UnitTypeConverter.ToValue(_unit, unit, size);
		}

		/// <summary>塗りと輪郭も含めて複製します。</summary>
		public TextFont Clone()
		{
			return new TextFont(this);
		}
	}
}
