/*
 * Edits a type-align text part: its text, one of ten alignment patterns picked from a thumbnail
 * grid, the character direction, and the font name, size and style. Initialize loads these from a
 * TypeAlign part into fields and controls while the _initializing flag keeps most handlers quiet.
 * After that, each handler updates one field and calls OnChanged, which raises Changed only once
 * the text has at least three text elements. Paint and HitTest use the same two-column grid sized
 * in the constructor, and the public properties map the stored indices back to enum values.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Common;
using ConfigSettings = EvvoDex.Core.Common.ConfigSettings;
using Color = System.Drawing.Color;
using EvvoDex.Core.Parts.Text;
using System.Globalization;
using FontStyle = EvvoDex.Core.Common.FontStyle;
using Pen = System.Drawing.Pen;

namespace EvvoDex.Template {
    public partial class TypeAlignPanel : UserControl {
        public String TypalText { get { return _typalText; } }

        /// <summary>
        /// Built from the index on every read, so the initial -1 falls into Index2Style's default
        /// branch and reads as UpperArcWithBaseline.
        /// </summary>
        public AlignStyle AlignStyle { get { return Index2Style(_styleIndex); } }

        public TypeAlignCharacterDirection CharDir { get { return Index2Dir(_charDir); } }

        public TextFont TypeAlignFont { get { return _font; } }
        
        /// <summary>
        /// True only while Initialize fills the controls, so handlers that check it ignore the
        /// change events this raises.
        /// </summary>
        private Boolean _initializing;

        private String _typalText = String.Empty;

        /// <summary>
        /// Index into _formBmpArray and into the Index2Style/Style2Index mapping; -1 means no
        /// thumbnail is framed.
        /// </summary>
        private int _styleIndex = -1;

        private System.Drawing.Bitmap[] _formBmpArray;
       
        private int _sampleWidth;
        private int _sampleHeight;

        private Double _fontSizeMinimum;
        private Double _fontSizeMaximum;
        private Double _fontWidthMinimum;
        private Double _fontWidthMaximum;
        private Double _fontHeightMinimum;
        private Double _fontHeightMaximum;
        private Double _charSpaceMinimum;
        private Double _charSpaceMaximum;
        private Double _lineSpaceMinimum;
        private Double _lineSpaceMaximum;

        /// <summary>
        /// 0 for Normal and 1 for Upright, as mapped by Index2Dir and Dir2Index.
        /// </summary>
        private int _charDir;

        private TextFont _font;

        public TypeAlignPanel() {
            InitializeComponent();

            // The order must match the case numbers in Index2Style and Style2Index, because a
            // thumbnail's position is its style index.
            _formBmpArray = new Bitmap[] {
                Properties.Resources.Typal_Arc_01,Properties.Resources.Typal_Arc_02,
                Properties.Resources.Typal_Circle_01,Properties.Resources.Typal_Circle_02,
                Properties.Resources.Typal_Line_02,Properties.Resources.Typal_Line_03,
                Properties.Resources.Typal_Curve_02,Properties.Resources.Typal_Curve_03,
                Properties.Resources.Typal_Line_01, Properties.Resources.Typal_Curve_01
            };

            // Each cell is half the picture box wide. A wider bitmap keeps its aspect ratio: for a
            // 95 px cell and a 120x100 bitmap, the height becomes 100*95/120 = 79 after integer
            // truncation.
            _sampleWidth = pictureBox1.Bounds.Width / 2;
            _sampleHeight = _formBmpArray[0].Height;
            if (_sampleWidth < _formBmpArray[0].Width) {
                _sampleHeight = (int)((double)_formBmpArray[0].Height * _sampleWidth / _formBmpArray[0].Width);
            }


            // Two thumbnails per row, rounded up: ten bitmaps give (10+1)/2 = 5 rows. Only the
            // height is changed, so panel1 can scroll through rows that do not fit.
            int imageHeight = _sampleHeight * ((_formBmpArray.Length + 1) / 2);
            pictureBox1.SetBounds(0, 0, 0, imageHeight, System.Windows.Forms.BoundsSpecified.Height);

            comboBoxFontName.SetDefaultItems();
            comboBoxFontSize.SetDefaultItems();


            // Bounds used by comboBoxFontSize_TextChanged, converted from the configured unit to
            // points because the size combo works in points.
            _fontSizeMinimum = 
                UnitTypeConverter.ToValue(UnitType.Point, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MinimumSize);
            _fontSizeMaximum =
                UnitTypeConverter.ToValue(UnitType.Point, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MaximumSize);

            _fontHeightMinimum =
                UnitTypeConverter.ToValue(UnitType.Dot, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MinimumSize);
            _fontHeightMaximum =
                UnitTypeConverter.ToValue(UnitType.Dot, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MaximumSize);

            _fontWidthMinimum = _fontHeightMinimum / 2;
            _fontWidthMaximum = _fontHeightMaximum / 2;

            _charSpaceMinimum =
                UnitTypeConverter.ToValue(UnitType.Dot, ConfigSettings.TextFrame.DefaultSpaceUnit, ConfigSettings.TextFrame.MinimumCharacterSpacing);
            _charSpaceMaximum =
                UnitTypeConverter.ToValue(UnitType.Dot, ConfigSettings.TextFrame.DefaultSpaceUnit, ConfigSettings.TextFrame.MaximumCharacterSpacing);

            _lineSpaceMinimum =
                UnitTypeConverter.ToValue(UnitType.Dot, ConfigSettings.TextFrame.DefaultSpaceUnit, ConfigSettings.TextFrame.MinimumLineSpacing);
            _lineSpaceMaximum =
                UnitTypeConverter.ToValue(UnitType.Dot, ConfigSettings.TextFrame.DefaultSpaceUnit, ConfigSettings.TextFrame.MaximumLineSpacing);
        }

        public void Initialize(TypeAlign parts) {
            // Every field is reset first, so no value from a previously loaded part survives.
            _initializing = true;
            _typalText= String.Empty;
            _styleIndex = -1;
            _charDir = 0;
            _font = null;
            if (parts != null) {
                _typalText = ((TextBase)parts).Text;
                _styleIndex = Style2Index(parts.AlignStyle);
                _charDir = Dir2Index(parts.CharDir);
                _font = ((TextBase)parts).Font.Clone();
            }

            textBox1.Text = _typalText;
            // Exactly one radio button is checked, chosen by _charDir.
            radioButton1.Checked = _charDir==0;
            radioButton2.Checked = (_charDir!=0);

            // Redraws the grid so the red frame follows the loaded style.
            pictureBox1.Refresh();

            comboBoxFontName.FontName = _font.Name;
            comboBoxFontSize.FontSize = _font.GetFontSize(UnitType.Point);

            // Each check box reflects one bit of the font style flags, so a Bold|Italic font
            // checks both.
            fontStyleBold.Checked = (((int)_font.Style & (int)FontStyle.Bold) > 0);
            fontStyleItalic.Checked = (((int)_font.Style & (int)FontStyle.Italic) > 0);

            _initializing = false;
        }

        /// <summary>
        /// Draws the thumbnails row by row, left then right, stopping once styleIndex passes the
        /// last bitmap, so an odd count leaves the last right cell blank.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e) {
            Point origin = new Point(0, 0);
            Graphics g = e.Graphics;
            g.Clear(Color.White);

            System.Drawing.Drawing2D.GraphicsState gs = g.Save();

            int styleIndex = 0;

            Rectangle destRect = new Rectangle(0, 0, _sampleWidth, _sampleHeight);

            for (int row = 0; row < (_formBmpArray.Length + 1) / 2; row++) {
                destRect.Y = origin.Y + row * _sampleHeight;
                for (int col = 0; col < 2 && (styleIndex < _formBmpArray.Length); col++, styleIndex++) {
                    destRect.X = col * _sampleWidth;
                    e.Graphics.DrawImage(_formBmpArray[styleIndex], destRect);


                    if (styleIndex == _styleIndex) {
                        Rectangle rect = destRect;

                        // The frame is inset 2 px. The extra 1 px shrink is needed because
                        // DrawRectangle paints the right and bottom edges at X+Width and Y+Height;
                        // a 95x79 cell gives a 90x74 frame starting 2 px inside it.
                        rect.Inflate(-2, -2);
                        rect.Width -= 1;
                        rect.Height -= 1;

                        Pen pen = new Pen(Color.Red);
                        e.Graphics.DrawRectangle(pen, rect);
                        pen.Dispose();
                    }
                }
            }

            g.Restore(gs);
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// Only a left click on a thumbnail changes the style. Clicks on an empty cell or below the
        /// grid get -1 from HitTest and change nothing.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) {
                return;
            }

            int styleIndex = HitTest(e);

            if (styleIndex != -1) {
                _styleIndex = styleIndex;
                pictureBox1.Refresh();
                OnChanged();
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, and a switch fires it for each one. Handling only
        /// radioButton1's event gives one update and one Changed per switch.
        /// </summary>
        private void direction_CheckedChanged(object sender, EventArgs e) {
            if (_initializing) {
                return;
            }
            if ((radioButton2 as Control) == (sender as Control)) {
                return;
            }

            if (radioButton1.Checked) {
                _charDir = 0;
            } else if (radioButton2.Checked) {
                _charDir = 1;
            }

            OnChanged();
        }

        /// <summary>
        /// This handler has no _initializing check. TextLength counts UTF-16 code units while
        /// OnChanged counts text elements, so two surrogate-pair characters (length 4) are stored,
        /// but they still do not raise Changed.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e) {
            int textMinimumLength = 3;
            if (textBox1.TextLength >= textMinimumLength) {
                _typalText = textBox1.Text;
                OnChanged();
            }
        }

        private void comboBoxFontName_SelectedIndexChanged(object sender, EventArgs e) {
            if (_initializing) {
                return;
            }

            // An empty name leaves the font unchanged and raises no event.
            String name = comboBoxFontName.FontName;

            if (!String.IsNullOrEmpty(name)) {
                _font.Name = name;
                OnChanged();
            }
        }

        private void comboBoxFontSize_TextChanged(object sender, EventArgs e) {
            if (_initializing) {
                return;
            }
            String fontSize = String.Empty;
            fontSize = comboBoxFontSize.Text;

            Double value = 0;
            // Text that does not parse, such as a half-typed entry, is ignored without touching
            // the font.
            if (!Double.TryParse(fontSize, out value)) {
                return;
            }

            // A size out of range is written back to the combo as the nearest limit. The font then
            // takes the combo's FontSize, not the parsed value, so the clamped size is the one
            // stored.
            if (value < _fontSizeMinimum) {
                comboBoxFontSize.FontSize = _fontSizeMinimum;
            } else if (value > _fontSizeMaximum) {
                comboBoxFontSize.FontSize = _fontSizeMaximum;
            }
            _font.SetFontSize(UnitType.Point, comboBoxFontSize.FontSize);

            OnChanged();
        }

        private void fontStyle_CheckedChanged(object sender, EventArgs e) {
            if (_initializing) {
                return;
            }

            // The style is rebuilt from Regular using both boxes, so unchecking a box clears its
            // flag.
            FontStyle fontStyle = FontStyle.Regular;

            if (fontStyleBold.Checked) {
                fontStyle |= FontStyle.Bold;
            }

            if (fontStyleItalic.Checked) {
                fontStyle |= FontStyle.Italic;
            }

            _font.Style = fontStyle;

            OnChanged();
        }

        public event EventHandler Changed;
        /// <summary>
        /// Every edit path ends here. The threshold of three text elements keeps the Changed event
        /// quiet for text too short to lay out, whatever else was edited.
        /// </summary>
        protected void OnChanged() {
            int textMinimumLength = 3;

            StringInfo strInfo = new StringInfo(_typalText);
            if ((strInfo.LengthInTextElements >= textMinimumLength) && (Changed != null)) {
                Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Uses the same cell geometry as pictureBox1_Paint. The index is 2*row+col: with 95x79
        /// cells, a click at (100, 170) lands in row 2, column 1, so the index is 5. Cells past the
        /// last bitmap are skipped, and -1 means no hit.
        /// </summary>
        private int HitTest(MouseEventArgs e) {
            Point origin = new Point(0, 0);

            Rectangle destRect = new Rectangle(origin.X, origin.Y, _sampleWidth, _sampleHeight);

            for (int row = 0; row < (_formBmpArray.Length + 1) / 2; row++) {
                destRect.Y = origin.Y + _sampleHeight * row;
                for (int col = 0; col < 2; col++) {
                    destRect.X = origin.X + _sampleWidth * col;
                    if ((2 * row + col) < _formBmpArray.Length) {
                        if (destRect.Contains(e.X, e.Y)) {
                            return 2 * row + col;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Inverse of Style2Index. Any index outside 0–9, including -1, maps to
        /// UpperArcWithBaseline.
        /// </summary>
        private AlignStyle Index2Style(int styleIndex) {
            AlignStyle rv = AlignStyle.UpperArcWithBaseline;
            switch (styleIndex) {
                case 0:
                    rv = AlignStyle.UpperArcWithBaseline;
                    break;
                case 1:
                    rv = AlignStyle.LowerArcWithBaseline;
                    break;
                case 2:
                    rv = AlignStyle.UpperCircle;
                    break;
                case 3:
                    rv = AlignStyle.LowerCircle;
                    break;
                case 4:
                    rv = AlignStyle.BaselineWithLeftEnd;
                    break;
                case 5:
                    rv = AlignStyle.RightEndWithBaseline;
                    break;
                case 6:
                    rv = AlignStyle.LeftCurveWithBaseline;
                    break;
                case 7:
                    rv = AlignStyle.RightCurveWithBaseline;
                    break;
                case 8:
                    rv = AlignStyle.RightEndCircle;
                    break;
                case 9:
                    rv = AlignStyle.LeftEndCircle;
                    break;
                default:
                    rv = AlignStyle.UpperArcWithBaseline;
                    break;
            }

            return rv;
        }

        /// <summary>
        /// Any value other than 1 reads as Normal.
        /// </summary>
        private TypeAlignCharacterDirection Index2Dir(int charDir) {
            TypeAlignCharacterDirection rv = TypeAlignCharacterDirection.Normal;
            if (charDir == 1) {
                rv = TypeAlignCharacterDirection.Upright;
            }

            return rv;
        }

        /// <summary>
        /// Inverse of Index2Style. An unlisted style maps to 0, the first thumbnail.
        /// </summary>
        private int Style2Index(AlignStyle style) {
            int rv = 0;
            switch (style) {
                case AlignStyle.UpperArcWithBaseline:
                    rv = 0;
                    break;
                case AlignStyle.LowerArcWithBaseline:
                    rv = 1;
                    break;
                case AlignStyle.UpperCircle:
                    rv = 2;
                    break;
                case AlignStyle.LowerCircle:
                    rv = 3;
                    break;
                case AlignStyle.BaselineWithLeftEnd:
                    rv = 4;
                    break;
                case AlignStyle.RightEndWithBaseline:
                    rv = 5;
                    break;
                case AlignStyle.LeftCurveWithBaseline:
                    rv = 6;
                    break;
                case AlignStyle.RightCurveWithBaseline:
                    rv = 7;
                    break;
                case AlignStyle.RightEndCircle:
                    rv = 8;
                    break;
                case AlignStyle.LeftEndCircle:
                    rv = 9;
                    break;
                default:
                    rv = 0;
                    break;
            }

            return rv;
        }

        private int Dir2Index(TypeAlignCharacterDirection dir) {
            int rv = 0;
            if (dir == TypeAlignCharacterDirection.Upright) {
                rv = 1;
            }

            return rv;
        }
    }
}
