/*
 * Edits a TextShadow. Radio buttons choose a shadow type of none, translate or skew. Numeric boxes
 * set the X/Y offset in millimetres and the skew angle, and an embedded FillPanel sets the shadow
 * fill. Initialize must be called before any edit, because the handlers write into the shadow it
 * stores. While Initialize runs, _initializing lets the handlers update which controls are enabled
 * but stops them from writing the loaded values back into the shadow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Common;
using ConfigSettings = EvvoDex.Core.Common.ConfigSettings;
using Color = System.Drawing.Color;
using EvvoDex.Core.Parts.Frames;

namespace EvvoDex.Template
{
    public class ShadowPanel : UserControl
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel brushPanel;
        private System.Windows.Forms.NumericUpDown shadowOffsetY;
        private System.Windows.Forms.RadioButton shadowTypeSkew;
        private System.Windows.Forms.RadioButton shadowTypeNone;
        private System.Windows.Forms.NumericUpDown shadowAngle;
        private System.Windows.Forms.NumericUpDown shadowOffsetX;
        private System.Windows.Forms.RadioButton shadowTypeTranslate;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// True only while Initialize loads values into the controls; every change handler checks
        /// it before writing to _shadow.
        /// </summary>
        private bool         _initializing;
        /// <summary>
        /// Set by Initialize; every edit made after initialization is written into this object.
        /// </summary>
        private TextShadow   _shadow;

		private FillPanel  _fillPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.shadowOffsetY = new System.Windows.Forms.NumericUpDown();
            this.shadowTypeSkew = new System.Windows.Forms.RadioButton();
            this.shadowTypeNone = new System.Windows.Forms.RadioButton();
            this.shadowAngle = new System.Windows.Forms.NumericUpDown();
            this.shadowOffsetX = new System.Windows.Forms.NumericUpDown();
            this.shadowTypeTranslate = new System.Windows.Forms.RadioButton();
            this.brushPanel = new System.Windows.Forms.Panel();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetX)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(196, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "mm";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(80, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(12, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "Y";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(196, 97);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "度";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(80, 92);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "角度";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(196, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "mm";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(80, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "X";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.shadowOffsetY);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.shadowTypeSkew);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.shadowTypeNone);
            this.groupBox2.Controls.Add(this.shadowAngle);
            this.groupBox2.Controls.Add(this.shadowOffsetX);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.shadowTypeTranslate);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(256, 115);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "影の種類";
            // 
            // shadowOffsetY
            // 
            this.shadowOffsetY.DecimalPlaces = 2;
            this.shadowOffsetY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shadowOffsetY.Location = new System.Drawing.Point(130, 65);
            this.shadowOffsetY.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.shadowOffsetY.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.shadowOffsetY.Name = "shadowOffsetY";
            this.shadowOffsetY.Size = new System.Drawing.Size(60, 19);
            this.shadowOffsetY.TabIndex = 7;
            this.shadowOffsetY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shadowOffsetY.ValueChanged += new System.EventHandler(this.shadowOffset_ValueChanged);
            this.shadowOffsetY.Enter += new System.EventHandler(this.shadowOffset_Enter);
            // 
            // shadowTypeSkew
            // 
            this.shadowTypeSkew.AutoSize = true;
            this.shadowTypeSkew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.shadowTypeSkew.Location = new System.Drawing.Point(6, 90);
            this.shadowTypeSkew.Name = "shadowTypeSkew";
            this.shadowTypeSkew.Size = new System.Drawing.Size(47, 16);
            this.shadowTypeSkew.TabIndex = 2;
            this.shadowTypeSkew.TabStop = true;
            this.shadowTypeSkew.Text = "伸長";
            this.shadowTypeSkew.UseVisualStyleBackColor = true;
            this.shadowTypeSkew.CheckedChanged += new System.EventHandler(this.shadowType_CheckedChanged);
            // 
            // shadowTypeNone
            // 
            this.shadowTypeNone.AutoSize = true;
            this.shadowTypeNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.shadowTypeNone.Location = new System.Drawing.Point(6, 18);
            this.shadowTypeNone.Name = "shadowTypeNone";
            this.shadowTypeNone.Size = new System.Drawing.Size(42, 16);
            this.shadowTypeNone.TabIndex = 0;
            this.shadowTypeNone.TabStop = true;
            this.shadowTypeNone.Text = "なし";
            this.shadowTypeNone.UseVisualStyleBackColor = true;
            this.shadowTypeNone.CheckedChanged += new System.EventHandler(this.shadowType_CheckedChanged);
            // 
            // shadowAngle
            // 
            this.shadowAngle.Location = new System.Drawing.Point(130, 90);
            this.shadowAngle.Maximum = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.shadowAngle.Minimum = new decimal(new int[] {
            70,
            0,
            0,
            -2147483648});
            this.shadowAngle.Name = "shadowAngle";
            this.shadowAngle.Size = new System.Drawing.Size(60, 19);
            this.shadowAngle.TabIndex = 10;
            this.shadowAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shadowAngle.ValueChanged += new System.EventHandler(this.shadowOffset_ValueChanged);
            this.shadowAngle.Enter += new System.EventHandler(this.shadowOffset_Enter);
            // 
            // shadowOffsetX
            // 
            this.shadowOffsetX.DecimalPlaces = 2;
            this.shadowOffsetX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shadowOffsetX.Location = new System.Drawing.Point(130, 40);
            this.shadowOffsetX.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.shadowOffsetX.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.shadowOffsetX.Name = "shadowOffsetX";
            this.shadowOffsetX.Size = new System.Drawing.Size(60, 19);
            this.shadowOffsetX.TabIndex = 4;
            this.shadowOffsetX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shadowOffsetX.ValueChanged += new System.EventHandler(this.shadowOffset_ValueChanged);
            this.shadowOffsetX.Enter += new System.EventHandler(this.shadowOffset_Enter);
            // 
            // shadowTypeTranslate
            // 
            this.shadowTypeTranslate.AutoSize = true;
            this.shadowTypeTranslate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.shadowTypeTranslate.Location = new System.Drawing.Point(6, 40);
            this.shadowTypeTranslate.Name = "shadowTypeTranslate";
            this.shadowTypeTranslate.Size = new System.Drawing.Size(47, 16);
            this.shadowTypeTranslate.TabIndex = 1;
            this.shadowTypeTranslate.TabStop = true;
            this.shadowTypeTranslate.Text = "移動";
            this.shadowTypeTranslate.UseVisualStyleBackColor = true;
            this.shadowTypeTranslate.CheckedChanged += new System.EventHandler(this.shadowType_CheckedChanged);
            // 
            // brushPanel
            // 
            this.brushPanel.AutoSize = true;
            this.brushPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.brushPanel.Location = new System.Drawing.Point(0, 127);
            this.brushPanel.Name = "brushPanel";
            this.brushPanel.Size = new System.Drawing.Size(0, 0);
            this.brushPanel.TabIndex = 4;
            // 
            // ShadowPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.brushPanel);
            this.Controls.Add(this.groupBox2);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ShadowPanel";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(265, 133);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetX)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
            
		public ShadowPanel(Color[] colors)
		{
			InitializeComponent();

            //塗潰し(ブラシ）
            _fillPanel = new FillPanel(colors);
            _fillPanel.Dock = DockStyle.Fill;
            _fillPanel.BackColor = Color.Transparent;
            // Fill changes are forwarded through _fillPanel_Changed into the shadow's Fill.
            _fillPanel.Changed += new System.EventHandler(this._fillPanel_Changed);
            _fillPanel.AutoScroll = false;
            // AutoSize lets the fill panel's size drive brushPanel, which is set to grow and
            // shrink with its content.
            _fillPanel.AutoSize = true;

            this.brushPanel.Controls.Add(_fillPanel);
            
            SetImeMode();
		}

		public void Initialize(TextShadow shadow, PartsBase parts)
		{
			_initializing = true;

			// Shadow
			_shadow = shadow;
            //【なし】【移動】【伸長】
            shadowTypeNone.Checked = (shadow.Type == TextShadowType.None);
            shadowTypeTranslate.Checked = (shadow.Type == TextShadowType.Translate);
            shadowTypeSkew.Checked = (shadow.Type == TextShadowType.Skew);

            // The offset is read in millimetres to match the mm labels and the mm units used when
            // writing back in shadowOffset_ValueChanged.
            PointD offset = shadow.GetShadowPosition(UnitType.Mm);
            //X
            shadowOffsetX.Minimum = Convert.ToDecimal(ConfigSettings.TextShadow.MinimumOffset);
            shadowOffsetX.Maximum = Convert.ToDecimal(ConfigSettings.TextShadow.MaximumOffset);
            shadowOffsetX.Text = Convert.ToDecimal(offset.X).ToString();
            //Y
            shadowOffsetY.Minimum = Convert.ToDecimal(ConfigSettings.TextShadow.MinimumOffset);
            shadowOffsetY.Maximum = Convert.ToDecimal(ConfigSettings.TextShadow.MaximumOffset);
            shadowOffsetY.Text = Convert.ToDecimal(offset.Y).ToString();
            //角度
            shadowAngle.Minimum = Convert.ToDecimal(ConfigSettings.TextShadow.MinimumSkewAngle);
            shadowAngle.Maximum = Convert.ToDecimal(ConfigSettings.TextShadow.MaximumSkewAngle);
            shadowAngle.Text = Convert.ToDecimal(shadow.SkewAngle).ToString();

            _fillPanel.Initialize(shadow.Fill, parts, ImageTarget.Shadow);
            // The fill is disabled when the type is None, matching what shadowType_CheckedChanged
            // does for later changes.
            _fillPanel.Enabled = !shadowTypeNone.Checked;

            //設定位置を移す
            shadowOffset_Enter(this.ActiveControl, null);

			// Cleared only after every control is loaded and the focused numeric box has its text
			// reselected, so none of those steps writes into the shadow.
			_initializing = false;
		}

		//-----  Drop Shadow  -----//

		/// <summary> 影-タイプ 変更 </summary>
		private void shadowType_CheckedChanged(object sender, System.EventArgs e)
		{
			// Enablement is recomputed from all three buttons on every call. This runs before the
			// _initializing check, so it also applies while Initialize sets the type.
			shadowOffsetX.Enabled = shadowTypeTranslate.Checked;
            shadowOffsetY.Enabled = shadowTypeTranslate.Checked;
            shadowAngle.Enabled = shadowTypeSkew.Checked;
            _fillPanel.Enabled = !shadowTypeNone.Checked;
            
            // Each label pair follows the box it describes, so disabled inputs also grey out their
            // captions and units.
            label1.Enabled = shadowOffsetX.Enabled;
            label2.Enabled = shadowOffsetX.Enabled;

            label3.Enabled = shadowOffsetY.Enabled;
            label4.Enabled = shadowOffsetY.Enabled;

            label5.Enabled = shadowAngle.Enabled;
            label6.Enabled = shadowAngle.Enabled;

			// Returning here keeps Initialize's loading of the radio buttons from changing the
			// shadow type.
			if(_initializing)   return;

			// Both the button being cleared and the one being set raise CheckedChanged, and only
			// the newly checked sender changes the type. Switching from Translate to Skew
			// therefore writes Skew once.
			if(sender == shadowTypeNone && shadowTypeNone.Checked)			 _shadow.Type = TextShadowType.None;
			else if(sender == shadowTypeTranslate && shadowTypeTranslate.Checked) _shadow.Type = TextShadowType.Translate;
			if(sender == shadowTypeSkew && shadowTypeSkew.Checked)			 _shadow.Type = TextShadowType.Skew;
		}
		
		/// <summary> 影-オフセット 変更 </summary>
		private void shadowOffset_ValueChanged(object sender, System.EventArgs e)
		{
			if(_initializing)	return;

			// X and Y are written together as one mm position, so changing X also writes the
			// current Y value; the angle goes to SkewAngle on its own.
			if(sender == shadowOffsetX || sender == shadowOffsetY){
				// X/Y オフセット
                _shadow.SetShadowPosition(UnitType.Mm,
                    new PointD(Convert.ToDouble(shadowOffsetX.Value), Convert.ToDouble(shadowOffsetY.Value)));
			}else if(sender == shadowAngle){
				 _shadow.SkewAngle = Convert.ToDouble(shadowAngle.Value);
			}
		}

        /// <summary>
        /// Selecting the whole text lets typing replace the value. The event arguments are never
        /// read, which is why Initialize can call this with null; any other sender does nothing.
        /// </summary>
        private void shadowOffset_Enter(object sender, EventArgs e)
        {
            if (sender == shadowOffsetX)
            {
                shadowOffsetX.Select(0, shadowOffsetX.Text.Length);
            }
            else if (sender == shadowOffsetY)
            {
                shadowOffsetY.Select(0, shadowOffsetY.Text.Length);
            }
            else if (sender == shadowAngle)
            {
                shadowAngle.Select(0, shadowAngle.Text.Length);
            }
        }

        private void _fillPanel_Changed(object sender, System.EventArgs e)
		{
			// Any Changed raised while Initialize loads the fill panel is not copied back into the
			// shadow.
			if(_initializing)	return;

			// 影色変更
			_shadow.Fill = _fillPanel.Fill;
		}

        /// <summary>
        /// 半角設定
        /// </summary>
        private void SetImeMode()
        {
            // Alpha IME mode is applied to all three numeric boxes.
            shadowOffsetX.ImeMode = ImeMode.Alpha;
            shadowOffsetY.ImeMode = ImeMode.Alpha;
            shadowAngle.ImeMode = ImeMode.Alpha;
        }
    }
}
