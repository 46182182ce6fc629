/*
 * Lets the user set up to three column and value conditions, each switched on by a checkbox, and
 * finds rows of the DataTable given to the constructor whose cell text equals every checked value.
 * Setting AManage fills the three column lists, so it must be set before the dialog is shown. The
 * checked conditions run in order: the first collects matching row indexes, each later one narrows
 * that list, and the search stops at the first condition with no hits. When the SearchResultForm
 * it opens returns OK, RepresentUser and UserData are copied into Representer and UserData and
 * this dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EvvoDex.Template.Authority;
using EvvoDex.Template.Printing;

namespace EvvoDex.Template.Representation
{
    /// <summary>
    /// ユーザー検索フォーム
    /// </summary>
    public partial class UserSearchForm : Form
    {
        #region 変数
        /// <summary>
        /// 権限管理
        /// </summary>
        private AuthorityManagement aManage = null;
        /// <summary>
        /// 代行者
        /// </summary>
        private int representer = 0;
        /// <summary>
        /// DBのテーブル
        /// </summary>
        private System.Data.DataTable dbTable = null;
        /// <summary>
        /// 拡張データ
        /// </summary>
        private string userData = string.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// 渡されてきた拡張データを受け取る
        /// </summary>
        public String UserData
        {
            get { return userData; }
            set { userData = value; }
        }
        /// <summary>
        /// 権限管理を取得・設定する
        /// </summary>
        public EvvoDex.Template.Authority.AuthorityManagement AManage
        {
            get { return aManage; }
            set
            {
                aManage = value;
                // Only a non-null manager fills the combo boxes; setting null leaves them as they
                // are.
                if (value != null)
                {
                    SetColumns();
                }
            }
        }
        /// <summary>
        /// 代行者を取得・設定する
        /// </summary>
        public int Representer
        {
            get { return representer; }
            set { representer = value; }
        }
        #endregion
        
        #region コンストラクタ
        /// <summary>
        ///  コンストラクタ
        /// </summary>
        /// <param name="_dbTable"></param>
        public UserSearchForm(System.Data.DataTable _dbTable)
        {
            InitializeComponent();

            // Used both to look up columns and to match rows, and handed unchanged to
            // SearchResultForm.
            this.dbTable = _dbTable;
            UtilityResource.SetIcon(this);
        }
        #endregion

        /// <summary>
        /// 画面作成時の情報を取得
        /// </summary>
        private void SetColumns()
        {
            // All three lists get the same VIEW column names, so any condition can pick any listed
            // column.
            List<String> names = aManage.CCollection.GetColumnNames(ColumnType.VIEW);
            condition1ComboBox.Items.AddRange(names.ToArray());
            condition2ComboBox.Items.AddRange(names.ToArray());
            condition3ComboBox.Items.AddRange(names.ToArray());
        }
        #region ボタン押下
        /// <summary>
        /// 検索処理を開始する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchButton_Click(object sender, EventArgs e)
        {
            // 入力エラーチェック
            bool input = this.InputCheck();
            if (!input)
            {
                MessageBox.Show("検索条件の条件が入力されていません。", Properties.Resources.Message_Warning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // 検索している条件に一致するか
            List<int> hitUserIndex = new List<int>();
            // hitUserIndex starts empty, and the search steps fill or replace it; false means some
            // checked condition matched no row.
            bool ish = this.Search(ref hitUserIndex);
            if (ish)
            {
                // ユーザー検索結果を表示するフォームを生成し他ユーザーに渡す
                SearchResultForm form = new SearchResultForm(dbTable, hitUserIndex);
                form.AManage = this.AManage;
                DialogResult formresult = form.ShowDialog();
                // If the result form is not closed with OK, this dialog stays open so the user can
                // change the conditions.
                if (formresult == DialogResult.OK)
                {
                    // 元のデータを渡す
                    this.representer = form.RepresentUser;
                    this.userData = form.UserData;

                    // Setting DialogResult before Close makes ShowDialog return OK to the caller,
                    // which can then read Representer and UserData.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                // 検索に引っかかるものがなかったので
                // 該当なしのダイアログが出力されるのみ
                MessageBox.Show("検索条件に一致する項目が見つかりませんでした。", "情報",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 入力されているデータが正しいかどうか判定する
        /// </summary>
        /// <returns></returns>
        private bool InputCheck()
        {
            // Only checked conditions are validated, and each needs a selected column; an empty
            // value box is allowed and matches cells whose text is empty.
            if (condition1CheckBox.Checked)
            {
                if (condition1ComboBox.SelectedIndex == -1
                    || condition1ComboBox.Text == string.Empty)
                {
                    return false;
                }
            }
            if (condition2CheckBox.Checked)
            {
                if (condition2ComboBox.SelectedIndex == -1
                    || condition2ComboBox.Text == string.Empty)
                {
                    return false;
                }
            }
            if (condition3CheckBox.Checked)
            {
                if (condition3ComboBox.SelectedIndex == -1
                    || condition3ComboBox.Text == string.Empty)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// データから検索を実行する
        /// </summary>
        /// <returns></returns>
        private bool Search(ref List<int> hitUserIndex)
        {
            bool isHit = false;
            // １の検索を実行する
            isHit = FirstSearch(ref hitUserIndex);
            // １の結果が当たりだった場合のみ２を実行
            if (isHit)
            {
                isHit = SecondSearch(ref hitUserIndex);
            }
            else
            {
                // If condition 1 finds nothing, the search ends with no results.
                return false;
            }
            if (isHit)
            {
                // An unchecked condition returns true and leaves the list alone, so with only
                // condition 3 checked, steps 1 and 2 pass through and step 3 collects.
                isHit = ThirdSearch(ref hitUserIndex);
            }

            return isHit;
        }
        /// <summary>
        /// 検索条件１での検索を実行する
        /// </summary>
        /// <param name="hitUserIndex"></param>
        /// <returns></returns>
        private bool FirstSearch(ref List<int> hitUserIndex)
        {
            if (!this.condition1CheckBox.Checked)
            {
                return true;
            }
            // The combo text passes through RejectColmunHeader before Searching compares it with
            // the column captions.
            string key = PrintCommonMethod.RejectColmunHeader(this.condition1ComboBox.Text);
            // When condition 1 is checked it is always the first active condition, so it always
            // collects.
            return this.Searching(key, this.condition1TextBox.Text, ref hitUserIndex, true);
        }
        /// <summary>
        /// 検索条件２での検索を実行する
        /// </summary>
        /// <param name="hitUserIndex"></param>
        /// <returns></returns>
        private bool SecondSearch(ref List<int> hitUserIndex)
        {
            if (!this.condition2CheckBox.Checked)
            {
                return true;
            }
            // first is true only when condition 1 is unchecked; then this step collects, and
            // otherwise it narrows what condition 1 found.
            bool first = this.condition1CheckBox.Checked ? false: true;
            string key = PrintCommonMethod.RejectColmunHeader(this.condition2ComboBox.Text);
            return this.Searching(key, this.condition2TextBox.Text, ref hitUserIndex, first);
        }
        /// <summary>
        /// 検索条件３での検索を実行する
        /// </summary>
        /// <param name="hitUserIndex"></param>
        /// <returns></returns>
        private bool ThirdSearch(ref List<int> hitUserIndex)
        {
            if (!this.condition3CheckBox.Checked)
            {
                return true;
            }
            // Collects only when neither condition 1 nor condition 2 is checked; otherwise it
            // narrows the list left by the earlier steps.
            bool first = this.condition1CheckBox.Checked ? false : true;
            if (first)
            {
                first = this.condition2CheckBox.Checked ? false : true;
            }
            string key = PrintCommonMethod.RejectColmunHeader(this.condition3ComboBox.Text);
            return this.Searching(key, this.condition3TextBox.Text, ref hitUserIndex, first);
        }
        /// <summary>
        /// 検索する
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="hitUserIndex"></param>
        /// <returns></returns>
        private bool Searching(string key, string value, ref List<int> hitUserIndex, bool first)
        {
            int keyIndex = 0;
            // The scan starts at DataColumnFirstIndex, so columns before it are never matched, and
            // the first caption equal to key is used.
            for (int i = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; i < this.dbTable.Columns.Count; i++)
            {
                if(this.dbTable.Columns[i].Caption == key)
                {
                    keyIndex = i;
                    break;
                }
            }
            bool hitFlag = false;
            List<int> hitUI = new List<int>();
            for (int i = 0; i < this.dbTable.Rows.Count; i++)
            {
                // Exact, case-sensitive comparison of the cell's ToString text; a DBNull cell
                // gives an empty string.
                if (this.dbTable.Rows[i].ItemArray[keyIndex].ToString() == value)
                {
                    if (first)
                    {
                        hitUserIndex.Add(i);
                        hitFlag = true;
                    }
                    else
                    {
                        // Narrowing step: a matching row is kept only if an earlier condition also
                        // hit it. For example, if condition 1 hit rows 2, 5 and 7 and condition 2
                        // matches rows 5 and 8, the list becomes [5].
                        if (hitUserIndex.Contains(i))
                        {
                            hitUI.Add(i);
                            hitFlag = true;
                        }
                    }
                }
            }
            if (!first)
            {
                // The caller's list is replaced rather than edited, which is why it is passed by
                // ref; a narrowing step with no matches leaves it empty and returns false.
                hitUserIndex = hitUI;
            }
            return hitFlag;
        }
        /// <summary>
        /// 検索ボタンの活性を決める
        /// </summary>
        private void SearchButtonEnable()
        {
            // A search needs at least one checked condition; the designer disables the button from
            // the start to match the all-unchecked state.
            if (!condition1CheckBox.Checked &&
                !condition2CheckBox.Checked &&
                !condition3CheckBox.Checked)
            {
                searchButton.Enabled = false;
            }
            else
            {
                searchButton.Enabled = true;
            }
        }
        #endregion
        #region チェックボックスやコントロール関係
        /// <summary>
        /// 検索１条件指定チェックボックス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void condition1CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The panel holds the column list and the value box, so both are enabled and disabled
            // together; their contents are kept while unchecked, and the search ignores them.
            condition1Panel.Enabled = condition1CheckBox.Checked;

            SearchButtonEnable();
        }
        /// <summary>
        /// 検索２条件指定チェックボックス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void condition2CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            condition2Panel.Enabled = condition2CheckBox.Checked;

            SearchButtonEnable();
        }
        /// <summary>
        /// 検索３条件指定チェックボックス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void condition3CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            condition3Panel.Enabled = condition3CheckBox.Checked;

            SearchButtonEnable();
        }
        #endregion
    }
}
