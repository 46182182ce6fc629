/*
 * Holds per-image drawing settings as serializable ObjectBase objects that raise change events.
 * ImageAttributes owns a stroke Pen and forwards that pen's own events to its listeners.
 * ImageAdjustment carries transparency, tone, blur, monotone, mosaic and threshold values. Every
 * setter wraps its write in BeginUpdate and EndUpdate(true), so an assignment produces one
 * Changing and one Changed. Every setter except TransparentColors skips an unchanged value. Both
 * classes copy through a protected copy constructor used by Clone, and restore from serialized
 * data under the same keys that GetObjectData writes.
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の描画属性（枠線）を表します。
	/// </summary>
	[Serializable]
	public class ImageAttributes : ObjectBase
	{
		/// <summary>
		/// The stroke is a child object: while it is attached, its Changing, ChangingCancel and
		/// Changed events are forwarded here, so editing the pen in place notifies this object's
		/// listeners.
		/// </summary>
		private Pen _stroke;

		public ImageAttributes()
		{
			// Pens.Transparent builds a new pen on each call, so this stroke is not shared.
			// Attaching works because the implicit ObjectBase constructor has already created the
			// forwarding handlers.
			_stroke = Pens.Transparent;
			AttachChild(_stroke);
		}

		/// <summary>
		/// The base copy constructor copies no state and only creates fresh forwarding handlers, so
		/// a clone starts with no event subscribers.
		/// </summary>
		protected ImageAttributes(ImageAttributes source)
			: base(source)
		{
			// The pen is cloned rather than shared. A shared pen would forward its changes to both
			// objects, and editing one stroke would alter the other.
			_stroke = source._stroke.Clone();
			AttachChild(_stroke);
		}

		protected ImageAttributes(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Event fields are NonSerialized, so the restored pen has no subscribers; attaching
			// here restores forwarding.
			_stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
			AttachChild(_stroke);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Stroke", _stroke);
		}

		/// <summary>画像の枠線。</summary>
		public Pen Stroke
		{
			get { return _stroke; }
			set
			{
				// Pen defines no equality operator, so this is a reference comparison: reassigning
				// the same instance does nothing, while a new pen with equal settings still raises
				// Changed.
				if (value != _stroke)
				{
					BeginUpdate();
					// Detaching before the swap means later edits to the old pen no longer reach
					// this object's listeners. AttachChild and DetachChild both ignore null.
					DetachChild(_stroke);
					_stroke = value;
					AttachChild(_stroke);
					EndUpdate(true);
				}
			}
		}

		public ImageAttributes Clone()
		{
			return new ImageAttributes(this);
		}
	}

	/// <summary>
	/// 単色化の種類を表します。
	/// </summary>
	[Serializable]
	public enum MonotoneTypes
	{
		/// <summary>単色化しない。</summary>
		None,
		/// <summary>グレー。</summary>
		Monochrome,
		/// <summary>セピア。</summary>
		Sepia,
		/// <summary>指定色（MonotoneColor）。</summary>
		Color,
	}

	/// <summary>
	/// 白黒 2 値化の種類を表します。
	/// </summary>
	[Serializable]
	public enum MonochromeTypes
	{
		/// <summary>2 値化しない。</summary>
		None,
		/// <summary>しきい値（ThresholdValue）で 2 値化する。</summary>
		Threshold,
	}

	/// <summary>
	/// 透明にする色と、その色とみなす範囲（0～100）を表します。
	/// </summary>
	[Serializable]
	public struct TransparentColor
	{
		/// <summary>
		/// As a struct, each array element holds its own color and range, so cloning a
		/// TransparentColor array also copies the values.
		/// </summary>
		private Color _color;
		private int _range;

		public TransparentColor(Color color, int range)
		{
			_color = color;
			_range = range;
		}

		public Color Color { get { return _color; } set { _color = value; } }
		/// <summary>透明にする範囲（0～100）。</summary>
		public int Range { get { return _range; } set { _range = value; } }
	}

	/// <summary>
	/// 画像の調整（透過、明るさ、コントラスト、ガンマ、ぼかし、単色化、モザイク、2 値化）を表します。
	/// </summary>
	[Serializable]
	public class ImageAdjustment : ObjectBase
	{
		/// <summary>
		/// These initializers give the neutral settings (gamma 1.0, blur and mosaic size 1,
		/// threshold 128). The copy and deserialization constructors overwrite every field, so the
		/// initializers affect only new instances.
		/// </summary>
		private bool _isTransparent;
		private TransparentColor[] _transparentColors = new TransparentColor[0];
		private int _brightness;
		private int _contrast;
		private double _gammaCorrection = 1.0;
		private bool _isBlur;
		private int _blurValue = 1;
		private MonotoneTypes _monotoneType = MonotoneTypes.None;
		private Color _monotoneColor = Colors.Black;
		private bool _isMosaic;
		private int _mosaicValue = 1;
		private MonochromeTypes _monochrome = MonochromeTypes.None;
		private int _thresholdValue = 128;

		/// <summary>グレー単色化の色。</summary>
		public static Color MonochromeColor
		{
			get { return Color.FromArgb(255, 128, 128, 128); }
		}

		/// <summary>セピア単色化の色。</summary>
		public static Color SepiaColor
		{
			get { return Color.FromArgb(255, 107, 74, 43); }
		}

		public ImageAdjustment()
		{
		}

		protected ImageAdjustment(ImageAdjustment source)
			: base(source)
		{
			_isTransparent = source._isTransparent;
			// Array.Clone copies the struct elements, so the clone shares no transparent colors
			// with the source. The remaining fields are plain values.
			_transparentColors = (TransparentColor[])source._transparentColors.Clone();
			_brightness = source._brightness;
			_contrast = source._contrast;
			_gammaCorrection = source._gammaCorrection;
			_isBlur = source._isBlur;
			_blurValue = source._blurValue;
			_monotoneType = source._monotoneType;
			_monotoneColor = source._monotoneColor;
			_isMosaic = source._isMosaic;
			_mosaicValue = source._mosaicValue;
			_monochrome = source._monochrome;
			_thresholdValue = source._thresholdValue;
		}

		protected ImageAdjustment(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_isTransparent = info.GetBoolean("IsTransparent");
			// Keys must match GetObjectData exactly; SerializationInfo throws
			// SerializationException for a missing name, so a new field has to be written and read
			// in both places.
			_transparentColors = (TransparentColor[])info.GetValue("TransparentColors", typeof(TransparentColor[]));
			_brightness = info.GetInt32("Brightness");
			_contrast = info.GetInt32("Contrast");
			_gammaCorrection = info.GetDouble("GammaCorrection");
			_isBlur = info.GetBoolean("IsBlur");
			_blurValue = info.GetInt32("BlurValue");
			// Enums are stored as int, following the ObjectBase remarks, and cast back here; the
			// cast accepts any int.
			_monotoneType = (MonotoneTypes)info.GetInt32("MonotoneType");
			_monotoneColor = (Color)info.GetValue("MonotoneColor", typeof(Color));
			_isMosaic = info.GetBoolean("IsMosaic");
			_mosaicValue = info.GetInt32("MosaicValue");
			_monochrome = (MonochromeTypes)info.GetInt32("Monochrome");
			_thresholdValue = info.GetInt32("ThresholdValue");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("IsTransparent", _isTransparent);
			info.AddValue("TransparentColors", _transparentColors);
			info.AddValue("Brightness", _brightness);
			info.AddValue("Contrast", _contrast);
			info.AddValue("GammaCorrection", _gammaCorrection);
			info.AddValue("IsBlur", _isBlur);
			info.AddValue("BlurValue", _blurValue);
			info.AddValue("MonotoneType", (int)_monotoneType);
			info.AddValue("MonotoneColor", _monotoneColor);
			info.AddValue("IsMosaic", _isMosaic);
			info.AddValue("MosaicValue", _mosaicValue);
			info.AddValue("Monochrome", (int)_monochrome);
			info.AddValue("ThresholdValue", _thresholdValue);
		}

		/// <summary>指定色を透明にするかどうか。</summary>
		public bool IsTransparent
		{
			get { return _isTransparent; }
			set { if (value != _isTransparent) { BeginUpdate(); _isTransparent = value; EndUpdate(true); } }
		}

		/// <summary>透明にする色。</summary>
		public TransparentColor[] TransparentColors
		{
			get { return _transparentColors; }
			// There is no equality check, so every assignment, even of the same array, raises
			// Changing and Changed. Editing elements of the returned array in place raises
			// nothing.
			set { BeginUpdate(); _transparentColors = value; EndUpdate(true); }
		}

		/// <summary>明るさ（-255～255、0 で変更なし）。</summary>
		public int Brightness
		{
			get { return _brightness; }
			set { if (value != _brightness) { BeginUpdate(); _brightness = value; EndUpdate(true); } }
		}

		/// <summary>コントラスト（-100～100、0 で変更なし）。</summary>
		public int Contrast
		{
			get { return _contrast; }
			set { if (value != _contrast) { BeginUpdate(); _contrast = value; EndUpdate(true); } }
		}

		/// <summary>ガンマ補正値（1.0 で変更なし）。</summary>
		public double GammaCorrection
		{
			get { return _gammaCorrection; }
			set { if (value != _gammaCorrection) { BeginUpdate(); _gammaCorrection = value; EndUpdate(true); } }
		}

		/// <summary>ぼかすかどうか。</summary>
		public bool IsBlur
		{
			get { return _isBlur; }
			set { if (value != _isBlur) { BeginUpdate(); _isBlur = value; EndUpdate(true); } }
		}

		/// <summary>ぼかしの強さ（ピクセル）。</summary>
		public int BlurValue
		{
			get { return _blurValue; }
			set { if (value != _blurValue) { BeginUpdate(); _blurValue = value; EndUpdate(true); } }
		}

		public MonotoneTypes MonotoneType
		{
			get { return _monotoneType; }
			set { if (value != _monotoneType) { BeginUpdate(); _monotoneType = value; EndUpdate(true); } }
		}

		/// <summary>MonotoneTypes.Color のときの単色化の色。</summary>
		public Color MonotoneColor
		{
			get { return _monotoneColor; }
			set { if (value != _monotoneColor) { BeginUpdate(); _monotoneColor = value; EndUpdate(true); } }
		}

		/// <summary>モザイクをかけるかどうか。</summary>
		public bool IsMosaic
		{
			get { return _isMosaic; }
			set { if (value != _isMosaic) { BeginUpdate(); _isMosaic = value; EndUpdate(true); } }
		}

		/// <summary>モザイクの升目の大きさ（ピクセル）。</summary>
		public int MosaicValue
		{
			get { return _mosaicValue; }
			set { if (value != _mosaicValue) { BeginUpdate(); _mosaicValue = value; EndUpdate(true); } }
		}

		public MonochromeTypes Monochrome
		{
			get { return _monochrome; }
			set { if (value != _monochrome) { BeginUpdate(); _monochrome = value; EndUpdate(true); } }
		}

		/// <summary>2 値化のしきい値（0～255）。</summary>
		public int ThresholdValue
		{
			get { return _thresholdValue; }
			set { if (value != _thresholdValue) { BeginUpdate(); _thresholdValue = value; EndUpdate(true); } }
		}

		public ImageAdjustment Clone()
		{
			return new ImageAdjustment(this);
		}
	}
}
