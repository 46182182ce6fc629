/*
 * Label-form drawing built on the core Drawing class. It resolves color-table colors for text
 * frames, fonts, shadows and shapes, and lays text out cell by cell into lines. It renders text
 * through GDI+, or, for auto-reduced text whose font type is not NORMAL and for DrawNameOtf,
 * through GDI fonts drawn with TextOut or filled as glyph outlines. A DrawText overload resolves
 * colors, then DrawTextNormal or DrawName picks a fixed-size, auto-reduce, fit-to-frame or
 * name-spacing strategy, and each strategy returns the bounds of its LineCollection. Static fields
 * carry the view ratio, transform and color table between calls and across instances, and the GDI
 * paths read whatever was stored last.
 */
namespace EvvoDex.Template.CftDrawing.Fx20 {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Drawing.Imaging;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  using EvvoDex.Core.Common;
  using EvvoDex.Core.Drawing.Fx20;
  using EvvoDex.Library.Controls;
  using EvvoDex.Library.Barcode.Fx20;
  using EvvoDex.Library.Image;
  using EvvoDex.Template.Common;
  using EvvoDex.Template.Printing;

  using Brush = EvvoDex.Core.Common.Brush;
  using Pen = EvvoDex.Core.Common.Pen;
  using SolidBrush = EvvoDex.Core.Common.SolidBrush;
  using HatchBrush = EvvoDex.Core.Common.HatchBrush;
  using FontStyle = System.Drawing.FontStyle;
  /// <summary>
  /// ラベルフォーム図形描画のためのメソッドを提供します。
  /// </summary>
  public class Drawing : EvvoDex.Core.Drawing.Fx20.Drawing {
    /// <summary>
    /// Zoom factor the GDI font paths use when converting between device pixels and layout units.
    /// Only the DrawText overload that takes a view ratio changes it. Because it is static, that
    /// value stays in force for every later call on any instance.
    /// </summary>
    private static double _viewRatio = 1.0;
    private static Transform _transform = new Transform();
    /// <summary>
    /// Color tables looked up by a brush's ColorTableSet index. Each table supplies a DefaultColor,
    /// rows matched by Name, and a Field naming the data column that the FieldNames/FieldDatas
    /// overloads read. Every instance shares it.
    /// </summary>
    public static InsertColorTable InsertColortable = new InsertColorTable();
    /// <summary>
    /// Creates the GDI font handles for the OTF paths; CreateFont receives the DC, face name, pixel
    /// height and width, style bits and an angle.
    /// </summary>
    public static OtfSup OtfSup = new OtfSup();
    #region private メンバ変数
    /// <summary>
    /// Handle of the GDI font created for the current OTF call and of the font it displaced when
    /// selected. Each OTF method reselects _hFontOld and deletes _hFont before releasing its DC, so
    /// between calls both fields hold stale handles.
    /// </summary>
    private IntPtr _hFont = IntPtr.Zero;
    private IntPtr _hFontOld = IntPtr.Zero;
    /// <summary>
    /// Win32 TRANSPARENT background mode for SetBkMode, so TextOut draws glyphs without painting a
    /// background box behind each cell.
    /// </summary>
    private const int TRANSPARENT = 1;
    /// <summary>
    /// Win32 RGN_AND for SelectClipPath: the recorded path is intersected with the DC's current
    /// clip region instead of replacing it.
    /// </summary>
    private const int RGN_AND = 1;
    #endregion
    /// <summary>
    /// Text most recently passed to any DrawText method. ToGradientBrush matches gradient
    /// color-table rows against it, so gradient colors follow the last DrawText call rather than a
    /// value handed to ToGradientBrush.
    /// </summary>
    protected string _text;

    /// <summary>
    /// CharSet.Auto marshals the string as UTF-16 and binds the wide TextOutW on Windows, so the
    /// count argument is in UTF-16 code units.
    /// </summary>
    [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
    private static extern int TextOut(IntPtr hdc, int nXStart, int nYStart, string lpString, int cbString);
    [DllImport("gdi32.dll")]
    private static extern bool DeleteObject(System.IntPtr hObject);
    [DllImport("gdi32.dll")]
    private static extern IntPtr SelectObject(IntPtr hObject, IntPtr hFont);
    [DllImport("gdi32.dll")]
    private static extern int SetBkMode(IntPtr hdc, int flag);
    [DllImport("gdi32.dll")]
    private static extern int SetTextColor(IntPtr hdc, int flag);
    /// <summary>
    /// Fills SIZE with the string's extent in the DC's logical units for whichever font is
    /// currently selected, so the OTF font must be selected before measuring.
    /// </summary>
    [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
    private static extern bool GetTextExtentPoint32(IntPtr hdc, string lpString, int cbString, ref SIZE size);

    /// <summary>
    /// DrawLineTextOtf saves the DC before installing its clip path and restores it afterwards,
    /// which removes the clip again.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern int SaveDC(IntPtr hdc);

    [DllImport("gdi32.dll")]
    private static extern int RestoreDC(IntPtr hdc, int nSaveDC);

    [DllImport("gdi32.dll")]
    private static extern bool SelectClipPath(IntPtr hdc, int iMode);

    /// <summary>
    /// BeginPath and EndPath bracket GDI calls whose output is recorded as a path instead of drawn.
    /// GetFontOutline records a TextOut this way, and DrawLineTextOtf records a Rectangle to clip
    /// against.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern bool BeginPath(IntPtr hdc);

    [DllImport("gdi32.dll")]
    private static extern bool EndPath(IntPtr hdc);

    [DllImport("gdi32.dll")]
    private static extern bool AbortPath(IntPtr hdc);

    [DllImport("gdi32.dll")]
    private static extern bool Rectangle(IntPtr hdc, int nLeft, int nTop, int nRight, int nBottom);

    [DllImport("gdi32.dll")]
    private static extern IntPtr CreateRectRgn(int nLeft, int nTop, int nRight, int nBottom);

    /// <summary>
    /// Called with nSize 0 and null buffers, it returns the number of points in the recorded path;
    /// called again with buffers of that size, it fills the points and their type bytes.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern int GetPath(IntPtr hdc, IntPtr pPoints, IntPtr pTypes, int nSize);

    /// <summary>
    /// ラベルフォーム描画のインスタンスを作成します。
    /// </summary>
    protected Drawing(UnitType unit)
    : base(unit) {
    }
    /// <summary>
    /// ラベルフォーム描画の定義を行います。
    /// </summary>
    /// <param name="unit">インスタンスの座標単位を指定します。</param>
    public static void Register(UnitType unit) {
      // Stores a new label-form instance in Drawing.Instance, so code that draws through that
      // instance gets the color-table and layout behavior defined here.
      Drawing.Instance = new Drawing(unit);
    }
    /// <summary>
    /// テキストを描画します。
    /// </summary>
    /// <remarks>
    /// テキストの配置方法等は、矩形領域内に配置するように描画します。
    /// 現在のモードにより回転されます。
    /// </remarks>
    /// <param name="rect">描画する矩形領域を定義した RectD。</param>
    /// <param name="text">描画するテキスト。</param>
    /// <param name="frame">テキストの枠の属性を定義した TextFrame。</param>
    /// <param name="font">テキストのフォントの属性を定義した TextFont。</param>
    /// <param name="shadow">テキストのシャドーの属性を定義した TextShadow。</param>
    public override void DrawText(RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow) {
      // Recorded before anything else so that ToGradientBrush resolves gradient color-table
      // entries against this text.
      _text = text;
      // This override resolves colors on clones, so the caller's frame and font keep their own
      // brushes; the shadow is passed through without color-table resolution.
      TextFrame work = null;
      if (frame != null) {
        work = frame.Clone();
        EvvoDex.Core.Common.Brush tempErase = null;
        tempErase = work.Fill.Clone();
        // The cloned fill gets the color-table row whose Name equals the text, or else the table
        // default; the pen is resolved through its brush the same way.
        ColorTableInsert(ref tempErase, text);
        EvvoDex.Core.Common.Pen tempPen = work.Stroke.Clone();
        ColorTableInsert(ref tempPen, text);
        work.Fill = tempErase;
        work.Stroke = tempPen;
      }
      TextFont temp = null;
      if (font != null) {
        temp = font.Clone();
        EvvoDex.Core.Common.Brush tempErase = null;
        tempErase = temp.Fill.Clone();
        ColorTableInsert(ref tempErase, text);
        EvvoDex.Core.Common.Pen tempPen = temp.Stroke.Clone();
        ColorTableInsert(ref tempPen, text);
        temp.Fill = tempErase;
        temp.Stroke = tempPen;
      }
      // The base class renders with the resolved copies.
      base.DrawText(rect, text, work, temp, shadow);
    }
    /// <summary>
    /// DataKindとTextConfigの設定にしたがってItを描画します。In目標の大きさにサイズ指定されたオブジェクトを取得します。
    /// </summary>
    public RectD DrawText(RectD rect, string text, DataKinds dataKind, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, TextDataParameter dataParameter
      , NameBalanceTable balanceTable, bool beDraw) {
        // Unlike the override, this overload also resolves the shadow and assigns the resolved
        // clones back onto the caller's frame, font and shadow, so those objects leave the call
        // holding resolved brushes. It then dispatches on dataKind; any kind other than Normal or
        // Name draws nothing and returns RectD.Empty.
        RectD rectBounds = RectD.Empty;
      _text = text;
      if (frame != null) {
          EvvoDex.Core.Common.Brush tempErase = null;
          tempErase = frame.Fill.Clone();
          ColorTableInsert(ref tempErase, text);
          EvvoDex.Core.Common.Pen tempPen = frame.Stroke.Clone();
          ColorTableInsert(ref tempPen, text);
          frame.Fill = tempErase;
          frame.Stroke = tempPen;
      }
      if (font != null) {
          EvvoDex.Core.Common.Brush tempErase = null;
          tempErase = font.Fill.Clone();
          ColorTableInsert(ref tempErase, text);
          EvvoDex.Core.Common.Pen tempPen = font.Stroke.Clone();
          ColorTableInsert(ref tempPen, text);
          font.Fill = tempErase;
          font.Stroke = tempPen;
      }
      if (shadow != null) {
          EvvoDex.Core.Common.Brush tempErase = null;
          tempErase = shadow.Fill.Clone();
          ColorTableInsert(ref tempErase, text);
          EvvoDex.Core.Common.Pen tempPen = shadow.Stroke.Clone();
          ColorTableInsert(ref tempPen, text);
          shadow.Fill = tempErase;
          shadow.Stroke = tempPen;
      }

        // Normal text follows the style and size rules of DrawTextNormal; Name text may be split
        // into family and given parts by DrawName.
        if (dataKind == DataKinds.Normal) {
            rectBounds = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
        }
        else if (dataKind == DataKinds.Name) {
            rectBounds = DrawName(rect, text, frame, font, shadow, config, dataParameter, balanceTable, beDraw);
        }
        return rectBounds; 
    }
        
    /// <summary>
    /// 印刷用にデータ置き換え時と印刷時に引数が違うためオーバーロードで対応
    /// DataKindとTextConfigの設定にしたがってItを描画します。In目標の大きさにサイズ指定されたオブジェクトを取得します。
    /// </summary>
    public RectD DrawText(RectD rect, string text, DataKinds dataKind, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, TextDataParameter dataParameter, NameBalanceTable balanceTable, bool beDraw
        , ArrayList FieldNames, ArrayList FieldDatas) {
            // Same flow as the previous overload, but the color key comes from field data: the
            // color-table overloads pick the FieldDatas entry whose FieldNames header matches the
            // table's Field, instead of comparing against the text.
            RectD rectBounds = RectD.Empty;
        _text = text;
        if (frame != null) {
            EvvoDex.Core.Common.Brush tempErase = null;
            tempErase = frame.Fill.Clone();
            ColorTableInsert(ref tempErase, text, FieldNames, FieldDatas);
            EvvoDex.Core.Common.Pen tempPen = frame.Stroke.Clone();
            ColorTableInsert(ref tempPen, text, FieldNames, FieldDatas);
            frame.Fill = tempErase;
            frame.Stroke = tempPen;
        }
        if (font != null) {
            EvvoDex.Core.Common.Brush tempErase = null;
            tempErase = font.Fill.Clone();
            ColorTableInsert(ref tempErase, text, FieldNames, FieldDatas);
            EvvoDex.Core.Common.Pen tempPen = font.Stroke.Clone();
            ColorTableInsert(ref tempPen, text, FieldNames, FieldDatas);
            font.Fill = tempErase;
            font.Stroke = tempPen;
        }
        if (shadow != null) {
            EvvoDex.Core.Common.Brush tempErase = null;
            tempErase = shadow.Fill.Clone();
            ColorTableInsert(ref tempErase, text, FieldNames, FieldDatas);
            EvvoDex.Core.Common.Pen tempPen = shadow.Stroke.Clone();
            ColorTableInsert(ref tempPen, text, FieldNames, FieldDatas);
            shadow.Fill = tempErase;
            shadow.Stroke = tempPen;
        }

        if (dataKind == DataKinds.Normal) {
            rectBounds = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
        }
        else if (dataKind == DataKinds.Name) {
            rectBounds = DrawName(rect, text, frame, font, shadow, config, dataParameter, balanceTable, beDraw);
        }
        return rectBounds; 
    }

       /// <summary>
    /// DataKindとTextConfigの設定にしたがってItを描画します。In目標の大きさにサイズ指定されたオブジェクトを取得します。
    /// </summary>
    public RectD DrawText(RectD rect, string text, DataKinds dataKind, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, TextDataParameter dataParameter, NameBalanceTable balanceTable, bool beDraw
        , ArrayList FieldNames, ArrayList FieldDatas, double viewRatio, Transform transform)
    {
        RectD rectBounds = RectD.Empty;
        // viewRatio and transform are stored in the static fields first, because DrawTextNormal
        // chooses outline rendering from the transform and the GDI font paths size fonts and
        // convert coordinates with the ratio.
        _viewRatio = viewRatio;
        _transform = transform;
        _text = text;
        if (frame != null)
        {
            EvvoDex.Core.Common.Brush tempErase = null;
            tempErase = frame.Fill.Clone();
            ColorTableInsert(ref tempErase, text, FieldNames, FieldDatas);
            EvvoDex.Core.Common.Pen tempPen = frame.Stroke.Clone();
            ColorTableInsert(ref tempPen, text, FieldNames, FieldDatas);
            frame.Fill = tempErase;
            frame.Stroke = tempPen;
        }
        if (font != null)
        {
            EvvoDex.Core.Common.Brush tempErase = null;
            tempErase = font.Fill.Clone();
            ColorTableInsert(ref tempErase, text, FieldNames, FieldDatas);
            EvvoDex.Core.Common.Pen tempPen = font.Stroke.Clone();
            ColorTableInsert(ref tempPen, text, FieldNames, FieldDatas);
            font.Fill = tempErase;
            font.Stroke = tempPen;
        }
        if (shadow != null)
        {
            EvvoDex.Core.Common.Brush tempErase = null;
            tempErase = shadow.Fill.Clone();
            ColorTableInsert(ref tempErase, text, FieldNames, FieldDatas);
            EvvoDex.Core.Common.Pen tempPen = shadow.Stroke.Clone();
            ColorTableInsert(ref tempPen, text, FieldNames, FieldDatas);
            shadow.Fill = tempErase;
            shadow.Stroke = tempPen;
        }

        if (dataKind == DataKinds.Normal)
        {
            rectBounds = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
        }
        else if (dataKind == DataKinds.Name)
        {
            rectBounds = DrawName(rect, text, frame, font, shadow, config, dataParameter, balanceTable, beDraw);
        }
        return rectBounds;
    }

    /// <summary>
    /// 通常テキスト描画
    /// </summary>
    public RectD DrawTextNormal(RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, bool beDraw) {
        // Throws InvalidOperationException when no Graphics is attached, so a Graphics must be in
        // place before these text methods draw or measure.
        RectD rectBounds = RectD.Empty;
        Graphics g = this.Graphics;
        if (g == null) {
          throw new InvalidOperationException();
        }
        UnitType unit = this.RenderUnit;

        // Character style: wrapping on, or no wrapping with auto-reduce off, draws at the
        // configured size. Any other combination shrinks the text to fit, through GDI+ for the
        // NORMAL font type and through the GDI font path for every other type. Non-character
        // styles stretch the text to fill the frame instead.
        if (config.TextStyle == TextStyle.Character) {
          if ((frame.Wrapping == TextWrapping.On) ||
            ((frame.Wrapping == TextWrapping.None) && (config.AutoReduce == EvvoDex.Template.Common.AutoReduce.Off))) {
            //固定サイズで変更しない。
            rectBounds = DrawTextStandard(g, unit, rect, text, frame, font, shadow, config, beDraw);
          }
          else {
            //不規則な大きさのフレームにフォントサイズを設定し、フレーム内に収める。
                if (config.FontType == FONT_TYPE.NORMAL)
                {
              // Auto-reduce with a GDI+ font: the spacing, then the font width or height, shrinks
              // until the longest line fits.
              rectBounds = DrawTextAutoReduce(g, unit, rect, text, frame, font, shadow, config, beDraw);
                }
                else 
                {
                    // Outline rendering is forced when the object is rotated, skewed or flipped,
                    // as well as when the application asks for it. _transform is the one last passed
                    // to the overload that takes a transform, or no transform before that.
                    bool beOutline = (_transform.RotationAngle != 0) || (_transform.SkewAngleX != 0) || (_transform.SkewAngleY != 0) 
                        || (_transform.FlipType != FlipType.None);
                    beOutline |= AppShareCommand.bOutlineText;
                    rectBounds = DrawTextAutoReduceOtf(g, unit, rect, text, frame, font, shadow, config, beDraw, beOutline);
                }
            }
        }
        else {
          // Standard shape scales width and height by a single factor, keeping glyph proportions;
          // other shapes scale the two directions independently.
          if (config.NormalShape == NormalShape.Standard) {
            rectBounds = DrawTextFitFrameStandard(g, unit, rect, text, frame, font, shadow, config, beDraw);
          }
          else {
            rectBounds = DrawTextFitFrame(g, unit, rect, text, frame, font, shadow, config, beDraw);
          }
        }
        return rectBounds;
    }
    /// <summary>
    /// ネーム文字描画
    /// </summary>
    public RectD DrawName(RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, TextDataParameter dataParameter
      , NameBalanceTable balanceTable, bool beDraw) {
        RectD rectBounds = RectD.Empty;
        // When neither space insertion nor balancing is requested, the name is drawn as ordinary
        // text. The same happens when there is no balance table or the table cannot split the
        // text.
        if ((dataParameter.NameBalance.IsInsertSpace == false) && (dataParameter.NameBalance.IsBalance == false)) {
          rectBounds = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
        }
        else {
          if (balanceTable == null) {
            rectBounds = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
          }
          else {
            NameSpaceFactor spaceFactor;
            // GetNameBalance returns the family and given parts in name[0] and name[1] plus the
            // spacing factors; null means the text could not be split.
            string[] name = balanceTable.GetNameBalance(text, out spaceFactor);
            if (name == null) {
              rectBounds = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
            }
            else {
              // Balancing without inserted spaces joins the two parts and forces left alignment on
              // the caller's frame, which stays set after the call.
              if ((dataParameter.NameBalance.IsInsertSpace == false) && (dataParameter.NameBalance.IsBalance == true)) {
                text = name[0] + name[1];
                frame.TextAlignment = TextAlignment.Left;
                rectBounds = DrawTextNormal(rect, text, frame, font, shadow, config, beDraw);
              }
              else {
                  // Otherwise the array overload lays the two parts out with computed gaps between
                  // characters.
                  rectBounds = DrawName(rect, name, frame, font, shadow, config, dataParameter, spaceFactor, beDraw);
              }
            }
          }
        }
        return rectBounds;
    }
    private RectD DrawTextStandard(Graphics g, UnitType unit, RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, bool beDraw) {
        RectD rectBounds = RectD.Empty;
      // The frame's fill and border are painted first so the text lands on top. They are painted
      // even when the font family is not found or the style is unavailable, in which case the
      // method returns RectD.Empty with no text.
      DrawTextFrame(g, unit, rect, frame);
      RectangleF rectangle = this.ToRect(unit, rect);
      FontFamily fontFamily = this.GetFontFamily(font.Name);
      FontStyle fontStyle = this.ToFontStyle(font.Style);
      if (fontFamily == null) {
        return rectBounds;
      }
      if (fontFamily.IsStyleAvailable(fontStyle) == false) {
        return rectBounds;
      }
      Font drawFont = null;
      float stretchX = 1f;
      float stretchY = 1f;
      // Size mode takes the font's own size in points; otherwise config.FontHeight is converted
      // from config.FontSizeUnit to points.
      double fontSize = ((config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) :
        UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight));
      // In width-and-height mode FontWidth holds a half-width and is doubled here, so a FontWidth
      // of half of FontHeight gives stretchX 1. For example, FontHeight 10 pt and FontWidth 4 pt
      // give fontWidth 8 and stretchX 0.8.
      double fontWidth = ((config.FontSizeMode == FontSizeMode.Size) ? fontSize :
        UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2));
      drawFont = new Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);
      // The font is created at full height and narrowed by ScaleTransform with stretchX; stretchY
      // stays 1 in this method.
      stretchX = Convert.ToSingle(fontWidth / fontSize);
      TextDirection direction = frame.Direction;
      double charSpacingValue = frame.GetCharacterSpacing(this.OutputUnit);
      double lineSpacingValue = frame.GetLineSpacing(this.OutputUnit);
      if (direction == TextDirection.Horizontal) {
        // Spacing is divided by the stretch because the Graphics is scaled afterwards. Character
        // spacing 2 with stretchX 0.8 becomes 2.5 in layout units and 2 again once scaled. In
        // vertical text the line spacing is divided by stretchY instead, which is 1 here.
        charSpacingValue /= stretchX;
      }
      else {
        lineSpacingValue /= stretchY;
      }
      float spaceX = Convert.ToSingle(charSpacingValue);
      float spaceY = Convert.ToSingle(lineSpacingValue);
      StringFormat stringFormat = (StringFormat) StringFormat.GenericTypographic.Clone();
      // VerticalLeft uses the GDI+ vertical flag, and the spacings are swapped so that spaceY is
      // the gap between characters. This matches CreateLineTextE, which advances VerticalLeft
      // characters along Y.
      if (direction == TextDirection.VerticalLeft) {
        stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
        float temp = spaceX;
        spaceX = spaceY;
        spaceY = temp;
      }
      else {
        stringFormat.FormatFlags &= ~StringFormatFlags.DirectionVertical;
      }
      // Without this flag trailing spaces measure as zero width, so cells holding only a space
      // would collapse.
      stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
      System.Drawing.Drawing2D.GraphicsState state = null;
      try {
        state = g.Save();
        // The origin moves to the frame's top-left corner for horizontal text and to its top-right
        // corner for vertical text. Both rectangles shift to match, so layout coordinates start at
        // zero. Prepend applies the shift in object space, before any transform already on the
        // Graphics.
        switch (direction) {
        case TextDirection.Horizontal:
          g.TranslateTransform(rectangle.Left, rectangle.Top, MatrixOrder.Prepend);
          rectangle.Offset(-rectangle.Left, -rectangle.Top);
          rect.Offset(-rect.Left, -rect.Top);
          break;
        case TextDirection.VerticalLeft:
        case TextDirection.VerticalRight:
          g.TranslateTransform(rectangle.Right, rectangle.Top, MatrixOrder.Prepend);
          rectangle.Offset(-rectangle.Right, -rectangle.Top);
          rect.Offset(-rect.Right, -rect.Top);
          break;
        }
        // Clipping comes after the translation and before the scale, so the clip uses the unscaled
        // frame.
        ClipToRectangle(g, rectangle);
        g.ScaleTransform(stretchX, stretchY);
        Drawing.LineCollection lines = CreateLineTextE(
          g, text, rectangle, drawFont, stringFormat, frame, stretchX, stretchY, spaceX, spaceY, config.FrameSizeToCharaSize);
        // Layout and bounds are computed whether or not beDraw is set; only the glyph and shadow
        // drawing depends on it.
        if (beDraw == true) {
          // rect is brought into the scaled coordinate space of the lines, so the alignment inside
          // DrawLineText uses the same units.
          rect.Width /= stretchX;
          rect.Height /= stretchY;
          if (direction != TextDirection.Horizontal) {
            rect.X = -rect.Width;   // 重要: 縦書きを回転した場合 rect.X がマイナス値になる。
          }
          // font.Size is temporarily replaced by the size actually used, converted from points
          // into font.Unit, since that size may have come from config. The stored size is put back
          // right after drawing.
          double temp = font.Size;
          font.Size = UnitTypeConverter.ToValue(font.Unit, UnitType.Point, drawFont.Size);
          // The shadow is drawn before the text so the text covers it.
          if ((shadow != null) && (shadow.Type != TextShadowType.None)) {
            DrawLineTextShadow(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
          }
          DrawLineText(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
          font.Size = temp;
        }
        rectBounds = GetBounds(lines, stretchX, stretchY);
      }
      catch (Exception exception) {
        // Any exception in layout or drawing is logged as a warning and swallowed. The caller then
        // gets RectD.Empty unless the bounds had already been computed.
        EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
      }
      finally {
        // The saved state is restored on every exit, so the translation, clip and scale never
        // carry over into later drawing; the string format and font are disposed here as well.
        if (state != null) {
          g.Restore(state);
        }
        stringFormat.Dispose();
        drawFont.Dispose();
      }
      return rectBounds;
    }

    private RectD DrawTextAutoReduce(Graphics g, UnitType unit, RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, bool beDraw) {
        RectD rectBounds = RectD.Empty;
      // Wrapping is forced off on the caller's frame, so lines break only at explicit newlines,
      // and the frame keeps this setting after the call.
      DrawTextFrame(g, unit, rect, frame);
      frame.Wrapping = TextWrapping.None;
      FontFamily fontFamily = this.GetFontFamily(font.Name);
      FontStyle fontStyle = this.ToFontStyle(font.Style);
      if (fontFamily == null) {
        return rectBounds;
      }
      if (fontFamily.IsStyleAvailable(fontStyle) == false) {
        return rectBounds;
      }
      StringFormat stringFormat = (StringFormat) StringFormat.GenericTypographic.Clone();
      if (frame.Direction == TextDirection.VerticalLeft) {
        stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
      }
      else {
        stringFormat.FormatFlags &= ~StringFormatFlags.DirectionVertical;
      }
      stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
      Font drawFont = null;
      System.Drawing.Drawing2D.GraphicsState state = null;
      try {
        state = g.Save();
        float stretchX = 1f;
        float stretchY = 1f;
        // CreateAutoReduceLineText chooses the font and may change the frame's character spacing.
        // It applies translation, clip and scale to the Graphics, returns the created font through
        // drawFont, and shifts rect to the layout origin.
        Drawing.LineCollection lines = CreateAutoReduceLineText(ref g, unit, ref rect, text, fontFamily, fontStyle, out drawFont,
          stringFormat, font, frame, config, ref stretchX, ref stretchY);
        if (beDraw == true)
        {
            rect.Width /= stretchX;
            rect.Height /= stretchY;
            if (frame.Direction != TextDirection.Horizontal)
            {
                rect.X = -rect.Width;   // 重要: 縦書きを回転した場合 rect.X がマイナス値になる。
            }
            if ((shadow != null) && (shadow.Type != TextShadowType.None))
            {
                DrawLineTextShadow(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
            }
            DrawLineText(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
        }
        rectBounds = GetBounds(lines, stretchX, stretchY);
        // The state is restored here and then cleared, so the finally block does not restore it a
        // second time.
        g.Restore(state);
        state = null;
      }
      catch (Exception exception) {
        EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
      }
      finally {
        if (state != null) {
          g.Restore(state);
        }
      }
      // drawFont stays null when an exception was thrown before the font was created, hence the
      // check.
      stringFormat.Dispose();
      if (drawFont != null) {
        drawFont.Dispose();
      }
      return rectBounds;
    }
    private RectD DrawTextFitFrameStandard(Graphics g, UnitType unit, RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, bool beDraw) {
        RectD rectBounds = RectD.Empty;
        DrawTextFrame(g, unit, rect, frame);
        frame.Wrapping = TextWrapping.None;
        FontFamily fontFamily = this.GetFontFamily(font.Name);
        FontStyle fontStyle = this.ToFontStyle(font.Style);
        if (fontFamily == null) {
            return rectBounds;
        }
        if (fontFamily.IsStyleAvailable(fontStyle) == false) {
            return rectBounds;
        }
        StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
        if (frame.Direction == TextDirection.VerticalLeft) {
            stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
        }
        else {
            stringFormat.FormatFlags &= ~StringFormatFlags.DirectionVertical;
        }
        stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

        // R0 keeps the frame at its real position, because rect is shifted to the origin below and
        // the final DrawTextStandard pass needs the true location.
        RectD R0 = rect;
        RectangleF rectangle = this.ToRect(unit, rect);
        double fontSize = ((config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) :
          UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight));
        Font drawFont = new Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);
        TextDirection direction = frame.Direction;
        double charSpacingValue = frame.GetCharacterSpacing(this.OutputUnit);
        double lineSpacingValue = frame.GetLineSpacing(this.OutputUnit);
        float spaceX = Convert.ToSingle(charSpacingValue);
        float spaceY = Convert.ToSingle(lineSpacingValue);
        float stretchX = 1f;
        float stretchY = 1f;
        if (direction == TextDirection.VerticalLeft) {
            float temp = spaceX;
            spaceX = spaceY;
            spaceY = temp;
        }
        System.Drawing.Drawing2D.GraphicsState state = g.Save();
        switch (direction) {
            case TextDirection.Horizontal:
                g.TranslateTransform(rectangle.Left, rectangle.Top, MatrixOrder.Prepend);
                rectangle.Offset(-rectangle.Left, -rectangle.Top);
                rect.Offset(-rect.Left, -rect.Top);
                break;
            case TextDirection.VerticalLeft:
            case TextDirection.VerticalRight:
                g.TranslateTransform(rectangle.Right, rectangle.Top, MatrixOrder.Prepend);
                rectangle.Offset(-rectangle.Right, -rectangle.Top);
                rect.Offset(-rect.Right, -rect.Top);
                break;
        }
        g.ScaleTransform(stretchX, stretchY);
        // Measuring uses a left-aligned clone, so alignment offsets do not widen the union of line
        // bounds; the caller's frame keeps its alignment.
        TextFrame clone = frame.Clone();
        clone.TextAlignment = TextAlignment.Left;
        LineCollection lines = CreateLineTextE(g, text, rectangle, drawFont, stringFormat, clone, stretchX, stretchY, spaceX, spaceY, config.FrameSizeToCharaSize);

        RectangleF rectLines = RectangleF.Empty;
        // The union of all line bounds is the size of the text block at the starting font size.
        foreach (Line line in lines) {
            if (rectLines.IsEmpty) {
                rectLines = line.Bounds;
            }
            else {
                rectLines = RectangleF.Union(rectLines, line.Bounds);
            }
        }

      // The measurement state is undone before DrawTextStandard applies its own translation, clip
      // and scale.
      g.Restore(state);
      drawFont.Dispose();
      stringFormat.Dispose();

      // The ratios compare the space inside the margins with the block size along the writing
      // direction and across it. For vertical text the axes swap: ratioX uses the frame height
      // against the block height, and ratioY the frame width against the block width.
      double ratioX = direction == TextDirection.Horizontal ?
        ((rectangle.Width - (float)ToMergin(frame).Left - (float)ToMergin(frame).Right) / rectLines.Width) :
        ((rectangle.Height - (float)ToMergin(frame).Left - (float)ToMergin(frame).Right) / rectLines.Height);
      double ratioY = direction == TextDirection.Horizontal ?
        ((rectangle.Height - (float)ToMergin(frame).Top - (float)ToMergin(frame).Bottom) / rectLines.Height) :
        ((rectangle.Width - (float)ToMergin(frame).Top - (float)ToMergin(frame).Bottom) / rectLines.Width);
      // The smaller ratio is used so the block fits both ways; a frame allowing 2.0 across and 1.6
      // down scales the font by 1.6.
      fontSize *= (ratioX <= ratioY ? ratioX : ratioY);
      // The result is clamped to the configured minimum and maximum font size.
      fontSize = LimitFontSize(fontSize, true);
      font.SetFontSize(UnitType.Point, fontSize);
      // Spacing is scaled per axis, so the block can still fill the longer direction; these
      // changes stay on the caller's frame.
      frame.CharacterSpacing *= ratioX;
      frame.LineSpacing *= ratioY;
      // Switching config to Size mode with auto-reduce off makes DrawTextStandard use the new font
      // size unchanged. The changes persist on the caller's config and font.
      config.FontSizeMode = FontSizeMode.Size;
      config.AutoReduce = AutoReduce.Off;
      rectBounds = DrawTextStandard(g, unit, R0, text, frame, font, shadow, config, beDraw);
      return rectBounds;
    }

    private RectD DrawTextFitFrame(Graphics g, UnitType unit, RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, bool beDraw) {
        RectD rectBounds = RectD.Empty;
        DrawTextFrame(g, unit, rect, frame);
        frame.Wrapping = TextWrapping.None;
        FontFamily fontFamily = this.GetFontFamily(font.Name);
        FontStyle fontStyle = this.ToFontStyle(font.Style);
        if (fontFamily == null) {
            return rectBounds;
        }
        if (fontFamily.IsStyleAvailable(fontStyle) == false) {
            return rectBounds;
        }
        StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
        if (frame.Direction == TextDirection.VerticalLeft) {
            stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
        }
        else {
            stringFormat.FormatFlags &= ~StringFormatFlags.DirectionVertical;
        }
        stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

        RectD R0 = rect;
        RectangleF rectangle = this.ToRect(unit, rect);
        double fontSize = ((config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) :
          UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight));
        // The mode is forced to Size after the starting size has been read and before measuring.
        config.FontSizeMode = FontSizeMode.Size; // 例外対応
        Font drawFont = new Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);
        TextDirection direction = frame.Direction;
        double charSpacingValue = frame.GetCharacterSpacing(this.OutputUnit);
        double lineSpacingValue = frame.GetLineSpacing(this.OutputUnit);
        float spaceX = Convert.ToSingle(charSpacingValue);
        float spaceY = Convert.ToSingle(lineSpacingValue);
        float stretchX = 1f;
        float stretchY = 1f;
        if (direction == TextDirection.VerticalLeft) {
            float temp = spaceX;
            spaceX = spaceY;
            spaceY = temp;
        }
        System.Drawing.Drawing2D.GraphicsState state = g.Save();
        switch (direction) {
            case TextDirection.Horizontal:
                g.TranslateTransform(rectangle.Left, rectangle.Top, MatrixOrder.Prepend);
                rectangle.Offset(-rectangle.Left, -rectangle.Top);
                rect.Offset(-rect.Left, -rect.Top);
                break;
            case TextDirection.VerticalLeft:
            case TextDirection.VerticalRight:
                g.TranslateTransform(rectangle.Right, rectangle.Top, MatrixOrder.Prepend);
                rectangle.Offset(-rectangle.Right, -rectangle.Top);
                rect.Offset(-rect.Right, -rect.Top);
                break;
        }
        g.ScaleTransform(stretchX, stretchY);
        TextFrame clone = frame.Clone();
        clone.TextAlignment = TextAlignment.Left;
        LineCollection lines = CreateLineTextE(g, text, rectangle, drawFont, stringFormat, clone, stretchX, stretchY, spaceX, spaceY, config.FrameSizeToCharaSize);

