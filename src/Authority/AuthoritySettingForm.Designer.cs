namespace EvvoDex.Template.Authority
{
    partial class AuthoritySettingForm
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.userSettingGroupBox = new System.Windows.Forms.GroupBox();
            this.dbControlPanel = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.searchSetDataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.userEditSettingDataGridView = new System.Windows.Forms.DataGridView();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.cardToolPassRadioButton = new System.Windows.Forms.RadioButton();
            this.idColumnComboBox = new System.Windows.Forms.ComboBox();
            this.dbPassUseRadioButton = new System.Windows.Forms.RadioButton();
            this.passColumnComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.authorityCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.setManagerGroupBox = new System.Windows.Forms.GroupBox();
            this.authoritySettingPanel = new System.Windows.Forms.Panel();
            this.halfCharTextBox = new EvvoDex.Template.Authority.OnlyHalfCharTextBox();
            this.userSettingGroupBox.SuspendLayout();
            this.dbControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchSetDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userEditSettingDataGridView)).BeginInit();
            this.setManagerGroupBox.SuspendLayout();
            this.authoritySettingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // userSettingGroupBox
            // 
            this.userSettingGroupBox.Controls.Add(this.dbControlPanel);
            this.userSettingGroupBox.Enabled = false;
            this.userSettingGroupBox.Location = new System.Drawing.Point(12, 104);
            this.userSettingGroupBox.Name = "userSettingGroupBox";
            this.userSettingGroupBox.Size = new System.Drawing.Size(415, 329);
            this.userSettingGroupBox.TabIndex = 1;
            this.userSettingGroupBox.TabStop = false;
            this.userSettingGroupBox.Text = "ユーザー設定";
            // 
            // dbControlPanel
            // 
            this.dbControlPanel.Controls.Add(this.label5);
            this.dbControlPanel.Controls.Add(this.searchSetDataGridView);
            this.dbControlPanel.Controls.Add(this.userEditSettingDataGridView);
            this.dbControlPanel.Controls.Add(this.label2);
            this.dbControlPanel.Controls.Add(this.cardToolPassRadioButton);
            this.dbControlPanel.Controls.Add(this.idColumnComboBox);
            this.dbControlPanel.Controls.Add(this.dbPassUseRadioButton);
            this.dbControlPanel.Controls.Add(this.passColumnComboBox);
            this.dbControlPanel.Controls.Add(this.label3);
            this.dbControlPanel.Controls.Add(this.label4);
            this.dbControlPanel.Location = new System.Drawing.Point(6, 18);
            this.dbControlPanel.Name = "dbControlPanel";
            this.dbControlPanel.Size = new System.Drawing.Size(402, 302);
            this.dbControlPanel.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(205, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "代行者検索時表示項目";
            // 
            // searchSetDataGridView
            // 
            this.searchSetDataGridView.AllowUserToAddRows = false;
            this.searchSetDataGridView.AllowUserToDeleteRows = false;
            this.searchSetDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.searchSetDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.searchSetDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.searchSetDataGridView.Location = new System.Drawing.Point(205, 100);
            this.searchSetDataGridView.Name = "searchSetDataGridView";
            this.searchSetDataGridView.RowHeadersVisible = false;
            this.searchSetDataGridView.RowTemplate.Height = 21;
            this.searchSetDataGridView.Size = new System.Drawing.Size(194, 199);
            this.searchSetDataGridView.TabIndex = 9;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 220F;
            this.dataGridViewTextBoxColumn1.HeaderText = "項目名";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "選択";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // userEditSettingDataGridView
            // 
            this.userEditSettingDataGridView.AllowUserToAddRows = false;
            this.userEditSettingDataGridView.AllowUserToDeleteRows = false;
            this.userEditSettingDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.userEditSettingDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.userEditSettingDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName,
            this.selectColumn});
            this.userEditSettingDataGridView.Location = new System.Drawing.Point(5, 100);
            this.userEditSettingDataGridView.Name = "userEditSettingDataGridView";
            this.userEditSettingDataGridView.RowHeadersVisible = false;
            this.userEditSettingDataGridView.RowTemplate.Height = 21;
            this.userEditSettingDataGridView.Size = new System.Drawing.Size(194, 199);
            this.userEditSettingDataGridView.TabIndex = 8;
            // 
            // columnName
            // 
            this.columnName.FillWeight = 220F;
            this.columnName.HeaderText = "項目名";
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            // 
            // selectColumn
            // 
            this.selectColumn.HeaderText = "選択";
            this.selectColumn.Name = "selectColumn";
            this.selectColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.selectColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "ユーザーID項目(&U)";
            // 
            // cardToolPassRadioButton
            // 
            this.cardToolPassRadioButton.AutoSize = true;
            this.cardToolPassRadioButton.Location = new System.Drawing.Point(161, 59);
            this.cardToolPassRadioButton.Name = "cardToolPassRadioButton";
            this.cardToolPassRadioButton.Size = new System.Drawing.Size(230, 16);
            this.cardToolPassRadioButton.TabIndex = 5;
            this.cardToolPassRadioButton.Text = "名刺発行支援ツールのパスワードを使用(&C)";
            this.cardToolPassRadioButton.UseVisualStyleBackColor = true;
            // 
            // idColumnComboBox
            // 
            this.idColumnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.idColumnComboBox.FormattingEnabled = true;
            this.idColumnComboBox.Location = new System.Drawing.Point(161, 7);
            this.idColumnComboBox.Name = "idColumnComboBox";
            this.idColumnComboBox.Size = new System.Drawing.Size(237, 20);
            this.idColumnComboBox.TabIndex = 2;
            // 
            // dbPassUseRadioButton
            // 
            this.dbPassUseRadioButton.AutoSize = true;
            this.dbPassUseRadioButton.Checked = true;
            this.dbPassUseRadioButton.Location = new System.Drawing.Point(161, 34);
            this.dbPassUseRadioButton.Name = "dbPassUseRadioButton";
            this.dbPassUseRadioButton.Size = new System.Drawing.Size(105, 16);
            this.dbPassUseRadioButton.TabIndex = 3;
            this.dbPassUseRadioButton.TabStop = true;
            this.dbPassUseRadioButton.Text = "項目から指定(&O)";
            this.dbPassUseRadioButton.UseVisualStyleBackColor = true;
            // 
            // passColumnComboBox
            // 
            this.passColumnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passColumnComboBox.FormattingEnabled = true;
            this.passColumnComboBox.Location = new System.Drawing.Point(277, 33);
            this.passColumnComboBox.Name = "passColumnComboBox";
            this.passColumnComboBox.Size = new System.Drawing.Size(121, 20);
            this.passColumnComboBox.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "パスワード項目(&P)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "ユーザー編集許可項目";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "管理者パスワード(&A)";
            // 
            // authorityCheckBox
            // 
            this.authorityCheckBox.AutoSize = true;
            this.authorityCheckBox.Location = new System.Drawing.Point(11, 27);
            this.authorityCheckBox.Name = "authorityCheckBox";
            this.authorityCheckBox.Size = new System.Drawing.Size(154, 16);
            this.authorityCheckBox.TabIndex = 1;
            this.authorityCheckBox.Text = "管理モードを有効にする(&M)";
            this.authorityCheckBox.UseVisualStyleBackColor = true;
            this.authorityCheckBox.CheckedChanged += new System.EventHandler(this.authorityCheckBox_CheckedChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(342, 439);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 21);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(261, 439);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 21);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // setManagerGroupBox
            // 
            this.setManagerGroupBox.Controls.Add(this.authoritySettingPanel);
            this.setManagerGroupBox.Controls.Add(this.authorityCheckBox);
            this.setManagerGroupBox.Location = new System.Drawing.Point(12, 12);
            this.setManagerGroupBox.Name = "setManagerGroupBox";
            this.setManagerGroupBox.Size = new System.Drawing.Size(415, 86);
            this.setManagerGroupBox.TabIndex = 0;
            this.setManagerGroupBox.TabStop = false;
            this.setManagerGroupBox.Text = "管理者設定";
            // 
            // authoritySettingPanel
            // 
            this.authoritySettingPanel.Controls.Add(this.halfCharTextBox);
            this.authoritySettingPanel.Controls.Add(this.label1);
            this.authoritySettingPanel.Enabled = false;
            this.authoritySettingPanel.Location = new System.Drawing.Point(26, 49);
            this.authoritySettingPanel.Name = "authoritySettingPanel";
            this.authoritySettingPanel.Size = new System.Drawing.Size(383, 24);
            this.authoritySettingPanel.TabIndex = 2;
            // 
            // halfCharTextBox
            // 
            this.halfCharTextBox.Location = new System.Drawing.Point(142, 2);
            this.halfCharTextBox.Name = "halfCharTextBox";
            this.halfCharTextBox.Size = new System.Drawing.Size(237, 19);
            this.halfCharTextBox.TabIndex = 3;
            // 
            // AuthoritySettingForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(437, 466);
            this.Controls.Add(this.setManagerGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.userSettingGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuthoritySettingForm";
            this.Text = "管理モード設定";
            this.Load += new System.EventHandler(this.AuthoritySettingForm_Load);
            this.userSettingGroupBox.ResumeLayout(false);
            this.dbControlPanel.ResumeLayout(false);
            this.dbControlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchSetDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userEditSettingDataGridView)).EndInit();
            this.setManagerGroupBox.ResumeLayout(false);
            this.setManagerGroupBox.PerformLayout();
            this.authoritySettingPanel.ResumeLayout(false);
            this.authoritySettingPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox userSettingGroupBox;
        private System.Windows.Forms.RadioButton cardToolPassRadioButton;
        private System.Windows.Forms.RadioButton dbPassUseRadioButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox passColumnComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox idColumnComboBox;
        private System.Windows.Forms.CheckBox authorityCheckBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel dbControlPanel;
        private OnlyHalfCharTextBox halfCharTextBox;
        private System.Windows.Forms.GroupBox setManagerGroupBox;
        private System.Windows.Forms.DataGridView userEditSettingDataGridView;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView searchSetDataGridView;
        private System.Windows.Forms.Panel authoritySettingPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selectColumn;
    }
}
