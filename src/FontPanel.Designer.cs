namespace EvvoDex.Template
{
    partial class FontPanel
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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.fontStyleStrikeout = new System.Windows.Forms.CheckBox();
            this.fontStyleUnderline = new System.Windows.Forms.CheckBox();
            this.fontStyleItalic = new System.Windows.Forms.CheckBox();
            this.fontStyleBold = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.fontHeight = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.fontWidth = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxFontSize = new EvvoDex.Library.Controls.FontSizeComboBox();
            this.comboBoxFontName = new EvvoDex.Library.Controls.FontNameComboBox();
            this.unitFontSize = new System.Windows.Forms.Label();
            this.textDirectionVertical = new System.Windows.Forms.RadioButton();
            this.textDirectionHorizontal = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.textSpaceY = new System.Windows.Forms.NumericUpDown();
            this.unitSpaceY = new System.Windows.Forms.Label();
            this.textSpaceX = new System.Windows.Forms.NumericUpDown();
            this.unitSpaceX = new System.Windows.Forms.Label();
            this.textLineAlignmentBottom = new System.Windows.Forms.RadioButton();
            this.textLineAlignmentCenter = new System.Windows.Forms.RadioButton();
            this.textLineAlignmentTop = new System.Windows.Forms.RadioButton();
            this.textAlignmentJustify = new System.Windows.Forms.RadioButton();
            this.textAlignmentRight = new System.Windows.Forms.RadioButton();
            this.textAlignmentCenter = new System.Windows.Forms.RadioButton();
            this.textAlignmentLeft = new System.Windows.Forms.RadioButton();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.frameSizeToCharaSizeCheck = new System.Windows.Forms.CheckBox();
            this.frameSize = new System.Windows.Forms.RadioButton();
            this.characterSize = new System.Windows.Forms.RadioButton();
            this.sentenceControlGroupBox = new System.Windows.Forms.GroupBox();
            this.autoReduce = new System.Windows.Forms.CheckBox();
            this.normalShape = new System.Windows.Forms.CheckBox();
            this.wrapping = new System.Windows.Forms.CheckBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.ratioNum = new System.Windows.Forms.NumericUpDown();
            this.charSpace = new System.Windows.Forms.ComboBox();
            this.nameBalance = new System.Windows.Forms.CheckBox();
            this.nameSpace = new System.Windows.Forms.CheckBox();
            this.nameText = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.sentenceLineGroupBox = new System.Windows.Forms.GroupBox();
            this.sentencePositionGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBoxMergin = new System.Windows.Forms.GroupBox();
            this.merginBottom = new System.Windows.Forms.NumericUpDown();
            this.merginRight = new System.Windows.Forms.NumericUpDown();
            this.merginLeft = new System.Windows.Forms.NumericUpDown();
            this.merginTop = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
            groupBox3.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontWidth)).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textSpaceY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSpaceX)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.sentenceControlGroupBox.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratioNum)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.sentenceLineGroupBox.SuspendLayout();
            this.sentencePositionGroupBox.SuspendLayout();
            this.groupBoxMergin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.merginBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.merginRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.merginLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.merginTop)).BeginInit();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 46);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "サイズ";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(6, 20);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(29, 12);
            label11.TabIndex = 0;
            label11.Text = "名前";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "行間";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "文字間";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(158, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "文字間隔";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.fontStyleStrikeout);
            groupBox3.Controls.Add(this.fontStyleUnderline);
            groupBox3.Controls.Add(this.fontStyleItalic);
            groupBox3.Controls.Add(this.fontStyleBold);
            groupBox3.Location = new System.Drawing.Point(3, 341);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(150, 60);
            groupBox3.TabIndex = 4;
            groupBox3.TabStop = false;
            groupBox3.Text = "スタイル";
            // 
            // fontStyleStrikeout
            // 
            this.fontStyleStrikeout.AutoSize = true;
            this.fontStyleStrikeout.Location = new System.Drawing.Point(69, 39);
            this.fontStyleStrikeout.Name = "fontStyleStrikeout";
            this.fontStyleStrikeout.Size = new System.Drawing.Size(69, 16);
            this.fontStyleStrikeout.TabIndex = 3;
            this.fontStyleStrikeout.Text = "取消し線";
            this.fontStyleStrikeout.UseVisualStyleBackColor = true;
            this.fontStyleStrikeout.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
            // 
            // fontStyleUnderline
            // 
            this.fontStyleUnderline.AutoSize = true;
            this.fontStyleUnderline.Location = new System.Drawing.Point(8, 39);
            this.fontStyleUnderline.Name = "fontStyleUnderline";
            this.fontStyleUnderline.Size = new System.Drawing.Size(48, 16);
            this.fontStyleUnderline.TabIndex = 2;
            this.fontStyleUnderline.Text = "下線";
            this.fontStyleUnderline.UseVisualStyleBackColor = true;
            this.fontStyleUnderline.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
            // 
            // fontStyleItalic
            // 
            this.fontStyleItalic.AutoSize = true;
            this.fontStyleItalic.Location = new System.Drawing.Point(69, 18);
            this.fontStyleItalic.Name = "fontStyleItalic";
            this.fontStyleItalic.Size = new System.Drawing.Size(48, 16);
            this.fontStyleItalic.TabIndex = 1;
            this.fontStyleItalic.Text = "斜体";
            this.fontStyleItalic.UseVisualStyleBackColor = true;
            this.fontStyleItalic.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
            // 
            // fontStyleBold
            // 
            this.fontStyleBold.AutoSize = true;
            this.fontStyleBold.Location = new System.Drawing.Point(8, 18);
            this.fontStyleBold.Name = "fontStyleBold";
            this.fontStyleBold.Size = new System.Drawing.Size(48, 16);
            this.fontStyleBold.TabIndex = 0;
            this.fontStyleBold.Text = "太字";
            this.fontStyleBold.UseVisualStyleBackColor = true;
            this.fontStyleBold.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.label6);
            groupBox1.Controls.Add(this.label4);
            groupBox1.Controls.Add(this.fontHeight);
            groupBox1.Controls.Add(this.label5);
            groupBox1.Controls.Add(this.fontWidth);
            groupBox1.Controls.Add(this.label3);
            groupBox1.Controls.Add(this.comboBoxFontSize);
            groupBox1.Controls.Add(this.comboBoxFontName);
            groupBox1.Controls.Add(this.unitFontSize);
            groupBox1.Controls.Add(this.label8);
            groupBox1.Controls.Add(label11);
            groupBox1.Location = new System.Drawing.Point(3, 75);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(256, 123);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "フォント";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(131, 98);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "mm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(131, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "mm";
            // 
            // fontHeight
            // 
            this.fontHeight.DecimalPlaces = 2;
            this.fontHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.fontHeight.Location = new System.Drawing.Point(62, 93);
            this.fontHeight.Name = "fontHeight";
            this.fontHeight.Size = new System.Drawing.Size(63, 19);
            this.fontHeight.TabIndex = 9;
            this.fontHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.fontHeight.ValueChanged += new System.EventHandler(this.fontHeight_ValueChanged);
            this.fontHeight.Enter += new System.EventHandler(this.fontNumericUpDowns_Enter);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "文字高さ";
            // 
            // fontWidth
            // 
            this.fontWidth.DecimalPlaces = 2;
            this.fontWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.fontWidth.Location = new System.Drawing.Point(62, 68);
            this.fontWidth.Name = "fontWidth";
            this.fontWidth.Size = new System.Drawing.Size(63, 19);
            this.fontWidth.TabIndex = 6;
            this.fontWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.fontWidth.ValueChanged += new System.EventHandler(this.fontWidth_ValueChanged);
            this.fontWidth.Enter += new System.EventHandler(this.fontNumericUpDowns_Enter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "文字幅";
            // 
            // comboBoxFontSize
            // 
            this.comboBoxFontSize.FormattingEnabled = true;
            this.comboBoxFontSize.Location = new System.Drawing.Point(62, 43);
            this.comboBoxFontSize.Name = "comboBoxFontSize";
            this.comboBoxFontSize.Size = new System.Drawing.Size(60, 20);
            this.comboBoxFontSize.TabIndex = 3;
            this.comboBoxFontSize.SelectionChangeCommitted += new System.EventHandler(this.comboBoxFontSize_SelectionChangeCommitted);
            this.comboBoxFontSize.TextChanged += new System.EventHandler(this.comboBoxFontSize_TextChanged);
            // 
            // comboBoxFontName
            // 
            this.comboBoxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFontName.FormattingEnabled = true;
            this.comboBoxFontName.Location = new System.Drawing.Point(41, 18);
            this.comboBoxFontName.Name = "comboBoxFontName";
            this.comboBoxFontName.Size = new System.Drawing.Size(189, 20);
            this.comboBoxFontName.Sorted = true;
            this.comboBoxFontName.TabIndex = 1;
            this.comboBoxFontName.SelectedIndexChanged += new System.EventHandler(this.comboBoxFontName_SelectedIndexChanged);
            // 
            // unitFontSize
            // 
            this.unitFontSize.AutoSize = true;
            this.unitFontSize.Location = new System.Drawing.Point(131, 51);
            this.unitFontSize.Name = "unitFontSize";
            this.unitFontSize.Size = new System.Drawing.Size(15, 12);
            this.unitFontSize.TabIndex = 4;
            this.unitFontSize.Text = "pt";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.textDirectionVertical);
            groupBox2.Controls.Add(this.textDirectionHorizontal);
            groupBox2.Location = new System.Drawing.Point(3, 204);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(256, 42);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "方向";
            // 
            // textDirectionVertical
            // 
            this.textDirectionVertical.AutoSize = true;
            this.textDirectionVertical.Location = new System.Drawing.Point(144, 18);
            this.textDirectionVertical.Name = "textDirectionVertical";
            this.textDirectionVertical.Size = new System.Drawing.Size(56, 16);
            this.textDirectionVertical.TabIndex = 1;
            this.textDirectionVertical.TabStop = true;
            this.textDirectionVertical.Text = "縦書き";
            this.textDirectionVertical.UseVisualStyleBackColor = true;
            this.textDirectionVertical.CheckedChanged += new System.EventHandler(this.textDirection_CheckedChanged);
            // 
            // textDirectionHorizontal
            // 
            this.textDirectionHorizontal.AutoSize = true;
            this.textDirectionHorizontal.Location = new System.Drawing.Point(35, 18);
            this.textDirectionHorizontal.Name = "textDirectionHorizontal";
            this.textDirectionHorizontal.Size = new System.Drawing.Size(56, 16);
            this.textDirectionHorizontal.TabIndex = 0;
            this.textDirectionHorizontal.TabStop = true;
            this.textDirectionHorizontal.Text = "横書き";
            this.textDirectionHorizontal.UseVisualStyleBackColor = true;
            this.textDirectionHorizontal.CheckedChanged += new System.EventHandler(this.textDirection_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 45);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 4;
            this.label10.Text = "左";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(4, 19);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "上";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(140, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 6;
            this.label9.Text = "右";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(140, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 2;
            this.label12.Text = "下";
            // 
            // textSpaceY
            // 
            this.textSpaceY.DecimalPlaces = 2;
            this.textSpaceY.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.textSpaceY.Location = new System.Drawing.Point(55, 42);
            this.textSpaceY.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.textSpaceY.Name = "textSpaceY";
            this.textSpaceY.Size = new System.Drawing.Size(60, 19);
            this.textSpaceY.TabIndex = 4;
            this.textSpaceY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textSpaceY.ValueChanged += new System.EventHandler(this.textSpace_ValueChanged);
            this.textSpaceY.Enter += new System.EventHandler(this.fontNumericUpDowns_Enter);
            // 
            // unitSpaceY
            // 
            this.unitSpaceY.AutoSize = true;
            this.unitSpaceY.Location = new System.Drawing.Point(121, 48);
            this.unitSpaceY.Name = "unitSpaceY";
            this.unitSpaceY.Size = new System.Drawing.Size(23, 12);
            this.unitSpaceY.TabIndex = 0;
            this.unitSpaceY.Text = "mm";
            // 
            // textSpaceX
            // 
            this.textSpaceX.DecimalPlaces = 2;
            this.textSpaceX.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.textSpaceX.Location = new System.Drawing.Point(55, 18);
            this.textSpaceX.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.textSpaceX.Name = "textSpaceX";
            this.textSpaceX.Size = new System.Drawing.Size(60, 19);
            this.textSpaceX.TabIndex = 1;
            this.textSpaceX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textSpaceX.ValueChanged += new System.EventHandler(this.textSpace_ValueChanged);
            this.textSpaceX.Enter += new System.EventHandler(this.fontNumericUpDowns_Enter);
            // 
            // unitSpaceX
            // 
            this.unitSpaceX.AutoSize = true;
            this.unitSpaceX.Location = new System.Drawing.Point(121, 24);
            this.unitSpaceX.Name = "unitSpaceX";
            this.unitSpaceX.Size = new System.Drawing.Size(23, 12);
            this.unitSpaceX.TabIndex = 2;
            this.unitSpaceX.Text = "mm";
            // 
            // textLineAlignmentBottom
            // 
            this.textLineAlignmentBottom.AutoSize = true;
            this.textLineAlignmentBottom.Location = new System.Drawing.Point(6, 66);
            this.textLineAlignmentBottom.Name = "textLineAlignmentBottom";
            this.textLineAlignmentBottom.Size = new System.Drawing.Size(56, 16);
            this.textLineAlignmentBottom.TabIndex = 2;
            this.textLineAlignmentBottom.TabStop = true;
            this.textLineAlignmentBottom.Text = "下揃え";
            this.textLineAlignmentBottom.UseVisualStyleBackColor = true;
            this.textLineAlignmentBottom.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
            // 
            // textLineAlignmentCenter
            // 
            this.textLineAlignmentCenter.AutoSize = true;
            this.textLineAlignmentCenter.Location = new System.Drawing.Point(6, 42);
            this.textLineAlignmentCenter.Name = "textLineAlignmentCenter";
            this.textLineAlignmentCenter.Size = new System.Drawing.Size(68, 16);
            this.textLineAlignmentCenter.TabIndex = 1;
            this.textLineAlignmentCenter.TabStop = true;
            this.textLineAlignmentCenter.Text = "中央揃え";
            this.textLineAlignmentCenter.UseVisualStyleBackColor = true;
            this.textLineAlignmentCenter.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
            // 
            // textLineAlignmentTop
            // 
            this.textLineAlignmentTop.AutoSize = true;
            this.textLineAlignmentTop.Location = new System.Drawing.Point(6, 18);
            this.textLineAlignmentTop.Name = "textLineAlignmentTop";
            this.textLineAlignmentTop.Size = new System.Drawing.Size(56, 16);
            this.textLineAlignmentTop.TabIndex = 0;
            this.textLineAlignmentTop.TabStop = true;
            this.textLineAlignmentTop.Text = "上揃え";
            this.textLineAlignmentTop.UseVisualStyleBackColor = true;
            this.textLineAlignmentTop.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
            // 
            // textAlignmentJustify
            // 
            this.textAlignmentJustify.AutoSize = true;
            this.textAlignmentJustify.Location = new System.Drawing.Point(6, 87);
            this.textAlignmentJustify.Name = "textAlignmentJustify";
            this.textAlignmentJustify.Size = new System.Drawing.Size(71, 16);
            this.textAlignmentJustify.TabIndex = 3;
            this.textAlignmentJustify.TabStop = true;
            this.textAlignmentJustify.Text = "均等割付";
            this.textAlignmentJustify.UseVisualStyleBackColor = true;
            this.textAlignmentJustify.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
            // 
            // textAlignmentRight
            // 
            this.textAlignmentRight.AutoSize = true;
            this.textAlignmentRight.Location = new System.Drawing.Point(6, 64);
            this.textAlignmentRight.Name = "textAlignmentRight";
            this.textAlignmentRight.Size = new System.Drawing.Size(56, 16);
            this.textAlignmentRight.TabIndex = 2;
            this.textAlignmentRight.TabStop = true;
            this.textAlignmentRight.Text = "右揃え";
            this.textAlignmentRight.UseVisualStyleBackColor = true;
            this.textAlignmentRight.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
            // 
            // textAlignmentCenter
            // 
            this.textAlignmentCenter.AutoSize = true;
            this.textAlignmentCenter.Location = new System.Drawing.Point(6, 41);
            this.textAlignmentCenter.Name = "textAlignmentCenter";
            this.textAlignmentCenter.Size = new System.Drawing.Size(68, 16);
            this.textAlignmentCenter.TabIndex = 1;
            this.textAlignmentCenter.TabStop = true;
            this.textAlignmentCenter.Text = "中央揃え";
            this.textAlignmentCenter.UseVisualStyleBackColor = true;
            this.textAlignmentCenter.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
            // 
            // textAlignmentLeft
            // 
            this.textAlignmentLeft.AutoSize = true;
            this.textAlignmentLeft.Location = new System.Drawing.Point(6, 18);
            this.textAlignmentLeft.Name = "textAlignmentLeft";
            this.textAlignmentLeft.Size = new System.Drawing.Size(56, 16);
            this.textAlignmentLeft.TabIndex = 0;
            this.textAlignmentLeft.TabStop = true;
            this.textAlignmentLeft.Text = "左揃え";
            this.textAlignmentLeft.UseVisualStyleBackColor = true;
            this.textAlignmentLeft.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.frameSizeToCharaSizeCheck);
            this.groupBox8.Controls.Add(this.frameSize);
            this.groupBox8.Controls.Add(this.characterSize);
            this.groupBox8.Location = new System.Drawing.Point(3, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(256, 66);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "構成";
            // 
            // frameSizeToCharaSizeCheck
            // 
            this.frameSizeToCharaSizeCheck.Checked = true;
            this.frameSizeToCharaSizeCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.frameSizeToCharaSizeCheck.Location = new System.Drawing.Point(18, 41);
            this.frameSizeToCharaSizeCheck.Name = "frameSizeToCharaSizeCheck";
            this.frameSizeToCharaSizeCheck.Size = new System.Drawing.Size(190, 19);
            this.frameSizeToCharaSizeCheck.TabIndex = 2;
            this.frameSizeToCharaSizeCheck.Text = "文字サイズに枠サイズを合わせる";
            this.frameSizeToCharaSizeCheck.UseVisualStyleBackColor = true;
            this.frameSizeToCharaSizeCheck.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
            // 
            // frameSize
            // 
            this.frameSize.AutoSize = true;
            this.frameSize.Enabled = false;
            this.frameSize.Location = new System.Drawing.Point(131, 19);
            this.frameSize.Name = "frameSize";
            this.frameSize.Size = new System.Drawing.Size(88, 16);
            this.frameSize.TabIndex = 1;
            this.frameSize.TabStop = true;
            this.frameSize.Text = "枠サイズ優先";
            this.frameSize.UseVisualStyleBackColor = true;
            this.frameSize.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
            // 
            // characterSize
            // 
            this.characterSize.AutoSize = true;
            this.characterSize.Location = new System.Drawing.Point(18, 19);
            this.characterSize.Name = "characterSize";
            this.characterSize.Size = new System.Drawing.Size(100, 16);
            this.characterSize.TabIndex = 0;
            this.characterSize.TabStop = true;
            this.characterSize.Text = "文字サイズ優先";
            this.characterSize.UseVisualStyleBackColor = true;
            this.characterSize.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
            // 
            // sentenceControlGroupBox
            // 
            this.sentenceControlGroupBox.Controls.Add(this.autoReduce);
            this.sentenceControlGroupBox.Controls.Add(this.normalShape);
            this.sentenceControlGroupBox.Controls.Add(this.wrapping);
            this.sentenceControlGroupBox.Enabled = false;
            this.sentenceControlGroupBox.Location = new System.Drawing.Point(3, 252);
            this.sentenceControlGroupBox.Name = "sentenceControlGroupBox";
            this.sentenceControlGroupBox.Size = new System.Drawing.Size(150, 83);
            this.sentenceControlGroupBox.TabIndex = 3;
            this.sentenceControlGroupBox.TabStop = false;
            this.sentenceControlGroupBox.Text = "文字制御";
            // 
            // autoReduce
            // 
            this.autoReduce.AutoSize = true;
            this.autoReduce.Location = new System.Drawing.Point(14, 61);
            this.autoReduce.Name = "autoReduce";
            this.autoReduce.Size = new System.Drawing.Size(72, 16);
            this.autoReduce.TabIndex = 2;
            this.autoReduce.Text = "自動縮小";
            this.autoReduce.UseVisualStyleBackColor = true;
            this.autoReduce.CheckedChanged += new System.EventHandler(this.autoReduce_CheckedChanged);
            // 
            // normalShape
            // 
            this.normalShape.AutoSize = true;
            this.normalShape.Location = new System.Drawing.Point(14, 39);
            this.normalShape.Name = "normalShape";
            this.normalShape.Size = new System.Drawing.Size(84, 16);
            this.normalShape.TabIndex = 1;
            this.normalShape.Text = "長平体禁止";
            this.normalShape.UseVisualStyleBackColor = true;
            this.normalShape.CheckedChanged += new System.EventHandler(this.normalShape_CheckedChanged);
            // 
            // wrapping
            // 
            this.wrapping.AutoSize = true;
            this.wrapping.Location = new System.Drawing.Point(14, 17);
            this.wrapping.Name = "wrapping";
            this.wrapping.Size = new System.Drawing.Size(65, 16);
            this.wrapping.TabIndex = 0;
            this.wrapping.Text = "折り返し";
            this.wrapping.UseVisualStyleBackColor = true;
            this.wrapping.CheckedChanged += new System.EventHandler(this.wrapping_CheckedChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.ratioNum);
            this.groupBox9.Controls.Add(this.charSpace);
            this.groupBox9.Controls.Add(this.label7);
            this.groupBox9.Controls.Add(this.nameBalance);
            this.groupBox9.Controls.Add(this.nameSpace);
            this.groupBox9.Controls.Add(this.nameText);
            this.groupBox9.Location = new System.Drawing.Point(3, 566);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(256, 86);
            this.groupBox9.TabIndex = 9;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "名前";
            // 
            // ratioNum
            // 
            this.ratioNum.DecimalPlaces = 1;
            this.ratioNum.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.ratioNum.Location = new System.Drawing.Point(158, 56);
            this.ratioNum.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.ratioNum.Name = "ratioNum";
            this.ratioNum.Size = new System.Drawing.Size(60, 19);
            this.ratioNum.TabIndex = 5;
            this.ratioNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ratioNum.ValueChanged += new System.EventHandler(this.ratioNum_ValueChanged);
            this.ratioNum.Enter += new System.EventHandler(this.fontNumericUpDowns_Enter);
            // 
            // charSpace
            // 
            this.charSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.charSpace.FormattingEnabled = true;
            this.charSpace.Items.AddRange(new object[] {
            "狭め",
            "ふつう",
            "広め",
            "倍率指定"});
            this.charSpace.Location = new System.Drawing.Point(158, 31);
            this.charSpace.Name = "charSpace";
            this.charSpace.Size = new System.Drawing.Size(72, 20);
            this.charSpace.TabIndex = 4;
            this.charSpace.SelectedIndexChanged += new System.EventHandler(this.charSpace_SelectedIndexChanged);
            // 
            // nameBalance
            // 
            this.nameBalance.AutoSize = true;
            this.nameBalance.Location = new System.Drawing.Point(8, 56);
            this.nameBalance.Name = "nameBalance";
            this.nameBalance.Size = new System.Drawing.Size(146, 16);
            this.nameBalance.TabIndex = 3;
            this.nameBalance.Text = "姓名のバランスを調整する";
            this.nameBalance.UseVisualStyleBackColor = true;
            this.nameBalance.CheckedChanged += new System.EventHandler(this.nameBalance_CheckedChanged);
            // 
            // nameSpace
            // 
            this.nameSpace.AutoSize = true;
            this.nameSpace.Location = new System.Drawing.Point(8, 37);
            this.nameSpace.Name = "nameSpace";
            this.nameSpace.Size = new System.Drawing.Size(145, 16);
            this.nameSpace.TabIndex = 2;
            this.nameSpace.Text = "姓名間に空白を挿入する";
            this.nameSpace.UseVisualStyleBackColor = true;
            this.nameSpace.CheckedChanged += new System.EventHandler(this.nameSpace_CheckedChanged);
            // 
            // nameText
            // 
            this.nameText.AutoSize = true;
            this.nameText.Location = new System.Drawing.Point(8, 17);
            this.nameText.Name = "nameText";
            this.nameText.Size = new System.Drawing.Size(48, 16);
            this.nameText.TabIndex = 1;
            this.nameText.Text = "名前";
            this.nameText.UseVisualStyleBackColor = true;
            this.nameText.CheckedChanged += new System.EventHandler(this.nameText_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textSpaceY);
            this.groupBox5.Controls.Add(this.unitSpaceY);
            this.groupBox5.Controls.Add(this.textSpaceX);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.unitSpaceX);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Location = new System.Drawing.Point(3, 407);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(150, 69);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "間隔";
            // 
            // sentenceLineGroupBox
            // 
            this.sentenceLineGroupBox.Controls.Add(this.textLineAlignmentBottom);
            this.sentenceLineGroupBox.Controls.Add(this.textLineAlignmentCenter);
            this.sentenceLineGroupBox.Controls.Add(this.textLineAlignmentTop);
            this.sentenceLineGroupBox.Enabled = false;
            this.sentenceLineGroupBox.Location = new System.Drawing.Point(156, 367);
            this.sentenceLineGroupBox.Name = "sentenceLineGroupBox";
            this.sentenceLineGroupBox.Size = new System.Drawing.Size(103, 88);
            this.sentenceLineGroupBox.TabIndex = 7;
            this.sentenceLineGroupBox.TabStop = false;
            this.sentenceLineGroupBox.Text = "行配置";
            // 
            // sentencePositionGroupBox
            // 
            this.sentencePositionGroupBox.Controls.Add(this.textAlignmentJustify);
            this.sentencePositionGroupBox.Controls.Add(this.textAlignmentRight);
            this.sentencePositionGroupBox.Controls.Add(this.textAlignmentCenter);
            this.sentencePositionGroupBox.Controls.Add(this.textAlignmentLeft);
            this.sentencePositionGroupBox.Enabled = false;
            this.sentencePositionGroupBox.Location = new System.Drawing.Point(156, 252);
            this.sentencePositionGroupBox.Name = "sentencePositionGroupBox";
            this.sentencePositionGroupBox.Size = new System.Drawing.Size(103, 109);
            this.sentencePositionGroupBox.TabIndex = 6;
            this.sentencePositionGroupBox.TabStop = false;
            this.sentencePositionGroupBox.Text = "文字配置";
            // 
            // groupBoxMergin
            // 
            this.groupBoxMergin.Controls.Add(this.merginBottom);
            this.groupBoxMergin.Controls.Add(this.label12);
            this.groupBoxMergin.Controls.Add(this.merginRight);
            this.groupBoxMergin.Controls.Add(this.label9);
            this.groupBoxMergin.Controls.Add(this.merginLeft);
            this.groupBoxMergin.Controls.Add(this.merginTop);
            this.groupBoxMergin.Controls.Add(this.label10);
            this.groupBoxMergin.Controls.Add(this.label13);
            this.groupBoxMergin.Location = new System.Drawing.Point(3, 482);
            this.groupBoxMergin.Name = "groupBoxMergin";
            this.groupBoxMergin.Size = new System.Drawing.Size(256, 68);
            this.groupBoxMergin.TabIndex = 8;
            this.groupBoxMergin.TabStop = false;
            this.groupBoxMergin.Text = "余白(mm)";
            // 
            // merginBottom
            // 
            this.merginBottom.DecimalPlaces = 2;
            this.merginBottom.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.merginBottom.Location = new System.Drawing.Point(170, 19);
            this.merginBottom.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.merginBottom.Name = "merginBottom";
            this.merginBottom.Size = new System.Drawing.Size(60, 19);
            this.merginBottom.TabIndex = 3;
            this.merginBottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.merginBottom.ValueChanged += new System.EventHandler(this.merginBottom_ValueChanged);
            this.merginBottom.Enter += new System.EventHandler(this.fontNumericUpDowns_Enter);
            // 
            // merginRight
            // 
            this.merginRight.DecimalPlaces = 2;
            this.merginRight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.merginRight.Location = new System.Drawing.Point(170, 43);
            this.merginRight.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.merginRight.Name = "merginRight";
            this.merginRight.Size = new System.Drawing.Size(60, 19);
            this.merginRight.TabIndex = 7;
            this.merginRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.merginRight.ValueChanged += new System.EventHandler(this.merginRight_ValueChanged);
            this.merginRight.Enter += new System.EventHandler(this.fontNumericUpDowns_Enter);
            // 
            // merginLeft
            // 
            this.merginLeft.DecimalPlaces = 2;
            this.merginLeft.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.merginLeft.Location = new System.Drawing.Point(51, 43);
            this.merginLeft.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.merginLeft.Name = "merginLeft";
            this.merginLeft.Size = new System.Drawing.Size(60, 19);
            this.merginLeft.TabIndex = 5;
            this.merginLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.merginLeft.ValueChanged += new System.EventHandler(this.merginLeft_ValueChanged);
            this.merginLeft.Enter += new System.EventHandler(this.fontNumericUpDowns_Enter);
            // 
            // merginTop
            // 
            this.merginTop.DecimalPlaces = 2;
            this.merginTop.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.merginTop.Location = new System.Drawing.Point(52, 19);
            this.merginTop.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.merginTop.Name = "merginTop";
            this.merginTop.Size = new System.Drawing.Size(60, 19);
            this.merginTop.TabIndex = 1;
            this.merginTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.merginTop.ValueChanged += new System.EventHandler(this.merginTop_ValueChanged);
            this.merginTop.Enter += new System.EventHandler(this.fontNumericUpDowns_Enter);
            // 
            // FontPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBoxMergin);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.sentenceControlGroupBox);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(groupBox2);
            this.Controls.Add(this.sentenceLineGroupBox);
            this.Controls.Add(this.sentencePositionGroupBox);
            this.Name = "FontPanel";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(265, 658);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontWidth)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textSpaceY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSpaceX)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.sentenceControlGroupBox.ResumeLayout(false);
            this.sentenceControlGroupBox.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratioNum)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.sentenceLineGroupBox.ResumeLayout(false);
            this.sentenceLineGroupBox.PerformLayout();
            this.sentencePositionGroupBox.ResumeLayout(false);
            this.sentencePositionGroupBox.PerformLayout();
            this.groupBoxMergin.ResumeLayout(false);
            this.groupBoxMergin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.merginBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.merginRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.merginLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.merginTop)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox fontStyleStrikeout;
        private System.Windows.Forms.CheckBox fontStyleUnderline;
        private System.Windows.Forms.CheckBox fontStyleItalic;
        private System.Windows.Forms.CheckBox fontStyleBold;
        private System.Windows.Forms.NumericUpDown textSpaceY;
        private System.Windows.Forms.Label unitSpaceY;
        private System.Windows.Forms.NumericUpDown textSpaceX;
        private System.Windows.Forms.RadioButton textDirectionVertical;
        private System.Windows.Forms.RadioButton textDirectionHorizontal;
        private System.Windows.Forms.RadioButton textLineAlignmentBottom;
        private System.Windows.Forms.RadioButton textLineAlignmentCenter;
        private System.Windows.Forms.RadioButton textLineAlignmentTop;
        private System.Windows.Forms.RadioButton textAlignmentJustify;
        private System.Windows.Forms.RadioButton textAlignmentRight;
        private System.Windows.Forms.RadioButton textAlignmentCenter;
        private System.Windows.Forms.RadioButton textAlignmentLeft;
        private EvvoDex.Library.Controls.FontSizeComboBox comboBoxFontSize;
        private EvvoDex.Library.Controls.FontNameComboBox comboBoxFontName;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton characterSize;
        private System.Windows.Forms.RadioButton frameSize;
        private System.Windows.Forms.NumericUpDown fontWidth;
        private System.Windows.Forms.NumericUpDown fontHeight;
        private System.Windows.Forms.CheckBox normalShape;
        private System.Windows.Forms.CheckBox wrapping;
        private System.Windows.Forms.CheckBox autoReduce;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.CheckBox nameText;
        private System.Windows.Forms.CheckBox nameBalance;
        private System.Windows.Forms.CheckBox nameSpace;
        private System.Windows.Forms.ComboBox charSpace;
        private System.Windows.Forms.NumericUpDown ratioNum;
        private System.Windows.Forms.GroupBox sentenceControlGroupBox;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox sentenceLineGroupBox;
        private System.Windows.Forms.GroupBox sentencePositionGroupBox;
        private System.Windows.Forms.CheckBox frameSizeToCharaSizeCheck;
        private System.Windows.Forms.GroupBox groupBoxMergin;
        private System.Windows.Forms.NumericUpDown merginLeft;
        private System.Windows.Forms.NumericUpDown merginTop;
        private System.Windows.Forms.NumericUpDown merginBottom;
        private System.Windows.Forms.NumericUpDown merginRight;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label unitSpaceX;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label unitFontSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
    }
}
