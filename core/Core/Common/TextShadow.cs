/*
 * Describes a text shadow: its kind, a fill brush and outline pen held as attached child objects,
 * a skew angle and an offset from the text. The offset is reachable only through GetShadowPosition
 * and SetShadowPosition, which convert each coordinate between the caller's unit and the stored
 * one. The stored unit is set in the constructors, and no member here changes it afterwards.
 * Setters and SetShadowPosition make no change for equal values and otherwise bracket the
 * assignment with BeginUpdate and EndUpdate(true).
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字の影の種類を表します。
	/// </summary>
	[Serializable]
	public enum TextShadowType
	{
		/// <summary>影なし。</summary>
		None,
		/// <summary>移動（ずらした影）。</summary>
		Translate,
		/// <summary>伸長（傾けた影）。</summary>
		Skew,
	}

	/// <summary>
	/// 文字の影を表します。
	/// </summary>
	[Serializable]
	public class TextShadow : ObjectBase
	{
		private TextShadowType _type = TextShadowType.None;
		private Brush _fill;
		private Pen _stroke;
		private double _skewAngle;
		private PointD _position;
		private UnitType _unit;

		public TextShadow()
		{
			_fill = Brushes.Silver;
			_stroke = Pens.Transparent;
			_unit = UnitType.Mm;
			// The defaults are no shadow, a silver fill, and an offset of 0.5 in each direction in
			// millimetres.
			_position = new PointD(0.5, 0.5);
			Attach();
		}

		protected TextShadow(TextShadow source)
			: base(source)
		{
			_type = source._type;
			_fill = source._fill.Clone();
			_stroke = source._stroke.Clone();
			_skewAngle = source._skewAngle;
			// PointD is a struct, so the offset is copied by value, while fill and stroke are
			// cloned.
			_position = source._position;
			_unit = source._unit;
			Attach();
		}

		protected TextShadow(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_type = (TextShadowType)info.GetInt32("Type");
			_fill = (Brush)info.GetValue("Fill", typeof(Brush));
			_stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
			_skewAngle = info.GetDouble("SkewAngle");
			// The offset is read back as a boxed PointD under the same key that GetObjectData
			// writes.
			_position = (PointD)info.GetValue("Position", typeof(PointD));
			_unit = (UnitType)info.GetInt32("Unit");
			Attach();
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Type", (int)_type);
			info.AddValue("Fill", _fill);
			info.AddValue("Stroke", _stroke);
			info.AddValue("SkewAngle", _skewAngle);
			info.AddValue("Position", _position);
			info.AddValue("Unit", (int)_unit);
		}

		private void Attach()
		{
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		public TextShadowType Type
		{
			get { return _type; }
			set
			{
				if (value != _type)
				{
					BeginUpdate();
					_type = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>影の塗り。</summary>
		public Brush Fill
		{
			get { return _fill; }
			set
			{
				if (value != _fill)
				{
					BeginUpdate();
					// Detaching before the field changes and attaching before EndUpdate keeps the
					// registered child equal to _fill when the update ends.
					DetachChild(_fill);
					_fill = value;
					AttachChild(_fill);
					EndUpdate(true);
				}
			}
		}

		/// <summary>影の輪郭。</summary>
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

		/// <summary>伸長の傾き角度（度）。</summary>
		public double SkewAngle
		{
			get { return _skewAngle; }
			set
			{
				if (value != _skewAngle)
				{
					BeginUpdate();
					_skewAngle = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>文字からの影のずれを指定単位で返します。</summary>
		public PointD GetShadowPosition(UnitType unit)
		{
			return new PointD(UnitTypeConverter.ToValue(unit, _unit, _position.X), UnitTypeConverter.ToValue(unit, _unit, _position.Y));
		}

		/// <summary>指定単位の値で文字からの影のずれを設定します。</summary>
		public void SetShadowPosition(UnitType unit, PointD position)
		{
			// Both coordinates are converted into the stored unit first, and the comparison uses
			// the converted point. A value that equals the current offset after conversion
			// triggers no update.
			PointD value = new PointD(UnitTypeConverter.ToValue(_unit, unit, position.X), UnitTypeConverter.ToValue(_unit, unit, position.Y));
			if (value != _position)
			{
				BeginUpdate();
				_position = value;
				EndUpdate(true);
			}
		}

		/// <summary>塗りと輪郭も含めて複製します。</summary>
		public TextShadow Clone()
		{
			return new TextShadow(this);
		}
	}
}
