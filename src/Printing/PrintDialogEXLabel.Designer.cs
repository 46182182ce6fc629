namespace EvvoDex.Template.Printing
{
    partial class PrintDialogEX
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CopiesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.copiesGroupBox = new System.Windows.Forms.GroupBox();
            this.copiesSettingPanel = new System.Windows.Forms.Panel();
            this.pageImagePictureBox = new System.Windows.Forms.PictureBox();
            this.perRecordCopiesCheckBox = new System.Windows.Forms.CheckBox();
            this.perCopiesPrintCheckBox = new System.Windows.Forms.CheckBox();
            this.recordCopiesPanel = new System.Windows.Forms.Panel();
            this.sheetNumRecordSelectComboBox = new System.Windows.Forms.ComboBox();
            this.dbDataNumLabel = new System.Windows.Forms.Label();
            this.sheetNumCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pageSelectRadioButton = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.printerSettingGroupBox = new System.Windows.Forms.GroupBox();
            this.fileSaveCheckBox = new System.Windows.Forms.CheckBox();
            this.setLabel = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.expandFuncButton = new System.Windows.Forms.Button();
            this.propertyButton = new System.Windows.Forms.Button();
            this.printNumLabel = new System.Windows.Forms.Label();
            this.continueingNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.printerSelectComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.allPageSelectRadioButtonButton = new System.Windows.Forms.RadioButton();
            this.pageSelectGroupBox = new System.Windows.Forms.GroupBox();
            this.activeFormNameLabel = new System.Windows.Forms.Label();
            this.backPrintMessageButton = new System.Windows.Forms.CheckBox();
            this.pageListBox = new System.Windows.Forms.ListBox();
            this.cardFormPanel = new System.Windows.Forms.Panel();
            this.dupulexFormRadioButton = new System.Windows.Forms.RadioButton();
            this.surfaceSelectRadioButton = new System.Windows.Forms.RadioButton();
            this.backSelectRadioButton = new System.Windows.Forms.RadioButton();
            this.LabelFormPanel = new System.Windows.Forms.Panel();
            this.selfSelectPaperRadioButton = new System.Windows.Forms.RadioButton();
            this.labelPrintUnitGroupBox = new System.Windows.Forms.GroupBox();
            this.recordPrintRadioButton = new System.Windows.Forms.RadioButton();
            this.formPrintRadioButton = new System.Windows.Forms.RadioButton();
            this.recordRangeSelectCheckButton = new System.Windows.Forms.CheckBox();
            this.variableRangeTextBox = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.closeButton = new System.Windows.Forms.Button();
            this.recordSelectPanel = new System.Windows.Forms.Panel();
            this.dbRefrectButton = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.dbSettingGroupBox = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.previewButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.CopiesNumericUpDown)).BeginInit();
            this.copiesGroupBox.SuspendLayout();
            this.copiesSettingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageImagePictureBox)).BeginInit();
            this.recordCopiesPanel.SuspendLayout();
            this.printerSettingGroupBox.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.continueingNumUpDown)).BeginInit();
            this.pageSelectGroupBox.SuspendLayout();
            this.cardFormPanel.SuspendLayout();
            this.LabelFormPanel.SuspendLayout();
            this.labelPrintUnitGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.recordSelectPanel.SuspendLayout();
            this.dbSettingGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CopiesNumericUpDown
            // 
            this.CopiesNumericUpDown.Location = new System.Drawing.Point(52, 2);
            this.CopiesNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.CopiesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CopiesNumericUpDown.Name = "CopiesNumericUpDown";
            this.CopiesNumericUpDown.Size = new System.Drawing.Size(86, 19);
            this.CopiesNumericUpDown.TabIndex = 6;
            this.CopiesNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CopiesNumericUpDown.ValueChanged += new System.EventHandler(this.CopiesNumericUpDown_ValueChanged);
            this.CopiesNumericUpDown.Enter += new System.EventHandler(this.CopiesNumericUpDown_Enter);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(164, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 21);
            this.cancelButton.TabIndex = 27;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(1, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 12);
            this.label9.TabIndex = 5;
            this.label9.Text = "部数(&C)";
            // 
            // copiesGroupBox
            // 
            this.copiesGroupBox.Controls.Add(this.copiesSettingPanel);
            this.copiesGroupBox.Controls.Add(this.perRecordCopiesCheckBox);
            this.copiesGroupBox.Controls.Add(this.perCopiesPrintCheckBox);
            this.copiesGroupBox.Controls.Add(this.recordCopiesPanel);
            this.copiesGroupBox.Location = new System.Drawing.Point(12, 94);
            this.copiesGroupBox.Name = "copiesGroupBox";
            this.copiesGroupBox.Size = new System.Drawing.Size(416, 113);
            this.copiesGroupBox.TabIndex = 5;
            this.copiesGroupBox.TabStop = false;
            this.copiesGroupBox.Text = "印刷部数";
            // 
            // copiesSettingPanel
            // 
            this.copiesSettingPanel.Controls.Add(this.pageImagePictureBox);
            this.copiesSettingPanel.Controls.Add(this.label9);
            this.copiesSettingPanel.Controls.Add(this.CopiesNumericUpDown);
            this.copiesSettingPanel.Location = new System.Drawing.Point(18, 18);
            this.copiesSettingPanel.Name = "copiesSettingPanel";
            this.copiesSettingPanel.Size = new System.Drawing.Size(140, 92);
            this.copiesSettingPanel.TabIndex = 6;
            // 
            // pageImagePictureBox
            // 
            this.pageImagePictureBox.Image = global::EvvoDex.Template.Properties.Resources.not部単位;
            this.pageImagePictureBox.Location = new System.Drawing.Point(22, 35);
            this.pageImagePictureBox.Name = "pageImagePictureBox";
            this.pageImagePictureBox.Size = new System.Drawing.Size(116, 52);
            this.pageImagePictureBox.TabIndex = 19;
            this.pageImagePictureBox.TabStop = false;
            // 
            // perRecordCopiesCheckBox
            // 
            this.perRecordCopiesCheckBox.AutoSize = true;
            this.perRecordCopiesCheckBox.Enabled = false;
            this.perRecordCopiesCheckBox.Location = new System.Drawing.Point(196, 44);
            this.perRecordCopiesCheckBox.Name = "perRecordCopiesCheckBox";
            this.perRecordCopiesCheckBox.Size = new System.Drawing.Size(125, 16);
            this.perRecordCopiesCheckBox.TabIndex = 8;
            this.perRecordCopiesCheckBox.Text = "レコードごとに指定(&Y)";
            this.perRecordCopiesCheckBox.UseVisualStyleBackColor = true;
            this.perRecordCopiesCheckBox.CheckedChanged += new System.EventHandler(this.perRecordCopiesCheckBox_CheckedChanged);
            // 
            // perCopiesPrintCheckBox
            // 
            this.perCopiesPrintCheckBox.AutoSize = true;
            this.perCopiesPrintCheckBox.Enabled = false;
            this.perCopiesPrintCheckBox.Location = new System.Drawing.Point(196, 22);
            this.perCopiesPrintCheckBox.Name = "perCopiesPrintCheckBox";
            this.perCopiesPrintCheckBox.Size = new System.Drawing.Size(110, 16);
            this.perCopiesPrintCheckBox.TabIndex = 7;
            this.perCopiesPrintCheckBox.Text = "部単位で印刷(&O)";
            this.perCopiesPrintCheckBox.UseVisualStyleBackColor = true;
            this.perCopiesPrintCheckBox.CheckedChanged += new System.EventHandler(this.perCopiesPrintCheckBox_CheckedChanged);
            // 
            // recordCopiesPanel
            // 
            this.recordCopiesPanel.Controls.Add(this.sheetNumRecordSelectComboBox);
            this.recordCopiesPanel.Controls.Add(this.dbDataNumLabel);
            this.recordCopiesPanel.Controls.Add(this.sheetNumCheckBox);
            this.recordCopiesPanel.Controls.Add(this.label2);
            this.recordCopiesPanel.Location = new System.Drawing.Point(171, 63);
            this.recordCopiesPanel.Name = "recordCopiesPanel";
            this.recordCopiesPanel.Size = new System.Drawing.Size(234, 45);
            this.recordCopiesPanel.TabIndex = 57;
            // 
            // sheetNumRecordSelectComboBox
            // 
            this.sheetNumRecordSelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sheetNumRecordSelectComboBox.Enabled = false;
            this.sheetNumRecordSelectComboBox.FormattingEnabled = true;
            this.sheetNumRecordSelectComboBox.Location = new System.Drawing.Point(25, 22);
            this.sheetNumRecordSelectComboBox.Name = "sheetNumRecordSelectComboBox";
            this.sheetNumRecordSelectComboBox.Size = new System.Drawing.Size(203, 20);
            this.sheetNumRecordSelectComboBox.TabIndex = 10;
            this.sheetNumRecordSelectComboBox.SelectedIndexChanged += new System.EventHandler(this.recordColmunSelect_Changed);
            // 
            // dbDataNumLabel
            // 
            this.dbDataNumLabel.AutoSize = true;
            this.dbDataNumLabel.Location = new System.Drawing.Point(76, 34);
            this.dbDataNumLabel.Name = "dbDataNumLabel";
            this.dbDataNumLabel.Size = new System.Drawing.Size(11, 12);
            this.dbDataNumLabel.TabIndex = 21;
            this.dbDataNumLabel.Text = "-";
            this.dbDataNumLabel.Visible = false;
            // 
            // sheetNumCheckBox
            // 
            this.sheetNumCheckBox.AutoSize = true;
            this.sheetNumCheckBox.Enabled = false;
            this.sheetNumCheckBox.Location = new System.Drawing.Point(25, 4);
            this.sheetNumCheckBox.Name = "sheetNumCheckBox";
            this.sheetNumCheckBox.Size = new System.Drawing.Size(131, 16);
            this.sheetNumCheckBox.TabIndex = 9;
            this.sheetNumCheckBox.Text = "データベースで指定(&U)";
            this.sheetNumCheckBox.UseVisualStyleBackColor = true;
            this.sheetNumCheckBox.CheckedChanged += new System.EventHandler(this.sheetNumCheckBotx_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "データ数 ：";
            this.label2.Visible = false;
            // 
            // pageSelectRadioButton
            // 
            this.pageSelectRadioButton.AutoSize = true;
            this.pageSelectRadioButton.Checked = true;
            this.pageSelectRadioButton.Location = new System.Drawing.Point(3, 4);
            this.pageSelectRadioButton.Name = "pageSelectRadioButton";
            this.pageSelectRadioButton.Size = new System.Drawing.Size(110, 16);
            this.pageSelectRadioButton.TabIndex = 10;
            this.pageSelectRadioButton.TabStop = true;
            this.pageSelectRadioButton.Text = "現在のフォーム(&W)";
            this.pageSelectRadioButton.UseVisualStyleBackColor = true;
            this.pageSelectRadioButton.CheckedChanged += new System.EventHandler(this.pageSelectRadioButton_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "名前(&N)：";
            // 
            // printerSettingGroupBox
            // 
            this.printerSettingGroupBox.Controls.Add(this.fileSaveCheckBox);
            this.printerSettingGroupBox.Controls.Add(this.setLabel);
            this.printerSettingGroupBox.Controls.Add(this.panel5);
            this.printerSettingGroupBox.Controls.Add(this.label8);
            this.printerSettingGroupBox.Controls.Add(this.printNumLabel);
            this.printerSettingGroupBox.Controls.Add(this.continueingNumUpDown);
            this.printerSettingGroupBox.Controls.Add(this.label1);
            this.printerSettingGroupBox.Controls.Add(this.printerSelectComboBox);
            this.printerSettingGroupBox.Location = new System.Drawing.Point(12, 12);
            this.printerSettingGroupBox.Name = "printerSettingGroupBox";
            this.printerSettingGroupBox.Size = new System.Drawing.Size(633, 76);
            this.printerSettingGroupBox.TabIndex = 2;
            this.printerSettingGroupBox.TabStop = false;
            this.printerSettingGroupBox.Text = "プリンター設定";
            // 
            // fileSaveCheckBox
            // 
            this.fileSaveCheckBox.AutoSize = true;
            this.fileSaveCheckBox.Location = new System.Drawing.Point(69, 54);
            this.fileSaveCheckBox.Name = "fileSaveCheckBox";
            this.fileSaveCheckBox.Size = new System.Drawing.Size(125, 16);
            this.fileSaveCheckBox.TabIndex = 53;
            this.fileSaveCheckBox.Text = "ファイルに保存する(&F)";
            this.fileSaveCheckBox.UseVisualStyleBackColor = true;
            this.fileSaveCheckBox.Visible = false;
            // 
            // setLabel
            // 
            this.setLabel.AutoSize = true;
            this.setLabel.Location = new System.Drawing.Point(354, 53);
            this.setLabel.Name = "setLabel";
            this.setLabel.Size = new System.Drawing.Size(73, 12);
            this.setLabel.TabIndex = 22;
            this.setLabel.Text = "繰り返し数(&T)";
            this.setLabel.Visible = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.expandFuncButton);
            this.panel5.Controls.Add(this.propertyButton);
            this.panel5.Location = new System.Drawing.Point(507, 18);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(118, 52);
            this.panel5.TabIndex = 52;
            // 
            // expandFuncButton
            // 
            this.expandFuncButton.Location = new System.Drawing.Point(1, 23);
            this.expandFuncButton.Name = "expandFuncButton";
            this.expandFuncButton.Size = new System.Drawing.Size(116, 21);
            this.expandFuncButton.TabIndex = 4;
            this.expandFuncButton.Text = "拡張オプション(&X)";
            this.expandFuncButton.UseVisualStyleBackColor = true;
            this.expandFuncButton.Click += new System.EventHandler(this.expandFuncButton_Click);
            // 
            // propertyButton
            // 
            this.propertyButton.Location = new System.Drawing.Point(1, 0);
            this.propertyButton.Name = "propertyButton";
            this.propertyButton.Size = new System.Drawing.Size(116, 21);
            this.propertyButton.TabIndex = 3;
            this.propertyButton.Text = "プロパティ(&P)";
            this.propertyButton.UseVisualStyleBackColor = true;
            this.propertyButton.Click += new System.EventHandler(this.propertyButton_Click);
            // 
            // printNumLabel
            // 
            this.printNumLabel.AutoSize = true;
            this.printNumLabel.Location = new System.Drawing.Point(67, 45);
            this.printNumLabel.Name = "printNumLabel";
            this.printNumLabel.Size = new System.Drawing.Size(109, 12);
            this.printNumLabel.TabIndex = 6;
            this.printNumLabel.Text = "現時点での印刷枚数";
            this.printNumLabel.Visible = false;
            // 
            // continueingNumUpDown
            // 
            this.continueingNumUpDown.Enabled = false;
            this.continueingNumUpDown.Location = new System.Drawing.Point(428, 51);
            this.continueingNumUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.continueingNumUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.continueingNumUpDown.Name = "continueingNumUpDown";
            this.continueingNumUpDown.Size = new System.Drawing.Size(50, 19);
            this.continueingNumUpDown.TabIndex = 23;
            this.continueingNumUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.continueingNumUpDown.Visible = false;
            this.continueingNumUpDown.ValueChanged += new System.EventHandler(this.continueingNumUpDown_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "印刷枚数 ：";
            this.label1.Visible = false;
            // 
            // printerSelectComboBox
            // 
            this.printerSelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printerSelectComboBox.FormattingEnabled = true;
            this.printerSelectComboBox.Location = new System.Drawing.Point(79, 19);
            this.printerSelectComboBox.Name = "printerSelectComboBox";
            this.printerSelectComboBox.Size = new System.Drawing.Size(320, 20);
            this.printerSelectComboBox.TabIndex = 2;
            this.printerSelectComboBox.SelectedIndexChanged += new System.EventHandler(this.printerSelectComboBox_SelectedIndexChanged);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(2, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 21);
            this.okButton.TabIndex = 25;
            this.okButton.Text = "印刷";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // allPageSelectRadioButtonButton
            // 
            this.allPageSelectRadioButtonButton.AutoSize = true;
            this.allPageSelectRadioButtonButton.Location = new System.Drawing.Point(3, 26);
            this.allPageSelectRadioButtonButton.Name = "allPageSelectRadioButtonButton";
            this.allPageSelectRadioButtonButton.Size = new System.Drawing.Size(106, 16);
            this.allPageSelectRadioButtonButton.TabIndex = 11;
            this.allPageSelectRadioButtonButton.Text = "全てのフォーム(&A)";
            this.allPageSelectRadioButtonButton.UseVisualStyleBackColor = true;
            this.allPageSelectRadioButtonButton.CheckedChanged += new System.EventHandler(this.allPageSelectRadioButtonButton_CheckedChanged);
            // 
            // pageSelectGroupBox
            // 
            this.pageSelectGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pageSelectGroupBox.Controls.Add(this.activeFormNameLabel);
            this.pageSelectGroupBox.Controls.Add(this.backPrintMessageButton);
            this.pageSelectGroupBox.Controls.Add(this.pageListBox);
            this.pageSelectGroupBox.Controls.Add(this.cardFormPanel);
            this.pageSelectGroupBox.Controls.Add(this.LabelFormPanel);
            this.pageSelectGroupBox.Location = new System.Drawing.Point(12, 213);
            this.pageSelectGroupBox.Name = "pageSelectGroupBox";
            this.pageSelectGroupBox.Size = new System.Drawing.Size(416, 104);
            this.pageSelectGroupBox.TabIndex = 10;
            this.pageSelectGroupBox.TabStop = false;
            this.pageSelectGroupBox.Text = "印刷対象";
            // 
            // activeFormNameLabel
            // 
            this.activeFormNameLabel.AutoSize = true;
            this.activeFormNameLabel.Location = new System.Drawing.Point(160, 22);
            this.activeFormNameLabel.Name = "activeFormNameLabel";
            this.activeFormNameLabel.Size = new System.Drawing.Size(0, 12);
            this.activeFormNameLabel.TabIndex = 27;
            this.activeFormNameLabel.Visible = false;
            // 
            // backPrintMessageButton
            // 
            this.backPrintMessageButton.AutoSize = true;
            this.backPrintMessageButton.Enabled = false;
            this.backPrintMessageButton.Location = new System.Drawing.Point(151, 17);
            this.backPrintMessageButton.Name = "backPrintMessageButton";
            this.backPrintMessageButton.Size = new System.Drawing.Size(170, 16);
            this.backPrintMessageButton.TabIndex = 20;
            this.backPrintMessageButton.Text = "裏面移行時メッセージ表示(&M)";
            this.backPrintMessageButton.UseVisualStyleBackColor = true;
            // 
            // pageListBox
            // 
            this.pageListBox.Enabled = false;
            this.pageListBox.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pageListBox.FormattingEnabled = true;
            this.pageListBox.Location = new System.Drawing.Point(196, 40);
            this.pageListBox.Name = "pageListBox";
            this.pageListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.pageListBox.Size = new System.Drawing.Size(203, 52);
            this.pageListBox.TabIndex = 21;
            this.pageListBox.Visible = false;
            this.pageListBox.SelectedIndexChanged += new System.EventHandler(this.pageListBox_SelectedIndexChanged);
            // 
            // cardFormPanel
            // 
            this.cardFormPanel.Controls.Add(this.dupulexFormRadioButton);
            this.cardFormPanel.Controls.Add(this.surfaceSelectRadioButton);
            this.cardFormPanel.Controls.Add(this.backSelectRadioButton);
            this.cardFormPanel.Location = new System.Drawing.Point(22, 18);
            this.cardFormPanel.Name = "cardFormPanel";
            this.cardFormPanel.Size = new System.Drawing.Size(123, 72);
            this.cardFormPanel.TabIndex = 19;
            // 
            // dupulexFormRadioButton
            // 
            this.dupulexFormRadioButton.AutoSize = true;
            this.dupulexFormRadioButton.Location = new System.Drawing.Point(3, 3);
            this.dupulexFormRadioButton.Name = "dupulexFormRadioButton";
            this.dupulexFormRadioButton.Size = new System.Drawing.Size(87, 16);
            this.dupulexFormRadioButton.TabIndex = 17;
            this.dupulexFormRadioButton.Text = "両面印刷(&D)";
            this.dupulexFormRadioButton.UseVisualStyleBackColor = true;
            this.dupulexFormRadioButton.CheckedChanged += new System.EventHandler(this.dupulexFormRadioButton_CheckedChanged);
            // 
            // surfaceSelectRadioButton
            // 
            this.surfaceSelectRadioButton.AutoSize = true;
            this.surfaceSelectRadioButton.Checked = true;
            this.surfaceSelectRadioButton.Location = new System.Drawing.Point(3, 25);
            this.surfaceSelectRadioButton.Name = "surfaceSelectRadioButton";
            this.surfaceSelectRadioButton.Size = new System.Drawing.Size(107, 16);
            this.surfaceSelectRadioButton.TabIndex = 18;
            this.surfaceSelectRadioButton.TabStop = true;
            this.surfaceSelectRadioButton.Text = "表面のみ印刷(&S)";
            this.surfaceSelectRadioButton.UseVisualStyleBackColor = true;
            // 
            // backSelectRadioButton
            // 
            this.backSelectRadioButton.AutoSize = true;
            this.backSelectRadioButton.Location = new System.Drawing.Point(3, 48);
            this.backSelectRadioButton.Name = "backSelectRadioButton";
            this.backSelectRadioButton.Size = new System.Drawing.Size(108, 16);
            this.backSelectRadioButton.TabIndex = 19;
            this.backSelectRadioButton.Text = "裏面のみ印刷(&B)";
            this.backSelectRadioButton.UseVisualStyleBackColor = true;
            // 
            // LabelFormPanel
            // 
            this.LabelFormPanel.Controls.Add(this.allPageSelectRadioButtonButton);
            this.LabelFormPanel.Controls.Add(this.pageSelectRadioButton);
            this.LabelFormPanel.Controls.Add(this.selfSelectPaperRadioButton);
            this.LabelFormPanel.Location = new System.Drawing.Point(22, 17);
            this.LabelFormPanel.Name = "LabelFormPanel";
            this.LabelFormPanel.Size = new System.Drawing.Size(123, 72);
            this.LabelFormPanel.TabIndex = 10;
            // 
            // selfSelectPaperRadioButton
            // 
            this.selfSelectPaperRadioButton.AutoSize = true;
            this.selfSelectPaperRadioButton.Location = new System.Drawing.Point(3, 48);
            this.selfSelectPaperRadioButton.Name = "selfSelectPaperRadioButton";
            this.selfSelectPaperRadioButton.Size = new System.Drawing.Size(107, 16);
            this.selfSelectPaperRadioButton.TabIndex = 12;
            this.selfSelectPaperRadioButton.Text = "フォームを選択(&S)";
            this.selfSelectPaperRadioButton.UseVisualStyleBackColor = true;
            this.selfSelectPaperRadioButton.CheckedChanged += new System.EventHandler(this.selfSelectPaperRadioButton_CheckedChanged_1);
            // 
            // labelPrintUnitGroupBox
            // 
            this.labelPrintUnitGroupBox.Controls.Add(this.recordPrintRadioButton);
            this.labelPrintUnitGroupBox.Controls.Add(this.formPrintRadioButton);
            this.labelPrintUnitGroupBox.Enabled = false;
            this.labelPrintUnitGroupBox.Location = new System.Drawing.Point(434, 213);
            this.labelPrintUnitGroupBox.Name = "labelPrintUnitGroupBox";
            this.labelPrintUnitGroupBox.Size = new System.Drawing.Size(211, 104);
            this.labelPrintUnitGroupBox.TabIndex = 25;
            this.labelPrintUnitGroupBox.TabStop = false;
            this.labelPrintUnitGroupBox.Text = "印刷単位";
            // 
            // recordPrintRadioButton
            // 
            this.recordPrintRadioButton.AutoSize = true;
            this.recordPrintRadioButton.Enabled = false;
            this.recordPrintRadioButton.Location = new System.Drawing.Point(15, 64);
            this.recordPrintRadioButton.Name = "recordPrintRadioButton";
            this.recordPrintRadioButton.Size = new System.Drawing.Size(98, 16);
            this.recordPrintRadioButton.TabIndex = 23;
            this.recordPrintRadioButton.Text = "レコード単位(&E)";
            this.recordPrintRadioButton.UseVisualStyleBackColor = true;
            // 
            // formPrintRadioButton
            // 
            this.formPrintRadioButton.AutoSize = true;
            this.formPrintRadioButton.Checked = true;
            this.formPrintRadioButton.Enabled = false;
            this.formPrintRadioButton.Location = new System.Drawing.Point(15, 29);
            this.formPrintRadioButton.Name = "formPrintRadioButton";
            this.formPrintRadioButton.Size = new System.Drawing.Size(98, 16);
            this.formPrintRadioButton.TabIndex = 22;
            this.formPrintRadioButton.TabStop = true;
            this.formPrintRadioButton.Text = "フォーム単位(&F)";
            this.formPrintRadioButton.UseVisualStyleBackColor = true;
            // 
            // recordRangeSelectCheckButton
            // 
            this.recordRangeSelectCheckButton.AutoSize = true;
            this.recordRangeSelectCheckButton.Location = new System.Drawing.Point(15, 20);
            this.recordRangeSelectCheckButton.Name = "recordRangeSelectCheckButton";
            this.recordRangeSelectCheckButton.Size = new System.Drawing.Size(100, 16);
            this.recordRangeSelectCheckButton.TabIndex = 14;
            this.recordRangeSelectCheckButton.Text = "レコード指定(&R)";
            this.recordRangeSelectCheckButton.UseVisualStyleBackColor = true;
            this.recordRangeSelectCheckButton.CheckedChanged += new System.EventHandler(this.detaSelectCheckButton_CheckedChanged_1);
            // 
            // variableRangeTextBox
            // 
            this.variableRangeTextBox.Location = new System.Drawing.Point(3, 3);
            this.variableRangeTextBox.Name = "variableRangeTextBox";
            this.variableRangeTextBox.Size = new System.Drawing.Size(153, 19);
            this.variableRangeTextBox.TabIndex = 15;
            this.variableRangeTextBox.TextChanged += new System.EventHandler(this.variableRangeTextBox_TextChanged_1);
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_Popup);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.closeButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Location = new System.Drawing.Point(397, 327);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(248, 28);
            this.panel1.TabIndex = 51;
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(83, 3);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 21);
            this.closeButton.TabIndex = 26;
            this.closeButton.Text = "適用";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // recordSelectPanel
            // 
            this.recordSelectPanel.Controls.Add(this.dbRefrectButton);
            this.recordSelectPanel.Controls.Add(this.variableRangeTextBox);
            this.recordSelectPanel.Enabled = false;
            this.recordSelectPanel.Location = new System.Drawing.Point(46, 42);
            this.recordSelectPanel.Name = "recordSelectPanel";
            this.recordSelectPanel.Size = new System.Drawing.Size(159, 65);
            this.recordSelectPanel.TabIndex = 55;
            // 
            // dbRefrectButton
            // 
            this.dbRefrectButton.Location = new System.Drawing.Point(33, 41);
            this.dbRefrectButton.Name = "dbRefrectButton";
            this.dbRefrectButton.Size = new System.Drawing.Size(123, 21);
            this.dbRefrectButton.TabIndex = 16;
            this.dbRefrectButton.Text = "レコード選択(&T)";
            this.dbRefrectButton.UseVisualStyleBackColor = true;
            this.dbRefrectButton.Click += new System.EventHandler(this.dbRefrectButton_Click);
            // 
            // dbSettingGroupBox
            // 
            this.dbSettingGroupBox.Controls.Add(this.recordRangeSelectCheckButton);
            this.dbSettingGroupBox.Controls.Add(this.recordSelectPanel);
            this.dbSettingGroupBox.Location = new System.Drawing.Point(434, 94);
            this.dbSettingGroupBox.Name = "dbSettingGroupBox";
            this.dbSettingGroupBox.Size = new System.Drawing.Size(211, 113);
            this.dbSettingGroupBox.TabIndex = 8;
            this.dbSettingGroupBox.TabStop = false;
            this.dbSettingGroupBox.Text = "印刷範囲";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(2, 323);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(654, 1);
            this.panel3.TabIndex = 60;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(157)))), ((int)(((byte)(161)))));
            this.panel4.Location = new System.Drawing.Point(2, 322);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(654, 1);
            this.panel4.TabIndex = 59;
            // 
            // previewButton
            // 
            this.previewButton.Location = new System.Drawing.Point(12, 330);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new System.Drawing.Size(75, 21);
            this.previewButton.TabIndex = 24;
            this.previewButton.Text = "プレビュー";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
            // 
            // PrintDialogEX
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(657, 361);
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.labelPrintUnitGroupBox);
            this.Controls.Add(this.dbSettingGroupBox);
            this.Controls.Add(this.pageSelectGroupBox);
            this.Controls.Add(this.copiesGroupBox);
            this.Controls.Add(this.printerSettingGroupBox);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintDialogEX";
            this.Text = "印刷";
            this.Load += new System.EventHandler(this.PrintDialogEX_Load);
            this.Shown += new System.EventHandler(this.PrintDialogEXLabel_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PrintDialogEX_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.CopiesNumericUpDown)).EndInit();
            this.copiesGroupBox.ResumeLayout(false);
            this.copiesGroupBox.PerformLayout();
            this.copiesSettingPanel.ResumeLayout(false);
            this.copiesSettingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageImagePictureBox)).EndInit();
            this.recordCopiesPanel.ResumeLayout(false);
            this.recordCopiesPanel.PerformLayout();
            this.printerSettingGroupBox.ResumeLayout(false);
            this.printerSettingGroupBox.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.continueingNumUpDown)).EndInit();
            this.pageSelectGroupBox.ResumeLayout(false);
            this.pageSelectGroupBox.PerformLayout();
            this.cardFormPanel.ResumeLayout(false);
            this.cardFormPanel.PerformLayout();
            this.LabelFormPanel.ResumeLayout(false);
            this.LabelFormPanel.PerformLayout();
            this.labelPrintUnitGroupBox.ResumeLayout(false);
            this.labelPrintUnitGroupBox.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.recordSelectPanel.ResumeLayout(false);
            this.recordSelectPanel.PerformLayout();
            this.dbSettingGroupBox.ResumeLayout(false);
            this.dbSettingGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.NumericUpDown CopiesNumericUpDown;
        public System.Windows.Forms.Button cancelButton;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.GroupBox copiesGroupBox;
        public System.Windows.Forms.PictureBox pageImagePictureBox;
        public System.Windows.Forms.CheckBox perCopiesPrintCheckBox;
        public System.Windows.Forms.RadioButton pageSelectRadioButton;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.GroupBox printerSettingGroupBox;
        public System.Windows.Forms.Label printNumLabel;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox printerSelectComboBox;
        public System.Windows.Forms.Button propertyButton;
        public System.Windows.Forms.Button okButton;
        public System.Windows.Forms.RadioButton allPageSelectRadioButtonButton;
        public System.Windows.Forms.GroupBox pageSelectGroupBox;
        public System.Windows.Forms.ListBox pageListBox;
        public System.Windows.Forms.RadioButton selfSelectPaperRadioButton;
        public System.Windows.Forms.CheckBox recordRangeSelectCheckButton;
        public System.Windows.Forms.TextBox variableRangeTextBox;
        private System.Windows.Forms.ComboBox sheetNumRecordSelectComboBox;
        public System.Windows.Forms.CheckBox sheetNumCheckBox;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel LabelFormPanel;
        public System.Windows.Forms.CheckBox fileSaveCheckBox;
        public System.Windows.Forms.Label dbDataNumLabel;
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel recordCopiesPanel;
        private System.Windows.Forms.Panel recordSelectPanel;
        public System.Windows.Forms.Button dbRefrectButton;
        public System.Windows.Forms.Label setLabel;
        private System.Windows.Forms.NumericUpDown continueingNumUpDown;
        private System.Windows.Forms.GroupBox labelPrintUnitGroupBox;
        private System.Windows.Forms.RadioButton recordPrintRadioButton;
        private System.Windows.Forms.RadioButton formPrintRadioButton;
        public System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Panel cardFormPanel;
        public System.Windows.Forms.RadioButton surfaceSelectRadioButton;
        public System.Windows.Forms.RadioButton backSelectRadioButton;
        private System.Windows.Forms.CheckBox backPrintMessageButton;
        private System.Windows.Forms.RadioButton dupulexFormRadioButton;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Label activeFormNameLabel;
        private System.Windows.Forms.GroupBox dbSettingGroupBox;
        private System.Windows.Forms.Button expandFuncButton;
        public System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.CheckBox perRecordCopiesCheckBox;
        private System.Windows.Forms.Panel copiesSettingPanel;
        public System.Windows.Forms.Button previewButton;
    }
}
