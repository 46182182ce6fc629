namespace EvvoDex.Template.Database
{
    partial class DataQueryForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.queryNameComboBox = new System.Windows.Forms.ComboBox();
            this.queryDataGridView = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.kindConditionColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.conditionColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.casesensitivity = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.saveQueryCheckBox = new System.Windows.Forms.CheckBox();
            this.importButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.deleteButton = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.orRadioButton = new System.Windows.Forms.RadioButton();
            this.andRadioButton = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.queryDataGridView)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // queryNameComboBox
            // 
            this.queryNameComboBox.FormattingEnabled = true;
            this.queryNameComboBox.Location = new System.Drawing.Point(13, 21);
            this.queryNameComboBox.Name = "queryNameComboBox";
            this.queryNameComboBox.Size = new System.Drawing.Size(149, 20);
            this.queryNameComboBox.TabIndex = 0;
            this.queryNameComboBox.SelectedIndexChanged += new System.EventHandler(this.queryNameComboBox_SelectedIndexChanged);
            // 
            // queryDataGridView
            // 
            this.queryDataGridView.AllowUserToAddRows = false;
            this.queryDataGridView.AllowUserToDeleteRows = false;
            this.queryDataGridView.AllowUserToResizeRows = false;
            this.queryDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.queryDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.queryDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.queryDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.kindConditionColmun,
            this.conditionColumn,
            this.valueColumn,
            this.casesensitivity});
            this.queryDataGridView.Location = new System.Drawing.Point(11, 18);
            this.queryDataGridView.MultiSelect = false;
            this.queryDataGridView.Name = "queryDataGridView";
            this.queryDataGridView.RowHeadersVisible = false;
            this.queryDataGridView.RowTemplate.Height = 21;
            this.queryDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.queryDataGridView.Size = new System.Drawing.Size(589, 127);
            this.queryDataGridView.TabIndex = 0;
            this.queryDataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.queryDataGridView_CellMouseUp);
            this.queryDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.queryDataGridView_CellMouseClick);
            this.queryDataGridView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.queryDataGridView_CellLeave);
            this.queryDataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.queryDataGridView_RowsAdded);
            this.queryDataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.queryDataGridView_RowsRemoved);
            this.queryDataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.queryDataGridView_KeyUp);
            // 
            // ColumnName
            // 
            this.ColumnName.FillWeight = 150.2389F;
            this.ColumnName.HeaderText = "対象項目";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // kindConditionColmun
            // 
            this.kindConditionColmun.FillWeight = 5F;
            this.kindConditionColmun.HeaderText = "条件種類";
            this.kindConditionColmun.Name = "kindConditionColmun";
            this.kindConditionColmun.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.kindConditionColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.kindConditionColmun.Visible = false;
            // 
            // conditionColumn
            // 
            this.conditionColumn.FillWeight = 157.0409F;
            this.conditionColumn.HeaderText = "条件";
            this.conditionColumn.Name = "conditionColumn";
            this.conditionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // valueColumn
            // 
            this.valueColumn.FillWeight = 151.2886F;
            this.valueColumn.HeaderText = "値";
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // casesensitivity
            // 
            this.casesensitivity.AutoComplete = false;
            this.casesensitivity.FillWeight = 109.4316F;
            this.casesensitivity.HeaderText = "大文字/小文字";
            this.casesensitivity.MaxDropDownItems = 2;
            this.casesensitivity.Name = "casesensitivity";
            this.casesensitivity.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(710, 209);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 21);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(620, 209);
            this.okButton.Margin = new System.Windows.Forms.Padding(0);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 21);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // saveQueryCheckBox
            // 
            this.saveQueryCheckBox.AutoSize = true;
            this.saveQueryCheckBox.Location = new System.Drawing.Point(19, 47);
            this.saveQueryCheckBox.Name = "saveQueryCheckBox";
            this.saveQueryCheckBox.Size = new System.Drawing.Size(143, 16);
            this.saveQueryCheckBox.TabIndex = 1;
            this.saveQueryCheckBox.Text = "抽出データを保存する(&P)";
            this.saveQueryCheckBox.UseVisualStyleBackColor = true;
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point(104, 209);
            this.importButton.Margin = new System.Windows.Forms.Padding(0);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(90, 20);
            this.importButton.TabIndex = 5;
            this.importButton.Text = "インポート(&I)";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Visible = false;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(14, 209);
            this.exportButton.Margin = new System.Windows.Forms.Padding(0);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(90, 20);
            this.exportButton.TabIndex = 4;
            this.exportButton.Text = "エクスポート(&E)";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Visible = false;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.queryNameComboBox);
            this.groupBox2.Controls.Add(this.saveQueryCheckBox);
            this.groupBox2.Location = new System.Drawing.Point(616, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(184, 100);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "抽出データ選択(&L)";
            // 
            // deleteButton
            // 
            this.deleteButton.Enabled = false;
            this.deleteButton.Location = new System.Drawing.Point(510, 154);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(90, 20);
            this.deleteButton.TabIndex = 1;
            this.deleteButton.Text = "削除(&D)";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.queryDataGridView);
            this.groupBox5.Controls.Add(this.deleteButton);
            this.groupBox5.Location = new System.Drawing.Point(3, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(606, 182);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "抽出データ(&F)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.orRadioButton);
            this.groupBox1.Controls.Add(this.andRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(615, 118);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(185, 76);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "フィルターのAndかOr";
            // 
            // orRadioButton
            // 
            this.orRadioButton.AutoSize = true;
            this.orRadioButton.Location = new System.Drawing.Point(14, 42);
            this.orRadioButton.Name = "orRadioButton";
            this.orRadioButton.Size = new System.Drawing.Size(165, 16);
            this.orRadioButton.TabIndex = 1;
            this.orRadioButton.Text = "いずれかの条件を含む(Or)(&O)";
            this.orRadioButton.UseVisualStyleBackColor = true;
            // 
            // andRadioButton
            // 
            this.andRadioButton.AutoSize = true;
            this.andRadioButton.Checked = true;
            this.andRadioButton.Location = new System.Drawing.Point(14, 20);
            this.andRadioButton.Name = "andRadioButton";
            this.andRadioButton.Size = new System.Drawing.Size(155, 16);
            this.andRadioButton.TabIndex = 0;
            this.andRadioButton.TabStop = true;
            this.andRadioButton.Text = "全ての条件を含む（And)(&N)";
            this.andRadioButton.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(9, 201);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(790, 1);
            this.panel3.TabIndex = 53;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(157, 157, 161);
            this.panel4.Location = new System.Drawing.Point(9, 200);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(790, 1);
            this.panel4.TabIndex = 52;
            // 
            // DataQueryForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(812, 239);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DataQueryForm";
            this.Text = "抽出設定";
            this.Load += new System.EventHandler(this.DataQueryForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.queryDataGridView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox queryNameComboBox;
        private System.Windows.Forms.DataGridView queryDataGridView;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.CheckBox saveQueryCheckBox;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton orRadioButton;
        private System.Windows.Forms.RadioButton andRadioButton;
        public System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn kindConditionColmun;
        private System.Windows.Forms.DataGridViewComboBoxColumn conditionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn casesensitivity;
    }
}
