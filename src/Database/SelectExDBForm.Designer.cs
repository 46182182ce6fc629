namespace EvvoDex.Template.Database
{
    partial class SelectExDBForm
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

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbServerName = new System.Windows.Forms.TextBox();
            this.radioAuthTypeWindows = new System.Windows.Forms.RadioButton();
            this.radioAuthTypeUidPwd = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbDbType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbUserId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.CurrentPathLabel = new System.Windows.Forms.Label();
            this.currentPathTextBox = new System.Windows.Forms.TextBox();
            this.registRelativePathCheckBox = new System.Windows.Forms.CheckBox();
            this.btnTableSelct = new System.Windows.Forms.Button();
            this.btnDBSelect = new System.Windows.Forms.Button();
            this.lblTblName = new System.Windows.Forms.Label();
            this.tbTblName = new System.Windows.Forms.TextBox();
            this.lblDbName = new System.Windows.Forms.Label();
            this.tbDbName = new System.Windows.Forms.TextBox();
            this.dbSettingGroupBox = new System.Windows.Forms.GroupBox();
            this.KeyNameText = new System.Windows.Forms.Label();
            this.KeyNamecomboBox = new System.Windows.Forms.ComboBox();
            this.innerDBUseCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.dbSettingGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "接続サーバー名(&S)";
            // 
            // tbServerName
            // 
            this.tbServerName.Location = new System.Drawing.Point(132, 49);
            this.tbServerName.Name = "tbServerName";
            this.tbServerName.Size = new System.Drawing.Size(228, 19);
            this.tbServerName.TabIndex = 3;
            this.tbServerName.TextChanged += new System.EventHandler(this.tbServerName_TextChanged);
            // 
            // radioAuthTypeWindows
            // 
            this.radioAuthTypeWindows.AutoSize = true;
            this.radioAuthTypeWindows.Location = new System.Drawing.Point(17, 18);
            this.radioAuthTypeWindows.Name = "radioAuthTypeWindows";
            this.radioAuthTypeWindows.Size = new System.Drawing.Size(108, 16);
            this.radioAuthTypeWindows.TabIndex = 0;
            this.radioAuthTypeWindows.TabStop = true;
            this.radioAuthTypeWindows.Text = "Windows認証(&W)";
            this.radioAuthTypeWindows.UseVisualStyleBackColor = true;
            this.radioAuthTypeWindows.CheckedChanged += new System.EventHandler(this.radioAuthTypeWindows_CheckedChanged);
            // 
            // radioAuthTypeUidPwd
            // 
            this.radioAuthTypeUidPwd.AutoSize = true;
            this.radioAuthTypeUidPwd.Location = new System.Drawing.Point(17, 40);
            this.radioAuthTypeUidPwd.Name = "radioAuthTypeUidPwd";
            this.radioAuthTypeUidPwd.Size = new System.Drawing.Size(168, 16);
            this.radioAuthTypeUidPwd.TabIndex = 1;
            this.radioAuthTypeUidPwd.TabStop = true;
            this.radioAuthTypeUidPwd.Text = "ユーザーID/パスワード指定(&M)";
            this.radioAuthTypeUidPwd.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.btnTest);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(445, 315);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "サーバー";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbDbType);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.tbServerName);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(17, 29);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(419, 90);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "サーバー情報";
            // 
            // cbDbType
            // 
            this.cbDbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDbType.FormattingEnabled = true;
            this.cbDbType.Items.AddRange(new object[] {
            "Excel",
            "Access",
            "Csv",
            "Text",
            "Oracle",
            "Microsoft SQL Server"});
            this.cbDbType.Location = new System.Drawing.Point(132, 20);
            this.cbDbType.Name = "cbDbType";
            this.cbDbType.Size = new System.Drawing.Size(228, 20);
            this.cbDbType.TabIndex = 1;
            this.cbDbType.SelectedIndexChanged += new System.EventHandler(this.cbDbType_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "種類(&K)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioAuthTypeWindows);
            this.groupBox2.Controls.Add(this.radioAuthTypeUidPwd);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.tbPassword);
            this.groupBox2.Controls.Add(this.tbUserId);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(16, 141);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(420, 130);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "認証";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "ユーザー名(&U)";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(133, 87);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(228, 19);
            this.tbPassword.TabIndex = 5;
            this.tbPassword.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
            // 
            // tbUserId
            // 
            this.tbUserId.Location = new System.Drawing.Point(133, 62);
            this.tbUserId.Name = "tbUserId";
            this.tbUserId.Size = new System.Drawing.Size(228, 19);
            this.tbUserId.TabIndex = 3;
            this.tbUserId.TextChanged += new System.EventHandler(this.tbUserId_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "パスワード(&P)";
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(185, 281);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 21);
            this.btnTest.TabIndex = 2;
            this.btnTest.Text = "接続テスト";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(382, 528);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 21);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(301, 528);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 21);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.CurrentPathLabel);
            this.groupBox3.Controls.Add(this.currentPathTextBox);
            this.groupBox3.Controls.Add(this.registRelativePathCheckBox);
            this.groupBox3.Controls.Add(this.btnTableSelct);
            this.groupBox3.Controls.Add(this.btnDBSelect);
            this.groupBox3.Controls.Add(this.lblTblName);
            this.groupBox3.Controls.Add(this.tbTblName);
            this.groupBox3.Controls.Add(this.lblDbName);
            this.groupBox3.Controls.Add(this.tbDbName);
            this.groupBox3.Location = new System.Drawing.Point(12, 333);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(445, 130);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "データベース／テーブル";
            // 
            // CurrentPathLabel
            // 
            this.CurrentPathLabel.BackColor = System.Drawing.SystemColors.Control;
            this.CurrentPathLabel.Location = new System.Drawing.Point(14, 75);
            this.CurrentPathLabel.Name = "CurrentPathLabel";
            this.CurrentPathLabel.Size = new System.Drawing.Size(67, 12);
            this.CurrentPathLabel.TabIndex = 57;
            this.CurrentPathLabel.Text = "カレントパス：";
            // 
            // currentPathTextBox
            // 
            this.currentPathTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.currentPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.currentPathTextBox.Location = new System.Drawing.Point(81, 75);
            this.currentPathTextBox.Name = "currentPathTextBox";
            this.currentPathTextBox.ReadOnly = true;
            this.currentPathTextBox.Size = new System.Drawing.Size(363, 12);
            this.currentPathTextBox.TabIndex = 56;
            // 
            // registRelativePathCheckBox
            // 
            this.registRelativePathCheckBox.AutoSize = true;
            this.registRelativePathCheckBox.Location = new System.Drawing.Point(16, 53);
            this.registRelativePathCheckBox.Name = "registRelativePathCheckBox";
            this.registRelativePathCheckBox.Size = new System.Drawing.Size(197, 16);
            this.registRelativePathCheckBox.TabIndex = 55;
            this.registRelativePathCheckBox.Text = "ドキュメントからの位置を記憶する(&M)";
            this.registRelativePathCheckBox.UseVisualStyleBackColor = true;
            this.registRelativePathCheckBox.CheckedChanged += new System.EventHandler(this.registRelativePathCheckBox_CheckedChanged);
            // 
            // btnTableSelct
            // 
            this.btnTableSelct.Location = new System.Drawing.Point(383, 101);
            this.btnTableSelct.Name = "btnTableSelct";
            this.btnTableSelct.Size = new System.Drawing.Size(53, 23);
            this.btnTableSelct.TabIndex = 5;
            this.btnTableSelct.Text = "参照";
            this.btnTableSelct.UseVisualStyleBackColor = true;
            this.btnTableSelct.Click += new System.EventHandler(this.btnTableSelct_Click);
            // 
            // btnDBSelect
            // 
            this.btnDBSelect.Location = new System.Drawing.Point(383, 26);
            this.btnDBSelect.Name = "btnDBSelect";
            this.btnDBSelect.Size = new System.Drawing.Size(53, 23);
            this.btnDBSelect.TabIndex = 2;
            this.btnDBSelect.Text = "参照";
            this.btnDBSelect.UseVisualStyleBackColor = true;
            this.btnDBSelect.Click += new System.EventHandler(this.btnDBSelect_Click);
            // 
            // lblTblName
            // 
            this.lblTblName.AutoSize = true;
            this.lblTblName.Location = new System.Drawing.Point(15, 104);
            this.lblTblName.Name = "lblTblName";
            this.lblTblName.Size = new System.Drawing.Size(70, 12);
            this.lblTblName.TabIndex = 3;
            this.lblTblName.Text = "テーブル名(&T)";
            // 
            // tbTblName
            // 
            this.tbTblName.Location = new System.Drawing.Point(149, 101);
            this.tbTblName.Name = "tbTblName";
            this.tbTblName.Size = new System.Drawing.Size(228, 19);
            this.tbTblName.TabIndex = 4;
            this.tbTblName.TextChanged += new System.EventHandler(this.tbTblName_TextChanged);
            // 
            // lblDbName
            // 
            this.lblDbName.AutoSize = true;
            this.lblDbName.Location = new System.Drawing.Point(15, 28);
            this.lblDbName.Name = "lblDbName";
            this.lblDbName.Size = new System.Drawing.Size(90, 12);
            this.lblDbName.TabIndex = 0;
            this.lblDbName.Text = "データベース名(&D)";
            // 
            // tbDbName
            // 
            this.tbDbName.Location = new System.Drawing.Point(149, 28);
            this.tbDbName.Name = "tbDbName";
            this.tbDbName.Size = new System.Drawing.Size(228, 19);
            this.tbDbName.TabIndex = 1;
            this.tbDbName.TextChanged += new System.EventHandler(this.tbDbName_TextChanged);
            // 
            // dbSettingGroupBox
            // 
            this.dbSettingGroupBox.Controls.Add(this.KeyNameText);
            this.dbSettingGroupBox.Controls.Add(this.KeyNamecomboBox);
            this.dbSettingGroupBox.Controls.Add(this.innerDBUseCheckBox);
            this.dbSettingGroupBox.Location = new System.Drawing.Point(12, 469);
            this.dbSettingGroupBox.Name = "dbSettingGroupBox";
            this.dbSettingGroupBox.Size = new System.Drawing.Size(445, 53);
            this.dbSettingGroupBox.TabIndex = 2;
            this.dbSettingGroupBox.TabStop = false;
            this.dbSettingGroupBox.Text = "参照オプション";
            // 
            // KeyNameText
            // 
            this.KeyNameText.AutoSize = true;
            this.KeyNameText.Location = new System.Drawing.Point(31, 23);
            this.KeyNameText.Name = "KeyNameText";
            this.KeyNameText.Size = new System.Drawing.Size(180, 12);
            this.KeyNameText.TabIndex = 55;
            this.KeyNameText.Text = "キーとなる項目名を選択してください。";
            this.KeyNameText.Visible = false;
            // 
            // KeyNamecomboBox
            // 
            this.KeyNamecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.KeyNamecomboBox.FormattingEnabled = true;
            this.KeyNamecomboBox.Location = new System.Drawing.Point(256, 21);
            this.KeyNamecomboBox.Name = "KeyNamecomboBox";
            this.KeyNamecomboBox.Size = new System.Drawing.Size(121, 20);
            this.KeyNamecomboBox.TabIndex = 54;
            this.KeyNamecomboBox.Visible = false;
            this.KeyNamecomboBox.SelectedIndexChanged += new System.EventHandler(this.KeyNamecomboBox_SelectedIndexChanged);
            // 
            // innerDBUseCheckBox
            // 
            this.innerDBUseCheckBox.AutoSize = true;
            this.innerDBUseCheckBox.Location = new System.Drawing.Point(33, 18);
            this.innerDBUseCheckBox.Name = "innerDBUseCheckBox";
            this.innerDBUseCheckBox.Size = new System.Drawing.Size(184, 16);
            this.innerDBUseCheckBox.TabIndex = 0;
            this.innerDBUseCheckBox.Text = "内部データベースとして取り込む(&I)";
            this.innerDBUseCheckBox.UseVisualStyleBackColor = true;
            this.innerDBUseCheckBox.CheckedChanged += new System.EventHandler(this.innerDBUseCheckBox_CheckedChanged);
            // 
            // SelectExDBForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 561);
            this.Controls.Add(this.dbSettingGroupBox);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectExDBForm";
            this.Text = "データベースの指定";
            this.Load += new System.EventHandler(this.SelectOleDBForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.dbSettingGroupBox.ResumeLayout(false);
            this.dbSettingGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbServerName;
        private System.Windows.Forms.RadioButton radioAuthTypeWindows;
        private System.Windows.Forms.RadioButton radioAuthTypeUidPwd;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbUserId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblDbName;
        private System.Windows.Forms.TextBox tbDbName;
        private System.Windows.Forms.Label lblTblName;
        private System.Windows.Forms.TextBox tbTblName;
        private System.Windows.Forms.Button btnDBSelect;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbDbType;
        private System.Windows.Forms.Button btnTableSelct;
        private System.Windows.Forms.GroupBox dbSettingGroupBox;
        private System.Windows.Forms.CheckBox innerDBUseCheckBox;
        private System.Windows.Forms.Label KeyNameText;
        private System.Windows.Forms.ComboBox KeyNamecomboBox;
        private System.Windows.Forms.Label CurrentPathLabel;
        private System.Windows.Forms.TextBox currentPathTextBox;
        private System.Windows.Forms.CheckBox registRelativePathCheckBox;
    }
}
