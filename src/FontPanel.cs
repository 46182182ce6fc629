/*
 * Shows the text settings of one FieldText in the panel's controls and writes each edit by the
 * user straight back to that part's frame, font, config and name-balance parameter. Initialize
 * must run before any handler does useful work. It sets the numeric ranges, caches the part's
 * sub-objects and loads them through SetValue while `_initializing` is true and most handlers are
 * detached. Afterwards each handler writes one setting back to the model. Several handlers then
 * call UpdateControlState, which recomputes which controls are enabled from TextStyle,
 * FrameSizeToCharaSize, DataKind and NameBalance. Font size and width/height are two exclusive
 * modes: picking a size derives width and height from it, and editing width or height blanks the
 * size box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using ConfigSettings = EvvoDex.Core.Common.ConfigSettings;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Properties;
using EvvoDex.Template.PropertyControls;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template
{
    /// <summary>
    /// テキストオブジェクトのプロパティを設定する画面
    /// </summary>
    public partial class FontPanel : UserControl
    {
        /// <summary>
        /// The part being edited, set by Initialize. Every handler dereferences it or the objects
        /// cached from it, so Initialize must have run first.
        /// </summary>
        private FieldText _parts;
        /// <summary>
        /// Cached from `_parts` in Initialize so handlers can write to the frame directly. These
        /// fields stay pointing at the objects of the last part passed to Initialize.
        /// </summary>
        private TextFrame _frame;
        private TextFont _font;
        private TextConfig _config;
        /// <summary>
        /// Holds the NameBalance settings that the name group reads and writes, and that
        /// UpdateControlState uses to enable the alignment and spacing controls.
        /// </summary>
        private TextDataParameter _param;
        private DataFrame _dataframe;
        private PartsBase _partsbase;

        /// <summary>フォントの最小値</summary>
        private double _fontSizeMinimum;
        /// <summary>フォントの最大値</summary>
        private double _fontSizeMaximum;
        /// <summary>フォントの幅の最小値</summary>
        private double _fontWidthMinimum = 0;
        /// <summary>フォントの幅の最大値</summary>
        private double _fontWidthMaximum = 0;
        /// <summary>フォントの高さの最小値</summary>
        private double _fontHeightMinimum = 0;
        /// <summary>フォントの高さの最大値</summary>
        private double _fontHeightMaximum = 0;
        /// <summary>文字間隔の最小値</summary>
        private double _charSpaceMinimum = 0;
        /// <summary>文字間隔の最大値</summary>
        private double _charSpaceMaximum = 0;
        /// <summary>行間隔の最小値</summary>
        private double _lineSpaceMinimum = 0;
        /// <summary>行間隔の最大値</summary>
        private double _lineSpaceMaximum = 0;
        /// <summary>余白の最小値</summary>
        private double _merginMinimum = 0;
        /// <summary>余白の最大値</summary>
        private double _merginMaximum = 0;

        /// <summary>フォントサイズが入力で変更されたか</summary>
        private bool DataChangeFlag;

        /// <summary>
        /// 
        /// </summary>
        public FontPanel()
        {
            // Creates every control and wires most designer handlers. The setup below uses these
            // controls, so this call has to come first.
            InitializeComponent();

            // Fills both combos with their default items before the extra sizes are added.
            comboBoxFontName.SetDefaultItems();
            comboBoxFontSize.SetDefaultItems();
            //フォントサイズにスタンダードを追加
            List<double> addItems = new List<double>();
            // These four sizes are collected in a list and handed to PanelsCommon.AddComboListTop
            // along with the size combo.
            addItems.Add(7);
            addItems.Add(6);
            addItems.Add(5);
            addItems.Add(4);
            PanelsCommon.AddComboListTop(addItems, comboBoxFontSize);

            // Font size limits are converted to points from the TextFont default unit.
            // UpdateFontPoint clamps typed sizes to this range.
            _fontSizeMinimum = UnitTypeConverter.ToValue(UnitType.Point, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MinimumSize);
            _fontSizeMaximum = UnitTypeConverter.ToValue(UnitType.Point, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MaximumSize);

            //文字の幅に、デフォルトの単位に変換した値を設定する
            //※変換した後の値をMinimum/Maximumに設定しないと、ObjectPointがセットされる時にエラーが起こる可能性があるがもしれないので入れておいた
            _fontHeightMinimum = UnitTypeConverter.ToValue(UnitType.Mm, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MinimumSize);
            // Height limits are converted to millimetres, because the width and height boxes show
            // mm.
            _fontHeightMaximum = UnitTypeConverter.ToValue(UnitType.Mm, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MaximumSize);
            // Width limits are half the height limits, which matches UpdateFontWidthHeight
            // deriving width as size / 2. For example, a 2 mm minimum height gives a 1 mm minimum
            // width.
            _fontWidthMinimum = _fontHeightMinimum / 2;
            _fontWidthMaximum = _fontHeightMaximum / 2;


            //文字間隔に、デフォルトの単位に変換した値を設定する
            _charSpaceMinimum = UnitTypeConverter.ToValue(UnitType.Mm, ConfigSettings.TextFrame.DefaultSpaceUnit, ConfigSettings.TextFrame.MinimumCharacterSpacing);
            // Character spacing limits are converted to mm from the TextFrame space unit.
            // Initialize applies them to textSpaceX.
            _charSpaceMaximum = UnitTypeConverter.ToValue(UnitType.Mm, ConfigSettings.TextFrame.DefaultSpaceUnit, ConfigSettings.TextFrame.MaximumCharacterSpacing);

            //行間隔に、デフォルトの単位に変換した値を設定する
            _lineSpaceMinimum = UnitTypeConverter.ToValue(UnitType.Mm, ConfigSettings.TextFrame.DefaultSpaceUnit, ConfigSettings.TextFrame.MinimumLineSpacing);
            // Line spacing limits are converted the same way and applied to textSpaceY.
            _lineSpaceMaximum = UnitTypeConverter.ToValue(UnitType.Mm, ConfigSettings.TextFrame.DefaultSpaceUnit, ConfigSettings.TextFrame.MaximumLineSpacing);

            //余白に、デフォルトの単位に変換した値を設定する
            _merginMinimum = UnitTypeConverter.ToValue(UnitType.Mm, ConfigSettings.TextFrame.DefaultSpaceUnit, ConfigSettings.TextFrame.MinimumMergin);
            // One pair of margin limits is shared by all four margin boxes.
            _merginMaximum = UnitTypeConverter.ToValue(UnitType.Mm, ConfigSettings.TextFrame.DefaultSpaceUnit, ConfigSettings.TextFrame.MaximumMergin);

            // LostFocus is wired here, not in the designer, and DetachEvent never removes it. It
            // therefore stays active while values are loaded.
            this.comboBoxFontSize.LostFocus += new System.EventHandler(this.comboBoxFontSize_LostFocus);

            // IMEを無効に設定
            SetImeMode();

            // Labelではマクロ機能を使用しない
            frameSizeToCharaSizeCheck.Visible = false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parts"></param>
        public void Initialize(PartsBase parts)
        {
            // Makes every guarded handler return at once during loading. This matters for
            // characterSize, whose CheckedChanged is wired to style_CheckedChanged but is not in
            // DetachEvent.
            _initializing = true;

            // Ranges are set before any value is loaded, so the loaded values are checked against
            // this part's limits rather than the designer defaults.
            fontWidth.Minimum = Convert.ToDecimal(_fontWidthMinimum);
            fontWidth.Maximum = Convert.ToDecimal(_fontWidthMaximum);
            fontHeight.Minimum = Convert.ToDecimal(_fontHeightMinimum);
            fontHeight.Maximum = Convert.ToDecimal(_fontHeightMaximum);

            textSpaceX.Minimum = Convert.ToDecimal(_charSpaceMinimum);
            textSpaceX.Maximum = Convert.ToDecimal(_charSpaceMaximum);
            textSpaceY.Minimum = Convert.ToDecimal(_lineSpaceMinimum);
            textSpaceY.Maximum = Convert.ToDecimal(_lineSpaceMaximum);

            merginTop.Minimum = Convert.ToDecimal(_merginMinimum);
            merginTop.Maximum = Convert.ToDecimal(_merginMaximum);
            merginLeft.Minimum = Convert.ToDecimal(_merginMinimum);
            merginLeft.Maximum = Convert.ToDecimal(_merginMaximum);
            merginRight.Minimum = Convert.ToDecimal(_merginMinimum);
            merginRight.Maximum = Convert.ToDecimal(_merginMaximum);
            merginBottom.Minimum = Convert.ToDecimal(_merginMinimum);
            merginBottom.Maximum = Convert.ToDecimal(_merginMaximum);

            //比率
            ratioNum.Minimum = Convert.ToDecimal(Settings.Default.NameCharacterSpacing_Minimum);
            // The ratio range comes from application settings rather than ConfigSettings.
            ratioNum.Maximum = Convert.ToDecimal(Settings.Default.NameCharacterSpacing_Maximum);

            // The panel only works on a FieldText. With any other part the as-cast yields null and
            // the next line throws.
            _parts = parts as FieldText;

            // These references are cached once per Initialize. Later edits write through them into
            // the part's own objects.
            _frame = _parts.Frame;
            _font = _parts.Font;
            _config = _parts.Config;
            _param = _parts.DataParameter;

            // UndoFontFlag is false only while SetValue copies the model into the controls, then
            // set back to true.
            ToolManager.UndoFontFlag = false;
            SetValue(parts);
            ToolManager.UndoFontFlag = true;

            // Runs after SetValue because it reads `_config` and wrapping.Checked, which SetValue
            // has just set.
            UpdateControlState();
            // If a numeric box already has focus, its text is selected as if it had just been
            // entered. Other controls are ignored by that method.
            fontNumericUpDowns_Enter(this.ActiveControl, null);
            // From here on, control changes are treated as user edits.
            _initializing = false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parts"></param>
        private void SetValue(PartsBase parts)
        {
            // Setting Checked, Text or SelectedIndex below would otherwise fire the handlers and
            // write the values straight back into the model.
            DetachEvent();

            // Any exception in this frame-size block is caught and dropped, so loading continues
            // with the direction, alignment and the other settings.
            try
            {
                if (parts is FieldText)
                {
                    FieldText fieldText = parts as FieldText;

                    // Only fixed-data text may size its frame to its characters. The chained
                    // assignment copies the config value onto the part and onto the checkbox.
                    if (fieldText.DataType == DataTypes.Fix)
                    {
                        frameSizeToCharaSizeCheck.Enabled = true;
                        frameSizeToCharaSizeCheck.Checked = fieldText.FrameSizeToCharaSize = _config.FrameSizeToCharaSize;
                    }
                    else
                    {
                        // Non-fixed data always has FrameSizeToCharaSize cleared in the config,
                        // and the checkbox is disabled and unchecked.
                        _config.FrameSizeToCharaSize = false;

                        frameSizeToCharaSizeCheck.Enabled = false;
                        frameSizeToCharaSizeCheck.Checked = false;
                      
                    }
                }
                else if (parts is CftNumberFrame)
                {
                    CftNumberFrame cft = parts as CftNumberFrame;
                    frameSizeToCharaSizeCheck.Checked = cft.FrameSizeToCharaSize;
                }
                else
                {
                    _config.FrameSizeToCharaSize = false;
                }
            }
            catch
            {
            }

            //テキストの方向
            textDirectionHorizontal.Checked = _frame.Direction == TextDirection.Horizontal;
            // The vertical radio maps to VerticalLeft. Any other direction leaves both radios
            // unchecked.
            textDirectionVertical.Checked = _frame.Direction == TextDirection.VerticalLeft;

            //位置合わせ
            textAlignmentLeft.Checked = _frame.TextAlignment == TextAlignment.Left;
            textAlignmentCenter.Checked = _frame.TextAlignment == TextAlignment.Center;
            textAlignmentRight.Checked = _frame.TextAlignment == TextAlignment.Right;
            // At most one alignment radio ends up checked. An alignment value outside these four
            // leaves all four unchecked.
            textAlignmentJustify.Checked = _frame.TextAlignment == TextAlignment.Justify;

            textLineAlignmentTop.Checked = _frame.LineAlignment == LineAlignment.Top;
            textLineAlignmentCenter.Checked = _frame.LineAlignment == LineAlignment.Center;
            // Line alignment is loaded the same way, independently of the horizontal alignment.
            textLineAlignmentBottom.Checked = _frame.LineAlignment == LineAlignment.Bottom;
            

            //間隔
            textSpaceX.Text = Convert.ToDecimal(_frame.GetCharacterSpacing(UnitType.Mm)).ToString();
            // Spacing is read from the frame in mm to match the unit labels and the ranges set in
            // Initialize.
            textSpaceY.Text = Convert.ToDecimal(_frame.GetLineSpacing(UnitType.Mm)).ToString();

            //余白
            merginTop.Text = Convert.ToDecimal(_frame.Mergin.Top).ToString();
            merginLeft.Text = Convert.ToDecimal(_frame.Mergin.Left).ToString();
            merginRight.Text = Convert.ToDecimal(_frame.Mergin.Right).ToString();
            // Margins are copied as the frame stores them. The margin handlers write the box
            // values back unchanged.
            merginBottom.Text = Convert.ToDecimal(_frame.Mergin.Bottom).ToString();
          
            //フォント名
            comboBoxFontName.FontName = _font.Name;

            // In Size mode the combo shows the point size. In WidthHeight mode the combo is blank
            // and only width and height carry the size.
            if (_config.FontSizeMode == FontSizeMode.Size)
            {
                // DataChangeFlag is true after typed size input. The reload then leaves the typed
                // text alone once and clears the flag, so the next SetValue shows the stored size
                // again.
                if (!DataChangeFlag)
                {
                    //フォントサイズ表示
                    comboBoxFontSize.FontSize = _font.GetFontSize(UnitType.Point);
                }
                else
                {
                    DataChangeFlag = false;
                }


            } 
            else
            {
                // Clears the combo text with TextChanged detached, so the blank text is not parsed
                // and DataChangeFlag is not set.
                SetFontSizeEmpty();
            }

            //スタイル
            fontStyleBold.Checked = (_font.Style & FontStyle.Bold) > 0;
            fontStyleItalic.Checked = (_font.Style & FontStyle.Italic) > 0;
            fontStyleUnderline.Checked = (_font.Style & FontStyle.Underline) > 0;
            // Each checkbox tests one bit of the style flags. For example, Bold | Underline checks
            // exactly the bold and underline boxes.
            fontStyleStrikeout.Checked = (_font.Style & FontStyle.Strikeout) > 0;

            //構成
            characterSize.Checked = _config.TextStyle == TextStyle.Character;
            // Only the radios are set here. Their enabling is left to UpdateControlState, which
            // Initialize calls afterwards.
            frameSize.Checked = _config.TextStyle == TextStyle.Frame;

            //修正ＮＯ－１２９７対応
            fontWidth.Text = Convert.ToDecimal(_config.GetFontWidth(UnitType.Mm)).ToString();
            // Width and height are shown in mm in both size modes, so they stay visible even when
            // the size combo is blank.
            fontHeight.Text = Convert.ToDecimal(_config.GetFontHeight(UnitType.Mm)).ToString();

            //文字制御
            if (_config.FrameSizeToCharaSize)
            {
                // With FrameSizeToCharaSize on, wrapping, the shape restriction and auto reduce
                // are forced off in the model as well as in the UI. Their handlers are detached,
                // so both are written here directly.
                wrapping.Checked = false;
                _frame.Wrapping = TextWrapping.None;

                normalShape.Checked = false;
                _config.NormalShape = NormalShape.No;

                autoReduce.Checked = false;
                _config.AutoReduce = AutoReduce.Off;
            }
            else
            {
                // Otherwise the checkboxes simply mirror the stored settings.
                wrapping.Checked = (_frame.Wrapping == TextWrapping.On);
                normalShape.Checked = (_config.NormalShape == NormalShape.Yes);
                autoReduce.Checked = (_config.AutoReduce == AutoReduce.On);
            }

            //昇進ラベルは機能を付けない
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                // For these two product types the name group is hidden and its controls are not
                // loaded.
                groupBox9.Visible = false;
            }
            else
            {
                //姓名
                nameText.Checked = _parts.DataKind == DataKinds.Name;
                // Mirrors the stored NameBalance flags into the name checkboxes.
                nameSpace.Checked = _param.NameBalance.IsInsertSpace;
                nameBalance.Checked = _param.NameBalance.IsBalance;

                // Indexes 0 to 3 follow the item order of charSpace and are reversed in
                // charSpace_SelectedIndexChanged. A spacing value outside these four keeps the
                // previous selection.
                switch (_param.NameBalance.Spacing)
                {
                    case NameCharSpacing.Narrow:
                        charSpace.SelectedIndex = 0;
                        break;
                    case NameCharSpacing.Normal:
                        charSpace.SelectedIndex = 1;
                        break;
                    case NameCharSpacing.Wide:
                        charSpace.SelectedIndex = 2;
                        break;
                    case NameCharSpacing.Value:
                        charSpace.SelectedIndex = 3;
                        break;
                }
                // The stored ratio is loaded as text, like the other numeric boxes above.
                ratioNum.Text = Convert.ToDecimal(_param.NameBalance.CharacterSpacing).ToString();
            }



            // Reattaches exactly the handlers DetachEvent removed, so user edits reach the model
            // again.
            AttachEvent();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataFrame"></param>
        public void SetDataFrame(DataFrame dataFrame)
        {
            _dataframe = dataFrame;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="partsbase"></param>
        public void SetDataFrame(PartsBase partsbase)
        {
            _partsbase = partsbase;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // An empty name leaves the current font name unchanged.
            string name = comboBoxFontName.FontName;
            if (!string.IsNullOrEmpty(name))
            {
                _font.Name = name;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxFontSize_TextChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            string text = string.Empty;

            text = comboBoxFontSize.Text;
            // Runs on every change of the text, so each keystroke that forms a number updates the
            // font at once. Partial text that does not parse is ignored.
            UpdateFontPoint(text);

            // Tells the next SetValue not to overwrite the combo text with the stored size.
            this.DataChangeFlag = true;
        }

        /// <summary>
        /// フォントコンボボックスからカーソルが移動した場合は、最新のテキストを入れておきます。Ｎｏ１２６２対応
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxFontSize_LostFocus(object sender, EventArgs e)
        {

            // In Size mode, leaving the combo replaces its text with `_font.Size`. Any clamped or
            // rejected input is then replaced by what the font holds. The new text raises
            // TextChanged, which parses it again.
            if (_config.FontSizeMode == FontSizeMode.Size)
            {
                comboBoxFontSize.Text = _font.Size.ToString();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="item"></param>
        private void UpdateFontPoint(string item)
        {
            double size = 0;
            // Empty or non-numeric text returns here, leaving the font, the size mode and
            // width/height as they were.
            if (!double.TryParse(item, out size))
            {
                return;
            }

            // Out-of-range sizes are clamped and the combo is updated to match. For example, with
            // a maximum of 100, typing 150 shows 100 and sets a 100 pt font.
            if (size < _fontSizeMinimum)
            {
                comboBoxFontSize.FontSize = _fontSizeMinimum;
                size = _fontSizeMinimum;
            }
            else if (size > _fontSizeMaximum)
            {
                comboBoxFontSize.FontSize = _fontSizeMaximum;
                size = _fontSizeMaximum;
            }

            // The size is always stored in points, the unit of the combo.
            _font.SetFontSize(UnitType.Point, size);
            // Width and height are rebuilt from the new size before the mode is switched back to
            // Size.
            UpdateFontWidthHeight();

            // Marks the size combo as the source of the font dimensions. Width and height edits
            // switch the mode to WidthHeight.
            _config.FontSizeMode = FontSizeMode.Size;

            // Setting FontSize or Text can move the caret. This puts it back at the end so typing
            // continues naturally.
            comboBoxFontSize.SelectionStart = comboBoxFontSize.Text.Length;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fontWidth_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // BeginUpdate and EndUpdate(true) bracket the width change and the mode switch, so the
            // part handles them as one update.
            _parts.BeginUpdate();
            // The box value is in mm, matching the range set from `_fontWidthMinimum` and
            // `_fontWidthMaximum`.
            _config.SetFontWidth(UnitType.Mm, Convert.ToDouble(fontWidth.Value));

            if (_config.FontSizeMode == FontSizeMode.Size)
            {
                // Checked before the mode is changed below. Only the first width or height edit
                // after a size choice blanks the combo.
                SetFontSizeEmpty();
            }

            // From now on the font dimensions come from width and height, until UpdateFontPoint
            // sets Size again.
            _config.FontSizeMode = FontSizeMode.WidthHeight;
            _parts.EndUpdate(true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fontHeight_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            _parts.BeginUpdate();
            // Same flow as the width handler, applied to the height.
            _config.SetFontHeight(UnitType.Mm, Convert.ToDouble(fontHeight.Value));

            if (_config.FontSizeMode == FontSizeMode.Size)
            {
                SetFontSizeEmpty();
            }

            _config.FontSizeMode = FontSizeMode.WidthHeight;
            _parts.EndUpdate(true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fontStyle_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // Turning italic on while the name checkbox is ticked clears FrameSizeToCharaSize.
            // This tests the nameText checkbox, not the part's DataKind.
            if (fontStyleItalic.Checked && nameText.Checked)
            {
                _config.FrameSizeToCharaSize = false;
            }

            // The style is rebuilt from all four checkboxes on every change, so no earlier bit is
            // left over. For example, bold plus strikeout gives Bold | Strikeout.
            FontStyle style = FontStyle.Regular;
            if (fontStyleBold.Checked)
            {
                style = style | FontStyle.Bold;
            }
            if (fontStyleItalic.Checked)
            {
                style = style | FontStyle.Italic;
            }
            if (fontStyleUnderline.Checked)
            {
                style = style | FontStyle.Underline;
            }
            if (fontStyleStrikeout.Checked)
            {
                style = style | FontStyle.Strikeout;
            }
            _font.Style = style;
        }

        /// <summary>
        /// 方向のフォント変更時動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textDirection_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // Checking one radio also unchecks the other, so the handler runs twice. Testing both
            // sender and Checked makes only the newly checked radio write the direction.
            if (sender == textDirectionHorizontal && textDirectionHorizontal.Checked)
            {
                _frame.Direction = TextDirection.Horizontal;
            }
            else if (sender == textDirectionVertical && textDirectionVertical.Checked)
            {
                _frame.Direction = TextDirection.VerticalLeft;
            }
        }

        /// <summary>
        /// 配置のフォント変更時動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textAlignment_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // One handler serves the four horizontal and three line alignment radios. Each branch
            // fires only for the radio that became checked, so each group writes its own property
            // once.
            if (sender == textAlignmentLeft && textAlignmentLeft.Checked)
            {
                _frame.TextAlignment = TextAlignment.Left;
            }
            else if (sender == textAlignmentCenter && textAlignmentCenter.Checked)
            {
                _frame.TextAlignment = TextAlignment.Center;
            }
            else if (sender == textAlignmentRight && textAlignmentRight.Checked)
            {
                _frame.TextAlignment = TextAlignment.Right;
            }
            else if (sender == textAlignmentJustify && textAlignmentJustify.Checked)
            {
                _frame.TextAlignment = TextAlignment.Justify;
            }
            else if (sender == textLineAlignmentTop && textLineAlignmentTop.Checked)
            {
                _frame.LineAlignment = LineAlignment.Top;
            }
            else if (sender == textLineAlignmentCenter && textLineAlignmentCenter.Checked)
            {
                _frame.LineAlignment = LineAlignment.Center;
            }
            else if (sender == textLineAlignmentBottom && textLineAlignmentBottom.Checked)
            {
                _frame.LineAlignment = LineAlignment.Bottom;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textSpace_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // The sender decides whether character or line spacing is written. Both values are in
            // mm.
            if (sender == textSpaceX)
            {
                _frame.SetCharacterSpacing(UnitType.Mm, Convert.ToDouble(textSpaceX.Value));
            }
            else if (sender == textSpaceY)
            {
                _frame.SetLineSpacing(UnitType.Mm, Convert.ToDouble(textSpaceY.Value));
            }
        }

        #region チェンジイベント

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void style_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            TextStyle textStyle;
            // Character style means the size controls drive the text. The else branch covers
            // frame-size priority.
            if (characterSize.Checked)
            {
                textStyle = TextStyle.Character;
                // Only fixed data may fit the frame to its characters, so the checkbox state is
                // applied only here.
                if (_parts.DataType == DataTypes.Fix)
                {
                    #region 
                    // textBase is the same object as `_parts`, viewed as TextBaseAtl. The chained
                    // assignment stores the checkbox state on it, on the part and in the config.
                    TextBaseAtl textBase = _parts;
                    textBase.FrameSizeToCharaSize = _parts.FrameSizeToCharaSize = _config.FrameSizeToCharaSize = this.frameSizeToCharaSizeCheck.Checked;
                    AppShareCommand.SetCenterPosition(textBase);
                    if (frameSizeToCharaSizeCheck.Checked)
                    {
                        try
                        {
                            // Unchecking wrapping fires wrapping_CheckedChanged, which sets
                            // AutoReduce to On. The next block then turns auto reduce Off, so this
                            // order leaves both off.
                            ToolManager.UndoFontFlag = false;
                            wrapping.Checked = false;
                            _frame.Wrapping = TextWrapping.None;
                        }
                        finally
                        {
                            ToolManager.UndoFontFlag = true;
                        }

                        // Runs after the wrapping block so that Off is the final AutoReduce value.
                        // UndoFontFlag is restored in finally even if a setter throws.
                        try
                        {
                            ToolManager.UndoFontFlag = false;

                            //自動縮小
                            autoReduce.Checked = false;
                            _config.AutoReduce = AutoReduce.Off;
                        }
                        finally
                        {
                            ToolManager.UndoFontFlag = true;
                        }



                    }
                    #endregion

                }
                else
                {
                    // For non-fixed data the flag is cleared and the checkboxes are resynced from
                    // the model. Setting them fires their handlers, which write the same values
                    // back.
                    _config.FrameSizeToCharaSize = false;

                    //折り返し
                    wrapping.Checked = (_frame.Wrapping == TextWrapping.On);

                    //自動縮小
                    autoReduce.Checked = (_config.AutoReduce == AutoReduce.On);
                }
            }
            else
            {
                // Frame priority never fits the frame to the characters.
                textStyle = TextStyle.Frame;


                //文字サイズによる作成がfalse;
                frameSizeToCharaSizeCheck.Enabled = false;
                // If the box was checked, unchecking it fires style_CheckedChanged again. That
                // nested call takes this same branch and runs UpdateControlState before the outer
                // call continues.
                frameSizeToCharaSizeCheck.Checked = false;
                _config.FrameSizeToCharaSize = false;
            }

            // TextStyle is written only when it changes, so rechecking the current style does not
            // assign it again.
            if (_config.TextStyle != textStyle)
            {
                _config.TextStyle = textStyle;
            }

            // Re-enables or disables the controls for the new style and FrameSizeToCharaSize.
            UpdateControlState();
        }
        #endregion

        #region FrameSizeToCharaSize
        private void FrameSizeCtrlEnable()
        {
            if (_parts.DataType == DataTypes.Fix && characterSize.Checked)
            {
                frameSizeToCharaSizeCheck.Enabled = !frameSize.Checked;
                if (frameSizeToCharaSizeCheck.Enabled)
                {
                    frameSize.Enabled = !frameSizeToCharaSizeCheck.Checked;
                    sentencePositionGroupBox.Enabled = !frameSizeToCharaSizeCheck.Checked;
                    sentenceLineGroupBox.Enabled = !frameSizeToCharaSizeCheck.Checked;
                    sentenceControlGroupBox.Enabled = !frameSizeToCharaSizeCheck.Checked;
                }
            }
            else
            {
                frameSizeToCharaSizeCheck.Enabled = false;
                frameSizeToCharaSizeCheck.Checked = false;

                frameSize.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wrapping_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // Wrapping and auto reduce are kept opposite. Checking wrapping gives On/Off,
            // unchecking gives None/On.
            _frame.Wrapping = wrapping.Checked ? TextWrapping.On : TextWrapping.None;
            try
            {
                ToolManager.UndoFontFlag = false;

                // Written with UndoFontFlag off. UpdateControlState then enables autoReduce only
                // while wrapping is unchecked.
                _config.AutoReduce = wrapping.Checked ? AutoReduce.Off : AutoReduce.On;
                UpdateControlState();
            }
            finally
            {
                ToolManager.UndoFontFlag = true;
            }

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void normalShape_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // Direct mapping of the checkbox to NormalShape Yes/No.
            _config.NormalShape = normalShape.Checked ? NormalShape.Yes : NormalShape.No;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void autoReduce_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // Direct mapping of the checkbox to AutoReduce On/Off.
            _config.AutoReduce = autoReduce.Checked ? AutoReduce.On : AutoReduce.Off;
        }

        /// <summary>
        /// フォントの幅・高さの値を取得し、_configにセットし直し、Controlにそれらを表示させる
        /// ※フォントサイズが変更される時に呼ばれます
        /// ※幅・高さを、フォントサイズから取得した値にする処理が書かれています
        /// </summary>
        /// <remarks></remarks>
        private void UpdateFontWidthHeight()
        {
            // Detached so that writing the derived values below does not run the width/height
            // handlers. Those would switch to WidthHeight and blank the size combo.
            fontWidth.ValueChanged -= fontWidth_ValueChanged;
            fontHeight.ValueChanged -= fontHeight_ValueChanged;

            // Size is read in the config's FontSizeUnit. For example, a size of 10 gives width 5
            // and height 10 in that unit.
            double size = _font.GetFontSize(_config.FontSizeUnit);


            //幅は高さの半分
            _config.SetFontWidth(size / 2);

            _config.SetFontHeight(size);

            // Shown in mm. NumericUpDown.Value throws ArgumentOutOfRangeException outside
            // Minimum..Maximum, so the derived values must fit the ranges set in Initialize.
            fontWidth.Value = Convert.ToDecimal(_config.GetFontWidth(UnitType.Mm));
            fontHeight.Value = Convert.ToDecimal(_config.GetFontHeight(UnitType.Mm));

            // Reattached only after both values are set.
            fontWidth.ValueChanged += fontWidth_ValueChanged;
            fontHeight.ValueChanged += fontHeight_ValueChanged;
        }

        /// <summary>
        /// 
        /// </summary>
        private void SetFontSizeEmpty()
        {
            // Without detaching, the blank text would reach comboBoxFontSize_TextChanged and set
            // DataChangeFlag.
            comboBoxFontSize.TextChanged -= comboBoxFontSize_TextChanged;
            comboBoxFontSize.Text = string.Empty;
            comboBoxFontSize.TextChanged += comboBoxFontSize_TextChanged;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fontNumericUpDowns_Enter(object sender, EventArgs e)
        {
            // Selecting the whole text on entry means typing replaces the value. Senders that are
            // not one of these numeric boxes are ignored.
            if (sender == fontWidth)
            {
                fontWidth.Select(0, fontWidth.Text.Length);
            }
            else if (sender == fontHeight)
            {
                fontHeight.Select(0, fontHeight.Text.Length);
            }
            else if (sender == textSpaceX)
            {
                textSpaceX.Select(0, textSpaceX.Text.Length);
            }
            else if (sender == textSpaceY)
            {
                textSpaceY.Select(0, textSpaceY.Text.Length);
            }
            else if (sender == ratioNum)
            {
                ratioNum.Select(0, ratioNum.Text.Length);
            }
            else if (sender == merginTop)
            {
                merginTop.Select(0, merginTop.Text.Length);
            }
            else if (sender == merginRight)
            {
                merginRight.Select(0, merginRight.Text.Length);
            }
            else if (sender == merginLeft)
            {
                merginLeft.Select(0, merginLeft.Text.Length);
            }
            else if (sender == merginBottom)
            {
                merginBottom.Select(0, merginBottom.Text.Length);
            }
        }

        /// <summary>コントロールの状態を文字制御に合わせて更新する</summary>
        /// <remarks></remarks>
        private void UpdateControlState()
        {
            // Size, width, height, spacing and the wrapping checkbox are usable only in character
            // style. The shape restriction is usable only in frame style.
            bool characterSizeEnabled = (_config.TextStyle == TextStyle.Character);
            bool controlParametersEnabled = (_config.TextStyle == TextStyle.Character);
            bool controlNormalShapeEnabled = (_config.TextStyle == TextStyle.Frame);
            // Auto reduce also needs wrapping unchecked, matching wrapping_CheckedChanged setting
            // AutoReduce On only when wrapping is off.
            bool controlAutoReduceEnabled = (_config.TextStyle == TextStyle.Character && wrapping.Checked == false);
            bool charaSpacingEnabled = (_config.TextStyle == TextStyle.Character);

            // Fitting the frame to the characters also disables wrapping and auto reduce, whatever
            // the style.
            if (_config.FrameSizeToCharaSize == true)
            {
                controlParametersEnabled = false;
                controlAutoReduceEnabled = false;
            }

            // The size combo, width and height are enabled together. The labels and unit labels
            // below copy their state.
            comboBoxFontSize.Enabled = characterSizeEnabled;
            fontWidth.Enabled = characterSizeEnabled;
            fontHeight.Enabled = characterSizeEnabled;

            wrapping.Enabled = controlParametersEnabled;

            normalShape.Enabled = controlNormalShapeEnabled;
            autoReduce.Enabled = controlAutoReduceEnabled;

            textSpaceX.Enabled = charaSpacingEnabled;
            textSpaceY.Enabled = charaSpacingEnabled;
            label1.Enabled = textSpaceX.Enabled;
            unitSpaceX.Enabled = textSpaceX.Enabled;
            label2.Enabled = textSpaceY.Enabled;
            unitSpaceY.Enabled = textSpaceY.Enabled;

            label8.Enabled = comboBoxFontSize.Enabled;
            unitFontSize.Enabled = comboBoxFontSize.Enabled;
            label3.Enabled = fontWidth.Enabled;
            label4.Enabled = fontWidth.Enabled;
            label5.Enabled = fontHeight.Enabled;
            label6.Enabled = fontHeight.Enabled;

            // 氏名枠を使用するか
            nameText.Enabled = (_parts.NameBalanceTable != null);

            // 姓名枠か
            bool isNameTemplate = (_parts.DataKind == DataKinds.Name);

            // A name template disables the layout, character control and spacing groups, whatever
            // the flags above give their contents.
            groupBox8.Enabled = !isNameTemplate;
            sentenceControlGroupBox.Enabled = !isNameTemplate;
            groupBox5.Enabled = !isNameTemplate;


            // Position and line groups are off when the frame fits the characters. Otherwise they
            // are off only for a name template with balance on and no space inserted; for example,
            // IsBalance true with IsInsertSpace false disables both.
            if (_config.FrameSizeToCharaSize == true)
            {
                this.sentencePositionGroupBox.Enabled = false;
                this.sentenceLineGroupBox.Enabled = false;
            }
            else
            {
                //姓名枠なら “姓名のバランスを調整する” がチェックされている場合は常に無効
                sentencePositionGroupBox.Enabled = !isNameTemplate || !_param.NameBalance.IsBalance || _param.NameBalance.IsInsertSpace;
                sentenceLineGroupBox.Enabled = !isNameTemplate || !_param.NameBalance.IsBalance || _param.NameBalance.IsInsertSpace;
            }




            // A name template cannot use justified alignment.
            textAlignmentJustify.Enabled = !isNameTemplate;

            //姓名枠で均等割付のときは左揃えにする
            if (!_initializing)
            {
                // Skipped during Initialize so the stored alignment is shown as loaded.
                // Afterwards, setting Left fires textAlignment_CheckedChanged, which writes Left
                // to the frame.
                if (isNameTemplate && textAlignmentJustify.Checked)
                {
                    textAlignmentLeft.Checked = true;
                }

            }


            // The name options can be changed only on a name template. The spacing choice also
            // requires a space to be inserted.
            nameSpace.Enabled = isNameTemplate;
            nameBalance.Enabled = isNameTemplate;
            charSpace.Enabled = isNameTemplate && _param.NameBalance.IsInsertSpace;
            label7.Enabled = charSpace.Enabled;

            // The ratio box is enabled only when a space is inserted and the spacing is the
            // explicit ratio choice, index 3 of charSpace.
            isNameTemplate = _param.NameBalance.IsInsertSpace;
            ratioNum.Enabled = isNameTemplate && _param.NameBalance.Spacing == NameCharSpacing.Value;

            // frameSize is left enabled at the end of every call.
            frameSize.Enabled = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nameText_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // Switches the part between name and normal data, then recomputes which controls are
            // enabled.
            _parts.DataKind = nameText.Checked ? DataKinds.Name : DataKinds.Normal;
            UpdateControlState();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nameSpace_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // UpdateControlState follows because charSpace and the ratio box depend on
            // IsInsertSpace.
            _param.NameBalance.IsInsertSpace = nameSpace.Checked;

            UpdateControlState();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nameBalance_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // Stores the balance flag only.
            _param.NameBalance.IsBalance = nameBalance.Checked;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void charSpace_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // Reverses the index mapping in SetValue, in the item order of charSpace.
            switch (charSpace.SelectedIndex)
            {
                case 0:
                    _param.NameBalance.Spacing = NameCharSpacing.Narrow;
                    break;
                case 1:
                    _param.NameBalance.Spacing = NameCharSpacing.Normal;
                    break;
                case 2:
                    _param.NameBalance.Spacing = NameCharSpacing.Wide;
                    break;
                case 3:
                    _param.NameBalance.Spacing = NameCharSpacing.Value;
                    break;
            }
            // The box is refreshed from the model, which fires ratioNum_ValueChanged and writes
            // the same value back. CharacterSpacing must lie within the ratio range, or setting
            // Value throws.
            ratioNum.Value = Convert.ToDecimal(_param.NameBalance.CharacterSpacing);

            UpdateControlState();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ratioNum_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // Stores the ratio as a double.
            _param.NameBalance.CharacterSpacing = Convert.ToDouble(ratioNum.Value);
        }

        /// <summary>
        /// True only inside Initialize. Every guarded handler returns at once while it is set.
        /// </summary>
        private bool _initializing = false;

        /// <summary>
        /// This handler has no `_initializing` check and is not in DetachEvent. It uses the
        /// selected item, or the typed text when nothing is selected.
        /// </summary>
        private void comboBoxFontSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string text = string.Empty;
            if (comboBoxFontSize.SelectedItem == null)
            {
                text = comboBoxFontSize.Text;
            }
            else
            {
                text = comboBoxFontSize.SelectedItem.ToString();
            }
            // An empty string is not passed on. UpdateFontPoint would also ignore it.
            if (text != string.Empty)
            {
                UpdateFontPoint(text);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void DetachEvent()
        {
            // Removes each handler that SetValue's writes would trigger. characterSize, LostFocus
            // and SelectionChangeCommitted remain attached.
            nameText.CheckedChanged -= nameText_CheckedChanged;
            nameSpace.CheckedChanged -= nameSpace_CheckedChanged;
            nameBalance.CheckedChanged -= nameBalance_CheckedChanged;
            charSpace.SelectedIndexChanged -= charSpace_SelectedIndexChanged;
            ratioNum.ValueChanged -= ratioNum_ValueChanged;
            wrapping.CheckedChanged -= wrapping_CheckedChanged;
            normalShape.CheckedChanged -= normalShape_CheckedChanged;
            autoReduce.CheckedChanged -= autoReduce_CheckedChanged;
            frameSize.CheckedChanged -= style_CheckedChanged;

            frameSizeToCharaSizeCheck.CheckedChanged -= style_CheckedChanged;

            textAlignmentLeft.CheckedChanged -= textAlignment_CheckedChanged;
            textAlignmentCenter.CheckedChanged -= textAlignment_CheckedChanged;
            textAlignmentRight.CheckedChanged -= textAlignment_CheckedChanged;
            textAlignmentJustify.CheckedChanged -= textAlignment_CheckedChanged;
            textLineAlignmentTop.CheckedChanged -= textAlignment_CheckedChanged;
            textLineAlignmentCenter.CheckedChanged -= textAlignment_CheckedChanged;
            textLineAlignmentBottom.CheckedChanged -= textAlignment_CheckedChanged;
            textSpaceX.ValueChanged -= textSpace_ValueChanged;
            textSpaceY.ValueChanged -= textSpace_ValueChanged;
            textDirectionHorizontal.CheckedChanged -= textDirection_CheckedChanged;
            textDirectionVertical.CheckedChanged -= textDirection_CheckedChanged;
            comboBoxFontName.SelectedIndexChanged -= comboBoxFontName_SelectedIndexChanged;
            comboBoxFontSize.TextChanged -= comboBoxFontSize_TextChanged;
            fontWidth.ValueChanged -= fontWidth_ValueChanged;
            fontHeight.ValueChanged -= fontHeight_ValueChanged;
            fontStyleBold.CheckedChanged -= fontStyle_CheckedChanged;
            fontStyleItalic.CheckedChanged -= fontStyle_CheckedChanged;
            fontStyleUnderline.CheckedChanged -= fontStyle_CheckedChanged;
            fontStyleStrikeout.CheckedChanged -= fontStyle_CheckedChanged;

        }

        /// <summary>
        /// Must mirror DetachEvent handler for handler. An extra += would register a handler twice
        /// and run it twice per change.
        /// </summary>
        private void AttachEvent()
        {
            nameText.CheckedChanged += nameText_CheckedChanged;
            nameSpace.CheckedChanged += nameSpace_CheckedChanged;
            nameBalance.CheckedChanged += nameBalance_CheckedChanged;
            charSpace.SelectedIndexChanged += charSpace_SelectedIndexChanged;
            ratioNum.ValueChanged += ratioNum_ValueChanged;
            wrapping.CheckedChanged += wrapping_CheckedChanged;
            normalShape.CheckedChanged += normalShape_CheckedChanged;
            autoReduce.CheckedChanged += autoReduce_CheckedChanged;
            frameSize.CheckedChanged += style_CheckedChanged;
            // Same handler as frameSize. The checkbox change runs the full style update.
            frameSizeToCharaSizeCheck.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);

            textAlignmentLeft.CheckedChanged += textAlignment_CheckedChanged;
            textAlignmentCenter.CheckedChanged += textAlignment_CheckedChanged;
            textAlignmentRight.CheckedChanged += textAlignment_CheckedChanged;
            textAlignmentJustify.CheckedChanged += textAlignment_CheckedChanged;
            textLineAlignmentTop.CheckedChanged += textAlignment_CheckedChanged;
            textLineAlignmentCenter.CheckedChanged += textAlignment_CheckedChanged;
            textLineAlignmentBottom.CheckedChanged += textAlignment_CheckedChanged;
            textSpaceX.ValueChanged += textSpace_ValueChanged;
            textSpaceY.ValueChanged += textSpace_ValueChanged;
            textDirectionHorizontal.CheckedChanged += textDirection_CheckedChanged;
            textDirectionVertical.CheckedChanged += textDirection_CheckedChanged;
            comboBoxFontName.SelectedIndexChanged += comboBoxFontName_SelectedIndexChanged;
            comboBoxFontSize.TextChanged += comboBoxFontSize_TextChanged;
            fontWidth.ValueChanged += fontWidth_ValueChanged;
            fontHeight.ValueChanged += fontHeight_ValueChanged;
            fontStyleBold.CheckedChanged += fontStyle_CheckedChanged;
            fontStyleItalic.CheckedChanged += fontStyle_CheckedChanged;
            fontStyleUnderline.CheckedChanged += fontStyle_CheckedChanged;
            fontStyleStrikeout.CheckedChanged += fontStyle_CheckedChanged;
        }

        /// <summary>
        /// 12/12/07追加
        /// 余白上の変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void merginTop_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // The margin change is bracketed like the width and height edits.
            _parts.BeginUpdate();
            // The margins are read, one side is changed, and the whole value is assigned back, so
            // the change passes through the frame's Mergin setter.
            FourWay mergin = _frame.Mergin;
            mergin.Top = (double)merginTop.Value;
            _frame.Mergin = mergin;
            _parts.EndUpdate(true);
        }

        /// <summary>
        /// 12/12/07追加
        /// 余白下の変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void merginBottom_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            _parts.BeginUpdate();
            FourWay mergin = _frame.Mergin;
            mergin.Bottom = (double)merginBottom.Value;
            _frame.Mergin = mergin;
            _parts.EndUpdate(true);
        }

        /// <summary>
        /// 12/12/07追加
        /// 余白左の変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void merginLeft_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            _parts.BeginUpdate();
            FourWay mergin = _frame.Mergin;
            mergin.Left = (double)merginLeft.Value;
            _frame.Mergin = mergin;
            _parts.EndUpdate(true);
        }

        /// <summary>
        /// 12/12/07追加
        /// 余白右の変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void merginRight_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            _parts.BeginUpdate();
            FourWay mergin = _frame.Mergin;
            mergin.Right = (double)merginRight.Value;
            _frame.Mergin = mergin;
            _parts.EndUpdate(true);
        }

        /// <summary>
        /// IMEを無効に設定
        /// </summary>
        private void SetImeMode()
        {
            // Alpha mode is applied to every numeric entry box, so typing digits does not go
            // through Japanese input conversion.
            comboBoxFontSize.ImeMode = ImeMode.Alpha;

            fontHeight.ImeMode = ImeMode.Alpha;
            fontWidth.ImeMode = ImeMode.Alpha;

            textSpaceX.ImeMode = ImeMode.Alpha;
            textSpaceY.ImeMode = ImeMode.Alpha;

            merginBottom.ImeMode = ImeMode.Alpha;
            merginLeft.ImeMode = ImeMode.Alpha;
            merginRight.ImeMode = ImeMode.Alpha;
            merginTop.ImeMode = ImeMode.Alpha;

            ratioNum.ImeMode = ImeMode.Alpha;
        }
    }
}
