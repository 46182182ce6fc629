namespace EvvoDex.Template.Database
{
    partial class CardToolImportForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.formPathTextBox = new System.Windows.Forms.TextBox();
            this.formRegistButton = new System.Windows.Forms.Button();
            this.dbRegistButton = new System.Windows.Forms.Button();
            this.dbPathTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.passRegistButton = new System.Windows.Forms.Button();
            this.passTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "ImageCreateDBLフォーム　：";
            // 
            // formPathTextBox
            // 
            this.formPathTextBox.Location = new System.Drawing.Point(160, 28);
            this.formPathTextBox.Name = "formPathTextBox";
            this.formPathTextBox.Size = new System.Drawing.Size(198, 19);
            this.formPathTextBox.TabIndex = 1;
            // 
            // formRegistButton
            // 
            this.formRegistButton.Location = new System.Drawing.Point(364, 28);
            this.formRegistButton.Name = "formRegistButton";
            this.formRegistButton.Size = new System.Drawing.Size(73, 21);
            this.formRegistButton.TabIndex = 2;
            this.formRegistButton.Text = "参照";
            this.formRegistButton.UseVisualStyleBackColor = true;
            this.formRegistButton.Click += new System.EventHandler(this.registButton_Clicked);
            // 
            // dbRegistButton
            // 
            this.dbRegistButton.Location = new System.Drawing.Point(364, 55);
            this.dbRegistButton.Name = "dbRegistButton";
            this.dbRegistButton.Size = new System.Drawing.Size(73, 21);
            this.dbRegistButton.TabIndex = 5;
            this.dbRegistButton.Text = "参照";
            this.dbRegistButton.UseVisualStyleBackColor = true;
            this.dbRegistButton.Click += new System.EventHandler(this.registButton_Clicked);
            // 
            // dbPathTextBox
            // 
            this.dbPathTextBox.Location = new System.Drawing.Point(160, 55);
            this.dbPathTextBox.Name = "dbPathTextBox";
            this.dbPathTextBox.Size = new System.Drawing.Size(198, 19);
            this.dbPathTextBox.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "BussinessCard.MDB　：";
            // 
            // passRegistButton
            // 
            this.passRegistButton.Location = new System.Drawing.Point(364, 80);
            this.passRegistButton.Name = "passRegistButton";
            this.passRegistButton.Size = new System.Drawing.Size(73, 21);
            this.passRegistButton.TabIndex = 8;
            this.passRegistButton.Text = "参照";
            this.passRegistButton.UseVisualStyleBackColor = true;
            this.passRegistButton.Click += new System.EventHandler(this.registButton_Clicked);
            // 
            // passTextBox
            // 
            this.passTextBox.Location = new System.Drawing.Point(160, 80);
            this.passTextBox.Name = "passTextBox";
            this.passTextBox.Size = new System.Drawing.Size(198, 19);
            this.passTextBox.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "Users.MDB　：";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(285, 133);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(73, 21);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(364, 133);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(73, 21);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // CardToolImportForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(458, 164);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.passRegistButton);
            this.Controls.Add(this.passTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dbRegistButton);
            this.Controls.Add(this.dbPathTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.formRegistButton);
            this.Controls.Add(this.formPathTextBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CardToolImportForm";
            this.Text = "名刺発行支援ツールコンバート";
            this.Load += new System.EventHandler(this.CardToolImportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox formPathTextBox;
        private System.Windows.Forms.Button formRegistButton;
        private System.Windows.Forms.Button dbRegistButton;
        private System.Windows.Forms.TextBox dbPathTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button passRegistButton;
        private System.Windows.Forms.TextBox passTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
