/*
 * Edits a GradientBrush in place. Initialize loads the brush's first and last colors, its style,
 * angle and center offsets into the controls, and each control's change handler writes straight
 * back into that same brush object and raises Changed. The _initializing flag keeps the handlers
 * from writing back while Initialize fills the controls, and the handlers do nothing until a brush
 * has been given. The panel also follows the shared color palette, applying it again to both color
 * buttons whenever it changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CColor = EvvoDex.Core.Common.Color;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Template.Common;

namespace EvvoDex.Template
{
	/// <summary>
	/// グラデーションの塗りつぶしを設定するパネル。ブラシを直接書き換えてから Changed を発生させます。
	/// </summary>
	/// <remarks>
	/// 開始色（最初の色）と終了色（最後の色）、形状、角度、中心のずれを設定します。途中の色はそのまま残します。
	/// </remarks>
	public class GradientBrushPanel : UserControl
	{
		/// <summary>
		/// True only inside Initialize, because setting control values there fires the same events
		/// that a user edit does.
		/// </summary>
		bool _initializing;

		GradientBrush _brush;

		/// <summary>
		/// 設定が変更されたときに発生します。sender は ChangeDataEvent.FILL_SOLID です。
		/// </summary>
		public event System.EventHandler Changed;

		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private RadioButton styleLinear;
		private RadioButton styleRadial;
		private NumericUpDown angle;
		private NumericUpDown offsetX;
		private NumericUpDown offsetY;
		private EvvoDex.Library.Controls.ColorPickerButton startColor;
		private EvvoDex.Library.Controls.ColorPickerButton endColor;

		public GradientBrushPanel(System.Drawing.Color[] colors)
		{
			InitializeComponent();
			BackColor = PropertyManager.InnerPanelBackColor;

			angle.ImeMode = ImeMode.Alpha;
			offsetX.ImeMode = ImeMode.Alpha;
			offsetY.ImeMode = ImeMode.Alpha;

			SetPalette(startColor);
			SetPalette(endColor);
			ColorPalette.PaletteChanged += colorPalette_PaletteChanged;
		}

		public void Initialize(GradientBrush brush)
		{
			// 値を画面に入れる間は、変更イベントでブラシに書き戻さない
			_initializing = true;
			_brush = brush;

			// This assumes the brush has at least one color; with exactly one, both pickers show
			// and edit index 0.
			GradientColor[] colors = _brush.Colors;
			SetPicker(startColor, colors[0]);
			SetPicker(endColor, colors[colors.Length - 1]);

			styleLinear.Checked = (_brush.Style == GradientStyle.Linear);
			styleRadial.Checked = (_brush.Style == GradientStyle.Radial);
			// Clamping stops out-of-range stored values from throwing when assigned to Value
			// (angle 0–359, offsets -100–100); for example, a stored angle of 400 shows as 359.
			// The brush keeps 400 until the user edits the control.
			angle.Value = Clamp(angle, _brush.Angle);
			offsetX.Value = Clamp(offsetX, _brush.OffsetX);
			offsetY.Value = Clamp(offsetY, _brush.OffsetY);
			maskedControls();

			_initializing = false;
		}

		private static void SetPicker(EvvoDex.Library.Controls.ColorPickerButton picker, GradientColor color)
		{
			CColor col = color.Color;
			picker.IsColorTable = color.IsColorTable;
			picker.TableSet = color.ColorTableSet;
			// Copies the brush color's ARGB channels into a System.Drawing color, along with
			// whether it comes from a color table and which table set it uses.
			picker.Color = System.Drawing.Color.FromArgb(col.A, col.R, col.G, col.B);
		}

		private static decimal Clamp(NumericUpDown updown, double value)
		{
			// Convert.ToDecimal throws OverflowException for NaN, infinity or values beyond the
			// decimal range.
			decimal v = Convert.ToDecimal(value);
			return Math.Max(updown.Minimum, Math.Min(updown.Maximum, v));
		}

		private void color_ColorChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
				return;

			EvvoDex.Library.Controls.ColorPickerButton picker = (EvvoDex.Library.Controls.ColorPickerButton)sender;
			// Works on a copied array and assigns the whole array back through the Colors setter
			// instead of editing the returned array; the edited entry keeps its Offset.
			GradientColor[] colors = (GradientColor[])_brush.Colors.Clone();
			// The start picker maps to the first entry and the end picker to the last, so middle
			// entries are never changed.
			int index = (picker == startColor) ? 0 : colors.Length - 1;
			System.Drawing.Color col = picker.Color;
			colors[index] = new GradientColor(CColor.FromArgb(col.A, col.R, col.G, col.B), colors[index].Offset,
			                                  picker.IsColorTable, picker.TableSet);
			_brush.Colors = colors;
			OnChanged();
		}

		private void style_CheckedChanged(object sender, EventArgs e)
		{
			// This runs even during Initialize, so the enabled controls always match the checked
			// button.
			maskedControls();
			if (_initializing || _brush == null)
				return;

			// 外れた側のボタンのイベントでは何もしない
			if (sender == styleLinear && styleLinear.Checked)
			{
				_brush.Style = GradientStyle.Linear;
				OnChanged();
			}
			else if (sender == styleRadial && styleRadial.Checked)
			{
				_brush.Style = GradientStyle.Radial;
				OnChanged();
			}
		}

		private void value_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
				return;

			if (sender == angle)
			{
				// The spin boxes hold decimals, and the brush stores doubles.
				_brush.Angle = Convert.ToDouble(angle.Value);
			}
			else if (sender == offsetX)
			{
				_brush.OffsetX = Convert.ToDouble(offsetX.Value);
			}
			else if (sender == offsetY)
			{
				_brush.OffsetY = Convert.ToDouble(offsetY.Value);
			}
			OnChanged();
		}

		private void value_Enter(object sender, EventArgs e)
		{
			// 入力時に全体を選択して、打ち込んだ数字で置き換えられるようにする
			NumericUpDown updown = (NumericUpDown)sender;
			updown.Select(0, updown.Text.Length);
		}

		/// <summary>
		/// 線形のときは角度、円形のときは中心のずれを有効にする
		/// </summary>
		private void maskedControls()
		{
			angle.Enabled = styleLinear.Checked;
			label3.Enabled = angle.Enabled;
			offsetX.Enabled = styleRadial.Checked;
			offsetY.Enabled = styleRadial.Checked;
			label4.Enabled = offsetX.Enabled;
			label5.Enabled = offsetY.Enabled;
		}

		private void OnChanged()
		{
			if (Changed != null)
			{
				// The FILL_SOLID value is passed as sender instead of this panel, so listeners
				// tell the change apart by that value.
				Changed(ChangeDataEvent.FILL_SOLID, System.EventArgs.Empty);
			}
		}

		private void SetPalette(EvvoDex.Library.Controls.ColorPickerButton button)
		{
			// Copies the colors, list size and both file paths from ColorPalette; this runs at
			// construction and again on every PaletteChanged.
			button.Colors = ColorPalette.Current.Colors;
			button.ListSize = ColorPalette.Current.DisplaySize;
			button.UserFilePath = ColorPalette.UserPathName;
			button.DefaultFilePath = ColorPalette.DefaultPathName;
		}

		private void colorPalette_PaletteChanged(object sender, EventArgs e)
		{
			SetPalette(startColor);
			SetPalette(endColor);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unhooks from the static event so the palette stops holding this panel and
				// calling into it after disposal.
				ColorPalette.PaletteChanged -= colorPalette_PaletteChanged;
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.styleLinear = new System.Windows.Forms.RadioButton();
			this.styleRadial = new System.Windows.Forms.RadioButton();
			this.angle = new System.Windows.Forms.NumericUpDown();
			this.offsetX = new System.Windows.Forms.NumericUpDown();
			this.offsetY = new System.Windows.Forms.NumericUpDown();
			this.startColor = new EvvoDex.Library.Controls.ColorPickerButton();
			this.endColor = new EvvoDex.Library.Controls.ColorPickerButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.angle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetY)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.startColor);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.endColor);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 76);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "色";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "開始色";
			// 
			// startColor
			// 
			this.startColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.startColor.AutoHeight = true;
			this.startColor.CanSelectTable = true;
			this.startColor.Location = new System.Drawing.Point(136, 15);
			this.startColor.Name = "startColor";
			this.startColor.Size = new System.Drawing.Size(104, 24);
			this.startColor.TabIndex = 1;
			this.startColor.UseVisualStyleBackColor = true;
			this.startColor.ColorChanged += new System.EventHandler(this.color_ColorChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "終了色";
			// 
			// endColor
			// 
			this.endColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.endColor.AutoHeight = true;
			this.endColor.CanSelectTable = true;
			this.endColor.Location = new System.Drawing.Point(136, 44);
			this.endColor.Name = "endColor";
			this.endColor.Size = new System.Drawing.Size(104, 24);
			this.endColor.TabIndex = 3;
			this.endColor.UseVisualStyleBackColor = true;
			this.endColor.ColorChanged += new System.EventHandler(this.color_ColorChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.styleLinear);
			this.groupBox2.Controls.Add(this.styleRadial);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.angle);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.offsetX);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.offsetY);
			this.groupBox2.Location = new System.Drawing.Point(0, 82);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(256, 118);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "形状";
			// 
			// styleLinear
			// 
			this.styleLinear.AutoSize = true;
			this.styleLinear.Location = new System.Drawing.Point(26, 18);
			this.styleLinear.Name = "styleLinear";
			this.styleLinear.Size = new System.Drawing.Size(47, 16);
			this.styleLinear.TabIndex = 0;
			this.styleLinear.TabStop = true;
			this.styleLinear.Text = "線形";
			this.styleLinear.UseVisualStyleBackColor = true;
			this.styleLinear.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleRadial
			// 
			this.styleRadial.AutoSize = true;
			this.styleRadial.Location = new System.Drawing.Point(105, 18);
			this.styleRadial.Name = "styleRadial";
			this.styleRadial.Size = new System.Drawing.Size(47, 16);
			this.styleRadial.TabIndex = 1;
			this.styleRadial.TabStop = true;
			this.styleRadial.Text = "円形";
			this.styleRadial.UseVisualStyleBackColor = true;
			this.styleRadial.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 45);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "角度(度)";
			// 
			// angle
			// 
			this.angle.Location = new System.Drawing.Point(136, 41);
			this.angle.Maximum = new decimal(new int[] { 359, 0, 0, 0 });
			this.angle.Name = "angle";
			this.angle.Size = new System.Drawing.Size(104, 19);
			this.angle.TabIndex = 3;
			this.angle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.angle.ValueChanged += new System.EventHandler(this.value_ValueChanged);
			this.angle.Enter += new System.EventHandler(this.value_Enter);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 70);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(89, 12);
			this.label4.TabIndex = 4;
			this.label4.Text = "中心の横位置(%)";
			// 
			// offsetX
			// 
			this.offsetX.Location = new System.Drawing.Point(136, 66);
			this.offsetX.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.offsetX.Name = "offsetX";
			this.offsetX.Size = new System.Drawing.Size(104, 19);
			this.offsetX.TabIndex = 5;
			this.offsetX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.offsetX.ValueChanged += new System.EventHandler(this.value_ValueChanged);
			this.offsetX.Enter += new System.EventHandler(this.value_Enter);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 95);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(89, 12);
			this.label5.TabIndex = 6;
			this.label5.Text = "中心の縦位置(%)";
			// 
			// offsetY
			// 
			this.offsetY.Location = new System.Drawing.Point(136, 91);
			this.offsetY.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.offsetY.Name = "offsetY";
			this.offsetY.Size = new System.Drawing.Size(104, 19);
			this.offsetY.TabIndex = 7;
			this.offsetY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.offsetY.ValueChanged += new System.EventHandler(this.value_ValueChanged);
			this.offsetY.Enter += new System.EventHandler(this.value_Enter);
			// 
			// GradientBrushPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.Name = "GradientBrushPanel";
			this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.Size = new System.Drawing.Size(256, 206);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.angle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetY)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
