namespace EvvoDex.Template
{
	partial class BarcodeAdPanel2
	{
		private System.ComponentModel.IContainer components = null;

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
			this.label7 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.qrGroupBox = new System.Windows.Forms.GroupBox();
			this.ContainBinaryCheckBox = new System.Windows.Forms.CheckBox();
			this.eccLevel = new System.Windows.Forms.ComboBox();
			this.qrVersionAuto = new System.Windows.Forms.CheckBox();
			this.modelNo = new System.Windows.Forms.ComboBox();
			this.qrVersion = new System.Windows.Forms.NumericUpDown();
			this.pdf417GroupBox = new System.Windows.Forms.GroupBox();
			this.pdf417ColumnAuto = new System.Windows.Forms.CheckBox();
			this.pdf417Ecc = new System.Windows.Forms.ComboBox();
			this.pdf417RowAuto = new System.Windows.Forms.CheckBox();
			this.pdf417HWratio = new System.Windows.Forms.ComboBox();
			this.pdf417Model = new System.Windows.Forms.ComboBox();
			this.pdf417XYratio = new System.Windows.Forms.NumericUpDown();
			this.pdf417Column = new System.Windows.Forms.NumericUpDown();
			this.pdf417Row = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
			this.qrGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.qrVersion)).BeginInit();
			this.pdf417GroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pdf417XYratio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pdf417Column)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pdf417Row)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(6, 72);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(78, 12);
			label3.TabIndex = 5;
			label3.Text = "誤り訂正レベル";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label9.Location = new System.Drawing.Point(6, 148);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(85, 12);
			label9.TabIndex = 12;
			label9.Text = "エラー訂正レベル";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(6, 97);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(41, 12);
			this.label7.TabIndex = 8;
			this.label7.Text = "縦横比";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label4.Location = new System.Drawing.Point(6, 21);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(58, 12);
			label4.TabIndex = 0;
			label4.Text = "モデル番号";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label8.Location = new System.Drawing.Point(6, 122);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(37, 12);
			label8.TabIndex = 10;
			label8.Text = "段高さ";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "バージョン";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(6, 71);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(29, 12);
			this.label6.TabIndex = 5;
			this.label6.Text = "桁数";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(6, 46);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(29, 12);
			this.label5.TabIndex = 2;
			this.label5.Text = "段数";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(6, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "モデル番号";
			// 
			// qrGroupBox
			// 
			this.qrGroupBox.Controls.Add(this.ContainBinaryCheckBox);
			this.qrGroupBox.Controls.Add(this.label1);
			this.qrGroupBox.Controls.Add(this.eccLevel);
			this.qrGroupBox.Controls.Add(this.qrVersionAuto);
			this.qrGroupBox.Controls.Add(this.modelNo);
			this.qrGroupBox.Controls.Add(label3);
			this.qrGroupBox.Controls.Add(this.qrVersion);
			this.qrGroupBox.Controls.Add(this.label2);
			this.qrGroupBox.Location = new System.Drawing.Point(3, 3);
			this.qrGroupBox.Name = "qrGroupBox";
			this.qrGroupBox.Size = new System.Drawing.Size(256, 119);
			this.qrGroupBox.TabIndex = 0;
			this.qrGroupBox.TabStop = false;
			this.qrGroupBox.Text = "QR コード";
			// 
			// ContainBinaryCheckBox
			// 
			this.ContainBinaryCheckBox.AutoSize = true;
			this.ContainBinaryCheckBox.Location = new System.Drawing.Point(101, 97);
			this.ContainBinaryCheckBox.Name = "ContainBinaryCheckBox";
			this.ContainBinaryCheckBox.Size = new System.Drawing.Size(119, 16);
			this.ContainBinaryCheckBox.TabIndex = 7;
			this.ContainBinaryCheckBox.Text = "バイナリデータを含む";
			this.ContainBinaryCheckBox.UseVisualStyleBackColor = true;
			this.ContainBinaryCheckBox.CheckedChanged += new System.EventHandler(this.ContainBinaryCheckBox_CheckedChanged);
			// 
			// eccLevel
			// 
			this.eccLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.eccLevel.FormattingEnabled = true;
			this.eccLevel.Items.AddRange(new object[] {
            "L（7%）",
            "M（15%）",
            "Q（25%）",
            "H（30%）"});
			this.eccLevel.Location = new System.Drawing.Point(100, 69);
			this.eccLevel.Name = "eccLevel";
			this.eccLevel.Size = new System.Drawing.Size(130, 20);
			this.eccLevel.TabIndex = 6;
			this.eccLevel.Tag = "QR";
			this.eccLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
			// 
			// qrVersionAuto
			// 
			this.qrVersionAuto.AutoSize = true;
			this.qrVersionAuto.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.qrVersionAuto.Location = new System.Drawing.Point(166, 45);
			this.qrVersionAuto.Name = "qrVersionAuto";
			this.qrVersionAuto.Size = new System.Drawing.Size(48, 16);
			this.qrVersionAuto.TabIndex = 4;
			this.qrVersionAuto.Tag = "QR, DataMatrix";
			this.qrVersionAuto.Text = "自動";
			this.qrVersionAuto.UseVisualStyleBackColor = true;
			this.qrVersionAuto.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
			// 
			// modelNo
			// 
			this.modelNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.modelNo.FormattingEnabled = true;
			this.modelNo.Location = new System.Drawing.Point(100, 18);
			this.modelNo.Name = "modelNo";
			this.modelNo.Size = new System.Drawing.Size(130, 20);
			this.modelNo.TabIndex = 1;
			this.modelNo.Tag = "QR";
			this.modelNo.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
			// 
			// qrVersion
			// 
			this.qrVersion.Location = new System.Drawing.Point(100, 44);
			this.qrVersion.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.qrVersion.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.qrVersion.Name = "qrVersion";
			this.qrVersion.Size = new System.Drawing.Size(60, 19);
			this.qrVersion.TabIndex = 3;
			this.qrVersion.Tag = "QR, DataMatrix";
			this.qrVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.qrVersion.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.qrVersion.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
			this.qrVersion.Enter += new System.EventHandler(this.numericUpDowns_Enter);
			// 
			// pdf417GroupBox
			// 
			this.pdf417GroupBox.Controls.Add(this.pdf417ColumnAuto);
			this.pdf417GroupBox.Controls.Add(this.pdf417Ecc);
			this.pdf417GroupBox.Controls.Add(this.pdf417RowAuto);
			this.pdf417GroupBox.Controls.Add(label9);
			this.pdf417GroupBox.Controls.Add(this.label7);
			this.pdf417GroupBox.Controls.Add(label4);
			this.pdf417GroupBox.Controls.Add(this.pdf417HWratio);
			this.pdf417GroupBox.Controls.Add(this.pdf417Model);
			this.pdf417GroupBox.Controls.Add(label8);
			this.pdf417GroupBox.Controls.Add(this.label6);
			this.pdf417GroupBox.Controls.Add(this.pdf417XYratio);
			this.pdf417GroupBox.Controls.Add(this.pdf417Column);
			this.pdf417GroupBox.Controls.Add(this.pdf417Row);
			this.pdf417GroupBox.Controls.Add(this.label5);
			this.pdf417GroupBox.Location = new System.Drawing.Point(3, 142);
			this.pdf417GroupBox.Name = "pdf417GroupBox";
			this.pdf417GroupBox.Size = new System.Drawing.Size(256, 171);
			this.pdf417GroupBox.TabIndex = 1;
			this.pdf417GroupBox.TabStop = false;
			this.pdf417GroupBox.Text = "PDF417";
			// 
			// pdf417ColumnAuto
			// 
			this.pdf417ColumnAuto.AutoSize = true;
			this.pdf417ColumnAuto.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pdf417ColumnAuto.Location = new System.Drawing.Point(166, 70);
			this.pdf417ColumnAuto.Name = "pdf417ColumnAuto";
			this.pdf417ColumnAuto.Size = new System.Drawing.Size(48, 16);
			this.pdf417ColumnAuto.TabIndex = 7;
			this.pdf417ColumnAuto.Tag = "PDF417";
			this.pdf417ColumnAuto.Text = "自動";
			this.pdf417ColumnAuto.UseVisualStyleBackColor = true;
			this.pdf417ColumnAuto.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
			// 
			// pdf417Ecc
			// 
			this.pdf417Ecc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pdf417Ecc.FormattingEnabled = true;
			this.pdf417Ecc.Items.AddRange(new object[] {
            "L（7%）",
            "M（15%）",
            "Q（25%）",
            "H（30%）"});
			this.pdf417Ecc.Location = new System.Drawing.Point(101, 145);
			this.pdf417Ecc.Name = "pdf417Ecc";
			this.pdf417Ecc.Size = new System.Drawing.Size(130, 20);
			this.pdf417Ecc.TabIndex = 13;
			this.pdf417Ecc.Tag = "PDF417";
			this.pdf417Ecc.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
			// 
			// pdf417RowAuto
			// 
			this.pdf417RowAuto.AutoSize = true;
			this.pdf417RowAuto.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pdf417RowAuto.Location = new System.Drawing.Point(166, 45);
			this.pdf417RowAuto.Name = "pdf417RowAuto";
			this.pdf417RowAuto.Size = new System.Drawing.Size(48, 16);
			this.pdf417RowAuto.TabIndex = 4;
			this.pdf417RowAuto.Tag = "PDF417";
			this.pdf417RowAuto.Text = "自動";
			this.pdf417RowAuto.UseVisualStyleBackColor = true;
			this.pdf417RowAuto.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
			// 
			// pdf417HWratio
			// 
			this.pdf417HWratio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pdf417HWratio.FormattingEnabled = true;
			this.pdf417HWratio.Location = new System.Drawing.Point(100, 94);
			this.pdf417HWratio.Name = "pdf417HWratio";
			this.pdf417HWratio.Size = new System.Drawing.Size(130, 20);
			this.pdf417HWratio.TabIndex = 9;
			this.pdf417HWratio.Tag = "PDF417";
			this.pdf417HWratio.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
			// 
			// pdf417Model
			// 
			this.pdf417Model.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pdf417Model.FormattingEnabled = true;
			this.pdf417Model.Location = new System.Drawing.Point(100, 18);
			this.pdf417Model.Name = "pdf417Model";
			this.pdf417Model.Size = new System.Drawing.Size(130, 20);
			this.pdf417Model.TabIndex = 1;
			this.pdf417Model.Tag = "PDF417";
			this.pdf417Model.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
			// 
			// pdf417XYratio
			// 
			this.pdf417XYratio.Location = new System.Drawing.Point(100, 120);
			this.pdf417XYratio.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.pdf417XYratio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.pdf417XYratio.Name = "pdf417XYratio";
			this.pdf417XYratio.Size = new System.Drawing.Size(60, 19);
			this.pdf417XYratio.TabIndex = 11;
			this.pdf417XYratio.Tag = "PDF417";
			this.pdf417XYratio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.pdf417XYratio.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.pdf417XYratio.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
			this.pdf417XYratio.Enter += new System.EventHandler(this.numericUpDowns_Enter);
			// 
			// pdf417Column
			// 
			this.pdf417Column.Location = new System.Drawing.Point(100, 69);
			this.pdf417Column.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.pdf417Column.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.pdf417Column.Name = "pdf417Column";
			this.pdf417Column.Size = new System.Drawing.Size(60, 19);
			this.pdf417Column.TabIndex = 6;
			this.pdf417Column.Tag = "PDF417";
			this.pdf417Column.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.pdf417Column.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.pdf417Column.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
			this.pdf417Column.Enter += new System.EventHandler(this.numericUpDowns_Enter);
			// 
			// pdf417Row
			// 
			this.pdf417Row.Location = new System.Drawing.Point(100, 44);
			this.pdf417Row.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
			this.pdf417Row.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.pdf417Row.Name = "pdf417Row";
			this.pdf417Row.Size = new System.Drawing.Size(60, 19);
			this.pdf417Row.TabIndex = 3;
			this.pdf417Row.Tag = "PDF417";
			this.pdf417Row.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.pdf417Row.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.pdf417Row.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
			this.pdf417Row.Enter += new System.EventHandler(this.numericUpDowns_Enter);
			// 
			// BarcodeAdPanel2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.pdf417GroupBox);
			this.Controls.Add(this.qrGroupBox);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "BarcodeAdPanel2";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(265, 319);
			this.qrGroupBox.ResumeLayout(false);
			this.qrGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.qrVersion)).EndInit();
			this.pdf417GroupBox.ResumeLayout(false);
			this.pdf417GroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pdf417XYratio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pdf417Column)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pdf417Row)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ComboBox modelNo;
		private System.Windows.Forms.ComboBox eccLevel;
		private System.Windows.Forms.NumericUpDown qrVersion;
		private System.Windows.Forms.GroupBox qrGroupBox;
		private System.Windows.Forms.CheckBox qrVersionAuto;
		private System.Windows.Forms.GroupBox pdf417GroupBox;
		private System.Windows.Forms.CheckBox pdf417ColumnAuto;
		private System.Windows.Forms.ComboBox pdf417Ecc;
		private System.Windows.Forms.CheckBox pdf417RowAuto;
		private System.Windows.Forms.ComboBox pdf417HWratio;
		private System.Windows.Forms.ComboBox pdf417Model;
		private System.Windows.Forms.NumericUpDown pdf417XYratio;
		private System.Windows.Forms.NumericUpDown pdf417Column;
		private System.Windows.Forms.NumericUpDown pdf417Row;
		private System.Windows.Forms.CheckBox ContainBinaryCheckBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
	}
}
