/*
 * Builds saved extraction queries from the query grid, and switches the main record grid between
 * filtered and full views by merging the rows held aside in queryTempList back into the grid
 * table. It also manages the print-flag column 0 and the copies column 2, checks authority ID
 * values for duplicates, and refreshes the grid from the print settings. The grid is replaced
 * through DBUpdate, which swaps in a cloned FrameTable. Handlers return early while eventStop is
 * set, and DetachEvent and AttachEvent act as a counted pair, so programmatic edits do not
 * re-enter the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Remoting;
using EvvoDex.Core.Common;
using EvvoDex.Core.Data;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Library.Controls;
using EvvoDex.Library.Database;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using EvvoDex.Template.Common;
using EvvoDex.Template.Printing;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Template.Authority;
using EvvoDex.Template.Tools;
using EvvoDex.Core.Parts.CFTBarcode;

namespace EvvoDex.Template.Database
{
	public partial class ImageFrameWindow : Form
	{
		/// <summary>
		/// クエリの登録
		/// </summary>
		/// <param name="add"></param>
		/// <param name="queryCheck"></param>
		/// <returns></returns>
		private Query RegistQuery(ref bool add, bool queryCheck)
		{
			// SetAndOr runs before anything else, so the stored query sees the current and/or
			// state.
			SetAndOr();
			Query query = null;

			// PrintInfo.QueryCol.IsExistQuery() 引数１　Query：クエリ  単語　あ or い のようなもののヒットを調べて
			// ヒット成功なら、クエリ　の条件を　引数２　名前　値　が保存されているクエリ名と違っていたらまた戻り値を変える
			if ( queryCheck && saveQueryCheckBox.Checked && PrintInfo.QueryCol.IsExistQuery( queryNameComboBox.Text ) == QueryDefine.QueryCollectionError.Exist)
			{
				// Only when queryCheck is set, the save box is ticked and the name already exists:
				// OK reuses the stored query object and sets add to false, and Cancel returns null
				// so the caller saves nothing.
				if ( MessageBox.Show( "既に同じ抽出条件名が登録されています。上書き保存しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question ) == DialogResult.OK )
				{
					// 引数の名前を持つクエリを取得      見つからなかったらnull
					query = PrintInfo.QueryCol.GetQuery( queryNameComboBox.Text );
					add = false;
				} else {
					return null;
				}
			}
			// 上のクエリがnullだったらあたらしく作る
			if ( query == null )
			{
				query = new Query();
			}
			// クエリに入力フォームからのパラメータを入れる
			query.Name = queryNameComboBox.Text;
			// The condition list is always rebuilt from the grid, so an overwritten query loses
			// conditions that are no longer on screen.
			List<QueryCondition> condition = new List<QueryCondition>();
			try
			{
				// Columns are read by position: 0 is the target columns, 1 the kind, 2 the
				// condition, 3 the word and 4 the case sensitivity.
				for ( int i = 0; i < queryDataGridView.Rows.Count ;i++)
				{
					QueryCondition queryCond = new QueryCondition();
					// A row with an empty condition cell is skipped, so blank grid rows add
					// nothing.
					if ( queryDataGridView.Rows[i].Cells[ 2 ].Value != null )
					{
						// GetConditionIndex() 一致する引数（ T  ）の、引数（ T.条件名 ）の値が引数３と同じかを探して、その位置を返す
						// *T = QueryCondの項目名
						queryCond.ConditionIndex = PrintInfo.QueryCol.GetConditionIndex( QueryDefine.QueryData.Condition, queryDataGridView.Rows[ i ].Cells[ 2 ].Value );
						queryCond.ConditionKindIndex = PrintInfo.QueryCol.GetConditionIndex( QueryDefine.QueryData.Kind, queryDataGridView.Rows[ i ].Cells[ 1 ].Value );
						queryCond.TargetColumns = queryDataGridView.Rows[ i ].Cells[ 0 ].Value.ToString();
						// *Wordの項目名の値を取得
						queryCond.Word = queryDataGridView.Rows[ i ].Cells[ 3 ].Value.ToString();
						if ( queryDataGridView.Rows[ i ].Cells[ 4 ].Value != null)
						{
							queryCond.CaseSensitivity = queryDataGridView.Rows[ i ].Cells[ 4 ].Value.ToString();
						}
						condition.Add( queryCond );
					}
				}
			} catch (Exception ex) {
				// If a row throws, for example on a null cell 0 or 3, the loop stops. The
				// conditions gathered up to that row are still stored below.
				CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm RegistQuery() Error {0}", new string[] { ex.Message });
            }
			query.Condition = condition;
			return query;
		}

        /// <summary>
        /// データ更新ボタンの動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ReloadDB_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // DuringAllTableView stays true for the whole reload and is cleared in finally,
                // along with the cursor and the in-progress state, even when a step throws.
                DuringAllTableView = true;
                this.InProgress(); // 処理中

                this.AllTableView();

                this.bc.Invoke(null, null);

                // The undo/redo history is reset after the table is replaced, so no undo can step
                // back into the filtered view.
                dataGridView1.ResetUndoRedoPg();
                this.bf(this, EventArgs.Empty);
                dataGridView1.DataIsModified = true;
            }
            finally
            {
                Cursor.Current = current;
                EndInProgress();
                DuringAllTableView = false;
            }
        }

		/// <summary>
		/// 印刷部数リセット、クエリ実行解除してテーブル表示
		/// </summary>
		internal void AllTableView()
        {

            // With no rows held aside there is nothing to merge, and the print settings below are
            // left untouched.
            if (queryTempList == null || queryTempList.Count == 0)
            {
                return;
            }

            // Passing false empties queryTempList, because those rows are now back in mainTable.
            DataTable mainTable = this.MargeQueryTable( false );

            // Every row loses its print flag (column 0) and its copies value (column 2), which
            // matches the reset of CopiesTemp and the record range below.
            for ( int i = 0; i < mainTable.Rows.Count; i++ )
            {
                mainTable.Rows[ i ][ 0 ] = false;
                mainTable.Rows[ i ][ 2 ] = string.Empty;
            }

			this.printInfo.CopiesTemp = new List<int>();
			this.printInfo.RecordRangeWord = string.Empty;
            this.printInfo.CopiesFromRecordNum = false;
            this.printInfo.RecordSelectCheckState = false;
            this.setCopiesCheckBox.Checked = false;

            DBUpdate( mainTable );
            QueryExecute = false;
        }

        internal DataTable MargeQueryTable(bool tempSave)
        {
            // Works on a copy, so the grid's table is not changed until the caller passes the
            // result to DBUpdate.
            DataTable mainTable = dataGridView1.Table.Copy();

            if (queryTempList != null)
            {
                for (int i = 0; i < queryTempList.Count; i++)
                {
                    mainTable.Merge(queryTempList[i]);
                }
            }
            // tempSave true keeps the held-aside rows, so a duplicate check can look at all
            // records while the filter stays in place.
            if ( !tempSave )
            {
                queryTempList.Clear();
            }

            // The result is sorted on the name of column 1, so the merged rows are put back in
            // order with the visible rows. For example, visible keys 2,5 and held keys 1,3 give
            // 1,2,3,5.
            System.Data.DataView view = new System.Data.DataView( mainTable );
            string str = mainTable.Columns[ 1 ].ColumnName;
            view.Sort = str;
            mainTable = view.ToTable();
            return mainTable;
        }

        /// <summary>
        /// Same merge as MargeQueryTable, but it neither clears queryTempList nor sorts.
        /// </summary>
        private DataTable MargePureTable()
        {
            DataTable mainTable = dataGridView1.Table.Copy();

            if (queryTempList != null )
            {
                for (int i = 0; i < queryTempList.Count; i++)
                {
                    mainTable.Merge(queryTempList[i]);
                }
            }
            return mainTable;
        }

		/// <summary>
		/// テンプレートのデータベースを更新する
		/// </summary>
		internal void DBUpdate(DataTable newTable)
		{
            try
            {
                // Events stay off while Table is replaced, so handlers do not run against a
                // half-built grid.
                DetachEvent();

                // The new table goes into a clone, and Table is assigned only once the clone
                // succeeds. If it fails, the error is shown and Table keeps its old value.
                FrameTable table = Table.Clone();
                table.DataTable = newTable;
                Table = table;

                be(null, null);

            }
            catch
            {
                FrameTable table = Table;
                MessageBox.Show( Template.Properties.Resources.Message_CloneError, Template.Properties.Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            finally
            {
                AttachEvent();
            }
        }

		/// <summary>
		/// 全テーブル表示にする
		/// </summary>
		/// <param name="returnTable"></param>
		private void ShowAllTable( bool returnTable )
		{
			if ( returnTable )
			{
				AllRowView( returnTable );
				QueryExecute = false;
            }
            // The last grid row is made editable again after a query view.
            dataGridView1.Rows[ dataGridView1.Rows.Count - 1 ].ReadOnly = false;
            if ( queryRowIndex != null )
            {
                queryRowIndex.Clear();
            }
        }

		/// <summary>
		/// データベースの項目名に属性情報を付け足した物を元に戻す
		/// </summary>
		private void ColumnsAdjust()
		{
			for (int i = 0; i < dataGridView1.Columns.Count; i++)
			{
				// Strips the attribute part from every header and writes it back through
				// SetColumnText.
				dataGridView1.SetColumnText( i, RejectColumnAfter( dataGridView1.Columns[ i ].HeaderText ) );
			}
		}

		/// <summary>
		/// 引数文字列の” : ”より前の文字列だけを返す。”：”を含まない場合はそのまま返す
		/// </summary>
		/// <param name="target">対象文字列</param>
		/// <returns></returns>
		private string RejectColumnAfter( string target )
		{
			// Uses the last colon and keeps the text before the character that precedes it. For
			// example, "Name : text" has the colon at 5, Substring(0,4) gives "Name", and Trim
			// leaves "Name".
			int index = target.LastIndexOf( ":" );
			if ( index == -1 )
			{
				return target;
			}
			string rep = target.Substring( 0, index - 1 );
			return rep.Trim();
		}

		/// <summary>
		/// 選択されている行を返す。行が未選択の場合はnullを返す
		/// </summary>
		/// <param name="index">行インデックス</param>
		/// <returns></returns>
		private DataGridViewRow GetSelectedRow( ref int index )
		{
			// Only the first selected row counts. index is written before the lookup, so callers
			// see it even when the row cannot be fetched.
			DataGridViewSelectedRowCollection dataGridSelectRowList = queryDataGridView.SelectedRows;
			if ( dataGridSelectRowList.Count <= 0 )
			{
				return null;
			}

			index = dataGridSelectRowList[ 0 ].Index;
			DataGridViewRow row = null;
			try
			{
				row = queryDataGridView.Rows[ index ];
            }
            catch (ArgumentOutOfRangeException ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm GetSelectedRow() Row[index] Get Error {0}", new string[] { ex.Message });

            }
            catch (Exception ex) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataQueryForm GetSelectedRow() Row[index] Get Error {0}", new string[] { ex.Message });
            }
			return row;
		}

		/// <summary>
		/// クエリの削除ボタンクリック時のエラーチェック
		/// </summary>
		/// <param name="index"></param>
		/// <param name="query"></param>
		/// <returns></returns>
		private bool QueryDeleteBeforeCheck( ref int index, ref Query query )
		{
			// All four checks must pass for the delete to go ahead. The query named in the combo
			// must exist and hold a condition at the selected row's index.
			if ( queryDataGridView.Rows.Count <= 0 )
			{
				return false;
			}
			DataGridViewRow row = GetSelectedRow( ref index );
			if ( row == null )
			{
				return false;
			}
			query = PrintInfo.QueryCol.GetQuery( queryNameComboBox.Text );
			if ( query == null )
			{
				return false;
			}
			if ( query.Condition.Count <= index )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// クエリ削除
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void queryDeleate_Click( object sender, EventArgs e )
		{
			int index = -1;
			Query query = null;

			bool noErr = QueryDeleteBeforeCheck( ref index, ref query );
			if ( !noErr )
			{
				// The check failed after a row was found but no stored query matched. In that case
				// only the grid row is removed, and an empty row is appended so the row count
				// stays the same.
				if (index > -1 && query == null) //SelectedItemsの数がRowsの数に達していない場合(1次元目がtrueの時に2次元目を消せもう一回消そうとすると落とせる)
				{
					queryDataGridView.Rows.RemoveAt( index );
					queryDataGridView.Rows.Add();
					currentSet();
				}
				return;
			}

			query.Condition.RemoveAt( index );
			// Removing the last condition deletes the whole query through ClearQuery. Otherwise
			// the change flag marks the query as edited.
			if ( query.Condition.Count == 0 )
			{
				ClearQuery();
			}
			else
			{
				this.SetChangeFlag = true;
			}

			QueryRefresh( queryNameComboBox.Text );

			// Fewer than five rows lets the user add rows again.
			if ( queryDataGridView.Rows.Count < 5 )
			{
				queryDataGridView.AllowUserToAddRows = true;
			}
		}

		/// <summary>
		/// クエリを全て削除する（クエリ名以外をクリア）
		/// </summary>
		private void ClearQuery()
		{
			// Removes the query from the collection and its name from the combo, then resets the
			// change flag.
			PrintInfo.QueryCol.DeleateQuery( queryNameComboBox.Text );
			queryNameComboBox.Items.Remove( queryNameComboBox.Text );
			this.SetChangeFlag = false;

            // When no names remain, the grid is reset to five blank rows and the name box is
            // emptied. Otherwise the first remaining query is selected.
            if (queryNameComboBox.Items.Count == 0)
            {
                queryDataGridView.Rows.Clear();

                for (int i = 0; i < 5; i++)
                {
                    queryDataGridView.Rows.Add();
                    currentSet();
                }
                queryNameComboBox.Items.Clear();
                queryNameComboBox.Text = string.Empty;
                this.SetChangeFlag = false;
            }
            else
            {
                queryNameComboBox.SelectedIndex = 0;
            }
            queryNameComboBox.Refresh();
		}

		/// <summary>
		/// UIの調整
		/// </summary>
		private void UIAdjust()
		{
			// The copies menu entries follow the checkbox: its check state and the visibility of
			// the set, clear and total-setting items.
			if ( setCopiesCheckBox.Checked )
			{
				setCopiesToolStripMenuItem.CheckState = CheckState.Checked;
				setCopiesNumToolStripMenuItem.Visible = true;
                clearCopiesToolStripMenuItem.Visible = true;
			}
			else
			{
				setCopiesToolStripMenuItem.CheckState = CheckState.Unchecked;
				setCopiesNumToolStripMenuItem.Visible = false;
                clearCopiesToolStripMenuItem.Visible = false;
			}

            copyTotalSettingMenuItem.Visible = setCopiesCheckBox.Checked;
        }

        private void setCopiesCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			// When copies mode is turned off while the current cell is in the copies column 2, the
			// focus moves to column 3 of the same row and is deselected.
			if ( !setCopiesCheckBox.Checked )
			{
				if ( dataGridView1.CurrentCell != null )
				{
					if ( dataGridView1.CurrentCell.ColumnIndex == 2 )
					{
						dataGridView1.CurrentCell = dataGridView1.Rows[ dataGridView1.CurrentCell.RowIndex ].Cells[ 3 ];
						dataGridView1.CurrentCell.Selected = false;
					}
				}
			}
			// The checkbox state is stored in the print settings before the menus are adjusted.
			this.PrintInfo.CopiesFromRecordNum = setCopiesCheckBox.Checked;

			this.UIAdjust();
		}

		/// <summary>
		/// 権利管理対象項目へのセルの入力制限
		/// </summary>
		/// <returns></returns>
		private bool AuthorityIdDuplicateCheck(int row, int col)
		{
			// Only edits in the column that AManage reports as the ID column are checked. Every
			// other column passes.
			if ( AManage.GetIDColmnIndex() == col ) // 対象項目
			{
				DBOperation dbo = new DBOperation();
				bool isDuplicateComp = false;
				// While a query is running, the pending edit is committed unless the row is the
				// last one. The check then runs on the merged table, so hidden records count as
				// duplicates too.
				if (QueryExecute)
				{
					if (row != dataGridView1.RowCount - 1)
					{
						this.dataGridView1.EndEdit();
					}

					isDuplicateComp = dbo.IsValueDuplicateCheck( MargeQueryTable( true ), col );
				} else  {
					isDuplicateComp = dbo.IsValueDuplicateCheck( dataGridView1.Table, col );
				}
				// A false result from the check means a duplicate. The cell is emptied with events
				// off, so the clearing does not trigger validation again.
				if (!isDuplicateComp) // 重複していた場合
				{
					try
					{
						DetachEvent();
						try
						{
							dataGridView1.Rows[ row ].Cells[ col ].Value = string.Empty;

						} catch
						{
						}
					}

					catch
					{
					}
					finally
					{
						AttachEvent();
					}
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 対象項目が要注意
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		private bool AuthorityIdDuplicateCheckData(int row, int col, string data)
		{
			// Same check as AuthorityIdDuplicateCheck, but it tests the given value and passes the
			// row's column 1 value to the check.
			if (AManage.GetIDColmnIndex() == col)
			{
				DBOperation dbo = new DBOperation();
				bool isDuplicateComp = false;
				if (QueryExecute)
				{
					if (row != dataGridView1.RowCount - 1)
					{
						this.dataGridView1.EndEdit();
					}
					isDuplicateComp = dbo.IsValueDuplicateCheckData( MargeQueryTable( true ), col, data, dataGridView1.Table.Rows[ row ].ItemArray[ 1 ].ToString() );
				} else if (dataGridView1.Table.Rows.Count > row) {
					isDuplicateComp = dbo.IsValueDuplicateCheckData( dataGridView1.Table, col, data, dataGridView1.Table.Rows[ row ].ItemArray[ 1 ].ToString() );
				} else {
					isDuplicateComp = true;
				}

				if (!isDuplicateComp)
				{
					try
					{
						DetachEvent();
						try
						{
							dataGridView1.Rows[ row ].Cells[ col ].Value = string.Empty;
							dataGridView1.Table.Rows[ row ].ItemArray[ col ] = string.Empty;

						} catch
						{
						}
					}

					catch
					{
					}
					finally
					{
						AttachEvent();
					}
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 重複チェック全項目に
		/// </summary>
		/// <param name="AM"></param>
		/// <returns></returns>
		public bool ALLAuthorityIDDupCheck(AuthorityManagement AM)
		{
			bool retComp = false;

			// Checks the whole visible table once for the ID column that AM reports.
			int col = AM.GetIDColmnIndex();
			DBOperation dbo = new DBOperation();
			retComp = dbo.IsValueDuplicateCheck( dataGridView1.Table, col );
			return retComp;
		}

		/// <summary>
		/// 編集完了されたセルの入力された印刷数をもう一度チェックする行列インデックスを取得
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataGridView1_RowValidating( object sender, DataGridViewCellCancelEventArgs e )
		{
			// Runs only for real cells and only when events are not suspended.
			if ( eventStop )
			{
				return;
			}
			if (e.RowIndex < 0 || e.ColumnIndex < 0) {
				return;
			}

			// The duplicate check runs only when AManage exists, management mode is on and
			// authority management is enabled.
			if ( AManage != null )
			{
				if ( AManage.ManagementMode == true )
				{
					if ( AManage.IsAuthorityManagement == true )
					{
						this.dataGridView1.Rows[ e.RowIndex ].ErrorText = "";

						bool b = AuthorityIdDuplicateCheck( e.RowIndex, e.ColumnIndex );

						if ( b == false )
						{
							// detachEditEnd is raised while the warning shows and the callback
							// runs, and it is lowered again afterwards.
							this.detachEditEnd = true;

							MessageBox.Show( "IDに設定されている項目データに重複があります。該当データをクリアします。", Template.Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning );

							try
							{
								DetachEvent();

								try
								{
									bf?.Invoke( null, null );
								}
								catch
								{
								}
							}
							finally
							{
								AttachEvent();
							}
							this.detachEditEnd = false;
						}
					}
				}
			}

			// The copies cell must parse as an unsigned integer. Text such as "abc" or "-1"
			// throws, and the catch clears the value and unticks the row's print flag.
			if (e.ColumnIndex == 2) //checkボックスではなくセルのイベント
			{
				try
				{
					if ( dataGridView1.Rows[ e.RowIndex ].Cells[ e.ColumnIndex ].Value != null && e.RowIndex > -1 )
					{
						if ( dataGridView1.Rows[ e.RowIndex ].Cells[ e.ColumnIndex ].Value.ToString() != string.Empty )
						{
							uint cnt = uint.Parse( dataGridView1.Rows[ e.RowIndex ].Cells[ e.ColumnIndex ].Value.ToString() );
						}
					}
				} catch {
					if ( e.RowIndex > -1 )
					{
						dataGridView1.Rows[ e.RowIndex ].Cells[ e.ColumnIndex ].Value = string.Empty;       // フレームで代用　参照
						dataGridView1.Rows[ e.RowIndex ].Cells[0].Value = false;                                  // フレームで代用　参照
					}
				}


				if ( e.ColumnIndex == 0 && e.RowIndex > -1 && e.ColumnIndex > -1)
				{
					if ( dataGridView1.Rows[ e.RowIndex ].Cells[ 0 ].Value != null )
					{
						if ( dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString().ToUpper() == "TRUE" )   // フレームで代用
						{
							if ( e.RowIndex == this.dataGridView1.Rows.Count - 1 )
							{
								if ( QueryExecute == false )
								{
									dataGridView1.Rows[ e.RowIndex ].Cells[ 0 ].Value = false;     // フレームで代用
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 編集後のセルの結果で処理実行
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataGridView1_CellValueChanged( object sender, DataGridViewCellEventArgs e )
		{
			if ( eventStop )
			{
				return;
			}
			if (e.RowIndex < 0 || e.ColumnIndex < 0) {
				return;
			}

			// GridCurrentIndex is updated for every row except the last one.
			if (e.RowIndex <= dataGridView1.Rows.Count - 2 && e.RowIndex >= 0)
			{
				TManager.GridCurrentIndex = e.RowIndex;
			}
			// A valid copies value above 9999 is capped. For example, "12000" becomes "9999". Any
			// non-empty valid value ticks the row's print flag and turns copies mode on, which
			// runs setCopiesCheckBox_CheckedChanged. Parse errors are ignored here, because
			// RowValidating clears them.
			if( e.ColumnIndex == 2) //checkボックスではなくセルのイベント
			{
				try {
					if ( dataGridView1.Rows[ e.RowIndex ].Cells[ 2 ].Value != null && e.RowIndex > -1 )
					{
						if ( dataGridView1.Rows[ e.RowIndex ].Cells[ 2 ].Value.ToString() != string.Empty )
						{
							uint cnt = uint.Parse( dataGridView1.Rows[ e.RowIndex ].Cells[ 2 ].Value.ToString() );
							if ( cnt > 9999 )
							{
								cnt = 9999;
								dataGridView1.Rows[ e.RowIndex ].Cells[2].Value = "9999";
							}
							dataGridView1.Rows[ e.RowIndex ].Cells[ 0 ].Value = true;
							setCopiesCheckBox.Checked = true;
						}
					}
				} catch
				{
				}
			}

			try
			{
				// EndEdit commits the change with events off, so the commit does not re-enter this
				// handler.
				DetachEvent();
				dataGridView1.EndEdit();
			} catch
			{

			} finally
			{
				AttachEvent();
			}
			// The current grid table is published to AppShareCommand before the callback runs.
			Template.Common.AppShareCommand.dbTable = dataGridView1.Table;
			if (bf != null)
			{
				bf.Invoke(null, null);
			}
		}

		/// <summary>
		/// 印刷部数を一括設定するメニューがクリックされた
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void setCopiesNumToolStripMenuItem_Click( object sender, EventArgs e )
		{
			int row = -1;
			int column = -1;
			try
			{
				this.menuActive = true;

				GetCurrent( ref row, ref column );

				// When no query is running, the last row is the new-entry row. For example, with
				// Count 5 and row 4, no query gives 5 > 5, which is false and shows the warning,
				// while a running query gives 5 > 4 and goes ahead.
				if ( dataGridView1.Rows.Count > row + ( queryExecute ? 0 : 1 ) )
				{
					SetCopiesNum();
				} else
				{
					MessageBox.Show( "印刷部数を設定する行が不正です。選択している行を変更してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
			}
			finally
			{
				this.menuActive = false;
			}
		}



		/// <summary>
		/// 選択された行全てに印刷セット数を設定する
		/// </summary>
		private void SetCopiesNum()
		{
			// Only OK applies the value chosen in the dialog, and it goes to every selected row.
			RecCopiesTotalSettingForm dlg = new RecCopiesTotalSettingForm();
			DialogResult drt = dlg.ShowDialog();
			if ( drt == DialogResult.OK )
			{
                SetRowCopies(dlg.SelectedIndex, false, dataGridView1.SelectedRows);
			}

		}

		/// <summary>
		/// 印刷部数を設定する
		/// </summary>
		/// <param name="copies">設定する印刷部数</param>
		/// <param name="setNotInputOnly">false :選択行を全て編集されたデータに差し替え, true : 選択行の中で印刷部数セルが空であるものを編集されたデータで満たす </param>
		private void SetRowCopies( int copies, bool setNotInputOnly, DataGridViewSelectedRowCollection collection )
		{
			try
			{
				for ( int i = 0; i < collection.Count; i++ )
				{
                    // The last row is skipped unless a query is running.
                    if ( collection[ i ].Index != dataGridView1.Rows.Count - 1 || QueryExecute )
					{
						int iRow = collection[ i ].Index;
                        DataTable dt = dataGridView1.Table;
                        // When setNotInputOnly is true, only rows whose table copies value is null
                        // or empty are filled. The grid row index is used as the table row index.
                        if ( !setNotInputOnly ||  dt.Rows[iRow].ItemArray[2] == null || dt.Rows[iRow].ItemArray[2].ToString() == string.Empty )
						{
							dataGridView1.Rows[ collection[ i ].Index ].Cells[ 2 ].Value = copies.ToString();

						}
					}
				}

				// The current cell moves to the copies column, and the rows selected before are
				// selected again.
				dataGridView1.CurrentCell = dataGridView1.Rows[ dataGridView1.CurrentCell.RowIndex ].Cells[ 2 ];

				SelectRows( collection, true );
			} catch ( Exception ex )
			{
				CreateDebug.WriteLine( TraceLevel.Error, "DbSelectForm::SetRowCopies() : catch Exception : \"{0}\"", new string[] { ex.Message } );
			}
		}

		/// <summary>
		/// 印刷部数設定メニューがクリックされた
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void setCopiesToolStripMenuItem_Click( object sender, EventArgs e )
		{
			setCopiesCheckBox.Checked = !setCopiesCheckBox.Checked;
		}

		/// <summary>
		/// DataGridの全データを含むDataTableを参照して更新
		/// </summary>
		/// <param name="orgDt"></param>
		internal void DBReflesh( DataTable orgDt )
		{
			// The same DataTable is assigned to both the grid and Table before the grid rebuilds
			// from it.
			this.GridView.Table = orgDt;
            this.Table.DataTable = orgDt;
			this.GridView.ResetDataTable();
		}

		/// <summary>
		/// LITE実行時にgridviewを表示するために
		/// </summary>
		internal void LITEWrapperRefresh()
		{
		}

		/// <summary>
		/// 編集フラグを左リセット
		/// </summary>
		internal void LITEWrapperResetUndoRedoPg()
		{
		}

        /// <summary>
		/// Formの更新で印刷設定情報のみをマージしてデータの値を更新しないバージョン
		/// テンプレート、クエリ、マージする項目
		/// </summary>
		internal void MargePrintFromDB()
		{
			this.SetCopiestemp();
		}

        /// <summary>
		/// 印刷設定パレット専用の印刷設定のリフレッシュ　参照とクエリのコンボ　選択ボックス
		/// </summary>
		internal void MyRefresh()
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Order matters: the copies and flags are rebuilt first, then the query list, then
                // the selected query.
                this.RefreshDBInfo();
                this.RefreshQueryCombo();

				this.QueryRefresh( this.printInfo.QueryCol.SelectQueryName );

				this.dataGridView1.ClearSelection();


				// The current cell goes back to AppShareCommand.realIndex, on column 0 or column 3
				// depending on ReferenceDBSetting.
				if ( dataGridView1.CurrentCell != null && dataGridView1.CurrentCell.RowIndex != Template.Common.AppShareCommand.realIndex )
				{
					if (UserSettings.Current.ReferenceDBSetting)
					{
						dataGridView1.CurrentCell = dataGridView1.Rows[Template.Common.AppShareCommand.realIndex].Cells[0];
					}
					else
					{
						dataGridView1.CurrentCell = dataGridView1.Rows[Template.Common.AppShareCommand.realIndex].Cells[3];
					}
				}
			}
            finally
            {
                Cursor.Current = current;
            }
        }

		/// <summary>
		/// 参照DBの情報をリフレッシュ
		/// </summary>
		private void RefreshDBInfo()
		{
			// The pending edit is committed before copying, so it is part of the rebuilt table.
			this.dataGridView1.EndEdit();

			DataTable dt = dataGridView1.Table.Copy();
			List<int> list = new List<int>();
			
			// The record range text becomes a list of row indexes, and those rows get their print
			// flag ticked.
			PrintCommonMethod.SentenceToIndexList( PrintInfo.RecordRangeWord, list );

			this.setCopiesCheckBox.Checked = PrintInfo.CopiesFromRecordNum;


            int i;
            for (i = 0; i < dt.Rows.Count; i++)
			{
                try
                {
                    // A copies value of 0, or a row past the end of CopiesTemp, becomes an empty
                    // cell. For example, CopiesTemp {2,0} on three rows gives "2", "", "".
                    if (i < printInfo.CopiesTemp.Count)
                    {
                        if (PrintInfo.CopiesTemp[i] != 0)
                        {
                            SetData(dt, 2, i, PrintInfo.CopiesTemp[i].ToString());
                        }
                        else
                        {
                            SetData(dt, 2, i, string.Empty);
                        }
                    }
                    else
                    {
                        SetData(dt, 2, i, string.Empty);
                    }

                    if (list.Contains(i))
                    {
                        if (i > dt.Rows.Count - 1)
                        {
                            continue;
                        }

                        SetData(dt, 0, i, true);
                    }
                    else
                    {
                        if (i > dt.Rows.Count - 1)
                        {
                            continue;
                        }

                        SetData(dt, 0, i, false);
                    }
                }
                catch (Exception ex)
				{
					// On any error the method returns before DBUpdate, so the grid keeps its old
					// data.
					Console.WriteLine( string.Format( "ImageFrameWindow::RefreshDBInfo() : catch Exception {0}", ex.Message ) );
					return;
				}
			}

            // realIndex is saved and restored around DBUpdate, so replacing the table does not
            // lose the current record position.
            int old = AppShareCommand.realIndex;
			DBUpdate( dt );
            AppShareCommand.realIndex = old;
		}

		/// <summary>
		/// 参照DBのデータの加工
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="col"></param>
		/// <param name="row"></param>
		/// <param name="data"></param>
		private static void SetData( DataTable dt, int col, int row, object data )
		{
			// ItemArray returns a copy, so the whole array is read, changed and assigned back to
			// update the row.
			object[] val = dt.Rows[ row ].ItemArray;
			val[ col ] = data;
			dt.Rows[ row ].ItemArray = val;
		}

		/// <summary>
		/// イベントの開始
		/// </summary>
		internal void AttachEvent()
		{
			// Each AttachEvent undoes one DetachEvent. Events resume only when the count reaches
			// zero, and the count never goes below zero.
			this.detachCount--;
			if ( detachCount < 1 ) 
			{
				this.detachCount = 0;
				this.eventStop = false;
			}
		}

		/// <summary>
		/// イベントの停止
		/// </summary>
		internal void DetachEvent()
		{
			this.eventStop = true;
			this.detachCount++;
		}

		/// <summary>
		/// DB項目が消された場合にクエリ欄で項目指定しているものも不整合なので、メッセージを出す
		/// </summary>
		private void QueryColumnDelMsg()
		{
			// Shows the warning once and then resets the flag.
			if ( queryColumnDelete )
			{
				string msg = string.Format( "抽出条件に登録されている項目名に存在しないものがあります。\r\n再設定をしてください。");
				MessageBox.Show( msg, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				queryColumnDelete = false;
			}
		}

		/// <summary>
		/// Altキー押下検知
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataGridView1_KeyUp( object sender, KeyEventArgs e )
		{
			// XOR with KeyCode leaves only the modifier bits. For example, Alt+A gives Alt, which
			// sets the flag, while Shift+Alt+A gives Shift|Alt, which clears it.
			if ( (e.KeyData ^ e.KeyCode) == Keys.Alt)
			{
				altKeyDown = true;
			}
			else
			{
				altKeyDown = false;
			}
		}

		/// <summary>
		/// クエリ結果にかかわらず0を印刷回数に入れて入れ物を作る（DBに保存しないときに都合がいい）
		/// </summary>
		/// <returns></returns>
		internal List<int> GetAllCopies()
		{
			List<int> list = new List<int>();
			// Adds one zero per grid row except the last. For example, 4 grid rows give three
			// zeros.
			for ( int i = 0; i < dataGridView1.Rows.Count - 1; i++ )
			{
				list.Add( 0 );
			}
			return list;
		}

		/// <summary>
		/// DBからインポートするダイアログ
		/// </summary>
		private void ImportProgressView()
		{
			ImportProgressConfig config = new ImportProgressConfig();
			ProgressDialog progress = new ProgressDialog( config );
			progress.ShowDialog();
		}

		/// <summary>
		/// 選択してある行全ての印刷チェックボックスを設定する
		/// </summary>
		/// <param name="state"></param>
		/// <returns></returns>
		private DataGridViewSelectedRowCollection SelectedRowCheck(bool state)
		{
			DataGridViewSelectedRowCollection collection = dataGridView1.SelectedRows;
			try
			{
				for ( int i = 0; i < collection.Count; i++ )
				{
					// Sets the print flag of each selected row. Errors are swallowed, and the
					// collection is returned either way.
					dataGridView1.Rows[ collection[ i ].Index ].Cells[ 0 ].Value = state;              // フレームのデリゲートで代用
				}
				// The current cell moves to column 2, and the rows selected before are selected
				// again.
				dataGridView1.CurrentCell = dataGridView1.Rows[ dataGridView1.CurrentCell.RowIndex ].Cells[ 2 ];
				SelectRows( collection, true );
			} catch
			{
			}
			return collection;
		}

		/// <summary>
		/// 選択されている行の印刷数を削除
		/// </summary>
		private void ClearCopies()
		{
			try
			{
				DataGridViewSelectedRowCollection collection = dataGridView1.SelectedRows;
				for ( int i = 0; i < collection.Count; i++ )
				{
					// Emptying the copies cell goes through the grid's normal value-changed path.
					dataGridView1.Rows[ collection[ i ].Index ].Cells[ 2 ].Value = null;              // フレームのデリゲートで代用
				}
			} catch
			{
			}
		}

		/// <summary>
		/// コンテキストメニューの項目を出力印刷対象にするがクリックされた
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkOnMenuItem_Click( object sender, EventArgs e )
		{
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Events stay off for the whole menu action and are restored in finally, together
				// with the cursor.
				this.DetachEvent();
				this.menuActive = true;

				DataGridViewSelectedRowCollection collection = SelectedRowCheck( true );

				if (setCopiesCheckBox.Checked)
				{
					// In copies mode, the dialog opens only when SelectedRowsCopiesCheck returns
					// false. Its value then fills only the selected rows with empty copies cells.
					if (!SelectedRowsCopiesCheck(collection))
					{
						RecCopiesTotalSettingForm dlg = new RecCopiesTotalSettingForm();
						DialogResult drt = dlg.ShowDialog();
						if (drt == DialogResult.OK)
						{
                            SetRowCopies( dlg.SelectedIndex, true, collection );
						}
					}
				}
			}
			finally
			{
				this.AttachEvent();
				this.menuActive = false;
				Cursor.Current = current;
			}
		}

		/// <summary>
		/// 行選択状態と選択状態の変更
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="select"></param>
		private void SelectRows( DataGridViewSelectedRowCollection collection, bool select )
		{
			for ( int i = 0; i < collection.Count; i++ )
			{
				// Sets the same selected state on every row in the collection.
				dataGridView1.Rows[ collection[ i ].Index ].Selected = select; // 前の状態に戻すためにそのままselect
			}
		}

		/// <summary>
		/// コンテキストメニューの項目を出力印刷対象にしないがクリックされた
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkOffMenuItem_Click( object sender, EventArgs e )
		{
			try
			{
				this.menuActive = true;

				SelectedRowCheck( false );
			}
			finally
			{
				this.menuActive = false;
			}
		}

		/// <summary>
		/// コンテキストメニューの一括設定機能項目がクリックされた
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void copyTotalSettingMenuItem_Click( object sender, EventArgs e )
		{
			try
			{
				this.menuActive = true;

				SetCopiesNum();
			}
			finally
			{
				this.menuActive = false;
			}
		}

		/// <summary>
		/// 印刷部数のクリア
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void clearCopiesToolStripMenuItem_Click( object sender, EventArgs e )
		{
			try
			{
				this.menuActive = true;

				ClearCopies();
			}
			finally
			{
				this.menuActive = false;
			}
		}

        /// <summary>
        /// コンテキストメニューの印刷フラグをおろす項目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void checkOffMenuItem_DropDownOpening( object sender, EventArgs e )
		{
			// The context menu is disabled when no rows are selected.
			if ( dataGridView1.SelectedRows.Count == 0 )
			{
				contextMenuStrip.Enabled = false;
				return;
			}
			contextMenuStrip.Enabled = true;
		}

        /// <summary>
        /// コンテキストメニューが開かれた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void contextMenuStrip_Opening( object sender, System.ComponentModel.CancelEventArgs e )
		{
			this.contextOpen = true;
			if ( dataGridView1.SelectedRows.Count == 0 )
			{
				contextMenuStrip.Enabled = false;
			} else
			{
				contextMenuStrip.Enabled = true;
			}

			// The total-setting and clear-copies items appear only in copies mode.
			this.copyTotalSettingMenuItem.Visible = setCopiesCheckBox.Checked;
			this.clearCopiesToolStripMenuItem.Visible = setCopiesCheckBox.Checked;
		}

		/// <summary>
		/// リストとクエリを更新
		/// </summary>
		internal void InfoRefrection()
		{
			this.RefreshQueryCombo();
		}

        /// <summary>
        /// 出力印刷対象のチェックを入れる
        /// </summary>
		public void SetPrintTargetAllCheck()
		{
			for ( int i = 0; i < dataGridView1.Rows.Count - 1 ; i++ )
			{
				dataGridView1.Rows[ i ].Cells[ 0 ].Value = true; //フレームで代用
			}
		}

		/// <summary>
		/// DataGridViewの印刷フラグを変更
		/// </summary>
		/// <param name="index"></param>
		/// <param name="check"></param>
		internal void PrintTargetCheck(List<int> index, bool check)
		{
			try
			{
                DetachEvent();
				// The last row is never changed. Listed rows get check, and every other row gets
				// the opposite.
				for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
				{
					if (index.Contains(i))
					{
						dataGridView1.Rows[i].Cells[0].Value = check; // フレームで代用
					}
					else
					{
						dataGridView1.Rows[i].Cells[0].Value = !check; // フレームで代用
					}
				}
			}
			catch
			{

			}
			finally
			{
                AttachEvent();

                // The callback runs after events are reattached, even if setting a flag threw.
                if (bf != null)
                {
                    bf.Invoke(null, EventArgs.Empty);
                }
            }
        }

		/// <summary>
		/// 編集があったのを元に戻す編集とgridviewはデータベースの更新をするだけなので、SCLに実行要求出る保存処理を行うって
		/// </summary>
		public void IsModifyCheck()
		{
			if (dataGridView1.IsModified)
			{
				bool namepalteIrosu = true;
                // namepalteIrosu stays true only when the grid has one row and no query is
                // running, or no rows while a query is running.
                if (dataGridView1.Rows.Count + (QueryExecute ? 1 : 0) > 1)
                {
                    namepalteIrosu = false;
                }

				bool mergeIrosu = true;
				// mergeIrosu turns false as soon as any header from column 3 on has a non-empty
				// part at position 1 of ColumnNameSeparator.
				for (int i = 3; i < dataGridView1.Columns.Count; i++)
				{
					string after = ColumnNameSeparator(dataGridView1.Columns[i].HeaderText, 1);
					if ( after != string.Empty)
					{
						mergeIrosu = false;
						break;
					}
				}
				// The modified flag is cleared only when both tests stay true.
				if ( mergeIrosu )
				{
					if ( namepalteIrosu )
					{
						dataGridView1.IsModified = false;
					}
				}
			}
		}

		/// <summary>
		/// 編集メニューが開かれた
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuEdit_DropDownOpened( object sender, EventArgs e )
		{
			EditMenueEableDisable();
		}

	}
}