        RectangleF rectLines = RectangleF.Empty;
        foreach (Line line in lines) {
            if (rectLines.IsEmpty) {
                rectLines = line.Bounds;
            }
            else {
                rectLines = RectangleF.Union(rectLines, line.Bounds);
            }
        }

      g.Restore(state);
      drawFont.Dispose();
      stringFormat.Dispose();

      // Unlike the standard-shape variant, both ratios use the horizontal frame axes for every
      // direction.
      double ratioX = (rectangle.Width - (float)(ToMergin(frame).Left + ToMergin(frame).Right)) / rectLines.Width;
      double ratioY = (rectangle.Height - (float)(ToMergin(frame).Top + ToMergin(frame).Bottom)) / rectLines.Height;
      // The width is tracked as half the size, matching the half-width that DrawTextStandard
      // doubles. With size 10 pt, ratioY 2 and ratioX 1.5, the height becomes 20 pt and the width
      // 7.5 pt, so DrawTextStandard, reading them back as points, computes fontWidth 15 and
      // stretchX 0.75.
      double fontWidth = fontSize / 2;
      fontSize *= ratioY;
      fontWidth *= ratioX;
      fontSize = LimitFontSize(fontSize, true);
      fontWidth = LimitFontSize(fontWidth, false);
      // Width and height go back into config, converted from points to Document units, with the
      // mode set to width-and-height so DrawTextStandard derives both from config.
      config.FontWidth = UnitTypeConverter.ToValue(UnitType.Document, UnitType.Point, fontWidth);
      config.FontHeight = UnitTypeConverter.ToValue(UnitType.Document, UnitType.Point, fontSize);
      font.SetFontSize(UnitType.Point, fontSize);
      frame.CharacterSpacing *= ratioX;
      frame.LineSpacing *= ratioY;
      config.FontSizeMode = FontSizeMode.WidthHeight;
      config.AutoReduce = AutoReduce.Off;
      rectBounds = DrawTextStandard(g, unit, R0, text, frame, font, shadow, config, beDraw);
      return rectBounds;
    }

