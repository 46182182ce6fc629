/*
 * Defines the brushes that shapes are filled with. An abstract base sets the brush-kind and
 * cloning contract, and concrete solid, gradient, hatch and image brushes build on it, along with
 * a factory of ready-made solid brushes. Each concrete brush has a copy constructor used by Clone
 * and a deserialization constructor that reads the keys GetObjectData writes. Property setters
 * assign inside BeginUpdate and EndUpdate(true) from the base object, and all but
 * GradientBrush.Colors skip unchanged values. Enum-typed fields are saved as ints, so renumbering
 * an enum changes the meaning of saved data.
 */
using System;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// ブラシの種類を表します。
	/// </summary>
	[Serializable]
	public enum BrushType
	{
		/// <summary>塗りつぶしなし（透明な単色ブラシ）。</summary>
		None,
		/// <summary>単色。</summary>
		Solid,
		/// <summary>網点（ハッチ）。</summary>
		Hatch,
		/// <summary>画像。</summary>
		Image,
		/// <summary>グラデーション。</summary>
		Gradient,
		/// <summary>多孔線。</summary>
		Hole,
		/// <summary>二重線。</summary>
		Double,
		/// <summary>加工済み。</summary>
		Processed,
	}

	/// <summary>
	/// 図形の内部や線を塗るブラシの基本クラスです。
	/// </summary>
	[Serializable]
	public abstract class Brush : ObjectBase
	{
		protected Brush()
		{
		}

		/// <summary>
		/// Chains to the base copy constructor; each derived copy constructor calls this before
		/// copying its own fields, so base state is in place first.
		/// </summary>
		protected Brush(Brush source)
			: base(source)
		{
		}

		/// <summary>
		/// Each derived deserialization constructor chains here, so the base reads its keys before
		/// the derived class reads its own.
		/// </summary>
		protected Brush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>ブラシの種類。</summary>
		public abstract BrushType Type { get; }

		/// <summary>ブラシの複製を作成します。</summary>
		public abstract Brush Clone();
	}

	/// <summary>
	/// 単色のブラシです。アルファ値 0 の色は「塗りつぶしなし」（BrushType.None）として扱います。
	/// </summary>
	[Serializable]
	public class SolidBrush : Brush
	{
		/// <summary>
		/// The only field Type looks at: an alpha of 0 makes the brush BrushType.None whatever the
		/// RGB bytes are.
		/// </summary>
		private Color _color;
		/// <summary>
		/// The color-table flag and set number are stored, copied and serialized with the color,
		/// but nothing in this class reads them to choose a color.
		/// </summary>
		private bool _isColorTable;
		private int _colorTableSet;

		/// <summary>
		/// The default is opaque black, so a new SolidBrush reports BrushType.Solid.
		/// </summary>
		public SolidBrush()
			: this(Colors.Black)
		{
		}

		public SolidBrush(Color color)
		{
			_color = color;
		}

		protected SolidBrush(SolidBrush source)
			: base(source)
		{
			// Color is a struct, so the copied value shares nothing with the source.
			_color = source._color;
			_isColorTable = source._isColorTable;
			_colorTableSet = source._colorTableSet;
		}

		protected SolidBrush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads back the same key names GetObjectData writes; renaming a key on one side
			// breaks loading of saved data.
			_color = (Color)info.GetValue("Color", typeof(Color));
			_isColorTable = info.GetBoolean("IsColorTable");
			_colorTableSet = info.GetInt32("ColorTableSet");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Color", _color);
			info.AddValue("IsColorTable", _isColorTable);
			info.AddValue("ColorTableSet", _colorTableSet);
		}

		public override BrushType Type
		{
			// Derived from alpha rather than stored: Colors.Transparent (A=0) gives None, while
			// any alpha from 1 to 255 gives Solid, so setting Color can change Type.
			get { return (_color.A == 0) ? BrushType.None : BrushType.Solid; }
		}

		public Color Color
		{
			get { return _color; }
			set
			{
				// Color equality compares the packed ARGB value, so assigning an identical color
				// raises no update.
				if (value != _color)
				{
					BeginUpdate();
					_color = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>差し込みカラーテーブルの色を使うかどうか。</summary>
		public bool IsColorTable
		{
			get { return _isColorTable; }
			set
			{
				if (value != _isColorTable)
				{
					BeginUpdate();
					_isColorTable = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>使用する差し込みカラーテーブルの番号。</summary>
		public int ColorTableSet
		{
			get { return _colorTableSet; }
			set
			{
				if (value != _colorTableSet)
				{
					BeginUpdate();
					_colorTableSet = value;
					EndUpdate(true);
				}
			}
		}

		public override Brush Clone()
		{
			return new SolidBrush(this);
		}
	}

	/// <summary>
	/// グラデーションの形状を表します。
	/// </summary>
	[Serializable]
	public enum GradientStyle
	{
		/// <summary>線形（Angle の方向）。</summary>
		Linear,
		/// <summary>円形（中心から外側へ）。</summary>
		Radial,
	}

	/// <summary>
	/// グラデーションの 1 つの色の位置（0～100）を表します。
	/// </summary>
	[Serializable]
	public struct GradientColor
	{
		/// <summary>
		/// The struct neither clamps nor sorts Offset; keeping it within 0 to 100 and in order is
		/// up to the caller.
		/// </summary>
		private Color _color;
		private double _offset;
		private bool _isColorTable;
		private int _colorTableSet;

		public GradientColor(Color color, double offset)
			: this(color, offset, false, 0)
		{
		}

		/// <summary>
		/// The two-argument constructor forwards here with the table flag off and set number 0.
		/// </summary>
		public GradientColor(Color color, double offset, bool isColorTable, int colorTableSet)
		{
			_color = color;
			_offset = offset;
			_isColorTable = isColorTable;
			_colorTableSet = colorTableSet;
		}

		public Color Color { get { return _color; } set { _color = value; } }
		/// <summary>位置（0～100）。</summary>
		public double Offset { get { return _offset; } set { _offset = value; } }
		public bool IsColorTable { get { return _isColorTable; } set { _isColorTable = value; } }
		public int ColorTableSet { get { return _colorTableSet; } set { _colorTableSet = value; } }

		public static bool operator ==(GradientColor a, GradientColor b)
		{
			// All four fields must match; offsets are compared as exact doubles, so 50 and
			// 50.0000001 count as different.
			return a._color == b._color && a._offset == b._offset && a._isColorTable == b._isColorTable && a._colorTableSet == b._colorTableSet;
		}

		public static bool operator !=(GradientColor a, GradientColor b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			// Returns false for null or any object that is not a GradientColor, before any cast is
			// attempted.
			return (obj is GradientColor) && this == (GradientColor)obj;
		}

		public override int GetHashCode()
		{
			// Hashes only color and offset; the table flag and set number are left out.
			return _color.GetHashCode() ^ _offset.GetHashCode();
		}
	}

	/// <summary>
	/// グラデーションのブラシです。
	/// </summary>
	[Serializable]
	public class GradientBrush : Brush
	{
		/// <summary>
		/// Stops in drawing order; StartColor and EndColor read the first and last entries, and
		/// nothing here sorts or validates the array.
		/// </summary>
		private GradientColor[] _colors;
		private GradientStyle _style;
		private double _angle;
		private double _offsetX;
		private double _offsetY;

		/// <summary>
		/// The default is a two-stop black-to-white gradient at offsets 0 and 100, linear, with
		/// angle and centre offsets at 0.
		/// </summary>
		public GradientBrush()
			: this(new GradientColor[] { new GradientColor(Common.Colors.Black, 0), new GradientColor(Common.Colors.White, 100) })
		{
		}

		public GradientBrush(GradientColor[] colors)
		{
			// Keeps the caller's array itself, not a copy, so later writes to that array change
			// this brush without any update.
			_colors = colors;
			_style = GradientStyle.Linear;
		}

		protected GradientBrush(GradientBrush source)
			: base(source)
		{
			// The elements are structs, so Array.Clone yields stops fully independent of the
			// source's.
			_colors = (GradientColor[])source._colors.Clone();
			_style = source._style;
			_angle = source._angle;
			_offsetX = source._offsetX;
			_offsetY = source._offsetY;
		}

		protected GradientBrush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The whole array round-trips as one value under "Colors", and Style is read as an int
			// and cast back.
			_colors = (GradientColor[])info.GetValue("Colors", typeof(GradientColor[]));
			_style = (GradientStyle)info.GetInt32("Style");
			_angle = info.GetDouble("Angle");
			_offsetX = info.GetDouble("OffsetX");
			_offsetY = info.GetDouble("OffsetY");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Colors", _colors);
			info.AddValue("Style", (int)_style);
			info.AddValue("Angle", _angle);
			info.AddValue("OffsetX", _offsetX);
			info.AddValue("OffsetY", _offsetY);
		}

		public override BrushType Type
		{
			get { return BrushType.Gradient; }
		}

		/// <summary>グラデーションの色（位置の昇順）。</summary>
		public GradientColor[] Colors
		{
			// Returns the stored array itself, so writing into its elements bypasses the setter
			// and its update.
			get { return _colors; }
			set
			{
				// There is no equality check here, so assigning even the same array raises an
				// update.
				BeginUpdate();
				_colors = value;
				EndUpdate(true);
			}
		}

		/// <summary>開始色（最初の色）。</summary>
		public Color StartColor
		{
			// Needs at least one stop: an empty array throws IndexOutOfRangeException.
			get { return _colors[0].Color; }
		}

		/// <summary>終了色（最後の色）。</summary>
		public Color EndColor
		{
			// With a single stop, StartColor and EndColor read the same entry.
			get { return _colors[_colors.Length - 1].Color; }
		}

		public GradientStyle Style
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

		/// <summary>線形グラデーションの角度（度）。</summary>
		public double Angle
		{
			get { return _angle; }
			set
			{
				// Stored as given in degrees without normalizing, so 360 and 0 compare unequal and
				// each triggers an update.
				if (value != _angle)
				{
					BeginUpdate();
					_angle = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>中心の水平方向のずれ（-100～100）。</summary>
		public double OffsetX
		{
			get { return _offsetX; }
			set
			{
				if (value != _offsetX)
				{
					BeginUpdate();
					_offsetX = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>中心の垂直方向のずれ（-100～100）。</summary>
		public double OffsetY
		{
			get { return _offsetY; }
			set
			{
				if (value != _offsetY)
				{
					BeginUpdate();
					_offsetY = value;
					EndUpdate(true);
				}
			}
		}

		public override Brush Clone()
		{
			return new GradientBrush(this);
		}
	}

	/// <summary>
	/// 網点（ハッチ）のブラシです。
	/// </summary>
	[Serializable]
	public class HatchBrush : Brush
	{
		/// <summary>
		/// HatchStyle is the System.Drawing.Drawing2D enum and is saved as its int value.
		/// </summary>
		private HatchStyle _style;
		private Color _foregroundColor;
		private Color _backgroundColor;
		/// <summary>
		/// The foreground and background colors each have their own table flag and set number,
		/// mirroring SolidBrush's pair.
		/// </summary>
		private bool _foreIsTable;
		private bool _backIsTable;
		private int _foreTableSet;
		private int _backTableSet;

		/// <summary>
		/// The default is a 50 percent pattern of black on white.
		/// </summary>
		public HatchBrush()
			: this(HatchStyle.Percent50, Colors.Black, Colors.White)
		{
		}

		public HatchBrush(HatchStyle style, Color foregroundColor, Color backgroundColor)
		{
			// The table flags and set numbers keep their defaults of false and 0.
			_style = style;
			_foregroundColor = foregroundColor;
			_backgroundColor = backgroundColor;
		}

		protected HatchBrush(HatchBrush source)
			: base(source)
		{
			_style = source._style;
			_foregroundColor = source._foregroundColor;
			_backgroundColor = source._backgroundColor;
			_foreIsTable = source._foreIsTable;
			_backIsTable = source._backIsTable;
			_foreTableSet = source._foreTableSet;
			_backTableSet = source._backTableSet;
		}

		protected HatchBrush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Key names must match GetObjectData exactly; Style comes back as an int cast to
			// HatchStyle.
			_style = (HatchStyle)info.GetInt32("Style");
			_foregroundColor = (Color)info.GetValue("ForegroundColor", typeof(Color));
			_backgroundColor = (Color)info.GetValue("BackgroundColor", typeof(Color));
			_foreIsTable = info.GetBoolean("ForeIsTable");
			_backIsTable = info.GetBoolean("BackIsTable");
			_foreTableSet = info.GetInt32("ForeTableSet");
			_backTableSet = info.GetInt32("BackTableSet");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Style", (int)_style);
			info.AddValue("ForegroundColor", _foregroundColor);
			info.AddValue("BackgroundColor", _backgroundColor);
			info.AddValue("ForeIsTable", _foreIsTable);
			info.AddValue("BackIsTable", _backIsTable);
			info.AddValue("ForeTableSet", _foreTableSet);
			info.AddValue("BackTableSet", _backTableSet);
		}

		public override BrushType Type
		{
			get { return BrushType.Hatch; }
		}

		public HatchStyle Style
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

		public Color ForegroundColor
		{
			get { return _foregroundColor; }
			set
			{
				if (value != _foregroundColor)
				{
					BeginUpdate();
					_foregroundColor = value;
					EndUpdate(true);
				}
			}
		}

		public Color BackgroundColor
		{
			get { return _backgroundColor; }
			set
			{
				if (value != _backgroundColor)
				{
					BeginUpdate();
					_backgroundColor = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>前景色に差し込みカラーテーブルの色を使うかどうか。</summary>
		public bool ForeIsTable
		{
			get { return _foreIsTable; }
			set
			{
				if (value != _foreIsTable)
				{
					BeginUpdate();
					_foreIsTable = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>背景色に差し込みカラーテーブルの色を使うかどうか。</summary>
		public bool BackIsTable
		{
			get { return _backIsTable; }
			set
			{
				if (value != _backIsTable)
				{
					BeginUpdate();
					_backIsTable = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>前景色の差し込みカラーテーブル番号。</summary>
		public int ForeTableSet
		{
			get { return _foreTableSet; }
			set
			{
				if (value != _foreTableSet)
				{
					BeginUpdate();
					_foreTableSet = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>背景色の差し込みカラーテーブル番号。</summary>
		public int BackTableSet
		{
			get { return _backTableSet; }
			set
			{
				if (value != _backTableSet)
				{
					BeginUpdate();
					_backTableSet = value;
					EndUpdate(true);
				}
			}
		}

		public override Brush Clone()
		{
			return new HatchBrush(this);
		}
	}

	/// <summary>
	/// 画像の伸縮方法を表します。
	/// </summary>
	[Serializable]
	public enum ImageStretch
	{
		/// <summary>元のサイズのまま。</summary>
		None,
		/// <summary>縦横比を無視して領域全体に合わせる。</summary>
		Fill,
		/// <summary>縦横比を保って領域に収める。</summary>
		Uniform,
		/// <summary>縦横比を保って領域全体を覆う。</summary>
		UniformToFill,
	}

	/// <summary>
	/// 画像の並べ方を表します。
	/// </summary>
	[Serializable]
	public enum TileMode
	{
		/// <summary>並べない。</summary>
		None,
		/// <summary>そのまま並べる。</summary>
		Tile,
		/// <summary>1 つおきに左右反転して並べる。</summary>
		FlipX,
		/// <summary>1 つおきに上下反転して並べる。</summary>
		FlipY,
		/// <summary>1 つおきに左右と上下に反転して並べる。</summary>
		FlipXY,
	}

	/// <summary>
	/// 画像の水平方向の配置を表します。
	/// </summary>
	[Serializable]
	public enum ImageAlignmentX
	{
		Left,
		Center,
		Right,
	}

	/// <summary>
	/// 画像の垂直方向の配置を表します。
	/// </summary>
	[Serializable]
	public enum ImageAlignmentY
	{
		Top,
		Center,
		Bottom,
	}

	/// <summary>
	/// 画像で塗るブラシです。
	/// </summary>
	[Serializable]
	public class ImageBrush : Brush
	{
		/// <summary>
		/// Every constructor attaches the source as a child, and the Source setter detaches the old
		/// one before attaching its replacement.
		/// </summary>
		private ImageSource _source;
		/// <summary>
		/// The initializers give the defaults (uniform stretch, no tiling, 1 by 1 tiles, centred),
		/// which the copy and deserialization constructors then overwrite.
		/// </summary>
		private ImageStretch _stretch = ImageStretch.Uniform;
		private TileMode _tileMode = TileMode.None;
		private int _tileX = 1;
		private int _tileY = 1;
		private ImageAlignmentX _alignmentX = ImageAlignmentX.Center;
		private ImageAlignmentY _alignmentY = ImageAlignmentY.Center;

		public ImageBrush()
			: this(new ImageSource())
		{
		}

		public ImageBrush(ImageSource source)
		{
			// The given source is kept by reference rather than cloned.
			_source = source;
			AttachChild(_source);
		}

		protected ImageBrush(ImageBrush source)
			: base(source)
		{
			// Clones the image source instead of sharing it and attaches the clone, so the two
			// brushes hold separate sources.
			_source = source._source.Clone();
			_stretch = source._stretch;
			_tileMode = source._tileMode;
			_tileX = source._tileX;
			_tileY = source._tileY;
			_alignmentX = source._alignmentX;
			_alignmentY = source._alignmentY;
			AttachChild(_source);
		}

		protected ImageBrush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_source = (ImageSource)info.GetValue("Source", typeof(ImageSource));
			_stretch = (ImageStretch)info.GetInt32("Stretch");
			_tileMode = (TileMode)info.GetInt32("TileMode");
			_tileX = info.GetInt32("TileX");
			_tileY = info.GetInt32("TileY");
			_alignmentX = (ImageAlignmentX)info.GetInt32("AlignmentX");
			_alignmentY = (ImageAlignmentY)info.GetInt32("AlignmentY");
			// The deserialized source is attached here, as in the other constructors, only after
			// all fields have been read.
			AttachChild(_source);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Source", _source);
			info.AddValue("Stretch", (int)_stretch);
			info.AddValue("TileMode", (int)_tileMode);
			info.AddValue("TileX", _tileX);
			info.AddValue("TileY", _tileY);
			info.AddValue("AlignmentX", (int)_alignmentX);
			info.AddValue("AlignmentY", (int)_alignmentY);
		}

		public override BrushType Type
		{
			get { return BrushType.Image; }
		}

		/// <summary>塗りに使う画像。</summary>
		public ImageSource Source
		{
			get { return _source; }
			set
			{
				if (value != _source)
				{
					BeginUpdate();
					// Detach and attach happen within one BeginUpdate/EndUpdate pair, old source
					// first.
					DetachChild(_source);
					_source = value;
					AttachChild(_source);
					EndUpdate(true);
				}
			}
		}

		public ImageStretch Stretch
		{
			get { return _stretch; }
			set
			{
				if (value != _stretch)
				{
					BeginUpdate();
					_stretch = value;
					EndUpdate(true);
				}
			}
		}

		public TileMode TileMode
		{
			get { return _tileMode; }
			set
			{
				if (value != _tileMode)
				{
					BeginUpdate();
					_tileMode = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>水平方向に並べる数。</summary>
		public int TileX
		{
			get { return _tileX; }
			set
			{
				// Stored as given; nothing here keeps the tile counts at 1 or more.
				if (value != _tileX)
				{
					BeginUpdate();
					_tileX = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>垂直方向に並べる数。</summary>
		public int TileY
		{
			get { return _tileY; }
			set
			{
				if (value != _tileY)
				{
					BeginUpdate();
					_tileY = value;
					EndUpdate(true);
				}
			}
		}

		public ImageAlignmentX AlignmentX
		{
			get { return _alignmentX; }
			set
			{
				if (value != _alignmentX)
				{
					BeginUpdate();
					_alignmentX = value;
					EndUpdate(true);
				}
			}
		}

		public ImageAlignmentY AlignmentY
		{
			get { return _alignmentY; }
			set
			{
				if (value != _alignmentY)
				{
					BeginUpdate();
					_alignmentY = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 画像も含めて複製します。
		/// </summary>
		public override Brush Clone()
		{
			return new ImageBrush(this);
		}
	}

	/// <summary>
	/// 定義済みの単色ブラシを提供します。呼び出しごとに新しいインスタンスを返します。
	/// </summary>
	public static class Brushes
	{
		/// <summary>
		/// Each access builds a new SolidBrush, so changing a returned brush affects no other
		/// caller.
		/// </summary>
		public static Brush Black { get { return new SolidBrush(Colors.Black); } }
		public static Brush Silver { get { return new SolidBrush(Colors.Silver); } }
		/// <summary>
		/// Alpha is 0, so this brush's Type is BrushType.None.
		/// </summary>
		public static Brush Transparent { get { return new SolidBrush(Colors.Transparent); } }
		public static Brush White { get { return new SolidBrush(Colors.White); } }
	}
}
