/*
 * Drives the right-click menus, mouse selection, menu visibility and column renaming of a form's
 * data grid, and also reads and writes login, representative and password columns and fills the
 * query condition grid. Context-menu items do no work of their own: they look up the matching Edit
 * or Import menu item and call PerformClick on it. CellMouseDown records the right-clicked cell in
 * rightSelectedRow, rightSelectedCell and rightClick, and frameContextMenuStrip_Closed reads them
 * back to restore that selection. Many paths treat the grid's last row as the empty new-entry row
 * unless QueryExecute is true. Headers have the form "prefix: name", and the first three columns
 * are handled as key columns apart from the rest. SetQueryColumns, QueryReflect and SetQuery share
 * the query grid, saveQueryCheckBox and queryNameComboBox.
 */
namespace EvvoDex.Template.Database {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Diagnostics;
    using System.Collections.Generic;
    using System.Data;
    using EvvoDex.Template.Printing;
	public partial class ImageFrameWindow : System.Windows.Forms.Form {

        // ContextMenuStripで選択された場合の処理、menuからクリックした情報を渡す
        private void frameContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // ContextMenuを選択した場合は、編集とインポートのメニューも有効にする为に
            // falseになってるのをtrueにする
            ToolStripMenuItem clickedMenu = e.ClickedItem as ToolStripMenuItem;
            // Runs before the forwarded click because PerformClick only raises Click on an item
            // that is enabled, so the target Edit item must already be in its proper state.
            EditMenueEableDisable();
            ToolStripMenuItem editBase = null;
            ToolStripMenuItem editSub = null;
            // Only items on frameContextMenuStrip are mapped. Any other sender, or an unmapped
            // item such as a submenu parent, leaves both targets null, and nothing is forwarded.
            if (sender == this.frameContextMenuStrip) {
                if (clickedMenu == this.menuFrameCut) {
                    editBase = this.menuEdit;
                    editSub = this.menuEditCut;
                } else if (clickedMenu == this.menuFrameCopy) {
                    editBase = this.menuEdit;
                    editSub = this.menuEditCopy;
                } else if (clickedMenu == this.menuFramePaste) {
                    editBase = this.menuEdit;
                    editSub = this.menuEditPaste;
                } else if (clickedMenu == this.menuFrameClear) {
                    editBase = this.menuEdit;
                    editSub = this.menuEditClear;
                } else if (clickedMenu == this.menuFrameDelete) {
                    editBase = this.menuEdit;
                    editSub = this.menuEditDelete;
                } else if (clickedMenu == this.menuFrameColumnSettings) {
                    editBase = this.menuEdit;
                    editSub = this.menuEditColumnSettings;
                }
            }
            // editBase and editSub are always set together, so this check only fails when no
            // mapping matched.
            if (editBase != null && editSub != null) {
                editSub.PerformClick();
            }
        }

        // 挿入をクリックした場合は、イベントがはってある「Keyが、どこかを判定する
        private void menuFrameInsert_Click(object sender, EventArgs e) {
            // Works like the edit routing above, but maps the three insert items (cell, row,
            // column) to the matching Import menu items.
            ToolStripMenuItem Main = null;
            ToolStripMenuItem Sub = null;

            // Called before PerformClick for the same reason as in the edit routing: a disabled
            // Import item would ignore the forwarded click.
            ImportMenuEableDisable();
            
            if (sender == this.menuFrameInsertCell) {
                Main = this.menuImport;
                Sub = this.menuImportCell;
            } else if (sender == this.menuFrameInsertRow) {
                Main = this.menuImport;
                Sub = this.menuImportRow;
            } else if (sender == this.menuFrameInsertColumn) {
                Main = this.menuImport;
                Sub = this.menuImportColumn;
            }
            if (Main != null && Sub != null) {
                Sub.PerformClick();
            }
        }

        /// <summary>
        /// Reads column colmunIndex of every DataTable row as a uint and caps each value at 9999.
        /// An empty cell, or a cell that fails to parse (text, a negative number, a decimal), adds
        /// 0 and sets result to true. result is only ever set to true here, so the caller has to
        /// start it at false. Example: "12", "", "abc", "20000" gives [12, 0, 0, 9999] and result
        /// true.
        /// </summary>
        internal List<uint> GetNumSheetList(int colmunIndex, ref bool result) {
            DataTable table = this.Table.DataTable;
            List<uint> numList = new List<uint>();
            // 一括のシート数、0以外が存在するかどうか
            bool zeroExist = false;
            // Rows are added in table order, so index i of the returned list belongs to row i of
            // the table.
            for (int i = 0; i < table.Rows.Count; i++) {
                // DBが数字が入っていない可能性がある、また入力文字が
                // 数字と判断できないのもあるので0にする
                try {
                    string value = table.Rows[i][colmunIndex].ToString();
                    if (value == string.Empty) {
                        value = "0";
                        result = true;
                    }
                    // uint.Parse throws on "-1" (overflow) and on "3.5" (format). The catch below
                    // turns both into 0.
                    uint temp = uint.Parse(value);
                    if (temp > 9999) {
                        temp = 9999;
                    }
                    numList.Add(temp);
                    // 0以外が含まれてるかどうかの判定
                    if (temp != 0) {
                        // Despite its name, zeroExist becomes true as soon as any non-zero value
                        // is seen.
                        zeroExist = true;
                    }
                } catch {
                    numList.Add(0);
                    result = true;
                }
            }
                // If there are no rows, or every value is 0, the method returns null instead of a
                // list, so callers must check for null.
                if (zeroExist == false) {
                numList = null;
            }
            return numList;
        }

