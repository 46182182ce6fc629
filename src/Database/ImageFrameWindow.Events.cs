/*
 * Event handlers for the data form keep the edit, import and context menus in step with the grid's
 * focus, its selection, the current cell and whether a query has run (QueryExecute). They also
 * validate edits: the copies column is clamped or cleared, and in authority-management mode
 * duplicate ID values trigger a warning and the bf callback. Flags guard re-entry: eventStop
 * silences several grid handlers, detachEditEnd stops Deactivate and CellValidating from running
 * while a warning is shown, and oneClick limits the drop-down opening to one click per cell. Other
 * handlers restore the window state and copy grid rows into a RepresentCollection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Library.Controls;
using EvvoDex.Library.Database;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

using EvvoDex.Template.Printing;
using EvvoDex.Template.Representation;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Authority;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// データ画面用フォームです。
    /// </summary>
    public partial class ImageFrameWindow : Form
    {
        #region メンバ変数

        private enum DB_OPEN_TYPE { NEW, RELOAD };

        /// <summary>
        /// Declaration order sets the ordinals ID = 0, Pass = 1 and Authority = 2, so casting a
        /// member to int gives a column position.
        /// </summary>
        private enum UsersMDBColumn { ID, Pass, Authority }; //スタッフDBのフィールド

        #endregion

        #region フォーム・動作イベント

        //編集メニューの有効・無効を切り替えます。
        private void EditMenueEableDisable() {
            // Only ColumnIndex is read later, in the last branch. If GetCurrent leaves it at -1,
            // that branch treats it like one of the first three columns.
            int RowIndex = -1;
            int ColumnIndex = -1;
            GetCurrent(ref RowIndex, ref ColumnIndex);
            bool Check;

            // Worked out before the branches, so every branch that enables Delete uses the same
            // last-row rule.
            Check = menuDeleteStatusCheck();

            // Counts rows whose state includes Selected, meaning whole-row selections. A cell
            // selection alone leaves c at 0.
            int c = dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Selected);
            //フォーカスなしでリターン
            if (!dataGridView1.Focused && !frameContextMenuStrip.Visible)
            {
                // All ten items are turned off and the method returns before any other branch, so
                // the grid's CanXxx properties are not read.
                menuEditUndo.Enabled = false;
                menuEditRedo.Enabled = false;
                menuEditCut.Enabled = false;
                menuEditCopy.Enabled = false;
                menuEditPaste.Enabled = false;
                menuEditClear.Enabled = false;
                menuEditDelete.Enabled = false;
                menuEditColumnSettings.Enabled = false;
                menuEditFind.Enabled = false;
                menuEditReplace.Enabled = false;
                return;
            }

            //まずDB接続をするまでは貼り付けのみ有効
            if (dataGridView1.Rows.Count < 2 && !QueryExecute) {
                // Only one row exists and no query has run. For example, Rows.Count == 1 lands
                // here. Undo, redo and paste follow the grid, column settings stay available, and
                // every item that needs data is off.
                menuEditUndo.Enabled = dataGridView1.CanUndo;
                menuEditRedo.Enabled = dataGridView1.CanRedo;
                menuEditCut.Enabled = false;
                menuEditCopy.Enabled = false;
                menuEditPaste.Enabled = dataGridView1.CanPaste;
                menuEditClear.Enabled = false;
                menuEditDelete.Enabled = false;
                menuEditColumnSettings.Enabled = true;
                menuEditFind.Enabled = false;
                menuEditReplace.Enabled = false;
            }
            else if (QueryExecute && c > 0) {　  
                // A query has run and whole rows are selected. Undo, Redo, Find and Replace are
                // not assigned here, so they keep whatever state they had before.
                menuEditColumnSettings.Enabled = false;
                menuEditCut.Enabled = CanEdit();
                menuEditCopy.Enabled = CanEdit();
                menuEditPaste.Enabled = dataGridView1.CanPaste;
                menuEditClear.Enabled = CanEdit();
                menuEditDelete.Enabled = dataGridView1.CanDelete;

            }
            else if (QueryExecute){
                // When AllRowColumn is true, this branch changes nothing and every item keeps its
                // previous state.
                if (!AllRowColumn) {
                    //接続された状態の処理//
                    menuEditUndo.Enabled = dataGridView1.CanUndo;
                    menuEditRedo.Enabled = dataGridView1.CanRedo;
                    menuEditCut.Enabled = CanEdit();
                    menuEditCopy.Enabled = CanEdit();
                    menuEditPaste.Enabled = dataGridView1.CanPaste;
                    menuEditClear.Enabled = CanEdit();
                    menuEditColumnSettings.Enabled = true;
                    menuEditFind.Enabled = true;
                    menuEditReplace.Enabled = true;

                // QueryExecute is already true here, so the test depends only on the selection
                // mode. Column-header selection turns Delete off.
                if (QueryExecute && dataGridView1.SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect)
                {
                    menuEditDelete.Enabled = false;
                }
                else
                {
                    menuEditDelete.Enabled = Check;

                }
            }
            }
            else {
                // No query has run and there are at least two rows. The state is chosen by
                // whole-row selection first, then by the current column.
                if (c > 0) {
                    menuEditUndo.Enabled = dataGridView1.CanUndo;
                    menuEditRedo.Enabled = dataGridView1.CanRedo;
                    menuEditCut.Enabled = CanEdit();
                    menuEditCopy.Enabled = CanEdit();
                    menuEditPaste.Enabled = dataGridView1.CanPaste;
                    menuEditClear.Enabled = CanEdit();
                    menuEditDelete.Enabled = Check;
                    menuEditColumnSettings.Enabled = false;
                    menuEditFind.Enabled = true;
                    menuEditReplace.Enabled = true;
                }
                else if (ColumnIndex < 3) {
                    // The current cell is in one of the first three columns (indices 0 to 2). Cut,
                    // copy, paste, clear and delete are off, but find and replace stay on.
                    menuEditUndo.Enabled = dataGridView1.CanUndo;
                    menuEditRedo.Enabled = dataGridView1.CanRedo;
                    menuEditCut.Enabled = false;
                    menuEditCopy.Enabled = false;
                    menuEditPaste.Enabled = false;
                    menuEditClear.Enabled = false;
                    menuEditDelete.Enabled = false;
                    menuEditColumnSettings.Enabled = false;
                    menuEditFind.Enabled = true;
                    menuEditReplace.Enabled = true;
                }
                else {　 
                    //接続された状態の処理//
                    menuEditUndo.Enabled = dataGridView1.CanUndo;
                    // Any other column gets full editing. Cut, copy and clear depend on CanEdit,
                    // and delete on the last-row rule.
                    menuEditRedo.Enabled = dataGridView1.CanRedo;
                    menuEditCut.Enabled = CanEdit();
                    menuEditCopy.Enabled = CanEdit();
                    menuEditPaste.Enabled = dataGridView1.CanPaste;
                    menuEditClear.Enabled = CanEdit();
                    menuEditDelete.Enabled = Check;
                    menuEditColumnSettings.Enabled = true;
                    menuEditFind.Enabled = true;
                    menuEditReplace.Enabled = true;
                }
            }
        }

        //削除メニュー有効判定メソッド
        private bool menuDeleteStatusCheck()
        {
            // Starts from the grid's CanDelete. The result is forced to false only when exactly
            // one row is selected, that row is the last one, and no query has run. For example,
            // with 5 rows, selected index 4 and QueryExecute false, it returns false. The loop
            // body therefore runs once at most.
            bool CheckStatus;
            CheckStatus =dataGridView1.CanDelete;

            if (dataGridView1.SelectedRows.Count == 1)
            {
                for (int a = 0; a < dataGridView1.SelectedRows.Count; a++)
                {
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.SelectedRows[a].Index && !QueryExecute)
                    {
                        CheckStatus = false;
                        break;
                    }
                }
            }

            return CheckStatus;
        }

        //インポートメニューの有効・無効を切り替えます。
        private void menuImport_DropDownOpened(object sender, EventArgs e) {
            // Re-evaluated each time the drop-down opens, so the items reflect the current cell at
            // that moment.
            ImportMenuEableDisable();
        }

        //インポートメニュー有効無効判断処理
        private void ImportMenuEableDisable()
        {
            // Same decision order as the edit menu: focus, row count, query state, whole-row
            // selection, then the current column.
            int RowIndex = -1;
            int ColumnIndex = -1;
            GetCurrent(ref RowIndex, ref ColumnIndex);

            int c = dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Selected);

            //フォーカスなしでリターン
            if (!dataGridView1.Focused) {
                // Without grid focus, none of the three insert commands can be used.
                menuImportCell.Enabled = false;
                menuImportRow.Enabled = false;
                menuImportColumn.Enabled = false;
                return;
            }

            // With a single row, only column insertion is possible, and only if the grid's
            // CanInsertColumn allows it.
            if (dataGridView1.Rows.Count < 2) {     //最初はインサート可能なのは列のみ
                menuImportCell.Enabled = false;
                menuImportRow.Enabled = false;
                menuImportColumn.Enabled = dataGridView1.CanInsertColumn;
            }
            else if (QueryExecute) {　  //一つでもDB名が記入してあればDBと繋がれているのでインサートはできない
                // Once a query has run, all insertion is blocked, whatever the selection.
                menuImportCell.Enabled = false;
                menuImportRow.Enabled = false;
                menuImportColumn.Enabled = false;
            }
            else if (c > 0) {
                menuImportCell.Enabled = false;
                // QueryExecute is always false at this point, so only the row position matters.
                // With Rows.Count 5 and the current row at 4, the test 5 != 5 fails and row
                // insertion is off.
                if (dataGridView1.Rows.Count != dataGridView1.CurrentCell.RowIndex + 1 || QueryExecute) {   //最終行にいる場合はインサート行は不可
                    menuImportRow.Enabled = CanEdit();
                }
                else
                {
                    menuImportRow.Enabled = false;
                }
                menuImportColumn.Enabled = false;
            }
            else if (ColumnIndex < 3) {
                // The first three columns allow no insertion of any kind.
                menuImportCell.Enabled = false;
                menuImportRow.Enabled = false;
                menuImportColumn.Enabled = false;
            }
            else {　　　　　//チェック、数量・DB名以外の列はインサート可能

                // All three insert kinds follow CanEdit.
                menuImportCell.Enabled = CanEdit();
                menuImportRow.Enabled = CanEdit();
                menuImportColumn.Enabled = CanEdit();
            }
        }

        //グリッドの選択状態が変わった時の処理
        private void dataGridView1_SelectionChanged(object sender, EventArgs e) {
            // While eventStop is set, selection changes leave the copies item untouched.
            if (eventStop) return;

            if (dataGridView1.SelectionMode == 
                DataGridViewSelectionMode.FullRowSelect || dataGridView1.SelectionMode == 
                DataGridViewSelectionMode.RowHeaderSelect) {
                // Setting a copy count is offered only in the two row-oriented selection modes.
                setCopiesNumToolStripMenuItem.Enabled = true;
            }
            else {
                setCopiesNumToolStripMenuItem.Enabled = false;
            }
        }

        internal Decimal GetMaxRowCount() {
            // Counts visible rows but skips the last row, because the loop stops at Rows.Count -
            // 1. With 4 rows and row 1 hidden, rows 0 and 2 are counted, giving 2. The int
            // converts implicitly to the Decimal return type.
            int c = 0;
            for (int counter = 0; counter < dataGridView1.Rows.Count - 1; counter++) {
                if (dataGridView1.Rows[counter].Visible)
                c++;
            }
            return c;
        }
        #endregion

        #region Query設定処理

        private void dataWindow1_ColumnsChanged(object sender, EventArgs e) {
            // Rebuilds the query columns whenever the grid's columns change, unless eventStop is
            // set.
            if (eventStop) return;
            SetQueryColumns();
        }

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            if (eventStop) return;

            // Removing the context menu and disabling clipboard, find and undo items keeps them
            // unusable while a cell editor is open. These menu items are not re-enabled here;
            // EditMenueEableDisable sets them again.
            dataGridView1.ContextMenuStrip = null;
            menuFrameCopy.Enabled = false;
            menuFramePaste.Enabled = false;
            menuFrameCut.Enabled = false;
            menuEditCopy.Enabled = false;
            menuEditPaste.Enabled = false;
            menuEditCut.Enabled = false;
            menuEditFind.Enabled = false;
            menuEditReplace.Enabled = false;
            menuEditRedo.Enabled = false;
            menuEditUndo.Enabled = false;
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            if (eventStop) return;

            // The context menu is restored unless the edit ended on the last row with no query
            // run. In that case the grid stays without a context menu.
            if (dataGridView1.Rows.Count - 1 != e.RowIndex || QueryExecute)
            {
                dataGridView1.ContextMenuStrip = frameContextMenuStrip;
            }
        }

        //Checkbox値nullエラー回避
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            if (eventStop) return;

            // A checkbox edit otherwise stays pending until the cell is left. Committing it at
            // once writes the value to the cell and raises the value-change handling straight
            // away.
            if (dataGridView1.CurrentCellAddress.X == (int)RepresentationColumnType.Checked
                && dataGridView1.IsCurrentCellDirty) {
                //コミットしてイベントを発生させます
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        internal int GetSelectedCulmnIndex(string columnName) {
            int i;
            // Scans from the Data column onward, comparing each header after RejectColmunHeader,
            // and stops at the first exact match. Unlike SetRepFromDB, the header is not trimmed.
            for (i = (int)QueryColumnType.Data; i < dataGridView1.Columns.Count; i++) {
                string ColuminName = PrintCommonMethod.RejectColmunHeader(dataGridView1.Columns[i].HeaderText);
                if (columnName == ColuminName) break;
            }
            // When no header matches, the Data column index is returned. A miss therefore looks
            // the same as a match on the Data column.
            return i < dataGridView1.Columns.Count ? i : (int)QueryColumnType.Data;
        }

        private void SetCurrentCellEnter(bool changecell) {
            //必要に応じてメニューに出力
            if (changecell) {
                // When CurrentCell is null these fall back to 0, but only the non-null branch
                // below reads them.
                int CountColumnIndex = dataGridView1.CurrentCell != null ? dataGridView1.CurrentCell.ColumnIndex : 0;
                int CountRowIndex = dataGridView1.CurrentCell != null ? dataGridView1.CurrentCell.RowIndex : 0;
                if (dataGridView1.CurrentCell != null)
                {
                    // In the last row with no query run, the method returns without calling the
                    // CellEnter handler.
                    if (dataGridView1.CurrentCell.RowIndex == dataGridView1.Rows.Count - 1 && !QueryExecute) {
                        return; //最終行が未選択の時処理終了
                    }
                    // If the current row is the last one, CountRowIndex + 1 equals Rows.Count.
                    // Nothing is moved and no CellEnter call is made.
                    if (CountRowIndex + 1 < dataGridView1.Rows.Count) {
                        //一度選択された行をセットしなおし、
                        //行を選択完了した時点でCellEnterを起動させていたのを回避する。
                        if (dataGridView1.Rows[CountRowIndex + 1].Visible)
                        {
                            dataGridView1.CurrentCell = dataGridView1.Rows[CountRowIndex + 1].Cells[CountColumnIndex];
                            dataGridView1.CurrentCell = dataGridView1.Rows[CountRowIndex].Cells[CountColumnIndex];
                        }
                        else if (dataGridView1.Rows[dataGridView1.Rows.Count - 1].Visible)
                        {
                            // The next row is hidden, so the visible last row serves as the
                            // temporary cell. If neither row is visible, no move happens, but the
                            // handler below still runs.
                            dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[CountColumnIndex];
                            dataGridView1.CurrentCell = dataGridView1.Rows[CountRowIndex].Cells[CountColumnIndex];
                        }
                        // The handler is called directly with the original coordinates rather than
                        // relying on the grid to raise it.
                        DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(
                            CountColumnIndex, CountRowIndex);
                        dataGridView1_CellEnter(null, args);
                    }
                }
                else
                {
                    // With no current cell, the handler runs as if cell (0, 0) had been entered.
                    DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(
                        0,0);
                    dataGridView1_CellEnter(null, args);
                }
            }
            else {
                // Without changecell, the current position is passed to the handler unchanged, or
                // (0, 0) if there is no current cell.
                if (dataGridView1.CurrentCell != null) {
                    DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(
                   dataGridView1.CurrentCell.ColumnIndex,
                   dataGridView1.CurrentCell.RowIndex);

                    dataGridView1_CellEnter(null, args);
                }
                else {
                    DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(
                   0,
                   0);

                    dataGridView1_CellEnter(null, args);
                }
            }
        }

        #region 印刷部数クリア

        private void CopiesClearButton_Click(object sender, EventArgs e) {

            // MakeUndoPg is called at most once, just before the first non-empty copy count is
            // cleared. If it throws, undoEnter stays false and it is tried again at the next
            // non-empty cell. If every cell is already empty, it is never called.
            bool undoEnter = false;

            for (int counter = 0; counter < dataGridView1.RowCount; counter++) {
                    if (dataGridView1.Rows[counter].Cells[(int)QueryColumnType.Count].Value != null &&
                        dataGridView1.Rows[counter].Cells[(int)QueryColumnType.Count].Value.ToString() != "") {
                        if (!undoEnter) {
                            try {
                                dataGridView1.MakeUndoPg();
                                undoEnter = true;
                            }
                            catch { }
                        }
                        dataGridView1.Rows[counter].Cells[(int)QueryColumnType.Count].Value = null;
                    }
            }
            // After clearing, copies are no longer taken from the record count.
            if (setCopiesCheckBox.Checked) {
                setCopiesCheckBox.Checked = false;
            }
        }

        #endregion

        /// <summary>
        /// 先引き後引きの代理店名が現在の代理店につくのか確認し、
        /// Representationコレクションをセットします。
        /// </summary>
        /// <param name="rCollection"></param>
        internal void SetRepFromDB(RepresentCollection rCollection, string idColumn, int rep1, int rep2) {
            // Finds the ID column by trimmed header text from the Data column onward. If none
            // matches, idColmun stays 0.
            int idColmun = 0;
            for (int i = (int)QueryColumnType.Data; i < dataGridView1.Columns.Count; i++) {
                String ColuminName = PrintCommonMethod.RejectColmunHeader(dataGridView1.Columns[i].HeaderText);
                if (ColuminName.Trim() == idColumn) {
                    idColmun = i;
                    break;
                }
            }

            // Grid row i and Table.Rows[i] are read with the same index, so the two must line up.
            // The loop walks from the GetRowCount() index down to 0.
            for (int i = GetRowCount(); i >= 0; i--) {
                if (dataGridView1.Rows[i].Cells[idColmun].Value != null) {
                    Representation rep = rCollection.Find(dataGridView1.Rows[i].Cells[idColmun].Value.ToString());
                    if (rep != null) {
                        // A representer is kept only if it differs from rep.Client. A DBNull item
                        // gives an empty string from ToString, so unless Client is empty the slot
                        // ends up empty.
                        if (dataGridView1.Table.Rows[i].ItemArray[rep1] != null && rep.Client != dataGridView1.Table.Rows[i].ItemArray[rep1].ToString()) {
                            rep.Representer[0] = dataGridView1.Table.Rows[i].ItemArray[rep1].ToString();
                        }
                        else {
                            rep.Representer[0] = string.Empty;
                        }
                        if (dataGridView1.Table.Rows[i].ItemArray[rep2] != null && rep.Client != dataGridView1.Table.Rows[i].ItemArray[rep2].ToString()) {
                            rep.Representer[1] = dataGridView1.Table.Rows[i].ItemArray[rep2].ToString();
                        }
                        else {
                            rep.Representer[1] = string.Empty;
                        }
                        // An entry whose two slots are both empty is removed through the base
                        // Collection<Representation>.
                        if (rep.Representer[0] == string.Empty && rep.Representer[1] == string.Empty) ((Collection<Representation>)rCollection).Remove(rep);
                    }
                    else {
                        // For IDs not yet in the collection, each representer cell is compared
                        // with the row's own ID rather than with Client.
                        string[] repStrings = new string[2];
                        if (dataGridView1.Rows[i].Cells[rep1].Value != null) {
                            if (dataGridView1.Rows[i].Cells[idColmun].Value.ToString() != dataGridView1.Rows[i].Cells[rep1].Value.ToString()) {
                                repStrings[0] = dataGridView1.Rows[i].Cells[rep1].Value.ToString();
                            }
                            else {
                                repStrings[0] = string.Empty;
                            }
                        }
                        if (dataGridView1.Rows[i].Cells[rep2].Value != null) {
                            if (dataGridView1.Rows[i].Cells[idColmun].Value.ToString() != dataGridView1.Rows[i].Cells[rep2].Value.ToString()) {
                                repStrings[1] = dataGridView1.Rows[i].Cells[rep2].Value.ToString();
                            }
                            else {
                                repStrings[1] = string.Empty;
                            }
                        }
                        // For example, ID "A01" with rep1 "B02" and rep2 "A01" gives ["B02", ""],
                        // and an entry is added under "A01".
                        if (repStrings[0] != string.Empty || repStrings[1] != string.Empty) {
                            rCollection.Add(dataGridView1.Rows[i].Cells[idColmun].Value.ToString(), repStrings);
                        }
                    }
                }
            }
        }

        #endregion

        #region ウィンドウ最小化・最大化等
        private void ImageFrameWindow_Resize(object sender, EventArgs e) {
            // beforMaxSize is read before this call resets it, so minimizing from a maximized
            // window sets maxiSizeReturn.
            if (WindowState == FormWindowState.Minimized && beforMaxSize) {
                maxiSizeReturn = true;
            }
            if (WindowState == FormWindowState.Maximized) {
                beforMaxSize = true;
            }
            else {
                beforMaxSize = false;
            }
        }

        public void DataWindowOpen() {
            // A minimized window is restored to maximized or normal according to the remembered
            // flag, and the flag is then cleared. A window that is not minimized is only
            // activated.
            if (WindowState == FormWindowState.Minimized) {
                if (maxiSizeReturn) {
                    WindowState = FormWindowState.Maximized;
                }
                else {
                    WindowState = FormWindowState.Normal;
                }
                maxiSizeReturn = false;
            }
            else {
                Activate();
            }
        }
        #endregion

        #region メニューボタン関連

        private void menuStrip1_MenuActivate(object sender, EventArgs e) {
            // menuOpen stays true from menu activation until deactivation, and activation also
            // clears altKeyDown.
            menuOpen = true;
            altKeyDown = false;
        }

        private void menuStrip1_MenuDeactivate(object sender, EventArgs e) {
            menuOpen = false;
        }
        #endregion

        
        #region ComboBoxの状態を制御

        private void queryDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            // On the first left click in a data row after a cell was left, columns 0, Count and 4
            // get an F4 key press, which opens a combo box's drop-down list.
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && oneClick) {
                switch (e.ColumnIndex) {
                    case 0:
                    case (int)QueryColumnType.Count:       //コピー数コンボボックス
                    case 4:
                        SendKeys.Send("{F4}");
                        break;
                    default:
                        break;
                }
            }
            // Cleared after every click, and also by KeyUp and CellMouseUp. Only CellLeave sets it
            // again.
            oneClick = false;
        }

        private void queryDataGridView_CellLeave(object sender, DataGridViewCellEventArgs e) {
            oneClick = true;
        }

        private void queryDataGridView_KeyUp(object sender, KeyEventArgs e) {
            oneClick = false;
        }

        private void queryDataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e) {
            oneClick = false;
        }

        private void ClearQueryTemp()
        {
            queryTempList.Clear();
        }
        #endregion

        /// <summary>
        /// 引数無しで呼び出します。
        /// </summary>
        /// <returns>FrameTable</returns>
        internal FrameTable GetAllFrameTable() {
            try {
                // Builds the merged table and attaches it to a clone of Table.
                DataTable dt = MargeQueryTable(true);
                FrameTable ds = Table.Clone();
                ds.DataTable = dt;
                return ds;
            }
            catch {
                // On any exception the user is warned and Table itself is returned instead of a
                // clone.
                MessageBox.Show(Resources.Message_CloneError,
                    Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return Table;
            }
        }

        internal void ChangeView()
        {

            // Every item shown here follows ReferenceDBSetting, so turning the setting off hides
            // the query panel, the Count and Checked columns, and the Edit, Import and option
            // menus.
            queryPanel.Visible = UserSettings.Current.ReferenceDBSetting;

            optionToolStripMenuItem.Visible = UserSettings.Current.ReferenceDBSetting;

            GridView.Columns[(int)QueryColumnType.Count].Visible = UserSettings.Current.ReferenceDBSetting;

            GridView.Columns[(int)QueryColumnType.Checked].Visible = UserSettings.Current.ReferenceDBSetting;

            menuEdit.Visible = UserSettings.Current.ReferenceDBSetting;
            menuEditUndo.Visible = UserSettings.Current.ReferenceDBSetting;
            menuEditRedo.Visible = UserSettings.Current.ReferenceDBSetting;

            menuImport.Visible = UserSettings.Current.ReferenceDBSetting;

            optionToolStripMenuItem.Visible = UserSettings.Current.ReferenceDBSetting;
            if (UserSettings.Current.ReferenceDBSetting == false) {
                // Without the reference DB, the grid fills the form, is read-only, uses cell
                // selection and has no context menu.
                dataGridView1.Dock = DockStyle.Fill;
                dataGridView1.ContextMenuStrip = null;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                dataGridView1.ReadOnly = true;
            }
            else {
                dataGridView1.ContextMenuStrip = contextMenuStrip;
                dataGridView1.Dock = DockStyle.None; 
                // The vertical margin is the caption plus menu height plus two frame borders. For
                // example, 23 + 24 + 2 × 4 = 55; a form 600 high with a 100-high query panel then
                // gives a grid height of 445. The four-side anchor keeps the grid sized with the
                // form afterwards.
                dataViewMargineH = SystemInformation.CaptionHeight + menuStrip1.Height + SystemInformation.FrameBorderSize.Height * 2; 
                dataViewMargineW = SystemInformation.FrameBorderSize.Width * 2;
                dataGridView1.Width = this.Size.Width - dataViewMargineW;
                dataGridView1.Height = this.Size.Height - queryPanel.Height - dataViewMargineH; 
                dataGridView1.Anchor = ((AnchorStyles)
                    (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
                dataGridView1.ReadOnly = false;
            }
        }

        internal void SetPrinterInfo() {
            // Mirrors the printer setting that takes copies from the record count onto the
            // checkbox.
            setCopiesCheckBox.Checked = PrintInfo.CopiesFromRecordNum;
        }

        private void queryDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            // New query rows receive their default combo values.
            SetDefaultCombo();
        }

        private void queryDataGridView_Leave(object sender, EventArgs e) {
            currentSet();
        }

        private void ImageFrameWindow_Deactivate(object sender, EventArgs e) {
            // Skipped while detachEditEnd is set. A modal warning shown from CellValidating
            // deactivates the form, and the flag keeps this handler from ending the edit and
            // repeating the check at that moment.
            if (!detachEditEnd)
            {
                dataGridView1.EndEdit();
            //権限設定時　input値チェック
            if (AManage != null && AManage.ManagementMode && AManage.IsAuthorityManagement && dataGridView1.CurrentCell != null)
            {

                // Checks the current cell against the other rows for a duplicate ID while
                // authority management is active.
                bool IdDuplicateCheck = AuthorityIdDuplicateCheck(dataGridView1.CurrentCell.RowIndex, dataGridView1.CurrentCell.ColumnIndex);
                if (!IdDuplicateCheck)
                {
                    MessageBox.Show("IDに設定されている項目データに重複があります。該当データをクリアします。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    try
                    {
                        // bf runs with grid events detached. The finally block reattaches them
                        // even if bf throws, and the exception is swallowed.
                        DetachEvent();
                        if (bf != null)
                        {
                            bf(null, null);
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        AttachEvent();
                    }
                }
            }
        	}
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Reset on every validation. They are set again only when a duplicate ID is rejected
            // below.
            badColunmIndex = -1; badRowIndex = -1;
            if (!detachEditEnd)
            {
                //EditEnd（Value Chang）だとLostFocusとの呼び出しがかぶる可能性が高い
                if (dataGridView1.CurrentCell.RowIndex != dataGridView1.RowCount - 1)
                {
                    dataGridView1.EndEdit();      //Value Chang 
                }
                //↑EndEditをすると、他の処理で処理に必要なみ、データが残っているのにそれを消してしまう場合があるので、
                // 削除行を編集でEndEditしてもよい状態では削除直前にEndEditを走らせる。

                //権限設定時　input値チェック
                if (AManage != null && AManage.ManagementMode && AManage.IsAuthorityManagement)
                {
                    // false.ToString() is "False", so a cell whose text is exactly "False" (for
                    // example, an unchecked checkbox) skips the check. This return, like the next
                    // one, leaves the whole handler, so the copy-count clamp below is skipped as
                    // well.
                    if (e.FormattedValue.ToString() == false.ToString()) 
                        return;
                    if (DuringAllTableView)
                        return;
                    if (dataGridView1.CurrentCell != null)
                    {

                        bool IdDuplicateCheck = AuthorityIdDuplicateCheckData(e.RowIndex, e.ColumnIndex, e.FormattedValue.ToString());

                        if (!IdDuplicateCheck)
                        {
                            try
                            {
                                // Set for the duration of the message box and bf, so
                                // ImageFrameWindow_Deactivate does nothing while the modal box
                                // takes activation. The finally block always clears it.
                                detachEditEnd = true;
                                MessageBox.Show("IDに設定されている項目データに重複があります。該当データをクリアします。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                try
                                {
                                    DetachEvent();
                                    if (bf != null)
                                    {
                                        bf(null, null);
                                    }
                                }
                                catch
                                {
                                }
                                finally
                                {
                                    AttachEvent();
                                }
                            }
                            catch
                            {
                            }
                            finally
                            {
                                detachEditEnd = false;
                            }
                            badRowIndex = e.RowIndex;
                            badColunmIndex = e.ColumnIndex;    //AttachEventでIndex情報が見つからなくなるので取っておく
                        }
                    }
                }

                // Reads the cell's Value, which the EndEdit above has committed except on the last
                // row. Values above 9999 are clamped: "12000" becomes "9999". Input that
                // UInt32.Parse rejects, such as "-3", "abc" or "5000000000", throws, which empties
                // the cell and unchecks the Checked column.
                if (e.ColumnIndex == (int)QueryColumnType.Count)
                {
                    try
                    {
                        if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && e.RowIndex > -1 && dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != string.Empty)
                        {
                            UInt32 CountCheck = UInt32.Parse(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                            if (CountCheck > 9999)
                            {
                                CountCheck = 9999;
                                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "9999";
                            }
                        }
                    }
                    catch
                    {
                        if (e.RowIndex > -1)
                        {
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                            dataGridView1.Rows[e.RowIndex].Cells[(int)QueryColumnType.Checked].Value = false;
                        }
                    }
                }
            }
        }

        private void dataGridView1_ColumnTitleChanged(object sender, FrameDataGridView.ColumnTitleChangedEventArgs e) {
            // A title change always invokes bf when it is set, with no check of eventStop.
            if (bf != null) {
                bf(null,null);
            }
        }
    }
}
