/*
 * Holds the font size, unit and placement settings for a text part, together with the enums and
 * constants for the values it stores. Width and height are stored in the unit held by
 * FontSizeUnit. The overloads that take a UnitType convert to or from that unit, and changing
 * FontSizeUnit rescales both numbers so the size stays the same. Each setter returns early on an
 * equal value and otherwise wraps the assignment in BeginUpdate and EndUpdate(true) from
 * ObjectBase. The copy constructor and Copy share CopyCore, and deserialization reads back the
 * nine keys GetObjectData writes after the base data.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 文字の大きさの指定方法です。
    /// </summary>
    public enum FontSizeMode
    {
        /// <summary>フォントの大きさで指定します。</summary>
        Size = 0,
        /// <summary>文字の幅と高さで指定します。</summary>
        WidthHeight = 1,
    }

    /// <summary>
    /// 文字の配置方法です。
    /// </summary>
    public enum TextStyle
    {
        /// <summary>文字の大きさを基準に並べます。</summary>
        Character = 0,
        /// <summary>枠の大きさに合わせて文字を伸縮します。</summary>
        Frame = 1,
    }

    /// <summary>
    /// 枠に合わせるときの文字の形です。
    /// </summary>
    public enum NormalShape
    {
        /// <summary>文字の縦横比を保ちます。</summary>
        Yes = 0,
        /// <summary>縦横比を保ちません。</summary>
        No = 1,
        /// <summary>標準の合わせ方です。</summary>
        Standard = 2,
    }

    /// <summary>
    /// 枠に収まらない文字を自動で縮小するかどうかです。
    /// </summary>
    public enum AutoReduce
    {
        /// <summary>縮小します。</summary>
        On = 0,
        /// <summary>縮小しません。</summary>
        Off = 1,
    }

    /// <summary>
    /// フォントの種類 (TextConfig.FontType の値) です。
    /// </summary>
    public static class FONT_TYPE
    {
        /// <summary>通常のフォント。</summary>
        public const int NORMAL = 0;
        /// <summary>OpenType フォント。</summary>
        public const int OTF = 1;
    }

    /// <summary>
    /// 文字パーツの配置と文字の大きさの設定です。
    /// </summary>
    [Serializable]
    public class TextConfig : ObjectBase, ICloneable
    {
        private bool _frameSizeToCharaSize = false;
        private FontSizeMode _fontSizeMode = FontSizeMode.Size;
        private UnitType _fontSizeUnit = UnitType.Document;
        private TextStyle _textStyle = TextStyle.Character;
        /// <summary>
        /// The default height is 10 points converted to Document units, and the width is half of
        /// that, so a new config has characters half as wide as they are tall.
        /// </summary>
        private double _fontWidth = UnitTypeConverter.ToValue(UnitType.Document, UnitType.Point, 10) / 2;
        private double _fontHeight = UnitTypeConverter.ToValue(UnitType.Document, UnitType.Point, 10);
        private AutoReduce _autoReduce = AutoReduce.Off;
        private NormalShape _normalShape = NormalShape.Yes;

        /// <summary>
        /// フォントの種類 (FONT_TYPE) です。1 は OpenType フォントの文字です。
        /// </summary>
        public int _fontType = FONT_TYPE.NORMAL;

        /// <summary>
        /// 既定の設定で初期化します。
        /// </summary>
        public TextConfig()
        {
        }

        /// <summary>
        /// 指定した設定のコピーで初期化します。
        /// </summary>
        protected TextConfig(TextConfig source)
            : base(source)
        {
            // This runs after base(source) has copied the ObjectBase state, so only this class's
            // fields remain to be copied, and no update pair is used while the object is still
            // being built.
            this.CopyCore(source);
        }

        /// <summary>
        /// シリアル化したデータから初期化します。
        /// </summary>
        protected TextConfig(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Each key must match the name GetObjectData writes, and SerializationInfo throws
            // SerializationException for a missing one. Enum fields come back from Int32 by a
            // plain cast, so a number with no matching member is kept rather than rejected.
            _frameSizeToCharaSize = info.GetBoolean("FrameSizeToCharaSize");
            _fontSizeMode = (FontSizeMode)info.GetInt32("FontSizeMode");
            _fontSizeUnit = (UnitType)info.GetInt32("FontSizeUnit");
            _textStyle = (TextStyle)info.GetInt32("TextStyle");
            _fontWidth = info.GetDouble("FontWidth");
            _fontHeight = info.GetDouble("FontHeight");
            _autoReduce = (AutoReduce)info.GetInt32("AutoReduce");
            _normalShape = (NormalShape)info.GetInt32("NormalShape");
            _fontType = info.GetInt32("FontType");
        }

        /// <summary>
        /// This assigns every field directly instead of going through the setters, so no equality
        /// check or BeginUpdate/EndUpdate runs here. Callers that need an update cycle, like Copy,
        /// must wrap this call in one.
        /// </summary>
        private void CopyCore(TextConfig source)
        {
            _frameSizeToCharaSize = source._frameSizeToCharaSize;
            _fontSizeMode = source._fontSizeMode;
            _fontSizeUnit = source._fontSizeUnit;
            _textStyle = source._textStyle;
            _fontWidth = source._fontWidth;
            _fontHeight = source._fontHeight;
            _autoReduce = source._autoReduce;
            _normalShape = source._normalShape;
            _fontType = source._fontType;
        }

        /// <summary>文字に合わせて枠を変えるかどうか。</summary>
        public bool FrameSizeToCharaSize
        {
            get { return _frameSizeToCharaSize; }
            // Every setter below follows the same pattern: an equal value returns before
            // BeginUpdate, so assigning the current value starts no update cycle.
            set { if (value != _frameSizeToCharaSize) { BeginUpdate(); _frameSizeToCharaSize = value; EndUpdate(true); } }
        }

        /// <summary>文字の大きさの指定方法。</summary>
        public FontSizeMode FontSizeMode
        {
            get { return _fontSizeMode; }
            set { if (value != _fontSizeMode) { BeginUpdate(); _fontSizeMode = value; EndUpdate(true); } }
        }

        /// <summary>FontWidth と FontHeight の単位。</summary>
        public UnitType FontSizeUnit
        {
            get { return _fontSizeUnit; }
            set
            {
                // Both sizes are converted from the old unit to the new one before _fontSizeUnit
                // is replaced, because ToValue takes the target unit first and the source unit
                // second. If the order were reversed, the numbers would stay the same while their
                // unit changed. For example, a height of 10 in Point becomes about 3.53 in Mm.
                if (value != _fontSizeUnit)
                {
                    BeginUpdate();
                    _fontWidth = UnitTypeConverter.ToValue(value, _fontSizeUnit, _fontWidth);
                    _fontHeight = UnitTypeConverter.ToValue(value, _fontSizeUnit, _fontHeight);
                    _fontSizeUnit = value;
                    EndUpdate(true);
                }
            }
        }

        /// <summary>文字の配置方法。</summary>
        public TextStyle TextStyle
        {
            get { return _textStyle; }
            set { if (value != _textStyle) { BeginUpdate(); _textStyle = value; EndUpdate(true); } }
        }

        /// <summary>文字の幅 (FontSizeUnit)。</summary>
        public double FontWidth
        {
            get { return _fontWidth; }
            // The value is taken as already being in FontSizeUnit and is not converted.
            set { if (value != _fontWidth) { BeginUpdate(); _fontWidth = value; EndUpdate(true); } }
        }

        /// <summary>文字の高さ (FontSizeUnit)。</summary>
        public double FontHeight
        {
            get { return _fontHeight; }
            set { if (value != _fontHeight) { BeginUpdate(); _fontHeight = value; EndUpdate(true); } }
        }

        /// <summary>自動縮小するかどうか。</summary>
        public AutoReduce AutoReduce
        {
            get { return _autoReduce; }
            set { if (value != _autoReduce) { BeginUpdate(); _autoReduce = value; EndUpdate(true); } }
        }

        /// <summary>枠に合わせるときの文字の形。</summary>
        public NormalShape NormalShape
        {
            get { return _normalShape; }
            set { if (value != _normalShape) { BeginUpdate(); _normalShape = value; EndUpdate(true); } }
        }

        /// <summary>フォントの種類 (FONT_TYPE)。</summary>
        public int FontType
        {
            get { return _fontType; }
            set { if (value != _fontType) { BeginUpdate(); _fontType = value; EndUpdate(true); } }
        }

        /// <summary>指定した単位で文字の幅を返します。</summary>
        public double GetFontWidth(UnitType unit)
        {
            // Converts the stored width from FontSizeUnit to the requested unit and leaves the
            // stored value unchanged.
            return UnitTypeConverter.ToValue(unit, _fontSizeUnit, _fontWidth);
        }

        /// <summary>指定した単位の値で文字の幅を設定します。</summary>
        public void SetFontWidth(UnitType unit, double value)
        {
            // Converts the value from the given unit into FontSizeUnit and then assigns it through
            // FontWidth, so the equality check and update pair still apply.
            this.FontWidth = UnitTypeConverter.ToValue(_fontSizeUnit, unit, value);
        }

        /// <summary>FontSizeUnit の値で文字の幅を設定します。</summary>
        public void SetFontWidth(double value)
        {
            this.FontWidth = value;
        }

        /// <summary>指定した単位で文字の高さを返します。</summary>
        public double GetFontHeight(UnitType unit)
        {
            return UnitTypeConverter.ToValue(unit, _fontSizeUnit, _fontHeight);
        }

        /// <summary>指定した単位の値で文字の高さを設定します。</summary>
        public void SetFontHeight(UnitType unit, double value)
        {
            // Same conversion as SetFontWidth, applied to the height.
            this.FontHeight = UnitTypeConverter.ToValue(_fontSizeUnit, unit, value);
        }

        /// <summary>FontSizeUnit の値で文字の高さを設定します。</summary>
        public void SetFontHeight(double value)
        {
            this.FontHeight = value;
        }

        /// <summary>
        /// 複製を作ります。
        /// </summary>
        public TextConfig Clone()
        {
            // The protected copy constructor copies the ObjectBase data through base(source) and
            // this class's fields through CopyCore.
            return new TextConfig(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// 指定した設定の内容を写します。
        /// </summary>
        public override void Copy(object sender)
        {
            TextConfig source = sender as TextConfig;
            // A sender that is not a TextConfig, including null, makes the as-cast return null.
            // The call then throws before BeginUpdate, so a refused copy leaves this object
            // unchanged.
            if (source == null)
            {
                throw new InvalidCastException();
            }
            // The base copy and CopyCore both run inside one BeginUpdate/EndUpdate(true) pair,
            // instead of one pair for each field.
            BeginUpdate();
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
            // Base data is written first, then each field under the key the serialization
            // constructor reads. Enums are stored as int, so renumbering a member changes how
            // saved data is read back.
            base.GetObjectData(info, context);
            info.AddValue("FrameSizeToCharaSize", _frameSizeToCharaSize);
            info.AddValue("FontSizeMode", (int)_fontSizeMode);
            info.AddValue("FontSizeUnit", (int)_fontSizeUnit);
            info.AddValue("TextStyle", (int)_textStyle);
            info.AddValue("FontWidth", _fontWidth);
            info.AddValue("FontHeight", _fontHeight);
            info.AddValue("AutoReduce", (int)_autoReduce);
            info.AddValue("NormalShape", (int)_normalShape);
            info.AddValue("FontType", _fontType);
        }
    }
}
