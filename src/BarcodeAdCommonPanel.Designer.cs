namespace EvvoDex.Template {
	partial class BarcodeAdCommonPanel {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				ColorPalette.PaletteChanged -= colorPalette_PaletteChanged;
			}
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		private void InitializeComponent() {
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBoxCommonSetting = new System.Windows.Forms.GroupBox();
			this.frameSizeToCharaSizeCheck = new System.Windows.Forms.CheckBox();
			this.adjustGroupBox = new System.Windows.Forms.GroupBox();
			this.radioButtonadjustManual = new System.Windows.Forms.RadioButton();
			this.radioButtonAdjustAuto = new System.Windows.Forms.RadioButton();
			this.labelPrinterDpi = new System.Windows.Forms.Label();
			this.cellAdjust = new System.Windows.Forms.NumericUpDown();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cellPitch_mm = new System.Windows.Forms.NumericUpDown();
			this.cellPitch_dot = new System.Windows.Forms.NumericUpDown();
			this.foreWColor = new EvvoDex.Library.Controls.ColorPickerButton();
			this.foreBColor = new EvvoDex.Library.Controls.ColorPickerButton();
			this.quietZone = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.macroRadioButton = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboQRModel = new System.Windows.Forms.ComboBox();
			this.comboCodeType = new System.Windows.Forms.ComboBox();
			this.comboGS1Model = new System.Windows.Forms.ComboBox();
			this.inputGroupBox = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.btnWizard = new System.Windows.Forms.Button();
			this.macroChangeValueGroupBox = new System.Windows.Forms.GroupBox();
			this.macroValueTextBox = new System.Windows.Forms.TextBox();
			this.groupBoxBarAdjust = new System.Windows.Forms.GroupBox();
			this.labelPaperType = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.labelAdjustValue = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.labelMediaType = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
			this.groupBoxCommonSetting.SuspendLayout();
			this.adjustGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cellAdjust)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cellPitch_mm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cellPitch_dot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.quietZone)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.inputGroupBox.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.macroChangeValueGroupBox.SuspendLayout();
			this.groupBoxBarAdjust.SuspendLayout();
			this.SuspendLayout();
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(172, 44);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(21, 12);
			this.label6.TabIndex = 6;
			this.label6.Text = "dot";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label3.Location = new System.Drawing.Point(172, 23);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(23, 12);
			label3.TabIndex = 4;
			label3.Text = "mm";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label4.Location = new System.Drawing.Point(78, 23);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(21, 12);
			label4.TabIndex = 3;
			label4.Text = "dot";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label8.Location = new System.Drawing.Point(183, 147);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(23, 12);
			label8.TabIndex = 5;
			label8.Text = "cell";
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label10.Location = new System.Drawing.Point(119, 175);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(41, 12);
			label10.TabIndex = 8;
			label10.Text = "背景色";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label9.Location = new System.Drawing.Point(21, 175);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(37, 12);
			label9.TabIndex = 6;
			label9.Text = "バー色";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label7.Location = new System.Drawing.Point(21, 145);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(29, 12);
			label7.TabIndex = 3;
			label7.Text = "余白";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(10, 39);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 12);
			this.label5.TabIndex = 5;
			this.label5.Text = "補正量";
			// 
			// groupBoxCommonSetting
			// 
			this.groupBoxCommonSetting.Controls.Add(this.frameSizeToCharaSizeCheck);
			this.groupBoxCommonSetting.Controls.Add(this.adjustGroupBox);
			this.groupBoxCommonSetting.Controls.Add(this.groupBox3);
			this.groupBoxCommonSetting.Controls.Add(this.foreWColor);
			this.groupBoxCommonSetting.Controls.Add(this.foreBColor);
			this.groupBoxCommonSetting.Controls.Add(this.quietZone);
			this.groupBoxCommonSetting.Controls.Add(label8);
			this.groupBoxCommonSetting.Controls.Add(label10);
			this.groupBoxCommonSetting.Controls.Add(label9);
			this.groupBoxCommonSetting.Controls.Add(label7);
			this.groupBoxCommonSetting.Location = new System.Drawing.Point(3, 314);
			this.groupBoxCommonSetting.Name = "groupBoxCommonSetting";
			this.groupBoxCommonSetting.Size = new System.Drawing.Size(256, 220);
			this.groupBoxCommonSetting.TabIndex = 5;
			this.groupBoxCommonSetting.TabStop = false;
			this.groupBoxCommonSetting.Text = "共通設定";
			// 
			// frameSizeToCharaSizeCheck
			// 
			this.frameSizeToCharaSizeCheck.Checked = true;
			this.frameSizeToCharaSizeCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.frameSizeToCharaSizeCheck.Location = new System.Drawing.Point(23, 199);
			this.frameSizeToCharaSizeCheck.Name = "frameSizeToCharaSizeCheck";
			this.frameSizeToCharaSizeCheck.Size = new System.Drawing.Size(190, 19);
			this.frameSizeToCharaSizeCheck.TabIndex = 8;
			this.frameSizeToCharaSizeCheck.Text = "コードサイズに枠サイズを合わせる";
			this.frameSizeToCharaSizeCheck.UseVisualStyleBackColor = true;
			this.frameSizeToCharaSizeCheck.CheckedChanged += new System.EventHandler(this.frameSizeToCharaSizeCheck_CheckedChanged);
			// 
			// adjustGroupBox
			// 
			this.adjustGroupBox.Controls.Add(this.radioButtonadjustManual);
			this.adjustGroupBox.Controls.Add(this.radioButtonAdjustAuto);
			this.adjustGroupBox.Controls.Add(this.labelPrinterDpi);
			this.adjustGroupBox.Controls.Add(this.cellAdjust);
			this.adjustGroupBox.Controls.Add(this.label5);
			this.adjustGroupBox.Controls.Add(this.label6);
			this.adjustGroupBox.Location = new System.Drawing.Point(11, 70);
			this.adjustGroupBox.Name = "adjustGroupBox";
			this.adjustGroupBox.Size = new System.Drawing.Size(236, 62);
			this.adjustGroupBox.TabIndex = 2;
			this.adjustGroupBox.TabStop = false;
			this.adjustGroupBox.Text = "補正量";
			// 
			// radioButtonadjustManual
			// 
			this.radioButtonadjustManual.AutoSize = true;
			this.radioButtonadjustManual.Location = new System.Drawing.Point(80, 15);
			this.radioButtonadjustManual.Name = "radioButtonadjustManual";
			this.radioButtonadjustManual.Size = new System.Drawing.Size(47, 16);
			this.radioButtonadjustManual.TabIndex = 2;
			this.radioButtonadjustManual.TabStop = true;
			this.radioButtonadjustManual.Text = "手動";
			this.radioButtonadjustManual.UseVisualStyleBackColor = true;
			// 
			// radioButtonAdjustAuto
			// 
			this.radioButtonAdjustAuto.AutoSize = true;
			this.radioButtonAdjustAuto.Location = new System.Drawing.Point(18, 15);
			this.radioButtonAdjustAuto.Name = "radioButtonAdjustAuto";
			this.radioButtonAdjustAuto.Size = new System.Drawing.Size(47, 16);
			this.radioButtonAdjustAuto.TabIndex = 1;
			this.radioButtonAdjustAuto.TabStop = true;
			this.radioButtonAdjustAuto.Text = "自動";
			this.radioButtonAdjustAuto.UseVisualStyleBackColor = true;
			this.radioButtonAdjustAuto.CheckedChanged += new System.EventHandler(this.radioButtonAdjustAuto_CheckedChanged);
			// 
			// labelPrinterDpi
			// 
			this.labelPrinterDpi.AutoSize = true;
			this.labelPrinterDpi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPrinterDpi.Location = new System.Drawing.Point(154, 19);
			this.labelPrinterDpi.Name = "labelPrinterDpi";
			this.labelPrinterDpi.Size = new System.Drawing.Size(44, 12);
			this.labelPrinterDpi.TabIndex = 4;
			this.labelPrinterDpi.Text = "1200dpi";
			// 
			// cellAdjust
			// 
			this.cellAdjust.Location = new System.Drawing.Point(106, 37);
			this.cellAdjust.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.cellAdjust.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
			this.cellAdjust.Name = "cellAdjust";
			this.cellAdjust.Size = new System.Drawing.Size(60, 19);
			this.cellAdjust.TabIndex = 3;
			this.cellAdjust.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cellAdjust.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.cellAdjust.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
			this.cellAdjust.Enter += new System.EventHandler(this.brcdNumericUpDowns_Enter);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(label3);
			this.groupBox3.Controls.Add(this.cellPitch_mm);
			this.groupBox3.Controls.Add(this.cellPitch_dot);
			this.groupBox3.Controls.Add(label4);
			this.groupBox3.Location = new System.Drawing.Point(11, 18);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(236, 46);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "最小単位";
			// 
			// cellPitch_mm
			// 
			this.cellPitch_mm.DecimalPlaces = 2;
			this.cellPitch_mm.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.cellPitch_mm.Location = new System.Drawing.Point(106, 16);
			this.cellPitch_mm.Name = "cellPitch_mm";
			this.cellPitch_mm.Size = new System.Drawing.Size(60, 19);
			this.cellPitch_mm.TabIndex = 2;
			this.cellPitch_mm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cellPitch_mm.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.cellPitch_mm.ValueChanged += new System.EventHandler(this.cellPitch_mm_ValueChanged);
			this.cellPitch_mm.Enter += new System.EventHandler(this.brcdNumericUpDowns_Enter);
			// 
			// cellPitch_dot
			// 
			this.cellPitch_dot.Location = new System.Drawing.Point(12, 16);
			this.cellPitch_dot.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.cellPitch_dot.Name = "cellPitch_dot";
			this.cellPitch_dot.Size = new System.Drawing.Size(60, 19);
			this.cellPitch_dot.TabIndex = 1;
			this.cellPitch_dot.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cellPitch_dot.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.cellPitch_dot.ValueChanged += new System.EventHandler(this.cellPitch_dot_ValueChanged);
			this.cellPitch_dot.Enter += new System.EventHandler(this.brcdNumericUpDowns_Enter);
			// 
			// foreWColor
			// 
			this.foreWColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.foreWColor.AutoHeight = true;
			this.foreWColor.CanSelectTable = true;
			this.foreWColor.Color = System.Drawing.Color.Black;
			this.foreWColor.Colors = null;
			this.foreWColor.DefaultFilePath = null;
			this.foreWColor.IsColorTable = false;
			this.foreWColor.ListSize = new System.Drawing.Size(5, 5);
			this.foreWColor.Location = new System.Drawing.Point(164, 170);
			this.foreWColor.Name = "foreWColor";
			this.foreWColor.SelectTableButtonVisible = false;
			this.foreWColor.Size = new System.Drawing.Size(46, 23);
			this.foreWColor.TabIndex = 9;
			this.foreWColor.TableSet = 0;
			this.foreWColor.UserFilePath = null;
			this.foreWColor.UseVisualStyleBackColor = true;
			this.foreWColor.ColorChanged += new System.EventHandler(this.colorButtons_Click);
			// 
			// foreBColor
			// 
			this.foreBColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.foreBColor.AutoHeight = true;
			this.foreBColor.CanSelectTable = true;
			this.foreBColor.Color = System.Drawing.Color.Black;
			this.foreBColor.Colors = null;
			this.foreBColor.DefaultFilePath = null;
			this.foreBColor.IsColorTable = false;
			this.foreBColor.ListSize = new System.Drawing.Size(5, 5);
			this.foreBColor.Location = new System.Drawing.Point(63, 170);
			this.foreBColor.Name = "foreBColor";
			this.foreBColor.SelectTableButtonVisible = false;
			this.foreBColor.Size = new System.Drawing.Size(46, 23);
			this.foreBColor.TabIndex = 7;
			this.foreBColor.TableSet = 0;
			this.foreBColor.UserFilePath = null;
			this.foreBColor.UseVisualStyleBackColor = true;
			this.foreBColor.ColorChanged += new System.EventHandler(this.colorButtons_Click);
			// 
			// quietZone
			// 
			this.quietZone.Location = new System.Drawing.Point(117, 140);
			this.quietZone.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.quietZone.Name = "quietZone";
			this.quietZone.Size = new System.Drawing.Size(60, 19);
			this.quietZone.TabIndex = 4;
			this.quietZone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.quietZone.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.quietZone.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
			this.quietZone.Enter += new System.EventHandler(this.brcdNumericUpDowns_Enter);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.macroRadioButton);
			this.groupBox1.Controls.Add(this.radioButton1);
			this.groupBox1.Controls.Add(this.radioButton3);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 51);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "データ種類";
			// 
			// macroRadioButton
			// 
			this.macroRadioButton.AutoSize = true;
			this.macroRadioButton.Location = new System.Drawing.Point(80, 22);
			this.macroRadioButton.Name = "macroRadioButton";
			this.macroRadioButton.Size = new System.Drawing.Size(49, 16);
			this.macroRadioButton.TabIndex = 1;
			this.macroRadioButton.TabStop = true;
			this.macroRadioButton.Text = "マクロ";
			this.macroRadioButton.UseVisualStyleBackColor = true;
			this.macroRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new System.Drawing.Point(11, 22);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(47, 16);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "固定";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.AutoSize = true;
			this.radioButton3.Location = new System.Drawing.Point(151, 22);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(67, 16);
			this.radioButton3.TabIndex = 2;
			this.radioButton3.TabStop = true;
			this.radioButton3.Text = "差し込み";
			this.radioButton3.UseVisualStyleBackColor = true;
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.comboQRModel);
			this.groupBox2.Controls.Add(this.comboCodeType);
			this.groupBox2.Controls.Add(this.comboGS1Model);
			this.groupBox2.Location = new System.Drawing.Point(3, 60);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(256, 52);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "コード種類";
			// 
			// comboQRModel
			// 
			this.comboQRModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboQRModel.FormattingEnabled = true;
			this.comboQRModel.Location = new System.Drawing.Point(16, 19);
			this.comboQRModel.Name = "comboQRModel";
			this.comboQRModel.Size = new System.Drawing.Size(221, 20);
			this.comboQRModel.TabIndex = 4;
			this.comboQRModel.SelectedIndexChanged += new System.EventHandler(this.comboQRModel_SelectedIndexChanged);
			// 
			// comboCodeType
			// 
			this.comboCodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboCodeType.FormattingEnabled = true;
			this.comboCodeType.Location = new System.Drawing.Point(16, 19);
			this.comboCodeType.Name = "comboCodeType";
			this.comboCodeType.Size = new System.Drawing.Size(221, 20);
			this.comboCodeType.TabIndex = 2;
			this.comboCodeType.SelectedIndexChanged += new System.EventHandler(this.codeType_SelectedIndexChanged);
			// 
			// comboGS1Model
			// 
			this.comboGS1Model.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboGS1Model.DropDownWidth = 120;
			this.comboGS1Model.FormattingEnabled = true;
			this.comboGS1Model.Location = new System.Drawing.Point(16, 19);
			this.comboGS1Model.Name = "comboGS1Model";
			this.comboGS1Model.Size = new System.Drawing.Size(189, 20);
			this.comboGS1Model.TabIndex = 3;
			this.comboGS1Model.Tag = "RSS";
			this.comboGS1Model.Visible = false;
			this.comboGS1Model.SelectedIndexChanged += new System.EventHandler(this.comboGS1Model_SelectedIndexChanged);
			// 
			// inputGroupBox
			// 
			this.inputGroupBox.Controls.Add(this.textBox1);
			this.inputGroupBox.Location = new System.Drawing.Point(3, 118);
			this.inputGroupBox.Name = "inputGroupBox";
			this.inputGroupBox.Size = new System.Drawing.Size(256, 161);
			this.inputGroupBox.TabIndex = 3;
			this.inputGroupBox.TabStop = false;
			this.inputGroupBox.Text = "入力データ";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(9, 18);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(227, 137);
			this.textBox1.TabIndex = 2;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.listBox1);
			this.groupBox4.Location = new System.Drawing.Point(3, 118);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(256, 161);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "差し込み列";
			this.groupBox4.Visible = false;
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(9, 17);
			this.listBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(228, 136);
			this.listBox1.TabIndex = 2;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// btnWizard
			// 
			this.btnWizard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnWizard.Location = new System.Drawing.Point(83, 285);
			this.btnWizard.Name = "btnWizard";
			this.btnWizard.Size = new System.Drawing.Size(86, 23);
			this.btnWizard.TabIndex = 6;
			this.btnWizard.Text = "マクロの編集";
			this.btnWizard.UseVisualStyleBackColor = true;
			this.btnWizard.Visible = false;
			this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
			// 
			// macroChangeValueGroupBox
			// 
			this.macroChangeValueGroupBox.Controls.Add(this.macroValueTextBox);
			this.macroChangeValueGroupBox.Enabled = false;
			this.macroChangeValueGroupBox.Location = new System.Drawing.Point(3, 190);
			this.macroChangeValueGroupBox.Name = "macroChangeValueGroupBox";
			this.macroChangeValueGroupBox.Size = new System.Drawing.Size(256, 89);
			this.macroChangeValueGroupBox.TabIndex = 4;
			this.macroChangeValueGroupBox.TabStop = false;
			this.macroChangeValueGroupBox.Text = "マクロ式";
			// 
			// macroValueTextBox
			// 
			this.macroValueTextBox.Location = new System.Drawing.Point(9, 18);
			this.macroValueTextBox.Multiline = true;
			this.macroValueTextBox.Name = "macroValueTextBox";
			this.macroValueTextBox.Size = new System.Drawing.Size(227, 65);
			this.macroValueTextBox.TabIndex = 2;
			this.macroValueTextBox.TextChanged += new System.EventHandler(this.macroValueTextBox_TextChanged);
			// 
			// groupBoxBarAdjust
			// 
			this.groupBoxBarAdjust.Controls.Add(this.labelPaperType);
			this.groupBoxBarAdjust.Controls.Add(this.label25);
			this.groupBoxBarAdjust.Controls.Add(this.labelAdjustValue);
			this.groupBoxBarAdjust.Controls.Add(this.label26);
			this.groupBoxBarAdjust.Controls.Add(this.labelMediaType);
			this.groupBoxBarAdjust.Controls.Add(this.label24);
			this.groupBoxBarAdjust.Location = new System.Drawing.Point(6, 540);
			this.groupBoxBarAdjust.Name = "groupBoxBarAdjust";
			this.groupBoxBarAdjust.Size = new System.Drawing.Size(256, 92);
			this.groupBoxBarAdjust.TabIndex = 7;
			this.groupBoxBarAdjust.TabStop = false;
			this.groupBoxBarAdjust.Text = "バーコード設定";
			// 
			// labelPaperType
			// 
			this.labelPaperType.AutoSize = true;
			this.labelPaperType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPaperType.Location = new System.Drawing.Point(76, 46);
			this.labelPaperType.Name = "labelPaperType";
			this.labelPaperType.Size = new System.Drawing.Size(92, 12);
			this.labelPaperType.TabIndex = 68;
			this.labelPaperType.Text = "： ラベル/TOF無し";
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label25.Location = new System.Drawing.Point(17, 46);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(53, 12);
			this.label25.TabIndex = 67;
			this.label25.Text = "用紙形状";
			// 
			// labelAdjustValue
			// 
			this.labelAdjustValue.AutoSize = true;
			this.labelAdjustValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelAdjustValue.Location = new System.Drawing.Point(76, 70);
			this.labelAdjustValue.Name = "labelAdjustValue";
			this.labelAdjustValue.Size = new System.Drawing.Size(27, 12);
			this.labelAdjustValue.TabIndex = 3;
			this.labelAdjustValue.Text = "： -1";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label26.Location = new System.Drawing.Point(18, 70);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(41, 12);
			this.label26.TabIndex = 2;
			this.label26.Text = "調整値";
			// 
			// labelMediaType
			// 
			this.labelMediaType.AutoSize = true;
			this.labelMediaType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelMediaType.Location = new System.Drawing.Point(76, 22);
			this.labelMediaType.Name = "labelMediaType";
			this.labelMediaType.Size = new System.Drawing.Size(129, 12);
			this.labelMediaType.TabIndex = 1;
			this.labelMediaType.Text = "： 高品位 薄紙マットコート";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label24.Location = new System.Drawing.Point(17, 22);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(53, 12);
			this.label24.TabIndex = 0;
			this.label24.Text = "用紙種類";
			// 
			// BarcodeAdCommonPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.groupBoxBarAdjust);
			this.Controls.Add(this.btnWizard);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBoxCommonSetting);
			this.Controls.Add(this.macroChangeValueGroupBox);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.inputGroupBox);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "BarcodeAdCommonPanel";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(268, 638);
			this.groupBoxCommonSetting.ResumeLayout(false);
			this.groupBoxCommonSetting.PerformLayout();
			this.adjustGroupBox.ResumeLayout(false);
			this.adjustGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cellAdjust)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cellPitch_mm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cellPitch_dot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.quietZone)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.inputGroupBox.ResumeLayout(false);
			this.inputGroupBox.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.macroChangeValueGroupBox.ResumeLayout(false);
			this.macroChangeValueGroupBox.PerformLayout();
			this.groupBoxBarAdjust.ResumeLayout(false);
			this.groupBoxBarAdjust.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private EvvoDex.Library.Controls.ColorPickerButton foreWColor;
		private EvvoDex.Library.Controls.ColorPickerButton foreBColor;
		private System.Windows.Forms.NumericUpDown quietZone;
		private System.Windows.Forms.NumericUpDown cellAdjust;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox comboCodeType;
		private System.Windows.Forms.GroupBox inputGroupBox;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button btnWizard;
		private System.Windows.Forms.RadioButton macroRadioButton;
		private System.Windows.Forms.GroupBox macroChangeValueGroupBox;
		private System.Windows.Forms.TextBox macroValueTextBox;
		private System.Windows.Forms.ComboBox comboGS1Model;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.NumericUpDown cellPitch_dot;
		private System.Windows.Forms.NumericUpDown cellPitch_mm;
		private System.Windows.Forms.GroupBox adjustGroupBox;
		private System.Windows.Forms.RadioButton radioButtonadjustManual;
		private System.Windows.Forms.RadioButton radioButtonAdjustAuto;
		private System.Windows.Forms.Label labelPrinterDpi;
		private System.Windows.Forms.GroupBox groupBoxBarAdjust;
		private System.Windows.Forms.Label labelAdjustValue;
		private System.Windows.Forms.Label labelMediaType;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.GroupBox groupBoxCommonSetting;
		private System.Windows.Forms.Label labelPaperType;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.ComboBox comboQRModel;
		private System.Windows.Forms.CheckBox frameSizeToCharaSizeCheck;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
	}
}
