/*
 * The base search dialog for the database grid, also subclassed by the replace dialog. The
 * constructor wraps the grid in a DBOperation and lays out controls top-down using nextTop: the
 * search word row, the AddWordRows hook, the range list, the case checkbox with the direction
 * group, then buttons stacked on the right. Find Next first saves the history, then builds a
 * FindItem from the controls and passes it to DBOperation.Search; a failed search shows
 * NotFoundMessage. FindNext sets searched, so subclasses can require a search before replacing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Library.Controls;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// データベース画面の検索、置換ダイアログの共通部分です。
    /// 条件(FindItem)を作り、DBOperationで検索します。
    /// </summary>
    public class DBSearch : Form
    {
        /// <summary>
        /// 操作の種類です。StartSearchは「次を検索」、Replaceは置換です。
        /// </summary>
        public enum SelectType
        {
            StartSearch,
            Replace
        }

        /// <summary>
        /// Shared with FrameDataReplace for its replace results.
        /// </summary>
        protected const string NotFoundMessage = "検索文字列が見つかりません。";

        protected DBOperation operation;
        protected ComboBox searchWordComboBox = new ComboBox();
        protected ComboBox rangeComboBox = new ComboBox();
        protected CheckBox distinguishCheckBox = new CheckBox();
        protected RadioButton upRadioButton = new RadioButton();
        protected RadioButton downRadioButton = new RadioButton();
        protected Button findNextButton = new Button();
        protected Button closeButton = new Button();
        /// <summary>コントロールを置く次の行の位置</summary>
        protected int nextTop = 12;
        /// <summary>
        /// このダイアログで検索したか。DBOperationの置換は直前の検索の結果(選択セル)を置換対象にするので、
        /// 置換の前に一度検索します。
        /// </summary>
        protected bool searched;

        /// <summary>
        /// Builds no controls and leaves operation unset.
        /// </summary>
        public DBSearch()
        {
        }

        public DBSearch(FrameDataGridView dataGrid, DataGridView wrapper)
        {
            this.operation = new DBOperation(dataGrid, wrapper);

            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AutoScaleMode = AutoScaleMode.Font;

            this.AddRow("検索する文字列(&N):", this.searchWordComboBox, "searchWordComboBox");
            this.searchWordComboBox.TextChanged += new EventHandler(this.searchWordComboBox_TextChanged);
            // AddWordRows is a virtual call made from the base constructor, so an override runs
            // before the derived constructor body. It can only use derived fields that have
            // initializers, which run before the base constructor.
            this.AddWordRows();

            this.AddRow("検索範囲(&R):", this.rangeComboBox, "rangeComboBox");
            this.rangeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // Entry 0 is the all-items choice; the following entries are the headers of the data
            // columns from OffsetColumns on. MakeItem sends the displayed text, not the index.
            this.rangeComboBox.Items.Add(Properties.Resources.DatabaseAllItem);
            for (int i = dataGrid.OffsetColumns; i < dataGrid.ColumnCount; i++)
            {
                this.rangeComboBox.Items.Add(dataGrid.Columns[i].HeaderText);
            }
            this.rangeComboBox.SelectedIndex = 0;

            this.distinguishCheckBox.Name = "distinguishCheckBox";
            this.distinguishCheckBox.Text = "大文字と小文字を区別する(&C)";
            this.distinguishCheckBox.AutoSize = true;
            this.distinguishCheckBox.Location = new Point(12, this.nextTop);
            this.Controls.Add(this.distinguishCheckBox);

            GroupBox directionGroupBox = new GroupBox();
            directionGroupBox.Text = "検索方向";
            // Placed 4 pixels above the row so the group box lines up with the checkbox beside it.
            directionGroupBox.Location = new Point(220, this.nextTop - 4);
            directionGroupBox.Size = new Size(160, 42);
            this.upRadioButton.Name = "upRadioButton";
            this.upRadioButton.Text = "上へ(&U)";
            this.upRadioButton.Location = new Point(10, 16);
            this.upRadioButton.AutoSize = true;
            this.downRadioButton.Name = "downRadioButton";
            this.downRadioButton.Text = "下へ(&D)";
            this.downRadioButton.Location = new Point(80, 16);
            this.downRadioButton.AutoSize = true;
            this.downRadioButton.Checked = true;
            // 「下へ」を前に置く（Mono は AutoSize のラジオボタンを縮めないので「上へ」の幅が「下へ」に重なる）
            directionGroupBox.Controls.Add(this.downRadioButton);
            directionGroupBox.Controls.Add(this.upRadioButton);
            this.Controls.Add(directionGroupBox);
            // 48 covers the checkbox row and the 42-pixel group box.
            this.nextTop += 48;

            this.findNextButton.Name = "findNextButton";
            this.findNextButton.Text = "次を検索(&F)";
            // Stays disabled until searchWordComboBox_TextChanged sees a non-empty word.
            this.findNextButton.Enabled = false;
            this.findNextButton.Click += new EventHandler(this.findNextButton_Click);
            this.AddButton(this.findNextButton);

            this.closeButton.Name = "closeButton";
            this.closeButton.Text = "閉じる";
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.AddButton(this.closeButton);
            this.CancelButton = this.closeButton;
            this.AcceptButton = this.findNextButton;
        }

        /// <summary>
        /// 検索する文字列の下に置く行を足します(置換ダイアログの置換後の文字列)。
        /// </summary>
        protected virtual void AddWordRows()
        {
        }

        /// <summary>
        /// ラベルと入力欄を1行に置きます。
        /// </summary>
        protected void AddRow(string labelText, Control control, string name)
        {
            Label label = new Label();
            label.Text = labelText;
            label.AutoSize = true;
            label.Location = new Point(12, this.nextTop + 4);
            control.Name = name;
            control.Location = new Point(130, this.nextTop);
            control.Width = 250;
            this.Controls.Add(label);
            this.Controls.Add(control);
            // Each row takes 30 pixels. For example, the find dialog goes 12 → 42 (word row) → 72
            // (range row) → 120 (after the direction group).
            this.nextTop += 30;
        }

        /// <summary>
        /// 右側にボタンを縦に並べます。
        /// </summary>
        protected void AddButton(Button button)
        {
            // Counts the Buttons already among the form's direct controls to pick the slot.
            // RadioButtons are not Buttons, and the buttons inside group boxes are not direct
            // children, so neither is counted.
            int count = 0;
            foreach (Control control in this.Controls)
            {
                if (control is Button) count++;
            }
            // The first button lands at y=10, the second at y=38, and each further one 28 pixels
            // lower.
            button.Location = new Point(395, 10 + count * 28);
            button.Size = new Size(100, 23);
            this.Controls.Add(button);
            // The height grows to fit either the left-hand rows or the button stack. With two
            // buttons and nextTop 120, Max(120, 76) gives 120.
            this.ClientSize = new Size(507, Math.Max(this.nextTop, 20 + (count + 1) * 28));
        }

        /// <summary>
        /// 画面の入力から検索条件を作ります。
        /// </summary>
        protected FindItem MakeItem(SelectType kind)
        {
            FindItem item = new FindItem();
            item.searchWord = this.searchWordComboBox.Text;
            item.distinguish = this.distinguishCheckBox.Checked;
            item.range = this.rangeComboBox.Text;
            // Always Up or Down; MakeItem never produces Direction.None.
            item.direction = this.upRadioButton.Checked ? Direction.Up : Direction.Down;
            item.fKind = kind;
            return item;
        }

        /// <summary>
        /// 入力した文字列を履歴の先頭に入れ、コンボボックスの一覧に反映します。
        /// </summary>
        protected static List<string> AddHistory(ComboBox comboBox, List<string> history)
        {
            // Moves the typed word to the front without duplicating it. For example, history
            // ["a","b"] with "b" typed gives ["b","a"]; an empty word leaves the order unchanged.
            // A null history starts an empty list.
            string word = comboBox.Text;
            List<string> items = new List<string>();
            if (history != null) items.AddRange(history);
            if (word != string.Empty)
            {
                items.Remove(word);
                items.Insert(0, word);
            }
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items.ToArray());
            // Writes the typed text back after the item list is rebuilt, so the edit box keeps the
            // word.
            comboBox.Text = word;
            return items;
        }

        /// <summary>
        /// Appends to the existing items without clearing them; a null history adds nothing.
        /// </summary>
        protected static void SetHistory(ComboBox comboBox, List<string> history)
        {
            if (history == null) return;
            comboBox.Items.AddRange(history.ToArray());
        }

        protected virtual void SaveHistory()
        {
            // The stored list is replaced by the reordered copy returned from AddHistory.
            UserSettings.Current.SearchDlgSearchWords = AddHistory(this.searchWordComboBox, UserSettings.Current.SearchDlgSearchWords);
        }

        /// <summary>
        /// Virtual so the replace dialog can also enable its own buttons from the same text.
        /// </summary>
        protected virtual void searchWordComboBox_TextChanged(object sender, EventArgs e)
        {
            // 空の文字列はすべてのセルに一致するので検索させない
            this.findNextButton.Enabled = this.searchWordComboBox.Text != string.Empty;
        }

        private void findNextButton_Click(object sender, EventArgs e)
        {
            // The history is saved before the search, so a word that is not found is still kept.
            this.SaveHistory();
            this.FindNext();
        }

        /// <summary>
        /// 次の一致するセルを選択します。見つからないときはメッセージを出してfalseを返します。
        /// </summary>
        protected bool FindNext()
        {
            // Set before the search runs, so searched stays true even after a not-found result.
            this.searched = true;
            if (!this.operation.Search(this.MakeItem(SelectType.StartSearch)))
            {
                MessageBox.Show(this, NotFoundMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }
    }
}
