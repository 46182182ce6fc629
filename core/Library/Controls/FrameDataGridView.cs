/*
 * Shows a DataTable in a grid and keeps the two in step in both directions. Editing commands
 * (paste, clear, delete, insert, sort, undo) change the table, then call Modified, which rebuilds
 * every grid row from the table and sets both change flags. Typing goes the other way, through
 * OnCellValueChanged or OnUserAddedRow into StoreCell, and the loading flag silences that path
 * while Rebuild fills the grid. Undo and redo keep whole copies of the table, taken before a
 * command or when a cell edit starts, and RestoreTable copies a saved one back into the same table
 * instance.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// セルの挿入方向です。
    /// </summary>
    public enum InsertCellDirection
    {
        /// <summary>右へずらす</summary>
        Right,
        /// <summary>下へずらす</summary>
        Bottom
    }

    /// <summary>
    /// 並べ替えの順序です。数値として読める値は数値の大小で並べます。
    /// </summary>
    public enum SortNumericOrder
    {
        /// <summary>昇順</summary>
        Ascending,
        /// <summary>降順</summary>
        Descending
    }

    /// <summary>
    /// 差し込みデータ(DataTable)を表示、編集するグリッドです。
    /// 先頭のOffsetColumns列は制御列、その後ろがデータ列で、データ列の見出しは「番号:項目名」です。
    /// 表の行の並びとグリッドの行の並びは常に同じです(並べ替えは表の行を並べ替えます)。
    /// グリッドは表にデータバインドせず、表の値を行に写し(Rebuild)、セルの変更を表へ書き戻します。
    /// (Monoのバインドでは新規行に入るだけで表に行が増えるため)
    /// </summary>
    public class FrameDataGridView : DataGridView
    {
        #region 入れ子の型
        /// <summary>
        /// 列タイトル変更イベントのデータです。
        /// </summary>
        public class ColumnTitleChangedEventArgs : EventArgs
        {
        }

        /// <summary>
        /// 列タイトル変更イベントのハンドラです。
        /// </summary>
        public delegate void ColumnTitleChangedEventHandler(object sender, ColumnTitleChangedEventArgs e);
        #endregion

        #region メンバ変数
        /// <summary>
        /// When null, Editable is false and every editing command returns without doing anything.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// Data columns are numbered from 1 starting at this index; e.g. with 2 control columns,
        /// grid column 2 is headed "1:…".
        /// </summary>
        private int offsetColumns;
        /// <summary>
        /// This flag and dataIsModified are set together by each change; only their property
        /// setters clear them.
        /// </summary>
        private bool isModified;
        private bool dataIsModified;
        private bool canSort;
        /// <summary>
        /// The order the next sort will use; SortByColumn flips it after each sort so a repeated
        /// click reverses the order.
        /// </summary>
        private SortNumericOrder sortOrderMode;
        /// <summary>
        /// Index of the column last sorted, or -1; ApplyColumnHeaders shows the sort glyph only on
        /// this column.
        /// </summary>
        private int sortedColumn = -1;
        /// <summary>
        /// Full table copies, newest last; Undo pops from the end of this list and pushes the
        /// current table onto redoList.
        /// </summary>
        private List<DataTable> undoList = new List<DataTable>();
        private List<DataTable> redoList = new List<DataTable>();
        /// <summary>
        /// A copy of the table taken when a cell edit starts; it goes onto undoList only if the
        /// cell's text actually changed, or when a new row is committed.
        /// </summary>
        private DataTable editSnapshot;
        /// <summary>
        /// The cell's text before editing, with null stored as empty, compared against the text
        /// after editing in OnCellEndEdit.
        /// </summary>
        private string editOldValue;
        /// <summary>表の値をグリッドに写している間はtrue(セルの変更を表へ戻さない)</summary>
        private bool loading;
        #endregion

        #region イベント
        /// <summary>
        /// 表示するテーブルが変わったときに発生します。
        /// </summary>
        public event EventHandler TableChanged;

        /// <summary>
        /// 列の構成や見出しが変わったときに発生します。
        /// </summary>
        public event EventHandler ColumnsChanged;

        /// <summary>
        /// 列タイトルが変わったときに発生します。
        /// </summary>
        public event ColumnTitleChangedEventHandler ColumnTitleChanged;
        #endregion

        public FrameDataGridView()
        {
        }

        #region プロパティ
        /// <summary>
        /// 表示するデータテーブルを取得または設定します。
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public DataTable Table
        {
            get { return this.table; }
            set
            {
                // The undo history is not cleared here; ResetUndoRedoPg does that. The sort glyph
                // is reset because the old index would point into a different table.
                this.table = value;
                this.sortedColumn = -1;
                this.Rebuild();
                if (this.TableChanged != null)
                {
                    this.TableChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// データの始まる列番号(先頭の制御列の数)を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int OffsetColumns
        {
            get { return this.offsetColumns; }
            // Setting this does not rebuild; headers and command limits use the new value from the
            // next Rebuild or command onward.
            set { this.offsetColumns = value; }
        }

        /// <summary>
        /// 全列の見出しを取得します。
        /// </summary>
        [Browsable(false)]
        public string[] ColumnNames
        {
            get
            {
                // Includes the control columns, and data columns come back in "number:title" form,
                // e.g. "1:Name".
                string[] names = new string[this.Columns.Count];
                for (int i = 0; i < names.Length; i++)
                {
                    names[i] = this.Columns[i].HeaderText;
                }
                return names;
            }
        }

        /// <summary>
        /// 書き出し後に変更があるかを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool IsModified
        {
            get { return this.isModified; }
            set { this.isModified = value; }
        }

        /// <summary>
        /// ドキュメント保存後に変更があるかを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool DataIsModified
        {
            get { return this.dataIsModified; }
            set { this.dataIsModified = value; }
        }

        /// <summary>
        /// 選択済みの列見出しのクリックで並べ替えるかを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool CanSort
        {
            get { return this.canSort; }
            set { this.canSort = value; }
        }

        /// <summary>
        /// 次に並べ替える順序を取得または設定します。
        /// </summary>
        public SortNumericOrder SortOrderMode
        {
            get { return this.sortOrderMode; }
            set { this.sortOrderMode = value; }
        }

        /// <summary>元に戻せるか</summary>
        [Browsable(false)]
        public bool CanUndo
        {
            get { return this.undoList.Count > 0; }
        }

        /// <summary>やり直せるか</summary>
        [Browsable(false)]
        public bool CanRedo
        {
            get { return this.redoList.Count > 0; }
        }

        /// <summary>貼り付けられるか</summary>
        [Browsable(false)]
        public bool CanPaste
        {
            get
            {
                // Clipboard access can throw, for example when another process holds the
                // clipboard, so any failure means nothing can be pasted.
                if (!this.Editable || this.CurrentCell == null)
                {
                    return false;
                }
                try
                {
                    return Clipboard.ContainsText();
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>削除できるか</summary>
        [Browsable(false)]
        public bool CanDelete
        {
            // This counts selected cells in control columns too, although Clear and Delete later
            // ignore those cells.
            get { return this.Editable && this.SelectedCells.Count > 0; }
        }

        /// <summary>
        /// 列を挿入できるか。最後のデータ列が空(タイトルも値もない)ときだけ挿入できます。
        /// </summary>
        [Browsable(false)]
        public bool CanInsertColumn
        {
            get
            {
                // InsertColumn shifts values right and drops the last column, so it is allowed
                // only when that column has no title and no values and nothing is lost. Editable
                // is checked first, so a null table never reaches the Columns access.
                return this.Editable && this.table.Columns.Count > this.offsetColumns &&
                    this.IsEmptyColumn(this.table.Columns.Count - 1);
            }
        }

        private bool Editable
        {
            get { return this.table != null && !this.ReadOnly; }
        }
        #endregion

        #region 編集操作
        /// <summary>
        /// 現在の表を元に戻す履歴に積み、やり直し履歴を消します。
        /// </summary>
        public void MakeUndoPg()
        {
            if (this.table == null) return;
            // Committing first writes the text still being typed into the table, so the copy
            // includes it.
            this.CommitPending();
            this.undoList.Add(this.table.Copy());
            this.redoList.Clear();
        }

        /// <summary>
        /// 元に戻す、やり直しの履歴を消します。
        /// </summary>
        public void ResetUndoRedoPg()
        {
            this.undoList.Clear();
            this.redoList.Clear();
        }

        /// <summary>
        /// 最後の操作を取り消します。
        /// </summary>
        public void Undo()
        {
            // E.g. undo [A, B] with current table C: C goes to redo, B is restored, and undo
            // becomes [A].
            if (!this.CanUndo || this.table == null) return;
            this.CommitPending();
            this.redoList.Add(this.table.Copy());
            DataTable snapshot = this.undoList[this.undoList.Count - 1];
            this.undoList.RemoveAt(this.undoList.Count - 1);
            this.RestoreTable(snapshot);
        }

        /// <summary>
        /// 取り消した操作をやり直します。
        /// </summary>
        public void Redo()
        {
            if (!this.CanRedo || this.table == null) return;
            this.CommitPending();
            this.undoList.Add(this.table.Copy());
            DataTable snapshot = this.redoList[this.redoList.Count - 1];
            this.redoList.RemoveAt(this.redoList.Count - 1);
            this.RestoreTable(snapshot);
        }

        /// <summary>
        /// 選択セルをクリップボードにコピーします。
        /// </summary>
        public void Copy()
        {
            // GetClipboardContent builds the clipboard data from the selected cells; passing true
            // keeps the data on the clipboard after the program exits.
            if (this.SelectedCells.Count == 0) return;
            this.CommitPending();
            DataObject data = this.GetClipboardContent();
            if (data != null)
            {
                Clipboard.SetDataObject(data, true);
            }
        }

        /// <summary>
        /// 選択セルを切り取ります。
        /// </summary>
        public void Cut()
        {
            if (!this.Editable) return;
            // Control-column values are copied but not erased, because Clear only touches data
            // cells.
            this.Copy();
            this.Clear();
        }

        /// <summary>
        /// クリップボードのテキスト(タブ区切り、改行で行)を現在のセルから貼り付けます。
        /// 足りない行は追加します。制御列と表の外の列には貼り付けません。
        /// </summary>
        public void Paste()
        {
            if (!this.Editable || this.CurrentCell == null) return;
            string text;
            try
            {
                text = Clipboard.GetText();
            }
            catch
            {
                return;
            }
            if (string.IsNullOrEmpty(text)) return;

            // E.g. "a\tb\r\nc\td\r\n" splits into "a\tb", "c\td" and "", and the trailing empty
            // entry is then dropped, giving 2 rows.
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            int lineCount = lines.Length;
            // 末尾の改行は行に数えない
            if (lineCount > 1 && lines[lineCount - 1] == string.Empty) lineCount--;

            // Pasting starts at the top-left of the selection, not at the current cell; e.g. a
            // selection over rows 3–5 and columns 2–4 with the current cell at (5,4) starts at
            // (3,2).
            int startRow = this.CurrentCell.RowIndex;
            int startCol = this.CurrentCell.ColumnIndex;
            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                startRow = Math.Min(startRow, cell.RowIndex);
                startCol = Math.Min(startCol, cell.ColumnIndex);
            }

            this.MakeUndoPg();
            for (int r = 0; r < lineCount; r++)
            {
                int row = startRow + r;
                // A paste that runs past the last row, or starts on the grid's new row, appends
                // table rows until the target row exists.
                while (this.table.Rows.Count <= row)
                {
                    this.table.Rows.Add(this.NewTableRow());
                }
                string[] values = lines[r].Split('\t');
                for (int c = 0; c < values.Length; c++)
                {
                    int col = startCol + c;
                    // Values that land on a control column or beyond the last table column are
                    // dropped.
                    if (col < this.offsetColumns || col >= this.table.Columns.Count) continue;
                    this.table.Rows[row][col] = values[c];
                }
            }
            this.Modified();
        }

        /// <summary>
        /// 選択セルの値を消します。
        /// </summary>
        public void Clear()
        {
            if (!this.Editable) return;
            List<DataGridViewCell> cells = this.SelectedDataCells();
            if (cells.Count == 0) return;
            this.MakeUndoPg();
            foreach (DataGridViewCell cell in cells)
            {
                // Cleared cells hold empty text rather than DBNull.
                this.table.Rows[cell.RowIndex][cell.ColumnIndex] = string.Empty;
            }
            this.Modified();
        }

        /// <summary>
        /// 選択範囲を削除します。行選択は行を、列選択は列を削除し(後ろの列が左へ詰まる)、
        /// セル選択はセルを削除して下のセルを上へ詰めます。
        /// </summary>
        public void Delete()
        {
            if (!this.Editable) return;
            // Row selection takes precedence over column selection, and column selection over cell
            // selection; only one kind is handled per call.
            if (this.SelectedRows.Count > 0)
            {
                List<int> rows = new List<int>();
                foreach (DataGridViewRow row in this.SelectedRows)
                {
                    // The grid's blank new row has an index equal to the table's row count, so it
                    // is skipped.
                    if (row.Index < this.table.Rows.Count) rows.Add(row.Index);
                }
                if (rows.Count == 0) return;
                this.MakeUndoPg();
                rows.Sort();
                // Removing from the highest index down keeps the lower indices valid; e.g. rows 2
                // and 5 remove 5 first, so row 2 is still row 2.
                for (int i = rows.Count - 1; i >= 0; i--)
                {
                    this.table.Rows.RemoveAt(rows[i]);
                }
                this.Modified();
                return;
            }

            List<int> columns = new List<int>();
            foreach (DataGridViewColumn column in this.SelectedColumns)
            {
                // Control columns are never deleted. Data columns are not removed from the table
                // either: ShiftColumns moves later values and titles left and empties the last
                // column, so the column count stays the same.
                if (column.Index >= this.offsetColumns) columns.Add(column.Index);
            }
            if (columns.Count > 0)
            {
                this.MakeUndoPg();
                columns.Sort();
                // Working right to left applies each shift to the columns as they stood before the
                // shifts; e.g. columns 3 and 5 shift at 5 first, then at 3.
                for (int i = columns.Count - 1; i >= 0; i--)
                {
                    this.ShiftColumns(columns[i], -1);
                }
                this.Modified();
                this.OnColumnsChanged();
                return;
            }

            List<DataGridViewCell> cells = this.SelectedDataCells();
            if (cells.Count == 0) return;
            this.MakeUndoPg();
            // 下の行から消すと、上の行の詰め位置がずれない
            cells.Sort(delegate(DataGridViewCell a, DataGridViewCell b) { return b.RowIndex.CompareTo(a.RowIndex); });
            foreach (DataGridViewCell cell in cells)
            {
                int col = cell.ColumnIndex;
                // Values below the cell move up one row and the last row becomes empty; e.g.
                // column values [a, b, c, d] with row 1 deleted become [a, c, d, ""].
                for (int row = cell.RowIndex; row < this.table.Rows.Count - 1; row++)
                {
                    this.table.Rows[row][col] = this.table.Rows[row + 1][col];
                }
                this.table.Rows[this.table.Rows.Count - 1][col] = string.Empty;
            }
            this.Modified();
        }

        /// <summary>
        /// 現在の行に空の行を挿入します。
        /// </summary>
        public void InsertRow()
        {
            if (!this.Editable) return;
            // The index is clamped to the row count, so with the current cell on the grid's new
            // row the empty row is appended at the end.
            int index = (this.CurrentCell == null) ? 0 : Math.Min(this.CurrentCell.RowIndex, this.table.Rows.Count);
            this.MakeUndoPg();
            this.table.Rows.InsertAt(this.NewTableRow(), index);
            this.Modified();
        }

        /// <summary>
        /// 現在の列に空の列を挿入し、後ろの列を右へずらします。最後のデータ列が空でないときは挿入しません。
        /// </summary>
        public void InsertColumn()
        {
            if (!this.CanInsertColumn) return;
            // A current cell in a control column is moved to the first data column; the shift
            // cannot lose data because CanInsertColumn required the last column to be empty.
            int index = (this.CurrentCell == null) ? this.offsetColumns : Math.Max(this.CurrentCell.ColumnIndex, this.offsetColumns);
            this.MakeUndoPg();
            this.ShiftColumns(index, 1);
            this.Modified();
            this.OnColumnsChanged();
        }

        /// <summary>
        /// 現在のセルに空のセルを挿入し、右または下のセルをずらします。
        /// 右へずらすと行の最後の値はなくなり、下へずらすと必要なら行を追加します。
        /// </summary>
        public void InsertCell(InsertCellDirection direction)
        {
            if (!this.Editable || this.CurrentCell == null) return;
            int row = this.CurrentCell.RowIndex;
            int col = this.CurrentCell.ColumnIndex;
            // Control columns and the grid's new row are left alone.
            if (col < this.offsetColumns || row >= this.table.Rows.Count) return;
            this.MakeUndoPg();
            if (direction == InsertCellDirection.Right)
            {
                DataRow dataRow = this.table.Rows[row];
                // E.g. values [x, a, b, c] with col 1 become [x, "", a, b]; the last value c is
                // dropped.
                for (int c = this.table.Columns.Count - 1; c > col; c--)
                {
                    dataRow[c] = dataRow[c - 1];
                }
                dataRow[col] = string.Empty;
            }
            else
            {
                // A row is added only when the last row has a value in this column (DBNull reads
                // as empty), so shifting down never drops a value.
                if (this.table.Rows[this.table.Rows.Count - 1][col].ToString() != string.Empty)
                {
                    this.table.Rows.Add(this.NewTableRow());
                }
                for (int r = this.table.Rows.Count - 1; r > row; r--)
                {
                    this.table.Rows[r][col] = this.table.Rows[r - 1][col];
                }
                this.table.Rows[row][col] = string.Empty;
            }
            this.Modified();
        }

        /// <summary>
        /// 列のタイトル(項目名)を設定します。
        /// </summary>
        public void SetColumnText(int index, string text)
        {
            if (this.table == null || index < 0 || index >= this.table.Columns.Count) return;
            string old = this.table.Columns[index].Caption;
            this.table.Columns[index].Caption = text;
            // Headers are rewritten even if the text is unchanged; a title equal to the column's
            // ColumnName shows as an empty title.
            this.ApplyColumnHeaders();
            if (old != text)
            {
                // 見出しだけが変わるので行は作り直さない
                this.isModified = true;
                this.dataIsModified = true;
                if (this.ColumnTitleChanged != null)
                {
                    this.ColumnTitleChanged(this, new ColumnTitleChangedEventArgs());
                }
                this.OnColumnsChanged();
            }
        }

        /// <summary>
        /// データを消して新規の状態にします。
        /// </summary>
        public void FileNew()
        {
            this.FileNew(true);
        }

        /// <summary>
        /// 表の行と列タイトルを消し、履歴を消します。表のインスタンスはそのままです。
        /// </summary>
        /// <param name="raiseEvent">列の変更を通知するか</param>
        public void FileNew(bool raiseEvent)
        {
            if (this.table == null) return;
            // CancelEdit throws away text still being typed instead of writing it to a table that
            // is about to be emptied. Columns remain; only rows and titles are removed.
            this.CancelEdit();
            this.table.Rows.Clear();
            foreach (DataColumn column in this.table.Columns)
            {
                column.Caption = string.Empty;
            }
            this.ResetUndoRedoPg();
            this.sortedColumn = -1;
            this.Rebuild();
            if (raiseEvent)
            {
                this.OnColumnsChanged();
            }
        }

        /// <summary>
        /// 表の内容や列タイトルを外から変えたあとに、列見出しと表示を表に合わせます。
        /// </summary>
        public void ResetDataTable()
        {
            // Unlike Modified, this leaves both change flags as they are.
            this.Rebuild();
            this.OnColumnsChanged();
        }

        /// <summary>
        /// 検索の準備をします。編集中の値を確定し、現在のセルを制御列の外に置きます。
        /// </summary>
        public void InitializeSearch()
        {
            this.CommitPending();
            // An empty grid, or one with no data columns, leaves the current cell untouched.
            if (this.Rows.Count == 0 || this.ColumnCount <= this.offsetColumns) return;
            if (this.CurrentCell == null)
            {
                this.CurrentCell = this.Rows[0].Cells[this.offsetColumns];
            }
            else if (this.CurrentCell.ColumnIndex < this.offsetColumns)
            {
                // The row is kept; only the column moves to the first data column.
                this.CurrentCell = this.Rows[this.CurrentCell.RowIndex].Cells[this.offsetColumns];
            }
        }
        #endregion

        #region 内部処理
        /// <summary>
        /// 制御列は列名をそのまま(表示側が設定)、データ列は「番号:項目名」を見出しにします。
        /// </summary>
        private void ApplyColumnHeaders()
        {
            if (this.table == null) return;
            for (int i = 0; i < this.Columns.Count && i < this.table.Columns.Count; i++)
            {
                DataGridViewColumn column = this.Columns[i];
                // Programmatic keeps the grid from sorting its own rows apart from the table,
                // still allows a sort glyph, and is needed because ColumnHeaderSelect selection
                // cannot be set while a column sorts automatically.
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
                if (i >= this.offsetColumns)
                {
                    string caption = this.table.Columns[i].Caption;
                    // A DataColumn with no caption reports its ColumnName, so that counts as no
                    // title; e.g. with 1 control column, column 3 titled "Price" shows "3:Price",
                    // and an untitled one shows "3:".
                    if (caption == this.table.Columns[i].ColumnName) caption = string.Empty;
                    column.HeaderText = string.Format("{0}:{1}", i - this.offsetColumns + 1, caption);
                }
                // sortOrderMode has already been flipped after the sort, so the glyph shows the
                // order just applied: an ascending sort leaves the mode at Descending and the
                // glyph at Ascending.
                column.HeaderCell.SortGlyphDirection = (i == this.sortedColumn) ?
                    (this.sortOrderMode == SortNumericOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending) : SortOrder.None;
            }
        }

        /// <summary>
        /// 表を変える操作のあとに、グリッドを表に合わせて変更ありにします。
        /// </summary>
        private void Modified()
        {
            // Every grid row is recreated from the table, so the grid matches it after any
            // command.
            this.Rebuild();
            this.isModified = true;
            this.dataIsModified = true;
        }

        private void OnColumnsChanged()
        {
            if (this.ColumnsChanged != null)
            {
                this.ColumnsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 編集中のセルと行を表に確定します。
        /// </summary>
        private void CommitPending()
        {
            if (this.IsCurrentCellInEditMode)
            {
                // EndEdit moves the editor text into the cell, which fires OnCellValueChanged and
                // OnCellEndEdit; this stores the value and records undo.
                this.EndEdit();
            }
        }

        /// <summary>
        /// 表の列と行をグリッドに写します。制御列の見出しや表示の設定は列数が同じなら残ります。
        /// 現在のセルは同じ位置(行が減ったときは最後の行)に戻します。
        /// </summary>
        private void Rebuild()
        {
            // Callers that need the typed text kept must call CommitPending beforehand, because
            // this discards it. The position is read before the rows are cleared so it can be
            // restored afterwards.
            this.CancelEdit();
            int currentRow = (this.CurrentCell == null) ? -1 : this.CurrentCell.RowIndex;
            int currentColumn = (this.CurrentCell == null) ? -1 : this.CurrentCell.ColumnIndex;
            // While set, OnCellValueChanged and OnUserAddedRow do not write the rows being added
            // back into the table.
            this.loading = true;
            try
            {
                if (this.table == null)
                {
                    this.Rows.Clear();
                    this.Columns.Clear();
                    return;
                }
                // 行の追加、削除の通知を受ける側が見出しから列名を読むので、見出しを先に合わせる
                while (this.Columns.Count > this.table.Columns.Count)
                {
                    this.Columns.RemoveAt(this.Columns.Count - 1);
                }
                while (this.Columns.Count < this.table.Columns.Count)
                {
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                    // New grid columns take the DataColumn's name; existing ones keep their name
                    // and settings, so only a change in the column count alters them.
                    column.Name = this.table.Columns[this.Columns.Count].ColumnName;
                    this.Columns.Add(column);
                }
                this.ApplyColumnHeaders();
                this.Rows.Clear();
                DataGridViewRow[] rows = new DataGridViewRow[this.table.Rows.Count];
                for (int i = 0; i < rows.Length; i++)
                {
                    rows[i] = new DataGridViewRow();
                    // Cells take the row's ItemArray values, and the row header shows the 1-based
                    // row number.
                    rows[i].CreateCells(this, this.table.Rows[i].ItemArray);
                    rows[i].HeaderCell.Value = (i + 1).ToString();
                }
                this.Rows.AddRange(rows);
            }
            finally
            {
                this.loading = false;
            }
            // The row is clamped to the last one, e.g. current row 7 with 5 rows left becomes row
            // 4; if the cell cannot be made current, the error is ignored.
            if (currentRow >= 0 && currentColumn >= 0 && this.Rows.Count > 0 && currentColumn < this.Columns.Count)
            {
                try
                {
                    this.CurrentCell = this.Rows[Math.Min(currentRow, this.Rows.Count - 1)].Cells[currentColumn];
                }
                catch { }
            }
        }

        private DataRow NewTableRow()
        {
            // When control columns exist, the first one gets the text "False"; other columns keep
            // the table's defaults.
            DataRow row = this.table.NewRow();
            if (this.offsetColumns > 0)
            {
                row[0] = "False";
            }
            return row;
        }

        /// <summary>
        /// 選択セルのうち、データ列かつ表の行にあるものを返します。
        /// </summary>
        private List<DataGridViewCell> SelectedDataCells()
        {
            List<DataGridViewCell> cells = new List<DataGridViewCell>();
            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                // Cells in control columns and on the grid's new row are excluded.
                if (cell.ColumnIndex >= this.offsetColumns && cell.RowIndex < this.table.Rows.Count)
                {
                    cells.Add(cell);
                }
            }
            return cells;
        }

        private bool IsEmptyColumn(int index)
        {
            string caption = this.table.Columns[index].Caption;
            // A title equal to ColumnName counts as no title, as in ApplyColumnHeaders; DBNull
            // values read as empty text.
            if (caption != string.Empty && caption != this.table.Columns[index].ColumnName) return false;
            foreach (DataRow row in this.table.Rows)
            {
                if (row[index].ToString() != string.Empty) return false;
            }
            return true;
        }

        /// <summary>
        /// indexから後ろのデータ列の値とタイトルを、step=1なら右へ(index列は空になる)、
        /// step=-1なら左へ(index列が消え最後の列が空になる)ずらします。
        /// </summary>
        private void ShiftColumns(int index, int step)
        {
            // Only values and titles move; the DataColumn objects, their names and the column
            // count stay. E.g. step 1 at index 2 with last 4 copies 3→4, then 2→3, then empties 2;
            // step −1 copies 3→2, then 4→3, then empties 4. Each direction reads a column before
            // it is overwritten.
            int last = this.table.Columns.Count - 1;
            if (step > 0)
            {
                for (int c = last; c > index; c--)
                {
                    this.CopyColumn(c - 1, c);
                }
                this.ClearColumn(index);
            }
            else
            {
                for (int c = index; c < last; c++)
                {
                    this.CopyColumn(c + 1, c);
                }
                this.ClearColumn(last);
            }
        }

        private void CopyColumn(int from, int to)
        {
            this.table.Columns[to].Caption = this.table.Columns[from].Caption;
            foreach (DataRow row in this.table.Rows)
            {
                row[to] = row[from];
            }
        }

        private void ClearColumn(int index)
        {
            this.table.Columns[index].Caption = string.Empty;
            foreach (DataRow row in this.table.Rows)
            {
                row[index] = string.Empty;
            }
        }

        /// <summary>
        /// 表のインスタンスを保ったまま、内容を履歴の表に戻します。
        /// </summary>
        private void RestoreTable(DataTable snapshot)
        {
            // The same table object is kept, so references taken through Table stay valid. Columns
            // are added or removed at the end until the count matches, then titles and rows are
            // copied from the snapshot.
            this.table.Rows.Clear();
            while (this.table.Columns.Count > snapshot.Columns.Count)
            {
                this.table.Columns.RemoveAt(this.table.Columns.Count - 1);
            }
            while (this.table.Columns.Count < snapshot.Columns.Count)
            {
                this.table.Columns.Add();
            }
            for (int i = 0; i < snapshot.Columns.Count; i++)
            {
                this.table.Columns[i].Caption = snapshot.Columns[i].Caption;
            }
            foreach (DataRow row in snapshot.Rows)
            {
                this.table.Rows.Add(row.ItemArray);
            }
            // Restoring marks the data as changed and raises ColumnsChanged, because titles or the
            // column count may differ.
            this.Modified();
            this.OnColumnsChanged();
        }

        /// <summary>
        /// データ列の値で表の行を並べ替えます。数値として読める値は数値で比べ、数値は文字より前、空は最後です。
        /// </summary>
        private void SortByColumn(int column)
        {
            // The table is saved first so a sort can be undone; ItemArray gives each row's values
            // as a separate array, which the write-back below reads from.
            this.MakeUndoPg();
            List<object[]> rows = new List<object[]>();
            foreach (DataRow row in this.table.Rows)
            {
                rows.Add(row.ItemArray);
            }
            int sign = (this.sortOrderMode == SortNumericOrder.Ascending) ? 1 : -1;
            // List.Sortは安定でないため、同じ値は元の順を保つよう元の位置で比べる
            List<int> order = new List<int>();
            for (int i = 0; i < rows.Count; i++) order.Add(i);
            // Ascending, e.g. "10", "9", "b", "", "a" become 9, 10, a, b, ""; descending gives b,
            // a, 10, 9, "". Numbers are parsed with the current culture.
            order.Sort(delegate(int a, int b)
            {
                string x = rows[a][column].ToString();
                string y = rows[b][column].ToString();
                if (x == string.Empty || y == string.Empty)
                {
                    // false.CompareTo(true) is -1, so a non-empty value comes before an empty one;
                    // this result is not multiplied by sign, so empty values stay last in both
                    // orders.
                    int empty = (x == string.Empty).CompareTo(y == string.Empty);
                    return (empty != 0) ? empty : a.CompareTo(b);
                }
                double dx, dy;
                bool nx = double.TryParse(x, out dx);
                bool ny = double.TryParse(y, out dy);
                int result;
                if (nx && ny) result = dx.CompareTo(dy);
                else if (nx != ny) result = nx ? -1 : 1;
                else result = string.CompareOrdinal(x, y);
                return (result != 0) ? sign * result : a.CompareTo(b);
            });
            for (int i = 0; i < order.Count; i++)
            {
                // The DataRow objects stay in place; only their values are rewritten in the new
                // order.
                this.table.Rows[i].ItemArray = rows[order[i]];
            }
            this.sortedColumn = column;
            // The order flips so the next sort of the same column reverses it; the glyph is
            // updated when Modified rebuilds the headers.
            this.sortOrderMode = (this.sortOrderMode == SortNumericOrder.Ascending) ? SortNumericOrder.Descending : SortNumericOrder.Ascending;
            this.Modified();
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// データ列の見出しのクリックで列を選択します。選択済みの列の見出しをクリックすると並べ替えます。
        /// </summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.table != null && e.ColumnIndex >= this.offsetColumns)
            {
                this.CommitPending();
                // The first click on a data header selects the column; a click on a column already
                // selected in column mode sorts it, and each later click reverses the order.
                bool selected = this.Columns[e.ColumnIndex].Selected && this.SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect;
                if (selected && this.canSort && !this.ReadOnly && this.table.Rows.Count > 1)
                {
                    this.SortByColumn(e.ColumnIndex);
                }
                else
                {
                    if (this.SelectionMode != DataGridViewSelectionMode.ColumnHeaderSelect)
                    {
                        // This switch is possible because ApplyColumnHeaders set every column's
                        // SortMode to Programmatic.
                        this.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
                    }
                    // Without Ctrl the click replaces the selection; with Ctrl the column is added
                    // to it.
                    if ((Control.ModifierKeys & Keys.Control) == 0)
                    {
                        this.ClearSelection();
                    }
                    this.Columns[e.ColumnIndex].Selected = true;
                    if (this.Rows.Count > 0)
                    {
                        // The current cell moves into the clicked column on the same row (row 0 if
                        // there is none), so commands that use CurrentCell act on that column; the
                        // column is then marked selected again.
                        int row = (this.CurrentCell == null) ? 0 : this.CurrentCell.RowIndex;
                        this.CurrentCell = this.Rows[row].Cells[e.ColumnIndex];
                        this.Columns[e.ColumnIndex].Selected = true;
                    }
                }
            }
            base.OnColumnHeaderMouseClick(e);
        }

        /// <summary>
        /// セルのクリックでは列選択をやめてセル選択に戻します。
        /// </summary>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // A row index of −1 means a header was clicked, so only clicks on cells switch back to
            // cell selection.
            if (e.RowIndex >= 0 && this.SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect)
            {
                this.SelectionMode = DataGridViewSelectionMode.CellSelect;
            }
            base.OnCellMouseDown(e);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // The base call runs first so a handler can cancel the edit; a cancelled edit takes no
            // snapshot.
            base.OnCellBeginEdit(e);
            if (!e.Cancel && this.table != null)
            {
                this.editSnapshot = this.table.Copy();
                object value = this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                this.editOldValue = (value == null) ? string.Empty : value.ToString();
            }
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            // 新規行への入力はOnUserAddedRowで表に入る(Monoでは行の確定がこのあとになる)
            if (this.editSnapshot != null && !this.Rows[e.RowIndex].IsNewRow)
            {
                object value = this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                string newValue = (value == null) ? string.Empty : value.ToString();
                // Entering and leaving a cell without changing its text adds nothing to the
                // history.
                if (newValue != this.editOldValue)
                {
                    // 編集前の表を履歴に積む
                    this.undoList.Add(this.editSnapshot);
                    this.redoList.Clear();
                }
                this.editSnapshot = null;
            }
            base.OnCellEndEdit(e);
        }

        /// <summary>
        /// 新規行に入力して行が確定したとき(新しい新規行が足されたとき)、入力した行を表に足します。
        /// .NETでは行が先に確定するのでOnCellValueChangedで表に入り、ここでは何もしません。
        /// </summary>
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            // e.Row is the fresh blank row, so the row just filled sits one above it; it is
            // handled here only when the table does not have it yet.
            int row = e.Row.Index - 1;
            if (!this.loading && this.table != null && row >= 0 && row >= this.table.Rows.Count)
            {
                if (this.editSnapshot != null)
                {
                    // The snapshot taken when the edit began becomes the undo step for the whole
                    // added row.
                    this.undoList.Add(this.editSnapshot);
                    this.redoList.Clear();
                    this.editSnapshot = null;
                }
                // Each non-null cell is stored; the first StoreCell call adds the missing table
                // row, and later calls write into it.
                for (int c = 0; c < this.table.Columns.Count && c < this.Columns.Count; c++)
                {
                    if (this.Rows[row].Cells[c].Value != null)
                    {
                        this.StoreCell(row, c);
                    }
                }
            }
            base.OnUserAddedRow(e);
        }

        /// <summary>
        /// セルの値(入力またはコードによる設定)を表に書き戻します。新規行への入力は表に行を足します。
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (this.loading) return;
            // The blank new row and grid columns beyond the table are skipped; a new row's input
            // reaches the table through OnUserAddedRow.
            if (this.table != null && e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.ColumnIndex < this.table.Columns.Count &&
                !this.Rows[e.RowIndex].IsNewRow)
            {
                this.StoreCell(e.RowIndex, e.ColumnIndex);
            }
            base.OnCellValueChanged(e);
        }

        /// <summary>
        /// セルの値を表の同じ位置に書きます。表にない行(新規行への入力)は表に行を足します。
        /// </summary>
        private void StoreCell(int rowIndex, int columnIndex)
        {
            // E.g. a 3-row table with input in grid row 3 gets one new table row, and that grid
            // row's header becomes "4".
            while (this.table.Rows.Count <= rowIndex)
            {
                this.table.Rows.Add(this.NewTableRow());
                this.Rows[this.table.Rows.Count - 1].HeaderCell.Value = this.table.Rows.Count.ToString();
            }
            object value = this.Rows[rowIndex].Cells[columnIndex].Value;
            // A null cell is stored as DBNull, not as empty text.
            this.table.Rows[rowIndex][columnIndex] = (value == null) ? DBNull.Value : value;
            this.isModified = true;
            this.dataIsModified = true;
        }
        #endregion
    }
}
