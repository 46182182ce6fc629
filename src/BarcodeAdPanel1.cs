/*
 * Edits the one-dimensional barcode settings of a BarcodeAd part. The constructor fills the three
 * enum drop-downs with the enum values themselves. Initialize stores the part and copies each
 * setting into its control while _initializing suppresses the handlers. It then enables only the
 * controls that apply to the part's code type. After that, each shared handler writes a single
 * edited value straight back into the part.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Library.Barcode;
using EvvoDex.Library.Controls;
using EvvoDex.Library.Image;
using EvvoDex.Core.Parts.Barcode;
using QRMAKERADLib;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Library.Barcode.Fx20;
using EvvoDex.Library.CFTBarcode.Fx20;
using EvvoDex.Library.ExpressionParser;

namespace EvvoDex.Template
{
    /// <summary>
    /// BarcodeAdPropertyPanel の概要の説明です。
    /// </summary>
    public class BarcodeAdPanel1 : UserControl
    {
        /// <summary>
        /// Raised by Initialize while it fills the controls; every change handler returns at once
        /// while it is true, so loading values never writes them back into the part.
        /// </summary>
        private bool _initializing = false;
        /// <summary>
        /// Part being edited; it stays null until Initialize runs, and every handler dereferences
        /// it.
        /// </summary>
        private BarcodeAd _parts = null;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkDigit;
        private System.Windows.Forms.NumericUpDown barHeight;
        private System.Windows.Forms.NumericUpDown nwRatio;
        private System.Windows.Forms.ComboBox chrDisplay;
        private System.Windows.Forms.NumericUpDown barChrGap;
        private System.Windows.Forms.CheckBox optITF;
        private System.Windows.Forms.CheckBox optEANUPC;
        private System.Windows.Forms.CheckBox optSTF;
        private System.Windows.Forms.ComboBox optPLESSEY;
        private System.Windows.Forms.ComboBox optCODE128;
        private EvvoDex.Library.Controls.FontNameComboBox fontNames;
        private System.Windows.Forms.GroupBox groupBox1;

        public BarcodeAdPanel1()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();
            fontNames.SetDefaultItems();

            // -- Display --
            Array a = Enum.GetValues( typeof( enumChrDisplay ) );
            int cnt = a.Length;
            object[] items = new object[cnt]; 
            Array.Copy( a, items, cnt ); 
            this.chrDisplay.BeginUpdate();
            this.chrDisplay.Items.Clear();
            this.chrDisplay.Items.AddRange( items );
            this.chrDisplay.EndUpdate();

            a = Enum.GetValues( typeof( enumOptCODE128 ) );
            cnt = a.Length;
            items = new object[cnt];
            Array.Copy( a, items, cnt );
            this.optCODE128.BeginUpdate();
            this.optCODE128.Items.Clear();
            this.optCODE128.Items.AddRange( items );
            this.optCODE128.EndUpdate();

            a = Enum.GetValues( typeof( enumOptPLESSEY ) );
            cnt = a.Length;
            items = new object[cnt];
            Array.Copy( a, items, cnt );
            this.optPLESSEY.BeginUpdate();
            this.optPLESSEY.Items.Clear();
            this.optPLESSEY.Items.AddRange( items );
            this.optPLESSEY.EndUpdate();
        }

        public void Initialize( BarcodeAd parts )
        {
            this._initializing = true;
            this._parts = parts;

            // The part stores BarHeight in its CellUnit while the control shows millimetres.
            // NumericUpDown.Value throws if the converted figure falls outside 1 to the default
            // maximum of 100.
            double val = Convert.ToDouble(UnitTypeConverter.ToValue(UnitType.Mm, _parts.CellUnit, _parts.BarHeight));
            this.barHeight.Value = Convert.ToDecimal(val);
            this.chrDisplay.SelectedItem = _parts.ChrDisplay;

            this.fontNames.FontName = _parts.Font.Name;

            // nwRatio accepts 2.0 to 3.0 in steps of 0.1 (its designer decimals use scale 1, so 20
            // means 2.0), and barChrGap accepts 1 to 10; a stored value outside these ranges makes
            // the assignment throw.
            this.nwRatio.Value = Convert.ToDecimal(_parts.NwRatio);
            this.barChrGap.Value = _parts.BarChrGap;
            this.optCODE128.SelectedItem = _parts.OptCODE128;
            this.optPLESSEY.SelectedItem = _parts.OptPLESSEY;
            // Each check box maps a two-member choice: only the listed member shows as checked,
            // and any other value shows unchecked.
            this.optEANUPC.Checked = _parts.OptEANUPC == enumOptEANUPC.ccOptAddon ? true : false;
            this.chkDigit.Checked = _parts.ChkDigit == enumOnOff.ccOn ? true : false;
            this.optITF.Checked = _parts.OptITF == enumOptITF.ccOptBearerBar ? true : false;
            this.optSTF.Checked = _parts.OptSTF == enumOptSTF.ccOptSTART ? true : false;

            // Runs only after _parts is set, because it reads the part's CodeType.
            this.maskControls();

            this._initializing = false;
        }

        /// <summary>
        /// Shared ValueChanged handler for the three numeric boxes; it picks the target property by
        /// comparing the sender reference.
        /// </summary>
        private void numericUpDowns_ValueChanged( object sender, EventArgs e )
        {
            if ( this._initializing ) return;

            if ( (NumericUpDown)sender == barHeight )
            {
                double height = Convert.ToDouble( barHeight.Value );
                // Inverse of the conversion in Initialize, from millimetres back into the part's
                // CellUnit.
                _parts.BarHeight = UnitTypeConverter.ToValue(_parts.CellUnit, UnitType.Mm, height);
            }
            else if ( (NumericUpDown)sender == nwRatio )
            {
                _parts.NwRatio = Convert.ToSingle( nwRatio.Value );
            }
            else if ( (NumericUpDown)sender == barChrGap )
            {
                _parts.BarChrGap = Convert.ToInt16( barChrGap.Value );
            }

            return ;
        }

        /// <summary>
        /// Shared SelectedIndexChanged handler for the four drop-downs, dispatched by sender
        /// reference like the numeric handler.
        /// </summary>
        private void comboBoxes_SelectedIndexChanged( object sender, EventArgs e )
        {
            if ( this._initializing ) return ;

            if ( (ComboBox)sender == chrDisplay )
            {
                _parts.ChrDisplay = (enumChrDisplay)chrDisplay.SelectedItem;
            }
            else if ( (Object)sender == fontNames )
            {
                // Only the family changes: the new Font keeps the old point size and gets the
                // constructor's default regular style.
                _parts.Font = new Font( fontNames.FontName, this._parts.Font.SizeInPoints );
            }
            else if ( (ComboBox)sender == optCODE128 )
            {
                _parts.OptCODE128 = (enumOptCODE128)optCODE128.SelectedItem;
            }
            else if ( (ComboBox)sender == optPLESSEY )
            {
                _parts.OptPLESSEY = (enumOptPLESSEY)optPLESSEY.SelectedItem;
            }

            return ;
        }

        private void checkBoxes_CheckedChanged( object sender, EventArgs e )
        {
            if ( this._initializing ) return ;

            if ( (CheckBox)sender == optEANUPC )
            {
                _parts.OptEANUPC = optEANUPC.Checked == true
                    ? enumOptEANUPC.ccOptAddon : enumOptEANUPC.ccOptNormal;
            }
            else if ( (CheckBox)sender == chkDigit )
            {
                _parts.ChkDigit = chkDigit.Checked == true
                    ? enumOnOff.ccOn : enumOnOff.ccOff;
            }
            else if ( (CheckBox)sender == optITF )
            {
                _parts.OptITF = optITF.Checked == true
                    ? enumOptITF.ccOptBearerBar : enumOptITF.ccOptNone;
            }
            else if ( (CheckBox)sender == optSTF )
            {
                _parts.OptSTF = optSTF.Checked == true
                    ? enumOptSTF.ccOptSTART : enumOptSTF.ccOptNone;
            }

            return ;
        }

        /// <summary>
        /// A control without a Tag stays enabled; otherwise its Tag is split on commas and it is
        /// enabled if any entry names the part's CodeType. For example, with CodeType Code39,
        /// nwRatio's Tag matches at its fourth entry.
        /// </summary>
        private void maskControls()
        {
            foreach ( Control ctrl in this.groupBox1.Controls )
            {
                bool enabled = false;
                if ( ctrl.Tag == null )
                {
                    enabled = true;
                }
                else 
                {
                    string str = ctrl.Tag.ToString();
                    char[] deliminator = new char[1]{ ',' };
                    string[] strv = str.Split( deliminator );
                    foreach ( string s in strv )
                    {
                        // Enum.Parse throws ArgumentException for an entry that is not an
                        // enumCodeType name, so every Tag entry must be one.
                        enumCodeType codetype = (enumCodeType)Enum.Parse( typeof(enumCodeType), s );
                        if ( codetype == this._parts.CodeType )
                        {
                            enabled = true;
                            break;
                        }
                    }
                }
                // enabled starts false for each control, so a tagged control whose list lacks the
                // current type ends up disabled.
                ctrl.Enabled = enabled;
            }
            return;
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit Dispose, not on the finalizer path.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード 
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.fontNames = new EvvoDex.Library.Controls.FontNameComboBox();
            this.barChrGap = new System.Windows.Forms.NumericUpDown();
            this.nwRatio = new System.Windows.Forms.NumericUpDown();
            this.optITF = new System.Windows.Forms.CheckBox();
            this.optPLESSEY = new System.Windows.Forms.ComboBox();
            this.optCODE128 = new System.Windows.Forms.ComboBox();
            this.chrDisplay = new System.Windows.Forms.ComboBox();
            this.barHeight = new System.Windows.Forms.NumericUpDown();
            this.optSTF = new System.Windows.Forms.CheckBox();
            this.optEANUPC = new System.Windows.Forms.CheckBox();
            this.chkDigit = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barChrGap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nwRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 97);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(61, 12);
            label5.TabIndex = 7;
            label5.Text = "バー広狭比";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label6.Location = new System.Drawing.Point(6, 122);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(39, 12);
            label6.TabIndex = 9;
            label6.Text = "ギャップ";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label4.Location = new System.Drawing.Point(6, 72);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(50, 12);
            label4.TabIndex = 5;
            label4.Text = "フォント名";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label8.Location = new System.Drawing.Point(6, 174);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(67, 12);
            label8.TabIndex = 13;
            label8.Text = "Plessy 種類";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(6, 148);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(61, 12);
            label7.TabIndex = 11;
            label7.Text = "コード セット";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(166, 25);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(23, 12);
            label2.TabIndex = 2;
            label2.Text = "mm";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label3.Location = new System.Drawing.Point(6, 46);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(56, 12);
            label3.TabIndex = 3;
            label3.Text = "コード表示";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(45, 12);
            label1.TabIndex = 0;
            label1.Text = "バー高さ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.fontNames);
            this.groupBox1.Controls.Add(this.barChrGap);
            this.groupBox1.Controls.Add(this.nwRatio);
            this.groupBox1.Controls.Add(label6);
            this.groupBox1.Controls.Add(label4);
            this.groupBox1.Controls.Add(label5);
            this.groupBox1.Controls.Add(this.optITF);
            this.groupBox1.Controls.Add(label8);
            this.groupBox1.Controls.Add(label7);
            this.groupBox1.Controls.Add(label2);
            this.groupBox1.Controls.Add(label3);
            this.groupBox1.Controls.Add(this.optPLESSEY);
            this.groupBox1.Controls.Add(this.optCODE128);
            this.groupBox1.Controls.Add(this.chrDisplay);
            this.groupBox1.Controls.Add(this.barHeight);
            this.groupBox1.Controls.Add(label1);
            this.groupBox1.Controls.Add(this.optSTF);
            this.groupBox1.Controls.Add(this.optEANUPC);
            this.groupBox1.Controls.Add(this.chkDigit);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(237, 252);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "一次元 コード";
            // 
            // fontNames
            // 
            this.fontNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontNames.DropDownWidth = 180;
            this.fontNames.FormattingEnabled = true;
            this.fontNames.Location = new System.Drawing.Point(100, 69);
            this.fontNames.Name = "fontNames";
            this.fontNames.Size = new System.Drawing.Size(130, 20);
            this.fontNames.Sorted = true;
            this.fontNames.TabIndex = 6;
            this.fontNames.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // barChrGap
            // 
            this.barChrGap.Location = new System.Drawing.Point(100, 120);
            this.barChrGap.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.barChrGap.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barChrGap.Name = "barChrGap";
            this.barChrGap.Size = new System.Drawing.Size(60, 19);
            this.barChrGap.TabIndex = 10;
            this.barChrGap.Tag = "Codabar, Code39";
            this.barChrGap.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.barChrGap.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barChrGap.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // nwRatio
            // 
            this.nwRatio.DecimalPlaces = 1;
            this.nwRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nwRatio.Location = new System.Drawing.Point(100, 95);
            this.nwRatio.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            65536});
            this.nwRatio.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.nwRatio.Name = "nwRatio";
            this.nwRatio.Size = new System.Drawing.Size(60, 19);
            this.nwRatio.TabIndex = 8;
            this.nwRatio.Tag = "Codabar, ITF, STF, Code39, MSI, Code11";
            this.nwRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nwRatio.Value = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            this.nwRatio.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // optITF
            // 
            this.optITF.AutoSize = true;
            this.optITF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.optITF.Location = new System.Drawing.Point(15, 224);
            this.optITF.Name = "optITF";
            this.optITF.Size = new System.Drawing.Size(71, 16);
            this.optITF.TabIndex = 17;
            this.optITF.Tag = "ITF";
            this.optITF.Text = "ベアラバー";
            this.optITF.UseVisualStyleBackColor = true;
            this.optITF.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // optPLESSEY
            // 
            this.optPLESSEY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optPLESSEY.FormattingEnabled = true;
            this.optPLESSEY.Location = new System.Drawing.Point(100, 171);
            this.optPLESSEY.Name = "optPLESSEY";
            this.optPLESSEY.Size = new System.Drawing.Size(130, 20);
            this.optPLESSEY.TabIndex = 14;
            this.optPLESSEY.Tag = "Plessey";
            this.optPLESSEY.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // optCODE128
            // 
            this.optCODE128.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optCODE128.FormattingEnabled = true;
            this.optCODE128.Location = new System.Drawing.Point(100, 145);
            this.optCODE128.Name = "optCODE128";
            this.optCODE128.Size = new System.Drawing.Size(130, 20);
            this.optCODE128.TabIndex = 12;
            this.optCODE128.Tag = "Code128, EAN128";
            this.optCODE128.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // chrDisplay
            // 
            this.chrDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chrDisplay.FormattingEnabled = true;
            this.chrDisplay.Location = new System.Drawing.Point(100, 43);
            this.chrDisplay.Name = "chrDisplay";
            this.chrDisplay.Size = new System.Drawing.Size(130, 20);
            this.chrDisplay.TabIndex = 4;
            this.chrDisplay.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // barHeight
            // 
            this.barHeight.Location = new System.Drawing.Point(100, 18);
            this.barHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barHeight.Name = "barHeight";
            this.barHeight.Size = new System.Drawing.Size(60, 19);
            this.barHeight.TabIndex = 1;
            this.barHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.barHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barHeight.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // optSTF
            // 
            this.optSTF.AutoSize = true;
            this.optSTF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.optSTF.Location = new System.Drawing.Point(120, 224);
            this.optSTF.Name = "optSTF";
            this.optSTF.Size = new System.Drawing.Size(98, 16);
            this.optSTF.TabIndex = 18;
            this.optSTF.Tag = "STF";
            this.optSTF.Text = "スタート・ストップ";
            this.optSTF.UseVisualStyleBackColor = true;
            this.optSTF.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // optEANUPC
            // 
            this.optEANUPC.AutoSize = true;
            this.optEANUPC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.optEANUPC.Location = new System.Drawing.Point(15, 202);
            this.optEANUPC.Name = "optEANUPC";
            this.optEANUPC.Size = new System.Drawing.Size(60, 16);
            this.optEANUPC.TabIndex = 15;
            this.optEANUPC.Tag = "EAN13, EAN8, UPCA, UPCE";
            this.optEANUPC.Text = "アドオン";
            this.optEANUPC.UseVisualStyleBackColor = true;
            this.optEANUPC.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // chkDigit
            // 
            this.chkDigit.AutoSize = true;
            this.chkDigit.Location = new System.Drawing.Point(120, 202);
            this.chkDigit.Name = "chkDigit";
            this.chkDigit.Size = new System.Drawing.Size(94, 16);
            this.chkDigit.TabIndex = 16;
            this.chkDigit.Tag = "Codabar, ITF, STF, Code39, MSI";
            this.chkDigit.Text = "チェック デジット";
            this.chkDigit.UseVisualStyleBackColor = true;
            this.chkDigit.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // BarcodeAdPanel1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Name = "BarcodeAdPanel1";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(245, 261);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barChrGap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nwRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
