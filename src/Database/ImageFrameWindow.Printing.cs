/*
 * Handles per-record print copies and record extraction for the database window's grid. It fills
 * the saved-query combo and the condition columns, enables the copies controls only when there is
 * more than one record, and checks the check column (0) and copies column (2) before printing. An
 * extraction starts in queryStart_Click, which checks the condition grid, builds a query and hands
 * it to QueryStartCall. There ImageQueryFunc fills queryRowIndex with hit rows, and QueryDBView
 * and UpdateQuery split the table into hits and the rest. During the run a background worker shows
 * a progress dialog; the shared AppShareCommand.dbImportClose flag is lowered when a worker starts
 * and raised when it is ended, and QueryExecute records that an extraction is active.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Drawing.Printing;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Common;

namespace EvvoDex.Template.Database
{
	/// <summary>
	/// データベース画面オブジェクトクラス
	/// </summary>
	public partial class ImageFrameWindow : Form
	{
        /// <summary>
        /// Rebuilds the combo from PrintInfo.QueryCol and restores the stored selection when that
        /// query still exists; otherwise the stored SelectQueryName is reset to empty.
        /// </summary>
        private void RefreshQueryCombo()
        {
            // The handler is detached so that clearing the combo and setting its Text do not run
            // QueryRefresh part-way through the rebuild; it is attached again at the end.
            queryNameComboBox.SelectedIndexChanged -= new EventHandler(queryNameComboBox_SelectedIndexChanged);

            List<String> qryItems = new List<String>();
            for (int i = 0; i < PrintInfo.QueryCol.QueryListCount; i++)
            {
                qryItems.Add(PrintInfo.QueryCol.QueryList[i].Name);
            }

            queryNameComboBox.Text = "";
            queryNameComboBox.Items.Clear();
            try
            {
                queryNameComboBox.Items.AddRange(qryItems.ToArray());
            }
            catch (ArgumentNullException ae)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetQuery() AddRange Error {0}", ae.Message);
            }
            try
            {
                // Only a name that GetQuery still resolves is shown. A stale name is cleared so
                // later code does not select a query that is no longer in the collection.
                if (PrintInfo.QueryCol.GetQuery(PrintInfo.QueryCol.SelectQueryName) != null)
                {
                    queryNameComboBox.Text = PrintInfo.QueryCol.SelectQueryName;
                }
                else
                {
                    PrintInfo.QueryCol.SelectQueryName = string.Empty;
                }
            }
            catch (ArgumentOutOfRangeException ae)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetQuery() SelectedIndex Error {0}", ae.Message);
            }

            queryNameComboBox.Refresh();

            queryNameComboBox.SelectedIndexChanged += new EventHandler(queryNameComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Column 2 of the condition grid lists the condition operators and column 4 the
        /// case-sensitivity choices; both casts require those columns to be
        /// DataGridViewComboBoxColumn. Clearing first keeps repeated calls from duplicating items.
        /// </summary>
        private void SetConditionItem()
        {
            try
            {
                DataGridViewComboBoxColumn cmbColumn = (DataGridViewComboBoxColumn)queryDataGridView.Columns[2];
                cmbColumn.Items.Clear();
                cmbColumn.Items.AddRange(QueryDefine.ConditionItem.ToArray());

                DataGridViewComboBoxColumn cmbColumn2 = (DataGridViewComboBoxColumn)queryDataGridView.Columns[4];
                cmbColumn2.Items.Clear();
                cmbColumn2.Items.AddRange(QueryDefine.CaseSensitivityItem.ToArray());
            }
            catch (ArgumentNullException ae)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetConditionItem() AddRange Error {0}", ae.Message);
            }
        }

        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // While eventStop is set, added rows change nothing here: link type, shared table,
            // column names and copies controls all stay as they were.
            if (eventStop) return;

            // With ReferenceDBSetting on, the document links as INNER, otherwise as OUTER.
            if(this.ActiveDocument != null)
                this.ActiveDocument.DbLinkType = UserSettings.Current.ReferenceDBSetting ? DBLink.INNER.ToString() : DBLink.OUTER.ToString();

            // The shared table reference is refreshed on every add so other code sees the grid's
            // current table.
            AppShareCommand.dbTable = dataGridView1.Table;

            ColmunsNameList();

            RecordCopiesControlEnable();
        }

        /// <summary>
        /// Copies per record only make sense with more than one record. An active extraction counts
        /// as one extra, so 1 table row with QueryExecute true gives 1 + 1 = 2 &gt; 1 and the
        /// controls are enabled; 1 row with QueryExecute false gives 1, and they are disabled.
        /// </summary>
        private void RecordCopiesControlEnable()
        {
            if (this.Table.DataTable.Rows.Count + (QueryExecute?1:0) > 1 || this.dataGridView1.RowCount + (QueryExecute ? 1 : 0) > 1)
            {
				this.setCopiesCheckBox.Enabled = true;
				this.setCopiesToolStripMenuItem.Enabled = true;
                this.CopiesClearButton.Enabled = true;
            }
            else
            {
				// When disabled, the checkbox and the menu item are also unchecked, so copies mode
				// cannot stay on with the controls greyed out.
				this.setCopiesCheckBox.Checked = false;
				this.setCopiesCheckBox.Enabled = false;
				this.setCopiesToolStripMenuItem.Enabled = false;
				this.setCopiesToolStripMenuItem.Checked = false;
                this.CopiesClearButton.Enabled = false;
            }
        }

        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (this.ActiveDocument != null)
            {
                // Only when the table has no rows and no column names are left, and
                // ReferenceDBSetting is on, does the document drop to NONE, which undoes the INNER
                // link set on add.
                if (this.Table.DataTable.Rows.Count <= 0 && this.ColmunsName.Count == 0)
                {
                    if (UserSettings.Current.ReferenceDBSetting)
                        this.ActiveDocument.DbLinkType = DBLink.NONE.ToString();
                }

                RecordCopiesControlEnable();
            }

            AppShareCommand.dbTable = dataGridView1.Table;

            ColmunsNameList();
        }

        /// <summary>
        /// 印刷メニュークリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A cell still being edited is committed first, so the checks below and ba read the
            // values as typed.
            dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            // In copies mode both checks must pass; each shows its own warning before returning
            // false, and the copy counts are checked before the presence of any print target.
            if (setCopiesCheckBox.Checked)
            {
                if (!CheckCopyNumDBRecord())
                {
                    return;
                }
                if (!CheckTargetCombination())
                {
                    return;
                }
            }
            ba(this, null);
        }

		/// <summary>
		/// 設定件数チェック
		/// </summary>
		/// <returns></returns>
		internal bool CheckTargetCombination()
		{
			// 件数
			bool check = false;

			// Returns true when copies mode is off or when any row's column 0 reads "TRUE" in any
			// case, for example a bool true whose text is "True". check is never set true, so
			// reaching the end, whether by finding no checked row or by an exception, always shows
			// the warning and returns false.
			try
			{
				if (this.setCopiesCheckBox.Checked == false)
				{
					return true;
				}
                // 空欄でない場合
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (this.dataGridView1.Rows[i].Cells[0].Value != null && this.dataGridView1.Rows[i].Cells[0].Value.ToString().ToUpper() == "TRUE")
                    {
                        return true;
                    }
                }
			}
			catch (Exception ex)
			{
				Console.WriteLine(string.Format("DbSelectForm::CheckTargetCombination() : catch Exception : {0}", ex.Message));
				check = false;
			}
			if (check == false)
			{
				MessageBox.Show("印刷部数を設定するためには、印刷対象の設定が必要です。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return check;
		}

        /// <summary>
        /// While the window is visible this returns true at once; the test runs only when it is
        /// hidden. Then, if a printer is named and copies come from records but no record range
        /// text is set, it warns and returns false.
        /// </summary>
        internal bool CheckPrintInfotCombination()
        {
            // 件数
            if (this.Visible)
                return true;

            if(PrintInfo != null && printInfo.PrinterName != String.Empty)
                if (this.PrintInfo.CopiesFromRecordNum == true && printInfo.RecordRangeWord == String.Empty)
                {
                    MessageBox.Show("印刷部数を設定するためには、印刷対象の設定が必要です。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            return true;
        }

		/// <summary>
		/// Copiesテンポラリに印刷枚数をセットする
		/// </summary>
		private void SetCopiestemp()
		{
			// Record numbers are 1-based positions of checked, visible rows. RemakeSentence turns
			// them into the range text stored as RecordRangeWord; an empty result leaves
			// RecordSelectCheckState unchanged rather than setting it false.
			List<int> recordNumberList = new List<int>();
			List<int> copiesList = new List<int>();
			bool recordCopy = false;

            GetSelectedRowIndex(ref recordNumberList, ref copiesList, ref recordCopy);

            String sentence = PrintCommonMethod.RemakeSentence(recordNumberList);
            PrintInfo.RecordRangeWord = sentence;

            if(sentence != String.Empty)
                PrintInfo.RecordSelectCheckState = true;

			PrintInfo.CopiesTemp = copiesList;
		    
            // Copies from records and copies from a DB column are exclusive: turning record copies
            // on turns DB copies off and clears the DB target column.
            if (this.setCopiesCheckBox.Checked)
            {
                PrintInfo.CopiesFromRecordNum = true;
				PrintInfo.CopiesFromDBNum = false;

                PrintInfo.DbPrintTargetColmun = String.Empty;
            }
			else
			{
				PrintInfo.CopiesFromRecordNum = false;
			}
		}

		/// <summary>
		/// 非表示時＞CopiesTemp保存メソッド
		/// </summary>
		private void SetCopiesAtHide()
		{
			// Stores the same range text and copy list as SetCopiestemp but leaves the selection
			// and copy-mode flags alone; it also stores whether any checked row asked for more
			// than zero copies.
			List<int> recordNumberList = new List<int>();
			List<int> copiesList = new List<int>();
			bool recordCopy = false;

			GetSelectedRowIndex(ref recordNumberList, ref copiesList, ref recordCopy);

			String sentence = PrintCommonMethod.RemakeSentence(recordNumberList);
			PrintInfo.RecordRangeWord = sentence;

			PrintInfo.CopiesTemp = copiesList;

            PrintInfo.CopyModePrintByDBorRecord = recordCopy;
		}

		/// <summary>
		/// 印刷レコード番号取得
		/// </summary>
		/// <param name="indexList"></param>
		private void GetSelectedRowIndex(ref List<int> indexList, ref List<int> copiesList, ref bool recordCopy)
		{
			// GetCopies fills both lists in place; only recordCopy takes the returned value.
			recordCopy = GetCopies((List<int>)indexList, (List<int>)copiesList, recordCopy);
		}

		/// <summary>
		/// 印刷部数取得
		/// </summary>
		private bool GetCopies(List<int> indexList, List<int> copiesList, bool recordCopy)
		{
			// Walks the grid rows and, in one pass, collects record numbers from column 0 and copy
			// counts from column 2.
			int rowCount = Convert.ToInt32(GetRowCount());

			for (int i = 0; i < rowCount; i++)
			{
				// Hidden rows are never added as print targets, but their copies cell is still
				// read below.
				if (this.dataGridView1.Rows[i].Visible && this.dataGridView1.Rows[i].Cells[0].Value != null)
				{
					try
					{
						if (this.dataGridView1.Rows[i].Cells[0].Value.ToString().ToUpper() == "TRUE")
						{
							int incrIndex = 0;

							try
							{
								// Grid row i is record i + 1, so the first row is record 1.
								incrIndex = i + 1;
							}
							catch
							{
								continue;
							}

							if (!indexList.Contains(incrIndex))
							{
								indexList.Add(incrIndex);
							}
						}
					}
					catch
					{
					}
				}

				// Every row with a non-null column 2 adds one entry, and rows with a null cell add
				// none, so copiesList lines up with grid rows only while every row has a value
				// there. Empty text and text that does not parse both add 0.
				if (this.dataGridView1.Rows[i].Cells[2].Value != null)
				{
					if (this.dataGridView1.Rows[i].Cells[2].Value.ToString() != string.Empty)
					{
						int copiesNum = 0;

						try
						{
							copiesNum = int.Parse(this.dataGridView1.Rows[i].Cells[2].Value.ToString()); //印刷部数

							// Example: a checked row with "3" sets recordCopy true. If column 0 is
							// null here, the exception is swallowed after copiesNum has been
							// parsed, so the 3 is still added to copiesList.
							if (copiesNum > 0 && this.dataGridView1.Rows[i].Cells[0].Value.ToString().ToUpper() == "TRUE")
							{
								recordCopy = true;
							}
						}
						catch
						{
						}

						copiesList.Add(copiesNum);
					}
					else
					{
						copiesList.Add(0);
					}
				}
			}
			return recordCopy;
		}

		/// <summary>
		/// 印刷部数指定チェック
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		private bool SelectedRowsCopiesCheck(DataGridViewSelectedRowCollection collection)
		{
			// Checks the bound DataTable, not the grid cells: for each selected row that maps to a
			// table row, column 2 must be non-null and non-empty. DBNull's text is empty, so it
			// also fails. Selected grid rows past the table's end are skipped, and an empty
			// selection returns true.
			DataTable table = dataGridView1.Table;
			int index = 0;

			for (int i = 0; i < collection.Count; i++)
			{
				if (table.Rows.Count > collection[i].Index)
				{
					index = collection[i].Index;
					if (table.Rows[index].ItemArray[2] == null || table.Rows[index].ItemArray[2].ToString() == string.Empty)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 印刷部数指定チェック
		/// </summary>
		/// <returns></returns>
		internal bool CheckCopyNumDBRecord()
		{
			// 印刷部数
			bool check = true;
			// 0チェック
			bool notPrintCheck = true;
			// For checked rows, a copies cell that is empty, not an integer or not above 0 counts
			// as invalid. Printing is refused only when no checked row has a positive count.
			List<int> selectedList = new List<int>();
			int temp;

			try
			{
				// 部数指定
				if (this.setCopiesCheckBox.Checked == false)
				{
					return true;
				}

				// 空欄でない場合
				for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
				{
                    if (this.dataGridView1.Rows[i].Cells[0].Value != null && this.dataGridView1.Rows[i].Cells[0].Value.ToString().ToUpper() == "TRUE")
					{
						// Invalid rows clear check and are added to selectedList; any valid
						// positive count clears notPrintCheck.
						if (this.dataGridView1.Rows[i].Cells[2].Value == null || this.dataGridView1.Rows[i].Cells[2].Value.ToString() == string.Empty)
						{
							check = false;
							selectedList.Add(i);
						}
						else
						{
							try
							{
								temp = int.Parse(this.dataGridView1.Rows[i].Cells[2].Value.ToString());
								if (temp > 0)
								{
									notPrintCheck = false;
								}
								else
								{
									check = false;
									selectedList.Add(i);
								}
							}
							catch
							{
								check = false;
								selectedList.Add(i);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(string.Format("DbSelectForm::CheckCopyNumDBRecord() : catch Exception : {0}", ex.Message));
				check = false;
			}
			// Example: checked rows with "2" and "" leave check false and notPrintCheck false, so
			// check is turned back to true and printing goes on. Checked rows with "0" and "abc"
			// leave notPrintCheck true, so the warning is shown and false returned. With no
			// checked rows check stays true, and CheckTargetCombination then reports the missing
			// target.
			if (check == false)
			{
				string errorMessage = string.Empty;
				if (notPrintCheck)
				{
					errorMessage = PrintErrorMessage.GetErrorMessage(PrintCommonExeption.ErrorCode.Error_NotPrintableRecordFromDB);
					MessageBox.Show(errorMessage, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					check = true;
				}
			}
			return check;
		}

		/// <summary>
		/// 抽出条件選択変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void queryNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// QueryRefresh runs with the newly chosen name before SetConditionkind reads
			// conditionKind for the AND/OR buttons.
			QueryRefresh(queryNameComboBox.Text);

            SetConditionkind();
		}

        private void SetConditionkind()
        {
            // The two radio buttons are always set to opposite states: true selects AND, false
            // selects OR.
            andRadioButton.Checked = conditionKind;
            orRadioButton.Checked = !conditionKind;
        }

        /// <summary>
        /// Returns true only when every condition row is blank: column 0 null, column 2 null, and
        /// column 3 null or whitespace. A checkbox cell holding false is non-null and so counts as
        /// set. An empty grid returns true.
        /// </summary>
        private bool UnconfigCheck()
        {
            bool unconfigFlag = true;

            for (int i = 0; i < this.queryDataGridView.Rows.Count; i++)
            {
                bool checkState = (queryDataGridView.Rows[i].Cells[0].Value == null) ? false : true;
                bool clm_Combo = (queryDataGridView.Rows[i].Cells[2].Value == null) ? false : true;
                bool clm_Text = (queryDataGridView.Rows[i].Cells[3].Value == null) ? false : (queryDataGridView.Rows[i].Cells[3].Value.ToString().Trim() == String.Empty ? false : true);

                if (checkState||clm_Combo||clm_Text)
                {
                    unconfigFlag = false;
                    break;
                }
            }

            return unconfigFlag;
        }

		/// <summary>
		/// 現在選択しているDB抽出項目の入力チェック
		/// </summary>
		/// <returns></returns>
		private bool CheckCurrentQuery()
		{
			//抽出条件名選択チェック
			if (String.IsNullOrEmpty(queryNameComboBox.Text))
			{
				MessageBox.Show("実行する抽出データを選択してください。", 
                                "警告", 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			//未設定項目チェック
			if (UnconfigCheck())
			{
                MessageBox.Show("抽出条件がありません。抽出条件を追加してから保存してください。", 
                                "警告", 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			//入力チェック
			if (!CheckRowData())
			{
                MessageBox.Show("抽出項目に入力されていない値があります。", 
                                "警告", 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		/// <summary>
		/// データ入力チェック
		/// </summary>
		private bool CheckRowData()
		{
			// A row whose column 0 has any text, including "False", must have both an operator
			// (column 2) and a value (column 3). A row with empty column 0 must have neither.
			// Example: column 0 "True", column 2 set, column 3 "  " fails. rtnFlag is never
			// changed, so passing every row returns true.
			bool rtnFlag = true;

			bool checkState;
			bool clm_Combo;
			bool clm_Text;

			for (int i = 0; i < queryDataGridView.Rows.Count; i++)
			{
                if (queryDataGridView.Rows[i].Cells[0].Value == null || queryDataGridView.Rows[i].Cells[0].Value.ToString() == "")
				{
					checkState = false;
				}
				else
				{
					checkState = true;
				}

                if (queryDataGridView.Rows[i].Cells[2].Value == null || queryDataGridView.Rows[i].Cells[2].Value.ToString() == "")
				{
					clm_Combo = false;
				}
				else
				{
					clm_Combo = true;
				}

                if (queryDataGridView.Rows[i].Cells[3].Value == null || queryDataGridView.Rows[i].Cells[3].Value.ToString().Trim() == String.Empty)
				{
					clm_Text = false;
				}
				else
				{
					clm_Text = true;
				}

				if (checkState)
				{
					if (clm_Combo == false || clm_Text == false)
					{
						return false;
					}
				}
				else if (clm_Combo || clm_Text)
				{
					return false;
				}
			}

			return rtnFlag;
		}

		/// <summary>
		/// DB抽出実行
		/// </summary>
		private void queryStart_Click(object sender, EventArgs e)
		{
			// EndEdit commits a cell still being edited so the checks below see the value as
			// typed.
			queryDataGridView.EndEdit();
		    DialogResult result;
			//保存チェックがONの時
			if (saveQueryCheckBox.Checked)
			{
				if (!CheckCurrentQuery())
				{
					return;
				}
			}
			else
			{
				// Without saving, the same blank and complete-row checks run, with texts for
				// running rather than saving, followed by a confirm when the condition being
				// edited would not be saved.
				if (UnconfigCheck())
				{
                    MessageBox.Show("抽出条件がありません。抽出条件を設定してから実行してください。", 
                                    "警告", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (!CheckRowData())
				{
                    MessageBox.Show("抽出項目に入力されていない値があります。", 
                                    "警告", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (queryDataGridView.Rows.Count <= 0)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
					return;
				}

				// OK continues without saving the edited condition; Cancel stops before any query
				// is built.
				if (SetChangeFlag)
				{
					//編集フラグがTRUE かつOKが押された場合 （現在編集中の抽出条件が保存されないよ確認メッセージ
                    result = MessageBox.Show("現在、変更されている抽出条件が保存されません。よろしいですか？",
                        "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
					if (result == DialogResult.Cancel)
					{
						return;
					}
				}
			}

			bool add = true;

			//抽出条件名
			Query query = RegistQuery(ref add, true);

			if (query == null) //抽出条件名が入っていない場合
			{
				return;
			}

			// The previous cursor is restored in finally, so an exception during the extraction
			// still ends the wait cursor.
			Cursor beforeCursor = Cursor.Current;

			Cursor.Current = Cursors.WaitCursor;
			try
			{
				//抽出条件名選択に指定なしを渡す
				if (!saveQueryCheckBox.Checked)
				{
					queryNameComboBox.Text = string.Empty;	// このformは一行開けたようになっているので、空白を選択する。
				}

				//抽出開始
				QueryStartCall(query, add);

                this.SetDefaultClmAttrib();

                bc(null, null);

                dataGridView1.ResetUndoRedoPg();

                bf(this, System.EventArgs.Empty);

                // thEndMsg is empty only when the extraction found rows, so only a run with hits
                // marks the grid data as modified.
                if (this.thEndMsg == String.Empty)
                    dataGridView1.DataIsModified = true;
			}
			finally
			{
				Cursor.Current = beforeCursor;
			}
		}

		/// <summary>
		/// 抽出条件追加（抽出条件キーの更新、データテーブル更新）
		/// </summary>
		private void QueryStartCall(Query query, bool add)
		{
			// In save mode a new query is added to both PrintInfo.QueryCol and the combo; an
			// existing one is not added again.
			if (saveQueryCheckBox.Checked)
			{
				//抽出条件生成
				if (add)
				{
					PrintInfo.QueryCol.AddQuery(query);
					queryNameComboBox.Items.Add(queryNameComboBox.Text);
				}
				QueryComboRefresh(); 
			}

			if (queryRowIndex != null)
			{
				queryRowIndex.Clear();
			}

			// The copies checkbox state is saved here and put back in finally, so the extraction
			// cannot leave it changed.
			bool copiesCheck = setCopiesCheckBox.Checked;

			try
			{
                // The progress worker is started before the query runs; EndQueryProgress in
                // finally ends it whether the query succeeds or throws.
                QueryProgress();

				ImageQueryFunc imageQuery = new ImageQueryFunc(query, dataGridView1);
				// The combo text is stored as the selected query name, so in non-save mode, where
				// queryStart_Click cleared the combo, the stored name becomes empty.
				PrintInfo.QueryCol.SelectQueryName = queryNameComboBox.Text;

				int colCount = GetColumnCount();
				imageQuery.QueryColumCount = colCount;
				// QueryStart fills queryRowIndex by ref with the matching row indexes, which
				// QueryDBView then applies to the grid.
				imageQuery.QueryStart(ref queryRowIndex);

				QueryDBView(queryRowIndex);

				if (queryRowIndex == null || queryRowIndex.Count == 0)
				{
					// thEndMsg is set before EndQueryProgress runs; the worker's completion
					// handler shows it through MessageShow.
					thEndMsg = "抽出に該当する項目がありませんでした。";
				}
                else
                {
                    thEndMsg = String.Empty;
                }
			}
			finally
			{
				//DB部数指定の初期値consostencyを防ぐ
				setCopiesCheckBox.Checked = copiesCheck;
				this.EndQueryProgress();
			}
		}

		/// <summary>
		/// Only repaints the combo; items are added in QueryStartCall, and an ArgumentNullException
		/// is logged rather than thrown.
		/// </summary>
		private void QueryComboRefresh()
		{
			try
			{
				queryNameComboBox.Refresh();
			}
			catch (ArgumentNullException ae)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm QueryComboRefresh() Items.Add Error {0}", ae.Message);
			}
		}

        /// <summary>
        /// Copies the grid into a new DataTable: typed grid columns become typed columns named by
        /// their header text, and untyped ones become default-named columns carrying the header as
        /// caption. Header texts of typed columns must be unique, or Columns.Add throws.
        /// columnsCount is reset and counts only untyped columns with a non-empty header.
        /// </summary>
        private DataTable GetTable()
		{
			DataTable table = new DataTable();
			columnsCount = 0;
			var columns = this.dataGridView1.Columns;

			string columnsCaption = string.Empty;

			foreach (DataGridViewColumn column in columns)
			{
				if (column.ValueType != null)
				{
                    PrintCommonMethod.RejectColmunHeader(column.HeaderText);
                    
					if(table.Columns.Count < 3)	// チェック[ フィールド, Copies
					{
						columnsCaption=string.Empty;
					}

                    table.Columns.Add(column.HeaderText, column.ValueType);
				}
				else
				{
					if (column.HeaderText != string.Empty)
					{
						columnsCount++;
					}
					table.Columns.Add();
					table.Columns[(table.Columns.Count - 1)].Caption = column.HeaderText;
				}
			}

			var rows = this.dataGridView1.Rows;

            // remain counts grid rows not yet handled; reaching 1 means only the trailing blank
            // row is left, so it is not copied. Example: five visible rows copy rows 0 to 3 and
            // stop at row 4. Hidden rows are skipped but still count down.
            int remain = ((DataGridView)this.dataGridView1).Rows.Count;
            foreach (DataGridViewRow row in rows)
            {
                //最後の行は空白行）
                if (row.Visible == false)
                {
                    remain--;
                    continue;
                }
                if (remain == 1)
                {
                    break;
                }
                List<Object> list = new List<object>();
                foreach (DataGridViewCell cell in row.Cells)
                {
                    list.Add(cell.Value);
                }
                table.Rows.Add(list.ToArray());
                remain--;
            }
            return table;
		}

        #region 処理中プログレス

        /// <summary>
        /// クエリー処理終了
        /// </summary>
        private void EndQueryProgress()
        {
            // Raises the shared dbImportClose flag that QueryProgress lowered, then cancels and
            // disposes the worker, ignoring any exception. Calling it with no worker does nothing.
            if (qpProgressWorker != null)
            {
                AppShareCommand.dbImportClose = true;
                try
                {
                    qpProgressWorker.CancelAsync();
                    qpProgressWorker.Dispose();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 実行中
        /// </summary>
        private void QueryProgress()
        {
            // The flag is lowered before the worker starts so a new progress dialog does not begin
            // already closed. The worker's DoWork shows the dialog and its completion handler
            // shows thEndMsg.
            AppShareCommand.dbImportClose = false;
            qpProgressWorker = new System.ComponentModel.BackgroundWorker();
            qpProgressWorker.WorkerSupportsCancellation = true;
            qpProgressWorker.WorkerReportsProgress = true;
            qpProgressWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(qpProgressWorker_DoWork);
            qpProgressWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(qpProgressWorker_RunWorkerCompleted);
            qpProgressWorker.RunWorkerAsync();
        }

		/// <summary>
		/// 実行中処理完了
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void qpProgressWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            MessageShow();
        }

        /// <summary>
        /// メッセージ表示
        /// </summary>
        private void MessageShow()
        {
            // Nothing is shown for a successful run, because thEndMsg is empty then.
            if (thEndMsg != String.Empty)
			{
                MessageBox.Show(thEndMsg, 
                                EvvoDex.Template.Properties.Resources.Message_Warning, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }

        private void qpProgressWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            QueryProgressView();
        }

        /// <summary>
        /// クエリープログレス表示
        /// </summary>
        private void QueryProgressView()
        {
            // qpConfig is assigned on the worker thread and is also read on the UI thread by
            // AllRowView and QueryDBView.
            qpConfig = new QueryProgressConfig();
            ProgressDialog progressDialog = new ProgressDialog(qpConfig);
            progressDialog.ShowDialog();
        }

		/// <summary>
		/// 複数の抽出条件で抽出を実行する
		/// </summary>
		/// <returns></returns>
        private bool MultiQueryStartCall(List<Query> Multiquery)
        {
            // Applies each query in turn to the same grid and shared queryRowIndex, each followed
            // by QueryDBView, so only the index list from the last query decides the result.
            // Returns false with a warning when that list is null or empty, true otherwise.
            bool rtnFlag = true;

            try
            {
                this.InProgress();

                foreach (var query in Multiquery)
                {
                    ImageQueryFunc imageQuery = new ImageQueryFunc(query, dataGridView1);
                    PrintInfo.QueryCol.SelectQueryName = queryNameComboBox.Text;

                    int colCount = GetColumnCount();
                    imageQuery.QueryColumCount = colCount;
                    imageQuery.QueryStart(ref queryRowIndex);

                    QueryDBView(queryRowIndex);

                }

                if (queryRowIndex == null || queryRowIndex.Count == 0)
                {
					MessageBox.Show(
									"抽出に該当する項目がありませんでした。\r\n抽出を解除し、すべてのデータを表示します。",
                                    EvvoDex.Template.Properties.Resources.Message_Warning,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    rtnFlag = false;
                }
            }
            finally
            {
                this.EndInProgress();
            }

            return rtnFlag;
        }

        #endregion

        /// <summary>
        /// 処理中ダイアログ終了
        /// 別スレッド処理で対応
        /// </summary>
        private void EndInProgress()
        {
            // After cancelling, the loop pumps Windows messages until the worker has finished, so
            // the UI keeps responding while the dialog on the worker thread closes.
            if (inProgressWorker != null)
            {
                AppShareCommand.dbImportClose = true;
                try
                {
                    inProgressWorker.CancelAsync();  
                    inProgressWorker.Dispose();
                }
                catch
                {
                }

                while (inProgressWorker.IsBusy)
                    System.Windows.Forms.Application.DoEvents();
            }
        }


        private void InProgress()
        {
            // Unlike QueryProgress, no completion handler is attached, so no message follows this
            // dialog.
            AppShareCommand.dbImportClose = false;
            inProgressWorker = new System.ComponentModel.BackgroundWorker();
            inProgressWorker.WorkerSupportsCancellation = true;
            inProgressWorker.WorkerReportsProgress = true;
            inProgressWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(InProgressWorker_DoWork);
            inProgressWorker.RunWorkerAsync();
        }

        private void InProgressWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            InProgressView();
        }

		/// <summary>
		/// クエリー中ダイアログ
		/// </summary>
        private void InProgressView()
        {
            // This local qpConfig is separate from the field of the same name, so the field, which
            // AllRowView checks for cancel, is left unchanged.
            InProgressConfig qpConfig = null;
            qpConfig = new InProgressConfig();
            ProgressDialog progressDialog = new ProgressDialog(qpConfig);
            progressDialog.ShowDialog();
        }

		/// <summary>
		/// すべて表示
		/// </summary>
		/// <param name="view"></param>
		private void AllRowView(bool view)
		{
			// The last grid row is the blank entry row and is left alone. A cancel in qpConfig
			// stops the loop early.
			for (int i = 0; i < ((DataGridView)this.dataGridView1).Rows.Count - 1; i++) // 最後の行は空白行）
			{
				if (qpConfig != null && qpConfig.Cancel)
				{
					break;
				}
                
                ((DataGridView)this.dataGridView1).Rows[i].Visible = view;
			}

			// On cancel, the flag is cleared before the recursive call so that call shows every
			// row without taking this branch again, and the extraction is marked inactive.
			if (qpConfig != null && qpConfig.Cancel)
			{
				qpConfig.Cancel = false;
				AllRowView(true);
				QueryExecute = false;
			}
			if (view)
			{
				QueryExecute = false;
			}
		}

		/// <summary>
		/// データベースビュー作成
		/// </summary>
		/// <param name="rowIndex"></param>
		private void QueryDBView(List<Int32> rowIndex)
		{
            ((DataGridView)this.dataGridView1).CurrentCell = null;

            if (rowIndex == null || rowIndex.Count == 0)
            {
                this.EndQueryProgress();
                return;
            }

            // If the worker has not yet assigned qpConfig, one is created here so the field is
            // non-null for later cancel checks.
            if (qpConfig == null)
            {
                qpConfig = new QueryProgressConfig();
            }

            this.UpdateQuery(rowIndex);

            try
            {
                ((DataGridView)this.dataGridView1).CurrentCell = ((DataGridView)this.dataGridView1).Rows[rowIndex[0]].Cells[3];
            }
            catch
            {
            }
		}

        /// <summary>
        /// 抽出結果でデータテーブルを更新
        /// </summary>
        private void UpdateQuery(List<Int32> rowIndex)
        {
            // Each original row ends up in exactly one of the two copies: hits stay in hitTable
            // and the others in restTable.
            DataTable hitTable = dataGridView1.Table.Copy();
            DataTable restTable = dataGridView1.Table.Copy();

            // Rows are removed from the highest index down, so every row at or below the current
            // index keeps its position in both copies and keepTable.Rows[row] is still the
            // original row.
            for (int row = dataGridView1.Table.Rows.Count - 1; row >= 0; row--)
            {
                DataTable keepTable;

                if (rowIndex.Contains(row))
                {
                    restTable.Rows.RemoveAt(row);
                    keepTable = hitTable;
                }
                else
                {
                    hitTable.Rows.RemoveAt(row);
                    keepTable = restTable;
                }

                // 初回抽出時は行番号を振る
                if (!QueryExecute)
                {
                    // On the first extraction column 1 gets the row's 1-based original position as
                    // eight digits, for example index 11 giving "00000012". Later extractions keep
                    // these numbers because QueryExecute is then true.
                    var values = keepTable.Rows[row].ItemArray;
                    values[1] = String.Format("{0:D8}", row + 1);
                    keepTable.Rows[row].ItemArray = values;
                }
            }

            // The hits go to DBUpdate and the rest is kept in queryTempList; QueryExecute is set
            // last, after numbering has been done.
            this.DBUpdate(hitTable);
            queryTempList.Add(restTable);
            QueryExecute = true;
        }

		/// <summary>
		/// QueryExecute is set before QueryDBView so UpdateQuery does not renumber the rows.
		/// queryRowIndex must not be null, since QuerySetting calls Contains on it.
		/// </summary>
		public void DiffDataQuery(List<Int32> queryRowIndex, DataTable table)
		{
			QueryExecute = true;
			QuerySetting(queryRowIndex, table);
            QueryDBView(queryRowIndex);

			// 抽出後の設定
			if (queryRowIndex == null || queryRowIndex.Count == 0)
			{
				MessageBox.Show(
										"抽出に該当する項目がありませんでした。",
										EvvoDex.Template.Properties.Resources.Message_Warning,
										MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			this.SetDefaultClmAttrib();
		}

		/// <summary>
		/// 区切り行データテーブル削除
		/// </summary>
		/// <param name="queryRowIndex"></param>
		/// <param name="table"></param>
		/// <returns></returns>
		private DataTable QuerySetting(List<Int32> queryRowIndex, DataTable table)
		{
			// Removes, in place, every row whose index is not in queryRowIndex, going backwards so
			// the remaining indexes stay valid. Example: 5 rows with [1, 3] keep rows 1 and 3. The
			// same instance is returned.
			for (int i = table.Rows.Count - 1; i >= 0; i--)
			{
				if (!queryRowIndex.Contains(i))
				{
					table.Rows.RemoveAt(i);
				}
			}
			return table;
		}

		/// <summary>
		/// (データベース再鑑賞)
		/// </summary>
		/// <param name="dt"></param>
		private void QueryDBReading(DataTable dt)
		{
			if (dt == null)
			{
				return;
			}

            // 行ヘッダ委設定
            if (((DataGridView)this.dataGridView1).SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect)
            {
                ((DataGridView)this.dataGridView1).SelectionMode = DataGridViewSelectionMode.CellSelect;
            }


            // After binding, the grid's last row, the blank entry row, is made read-only.
            dataGridView1.Table = dt;
            dataGridView1.ResetDataTable();
            ((DataGridView)this.dataGridView1).Rows[((DataGridView)this.dataGridView1).Rows.Count - 1].ReadOnly = true;

        }

        /// <summary>
        /// チェックボックスタイトルユニーク化
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        private string DefaultHeader(string header)
        {
            // Cuts at the first colon and trims the result: "Name : 1" gives "Name", "A:B:C" gives
            // "A", and text without a colon is returned as it is.
            int lastIndex = header.IndexOf( ":" );
            if (lastIndex == -1)
            {
                return header;
            }

            string text = header.Remove( lastIndex ).Trim();

            return text;
        }

        /// <summary>
        /// Blockタグ埋め込み時
        /// ヘッダータイトルの調整
        /// </summary>
        /// <param name="dt"></param>
        internal void ColumnNameAdjust ( ref DataTable dt )
        {
            // Example: columns "Name:1" and "Name:2" become "Name" and "Name:2". A name without a
            // colon maps to itself and is left unchanged. Captions always go through
            // RejectColmunHeader.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                dt.Columns[i].Caption = PrintCommonMethod.RejectColmunHeader(dt.Columns[i].Caption);
                // DataTable column names must be unique, so a name whose cut-down text another
                // column already has is kept whole.
                if (!dt.Columns.Contains(DefaultHeader(dt.Columns[i].ColumnName)))
                    dt.Columns[i].ColumnName = DefaultHeader(dt.Columns[i].ColumnName);
            }
        }

		/// <summary>
		/// レコード数を取得する
		/// </summary>
		/// <returns></returns>
		private int GetColumnCount()
		{
			// Returns the grid's column count when queryRowIndex is null or empty; otherwise it
			// returns the number of hit rows, so three earlier hits give 3.
			if (queryRowIndex != null)
			{
				if (queryRowIndex.Count == 0)
				{
					return dataGridView1.Columns.Count;
				}
			}
			else
			{
				return dataGridView1.Columns.Count;
			}

			return queryRowIndex.Count;
		}

		/// <summary>
		/// 抽出行の表示有無
		/// </summary>
		/// <param name="queryList"></param>
		/// <param name="view"></param>
		private void SetQueryView(List<Int32> queryList, bool view)
		{
			// Shows rows whose index is in queryList and hides every other row; a null or empty
			// list changes nothing. For each row, the inner loop hides it at each non-matching
			// entry and shows it and stops at a match, so a listed row ends up visible.
			if (queryList == null || queryList.Count == 0)
			{
				return;
			}

				try
				{
					for (int i = 0; i < ((DataGridView)this.dataGridView1).Rows.Count; i++)
					{
						for (int j = 0; j < queryList.Count; j++)
						{
							if (i == queryList[j])
							{
								((DataGridView)this.dataGridView1).Rows[i].Visible = true;
								break;
							}
							else
							{
								((DataGridView)this.dataGridView1).Rows[i].Visible = false;
							}
						}
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(string.Format("Error!!! ", ex.Message));
				}
		}

		/// <summary>
		/// AND OR条件の表示切替
		/// </summary>
		/// <returns></returns>
		private string AndOrCheck()
		{
			// ConditionKind[0] is used when AND is checked and ConditionKind[1] otherwise, which
			// is the same mapping SetConditionkind uses.
			string str = string.Empty;

			if (andRadioButton.Checked)
			{
				str = QueryDefine.ConditionKind[0];
			}
			else
			{
				str = QueryDefine.ConditionKind[1];
			}

			return str;
		}

		/// <summary>
		///AND  OR条件の変更実行
		/// </summary>
		private void SetAndOr()
		{
			// Writes the same AND/OR text into column 1 of every condition row, so all rows share
			// one connective. Exceptions are logged, not rethrown.
			try
			{
				for (int i = 0; i < queryDataGridView.Rows.Count; i++)
				{
					queryDataGridView.Rows[i].Cells[1].Value = AndOrCheck();
				}
			}
			catch (ArgumentNullException ane)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", ane.Message);
			}
			catch (ArgumentOutOfRangeException aoe)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", aoe.Message);
			}
			catch (Exception ex)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetAndOr() Error {0}", ex.Message);
			}
		}
	}
}
