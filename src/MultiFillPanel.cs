/*
 * Lets the user pick how selected drawing parts are filled or stroked. Five type radio buttons
 * choose transparent, solid, hatch, image or gradient, and the editor sub-panel for the checked
 * type is shown beneath them. Initialize reads the brush of each selected, editable part for one
 * target (font colour, background or line), shows it only when all of them agree, and seeds the
 * sub-panels with per-type cached brushes. Choosing a type copies that type's cached brush into
 * Fill. Both type changes and changes reported by a sub-panel reach subscribers through Changed,
 * whose sender is a ChangeDataEvent value rather than the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using Color = System.Drawing.Color;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Parts;
using Brush = EvvoDex.Core.Common.Brush;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;
using HatchBrush = EvvoDex.Core.Common.HatchBrush;

namespace EvvoDex.Template
{
    public partial class MultiFillPanel : UserControl
    {

        /// <summary>
        /// Set by both Initialize overloads around their work. While it is set, radio changes made
        /// by code still swap the shown sub-panel but do not rebuild _fill or raise Changed.
        /// </summary>
        private bool _initializing = false;

        /// <summary>
        /// Brush returned by Fill. Each Initialize resets it to null. It is later replaced by a
        /// Clone of a cached brush when the user checks a type, or by the common brush found in
        /// SetFillInitialData.
        /// </summary>
        private EvvoDex.Core.Common.Brush _fill = null;
        /// <summary>
        /// Last DataFrame whose text brush GetBrushData read; CftNumberFrame and FieldImage matches
        /// do not set it. Initialize does not clear it, so it can still hold a part from an earlier
        /// call. It is handed to the image sub-panel's Initialize.
        /// </summary>
        private EvvoDex.Core.Parts.PartsBase _parts = null;

        private EvvoDex.Core.Parts.PartsCollection _partsCollection = null;

        // 各塗りパネル
        private SolidBrushPanel _solidBrushPanel;
        /// <summary>
        /// Created once in the constructor and reused; only the one matching the checked type is
        /// placed in brushPanel at a time.
        /// </summary>
        private HatchBrushPanel _hatchBrushPanel;
        private ImageBrushPanel _imageBrushPanel;
        private GradientBrushPanel _gradientBrushPanel;

        // 図柄イメージの単色
        SolidBrush _transparentBrush = EvvoDex.Core.Common.Brushes.Transparent as SolidBrush;

        // データ項目プロパティの単色
        SolidBrush _solidBrush = EvvoDex.Core.Common.Brushes.Black as SolidBrush;
        /// <summary>
        /// One cached brush per type, kept across type switches so that returning to a type offers
        /// its last values. Fill normally receives the result of Clone on these. The exception is
        /// SetFillInitialData, which stores the same common brush object in Fill, in the matching
        /// field and in the matching sub-panel.
        /// </summary>
        HatchBrush _hatchBrush = new HatchBrush();
        ImageBrush _imageBrush = new ImageBrush();
        GradientBrush _gradientBrush = new GradientBrush();

        /// <summary>
        /// Read-only; null until a type is chosen or Initialize finds one brush common to all
        /// selected parts.
        /// </summary>
        public EvvoDex.Core.Common.Brush Fill
        {
            get { return _fill; }
        }

        //------------------------------+
        // Public                      |
        //------------------------------+
        #region Public

        private ImageTarget _target = ImageTarget.NON;
        /// <summary>
        /// Kind of change last sent through Changed, also used as that event's sender. It is never
        /// reset, and it stays NON until a change arrives for a target that sets it.
        /// </summary>
        public EvvoDex.Template.Common.ChangeDataEvent _targetFill = EvvoDex.Template.Common.ChangeDataEvent.NON;
        /// <summary>
        /// Raised by OnChanged with a boxed ChangeDataEvent as sender and EventArgs.Empty, never
        /// with this control as sender.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Only PANEL_TEXT_FACE alters behaviour: SetFillInitialData then enables or disables the
        /// type buttons from the selected text.
        /// </summary>
        FILLPANELPARENT _parentPanel = FILLPANELPARENT.PANEL_ELSE;
        /// <summary>
        /// Set by Initialize(PartsCollection, ImageTarget) only after the initial brush has been
        /// read; the parameterless Initialize leaves it unchanged.
        /// </summary>
        public ImageTarget Target
        {
            get
            {
                return _target;
            }
        }

        /// <summary>
        /// The colour list is shared by the solid, hatch and gradient editors; the image editor
        /// takes none. The sub-panels are built here but not added to brushPanel until a type
        /// button is checked.
        /// </summary>
        public MultiFillPanel(Color[] colors, FILLPANELPARENT parentPanel)
        {
            InitializeComponent();

            _solidBrushPanel = new SolidBrushPanel(colors);
            _hatchBrushPanel = new HatchBrushPanel(colors);
            _imageBrushPanel = new ImageBrushPanel();
            _gradientBrushPanel = new GradientBrushPanel(colors);

            // Every sub-panel change is funnelled through LowRankClassChanged into OnChanged,
            // passing the sub-panel's sender along unchanged.
            _solidBrushPanel.Changed += new EventHandler(LowRankClassChanged);
            _hatchBrushPanel.Changed += new EventHandler(LowRankClassChanged);
            _imageBrushPanel.Changed += new EventHandler(LowRankClassChanged);       
            _gradientBrushPanel.Changed += new EventHandler(LowRankClassChanged);

            _parentPanel = parentPanel;
        }
        #endregion
        //------------------------------+
        // Private & Protected         |
        //------------------------------+
        #region Private & Protected

        protected void OnChanged(object sender)
        {
            // When no handler is attached nothing is computed, so _targetFill also keeps its old
            // value in that case.
            if (Changed != null)
            {
                // For font colour and background the sender must be a boxed ChangeDataEvent, such
                // as FILL_TYPECHANGE from type_CheckedChanged or whatever a sub-panel passes. Any
                // other sender makes this cast throw.
                if (_target == ImageTarget.FontColor)
                {
                    _targetFill = (EvvoDex.Template.Common.ChangeDataEvent)sender;
                }
                else if (_target == ImageTarget.BackGround)
                  {
                    _targetFill = (EvvoDex.Template.Common.ChangeDataEvent)sender;
                  }
                else if (_target == ImageTarget.Line)
                {
                    // For lines the sender is ignored and every change is reported as
                    // FILL_LINECOLORE.
                    _targetFill = EvvoDex.Template.Common.ChangeDataEvent.FILL_LINECOLORE;
                }

                // For targets other than the three above, _targetFill keeps what an earlier call
                // stored. In that case an event is raised only if an earlier call had set it to
                // something other than NON.
                if (_targetFill != Template.Common.ChangeDataEvent.NON)
                {
                    Changed(_targetFill, EventArgs.Empty);
                }
            }
        }

        #endregion
        //------------------------------+
        // Events                      |
        //------------------------------+
        #region Events

        private void LowRankClassChanged(object sender, EventArgs e)
        {
            OnChanged(sender);
        }
        #endregion
        //------------------------------+
        // Methods                     |
        //------------------------------+
        #region Methods

        public void Initialize(EvvoDex.Core.Parts.PartsCollection partsCollection, ImageTarget target)
        {

            // Must wrap SetFillInitialData. Checking or unchecking a type button there fires
            // type_CheckedChanged, which would otherwise clone a cached brush into _fill and raise
            // Changed.
            _initializing = true;

            _fill = null;
            _partsCollection = partsCollection;

            SetFillInitialData(partsCollection, target);

            // _target is updated only after the scan, so OnChanged still sees the previous target
            // if a sub-panel raises Changed during its Initialize.
            _target = target;

            _initializing = false;
        }
        /// <summary>
        /// Resets to the transparent type without touching _target, the cached brushes or the
        /// sub-panels. The check change only removes any shown editor, since none is added for
        /// typeNone.
        /// </summary>
        public void Initialize()
        {
            _initializing = true;

            _fill = null;
            typeNone.Checked = true;

            _initializing = false;
        }

        /// <summary>
        /// Looks for a single brush shared by all selected, editable parts for the target, shows
        /// its type and seeds the sub-panels. Example: three selected rectangles filled solid red,
        /// solid red and hatch give a Solid first brush, then a match, then a type mismatch, so
        /// every type button is cleared.
        /// </summary>
        private void SetFillInitialData(PartsCollection partsCollection, ImageTarget target)
        {
            // 図柄イメージの塗り
            Brush PalleteBrushData = null;
            // Parts that yield null (unselected, not editable, an unlisted kind, or an open shape)
            // are skipped rather than compared, and bIsFirst stays true until one yields a brush.
            bool bIsFirst = true;
            Brush BeforePalleteBrushData = null;
            bool bIsError = false;

            // 対象オブジェクトの塗り情報
            foreach (PartsBase parts in partsCollection)
            {
                PalleteBrushData = GetBrushData(parts, target);
                if (PalleteBrushData != null)
                {
                    if (bIsFirst == true)
                    {
                        // Every later brush is compared with this clone of the first one found,
                        // not with the brush before it.
                        BeforePalleteBrushData = PalleteBrushData.Clone();
                        bIsFirst = false;
                    }
                    else 
                    {
                        // 型チェック
                        if (BeforePalleteBrushData.Type != PalleteBrushData.Type)
                        {
                            bIsError = true;
                            // Stops at the first disagreement. The remaining parts are not read,
                            // so _parts holds the last DataFrame seen up to and including this
                            // part.
                            break;
                        }

                        //詳細チェック
                        if (CheckBrushDetail(BeforePalleteBrushData, PalleteBrushData) == false)
                        {
                            bIsError = true;
                            break;
                        }
                    }
                }
            }

            if (bIsError == true)
            {
                // Mixed brushes leave no type button checked. Each unchecking fires
                // type_CheckedChanged, which removes the shown editor, and _fill stays null.
                AllTypeOFF();

                if (PalleteBrushData == null)
                {
                    // Fontの図柄イメージの塗りを取得
                    TextBaseAtl textParts = new TextBaseAtl();
                    _solidBrush = textParts.Font.Fill as SolidBrush;
                }
            }
            else if (BeforePalleteBrushData != null)
            {
                // 対象オブジェクトの共通設定を初期表示する
                _fill = BeforePalleteBrushData;
                // Fill, the cache field for this type set below, and later the matching sub-panel
                // all hold this same object.
                BrushType type = BeforePalleteBrushData.Type;
                
                switch (type)
                {
                    // Unknown types are treated as transparent. Checking a button here fires
                    // type_CheckedChanged, which shows the matching editor but, under
                    // _initializing, leaves _fill as set above.
                    case BrushType.None:
                    default:
                        _transparentBrush = BeforePalleteBrushData as SolidBrush;
                        typeNone.Checked = true;
                        break;
                    
                    case BrushType.Solid:
                        _solidBrush = BeforePalleteBrushData as SolidBrush;
                        typeSolid.Checked = true;
                        break;
                    
                    case BrushType.Hatch:
                        _hatchBrush = BeforePalleteBrushData as HatchBrush;
                        typeHatch.Checked = true;
                        break;
                    
                    case BrushType.Image:
                        _imageBrush = BeforePalleteBrushData as ImageBrush;
                        typeImage.Checked = true;
                        break;
                    
                    case BrushType.Gradient:
                        _gradientBrush = BeforePalleteBrushData as GradientBrush;
                        typeGradient.Checked = true;
                        break;
                }
            }

            // All four editors are reseeded on every call, not only the shown one, each with the
            // common brush or its last cached brush. When no part yields a brush neither branch
            // above runs, so the type buttons keep their earlier state and _fill stays null.
            _solidBrushPanel.Initialize(_solidBrush);
            _hatchBrushPanel.Initialize(_hatchBrush);
            // The image editor also gets the last recorded DataFrame and the target.
            _imageBrushPanel.Initialize(_imageBrush, _parts, target);
            _gradientBrushPanel.Initialize(_gradientBrush);

            
            // Only a text-face parent restricts types. If any selected, editable DataFrame holding
            // FieldText has FontType 1, only the solid button stays enabled; otherwise all five
            // are enabled. Other parents leave the Enabled states as they were.
            if (_parentPanel == FILLPANELPARENT.PANEL_TEXT_FACE) 
            {
                bool textFlag = false;
                foreach (PartsBase parts in partsCollection)
                {
                    if (parts.Selected && parts.Editable)
                    {
                        DataFrame df = parts as DataFrame;
                        if (df != null  && df.InternalParts is FieldText)
                        {
                            TextBaseAtl text = df.InternalParts as TextBaseAtl;
                            if (text.Config.FontType == 1)
                            {
                                textFlag = true;
                                break;
                            }
                        }
                    }
                }

                
                if (textFlag == true)
                {
                    this.typeNone.Enabled = false;
                    this.typeSolid.Enabled = true;
                    this.typeHatch.Enabled = false;
                    this.typeImage.Enabled = false;
                    this.typeGradient.Enabled = false;
                }
                else 
                {
                    this.typeNone.Enabled = true;
                    this.typeSolid.Enabled = true;
                    this.typeHatch.Enabled = true;
                    this.typeImage.Enabled = true;
                    this.typeGradient.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Unchecks every type button. Each change fires type_CheckedChanged, which clears the
        /// editors and, outside initialization, leaves _fill null without raising Changed.
        /// </summary>
        public void AllTypeOFF()
        {
            typeNone.Checked = false;
            typeSolid.Checked = false;
            typeHatch.Checked = false;
            typeImage.Checked = false;
            typeGradient.Checked = false;
        }

        /// <summary>
        /// Returns true when the compared fields agree: colour for solid; style and both colours
        /// for hatch; tile mode, tile counts, stretch and alignment for image, where the image
        /// source itself is not compared; style, every colour in order, angle and offsets for
        /// gradient. Brushes of type None or other types match on type alone. Both arguments must
        /// be non-null.
        /// </summary>
        public bool CheckBrushDetail(Brush Beforbrush, Brush brush)
        {

            //詳細チェック
            if(Beforbrush.Type != brush.Type)
            {
                return false;
            }

            if(BrushType.Solid == brush.Type)
            {
                //単色
                SolidBrush solid = (SolidBrush)brush;
                SolidBrush Beforsolid = (SolidBrush)Beforbrush;

                if(solid.Color != Beforsolid.Color)
                {
                    return false;
                }
            }
             else if(BrushType.Hatch == brush.Type)
            {
                //網点
                HatchBrush hatch = (HatchBrush)brush;
                HatchBrush Beforhatch = (HatchBrush)Beforbrush;

                if(hatch.Style != Beforhatch.Style ||
                    hatch.BackgroundColor != Beforhatch.BackgroundColor ||
                    hatch.ForegroundColor != Beforhatch.ForegroundColor)
                {
                    return false;
                }
            }
            else if(BrushType.Image == brush.Type)
            {
                //タイル関連
                ImageBrush image = (ImageBrush)brush;
                ImageBrush Beforeimage = (ImageBrush)Beforbrush;

                if(image.TileMode != Beforeimage.TileMode ||
                    image.TileX != Beforeimage.TileX ||
                    image.TileY != Beforeimage.TileY)
                {
                    return false;
                }
              
                //イメージ関連
                if(image.Stretch != Beforeimage.Stretch ||
                    image.AlignmentX != Beforeimage.AlignmentX || 
                    image.AlignmentY != Beforeimage.AlignmentY)
                {
                    return false;
                }

            }
            else if(BrushType.Gradient == brush.Type)
            {
                //グラデーション
                GradientBrush gradient = (GradientBrush)brush;
                GradientBrush Beforegradient = (GradientBrush)Beforbrush;

                if (gradient.Style != Beforegradient.Style)
                {
                    return false;
                }

                // Length is checked first, so the indexed loop below never reads past the end of
                // the earlier brush's array.
                if (gradient.Colors.Length != Beforegradient.Colors.Length)
                {
                    return false;
                }

                int i = 0;
                // Colours are compared pairwise by position. With three stops each, a difference
                // in the second stop returns false when i is 1.
                foreach (GradientColor nCol in gradient.Colors)
                {
                    if (nCol != Beforegradient.Colors[i])
                    {
                        return false;
                    }
                    i = i + 1;
                }

                if (gradient.Angle  != Beforegradient.Angle||

                    gradient.OffsetX  != Beforegradient.OffsetX ||
                    gradient.OffsetY  != Beforegradient.OffsetY )
                {
                    return false;
                }

            }

            return true;
        }

        #endregion

        #region Private & Protected

        /// <summary>
        /// Returns the brush that an edit for the target would change on one part. It returns null
        /// when the part is null, not selected, not editable, of a kind not listed for the target,
        /// or an open shape where closure is required.
        /// </summary>
        private Brush GetBrushData(PartsBase parts, ImageTarget target)
        {
            Brush brushData = null;

            if (parts != null && parts.Selected && parts.Editable)
            {
                // Font colour: the font fill of text held inside a DataFrame or CftNumberFrame.
                if (target == ImageTarget.FontColor)
                {
                    if (parts is DataFrame)
                    {
                        DataFrame df = parts as DataFrame;
                        if (df.InternalParts is TextBaseAtl)
                        {
                            _parts = parts;
                            // Fontの図柄イメージの塗りを取得
                            TextBaseAtl text = df.InternalParts as TextBaseAtl;
                            brushData = text.Font.Fill;
                        }
                    }
                    else if (parts is CftNumberFrame)
                    {
                        CftNumberFrame df = parts as CftNumberFrame;
                        if (df.InternalParts is TextBaseAtl)
                        {
                            // Fontの図柄イメージの塗りを取得
                            TextBaseAtl text = df.InternalParts as TextBaseAtl;
                            brushData = text.Font.Fill;
                        }
                    }
                }
                else if (target == ImageTarget.BackGround)
                {
                    // Background: the frame fill of FieldText inside a frame, or the shape's own
                    // fill. Ellipses and rectangles always count, while Bézier, polygon, polyline
                    // and arc shapes count only when Closed.
                    if (parts is DataFrame)
                    {
                        DataFrame df = parts as DataFrame;
                        if (df.InternalParts is FieldText)
                        {
                            _parts = parts;
                            // Frameの塗りを取得
                            TextBaseAtl text = df.InternalParts as TextBaseAtl;
                            brushData = text.Frame.Fill;
                        }
                    }
                    else if (parts is CftNumberFrame)
                    {
                        CftNumberFrame df = parts as CftNumberFrame;
                        if (df.InternalParts is FieldText)
                        {
                            // Frameの塗りを取得
                            TextBaseAtl text = df.InternalParts as TextBaseAtl;
                            brushData = text.Frame.Fill;
                        }
                    }
                    else if (parts is EllipseAtl)
                    {
                        // 楕円の塗りを取得
                        EllipseAtl ellipse = parts as EllipseAtl;
                        brushData = ellipse.Fill;
                    }
                    else if (parts is PolyBezierAtl)
                    {
                        // ベージエの塗りを取得
                        PolyBezierAtl bezier = parts as PolyBezierAtl;
                        if (bezier.Closed == true)
                        {
                            brushData = bezier.Fill;
                        }
                    }
                    else if (parts is PolygonAtl)
                    {
                        // ポリゴンの塗りを取得
                        PolygonAtl polygon = parts as PolygonAtl;
                        if (polygon.Closed == true)
                        {
                            brushData = polygon.Fill;
                        }
                    }
                    else if (parts is PolyLineAtl)
                    {
                        // ポリラインの塗りを取得
                        PolyLineAtl polyline = parts as PolyLineAtl;
                        if (polyline.Closed == true)
                        {
                            brushData = polyline.Fill;
                        }
                    }
                    else if (parts is RectangleAtl)
                    {
                        // 四角の塗りを取得
                        RectangleAtl rectangle = parts as RectangleAtl;
                        brushData = rectangle.Fill;
                    }
                    else if (parts is ArcAtl)
                    {
                        // 弧の塗りを取得
                        ArcAtl arc = parts as ArcAtl;
                        if (arc.Closed == true)
                        {
                            brushData = arc.Fill;
                        }
                    }
                }
                else if (target == ImageTarget.Line)
                {
                    // Line: the stroke brush, read for every listed shape whether closed or not.
                    // For a DataFrame it also comes from a FieldImage's attributes.
                    if (parts is DataFrame)
                    {
                        DataFrame df = parts as DataFrame;
                        if (df.InternalParts is FieldText)
                        {
                            _parts = parts;

                            TextBaseAtl text = df.InternalParts as TextBaseAtl;
                            brushData = text.Frame.Stroke.Brush;
                        }
                        else if (df.InternalParts is FieldImage)
                        {
                            FieldImage image = df.InternalParts as FieldImage;
                            brushData = image.Attributes.Stroke.Brush;
                        }
                    }
                    else if (parts is CftNumberFrame)
                    {
                        CftNumberFrame df = parts as CftNumberFrame;
                        if (df.InternalParts is FieldText)
                        {
                            TextBaseAtl text = df.InternalParts as TextBaseAtl;
                            brushData = text.Frame.Stroke.Brush;
                        }
                    }
                    else if (parts is LineAtl)
                    {
                        LineAtl line = parts as LineAtl;
                        brushData = line.Stroke.Brush;
                    }
                    else if (parts is EllipseAtl)
                    {
                        EllipseAtl ellipse = parts as EllipseAtl;
                        brushData = ellipse.Stroke.Brush;
                    }
                    else if (parts is PolyBezierAtl)
                    {
                        PolyBezierAtl bezier = parts as PolyBezierAtl;
                        brushData = bezier.Stroke.Brush;
                    }
                    else if (parts is PolygonAtl)
                    {
                        PolygonAtl polygon = parts as PolygonAtl;
                        brushData = polygon.Stroke.Brush;
                    }
                    else if (parts is PolyLineAtl)
                    {
                        PolyLineAtl polyline = parts as PolyLineAtl;
                        brushData = polyline.Stroke.Brush;
                    }
                    else if (parts is RectangleAtl)
                    {
                        RectangleAtl rectangle = parts as RectangleAtl;
                        brushData = rectangle.Stroke.Brush;
                    }
                    else if (parts is ArcAtl)
                    {
                        ArcAtl arc = parts as ArcAtl;
                        brushData = arc.Stroke.Brush;
                    }
                }
            }

            return brushData;
        }

        /// <summary>
        /// Runs both for the button being unchecked and for the one being checked. The editor swap
        /// comes before the _initializing test, so the editor for a type set by code is still
        /// displayed.
        /// </summary>
        private void type_CheckedChanged(object sender, EventArgs e)
        {
            brushPanel_Changed(sender);

            if (_initializing == true)
            {
                return;
            }

            try
            {
                _fill = null;

                // Because the sender must be checked, the unchecked button's event leaves _fill
                // null and raises nothing. Switching solid to hatch gives null for typeSolid, then
                // a clone of _hatchBrush for typeHatch. This relies on the unchecked button's
                // event running first, as a later call would reset _fill to null.
                if (sender == typeNone && typeNone.Checked == true)
                {
                    _fill = _transparentBrush.Clone();
                }
                else if (sender == typeSolid && typeSolid.Checked == true)
                {
                    _fill = _solidBrush.Clone();
                }
                else if (sender == typeHatch && typeHatch.Checked == true)
                {
                    _fill = _hatchBrush.Clone();
                }
                else if (sender == typeImage && typeImage.Checked == true)
                {
                    // When the cached image brush reports a usable source, Clear is called on that
                    // source before cloning, so choosing the image type hands out a brush made
                    // after that call.
                    if (_imageBrush.Source.CanUse == true)
                    {
                        _imageBrush.Source.Clear();
                    }
                    _fill = _imageBrush.Clone();
                }
                else if (sender == typeGradient && typeGradient.Checked == true)
                {
                    _fill = _gradientBrush.Clone();
                }

                // Only a newly checked type raises Changed, with FILL_TYPECHANGE as the sender
                // that OnChanged casts back.
                if (_fill != null)
                {
                    OnChanged(Common.ChangeDataEvent.FILL_TYPECHANGE);
                }
            }
            catch
            {
                // Any exception from cloning or from Changed handlers is shown as an out-of-memory
                // message and swallowed. If a handler threw, _fill may already hold the new clone.
                MessageBox.Show("メモリ不足のため、正常動作ができません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Shows at most one editor, the sender's when it is checked, directly below groupBox1.
        /// </summary>
        private void brushPanel_Changed(object sender)
        {
            //既存の転倒タイプつけのページを除去
            for (int i = brushPanel.Controls.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards because removing a control shifts the later ones down; a
                // forward loop would skip the control after each one removed.
                if (brushPanel.Controls[i] != groupBox1)
                {
                    brushPanel.Controls.Remove(brushPanel.Controls[i]);
                }
            }

            Point pntTemp = groupBox1.Location;
            // With the designer layout, groupBox1 at (0, 0) and 62 high gives offsetY 0 + 62 + 3 =
            // 65. The editor therefore sits at (0, 65), and brushPanel grows and shrinks to fit
            // it.
            int offsetY = pntTemp.Y + groupBox1.Size.Height + 3;

            Point pnt = new Point(pntTemp.X, offsetY);

            // Each call clears the editors first, so what stays shown is decided by the last event
            // of a switch; typeNone and any unchecked sender add nothing.
            if (sender == typeNone)
            {
                //透明で塗りパネルなし

            }
            else if (sender == typeSolid)
            {
                //単色塗りパネルを追加
                if (typeSolid.Checked == true)
                {
                    brushPanel.Controls.Add(_solidBrushPanel);
                    _solidBrushPanel.Location = pnt;
                }
            }
            else if (sender == typeHatch)
            {
                //網点塗りパネルを追加
                if (typeHatch.Checked == true)
                {
                    brushPanel.Controls.Add(_hatchBrushPanel);
                    _hatchBrushPanel.Location = pnt;
                }
            }
            else if (sender == typeImage)
            {
                //イメージ塗りパネルを追加
                if (typeImage.Checked == true)
                {
                    brushPanel.Controls.Add(_imageBrushPanel);
                    _imageBrushPanel.Location = pnt;
                }
            }
            else if (sender == typeGradient)
            {
                //グラデーション塗りのページを追加
                if (typeGradient.Checked == true)
                {
                    brushPanel.Controls.Add(_gradientBrushPanel);
                    _gradientBrushPanel.Location = pnt;
                }
            }
        }

        /// <summary>
        /// Disabling the control hides all four editors, including those not currently in
        /// brushPanel, while brushPanel and groupBox1 stay visible but disabled. Enabling it shows
        /// them again.
        /// </summary>
        private void FillPanel_EnabledChanged(object sender, EventArgs e)
        {
            brushPanel.Visible = true;

            brushPanel.Enabled = this.Enabled;
            _solidBrushPanel.Visible = this.Enabled;
            _hatchBrushPanel.Visible = this.Enabled;
            _imageBrushPanel.Visible = this.Enabled;
            _gradientBrushPanel.Visible = this.Enabled;
        }
        #endregion
    }
}
