/*
 * A replace dialog built on DBSearch. It adds a replace-word row through the AddWordRows override,
 * a replace-method group, and Replace and Replace All buttons stacked below the base buttons. Its
 * search and replace histories are kept apart from the find dialog and passed to DBOperation. Both
 * replace actions need a prior search in this dialog, because the searched flag decides whether
 * Replace only finds or actually replaces.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Library.Controls;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// データベース画面の置換ダイアログです。
    /// </summary>
    public class FrameDataReplace : DBSearch
    {
        /// <summary>
        /// Created by a field initializer, so it already exists when the base constructor calls
        /// AddWordRows.
        /// </summary>
        private ComboBox replaceWordComboBox = new ComboBox();
        private RadioButton cellRadioButton = new RadioButton();
        private RadioButton sentenceRadioButton = new RadioButton();
        private Button replaceButton = new Button();
        private Button replaceAllButton = new Button();

        public FrameDataReplace(FrameDataGridView dataGrid, DataGridView wrapper)
            : base(dataGrid, wrapper)
        {
            this.Name = "FrameDataReplace";
            this.Text = "置換";

            GroupBox methodGroupBox = new GroupBox();
            methodGroupBox.Text = "置換方法";
            // nextTop is already past the direction row here, 150 for this dialog (12 + 30 × 3 +
            // 48).
            methodGroupBox.Location = new Point(12, this.nextTop);
            methodGroupBox.Size = new Size(368, 42);
            this.cellRadioButton.Name = "cellRadioButton";
            this.cellRadioButton.Text = "セル全体を置き換える(&W)";
            this.cellRadioButton.Location = new Point(10, 16);
            this.cellRadioButton.AutoSize = true;
            this.sentenceRadioButton.Name = "sentenceRadioButton";
            this.sentenceRadioButton.Text = "一致した部分を置き換える(&S)";
            this.sentenceRadioButton.Location = new Point(180, 16);
            this.sentenceRadioButton.AutoSize = true;
            this.sentenceRadioButton.Checked = true;
            methodGroupBox.Controls.Add(this.cellRadioButton);
            methodGroupBox.Controls.Add(this.sentenceRadioButton);
            this.Controls.Add(methodGroupBox);
            this.nextTop += 48;

            this.replaceButton.Name = "replaceButton";
            this.replaceButton.Text = "置換(&R)";
            this.replaceButton.Enabled = false;
            this.replaceButton.Click += new EventHandler(this.replaceButton_Click);
            // AddButton counts Find Next and Close first, so Replace lands at y=66 and Replace All
            // at y=94. The height becomes Max(198, 20 + 4 × 28 = 132) = 198.
            this.AddButton(this.replaceButton);

            this.replaceAllButton.Name = "replaceAllButton";
            this.replaceAllButton.Text = "すべて置換(&A)";
            this.replaceAllButton.Enabled = false;
            this.replaceAllButton.Click += new EventHandler(this.replaceAllButton_Click);
            this.AddButton(this.replaceAllButton);

            SetHistory(this.searchWordComboBox, UserSettings.Current.ReplaceDlgSearchWords);
            SetHistory(this.replaceWordComboBox, UserSettings.Current.ReplaceDlgReplaceWords);
            UtilityResource.SetIcon(this);
        }

        protected override void AddWordRows()
        {
            this.AddRow("置換後の文字列(&P):", this.replaceWordComboBox, "replaceWordComboBox");
        }

        protected override void SaveHistory()
        {
            // Uses the replace dialog's own history lists and hands the reordered lists to the
            // operation.
            this.operation.FindHistorySave(AddHistory(this.searchWordComboBox, UserSettings.Current.ReplaceDlgSearchWords));
            this.operation.ReplaceHistorySave(AddHistory(this.replaceWordComboBox, UserSettings.Current.ReplaceDlgReplaceWords));
        }

        protected override void searchWordComboBox_TextChanged(object sender, EventArgs e)
        {
            base.searchWordComboBox_TextChanged(sender, e);
            // Only the search word gates the buttons; an empty replacement word is allowed.
            this.replaceButton.Enabled = this.replaceAllButton.Enabled = this.searchWordComboBox.Text != string.Empty;
        }

        private FindItem MakeReplaceItem(bool all)
        {
            FindItem item = this.MakeItem(SelectType.Replace);
            item.replaceWord = this.replaceWordComboBox.Text;
            item.all = all;
            // Cell replaces the whole cell; otherwise only the matching part is replaced.
            item.method = this.cellRadioButton.Checked ? ReplaceMethod.Cell : ReplaceMethod.Sentence;
            return item;
        }

        private void replaceButton_Click(object sender, EventArgs e)
        {
            this.SaveHistory();
            // 最初の置換は、置換するセルを検索して選択するだけ
            if (!this.searched)
            {
                this.FindNext();
                return;
            }
            // Runs only after an earlier search, so a second click replaces. A false result shows
            // the not-found message.
            int count = 0;
            if (!this.operation.Replace(this.MakeReplaceItem(false), ref count))
            {
                MessageBox.Show(this, NotFoundMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void replaceAllButton_Click(object sender, EventArgs e)
        {
            this.SaveHistory();
            // Searches first if nothing was searched yet; when that finds nothing, FindNext has
            // already shown the message, so it stops.
            if (!this.searched && !this.FindNext())
            {
                return;
            }
            int count = 0;
            this.operation.ReplaceAll(this.MakeReplaceItem(true), ref count);
            // The count decides the message: below 0 means interrupted, 0 means nothing found, and
            // a positive value is the number of cells replaced.
            if (count < 0)
            {
                MessageBox.Show(this, "置換を中断しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (count == 0)
            {
                MessageBox.Show(this, NotFoundMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(this, string.Format("{0}個のセルを置換しました。", count), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
