namespace EvvoDex.Template
{
	partial class MultiStrokePanel
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		private void InitializeComponent()
		{
			this.unitWidth = new System.Windows.Forms.Label();
			this.width = new System.Windows.Forms.NumericUpDown();
			this.dashStyle = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.dashCap = new System.Windows.Forms.ComboBox();
			this.lineJoin = new System.Windows.Forms.ComboBox();
			this.endCap = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.startCap = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.brushPanel = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.width)).BeginInit();
			groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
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
			this.width.Enter += new System.EventHandler(this.width_Enter);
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
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.dashCap);
			this.groupBox3.Controls.Add(this.lineJoin);
			this.groupBox3.Controls.Add(this.endCap);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.startCap);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Location = new System.Drawing.Point(3, 52);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(256, 70);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "形状";
			// 
			// dashCap
			// 
			this.dashCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dashCap.FormattingEnabled = true;
			this.dashCap.Items.AddRange(new object[] {
            "平坦",
            "丸み",
            "四角形",
            "三角形"});
			this.dashCap.Location = new System.Drawing.Point(182, 18);
			this.dashCap.Name = "dashCap";
			this.dashCap.Size = new System.Drawing.Size(60, 20);
			this.dashCap.TabIndex = 1;
			// 
			// lineJoin
			// 
			this.lineJoin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lineJoin.FormattingEnabled = true;
			this.lineJoin.Items.AddRange(new object[] {
            "鋭角",
            "面取り",
            "角丸"});
			this.lineJoin.Location = new System.Drawing.Point(66, 18);
			this.lineJoin.Name = "lineJoin";
			this.lineJoin.Size = new System.Drawing.Size(60, 20);
			this.lineJoin.TabIndex = 3;
			// 
			// endCap
			// 
			this.endCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.endCap.FormattingEnabled = true;
			this.endCap.Items.AddRange(new object[] {
            "平坦",
            "丸み",
            "四角形",
            "三角形"});
			this.endCap.Location = new System.Drawing.Point(182, 44);
			this.endCap.Name = "endCap";
			this.endCap.Size = new System.Drawing.Size(60, 20);
			this.endCap.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(133, 21);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "破線";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "接合点";
			// 
			// startCap
			// 
			this.startCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.startCap.FormattingEnabled = true;
			this.startCap.Items.AddRange(new object[] {
            "平坦",
            "丸み",
            "四角形",
            "三角形"});
			this.startCap.Location = new System.Drawing.Point(66, 44);
			this.startCap.Name = "startCap";
			this.startCap.Size = new System.Drawing.Size(60, 20);
			this.startCap.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(133, 47);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(41, 12);
			this.label6.TabIndex = 6;
			this.label6.Text = "終了点";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(17, 47);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 12);
			this.label5.TabIndex = 4;
			this.label5.Text = "開始点";
			// 
			// brushPanel
			// 
			this.brushPanel.AutoSize = true;
			this.brushPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.brushPanel.Location = new System.Drawing.Point(0, 52);
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size(0, 0);
			this.brushPanel.TabIndex = 9;
			// 
			// MultiStrokePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.brushPanel);
			this.Controls.Add(groupBox1);
			this.Controls.Add(groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "MultiStrokePanel";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(280, 50);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.width)).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.NumericUpDown width;
		private System.Windows.Forms.Label unitWidth;
		private System.Windows.Forms.ComboBox endCap;
		private System.Windows.Forms.ComboBox startCap;
		private System.Windows.Forms.Panel brushPanel;
		private System.Windows.Forms.ComboBox lineJoin;
		private System.Windows.Forms.ComboBox dashStyle;
		private System.Windows.Forms.ComboBox dashCap;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox3;
	}
}
