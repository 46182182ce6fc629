/*
 * Connects a settings panel for a one-dimensional barcode part to that part's properties.
 * Initialize loads the part's height, flags, font, NW7 start and end characters, bearer bar and
 * bar widths into the controls and arranges the group boxes; the event handlers then write each
 * user edit straight back into the same part. The _initializing flag is raised for all of
 * Initialize so that most handlers ignore the control changes it makes, but the character combos,
 * the frame-size check box and the auto/manual radio handler do not check it and run during
 * loading too. Bar width is edited either as one automatic black width, shown in dots and in
 * millimetres and kept in step by two handlers that update each other, or as four manual black and
 * four manual white widths. Initialize must be given a part before the user edits anything,
 * because the handlers use _parts and its FieldBarcodeCft view directly, and BsCFT must be set
 * before the radio selection changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.PropertyControls;
using EvvoDex.Template.Printing;

namespace EvvoDex.Template
{
    /// <summary>
    /// CFTバーコードコントロール
    /// </summary>
    public partial class Barcode1DPanelCFT : UserControl
    {
        #region 定数の定義

        /// <summary>
        /// Resolution Initialize uses when both the part's TargetDpi and Program.App_Resulution are
        /// zero or negative.
        /// </summary>
        private const int defaultDpi = 300;
        private const int highDpi = 1200;

        #endregion

        #region メンバ変数

        /// <summary>初期化中フラグ</summary>
        private bool _initializing;

        /// <summary>部品管理オブジェクト</summary>
        private CFTBarcodeBase _parts = null;

        /// <summary>フォントリスト</summary>
        private string[] _fontNames = { };

        private System.Collections.Generic.List<NumericUpDown> barWidthNumeric = new List<NumericUpDown>();
        /// <summary>
        /// Mirrors the auto/manual bar-width radio choice. Initialize loads it from the part,
        /// autoAdjustBarWidthRadioButton_CheckedChanged updates it, and the AutoSetting property
        /// exposes it.
        /// </summary>
        private bool autoSetting = true;
        /// <summary>
        /// Last millimetre value the mm handler accepted. mmBlackBarWidthNumeric_ValueChanged
        /// compares each new value against it to tell a single spin step from a typed value, so
        /// every path that rewrites the mm box also refreshes this baseline.
        /// </summary>
        private decimal mmBlackBarWidthNumeric_oldValue = 0;

        /// <summary>
        /// Font size bounds in pixels, converted once from the configured default unit;
        /// fontSize_Changed clamps typed sizes into this range.
        /// </summary>
        double _fontSizeMinimum;
        double _fontSizeMaximum;

        /// <summary>
        /// Height of groupBox4 as the designer laid it out, taken before any resizing. Initialize
        /// restores it when the NW7 character group or the bearer-bar group is shown, and subtracts
        /// the bearer-bar group's height plus 5 when neither is shown.
        /// </summary>
        private System.Int32 groupBox4HeightOrg;
        #endregion

        /// <summary>
        /// 文字サイズの値を保持するフラグ
        /// </summary>
        private bool dataChangeFlag = false;

        /// <summary>
        /// バーコード設定パネルへの参照
        /// </summary>
        private BarcodeSettingsPanelCFT bsCFT;

        /// <summary>
        /// バーコード設定パネルへの参照
        /// </summary>
        public BarcodeSettingsPanelCFT BsCFT
        {
            get { return bsCFT; }
            set { bsCFT = value; }
        }

        #region プロパティ
        public bool AutoSetting
        {
            get { return autoSetting; }
            set { autoSetting = value; }
        }

        private bool _LastSetFrameSizeToCharaSize = false;
        public bool LastSetFrameSizeToCharaSize
        {
            get { return _LastSetFrameSizeToCharaSize; }
            set { _LastSetFrameSizeToCharaSize = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Builds the controls, fills the font lists and records layout baselines but touches no
        /// part, so Initialize must follow before the panel shows a barcode.
        /// </summary>
        public Barcode1DPanelCFT(bool isFrame)
            : base()
        {
            // フォントサイズ取得
            _fontSizeMinimum = UnitTypeConverter.ToValue(
                UnitType.Pixel, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MinimumSize);
            _fontSizeMaximum = UnitTypeConverter.ToValue(
                UnitType.Pixel, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MaximumSize);

            // コンポーネントを初期化
            InitializeComponent();

            // 文字サイズのリストを登録
            List<double> fontSizesMinMax = new List<double> { 7, 6, 5, 4 };
            // The sizes 7, 6, 5 and 4 are handed to the shared helper together with the size
            // combo, in addition to the items loaded from resources.
            PanelsCommon.AddComboListTop(fontSizesMinMax, fontSize);

            // フォント名リストを取得
            _fontNames = EvvoDex.Core.Common.Drawing.Instance.GetFontNames();
            // fontName_SelectedIndexChanged later accepts only names found in this same array, so
            // the combo items and _fontNames must keep coming from one source.
            fontName.Items.Clear();
            fontName.Items.AddRange(_fontNames);

            // イベントを登録
            fontSize.LostFocus += new EventHandler(fontSize_LostFocus);

            // バー幅１〜４をリストに追加する（Ｔａｇの値目的ではない）
            barWidthNumeric.Add(this.barWidthBlack2);
            barWidthNumeric.Add(this.barWidthBlack3);
            barWidthNumeric.Add(this.barWidthBlack4);
            barWidthNumeric.Add(this.barWidthWhite1);
            barWidthNumeric.Add(this.barWidthWhite2);
            barWidthNumeric.Add(this.barWidthWhite3);
            barWidthNumeric.Add(this.barWidthWhite4);

            // 「文字設定」を表示しなはい時の高さを保持
            groupBox4HeightOrg = this.groupBox4.Size.Height;

            // IMEModeをAlphaに固定
            SetImeMode();

            // 隠しておく
            this.frameSizeToCharaSizeCheck.Visible = false;
        }
        #endregion

        #region データ設定表示メソッド
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="parts">部品</param>
        public void Initialize(CFTBarcodeBase parts)
        {
            // A second call made while loading, for example through an event raised by a control
            // this method sets, returns at once.
            if (_initializing) { return; }

            // While this is true, the bar-size, font, check and bearer handlers return early and
            // the auto-width handlers skip UpdateDrawParam, so loading values into the controls
            // does not write them back into the part.
            _initializing = true;

            _parts = parts;
            if (_parts != null)
            {
                // 解像度がゼロの場合の対策
                if (0 >= _parts.TargetDpi)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "# ERROR # _parts.TargetDpi:{0}", _parts.TargetDpi.ToString());

                    // A zero or negative TargetDpi would make the divisions in
                    // InitialBarWithSpinCtrlSet fail. The application resolution is used instead,
                    // and defaultDpi when that is not positive either.
                    if (Program.App_Resulution > 0)
                    {
                        _parts.TargetDpi = (int)Program.App_Resulution;
                    }
                    else
                    {
                        CreateDebug.WriteLine(TraceLevel.Error, "# ERROR # Program.App_Resulution:{0}", Program.App_Resulution.ToString());
                        _parts.TargetDpi = defaultDpi;
                    }
                }

                // The rest of this block uses the part through this view with no null check, so
                // the part passed in is expected to be a FieldBarcodeCft.
                FieldBarcodeCft fbc = _parts as FieldBarcodeCft;

                // バー高さ
                this.barHeight.Text = Convert.ToDecimal(_parts.BarHeight).ToString();
                // 数値表示チェック
                this.checkDigit.Checked = _parts.IsCheckDigit;
                // マージン表示チェック
                this.margin.Checked = _parts.IsMargin;
                // データ値表示チェック
                this.displayText.Checked = _parts.IsText;

                //フォント
                TextFont font = _parts.Font;
                double size = font.GetFontSize(UnitType.Pixel);

                this.fontName.SelectedItem = font.Name;
                // fontSize_Changed sets dataChangeFlag. While it is set, the size box keeps the
                // user's typed text for this one reload and the flag is cleared; otherwise the box
                // is refreshed from the part's pixel size, and the matching list item is selected
                // when one exists.
                if (this.dataChangeFlag == false)
                {
                    string sizeString = size.ToString();
                    if (this.fontSize.Items.Contains(sizeString))
                    {
                        this.fontSize.SelectedItem = sizeString;
                    }
                    this.fontSize.Text = sizeString;
                }
                else
                {
                    this.dataChangeFlag = false;
                }
                this.bearerbar.Enabled = _parts.BearerbarEnabled;

                // NW7の場合のみ、文字パターン選択グループを表示
                if (_parts.BarcodeType == BarcodeTypes.NW7)
                {
                    // For NW7 the character group is shown at full height and its combos are
                    // loaded from the part.
                    this.charSettingGroupBox.Visible = true;
                    this.groupBox4.Size = new Size(this.groupBox4.Size.Width, this.groupBox4HeightOrg);
                    GetCharType(fbc);
                }
                else
                {
                    this.charSettingGroupBox.Visible = false;
                    // Without the character group, groupBox4 shrinks by groupBox7's height plus a
                    // 5-pixel gap; for example, a designer height of 200 with a groupBox7 height
                    // of 40 gives 155.
                    this.groupBox4.Size = new Size(this.groupBox4.Size.Width, this.groupBox4HeightOrg - this.groupBox7.Size.Height - 5);
                }

                // A part that supports a bearer bar overrides the NW7 layout: the character group
                // is hidden again and groupBox7 takes its place, so the two groups are never
                // visible together.
                if (bearerbar.Enabled)
                {
                    this.charSettingGroupBox.Visible = false;
                    this.groupBox7.Visible = true;
                    this.groupBox4.Size = new Size(this.groupBox4.Size.Width, this.groupBox4HeightOrg);
                    bearerbar.Checked = _parts.Bearerbar;
                }
                else
                {
                    // This uncheck happens while _initializing is set, so bearerbar_CheckedChanged
                    // returns without changing the part's Bearerbar.
                    this.bearerbar.Checked = false;
                    this.groupBox7.Visible = false;
                    // An NW7 part without a bearer bar keeps the full height set above for its
                    // character group.
                    if (_parts.BarcodeType != BarcodeTypes.NW7)
                    {
                        this.groupBox4.Size = new Size(this.groupBox4.Size.Width, this.groupBox4HeightOrg - this.groupBox7.Size.Height - 5);
                    }
                }
                // Must run after every groupBox4 resize above, because it places groupBoxBarAdjust
                // directly under groupBox4's final bottom edge.
                GroupBoxBarAdjustInitiLocation();
                // バー幅　バーオート判断チェック
                autoSetting = fbc.AutoSetting;
                // When the value changes, setting these raises
                // autoAdjustBarWidthRadioButton_CheckedChanged, which swaps the visible width
                // panel and writes BsCFT.AutoSetting but skips the spinner refresh and redraw
                // because _initializing is true.
                autoAdjustBarWidthRadioButton.Checked = autoSetting;
                selfAdjustBarWidthRadioButton.Checked = !autoSetting;
                // プリンタの解像度
                double appDpi = Program.App_Resulution;
                // When the part's resolution differs from the application's, the part converts
                // itself, and its drawing parameters are recalculated only if it reports a change.
                if (appDpi != _parts.TargetDpi)
                {
                    bool isChange = fbc.ChangeResulution(appDpi);
                    if (isChange)
                    {
                        fbc.UpdateDrawParam();
                    }
                }
                // Runs after the resolution step; the spinner limits it sets are derived from
                // _parts.TargetDpi.
                InitialBarWithSpinCtrlSet();

                this.dpiLabel.Text = appDpi.ToString() + "dpi";

                // 手動鍵を作る時、ハンドル位置を中心にしておく為
                fbc.FirstArrange = false;

                // 固定値ではない場合
                if (fbc.DataType != DataTypes.Fix)
                {
                    // Frame-to-character sizing may stay on only for fixed-value data; for any
                    // other data type the part's flag is cleared. Both branches disable the check
                    // box, which the constructor has also hidden.
                    fbc.FrameSizeToCharaSize = false;
                    this.frameSizeToCharaSizeCheck.Enabled = false;
                }
                else
                {
                    this.frameSizeToCharaSizeCheck.Enabled = false;
                }
                // This assignment may raise frameSizeToCharaSizeCheck_CheckedChanged, which does
                // not check _initializing. That handler changes the part only when the flag
                // differs, and recentres the part when the box is checked.
                this.frameSizeToCharaSizeCheck.Checked = fbc.FrameSizeToCharaSize;
            }
            // Runs even when parts is null, since it reads only global printer and product
            // settings.
            InitGroupBoxBarAdjust();


            int ret = BarcodePropertyAdjuster.ISupportBarAdujstValue;
            // A support value of 1 switches the width group caption to the economy wording; every
            // other value uses the plain caption.
            if (ret == 1)
            {
                this.barWidthSettingGroupBox.Text = "バー幅（エコノミー）";
            }
            else
            {
                this.barWidthSettingGroupBox.Text = "バー幅";
            }
            _initializing = false;
        }

        private void GroupBoxBarAdjustInitiLocation()
        {
            Point pt = new Point();

            // Example: groupBox4 at Y 210 with height 155, and bottom and top margins of 3 each,
            // puts groupBoxBarAdjust at Y 371; its X is kept.
            pt.Y = this.groupBox4.Location.Y + this.groupBox4.Size.Height +
                        this.groupBox4.Margin.Bottom + this.groupBoxBarAdjust.Margin.Top;

            pt.X = this.groupBoxBarAdjust.Location.X;
            this.groupBoxBarAdjust.Location = pt;
        }
        private void InitGroupBoxBarAdjust()
        {
            // The adjustment summary is shown only for products other than CARD_SE whose support
            // value is -1 or -2; in every other case the group is hidden.
            if (Program.pType != PRODUCT_TYPE.CARD_SE)
            {
                if (BarcodePropertyAdjuster.ISupportBarAdujstValue == -1 ||
                    BarcodePropertyAdjuster.ISupportBarAdujstValue == -2)
                {
                    this.groupBoxBarAdjust.Visible = true;

                    // When high-quality paper is both enabled by the adjuster and chosen in the
                    // common settings, the media text gets the high-quality prefix and the
                    // adjustment shows 0, whatever BarcodeAdjust holds.
                    if (BarcodePropertyAdjuster.GetUseHighQualityPaperEnable() && Program.ComSetting.UseHighQualityPaper)
                    {
                        this.labelMediaType.Text = "： 高品位 " + CFTPrinterSDK.GetMediaTypeText(BarcodePropertyAdjuster.MediaType);
                        this.labelAdjustValue.Text = "： 0";
                    }
                    else
                    {
                        this.labelMediaType.Text = "： " + CFTPrinterSDK.GetMediaTypeText(BarcodePropertyAdjuster.MediaType);

                        // Otherwise the configured BarcodeAdjust value is shown only when bar
                        // adjustment is enabled, and 0 when it is not.
                        if (BarcodePropertyAdjuster.GetBarAdjustEnable())
                        {
                            this.labelAdjustValue.Text = "： " + Program.ComSetting.BarcodeAdjust.ToString();
                        }
                        else
                        {
                            this.labelAdjustValue.Text = "： 0";
                        }
                    }
                    this.labelPaperType.Text = "： " + CFTPrinterSDK.GetPaperTypeText(BarcodePropertyAdjuster.PaperType);
                }
                else
                {
                    this.groupBoxBarAdjust.Visible = false;
                }
            }
            else
            {
                this.groupBoxBarAdjust.Visible = false;
            }
        }

        /// <summary>
        /// 文字パターンを、コンボボックスに設定する
        /// </summary>
        /// <param name="fieldBarcodecft"></param>
        private void GetCharType(FieldBarcodeCft fieldBarcodecft)
        {
            // A StartCharType that does not parse as an NW7Char name or number leaves A, and the
            // exception is swallowed; EndCharType below is handled the same way.
            FieldBarcodeCft.NW7Char startChar = FieldBarcodeCft.NW7Char.A;
            try
            {
                startChar = (FieldBarcodeCft.NW7Char)Enum.Parse(typeof(FieldBarcodeCft.NW7Char), fieldBarcodecft.StartCharType.ToString());
            }
            catch
            {
            }
            FieldBarcodeCft.NW7Char endChar = FieldBarcodeCft.NW7Char.A;
            try
            {
                endChar = (FieldBarcodeCft.NW7Char)Enum.Parse(typeof(FieldBarcodeCft.NW7Char), fieldBarcodecft.EndCharType.ToString());
            }
            catch
            {
            }
            // The enum's integer value is used as the combo index, so the enum values must line up
            // with positions 0 to 3 of the four resource items. Setting SelectedIndex raises
            // charSelect_Changed, which writes the combos' text back into the part at once.
            startCharComboBox.SelectedIndex = (int)startChar;
            endCharComboBox.SelectedIndex = (int)endChar;
        }

        /// <summary>
        /// コンボボックスの値を、文字プロパティに設定する
        /// </summary>
        /// <param name="fieldBarcodecft"></param>
        private void SetCharType(FieldBarcodeCft fieldBarcodecft)
        {
            FieldBarcodeCft.NW7Char startChar = FieldBarcodeCft.NW7Char.A;
            FieldBarcodeCft.NW7Char endChar = FieldBarcodeCft.NW7Char.A;

            // Empty combo text leaves the part's character unchanged, while text that fails to
            // parse stores A instead of the old value.
            if (startCharComboBox.Text != string.Empty)
            {
                try
                {
                    startChar = (FieldBarcodeCft.NW7Char)Enum.Parse(typeof(FieldBarcodeCft.NW7Char), startCharComboBox.Text);
                }
                catch
                {
                }
                fieldBarcodecft.StartCharType = startChar;
            }
            if (endCharComboBox.Text != string.Empty)
            {
                try
                {
                    endChar = (FieldBarcodeCft.NW7Char)Enum.Parse(typeof(FieldBarcodeCft.NW7Char), endCharComboBox.Text);
                }
                catch
                {
                }
                fieldBarcodecft.EndCharType = endChar;
            }
        }

        /// <summary>
        /// パラメータが変更された時。
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (_initializing) { return; }
        }

        /// <summary>
        /// パラメータが変更された時。
        /// </summary>
        private void barSize_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing) { return; }

            FieldBarcodeCft fbc = _parts as FieldBarcodeCft;

            // Each spinner is matched by reference. The height goes to BarHeight as a double, and
            // each width is written twice, into its manual array slot (index 0 to 3) and into the
            // part's matching BarWidth property, so the manual copy and the live width stay equal.
            if (sender == this.barHeight)
            {
                this._parts.BarHeight = Convert.ToDouble(this.barHeight.Value);
            }
            else if (sender == this.barWidthBlack1)
            {
                // Convert.ToInt32 rounds a decimal to the nearest integer with ties to even; the
                // width spinners show no decimal places, so their values are already whole.
                fbc.ManualBarWidthBlack[0] = Convert.ToInt32(this.barWidthBlack1.Value);
                this._parts.BarWidthBlack1 = Convert.ToInt32(this.barWidthBlack1.Value);
            }
            else if (sender == this.barWidthBlack2)
            {
                fbc.ManualBarWidthBlack[1] = Convert.ToInt32(this.barWidthBlack2.Value);
                this._parts.BarWidthBlack2 = Convert.ToInt32(this.barWidthBlack2.Value);
            }
            else if (sender == this.barWidthBlack3)
            {
                fbc.ManualBarWidthBlack[2] = Convert.ToInt32(this.barWidthBlack3.Value);
                this._parts.BarWidthBlack3 = Convert.ToInt32(this.barWidthBlack3.Value);
            }
            else if (sender == this.barWidthBlack4)
            {
                fbc.ManualBarWidthBlack[3] = Convert.ToInt32(this.barWidthBlack4.Value);
                this._parts.BarWidthBlack4 = Convert.ToInt32(this.barWidthBlack4.Value);
            }
            else if (sender == this.barWidthWhite1)
            {
                fbc.ManualBarWidthWhite[0] = Convert.ToInt32(this.barWidthWhite1.Value);
                this._parts.BarWidthWhite1 = Convert.ToInt32(this.barWidthWhite1.Value);
            }
            else if (sender == this.barWidthWhite2)
            {
                fbc.ManualBarWidthWhite[1] = Convert.ToInt32(this.barWidthWhite2.Value);
                this._parts.BarWidthWhite2 = Convert.ToInt32(this.barWidthWhite2.Value);
            }
            else if (sender == this.barWidthWhite3)
            {
                fbc.ManualBarWidthWhite[2] = Convert.ToInt32(this.barWidthWhite3.Value);
                this._parts.BarWidthWhite3 = Convert.ToInt32(this.barWidthWhite3.Value);
            }
            else if (sender == this.barWidthWhite4)
            {
                fbc.ManualBarWidthWhite[3] = Convert.ToInt32(this.barWidthWhite4.Value);
                this._parts.BarWidthWhite4 = Convert.ToInt32(this.barWidthWhite4.Value);
            }
        }
        #endregion

        private void barSize_Enter(object sender, EventArgs e)
        {
            // Selecting the whole text on focus lets a typed number replace the value instead of
            // being inserted into it. These Enter handlers are attached in
            // InitialBarWithSpinCtrlSet, not by the designer.
            if (sender == this.barHeight)
            {
                this.barHeight.Select(0, this.barHeight.Text.Length);
            }
            else if (sender == this.barWidthBlack1)
            {
                this.barWidthBlack1.Select(0, this.barWidthBlack1.Text.Length);
            }
            else if (sender == this.barWidthBlack2)
            {
                this.barWidthBlack2.Select(0, this.barWidthBlack2.Text.Length);
            }
            else if (sender == this.barWidthBlack3)
            {
                this.barWidthBlack3.Select(0, this.barWidthBlack3.Text.Length);
            }
            else if (sender == this.barWidthBlack4)
            {
                this.barWidthBlack4.Select(0, this.barWidthBlack4.Text.Length);
            }
            else if (sender == this.barWidthWhite1)
            {
                this.barWidthWhite1.Select(0, this.barWidthWhite1.Text.Length);
            }
            else if (sender == this.barWidthWhite2)
            {
                this.barWidthWhite2.Select(0, this.barWidthWhite2.Text.Length);
            }
            else if (sender == this.barWidthWhite3)
            {
                this.barWidthWhite3.Select(0, this.barWidthWhite3.Text.Length);
            }
            else if (sender == this.barWidthWhite4)
            {
                this.barWidthWhite4.Select(0, this.barWidthWhite4.Text.Length);
            }
        }
        private void autoBlackBarWidthNumeric_Enter(object sender, EventArgs e)
        {
            this.autoBlackBarWidthNumeric.Select(0, this.autoBlackBarWidthNumeric.Text.Length);
        }
        private void mmBlackBarWidthNumeric_Enter(object sender, EventArgs e)
        {
            this.mmBlackBarWidthNumeric.Select(0, this.mmBlackBarWidthNumeric.Text.Length);
        }

        /// <summary>
        /// フォントが選択変更された時。
        /// </summary>
        private void fontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_initializing) { return; }

            // エラーを解除
            _parts.IsCodeError = false;

            TextFont font = _parts.Font;
            String selectedFont = this.fontName.SelectedItem.ToString();
            // The selected name is applied only if it occurs in _fontNames; the code expects
            // SelectedItem to be non-null here.
            foreach (string name in _fontNames)
            {
                if (selectedFont.Equals(name))
                {
                    font.Name = selectedFont;
                    return;
                }
            }
        }

        /// <summary>
        /// フォントサイズが変更された時。
        /// </summary>
        private void fontSize_Changed(object sender, EventArgs e)
        {
            if (_initializing) { return; }

            TextFont font = _parts.Font;
            String sizeString = this.fontSize.Text;
            // A selected list item takes precedence over the box's text, which is the fallback for
            // a typed value.
            if (this.fontSize.SelectedItem != null)
            {
                sizeString = this.fontSize.SelectedItem.ToString();
            }

            // ピクセル単位にする。
            if (font.Unit != UnitType.Pixel)
            {
                // Sizes are stored in pixels to match the pixel bounds computed in the
                // constructor, so a font in another unit is switched to pixels first.
                font.Unit = UnitType.Pixel;
            }

            // フォントサイズの数値を取得する。
            double size = 0;
            // Text that does not parse leaves the font size unchanged; fontSize_LostFocus later
            // restores the box from the font.
            if (double.TryParse(sizeString, out size))
            {
                // サイズが小さい場合は既定の最小値に補正する。
                if (size < _fontSizeMinimum)
                {
                    // The handler is detached while Text is rewritten so the rewrite does not
                    // re-enter this method. Example: if the minimum were 4 and the user typed 2,
                    // size would become 4 and the box would show 4.
                    size = _fontSizeMinimum;
                    this.fontSize.TextChanged -= fontSize_Changed;
                    this.fontSize.Text = _fontSizeMinimum.ToString();
                    this.fontSize.TextChanged += fontSize_Changed;
                }

                // サイズが大きい場合は既定の最大値に補正する。
                else if (size > _fontSizeMaximum)
                {
                    size = _fontSizeMaximum;
                    this.fontSize.TextChanged -= fontSize_Changed;
                    this.fontSize.Text = _fontSizeMaximum.ToString();
                    this.fontSize.TextChanged += fontSize_Changed;
                }
                // 先頭文字に０が含まれる場合は削除する。
                else if ((fontSize.Text.Length > 0) && (fontSize.Text[0] == '0'))
                {
                    // Strips leading zeros: "08" parses to 8 and the box is rewritten as "8". This
                    // test reads fontSize.Text, not sizeString.
                    this.fontSize.TextChanged -= fontSize_Changed;
                    this.fontSize.Text = size.ToString();
                    this.fontSize.TextChanged += fontSize_Changed;
                }

                // フォントのサイズを更新する。
                font.Size = size;
            }
            // Set even when parsing fails; Initialize reads it to keep the box's text on the next
            // reload.
            this.dataChangeFlag = true;
        }

        /// <summary>
        /// フォントサイズがフォーカスを失った時。
        /// </summary>
        private void fontSize_LostFocus(object sender, EventArgs e)
        {
            // Not guarded by _initializing. On leaving the box, the text is replaced by the font's
            // actual pixel size, which undoes unparsable or clamped input and reselects a matching
            // list item.
            TextFont font = _parts.Font;
            double size = font.GetFontSize(UnitType.Pixel);
            String sizeString = size.ToString();
            if (this.fontSize.Items.Contains(sizeString))
            {
                this.fontSize.SelectedItem = sizeString;
            }
            this.fontSize.Text = sizeString;
        }
        /// <summary>
        /// 数値表示チェック項目が変更された時。
        /// </summary>
        private void checkes_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing) { return; }
            // Each check box maps to one part flag; switching the text display also clears the
            // part's code error.
            if (sender == this.checkDigit)
            {
                _parts.IsCheckDigit = this.checkDigit.Checked;
            }
            else if (sender == this.margin)
            {
                _parts.IsMargin = this.margin.Checked;
            }
            else if (sender == this.displayText)
            {
                //エラーを解除
                _parts.IsCodeError = false;

                _parts.IsText = this.displayText.Checked;
            }
        }

        /// <summary>
        /// ベアラーバー項目が変更された時。
        /// </summary>
        private void bearerbar_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            { return; }

            _parts.Bearerbar = this.bearerbar.Checked;
        }


        #region バー幅の値設定
        /// <summary>
        /// Clamps an integer into the spinner's Minimum to Maximum range so the value written stays
        /// inside the control's limits; for example, 0 with minimum 1 gives 1, and 700 with maximum
        /// 600 gives 600.
        /// </summary>
        private decimal GetNumValue(NumericUpDown nud, int value)
        {
            decimal val;
            val = Convert.ToDecimal(value);
            if ((decimal)value < nud.Minimum)
            {
                val = Convert.ToDecimal(nud.Minimum);
            }
            else if ((decimal)value > nud.Maximum)
            {
                val = Convert.ToDecimal(nud.Maximum);
            }
            return val;
        }

        private void autoAdjustBarWidthRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Exactly one of the two width panels is visible. BsCFT is written on every change,
            // including the one Initialize causes, so it must already be set.
            this.autoBarWidthSettingPanel.Visible = this.autoAdjustBarWidthRadioButton.Checked;
            this.barWidthSettingPanel.Visible = !this.autoAdjustBarWidthRadioButton.Checked;
            BsCFT.AutoSetting = this.autoAdjustBarWidthRadioButton.Checked;
            autoSetting = this.autoAdjustBarWidthRadioButton.Checked;
            SetBarWidthVisible();

            // Outside loading, the spinners are refreshed and the part is redrawn.
            // setBarWidthSpinControl picks its branch from the part's own AutoSetting, not from
            // this radio.
            if (!_initializing)
            {
                setBarWidthSpinControl();

                FieldBarcodeCft fbc = _parts as FieldBarcodeCft;
                fbc.UpdateDrawParam();
            }
        }
        private void autoBlackBarWidthNumeric_ValueChanged(object sender, EventArgs e)
        {
            decimal decVal;
            // The dot count is converted to millimetres for display and raised to the mm box's
            // minimum if it falls below it; no upper clamp is applied here.
            decVal = (decimal)Resulution.ConvertDotToMM((double)this.autoBlackBarWidthNumeric.Value);
            if (decVal < mmBlackBarWidthNumeric.Minimum)
            {
                decVal = mmBlackBarWidthNumeric.Minimum;
            }
            // The mm handler is detached while its text is set so it does not convert the value
            // back to dots. The baseline is refreshed so the next mm edit is compared with what is
            // now shown.
            mmBlackBarWidthNumeric.ValueChanged -= new EventHandler(mmBlackBarWidthNumeric_ValueChanged);
            mmBlackBarWidthNumeric.Text = decVal.ToString();
            mmBlackBarWidthNumeric_oldValue = mmBlackBarWidthNumeric.Value;
            mmBlackBarWidthNumeric.ValueChanged += new EventHandler(mmBlackBarWidthNumeric_ValueChanged);

            FieldBarcodeCft fbc = _parts as FieldBarcodeCft;
            // The dot count is always stored in the part, but the redraw is skipped during
            // Initialize.
            fbc.AutoBarWidthBlack1 = (int)this.autoBlackBarWidthNumeric.Value;
            if (!_initializing)
            {
                fbc.UpdateDrawParam();
            }
        }
        private void mmBlackBarWidthNumeric_ValueChanged(object sender, EventArgs e)
        {
            // Works in dots: doubleVal starts at the current dot count and changes only when the
            // mm value has moved away from the recorded baseline.
            double doubleVal = (double)this.autoBlackBarWidthNumeric.Value;
            double doubleValOld = doubleVal;
            //バー幅設定の切り替えチェック
            if (mmBlackBarWidthNumeric_oldValue != mmBlackBarWidthNumeric.Value)
            {
                // A move of exactly one Increment (0.01 mm, set by the designer) counts as a spin
                // click and shifts the count by one dot, whatever a dot measures in millimetres.
                // Example: dots 3, baseline 0.25 and new value 0.26 give 4 dots.
                if (mmBlackBarWidthNumeric_oldValue < mmBlackBarWidthNumeric.Value)
                {
                    //増加させたとき
                    if (mmBlackBarWidthNumeric_oldValue + mmBlackBarWidthNumeric.Increment == mmBlackBarWidthNumeric.Value)
                    {//スピンコントロールを使用した場合
                        doubleVal = doubleVal + 1;
                    }
                    else
                    {//直入りの場合
                        // A typed value is converted directly to dots; the (int) cast truncates,
                        // and GetNumValue then clamps the result into the dot spinner's range.
                        doubleVal = Resulution.ConvertMMToDot((double)mmBlackBarWidthNumeric.Value);
                    }
                    doubleVal = (double)GetNumValue(this.autoBlackBarWidthNumeric, (int)doubleVal);
                }
                else
                {
                    //減少させたとき
                    if (mmBlackBarWidthNumeric_oldValue - mmBlackBarWidthNumeric.Increment == mmBlackBarWidthNumeric.Value)
                    {//スピンコントロールを使用した場合
                        doubleVal = doubleVal - 1;
                    }
                    else
                    {//直入りの場合
                        doubleVal = Resulution.ConvertMMToDot((double)mmBlackBarWidthNumeric.Value);
                    }
                    doubleVal = (double)GetNumValue(this.autoBlackBarWidthNumeric, (int)doubleVal);
                }
            }
            // Only a changed dot count updates the dot spinner and the part. The dot spinner's
            // handler is detached meanwhile so the reverse conversion does not run.
            if (doubleVal != doubleValOld)
            {
                autoBlackBarWidthNumeric.ValueChanged -= new EventHandler(autoBlackBarWidthNumeric_ValueChanged);
                autoBlackBarWidthNumeric.Text = doubleVal.ToString();
                autoBlackBarWidthNumeric.ValueChanged += new EventHandler(autoBlackBarWidthNumeric_ValueChanged);

                FieldBarcodeCft fbc = _parts as FieldBarcodeCft;
                fbc.AutoBarWidthBlack1 = (int)doubleVal;
                if (!_initializing)
                {
                    fbc.UpdateDrawParam();
                }
            }
            decimal decVal;
            // The mm box is always re-derived from the final dot count, so it snaps to a value
            // dots can represent; a typed mm value that maps to the same dots as before is
            // replaced by that count's mm value.
            decVal = (decimal)Resulution.ConvertDotToMM((double)this.autoBlackBarWidthNumeric.Value);
            if (decVal < mmBlackBarWidthNumeric.Minimum)
            {
                decVal = mmBlackBarWidthNumeric.Minimum;
            }
            mmBlackBarWidthNumeric.ValueChanged -= new EventHandler(mmBlackBarWidthNumeric_ValueChanged);
            mmBlackBarWidthNumeric.Text = decVal.ToString();
            mmBlackBarWidthNumeric.ValueChanged += new EventHandler(mmBlackBarWidthNumeric_ValueChanged);
            // The baseline is taken after the rewrite, once the handler is reattached, so it
            // equals what is displayed.
            mmBlackBarWidthNumeric_oldValue = mmBlackBarWidthNumeric.Value;
        }

        private void setBarWidthSpinControl()
        {
            FieldBarcodeCft fbc = _parts as FieldBarcodeCft;
            // In auto mode the dot spinner is written clamped and the mm box is derived from it,
            // raised to its minimum. In manual mode each of the eight spinners is loaded, clamped,
            // from the part's manual arrays. The writes go through Text while the value handlers
            // stay attached, so outside Initialize they can pass the values back into the part.
            if (fbc.AutoSetting) //バー幅指定自動 ON
            {
                this.autoBlackBarWidthNumeric.Text = GetNumValue(autoBlackBarWidthNumeric, fbc.AutoBarWidthBlack1).ToString();
                decimal decVal;
                decVal = (decimal)Resulution.ConvertDotToMM((double)this.autoBlackBarWidthNumeric.Value);
                if (decVal < mmBlackBarWidthNumeric.Minimum)
                {
                    decVal = mmBlackBarWidthNumeric.Minimum;
                }
                mmBlackBarWidthNumeric.Text = decVal.ToString();
            }
            else //手動
            {
                this.barWidthBlack1.Text = GetNumValue(barWidthBlack1, fbc.ManualBarWidthBlack[0]).ToString();
                this.barWidthBlack2.Text = GetNumValue(barWidthBlack2, fbc.ManualBarWidthBlack[1]).ToString();
                this.barWidthBlack3.Text = GetNumValue(barWidthBlack3, fbc.ManualBarWidthBlack[2]).ToString();
                this.barWidthBlack4.Text = GetNumValue(barWidthBlack4, fbc.ManualBarWidthBlack[3]).ToString();
                this.barWidthWhite1.Text = GetNumValue(barWidthWhite1, fbc.ManualBarWidthWhite[0]).ToString();
                this.barWidthWhite2.Text = GetNumValue(barWidthWhite2, fbc.ManualBarWidthWhite[1]).ToString();
                this.barWidthWhite3.Text = GetNumValue(barWidthWhite3, fbc.ManualBarWidthWhite[2]).ToString();
                this.barWidthWhite4.Text = GetNumValue(barWidthWhite4, fbc.ManualBarWidthWhite[3]).ToString();
            }
        }

        /// <summary>
        /// Barcode types for which only two black and two white widths are edited; the third and
        /// fourth spinners are hidden for them.
        /// </summary>
        private bool isBarValueType2()
        {
            switch (_parts.BarcodeType)
            {
                case BarcodeTypes.NW7:
                case BarcodeTypes.QR:
                case BarcodeTypes.AztecCode:
                    return true;
                default:
                    return false;
            }
        }
        private void SetBarWidthVisible()
        {
            // Black3, Black4, White3 and White4 are hidden or shown together with labels 8, 9 and
            // 16 to 19.
            if (isBarValueType2())
            {
                this.barWidthBlack3.Visible = false;
                this.barWidthBlack4.Visible = false;
                this.barWidthWhite3.Visible = false;
                this.barWidthWhite4.Visible = false;
                this.label8.Visible = false;
                this.label9.Visible = false;
                this.label16.Visible = false;
                this.label17.Visible = false;
                this.label18.Visible = false;
                this.label19.Visible = false;
            }
            else
            {
                this.barWidthBlack3.Visible = true;
                this.barWidthBlack4.Visible = true;
                this.barWidthWhite3.Visible = true;
                this.barWidthWhite4.Visible = true;
                this.label8.Visible = true;
                this.label9.Visible = true;
                this.label16.Visible = true;
                this.label17.Visible = true;
                this.label18.Visible = true;
                this.label19.Visible = true;
            }
        }

        private void refrectAutoSettingButton_Click(object sender, EventArgs e)
        {
            FieldBarcodeCft fbc = _parts as FieldBarcodeCft;

            // Copies the part's current effective widths into the manual arrays, then switches to
            // manual mode. Unchecking the auto radio runs its handler, which shows the manual
            // panel and, outside Initialize, reloads the spinners.
            fbc.ManualBarWidthBlack[0] = fbc.BarWidthBlack1;
            fbc.ManualBarWidthBlack[1] = fbc.BarWidthBlack2;
            fbc.ManualBarWidthBlack[2] = fbc.BarWidthBlack3;
            fbc.ManualBarWidthBlack[3] = fbc.BarWidthBlack4;
            fbc.ManualBarWidthWhite[0] = fbc.BarWidthWhite1;
            fbc.ManualBarWidthWhite[1] = fbc.BarWidthWhite2;
            fbc.ManualBarWidthWhite[2] = fbc.BarWidthWhite3;
            fbc.ManualBarWidthWhite[3] = fbc.BarWidthWhite4;
            selfAdjustBarWidthRadioButton.Checked = true;
        }

        /// <summary>
        /// バー幅スピンコントロールの設定
        /// </summary>
        private void InitialBarWithSpinCtrlSet()
        {
            // Value handlers are detached while limits change, because changing Minimum or Maximum
            // can coerce a spinner's value and raise ValueChanged, which would otherwise write the
            // coerced width into the part.
            autoBlackBarWidthNumeric.ValueChanged -= new EventHandler(autoBlackBarWidthNumeric_ValueChanged);
            mmBlackBarWidthNumeric.ValueChanged -= new EventHandler(mmBlackBarWidthNumeric_ValueChanged);
            barWidthBlack1.ValueChanged -= new EventHandler(barSize_ValueChanged);
            barWidthBlack2.ValueChanged -= new EventHandler(barSize_ValueChanged);
            barWidthBlack3.ValueChanged -= new EventHandler(barSize_ValueChanged);
            barWidthBlack4.ValueChanged -= new EventHandler(barSize_ValueChanged);
            barWidthWhite1.ValueChanged -= new EventHandler(barSize_ValueChanged);
            barWidthWhite2.ValueChanged -= new EventHandler(barSize_ValueChanged);
            barWidthWhite3.ValueChanged -= new EventHandler(barSize_ValueChanged);
            barWidthWhite4.ValueChanged -= new EventHandler(barSize_ValueChanged);

            // decMin is inchMagnification_decimal / TargetDpi rounded to 2 places and becomes the
            // mm box minimum. decMax is 12.7 divided by that same ratio, rounded to a whole
            // number, so the dot spinners top out at the count matching the mm box's 12.7 maximum.
            // Both use ToEven rounding, and TargetDpi must be non-zero, which Initialize ensures.
            decimal decMin = Math.Round(Resulution.inchMagnification_decimal / _parts.TargetDpi, 2, MidpointRounding.ToEven);
            decimal decMax = Math.Round((decimal)12.7 * _parts.TargetDpi / Resulution.inchMagnification_decimal, 0, MidpointRounding.ToEven);
            mmBlackBarWidthNumeric.Minimum = decMin;
            mmBlackBarWidthNumeric.Maximum = (decimal)12.7;
            //auto
            autoBlackBarWidthNumeric.Minimum = (decimal)1;
            autoBlackBarWidthNumeric.Maximum = decMax;
            //1
            barWidthBlack1.Minimum = (decimal)1;
            barWidthBlack1.Maximum = decMax;
            barWidthBlack2.Minimum = (decimal)1;
            barWidthBlack2.Maximum = decMax;
            barWidthBlack3.Minimum = (decimal)1;
            barWidthBlack3.Maximum = decMax;
            barWidthBlack4.Minimum = (decimal)1;
            barWidthBlack4.Maximum = decMax;
            //2
            barWidthWhite1.Minimum = (decimal)1;
            barWidthWhite1.Maximum = decMax;
            barWidthWhite2.Minimum = (decimal)1;
            barWidthWhite2.Maximum = decMax;
            barWidthWhite3.Minimum = (decimal)1;
            barWidthWhite3.Maximum = decMax;
            barWidthWhite4.Minimum = (decimal)1;
            barWidthWhite4.Maximum = decMax;

            // The same set of handlers is reattached only after every limit is in place.
            autoBlackBarWidthNumeric.ValueChanged += new EventHandler(autoBlackBarWidthNumeric_ValueChanged);
            mmBlackBarWidthNumeric.ValueChanged += new EventHandler(mmBlackBarWidthNumeric_ValueChanged);
            barWidthBlack1.ValueChanged += new EventHandler(barSize_ValueChanged);
            barWidthBlack2.ValueChanged += new EventHandler(barSize_ValueChanged);
            barWidthBlack3.ValueChanged += new EventHandler(barSize_ValueChanged);
            barWidthBlack4.ValueChanged += new EventHandler(barSize_ValueChanged);
            barWidthWhite1.ValueChanged += new EventHandler(barSize_ValueChanged);
            barWidthWhite2.ValueChanged += new EventHandler(barSize_ValueChanged);
            barWidthWhite3.ValueChanged += new EventHandler(barSize_ValueChanged);
            barWidthWhite4.ValueChanged += new EventHandler(barSize_ValueChanged);

            // The select-all-on-focus handlers for the width and height boxes are attached here.
            this.autoBlackBarWidthNumeric.Enter += new EventHandler(autoBlackBarWidthNumeric_Enter);
            this.mmBlackBarWidthNumeric.Enter += new EventHandler(mmBlackBarWidthNumeric_Enter);
            //バー幅の編集開始時イベント
            barHeight.Enter += new EventHandler(barSize_Enter);

            barWidthBlack1.Enter += new EventHandler(barSize_Enter);
            barWidthBlack2.Enter += new EventHandler(barSize_Enter);
            barWidthBlack3.Enter += new EventHandler(barSize_Enter);
            barWidthBlack4.Enter += new EventHandler(barSize_Enter);
            barWidthWhite1.Enter += new EventHandler(barSize_Enter);
            barWidthWhite2.Enter += new EventHandler(barSize_Enter);
            barWidthWhite3.Enter += new EventHandler(barSize_Enter);
            barWidthWhite4.Enter += new EventHandler(barSize_Enter);
            //バー幅スピンコントロールの初期値の設定

            SetBarWidthVisible();
            // Visibility is applied before the values are loaded into the spinners.
            setBarWidthSpinControl();
        }

        #endregion

        #region バーコードコントロール更新メソッド
        /// <summary>
        /// 文字列切り出し指定が変更された時。
        /// </summary>
        private void charSelect_Changed(object sender, EventArgs e)
        {
            // Not guarded by _initializing, so it also runs when GetCharType sets the combos
            // during Initialize; a change in either combo rewrites both characters.
            FieldBarcodeCft fbc = _parts as FieldBarcodeCft;
            SetCharType(fbc);
        }
        #endregion

        private void frameSizeToCharaSizeCheck_CheckedChanged(object sender, EventArgs e)
        {
            FieldBarcodeCft fbc = _parts as FieldBarcodeCft;

            // The part is changed only when the value differs, wrapped in BeginUpdate and
            // EndUpdate(true). Recentring through the shared command runs whenever the box ends up
            // checked, even without a change.
            if (fbc.FrameSizeToCharaSize != frameSizeToCharaSizeCheck.Checked)
            {
                _parts.BeginUpdate();
                fbc.FrameSizeToCharaSize = frameSizeToCharaSizeCheck.Checked;
                _parts.EndUpdate(true);
            }
            if (frameSizeToCharaSizeCheck.Checked)
            {
                AppShareCommand.SetCenterPosition(fbc);
            }
        }

        private void SetImeMode()
        {
            // Alpha IME mode has the numeric and font-size inputs take half-width alphanumeric
            // input, so digits typed with a Japanese input method are not converted into
            // full-width characters.
            this.barHeight.ImeMode = ImeMode.Alpha;
            this.autoBlackBarWidthNumeric.ImeMode = ImeMode.Alpha;
            this.mmBlackBarWidthNumeric.ImeMode = ImeMode.Alpha;
            this.barWidthBlack1.ImeMode = ImeMode.Alpha;
            this.barWidthBlack2.ImeMode = ImeMode.Alpha;
            this.barWidthBlack3.ImeMode = ImeMode.Alpha;
            this.barWidthBlack4.ImeMode = ImeMode.Alpha;
            this.barWidthWhite1.ImeMode = ImeMode.Alpha;
            this.barWidthWhite2.ImeMode = ImeMode.Alpha;
            this.barWidthWhite3.ImeMode = ImeMode.Alpha;
            this.barWidthWhite4.ImeMode = ImeMode.Alpha;
            this.fontSize.ImeMode = ImeMode.Alpha;
        }
    }
}
