/*
 * Edits a hatch brush in place. Initialize loads the brush's style and its foreground and
 * background colors into a pattern combo box and two color picker buttons, and each user edit is
 * then written straight back to that brush before Changed is raised. The _initializing flag blocks
 * this write-back while Initialize is filling the controls, so Initialize must run before any edit
 * can reach a brush. Both pickers share one handler and get their palette from the static
 * ColorPalette, which is re-applied when the palette changes; the subscription is removed in
 * Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CColor = EvvoDex.Core.Common.Color;
using EvvoDex.Core.Parts;
using EvvoDex.Template.Common;

namespace EvvoDex.Template
{
	/// <summary>
	/// ハッチ（模様）の塗りつぶしを設定するパネル。ブラシを直接書き換えてから Changed を発生させます。
	/// </summary>
	public class HatchBrushPanel : UserControl
	{
		/// <summary>
		/// True only while Initialize assigns control values, so the change events those
		/// assignments fire neither write back nor raise Changed.
		/// </summary>
		bool _initializing;

		/// <summary>
		/// Brush being edited; null until Initialize, and both handlers return early while it is
		/// null.
		/// </summary>
		EvvoDex.Core.Common.HatchBrush _brush;

		/// <summary>
		/// 設定が変更されたときに発生します。sender は ChangeDataEvent.FILL_SOLID です。
		/// </summary>
		public event System.EventHandler Changed;

		private GroupBox groupBox1;
		private Label label1;
		private Label label2;
		private Label label3;
		private ComboBox hatchStyle;
		private EvvoDex.Library.Controls.ColorPickerButton foreColor;
		private EvvoDex.Library.Controls.ColorPickerButton backColor;

		public HatchBrushPanel(System.Drawing.Color[] colors)
		{
			InitializeComponent();
			BackColor = PropertyManager.InnerPanelBackColor;

			// 模様の一覧（同じ値の別名は 1 つにする）
			foreach (HatchStyle style in Enum.GetValues(typeof(HatchStyle)))
			{
				// Enum.GetValues yields every name, and some HatchStyle names share a value (Min
				// and Horizontal are both 0); boxed enums compare by value, so Contains keeps one
				// entry per value.
				if (!hatchStyle.Items.Contains(style))
				{
					hatchStyle.Items.Add(style);
				}
			}

			SetPalette(foreColor);
			SetPalette(backColor);
			// Static event, so it is unsubscribed in Dispose to stop the palette from holding on
			// to this panel.
			ColorPalette.PaletteChanged += colorPalette_PaletteChanged;
		}

		public void Initialize(EvvoDex.Core.Common.HatchBrush brush)
		{
			// 値を画面に入れる間は、変更イベントでブラシに書き戻さない
			_initializing = true;
			_brush = brush;

			hatchStyle.SelectedItem = _brush.Style;

			CColor fore = _brush.ForegroundColor;
			foreColor.IsColorTable = _brush.ForeIsTable;
			foreColor.TableSet = _brush.ForeTableSet;
			// Colors are copied channel by channel between the core color type and
			// System.Drawing.Color, alpha included.
			foreColor.Color = System.Drawing.Color.FromArgb(fore.A, fore.R, fore.G, fore.B);

			CColor back = _brush.BackgroundColor;
			backColor.IsColorTable = _brush.BackIsTable;
			backColor.TableSet = _brush.BackTableSet;
			backColor.Color = System.Drawing.Color.FromArgb(back.A, back.R, back.G, back.B);

			_initializing = false;
		}

		private void hatchStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null || hatchStyle.SelectedItem == null)
				return;

			HatchStyle style = (HatchStyle)hatchStyle.SelectedItem;
			// Changed is raised only when the selected style differs from the brush's current one.
			if (_brush.Style != style)
			{
				_brush.Style = style;
				OnChanged();
			}
		}

		private void color_ColorChanged(object sender, EventArgs e)
		{
			if (_initializing || _brush == null)
				return;

			// The color and its two table settings are assigned inside one
			// BeginUpdate/EndUpdate(true) pair.
			_brush.BeginUpdate();
			// Both pickers share this handler, so the sender decides which half of the brush is
			// written.
			if (sender == foreColor)
			{
				System.Drawing.Color col = foreColor.Color;
				_brush.ForegroundColor = CColor.FromArgb(col.A, col.R, col.G, col.B);
				_brush.ForeIsTable = foreColor.IsColorTable;
				_brush.ForeTableSet = foreColor.TableSet;
			}
			else if (sender == backColor)
			{
				System.Drawing.Color col = backColor.Color;
				_brush.BackgroundColor = CColor.FromArgb(col.A, col.R, col.G, col.B);
				_brush.BackIsTable = backColor.IsColorTable;
				_brush.BackTableSet = backColor.TableSet;
			}
			_brush.EndUpdate(true);
			OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
			{
				// The sender is always FILL_SOLID, whichever setting changed.
				Changed(ChangeDataEvent.FILL_SOLID, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// 模様の見本を描画します。
		/// </summary>
		private void hatchStyle_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				HatchStyle style = (HatchStyle)hatchStyle.Items[e.Index];
				// Insets the swatch by 2 pixels on every side; bounds (0, 0, 100, 18) give a
				// swatch at (2, 2) sized 96 by 14.
				Rectangle rect = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 4, e.Bounds.Height - 4);
				using (System.Drawing.Drawing2D.HatchBrush brush = new System.Drawing.Drawing2D.HatchBrush(style, System.Drawing.Color.Black, System.Drawing.Color.White))
				{
					e.Graphics.FillRectangle(brush, rect);
				}
				e.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
			}
			// Runs for Index -1 as well, after the background has been drawn.
			e.DrawFocusRectangle();
		}

		private void SetPalette(EvvoDex.Library.Controls.ColorPickerButton button)
		{
			button.Colors = ColorPalette.Current.Colors;
			button.ListSize = ColorPalette.Current.DisplaySize;
			button.UserFilePath = ColorPalette.UserPathName;
			button.DefaultFilePath = ColorPalette.DefaultPathName;
		}

		private void colorPalette_PaletteChanged(object sender, EventArgs e)
		{
			SetPalette(foreColor);
			SetPalette(backColor);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ColorPalette.PaletteChanged -= colorPalette_PaletteChanged;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The pattern list is owner drawn with a fixed item height of 18 and is a drop-down list,
		/// so only listed styles can be chosen.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.hatchStyle = new System.Windows.Forms.ComboBox();
			this.foreColor = new EvvoDex.Library.Controls.ColorPickerButton();
			this.backColor = new EvvoDex.Library.Controls.ColorPickerButton();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.hatchStyle);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.foreColor);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.backColor);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 104);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ハッチ";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "パターン";
			// 
			// hatchStyle
			// 
			this.hatchStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.hatchStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.hatchStyle.ItemHeight = 18;
			this.hatchStyle.Location = new System.Drawing.Point(136, 16);
			this.hatchStyle.Name = "hatchStyle";
			this.hatchStyle.Size = new System.Drawing.Size(104, 24);
			this.hatchStyle.TabIndex = 1;
			this.hatchStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.hatchStyle_DrawItem);
			this.hatchStyle.SelectedIndexChanged += new System.EventHandler(this.hatchStyle_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "前景色";
			// 
			// foreColor
			// 
			this.foreColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.foreColor.AutoHeight = true;
			this.foreColor.CanSelectTable = true;
			this.foreColor.Location = new System.Drawing.Point(136, 45);
			this.foreColor.Name = "foreColor";
			this.foreColor.Size = new System.Drawing.Size(104, 24);
			this.foreColor.TabIndex = 3;
			this.foreColor.UseVisualStyleBackColor = true;
			this.foreColor.ColorChanged += new System.EventHandler(this.color_ColorChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "背景色";
			// 
			// backColor
			// 
			this.backColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.backColor.AutoHeight = true;
			this.backColor.CanSelectTable = true;
			this.backColor.Location = new System.Drawing.Point(136, 74);
			this.backColor.Name = "backColor";
			this.backColor.Size = new System.Drawing.Size(104, 24);
			this.backColor.TabIndex = 5;
			this.backColor.UseVisualStyleBackColor = true;
			this.backColor.ColorChanged += new System.EventHandler(this.color_ColorChanged);
			// 
			// HatchBrushPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.groupBox1);
			this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.Name = "HatchBrushPanel";
			this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.Size = new System.Drawing.Size(256, 110);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
