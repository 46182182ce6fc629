namespace EvvoDex.Template
{
    partial class FigureProperty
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.shapeClosed = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label13 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            this.shapeArc = new System.Windows.Forms.RadioButton();
            this.shapePie = new System.Windows.Forms.RadioButton();
            this.shapeChord = new System.Windows.Forms.RadioButton();
            this.shapeClockwise = new System.Windows.Forms.CheckBox();
            this.shapeEndAngle = new System.Windows.Forms.NumericUpDown();
            this.shapeStartAngle = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.verticallyNumericUpDown = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label14 = new System.Windows.Forms.Label();
            this.horizontallyNumericUpDown = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label horizontallyValueLabel = new System.Windows.Forms.Label();
            this.shapeRadiusY = new System.Windows.Forms.NumericUpDown();
            this.shapeRadiusX = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            this.shapePolygon = new System.Windows.Forms.RadioButton();
            this.shapeStar = new System.Windows.Forms.RadioButton();
            this.shapeRatio = new System.Windows.Forms.NumericUpDown();
            this.shapeNumber = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.strokePage = new System.Windows.Forms.TabPage();
            this.fillPage = new System.Windows.Forms.TabPage();
            this.shapePage = new System.Windows.Forms.TabPage();
            this.shapePageMainPanel = new System.Windows.Forms.Panel();
            this.blockPage = new System.Windows.Forms.TabPage();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shapeEndAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapeStartAngle)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticallyNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontallyNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapeRadiusY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapeRadiusX)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shapeRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapeNumber)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.shapePage.SuspendLayout();
            this.shapePageMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.shapeClosed);
            this.groupBox4.Location = new System.Drawing.Point(3, 282);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(256, 39);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "オプション";
            // 
            // shapeClosed
            // 
            this.shapeClosed.AutoSize = true;
            this.shapeClosed.Location = new System.Drawing.Point(9, 18);
            this.shapeClosed.Name = "shapeClosed";
            this.shapeClosed.Size = new System.Drawing.Size(106, 16);
            this.shapeClosed.TabIndex = 0;
            this.shapeClosed.Text = "閉じた形状にする";
            this.shapeClosed.UseVisualStyleBackColor = true;
            this.shapeClosed.CheckedChanged += new System.EventHandler(this.shapeClosed_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel2);
            this.groupBox3.Controls.Add(this.shapeClockwise);
            this.groupBox3.Controls.Add(this.shapeEndAngle);
            this.groupBox3.Controls.Add(this.shapeStartAngle);
            this.groupBox3.Controls.Add(label12);
            this.groupBox3.Controls.Add(label13);
            this.groupBox3.Controls.Add(label10);
            this.groupBox3.Controls.Add(label11);
            this.groupBox3.Location = new System.Drawing.Point(3, 168);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(256, 108);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "円弧";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(label9);
            this.panel2.Controls.Add(this.shapeArc);
            this.panel2.Controls.Add(this.shapePie);
            this.panel2.Controls.Add(this.shapeChord);
            this.panel2.Location = new System.Drawing.Point(6, 18);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(226, 18);
            this.panel2.TabIndex = 4;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(145, 45);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(17, 12);
            label11.TabIndex = 6;
            label11.Text = "度";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(6, 41);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(53, 12);
            label10.TabIndex = 4;
            label10.Text = "開始角度";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(145, 69);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(17, 12);
            label13.TabIndex = 9;
            label13.Text = "度";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(6, 65);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(53, 12);
            label12.TabIndex = 7;
            label12.Text = "終了角度";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(0, 2);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(29, 12);
            label9.TabIndex = 0;
            label9.Text = "形状";
            // 
            // shapeArc
            // 
            this.shapeArc.AutoSize = true;
            this.shapeArc.Location = new System.Drawing.Point(65, 0);
            this.shapeArc.Name = "shapeArc";
            this.shapeArc.Size = new System.Drawing.Size(47, 16);
            this.shapeArc.TabIndex = 1;
            this.shapeArc.TabStop = true;
            this.shapeArc.Text = "円弧";
            this.shapeArc.UseVisualStyleBackColor = true;
            this.shapeArc.CheckedChanged += new System.EventHandler(this.shapeArc_CheckedChanged);
            // 
            // shapePie
            // 
            this.shapePie.AutoSize = true;
            this.shapePie.Location = new System.Drawing.Point(118, 0);
            this.shapePie.Name = "shapePie";
            this.shapePie.Size = new System.Drawing.Size(47, 16);
            this.shapePie.TabIndex = 2;
            this.shapePie.TabStop = true;
            this.shapePie.Text = "扇形";
            this.shapePie.UseVisualStyleBackColor = true;
            this.shapePie.CheckedChanged += new System.EventHandler(this.shapeArc_CheckedChanged);
            // 
            // shapeChord
            // 
            this.shapeChord.AutoSize = true;
            this.shapeChord.Location = new System.Drawing.Point(171, 0);
            this.shapeChord.Name = "shapeChord";
            this.shapeChord.Size = new System.Drawing.Size(47, 16);
            this.shapeChord.TabIndex = 3;
            this.shapeChord.TabStop = true;
            this.shapeChord.Text = "弓形";
            this.shapeChord.UseVisualStyleBackColor = true;
            this.shapeChord.CheckedChanged += new System.EventHandler(this.shapeArc_CheckedChanged);
            // 
            // shapeClockwise
            // 
            this.shapeClockwise.AutoSize = true;
            this.shapeClockwise.Location = new System.Drawing.Point(9, 87);
            this.shapeClockwise.Name = "shapeClockwise";
            this.shapeClockwise.Size = new System.Drawing.Size(153, 16);
            this.shapeClockwise.TabIndex = 10;
            this.shapeClockwise.Text = "回転方向を時計回りにする";
            this.shapeClockwise.UseVisualStyleBackColor = true;
            this.shapeClockwise.CheckedChanged += new System.EventHandler(this.shapeClockwise_CheckedChanged);
            // 
            // shapeEndAngle
            // 
            this.shapeEndAngle.DecimalPlaces = 1;
            this.shapeEndAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shapeEndAngle.Location = new System.Drawing.Point(92, 63);
            this.shapeEndAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.shapeEndAngle.Name = "shapeEndAngle";
            this.shapeEndAngle.Size = new System.Drawing.Size(50, 19);
            this.shapeEndAngle.TabIndex = 8;
            this.shapeEndAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shapeEndAngle.ValueChanged += new System.EventHandler(this.shapeAngle_Changed);
            this.shapeEndAngle.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
            // 
            // shapeStartAngle
            // 
            this.shapeStartAngle.DecimalPlaces = 1;
            this.shapeStartAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shapeStartAngle.Location = new System.Drawing.Point(92, 39);
            this.shapeStartAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.shapeStartAngle.Name = "shapeStartAngle";
            this.shapeStartAngle.Size = new System.Drawing.Size(50, 19);
            this.shapeStartAngle.TabIndex = 5;
            this.shapeStartAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shapeStartAngle.ValueChanged += new System.EventHandler(this.shapeAngle_Changed);
            this.shapeStartAngle.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.verticallyNumericUpDown);
            this.groupBox1.Controls.Add(label14);
            this.groupBox1.Controls.Add(this.horizontallyNumericUpDown);
            this.groupBox1.Controls.Add(horizontallyValueLabel);
            this.groupBox1.Controls.Add(this.shapeRadiusY);
            this.groupBox1.Controls.Add(this.shapeRadiusX);
            this.groupBox1.Controls.Add(label2);
            this.groupBox1.Controls.Add(label3);
            this.groupBox1.Controls.Add(label4);
            this.groupBox1.Controls.Add(label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 66);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "四角形";
            // 
            // verticallyNumericUpDown
            // 
            this.verticallyNumericUpDown.DecimalPlaces = 1;
            this.verticallyNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.verticallyNumericUpDown.Location = new System.Drawing.Point(162, 41);
            this.verticallyNumericUpDown.Name = "verticallyNumericUpDown";
            this.verticallyNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.verticallyNumericUpDown.TabIndex = 8;
            this.verticallyNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.verticallyNumericUpDown.ValueChanged += new System.EventHandler(this.SharpRectangle_mmValueChanged);
            this.verticallyNumericUpDown.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(214, 47);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(23, 12);
            label14.TabIndex = 9;
            label14.Text = "mm";
            // 
            // horizontallyNumericUpDown
            // 
            this.horizontallyNumericUpDown.DecimalPlaces = 1;
            this.horizontallyNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.horizontallyNumericUpDown.Location = new System.Drawing.Point(162, 17);
            this.horizontallyNumericUpDown.Name = "horizontallyNumericUpDown";
            this.horizontallyNumericUpDown.Size = new System.Drawing.Size(50, 19);
            this.horizontallyNumericUpDown.TabIndex = 3;
            this.horizontallyNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.horizontallyNumericUpDown.ValueChanged += new System.EventHandler(this.SharpRectangle_mmValueChanged);
            this.horizontallyNumericUpDown.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
            // 
            // horizontallyValueLabel
            // 
            horizontallyValueLabel.AutoSize = true;
            horizontallyValueLabel.Location = new System.Drawing.Point(214, 24);
            horizontallyValueLabel.Name = "horizontallyValueLabel";
            horizontallyValueLabel.Size = new System.Drawing.Size(23, 12);
            horizontallyValueLabel.TabIndex = 4;
            horizontallyValueLabel.Text = "mm";
            // 
            // shapeRadiusY
            // 
            this.shapeRadiusY.DecimalPlaces = 1;
            this.shapeRadiusY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shapeRadiusY.Location = new System.Drawing.Point(92, 42);
            this.shapeRadiusY.Name = "shapeRadiusY";
            this.shapeRadiusY.Size = new System.Drawing.Size(50, 19);
            this.shapeRadiusY.TabIndex = 6;
            this.shapeRadiusY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shapeRadiusY.ValueChanged += new System.EventHandler(this.shapeRectangle_ValueChanged);
            this.shapeRadiusY.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
            // 
            // shapeRadiusX
            // 
            this.shapeRadiusX.DecimalPlaces = 1;
            this.shapeRadiusX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shapeRadiusX.Location = new System.Drawing.Point(92, 17);
            this.shapeRadiusX.Name = "shapeRadiusX";
            this.shapeRadiusX.Size = new System.Drawing.Size(50, 19);
            this.shapeRadiusX.TabIndex = 1;
            this.shapeRadiusX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shapeRadiusX.ValueChanged += new System.EventHandler(this.shapeRectangle_ValueChanged);
            this.shapeRadiusX.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(83, 12);
            label2.TabIndex = 5;
            label2.Text = "丸め比率(垂直)";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(145, 24);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(11, 12);
            label3.TabIndex = 2;
            label3.Text = "%";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(145, 48);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(11, 12);
            label4.TabIndex = 7;
            label4.Text = "%";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 19);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(83, 12);
            label1.TabIndex = 0;
            label1.Text = "丸め比率(水平)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.shapeRatio);
            this.groupBox2.Controls.Add(this.shapeNumber);
            this.groupBox2.Controls.Add(label6);
            this.groupBox2.Controls.Add(label8);
            this.groupBox2.Controls.Add(label7);
            this.groupBox2.Location = new System.Drawing.Point(3, 75);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(256, 87);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "多角形";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(label5);
            this.panel1.Controls.Add(this.shapePolygon);
            this.panel1.Controls.Add(this.shapeStar);
            this.panel1.Location = new System.Drawing.Point(5, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(226, 18);
            this.panel1.TabIndex = 4;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(0, 2);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(29, 12);
            label5.TabIndex = 0;
            label5.Text = "形状";
            // 
            // shapePolygon
            // 
            this.shapePolygon.AutoSize = true;
            this.shapePolygon.Location = new System.Drawing.Point(66, 1);
            this.shapePolygon.Name = "shapePolygon";
            this.shapePolygon.Size = new System.Drawing.Size(59, 16);
            this.shapePolygon.TabIndex = 1;
            this.shapePolygon.TabStop = true;
            this.shapePolygon.Text = "多角形";
            this.shapePolygon.UseVisualStyleBackColor = true;
            this.shapePolygon.CheckedChanged += new System.EventHandler(this.shapePolygon_Changed);
            // 
            // shapeStar
            // 
            this.shapeStar.AutoSize = true;
            this.shapeStar.Location = new System.Drawing.Point(142, 1);
            this.shapeStar.Name = "shapeStar";
            this.shapeStar.Size = new System.Drawing.Size(47, 16);
            this.shapeStar.TabIndex = 2;
            this.shapeStar.TabStop = true;
            this.shapeStar.Text = "星形";
            this.shapeStar.UseVisualStyleBackColor = true;
            this.shapeStar.CheckedChanged += new System.EventHandler(this.shapePolygon_Changed);
            // 
            // shapeRatio
            // 
            this.shapeRatio.DecimalPlaces = 1;
            this.shapeRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shapeRatio.Location = new System.Drawing.Point(92, 63);
            this.shapeRatio.Name = "shapeRatio";
            this.shapeRatio.Size = new System.Drawing.Size(50, 19);
            this.shapeRatio.TabIndex = 6;
            this.shapeRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shapeRatio.Value = new decimal(new int[] {
            38,
            0,
            0,
            0});
            this.shapeRatio.ValueChanged += new System.EventHandler(this.shapePolygon_Changed);
            this.shapeRatio.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
            // 
            // shapeNumber
            // 
            this.shapeNumber.Location = new System.Drawing.Point(92, 39);
            this.shapeNumber.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.shapeNumber.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.shapeNumber.Name = "shapeNumber";
            this.shapeNumber.Size = new System.Drawing.Size(50, 19);
            this.shapeNumber.TabIndex = 4;
            this.shapeNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shapeNumber.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.shapeNumber.ValueChanged += new System.EventHandler(this.shapePolygon_Changed);
            this.shapeNumber.Enter += new System.EventHandler(this.figureNumericUpDowns_Enter);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(6, 41);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(29, 12);
            label6.TabIndex = 3;
            label6.Text = "角数";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(145, 69);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(11, 12);
            label8.TabIndex = 7;
            label8.Text = "%";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(6, 65);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(29, 12);
            label7.TabIndex = 5;
            label7.Text = "比率";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.strokePage);
            this.tabControl1.Controls.Add(this.fillPage);
            this.tabControl1.Controls.Add(this.shapePage);
            this.tabControl1.Controls.Add(this.blockPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(279, 475);
            this.tabControl1.TabIndex = 0;
            // 
            // strokePage
            // 
            this.strokePage.AutoScroll = true;
            this.strokePage.BackColor = System.Drawing.Color.Transparent;
            this.strokePage.Location = new System.Drawing.Point(4, 21);
            this.strokePage.Margin = new System.Windows.Forms.Padding(0);
            this.strokePage.Name = "strokePage";
            this.strokePage.Padding = new System.Windows.Forms.Padding(3);
            this.strokePage.Size = new System.Drawing.Size(271, 450);
            this.strokePage.TabIndex = 0;
            this.strokePage.Text = "線";
            // 
            // fillPage
            // 
            this.fillPage.AutoScroll = true;
            this.fillPage.BackColor = System.Drawing.Color.Transparent;
            this.fillPage.Location = new System.Drawing.Point(4, 21);
            this.fillPage.Margin = new System.Windows.Forms.Padding(0);
            this.fillPage.Name = "fillPage";
            this.fillPage.Padding = new System.Windows.Forms.Padding(3);
            this.fillPage.Size = new System.Drawing.Size(271, 450);
            this.fillPage.TabIndex = 1;
            this.fillPage.Text = "塗潰し";
            // 
            // shapePage
            // 
            this.shapePage.AutoScroll = true;
            this.shapePage.BackColor = System.Drawing.Color.Transparent;
            this.shapePage.Controls.Add(this.shapePageMainPanel);
            this.shapePage.Location = new System.Drawing.Point(4, 21);
            this.shapePage.Name = "shapePage";
            this.shapePage.Padding = new System.Windows.Forms.Padding(3);
            this.shapePage.Size = new System.Drawing.Size(271, 450);
            this.shapePage.TabIndex = 3;
            this.shapePage.Text = "形状";
            // 
            // shapePageMainPanel
            // 
            this.shapePageMainPanel.AutoScroll = true;
            this.shapePageMainPanel.BackColor = System.Drawing.Color.Transparent;
            this.shapePageMainPanel.Controls.Add(this.groupBox1);
            this.shapePageMainPanel.Controls.Add(this.groupBox4);
            this.shapePageMainPanel.Controls.Add(this.groupBox2);
            this.shapePageMainPanel.Controls.Add(this.groupBox3);
            this.shapePageMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapePageMainPanel.Location = new System.Drawing.Point(3, 3);
            this.shapePageMainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.shapePageMainPanel.Name = "shapePageMainPanel";
            this.shapePageMainPanel.Padding = new System.Windows.Forms.Padding(3);
            this.shapePageMainPanel.Size = new System.Drawing.Size(265, 444);
            this.shapePageMainPanel.TabIndex = 4;
            // 
            // blockPage
            // 
            this.blockPage.AutoScroll = true;
            this.blockPage.BackColor = System.Drawing.Color.Transparent;
            this.blockPage.Location = new System.Drawing.Point(4, 21);
            this.blockPage.Margin = new System.Windows.Forms.Padding(0);
            this.blockPage.Name = "blockPage";
            this.blockPage.Padding = new System.Windows.Forms.Padding(3);
            this.blockPage.Size = new System.Drawing.Size(271, 450);
            this.blockPage.TabIndex = 2;
            this.blockPage.Text = "ブロック";
            // 
            // FigureProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl1);
            this.Name = "FigureProperty";
            this.Size = new System.Drawing.Size(279, 475);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shapeEndAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapeStartAngle)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticallyNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontallyNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapeRadiusY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapeRadiusX)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shapeRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapeNumber)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.shapePage.ResumeLayout(false);
            this.shapePageMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage strokePage;
        private System.Windows.Forms.TabPage fillPage;
        private System.Windows.Forms.TabPage blockPage;
        private System.Windows.Forms.TabPage shapePage;
        private System.Windows.Forms.Panel shapePageMainPanel;
        private System.Windows.Forms.CheckBox shapeClosed;
        private System.Windows.Forms.RadioButton shapeArc;
        private System.Windows.Forms.RadioButton shapeChord;
        private System.Windows.Forms.RadioButton shapePie;
        private System.Windows.Forms.NumericUpDown shapeRadiusY;
        private System.Windows.Forms.NumericUpDown shapeRadiusX;
        private System.Windows.Forms.NumericUpDown shapeRatio;
        private System.Windows.Forms.NumericUpDown shapeNumber;
        private System.Windows.Forms.RadioButton shapePolygon;
        private System.Windows.Forms.RadioButton shapeStar;
        private System.Windows.Forms.NumericUpDown shapeEndAngle;
        private System.Windows.Forms.NumericUpDown shapeStartAngle;
        private System.Windows.Forms.CheckBox shapeClockwise;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown verticallyNumericUpDown;
        private System.Windows.Forms.NumericUpDown horizontallyNumericUpDown;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
    }
}
