/*
 * Shows a list of field names so the caller can pick one, and returns the choice through the
 * public FieldName field. The caller sets ColumnNames before showing the form, and Load turns each
 * entry into a display name and selects the first item. OK is enabled only while an item is
 * selected, and double-clicking an item acts like pressing OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvoDex.Template.Dialogs
{
    /// <summary>
    /// マクロに追加するフィールドの選択ダイアログ
    /// </summary>
    public class MacroWizardFieldDialog : Form
    {
        /// <summary>
        /// 差込データの項目名リスト（"種類: 名前" の形式、null 可）
        /// </summary>
        public string[] ColumnNames;

        /// <summary>
        /// 選ばれたフィールド名（OK 時のみ設定）
        /// </summary>
        public string FieldName = "";

        private ListBox fieldListBox;
        private Label label1;
        private Button okButton;
        private Button cancelButton;

        public MacroWizardFieldDialog()
        {
            InitializeComponent();
            UtilityResource.SetIcon(this);
        }

        private void MacroWizardFieldDialog_Load(object sender, EventArgs e)
        {
            fieldListBox.Items.Clear();
            if (ColumnNames != null)
            {
                foreach (string columnName in ColumnNames)
                {
                    // 日時計算ダイアログと同じく "種類: " の部分を除いた名前を表示する
                    int colon = columnName.IndexOf(':');
                    // This drops everything up to two characters after the colon; for example,
                    // "文字: 氏名" has its colon at 2, so Substring(4) gives "氏名". Math.Min keeps the
                    // start in range when the colon is the last character, which gives an empty
                    // name.
                    string name = (colon < 0) ? columnName : columnName.Substring(Math.Min(columnName.Length, colon + 2));
                    // Entries with nothing after the prefix are skipped and never shown.
                    if (name != "")
                    {
                        fieldListBox.Items.Add(name);
                    }
                }
            }
            if (fieldListBox.Items.Count > 0)
            {
                fieldListBox.SelectedIndex = 0;
            }
            // With a null or empty list nothing is selected, so OK stays disabled and only cancel
            // can close the dialog.
            okButton.Enabled = (fieldListBox.SelectedIndex >= 0);
        }

        private void fieldListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            okButton.Enabled = (fieldListBox.SelectedIndex >= 0);
        }

        private void fieldListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns a negative value for clicks on empty space below the items,
            // so those clicks do not confirm.
            if (fieldListBox.IndexFromPoint(e.Location) >= 0)
            {
                okButton.PerformClick();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // This handler runs before the form closes with OK, so FieldName is already set when
            // ShowDialog returns.
            FieldName = (fieldListBox.SelectedItem != null) ? fieldListBox.SelectedItem.ToString() : "";
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.fieldListBox = new System.Windows.Forms.ListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "追加するフィールドを選んでください。";
            // 
            // fieldListBox
            // 
            this.fieldListBox.FormattingEnabled = true;
            this.fieldListBox.ItemHeight = 12;
            this.fieldListBox.Location = new System.Drawing.Point(12, 28);
            this.fieldListBox.Name = "fieldListBox";
            this.fieldListBox.Size = new System.Drawing.Size(260, 184);
            this.fieldListBox.TabIndex = 1;
            this.fieldListBox.SelectedIndexChanged += new System.EventHandler(this.fieldListBox_SelectedIndexChanged);
            this.fieldListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fieldListBox_MouseDoubleClick);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(116, 222);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(197, 222);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // MacroWizardFieldDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(284, 257);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fieldListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MacroWizardFieldDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "フィールドの追加";
            this.Load += new System.EventHandler(this.MacroWizardFieldDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