        /// <summary>
		/// ユーザ環境にあわせてMenuを切り替える
		/// </summary>
		internal void SelectRefrectionDBType(bool dbType) {
            // In the LITE product the dbType argument is ignored. The file menu is hidden, undo
            // and redo follow ReferenceDBSetting, every other edit item and the import menu are
            // hidden, yet the grid is left editable.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE) {
                // バージョンがライトの場合は初期設定(データ編集画面には制限あり)
                this.menuFileNew.Visible = false;
                this.menuFileSave.Visible = false;
                this.menuFileOpen.Visible = false;
                this.menuEdit.Visible = UserSettings.Current.ReferenceDBSetting;
                this.menuEditUndo.Visible = UserSettings.Current.ReferenceDBSetting;
                this.menuEditRedo.Visible = UserSettings.Current.ReferenceDBSetting;
                this.menuEditCut.Visible = false;
                this.menuEditCopy.Visible = false;
                this.menuEditPaste.Visible = false;
                this.menuEditClear.Visible = false;
                this.menuEditDelete.Visible = false;
                this.menuEditColumnSettings.Visible = false;
                this.menuEditReplace.Visible = false;
                this.menuImport.Visible = false;
                this.toolStripSeparator1.Visible = false;
                this.toolStripSeparator4.Visible = false;
                this.toolStripSeparator5.Visible = false;
                this.toolStripSeparator6.Visible = false;
                this.dataGridView1.ReadOnly = false;
                this.Text = OUT_DB_TEXT;
			} else {
                // In other products dbType alone decides: true shows the file, edit and import
                // menus and makes the grid editable, false hides them and makes the grid
                // read-only.
                this.menuFileNew.Visible = dbType;
                this.menuFileSave.Visible = dbType;
                this.menuEdit.Visible = dbType;
                this.menuImport.Visible = dbType;
                this.toolStripSeparator1.Visible = dbType;
                this.dataGridView1.ReadOnly = !dbType;
                // Sets the same Open-menu texts as SetMenuText, but chooses them by dbType instead
                // of by ReferenceDBSetting.
                if (dbType == true) {
                    this.Text = INNNER_DB_TEXT;
                    this.menuFileOpen.Text = this.InnnerDBImportMenu;
                } else {
                    this.Text = OUT_DB_TEXT;
                    this.menuFileOpen.Text = this.OuterDBImportMenu;
                }
            }
		}

        // 右クリックの場合のcontextmenuを表示するかどうか
        public void ContextChange() {
            // The LITE product never gets a grid context menu. Otherwise the frame menu is
            // attached only while ReferenceDBSetting is on. CellMouseDown may swap it again on
            // each click.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE) {
                GridView.ContextMenuStrip = null;
            } else if (UserSettings.Current.ReferenceDBSetting) {
                GridView.ContextMenuStrip = this.frameContextMenuStrip;
            } else {
                GridView.ContextMenuStrip = null;
            }
        }

        /// <summary>
        ///  行数の取得   -1するのは未入力欄の１行をカウントしないように
        /// </summary>
        /// <returns>行数</returns>
        internal int GetRowCount() {
            // When no query has been run, the grid's last row is the empty new-entry row, so it is
            // not counted. Example: 5 data rows plus the new row make Rows.Count 6, and the method
            // returns 5.
            int count = 0;
            if (this.queryExecute) {
                count = this.dataGridView1.Rows.Count;
            } else {
                count = this.dataGridView1.Rows.Count - 1;
            }
            return count;
        }

        /// <summary>
        /// The order matters. The external-DB branch returns early, query mode then clears
        /// AllRowColumn, a right click picks the menu, the new-row check may remove that menu, and
        /// a click on column 0 finally switches the grid to full-row selection.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            // 外部DBの場合
            if (UserSettings.Current.ReferenceDBSetting == false) {                
                // With an external DB no context menu is shown. The clicked cell is still selected
                // so that keyboard and menu actions act on it.
                this.GridView.ContextMenuStrip = null;
                if ((e.ColumnIndex >= 0) && (e.RowIndex >= 0)) {
                    // A cell is added only when it is not already selected, so right-clicking
                    // inside an existing multi-cell selection keeps that selection and does not
                    // record the position.
                    if (this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected == false) {
                        this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                        this.dataGridView1.CurrentCell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        if (e.Button == MouseButtons.Right) {
                            this.rightSelectedRow = e.RowIndex;
                            this.rightSelectedCell = e.ColumnIndex;
                            this.rightClick = true;
                        }
                    }
                }
                return;
            }
            // After a query, clicking a cell, a column header, or anything with the left button
            // clears AllRowColumn.
            if (this.QueryExecute == true) {
                // 抽出後であればセル全選択を解除する。
                if (e.ColumnIndex != -1 && e.RowIndex > -1) {
                    this.AllRowColumn = false;
                } else if (e.ColumnIndex > -1 && e.RowIndex == -1) {
                    this.AllRowColumn = false;
                }
                if (e.Button == MouseButtons.Left) {
                    this.AllRowColumn = false;
                }
            }
            if (e.Button == MouseButtons.Right) {
                try {
                    // 未入力欄を選択した場合はcontextmenuを表示しない
                    if (e.RowIndex >= this.dataGridView1.RowCount - 1 && this.QueryExecute == false) {
                        this.QueryAllRowEditableSet(true);
                        return;
                    }
                    if ((e.ColumnIndex >= 0) && (e.RowIndex >= 0)) {
                        if (this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected == false) {
                            this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                            this.dataGridView1.CurrentCell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            this.rightSelectedRow = e.RowIndex;
                            this.rightSelectedCell = e.ColumnIndex;
                            this.rightClick = true;
                        }
                    }
                    // The first three columns and the row header use different menus: key columns
                    // 0 to 2 get contextMenuStrip, while the row header (-1) and data columns from
                    // 3 on get frameContextMenuStrip.
                    if (e.ColumnIndex >= 3 || e.ColumnIndex < 0) {                        
                        this.GridView.ContextMenuStrip = this.frameContextMenuStrip;
                    } else {
                        this.GridView.ContextMenuStrip = this.contextMenuStrip;
                    }
                }
                catch {
                }
            }

            // GetRowCount with Selected counts only rows that are selected as whole rows, such as
            // those chosen by clicking a row header or in full-row mode.
            int selectedRowCount = this.dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Selected);
            // 未入力欄を選択している場合はcontextmenuを表示しない
            if (selectedRowCount == 1 && this.dataGridView1.Rows.Count - 1 == this.dataGridView1.SelectedRows[0].Index) {
                if (this.QueryExecute == false) {
                    this.GridView.ContextMenuStrip = null;
                }
            }
            // The selection mode changes on every mouse-down: column 0 switches to full-row
            // selection and marks the clicked cell, and any other column goes back to cell
            // selection.
            if (e.ColumnIndex > -1 && e.RowIndex > -1) {
                if (e.ColumnIndex == 0) {
                    this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                } else {
                    this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                }
            }
        }
        /// <summary>
        /// limited=true removes the grid menu and disables cut, copy, paste, clear and delete.
        /// limited=false only enables those items again and leaves the menu alone.
        /// </summary>
        private void QueryAllRowEditableSet(bool limited) {
            if (limited) {
                this.GridView.ContextMenuStrip = null;
            }
            this.menuEditCut.Enabled = !limited;
            this.menuEditCopy.Enabled = !limited;
            this.menuEditPaste.Enabled = !limited;
            this.menuEditClear.Enabled = !limited;
            this.menuEditDelete.Enabled = !limited;
        }

        
        /// <summary>
        /// After the frame menu closes, the cell recorded on right-click is selected and made
        /// current again. This is skipped when that row is the new-entry row outside query mode.
        /// </summary>
        private void frameContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e) {
            if (rightSelectedRow >= dataGridView1.Rows.Count - 1 && this.QueryExecute == false) {
                return;
            }
                    if (rightClick) {
                        try {   
                            // MultiSelect is turned on here so that adding the recorded cell adds
                            // to the selection that is already there.
                            this.dataGridView1.MultiSelect = true;
                            this.dataGridView1.Rows[rightSelectedRow].Cells[rightSelectedCell].Selected = true;
                            this.dataGridView1.CurrentCell = this.dataGridView1.Rows[rightSelectedRow].Cells[rightSelectedCell];
                        } catch {
                            // Errors are written to the console only. This covers, for example,
                            // recorded indices that are out of range because the menu action
                            // removed rows or columns.
                            Console.WriteLine("frameContextMenuStrip_Closed Error cathced.");
                        }
                }
        }

        /// <summary>
        /// 参照項目を取得する。
        /// </summary>
        internal List<string> GetOneLineData() {
            // Collects the name of every column from index 3 on, after RejectColmunHeader, in
            // column order. Names that come out empty are skipped, so the list can be shorter than
            // the number of columns.
            List<string> contents = new List<string>();
            for (int i = 3; i < dataGridView1.ColumnCount; i++) {
                string columnName = PrintCommonMethod.RejectColmunHeader(dataGridView1.Columns[i].HeaderText);
                if (columnName != "") {
                    contents.Add(columnName);
                }
            }
            return contents;
        }

        //データベースが変更されたことを呼び出し側に知らせます。
		private void DBSelectChanged(object  sender, System.EventArgs e) {
			ax.Invoke(sender,e);
		}

        /// <summary>
        /// Column header double-click: the three key columns can never be renamed. For the others,
        /// menuActive stays true while the check and rename dialog run, and the finally block
        /// clears it even if they throw.
        /// </summary>
        public void dataGridView1_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            // 項目番号変更は不可
            if (e.ColumnIndex < 3) {
                MessageBox.Show("項目名の変更は出来ません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
				try {
					this.menuActive = true;
                // 代行者項目は変更できないようにしておく。
                bool result = this.CheckRepColumn(e.ColumnIndex);
                if (!result) {
                    ColumnNameChange(e.ColumnIndex);
                }
			}
			finally {
				this.menuActive = false;
			}

        }

        // 代行者項目を編集不可にしておく。
        private bool CheckRepColumn(int index) {
            // Only in management mode, a stripped header that equals either representative
            // resource name shows a warning and returns true, which blocks the rename.
            if (this.AManage != null && this.AManage.ManagementMode == true) {
                string columnName = PrintCommonMethod.RejectColmunHeader(dataGridView1.Columns[index].HeaderText);
                if (columnName == EvvoDex.Template.Properties.Resources.Representation1) {
                    MessageBox.Show("代行者項目の名前変更はできません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return true;
                } else if (columnName == EvvoDex.Template.Properties.Resources.Representation2) {
                    MessageBox.Show("代行者項目の名前変更はできません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Nothing happens while altKeyDown is set or when ReferenceDBSetting is off. The old name
        /// is read before the dialog opens so that the rename can be passed on to the authority
        /// manager and to saved query targets.
        /// </summary>
        private void ColumnNameChange(int index) {
            if (this.altKeyDown) {
                return;
            }
            if (UserSettings.Current.ReferenceDBSetting) {
                string oldColumnName = this.GetSelectedColumnName(index);
                ColumnHeaderSettings columnHeader = new ColumnHeaderSettings(this.dataGridView1, this.QueryExecute);
                // For CARD_SE, AManage is filled from the active document the first time it is
                // needed, and it is handed to the dialog.
                if (Program.pType == PRODUCT_TYPE.CARD_SE) {
                    if (this.AManage == null) {
                        this.AManage = this.ActiveDocument.Authority;
                    }
                    columnHeader.AManager = this.AManage;
                }
                columnHeader.Owner = this;
                try {
                    DialogResult result = columnHeader.ShowDialog();
                    if (result == DialogResult.OK) {
                        // Renaming to one of the representative names skips UpdateColumn, but
                        // DbColmns is refreshed on the other path. Query targets are updated for
                        // every accepted rename.
                        if (Program.pType == PRODUCT_TYPE.CARD_SE && columnHeader.ColumnHeader != EvvoDex.Template.Properties.Resources.Representation1 && columnHeader.ColumnHeader != EvvoDex.Template.Properties.Resources.Representation2) {
                            bool update = this.AManage.UpdateColumn(oldColumnName, columnHeader.ColumnHeader);
                            if (update) {
                                MessageBox.Show(EvvoDex.Template.Properties.Resources.UpdateRepmodeColumn,
                                    EvvoDex.Template.Properties.Resources.MessageSubtitleInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            this.AManage.DbColmns = this.ColmunsName;
                        }

                        // Saved queries are updated first, then the query-name combo and the query
                        // grid's column list are rebuilt, so they show the new name.
                        this.PrintInfo.QueryCol.RefreshQueryTarget(oldColumnName, columnHeader.ColumnHeader);
                        this.RefreshQueryCombo();
                        this.SetQueryColumns();
                    }
                }
                catch (System.NullReferenceException) {
                }
            }
        }

        // 編集がはじめられたときにKeyのカラムにデフォルト値を入れ込む
        private void DataGridView1_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e) {
            // eventStop suppresses the default. Otherwise a new row starts with false in column 0.
            if (this.eventStop == true) {
                return;
            }
            e.Row.Cells[0].Value = false;
        }

        /// <summary>
        /// Menuの文章を変更する。
        /// </summary>
        internal void SetMenuText() {
            // The Open-menu text follows ReferenceDBSetting: the internal-DB import label when it
            // is on, the external one when it is off.
            if (UserSettings.Current.ReferenceDBSetting) {
                this.menuFileOpen.Text = this.InnnerDBImportMenu;
            } else {
                this.menuFileOpen.Text = this.OuterDBImportMenu;
            }
        }

        /// <summary>
        /// 因数からインデックス番号を取得する
        /// </summary>
        internal List<int> GetIndexes(List<string> clientList, string idColumn) {
            // If no column caption equals idColumn, loginUserIndex stays 0 and the first column is
            // searched. The result lists every row whose value there matches an entry of
            // clientList, in row order. A value repeated in clientList adds the same row twice.
            // Example: the id column holds a, b, c and clientList is [c, a], which gives [0, 2].
            List<int> userIndex = new List<int>();
            DataTable table = dataGridView1.Table;
            int loginUserIndex = 0;
            for (int i = 0; i < table.Columns.Count; i++) {
                if (table.Columns[i].Caption == idColumn) {
                    loginUserIndex = i;
                    break;
                }
            }
            for (int i = 0; i < table.Rows.Count; i++) {
                foreach (string item in clientList) {
                    if (table.Rows[i].ItemArray[loginUserIndex].ToString() == item) {
                        userIndex.Add(i);
                    }
                }
            }
            return userIndex;
        }
        /// <summary>
        /// Returns the values of row loginUserIndex for every column whose Caption is in
        /// permitColumns. The order follows the table's columns, not permitColumns. A name repeated
        /// in permitColumns adds its value twice.
        /// </summary>
        internal List<string> GetNowRecord(int loginUserIndex, List<string> permitColumns) {
            List<string> records = new List<string>();
            DataTable table = dataGridView1.Table;
            for (int c = 0; c < table.Columns.Count; c++) {
                for (int i = 0; i < permitColumns.Count; i++) {
                    if (table.Columns[c].Caption == permitColumns[i]) {
                        records.Add(table.Rows[loginUserIndex].ItemArray[c].ToString());
                    }
                }
            }
            return records;
        }

        // ログイン時に変更を加えた場合はDBに入れる
        internal void SetNowRecord(int loginUserIndex, List<string> colmuns, List<string> records) {
            // records[i] is written to the column whose Caption equals colmuns[i], so records must
            // have at least as many items as colmuns. Columns with no match in colmuns are left as
            // they are.
            DataTable table = dataGridView1.Table;
            for (int c = 0; c < table.Columns.Count; c++) {
                for (int i = 0; i < colmuns.Count; i++) {
                    if (table.Columns[c].Caption == colmuns[i]) {
                        table.Rows[loginUserIndex][c] = records[i];
                    }
                }
            }
            // The table is assigned back, the grid is redrawn, and bf is invoked with this form as
            // sender.
            dataGridView1.Table = table;
            this.dataGridView1.Refresh();
            this.bf.Invoke(this, EventArgs.Empty);
        }
        // 入力フォームで設定した場合はDBに反映
        internal void SetRepColumn(Authority.RepColumn repColumn) {
            // Only Set and Remove do anything. Any other RepColumn value leaves the table as it
            // is.
            if (repColumn == Authority.RepColumn.Set) {
                this.AddRepColumn();
            }else if(repColumn == Authority.RepColumn.Remove){
                this.RemoveRepColumn();
            }
        }

        /// <summary>
        /// Finds columns whose header, split on ':', has a representative name as its second part.
        /// Those columns are removed from the grid's table, which assumes grid column i and table
        /// column i are the same column.
        /// </summary>
        private void RemoveRepColumn() {
            List<int> removeColumnList = new List<int>();
            char[] ech = {':'};
            for(int i =0;i< dataGridView1.Columns.Count;i++){
                string columnText = dataGridView1.Columns[i].HeaderText;
                string[] column = columnText.Split(ech);
                if( column.Length >= 2 && (column[1].Trim() == EvvoDex.Template.Properties.Resources.Representation1 || column[1].Trim() == EvvoDex.Template.Properties.Resources.Representation2)){
                    removeColumnList.Add(i);
                }
            }
            // If no representative column exists, the table is not reassigned and bf is not
            // invoked.
            if (removeColumnList.Count == 0) {
                return;
            }
            DataTable table = new DataTable();
            removeColumnList.Sort();
            // なんか知らないが、通常でループ回して削除するとエラーが出る・・
            for(int i = removeColumnList.Count -1; i >=0; i--){
                if (removeColumnList[i] != -1) {
                    table = this.dataGridView1.Table;
                    table.Columns.RemoveAt(removeColumnList[i]);
                }
            }
            this.dataGridView1.Table = table;
            this.bf.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// First pass: if columns from 3 on already carry both representative names (headers that
        /// split into exactly two parts), nothing is done. Second pass: headers with no colon, more
        /// than one colon, or a blank name part are free. Representation1 is written to the first
        /// free column and Representation2 to the next. Example: columns 3 "4:" and 5 "6:" are
        /// blank and neither name exists, so 3 gets Representation1 and 5 gets Representation2.
        /// </summary>
        private void AddRepColumn() {
            bool rep1 = false;
            bool rep2 = false;
            char[] ech = {':'};
            int lastIndex = 0;
            for (int i = 3; i < dataGridView1.Columns.Count; i++) {
                string[] colmunSeparator = dataGridView1.Columns[i].HeaderText.Split(ech);
                string colmunName = string.Empty;
                if (colmunSeparator.Length == 2) {
                    colmunName = colmunSeparator[1].Trim();
                    if (colmunName == EvvoDex.Template.Properties.Resources.Representation1) {
                        rep1 = true;
                    }
                    if (colmunName == EvvoDex.Template.Properties.Resources.Representation2) {
                        rep2 = true;
                    }
                    if (rep1 && rep2) {
                        return;
                    }
                }
            }
            // 代行者項目以外で何もない項目を探す
            for (int i = 3; i < dataGridView1.ColumnCount; i++) {
                string[] colmunSeparator = dataGridView1.Columns[i].HeaderText.Split(ech);
                if (colmunSeparator.Length != 2) {
                    lastIndex = i;
                }
                if (colmunSeparator.Length != 2 || colmunSeparator[1].Trim() == string.Empty) {
                    lastIndex = i;
                    if (!rep1) {
                        this.dataGridView1.SetColumnText(lastIndex, EvvoDex.Template.Properties.Resources.Representation1); 
                        rep1 = true;
                    } else if (!rep2) {
                        this.dataGridView1.SetColumnText(lastIndex, EvvoDex.Template.Properties.Resources.Representation2);
                        rep2 = true;
                    } else if (rep1 && rep2) {
                        return;
                    }
                }
            }
            
        }

        /// <summary>
        /// Returns the first column from 3 on whose header has no colon, or whose one name part is
        /// blank, and renames it "Pass". Unlike AddRepColumn, a header with two or more colons does
        /// not count as free. If no column is free, the method returns 0, which can never be a
        /// found index because the search starts at 3.
        /// </summary>
        private int AddCardPassColumn() {
            char[] ech = { ':' };
            int lastIndex = 0;
            // 代行者項目以外で何もない項目を探す
            for (int i = 3; i < dataGridView1.Columns.Count; i++) {
                string[] colmunSeparator = dataGridView1.Columns[i].HeaderText.Split(ech);
                if (colmunSeparator.Length < 2) {
                    lastIndex = i;
                    break;
                }
                if (colmunSeparator.Length == 2 && colmunSeparator[1].Trim() == string.Empty) {
                    lastIndex = i;
                    break;
                }
            }
            if (lastIndex != 0) {
                this.dataGridView1.SetColumnText(lastIndex, "Pass");
            }
            return lastIndex;
        }

        /// <summary>
        /// Matches on the table's column Caption rather than the header text. If a name appears in
        /// several columns, the last one wins. If it is not found, the caller's rep1 or rep2 is
        /// left as it was.
        /// </summary>
        internal void GetRepColumnIndex(ref int rep1, ref int rep2) {
            DataTable table = dataGridView1.Table;
            // キー項目以外を対象
            for (int i = 3; i < table.Columns.Count; i++) {
                if (table.Columns[i].Caption == EvvoDex.Template.Properties.Resources.Representation1) {
                    rep1 = i;
                }
                if (table.Columns[i].Caption == EvvoDex.Template.Properties.Resources.Representation2) {
                    rep2 = i;
                }
            }
        }

        internal void ComibineDB(DataTable dataTable) {
            // The password column is placed in the first free column before matching. With no
            // free column, nothing is combined.
            int passColmun = this.AddCardPassColumn();
            if (passColmun == 0) {
                return;
            }
            // The column is renamed "Pass" even if no incoming row matches. Each incoming row's
            // first cell is compared as a string with the login column given by AManage.
            int baseIndex = this.AManage.GetConvertLoginIndex();
            // キーの項目で検索する。
            for (int i = 0; i < dataTable.Rows.Count; i++) {
                for (int j = 0; j < dataGridView1.Rows.Count; j++) {
                    if (dataGridView1.Rows[j].Cells[baseIndex].Value != null) {
                        // For each incoming row, only the first grid row with a matching key gets
                        // its second cell in the Pass column. Grid rows whose key cell is null are
                        // skipped.
                        if (dataTable.Rows[i].ItemArray[0].ToString() == dataGridView1.Rows[j].Cells[baseIndex].Value.ToString()) {
                            // データを挿入する。
                            dataGridView1.Rows[j].Cells[passColmun].Value = dataTable.Rows[i].ItemArray[1].ToString();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each selected client, finds the first table row whose login column equals
        /// clients[clientsSelect[i]] and adds its position counted from 1. Clients with no matching
        /// row are left out, so the result can be shorter than clientsSelect. Example:
        /// clientsSelect [2], and clients[2] is in table row 4, which gives [5].
        /// </summary>
        internal List<int> DBIndex(int loginColumnIndex, List<string> clients, List<int> clientsSelect) {
            List<int> dbIndex = new List<int>();
            for (int i = 0; i < clientsSelect.Count; i++) {
                for (int j = 0; j < dataGridView1.Table.Rows.Count; j++) {
                    if (dataGridView1.Table.Rows[j].ItemArray[loginColumnIndex].ToString() == clients[clientsSelect[i]]) {
                        dbIndex.Add( j + 1);
                        break;
                    }
                }
            }
            return dbIndex;
        }

        /// <summary>
        /// 代行者モードの情報すべてをDBに書き込む
        /// </summary>
        /// <param name="representCollection">ログインと代行者設定してる情報</param>
        internal void SetRepModeToDB(Representation.RepresentCollection representCollection) {
            // 書込む前にカラムの位置を確認
            int rep1 = 0;
            // Column positions default to 0 when a column is not found, so a missing
            // representative or ID column makes the writes below go to column 0.
            int rep2 = 0;
            int id = 0;
            this.GetRepModeUsingColumnsIndex(out rep1, out rep2, out id);
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++) {
                for (int j = 0; j < representCollection.Count; j++) {
                    if (this.dataGridView1.Rows[i].Cells[id].Value != null) {
                        // Only entries with a non-empty Representer array are written, and both
                        // index 0 and 1 are read, so such an array needs at least two items. If
                        // several entries match, the later one overwrites the earlier.
                        if (representCollection[j].Client == this.dataGridView1.Rows[i].Cells[id].Value.ToString() && representCollection[j].Representer.Length != 0) {
                            this.dataGridView1.Rows[i].Cells[rep1].Value = representCollection[j].Representer[0];
                            this.dataGridView1.Rows[i].Cells[rep2].Value = representCollection[j].Representer[1];
                        }
                    }

                }
            }
        }
        /// <summary>
        /// The outputs are set to 0 first. The representative positions come from table captions.
        /// id is the first column from 3 on whose stripped header equals the UserID column name
        /// from aManage, and it stays 0 when there is none.
        /// </summary>
        internal void GetRepModeUsingColumnsIndex(out int col1, out int col2, out int id) {
            col1 = 0;
            col2 = 0;
            id = 0;
            this.GetRepColumnIndex(ref col1, ref col2);
            for (int i = 3; i < this.dataGridView1.Columns.Count; i++) {
                // キー項目を対象とする
                string ColumnName = PrintCommonMethod.RejectColmunHeader(this.dataGridView1.Columns[i].HeaderText);
                if (ColumnName == this.aManage.CCollection.GetColumnName(Authority.ColumnAttrib.UserID)) {
                    id = i;
                    break;
                }
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {            
            // Any column-header click disables setCopiesNumToolStripMenuItem. With Alt held and bf
            // set, bf is invoked with null sender and args.
            this.setCopiesNumToolStripMenuItem.Enabled = false;
            if (this.altKeyDown && this.bf != null) {
                this.bf.Invoke(null, null);
            }
        }
        /// <summary>
        /// Scans the cells row by row and reports the first selected cell. If nothing is selected,
        /// both refs are left unchanged, so callers should start them at a value they can
        /// recognise.
        /// </summary>
        internal void GetCurrent(ref int rowIndex, ref int columnIndex) {
            for (int i = 0; i < this.dataGridView1.RowCount; i++) {
                for (int j = 0; j < this.dataGridView1.ColumnCount; j++) {
                    if (this.dataGridView1.Rows[i].Cells[j].Selected == true) {
                        rowIndex = i;
                        columnIndex = j;
                        return;
                    }
                }
            }
        }

        #region リターンテーブル用ーーーーーーーーーーーーーーー
        /// <summary>
        /// A negative cn selects the whole row cr, otherwise the single cell (cn, cr). When lastsig
        /// is 0, the CellEnter handler is called directly with that position. Any exception is
        /// logged and not rethrown.
        /// </summary>
        public void return_SelectionChanged(int cn, int cr, int lastsig) {
            try {
                if (cn < 0) {
                    this.dataGridView1.Rows[cr].Selected = true;
                } else if (cn >= 0) {
                    this.dataGridView1[cn, cr].Selected = true;
                }
                if (lastsig == 0) {
                    object sender = new object();
                    DataGridViewCellEventArgs ee = new DataGridViewCellEventArgs(cn, cr);
                    this.dataGridView1_CellEnter(sender, ee);
                    return;
                }
            } catch (Exception e) {
                CreateDebug.WriteLine(TraceLevel.Error, "FrameDataWindow return_SelectionChanged() {0}", e.Message);
            }
        }
        public void return_Replace(int indexRow, int indexCol, string ProposedValue) {
            this.dataGridView1.Rows[indexRow].Cells[indexCol].Value = ProposedValue;
        }
        /// <summary>
        /// Writes an empty string, not null or DBNull, into the cell.
        /// </summary>
        public void return_ReplaceNull(int indexRow, int indexCol) {
            this.dataGridView1.Rows[indexRow].Cells[indexCol].Value = "";
        }
        #endregion-------------------------------------------

        // 表示されたときは画面を更新し、非表示になったときは部数を保持する
        private void FrameDataWindow_VisibleChanged(object sender, EventArgs e) {
            // Becoming visible rebuilds the condition items, the query name combo and the grid
            // layout, in that order. Becoming hidden only keeps the copy counts.
            if (this.Visible) {
                this.SetConditionItem();
                this.SetQuery();
                this.MyRefresh();
                this.UIAdjust();
            } else {
                this.SetCopiesAtHide();
            }
        }

        /// <summary>
        /// number 0 returns the trimmed text before the first colon. Any other number returns the
        /// trimmed text after the first colon, including any later colons, or an empty string when
        /// there is no colon or that text is blank. Example: "3: Name" gives "3" for 0 and "Name"
        /// for 1, and "a:b:c" gives "b:c" for 1.
        /// </summary>
        public string ColumnNameSeparator(string ColumnName, int number) {
            string separater = ":";
            string[] word = ColumnName.Split(separater.ToCharArray());
            if (number == 0) {
                return word[0].Trim();
            }
            //項目名「選択」
            string target = ColumnName;
            if (word.Length >= 2) {
                // 文字検索して、後ろの部分を表示する
                int pos = target.IndexOf(separater);
                if (pos >= 0) {
                    // Because word has at least two parts here, a colon exists and pos is at least
                    // 0. length is everything after it.
                    int length = target.Length - (pos + 1);
                    string result = target.Substring(pos + 1, length).Trim();
                    if (!string.IsNullOrEmpty(result)) {
                        return result;
                    }
                }
                return string.Empty;
            }
            return string.Empty;

        }

        /// <summary>
        /// クエリ配列にクエリ対象を入れる！
        /// </summary>
        internal void SetQueryColumns() {
            //クエリ配列の行削除
            queryDataGridView.Rows.Clear();
            // The query grid always starts again with five blank rows, and the current cell moves
            // to the word column after each row is added.
            for (int i = 0; i < 5; i++) {
                this.queryDataGridView.Rows.Add();
                this.currentSet();
            }
            List<string> columnArray = new List<string>();
            // Only data columns from 3 on with a non-empty name part become choices in column 0 of
            // the query grid, replacing any earlier items.
            for (int i = 3; i < dataGridView1.Columns.Count; i++) {
                if (dataGridView1.Columns[i].HeaderText != string.Empty)
                {
                    string item = this.ColumnNameSeparator(dataGridView1.Columns[i].HeaderText, 1);
                    if (item != string.Empty){
                        columnArray.Add(item);
                    }
                }
            }
            //クエリ作成の列にデータテーブルのカラムを参照させる
            try {
                DataGridViewComboBoxColumn cb = (DataGridViewComboBoxColumn)queryDataGridView.Columns[0];
                cb.Items.Clear();
                cb.Items.AddRange(columnArray.ToArray());
            }
            catch (ArgumentNullException e) {
                CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm SetTargetColumns() AddRange Error {0}", e.Message);
                return;
            }
            // A named query is applied again only while saveQueryCheckBox is checked. Otherwise
            // the grid keeps its blank rows.
            if (queryNameComboBox.Text != string.Empty && saveQueryCheckBox.Checked) {
                this.QueryRefresh(queryNameComboBox.Text);
            }
        }

        /// <summary>
        /// 文字が変更されたとき後の対象文字にカレントを持ってくる
        /// </summary>
        private void currentSet() {
             // Column 3 of the query grid holds the search word, the fourth value in the row
             // QueryReflect builds. The current row is kept and only the column moves.
             if(queryDataGridView.CurrentCell != null){
                queryDataGridView.CurrentCell = queryDataGridView[3,queryDataGridView.CurrentCell.RowIndex]; 
             }
        }

        /// <summary>
        /// QueryPopUpの中のクエリ名コンボボックスの中身を更新させる
        /// </summary>
        /// <param name="queryName">クエリ名</param>
        internal void QueryRefresh(string queryName) {
            // An unknown query name clears the grid only while saving is on. Otherwise the grid is
            // left as it is.
            Query q = this.PrintInfo.QueryCol.GetQuery(queryName);
            if (q != null) {
                this.QueryReflect(q);
            } else {
                // クエリの保存をする設定になっていたらクエリの内容をクリアする
                if (this.saveQueryCheckBox.Checked) {
                    this.ClearQuery();
                }
            }
        }

        private void QueryReflect(Query query) {
            if (query == null) {
                return;
            }
            // クエリグリッドをクリアする
            for (int i = 0; i < this.queryDataGridView.RowCount; i++) {
                this.queryDataGridView.Rows.RemoveAt(0);
                this.queryDataGridView.Rows.Add();
                this.currentSet();
            }
            this.queryNameComboBox.Text = query.Name;
            //項目名にnameのリストがあるか
            List<string> columnsName = new List<string>();
            //クエリ内にある追加データがあったときに一つでもあるかどうか
            this.queryColumnDelete = false;
            // Each condition's target column is kept only if a grid column from 3 on has that
            // name. Otherwise an empty target is used and queryColumnDelete is set. columnsName
            // therefore stays aligned with query.Condition by index.
            for (int i = 0; i < query.Condition.Count; i++) {
                string targetColumn = query.Condition[i].TargetColumns.Trim();
                bool hasColumnName = true;
                for (int n = 3; n < this.dataGridView1.Columns.Count; n++) {
                    string columnName = this.ColumnNameSeparator(dataGridView1.Columns[n].HeaderText, 1);
                    if (columnName == string.Empty) {
                        continue;
                    }
                    if (targetColumn.Equals(columnName)) {
                        columnsName.Add(targetColumn);
                        hasColumnName = false;
                        break;
                    }
                }
                if (hasColumnName) {
                    columnsName.Add(string.Empty);
                    this.queryColumnDelete = true;
                }
            }
            for (int i = 0; i < columnsName.Count; i++) {
                List<string> queryElem = new List<string>() { 
                columnsName[i], QueryDefine.ConditionKind[query.Condition[i].ConditionKindIndex], 
                QueryDefine.ConditionItem[query.Condition[i].ConditionIndex], 
                query.Condition[i].Word,  query.Condition[i].CaseSensitivity
                };
                try {
                    // Values are copied by position (column, kind, item, word, case) into row i.
                    // More conditions than grid rows, or more grid columns than five values,
                    // throws; the error is logged and that row is skipped.
                    for (int ita = 0; ita < this.queryDataGridView.Rows[this.queryDataGridView.Rows.Count - 2].Cells.Count; ita++) {
                        this.queryDataGridView.Rows[i].Cells[ita].Value = queryElem[ita];
                    }

                } catch (Exception e) {
                    CreateDebug.WriteLine(TraceLevel.Error, "DataQueryForm QueryReflect() Row[index] Get Error {0}", e.Message);
                }
                // conditionKind is set again for each condition, so the last condition's kind
                // decides whether it ends up And.
                this.conditionKind = (queryElem[1] == QueryDefine.Kind.And.ToString()) ? true : false;
            }

        }

        /// <summary>
        /// QueryPopupのクエリ名コンボボックスを設定
        /// </summary>
        public void SetQuery() {
            // With no saved queries, the name, combo items and grid are reset to five blank rows,
            // and the method returns before RefreshQueryCombo.
            if (this.PrintInfo.QueryCol.QueryListCount == 0) {
                this.queryNameComboBox.Text = "";
                this.queryNameComboBox.Items.Clear();
                this.queryDataGridView.Rows.Clear();
                for (int i = 0; i < 5; i++) {
                    this.queryDataGridView.Rows.Add();
                    this.currentSet();
                }
                return;
            }
            // The save box is cleared before the combo refresh. The same box decides whether
            // SetQueryColumns applies a query again and whether QueryRefresh clears the grid.
            this.saveQueryCheckBox.Checked = false;
            RefreshQueryCombo();
        }

        /// <summary>
        /// 条件の初期値設定
        /// </summary>
        public void SetDefaultCombo() {
            // Only the first row gets defaults, and only in cells that are still null: column 2
            // gets ConditionItem[1] and column 4 gets CaseSensitivityItem[0]. Values the user has
            // already set are kept.
            if (this.queryDataGridView.RowCount > 0) {
                if (this.queryDataGridView[2, 0].Value == null) {
                    this.queryDataGridView[2, 0].Value = QueryDefine.ConditionItem[1];
                }
                if (this.queryDataGridView[4, 0].Value == null) {
                    this.queryDataGridView[4, 0].Value = QueryDefine.CaseSensitivityItem[0];
                }
            }
        }
    }
}
