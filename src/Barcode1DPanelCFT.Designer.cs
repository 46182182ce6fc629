namespace EvvoDex.Template
{
    partial class Barcode1DPanelCFT
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region プロパティ

        /// <summary>
        /// 設定エリア：BarcodeSettingsPanelCFT
        /// </summary>
        private System.Windows.Forms.ComboBox fontSize;
        private System.Windows.Forms.ComboBox fontName;

        private System.Windows.Forms.CheckBox displayText;
        private System.Windows.Forms.CheckBox margin;
        private System.Windows.Forms.CheckBox checkDigit;

        private System.Windows.Forms.NumericUpDown barHeight;
        #endregion

        /// <summary>
        /// CFTバーコード設定コントロールのメンバ変数の定義
        /// </summary>

        private System.Windows.Forms.CheckBox bearerbar;

        private System.Windows.Forms.Label fontSizeUnit;

        private System.Windows.Forms.GroupBox barWidthSettingGroupBox;
        public System.Windows.Forms.NumericUpDown barWidthBlack4;
        public System.Windows.Forms.NumericUpDown barWidthBlack3;
        public System.Windows.Forms.NumericUpDown barWidthBlack2;
        public System.Windows.Forms.NumericUpDown barWidthBlack1;
        public System.Windows.Forms.NumericUpDown barWidthWhite4;
        public System.Windows.Forms.NumericUpDown barWidthWhite3;
        public System.Windows.Forms.NumericUpDown barWidthWhite2;
        public System.Windows.Forms.NumericUpDown barWidthWhite1;
        private System.Windows.Forms.RadioButton selfAdjustBarWidthRadioButton;
        private System.Windows.Forms.RadioButton autoAdjustBarWidthRadioButton;
        private System.Windows.Forms.Panel barWidthSettingPanel;
        private System.Windows.Forms.Panel autoBarWidthSettingPanel;
        private System.Windows.Forms.NumericUpDown mmBlackBarWidthNumeric;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.NumericUpDown autoBlackBarWidthNumeric;
        private System.Windows.Forms.Label dpiLabel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button refrectAutoSettingButton;
        private System.Windows.Forms.GroupBox charSettingGroupBox;
        private System.Windows.Forms.ComboBox startCharComboBox;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox endCharComboBox;
        private System.Windows.Forms.GroupBox groupBoxBarAdjust;
        private System.Windows.Forms.Label labelMediaType;
        private System.Windows.Forms.Label labelAdjustValue;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label labelPaperType;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.CheckBox frameSizeToCharaSizeCheck;

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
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
            System.Windows.Forms.GroupBox groupBox5;
            System.Windows.Forms.GroupBox groupBox2;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Barcode1DPanelCFT));
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label1;
            this.fontSize = new System.Windows.Forms.ComboBox();
            this.fontName = new System.Windows.Forms.ComboBox();
            this.fontSizeUnit = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.barHeight = new System.Windows.Forms.NumericUpDown();
            this.barWidthSettingGroupBox = new System.Windows.Forms.GroupBox();
            this.autoBarWidthSettingPanel = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.mmBlackBarWidthNumeric = new System.Windows.Forms.NumericUpDown();
            this.label41 = new System.Windows.Forms.Label();
            this.autoBlackBarWidthNumeric = new System.Windows.Forms.NumericUpDown();
            this.selfAdjustBarWidthRadioButton = new System.Windows.Forms.RadioButton();
            this.autoAdjustBarWidthRadioButton = new System.Windows.Forms.RadioButton();
            this.dpiLabel = new System.Windows.Forms.Label();
            this.barWidthSettingPanel = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.barWidthBlack1 = new System.Windows.Forms.NumericUpDown();
            this.barWidthBlack4 = new System.Windows.Forms.NumericUpDown();
            this.barWidthBlack3 = new System.Windows.Forms.NumericUpDown();
            this.barWidthBlack2 = new System.Windows.Forms.NumericUpDown();
            this.barWidthWhite2 = new System.Windows.Forms.NumericUpDown();
            this.barWidthWhite3 = new System.Windows.Forms.NumericUpDown();
            this.barWidthWhite1 = new System.Windows.Forms.NumericUpDown();
            this.barWidthWhite4 = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.refrectAutoSettingButton = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.frameSizeToCharaSizeCheck = new System.Windows.Forms.CheckBox();
            this.displayText = new System.Windows.Forms.CheckBox();
            this.margin = new System.Windows.Forms.CheckBox();
            this.checkDigit = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.bearerbar = new System.Windows.Forms.CheckBox();
            this.charSettingGroupBox = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.endCharComboBox = new System.Windows.Forms.ComboBox();
            this.startCharComboBox = new System.Windows.Forms.ComboBox();
            this.groupBoxBarAdjust = new System.Windows.Forms.GroupBox();
            this.labelPaperType = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.labelAdjustValue = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.labelMediaType = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            groupBox5 = new System.Windows.Forms.GroupBox();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            label10 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            groupBox5.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).BeginInit();
            this.barWidthSettingGroupBox.SuspendLayout();
            this.autoBarWidthSettingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmBlackBarWidthNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoBlackBarWidthNumeric)).BeginInit();
            this.barWidthSettingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthBlack1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthBlack4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthBlack3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthBlack2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthWhite2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthWhite3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthWhite1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthWhite4)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.charSettingGroupBox.SuspendLayout();
            this.groupBoxBarAdjust.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            resources.ApplyResources(groupBox5, "groupBox5");
            groupBox5.Controls.Add(this.fontSize);
            groupBox5.Controls.Add(this.fontName);
            groupBox5.Controls.Add(this.fontSizeUnit);
            groupBox5.Controls.Add(label4);
            groupBox5.Controls.Add(label3);
            groupBox5.Name = "groupBox5";
            groupBox5.TabStop = false;
            // 
            // fontSize
            // 
            resources.ApplyResources(this.fontSize, "fontSize");
            this.fontSize.DropDownWidth = 60;
            this.fontSize.FormattingEnabled = true;
            this.fontSize.Items.AddRange(new object[] {
            resources.GetString("fontSize.Items"),
            resources.GetString("fontSize.Items1"),
            resources.GetString("fontSize.Items2"),
            resources.GetString("fontSize.Items3"),
            resources.GetString("fontSize.Items4"),
            resources.GetString("fontSize.Items5"),
            resources.GetString("fontSize.Items6"),
            resources.GetString("fontSize.Items7"),
            resources.GetString("fontSize.Items8"),
            resources.GetString("fontSize.Items9"),
            resources.GetString("fontSize.Items10"),
            resources.GetString("fontSize.Items11"),
            resources.GetString("fontSize.Items12"),
            resources.GetString("fontSize.Items13"),
            resources.GetString("fontSize.Items14"),
            resources.GetString("fontSize.Items15")});
            this.fontSize.Name = "fontSize";
            this.fontSize.SelectedIndexChanged += new System.EventHandler(this.fontSize_Changed);
            this.fontSize.TextChanged += new System.EventHandler(this.fontSize_Changed);
            // 
            // fontName
            // 
            resources.ApplyResources(this.fontName, "fontName");
            this.fontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontName.DropDownWidth = 150;
            this.fontName.FormattingEnabled = true;
            this.fontName.Name = "fontName";
            this.fontName.Sorted = true;
            this.fontName.SelectedIndexChanged += new System.EventHandler(this.fontName_SelectedIndexChanged);
            // 
            // fontSizeUnit
            // 
            resources.ApplyResources(this.fontSizeUnit, "fontSizeUnit");
            this.fontSizeUnit.Name = "fontSizeUnit";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // groupBox2
            // 
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(this.label13);
            groupBox2.Controls.Add(this.barHeight);
            groupBox2.Controls.Add(this.barWidthSettingGroupBox);
            groupBox2.Controls.Add(label1);
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // barHeight
            // 
            resources.ApplyResources(this.barHeight, "barHeight");
            this.barHeight.DecimalPlaces = 2;
            this.barHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.barHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barHeight.Name = "barHeight";
            this.barHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barHeight.ValueChanged += new System.EventHandler(this.barSize_ValueChanged);
            // 
            // barWidthSettingGroupBox
            // 
            resources.ApplyResources(this.barWidthSettingGroupBox, "barWidthSettingGroupBox");
            this.barWidthSettingGroupBox.Controls.Add(this.autoBarWidthSettingPanel);
            this.barWidthSettingGroupBox.Controls.Add(this.selfAdjustBarWidthRadioButton);
            this.barWidthSettingGroupBox.Controls.Add(this.autoAdjustBarWidthRadioButton);
            this.barWidthSettingGroupBox.Controls.Add(this.dpiLabel);
            this.barWidthSettingGroupBox.Controls.Add(label10);
            this.barWidthSettingGroupBox.Controls.Add(this.barWidthSettingPanel);
            this.barWidthSettingGroupBox.Controls.Add(this.refrectAutoSettingButton);
            this.barWidthSettingGroupBox.Name = "barWidthSettingGroupBox";
            this.barWidthSettingGroupBox.TabStop = false;
            // 
            // autoBarWidthSettingPanel
            // 
            resources.ApplyResources(this.autoBarWidthSettingPanel, "autoBarWidthSettingPanel");
            this.autoBarWidthSettingPanel.Controls.Add(this.label12);
            this.autoBarWidthSettingPanel.Controls.Add(this.label11);
            this.autoBarWidthSettingPanel.Controls.Add(this.mmBlackBarWidthNumeric);
            this.autoBarWidthSettingPanel.Controls.Add(this.label41);
            this.autoBarWidthSettingPanel.Controls.Add(this.autoBlackBarWidthNumeric);
            this.autoBarWidthSettingPanel.Name = "autoBarWidthSettingPanel";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // mmBlackBarWidthNumeric
            // 
            resources.ApplyResources(this.mmBlackBarWidthNumeric, "mmBlackBarWidthNumeric");
            this.mmBlackBarWidthNumeric.DecimalPlaces = 2;
            this.mmBlackBarWidthNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.mmBlackBarWidthNumeric.Name = "mmBlackBarWidthNumeric";
            this.mmBlackBarWidthNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mmBlackBarWidthNumeric.ValueChanged += new System.EventHandler(this.mmBlackBarWidthNumeric_ValueChanged);
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // autoBlackBarWidthNumeric
            // 
            resources.ApplyResources(this.autoBlackBarWidthNumeric, "autoBlackBarWidthNumeric");
            this.autoBlackBarWidthNumeric.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.autoBlackBarWidthNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.autoBlackBarWidthNumeric.Name = "autoBlackBarWidthNumeric";
            this.autoBlackBarWidthNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.autoBlackBarWidthNumeric.ValueChanged += new System.EventHandler(this.autoBlackBarWidthNumeric_ValueChanged);
            // 
            // selfAdjustBarWidthRadioButton
            // 
            resources.ApplyResources(this.selfAdjustBarWidthRadioButton, "selfAdjustBarWidthRadioButton");
            this.selfAdjustBarWidthRadioButton.Name = "selfAdjustBarWidthRadioButton";
            this.selfAdjustBarWidthRadioButton.UseVisualStyleBackColor = true;
            // 
            // autoAdjustBarWidthRadioButton
            // 
            resources.ApplyResources(this.autoAdjustBarWidthRadioButton, "autoAdjustBarWidthRadioButton");
            this.autoAdjustBarWidthRadioButton.Checked = true;
            this.autoAdjustBarWidthRadioButton.Name = "autoAdjustBarWidthRadioButton";
            this.autoAdjustBarWidthRadioButton.TabStop = true;
            this.autoAdjustBarWidthRadioButton.UseVisualStyleBackColor = true;
            this.autoAdjustBarWidthRadioButton.CheckedChanged += new System.EventHandler(this.autoAdjustBarWidthRadioButton_CheckedChanged);
            // 
            // dpiLabel
            // 
            resources.ApplyResources(this.dpiLabel, "dpiLabel");
            this.dpiLabel.Name = "dpiLabel";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // barWidthSettingPanel
            // 
            resources.ApplyResources(this.barWidthSettingPanel, "barWidthSettingPanel");
            this.barWidthSettingPanel.Controls.Add(this.label8);
            this.barWidthSettingPanel.Controls.Add(this.label18);
            this.barWidthSettingPanel.Controls.Add(this.label19);
            this.barWidthSettingPanel.Controls.Add(this.label20);
            this.barWidthSettingPanel.Controls.Add(this.label21);
            this.barWidthSettingPanel.Controls.Add(this.label17);
            this.barWidthSettingPanel.Controls.Add(this.label16);
            this.barWidthSettingPanel.Controls.Add(this.label15);
            this.barWidthSettingPanel.Controls.Add(this.label14);
            this.barWidthSettingPanel.Controls.Add(this.barWidthBlack1);
            this.barWidthSettingPanel.Controls.Add(this.barWidthBlack4);
            this.barWidthSettingPanel.Controls.Add(this.barWidthBlack3);
            this.barWidthSettingPanel.Controls.Add(this.barWidthBlack2);
            this.barWidthSettingPanel.Controls.Add(this.barWidthWhite2);
            this.barWidthSettingPanel.Controls.Add(this.barWidthWhite3);
            this.barWidthSettingPanel.Controls.Add(label7);
            this.barWidthSettingPanel.Controls.Add(this.barWidthWhite1);
            this.barWidthSettingPanel.Controls.Add(label5);
            this.barWidthSettingPanel.Controls.Add(label2);
            this.barWidthSettingPanel.Controls.Add(this.barWidthWhite4);
            this.barWidthSettingPanel.Controls.Add(label6);
            this.barWidthSettingPanel.Controls.Add(this.label9);
            this.barWidthSettingPanel.Name = "barWidthSettingPanel";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // barWidthBlack1
            // 
            resources.ApplyResources(this.barWidthBlack1, "barWidthBlack1");
            this.barWidthBlack1.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.barWidthBlack1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthBlack1.Name = "barWidthBlack1";
            this.barWidthBlack1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthBlack1.ValueChanged += new System.EventHandler(this.barSize_ValueChanged);
            // 
            // barWidthBlack4
            // 
            resources.ApplyResources(this.barWidthBlack4, "barWidthBlack4");
            this.barWidthBlack4.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.barWidthBlack4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthBlack4.Name = "barWidthBlack4";
            this.barWidthBlack4.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthBlack4.ValueChanged += new System.EventHandler(this.barSize_ValueChanged);
            // 
            // barWidthBlack3
            // 
            resources.ApplyResources(this.barWidthBlack3, "barWidthBlack3");
            this.barWidthBlack3.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.barWidthBlack3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthBlack3.Name = "barWidthBlack3";
            this.barWidthBlack3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthBlack3.ValueChanged += new System.EventHandler(this.barSize_ValueChanged);
            // 
            // barWidthBlack2
            // 
            resources.ApplyResources(this.barWidthBlack2, "barWidthBlack2");
            this.barWidthBlack2.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.barWidthBlack2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthBlack2.Name = "barWidthBlack2";
            this.barWidthBlack2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthBlack2.ValueChanged += new System.EventHandler(this.barSize_ValueChanged);
            // 
            // barWidthWhite2
            // 
            resources.ApplyResources(this.barWidthWhite2, "barWidthWhite2");
            this.barWidthWhite2.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.barWidthWhite2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthWhite2.Name = "barWidthWhite2";
            this.barWidthWhite2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthWhite2.ValueChanged += new System.EventHandler(this.barSize_ValueChanged);
            // 
            // barWidthWhite3
            // 
            resources.ApplyResources(this.barWidthWhite3, "barWidthWhite3");
            this.barWidthWhite3.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.barWidthWhite3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthWhite3.Name = "barWidthWhite3";
            this.barWidthWhite3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthWhite3.ValueChanged += new System.EventHandler(this.barSize_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // barWidthWhite1
            // 
            resources.ApplyResources(this.barWidthWhite1, "barWidthWhite1");
            this.barWidthWhite1.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.barWidthWhite1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthWhite1.Name = "barWidthWhite1";
            this.barWidthWhite1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthWhite1.ValueChanged += new System.EventHandler(this.barSize_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // barWidthWhite4
            // 
            resources.ApplyResources(this.barWidthWhite4, "barWidthWhite4");
            this.barWidthWhite4.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.barWidthWhite4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthWhite4.Name = "barWidthWhite4";
            this.barWidthWhite4.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barWidthWhite4.ValueChanged += new System.EventHandler(this.barSize_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // refrectAutoSettingButton
            // 
            resources.ApplyResources(this.refrectAutoSettingButton, "refrectAutoSettingButton");
            this.refrectAutoSettingButton.Name = "refrectAutoSettingButton";
            this.refrectAutoSettingButton.UseVisualStyleBackColor = true;
            this.refrectAutoSettingButton.Click += new System.EventHandler(this.refrectAutoSettingButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.frameSizeToCharaSizeCheck);
            this.groupBox4.Controls.Add(groupBox5);
            this.groupBox4.Controls.Add(this.displayText);
            this.groupBox4.Controls.Add(this.margin);
            this.groupBox4.Controls.Add(this.checkDigit);
            this.groupBox4.Controls.Add(this.groupBox7);
            this.groupBox4.Controls.Add(this.charSettingGroupBox);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // frameSizeToCharaSizeCheck
            // 
            resources.ApplyResources(this.frameSizeToCharaSizeCheck, "frameSizeToCharaSizeCheck");
            this.frameSizeToCharaSizeCheck.Checked = true;
            this.frameSizeToCharaSizeCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.frameSizeToCharaSizeCheck.Name = "frameSizeToCharaSizeCheck";
            this.frameSizeToCharaSizeCheck.UseVisualStyleBackColor = true;
            this.frameSizeToCharaSizeCheck.CheckedChanged += new System.EventHandler(this.frameSizeToCharaSizeCheck_CheckedChanged);
            // 
            // displayText
            // 
            resources.ApplyResources(this.displayText, "displayText");
            this.displayText.Checked = true;
            this.displayText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.displayText.Name = "displayText";
            this.displayText.UseVisualStyleBackColor = true;
            this.displayText.CheckedChanged += new System.EventHandler(this.checkes_CheckedChanged);
            // 
            // margin
            // 
            resources.ApplyResources(this.margin, "margin");
            this.margin.Checked = true;
            this.margin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.margin.Name = "margin";
            this.margin.UseVisualStyleBackColor = true;
            this.margin.CheckedChanged += new System.EventHandler(this.checkes_CheckedChanged);
            // 
            // checkDigit
            // 
            resources.ApplyResources(this.checkDigit, "checkDigit");
            this.checkDigit.Checked = true;
            this.checkDigit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDigit.Name = "checkDigit";
            this.checkDigit.UseVisualStyleBackColor = true;
            this.checkDigit.CheckedChanged += new System.EventHandler(this.checkes_CheckedChanged);
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.bearerbar);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // bearerbar
            // 
            resources.ApplyResources(this.bearerbar, "bearerbar");
            this.bearerbar.Name = "bearerbar";
            this.bearerbar.UseVisualStyleBackColor = true;
            this.bearerbar.CheckedChanged += new System.EventHandler(this.bearerbar_CheckedChanged);
            // 
            // charSettingGroupBox
            // 
            resources.ApplyResources(this.charSettingGroupBox, "charSettingGroupBox");
            this.charSettingGroupBox.Controls.Add(this.label23);
            this.charSettingGroupBox.Controls.Add(this.label22);
            this.charSettingGroupBox.Controls.Add(this.endCharComboBox);
            this.charSettingGroupBox.Controls.Add(this.startCharComboBox);
            this.charSettingGroupBox.Name = "charSettingGroupBox";
            this.charSettingGroupBox.TabStop = false;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // endCharComboBox
            // 
            resources.ApplyResources(this.endCharComboBox, "endCharComboBox");
            this.endCharComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.endCharComboBox.FormattingEnabled = true;
            this.endCharComboBox.Items.AddRange(new object[] {
            resources.GetString("endCharComboBox.Items"),
            resources.GetString("endCharComboBox.Items1"),
            resources.GetString("endCharComboBox.Items2"),
            resources.GetString("endCharComboBox.Items3")});
            this.endCharComboBox.Name = "endCharComboBox";
            this.endCharComboBox.SelectedIndexChanged += new System.EventHandler(this.charSelect_Changed);
            // 
            // startCharComboBox
            // 
            resources.ApplyResources(this.startCharComboBox, "startCharComboBox");
            this.startCharComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.startCharComboBox.FormattingEnabled = true;
            this.startCharComboBox.Items.AddRange(new object[] {
            resources.GetString("startCharComboBox.Items"),
            resources.GetString("startCharComboBox.Items1"),
            resources.GetString("startCharComboBox.Items2"),
            resources.GetString("startCharComboBox.Items3")});
            this.startCharComboBox.Name = "startCharComboBox";
            this.startCharComboBox.SelectedIndexChanged += new System.EventHandler(this.charSelect_Changed);
            // 
            // groupBoxBarAdjust
            // 
            resources.ApplyResources(this.groupBoxBarAdjust, "groupBoxBarAdjust");
            this.groupBoxBarAdjust.Controls.Add(this.labelPaperType);
            this.groupBoxBarAdjust.Controls.Add(this.label25);
            this.groupBoxBarAdjust.Controls.Add(this.labelAdjustValue);
            this.groupBoxBarAdjust.Controls.Add(this.label26);
            this.groupBoxBarAdjust.Controls.Add(this.labelMediaType);
            this.groupBoxBarAdjust.Controls.Add(this.label24);
            this.groupBoxBarAdjust.Name = "groupBoxBarAdjust";
            this.groupBoxBarAdjust.TabStop = false;
            // 
            // labelPaperType
            // 
            resources.ApplyResources(this.labelPaperType, "labelPaperType");
            this.labelPaperType.Name = "labelPaperType";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // labelAdjustValue
            // 
            resources.ApplyResources(this.labelAdjustValue, "labelAdjustValue");
            this.labelAdjustValue.Name = "labelAdjustValue";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // labelMediaType
            // 
            resources.ApplyResources(this.labelMediaType, "labelMediaType");
            this.labelMediaType.Name = "labelMediaType";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // Barcode1DPanelCFT
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBoxBarAdjust);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(groupBox2);
            this.Name = "Barcode1DPanelCFT";
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).EndInit();
            this.barWidthSettingGroupBox.ResumeLayout(false);
            this.barWidthSettingGroupBox.PerformLayout();
            this.autoBarWidthSettingPanel.ResumeLayout(false);
            this.autoBarWidthSettingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mmBlackBarWidthNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoBlackBarWidthNumeric)).EndInit();
            this.barWidthSettingPanel.ResumeLayout(false);
            this.barWidthSettingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthBlack1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthBlack4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthBlack3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthBlack2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthWhite2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthWhite3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthWhite1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barWidthWhite4)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.charSettingGroupBox.ResumeLayout(false);
            this.charSettingGroupBox.PerformLayout();
            this.groupBoxBarAdjust.ResumeLayout(false);
            this.groupBoxBarAdjust.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
