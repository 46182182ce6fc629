namespace EvvoDex.Template.Representation
{
    partial class RepresentationForm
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.search2Button = new System.Windows.Forms.Button();
            this.search1Button = new System.Windows.Forms.Button();
            this.rep1CheckBox = new System.Windows.Forms.CheckBox();
            this.rep2CheckBox = new System.Windows.Forms.CheckBox();
            this.rep1Panel = new System.Windows.Forms.Panel();
            this.rep1TextBox = new System.Windows.Forms.TextBox();
            this.rep2Panel = new System.Windows.Forms.Panel();
            this.rep2TextBox = new System.Windows.Forms.TextBox();
            this.rep1Panel.SuspendLayout();
            this.rep2Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(242, 94);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 21);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(161, 94);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 21);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // search2Button
            // 
            this.search2Button.Location = new System.Drawing.Point(140, 1);
            this.search2Button.Name = "search2Button";
            this.search2Button.Size = new System.Drawing.Size(75, 21);
            this.search2Button.TabIndex = 7;
            this.search2Button.Text = "検索(&D)";
            this.search2Button.UseVisualStyleBackColor = true;
            this.search2Button.Click += new System.EventHandler(this.search_Click);
            // 
            // search1Button
            // 
            this.search1Button.Location = new System.Drawing.Point(140, 0);
            this.search1Button.Name = "search1Button";
            this.search1Button.Size = new System.Drawing.Size(75, 21);
            this.search1Button.TabIndex = 3;
            this.search1Button.Text = "検索(&F)";
            this.search1Button.UseVisualStyleBackColor = true;
            this.search1Button.Click += new System.EventHandler(this.search_Click);
            // 
            // rep1CheckBox
            // 
            this.rep1CheckBox.AutoSize = true;
            this.rep1CheckBox.Location = new System.Drawing.Point(12, 20);
            this.rep1CheckBox.Name = "rep1CheckBox";
            this.rep1CheckBox.Size = new System.Drawing.Size(80, 16);
            this.rep1CheckBox.TabIndex = 0;
            this.rep1CheckBox.Text = "代行者1(&1)";
            this.rep1CheckBox.UseVisualStyleBackColor = true;
            this.rep1CheckBox.CheckedChanged += new System.EventHandler(this.rep1CheckBox_CheckedChanged);
            // 
            // rep2CheckBox
            // 
            this.rep2CheckBox.AutoSize = true;
            this.rep2CheckBox.Location = new System.Drawing.Point(12, 59);
            this.rep2CheckBox.Name = "rep2CheckBox";
            this.rep2CheckBox.Size = new System.Drawing.Size(80, 16);
            this.rep2CheckBox.TabIndex = 4;
            this.rep2CheckBox.Text = "代行者2(&2)";
            this.rep2CheckBox.UseVisualStyleBackColor = true;
            this.rep2CheckBox.CheckedChanged += new System.EventHandler(this.rep2CheckBox_CheckedChanged);
            // 
            // rep1Panel
            // 
            this.rep1Panel.Controls.Add(this.rep1TextBox);
            this.rep1Panel.Controls.Add(this.search1Button);
            this.rep1Panel.Enabled = false;
            this.rep1Panel.Location = new System.Drawing.Point(98, 20);
            this.rep1Panel.Name = "rep1Panel";
            this.rep1Panel.Size = new System.Drawing.Size(221, 29);
            this.rep1Panel.TabIndex = 1;
            // 
            // rep1TextBox
            // 
            this.rep1TextBox.BackColor = System.Drawing.SystemColors.Window;
            this.rep1TextBox.Location = new System.Drawing.Point(0, 0);
            this.rep1TextBox.Name = "rep1TextBox";
            this.rep1TextBox.ReadOnly = true;
            this.rep1TextBox.Size = new System.Drawing.Size(134, 19);
            this.rep1TextBox.TabIndex = 2;
            // 
            // rep2Panel
            // 
            this.rep2Panel.Controls.Add(this.rep2TextBox);
            this.rep2Panel.Controls.Add(this.search2Button);
            this.rep2Panel.Enabled = false;
            this.rep2Panel.Location = new System.Drawing.Point(98, 59);
            this.rep2Panel.Name = "rep2Panel";
            this.rep2Panel.Size = new System.Drawing.Size(220, 29);
            this.rep2Panel.TabIndex = 5;
            // 
            // rep2TextBox
            // 
            this.rep2TextBox.BackColor = System.Drawing.SystemColors.Window;
            this.rep2TextBox.Location = new System.Drawing.Point(0, 1);
            this.rep2TextBox.Name = "rep2TextBox";
            this.rep2TextBox.ReadOnly = true;
            this.rep2TextBox.Size = new System.Drawing.Size(134, 19);
            this.rep2TextBox.TabIndex = 6;
            // 
            // RepresentationForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(331, 126);
            this.Controls.Add(this.rep2Panel);
            this.Controls.Add(this.rep1Panel);
            this.Controls.Add(this.rep2CheckBox);
            this.Controls.Add(this.rep1CheckBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RepresentationForm";
            this.Text = "代行者設定";
            this.Load += new System.EventHandler(this.RepresentationForm_Load);
            this.rep1Panel.ResumeLayout(false);
            this.rep1Panel.PerformLayout();
            this.rep2Panel.ResumeLayout(false);
            this.rep2Panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button search2Button;
        private System.Windows.Forms.Button search1Button;
        private System.Windows.Forms.CheckBox rep1CheckBox;
        private System.Windows.Forms.CheckBox rep2CheckBox;
        private System.Windows.Forms.Panel rep1Panel;
        private System.Windows.Forms.Panel rep2Panel;
        private System.Windows.Forms.TextBox rep1TextBox;
        private System.Windows.Forms.TextBox rep2TextBox;
    }
}
