namespace EvvoDex.Template
{
    partial class ClientListForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.clientDataGridView = new System.Windows.Forms.DataGridView();
            this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.repUserGroupBox = new System.Windows.Forms.GroupBox();
            this.myselefPrintCheckBox = new System.Windows.Forms.CheckBox();
            this.ownPrintNumTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.clientDataGridView)).BeginInit();
            this.repUserGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // clientDataGridView
            // 
            this.clientDataGridView.AllowUserToAddRows = false;
            this.clientDataGridView.AllowUserToDeleteRows = false;
            this.clientDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.clientDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.clientDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idColumn,
            this.Column1,
            this.Column3,
            this.Column2});
            this.clientDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientDataGridView.Location = new System.Drawing.Point(3, 15);
            this.clientDataGridView.Name = "clientDataGridView";
            this.clientDataGridView.RowHeadersVisible = false;
            this.clientDataGridView.RowTemplate.Height = 21;
            this.clientDataGridView.Size = new System.Drawing.Size(411, 103);
            this.clientDataGridView.TabIndex = 1;
            this.clientDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.clientDataGridView_CellValueChanged);
            this.clientDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.clientDataGridView_CurrentCellDirtyStateChanged);
            // 
            // idColumn
            // 
            this.idColumn.HeaderText = "ID";
            this.idColumn.Name = "idColumn";
            this.idColumn.ReadOnly = true;
            this.idColumn.Visible = false;
            // 
            // Column1
            // 
            this.Column1.FillWeight = 55F;
            this.Column1.HeaderText = "印刷";
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column3
            // 
            this.Column3.FillWeight = 70F;
            this.Column3.HeaderText = "印刷部数";
            this.Column3.Name = "Column3";
            // 
            // Column2
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Column2.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column2.FillWeight = 200F;
            this.Column2.HeaderText = "代行元";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(273, 139);
            this.okButton.Margin = new System.Windows.Forms.Padding(0);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 21);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "印刷";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(351, 139);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 21);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "閉じる";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // repUserGroupBox
            // 
            this.repUserGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.repUserGroupBox.Controls.Add(this.clientDataGridView);
            this.repUserGroupBox.Location = new System.Drawing.Point(12, 12);
            this.repUserGroupBox.Name = "repUserGroupBox";
            this.repUserGroupBox.Size = new System.Drawing.Size(417, 121);
            this.repUserGroupBox.TabIndex = 4;
            this.repUserGroupBox.TabStop = false;
            this.repUserGroupBox.Text = "代行元一覧";
            // 
            // myselefPrintCheckBox
            // 
            this.myselefPrintCheckBox.AutoSize = true;
            this.myselefPrintCheckBox.Location = new System.Drawing.Point(15, 12);
            this.myselefPrintCheckBox.Name = "myselefPrintCheckBox";
            this.myselefPrintCheckBox.Size = new System.Drawing.Size(139, 16);
            this.myselefPrintCheckBox.TabIndex = 5;
            this.myselefPrintCheckBox.Text = "自分の分も印刷する(&M)";
            this.myselefPrintCheckBox.UseVisualStyleBackColor = true;
            this.myselefPrintCheckBox.CheckedChanged += new System.EventHandler(this.myselefPrintCheckBox_CheckedChanged);
            // 
            // ownPrintNumTextBox
            // 
            this.ownPrintNumTextBox.Enabled = false;
            this.ownPrintNumTextBox.Location = new System.Drawing.Point(179, 15);
            this.ownPrintNumTextBox.Name = "ownPrintNumTextBox";
            this.ownPrintNumTextBox.Size = new System.Drawing.Size(100, 19);
            this.ownPrintNumTextBox.TabIndex = 6;
            this.ownPrintNumTextBox.Visible = false;
            // 
            // ClientListForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(441, 169);
            this.Controls.Add(this.repUserGroupBox);
            this.Controls.Add(this.ownPrintNumTextBox);
            this.Controls.Add(this.myselefPrintCheckBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Name = "ClientListForm";
            this.Text = "代行元確認";
            ((System.ComponentModel.ISupportInitialize)(this.clientDataGridView)).EndInit();
            this.repUserGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView clientDataGridView;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox repUserGroupBox;
        private System.Windows.Forms.CheckBox myselefPrintCheckBox;
        private System.Windows.Forms.TextBox ownPrintNumTextBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn idColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    }
}
