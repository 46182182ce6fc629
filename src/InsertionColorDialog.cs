/*
 * Edits an InsertColorTable, a set of color tables that each map values of one data field to
 * colors. A combo box picks the table; for that table the dialog shows its field, a default color
 * and a grid of value and color rows, with all controls built in the constructor. Load fills the
 * field list from ColumnNames and selects the first table. Edits stay in the controls until
 * StoreTable copies them into the table last shown, which happens on each table switch and on OK;
 * OK then sets IsModified if any table reports a change. Cancel leaves IsModified false but does
 * not undo tables already stored by a switch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Template.CftDrawing.Fx20;

namespace EvvoDex.Template
{
    /// <summary>
    /// 指定色(差し込みデータの値ごとの色)のテーブルを編集するダイアログです。
    /// </summary>
    public class InsertionColorDialog : Form
    {
        /// <summary>
        /// Grid column indexes: the value text lives in column 0 and the color in column 1.
        /// </summary>
        private const int NameColumn = 0;
        private const int ColorColumn = 1;

        /// <summary>
        /// 差し込みデータの列名(グリッドの列の位置に入る)
        /// </summary>
        public string[] ColumnNames = new string[Properties.Settings.Default.DBMaxCount + EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.ControlColumns];

        private InsertColorTable insertColorTable = new InsertColorTable();
        /// <summary>
        /// Only ever set to true, and only by OK.
        /// </summary>
        private bool isModified;
        /// <summary>
        /// Index of the table the controls currently show; -1 until the first selection, so the
        /// first StoreTable does nothing.
        /// </summary>
        private int tableIndex = -1;

        private ComboBox tableComboBox = new ComboBox();
        private ComboBox fieldComboBox = new ComboBox();
        private Button defaultColorButton = new Button();
        private DataGridView colorGridView = new DataGridView();

        public InsertionColorDialog()
        {
            this.Name = "InsertionColorDialog";
            this.Text = "指定色の設定";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(380, 470);

            this.AddLabel("テーブル(&T):", 12, 15);
            this.tableComboBox.Name = "tableComboBox";
            this.tableComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tableComboBox.Location = new Point(100, 12);
            this.tableComboBox.Width = 150;
            this.tableComboBox.SelectedIndexChanged += new EventHandler(this.tableComboBox_SelectedIndexChanged);

            this.AddLabel("対象の項目(&F):", 12, 43);
            this.fieldComboBox.Name = "fieldComboBox";
            this.fieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.fieldComboBox.Location = new Point(100, 40);
            this.fieldComboBox.Width = 150;

            this.AddLabel("既定の色:", 12, 71);
            this.defaultColorButton.Name = "defaultColorButton";
            this.defaultColorButton.Location = new Point(100, 66);
            this.defaultColorButton.Size = new Size(60, 22);
            this.defaultColorButton.Click += new EventHandler(this.defaultColorButton_Click);

            this.colorGridView.Name = "colorGridView";
            this.colorGridView.Location = new Point(12, 98);
            this.colorGridView.Size = new Size(356, 330);
            this.colorGridView.AllowUserToAddRows = false;
            this.colorGridView.AllowUserToDeleteRows = false;
            this.colorGridView.AllowUserToResizeRows = false;
            this.colorGridView.Columns.Add("name", "値");
            this.colorGridView.Columns[NameColumn].Width = 220;
            this.colorGridView.Columns.Add("color", "色");
            // The color column is read-only; colors are changed by double click and kept in each
            // cell's style BackColor, not in its value.
            this.colorGridView.Columns[ColorColumn].ReadOnly = true;
            this.colorGridView.Columns[ColorColumn].Width = 70;
            this.colorGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.colorGridView_CellDoubleClick);

            Button okButton = new Button();
            okButton.Name = "okButton";
            okButton.Text = "OK";
            okButton.Location = new Point(212, 438);
            okButton.Click += new EventHandler(this.okButton_Click);
            Button cancelButton = new Button();
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "キャンセル";
            cancelButton.Location = new Point(293, 438);
            // Cancel closes through its DialogResult, while OK has none, so okButton_Click can
            // store the edits first and set the result itself.
            cancelButton.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.tableComboBox);
            this.Controls.Add(this.fieldComboBox);
            this.Controls.Add(this.defaultColorButton);
            this.Controls.Add(this.colorGridView);
            this.Controls.Add(okButton);
            this.Controls.Add(cancelButton);
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.Load += new EventHandler(this.InsertionColorDialog_Load);
            UtilityResource.SetIcon(this);
        }

        /// <summary>
        /// 編集する指定色テーブルを取得または設定します。
        /// </summary>
        public InsertColorTable InsertColorTable
        {
            get { return this.insertColorTable; }
            set { this.insertColorTable = value; }
        }

        /// <summary>
        /// 変更があったかを取得します。
        /// </summary>
        public bool IsModified
        {
            get { return this.isModified; }
        }

        private void AddLabel(string text, int left, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(left, top);
            this.Controls.Add(label);
        }

        private void InsertionColorDialog_Load(object sender, EventArgs e)
        {
            // The leading empty entry lets a table have no field.
            this.fieldComboBox.Items.Add(string.Empty);
            // 制御列(印刷対象、ID、印刷部数)は差し込みデータの項目ではない
            for (int i = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.ControlColumns; i < this.ColumnNames.Length; i++)
            {
                string name = this.ColumnNames[i];
                // Empty names and duplicates are skipped, so each field appears once.
                if (!string.IsNullOrEmpty(name) && !this.fieldComboBox.Items.Contains(name))
                {
                    this.fieldComboBox.Items.Add(name);
                }
            }
            for (int i = 0; i < this.insertColorTable.ColorTable.Length; i++)
            {
                // Labels count from 1, so index 0 is shown as table 1.
                this.tableComboBox.Items.Add(string.Format("テーブル{0}", i + 1));
            }
            // With no tables nothing is selected, and the field, default color and grid stay
            // blank.
            if (this.tableComboBox.Items.Count > 0)
            {
                this.tableComboBox.SelectedIndex = 0;
            }
        }

        private void tableComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores before tableIndex moves, so edits go into the table being left and not into
            // the one being opened.
            this.StoreTable();
            this.tableIndex = this.tableComboBox.SelectedIndex;
            ColorTable table = this.insertColorTable.ColorTable[this.tableIndex];
            // A field missing from the list is added so it can still be selected and shown.
            if (!this.fieldComboBox.Items.Contains(table.Field))
            {
                this.fieldComboBox.Items.Add(table.Field);
            }
            this.fieldComboBox.SelectedItem = table.Field;
            this.defaultColorButton.BackColor = table.DefaultColor.RowColor;
            this.colorGridView.Rows.Clear();
            foreach (ColorRows row in table.Table)
            {
                // Only the value text goes in the cell; the color is carried by the cell's
                // background.
                int index = this.colorGridView.Rows.Add(row.Name, string.Empty);
                this.colorGridView.Rows[index].Cells[ColorColumn].Style.BackColor = row.RowColor;
            }
        }

        /// <summary>
        /// 画面の内容を表示中のテーブルに書き戻します。
        /// </summary>
        private void StoreTable()
        {
            if (this.tableIndex < 0) return;
            // Commits a cell still being edited so its typed text is read below.
            this.colorGridView.EndEdit();
            ColorTable table = this.insertColorTable.ColorTable[this.tableIndex];
            table.Field = (string)this.fieldComboBox.SelectedItem ?? string.Empty;
            // The default row is replaced, and the table marked modified, only when the button's
            // color differs; otherwise the existing row is kept.
            if (table.DefaultColor.RowColor != this.defaultColorButton.BackColor)
            {
                // 既定の色を新しい行に置き換える
                ColorRows defaultColor = new ColorRows();
                defaultColor.Name = string.Empty;
                defaultColor.RowColor = this.defaultColorButton.BackColor;
                table.DefaultColor = defaultColor;
                table.IsModified = true;
            }
            // Copies up to the shorter of the table and the grid; the user cannot add or delete
            // rows, so both normally match.
            for (int i = 0; i < table.Table.Length && i < this.colorGridView.Rows.Count; i++)
            {
                object name = this.colorGridView.Rows[i].Cells[NameColumn].Value;
                table.Table[i].Name = (name == null) ? string.Empty : name.ToString();
                table.Table[i].RowColor = this.colorGridView.Rows[i].Cells[ColorColumn].Style.BackColor;
            }
        }

        private Color PickColor(Color color)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = color;
                // Cancelling the color dialog returns the color passed in, so the caller can
                // assign the result unconditionally.
                return (dialog.ShowDialog(this) == DialogResult.OK) ? dialog.Color : color;
            }
        }

        private void defaultColorButton_Click(object sender, EventArgs e)
        {
            this.defaultColorButton.BackColor = this.PickColor(this.defaultColorButton.BackColor);
        }

        private void colorGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give a RowIndex of -1, and clicks on the value column are left for
            // normal editing.
            if (e.RowIndex < 0 || e.ColumnIndex != ColorColumn) return;
            DataGridViewCellStyle style = this.colorGridView.Rows[e.RowIndex].Cells[ColorColumn].Style;
            style.BackColor = this.PickColor(style.BackColor);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.StoreTable();
            foreach (ColorTable table in this.insertColorTable.ColorTable)
            {
                // A table counts as changed if its default color was replaced or
                // CheckColorRowModified reports changed rows.
                if (table.IsModified || table.CheckColorRowModified())
                {
                    this.isModified = true;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
