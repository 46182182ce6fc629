namespace EvvoDex.Template.MacroWizard
{
    partial class MacroWizardMainDialog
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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.executeButton = new System.Windows.Forms.Button();
            this.macroSelectListBox = new System.Windows.Forms.ListBox();
            this.explainGroupBox = new System.Windows.Forms.GroupBox();
            this.explainTextBox = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.explainGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(211, 194);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(81, 21);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // executeButton
            // 
            this.executeButton.Location = new System.Drawing.Point(122, 194);
            this.executeButton.Name = "executeButton";
            this.executeButton.Size = new System.Drawing.Size(81, 21);
            this.executeButton.TabIndex = 0;
            this.executeButton.Text = "OK";
            this.executeButton.UseVisualStyleBackColor = true;
            this.executeButton.Click += new System.EventHandler(this.executeButton_Click);
            // 
            // macroSelectListBox
            // 
            this.macroSelectListBox.FormattingEnabled = true;
            this.macroSelectListBox.ItemHeight = 12;
            this.macroSelectListBox.Items.AddRange(new object[] {
            "日時計算",
            "日付計算",
            "時間計算"});
            this.macroSelectListBox.Location = new System.Drawing.Point(12, 11);
            this.macroSelectListBox.Name = "macroSelectListBox";
            this.macroSelectListBox.Size = new System.Drawing.Size(101, 160);
            this.macroSelectListBox.TabIndex = 2;
            this.macroSelectListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.macroSelectListBox_MouseDoubleClick);
            this.macroSelectListBox.SelectedIndexChanged += new System.EventHandler(this.macroSelectListBox_SelectedIndexChanged);
            // 
            // explainGroupBox
            // 
            this.explainGroupBox.Controls.Add(this.explainTextBox);
            this.explainGroupBox.Location = new System.Drawing.Point(122, 10);
            this.explainGroupBox.Name = "explainGroupBox";
            this.explainGroupBox.Size = new System.Drawing.Size(170, 161);
            this.explainGroupBox.TabIndex = 3;
            this.explainGroupBox.TabStop = false;
            this.explainGroupBox.Text = " 説明";
            // 
            // explainTextBox
            // 
            this.explainTextBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.explainTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.explainTextBox.Location = new System.Drawing.Point(13, 18);
            this.explainTextBox.Multiline = true;
            this.explainTextBox.Name = "explainTextBox";
            this.explainTextBox.ReadOnly = true;
            this.explainTextBox.Size = new System.Drawing.Size(151, 129);
            this.explainTextBox.TabIndex = 0;
            this.explainTextBox.TabStop = false;
            this.explainTextBox.Text = "日付計算マクロの設定ウィザードを起動します。";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(11, 183);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(280, 1);
            this.panel3.TabIndex = 63;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(157, 157, 161);
            this.panel4.Location = new System.Drawing.Point(11, 182);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(280, 1);
            this.panel4.TabIndex = 62;
            // 
            // MacroWizardMainDialog
            // 
            this.AcceptButton = this.executeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(303, 226);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.explainGroupBox);
            this.Controls.Add(this.macroSelectListBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.executeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MacroWizardMainDialog";
            this.Text = "マクロウィザード";
            this.Load += new System.EventHandler(this.MacroWizardMainDialog_Load);
            this.explainGroupBox.ResumeLayout(false);
            this.explainGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button executeButton;
        private System.Windows.Forms.ListBox macroSelectListBox;
        private System.Windows.Forms.GroupBox explainGroupBox;
        private System.Windows.Forms.TextBox explainTextBox;
        public System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.Panel panel4;
    }
}
