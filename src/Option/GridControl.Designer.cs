using EvvoDex.Library.Controls;
using GridStyles = EvvoDex.Core.Common.GridStyles;

namespace EvvoDex.Template.Option
{
    partial class GridControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridStyle = new GridStyleComboBox();
            this.gridInterval = new System.Windows.Forms.NumericUpDown();
            this.unitLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.gridColor = new ColorButton();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label3.Location = new System.Drawing.Point(9, 38);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(33, 12);
            label3.TabIndex = 10;
            label3.Text = "色(&C)";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(9, 9);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(56, 12);
            label2.TabIndex = 8;
            label2.Text = "スタイル(&S)";
            // 
            // gridStyle
            // 
            this.gridStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.gridStyle.DropDownHeight = 200;
            this.gridStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gridStyle.FormattingEnabled = true;
            this.gridStyle.IntegralHeight = false;
            this.gridStyle.Location = new System.Drawing.Point(78, 7);
            this.gridStyle.Name = "gridStyle";
            this.gridStyle.Size = new System.Drawing.Size(90, 20);
            this.gridStyle.TabIndex = 9;
            this.gridStyle.Value = default(GridStyles);
            // 
            // gridInterval
            // 
            this.gridInterval.DecimalPlaces = 2;
            this.gridInterval.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.gridInterval.Location = new System.Drawing.Point(78, 63);
            this.gridInterval.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.gridInterval.Name = "gridInterval";
            this.gridInterval.Size = new System.Drawing.Size(60, 19);
            this.gridInterval.TabIndex = 14;
            this.gridInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.gridInterval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // unitLabel
            // 
            this.unitLabel.AutoSize = true;
            this.unitLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.unitLabel.Location = new System.Drawing.Point(144, 68);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(23, 12);
            this.unitLabel.TabIndex = 12;
            this.unitLabel.Text = "mm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(9, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "間隔(&V)";
            // 
            // gridColor
            // 
            this.gridColor.Color = System.Drawing.Color.Black;
            this.gridColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gridColor.IsDisplayText = false;
            this.gridColor.Location = new System.Drawing.Point(78, 33);
            this.gridColor.Name = "gridColor";
            this.gridColor.Size = new System.Drawing.Size(75, 21);
            this.gridColor.TabIndex = 11;
            this.gridColor.Text = "grid";
            this.gridColor.UseVisualStyleBackColor = true;
            // 
            // GridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridStyle);
            this.Controls.Add(this.gridInterval);
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.gridColor);
            this.Name = "GridControl";
            this.Size = new System.Drawing.Size(393, 126);
            ((System.ComponentModel.ISupportInitialize)(this.gridInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public GridStyleComboBox gridStyle;
        public System.Windows.Forms.NumericUpDown gridInterval;
        public System.Windows.Forms.Label unitLabel;
        public System.Windows.Forms.Label label4;
        public ColorButton gridColor;
    }
}
