/*
 * Describes the box around text: background brush, border pen, writing direction, wrapping,
 * in-line and line alignment, margins, and character and line spacing. FourWay is a plain value
 * holder for the four margin sides. TextFrame attaches its brush and pen as children after each
 * constructor and swaps them by detaching, then attaching. Each setter skips unchanged values and
 * otherwise brackets the change with BeginUpdate and EndUpdate(true). Spacing is stored in one
 * space unit and converted by the Get and Set methods.
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字の方向を表します。
	/// </summary>
	[Serializable]
	public enum TextDirection
	{
		/// <summary>横書き。</summary>
		Horizontal,
		/// <summary>縦書き（行は右から左へ進む）。</summary>
		VerticalLeft,
		/// <summary>縦書き（行は左から右へ進む）。</summary>
		VerticalRight,
	}

	/// <summary>
	/// 枠内での折り返しを表します。
	/// </summary>
	[Serializable]
	public enum TextWrapping
	{
		/// <summary>折り返さない。</summary>
		None,
		/// <summary>枠の幅で折り返す（文字単位）。</summary>
		On,
	}

	/// <summary>
	/// 行内の文字の揃え方を表します。
	/// </summary>
	[Serializable]
	public enum TextAlignment
	{
		/// <summary>既定（左揃えと同じ）。</summary>
		Default,
		/// <summary>左（縦書きでは上）揃え。</summary>
		Left,
		/// <summary>中央揃え。</summary>
		Center,
		/// <summary>右（縦書きでは下）揃え。</summary>
		Right,
		/// <summary>均等割り付け。</summary>
		Justify,
	}

	/// <summary>
	/// 枠内での行の揃え方を表します。
	/// </summary>
	[Serializable]
	public enum LineAlignment
	{
		/// <summary>上（縦書きでは右）揃え。</summary>
		Top,
		/// <summary>中央揃え。</summary>
		Center,
		/// <summary>下（縦書きでは左）揃え。</summary>
		Bottom,
	}

	/// <summary>
	/// 上下左右の 4 方向の値（余白など）を表します。
	/// </summary>
	[Serializable]
	public struct FourWay
	{
		private double _left;
		private double _top;
		private double _right;
		private double _bottom;

		public FourWay(double left, double top, double right, double bottom)
		{
			_left = left;
			_top = top;
			_right = right;
			_bottom = bottom;
		}

		public double Left { get { return _left; } set { _left = value; } }
		public double Top { get { return _top; } set { _top = value; } }
		public double Right { get { return _right; } set { _right = value; } }
		public double Bottom { get { return _bottom; } set { _bottom = value; } }

		public static bool operator ==(FourWay a, FourWay b)
		{
			// This is an exact double comparison on all four sides, so a NaN side makes a value
			// unequal to itself.
			return a._left == b._left && a._top == b._top && a._right == b._right && a._bottom == b._bottom;
		}

		public static bool operator !=(FourWay a, FourWay b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return (obj is FourWay) && this == (FourWay)obj;
		}

		public override int GetHashCode()
		{
			// A plain XOR of the four hashes means margins that are permutations of each other,
			// such as (1, 2, 3, 4) and (4, 3, 2, 1), hash the same, although == still tells them
			// apart.
			return _left.GetHashCode() ^ _top.GetHashCode() ^ _right.GetHashCode() ^ _bottom.GetHashCode();
		}
	}

	/// <summary>
	/// 文字の枠（背景、枠線、方向、折り返し、揃え、余白、文字間隔と行間隔）を表します。
	/// </summary>
	[Serializable]
	public class TextFrame : ObjectBase
	{
		private Brush _fill;
		private Pen _stroke;
		private TextDirection _direction = TextDirection.Horizontal;
		private TextWrapping _wrapping = TextWrapping.None;
		/// <summary>
		/// The field starts at Left, not at the enum's Default member.
		/// </summary>
		private TextAlignment _textAlignment = TextAlignment.Left;
		private LineAlignment _lineAlignment = LineAlignment.Top;
		/// <summary>余白（部品の単位）。描画処理から直接参照されます。</summary>
		public FourWay _mergin;
		private double _characterSpacing;
		private double _lineSpacing;
		private UnitType _spaceUnit;

		public TextFrame()
		{
			_fill = Brushes.Transparent;
			_stroke = Pens.Transparent;
			// Only the space unit comes from ConfigSettings. The fill starts transparent, not
			// black as in TextFont.
			_spaceUnit = ConfigSettings.TextFrame.DefaultSpaceUnit;
			Attach();
		}

		protected TextFrame(TextFrame source)
			: base(source)
		{
			_fill = source._fill.Clone();
			_stroke = source._stroke.Clone();
			_direction = source._direction;
			_wrapping = source._wrapping;
			_textAlignment = source._textAlignment;
			_lineAlignment = source._lineAlignment;
			// FourWay is a struct, so this copies the margins by value, while fill and stroke are
			// cloned.
			_mergin = source._mergin;
			_characterSpacing = source._characterSpacing;
			_lineSpacing = source._lineSpacing;
			_spaceUnit = source._spaceUnit;
			Attach();
		}

		protected TextFrame(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Each key must match the one GetObjectData writes, and the enum fields are read back
			// as int. Renaming a key or renumbering an enum therefore breaks reading saved data.
			_fill = (Brush)info.GetValue("Fill", typeof(Brush));
			_stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
			_direction = (TextDirection)info.GetInt32("Direction");
			_wrapping = (TextWrapping)info.GetInt32("Wrapping");
			_textAlignment = (TextAlignment)info.GetInt32("TextAlignment");
			_lineAlignment = (LineAlignment)info.GetInt32("LineAlignment");
			// The margins come back as a boxed FourWay and are unboxed into the field.
			_mergin = (FourWay)info.GetValue("Mergin", typeof(FourWay));
			_characterSpacing = info.GetDouble("CharacterSpacing");
			_lineSpacing = info.GetDouble("LineSpacing");
			_spaceUnit = (UnitType)info.GetInt32("SpaceUnit");
			Attach();
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Fill", _fill);
			info.AddValue("Stroke", _stroke);
			info.AddValue("Direction", (int)_direction);
			info.AddValue("Wrapping", (int)_wrapping);
			info.AddValue("TextAlignment", (int)_textAlignment);
			info.AddValue("LineAlignment", (int)_lineAlignment);
			info.AddValue("Mergin", _mergin);
			info.AddValue("CharacterSpacing", _characterSpacing);
			info.AddValue("LineSpacing", _lineSpacing);
			info.AddValue("SpaceUnit", (int)_spaceUnit);
		}

		private void Attach()
		{
			// Called at the end of every constructor, after the brush and pen fields hold their
			// final objects.
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		/// <summary>枠の背景。</summary>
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

		/// <summary>枠線。</summary>
		public Pen Stroke
		{
			get { return _stroke; }
			set
			{
				if (value != _stroke)
				{
					BeginUpdate();
					// Same detach-then-attach order as Fill, applied to the border pen.
					DetachChild(_stroke);
					_stroke = value;
					AttachChild(_stroke);
					EndUpdate(true);
				}
			}
		}

		public TextDirection Direction
		{
			get { return _direction; }
			set
			{
				if (value != _direction)
				{
					BeginUpdate();
					_direction = value;
					EndUpdate(true);
				}
			}
		}

		public TextWrapping Wrapping
		{
			get { return _wrapping; }
			set
			{
				if (value != _wrapping)
				{
					BeginUpdate();
					_wrapping = value;
					EndUpdate(true);
				}
			}
		}

		public TextAlignment TextAlignment
		{
			get { return _textAlignment; }
			set
			{
				if (value != _textAlignment)
				{
					BeginUpdate();
					_textAlignment = value;
					EndUpdate(true);
				}
			}
		}

		public LineAlignment LineAlignment
		{
			get { return _lineAlignment; }
			set
			{
				if (value != _lineAlignment)
				{
					BeginUpdate();
					_lineAlignment = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>余白（部品の単位）。</summary>
		public FourWay Mergin
		{
			// Assignments made directly to the public _mergin field bypass this setter, so they
			// skip BeginUpdate and EndUpdate.
			get { return _mergin; }
			set
			{
				if (value != _mergin)
				{
					BeginUpdate();
					_mergin = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>文字間隔（間隔の単位、既定は mm）。</summary>
		public double CharacterSpacing
		{
			get { return _characterSpacing; }
			set
			{
				// Setters compare with !=, so assigning NaN counts as a change every time.
				if (value != _characterSpacing)
				{
					BeginUpdate();
					_characterSpacing = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>行間隔（間隔の単位、既定は mm）。</summary>
		public double LineSpacing
		{
			get { return _lineSpacing; }
			set
			{
				if (value != _lineSpacing)
				{
					BeginUpdate();
					_lineSpacing = value;
					EndUpdate(true);
				}
			}
		}

		public double GetCharacterSpacing(UnitType unit)
		{
			// The requested unit comes first and the stored space unit second. SetCharacterSpacing
			// and SetLineSpacing pass them the other way round, converting into the stored unit
			// before calling the property setter.
			return UnitTypeConverter.ToValue(unit, _spaceUnit, _characterSpacing);
		}

		public void SetCharacterSpacing(UnitType unit, double value)
		{
			// Going through the property means a converted value equal to the current one causes
			// no update.
			CharacterSpacing = UnitTypeConverter.ToValue(_spaceUnit, unit, value);
		}

		public double GetLineSpacing(UnitType unit)
		{
			return UnitTypeConverter.ToValue(unit, _spaceUnit, _lineSpacing);
		}

		public void SetLineSpacing(UnitType unit, double value)
		{
			LineSpacing = UnitTypeConverter.ToValue(_spaceUnit, unit, value);
		}

		/// <summary>背景と枠線も含めて複製します。</summary>
		public TextFrame Clone()
		{
			return new TextFrame(this);
		}
	}
}
