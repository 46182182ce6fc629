/*
 * A modal dialog that edits the header title of one column in a FrameDataGridView. The constructor
 * picks the target column from the grid's current cell and builds the label, text box and buttons
 * in code. It fills the text box with the existing header after passing it through
 * PrintCommonMethod.RejectColmunHeader. OK stores the trimmed text in ColumnHeader, writes it back
 * through SetColumnText and closes with DialogResult.OK. Cancel closes without touching the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Library.Controls;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// データベース画面の現在の列のタイトル(項目名)を設定するダイアログです。
    /// </summary>
    public class ColumnHeaderSettings : Form
    {
        private FrameDataGridView dataGrid;
        private int columnIndex;
        /// <summary>
        /// Only stored and returned through AManager; nothing in this class reads it.
        /// </summary>
        private Authority.AuthorityManagement aManager;
        private string columnHeader = string.Empty;
        private TextBox titleTextBox = new TextBox();
        private Button okButton = new Button();
        private Button cancelButton = new Button();

        public ColumnHeaderSettings(FrameDataGridView dataGrid)
        {
            this.dataGrid = dataGrid;
            // 現在の列。制御列のときは最初のデータ列
            this.columnIndex = (dataGrid.CurrentCell == null) ? dataGrid.OffsetColumns : Math.Max(dataGrid.CurrentCell.ColumnIndex, dataGrid.OffsetColumns);

            this.Name = "ColumnHeaderSettings";
            this.Text = "列タイトルの設定";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(330, 80);

            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, 16);
            // Shows a 1-based number counted from the first data column. For example, with
            // OffsetColumns 2 and columnIndex 2 the label reads 列1.
            label.Text = string.Format("列{0}のタイトル(&T):", this.columnIndex - dataGrid.OffsetColumns + 1);
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Location = new Point(110, 12);
            this.titleTextBox.Width = 208;
            // columnIndex can equal ColumnCount when the grid has no data columns beyond
            // OffsetColumns; the text box then starts empty.
            if (this.columnIndex < dataGrid.ColumnCount)
            {
                this.titleTextBox.Text = Printing.PrintCommonMethod.RejectColmunHeader(dataGrid.Columns[this.columnIndex].HeaderText);
            }

            this.okButton.Name = "okButton";
            this.okButton.Text = "OK";
            this.okButton.Location = new Point(162, 46);
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.Location = new Point(243, 46);
            // A button with a DialogResult closes the modal dialog by itself, so Cancel needs no
            // handler and ColumnHeader stays empty.
            this.cancelButton.DialogResult = DialogResult.Cancel;

            this.Controls.Add(label);
            this.Controls.Add(this.titleTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            // Enter runs okButton_Click and Escape acts as Cancel.
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            UtilityResource.SetIcon(this);
        }

        /// <summary>
        /// 管理情報を取得または設定します。
        /// </summary>
        public Authority.AuthorityManagement AManager
        {
            get { return this.aManager; }
            set { this.aManager = value; }
        }

        /// <summary>
        /// 設定した列タイトルを取得します。
        /// </summary>
        public string ColumnHeader
        {
            // Empty until OK is pressed.
            get { return this.columnHeader; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Leading and trailing blanks are dropped, so "  名前 " becomes "名前". An all-blank entry
            // becomes an empty string and is still written to the grid.
            this.columnHeader = this.titleTextBox.Text.Trim();
            this.dataGrid.SetColumnText(this.columnIndex, this.columnHeader);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
