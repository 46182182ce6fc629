namespace EvvoDex.Template.Representation
{
    partial class UserSearchForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.searchButton = new System.Windows.Forms.Button();
            this.condition3TextBox = new System.Windows.Forms.TextBox();
            this.condition2TextBox = new System.Windows.Forms.TextBox();
            this.condition1TextBox = new System.Windows.Forms.TextBox();
            this.condition3ComboBox = new System.Windows.Forms.ComboBox();
            this.condition2ComboBox = new System.Windows.Forms.ComboBox();
            this.condition1ComboBox = new System.Windows.Forms.ComboBox();
            this.condition1Panel = new System.Windows.Forms.Panel();
            this.condition1CheckBox = new System.Windows.Forms.CheckBox();
            this.condition2CheckBox = new System.Windows.Forms.CheckBox();
            this.condition3CheckBox = new System.Windows.Forms.CheckBox();
            this.condition2Panel = new System.Windows.Forms.Panel();
            this.condition3Panel = new System.Windows.Forms.Panel();
            this.condition1Panel.SuspendLayout();
            this.condition2Panel.SuspendLayout();
            this.condition3Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(301, 133);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 21);
            this.cancelButton.TabIndex = 13;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // searchButton
            // 
            this.searchButton.Enabled = false;
            this.searchButton.Location = new System.Drawing.Point(220, 133);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 21);
            this.searchButton.TabIndex = 12;
            this.searchButton.Text = "検索(&F)";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // condition3TextBox
            // 
            this.condition3TextBox.Location = new System.Drawing.Point(139, 1);
            this.condition3TextBox.Name = "condition3TextBox";
            this.condition3TextBox.Size = new System.Drawing.Size(123, 19);
            this.condition3TextBox.TabIndex = 11;
            // 
            // condition2TextBox
            // 
            this.condition2TextBox.Location = new System.Drawing.Point(139, 2);
            this.condition2TextBox.Name = "condition2TextBox";
            this.condition2TextBox.Size = new System.Drawing.Size(123, 19);
            this.condition2TextBox.TabIndex = 7;
            // 
            // condition1TextBox
            // 
            this.condition1TextBox.Location = new System.Drawing.Point(139, 1);
            this.condition1TextBox.Name = "condition1TextBox";
            this.condition1TextBox.Size = new System.Drawing.Size(123, 19);
            this.condition1TextBox.TabIndex = 3;
            // 
            // condition3ComboBox
            // 
            this.condition3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.condition3ComboBox.FormattingEnabled = true;
            this.condition3ComboBox.Location = new System.Drawing.Point(0, 0);
            this.condition3ComboBox.Name = "condition3ComboBox";
            this.condition3ComboBox.Size = new System.Drawing.Size(133, 20);
            this.condition3ComboBox.TabIndex = 10;
            // 
            // condition2ComboBox
            // 
            this.condition2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.condition2ComboBox.FormattingEnabled = true;
            this.condition2ComboBox.Location = new System.Drawing.Point(0, 0);
            this.condition2ComboBox.Name = "condition2ComboBox";
            this.condition2ComboBox.Size = new System.Drawing.Size(133, 20);
            this.condition2ComboBox.TabIndex = 6;
            // 
            // condition1ComboBox
            // 
            this.condition1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.condition1ComboBox.FormattingEnabled = true;
            this.condition1ComboBox.Location = new System.Drawing.Point(0, 0);
            this.condition1ComboBox.Name = "condition1ComboBox";
            this.condition1ComboBox.Size = new System.Drawing.Size(133, 20);
            this.condition1ComboBox.TabIndex = 2;
            // 
            // condition1Panel
            // 
            this.condition1Panel.Controls.Add(this.condition1ComboBox);
            this.condition1Panel.Controls.Add(this.condition1TextBox);
            this.condition1Panel.Enabled = false;
            this.condition1Panel.Location = new System.Drawing.Point(106, 12);
            this.condition1Panel.Name = "condition1Panel";
            this.condition1Panel.Size = new System.Drawing.Size(262, 26);
            this.condition1Panel.TabIndex = 1;
            // 
            // condition1CheckBox
            // 
            this.condition1CheckBox.AutoSize = true;
            this.condition1CheckBox.Location = new System.Drawing.Point(12, 12);
            this.condition1CheckBox.Name = "condition1CheckBox";
            this.condition1CheckBox.Size = new System.Drawing.Size(92, 16);
            this.condition1CheckBox.TabIndex = 0;
            this.condition1CheckBox.Text = "検索条件1(&1)";
            this.condition1CheckBox.UseVisualStyleBackColor = true;
            this.condition1CheckBox.CheckedChanged += new System.EventHandler(this.condition1CheckBox_CheckedChanged);
            // 
            // condition2CheckBox
            // 
            this.condition2CheckBox.AutoSize = true;
            this.condition2CheckBox.Location = new System.Drawing.Point(12, 53);
            this.condition2CheckBox.Name = "condition2CheckBox";
            this.condition2CheckBox.Size = new System.Drawing.Size(92, 16);
            this.condition2CheckBox.TabIndex = 4;
            this.condition2CheckBox.Text = "検索条件2(&2)";
            this.condition2CheckBox.UseVisualStyleBackColor = true;
            this.condition2CheckBox.CheckedChanged += new System.EventHandler(this.condition2CheckBox_CheckedChanged);
            // 
            // condition3CheckBox
            // 
            this.condition3CheckBox.AutoSize = true;
            this.condition3CheckBox.Location = new System.Drawing.Point(12, 95);
            this.condition3CheckBox.Name = "condition3CheckBox";
            this.condition3CheckBox.Size = new System.Drawing.Size(92, 16);
            this.condition3CheckBox.TabIndex = 8;
            this.condition3CheckBox.Text = "検索条件3(&3)";
            this.condition3CheckBox.UseVisualStyleBackColor = true;
            this.condition3CheckBox.CheckedChanged += new System.EventHandler(this.condition3CheckBox_CheckedChanged);
            // 
            // condition2Panel
            // 
            this.condition2Panel.Controls.Add(this.condition2ComboBox);
            this.condition2Panel.Controls.Add(this.condition2TextBox);
            this.condition2Panel.Enabled = false;
            this.condition2Panel.Location = new System.Drawing.Point(106, 53);
            this.condition2Panel.Name = "condition2Panel";
            this.condition2Panel.Size = new System.Drawing.Size(262, 22);
            this.condition2Panel.TabIndex = 5;
            // 
            // condition3Panel
            // 
            this.condition3Panel.Controls.Add(this.condition3ComboBox);
            this.condition3Panel.Controls.Add(this.condition3TextBox);
            this.condition3Panel.Enabled = false;
            this.condition3Panel.Location = new System.Drawing.Point(106, 95);
            this.condition3Panel.Name = "condition3Panel";
            this.condition3Panel.Size = new System.Drawing.Size(262, 22);
            this.condition3Panel.TabIndex = 9;
            // 
            // UserSearchForm
            // 
            this.AcceptButton = this.searchButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(390, 167);
            this.Controls.Add(this.condition3Panel);
            this.Controls.Add(this.condition2Panel);
            this.Controls.Add(this.condition3CheckBox);
            this.Controls.Add(this.condition2CheckBox);
            this.Controls.Add(this.condition1CheckBox);
            this.Controls.Add(this.condition1Panel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.searchButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserSearchForm";
            this.Text = "ユーザー検索";
            this.condition1Panel.ResumeLayout(false);
            this.condition1Panel.PerformLayout();
            this.condition2Panel.ResumeLayout(false);
            this.condition2Panel.PerformLayout();
            this.condition3Panel.ResumeLayout(false);
            this.condition3Panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox condition3TextBox;
        private System.Windows.Forms.TextBox condition2TextBox;
        private System.Windows.Forms.TextBox condition1TextBox;
        private System.Windows.Forms.ComboBox condition3ComboBox;
        private System.Windows.Forms.ComboBox condition2ComboBox;
        private System.Windows.Forms.ComboBox condition1ComboBox;
        private System.Windows.Forms.Panel condition1Panel;
        private System.Windows.Forms.CheckBox condition1CheckBox;
        private System.Windows.Forms.CheckBox condition2CheckBox;
        private System.Windows.Forms.CheckBox condition3CheckBox;
        private System.Windows.Forms.Panel condition2Panel;
        private System.Windows.Forms.Panel condition3Panel;
    }
}
