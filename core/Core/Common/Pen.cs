/*
 * Describes a stroke. The enums define dash styles, line caps and joins, and Pen combines a child
 * Brush with a width, its unit and those shapes as an ObjectBase that raises change events. The
 * pen subscribes to its brush's events, so editing the brush in place is reported through the pen,
 * and a cloned pen gets its own brush. Width stays in the pen's own unit and is converted on
 * request by GetPenWidth and SetPenWidth. Pens returns a new pen on every call.
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 線種を表します。値は線種選択リストの並び順と一致させています。
	/// </summary>
	[Serializable]
	public enum DashStyle
	{
		/// <summary>実線。</summary>
		Solid = 0,
		/// <summary>破線。</summary>
		Dash = 1,
		/// <summary>一点鎖線。</summary>
		DashDot = 2,
		/// <summary>二点鎖線。</summary>
		DashDotDot = 3,
		/// <summary>点線。</summary>
		Dot = 4,
	}

	/// <summary>
	/// 線端の形状を表します。値は線端選択リストの並び順と一致させています。
	/// </summary>
	[Serializable]
	public enum LineCap
	{
		/// <summary>平坦（飾りなし）。</summary>
		None = 0,
		/// <summary>丸み。</summary>
		Round = 1,
		/// <summary>四角形。</summary>
		Square = 2,
		/// <summary>三角形。</summary>
		Triangle = 3,
		/// <summary>矢印。</summary>
		Arrow = 4,
	}

	/// <summary>
	/// 線の接合点の形状を表します。値は接合点選択リストの並び順と一致させています。
	/// </summary>
	[Serializable]
	public enum LineJoin
	{
		/// <summary>鋭角。</summary>
		Miter = 0,
		/// <summary>面取り。</summary>
		Bevel = 1,
		/// <summary>角丸。</summary>
		Round = 2,
	}

	/// <summary>
	/// 線の属性（ブラシ、幅、線種、線端など）を表します。
	/// </summary>
	[Serializable]
	public class Pen : ObjectBase
	{
		/// <summary>
		/// The brush is the only child object; every other field is a plain value.
		/// </summary>
		private Brush _brush;
		private double _width;
		private UnitType _unit;
		private DashStyle _dashStyle = DashStyle.Solid;
		private LineCap _startCap = LineCap.None;
		private LineCap _endCap = LineCap.None;
		private LineCap _dashCap = LineCap.None;
		private LineJoin _lineJoin = LineJoin.Miter;
		/// <summary>
		/// The defaults are a miter limit of 10 and arrowheads 3 mm long opening at 30 degrees; the
		/// copy and deserialization constructors overwrite all of them.
		/// </summary>
		private double _miterLimit = 10.0;
		private double _arrowLength = 3.0;
		private double _arrowDegrees = 30.0;

		/// <summary>
		/// 黒、幅 1 ピクセルのペンを作成します。
		/// </summary>
		public Pen()
			: this(Colors.Black)
		{
		}

		/// <summary>
		/// 指定色、幅 1 ピクセルのペンを作成します。
		/// </summary>
		public Pen(Color color)
			: this(new SolidBrush(color), UnitType.Pixel, 1.0)
		{
		}

		/// <summary>
		/// 指定ブラシ、単位、幅のペンを作成します。
		/// </summary>
		public Pen(Brush brush, UnitType unit, double width)
		{
			// The brush is stored as passed, not copied, so the caller shares it, and later edits
			// to it raise this pen's Changed. The implicit ObjectBase constructor has already
			// created the handlers used by AttachChild.
			_brush = brush;
			_unit = unit;
			_width = width;
			AttachChild(_brush);
		}

		protected Pen(Pen source)
			: base(source)
		{
			// Cloning the brush gives the copy its own child, so editing one pen's brush neither
			// alters nor notifies the other pen.
			_brush = source._brush.Clone();
			_width = source._width;
			_unit = source._unit;
			_dashStyle = source._dashStyle;
			_startCap = source._startCap;
			_endCap = source._endCap;
			_dashCap = source._dashCap;
			_lineJoin = source._lineJoin;
			_miterLimit = source._miterLimit;
			_arrowLength = source._arrowLength;
			_arrowDegrees = source._arrowDegrees;
			AttachChild(_brush);
		}

		protected Pen(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The restored brush has no subscribers, since event fields are NonSerialized; the
			// AttachChild below restores forwarding.
			_brush = (Brush)info.GetValue("Brush", typeof(Brush));
			_width = info.GetDouble("Width");
			// Enum fields are read as int because GetObjectData writes them as int.
			_unit = (UnitType)info.GetInt32("Unit");
			_dashStyle = (DashStyle)info.GetInt32("DashStyle");
			_startCap = (LineCap)info.GetInt32("StartCap");
			_endCap = (LineCap)info.GetInt32("EndCap");
			_dashCap = (LineCap)info.GetInt32("DashCap");
			_lineJoin = (LineJoin)info.GetInt32("LineJoin");
			_miterLimit = info.GetDouble("MiterLimit");
			_arrowLength = info.GetDouble("ArrowLength");
			_arrowDegrees = info.GetDouble("ArrowDegrees");
			AttachChild(_brush);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Brush", _brush);
			info.AddValue("Width", _width);
			info.AddValue("Unit", (int)_unit);
			info.AddValue("DashStyle", (int)_dashStyle);
			info.AddValue("StartCap", (int)_startCap);
			info.AddValue("EndCap", (int)_endCap);
			info.AddValue("DashCap", (int)_dashCap);
			info.AddValue("LineJoin", (int)_lineJoin);
			info.AddValue("MiterLimit", _miterLimit);
			info.AddValue("ArrowLength", _arrowLength);
			info.AddValue("ArrowDegrees", _arrowDegrees);
		}

		/// <summary>線を塗るブラシ。</summary>
		public Brush Brush
		{
			get { return _brush; }
			set
			{
				if (value != _brush)
				{
					BeginUpdate();
					// Detaching first stops later edits to the old brush from reaching this pen,
					// and the surrounding BeginUpdate and EndUpdate make the swap a single
					// Changing and Changed pair.
					DetachChild(_brush);
					_brush = value;
					AttachChild(_brush);
					EndUpdate(true);
				}
			}
		}

		/// <summary>線の幅（Unit 単位）。</summary>
		public double Width
		{
			get { return _width; }
			set
			{
				if (value != _width)
				{
					BeginUpdate();
					_width = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>Width の単位。</summary>
		public UnitType Unit
		{
			get { return _unit; }
			set
			{
				// Changing the unit does not rescale Width, so a width of 1.0 in pixels becomes
				// 1.0 in the new unit.
				if (value != _unit)
				{
					BeginUpdate();
					_unit = value;
					EndUpdate(true);
				}
			}
		}

		public DashStyle DashStyle
		{
			get { return _dashStyle; }
			set
			{
				if (value != _dashStyle)
				{
					BeginUpdate();
					_dashStyle = value;
					EndUpdate(true);
				}
			}
		}

		public LineCap StartCap
		{
			get { return _startCap; }
			set
			{
				if (value != _startCap)
				{
					BeginUpdate();
					_startCap = value;
					EndUpdate(true);
				}
			}
		}

		public LineCap EndCap
		{
			get { return _endCap; }
			set
			{
				if (value != _endCap)
				{
					BeginUpdate();
					_endCap = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>破線の各線分の端の形状。</summary>
		public LineCap DashCap
		{
			get { return _dashCap; }
			set
			{
				if (value != _dashCap)
				{
					BeginUpdate();
					_dashCap = value;
					EndUpdate(true);
				}
			}
		}

		public LineJoin LineJoin
		{
			get { return _lineJoin; }
			set
			{
				if (value != _lineJoin)
				{
					BeginUpdate();
					_lineJoin = value;
					EndUpdate(true);
				}
			}
		}

		public double MiterLimit
		{
			get { return _miterLimit; }
			set
			{
				if (value != _miterLimit)
				{
					BeginUpdate();
					_miterLimit = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>矢印の長さ（mm）。</summary>
		public double ArrowLength
		{
			get { return _arrowLength; }
			set
			{
				if (value != _arrowLength)
				{
					BeginUpdate();
					_arrowLength = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>矢印の開き角度（度）。</summary>
		public double ArrowDegrees
		{
			get { return _arrowDegrees; }
			set
			{
				if (value != _arrowDegrees)
				{
					BeginUpdate();
					_arrowDegrees = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 線の幅を指定単位で返します。
		/// </summary>
		public double GetPenWidth(UnitType unit)
		{
			// Converts the stored width from the pen's unit into the requested unit; the stored
			// value does not change.
			return UnitTypeConverter.ToValue(unit, _unit, _width);
		}

		/// <summary>
		/// 指定単位の値で線の幅を設定します。
		/// </summary>
		public void SetPenWidth(UnitType unit, double width)
		{
			// Converts from the caller's unit into the pen's unit and assigns through Width, so an
			// unchanged result raises no event.
			Width = UnitTypeConverter.ToValue(_unit, unit, width);
		}

		/// <summary>
		/// ブラシも含めて複製します。
		/// </summary>
		public Pen Clone()
		{
			return new Pen(this);
		}
	}

	/// <summary>
	/// 定義済みの単色ペン（幅 1 ピクセル）を提供します。呼び出しごとに新しいインスタンスを返します。
	/// </summary>
	public static class Pens
	{
		/// <summary>
		/// Each property builds a new Pen, so editing one returned pen never affects a pen held by
		/// another caller.
		/// </summary>
		public static Pen Black { get { return new Pen(Colors.Black); } }
		public static Pen Blue { get { return new Pen(Colors.Blue); } }
		public static Pen PaleVioletRed { get { return new Pen(Colors.PaleVioletRed); } }
		public static Pen Red { get { return new Pen(Colors.Red); } }
		public static Pen Transparent { get { return new Pen(Colors.Transparent); } }
	}
}
