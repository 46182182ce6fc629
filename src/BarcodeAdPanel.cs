/*
 * Provides WinForms editors for barcode settings. BarcodeAdPanel builds three child editors once
 * and, on each Initialize call, shows only the one that matches the field's CodeType, then passes
 * the field on to it. Barcode1DPanel edits a BarcodeBase. Its Initialize copies the part's values
 * into the controls while a flag mutes the change handlers. After that, each handler writes the
 * one control that changed back into the part object held from Initialize.
 */
namespace EvvoDex.Template
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using EvvoDex.Core.Common;

    using EvvoDex.Core.Parts.Barcode;
    using Color = System.Drawing.Color;

    /// <summary>
    /// Hosts one of three child editors at a time and chooses it from the barcode code type of the
    /// field.
    /// </summary>
    public class BarcodeAdPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set only for the length of Initialize.
        /// </summary>
        private bool _initializing = false;

        private Parts.FieldBarcodeAd _parts;
        private BarcodeAdPanel1 _barcodeAdPanel1;
        private BarcodeAdPanel2 _barcodeAdPanel2;
        private BarcodeAdPanel3 _barcodeAdPanel3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Initialize

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "BarcodeAdPanel";
            this.Size = new System.Drawing.Size(245, 450);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// All three children are created here and kept for the control's lifetime. Initialize only
        /// swaps which one sits in Controls and never creates a new child.
        /// </summary>
        public BarcodeAdPanel()
        {
            InitializeComponent();

            _barcodeAdPanel1 = new BarcodeAdPanel1();
            _barcodeAdPanel1.Dock = DockStyle.Fill;
            _barcodeAdPanel1.BackColor = Color.Transparent;

            _barcodeAdPanel2 = new BarcodeAdPanel2();
            _barcodeAdPanel2.Dock = DockStyle.Fill;
            _barcodeAdPanel2.BackColor = Color.Transparent;

            _barcodeAdPanel3 = new BarcodeAdPanel3();
            _barcodeAdPanel3.Dock = DockStyle.Fill;
            _barcodeAdPanel3.BackColor = Color.Transparent;
        }

        /// <summary>
        /// For example, QR or PDF417 selects panel 2, MaxiCode, DataMatrix, RSS or Composite
        /// selects panel 3, and every other code type falls to panel 1. The chosen child is then
        /// initialized with the same field object.
        /// </summary>
        public void Initialize(Parts.FieldBarcodeAd parts)
        {
            _initializing = true;
            _parts = parts;

            Control.ControlCollection controls = this.Controls;
            switch (_parts.CodeType)
            {
                case QRMAKERADLib.enumCodeType.QR:
                case QRMAKERADLib.enumCodeType.PDF417:
                    // The flag was set to true just above, so the left operand short-circuits and
                    // controls[0] is not read. This matters on the first call, when Controls is
                    // still empty.
                    if (_initializing || _barcodeAdPanel2 != controls[0])
                    {
                        controls.Clear();

                        controls.Add(_barcodeAdPanel2);
                    }

                    _barcodeAdPanel2.Initialize(_parts);
                    break;

                case QRMAKERADLib.enumCodeType.MaxiCode:
                case QRMAKERADLib.enumCodeType.DataMatrix:
                case QRMAKERADLib.enumCodeType.RSS:
                case QRMAKERADLib.enumCodeType.Composite:
                    if (_initializing || _barcodeAdPanel3 != controls[0])
                    {
                        controls.Clear();

                        controls.Add(_barcodeAdPanel3);
                    }

                    _barcodeAdPanel3.Initialize(_parts);
                    break;

                default:
                    if (_initializing || _barcodeAdPanel1 != controls[0])
                    {
                        controls.Clear();

                        controls.Add(_barcodeAdPanel1);
                    }

                    _barcodeAdPanel1.Initialize(_parts);
                    break;
            }

            _initializing = false;
        }
    }

    /// <summary>
    /// Editor for the common settings of a one-dimensional barcode part: code text, bar sizes,
    /// check digit, margin, text font, ratio and bearer bar.
    /// </summary>
    public class Barcode1DPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        #region Control
        
        private System.Windows.Forms.ComboBox fontSize;
        private System.Windows.Forms.ComboBox fontName;
        private CheckBox displayText;
        private CheckBox margin;
        private CheckBox checkDigit;
        private NumericUpDown barNarrowWidth;
        private NumericUpDown barHeight;
        private TextBox code;
        private CheckBox bearerbar;
        private NumericUpDown ratio;
        private Label fontSizeUnit;
        private NumericUpDown AdjustMentDot;

        #endregion

        #region Member

        private bool _initializing = false;
        private BarcodeBase _parts;

        /// <summary>
        /// Font list captured in the constructor. It fills the fontName combo and is used to check
        /// any name chosen there before it is applied.
        /// </summary>
        string[] _fontNames;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Initialize

        /// <summary>
        /// The designer decimals use the scale in bits 16 to 23 of the last int, so 65536 means one
        /// decimal place and 131072 means two. This gives ratio 2.5 to 3.0 in steps of 0.1, narrow
        /// width 0.10 to 1.00 in steps of 0.01, height from 1 in steps of 0.1, and an adjustment
        /// minimum of -100.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox groupBox3;
            System.Windows.Forms.GroupBox groupBox4;
            System.Windows.Forms.GroupBox groupBox5;
            System.Windows.Forms.GroupBox groupBox6;
            System.Windows.Forms.GroupBox groupBox7;
            System.Windows.Forms.GroupBox groupBox2;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Barcode1DPanel));
            this.bearerbar = new System.Windows.Forms.CheckBox();
            this.ratio = new System.Windows.Forms.NumericUpDown();
            this.fontSize = new System.Windows.Forms.ComboBox();
            this.fontName = new System.Windows.Forms.ComboBox();
            this.fontSizeUnit = new System.Windows.Forms.Label();
            this.displayText = new System.Windows.Forms.CheckBox();
            this.margin = new System.Windows.Forms.CheckBox();
            this.checkDigit = new System.Windows.Forms.CheckBox();
            this.AdjustMentDot = new System.Windows.Forms.NumericUpDown();
            this.barNarrowWidth = new System.Windows.Forms.NumericUpDown();
            this.barHeight = new System.Windows.Forms.NumericUpDown();
            this.code = new System.Windows.Forms.TextBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            groupBox4 = new System.Windows.Forms.GroupBox();
            groupBox5 = new System.Windows.Forms.GroupBox();
            groupBox6 = new System.Windows.Forms.GroupBox();
            groupBox7 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            groupBox4.SuspendLayout();
            groupBox7.SuspendLayout();
            groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratio)).BeginInit();
            groupBox5.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AdjustMentDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barNarrowWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).BeginInit();
            groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            groupBox4.AccessibleDescription = null;
            groupBox4.AccessibleName = null;
            resources.ApplyResources(groupBox4, "groupBox4");
            groupBox4.BackgroundImage = null;
            groupBox4.Controls.Add(groupBox7);
            groupBox4.Controls.Add(groupBox6);
            groupBox4.Controls.Add(groupBox5);
            groupBox4.Controls.Add(this.displayText);
            groupBox4.Controls.Add(this.margin);
            groupBox4.Controls.Add(this.checkDigit);
            groupBox4.Font = null;
            groupBox4.Name = "groupBox4";
            groupBox4.TabStop = false;
            // 
            // groupBox7
            // 
            groupBox7.AccessibleDescription = null;
            groupBox7.AccessibleName = null;
            resources.ApplyResources(groupBox7, "groupBox7");
            groupBox7.BackgroundImage = null;
            groupBox7.Controls.Add(this.bearerbar);
            groupBox7.Font = null;
            groupBox7.Name = "groupBox7";
            groupBox7.TabStop = false;
            // 
            // bearerbar
            // 
            this.bearerbar.AccessibleDescription = null;
            this.bearerbar.AccessibleName = null;
            resources.ApplyResources(this.bearerbar, "bearerbar");
            this.bearerbar.BackgroundImage = null;
            this.bearerbar.Font = null;
            this.bearerbar.Name = "bearerbar";
            this.bearerbar.UseVisualStyleBackColor = true;
            this.bearerbar.CheckedChanged += new System.EventHandler(this.bearerbar_CheckedChanged);
            // 
            // groupBox6
            // 
            groupBox6.AccessibleDescription = null;
            groupBox6.AccessibleName = null;
            resources.ApplyResources(groupBox6, "groupBox6");
            groupBox6.BackgroundImage = null;
            groupBox6.Controls.Add(this.ratio);
            groupBox6.Controls.Add(label6);
            groupBox6.Font = null;
            groupBox6.Name = "groupBox6";
            groupBox6.TabStop = false;
            // 
            // ratio
            // 
            this.ratio.AccessibleDescription = null;
            this.ratio.AccessibleName = null;
            resources.ApplyResources(this.ratio, "ratio");
            this.ratio.DecimalPlaces = 1;
            this.ratio.Font = null;
            this.ratio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ratio.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            65536});
            this.ratio.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            this.ratio.Name = "ratio";
            this.ratio.Value = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            this.ratio.ValueChanged += new System.EventHandler(this.ratio_ValueChanged);
            // 
            // label6
            // 
            label6.AccessibleDescription = null;
            label6.AccessibleName = null;
            resources.ApplyResources(label6, "label6");
            label6.Font = null;
            label6.Name = "label6";
            // 
            // groupBox5
            // 
            groupBox5.AccessibleDescription = null;
            groupBox5.AccessibleName = null;
            resources.ApplyResources(groupBox5, "groupBox5");
            groupBox5.BackgroundImage = null;
            groupBox5.Controls.Add(this.fontSize);
            groupBox5.Controls.Add(this.fontName);
            groupBox5.Controls.Add(this.fontSizeUnit);
            groupBox5.Controls.Add(label4);
            groupBox5.Controls.Add(label3);
            groupBox5.Font = null;
            groupBox5.Name = "groupBox5";
            groupBox5.TabStop = false;
            // 
            // fontSize
            // 
            this.fontSize.AccessibleDescription = null;
            this.fontSize.AccessibleName = null;
            resources.ApplyResources(this.fontSize, "fontSize");
            this.fontSize.BackgroundImage = null;
            this.fontSize.DropDownWidth = 60;
            this.fontSize.Font = null;
            this.fontSize.FormattingEnabled = true;
            this.fontSize.Items.AddRange(new object[] {
            resources.GetString("fontSize.Items"),
            resources.GetString("fontSize.Items1"),
            resources.GetString("fontSize.Items2"),
            resources.GetString("fontSize.Items3"),
            resources.GetString("fontSize.Items4"),
            resources.GetString("fontSize.Items5"),
            resources.GetString("fontSize.Items6"),
            resources.GetString("fontSize.Items7"),
            resources.GetString("fontSize.Items8"),
            resources.GetString("fontSize.Items9"),
            resources.GetString("fontSize.Items10"),
            resources.GetString("fontSize.Items11"),
            resources.GetString("fontSize.Items12"),
            resources.GetString("fontSize.Items13"),
            resources.GetString("fontSize.Items14"),
            resources.GetString("fontSize.Items15")});
            this.fontSize.Name = "fontSize";
            this.fontSize.SelectedIndexChanged += new System.EventHandler(this.fontSize_Changed);
            this.fontSize.TextChanged += new System.EventHandler(this.fontSize_Changed);
            // 
            // fontName
            // 
            this.fontName.AccessibleDescription = null;
            this.fontName.AccessibleName = null;
            resources.ApplyResources(this.fontName, "fontName");
            this.fontName.BackgroundImage = null;
            this.fontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontName.DropDownWidth = 150;
            this.fontName.Font = null;
            this.fontName.FormattingEnabled = true;
            this.fontName.Name = "fontName";
            this.fontName.Sorted = true;
            this.fontName.SelectedIndexChanged += new System.EventHandler(this.fontName_SelectedIndexChanged);
            // 
            // fontSizeUnit
            // 
            this.fontSizeUnit.AccessibleDescription = null;
            this.fontSizeUnit.AccessibleName = null;
            resources.ApplyResources(this.fontSizeUnit, "fontSizeUnit");
            this.fontSizeUnit.Font = null;
            this.fontSizeUnit.Name = "fontSizeUnit";
            // 
            // label4
            // 
            label4.AccessibleDescription = null;
            label4.AccessibleName = null;
            resources.ApplyResources(label4, "label4");
            label4.Font = null;
            label4.Name = "label4";
            // 
            // label3
            // 
            label3.AccessibleDescription = null;
            label3.AccessibleName = null;
            resources.ApplyResources(label3, "label3");
            label3.Font = null;
            label3.Name = "label3";
            // 
            // displayText
            // 
            this.displayText.AccessibleDescription = null;
            this.displayText.AccessibleName = null;
            resources.ApplyResources(this.displayText, "displayText");
            this.displayText.BackgroundImage = null;
            this.displayText.Checked = true;
            this.displayText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.displayText.Font = null;
            this.displayText.Name = "displayText";
            this.displayText.UseVisualStyleBackColor = true;
            this.displayText.CheckedChanged += new System.EventHandler(this.checkes_CheckedChanged);
            // 
            // margin
            // 
            this.margin.AccessibleDescription = null;
            this.margin.AccessibleName = null;
            resources.ApplyResources(this.margin, "margin");
            this.margin.BackgroundImage = null;
            this.margin.Checked = true;
            this.margin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.margin.Font = null;
            this.margin.Name = "margin";
            this.margin.UseVisualStyleBackColor = true;
            this.margin.CheckedChanged += new System.EventHandler(this.checkes_CheckedChanged);
            // 
            // checkDigit
            // 
            this.checkDigit.AccessibleDescription = null;
            this.checkDigit.AccessibleName = null;
            resources.ApplyResources(this.checkDigit, "checkDigit");
            this.checkDigit.BackgroundImage = null;
            this.checkDigit.Checked = true;
            this.checkDigit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDigit.Font = null;
            this.checkDigit.Name = "checkDigit";
            this.checkDigit.UseVisualStyleBackColor = true;
            this.checkDigit.CheckedChanged += new System.EventHandler(this.checkes_CheckedChanged);
            // 
            // groupBox2
            // 
            groupBox2.AccessibleDescription = null;
            groupBox2.AccessibleName = null;
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.BackgroundImage = null;
            groupBox2.Controls.Add(this.AdjustMentDot);
            groupBox2.Controls.Add(label5);
            groupBox2.Controls.Add(this.barNarrowWidth);
            groupBox2.Controls.Add(this.barHeight);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(label1);
            groupBox2.Font = null;
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // AdjustMentDot
            // 
            this.AdjustMentDot.AccessibleDescription = null;
            this.AdjustMentDot.AccessibleName = null;
            resources.ApplyResources(this.AdjustMentDot, "AdjustMentDot");
            this.AdjustMentDot.Font = null;
            this.AdjustMentDot.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.AdjustMentDot.Name = "AdjustMentDot";
            this.AdjustMentDot.ValueChanged += new System.EventHandler(this.AdjustMentDot_ValueChanged);
            // 
            // label5
            // 
            label5.AccessibleDescription = null;
            label5.AccessibleName = null;
            resources.ApplyResources(label5, "label5");
            label5.Font = null;
            label5.Name = "label5";
            // 
            // barNarrowWidth
            // 
            this.barNarrowWidth.AccessibleDescription = null;
            this.barNarrowWidth.AccessibleName = null;
            resources.ApplyResources(this.barNarrowWidth, "barNarrowWidth");
            this.barNarrowWidth.DecimalPlaces = 2;
            this.barNarrowWidth.Font = null;
            this.barNarrowWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.barNarrowWidth.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            this.barNarrowWidth.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            131072});
            this.barNarrowWidth.Name = "barNarrowWidth";
            this.barNarrowWidth.Value = new decimal(new int[] {
            10,
            0,
            0,
            131072});
            this.barNarrowWidth.ValueChanged += new System.EventHandler(this.barSize_ValueChanged);
            // 
            // barHeight
            // 
            this.barHeight.AccessibleDescription = null;
            this.barHeight.AccessibleName = null;
            resources.ApplyResources(this.barHeight, "barHeight");
            this.barHeight.DecimalPlaces = 2;
            this.barHeight.Font = null;
            this.barHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.barHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barHeight.Name = "barHeight";
            this.barHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barHeight.ValueChanged += new System.EventHandler(this.barSize_ValueChanged);
            // 
            // label2
            // 
            label2.AccessibleDescription = null;
            label2.AccessibleName = null;
            resources.ApplyResources(label2, "label2");
            label2.Font = null;
            label2.Name = "label2";
            // 
            // label1
            // 
            label1.AccessibleDescription = null;
            label1.AccessibleName = null;
            resources.ApplyResources(label1, "label1");
            label1.Font = null;
            label1.Name = "label1";
            // 
            // groupBox3
            // 
            groupBox3.AccessibleDescription = null;
            groupBox3.AccessibleName = null;
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.BackgroundImage = null;
            groupBox3.Controls.Add(this.code);
            groupBox3.Font = null;
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // code
            // 
            this.code.AccessibleDescription = null;
            this.code.AccessibleName = null;
            resources.ApplyResources(this.code, "code");
            this.code.BackgroundImage = null;
            this.code.Font = null;
            this.code.Name = "code";
            this.code.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // Barcode1DPanel
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(groupBox4);
            this.Controls.Add(groupBox2);
            this.Controls.Add(groupBox3);
            this.Font = null;
            this.Name = "Barcode1DPanel";
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratio)).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AdjustMentDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barNarrowWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// When isFrame is true the code text box is disabled, so the code cannot be edited here.
        /// Every other setting stays editable.
        /// </summary>
        public Barcode1DPanel(bool isFrame)
        {
            InitializeComponent();

            _fontNames = Drawing.Instance.GetFontNames();

            this.fontName.Items.Clear();
            this.fontName.Items.AddRange(_fontNames);

            if (isFrame)
            {
                this.code.Enabled = false;
            }

            SetImeMode();
        }

        /// <summary>
        /// With a null part, no control is touched and only the flag is cycled.
        /// </summary>
        public void Initialize(BarcodeBase parts)
        {
            _initializing = true;
            _parts = parts;

            if (_parts != null)
            {
                code.Text = _parts.Code;

                // Assigning a NumericUpDown value outside its Minimum and Maximum throws
                // ArgumentOutOfRangeException. The part's values must therefore lie within the
                // designer ranges.
                barHeight.Value = Convert.ToDecimal(_parts.BarHeight);
                barNarrowWidth.Value = Convert.ToDecimal(_parts.BarNarrowWidth);
                AdjustMentDot.Value = Convert.ToDecimal(_parts.AdjustmentDot);

                checkDigit.Checked = _parts.IsCheckDigit;
                margin.Checked = _parts.IsMargin;

                displayText.Checked = _parts.IsText;

                #region FontSize

                EvvoDex.Core.Common.TextFont font = _parts.Font;
                double size = font.GetFontSize(UnitType.Pixel);

                // The pixel size is turned into text so it can be matched against the combo's
                // string items. A match is selected; any other value, such as 10.5 when it is not
                // listed, is shown as free text.
                string sizeString = size.ToString();
                fontName.SelectedItem = font.Name;
                if (fontSize.Items.Contains(sizeString))
                {
                    fontSize.SelectedItem = sizeString;
                }
                else
                {
                    fontSize.Text = sizeString;
                }
                #endregion

                // Ratio and bearer bar are loaded only when the part enables them. A disabled
                // control keeps whatever value it last had.
                ratio.Enabled = _parts.RatioEnabled;
                if (ratio.Enabled)
                {
                    ratio.Value = Convert.ToDecimal(_parts.Ratio);
                }

                bearerbar.Enabled = _parts.BearerbarEnabled;
                if (bearerbar.Enabled)
                {
                    bearerbar.Checked = _parts.Bearerbar;
                }

                // The target DPI is written into the part on every Initialize with a non-null
                // part.
                _parts.TargetDpi = 1200;

            }

            _initializing = false;
        }

        #region EventHandler

        /// <summary>
        /// All handlers return while loading is in progress. Otherwise they assume Initialize has
        /// already stored a non-null part.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            if (_parts.Code128CodeEnabled)
            {
                // Parts with Code128 input enabled receive the text converted by
                // TextToCode128Chara into Code128Code. Other parts get the raw text in Code.
                _parts.Code128Code = Common.BarcodeFunctions.TextToCode128Chara(code.Text);
            }
            else
            {
                _parts.Code = code.Text;
            }
        }

        private void barSize_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // This one handler serves both size boxes. Reference comparison on the sender decides
            // which property receives the value.
            if ((object)sender == (object)barHeight)
            {
                _parts.BarHeight = Convert.ToDouble(barHeight.Value);
            }
            else if ((object)sender == (object)barNarrowWidth)
            {
                _parts.BarNarrowWidth = Convert.ToDouble(barNarrowWidth.Value);
            }
        }

        private void AdjustMentDot_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }
            // The control has no decimal places, so the conversion yields the whole number shown,
            // for example -100.
            _parts.AdjustmentDot = Convert.ToInt32(AdjustMentDot.Value);
        }

        private void fontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            EvvoDex.Core.Common.TextFont font = _parts.Font;
            string fName = fontName.SelectedItem.ToString();
            // The name is applied only if it appears in the cached font list. A name that is not
            // found leaves the font unchanged.
            foreach (string s in _fontNames)
            {
                if (fName.Equals(s))
                {
                    font.Name = fName;

                    break;
                }
            }
        }

        private void fontSize_Changed(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            EvvoDex.Core.Common.TextFont font = _parts.Font;
            string size = fontSize.Text;
            // A selected list item takes priority over the typed text. TextChanged and
            // SelectedIndexChanged both arrive here.
            if (fontSize.SelectedItem != null)
            {
                size = fontSize.SelectedItem.ToString();
            }

            // 一度UnitTypeを変更しておかないと単位変更されない
            if (font.Unit != UnitType.Pixel)
            {
                font.Unit = UnitType.Pixel;
            }

            double sizeValue;
            // Text that does not parse, such as "abc", leaves the size unchanged even though the
            // unit has already been switched to pixels. Text such as "12" sets 12.0.
            if (double.TryParse(size, out sizeValue))
            {
                font.Size = sizeValue;
            }
        }

        private void checkes_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            // This shared handler routes each of the three check boxes to its own flag on the
            // part.
            if ((object)sender == (object)checkDigit)
            {
                _parts.IsCheckDigit = checkDigit.Checked;
            }
            else if ((object)sender == (object)margin)
            {
                _parts.IsMargin = margin.Checked;
            }
            else if ((object)sender == (object)displayText)
            {
                _parts.IsText = displayText.Checked;
            }
        }

        private void ratio_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            _parts.Ratio = Convert.ToDouble(ratio.Value);
        }

        private void bearerbar_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }

            _parts.Bearerbar = bearerbar.Checked;
        }

        #endregion

        /// <summary>
        /// Keeps the IME in alphanumeric mode for the numeric inputs, including the font size
        /// combo.
        /// </summary>
        private void SetImeMode()
        {
            barNarrowWidth.ImeMode = ImeMode.Alpha;
            barHeight.ImeMode = ImeMode.Alpha;
            AdjustMentDot.ImeMode = ImeMode.Alpha;
            fontSize.ImeMode = ImeMode.Alpha;
            ratio.ImeMode = ImeMode.Alpha;
        }
    }
}
