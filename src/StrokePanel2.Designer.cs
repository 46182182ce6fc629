namespace EvvoDex.Template
{
    partial class StrokePanel2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.unitWidth = new System.Windows.Forms.Label();
            this.width = new System.Windows.Forms.NumericUpDown();
            this.dashStyle = new System.Windows.Forms.ComboBox();
            this.brushPanel = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.width)).BeginInit();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 20);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(17, 12);
            label2.TabIndex = 0;
            label2.Text = "幅";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.unitWidth);
            groupBox2.Controls.Add(this.width);
            groupBox2.Controls.Add(label2);
            groupBox2.Location = new System.Drawing.Point(142, 3);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(117, 43);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "幅";
            // 
            // unitWidth
            // 
            this.unitWidth.AutoSize = true;
            this.unitWidth.Location = new System.Drawing.Point(86, 25);
            this.unitWidth.Name = "unitWidth";
            this.unitWidth.Size = new System.Drawing.Size(23, 12);
            this.unitWidth.TabIndex = 2;
            this.unitWidth.Text = "mm";
            // 
            // width
            // 
            this.width.DecimalPlaces = 1;
            this.width.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.width.Location = new System.Drawing.Point(30, 18);
            this.width.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.width.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.width.Name = "width";
            this.width.Size = new System.Drawing.Size(50, 19);
            this.width.TabIndex = 1;
            this.width.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.width.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.width.ValueChanged += new System.EventHandler(this.strokeWidth_ValueChanged);
            this.width.Enter += new System.EventHandler(this.strokeWidth_Enter);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.dashStyle);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(133, 43);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "実線/点線の種類";
            // 
            // dashStyle
            // 
            this.dashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dashStyle.FormattingEnabled = true;
            this.dashStyle.Items.AddRange(new object[] {
            "実線",
            "破線",
            "一点鎖線",
            "二点鎖線",
            "点線"});
            this.dashStyle.Location = new System.Drawing.Point(41, 17);
            this.dashStyle.Name = "dashStyle";
            this.dashStyle.Size = new System.Drawing.Size(82, 20);
            this.dashStyle.TabIndex = 1;
            this.dashStyle.SelectedIndexChanged += new System.EventHandler(this.dashStyle_SelectedIndexChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(29, 12);
            label1.TabIndex = 0;
            label1.Text = "種類";
            // 
            // brushPanel
            // 
            this.brushPanel.AutoSize = true;
            this.brushPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.brushPanel.Location = new System.Drawing.Point(0, 50);
            this.brushPanel.Name = "brushPanel";
            this.brushPanel.Size = new System.Drawing.Size(0, 0);
            this.brushPanel.TabIndex = 9;
            // 
            // StrokePanel2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.brushPanel);
            this.Controls.Add(groupBox1);
            this.Controls.Add(groupBox2);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StrokePanel2";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(265, 200);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.width)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown width;
        private System.Windows.Forms.Label unitWidth;
        private System.Windows.Forms.Panel brushPanel;
        private System.Windows.Forms.ComboBox dashStyle;
    }
}
