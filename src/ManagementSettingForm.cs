/*
 * A fixed-size administrator dialog with two checked lists: data column names taken from the given
 * headers, and fixed texts taken from the given text elements. Entries already named in the
 * authority's EditableColumns or EditableFixedText start checked. On OK, the checked entries of
 * each list replace those two lists in list order. BFixTextEditable is set from whether any fixed
 * text is checked, and IsModified records whether either list changed. Callers read Authority and
 * IsModified after ShowDialog; Cancel writes nothing and leaves IsModified false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Template.Parts;
using AuthorityManagement = EvvoDex.Template.Authority.AuthorityManagement;

namespace EvvoDex.Template
{
    /// <summary>
    /// 管理者設定: データ確認画面で編集できる項目と、編集できる固定文字を選ぶダイアログです。
    /// </summary>
    public class ManagementSettingForm : Form
    {
        /// <summary>
        /// Read by the constructor to pre-check entries, overwritten by okButton_Click, and handed
        /// back through Authority.
        /// </summary>
        private AuthorityManagement authority;
        /// <summary>
        /// Only okButton_Click sets this, so a cancelled or closed dialog reports no change.
        /// </summary>
        private bool isModified;
        private CheckedListBox columnsListBox = new CheckedListBox();
        private CheckedListBox fixedTextListBox = new CheckedListBox();

        public ManagementSettingForm(AuthorityManagement authority, string[] columnNames, List<FieldText> editableFixedText)
        {
            this.authority = authority;

            this.Name = "ManagementSettingForm";
            this.Text = "管理者設定";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(420, 300);

            // The two lists sit at x=12 and x=214, each 194 wide, so they end at 206 and 408
            // inside the 420-wide client area.
            this.AddList("編集できる項目(&C):", this.columnsListBox, "columnsListBox", 12);
            this.AddList("編集できる固定文字(&T):", this.fixedTextListBox, "fixedTextListBox", 214);

            // データ列(見出しに「番号:」のある列)の項目名
            foreach (string name in columnNames)
            {
                // Null names are skipped before IndexOf is called, and so are names without a
                // colon.
                if (name == null || name.IndexOf(':') < 0) continue;
                string column = Printing.PrintCommonMethod.RejectColmunHeader(name);
                // Empty results and repeated names are dropped, so each column gets one check box.
                if (column != string.Empty && !this.columnsListBox.Items.Contains(column))
                {
                    this.columnsListBox.Items.Add(column, authority.EditableColumns.Contains(column));
                }
            }
            // A text used by several elements collapses into one entry, so one check controls all
            // of them.
            foreach (FieldText text in editableFixedText)
            {
                string fixText = text.FixText;
                if (!string.IsNullOrEmpty(fixText) && !this.fixedTextListBox.Items.Contains(fixText))
                {
                    this.fixedTextListBox.Items.Add(fixText, authority.EditableFixedText.Contains(fixText));
                }
            }

            Button okButton = new Button();
            okButton.Name = "okButton";
            okButton.Text = "OK";
            // Both buttons sit at y=266, below the lists, which end at 30+226=256.
            okButton.Location = new Point(252, 266);
            okButton.Click += new EventHandler(this.okButton_Click);
            Button cancelButton = new Button();
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "キャンセル";
            cancelButton.Location = new Point(333, 266);
            // Only Cancel has a preset DialogResult, so it closes the modal dialog without any
            // handler; OK sets its result in okButton_Click after updating the authority.
            cancelButton.DialogResult = DialogResult.Cancel;
            this.Controls.Add(okButton);
            this.Controls.Add(cancelButton);
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            UtilityResource.SetIcon(this);
        }

        /// <summary>
        /// 設定した管理情報を取得します。
        /// </summary>
        public AuthorityManagement Authority
        {
            get { return this.authority; }
        }

        /// <summary>
        /// 変更があったかを取得します。
        /// </summary>
        public bool IsModified
        {
            get { return this.isModified; }
        }

        private void AddList(string text, CheckedListBox listBox, string name, int left)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(left, 12);
            listBox.Name = name;
            // With CheckOnClick, one click toggles an item instead of first selecting it.
            listBox.CheckOnClick = true;
            listBox.Location = new Point(left, 30);
            listBox.Size = new Size(194, 226);
            this.Controls.Add(label);
            this.Controls.Add(listBox);
        }

        /// <summary>
        /// Returns item texts in display order. Both lists are filled in input order and are not
        /// sorted, which keeps the order SameItems compares.
        /// </summary>
        private static List<string> CheckedItems(CheckedListBox listBox)
        {
            List<string> items = new List<string>();
            foreach (object item in listBox.CheckedItems)
            {
                items.Add(item.ToString());
            }
            return items;
        }

        /// <summary>
        /// The comparison is order-sensitive: ["A","B"] and ["B","A"] differ at index 0, so
        /// reordering alone counts as a change.
        /// </summary>
        private static bool SameItems(List<string> a, List<string> b)
        {
            if (a.Count != b.Count) return false;
            for (int i = 0; i < a.Count; i++)
            {
                if (a[i] != b[i]) return false;
            }
            return true;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // 編集できる項目はグリッドの左から順に並ぶ(SetLimitColmunがその順で探す)
            List<string> columns = CheckedItems(this.columnsListBox);
            List<string> fixedTexts = CheckedItems(this.fixedTextListBox);
            // This must run before the assignments below, because it compares against the old
            // lists.
            this.isModified = !SameItems(columns, this.authority.EditableColumns) || !SameItems(fixedTexts, this.authority.EditableFixedText);
            this.authority.EditableColumns = columns;
            this.authority.EditableFixedText = fixedTexts;
            // Fixed-text editing is switched on exactly when at least one fixed text is checked.
            this.authority.BFixTextEditable = fixedTexts.Count > 0;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
