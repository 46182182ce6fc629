/*
 * A dialog that lists table rows so the user can tick the records to print and, optionally, enter
 * a copy count for each. The caller sets Tabel, IndexRange, CopiesList, LUIParam and RepList
 * before showing it, and the Load handler builds the grid from them. The grid has a check column,
 * a copies column, and read-only data columns. OK reads every grid row back into a record list for
 * IndexData and a copies list for CopiesList, rejecting counts that are not numbers or are
 * negative. When LUIParam.practice is set, columns outside viewColumns and rows outside RepList
 * are hidden.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 管理モードのログインユーザーに見せる範囲です。
    /// </summary>
    public struct LimitUIParam
    {
        /// <summary>ログインユーザー名</summary>
        public string loginUserName;
        /// <summary>代行しているユーザーの一覧</summary>
        public List<string> repList;
        /// <summary>ログインID列の位置</summary>
        public int loginColumnIndex;
        /// <summary>ログインユーザーの行</summary>
        public int loginUserIndex;
        /// <summary>制限を行うか</summary>
        public bool practice;
        /// <summary>表示できる列名</summary>
        public List<string> viewColumns;
    }

    /// <summary>
    /// 印刷するレコードと、レコードごとの部数を選ぶダイアログです。
    /// 結果はレコード範囲の文字列(IndexData)と部数の一覧(CopiesList)で返します。
    /// </summary>
    public class DbSelectForm : Form
    {
        /// <summary>
        /// Fixed grid layout: the check column, the copies column, then data columns from index 2.
        /// </summary>
        private const int CheckColumn = 0;
        private const int CopiesColumn = 1;
        private const int DataColumn = 2;

        private Printing.CustomSettingInfo printInfo;
        /// <summary>
        /// Only stored and returned through OrgTable; nothing in this class reads it.
        /// </summary>
        private DataTable orgTable;
        private DataTable table;
        /// <summary>
        /// indexRange is the preselection read at Load; indexData is the result written only by OK.
        /// </summary>
        private string indexRange = string.Empty;
        private string indexData = string.Empty;
        /// <summary>
        /// Read at Load by table row index. OK replaces it with one entry per grid row in grid
        /// order, hidden and unchecked rows included.
        /// </summary>
        private List<int> copiesList = new List<int>();
        private LimitUIParam luiParam;
        private List<int> repList;
        /// <summary>
        /// Only ever set to false, by OK.
        /// </summary>
        private bool queryAction;

        private DataGridView recordGridView = new DataGridView();
        private CheckBox setCopiesCheckBox = new CheckBox();

        public DbSelectForm(Printing.CustomSettingInfo info, Authority.AuthorityManagement aManage)
        {
            this.printInfo = info;

            this.Name = "DbSelectForm";
            this.Text = "印刷レコードの選択";
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(600, 400);
            this.MinimumSize = new Size(400, 250);

            this.setCopiesCheckBox.Name = "setCopiesCheckBox";
            this.setCopiesCheckBox.Text = "レコードごとに部数を指定する(&C)";
            this.setCopiesCheckBox.AutoSize = true;
            this.setCopiesCheckBox.Location = new Point(12, 12);
            this.setCopiesCheckBox.CheckedChanged += new EventHandler(this.setCopiesCheckBox_CheckedChanged);

            this.recordGridView.Name = "recordGridView";
            this.recordGridView.Location = new Point(12, 38);
            this.recordGridView.Size = new Size(576, 310);
            this.recordGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.recordGridView.AllowUserToAddRows = false;
            this.recordGridView.AllowUserToDeleteRows = false;
            this.recordGridView.RowHeadersVisible = false;
            this.recordGridView.Columns.Add(new DataGridViewCheckBoxColumn());
            this.recordGridView.Columns[CheckColumn].HeaderText = "印刷";
            this.recordGridView.Columns[CheckColumn].Width = 40;
            this.recordGridView.Columns.Add("copies", "印刷部数");
            this.recordGridView.Columns[CopiesColumn].Width = 60;

            Button allButton = this.AddButton("allButton", "すべて選択(&A)", 12, AnchorStyles.Bottom | AnchorStyles.Left);
            allButton.Click += delegate { this.CheckAll(true); };
            Button noneButton = this.AddButton("noneButton", "すべて解除(&R)", 112, AnchorStyles.Bottom | AnchorStyles.Left);
            noneButton.Click += delegate { this.CheckAll(false); };
            Button okButton = this.AddButton("okButton", "OK", 408, AnchorStyles.Bottom | AnchorStyles.Right);
            okButton.Click += new EventHandler(this.okButton_Click);
            Button cancelButton = this.AddButton("cancelButton", "キャンセル", 498, AnchorStyles.Bottom | AnchorStyles.Right);
            cancelButton.DialogResult = DialogResult.Cancel;
            this.CancelButton = cancelButton;

            this.Controls.Add(this.setCopiesCheckBox);
            this.Controls.Add(this.recordGridView);
            // The grid is filled at Load rather than in the constructor, so property values set
            // after construction are used.
            this.Load += new EventHandler(this.DbSelectForm_Load);
            UtilityResource.SetIcon(this);
        }

        #region プロパティ
        /// <summary>元のデータテーブル</summary>
        public DataTable OrgTable
        {
            get { return this.orgTable; }
            set { this.orgTable = value; }
        }

        /// <summary>表示するデータテーブル</summary>
        public DataTable Tabel
        {
            get { return this.table; }
            set { this.table = value; }
        }

        /// <summary>選択済みのレコード範囲("1-3,5"の形)</summary>
        public string IndexRange
        {
            get { return this.indexRange; }
            set { this.indexRange = value; }
        }

        /// <summary>選んだレコード範囲("1-3,5"の形)</summary>
        public string IndexData
        {
            get { return this.indexData; }
        }

        /// <summary>レコードごとの部数(0は指定なし)</summary>
        public List<int> CopiesList
        {
            get { return this.copiesList; }
            set { this.copiesList = value; }
        }

        /// <summary>ログインユーザーに見せる範囲</summary>
        public LimitUIParam LUIParam
        {
            get { return this.luiParam; }
            set { this.luiParam = value; }
        }

        /// <summary>ログインユーザーが印刷できるレコードの行番号</summary>
        public List<int> RepList
        {
            get { return this.repList; }
            set { this.repList = value; }
        }

        /// <summary>抽出条件を適用したか</summary>
        public bool QueryAction
        {
            get { return this.queryAction; }
        }
        #endregion

        /// <summary>
        /// All four buttons sit at y=362. The anchors keep them on the bottom edge when the form is
        /// resized.
        /// </summary>
        private Button AddButton(string name, string text, int left, AnchorStyles anchor)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Size = new Size(90, 25);
            button.Location = new Point(left, 362);
            button.Anchor = anchor;
            this.Controls.Add(button);
            return button;
        }

        private void DbSelectForm_Load(object sender, EventArgs e)
        {
            // Without a table the grid keeps only its two fixed columns and no rows, so OK returns
            // an empty record list.
            if (this.table == null) return;
            List<int> columns = new List<int>();
            for (int c = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; c < this.table.Columns.Count; c++)
            {
                string caption = this.table.Columns[c].Caption;
                // A column is shown only when its Caption is non-empty and differs from its
                // ColumnName.
                if (caption == string.Empty || caption == this.table.Columns[c].ColumnName) continue;
                // Column filtering applies only when practice is set and viewColumns is non-null;
                // it matches on the caption.
                if (this.luiParam.practice && this.luiParam.viewColumns != null && !this.luiParam.viewColumns.Contains(caption)) continue;
                columns.Add(c);
                int index = this.recordGridView.Columns.Add("data" + c, caption);
                this.recordGridView.Columns[index].ReadOnly = true;
            }

            List<int> selected = new List<int>();
            // The preselection is parsed into the selected list, which is compared with the
            // 0-based table row r.
            Printing.PrintCommonMethod.SentenceToIndexList(this.indexRange, selected);
            for (int r = 0; r < this.table.Rows.Count; r++)
            {
                object[] values = new object[DataColumn + columns.Count];
                values[CheckColumn] = selected.Contains(r);
                // An entry of 0, a missing entry, or a null list shows a blank cell. For example,
                // copiesList [0,3] gives a blank in row 0, "3" in row 1, and blanks from row 2 on.
                values[CopiesColumn] = (this.copiesList != null && r < this.copiesList.Count && this.copiesList[r] != 0) ? this.copiesList[r].ToString() : string.Empty;
                for (int c = 0; c < columns.Count; c++)
                {
                    values[DataColumn + c] = this.table.Rows[r][columns[c]].ToString();
                }
                int index = this.recordGridView.Rows.Add(values);
                // Tag keeps the table row index, so OK can recover it even if the grid order
                // changes.
                this.recordGridView.Rows[index].Tag = r;
                // 管理モードのログインユーザーには印刷できるレコードだけを見せる
                if (this.luiParam.practice && this.repList != null && !this.repList.Contains(r))
                {
                    // Hidden rows stay in the grid, so OK still visits them and adds their copy
                    // counts.
                    this.recordGridView.Rows[index].Visible = false;
                }
            }
            // Setting Checked can raise CheckedChanged; the next statement also sets ReadOnly for
            // the case where the value does not change.
            this.setCopiesCheckBox.Checked = this.printInfo != null && this.printInfo.CopiesFromRecordNum;
            this.recordGridView.Columns[CopiesColumn].ReadOnly = !this.setCopiesCheckBox.Checked;
        }

        private void setCopiesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.recordGridView.Columns[CopiesColumn].ReadOnly = !this.setCopiesCheckBox.Checked;
        }

        private void CheckAll(bool check)
        {
            // Commits a pending edit, such as a half-toggled checkbox cell, before values are
            // overwritten.
            this.recordGridView.EndEdit();
            foreach (DataGridViewRow row in this.recordGridView.Rows)
            {
                // Only visible rows change, so rows hidden for the logged-in user are never
                // ticked.
                if (row.Visible) row.Cells[CheckColumn].Value = check;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited so its tick or typed count is read.
            this.recordGridView.EndEdit();
            List<int> records = new List<int>();
            List<int> copies = new List<int>();
            foreach (DataGridViewRow row in this.recordGridView.Rows)
            {
                object check = row.Cells[CheckColumn].Value;
                if (check != null && (bool)check)
                {
                    // Record numbers are 1-based. For example, ticked table rows 0, 1, 2 and 4
                    // give [1,2,3,4+1=5], which goes to RemakeSentence.
                    records.Add((int)row.Tag + 1);
                }
                int copiesNum = 0;
                object value = row.Cells[CopiesColumn].Value;
                // A blank or null cell counts as 0. Text such as "abc" or "-1" shows a warning,
                // moves to that cell and returns, leaving the dialog open and the earlier results
                // unchanged.
                if (value != null && value.ToString() != string.Empty && (!int.TryParse(value.ToString(), out copiesNum) || copiesNum < 0))
                {
                    MessageBox.Show(this, "印刷部数には0以上の数を入力してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.recordGridView.CurrentCell = row.Cells[CopiesColumn];
                    return;
                }
                // Every grid row adds one entry, ticked or not.
                copies.Add(copiesNum);
            }
            this.indexData = Printing.PrintCommonMethod.RemakeSentence(records);
            this.copiesList = copies;
            if (this.printInfo != null)
            {
                // Saves the per-record copies choice back into the print settings.
                this.printInfo.CopiesFromRecordNum = this.setCopiesCheckBox.Checked;
            }
            this.queryAction = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