    /// <summary>
    /// ネームを描画します。
    /// </summary>
    /// <remarks>
    /// テキストの配置方法等は、矩形領域内に配置するように描画します。
    /// 現在のモードにより回転されます。
    /// </remarks>
    /// <param name="rect">描画する矩形領域を定義した RectD。</param>
    /// <param name="name">ネームの苗字と名前の配列</param>
    /// <param name="frame">テキストの枠の属性を定義した TextFrame。</param>
    /// <param name="font">テキストのフォントの属性を定義した TextFont。</param>
    /// <param name="shadow">テキストのシャドーの属性を定義した TextShadow。</param>
    /// <param name="config">テキストのサイズ指定の設定 TextConfig。</param>
    /// <param name="dataParameter">入力方法指定と表示文字列のバランス化の設定を定義した</param>
    /// <param name="spaceFactor">ネーム表示用の空白文字数指定</param>
    public RectD DrawName(RectD rect, string[] name, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, TextDataParameter dataParameter, NameSpaceFactor spaceFactor, bool beDraw)
    {
        // Same pipeline as DrawTextStandard, but the layout comes from CreateLineTextName, which
        // places the family and given parts with computed gaps instead of the frame's spacing
        // settings.
        RectD rectBounds = RectD.Empty;
        Graphics g = this.Graphics;
        if (g == null)
        {
            throw new InvalidOperationException();
        }
        UnitType unit = this.RenderUnit;

        DrawTextFrame(g, unit, rect, frame);
        RectangleF rectangle = this.ToRect(unit, rect);
        FontFamily fontFamily = this.GetFontFamily(font.Name);
        FontStyle fontStyle = this.ToFontStyle(font.Style);
        if (fontFamily == null)
        {
            return rectBounds;
        }
        if (fontFamily.IsStyleAvailable(fontStyle) == false)
        {
            return rectBounds;
        }
        Font drawFont = null;
        float stretchX = 1f;
        float stretchY = 1f;
        double fontSize = ((config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) :
          UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight));
        double fontWidth = ((config.FontSizeMode == FontSizeMode.Size) ? fontSize :
          UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2));
        drawFont = new Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);
        stretchX = Convert.ToSingle(fontWidth / fontSize);
        TextDirection direction = frame.Direction;
        StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
        if (direction == TextDirection.VerticalLeft)
        {
            stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
        }
        else
        {
            stringFormat.FormatFlags &= ~StringFormatFlags.DirectionVertical;
        }
        stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

        System.Drawing.Drawing2D.GraphicsState state = null;
        try
        {
            state = g.Save();
            switch (direction)
            {
                case TextDirection.Horizontal:
                    g.TranslateTransform(rectangle.Left, rectangle.Top, MatrixOrder.Prepend);
                    rectangle.Offset(-rectangle.Left, -rectangle.Top);
                    rect.Offset(-rect.Left, -rect.Top);
                    break;
                case TextDirection.VerticalLeft:
                case TextDirection.VerticalRight:
                    g.TranslateTransform(rectangle.Right, rectangle.Top, MatrixOrder.Prepend);
                    rectangle.Offset(-rectangle.Right, -rectangle.Top);
                    rect.Offset(-rect.Right, -rect.Top);
                    break;
            }
            ClipToRectangle(g, rectangle);
            g.ScaleTransform(stretchX, stretchY);
            // name must hold two parts; name[0] is laid out first, then name[1], all on one line.
            Drawing.LineCollection lines = CreateLineTextName(g, name, rectangle, drawFont, stringFormat, frame, stretchX, stretchY, dataParameter, spaceFactor);
            if (beDraw == true)
            {
                rect.Width /= stretchX;
                rect.Height /= stretchY;
                if (direction != TextDirection.Horizontal)
                {
                    rect.X = -rect.Width;
                }
                double temp = font.Size;
                font.Size = UnitTypeConverter.ToValue(font.Unit, UnitType.Point, drawFont.Size);
                if ((shadow != null) && (shadow.Type != TextShadowType.None))
                {
                    DrawLineTextShadow(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
                }
                DrawLineText(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
                font.Size = temp;
            }
            rectBounds = GetBounds(lines, stretchX, stretchY);
        }
        catch (Exception exception)
        {
            EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
        }
        finally
        {
            if (state != null)
            {
                g.Restore(state);
            }
            stringFormat.Dispose();
            drawFont.Dispose();
        }
        return rectBounds;
    }
    /// <summary>
    /// テキストの大きさを取得します。
    /// </summary>
    /// <remarks>
    /// このメソッドは、DrawText メソッドを使用して、テキストの描画の代わりに領域内のレイアウトの解析だけを行っています。
    /// RectD 引数のサイズは考慮されておらず、バウンディングボックスが戻り値として返されます。
    /// テキストの配置方法等は、指定したサイズに最適なスペーシング、折り返し処理を行うように解析します。現在のモードにより回転されます。
    /// </remarks>
    /// <param name="rect">描画する矩形領域を定義した RectD。</param>
    /// <param name="text">描画するテキスト。</param>
    /// <param name="frame">テキストの枠の属性を定義した TextFrame。</param>
    /// <param name="font">テキストのフォントの属性を定義した TextFont。</param>
    /// <param name="shadow">テキストのシャドーの属性を定義した TextShadow。</param>
    /// <returns>描画する矩形領域を定義した RectD。</returns>
    public RectD GetTextBounds(RectD rect, string text, DataKinds dataKind, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config,
      TextDataParameter dataParameter, NameBalanceTable balanceTable) {
        // With beDraw false the layout runs but no glyphs or shadows are drawn, and the result is
        // the bounding box in RenderUnit. Color-table resolution and the frame changes made along
        // the way still apply to the caller's objects.
        return DrawText(rect, text, dataKind, frame, font, shadow, config, dataParameter, balanceTable, false);
    }

    private void DrawTextFrame(Graphics g, UnitType unit, RectD rect, TextFrame frame) {
      RectangleF rectangle = ToRect(unit, rect);
      // ToBrush or ToPen may return null, in which case the fill or the border is skipped.
      System.Drawing.Brush brush = ToBrush(unit, rect, frame.Fill);
      RectD r = rect;
      // ToPen receives the rectangle grown by half the stroke width on each side, the extent a
      // stroke centered on the edge reaches; the border itself is drawn on the ungrown rectangle.
      r.Inflate(frame.Stroke.Width / 2, frame.Stroke.Width / 2);
      System.Drawing.Pen pen = ToPen(unit, r, frame.Stroke);
      try {
        if (brush != null) {
          g.FillRectangle(brush, rectangle);
        }
        if (pen != null) {
          g.DrawRectangle(pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }
      }
      catch (Exception exception) {
        // Drawing failures are logged and swallowed; both GDI+ objects are disposed in every case.
        EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
      }
      finally {
        if (brush != null) {
          brush.Dispose();
        }
        if (pen != null) {
          pen.Dispose();
        }
      }
    }

    /// <summary>
    /// Border-only counterpart of DrawTextFrame; DrawNameOtf calls it when beDraw is set.
    /// </summary>
    private void DrawTextFrameFillLess(Graphics g, UnitType unit, RectD rect, TextFrame frame) {
      RectangleF rectangle = ToRect(unit, rect);
      RectD r = rect;
      r.Inflate(frame.Stroke.Width / 2, frame.Stroke.Width / 2);
      System.Drawing.Pen pen = ToPen(unit, r, frame.Stroke);
      try {
        if (pen != null) {
          g.DrawRectangle(pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }
      }
      catch (Exception exception) {
        EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
      }
      finally {
        if (pen != null) {
          pen.Dispose();
        }
      }
    }
    private LineCollection CreateAutoReduceLineText(ref Graphics g, UnitType unit, ref RectD rect, string text, FontFamily fontFamily, FontStyle fontStyle, out Font drawFont,
      StringFormat stringFormat, TextFont font, TextFrame frame, TextConfig config, ref float stretchX, ref float stretchY) {
      // Compares the space available along the writing direction with the longest line. When the
      // text is too long, it first tries reducing the character spacing and then shrinks the font,
      // before building the final layout on the prepared Graphics.
      RectangleF rectangle = ToRect(unit, rect);
      stretchX = 1f;
      stretchY = 1f;
      double fontSize = ((config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) :
        UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight));
      double fontWidth = ((config.FontSizeMode == FontSizeMode.Size) ? fontSize :
        UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2));
      // resizeRectL is the frame length along the writing direction minus the margins at both
      // ends.
      float resizeRectL = ((frame.Direction == TextDirection.Horizontal) ? rectangle.Width : rectangle.Height);
      if (frame.Direction == TextDirection.Horizontal) {
        resizeRectL -= ((float)ToMergin(frame).Left + (float)ToMergin(frame).Right); 
      }
      else {
        resizeRectL -= ((float)ToMergin(frame).Top + (float)ToMergin(frame).Bottom);
      }
      // Trial measurements use a left-aligned clone, so the caller's frame changes only once a
      // result is chosen.
      TextFrame woFrame = frame.Clone();
      woFrame.TextAlignment = TextAlignment.Left;
      float resizeStrL = GetMaxLineLength(g, text, stringFormat, fontFamily, fontStyle, rectangle, woFrame, fontWidth, fontSize, config.FrameSizeToCharaSize);
      float resizeStrLChk = 0f;
      bool charSpaceSet = false;

      // 文字をフレームに収めたいので
      // フレームの文字数 >= 実際の文字数になるのでresizeRecL >= resizeStrLのときの処理として
      // フォントの大きさまたは、文字間隔を調整する
      if (resizeRectL < resizeStrL) {
        charSpaceSet = false;

        // 文字間隔調整要求なので
        if (woFrame.CharacterSpacing > 0) {
          // When spacing is positive it is first dropped to zero; if the text then fits, only the
          // spacing is reduced and the font stays.
          woFrame.CharacterSpacing = 0;
          resizeStrLChk = GetMaxLineLength(g, text, stringFormat, fontFamily, fontStyle, rectangle, woFrame, fontWidth, fontSize, config.FrameSizeToCharaSize);

          // resizeStrLChk >= resizeRectLのケースの場合
          if (resizeStrLChk <= resizeRectL) {
            double target = (resizeRectL - resizeStrLChk) / (resizeStrL - resizeStrLChk);
            woFrame.CharacterSpacing = frame.CharacterSpacing * target;
            resizeStrLChk = GetMaxLineLength(g, text, stringFormat, fontFamily, fontStyle, rectangle, woFrame, fontWidth, fontSize, config.FrameSizeToCharaSize);
            frame.CharacterSpacing = woFrame.CharacterSpacing;
            charSpaceSet = true;
          }
        }
        if (charSpaceSet == false) {
          resizeStrLChk = GetMaxLineLength(g, text, stringFormat, fontFamily, fontStyle, rectangle, woFrame, fontWidth, fontSize, config.FrameSizeToCharaSize);
          // The font shrinks by the ratio of frame length to the longest line measured with
          // woFrame, whose spacing is zero if it had been positive; a frame of 80 against a line
          // of 100 gives a ratio of 0.8.
          double ratio = resizeRectL / resizeStrLChk;
          double fontFlatValue = Template.Properties.Settings.Default.FontFlatRatio_Minimum;
          double minSize = Core.Common.UnitTypeConverter.ToValue(Core.Common.UnitType.Point, Core.Common.ConfigSettings.TextFont.DefaultUnit, Core.Common.ConfigSettings.TextFont.MinimumSize);
          // Horizontal text narrows only the width. When the ratio is below the
          // FontFlatRatio_Minimum setting, the height follows as twice the width, which fixes
          // stretchX at 0.5: size 20, width 20 and a ratio of 0.4 below that setting give width 8
          // and size 16.
          if (woFrame.Direction == TextDirection.Horizontal) {
            fontWidth *= ratio;
            if (ratio < fontFlatValue) {  // ratio値が小さすぎると文字を潰して表示
              fontSize = fontWidth * 2;
            }
          }
          else {
            // Vertical text shrinks the height instead; below the setting, the width becomes the
            // height divided by that setting.
            fontSize *= ratio;
            if (ratio < fontFlatValue) {
              fontWidth = fontSize / fontFlatValue;
            }
          }
          // Below the configured minimum, the height is raised to it and the width scaled by the
          // same factor to keep their ratio; size 4, width 2 and a minimum of 6 give size 6, width
          // 3.
          if (fontSize < minSize) { // 最小サイズ値調整
            double temp = fontWidth / fontSize; // ratio 保存
            fontSize = minSize;
            fontWidth = temp * fontSize; // ratio chg
          }
          // The caller's frame receives the trial spacing, which is zero when it had been
          // positive.
          frame.CharacterSpacing = woFrame.CharacterSpacing;
        }
      }

      drawFont = new Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);
      // stretchX narrows or widens glyphs relative to their height; the spacing adjustments below
      // mirror DrawTextStandard.
      stretchX = Convert.ToSingle(fontWidth / fontSize);
      TextDirection direction = frame.Direction;
      double charSpacingValue = frame.GetCharacterSpacing(this.OutputUnit);
      double lineSpacingValue = frame.GetLineSpacing(this.OutputUnit);
      if (direction == TextDirection.Horizontal) {
        charSpacingValue /= stretchX;
      }
      else {
        lineSpacingValue /= stretchY;
      }
      float spaceX = Convert.ToSingle(charSpacingValue);
      float spaceY = Convert.ToSingle(lineSpacingValue);
      if (direction == TextDirection.VerticalLeft) {
        float temp = spaceX;
        spaceX = spaceY;
        spaceY = temp;
      }
      // These transforms are applied directly to the caller's Graphics, which the caller has saved
      // and later restores.
      switch (direction) {
      case TextDirection.Horizontal:
        g.TranslateTransform(rectangle.Left, rectangle.Top, MatrixOrder.Prepend);
        rectangle.Offset(-rectangle.Left, -rectangle.Top);
        rect.Offset(-rect.Left, -rect.Top);
        break;
      case TextDirection.VerticalLeft:
      case TextDirection.VerticalRight:
        g.TranslateTransform(rectangle.Right, rectangle.Top, MatrixOrder.Prepend);
        rectangle.Offset(-rectangle.Right, -rectangle.Top);
        rect.Offset(-rect.Right, -rect.Top);
        break;
      }
      // The clip is set after the translation and before the scale, as in DrawTextStandard.
      ClipToRectangle(g, rectangle);
      g.ScaleTransform(stretchX, stretchY);
      return CreateLineTextE(
        g, text, rectangle, drawFont, stringFormat, frame, stretchX, stretchY, spaceX, spaceY, config.FrameSizeToCharaSize);
    }
    private float GetMaxLineLength(Graphics g, string text, StringFormat stringFormat, FontFamily fontFamily, FontStyle fontStyle, RectangleF rectangle, TextFrame frame, double fontWidth, double fontSize, bool FrameSizeToCharaSize) {
      // Lays the text out at the trial size with its own font, under a saved state, and returns
      // the longest line along the writing direction.
      Font drawFont = new Font(fontFamily, Convert.ToSingle(fontSize), fontStyle);
      float stretchX = Convert.ToSingle(fontWidth / fontSize);
      float stretchY = 1f;
      double charSpacingValue = frame.GetCharacterSpacing(this.OutputUnit);
      double lineSpacingValue = frame.GetLineSpacing(this.OutputUnit);
      if (frame.Direction == TextDirection.Horizontal) {
        charSpacingValue /= stretchX;
      }
      else {
        lineSpacingValue /= stretchY;
      }
      float spaceX = Convert.ToSingle(charSpacingValue);
      float spaceY = Convert.ToSingle(lineSpacingValue);
      if (frame.Direction == TextDirection.VerticalLeft) {
        float temp = spaceX;
        spaceX = spaceY;
        spaceY = temp;
      }
      System.Drawing.Drawing2D.GraphicsState state = g.Save();
      switch (frame.Direction) {
      case TextDirection.Horizontal:
        g.TranslateTransform(rectangle.Left, rectangle.Top, MatrixOrder.Prepend);
        rectangle.Offset(-rectangle.Left, -rectangle.Top);
        break;
      case TextDirection.VerticalLeft:
      case TextDirection.VerticalRight:
        g.TranslateTransform(rectangle.Right, rectangle.Top, MatrixOrder.Prepend);
        rectangle.Offset(-rectangle.Right, -rectangle.Top);
        break;
      }
      g.ScaleTransform(stretchX, stretchY);
      Drawing.LineCollection lines = CreateLineTextE(
        g, text, rectangle, drawFont, stringFormat, frame, stretchX, stretchY, spaceX, spaceY, FrameSizeToCharaSize);
      // Vertical lines are measured by height, horizontal lines by width.
      float ret = 0;
      foreach (Drawing.Line line in lines) {
        float length;
        if (frame.Direction != TextDirection.Horizontal) {
          length = line.Bounds.Height;
        }
        else {
          length = line.Bounds.Width;
        }
        if (ret < length) {
          ret = length;
        }
      }
      g.Restore(state);
      drawFont.Dispose();
      // Horizontal lengths are multiplied back by stretchX, so the result is in unscaled units
      // comparable with the frame length; 100 layout units at stretchX 0.8 give 80.
      if (frame.Direction == TextDirection.Horizontal) {
        ret *= stretchX;
      }
      else {
        ret *= stretchY;
      }
      return ret;
    }
    /// <summary>
    /// pt単位のフォントサイズの値を、設定された最小、最大値に合わせます
    /// </summary>
    /// <param name="ptValue">フォントサイズ値(pt)</param>
    /// <param name="isHeight">高さ値か幅値か</param>
    /// <returns>調整されたフォントサイズ値</returns>
    private double LimitFontSize(double ptValue, bool isHeight) {
      // The limits come from the text-font settings in their default unit, converted to points.
      double min = Core.Common.UnitTypeConverter.ToValue(Core.Common.UnitType.Point, Core.Common.ConfigSettings.TextFont.DefaultUnit, Core.Common.ConfigSettings.TextFont.MinimumSize);
      double max = Core.Common.UnitTypeConverter.ToValue(Core.Common.UnitType.Point, Core.Common.ConfigSettings.TextFont.DefaultUnit, Core.Common.ConfigSettings.TextFont.MaximumSize);
      // Widths are tracked elsewhere as half of a height, so their limits are halved: bounds of 4
      // and 500 pt for heights become 2 and 250 pt for widths.
      if (isHeight == false) {
        min /= 2;
        max /= 2;
      }
      if (ptValue < min) {
        ptValue = min;
      }
      else if (ptValue > max) {
        ptValue = max;
      }
      return ptValue;
    }


    #region Graphics Size
    /// <summary>
    /// テキストの描画の際に使用、呼び出しを行います。
    /// </summary>
    protected Drawing.LineCollection CreateLineTextE(Graphics g, string text,
        RectangleF rectangle, Font drawFont, StringFormat stringFormat, TextFrame frame,
        float stretchX, float stretchY, float spaceX, float spaceY, bool FrameSizeToCharaSize) {
        // Splits the text into segments with GetTargetString and measures each character or
        // surrogate run with MeasureCharacterRanges. It places each cell at a running position and
        // wraps when the frame's wrapping rule requires. Each segment end and each wrap closes a
        // Line, and SetLineAlignment then positions the lines in the frame.
        int offset = 0;
        int length = 0;

        string targetString;
        string CRLF = Environment.NewLine;
        int LENcrlf = CRLF.Length;
        //先頭に改行があった場合を想定
        if (text.StartsWith(CRLF))
        {
            // A leading newline gets a space in front, so the first segment is a one-space line.
            // Without it GetTargetString would fold the newline into the next segment: "\r\nA"
            // would lay out as the single line "A", and the blank first line would vanish.
            text = " " + text;
        }

        // 1割り当て分の文字配列取得用
        CharacterRange[] workRange = { new CharacterRange(0, 1) };

        // 最大文字領域の取得
        RectangleF maxSizeFrame = new RectangleF(PointF.Empty, g.MeasureString(text, drawFont));
        // The measuring box is the whole text's size with its height doubled, so single cells are
        // not cut off. For VerticalLeft its axes are swapped because the text runs along Y.
        maxSizeFrame.Height *= 2;   // @@@ 調整用
        if (frame.Direction == TextDirection.VerticalLeft) {
            float temp = maxSizeFrame.Width;
            maxSizeFrame.Width = maxSizeFrame.Height;
            maxSizeFrame.Height = temp;
            temp = maxSizeFrame.X;
            maxSizeFrame.X = maxSizeFrame.Y;
            maxSizeFrame.Y = temp;
        }
        // 描画領域の取得
        float left = rectangle.Left;
        float top = rectangle.Top;
        float right = rectangle.Right;
        float bottom = rectangle.Bottom;

        // 描画する
        Drawing.LineCollection lines = new Drawing.LineCollection(frame.Direction, frame.LineAlignment);
        // right becomes the horizontal wrap limit, the frame's right edge minus both side margins;
        // bottom is the vertical limit, minus the top and bottom margins.
        right -= (float)ToMergin(frame).Left;
        right -= (float)ToMergin(frame).Right;
        bottom -= (float)ToMergin(frame).Top;
        bottom -= (float)ToMergin(frame).Bottom;
        // Unless frame size follows character size, a frame smaller than its own margins yields an
        // empty collection, so nothing is drawn and the bounds are empty.
        if (FrameSizeToCharaSize == false) {
            if (rectangle.Width < (ToMergin(frame).Left + ToMergin(frame).Right)) {
                return lines;
            }
            if (rectangle.Height < (ToMergin(frame).Top + ToMergin(frame).Bottom)) {
                return lines;
            }
        }
        // Horizontal text starts at the top-left corner and vertical text at the top-right.
        PointF drawLocation = new PointF(left, top);
        switch (frame.Direction) {
            case TextDirection.VerticalLeft:
            case TextDirection.VerticalRight:
                drawLocation.X = rectangle.Right;
                break;
            case TextDirection.Horizontal:
                break;
        }
        // The line pitch is the font height plus the line spacing; for VerticalLeft that spacing
        // arrived as spaceX because the caller swapped the two.
        float lineSpaceX = drawFont.GetHeight(g);
        CollectionBase<Drawing.Character> chars = null;

        switch (frame.Direction) {
            case TextDirection.VerticalLeft:
                lineSpaceX += spaceX;
                break;
            case TextDirection.VerticalRight:
            case TextDirection.Horizontal:
                lineSpaceX += spaceY;
                break;
        }
        while (offset < text.Length) {
            // 配置時単位分の文字列取得
            bool roopContinue = false;
            // GetTargetString returns the next segment and its length. When it reports
            // roopContinue, it has already moved offset past a newline, and nothing is laid out in
            // this pass.
            targetString = GetTargetString(text, ref offset, ref length, ref roopContinue);
            if (roopContinue) { continue; }

            // Adding length consumes the segment, including any newline that GetTargetString
            // folded into it.
            offset += length;
            chars = new CollectionBase<Drawing.Character>();

            // 配置時単位の文字列から文字配列を作成
            // 文字列単位で配置する場合も文字配列を使用して行う
            // ただし、文字配列を作成する際に最大文字で作成する
            for (int i = 0; i < targetString.Length; i++)
            {
                // A run of consecutive surrogate code units forms one cell; a single surrogate
                // pair gives targetLen 2.
                int targetLen = 1;
                //サロゲートペア文字の場合、文字列長を２とする
                if (char.IsSurrogate(targetString, i))
                {
                    int j = i + 1;
                    while (j < targetString.Length && char.IsSurrogate(targetString, j))
                    {
                        j++;
                    }
                    targetLen = j - i;
                }
                string target = string.Empty;
                // A segment that is only a newline is measured as spaces, one per code unit, so
                // the blank line still has height.
                if (targetString != CRLF)
                {
                    target = targetString.Substring(i, targetLen);
                }
                else
                {
                    target = " ";
                }
                // Each cell is measured on its own at the measuring box's origin, and the region
                // is disposed as soon as its bounds are read.
                workRange[0].First = 0;
                workRange[0].Length = targetLen;
                stringFormat.SetMeasurableCharacterRanges(workRange);
                Region[] range = g.MeasureCharacterRanges(target, drawFont, maxSizeFrame, stringFormat);
                Region region = range[0];
                RectangleF regionBounds = region.GetBounds(g);
                region.Dispose();

                // Wrapping is checked only once the line holds a character, so a character wider
                // than the frame still gets a line of its own.
                if (chars.Count > 0) {
                    switch (frame.Wrapping) {
                    case TextWrapping.None:     // 改行なし領域を超えても文字を配置
                        break;
                    case TextWrapping.On:     // 改行あり
                        switch (frame.Direction) {
                        case TextDirection.Horizontal:
                            // Horizontal text wraps when the cell's scaled right edge passes the
                            // limit by more than 0.001, so rounding noise does not wrap; an edge
                            // at 100.0005 against a limit of 100 stays on the line.
                            if ((((drawLocation.X + regionBounds.Width) * stretchX) > right) &&
                              (((drawLocation.X + regionBounds.Width) * stretchX) - right > 0.001)) {   //右は有効でない
                                // The finished line keeps the whole segment as its text together
                                // with the cells so far; the next cell starts at the left edge,
                                // one pitch lower.
                                Drawing.Line line = new Drawing.Line(targetString,
                                    chars, rectangle, stretchX, stretchY, frame.Direction, frame.TextAlignment, ToMergin(frame));
                                lines.Add(line);
                                chars = new CollectionBase<Drawing.Character>();
                                drawLocation.X = left;
                                drawLocation.Y += lineSpaceX;
                            }
                            break;
                        case TextDirection.VerticalLeft:
                            // VerticalLeft wraps when the scaled bottom edge passes the limit and
                            // continues at the top, one pitch to the left. VerticalRight has no
                            // wrap case and keeps going.
                            if (((drawLocation.Y + regionBounds.Height) * stretchY) > bottom) {         //下は有効でない
                                Drawing.Line line = new Drawing.Line(targetString,
                                    chars, rectangle, stretchX, stretchY, frame.Direction, frame.TextAlignment, ToMergin(frame));
                                lines.Add(line);
                                chars = new CollectionBase<Drawing.Character>();
                                drawLocation.X -= lineSpaceX;
                                drawLocation.Y = top;
                            }
                            break;
                        }
                        break;
                    }
                }

                // The cell is moved to the running position and stored with its index and length
                // within the segment.
                regionBounds.Offset(drawLocation);
                chars.Add(new Drawing.Character(i, targetLen, regionBounds));
                i += (targetLen - 1);
                // Horizontal text advances right, VerticalRight moves left by the cell width, and
                // VerticalLeft moves down by the cell height; each step adds the character
                // spacing.
                switch (frame.Direction) {
                    case TextDirection.Horizontal:
                        {
                        drawLocation.X += regionBounds.Width + spaceX;
                        break;
                        }
                    case TextDirection.VerticalRight:
                        {
                        drawLocation.X -= regionBounds.Width + spaceX;
                        break;
                        }
                    case TextDirection.VerticalLeft:
                        {
                        drawLocation.Y += regionBounds.Height + spaceY;
                        break;
                        }

                }
            }
            // The rest of the segment becomes a line, and the position resets. Horizontal text
            // goes to the next row at the left, VerticalRight back to the right edge one pitch
            // down, and VerticalLeft to the top of the next column to the left.
            if (chars.Count >= 0) {
                Drawing.Line line = new Drawing.Line(targetString,
                    chars, rectangle, stretchX, stretchY, frame.Direction, frame.TextAlignment, ToMergin(frame));
                lines.Add(line);
                chars = new CollectionBase<Drawing.Character>();
                switch (frame.Direction) {
                    case TextDirection.Horizontal:
                        {
                        drawLocation.X = left;
                        drawLocation.Y += lineSpaceX;
                        break;
                        }
                    case TextDirection.VerticalRight:
                        {
                        drawLocation.X = right;
                        drawLocation.Y += lineSpaceX;
                        break;
                        }
                    case TextDirection.VerticalLeft:
                        {
                        drawLocation.X -= lineSpaceX;
                        drawLocation.Y = top;
                        break;
                        }
                }
            }
        }
        // SetLineAlignment positions the lines inside the frame and its margins according to the
        // frame's line alignment.
        lines.SetLineAlignment(rectangle, stretchX, stretchY, ToMergin(frame));
        return lines;
    }

    /// <summary>
    /// 配置時に単位分の文字列を取得
    /// </summary>
    private string GetTargetString(string text, ref int first, ref int length, ref bool roopContinue) {
        // Returns the text from first up to the next newline and sets length to the characters to
        // consume. With "\r\n" as the newline, "A\r\nB\r\nC" yields "A" (length 1), then skips the
        // break through roopContinue, then "B" (length 1), then "C" with length 3, so its
        // preceding break is consumed too.
        string targetString;
        string prevTarget = string.Empty;
        int LENcrlf = Environment.NewLine.Length; // 改行文字削除のための設定
        // With no newline left, the rest of the text is one segment.
        targetString = text.Substring(first);
        length = targetString.IndexOf(Environment.NewLine);
        if (length < 0) {
            length = targetString.Length;
        }
        else {
            // Remaining text that is exactly one newline becomes a newline segment of its own.
            if ((length == 0) && (targetString == Environment.NewLine)) {
                // 改行がきた場合
                targetString = Environment.NewLine;
                prevTarget = Environment.NewLine;
                length = targetString.Length;
            }
            else if ((length == 0) && (targetString != Environment.NewLine)) {

                // Text starting with a newline is examined past it. An immediate second newline
                // makes a newline segment that consumes only the first break, so "\r\n\r\nB"
                // yields a blank line before "B".
                int xx = targetString.IndexOf(Environment.NewLine, LENcrlf);
                if (xx == LENcrlf) {
                    prevTarget = Environment.NewLine;
                }
                else if (xx == -1) {
                    prevTarget = targetString.Substring(LENcrlf, (targetString.Length) - LENcrlf);
                }
                else {
                    // When a later newline follows some text, only the leading break is skipped
                    // here, and the caller retries from the text after it.
                    first = first + LENcrlf;
                    roopContinue = true;
                    return targetString;
                }
                targetString = prevTarget;

                // A final segment after a break consumes that break as well, while a newline
                // segment consumes only itself.
                if (targetString != Environment.NewLine) {
                    length = targetString.Length + LENcrlf;
                }
                else {
                    length = targetString.Length;
                }
            }
            else {
                targetString = text.Substring(first, length);
            }
        }
        return targetString;
    }
    /// <summary>
    /// ネームの描画の際に使用、呼び出しを行います。
    /// </summary>
    protected Drawing.LineCollection CreateLineTextName(Graphics g, string[] name,
        RectangleF rectangle, Font drawFont, StringFormat stringFormat, TextFrame frame,
        float stretchX, float stretchY, TextDataParameter dataParameter, NameSpaceFactor spaceFactor)
    {

        // The family and given parts are joined to measure cell heights and to size the measuring
        // box.
        string oldFamilyName = name[0];
        string oldGivenName = name[1];
        string targetString = oldFamilyName + oldGivenName;
        // 1割り当て分の文字配列取得用
        CharacterRange[] workRange = { new CharacterRange(0, 1) };

        // 最大文字領域の取得
        RectangleF maxSizeFrame = new RectangleF(PointF.Empty, g.MeasureString(targetString, drawFont));
        // 描画領域の取得
        float left = rectangle.Left;
        float top = rectangle.Top;
        float right = rectangle.Right;
        float bottom = rectangle.Bottom;

        // 文字列の高さを平均値を取得する。
        int length = 0;
        float height = 0f;
        // The gaps are based on the average cell height over all clusters, scaled by stretchY;
        // cells of 10, 12 and 14 give 12.
        for (int index = 0; index < targetString.Length; ) {
            int targetLen = 1;
            //サロゲートペア文字の場合、文字列長を２とする
            if (char.IsSurrogate(targetString, index))
            {
                int j = index + 1;
                while (j < targetString.Length && char.IsSurrogate(targetString, j))
                {
                    j++;
                }
                targetLen = j - index;
            }
            string target = targetString.Substring(index, targetLen);
            workRange[0].First = 0;
            workRange[0].Length = targetLen;
            stringFormat.SetMeasurableCharacterRanges(workRange);
            Region[] range = g.MeasureCharacterRanges(target, drawFont, maxSizeFrame, stringFormat);
            Region region = range[0];
            RectangleF regionBounds = region.GetBounds(g);
            region.Dispose();

            index += targetLen;
            height += regionBounds.Height;
            length++;
        }
        height /= length;
        height *= stretchY;

        // 描画する
        Drawing.LineCollection lines = new Drawing.LineCollection(frame.Direction, frame.LineAlignment);
        PointF drawLocation = new PointF(left, top);
        switch (frame.Direction) {
            case TextDirection.VerticalLeft:
            case TextDirection.VerticalRight:
                drawLocation.X = right;
                break;
            case TextDirection.Horizontal:
                break;
        }

        // ネームのスペースを作成
        float spaceNormal1 = 0;
        float spaceNormal2 = 0;
        float spaceEqual = 0;
        // Part lengths are counted in text elements, so a surrogate pair counts once.
        System.Globalization.StringInfo sInfo = new System.Globalization.StringInfo(oldFamilyName);
        int familyLength = sInfo.LengthInTextElements;
        sInfo = new System.Globalization.StringInfo(oldGivenName);
        int givenLength = sInfo.LengthInTextElements;

        /* 各文字ごと行送り */
        if (dataParameter.NameBalance.IsBalance == false) {
            // Without balancing, the only gap follows the last family character: the average
            // height times CharacterSpacing, for example 12 × 0.5 = 6. Characters within a part
            // get no extra space.
            spaceNormal1 = Convert.ToSingle(height * dataParameter.NameBalance.CharacterSpacing);
        }
        else {
            // With balancing, Factor0 sets the gap between the parts. The shorter part, or either
            // part when they are equal, uses Factor1 for its inner gaps and the other part uses
            // Factor2. With 2 family and 3 given characters, family gaps use Factor1 and given
            // gaps use Factor2.
            double wNum = dataParameter.NameBalance.CharacterSpacing;
            spaceNormal1 = Convert.ToSingle(height * spaceFactor.Factor0 * wNum);
            spaceNormal2 = Convert.ToSingle(height * (familyLength <= givenLength ? spaceFactor.Factor1 : spaceFactor.Factor2) * wNum);
            spaceEqual = Convert.ToSingle(height * (givenLength <= familyLength ? spaceFactor.Factor1 : spaceFactor.Factor2) * wNum);
        }

        CollectionBase<Drawing.Character> chars = new CollectionBase<Drawing.Character>();

        targetString = name[0];

        int fLen = targetString.Length;
        int fLoop;
        // 苗字の処理
        for ( fLoop = 0; fLoop < fLen;)
        {
            int targetLen = 1;
            //サロゲートペア文字の場合、文字列長を２とする
            if (char.IsSurrogate(targetString, fLoop))
            {
                int j = fLoop + 1;
                while (j < targetString.Length && char.IsSurrogate(targetString, j))
                {
                    j++;
                }
                targetLen = j - fLoop;
            }
            string target = targetString.Substring(fLoop, targetLen);
            workRange[0].First = 0;
            workRange[0].Length = targetLen;
            stringFormat.SetMeasurableCharacterRanges(workRange);
            Region[] range = g.MeasureCharacterRanges(target, drawFont, maxSizeFrame, stringFormat);
            Region region = range[0];
            RectangleF regionBounds = region.GetBounds(g);
            region.Dispose();

            // 文字単位で配置を作る描画
            regionBounds.Offset(drawLocation);
            chars.Add(new Drawing.Character(fLoop, targetLen, regionBounds));
            fLoop += targetLen;
            --familyLength;

            // familyLength counts down once per cell, so the gap after the last family character
            // is spaceNormal1 and the earlier family gaps are spaceNormal2.
            float spaceStep = (familyLength > 0 ? spaceNormal2 : spaceNormal1);

            switch (frame.Direction) {
                case TextDirection.Horizontal:
                    drawLocation.X += regionBounds.Width + spaceStep;
                    break;
                case TextDirection.VerticalRight:
                    drawLocation.X -= regionBounds.Width + spaceStep;
                    break;
                case TextDirection.VerticalLeft:
                    drawLocation.Y += regionBounds.Height + spaceStep;
                    break;
            }
        }
        // 名前の処理
        // 苗字の配置を最後に表示したいので、検索開始場所を記憶して、苗字以降から開始して名前の配置を行う。
        int firstNameLen = fLoop;   // 検索開始場所記憶
        targetString = name[1];
        int sLen = targetString.Length;
        for ( fLoop = 0; fLoop < sLen; ) {
            int targetLen = 1;
            //サロゲートペア文字の場合、文字列長を２とする
            if (char.IsSurrogate(targetString, fLoop))
            {
                int j = fLoop + 1;
                while (j < targetString.Length && char.IsSurrogate(targetString, j))
                {
                    j++;
                }
                targetLen = j - fLoop;
            }
            string target = targetString.Substring(fLoop, targetLen);
            workRange[0].First = 0;
            workRange[0].Length = targetLen;
            stringFormat.SetMeasurableCharacterRanges(workRange);
            Region[] range = g.MeasureCharacterRanges(target, drawFont, maxSizeFrame, stringFormat);
            Region region = range[0];
            RectangleF regionBounds = region.GetBounds(g);
            region.Dispose();

            // 文字単位で配置を作る描画
            regionBounds.Offset(drawLocation);
            // Given-name cells are indexed after the family part's UTF-16 length, so the indexes
            // point into the joined line text; with a two-unit family part, the first given cell
            // has index 2.
            chars.Add(new Drawing.Character(firstNameLen + fLoop, targetLen, regionBounds));
            fLoop += targetLen;
            switch (frame.Direction) {
                case TextDirection.Horizontal:
                    drawLocation.X += regionBounds.Width + spaceEqual;
                    break;
                case TextDirection.VerticalRight:
                    drawLocation.X -= regionBounds.Width + spaceEqual;
                    break;
                case TextDirection.VerticalLeft:
                    drawLocation.Y += regionBounds.Height + spaceEqual;
                    break;
            }
        }

        // A name always forms one line whose text is the joined parts.
        Drawing.Line line = new Drawing.Line(oldFamilyName + oldGivenName, chars, rectangle, stretchX, stretchY, frame.Direction, frame.TextAlignment, ToMergin(frame));
        lines.Add(line);
        lines.SetLineAlignment(rectangle, stretchX, stretchY, ToMergin(frame));
        return lines;
    }

    #endregion

    /// <summary>
    /// 行単位の集合の値からテキストのバウンディングボックスを取得します。
    /// </summary>
    private RectD GetBounds(Drawing.LineCollection lines, float stretchX, float stretchY) {
      // The bounding box is the union of all line bounds; its width and height are multiplied by
      // the stretch factors, and the result is converted out of RenderUnit.
      RectD ret = RectD.Empty;
      foreach (Drawing.Line line in lines) {
        if (ret.IsEmpty) {
          ret = new RectD(line.Bounds.Left, line.Bounds.Top, line.Bounds.Width, line.Bounds.Height);
        }
        else {
          ret.Union(new RectD(line.Bounds.Left, line.Bounds.Top, line.Bounds.Width, line.Bounds.Height));
        }
      }
      ret.Width *= stretchX;
      ret.Height *= stretchY;
      return Drawing.ToSpecifiedUnit(this.RenderUnit, ret);
    }


    /// <summary>
    /// GradientBrushからTextureBrushに変換します。
    /// </summary>
    public override TextureBrush ToGradientBrush(UnitType unit, RectD bounds, GradientBrush gradientBrush) {
      TextureBrush retBrush = null;
      GradientBrush work = null;

      // The caller's brush is cloned, so its color-table flags and colors stay intact; only the
      // clone's colors are replaced.
      work = (GradientBrush)gradientBrush.Clone();
      GradientColor[] colors = work.Colors;
      foreach (GradientColor gradientColor in colors) {
        if (gradientColor.IsColorTable == true) {
          for (int i = 0; i < work.Colors.Length; i++) {
            if (work.Colors[i].IsColorTable == true) {
              // Each color-table entry takes the row whose Name equals _text, falling back to the
              // table's DefaultColor; the offset and table settings are kept.
              ColorTable colorTable = InsertColortable.ColorTable[work.Colors[i].ColorTableSet];
              System.Drawing.Color insertColorTableColor = colorTable.DefaultColor.RowColor;
              foreach (ColorRows row in colorTable.Table) {
                if (_text == row.Name) {
                  insertColorTableColor = row.RowColor;
                  break;
                }
              }
              colors[i] = new GradientColor(EvvoDex.Core.Common.Color.FromArgb(insertColorTableColor.ToArgb()), work.Colors[i].Offset, work.Colors[i].IsColorTable, work.Colors[i].ColorTableSet);
              work.Colors = colors;
            }
          }
        }
      }
      retBrush = base.ToGradientBrush(unit, bounds, work);

      return retBrush;
    }

    #region 画像オブジェクトの調整値を適応した New Object を返すメソッド
    /// <summary>
    /// 画像オブジェクトソースのImageAttributes特性を適応したImageサイズへの変換を実施
    /// </summary>
    /// <param name="source">ビットマップ情報本体</param>
    /// <param name="adjustment">ビットマップ画像調整用パラメータ</param>
    /// <param name="size">出力するオブジェクトのサイズ</param>
    /// <returns>ImageSourceタイプとして戻します。</returns>
    public ImageSource GetAdjustmentSourceSized(ImageSource source, ImageAdjustment adjustment, SizeD size) {
        ImageSource resultSource = null;
        // GetAdjustmentImageSized does the resizing and pixel work; a null result, such as for
        // unusable source data, gives null here too.
        System.Drawing.Image resultObj = this.GetAdjustmentImageSized(source, adjustment, size) as System.Drawing.Image;

        if (resultObj == null) {
            return resultSource;
        }

        MemoryStream writeStream = new MemoryStream();
        try {
            // The adjusted bitmap is encoded as PNG, which keeps the alpha channel, and loaded
            // into a new ImageSource.
            resultObj.Save(writeStream, ImageFormat.Png);
            resultSource = new ImageSource();
            resultSource.Load(writeStream);
            resultSource.FixedAspect = source.FixedAspect;
            // The view rectangle is scaled by the size change and rounded away from zero; a 200 ×
            // 100 source resized to 100 × 50 turns ViewX 25 into 12.5, rounded to 13.
            double x = (double)resultSource.Width / (double)source.Width;
            double y = (double)resultSource.Height / (double)source.Height;
            resultSource.ViewX = Convert.ToInt32(Math.Round(source.ViewX * x, MidpointRounding.AwayFromZero));
            resultSource.ViewY = Convert.ToInt32(Math.Round(source.ViewY * y, MidpointRounding.AwayFromZero));
            resultSource.ViewWidth = Convert.ToInt32(Math.Round(source.ViewWidth * x, MidpointRounding.AwayFromZero));
            resultSource.ViewHeight = Convert.ToInt32(Math.Round(source.ViewHeight * y, MidpointRounding.AwayFromZero));
        } catch (Exception ex) {
            // On failure the warning is logged and whatever result exists is returned; the stream
            // and the intermediate bitmap are disposed either way.
            EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
        } finally {
            writeStream.Dispose();
            resultObj.Dispose();
        }
        return resultSource;
    }

    /// <summary>
    /// 画像オブジェクトソースのImageAttributes特性を適応したImageサイズへの変換を実施
    /// </summary>
    /// <param name="source">ビットマップ情報本体</param>
    /// <param name="adjustment">ビットマップ画像調整用パラメータ</param>
    /// <param name="size">出力するオブジェクトのサイズ</param>
    /// <returns>Imageタイプとして戻します。</returns>
    public object GetAdjustmentImageSized(ImageSource source, ImageAdjustment adjustment, SizeD size) {
      System.Drawing.Image image = null;
      // The source bytes are decoded only when source.CanUse is true; otherwise, or when decoding
      // yields nothing, the result is null.
      ImageConverter ic = new ImageConverter();
      if (source.CanUse == true) {
        image = (System.Drawing.Image)ic.ConvertFrom(source.Data);
      }
      if (image == null) {
        return null;
      }
      // Sizes are rounded half up before truncation, so 99.5 gives 100 and 99.4 gives 99.
      Size s = new Size((int)(size.Width + 0.5), (int)(size.Height + 0.5));
      Bitmap bmp = null;
      try {
        bmp = new Bitmap(image, s);
        // Locking as 32bppArgb makes every pixel four bytes; the copy spans height × stride, which
        // includes any row padding.
        BitmapData d = bmp.LockBits(new Rectangle(0, 0, s.Width, s.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
        IntPtr p = d.Scan0;
        int stride = d.Stride;
        int array1Length = s.Height * stride;
        byte[] array1 = new byte[array1Length];
        Marshal.Copy(p, array1, 0, array1Length);

        // The adjustments run in a fixed order on the same buffer. Transparency is matched against
        // the resized colors before brightness, contrast and gamma change them, and blur,
        // monotone, mosaic and monochrome follow in that order.
        if (adjustment.IsTransparent == true) {
          EvvoDex.Library.Image.ColorConverter.Transparent(s.Width, s.Height, stride, array1, adjustment.TransparentColors);
        }
        if ((adjustment.Brightness != 0) || (adjustment.Contrast != 0) || (adjustment.GammaCorrection != 1.0)) {
          Library.Image.ColorConverter.ColorConvert(s.Width, s.Height, stride, array1, adjustment.Brightness, adjustment.Contrast, adjustment.GammaCorrection);
        }
        if (adjustment.IsBlur) {
          Library.Image.ColorConverter.BlurGauss(s.Width, s.Height, stride, array1, adjustment.BlurValue);
        }
        // Monochrome and Sepia use fixed colors from ImageAdjustment; Color uses the adjustment's
        // own MonotoneColor.
        if (adjustment.MonotoneType != MonotoneTypes.None) {
          EvvoDex.Core.Common.Color monotoneColor = adjustment.MonotoneColor;
          switch (adjustment.MonotoneType) {
            case MonotoneTypes.Monochrome:
              monotoneColor = ImageAdjustment.MonochromeColor;
              break;
            case MonotoneTypes.Sepia:
              monotoneColor = ImageAdjustment.SepiaColor;
              break;
            case MonotoneTypes.Color: break;
          }
          Library.Image.ColorConverter.Monotone(s.Width, s.Height, stride, array1, monotoneColor);
        }
        if (adjustment.IsMosaic) {
          Library.Image.ColorConverter.Mosaic(s.Width, s.Height, stride, array1, adjustment.MosaicValue);
        }
        if (adjustment.Monochrome != MonochromeTypes.None) {
          Library.Image.ColorConverter.Monochrome(s.Width, s.Height, stride, array1, adjustment.Monochrome, adjustment.ThresholdValue);
        }
        // The buffer is a copy, so it must be written back before UnlockBits for the changes to
        // reach the bitmap.
        Marshal.Copy(array1, 0, p, array1Length);
        bmp.UnlockBits(d);
      }
      catch (Exception ex) {
        EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
        // Any failure disposes the partial bitmap, and the method returns null.
        if (bmp != null) {
          bmp.Dispose();
          bmp = null;
        }
      } finally {
        // The decoded source image is always disposed; the returned bitmap is a separate object
        // that the caller must dispose.
        image.Dispose();
        image = null;
      }
      return bmp;
    }
    #endregion 画像オブジェクトの調整値を適応した New Object を返すメソッド

    #region 描画オブジェクトの内部使用色置き換えメソッド
    /// <summary>
    /// 画像オブジェクトを描画します。
    /// </summary>
    /// <remarks>
    /// 画像オブジェクトのソースとなるデータからイメージを描画します。
    /// </remarks>
    /// <param name="rect">描画を行う矩形領域。</param>
    /// <param name="source">描画のソースとなる ImageSource 。</param>
    /// <param name="attributes">イメージに適用する色、位置、サイズの属性が定義された ImageAttributes 。</param>
    public void DrawImage(Pen stroke, RectD rect, ImageSource source, EvvoDex.Core.Common.ImageAttributes attributes, ArrayList FieldNames, ArrayList FieldDatas) {
      // Only the stroke is resolved, against field data. The resolved clone is stored in
      // attributes.Stroke, so the caller's attributes object is changed.
      if (stroke != null) {
        EvvoDex.Core.Common.Pen tempPen = null;
        tempPen = stroke.Clone();
        ColorTableInsert(ref tempPen, null, FieldNames, FieldDatas);
        stroke = tempPen;
        attributes.Stroke = stroke;
      }
      base.DrawImage(rect, source, attributes);
    }
    /// <summary>
    /// 楕円を描画します。
    /// </summary>
    /// <remarks>
    /// 塗りと線が指定されていない場合は何も描画されません。
    /// </remarks>
    /// <param name="fill">楕円の内部を定義した Brush。</param>
    /// <param name="stroke">楕円の線を定義した Pen。</param>
    /// <param name="rect">楕円の外接矩形を定義した RectD。</param>
    public void DrawEllipse(Brush fill, Pen stroke, RectD rect, ArrayList FieldNames, ArrayList FieldDatas) {
      // Fill and stroke are cloned before color-table resolution, so the caller's brush and pen
      // keep their own colors; a null fill or stroke stays null for the base class.
      if (fill != null) {
        EvvoDex.Core.Common.Brush tempBrush = null;
        tempBrush = fill.Clone();
        ColorTableInsert(ref tempBrush, null, FieldNames, FieldDatas);
        fill = tempBrush;
      }
      if (stroke != null) {
        EvvoDex.Core.Common.Pen tempPen = null;
        tempPen = stroke.Clone();
        ColorTableInsert(ref tempPen, null, FieldNames, FieldDatas);
        stroke = tempPen;
      }
      base.DrawEllipse(fill, stroke, rect);
    }
    /// <summary>
    /// 円弧を描画します。
    /// </summary>
    /// <remarks>
    /// 塗りと線が指定されていない場合は何も描画されません。
    /// </remarks>
    /// <param name="fill">円弧の内部を定義した Brush。</param>
    /// <param name="stroke">円弧の線を定義した Pen。</param>
    /// <param name="rect">円弧の外接矩形を定義した RectD。</param>
    /// <param name="startPoint">円弧の開始ポイントの点を定義した PointD。</param>
    /// <param name="endPoint">円弧の終了ポイントの点を定義した PointD。</param>
    /// <param name="isClockwise">開始ポイントから終了ポイントに調べていく時、時計回りならば true。反時計回りならば false。</param>
    public void DrawArc(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise, ArrayList FieldNames, ArrayList FieldDatas) {
      // Fill and stroke are resolved on clones as in DrawEllipse before the base draws the arc.
      if (fill != null) {
        EvvoDex.Core.Common.Brush tempBrush = null;
        tempBrush = fill.Clone();
        ColorTableInsert(ref tempBrush, null, FieldNames, FieldDatas);
        fill = tempBrush;
      }
      if (stroke != null) {
        EvvoDex.Core.Common.Pen tempPen = null;
        tempPen = stroke.Clone();
        ColorTableInsert(ref tempPen, null, FieldNames, FieldDatas);
        stroke = tempPen;
      }
      base.DrawArc(fill, stroke, rect, startPoint, endPoint, isClockwise);
    }
    /// <summary>
    /// ベジエ曲線のアークを描画します。
    /// </summary>
    /// <remarks>
    /// 塗りと線が指定されていない場合は何も描画されません。
    /// 登録できる制御ポイント数は、外接矩形と比較した場合、約後半 1/5 の大きさまでに制限されています。
    /// </remarks>
    /// <param name="fill">ベジエのアークの内部を定義した Brush。</param>
    /// <param name="stroke">ベジエのアークの線を定義した Pen。</param>
    /// <param name="rect">ベジエのアークの外接矩形を定義した RectD。</param>
    /// <param name="points">ベジエのアークの制御ポイントの配列を定義した PointD の配列。</param>
    public void DrawBeziers(Brush fill, Pen stroke, RectD rect, PointCollection points, ArrayList FieldNames, ArrayList FieldDatas) {
      // Fill and stroke are resolved on clones as in DrawEllipse.
      if (fill != null) {
        EvvoDex.Core.Common.Brush tempBrush = null;
        tempBrush = fill.Clone();
        ColorTableInsert(ref tempBrush, null, FieldNames, FieldDatas);
        fill = tempBrush;
      }
      if (stroke != null) {
        EvvoDex.Core.Common.Pen tempPen = null;
        tempPen = stroke.Clone();
        ColorTableInsert(ref tempPen, null, FieldNames, FieldDatas);
        stroke = tempPen;
      }
      // Exceptions from the base drawing are written to the console and swallowed, so the call
      // returns normally.
      try {
        base.DrawBeziers(fill, stroke, rect, points);
      } catch (Exception ex) {
        System.Console.WriteLine("#641 Figure.DrawBeziers() Grape dll Erorr {0}", ex.Message);
      }
    }
    /// <summary>
    /// 弦を描画します。
    /// </summary>
    /// <remarks>
    /// 塗りと線が指定されていない場合は何も描画されません。
    /// </remarks>
    /// <param name="fill">弦の内部を定義した Brush。</param>
    /// <param name="stroke">弦の線を定義した Pen。</param>
    /// <param name="rect">弦の外接矩形を定義した RectD。</param>
    /// <param name="startPoint">弦の開始ポイントを定義した PointD。</param>
    /// <param name="endPoint">弦の終了ポイントを定義した PointD。</param>
    /// <param name="isClockwise">開始ポイントから終了ポイントに調べていく時、時計回りならば true。反時計回りならば false。</param>
    public void DrawChord(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise, ArrayList FieldNames, ArrayList FieldDatas) {
      // Fill and stroke are resolved on clones as in DrawEllipse before the chord is drawn.
      if (fill != null) {
        EvvoDex.Core.Common.Brush tempBrush = null;
        tempBrush = fill.Clone();
        ColorTableInsert(ref tempBrush, null, FieldNames, FieldDatas);
        fill = tempBrush;
      }
      if (stroke != null) {
        EvvoDex.Core.Common.Pen tempPen = null;
        tempPen = stroke.Clone();
        ColorTableInsert(ref tempPen, null, FieldNames, FieldDatas);
        stroke = tempPen;
      }
      base.DrawChord(fill, stroke, rect, startPoint, endPoint, isClockwise);
    }
    /// <summary>
    /// 扇形を描画します。
    /// </summary>
    /// <remarks>
    /// 塗りと線が指定されていない場合は何も描画されません。
    /// </remarks>
    /// <param name="fill">扇形の内部を定義した Brush。</param>
    /// <param name="stroke">扇形の線を定義した Pen。</param>
    /// <param name="rect">扇形の外接矩形を定義した RectD。</param>
    /// <param name="startPoint">扇形の開始ポイントを定義した PointD。</param>
    /// <param name="endPoint">扇形の終了ポイントを定義した PointD。</param>
    /// <param name="isClockwise">開始ポイントから終了ポイントに調べていく時、時計回りならば true。反時計回りならば false。</param>
    public void DrawPie(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise, ArrayList FieldNames, ArrayList FieldDatas) {
      // Fill and stroke are resolved on clones as in DrawEllipse before the pie is drawn.
      if (fill != null) {
        EvvoDex.Core.Common.Brush tempBrush = null;
        tempBrush = fill.Clone();
        ColorTableInsert(ref tempBrush, null, FieldNames, FieldDatas);
        fill = tempBrush;
      }
      if (stroke != null) {
        EvvoDex.Core.Common.Pen tempPen = null;
        tempPen = stroke.Clone();
        ColorTableInsert(ref tempPen, null, FieldNames, FieldDatas);
        stroke = tempPen;
      }
      base.DrawPie(fill, stroke, rect, startPoint, endPoint, isClockwise);
    }
    /// <summary>
    /// 矩形を描画します。
    /// </summary>
    /// <remarks>
    /// 塗りと線が指定されていない場合は何も描画されません。
    /// </remarks>
    /// <param name="fill">矩形の内部を定義した Brush。</param>
    /// <param name="stroke">矩形の線を定義した Pen。</param>
    /// <param name="rect">矩形の外接矩形を定義した RectD。</param>
    public void DrawRectangle(Brush fill, Pen stroke, RectD rect, ArrayList FieldNames, ArrayList FieldDatas) {
      // Fill and stroke are resolved on clones as in DrawEllipse before the rectangle is drawn.
      if (fill != null) {
        EvvoDex.Core.Common.Brush tempBrush = null;
        tempBrush = fill.Clone();
        ColorTableInsert(ref tempBrush, null, FieldNames, FieldDatas);
        fill = tempBrush;
      }
      if (stroke != null) {
        EvvoDex.Core.Common.Pen tempPen = null;
        tempPen = stroke.Clone();
        ColorTableInsert(ref tempPen, null, FieldNames, FieldDatas);
        stroke = tempPen;
      }
      base.DrawRectangle(fill, stroke, rect);
    }
    /// <summary>
    /// 角丸矩形を描画します。描画オブジェクト内部で使用する色名称等の文字列の変更割り当てはここで指定
    /// </summary>
    /// <remarks>
    /// 塗りと線が指定されていない場合は何も描画されません。
    /// </remarks>
    /// <param name="fill">角丸矩形の内部を定義した Brush。</param>
    /// <param name="stroke">角丸矩形の線を定義した Pen。</param>
    /// <param name="rect">角丸矩形の外接矩形を定義した RectD。</param>
    /// <param name="radiusX">角丸矩形のコーナーの X 半径を指定します。</param>
    /// <param name="radiusY">角丸矩形のコーナーの Y 半径を指定します。</param>
    public void DrawRoundRectangle(Brush fill, Pen stroke, RectD rect, double radiusX, double radiusY, ArrayList FieldNames, ArrayList FieldDatas) {
      // Fill and stroke are resolved on clones as in DrawEllipse; the corner radii pass through
      // unchanged.
      if (fill != null) {
        EvvoDex.Core.Common.Brush tempBrush = null;
        tempBrush = fill.Clone();
        ColorTableInsert(ref tempBrush, null, FieldNames, FieldDatas);
        fill = tempBrush;
      }
      if (stroke != null) {
        EvvoDex.Core.Common.Pen tempPen = null;
        tempPen = stroke.Clone();
        ColorTableInsert(ref tempPen, null, FieldNames, FieldDatas);
        stroke = tempPen;
      }
      base.DrawRoundRectangle(fill, stroke, rect, radiusX, radiusY);
    }
    /// <summary>
    /// 線分を描画します。
    /// </summary>
    /// <remarks>
    /// 線が指定されていない場合は何も描画されません。
    /// </remarks>
    /// <param name="stroke">線分の線を定義した Pen。</param>
    /// <param name="rect">弦の外接矩形を定義した RectD。</param>
    /// <param name="startPoint">線分の開始ポイントを定義した PointD。</param>
    /// <param name="endPoint">線分の終了ポイントを定義した PointD。</param>
    public void DrawLine(Pen stroke, RectD rect, PointD startPoint, PointD endPoint, ArrayList FieldNames, ArrayList FieldDatas) {
      // A line has only a stroke, resolved on a clone as in DrawEllipse.
      if (stroke != null) {
        EvvoDex.Core.Common.Pen tempPen = null;
        tempPen = stroke.Clone();
        ColorTableInsert(ref tempPen, null, FieldNames, FieldDatas);
        stroke = tempPen;
      }
      base.DrawLine(stroke, rect, startPoint, endPoint);
    }
    /// <summary>
    /// 折れ線を描画します。
    /// </summary>
    /// <remarks>
    /// 塗りと線が指定されていない場合は何も描画されません。
    /// </remarks>
    /// <param name="fill">折れ線の内部を定義した Brush。</param>
    /// <param name="stroke">折れ線の線を定義した Pen。</param>
    /// <param name="rect">折れ線の外接矩形を定義した RectD。</param>
    /// <param name="points">折れ線のポイントの配列を定義した PointD の配列。</param>
    public void DrawLines(Brush fill, Pen stroke, RectD rect, PointCollection points, ArrayList FieldNames, ArrayList FieldDatas) {
      // Fill and stroke are resolved on clones as in DrawEllipse before the polyline is drawn.
      if (fill != null) {
        EvvoDex.Core.Common.Brush tempBrush = null;
        tempBrush = fill.Clone();
        ColorTableInsert(ref tempBrush, null, FieldNames, FieldDatas);
        fill = tempBrush;
      }
      if (stroke != null) {
        EvvoDex.Core.Common.Pen tempPen = null;
        tempPen = stroke.Clone();
        ColorTableInsert(ref tempPen, null, FieldNames, FieldDatas);
        stroke = tempPen;
      }
      base.DrawLines(fill, stroke, rect, points);
    }
    #endregion 描画オブジェクトの内部使用色置き換えメソッド

    #region OTF(アウトライン描画)
    private RectD DrawTextStandardOtf(Graphics g, UnitType unit, RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, bool beDraw, bool beOutline) {
      RectD rectBounds = RectD.Empty;
      if (beDraw == true) {
        DrawTextFrameFillLess(g, unit, rect, frame);
      }
      RectangleF rectangle = this.ToRect(unit, rect);
      FontFamily fontFamily = this.GetFontFamily(font.Name);
      FontStyle fontStyle = this.ToFontStyle(font.Style); //0:normal, 1:bold, 2:italic, 3:Thin
      float stretchX = 1f;
      float stretchY = 1f;
      double fontSize = ((config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) :
        UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight));
      double fontWidth = ((config.FontSizeMode == FontSizeMode.Size) ? fontSize :
        UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2));
      TextDirection direction = frame.Direction;
      double spaceX = frame.GetCharacterSpacing(this.OutputUnit);
      double spaceY = frame.GetLineSpacing(this.OutputUnit);
      if (direction == TextDirection.VerticalLeft) {
        double temp = spaceX;
        spaceX = spaceY;
        spaceY = temp;
      }
      double ang = 0;
      System.Drawing.Drawing2D.GraphicsState state = null;
      try {
        state = g.Save();
        switch (direction) {
        case TextDirection.Horizontal:
          g.TranslateTransform(rectangle.Left, rectangle.Top, MatrixOrder.Prepend);
          rectangle.Offset(-rectangle.Left, -rectangle.Top);
          rect.Offset(-rect.Left, -rect.Top);
          break;
        }
        ClipToRectangle(g, rectangle);

            RectangleF deeperRectangle = rectangle;
            if (direction != TextDirection.Horizontal)
            {
                rectangle.Offset(-rectangle.Right, -rectangle.Top);
                rect.Offset(-rect.Right, -rect.Top);
            }
            Drawing.LineCollection lines = CreateLineTextOtf(g, unit, text, rectangle, fontSize, fontWidth, frame, font, spaceX, spaceY, ang);
        if (beDraw == true) {
          rectBounds = GetBounds(lines, stretchX, stretchY);
          if (direction != TextDirection.Horizontal) {
            g.TranslateTransform(deeperRectangle.Left + Convert.ToSingle(deeperRectangle.Width), deeperRectangle.Top, MatrixOrder.Prepend);
            SizeD sizeD = GetTextSizeOtf(text, unit, font, direction, fontSize, fontWidth);
            rect.Width = sizeD.Width;
          }
          if (!beOutline) {
            DrawLineTextOtf(g, unit, rect, deeperRectangle.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, ang, lines);
          }
          else {
            DrawLineTextOtfOutline(g, unit, rect, deeperRectangle.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, ang, lines, stretchX, stretchY, false);
          }
        }
        rectBounds = GetBounds(lines, stretchX, stretchY);
      }
      catch (Exception exception) {
        EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
      }
      finally {
        if (state != null) {
          g.Restore(state);
        }
      }
      return rectBounds;
    }

    private RectD DrawTextAutoReduceOtf(Graphics g, UnitType unit, RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, bool beDraw, bool beOutline) {
        RectD rectBounds = RectD.Empty;
      // Unlike the GDI+ paths, the frame is painted only when beDraw is set.
      if (beDraw == true) {
        DrawTextFrame(g, unit, rect, frame);
      }
      // Wrapping is forced off on the caller's frame, as in DrawTextAutoReduce.
      frame.Wrapping = TextWrapping.None;
      RectangleF rectangle = ToRect(unit, rect);
      FontFamily fontFamily = this.GetFontFamily(font.Name);
      FontStyle fontStyle = ToFontStyle(font.Style);
      StringFormat stringFormat = (StringFormat) StringFormat.GenericTypographic.Clone();


      double ang = 0;
      double fontSize = ((config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) :
        UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight));
      double fontWidth = ((config.FontSizeMode == FontSizeMode.Size) ? fontSize :
        UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2));
      TextDirection direction = frame.Direction;

      System.Drawing.Drawing2D.GraphicsState state = null;
      try {
        state = g.Save();
        float stretchX = 1f;
        float stretchY = 1f;
        // deeperRectangle keeps the frame in render units at its starting position; it is used for
        // the translation back and as the frame width passed to the renderers.
        RectangleF deeperRectangle = rectangle;
        // Vertical text is laid out with the frame's top-right corner at the origin.
        if (direction != TextDirection.Horizontal)
        {
            rectangle.Offset(-rectangle.Right, -rectangle.Top);
            rect.Offset(-rect.Right, -rect.Top);
        }
        // This call may change fontWidth and fontSize through ref and the frame's spacing, and it
        // leaves translation, scale and, for TextOut rendering only, the clip on the Graphics.
        Drawing.LineCollection lines = CreateAutoReduceLineTextOtf(ref g, unit, ref rect, text, fontFamily, fontStyle, stringFormat,
          font, frame, config, ref stretchX, ref stretchY, ang, ref fontWidth, ref fontSize, beOutline);

        if (beDraw == true) {
          if (direction != TextDirection.Horizontal) {
              // The translation to the frame's right edge is divided by stretchX because the
              // Graphics is already scaled; rect.Width becomes the width GetTextSizeOtf measures
              // for the text.
              g.TranslateTransform(deeperRectangle.Right / stretchX, deeperRectangle.Top, MatrixOrder.Prepend);
              SizeD sizeD = GetTextSizeOtf(text, unit, font, direction, fontSize, fontWidth);
              rect.Width = sizeD.Width;
              // For outlines, both widths are converted into the scaled space and the origin is
              // shifted by the converted width times (stretchX − 1). A width of 100 with stretchX
              // 0.5 becomes 200, the shift is −100, and rect.Width grows by 100. The clip is set
              // here because the layout step skips it for outlines.
              if (beOutline)
              {
                  rect.Width /= stretchX;
                  rectangle.Width /= stretchX;
                  g.TranslateTransform(rectangle.Width * (stretchX - 1), 0, MatrixOrder.Prepend);
                  rect.Width -= rectangle.Width * (stretchX - 1);
                  ClipToRectangle(g, rectangle);
              }
          }
          // Without outline rendering, glyphs go out through GDI TextOut; with it, each glyph
          // becomes a GraphicsPath filled through GDI+.
          if (!beOutline)
          {
            DrawLineTextOtf(g, unit, rect, deeperRectangle.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, ang, lines);
          }
          else
          {
              DrawLineTextOtfOutline(g, unit, rect, deeperRectangle.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, ang, lines, stretchX, stretchY, true);
          }
        }
        rectBounds = GetBounds(lines, stretchX, stretchY);
        // Same single-restore pattern as DrawTextAutoReduce.
        g.Restore(state);
        state = null;
      }
      catch (Exception exception) {
        EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
      }
      finally {
        if (state != null) {
          g.Restore(state);
        }
      }
      return rectBounds;
    }

    /// <summary>
    /// テキストの描画の際に使用、呼び出しを行います。
    /// </summary>
    protected Drawing.LineCollection CreateLineTextOtf(Graphics g, UnitType unit, string text,
      RectangleF rectangle, double fontSize, double fontWidth, TextFrame frame, TextFont font, double spaceX, double spaceY, double ang) {
      // Lays text out with a GDI font from OtfSup instead of GDI+, measuring every cell with
      // GetTextExtentPoint32 on the Graphics' HDC. Lines break only at newlines; this layout never
      // wraps.
      int offset = 0;
      int length = 0;

      string crlf = Environment.NewLine;
      int crlfOffset = crlf.Length;

      string targetString;

      //描画オブジェクトの設定
      double dpiX = g.DpiX;
      double dpiY = g.DpiY;
      double viewRatio = Drawing._viewRatio;
      if (fontSize > fontWidth) {
        dpiX = 2400 / fontSize * 72 / viewRatio;    // かならず描画ガイドが表示されるのでそれの対処
        dpiY = 2400 / fontSize * 72 / viewRatio;    // 描画文字の大きさに併せたDPI設定が必要。
      }
      else {
        dpiX = 2400 / fontWidth * 72 / viewRatio;    // かならず描画ガイドが表示されるのでそれの対処
        dpiY = 2400 / fontWidth * 72 / viewRatio;    // 描画文字の大きさに併せたDPI設定が必要。
      }


      // Pixel sizes are rounded half up and never drop below 1.
      int workHIG = (int)(fontSize * (dpiY / 72.0) * viewRatio + 0.5);    // アウトライン用フォントサイズ
      int workWID = (int)(fontWidth * (dpiX / 72.0) * viewRatio + 0.5);    // アウトライン用フォントサイズ
      if (workHIG == 0) {
        workHIG = 1;
      }
      if (workWID == 0) {
        workWID = 1;
      }


      int charStyle = 0;
      if ((font.Style & FontStyles.Bold) != 0) {
        charStyle = charStyle | 1;    // 太字
      }
      if ((font.Style & FontStyles.Italic) != 0) {
        charStyle = charStyle | 2;    // 斜体
      }

      if (frame.Direction == TextDirection.VerticalLeft) {
        charStyle = charStyle | 4;    // 縦書き
      }

      // While the HDC is held the Graphics cannot take GDI+ calls, so both return paths select the
      // old font back, delete the new one and release the HDC.
      IntPtr hDc = g.GetHdc();
      _hFont = OtfSup.CreateFont(hDc, font.Name, workHIG, workWID, charStyle, ang);
      _hFontOld = SelectObject(hDc, _hFont);

      SIZE sz;
      sz.cx = 0; sz.cy = 0;

      // The whole text's extent sets the initial cell size used for the line pitch; for
      // VerticalLeft the width and height are swapped.
      GetTextExtentPoint32(hDc, text, LengthB(text), ref sz);
      int tmp;
      if (frame.Direction == TextDirection.VerticalLeft) {
        tmp = sz.cx;
        sz.cx = sz.cy;
        sz.cy = tmp;
      }
      //描画オブジェクトの設定 END
      double stretchX = UnitTypeConverter.ToValue(unit, UnitType.Document, sz.cx * (Resulution.inchMagnification / dpiX)) / viewRatio;
      double stretchY = UnitTypeConverter.ToValue(unit, UnitType.Document, sz.cy * (Resulution.inchMagnification / dpiY)) / viewRatio;

      float left = rectangle.Left;
      float top = rectangle.Top;
      float right = rectangle.Right;
      float bottom = rectangle.Bottom;
      //描画開始位置の取得終わり

      Drawing.LineCollection lines = new Drawing.LineCollection(frame.Direction, frame.LineAlignment);
      // Margins are read from frame.Mergin directly here, whereas the GDI+ layout uses ToMergin.
      right -= (float)frame.Mergin.Left;
      right -= (float)frame.Mergin.Right;
      bottom -= (float)frame.Mergin.Top;
      bottom -= (float)frame.Mergin.Bottom;

      // A frame with no room left inside its margins returns an empty collection after the GDI
      // cleanup.
      if ((right - left) <= 0 || (bottom - top) <= 0) {
        SelectObject(hDc, _hFontOld);
        DeleteObject(_hFont);
        g.ReleaseHdc(hDc);
        return lines;
      }
      PointF proceedingPoint = new PointF(left, top);
      switch (frame.Direction) {
      case TextDirection.VerticalLeft:
      case TextDirection.VerticalRight:
        proceedingPoint.X = rectangle.Right;
        break;
      case TextDirection.Horizontal:
        break;
      }
      // The line pitch is the whole text's extent across the lines plus the line spacing;
      // VerticalLeft uses the swapped values.
      double allowCharMarginY = 0;
      switch (frame.Direction) {
      case TextDirection.Horizontal:
      case TextDirection.VerticalRight:
        allowCharMarginY = stretchY;
        allowCharMarginY += spaceY;
        break;
      case TextDirection.VerticalLeft:
        allowCharMarginY = stretchX;
        allowCharMarginY += spaceX;
        break;
      }
      // Each pass takes the text up to the next newline and steps past it, so "AB\r\nC" gives "AB"
      // with offset moving to 4, then "C". An empty line between two breaks produces a line with
      // no cells.
      while (offset < text.Length) {
        targetString = text.Substring(offset);
        length = targetString.IndexOf(crlf);
        if (length < 0) {
          length = targetString.Length;
        }
        else {
          targetString = text.Substring(offset, length);
        }
        offset += length + crlfOffset;

        CollectionBase<Drawing.Character> chars = new CollectionBase<Drawing.Character>();

        // 1文字ごとのsizeが必要になります。

        for (int i = 0; i < targetString.Length; i++) {
          int targetLen = 1;
          //サロゲートペア文字の場合、文字列長を２とする
          if (char.IsSurrogate(targetString, i)) {
            int j = i + 1;
            while (j < targetString.Length && char.IsSurrogate(targetString, j)) {
              j++;
            }
            targetLen = j - i;
          }
          string target = targetString.Substring(i, targetLen);

          sz.cx = 0; sz.cy = 0;
          GetTextExtentPoint32(hDc, target, LengthB(target), ref sz);

          if (frame.Direction == TextDirection.VerticalLeft) {                                       // 縦書きの場合、座標を逆に（テキストの幅が高さに対して取れる。）
            tmp = sz.cx;
            sz.cx = sz.cy;
            sz.cy = tmp;
          }

          //描画オブジェクトの設定 END
          stretchX = UnitTypeConverter.ToValue(unit, UnitType.Document, sz.cx * (Resulution.inchMagnification / dpiX)) / viewRatio;
          stretchY = UnitTypeConverter.ToValue(unit, UnitType.Document, sz.cy * (Resulution.inchMagnification / dpiY)) / viewRatio;

          RectangleF regionBounds;
          regionBounds = new RectangleF(PointF.Empty, new SizeF((float) stretchX, (float) stretchY));

          // 文字単位で配置を作る描画
          regionBounds.Offset(proceedingPoint);
          chars.Add(new Drawing.Character(i, targetLen, regionBounds));
          i += (targetLen - 1);
          switch (frame.Direction) {
          case TextDirection.Horizontal:
            proceedingPoint.X += regionBounds.Width + (float) spaceX;
            break;
          case TextDirection.VerticalRight:
            proceedingPoint.X -= regionBounds.Width + (float) spaceX;
            break;
          case TextDirection.VerticalLeft:
            proceedingPoint.Y += regionBounds.Height + (float) spaceY;
            break;
          }
        }
        if (chars.Count >= 0) {
          Drawing.Line line;
          // Stretch factors of 1 are passed because the cell sizes are already in final units.
          line = new Drawing.Line(targetString, chars, rectangle, 1, 1, frame.Direction, frame.TextAlignment, frame.Mergin);
          lines.Add(line);
          chars = new CollectionBase<Drawing.Character>();

          switch (frame.Direction) {
          case TextDirection.Horizontal:
            proceedingPoint.X = left;
            proceedingPoint.Y += Convert.ToSingle(allowCharMarginY);
            break;
          case TextDirection.VerticalRight:
            proceedingPoint.X = right;
            proceedingPoint.Y += Convert.ToSingle(allowCharMarginY);
            break;
          case TextDirection.VerticalLeft:
            proceedingPoint.X -= Convert.ToSingle(allowCharMarginY);
            proceedingPoint.Y = top;
            break;
          }
        }
      }
      lines.SetLineAlignment(rectangle, 1, 1, frame.Mergin);
      // The font created here is selected into the DC until SelectObject restores the old one.
      // DeleteObject is called on it after that restore.
      SelectObject(hDc, _hFontOld);      
      DeleteObject(_hFont);
      g.ReleaseHdc(hDc);
      return lines;
    }

    private LineCollection CreateAutoReduceLineTextOtf(ref Graphics g, UnitType unit, ref RectD rect, string text, FontFamily fontFamily, FontStyle fontStyle, StringFormat stringFormat,
      TextFont font, TextFrame frame, TextConfig config, ref float stretchX, ref float stretchY, double ang,
        ref double fontWidth, ref double fontSize, bool beOutline) {
      // Same spacing-first, then font, reduction as CreateAutoReduceLineText, but measured with
      // GetMaxLineLengthOtf and the GDI font. The chosen fontWidth and fontSize go back to the
      // caller through ref.
      RectangleF rectangle = ToRect(unit, rect);
      stretchX = 1f;
      stretchY = 1f;
      float resizeRectL = (frame.Direction == TextDirection.Horizontal) ? rectangle.Width : rectangle.Height;
      if (frame.Direction == TextDirection.Horizontal)
      {
          // Margins come from the frame's _mergin field.
          resizeRectL -= ((float)frame._mergin.Left + (float)frame._mergin.Right);
      }
      else
      {
          resizeRectL -= ((float)frame._mergin.Top + (float)frame._mergin.Bottom);
      }

      TextFrame woFrame = frame.Clone();
      woFrame.TextAlignment = TextAlignment.Left;
      float resizeStrL = GetMaxLineLengthOtf(g, text, stringFormat, fontFamily, fontStyle, rectangle, woFrame, fontWidth, fontSize, config.FrameSizeToCharaSize, ang, font, unit);
      float resizeStrLChk = 0;
      bool beIgrnore = false;

      if (resizeRectL < resizeStrL) {
        beIgrnore = false;
        if (woFrame.CharacterSpacing > 0) {
          woFrame.CharacterSpacing = 0;
          resizeStrLChk = GetMaxLineLengthOtf(g, text, stringFormat, fontFamily, fontStyle, rectangle, woFrame, fontWidth, fontSize, config.FrameSizeToCharaSize, ang, font, unit);

          if (resizeStrLChk <= resizeRectL) {
            double target = (resizeRectL - resizeStrLChk) / (resizeStrL - resizeStrLChk);
            woFrame.CharacterSpacing = frame.CharacterSpacing * target;
            resizeStrLChk = GetMaxLineLengthOtf(g, text, stringFormat, fontFamily, fontStyle, rectangle, woFrame, fontWidth, fontSize, config.FrameSizeToCharaSize, ang, font, unit);
            frame.CharacterSpacing = woFrame.CharacterSpacing;
            beIgrnore = true;
          }
        }
        if (beIgrnore == false) {
          resizeStrLChk = GetMaxLineLengthOtf(g, text, stringFormat, fontFamily, fontStyle, rectangle, woFrame, fontWidth, fontSize, config.FrameSizeToCharaSize, ang, font, unit);
          double ratio = resizeRectL / resizeStrLChk;
          double fontFlatValue = Template.Properties.Settings.Default.FontFlatRatio_Minimum;
          double minSize = Core.Common.UnitTypeConverter.ToValue(Core.Common.UnitType.Point, Core.Common.ConfigSettings.TextFont.DefaultUnit, Core.Common.ConfigSettings.TextFont.MinimumSize);
          if (woFrame.Direction == TextDirection.Horizontal) {
            fontWidth *= ratio;
            if (ratio < fontFlatValue) {  // ratio値が小さすぎると文字を潰して表示
              fontSize = fontWidth * 2;
            }
          }
          else {
            fontSize *= ratio;
            if (ratio < fontFlatValue) {
              fontWidth = fontSize / fontFlatValue;
            }
          }
          if (fontSize < minSize) { // 最小サイズ値調整
            double temp = fontWidth / fontSize; // ratio 保存
            fontSize = minSize;
            fontWidth = temp * fontSize; // ratio chg
          }
          frame.CharacterSpacing = woFrame.CharacterSpacing;
        }
      }
      stretchX = Convert.ToSingle(fontWidth / fontSize);
      TextDirection direction = frame.Direction;
      double spaceX = frame.GetCharacterSpacing(this.OutputUnit);
      double spaceY = frame.GetLineSpacing(this.OutputUnit);
      if (direction == TextDirection.Horizontal) {
        spaceX /= stretchX;
      }
      else {
        spaceY /= stretchY;
      }
      float spaceXF = Convert.ToSingle(spaceX);
      float spaceYF = Convert.ToSingle(spaceY);
      if (direction == TextDirection.VerticalLeft) {
        float temp = spaceXF;
        spaceXF = spaceYF;
        spaceYF = temp;
      }
      switch (direction) {
      case TextDirection.Horizontal:
        g.TranslateTransform(rectangle.Left, rectangle.Top, MatrixOrder.Prepend);
        rectangle.Offset(-rectangle.Left, -rectangle.Top);
        rect.Offset(-rect.Left, -rect.Top);
        break;
      case TextDirection.VerticalLeft:
      case TextDirection.VerticalRight:
        g.TranslateTransform(rectangle.Right, rectangle.Top, MatrixOrder.Prepend);
        rectangle.Offset(-rectangle.Right, -rectangle.Top);
        rect.Offset(-rect.Right, -rect.Top);
        break;
      }
      // For outline rendering the clip is left to the caller, which sets it after its own
      // adjustment.
      if (beOutline == false) {
        ClipToRectangle(g, rectangle);
      }
      // The GDI layout runs after scaling, and the lines it returns are in the scaled coordinates.
      g.ScaleTransform(stretchX, stretchY);
      return CreateLineTextOtf(
        g, unit, text, rectangle, fontSize, fontWidth, frame, font, spaceXF, spaceYF, ang);
    }

    private float GetMaxLineLengthOtf(Graphics g, string text, StringFormat stringFormat, FontFamily fontFamily, FontStyle fontStyle, RectangleF rectangle, TextFrame frame, double fontWidth, double fontSize, bool FrameSizeToCharaSize, double ang, TextFont font, UnitType unit) {
      float stretchX = Convert.ToSingle(fontWidth / fontSize);
      float stretchY = 1f;
      stretchX = 1f;
      double spaceX = frame.GetCharacterSpacing(this.OutputUnit);
      double spaceY = frame.GetLineSpacing(this.OutputUnit);

      if (frame.Direction == TextDirection.Horizontal) {
        spaceX /= stretchX;
      }
      else {
        spaceY /= stretchY;
      }
      float spaceXF = Convert.ToSingle(spaceX);
      float spaceYF = Convert.ToSingle(spaceY);
      if (frame.Direction == TextDirection.VerticalLeft) {
        float temp = spaceXF;
        spaceXF = spaceYF;
        spaceYF = temp;
      }

      // The transforms used for measuring are undone before returning.
      System.Drawing.Drawing2D.GraphicsState state = g.Save();
      switch (frame.Direction) {
      case TextDirection.Horizontal:
        g.TranslateTransform(rectangle.Left, rectangle.Top, MatrixOrder.Prepend);
        rectangle.Offset(-rectangle.Left, -rectangle.Top);
        break;
      case TextDirection.VerticalLeft:
      case TextDirection.VerticalRight:
        g.TranslateTransform(rectangle.Right, rectangle.Top, MatrixOrder.Prepend);
        rectangle.Offset(-rectangle.Right, -rectangle.Top);
        break;
      }
      g.ScaleTransform(stretchX, stretchY);
      Drawing.LineCollection lines = CreateLineTextOtf(g, unit, text, rectangle, fontSize, fontWidth, frame, font, spaceXF, spaceYF, ang);
      float ret = 0;
      foreach (Drawing.Line line in lines) {
        float length;
        if (frame.Direction != TextDirection.Horizontal) {
          length = line.Bounds.Height;
        }
        else {
          length = line.Bounds.Width;
        }
        if (ret < length) {
          ret = length;
        }
      }
      g.Restore(state);
      if (frame.Direction == TextDirection.Horizontal) {
        ret *= stretchX;
      }
      else {
        ret *= stretchY;
      }


      // Bold text is treated as 3 percent longer, so a 100-unit line counts as 103.
      if ((fontStyle & FontStyle.Bold) == (FontStyle.Bold)) {
        ret *= 1.0300f;
      }
      return ret;
    }

    /// <summary>
    /// ネームを描画します。
    /// </summary>
    /// <remarks>
    /// テキストの配置方法等は、矩形領域内に配置するように描画します。
    /// 現在のモードにより回転されます。
    /// </remarks>
    /// <param name="rect">描画する矩形領域を定義した RectD。</param>
    /// <param name="name">ネームの苗字と名前の配列</param>
    /// <param name="frame">テキストの枠の属性を定義した TextFrame。</param>
    /// <param name="font">テキストのフォントの属性を定義した TextFont。</param>
    /// <param name="shadow">テキストのシャドーの属性を定義した TextShadow。</param>
    /// <param name="config">テキストのサイズ指定の設定 TextConfig。</param>
    /// <param name="dataParameter">入力方法指定と表示文字列のバランス化の設定を定義した</param>
    /// <param name="spaceFactor">ネーム表示用の空白文字数指定</param>
    /// <param name="beOutline">このパラメータがTrueならば、アウトライン描画にて処理する</param>
    /// <param name="beDraw">ラベルの実描画時は、True。ディスプレイ表示なら、False</param>
    public RectD DrawNameOtf(RectD rect, string[] name, TextFrame frame, TextFont font, TextShadow shadow, TextConfig config, TextDataParameter dataParameter, NameSpaceFactor spaceFactor, bool beDraw, bool beOutline) {
        // GDI-font counterpart of the array DrawName. The border is drawn without fill when beDraw
        // is set, the layout comes from CreateLineTextNameOtf, and the glyphs are drawn by TextOut
        // or as filled outlines.
        RectD rectBounds = RectD.Empty;
        Graphics g = this.Graphics;
        if (g == null)
        {
            throw new InvalidOperationException();
        }
        UnitType unit = this.RenderUnit;
        if (beDraw == true)
        {
            DrawTextFrameFillLess(g, unit, rect, frame);
        }
        RectangleF rectangle = this.ToRect(unit, rect);
        FontFamily fontFamily = this.GetFontFamily(font.Name);
        FontStyle fontStyle = this.ToFontStyle(font.Style);
        float stretchX = 1f;
        float stretchY = 1f;
        double fontSize = ((config.FontSizeMode == FontSizeMode.Size) ? font.GetFontSize(UnitType.Point) :
          UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontHeight));
        double fontWidth = ((config.FontSizeMode == FontSizeMode.Size) ? fontSize :
          UnitTypeConverter.ToValue(UnitType.Point, config.FontSizeUnit, config.FontWidth * 2));
        TextDirection direction = frame.Direction;
        double ang = 0;

        System.Drawing.Drawing2D.GraphicsState state = null;
        try {
          state = g.Save();
          // Only horizontal text moves its origin here; vertical text is shifted below so that its
          // right edge sits at zero.
          switch (direction) {
            case TextDirection.Horizontal:
              // 描画原点を左上に設定し、描画矩形原点も左上に微調整（図形変化時ずれないように）
              g.TranslateTransform(rectangle.Left, rectangle.Top, MatrixOrder.Prepend);
              rectangle.Offset(-rectangle.Left, -rectangle.Top);
              rect.Offset(-rect.Left, -rect.Top);
              break;
          }
          ClipToRectangle(g, rectangle);

          RectangleF deeperRectangle = rectangle;
          if (direction != TextDirection.Horizontal)
          {
            rectangle.Offset(-rectangle.Right, -rectangle.Top);
            rect.Offset(-rect.Right, -rect.Top);
          }

          Drawing.LineCollection lines = CreateLineTextNameOtf(g, unit, name, rectangle, fontSize, fontWidth, frame,
            font, dataParameter, spaceFactor);
          if (beDraw == true) {
            rectBounds = GetBounds(lines, stretchX, stretchY);

            // 変形すると相対的に図形がずれるので暫定
            if (direction != TextDirection.Horizontal)
            {
                g.TranslateTransform(deeperRectangle.Left + Convert.ToSingle(deeperRectangle.Width), deeperRectangle.Top, MatrixOrder.Prepend);
                // The vertical width is measured from the family part alone.
                SizeD sizeD = GetTextSizeOtf(name[0], unit, font, direction, fontSize, fontWidth);
                rect.Width = sizeD.Width;
            }

            if (!beOutline) {
              DrawLineTextOtf(g, unit, rect, deeperRectangle.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, ang, lines);
            }
            else {
              DrawLineTextOtfOutline(g, unit, rect, deeperRectangle.Width, fontSize, fontWidth, frame, config, font, shadow, fontStyle, ang, lines, stretchX, stretchY, false);
            }
          }
          rectBounds = GetBounds(lines, stretchX, stretchY);
        }
        catch (Exception exception) {
          EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
        }
        finally {
          if (state != null) {
            g.Restore(state);
          }
        }
        return rectBounds;
    }

    /// <summary>
    /// ネームの描画の際に使用、呼び出しを行います。
    /// </summary>
    protected Drawing.LineCollection CreateLineTextNameOtf(Graphics g, UnitType unit, string[] name,
      RectangleF rectangle, double fontSize, double fontWidth, TextFrame frame, TextFont font, TextDataParameter dataParameter, NameSpaceFactor spaceFactor) {

      // Works like CreateLineTextName, but measures every cell with GetTextExtentPoint32 on a GDI
      // font and returns one line in final units.
      string targetString = name[0] + name[1];

      double dpiX = g.DpiX;
      double dpiY = g.DpiY;
      double viewRatio = Drawing._viewRatio;

      // Pixel sizes come from the DPI and view ratio; 12 pt at 96 dpi and ratio 1 give 16 pixels,
      // and the size never falls below 1.
      int workHIG = (int)(fontSize * (dpiX / 72.0) * viewRatio + 0.5);    // アウトライン用フォントサイズ
      int workWID = (int)(fontWidth * (dpiX / 72.0) * viewRatio + 0.5);    // アウトライン用フォントサイズ
      if (workHIG == 0) {
        workHIG = 1;
      }
      if (workWID == 0) {
        workWID = 1;
      }


      int charStyle = 0;
      if ((font.Style & FontStyles.Bold) != 0) {
        charStyle = charStyle | 1;    // 太字
      }
      if ((font.Style & FontStyles.Italic) != 0) {
        charStyle = charStyle | 2;    // 斜体
      }
      if (frame.Direction == TextDirection.VerticalLeft) {
        charStyle = charStyle | 4;    // 縦書き
      }
      IntPtr hDc = g.GetHdc();
      _hFont = OtfSup.CreateFont(hDc, font.Name, workHIG, workWID, charStyle, 0.0);
      _hFontOld = SelectObject(hDc, _hFont);

      // The average cell height across all clusters, converted from pixels to layout units, is the
      // base for the name gaps.
      int index = targetString.Length;
      int checkIndex;
      float wordHlen = 0f;
      float wordHlength = 0f;
      for (checkIndex = 0; checkIndex < index;) {
        int targetLen = 1;
        //サロゲートペア文字の場合、文字列長を２とする
        if (char.IsSurrogate(targetString, checkIndex)) {
          int j = checkIndex + 1;
          while (j < targetString.Length && char.IsSurrogate(targetString, j)) {
            j++;
          }
          targetLen = j - checkIndex;
        }
        string target = targetString.Substring(checkIndex, targetLen);
        SIZE sz;

        sz.cx = 0; sz.cy = 0;

        GetTextExtentPoint32(hDc, target, LengthB(target), ref sz);
        int tmp;
        if (frame.Direction == TextDirection.VerticalLeft) {                                       // 縦書きの場合、座標を逆に（テキストの幅が高さに対して取れる。）
          tmp = sz.cx;
          sz.cx = sz.cy;
          sz.cy = tmp;
        }

        checkIndex += targetLen;
        wordHlength += sz.cy;
        wordHlen += 1;
      }
      float wordH = wordHlength / wordHlen;
      wordH = Convert.ToSingle(UnitTypeConverter.ToValue(unit, UnitType.Document, wordH * (Resulution.inchMagnification / dpiX)) / viewRatio);

      float left = rectangle.Left;
      float top = rectangle.Top;
      float right = rectangle.Right;
      float bottom = rectangle.Bottom;

      Drawing.LineCollection lines = new Drawing.LineCollection(frame.Direction, frame.LineAlignment);
      PointF proceedingPoint = new PointF(left, top);
      switch (frame.Direction) {
      case TextDirection.VerticalLeft:
      case TextDirection.VerticalRight:
        proceedingPoint.X = right;
        break;
      case TextDirection.Horizontal:
        break;
      }

      // ネームのスペースを作成
      float spaceNormal1 = 0;
      float spaceNormal2 = 0;
      float spaceEqual = 0;
      System.Globalization.StringInfo sInfo = new System.Globalization.StringInfo(name[0]);
      int familyLength = sInfo.LengthInTextElements;
      sInfo = new System.Globalization.StringInfo(name[1]);
      int givenLength = sInfo.LengthInTextElements;

      // The gap rules are the same as in CreateLineTextName, based on this average height.
      if (dataParameter.NameBalance.IsBalance == false) {
        spaceNormal1 = Convert.ToSingle(wordH * dataParameter.NameBalance.CharacterSpacing);
      }
      else {
        double wNum = dataParameter.NameBalance.CharacterSpacing;
        spaceNormal1 = Convert.ToSingle(wordH * spaceFactor.Factor0 * wNum);
        spaceNormal2 = Convert.ToSingle(wordH * (familyLength <= givenLength ? spaceFactor.Factor1 : spaceFactor.Factor2) * wNum);
        spaceEqual = Convert.ToSingle(wordH * (givenLength <= familyLength ? spaceFactor.Factor1 : spaceFactor.Factor2) * wNum);
      }

      CollectionBase<Drawing.Character> chars = new CollectionBase<Drawing.Character>();

      targetString = name[0];
      int len = targetString.Length;
      int loop;
      // 苗字の描画
      for (loop = 0; loop < len; ) {
        int targetLen = 1;
        //サロゲートペア文字の場合、文字列長を２とする
        if (char.IsSurrogate(targetString, loop)) {
          int j = loop + 1;
          while (j < targetString.Length && char.IsSurrogate(targetString, j)) {
            j++;
          }
          targetLen = j - loop;
        }
        string target = targetString.Substring(loop, targetLen);
        SIZE sz;

        sz.cx = 0; sz.cy = 0;

        GetTextExtentPoint32(hDc, target, LengthB(target), ref sz);
        int tmp;
        if (frame.Direction == TextDirection.VerticalLeft) {                                       // 縦書きの場合、座標を逆に（テキストの幅が高さに対して取れる。）
          tmp = sz.cx;
          sz.cx = sz.cy;
          sz.cy = tmp;
        }

        //描画オブジェクトの設定 END
        double stretchX = UnitTypeConverter.ToValue(unit, UnitType.Document, sz.cx * (Resulution.inchMagnification / dpiX)) / viewRatio;
        double stretchY = UnitTypeConverter.ToValue(unit, UnitType.Document, sz.cy * (Resulution.inchMagnification / dpiY)) / viewRatio;

        RectangleF regionBounds;
        regionBounds = new RectangleF(PointF.Empty, new SizeF((float)stretchX, (float)stretchY));

        // 文字単位で配置を作る描画
        regionBounds.Offset(proceedingPoint);
        chars.Add(new Drawing.Character(loop, targetLen, regionBounds));
        loop += targetLen;
        --familyLength;

        float spaceStep = (familyLength > 0 ? spaceNormal2 : spaceNormal1);

        switch (frame.Direction) {
        case TextDirection.Horizontal:
          proceedingPoint.X += regionBounds.Width + spaceStep;
          break;
        case TextDirection.VerticalRight:
          proceedingPoint.X -= regionBounds.Width + spaceStep;
          break;
        case TextDirection.VerticalLeft:
          proceedingPoint.Y += regionBounds.Height + spaceStep;
          break;
        }
      }

      // 名前の処理
      // 苗字の配置を最後に表示したいので、検索開始場所を記憶して、苗字以降から開始して名前の配置を行う。
      int firstNameLen = loop;   // 検索開始場所記憶
      targetString = name[1];
      len = targetString.Length;
      for (loop = 0; loop < len; ) {
        int targetLen = 1;
        //サロゲートペア文字の場合、文字列長を２とする
        if (char.IsSurrogate(targetString, loop)) {
          int j = loop + 1;
          while (j < targetString.Length && char.IsSurrogate(targetString, j)) {
            j++;
          }
          targetLen = j - loop;
        }
        string target = targetString.Substring(loop, targetLen);
        SIZE sz;
        sz.cx = 0; sz.cy = 0;

        GetTextExtentPoint32(hDc, target, LengthB(target), ref sz);
        int tmp;
        if (frame.Direction == TextDirection.VerticalLeft) {                                       // 縦書きの場合、座標を逆に（テキストの幅が高さに対して取れる。）
          tmp = sz.cx;
          sz.cx = sz.cy;
          sz.cy = tmp;
        }

        double stretchX = UnitTypeConverter.ToValue(unit, UnitType.Document, sz.cx * (Resulution.inchMagnification / dpiX)) / viewRatio;
        double stretchY = UnitTypeConverter.ToValue(unit, UnitType.Document, sz.cy * (Resulution.inchMagnification / dpiY)) / viewRatio;

        RectangleF regionBounds;
        regionBounds = new RectangleF(PointF.Empty, new SizeF((float) stretchX, (float) stretchY));

        // 文字単位で配置を作る描画
        regionBounds.Offset(proceedingPoint);
        // Given-name indexes continue after the family part, so they point into the joined text.
        chars.Add(new Drawing.Character(firstNameLen + loop, targetLen, regionBounds));
        loop += targetLen;
        switch (frame.Direction) {
        case TextDirection.Horizontal:
          proceedingPoint.X += regionBounds.Width + spaceEqual;
          break;
        case TextDirection.VerticalRight:
          proceedingPoint.X -= regionBounds.Width + spaceEqual;
          break;
        case TextDirection.VerticalLeft:
          proceedingPoint.Y += regionBounds.Height + spaceEqual;
          break;
        }
      }

      // One line with stretch 1, since the cell sizes are already final.
      Drawing.Line line = new Drawing.Line(name[0] + name[1], chars, rectangle, 1, 1, frame.Direction, frame.TextAlignment, frame.Mergin);
      lines.Add(line);
      lines.SetLineAlignment(rectangle, 1, 1, frame.Mergin);

      SelectObject(hDc, _hFontOld);      

      DeleteObject(_hFont);
      g.ReleaseHdc(hDc);

      return lines;
    }

    /// <summary>
    /// テキスト一行ごとの描画
    /// </summary>
    protected void DrawLineTextOtf(Graphics g, UnitType unit, RectD rect, double frmWidth, double fontSize, double fontWidth, TextFrame frame, TextConfig config,
      TextFont font, TextShadow shadow, FontStyle fontStyle, double ang, Drawing.LineCollection lines) {

      // Draws each cell with GDI TextOut on the Graphics' HDC, clipped to the frame and colored
      // from the font's solid fill.
      double viewRatio = Drawing._viewRatio;
      double dpiX = g.DpiX;
      double dpiY = g.DpiY;

      int workHIG = (int)(fontSize * (dpiY / 72.0) * viewRatio + 0.5);    // アウトライン用フォントサイズ
      int workWID = (int)(fontWidth * (dpiX / 72.0) * viewRatio + 0.5);    // アウトライン用フォントサイズ
      if (workHIG == 0) {
        workHIG = 1;
      }
      if (workWID == 0) {
        workWID = 1;
      }

      // The translation part of g.Transform, elements 4 and 5, is added to each position by hand,
      // because TextOut receives positions in device pixels.
      SizeD moveValue = new SizeD(g.Transform.Elements[4] / viewRatio, g.Transform.Elements[5] / viewRatio);

      int charStyle = 0;
      if ((font.Style & FontStyles.Bold) != 0) {
        charStyle = charStyle | 1;    // 太字
      }
      if ((font.Style & FontStyles.Italic) != 0) {
        charStyle = charStyle | 2;    // 斜体
      }

      if (frame.Direction == TextDirection.VerticalLeft) {
        charStyle = charStyle | 4;    // 縦書き
      }
      IntPtr hDc = g.GetHdc();
      _hFont = OtfSup.CreateFont(hDc, font.Name, workHIG, workWID, charStyle, ang);
      _hFontOld = SelectObject(hDc, _hFont);

      // The DC is saved before the clip path is installed, so RestoreDC removes it; the font was
      // selected before saving and is reselected separately afterwards.
      int oldDC = SaveDC(hDc);
      bool bpathflg = false;
      double frmLeft = 0;    // 描画エリア左側
      if (frame.Direction == TextDirection.VerticalLeft) {
        frmLeft = -frmWidth;
      }
      // Clip corners are computed in device pixels: the frame position plus the translation,
      // converted to Document units, divided by inchMagnification / dpi and multiplied by the
      // ratio. VerticalLeft starts frmWidth to the left because its origin is the frame's right
      // edge.
      int cx1 = (int)System.Math.Round((UnitTypeConverter.ToValue(UnitType.Document, unit, moveValue.Width + frmLeft) / (Resulution.inchMagnification / dpiX)) * viewRatio);     // 左
      int cy1 = (int)System.Math.Round((UnitTypeConverter.ToValue(UnitType.Document, unit, moveValue.Height) / (Resulution.inchMagnification / dpiY)) * viewRatio);                 // 上
      int cx2 = (int)System.Math.Round((UnitTypeConverter.ToValue(UnitType.Document, unit, moveValue.Width + frmWidth + frmLeft) / (Resulution.inchMagnification / dpiX)) * viewRatio);   // 右
      int cy2 = (int)System.Math.Round((UnitTypeConverter.ToValue(UnitType.Document, unit, moveValue.Height + rect.Height) / (Resulution.inchMagnification / dpiY)) * viewRatio);   // 下
      // If BeginPath fails, no clip is installed and the text is drawn unclipped.
      bpathflg = BeginPath(hDc);
      if (bpathflg) {
        Rectangle(hDc, cx1, cy1, cx2, cy2);
        EndPath(hDc);
        SelectClipPath(hDc, RGN_AND);                 // 描画領域設定
      }

        //文字列描画
        SolidBrush br;
      // The text color requires font.Fill to be a SolidBrush.
      br = (SolidBrush)font.Fill;
      byte btR, btG, btB;
      btR = br.Color.R;
      btG = br.Color.G;
      btB = br.Color.B;
      // COLORREF keeps red in the low byte, so pure red (255, 0, 0) gives 255 and pure blue gives
      // 16711680.
      int w_color = btR + btG * 256 + btB * 256 * 256;
      int w_col = SetTextColor(hDc, w_color);

      // The previous background mode is kept so it can be put back after drawing.
      int w_bck = SetBkMode(hDc, TRANSPARENT);

      foreach (Drawing.Line line in lines) {
        string text = line.Text;
        RectangleF rectBound = line.Bounds;
        CollectionBase<Drawing.Character> chars = line.Characters;
        for (int i = 0; i < chars.Count; i++) {
          Drawing.Character character = chars[i];
          CharacterRange range = character.Range;
          PointF pointF = character.Bounds.Location;       // 各文字の描画位置
          double workOfsetX = 0;
          // VerticalLeft cells receive an extra horizontal offset of the text width plus both
          // horizontal margins.
          if (frame.Direction == TextDirection.VerticalLeft) {
            workOfsetX = rect.Width + frame.Mergin.Left + frame.Mergin.Right;
          }
          int xx = (int)System.Math.Round(((UnitTypeConverter.ToValue(UnitType.Document, unit, pointF.X + moveValue.Width) + workOfsetX) / (Resulution.inchMagnification / dpiX)) * viewRatio);
          int yy = (int)System.Math.Round((UnitTypeConverter.ToValue(UnitType.Document, unit, pointF.Y + moveValue.Height) / (Resulution.inchMagnification / dpiY)) * viewRatio);
          string targetString = text.Substring(range.First, range.Length);
          TextOut(hDc, xx, yy, targetString, LengthB(targetString));
        }
      }
      // Background mode and text color are restored before the DC; the old font is then reselected
      // so the new one can be deleted.
      SetBkMode(hDc, w_bck);
      SetTextColor(hDc, w_col);

      if (bpathflg) {
        AbortPath(hDc);            // クリッピング領域を取ったあとの片付け
      }
      RestoreDC(hDc, oldDC);
      SelectObject(hDc, _hFontOld);      

      DeleteObject(_hFont);
      g.ReleaseHdc(hDc);
    }

    /// <summary>
    /// テキスト一行ごとの描画
    /// </summary>
    protected void DrawLineTextOtfOutline(Graphics g, UnitType unit, RectD rect, double frmWidth, double fontSize, double fontWidth, TextFrame frame, TextConfig config,
      TextFont font, TextShadow shadow, FontStyle fontStyle, double ang, Drawing.LineCollection lines, float stretchX, float stretchY, bool isAutoReduce) {

      // Instead of drawing text on the target, captures each glyph as a path on a scratch DC and
      // fills the paths on g with the font's brush, so the current transform applies to them.
      double viewRatio = Drawing._viewRatio;
      double dpiX = g.DpiX;
      double dpiY = g.DpiY;

      int hig = (int)(fontSize * (dpiY / 72.0) * viewRatio + 0.5);    // アウトライン用フォントサイズ
      // The width is divided by stretchX because g is already scaled horizontally by it. Size 20
      // and width 10 with stretchX 0.5 give a GDI width of 20, so the glyph is built unnarrowed
      // and g's scale narrows it once.
      int wid = (int)(fontWidth * (dpiX / 72.0) * viewRatio / stretchX + 0.5);    // アウトライン用フォントサイズ
      if (hig == 0) {
        hig = 1;
      }
      if (wid == 0) {
        wid = 1;
      }

      SizeD moveValue = new SizeD(g.Transform.Elements[4] / viewRatio, g.Transform.Elements[5] / viewRatio);

      int charStyle = 0;
      if ((font.Style & FontStyles.Bold) != 0) {
        charStyle = charStyle | 1;    // 太字
      }
      if ((font.Style & FontStyles.Italic) != 0) {
        charStyle = charStyle | 2;    // 斜体
      }

      if (frame.Direction == TextDirection.VerticalLeft) {
        charStyle = charStyle | 4;    // 縦書き
      }

      // A 1 × 1 bitmap at the target's DPI supplies a GDI DC for recording glyph paths; nothing is
      // drawn on it.
      Bitmap bmp = new Bitmap(1, 1);
      bmp.SetResolution(g.DpiX, g.DpiY);

      Graphics g2 = Graphics.FromImage(bmp);

      // The HDC belongs to the scratch Graphics, so g itself stays free for the GDI+ fill below.
      IntPtr hDc = g2.GetHdc();
      _hFont = OtfSup.CreateFont(hDc, font.Name, hig, wid, charStyle, ang);
      _hFontOld = SelectObject(hDc, _hFont);

      int oldDC = SaveDC(hDc);
      int w_bck = SetBkMode(hDc, TRANSPARENT);

      List<System.Drawing.Drawing2D.GraphicsPath> gpList = new List<System.Drawing.Drawing2D.GraphicsPath>();
      foreach (Drawing.Line line in lines) {
        string text = line.Text;
        RectangleF rectBound = line.Bounds;
        CollectionBase<Drawing.Character> chars = line.Characters;
        for (int i = 0; i < chars.Count; i++) {
          Drawing.Character character = chars[i];
          CharacterRange range = character.Range;
          PointF pointF = character.Bounds.Location;       // 各文字の描画位置
          // Cell positions are divided by the stretch factors so they match the unnarrowed GDI
          // font.
          pointF.X /= stretchX;
          pointF.Y /= stretchY;
          double workOfsetX = 0;
          if (frame.Direction == TextDirection.VerticalLeft) {
            workOfsetX = rect.Width + frame.Mergin.Left + frame.Mergin.Right;
          }
          int workAddPositionW = (int)System.Math.Round(((UnitTypeConverter.ToValue(UnitType.Document, unit, pointF.X + moveValue.Width) + workOfsetX) / (Resulution.inchMagnification / dpiX)) * viewRatio);
          int workAddPositionH = (int)System.Math.Round((UnitTypeConverter.ToValue(UnitType.Document, unit, pointF.Y + moveValue.Height) / (Resulution.inchMagnification / dpiY)) * viewRatio);
          string targetString = text.Substring(range.First, range.Length);
          // GetFontOutline returns null when no path could be recorded, and that cell is then
          // skipped.
          System.Drawing.Drawing2D.GraphicsPath gp = GetFontOutline(hDc, workAddPositionW, workAddPositionH, targetString, unit, viewRatio, dpiX, dpiY, moveValue);
          if (gp != null) {
            gpList.Add(gp);
          }
        }
      }

      // All GDI resources are released before the paths are filled, since the fill uses GDI+ on g.
      SetBkMode(hDc, w_bck);
      RestoreDC(hDc, oldDC);
      SelectObject(hDc, _hFontOld);

      DeleteObject(_hFont);
      g2.ReleaseHdc(hDc);
      g2.Dispose();
      bmp.Dispose();

      RectangleF rectF = ToRect(unit, rect);
      // The fill brush is built from font.Fill through ToBrush, so outline text is not limited to
      // solid colors.
      System.Drawing.Brush brush = ToBrush(unit, rect, font.Fill);
      foreach (System.Drawing.Drawing2D.GraphicsPath gp in gpList) {
        try {
          // A path that fails to fill is skipped, and the remaining paths are still filled.
          g.FillPath(brush, gp);
        }
        catch {
        }
      }
      gpList.Clear();
    }

    /// <summary>
    /// 文字列の大きさを取得します。
    /// </summary>
    public SizeD GetTextSizeOtf(string text, UnitType unit, TextFont font, TextDirection direction, double fontSize, double fontWidth) {
      // Measures on a scratch 1 × 1 bitmap with PageUnit set to unit; the result is the text's
      // width and height in unit.
      Bitmap img = new Bitmap(1, 1);
      Graphics g = Graphics.FromImage(img);
      g.PageUnit = ToGraphicsUnit(unit);

      double dpiX = g.DpiX;
      double dpiY = g.DpiY;
      // The scale factor of a fresh Graphics' transform stands in for the view ratio here.
      double viewRatio = g.Transform.Elements[0];

      int workHIG = (int)(fontSize * (dpiX / 72.0) * viewRatio + 0.5);    // アウトライン用フォントサイズ
      int workWID = (int)(fontWidth * (dpiX / 72.0) * viewRatio + 0.5);    // アウトライン用フォントサイズ
      if (workHIG == 0) {
        workHIG = 1;
      }
      if (workWID == 0) {
        workWID = 1;
      }

      int charStyle = 0;
      if ((font.Style & FontStyles.Bold) != 0) {
        charStyle = charStyle | 1;    // 太字
      }
      if ((font.Style & FontStyles.Italic) != 0) {
        charStyle = charStyle | 2;    // 斜体
      }
      if (direction == TextDirection.VerticalLeft) {
        charStyle = charStyle | 4;    // 縦書き
      }

      IntPtr hDc = g.GetHdc();
      _hFont = OtfSup.CreateFont(hDc, font.Name, workHIG, workWID, charStyle, 0.0);
      _hFontOld = SelectObject(hDc, _hFont);

      SIZE sz;

      sz.cx = 0; sz.cy = 0;

      // VerticalLeft swaps the extent, as the layout methods do.
      GetTextExtentPoint32(hDc, text, LengthB(text), ref sz);
      int tmp;
      if (direction == TextDirection.VerticalLeft) {                                       // 縦書きの場合、座標を逆に（テキストの幅が高さに対して取れる。）
        tmp = sz.cx;
        sz.cx = sz.cy;
        sz.cy = tmp;
      }

      // _hFontの破棄
      SelectObject(hDc, _hFontOld);
      DeleteObject(_hFont);
      g.ReleaseHdc(hDc);

      double stretchX = UnitTypeConverter.ToValue(unit, UnitType.Document, sz.cx * (Resulution.inchMagnification / dpiX)) / viewRatio;
      double stretchY = UnitTypeConverter.ToValue(unit, UnitType.Document, sz.cy * (Resulution.inchMagnification / dpiY)) / viewRatio;

      g.Dispose();
      img.Dispose();

      return new SizeD(stretchX, stretchY);
    }

    /// <summary>
    /// Bitmapコンストラクタ、Grahics.MeasureStringの不備回避用
    /// パーセント記号が入っている場合、全角になってしまうため、別枠で処理をかけられるようにした
    /// </summary>
    public int LengthB(string text) {
      // The count is in UTF-16 code units, the unit the wide GDI text functions expect.
      return text.Length;
    }

    /// <summary>
    /// OTF系文字のアウトラインを抽出し、描画用グラフィックスパスを抽出する。Offs値はユーザー座標できて、内部で調整をかける。meter(geometric precision)で受け取る
    /// </summary>
    /// <param name="hDC">描画対象のデバイスコンテキスト文字割り当てられてる</param>
    /// <param name="sx">コンテキスト内での描画座標位置</param>
    /// <param name="sy">コンテキスト内での描画座標位置</param>
    /// <param name="text">描画する文字列(1文字想定)</param>
    /// <param name="unit">描画に使っている単位</param>
    /// <param name="ratio">描画倍率</param>
    /// <param name="dpiX">現在使っているデータのDPI(通常72)</param>
    /// <param name="dpiY">現在使っているデータのDPI(通常72)</param>
    /// <param name="offs">描画の微調整パラメータ(ズレ値</param>
    /// <returns></returns>
    public System.Drawing.Drawing2D.GraphicsPath GetFontOutline(IntPtr hDC, int sx, int sy, string text, UnitType unit, double ratio, double dpiX, double dpiY, SizeD offs) {
      // Records one TextOut as a GDI path, reads its points and type bytes, and converts both into
      // a GraphicsPath in layout units. Returns null when recording or reading the path fails.
      System.Drawing.Drawing2D.GraphicsPath gp = null;
      bool j = BeginPath(hDC);
      if (j) {
        TextOut(hDC, sx, sy, text, LengthB(text));
        EndPath(hDC);
        // The first call only counts the points.
        int bufSize = GetPath(hDC, System.IntPtr.Zero, System.IntPtr.Zero, 0);
        if (bufSize > 0) {
          // One POINT per point, plus one type byte per point.
          IntPtr pPoints = Marshal.AllocHGlobal(bufSize * (Marshal.SizeOf(typeof(POINT))));
          IntPtr ptrToByte = Marshal.AllocHGlobal(bufSize);
          int j2 = GetPath(hDC, pPoints, ptrToByte, bufSize);
          // A count that differs from the first call leaves gp null, but both buffers are still
          // freed.
          if (j2 == bufSize) {
            System.Drawing.PointF[] points = new System.Drawing.PointF[j2];
            byte[] types = new byte[j2];

            long lPtr = pPoints.ToInt64();
            long next = 0;
            for (int i = 0; i < j2; ++i) {
              POINT pt = (POINT)Marshal.PtrToStructure(new System.IntPtr(lPtr + next), typeof(POINT));
              // Each device point is converted back: divided by the ratio, multiplied by
              // inchMagnification / dpi to get Document units, minus the translation that was
              // added before TextOut, then converted to unit.
              double xx = pt.x / ratio * (Resulution.inchMagnification / dpiX) - offs.Width;
              double yy = pt.y / ratio * (Resulution.inchMagnification / dpiY) - offs.Height;
              points[i].X = Convert.ToSingle(UnitTypeConverter.ToValue(UnitType.Document, unit, xx));
              points[i].Y = Convert.ToSingle(UnitTypeConverter.ToValue(UnitType.Document, unit, yy));
              next += Marshal.SizeOf(typeof(POINT));
            }

            Marshal.Copy(ptrToByte, types, 0, j2);
            // Every point's Windows type byte, the first move-to (0x06) included, is remapped to
            // its PathPointType.
            for (int i = 0; i < j2; ++i) {
              bool off = ((types[i] & 0x01) != 0);    // PT_CLOSEFIGURE

              // The mask drops the close-figure bit and the high bit, so the remaining value
              // identifies the kind of point.
              types[i] &= 0x7E;
              if (types[i] == 0x06) {                 // PT_MOVETO
                types[i] = (byte)System.Drawing.Drawing2D.PathPointType.Start;
              }
              else if (types[i] == 0x04) {            // PT_BEZIERTO
                types[i] = (byte)System.Drawing.Drawing2D.PathPointType.Bezier;
              }
              else {
                types[i] = (byte)System.Drawing.Drawing2D.PathPointType.Line;
              }

              if (off) {
                types[i] |= (byte)System.Drawing.Drawing2D.PathPointType.CloseSubpath;
              }
            }
            // The last point carries PathMarker.
            types[j2 - 1] |= (byte)System.Drawing.Drawing2D.PathPointType.PathMarker;

            gp = new System.Drawing.Drawing2D.GraphicsPath(points, types);
          }
          Marshal.FreeHGlobal(ptrToByte);
          Marshal.FreeHGlobal(pPoints);
        }
      }
      return gp;
    }
    #endregion OTF
    #region ColorTableInsert関数
    public void ColorTableInsert(ref System.Drawing.Brush brush, string text) {
      if (brush.GetType().FullName == "System.Drawing.SolidBrush") {
        System.Drawing.SolidBrush solidBrush = (System.Drawing.SolidBrush)brush;
        System.Drawing.Color preColor = solidBrush.Color;
        solidBrush.Color = preColor;
        return;
      }
      if (brush.GetType().FullName == "System.Drawing.Drawing2D.HatchBrush") {
        System.Drawing.Drawing2D.HatchBrush hatchBrush = (System.Drawing.Drawing2D.HatchBrush)brush;
        System.Drawing.Color foreColor = hatchBrush.ForegroundColor;
        System.Drawing.Color backColor = hatchBrush.BackgroundColor;
        brush = new System.Drawing.Drawing2D.HatchBrush(hatchBrush.HatchStyle, foreColor, backColor);
        return;
      }
    }

    public void ColorTableInsert(ref System.Drawing.Pen pen, string text) {
      System.Drawing.Color preColor = pen.Color;
      pen.Color = preColor;
    }

    /// <summary>
    /// ImageSource型に格納されているImageデータの色を変換する処理。
    /// ImageSource型のLoad時に画像からのはき出し処理が走るので、コストが多少思い
    /// </summary>
    public void ColorTableInsert(ref EvvoDex.Core.Common.ImageSource source) {
      if (source.CanUse)
      {
          System.Drawing.Image workImage = System.Drawing.Image.FromStream(new MemoryStream(source.Data));
          ColorTableInsert(ref workImage, null);
          MemoryStream memoryStream = new MemoryStream();
          workImage.Save(memoryStream, ImageFormat.Bmp);
          source.Load(memoryStream);
      }
    }

    /// <summary>
    /// Imageの画像データを、特定の色置き換えを実施する処理
    /// </summary>
    public void ColorTableInsert(ref System.Drawing.Image image, string text)
    {
     if (image == null)
     {
         return;
     }
    Size sz = image.Size;
    Bitmap bmp = null;
    bmp = new Bitmap(image, sz);
    BitmapData bmpdata = bmp.LockBits(new Rectangle(0, 0, sz.Width, sz.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
    IntPtr ptr = bmpdata.Scan0;
    int stride = bmpdata.Stride;
    int arrayLen = sz.Height * stride;
    byte[] array1 = new byte[arrayLen];
    Marshal.Copy(ptr, array1, 0, arrayLen);

    //入れ替え
    {
      int cw;
      for (int row = 0; row < sz.Height; row++) {
        int pos = stride * row;
        for (cw = 0; cw < sz.Width; cw++) {
          int i;
          int col = 0;
          for (i = 3; i >= 0; --i) {
            col <<= 8;
            col |= array1[pos + i];
          }
          for (i = 0; i < 4; ++i) {
            array1[pos + i] = (byte)(col & 0xFF);
            col >>= 8;
          }
          pos += 4;
        }
      }
    }

    Marshal.Copy(array1, 0, ptr, arrayLen);
    bmp.UnlockBits(bmpdata);
    image = bmp;
    return;
  }

    /// <summary>
    /// Resolves a core brush against the text. A flagged solid brush, when a table set exists,
    /// starts black, takes the table default when the text is non-empty, then takes the row whose
    /// Name equals the text. With a blue default and a row "A" mapped to red, "A" gives red, "Z"
    /// gives blue and empty text gives black.
    /// </summary>
    public void ColorTableInsert(ref EvvoDex.Core.Common.Brush brush, string text) {
      if (brush.Type == BrushType.Solid) {
        SolidBrush solidBrush = (SolidBrush)brush;
        if (solidBrush.IsColorTable && InsertColortable != null) {
          solidBrush.Color = EvvoDex.Core.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());
          if (text != null && text != string.Empty) {
            ColorTable colorTable = InsertColortable.ColorTable[solidBrush.ColorTableSet];
            solidBrush.Color = EvvoDex.Core.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());
            foreach (ColorRows row in colorTable.Table) {
              if (text == row.Name) {
                solidBrush.Color = EvvoDex.Core.Common.Color.FromArgb(row.RowColor.ToArgb());
                break;
              }
            }

          }
          brush = solidBrush;
          return;
        }
      }
      else if (brush.Type == BrushType.Hatch) {
        // The foreground and background of a hatch brush are resolved independently, each in the
        // same order of black, table default, then matching row.
        HatchBrush hatchBrush = (HatchBrush)brush;
        if (hatchBrush.ForeIsTable == true) {
          hatchBrush.ForegroundColor = EvvoDex.Core.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());
          if (text != null && text != string.Empty) {
            ColorTable colorTable = InsertColortable.ColorTable[hatchBrush.ForeTableSet];
            hatchBrush.ForegroundColor = EvvoDex.Core.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());
            foreach (ColorRows row in colorTable.Table) {
              if (text == row.Name) {
                hatchBrush.ForegroundColor = EvvoDex.Core.Common.Color.FromArgb(row.RowColor.ToArgb());
                break;
              }
            }
          }
          brush = hatchBrush;
        }
        if (hatchBrush.BackIsTable == true) {
          hatchBrush.BackgroundColor = EvvoDex.Core.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());
          if (text != null && text != string.Empty) {
            ColorTable colorTable = InsertColortable.ColorTable[hatchBrush.BackTableSet];
            hatchBrush.BackgroundColor = EvvoDex.Core.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());
            foreach (ColorRows row in colorTable.Table) {
              if (text == row.Name) {
                hatchBrush.BackgroundColor = EvvoDex.Core.Common.Color.FromArgb(row.RowColor.ToArgb());
                break;
              }
            }
          }
          brush = hatchBrush;
        }

      }
      else if (brush.Type == BrushType.Image) {
        // Image brushes are left unchanged.
        return;
      }
      else if (brush.Type == BrushType.Gradient) {
        // Gradient stops are resolved in place only when the text is non-empty; without text they
        // keep their stored colors.
        GradientBrush gradientBrush = (GradientBrush)brush;
        if (text != null && text != string.Empty) {
          for (int i = 0; i < gradientBrush.Colors.Length; i++) {
            if (gradientBrush.Colors[i].IsColorTable == true) {
              ColorTable colorTable = InsertColortable.ColorTable[gradientBrush.Colors[i].ColorTableSet];
              gradientBrush.Colors[i].Color = EvvoDex.Core.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());
              foreach (ColorRows row in colorTable.Table) {
                if (text == row.Name) {
                  gradientBrush.Colors[i].Color = EvvoDex.Core.Common.Color.FromArgb(row.RowColor.ToArgb());
                  break;
                }
              }
            }
          }
          brush = gradientBrush;
        }
      }
    }

    /// <summary>
    /// Same order of black, table default, then row as the text overload, but the key is a field
    /// value. It is the data of the first FieldNames entry whose name after RejectColmunHeader
    /// equals the table's Field and whose data is not null. Only solid and hatch brushes are
    /// resolved; other brush types pass through unchanged.
    /// </summary>
    public void ColorTableInsert(ref EvvoDex.Core.Common.Brush brush, string text, ArrayList FieldNames, ArrayList FieldDatas) {
      if (brush.Type == BrushType.Solid) {
        SolidBrush solidBrush = (SolidBrush)brush;
        if (solidBrush.IsColorTable == true) {
          solidBrush.Color = EvvoDex.Core.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());
          if (InsertColortable != null && FieldNames != null) {
            int blockNo;
            ColorTable colorTable = InsertColortable.ColorTable[solidBrush.ColorTableSet];
            solidBrush.Color = EvvoDex.Core.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());
            string inputText = string.Empty;
            // With Field "Size" and a field whose header resolves to "Size" holding "L", the row
            // named "L" is selected.
            for (blockNo = 0; blockNo < FieldNames.Count; blockNo++) {
              if (PrintCommonMethod.RejectColmunHeader((string)FieldNames[blockNo]) == colorTable.Field && colorTable.Field != string.Empty && FieldDatas[blockNo] != null) {
                inputText = FieldDatas[blockNo].ToString();
                break;
              }
            }
            // An empty or absent field value leaves the table default in place.
            if (inputText.Length > 0) {
              foreach (ColorRows row in colorTable.Table) {
                if (inputText == row.Name) {
                  solidBrush.Color = EvvoDex.Core.Common.Color.FromArgb(row.RowColor.ToArgb());
                  break;
                }
              }
            }
          }
          brush = solidBrush;
          return;
        }
      }
      else if (brush.Type == BrushType.Hatch) {
        HatchBrush hatchBrush = (HatchBrush)brush;
        if (hatchBrush.ForeIsTable == true) {
          hatchBrush.ForegroundColor = EvvoDex.Core.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());
          if (InsertColortable != null && FieldNames != null) {
            int blockNo;
            ColorTable colorTable = InsertColortable.ColorTable[hatchBrush.ForeTableSet];
            hatchBrush.ForegroundColor = EvvoDex.Core.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());
            string inputText = string.Empty;
            for (blockNo = 0; blockNo < FieldNames.Count; blockNo++) {
              if (PrintCommonMethod.RejectColmunHeader((string)FieldNames[blockNo]) == colorTable.Field && colorTable.Field != string.Empty && FieldDatas[blockNo] != null) {
                inputText = FieldDatas[blockNo].ToString();
                break;
              }
            }
            if (inputText.Length > 0) {
              foreach (ColorRows row in colorTable.Table) {
                if (inputText == row.Name) {
                  hatchBrush.ForegroundColor = EvvoDex.Core.Common.Color.FromArgb(row.RowColor.ToArgb());
                  break;
                }
              }
            }
          }
          brush = hatchBrush;
        }
        if (hatchBrush.BackIsTable == true) {
          hatchBrush.BackgroundColor = EvvoDex.Core.Common.Color.FromArgb(System.Drawing.Color.Black.ToArgb());
          if (InsertColortable != null && FieldNames != null) {
            int blockNo;
            ColorTable colorTable = InsertColortable.ColorTable[hatchBrush.BackTableSet];
            hatchBrush.BackgroundColor = EvvoDex.Core.Common.Color.FromArgb(colorTable.DefaultColor.RowColor.ToArgb());
            string inputText = string.Empty;
            for (blockNo = 0; blockNo < FieldNames.Count; blockNo++) {
              if (PrintCommonMethod.RejectColmunHeader((string)FieldNames[blockNo]) == colorTable.Field && colorTable.Field != string.Empty && FieldDatas[blockNo] != null) {
                inputText = FieldDatas[blockNo].ToString();
                break;
              }
            }
            if (inputText.Length > 0) {
              foreach (ColorRows row in colorTable.Table) {
                if (inputText == row.Name) {
                  hatchBrush.BackgroundColor = EvvoDex.Core.Common.Color.FromArgb(row.RowColor.ToArgb());
                  break;
                }
              }
            }
          }
          brush = hatchBrush;
        }
      }
    }

    /// <summary>
    /// A pen is resolved through its brush, which is then assigned back to the pen.
    /// </summary>
    public void ColorTableInsert(ref EvvoDex.Core.Common.Pen pen, string text) {
      Brush tmpBrush = pen.Brush;
      ColorTableInsert(ref tmpBrush, text);
      pen.Brush = tmpBrush;
    }

    /// <summary>
    /// Same as the previous overload, using the field-data lookup.
    /// </summary>
    public void ColorTableInsert(ref EvvoDex.Core.Common.Pen pen, string text, ArrayList FieldNames, ArrayList FieldDatas) {
      Brush tmpBrush = pen.Brush;
      ColorTableInsert(ref tmpBrush, text, FieldNames, FieldDatas);
      pen.Brush = tmpBrush;
    }

    #endregion ColorTableInsert関数
  }
}
