/*
 * User control that edits the color of a core SolidBrush through a single color picker button.
 * Initialize copies the brush's color, color-table flag and table set into the picker. When the
 * user changes the picker, the handler writes the new values back into the brush and raises
 * Changed. The picker's palette follows the static ColorPalette, is refreshed on PaletteChanged
 * and is unsubscribed in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CColor = EvvoDex.Core.Common.Color;
using EvvoDex.Core.Common;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template
{
	public class SolidBrushPanel : UserControl
	{
		bool _initializing;

		public event System.EventHandler Changed; // ( object sender, System.EventArgs e)

		EvvoDex.Core.Common.SolidBrush _brush;

        private System.ComponentModel.IContainer components;
        private EvvoDex.Library.Controls.ColorPickerButton solidColor;

        public SolidBrushPanel(System.Drawing.Color[] colors)
		{
			InitializeComponent();
            BackColor = PropertyManager.InnerPanelBackColor;

            solidColor.Colors = ColorPalette.Current.Colors;
            solidColor.ListSize = ColorPalette.Current.DisplaySize;
            solidColor.UserFilePath = ColorPalette.UserPathName;
            solidColor.DefaultFilePath = ColorPalette.DefaultPathName;
            // The static event holds a reference to this panel until Dispose removes the handler.
            ColorPalette.PaletteChanged += colorPalette_PaletteChanged;
        }

		/// <summary>
		/// Must run before the picker raises ColorChanged, because the handler reads _brush. The
		/// _initializing flag makes the handler ignore events fired while the picker is being
		/// loaded.
		/// </summary>
		public void Initialize(EvvoDex.Core.Common.SolidBrush brush)
		{
			_initializing = true;
			_brush = brush;
            CColor col = _brush.Color;
            solidColor.IsColorTable = _brush.IsColorTable;
            solidColor.TableSet = _brush.ColorTableSet;
            solidColor.Color = System.Drawing.Color.FromArgb(col.A, col.R, col.G, col.B);
			_initializing = false;
		}

		private void solidColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( _initializing ) return;

			if ( sender == solidColor )
			{
                System.Drawing.Color col = solidColor.Color;
                CColor colo = CColor.FromArgb(col.A, col.R, col.G, col.B);
                // A change means any difference in color, color-table flag or table set, so
                // picking the same color again writes nothing and raises no Changed event.
                bool isChanged = !_brush.Color.Equals(colo) || _brush.IsColorTable != solidColor.IsColorTable ||
                    _brush.ColorTableSet != solidColor.TableSet;

                if (isChanged)
                {
                    // Color tables are refused when the first page's paper has a SurfacesType
                    // other than Ordinary. After the warning, the picker is reset from the brush
                    // and the brush keeps its values.
                    if (AppShareCommand.nowDoc != null && AppShareCommand.nowDoc.Pages[0].Paper.SurfacesType != SurfacesType.Ordinary && solidColor.IsColorTable)
                    {
                        MessageBox.Show("多面割り付け用紙を選択している場合、差し込みカラーテーブルの設定ができません。",
                            "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        CColor col2 = _brush.Color;
                        solidColor.IsColorTable = _brush.IsColorTable;
                        solidColor.TableSet = _brush.ColorTableSet;
                        solidColor.Color = System.Drawing.Color.FromArgb(col2.A, col2.R, col2.G, col2.B);
                    }
                    else
                    {
                        _brush.BeginUpdate();
                        _brush.Color = colo;
                        _brush.IsColorTable = solidColor.IsColorTable;
                        _brush.ColorTableSet = solidColor.TableSet;
                        _brush.EndUpdate(true);
                    }
                }

                if (Changed != null)
                {
                    // The sender passed to Changed is ChangeDataEvent.FILL_SOLID instead of this
                    // control.
                    if (isChanged) Changed(ChangeDataEvent.FILL_SOLID, System.EventArgs.Empty);
                }
			}
		}

        private void colorPalette_PaletteChanged(object sender, EventArgs e)
        {
            solidColor.Colors = ColorPalette.Current.Colors;
            solidColor.ListSize = ColorPalette.Current.DisplaySize;
            solidColor.UserFilePath = ColorPalette.UserPathName;
            solidColor.DefaultFilePath = ColorPalette.DefaultPathName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ColorPalette.PaletteChanged -= colorPalette_PaletteChanged;
            }
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a group box that holds a label and the picker, and wires the picker's
        /// ColorChanged event to solidColor_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.solidColor = new EvvoDex.Library.Controls.ColorPickerButton();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.solidColor);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            groupBox1.Size = new System.Drawing.Size(256, 44);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "色";
            // 
            // solidColor
            // 
            this.solidColor.Appearance = System.Windows.Forms.Appearance.Button;
            this.solidColor.AutoHeight = true;
            this.solidColor.CanSelectTable = true;
            this.solidColor.Color = System.Drawing.Color.Empty;
            this.solidColor.Colors = null;
            this.solidColor.IsColorTable = false;
            this.solidColor.ListSize = new System.Drawing.Size(5, 5);
            this.solidColor.Location = new System.Drawing.Point(136, 14);
            this.solidColor.Name = "solidColor";
            this.solidColor.Size = new System.Drawing.Size(104, 24);
            this.solidColor.TabIndex = 0;
            this.solidColor.TableSet = EvvoDex.Core.Parts.COLORTABLE.SET1;
            this.solidColor.UseVisualStyleBackColor = true;
            this.solidColor.ColorChanged += new System.EventHandler(this.solidColor_SelectedIndexChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 21);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(17, 12);
            label1.TabIndex = 0;
            label1.Text = "色";
            // 
            // SolidBrushPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(groupBox1);
            this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Name = "SolidBrushPanel";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Size = new System.Drawing.Size(256, 50);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
	}
}
