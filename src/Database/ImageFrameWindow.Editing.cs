/*
 * Editing side of a form whose grid shows a frame table: it exposes state flags and events,
 * handles keys, and runs cut, copy, paste, delete, clear, undo and redo. Most commands first check
 * the product type and UserSettings.Current.ReferenceDBSetting, then call the grid's own
 * operation, then notify the handlers subscribed through ResetFrameText so frames pick up the
 * changed data. QueryExecute switches the grid into extraction mode, where sorting and row adding
 * are turned off and paste is range-checked against the rows recorded by copy or cut in
 * selectedCellRowIndex. Under authority management, paste backs the table up into tableBackUp
 * first. IsIdDuplicate then compares the pasted result with that backup, blanks newly duplicated
 * IDs and DBUpdate applies the corrected table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;


namespace EvvoDex.Template.Database
{
    public partial class ImageFrameWindow : Form
    {
        /// <summary>
        /// ファイル新規作成フラグ
        /// </summary>
        public bool FileNew
        {
            get
            {
                return fileNew;
            }
            set { fileNew = value; }
        }


        /// <summary>
        /// Distinct row indices of the last selection. GetSelectedCellRow fills it on copy and cut,
        /// and GetselectedRowID fills it on row delete. CheckRange sorts it and uses its span to
        /// limit paste during extraction.
        /// </summary>
        private List<int> selectedCellRowIndex = new List<int>();

        /// <summary>
        /// データ一行削除
        /// </summary>
        public bool ColmunDelete
        {
            get
            {
                return colmunDelete;
            }
            set { colmunDelete = value; }
        }

        /// <summary>
        /// クエリー実行済み
        /// </summary>
        public event EventHandler queryExecuteEvent
        {
            add { aw += value; }
            remove { aw -= value; }
        }
        public bool QueryExecute
        {
            get
            {
                return queryExecute;
            }
            set
            {
                // Turning extraction on enables the ReloadDB button and turns off sorting and
                // new-row adding, so the grid cannot grow past the extracted rows. Turning it off
                // also resets AllRowColumn and clears the query temp data.
                queryExecute = value;
                this.ReloadDB.Enabled = value;
                if (!value)
                {
                    // Goes through the AllRowColumn property, so QueryAllRowEditableSet runs only
                    // if the flag was true before.
                    AllRowColumn = false;
                    ClearQueryTemp();
                }
                dataGridView1.CanSort = !value;
                dataGridView1.AllowUserToAddRows = !value;
                // queryExecuteEvent subscribers are notified on every assignment, even when the
                // value does not change.
                aw(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts true. toolFileNew_Click sets it to false only when the save check returns false
        /// and the new-file step is abandoned.
        /// </summary>
        private bool dbNew = true;
        public bool DbNew
        {
            get
            {
                return dbNew;
            }
            set { dbNew = value; }
        }
        /// <summary>
        /// ドキュメント部数情報
        /// </summary>
        public EvvoDex.Template.Printing.CustomSettingInfo PrintInfo
        {
            get
            {
                return printInfo;
            }
            set { printInfo = value; }
        }
        private List<int> copiesList = new List<int>();
        public List<int> CopiesList
        {
            get
            {
                return copiesList;
            }
            set { copiesList = value; }
        }

        /// <summary>
        /// ALL行かのフラグ
        /// </summary>
        private bool AllRowColumn
        {
            get
            {
                return allRowColumn;
            }
            set
            {
                // QueryAllRowEditableSet runs only on a real change, and before the new value is
                // stored. Assigning the same value again does nothing.
                if ((allRowColumn != value) == true)
                {
                    QueryAllRowEditableSet(value);
                }
                allRowColumn = value;
            }
        }
        private int dataViewMargineH = 60;
        private int dataViewMargineW = 8;

        /// <summary>
        /// 認証保護に関する情報格納クラス
        /// </summary>
        public EvvoDex.Template.Authority.AuthorityManagement AManage
        {
            get { return aManage; }
            set { aManage = value; }
        }
        public event EventHandler DataBaseSelectChanged
        {
            add { ax += value; }
            remove { ax -= value; }
        }


        /// <summary>
        /// 印刷終了時に発生するイベント
        /// </summary>
        public event EventHandler DBProgressEnd
        {
            add { ay += value; }
            remove { ay -= value; }
        }


        /// <summary>
        /// 取り込み終了時に発生するイベント
        /// </summary>
        public event EventHandler DBImportEnd
        {
            add { az += value; }
            remove { az -= value; }
        }

        public EvvoDex.Template.Tools.ToolManager TManager
        {
            get { return tManager; }
            set { tManager = value; }
        }

        /// <summary>
        /// 一括印刷画面コール
        /// </summary>
        public event EventHandler PrintDlgOpenCall
        {
            add { ba += value; }
            remove { ba -= value; }
        }

        /// <summary>
        /// DB設定画面コール
        /// </summary>
        public event EventHandler OpenDatabaseCall
        {
            add { bb += value; }
            remove { bb -= value; }
        }
        /// <summary>
        /// 連番画面コール
        /// </summary>
        public event EventHandler NumericMaxSetCall
        {
            add { bc += value; }
            remove { bc -= value; }
        }

        /// <summary>
        /// データベースクリア
        /// </summary>
        public event EventHandler ClearDataBaseCall
        {
            add { bd += value; }
            remove { bd -= value; }
        }
        /// <summary>
        /// DB変更時、テーブル更新するコール
        /// </summary>
        public event EventHandler UpdateTable
        {
            add { be += value; }
            remove { be -= value; }
        }

        /// <summary> 編集中のドキュメント</summary>
        public EvvoDex.Template.Documents.Document ActiveDocument
        {
            get
            {
                return activeDocument;
            }
            set
            {
                activeDocument = value;
            }
        }
        private string dbPath = string.Empty;

        public string DbPath
        {
            get
            {
                return dbPath;
            }
            set { dbPath = value; }
        }

        List<string> colmunsName = new List<string>();

        public List<string> ColmunsName
        {
            get
            {
                return colmunsName;
            }
            set { colmunsName = value; }
        }

        private bool conditionKind = true;

        public bool BDBOpen
        {
            get
            {
                return bDBOpen;
            }
            set
            {
                bDBOpen = value;
                // Once the database is marked open and rows exist, a current cell is guaranteed,
                // because code such as CheckRange and menuEditDelete_Click reads CurrentCell.
                if (value && (dataGridView1.Rows.Count > 0) && (dataGridView1.CurrentCell == null))
                {
                    this.SetDefaultCurrentCell();
                }
            }
        }
        public bool DBInfoExp
        {
            get
            {
                return dBInfoExp;
            }
            set { dBInfoExp = value; }
        }

        /// <summary>
        /// データ更新
        /// </summary>
        public event EventHandler ResetFrameText
        {
            add { bf += value; }
            remove { bf -= value; }
        }
        /// <summary>
        /// DataView管理テーブル
        /// </summary>
        public FrameTable Table
        {
            get
            {
                return _table;
            }
            set
            {
                // Assigning the same table instance again is a no-op; only a different table is
                // rebound.
                if (value != _table)
                {
                    // Offset display to hide frame control columns
                    GridView.OffsetColumns = ConfigSettings.FrameTable.ControlColumns;
                    this._table = value;
                    // A WinForms DataGridView does not accept automatically sorted columns in
                    // ColumnHeaderSelect mode, so selection falls back to cell mode before the new
                    // table's columns are bound.
                    if (dataGridView1.SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect)
                    {
                        dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    }
                    GridView.Table = _table.DataTable;
                    if (dataGridView1.CurrentCell == null)
                    {
                        try
                        {
                            // Column 3 is the first column after the three control columns
                            // (Target, Id, Copies). If the table has no rows, the exception is
                            // swallowed and no current cell is set.
                            dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[3];
                        }
                        catch
                        {
                        }
                    }
                    // Rebinding recreates the columns, so the control-column headers, names and
                    // visibility must be applied again after every table change.
                    SetDefaultClmAttrib();
                }
            }
        }

        List<DataTable> queryTempList = new List<DataTable>();
        public List<DataTable> QueryTempList
        {
            get { return queryTempList; }
            set { queryTempList = value; }
        }

        /// <summary>
        /// 先頭の管理列の見出しと表示を設定する
        /// </summary>
        private void SetDefaultClmAttrib()
        {
            // Columns 0 to 2 are the control columns: 0 is the print-target check, 1 the ID (kept
            // hidden) and 2 the copy count. Programmatic sort mode means clicking their headers
            // does not sort by itself.
            GridView.Columns[0].HeaderText = "印刷対象";
            GridView.Columns[0].Name = "Target";
            GridView.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            GridView.Columns[0].Visible = true;
            GridView.Columns[1].HeaderText = "ID";
            GridView.Columns[1].Name = "Id";
            GridView.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
            GridView.Columns[1].Visible = false;
            GridView.Columns[2].HeaderText = "印刷部数";
            GridView.Columns[2].Name = "Copies";
            GridView.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
            GridView.Columns[2].Visible = true;
            ChangeView();
        }

        private string thEndMsg = string.Empty;

        public ImageFrameWindow()
        {
            InitializeComponent();
            // The grid's own context menu is frameContextMenuStrip, while contextMenuStrip's
            // Closed event is tracked separately through contextOpen.
            this.dataGridView1.ContextMenuStrip = frameContextMenuStrip;
            this.dataGridView1.CellParsing += new DataGridViewCellParsingEventHandler(dataGridView1_CellParsing);
            dataGridView1.ColumnsChanged += new EventHandler(dataWindow1_ColumnsChanged);
            UtilityResource.SetIcon(this);
            // The lite product allows single selection only and disables the cut, copy, paste and
            // replace menu items. SEMenuDisable(false) sets each of them to Enabled = false.
            if (PRODUCT_TYPE.LABEL_CREATE_LITE == Program.pType)
            {
                this.dataGridView1.MultiSelect = false;
                SEMenuDisable(false);
            }
            this.dataGridView1.KeyDown += new KeyEventHandler(dataGridView1_KeyDown);
            this.dataGridView1.CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(dataGridView1_CellContextMenuStripNeeded);
            contextMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(contextMenuStrip_Closed);
            // Losing focus clears the cell selection unless a menu is open; see
            // uniqueDataWindowFrame_LostFocus.
            this.dataGridView1.LostFocus += uniqueDataWindowFrame_LostFocus;
            this.MinimumSize = new System.Drawing.Size(270, 330);

        }
        /// <summary>
        /// メニュー閉じたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void contextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Once the menu closes, later focus losses clear the selection again.
            contextOpen = false;
        }


        void uniqueDataWindowFrame_LostFocus(object sender, EventArgs e)
        {
            // While a menu or context menu is open, the selection is kept, because menu commands
            // such as CellClear act on SelectedCells.
            if (menuActive || contextOpen)
            {
                return;
            }
            //バーコートウインドウにフォーカスが移動した時に、選択状態を解除
            this.DbSelectClear(this.dataGridView1);
        }

        /// <summary>
        /// ＤＢの選択状態を解除する
        /// </summary>
        /// <param name="db">対象のＤＢグリッド</param>
        private void DbSelectClear(DataGridView db)
        {
            // Only the Selected flags are reset; CurrentCell stays where it was.
            DataGridViewSelectedCellCollection cellCol = db.SelectedCells;
            foreach (DataGridViewCell cell in cellCol)
            {
                cell.Selected = false;
            }
        }
        /// <summary>
        /// 右クリック時に選択処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dataGridView1_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            int clm = e.ColumnIndex;
            // A negative column index means the row header was right-clicked, and nothing is
            // selected.
            if (clm < 0)
            {
                return;
            }
            // Without a current cell, row 0 is used. Otherwise the current row is kept and only
            // the column moves to the clicked one; e.RowIndex is not used.
            if (dataGridView1.CurrentCell == null)
            {
                dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[clm];
            }
            else
            {
                dataGridView1.CurrentCell = dataGridView1.Rows[this.dataGridView1.CurrentCell.RowIndex].Cells[clm];
            }
            // Stored so the context menu commands know which row and column the right-click
            // targeted.
            rightSelectedRow = this.dataGridView1.CurrentCell.RowIndex;
            rightSelectedCell = clm;
        }

        /// <summary>
        /// ＤＢでのキー操作時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // When ReferenceDBSetting is off, Delete is swallowed completely and the grid is never
            // cleared.
            if (!UserSettings.Current.ReferenceDBSetting && e.KeyValue == (int)Keys.Delete)
            {
                e.Handled = true;
                return;
            }
            //Deleteキー
            if (e.KeyValue == (int)Keys.Delete)
            {
                // In extraction with all-rows mode, Delete is blocked so the extracted rows cannot
                // be cleared.
                if (this.QueryExecute && this.AllRowColumn)
                {
                    e.Handled = true;
                    return;
                }
                this.CellClear(dataGridView1.SelectedCells);
                this.SetCurrentCellEnter(false);
            }
            if (!menuOpen)
            {
                // KeyData XOR KeyCode leaves only the modifier bits, so the test is true only when
                // Alt is the sole modifier. For example, Alt+F gives Alt (true), but Ctrl+Alt+F
                // gives Control|Alt (false).
                if ((e.KeyData ^ e.KeyCode) == Keys.Alt)
                {
                    altKeyDown = true;
                }
                else
                {
                    altKeyDown = false;
                }
            }
            // Menu enable states are refreshed after every key, whatever branch ran.
            this.EditMenueEableDisable();
            return;
        }
        /// <summary>
        /// ＤＢの各選択セルごとに初期化
        /// </summary>
        /// <param name="cellCollection">選択中のセルのコレクション</param>
        private void CellClear(DataGridViewSelectedCellCollection cellCollection)
        {
            try
            {
                List<string> idList = new List<string>();
                List<DataGridViewCell> idCells = new List<DataGridViewCell>();
                // During extraction, the values of selected ID cells are saved first. They are
                // written back after the grid's Clear, with events detached, so clearing never
                // blanks the IDs of extracted rows.
                if (this.QueryExecute)
                {
                    SaveIDList(idList, cellCollection, idCells);
                }
                dataGridView1.Clear();
                if (this.QueryExecute && idList.Count > 0 && idCells.Count > 0)
                {
                    try
                    {
                        DetachEvent();
                        LoadIDList(idList, idCells);
                    }
                    finally
                    {
                        AttachEvent();
                    }
                }

                // Clearing a copy-count cell (column 2) also unchecks that row's print target
                // (column 0). For example, clearing the copies cell of row 4 sets row 4's Target
                // to false.
                for (int i = 0; i < cellCollection.Count; i++)
                {
                    if (cellCollection[i].ColumnIndex == 2)
                    {
                        dataGridView1.Rows[cellCollection[i].RowIndex].Cells[0].Value = false;
                    }
                }
                // Frames are refreshed from the changed data. Any exception in the whole sequence
                // is only logged and not rethrown.
                if (bf != null)
                {
                    bf(null, EventArgs.Empty);
                }
            }
            catch (Exception err)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "KeyDown Error!!! {0}", err.Message);
            }

        }
        /// <summary>
        /// 削除した時に、抽出中データの場合、ID欄を元のデータに戻す。
        /// </summary>
        /// <param name="idList"></param>
        /// <param name="idCells"></param>
        private void LoadIDList(List<string> idList, List<DataGridViewCell> idCells)
        {
            // idList[i] and idCells[i] were added together in SaveIDList, so each ID goes back to
            // its own cell whatever the loop order.
            for (int i = idCells.Count - 1; i >= 0; i--)
            {
                idCells[i].Value = idList[i];
            }
        }

        /// <summary>
        /// 削除する前に抽出中データのID欄を記憶しておく
        /// </summary>
        /// <param name="idList"></param>
        /// <param name="collection"></param>
        /// <param name="idCells"></param>
        private void SaveIDList(List<string> idList, DataGridViewSelectedCellCollection collection, List<DataGridViewCell> idCells)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                // Only ID-column cells with a non-null value are recorded; ID cells that were
                // already null stay cleared.
                if (collection[i].ColumnIndex == 1 && dataGridView1.Rows[collection[i].RowIndex].Cells[1].Value != null)
                {
                    idList.Add(dataGridView1.Rows[collection[i].RowIndex].Cells[1].Value.ToString());
                    idCells.Add(collection[i]);
                }
            }
        }

        /// <summary>
        ///値をフォーマットする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dataGridView1_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // The edit is committed later, on the idle event, after parsing finishes; see
            // Application_Idle.
            Application.Idle += new EventHandler(Application_Idle);
            // Only the cell recorded in badColunmIndex and badRowIndex gets the forced empty
            // value. Resetting both to -1 limits this to one parse.
            if (badColunmIndex == e.ColumnIndex && badRowIndex == e.RowIndex)
            {
                // 値を強制的に入れちゃう。
                // 既に存在するかのチェック無し。
                e.Value = string.Empty;
                e.ParsingApplied = true;
                badColunmIndex = -1;
                badRowIndex = -1;
            }
        }

        /// <summary>
        /// アイドル時に編集を確定します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Application_Idle(object sender, EventArgs e)
        {
            try
            {
                // The handler detaches itself and ends the edit only when ReferenceDBSetting is
                // on. Otherwise it stays subscribed and runs again on the next idle pass.
                // Exceptions are ignored.
                if (UserSettings.Current.ReferenceDBSetting)
                {
                    Application.Idle -= new EventHandler(Application_Idle);
                    dataGridView1.EndEdit();
                }
            }
            catch
            {
            }
        }




        private void SEMenuDisable(bool state)
        {
            menuEditCut.Enabled = state;
            menuEditCopy.Enabled = state;
            menuEditPaste.Enabled = state;
            menuEditReplace.Enabled = state;
        }

        private void FrameDataWindow_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The character is swallowed unless ctrlPress is set and the character is 'F' or 'O'.
            if (ctrlPress == true)
            {
                if ((e.KeyChar != (char)'F') && (e.KeyChar != (char)'O'))
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        private void FrameDataWindow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Control)
            {
                ctrlPress = true;
            }
            else
            {
                ctrlPress = false;
            }
        }
        /// <summary>
        /// Exposes the grid typed as FrameDataGridView; Table and SetDefaultClmAttrib work through
        /// this property.
        /// </summary>
        public EvvoDex.Library.Controls.FrameDataGridView GridView
        {
            get
            {
                return dataGridView1;
            }
        }

        public void toolEditUndo_Click(object sender, System.EventArgs e)
        {
            if (PRODUCT_TYPE.LABEL_CREATE_LITE != Program.pType)
            {
                // Undo is unavailable in the lite product. After a successful call, frames are
                // refreshed.
                this.dataGridView1.Undo();
                if (bf != null)
                {
                    bf(null, EventArgs.Empty);
                }
            }
        }

        public void toolEditRedo_Click(object sender, System.EventArgs e)
        {
            if (PRODUCT_TYPE.LABEL_CREATE_LITE != Program.pType)
            {
                // ColmunDelete is true only while Redo runs, so handlers that read it during the
                // redo see a deletion context.
                ColmunDelete = true;
                this.dataGridView1.Redo();
                ColmunDelete = false;
                if (bf != null)
                {
                    bf(null, EventArgs.Empty);
                }
            }
        }

        public void toolEditCopy_Click(object sender, System.EventArgs e)
        {
            if ((PRODUCT_TYPE.LABEL_CREATE_LITE != Program.pType) && UserSettings.Current.ReferenceDBSetting)
            {
                // The rows of the copied selection are recorded before copying, so a later paste
                // during extraction can check whether the copied span fits.
                this.GetSelectedCellRow();
                this.dataGridView1.Copy();
            }
        }

        private void GetSelectedCellRow()
        {
            // Duplicates are skipped, so cells selected in rows 2, 2 and 5 give [2, 5]. The order
            // follows the selection collection; CheckRange sorts it later.
            selectedCellRowIndex.Clear();
            for (int i = 0; i < this.dataGridView1.SelectedCells.Count; i++)
            {
                if (this.selectedCellRowIndex.Contains(this.dataGridView1.SelectedCells[i].RowIndex) == false)
                {
                    this.selectedCellRowIndex.Add(this.dataGridView1.SelectedCells[i].RowIndex);
                }
            }
        }
        private void GetselectedRowID()
        {
            selectedCellRowIndex.Clear();
            for (int i = 0; i < this.dataGridView1.SelectedRows.Count; i++)
            {
                // If reading Index throws, row 0 is recorded instead.
                int id = 0;
                try
                {
                    id = this.dataGridView1.SelectedRows[i].Index;
                }
                catch
                {
                }
                if (this.selectedCellRowIndex.Contains(id) == false)
                {
                    this.selectedCellRowIndex.Add(id);
                }
            }
        }


        public void toolEditPaste_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((PRODUCT_TYPE.LABEL_CREATE_LITE != Program.pType) && UserSettings.Current.ReferenceDBSetting == true)
                {
                    bool range = true;
                    // Only the CARD_SE product in extraction checks the paste range; everywhere
                    // else the paste always proceeds. Exceptions, including one from CheckRange,
                    // are logged and the paste is skipped.
                    if (this.queryExecute && Program.pType == PRODUCT_TYPE.CARD_SE)
                    {
                        range = this.CheckRange();
                    }
                    if (range)
                    {
                        Paste();
                    }
                }
            }
            catch (Exception err)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "Paste Error!!! {0}", err.Message);
            }
        }
        /// <summary>
        /// 貼り付け後のデータでID欄の重複をチェックし、重複したIDをクリアしたテーブルを返す。
        /// </summary>
        /// <param name="duplicate"></param>
        /// <param name="backPosition"></param>
        private DataTable IsIdDuplicate(ref bool duplicate, ref int backPosition)
        {
            DataTable checkedCopyTable = null;
            //クエリ実行時
            if (QueryExecute)
            {
                checkedCopyTable = MargePureTable();
                QueryDuplicateCheck(ref duplicate, checkedCopyTable, dataGridView1.Table.Rows.Count, ref backPosition);
                if (duplicate)
                {
                    checkedCopyTable = GetTable(checkedCopyTable, 0, dataGridView1.Table.Rows.Count);
                }
            }
            else
            {
                //通常時
                checkedCopyTable = dataGridView1.Table.Copy();
                // Outside extraction, a copy of the whole grid table is checked, so the grid
                // itself is not touched until DBUpdate.
                NonQueryDuplicateCheck(ref duplicate, checkedCopyTable, ref backPosition);
            }

            return checkedCopyTable;
        }


        private void NonQueryDuplicateCheck(ref bool duplicate, DataTable table, ref int backPosition)
        {
            // Relies on tableBackUp holding the table as it was before the paste; AuthorityPaste
            // sets it.
            int idCol = AManage.GetIDColmnIndex();
            List<string> idStore = new List<string>();
            List<string> duplicateList = new List<string>();
            // First pass: the first occurrence of each non-empty ID goes to idStore, and each
            // later occurrence goes to duplicateList. An ID seen three times is added to
            // duplicateList twice.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (table.Rows[i].ItemArray[idCol].ToString() != string.Empty)
                {
                    if (!idStore.Contains(table.Rows[i].ItemArray[idCol].ToString()))
                    {
                        idStore.Add(table.Rows[i].ItemArray[idCol].ToString());
                    }
                    else
                    {
                        duplicateList.Add(table.Rows[i].ItemArray[idCol].ToString());
                    }
                }
            }
            // Second pass: a row is blanked if its current ID is duplicated and its pre-paste ID
            // was not. Rows past the backup's length are always treated as new. Example: backup
            // [A, B], after paste [A, A], so duplicateList is [A]. Row 0's old A is a duplicate,
            // so it is kept. Row 1's old B is not, so it is blanked and backPosition becomes 1.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (tableBackUp.Rows.Count <= i)
                {
                    if (duplicateList.Contains(table.Rows[i].ItemArray[idCol].ToString()))
                    {
                        duplicate = SetEmptyData(duplicate, table, idCol, i);
                        backPosition = i;
                    }
                }
                else
                {
                    if (!duplicateList.Contains(tableBackUp.Rows[i].ItemArray[idCol].ToString()))
                    {
                        if (duplicateList.Contains(table.Rows[i].ItemArray[idCol].ToString()))
                        {
                            duplicate = SetEmptyData(duplicate, table, idCol, i);
                            backPosition = i;
                        }
                    }
                }
            }
        }

        private static bool SetEmptyData(bool duplicate, DataTable table, int idCol, int i)
        {
            // ItemArray returns a copy, so the edited array must be assigned back for the row to
            // change. The method always returns true.
            object[] row = table.Rows[i].ItemArray;
            row.SetValue(string.Empty, idCol);
            table.Rows[i].ItemArray = row;
            duplicate = true;
            return duplicate;
        }

        private DataTable GetTable(DataTable dt, int startIndex, int lastIndex)
        {
            DataTable sendTable = new DataTable();
            // Clone copies only the schema. ImportRow then copies rows startIndex to lastIndex-1
            // with their values and row state, so lastIndex must not exceed dt.Rows.Count.
            sendTable = dt.Clone();
            for (int i = startIndex; i < lastIndex; i++)
            {
                DataRow dataRow = dt.NewRow();
                dataRow = dt.Rows[i];
                sendTable.ImportRow(dataRow);
            }
            return sendTable;
        }


        private void QueryDuplicateCheck(ref bool duplicate, DataTable dt, int changeRange, ref int backPosition)
        {
            int idCol = AManage.GetIDColmnIndex();
            List<string> idStore = new List<string>();
            List<string> duplicateList = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i].ItemArray[idCol].ToString() != string.Empty)
                {
                    if (!idStore.Contains(dt.Rows[i].ItemArray[idCol].ToString()))
                    {
                        idStore.Add(dt.Rows[i].ItemArray[idCol].ToString());
                    }
                    else
                    {
                        duplicateList.Add(dt.Rows[i].ItemArray[idCol].ToString());
                    }
                }
            }
            // Only the first changeRange rows are examined, and tableBackUp is indexed over the
            // same range, so the backup must have at least changeRange rows.
            for (int i = 0; i < changeRange; i++)
            {
                if (!duplicateList.Contains(tableBackUp.Rows[i].ItemArray[idCol].ToString()))
                {
                    if (duplicateList.Contains(dt.Rows[i].ItemArray[idCol].ToString()))
                    {
                        duplicate = SetEmptyData(duplicate, dt, idCol, i);
                        backPosition = i;
                    }
                }
            }
        }

        private void Paste()
        {
            // The ID-checked paste is used only when an AManage exists, it is in management mode
            // and the document is under authority management. Otherwise the grid pastes directly.
            if (AManage != null && AManage.ManagementMode && AManage.IsAuthorityManagement)
            {
                //管理モードかつ認証保護対象ドキュメントのみ
                AuthorityPaste();
            }
            else
            {
                this.dataGridView1.Paste();
            }
            // Frames are refreshed after either paste path, whether or not any IDs were blanked.
            if (bf != null)
            {//Frameにデータセットさせる
                bf(null, EventArgs.Empty);
            }
        }
        private void AuthorityPaste()
        {
            // The backup must be taken before pasting. It is the reference for which IDs already
            // existed, and rows that already had a duplicated ID keep it.
            tableBackUp = dataGridView1.Table.Copy();
            this.dataGridView1.Paste();
            //ID項目に重複がないかの確認
            bool duplicate = false;
            int backPosition = 0;
            DataTable checkedCopyTable = IsIdDuplicate(ref duplicate, ref backPosition);
            if (duplicate)
            {
                //クリア
                detachEditEnd = true;
                // When duplicate is true, the user is warned first. Then the table with blanked
                // IDs replaces the grid data and is shared through AppShareCommand.dbTable.
                MessageBox.Show("IDに設定されている項目データに重複があります。該当データをクリアします。", EvvoDex.Template.Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                
                DBUpdate(checkedCopyTable);
                AppShareCommand.dbTable = checkedCopyTable;
                // The cursor moves to the ID cell of the last row that was blanked.
                dataGridView1.CurrentCell = dataGridView1.Rows[backPosition].Cells[AManage.GetIDColmnIndex()];
                detachEditEnd = false;
            }
        }

        private bool CheckRange()
        {
            // Without a current cell, the range check fails and nothing is pasted.
            if (this.dataGridView1.CurrentCell != null)
            {
                int currentRow = this.dataGridView1.CurrentCell.RowIndex;
                if (currentRow == this.dataGridView1.Rows.Count - 1 && !QueryExecute)
                {
                    return false;
                }
                int lastRow = dataGridView1.Rows.Count - 1;
                selectedCellRowIndex.Sort();
                // The span is the highest recorded row minus the lowest. For example, copying rows
                // 3 to 5 gives 2; pasting at row 8 of a 10-row grid (last row 9) gives 8 + 2 = 10
                // > 9, so a warning is shown and the paste is refused. If nothing was recorded,
                // indexing the empty list throws.
                int range = ((int)selectedCellRowIndex[selectedCellRowIndex.Count - 1]) - (int)selectedCellRowIndex[0];
                if ((currentRow + range) > lastRow)
                {
                    MessageBox.Show("抽出中は、行の追加になる操作は出来ません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
            return false;
        }

        public void toolEditCut_Click(object sender, System.EventArgs e)
        {
            if ((PRODUCT_TYPE.LABEL_CREATE_LITE != Program.pType) && UserSettings.Current.ReferenceDBSetting)
            {
                try
                {
                    // Rows are recorded before cutting, so a later paste can be range-checked like
                    // a copy.
                    GetSelectedCellRow();
                    this.dataGridView1.Cut();
                    this.SetCurrentCellEnter(false);
                    if (bf != null)
                    {//Frameにデータセットさせる
                        bf(null, EventArgs.Empty);
                    }
                    this.SetCurrentCellEnter(false);
                }
                catch (Exception err)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "Cut Error!!! {0}", err.Message);
                }

            }
        }

        public void toolFileNew_Click(object sender, System.EventArgs e)
        {
            if (PRODUCT_TYPE.LABEL_CREATE_LITE != Program.pType)
            {
                // With ReferenceDBSetting on, the user may decline through CheckDataSave. The grid
                // is then left untouched and DbNew is set to false.
                if (UserSettings.Current.ReferenceDBSetting == true)
                {
                    if (CheckDataSave() == false)
                    {
                        DbNew = false;
                        return;
                    }
                }
                this.dataGridView1.FileNew();
                this.dataGridView1.IsModified = false;
            }
            // In the lite product, the grid is not cleared, yet DbNew is still set to true.
            DbNew = true;
        }

        /// <summary>
        /// 確認画面を出さずにデータベースをクリアする。
        /// </summary>
        public void ClearDBWithoutConfirming()
        {
            if (PRODUCT_TYPE.LABEL_CREATE_LITE != Program.pType)
            {
                // Same clearing as toolFileNew_Click, but without the save check, so unsaved
                // changes are dropped.
                this.dataGridView1.FileNew();
                this.dataGridView1.IsModified = false;
            }
            DbNew = true;
        }
        /// <summary>
        /// セルの中身の削除（CELL単位）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void menuEditClear_Click(object sender, System.EventArgs e)
        {
            if (PRODUCT_TYPE.LABEL_CREATE_LITE != Program.pType)
            {
                // Unlike the Delete key, this path does not check ReferenceDBSetting or the
                // extraction all-rows flag.
                this.CellClear(dataGridView1.SelectedCells);
                this.SetCurrentCellEnter(false);
            }
        }

        public void menuEditDelete_Click(object sender, System.EventArgs e)
        {
            if (PRODUCT_TYPE.LABEL_CREATE_LITE != Program.pType)
            {

                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    // For CARD_SE in management mode with whole columns selected, deletion stops
                    // if the current cell's column is used by the authority settings.
                    if (ActiveDocument.Authority.ManagementMode && this.dataGridView1.Columns.GetColumnCount(DataGridViewElementStates.Selected) > 0)
                    {
                        if (dataGridView1.CurrentCell == null)
                        {
                            return;
                        }
                        string columnName = GetSelectedColumnName(dataGridView1.CurrentCell.ColumnIndex);
                        if (AManage.ColumnUsingCheck(columnName))
                        {
                            MessageBox.Show("管理モードにて設定されている項目は削除できません。\r\n設定変更後処理を行ってください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                try
                {
                    try
                    {
                        // CellEnter is detached while rows are removed and reattached in finally,
                        // even if the deletion throws.
                        this.dataGridView1.CellEnter -= this.dataGridView1_CellEnter;
                        this.GetselectedRowID();
                        colmunDelete = true;
                        // Multi-row selections that include the trailing new row are handled by
                        // LastRowSelectDelete. Everything else uses the grid's Delete. Exceptions
                        // from either are swallowed.
                        if (!LastRowSelectDelete())
                        {
                            this.dataGridView1.Delete();
                        }
                        if (bf != null)
                        {//Frameにデータセットさせる
                            bf(null, EventArgs.Empty);
                        }
                        this.SetCurrentCellEnter(false);
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
                    // If extraction leaves no rows, the user is told and ReloadDB_Click is run to
                    // leave extraction.
                    if (this.dataGridView1.Rows.Count <= 0)
                    {
                        if (this.QueryExecute)
                        {
                            MessageBox.Show("抽出中のデータがすべて削除されました。\n抽出を解除します。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.ReloadDB_Click(null, null);
                        }
                    }
                }
                IsModifyCheck();
            }
        }

        private bool LastRowSelectDelete()
        {
            // Applies only when more than one row is selected, new-row adding is on (which
            // QueryExecute turns off) and the selection includes the grid's last row.
            if (this.dataGridView1.SelectedRows.Count > 1)
            {
                if (dataGridView1.AllowUserToAddRows == false)
                {
                    return false;
                }
                if (dataGridView1.SelectedRows.Contains(this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1]) == false)
                {
                    return false;
                }
                // The last row is deselected before the indices are gathered, so it is not
                // removed.
                dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].Selected = false;

                List<int> id = new List<int>();
                int i;
                for (i = 0; i < dataGridView1.SelectedRows.Count; i++)
                {
                    id.Add(dataGridView1.SelectedRows[i].Index);
                }
                if (id.Count > 0)
                {
                    // An undo snapshot is taken before the table changes, so toolEditUndo_Click
                    // can restore the deleted rows.
                    dataGridView1.MakeUndoPg();
                }
                else
                {
                    return false;
                }
                // Indices are removed from highest to lowest, so earlier removals do not shift
                // later ones. For example, [1, 3, 4] is removed as 4, 3, 1.
                id.Sort();
                id.Reverse();
                DataTable da = dataGridView1.Table.Copy();
                for (int j = 0; j < id.Count; j++)
                {
                    da.Rows.RemoveAt(id[j]);
                }
                // The edited copy replaces the grid data in one step. The last row then becomes
                // both selected and current at column 0.
                DBUpdate(da);
                dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].Selected = true;
                dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0];
                return true;
            }
            return false;
        }

        /// <summary>
        /// 選択したカラム名をを取得する
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private string GetSelectedColumnName(int index)
        {
            // The header text is passed through RejectColmunHeader before it is used as the column
            // name in the ColumnUsingCheck lookup.
            return PrintCommonMethod.RejectColmunHeader(dataGridView1.Columns[index].HeaderText);
        }

        /// <summary>
        /// ファイル保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void toolFileSave_Click(object sender, System.EventArgs e)
        {
            if (PRODUCT_TYPE.LABEL_CREATE_LITE != Program.pType)
            {
                // The save result is kept in DBInfoExp, and the modified flag is cleared only when
                // the save succeeded.
                this.DBInfoExp = this.FileSave();
                if (DBInfoExp)
                {
                    this.dataGridView1.IsModified = false;
                }
            }
        }
    }
}
