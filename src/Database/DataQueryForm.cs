/*
 * Lets the user build, save, load, import and export row filters on a DataTable, and on OK hands
 * back the filtered table through Table. The grid holds a fixed set of condition rows; Load fills
 * its drop-down columns, the saved-query name list and the defaults of row 0 before anything else
 * runs. The OK path checks the rows, writes the And/Or choice into the hidden kind column, turns
 * the rows into a Query, optionally stores it in customSettingInfo.QueryCol, and runs QueryFunc on
 * a copy of the table. The collection is cloned into OldQueryCol on load, and Cancel puts that
 * clone back, so saves, deletes and imports made in the dialog are dropped on Cancel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Database
{
    public partial class DataQueryForm : Form
    {
        /// <summary>
        /// Number of condition rows. The constructor adds exactly this many, the grid does not let
        /// the user add rows, deleting a row appends a blank one, and QueryReflect shows at most
        /// this many conditions of a saved query.
        /// </summary>
        private const int queryDataMax = 5;

        //新規と編集がある フラグ
        private enum QueryAddType
        {
            New,
            Edit
        }

        DataTable table;
        /// <summary>
        /// Read by the caller after the dialog closes. It is the table passed to the constructor
        /// unless OK runs a query with at least one condition; then it is the copy returned by
        /// AfterTableforQuery.
        /// </summary>
        public DataTable Table
        {
            get { return table; }
            set { table = value; }
        }

        int columnsCount = 0;
        /// <summary>
        /// Set-only, and it must be set before Load, because SetTargetColumns stops at this column
        /// index. Left at 0, the loop breaks on the first column and the target drop-down gets no
        /// items.
        /// </summary>
        public int ColumnsCount
        {
            set { columnsCount = value; }
        }

        CustomSettingInfo customSettingInfo;
        /// <summary>
        /// Set to true when a delete leaves the selected saved query with conditions. OK then asks
        /// for confirmation before closing without saving. It is reset when a delete empties the
        /// query.
        /// </summary>
        bool SetChangeFlag = false;
        /// <summary>
        /// And/Or state for the radio buttons. QueryReflect sets it from the kind of each loaded
        /// condition, so the last condition wins, and SetConditionkind applies it.
        /// </summary>
        bool conditionKind = true;
        /// <summary>
        /// Armed by CellLeave and cleared by a key release, a mouse release on a cell, or the click
        /// handler itself. The click handler opens a drop-down only while it is armed.
        /// </summary>
        bool oneClick = false;

        public DataQueryForm(DataTable dt, CustomSettingInfo _customInfo)
        {
            InitializeComponent();

            for (int i = 0; i < queryDataMax; i++)
            {
                // The RowsAdded handler is already wired at this point, so adding the second row
                // enables the delete button: the first Add gives RowCount 1, the second gives
                // RowCount 2.
                queryDataGridView.Rows.Add();
            }

            customSettingInfo = _customInfo;
            table = new DataTable();

            // 3がけで書けるように修正　Ver2.10(14.03.27)
            table = dt;
            UtilityResource.SetIcon(this);
        }

        /// <summary>
        /// コンポーネント初期化ハンドル
        /// </summary>
        private void DataQueryForm_Load(object sender, EventArgs e)
        {
            //コンボの初期化
            SetConditionItem();

            //フィルターセット
            SetTargetColumns();

            //クエリ情報が登録されているかどうか検証
            SetQuery();

            //クエリ名を選択されたクエリ名にセットします。
            if (customSettingInfo.QueryCol.GetQuery(customSettingInfo.QueryCol.SelectQueryName) != null)
            {
                // A stored name that still resolves to a query is shown again. Otherwise the
                // stored name is cleared so later code does not look up a query that no longer
                // exists.
                queryNameComboBox.Text = customSettingInfo.QueryCol.SelectQueryName;
            }
            else
            {
                customSettingInfo.QueryCol.SelectQueryName = string.Empty;
            }

            // バックアップメモリ
            customSettingInfo.OldQueryCol = customSettingInfo.QueryCol.Clone();

            //新規登録もしくは初期値登録
            SetDefaultCombo();
        }

        /// <summary>
        /// クエリ情報が登録されているかどうか検証、コンボボックスに値をセットします。
        /// </summary>
        private void SetQuery()
        {
            //クエリ情報が登録されていない場合は、コンボを更新しない。
            if (customSettingInfo.QueryCol.QueryListCount == 0)
            {
                // With no saved queries, the name list and the save check box keep their designer
                // state.
                return;
            }

            saveQueryCheckBox.Checked = false;
            // Runs only when at least one query exists, so the name list is rebuilt from the
            // collection's order.
            RefreshQueryCombo();
            
        }

        private void RefreshQueryCombo()
        {
            List<string> queryNames = new List<string>();

            //クエリ情報からクエリ名のみを取得する
            for (int i = 0; i < customSettingInfo.QueryCol.QueryListCount; i++)
            {
                // Names are read in list order, so the drop-down order matches QueryList.
                // Duplicate names would appear twice.
                queryNames.Add(customSettingInfo.QueryCol.QueryList[i].Name);
            }

            //キャッシュの削除
            queryNameComboBox.Items.Clear();
            try
            {
                queryNameComboBox.Items.AddRange(queryNames.ToArray());
            }
            catch (ArgumentNullException ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm SetQuery() AddRange Error {0}", ex.Message);
            }
            queryNameComboBox.Refresh();
        }

        /// <summary>
        /// フィルターのドロップダウンボックスのアイテムに三行目以降の項目名（文字）のみを入れる
        /// </summary>
        private void SetTargetColumns()
        {
            // Builds the item list for the target column. A condition target must be one of these
            // strings to show in a combo cell.
            List<string> targetColumns = new List<string>();
            for (int i = 0; i < table.Columns.Count; i++)
            {
                // 3がけで書けるように修順　Ver2.10 (14.03.27)
                if (i == columnsCount)
                {
                    // Columns at or beyond columnsCount are never offered. For example, with
                    // columnsCount 8 and DataColumnFirstIndex 3, only columns 3 to 7 are
                    // considered.
                    break;
                }

                // 3がけで書けるように修順　Ver2.10 (14.03.27)
                if (i >= EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex)
                {
                    // The caption goes through RejectColmunHeader and is trimmed. Columns whose
                    // result is empty are left out of the list.
                    string columnsName = PrintCommonMethod.RejectColmunHeader(table.Columns[i].Caption).Trim();
                    if (columnsName != string.Empty)
                    {
                        targetColumns.Add(columnsName);
                    }
                }
            }

            try
            {
                // Column 0 is the target column. Items are appended without clearing, so this
                // relies on running once per form.
                DataGridViewComboBoxColumn column = ((DataGridViewComboBoxColumn)queryDataGridView.Columns[0]);
                column.Items.AddRange(targetColumns.ToArray());
            }
            catch (ArgumentNullException ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm SetTargetColumns() AddRange Error {0}", ex.Message);
            }
        }

        /// <summary>
        /// 条件項目の値を追加します。
        /// </summary>
        private void SetConditionItem()
        {
            try
            {
                // Column 2 is the condition column and column 4 is the case-sensitivity column.
                // Both get their items before SetQuery and SetDefaultCombo write values into them,
                // so those values are among the column items.
                DataGridViewComboBoxColumn dcomb1 = ((DataGridViewComboBoxColumn)queryDataGridView.Columns[2]);
                dcomb1.Items.Clear();
                dcomb1.Items.AddRange(QueryDefine.ConditionItem.ToArray());

                DataGridViewComboBoxColumn dcomb2 = ((DataGridViewComboBoxColumn)queryDataGridView.Columns[4]);
                dcomb2.Items.Clear();
                dcomb2.Items.AddRange(QueryDefine.CaseSensitivityItem.ToArray());
            }
            catch (ArgumentNullException ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm SetConditionItem() AddRange Error {0}", ex.Message);
            }
        }

        /// <summary>
        /// And Or　論理値判定
        /// </summary>
        /// <returns>Or or Andクラスの値</returns>
        private string AndOrCheck()
        {
            // Index 0 of ConditionKind is used for And and index 1 for Or. These are the same
            // strings RegistQuery later maps back to ConditionKindIndex.
            return andRadioButton.Checked == true ? QueryDefine.ConditionKind[0] : QueryDefine.ConditionKind[1];
        }

        /// <summary>
        /// 画面を閉じる前のチェック（OKボタン）
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Holds the answer to the unsaved-changes prompt.
            DialogResult select ;

            //データ保存するオプションが、選択されている場合 
            if (saveQueryCheckBox.Checked == true)
            {
                //情報が入力されていなければOK
                if (CheckCurrentQuery() == false)
                {
                    // CheckCurrentQuery has already shown the reason, so the dialog just stays
                    // open.
                    return;
                }

            }
            else
            {
                //データ保存チェックがオフだったら
                //入力されている値が、ある条件をみると中途半端になっていないかをチェックします。
                if (CheckRowData() == false)
                {
                    // Row 0 is judged against its default values and the other rows by the
                    // all-or-nothing rule; see CheckRowData.
                    MessageBox.Show("抽出項目に入力されていない値があります。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }
                //見た目の行数が1行ということは、初期行ということなので、何もしない
                if (queryDataGridView.Rows.Count <= 1)
                {
                    // Closes with Table left as the table passed to the constructor.
                    DialogResult = DialogResult.OK;
                    Close();

                    return;
                }

                //変更が上がっている場合は、保存しない場合は一応確認を取る
                if (SetChangeFlag == true)
                {
                    // Shown only when a delete changed the selected saved query and saving is off.
                    select = MessageBox.Show("現在、変更されている抽出条件が保存されません。よろしいですか？", "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                    if (select == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }

            // The kind cell of every row must be filled before RegistQuery, because RegistQuery
            // reads it to get ConditionKindIndex.
            SetAndOr();

            bool add = true;
            // add comes back false when an existing query of the same name is overwritten, so the
            // query is not added a second time.
            Query newQuery = RegistQuery(ref add);

            if (newQuery == null)
            {
                // Null means the user declined to overwrite an existing name, so the dialog stays
                // open.
                return;
            }

            //条件を一つも登録してないとき
            if (newQuery.Condition.Count == 0)
            {
                // No row had both a target and a value, so nothing is filtered and Table is left
                // as passed in.
                DialogResult = DialogResult.OK;
                Close();

                return;
            }

            if (saveQueryCheckBox.Checked)
            {
                if (add)
                {
                    customSettingInfo.QueryCol.AddQuery(newQuery);
                }

                // Appends the current name text to the drop-down items.
                QueryComboRefresh();
            }

            // The query runs on a copy whose leading control-column captions are blank.
            // AfterTableforQuery then copies those captions back from the original.
            DataTable dt = BeforeTableforQuery();

            QueryFunc query = new QueryFunc(newQuery, dt);
            // The name is remembered in the collection, so the next Load can select it again.
            customSettingInfo.QueryCol.SelectQueryName = queryNameComboBox.Text;

            // 3がけで書けるように修順　Ver2.10 (14.03.27)
            query.QueryColumCount = columnsCount;

            // The column limit must be set before QueryStart, so the query sees the same column
            // range that SetTargetColumns offered.
            DataTable tmpTable = query.QueryStart();

            Table = AfterTableforQuery(tmpTable);

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Copies the query result and restores the captions of its first ControlColumns columns
        /// from the source table. The result must have at least that many columns.
        /// </summary>
        private DataTable AfterTableforQuery(DataTable querydt)
        {
            DataTable afterdt = new DataTable();

            afterdt = querydt.Copy();

            for (int i = 0; i < EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.ControlColumns; i++)
            {
                afterdt.Columns[i].Caption = table.Columns[i].Caption;
            }

            return afterdt;
        }

        /// <summary>
        /// 最初の3行を空地にする
        /// </summary>
        private DataTable BeforeTableforQuery()
        {
            // Copies the table, so the caption changes below never reach the caller's table.
            DataTable beforedt = new DataTable();

            beforedt = table.Copy();

            for (int i = 0; i < EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.ControlColumns; i++)
            {
                // Blanks the caption of each leading control column. AfterTableforQuery undoes
                // this on the result.
                beforedt.Columns[i].Caption = string.Empty;
            }

            return beforedt;
        }

        /// <summary>
        /// ＡｎｄかＯｒかをセットします。
        /// </summary>
        private void SetAndOr()
        {
            try
            {
                // Every row, empty or not, gets the same And/Or text, so a query never mixes
                // kinds.
                for (int i = 0; i < queryDataGridView.Rows.Count; i++)
                {
                    queryDataGridView.Rows[i].Cells[1].Value = AndOrCheck();
                }
            }
            catch (ArgumentNullException ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", ex.Message);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", ex.Message);
            }
            catch (Exception ex)
            {
                // Each failure is only logged. Rows after the failing one keep whatever kind they
                // had.
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", ex.Message);
            }
        }

        private void QueryComboRefresh()
        {
            try
            {
                // Adds the current text as a new item without checking whether that item already
                // exists.
                queryNameComboBox.Items.Add(queryNameComboBox.Text);
                queryNameComboBox.Refresh();
            }
            catch (ArgumentNullException ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm QueryComboRefresh() Items.Add Error {0}", ex.Message);
            }
        }

        /// <summary>
        /// クエリ情報を生成する。
        /// </summary>
        /// <returns>新規のクエリ情報</returns>
        private Query RegistQuery(ref bool add)
        {
            // Stays null unless saving is on and the name already exists and the user agrees to
            // overwrite.
            Query newQuery = null;

            if (saveQueryCheckBox.Checked)
            {
                if (customSettingInfo.QueryCol.IsExistQuery(queryNameComboBox.Text) == QueryDefine.QueryCollectionError.Exist)
                {
                    if (MessageBox.Show("既に同じ抽出条件名が登録されています。上書き保存しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                        != DialogResult.OK)
                    {
                        // Null tells callers that the user cancelled the overwrite.
                        return null;
                    }
                    else
                    {
                        // The stored query is reused: its name and conditions are replaced below,
                        // and add is set false so callers skip AddQuery.
                        newQuery = customSettingInfo.QueryCol.GetQuery(queryNameComboBox.Text);
                        add = false;
                    }
                }
            }

            if (newQuery == null)
            {
                // Used when not saving, or when saving under a new name.
                newQuery = new Query();
            }

            newQuery.Name = queryNameComboBox.Text;

            List<QueryCondition> condList = new List<QueryCondition>();
            try
            {
                for (int i = 0; i < this.queryDataGridView.Rows.Count; i++)
                {
                    if (queryDataGridView.Rows[i].Cells[0].Value == null || queryDataGridView.Rows[i].Cells[3].Value == null)
                    {
                        continue;
                    }

                    QueryCondition query = new QueryCondition();

                    // The condition text from cell 2 and the And/Or text from cell 1 are turned
                    // back into indices through the collection. This is the reverse of the lookup
                    // QueryReflect uses to fill the grid.
                    query.ConditionIndex = customSettingInfo.QueryCol.GetConditionIndex(QueryDefine.QueryData.Condition, queryDataGridView.Rows[i].Cells[2].Value);
                    query.ConditionKindIndex = customSettingInfo.QueryCol.GetConditionIndex(QueryDefine.QueryData.Kind, queryDataGridView.Rows[i].Cells[1].Value);
                    query.TargetColumns = (queryDataGridView.Rows[i].Cells[0].Value).ToString();
                    // Rows with a null target or value cell are skipped above, so a blank row
                    // does not end the loop and later conditions are still read.
                    query.Word = queryDataGridView.Rows[i].Cells[3].Value.ToString();

                    // CaseSensitivity is left at the value from the new or reused query when the
                    // cell is empty.
                    if (queryDataGridView.Rows[i].Cells[4].Value != null)
                    {
                        query.CaseSensitivity = queryDataGridView.Rows[i].Cells[4].Value.ToString();
                    }

                    condList.Add(query);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, but the conditions read before it are still stored
                // below.
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm RegistQuery() Error {0}", ex.Message);
            }

            // The list always replaces the conditions of a reused query as a whole.
            newQuery.Condition = condList;

            return newQuery;
        }

        #region ボタンクリック

        private void exportButton_Click(object sender, EventArgs e)
        {
            // Export requires a name and complete rows, even when only saved queries are exported.
            if (!CheckCurrentQuery())
            {
                return;
            }

            DialogResult result = MessageBox.Show(
                                       "全てのクエリ情報をエクスポートしますか？" +
                                       "\r\n" +
                                       "全ての情報をエクスポートする場合は[はい]を、現在のクエリのみエクスポートする場合は[いいえ]を、" +
                                       "\r\n" +
                                       "処理をキャンセルする場合は[キャンセル]を押下して下さい。", "確認", MessageBoxButtons.YesNoCancel,
                                       MessageBoxIcon.Question);

            if (result == DialogResult.Cancel)
            {
                return;
            }

            // Yes exports the whole collection, No exports one query, and Cancel does nothing.
            if (result == DialogResult.Yes)
            {
                AllExport();
                return;
            }

            if (result == DialogResult.No)
            {
                CurrentExport();
            }
        }

        private bool CheckCurrentQuery()
        {
            // The name may be typed freely; only an empty name is rejected.
            if (string.IsNullOrEmpty(queryNameComboBox.Text))
            {
                MessageBox.Show("実行する抽出データを選択してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }

            // The grid always holds the fixed number of rows, so this message appears only when
            // the rows are gone.
            if (queryDataGridView.Rows.Count <= 0)
            {
                MessageBox.Show("抽出条件がありません。抽出条件を追加してから保存してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }

            if (CheckRowData() == false)
            {
                MessageBox.Show("抽出項目に入力されていない値があります。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }

            return true;
        }

		/// <summary>
		/// 中途半端な値が入っているかどうか
		/// </summary>
		/// <returns>判定</returns>
		private bool CheckRowData()
		{
			//保存しない場合は初期行を後で個別にチェックする
			int index = this.saveQueryCheckBox.Checked == true ? 0 : 1;
			///index 以降の行のデータをチェックする
			///条件[条件項目名」[値」
			///どれか一つでも入っていたらダメ
			for (int i = index; i < this.queryDataGridView.Rows.Count; i++)
			{
				// Each row checked here must be fully empty or have target, condition and value
				// all set.
				bool result = CheckRowDataChanged(queryDataGridView.Rows[i]);

				if (result == false)
				{
					return false;
				}
			}

			/// 新規登録ではない場合、初期行もチェックする
			if (!saveQueryCheckBox.Checked)
			{
				// Row 0 carries default combo values after SetDefaultCombo, so the full rule would
				// reject an untouched row 0. For example, target empty, condition set by default
				// and value empty fails CheckRowDataChanged but passes here. When saving is on,
				// row 0 is held to the full rule instead.
				bool result = CheckDefaultRowChanged();
				if (!result)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
        /// 初期行に値が入っているかどうかをチェック
        /// </summary>
        private bool CheckDefaultRowChanged()
        {
            // Unlike the value, the target is not trimmed.
            bool targetExist   = false;
            bool queryValExist = false;

            // 対象項目が空白でない
            if (queryDataGridView.Rows[0].Cells[0].Value != null && queryDataGridView.Rows[0].Cells[0].Value.ToString() != string.Empty)
            {
                targetExist = true;
            }

            // 値項目が空白でない
            if (queryDataGridView.Rows[0].Cells[3].Value != null && queryDataGridView.Rows[0].Cells[3].Value.ToString().Trim() != string.Empty)
            {
                queryValExist = true;
            }

            // 値項目と対象項目の入力状態が異なる場合はエラー
            if (targetExist != queryValExist)
            {
                // A target without a value, or a value without a target, is incomplete.
                return false;
            }

            // An otherwise empty row 0 is accepted only while its condition and case cells are
            // null or hold the values SetDefaultCombo writes.
            if(!targetExist && !queryValExist)
            {
                // 条件項目が初期値でない
                if (queryDataGridView.Rows[0].Cells[2].Value != null &&
                   queryDataGridView.Rows[0].Cells[2].Value.ToString() != QueryDefine.ConditionItem[1])
                {
                    return false;
                }

                // 大文字小文字区別項目が初期値でない
                if (queryDataGridView.Rows[0].Cells[4].Value != null &&
                    queryDataGridView.Rows[0].Cells[4].Value.ToString() != QueryDefine.CaseSensitivityItem[0])
                {
                    return false;
                }
            }

            // When target and value are both present, the condition and case cells are not checked
            // here.
            return true;
        }

		
        /// <summary>
        /// 引数のRowが３つのセルともに値が入っているかどうか
        /// (条件種類は省いてます)
        ///  
        /// なしOR全て有りどっちかじゃなけでばエラー
        /// </summary>
        private bool CheckRowDataChanged(DataGridViewRow row)
        {
            // The hidden kind cell and the case cell are not part of this check.
            bool CheckResult0 = true;
            bool CheckResult1 = true;
            bool CheckResult2 = true;

            // 対象項目
            if (row.Cells[0].Value == null || row.Cells[0].Value.ToString() == "")
            {
                CheckResult0 = false;
            }
            else
            {
                CheckResult0 = true;
            }

            // 条件項目
            if (row.Cells[2].Value == null || row.Cells[2].Value.ToString() == "")
            {
                CheckResult1 = false;
            }
            else
            {
                CheckResult1 = true;
            }

            // 値
            if (row.Cells[3].Value == null || row.Cells[3].Value.ToString().Trim() == string.Empty)
            {
                // A value of only spaces counts as empty, so " " with a target and a condition
                // makes the row fail.
                CheckResult2 = false;
            }
            else
            {
                CheckResult2 = true;
            }

            // ３つの入力状態が揃っていないならエラー
            if (CheckResult0 != CheckResult1 || CheckResult1 != CheckResult2)
            {
                // Mixed states fail. For example, target set, condition set and value empty gives
                // true, true, false, which fails.
                return false;
            }
            else
            {
                return true;
            }
            
        }

        /// <summary>
        /// Exports one query: the saved query of the current name if it exists; otherwise one built
        /// from the grid.
        /// </summary>
        private void CurrentExport()
        {
            //検索対象のキーを取得
            Query query = customSettingInfo.QueryCol.GetQuery(queryNameComboBox.Text);

            bool saveQuery = true;

            if (query == null)
            {
                SetAndOr();
                // The saved version ignores unsaved grid edits. Only an unknown name is rebuilt
                // from the rows, and that query is not added to the collection.
                query = RegistQuery(ref saveQuery);

                if (query == null)
                {
                    return;
                }
            }

            QueryCollection queryCol = new QueryCollection();

            // A one-query collection is written, so the file has the same format as a full export.
            queryCol.QueryList.Add(query);

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = Resources.QueryFileFilter;
            dialog.AddExtension = true;
            dialog.RestoreDirectory = true;

            // If the save dialog is cancelled, nothing is written.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                IOQuery ioQuery = new IOQuery(queryCol, dialog.FileName);
                ioQuery.Selealize();
            }
        }

        private void AllExport()
        {
            // With saving on, the grid query is registered below, so an empty collection is
            // allowed.
            if (customSettingInfo.QueryCol.QueryListCount == 0 && saveQueryCheckBox.Checked == false)
            {
                MessageBox.Show("クエリが登録されていません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            if (saveQueryCheckBox.Checked)
            {
                try
                {
                    bool add = true;
                    SetAndOr();
                    // The same register-or-overwrite path as OK: add is false after an overwrite,
                    // so the query is added only once.
                    Query query = RegistQuery(ref add);

                    if (query == null)
                    {
                        return;
                    }

                    if (add)
                    {
                        customSettingInfo.QueryCol.AddQuery(query);
                    }
                    RefreshQueryCombo();
                }
                catch
                {
                    // Any failure while registering stops the export, so a partly changed
                    // collection is not written.
                    MessageBox.Show("クエリの登録に失敗しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }
            }

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = Resources.QueryFileFilter;
            dialog.AddExtension = true;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The whole collection, including a query just registered, is written to the
                // chosen file.
                IOQuery exQuery = new IOQuery(customSettingInfo.QueryCol, dialog.FileName);
                exQuery.Selealize();
            }
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            // Yes replaces the collection, No merges into it, and Cancel imports nothing.
            DialogResult result = MessageBox.Show("インポートデータで現在の登録を上書きしますか？上書き登録する場合は[はい]を、現在のクエリデータに追加する場合は[いいえ]を、\r\n処理をキャンセルする場合は[キャンセル]を押下しえください。", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            try
            {
                if (result == DialogResult.Yes)
                {
                    OverWriteImport();
                }
                else if (result == DialogResult.No)
                {
                    AddImport();
                }

                // These lines run for Cancel too: saving is switched off and the delete button is
                // enabled.
                saveQueryCheckBox.Checked = false;

                if (!deleteButton.Enabled)
                {
                    deleteButton.Enabled = true;
                }
            }
            catch
            {
                // Also reached when the file does not deserialize, because both import methods
                // throw on a null result.
                MessageBox.Show("インポートに失敗しました。読み込みファイルを確認してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void AddImport()
        {
            QueryCollection queryCol = null;

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Resources.QueryFileFilter;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The collection passed here is null; the imported collection comes only from
                // Deserialize.
                IOQuery exQuery = new IOQuery(queryCol, dialog.FileName);
                queryCol = exQuery.Deserialize();

                if (queryCol == null)
                {
                    throw new Exception();
                }
                
                for (int i = 0; i < queryCol.QueryListCount; i++)
                {
                    // An imported query whose name is not used yet is added as it is.
                    if (customSettingInfo.QueryCol.IsExistQuery(queryCol.QueryList[i].Name) == QueryDefine.QueryCollectionError.Not_Exist)
                    {
                        customSettingInfo.QueryCol.AddQuery(queryCol.QueryList[i]);
                        continue;
                    }

                    // A name clash is resolved by ChangeQueryName on the imported entry before it
                    // is added, so the existing query keeps its name.
                    queryCol.ChangeQueryName(i);
                    customSettingInfo.QueryCol.AddQuery(queryCol.QueryList[i]);

                }
            }

            // Runs even when the file dialog is cancelled.
            QueryNameComboRefresh();
        }

        private void QueryNameComboRefresh()
        {
            //一旦クエリ情報をすべてリセットして、登録し直す
            queryNameComboBox.Items.Clear();

            // The list comes from the collection, so items match the collection after an import.
            List<string> queryName = customSettingInfo.QueryCol.GetQueryNames();

            //アイテムの再フィルター
            try
            {
                // Any ArgumentNullException from adding the names is logged and the refresh
                // continues.
                queryNameComboBox.Items.AddRange(queryName.ToArray());
            }
            catch (ArgumentNullException cx)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm QueryNameComboRefresh() AddRange Error {0}", cx.Message);
            }
            // With an empty name list, the indexer on the next line throws. From import, that
            // exception ends in the import failure message.
            queryNameComboBox.Refresh();

            //一番上の名前をクエリのケースネームにセット
            queryNameComboBox.Text = queryName[0];
        }

        private void OverWriteImport()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Resources.QueryFileFilter;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The current collection is passed in, but only the collection returned by
                // Deserialize is used.
                IOQuery exQuery = new IOQuery(customSettingInfo.QueryCol, dialog.FileName);
                QueryCollection newQuerycol = exQuery.Deserialize();

                if (newQuerycol == null)
                {
                    throw new Exception();
                }
                
                // Replaces every saved query. Cancel can still restore the earlier collection from
                // OldQueryCol.
                customSettingInfo.QueryCol = newQuerycol;
            }

            QueryNameComboRefresh();
        }
        #endregion ボタンクリック

        /// <summary>
        /// The grid allows a single full-row selection, so only the first selected row is used. Its
        /// index is returned through index, and null means no row is selected.
        /// </summary>
        private DataGridViewRow GetSelectedRow(ref int index)
        {
            DataGridViewSelectedRowCollection rowCol = queryDataGridView.SelectedRows;

            if (rowCol.Count <= 0)
            {
                return null;
            }

            index = rowCol[0].Index;

            DataGridViewRow selectRow = null;
            try
            {
                // Only logged on failure; selectRow then stays null and the caller returns.
                selectRow = queryDataGridView.Rows[index];
            }
            catch (ArgumentOutOfRangeException ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm GetSelectedRow() Row[index] Get Error {0}", ex.Message);
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm GetSelectedRow() Row[index] Get Error {0}", ex.Message);
            }

            return selectRow;
        }

        private void queryNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A name not in the collection leaves the grid as it is. The radio buttons are still
            // reset from conditionKind.
            Query query = customSettingInfo.QueryCol.GetQuery(queryNameComboBox.Text);

            if (query != null)
            {
                // Also sets conditionKind, which the next line applies to the radio buttons.
                QueryReflect(query);
            }

            SetConditionkind();
        }

        private void SetConditionkind()
        {
            andRadioButton.Checked = conditionKind;
            orRadioButton.Checked = !conditionKind;
        }

        private void QueryReflect(Query query)
        {
            //クエリ名をコンボにセット
            queryNameComboBox.Text = query.Name;

            // keys[i] is the grid target for condition i, or an empty string when no table column
            // matches.
            List<string> keys = new List<string>();

            bool memError = false;

            for (int i = 0; i < query.Condition.Count; i++)
            {
                // タグ前後の空白は省いて比較する
                string chekKey = query.Condition[i].TargetColumns.Trim();
                bool error = true;
                // Matches against every data column up to the table's end. This is not limited by
                // columnsCount as the drop-down list is.
                for (int j = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; j < table.Columns.Count; j++)
                {
                    string dgvColumn = PrintCommonMethod.RejectColmunHeader(table.Columns[j].Caption).Trim();
                    if (dgvColumn == string.Empty)
                    {
                        continue;
                    }

                    if (chekKey.Equals(dgvColumn))
                    {
                        keys.Add(chekKey);
                        error = false;
                        break;
                    }
                }

                if (error)
                {
                    keys.Add(string.Empty);
                    // One warning is shown after the loop, however many targets are missing.
                    memError = true;
                }
            }

            if (memError)
            {
                string text = string.Format("抽出条件に登録されている項目名に存在しないものがあります。\r\n再設定をしてください。");
                MessageBox.Show(text, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // For example, with two conditions, rows 0 and 1 are filled and rows 2 to 4 are
            // cleared. Conditions beyond the row count are not shown.
            for (int i = 0; i < queryDataMax; i++)
            {
                if (query.Condition.Count > i)
                {
                    // The order of the values matches grid columns 0 to 4: target, kind,
                    // condition, value and case sensitivity.
                    List<string> values = new List<string>() {   keys[i],
														         QueryDefine.ConditionKind[query.Condition[i].ConditionKindIndex],
														         QueryDefine.ConditionItem[query.Condition[i].ConditionIndex],
                                                                 query.Condition[i].Word,
                                                                 query.Condition[i].CaseSensitivity, };

                    for (int j = 0; j < values.Count; j++)
                    {
                        queryDataGridView.Rows[i].Cells[j].Value = values[j];
                    }

                    // Each row overwrites the flag, so the kind of the last loaded condition sets
                    // the radio buttons.
                    conditionKind = values[1]
                                    == QueryDefine.Kind.And.ToString() ?
                                    true : false;
                }
                else
                {
                    // Leftover rows are cleared in every column, so they fail no check and
                    // RegistQuery skips them.
                    for (int k = 0; k < queryDataGridView.Rows[i].Cells.Count; k++)
                    {
                        queryDataGridView.Rows[i].Cells[k].Value = null;
                    }
                }
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            int index = 0;

            // 行数が０以下の場合は実行できない
            if (queryDataGridView.Rows.Count <= 0)
            {
                return;
            }

            // index is the grid position of the selected row. It is also used as the condition
            // index of the selected saved query.
            DataGridViewRow selrow = GetSelectedRow(ref index);

            // NULL場合も実行できない為return
            if (selrow == null)
            {
                return;
            }

            Query query = customSettingInfo.QueryCol.GetQuery(queryNameComboBox.Text);

            try
            {

                if (query != null)
                {
                    // If the selected row has no matching condition, RemoveAt throws an
                    // ArgumentException. It is logged below and the grid row stays in place.
                    query.Condition.RemoveAt(index);
                }
                // Removing the row fires RowsRemoved, which puts the defaults back into row 0.
                queryDataGridView.Rows.RemoveAt(index);

                // 削除した分の行を補充する
                queryDataGridView.Rows.Add();

            }
            catch (ArgumentException ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm deleteButton_Click() Row RemoveAt Error {0}", ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm deleteButton_Click() Row RemoveAt Error {0}", ex.Message);
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm deleteButton_Click() Row RemoveAt Error {0}", ex.Message);
            }

            // A saved query with no conditions left is removed from the collection and from the
            // drop-down.
            if (query != null && query.Condition.Count == 0)
            {
                customSettingInfo.QueryCol.DeleateQuery(queryNameComboBox.Text);
                queryNameComboBox.Items.Remove(queryNameComboBox.Text);
                SetChangeFlag = false;
                if (queryNameComboBox.Items.Count == 0)
                {
                    queryNameComboBox.Items.Clear();

                    queryNameComboBox.Text = string.Empty;
                    SetChangeFlag = false;
                }
                else
                {
                    // Selecting the first remaining name fires SelectedIndexChanged, which loads
                    // that query into the grid.
                    queryNameComboBox.SelectedIndex = 0;
                }

                queryNameComboBox.Refresh();

                return;
            }

            // Reached after any delete that leaves the query with conditions, or when no saved
            // query is selected.
            SetChangeFlag = true;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Puts back the clone taken in Load. The form's Escape key goes through this button
            // too.
            customSettingInfo.QueryCol = customSettingInfo.OldQueryCol;
        }

        //行が追加されたら削除ボタンを有効にする
        private void queryDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // With the fixed row count this enables the button once the second row is added, and
            // it never turns it off.
            if (queryDataGridView.RowCount > 1 && !deleteButton.Enabled)
            {
                deleteButton.Enabled = true;
            }
        }

        /// <summary>
        /// ドロップダウンを表示する時にEnter、F4と押すとキャンセルになるのでこの防止
        /// </summary>
        private void queryDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Left clicks on the target, condition and case combo columns send F4, which opens the
            // cell's drop-down, but only while oneClick is armed.
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && oneClick)
            {
                if (e.ColumnIndex == 2 || 0 == e.ColumnIndex || 4 == e.ColumnIndex)
                {
                    System.Windows.Forms.SendKeys.Send("{F4}");
                }
            }

            // Disarms after every click, so the next drop-down needs the focus to leave a cell
            // again.
            oneClick = false;
        }

        private void queryDataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            oneClick = true;
        }

        private void queryDataGridView_KeyUp(object sender, KeyEventArgs e)
        {
            oneClick = false;
        }

        private void queryDataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            oneClick = false;
        }

        /// <summary>
        /// 初期行に各コンボボックスの初期値を入れます。
        /// </summary>
        public void SetDefaultCombo()
        {
            // Fills only null cells, so a value that was loaded or chosen by the user is kept.
            // These are the values CheckDefaultRowChanged accepts as untouched.
            if (queryDataGridView[2, 0].Value == null)
            {
                queryDataGridView[2, 0].Value = QueryDefine.ConditionItem[1];
            }
            if (queryDataGridView[4, 0].Value == null)
            {
                queryDataGridView[4, 0].Value = QueryDefine.CaseSensitivityItem[0];
            }
        }

        /// <summary>
        /// 行が削除された時
        /// </summary>
        private void queryDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // After a delete the former row 1 may have become row 0. It gets the default combo
            // values so CheckDefaultRowChanged still applies to it.
            SetDefaultCombo();
        }
    }
}
