/*
 * Implements find, replace and duplicate checks over a FrameDataGridView. Search maps the item's
 * range to one column or to all data columns and sends it to an upward or downward scan. Each scan
 * starts from a remembered cell, wraps to the other end of the grid when it runs out, and stores
 * the hit cell and the next start position in shared fields. Replace first tests whether the
 * selected cell already matches; if not, it searches, then overwrites the whole cell or only the
 * matched text. ReplaceAll calls Replace repeatedly until it stops. The two history methods copy
 * word lists into user settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvvoDex.Library.Controls;
using FrameConfig = EvvoDex.Core.Parts.Frames.ConfigSettings;

namespace EvvoDex.Template.Database {
    /// <summary>
    /// Holds the cursor state of one find/replace session, so a single instance must be reused
    /// across repeated Find Next or Replace calls for the scans to move on rather than restart.
    /// </summary>
    public class DBOperation {
        //-----
        //data
        //-----

        private FrameDataGridView dataGrid;
        /// <summary>
        /// Second grid that SynchroDataGrid selects at the hit position, so it mirrors each search
        /// result for one product type.
        /// </summary>
        private DataGridView wrapper;
        /// <summary>
        /// Column where the next scan begins. It starts at the first data column and is moved by
        /// each hit, each wrap and each change of direction.
        /// </summary>
        private int columnStart = FrameConfig.FrameTable.DataColumnFirstIndex;
        /// <summary>
        /// Row where the next scan begins. After a hit it points one step past the hit in the
        /// current direction, wrapping to the other end of the grid.
        /// </summary>
        private int rowStart;
        /// <summary>
        /// Row and column of the most recent match. Replace writes into this cell, and Search
        /// scrolls to it even when the search fails, so after a miss it still holds the previous
        /// hit.
        /// </summary>
        private int hitRow;
        private int hitCol;
        /// <summary>
        /// Cell of the first replacement in a replace-all pass, or -1 for none yet. Reaching this
        /// cell again ends the pass, so no cell is replaced twice.
        /// </summary>
        private int firstAllRepRow = -1;
        private int firstAllRepCol = -1;
        /// <summary>
        /// Counts wraps back to the top of the grid during a replace-all pass. ReplaceAll gives up
        /// once the count exceeds two.
        /// </summary>
        private int roopCount;
        /// <summary>
        /// Last item handed to Search or Replace. SetCellPosition reads its fKind to decide whether
        /// the selected cell is a fresh target or the hit that was just replaced.
        /// </summary>
        private FindItem preItem = null;
        /// <summary>
        /// Direction last set by a Turn method. A request in another direction first re-anchors the
        /// start cell next to the current cell. The upward scans skip that step while this is None;
        /// the downward scans do not.
        /// </summary>
        public Direction nowDirection;
        //------------
        //method area
        //------------

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="_dataGrid">dataGrid</param>
        public DBOperation(FrameDataGridView dataGrid, DataGridView _wrapper) {
            this.dataGrid = dataGrid;
            wrapper = _wrapper;
            // Calls the grid's own search setup before the start cell is read.
            this.dataGrid.InitializeSearch();
            // With no current cell, rowStart stays 0 and columnStart stays at the first data
            // column.
            if (this.dataGrid.CurrentCell != null) {
                this.rowStart = this.dataGrid.CurrentCell.RowIndex;
                this.columnStart = this.dataGrid.CurrentCell.ColumnIndex;
            }
            
        }
        /// <summary>
        /// constructor
        /// </summary>
        public DBOperation() {
        }

        /// <summary>
        /// 重複チェック
        /// </summary>
        /// <param name="_table">チェック対象テーブル</param>
        /// <param name="colIndex">チェック対象列位置</param>
        /// <returns></returns>
        internal bool IsValueDuplicateCheck(DataTable _table, int colIndex) {
            // Returns true when the column holds no repeated non-empty value. It returns false on
            // the first repeat, or when there is no table. Empty text, including DBNull, is
            // ignored. For example, values A, empty, B, A return false at the fourth row.
            if (_table == null) return false;
            // Each Contains call scans the whole list, so the cost grows with the square of the
            // row count.
            List<string> values = new List<string>();
            string val;
            for (int idx = 0; idx < _table.Rows.Count; idx++) {
                val = _table.Rows[idx].ItemArray[colIndex].ToString();
                if (val == string.Empty) continue;
                if (!values.Contains(val)) {
                    values.Add(val);
                } else {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 重複チェック(データ)
        /// </summary>
        /// <param name="_table">チェック対象テーブル</param>
        /// <param name="colIndex">チェック対象列位置</param>
        /// <returns></returns>
        internal bool IsValueDuplicateCheckData(DataTable _table, int colIndex, string data,string rowNunber) {
            // Same result convention as IsValueDuplicateCheck: true means that data appears in the
            // column of no other row.
            if (_table == null) return false;
            string val;
            for (int idx = 0; idx < _table.Rows.Count; idx++) {
                // Rows whose value at index 1 equals rowNunber are skipped, so the row being
                // edited is not compared with itself. The comparison is on string form.
                if (_table.Rows[idx].ItemArray[1].ToString() != rowNunber) {
                    val = _table.Rows[idx].ItemArray[colIndex].ToString();
                    if (val == string.Empty) continue;
                    // Exact, case-sensitive comparison. An empty data never matches, because empty
                    // cell values were skipped above.
                    if (val == data) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 選択セルの同期を取る
        /// </summary>
        private void SynchroDataGrid() {
            // Only one product type keeps the second grid in step. Any exception from an
            // out-of-range position is swallowed.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE) {
                try {
                    wrapper[hitRow, hitCol].Selected = true;
                } catch {
                }
            }
        }

        /// <summary>
        /// 検索用の開始位置を初期化する
        /// </summary>
        private void ResetSearchPosition() {
            // Re-anchors both start fields at the current cell and clears the replace-all markers.
            // A new pass therefore begins at the cursor with no first hit and no wraps counted.
            // nowDirection is left as it was.
            if (this.dataGrid.CurrentCell != null) {
                this.rowStart = this.dataGrid.CurrentCell.RowIndex;
                this.columnStart = this.dataGrid.CurrentCell.ColumnIndex;
            }
            this.firstAllRepRow = -1;
            this.firstAllRepCol = -1;
            this.roopCount = 0;
        }

        /// <summary>
        /// 検索実行メソッド
        /// </summary>
        /// <param name="item">検索情報</param>
        /// <returns>true=検索成功</returns>
        internal bool Search(FindItem item) {
            bool ret = false;
            try {
                // Only a starting search is remembered here; Replace stores every item it handles.
                if (item.fKind == DBSearch.SelectType.StartSearch) {
                    this.preItem = item;
                }
                // -1 means the range names all items; any other value is the single column to
                // scan.
                int colIndex = TargetColumnIndex(item.range);

                // A direction other than Up or Down leaves ret false.
                if (item.direction == Direction.Down) {
                    if (colIndex == -1) {
                        ret = DownSearchAll(item);
                    } else {
                        ret = DownSearchTargetColumn(item, colIndex);
                    }
                } else if (item.direction == Direction.Up) {
                    if (colIndex == -1) {
                        ret = UpSearchAll(item);
                    } else {
                        ret = UpSearchTargetColumn(item, colIndex);
                    }
                }
            }catch{};

            // Runs even after a miss, so the grid scrolls back to the previous hit cell.
            this.SetScrollPosition(this.hitRow, this.hitCol);
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE) {
                this.SynchroDataGrid();
            }
            return ret;
        }

        /// <summary>
        /// 選択した列で上方向を検索するメソッド
        /// </summary>
        /// <param name="item">検索アイテム</param>
        /// <param name="cIndex">選択した列位置</param>
        /// <returns>true=検索OK</returns>
        private bool UpSearchTargetColumn(FindItem item,int cIndex) {
            bool ret = false;
            try {
                // Re-anchors only when switching from a downward scan. While nowDirection is None,
                // the stored start position is used as is.
                if (nowDirection != Direction.None && nowDirection != item.direction) {
                    TurnToUpIndex(false);
                }
                // Scans from rowStart up to row 0 and skips hidden rows. The start row itself is
                // tested, so rowStart must already point past the previous hit.
                for (int rIndex = rowStart; rIndex >= 0; rIndex--) {
                    string searchWord = item.searchWord;
                    string cellDateText = string.Empty;
                    if (this.dataGrid.Rows[rIndex].Visible == false) continue;
                    if (this.dataGrid.Rows[rIndex].Cells[cIndex].Value != null) {
                        cellDateText = this.dataGrid.Rows[rIndex].Cells[cIndex].Value.ToString();
                    }
                    // In case-insensitive mode, both sides are upper-cased with the current
                    // culture before the substring test.
                    if (item.distinguish == false) {
                        searchWord = DistinguishConvert(searchWord);
                        cellDateText = DistinguishConvert(cellDateText);
                    }
                    // An empty search word matches every visible cell, since every string contains
                    // the empty string.
                    if (cellDateText.Contains(searchWord)) {
                        this.dataGrid.CurrentCell = this.dataGrid.Rows[rIndex].Cells[cIndex];
                        this.hitRow = rIndex;
                        // The next start is the row above, and row 0 wraps to the last row. For
                        // example, with 10 rows a hit at row 0 leaves rowStart at 9.
                        if (rIndex - 1 >= 0) {
                            rIndex--;
                        } else {
                            if (this.dataGrid.Rows.Count - 1 >= 0) {
                                rIndex = this.dataGrid.Rows.Count - 1;
                            }
                        }
                        this.rowStart = rIndex;
                        this.hitCol = columnStart = cIndex;
                        return true;
                    }
                }

                // Wraps to the bottom only if the scan did not already begin at the last row, in
                // which case every row has been seen.
                if (rowStart < this.dataGrid.Rows.Count - 1) {
                    ret = FromEndSearchUpC(item, cIndex);
                } 
            }catch{}
            return ret;
        }

        /// <summary>
        /// 選択した列で上方向を検索するメソッド
        /// </summary>
        /// <param name="item">検索アイテム</param>
        /// <param name="cIndex">選択した列位置</param>
        /// <returns>true=検索OK</returns>
        private bool FromEndSearchUpC(FindItem item, int cIndex) {
            // Second half of a wrapped single-column upward scan. It starts at the last row, may
            // recheck rows already scanned, and uses the same next-start rule as
            // UpSearchTargetColumn.
            bool ret = false;
            try {
                for (int rIndex = this.dataGrid.Rows.Count - 1; rIndex >= 0; rIndex--) {
                    string searchWord = item.searchWord;
                    string cellDateText = string.Empty;
                    if (this.dataGrid.Rows[rIndex].Visible == false) continue;
                    if (this.dataGrid.Rows[rIndex].Cells[cIndex].Value != null) {
                        cellDateText = this.dataGrid.Rows[rIndex].Cells[cIndex].Value.ToString();
                    }
                    if (item.distinguish == false) {
                        searchWord = DistinguishConvert(searchWord);
                        cellDateText = DistinguishConvert(cellDateText);
                    }
                    if (cellDateText.Contains(searchWord)) {
                        this.dataGrid.CurrentCell = this.dataGrid.Rows[rIndex].Cells[cIndex];
                        this.hitRow = rIndex;
                        if (rIndex - 1 >= 0) {
                            rIndex--;
                        } else {
                            if (this.dataGrid.Rows.Count - 1 >= 0) {
                                rIndex = this.dataGrid.Rows.Count - 1;
                            }
                        }
                        this.rowStart = rIndex;
                        this.hitCol = columnStart = cIndex;
                        ret = true;
                        break;
                    }
                }
            } catch {
                // Any exception is reported as no match.
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 上方向を検索するメソッド
        /// </summary>
        /// <param name="item">検索アイテム</param>
        /// <returns>true=検索OK</returns>
        private bool UpSearchAll(FindItem item) {
            try {
                // When switching from a downward scan, re-anchors one cell before the current cell
                // in reading order.
                if (nowDirection != Direction.None && nowDirection != item.direction) {
                    TurnToUpIndex(true);
                }
                for (int rIndex = rowStart; rIndex >= 0; rIndex--) {
                    // Reverse reading order: within each row it scans right to left, from
                    // columnStart down to the first data column, then moves to the row above.
                    for (int cIndex = columnStart; cIndex >= FrameConfig.FrameTable.DataColumnFirstIndex; cIndex--) {

                        string searchWord = item.searchWord;
                        string cellDateText = string.Empty;
                        // The row's visibility is checked for each column, so a hidden row is
                        // skipped cell by cell.
                        if (this.dataGrid.Rows[rIndex].Visible == false) continue;
                        if (this.dataGrid.Rows[rIndex].Cells[cIndex].Value != null) {
                            cellDateText = this.dataGrid.Rows[rIndex].Cells[cIndex].Value.ToString();
                        }
                        if (item.distinguish == false) {
                            searchWord = DistinguishConvert(searchWord);
                            cellDateText = DistinguishConvert(cellDateText);
                        }
                        if (cellDateText.Contains(searchWord)) {
                            this.dataGrid.CurrentCell = this.dataGrid.Rows[rIndex].Cells[cIndex];
                            rowStart = rIndex;
                            // The next start is the cell to the left. From the first data column
                            // it moves to the last column of the row above, and row 0 wraps to the
                            // last row. For example, a hit at row 3 in the first data column gives
                            // row 2, last column.
                            if (cIndex - 1 >= FrameConfig.FrameTable.DataColumnFirstIndex) {
                                columnStart = cIndex - 1;
                            } else {
                                if (rIndex - 1 >= 0) {
                                    rowStart = rIndex - 1;
                                } else {
                                    if (this.dataGrid.Rows.Count - 1 >= 0) {
                                        rowStart = this.dataGrid.Rows.Count - 1;
                                    }
                                }
                                columnStart = this.dataGrid.Columns.Count - 1;
                            }
                            this.hitRow = rIndex;
                            this.hitCol = cIndex;
                            return true;
                        }
                    }
                    // Every row after the starting one is scanned from its last column.
                    columnStart = this.dataGrid.Columns.Count - 1;
                }

                // After a miss, columnStart is the last column here, so rowStart steps up one row
                // or wraps. The wrap scan below still starts at the last row and sets rowStart
                // again if it finds a hit.
                if (columnStart == this.dataGrid.Columns.Count - 1) {
                    if (rowStart - 1 >= 0) {
                        rowStart--;
                    } else {
                        if (this.dataGrid.Rows.Count - 1 >= 0) {
                            rowStart = this.dataGrid.Rows.Count - 1;
                        }
                    }
                }
            } catch {
                
            }
            // Reached after a miss and also after a caught exception, so an upward all-column
            // search always wraps to the bottom once.
            return FromEndSearchUp(item);
        }

        /// <summary>
        /// 検索可能セル位置取得
        /// </summary>
        /// <param name="all"></param>
        private void TurnToUpIndex(bool all) {
                // Reads the current cell directly, so a current cell must exist. Otherwise the
                // exception is caught by the calling scan or by Search.
                rowStart = this.dataGrid.CurrentCell.RowIndex;
                columnStart = this.dataGrid.CurrentCell.ColumnIndex;
            // For all columns, steps one cell left, or to the last column of the row above (the
            // last row when starting from row 0). For one column, steps one row up with the same
            // wrap.
            if (all) {
                if (columnStart == FrameConfig.FrameTable.DataColumnFirstIndex) {
                    if (rowStart - 1 >= 0) {
                        rowStart--;
                    } else {
                        rowStart = this.dataGrid.Rows.Count - 1;
                    }
                    columnStart = this.dataGrid.ColumnCount - 1;
                } else {
                    columnStart--;
                }
            } else {
                if (rowStart - 1 >= 0) {
                    rowStart--;
                } else {
                    rowStart = this.dataGrid.Rows.Count - 1;
                }
            }
            nowDirection = Direction.Up;
        }

        /// <summary>
        /// 上方向の検索(最後から)
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool FromEndSearchUp(FindItem item) {
            // An empty grid reports no hit.
            if (this.dataGrid.Rows.Count - 1 < 0) return false;
            // Starts at the last row with the current columnStart. columnStart is not reset
            // between rows here, so each row is scanned leftward from that same column.
            for (int rIndex = this.dataGrid.Rows.Count - 1; rIndex >= 0; rIndex--) {
                for (int cIndex = columnStart; cIndex >= FrameConfig.FrameTable.DataColumnFirstIndex; cIndex--) {
                    string searchWord = item.searchWord;
                    string cellDateText = string.Empty;
                    if (this.dataGrid.Rows[rIndex].Visible == false) continue;
                    if (this.dataGrid.Rows[rIndex].Cells[cIndex].Value != null) {
                        cellDateText = this.dataGrid.Rows[rIndex].Cells[cIndex].Value.ToString();
                    }
                    if (item.distinguish == false) {
                        searchWord = DistinguishConvert(searchWord);
                        cellDateText = DistinguishConvert(cellDateText);
                    }
                    if (cellDateText.Contains(searchWord)) {
                        this.dataGrid.CurrentCell = this.dataGrid.Rows[rIndex].Cells[cIndex];
                        rowStart = rIndex;
                        // Same next-start rule as UpSearchAll: one cell left, or the last column
                        // of the row above, wrapping from row 0 to the last row.
                        if (cIndex - 1 >= FrameConfig.FrameTable.DataColumnFirstIndex) {
                            columnStart = cIndex - 1;
                        } else {
                            if (rIndex - 1 >= 0) {
                                rowStart = rIndex - 1;
                            } else {
                                if (this.dataGrid.Rows.Count - 1 >= 0) {
                                    rowStart = this.dataGrid.Rows.Count - 1;
                                }
                            }
                            columnStart = this.dataGrid.Columns.Count - 1;
                        }
                        this.hitRow = rIndex;
                        this.hitCol = cIndex;
                        return true;
                    }
                }
            }
            // No match after one full pass from the bottom.
            return false;
        }

        /// <summary>
        /// 選択した列で下方向を検索するメソッド
        /// </summary>
        /// <param name="item"></param>
        /// <param name="cIndex"></param>
        /// <returns></returns>
        private bool DownSearchTargetColumn(FindItem item,int cIndex) {
            // Unlike the upward scans, this re-anchors even while nowDirection is None. The first
            // downward search therefore starts one row below the current cell.
            if (nowDirection != item.direction) {
                TurnToDownIndex(false);
            }
            // Scans from rowStart to the last row in the single column, skipping hidden rows.
            for (int rIndex = rowStart; rIndex <= this.dataGrid.Rows.Count - 1; rIndex++) {
                string searchWord = item.searchWord;
                string cellDateText = string.Empty;
                if (this.dataGrid.Rows[rIndex].Visible == false) continue;
                if (this.dataGrid.Rows[rIndex].Cells[cIndex].Value != null) {
                    cellDateText = this.dataGrid.Rows[rIndex].Cells[cIndex].Value.ToString();
                }
                if (item.distinguish == false) {
                    searchWord = DistinguishConvert(searchWord);
                    cellDateText = DistinguishConvert(cellDateText);
                }
                if (cellDateText.Contains(searchWord)) {
                    this.dataGrid.CurrentCell = this.dataGrid.Rows[rIndex].Cells[cIndex];
                    hitRow = rIndex;
                    // The next start is the row below, and the last row wraps to row 0. For
                    // example, with 5 rows a hit at row 4 leaves rowStart at 0.
                    if (rIndex + 1 > this.dataGrid.Rows.Count - 1) {
                        rIndex = 0;
                    } else {
                        rIndex++;
                    }
                    rowStart = rIndex;
                    this.hitCol = columnStart = cIndex;
                    return true;
                }
            }
            bool ret = false;
            // Wraps to the top only if the scan did not begin at row 0, in which case every row
            // has been seen.
            if (rowStart > 0) {
                ret = FromStartSearchDownC(item,cIndex);
            }
            return ret;
        }

        /// <summary>
        /// 下方向の検索(最初から)
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool FromStartSearchDownC(FindItem item,int cIndex) {
            // Each wrap to the top during replace-all is counted, and ReplaceAll stops after more
            // than two.
            if (item.all) {
                roopCount++;
            }
            // Scans the whole column from row 0, so rows below the old start are checked again.
            for (int rIndex = 0; rIndex <= this.dataGrid.Rows.Count - 1; rIndex++) {
                string searchWord = item.searchWord;
                string cellDateText = string.Empty;
                if (this.dataGrid.Rows[rIndex].Visible == false) continue;
                if (this.dataGrid.Rows[rIndex].Cells[cIndex].Value != null) {
                    cellDateText = this.dataGrid.Rows[rIndex].Cells[cIndex].Value.ToString();
                }
                if (item.distinguish == false) {
                    searchWord = DistinguishConvert(searchWord);
                    cellDateText = DistinguishConvert(cellDateText);
                }
                if (cellDateText.Contains(searchWord)) {
                    this.dataGrid.CurrentCell = this.dataGrid.Rows[rIndex].Cells[cIndex];
                    hitRow = rIndex;
                    if (rIndex + 1 > this.dataGrid.Rows.Count - 1) {
                        rIndex = 0;
                    } else {
                        rIndex++;
                    }
                    rowStart = rIndex;
                    this.hitCol = columnStart = cIndex;
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// 大文字・小文字の区別
        /// </summary>
        /// <param name="data">比較対象文字列</param>
        /// <returns>変換後文字列</returns>
        private string DistinguishConvert(string data) {
            // Upper-cases with the current culture. Both the word and the cell text pass through
            // it, so the substring test ignores case.
            return data.ToUpper();
        }

        /// <summary>
        /// 検索範囲設定
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        private int TargetColumnIndex(string column) {
            // The all-items resource string selects every data column, returned as -1.
            if (column == Properties.Resources.DatabaseAllItem) return -1;

            for (int cIndex = FrameConfig.FrameTable.DataColumnFirstIndex; cIndex < this.dataGrid.ColumnCount; cIndex++) {
                // Headers are compared after trimming both sides, case-sensitively, and the first
                // matching data column is used.
                if (this.dataGrid.Columns[cIndex].HeaderText.Trim() == column.Trim()) {
                    return cIndex;
                }
            }
            // An unknown name falls back to the first data column rather than failing.
            return FrameConfig.FrameTable.DataColumnFirstIndex;
        }

        /// <summary>
        /// 下方向に検索する検索する
        /// </summary>
        /// <param name="item">検索したアイテム</param>
        /// <returns>true:検索OK</returns>
        private bool DownSearchAll(FindItem item) {
            // Re-anchors one cell after the current cell whenever the last direction was not Down,
            // including None.
            if (nowDirection != item.direction) {
                TurnToDownIndex(true);
            }
            for (int rIndex = rowStart; rIndex <= this.dataGrid.Rows.Count - 1; rIndex++) {
                // Reading order: the start row is scanned from columnStart to its right end, then
                // each later row from column 0.
                for (int cIndex = columnStart; cIndex < this.dataGrid.ColumnCount; cIndex++) {
                    // Columns before the first data column are skipped, which matters once
                    // columnStart is reset to 0.
                    if (cIndex < FrameConfig.FrameTable.DataColumnFirstIndex) continue;
                    if (this.dataGrid.Rows[rIndex].Visible == false) continue;
                    string searchWord = item.searchWord;
                    string cellDateText = string.Empty;
                    if (this.dataGrid.Rows[rIndex].Cells[cIndex].Value != null) {
                        cellDateText = this.dataGrid.Rows[rIndex].Cells[cIndex].Value.ToString();
                    }
                    if (item.distinguish == false) {
                        searchWord = DistinguishConvert(searchWord);
                        cellDateText = DistinguishConvert(cellDateText);
                    }
                    if (cellDateText.Contains(searchWord)) {
                        this.hitRow = rIndex;
                        this.hitCol = cIndex;
                        this.dataGrid.CurrentCell = this.dataGrid.Rows[rIndex].Cells[cIndex];
                        rowStart = rIndex;
                        // The next start is the cell to the right. columnStart can equal the
                        // column count; the next scan then finds no column in that row and moves
                        // on to the following row.
                        if (cIndex + 1 <= this.dataGrid.Columns.Count) {
                            columnStart = cIndex + 1;
                        } else {
                            rowStart = rIndex + 1;
                            columnStart = 0;
                        }
                        return true;
                    }
                }
                // Later rows are scanned from column 0.
                columnStart = 0;
            }
            // A miss wraps to the top once.
            return FromStartSearchDown(item);
        }

        /// <summary>
        /// 現在の選択位置を下検索用にずらすようにする
        /// </summary>
        /// <param name="all">全項目検索しているか？</param>
        private void TurnToDownIndex(bool all) {
                // Reads the current cell directly, so a current cell must exist; otherwise
                // Search's handler catches the exception.
                rowStart = this.dataGrid.CurrentCell.RowIndex;
                columnStart = this.dataGrid.CurrentCell.ColumnIndex;
            // For all columns, steps one cell right, or to the first data column of the next row.
            // The row test is rowStart + 1 < Rows.Count - 1, so with 5 rows and the cursor in the
            // last column of row 3, the start becomes row 0.
            if (all) {
                if (columnStart == this.dataGrid.ColumnCount - 1) {
                    if (rowStart + 1 < this.dataGrid.Rows.Count - 1) {
                        rowStart++;
                    } else {
                        rowStart = 0;
                    }
                    columnStart = FrameConfig.FrameTable.DataColumnFirstIndex;
                } else {
                    columnStart++;
                }
            } else {
                // For one column, steps one row down and wraps to row 0 past the last row.
                if (rowStart + 1 <= this.dataGrid.Rows.Count - 1) {
                    rowStart++;
                } else {
                    rowStart = 0;
                }
            }
            nowDirection = Direction.Down;
        }

        /// <summary>
        /// 最初から検索
        /// </summary>
        /// <param name="item">検索したアイテム</param>
        /// <returns>true:検索OK</returns>
        private bool FromStartSearchDown(FindItem item) {
            // Wraps during replace-all are counted for ReplaceAll's stop rule.
            if (item.all) {
                roopCount++;
            }
            // Starts at row 0 but keeps the current columnStart for that first row; later rows
            // start at column 0.
            for (int rIndex = 0; rIndex <= this.dataGrid.Rows.Count - 1; rIndex++) {
                for (int cIndex = columnStart; cIndex < this.dataGrid.ColumnCount; cIndex++) {
                    if (cIndex < FrameConfig.FrameTable.DataColumnFirstIndex) continue;
                    string searchWord = item.searchWord;
                    // Visibility is tested per cell here, rather than per row as in the other
                    // scans.
                    if (this.dataGrid.Rows[rIndex].Cells[cIndex].Visible == false) continue;
                    string cellDateText = string.Empty;
                    if (this.dataGrid.Rows[rIndex].Cells[cIndex].Value != null) {
                        cellDateText = this.dataGrid.Rows[rIndex].Cells[cIndex].Value.ToString();
                    }
                    if (item.distinguish == false) {
                        searchWord = DistinguishConvert(searchWord);
                        cellDateText = DistinguishConvert(cellDateText);
                    }
                    if (cellDateText.Contains(searchWord)) {
                        // Marks the cell selected as well as current.
                        this.dataGrid.Rows[rIndex].Cells[cIndex].Selected = true;
                        this.dataGrid.CurrentCell = this.dataGrid.Rows[rIndex].Cells[cIndex];
                        rowStart = rIndex;
                        this.hitRow = rIndex;
                        this.hitCol = cIndex;
                        // Same next-start rule as DownSearchAll: the cell to the right, with the
                        // column count rolling over to the next row on the following scan.
                        if (cIndex + 1 <= this.dataGrid.Columns.Count) {
                            columnStart = cIndex + 1;
                        } else {
                            columnStart = 0;
                            rowStart = rIndex + 1;
                        }
                        return true;
                    }
                }
                columnStart = 0;
            }
            return false;
        }

        /// <summary>
        /// 全置換
        /// </summary>
        /// <param name="item">検索アイテム</param>
        /// <param name="count">置換実行回数</param>
        internal void ReplaceAll(FindItem item,ref int count) {
            // MakeUndoPg is called once before the loop, and Replace skips its own call when
            // item.all is set. Any exception from it is ignored.
            try {
                this.dataGrid.MakeUndoPg();
            } catch {
            }
            // Starts at the cursor with cleared markers, so the stop check in Replace only sees
            // this pass.
            this.ResetSearchPosition();
            // Loops until Replace returns false: no match, back at the first replaced cell, or a
            // failed sentence replace.
            while (this.Replace(item, ref count)) {
                // The wrap counter rises only on downward wraps. When it exceeds two, count is set
                // to -1 to report the stop to the caller.
                if (this.roopCount > 2) {
                    count = -1;
                    return;
                }
            }
        }

        /// <summary>
        /// 選択セルの値に検索値が含まれているか
        /// </summary>
        /// <param name="item">検索アイテム</param>
        /// <returns>true:存在する</returns>
        private bool SelectCellCheck(FindItem item) {
            // Looks only at the first entry of SelectedCells, and only if it lies in a data
            // column. A null value counts as empty text, so an empty search word still matches.
            string searchWord = item.searchWord;
            if(this.dataGrid.SelectedCells != null &&
                this.dataGrid.SelectedCells.Count != 0 &&
                this.dataGrid.SelectedCells[0].ColumnIndex >= FrameConfig.FrameTable.DataColumnFirstIndex){
                string cellDateText = "";
                if(this.dataGrid.SelectedCells[0].Value == null){
                    cellDateText = string.Empty;
                } else {
                    cellDateText = this.dataGrid.SelectedCells[0].Value.ToString();
                }
                if (item.distinguish == false) {
                    searchWord = DistinguishConvert(searchWord);
                    cellDateText = DistinguishConvert(cellDateText);
                }
                if (cellDateText.Contains(searchWord)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 置換実行メソッド
        /// </summary>
        /// <param name="item">検索アイテム</param>
        /// <param name="count">置換実行回数</param>
        /// <returns>true=置換成功</returns>
        internal bool Replace(FindItem item, ref int count) {
            // If the selected cell already matches, it is replaced without moving; otherwise
            // Search finds the next match.
            bool ret = SelectCellCheck(item);

            if (ret) {
                // SetCellPosition may still call Search when the selected cell is the hit just
                // replaced, so repeated Replace calls move on.
                SetCellPosition(ref item,ref ret);
            } else {
                ret = Search(item);
            }
            // In replace-all, reaching the first replaced cell again ends the pass before that
            // cell is replaced a second time.
            if (item.all) {
                if (this.hitRow == this.firstAllRepRow && this.hitCol == this.firstAllRepCol) {
                    return false;
                }
            }
            if (ret) {
                // A single replace takes its own undo step and re-selects the hit cell.
                if (item.all == false) {
                    try {
                        this.dataGrid.MakeUndoPg();
                    } catch {
                    }
                    this.dataGrid.CurrentCell = this.dataGrid.Rows[this.hitRow].Cells[this.hitCol];
                } else {
                    // Only the first hit of the pass is remembered.
                    if (this.firstAllRepRow == -1 && this.firstAllRepCol == -1) {
                        this.firstAllRepRow = this.hitRow;
                        this.firstAllRepCol = this.hitCol;
                    }
                }
                // Cell mode overwrites the whole value, while Sentence mode replaces each
                // occurrence inside it. For example, cell abcab with search ab and replacement x
                // gives x in Cell mode and xcx in Sentence mode. Other methods leave count
                // unchanged.
                if (item.method == ReplaceMethod.Cell) {
                    this.ChangeCellValue(item);
                    count++;
                } else if (item.method == ReplaceMethod.Sentence) {
                    try {
                        this.ChangeSentenceValue(item);
                    } catch {
                        // A failed sentence replace sets count to -1, which also ends ReplaceAll's
                        // loop.
                        count = -1;
                        return false;
                    }
                    count++;
                }
            }
            // Stored so the next SetCellPosition can tell a starting search from a follow-up.
            this.preItem = item;
            return ret;
        }

        /// <summary>
        /// セル位置設定
        /// </summary>
        /// <param name="item"></param>
        private void SetCellPosition(ref FindItem item, ref bool ret) {
            // After a starting search, or when there has been none, the selected cell is taken as
            // the target. Otherwise it is taken only if it differs from the last hit. The same
            // cell means it was just replaced, so the search moves on.
            if (this.dataGrid.SelectedCells != null && this.dataGrid.SelectedCells.Count > 0) {
                if (this.preItem == null || this.preItem.fKind == DBSearch.SelectType.StartSearch) {
                    this.hitRow = this.dataGrid.SelectedCells[0].RowIndex;
                    this.hitCol = this.dataGrid.SelectedCells[0].ColumnIndex;
                } else {
                    if (this.hitRow != this.dataGrid.SelectedCells[0].RowIndex ||
                        this.hitCol != this.dataGrid.SelectedCells[0].ColumnIndex) {
                        this.hitRow = this.dataGrid.SelectedCells[0].RowIndex;
                        this.hitCol = this.dataGrid.SelectedCells[0].ColumnIndex;
                    } else {
                        ret = this.Search(item);
                    }
                }
            } else {
                // With nothing selected, a normal search runs.
                ret = this.Search(item);
            }
        }

        /// <summary>
        /// セル内文字列の部分置換する
        /// </summary>
        /// <param name="item"></param>
        private void ChangeSentenceValue(FindItem item) {
            // Expects the hit cell to hold a value. A null value throws here, and Replace turns
            // that into count -1.
            string allText = this.dataGrid.Rows[this.hitRow].Cells[this.hitCol].Value.ToString();

            string replaceData = string.Empty;

            try {
                // Case-sensitive mode uses String.Replace; otherwise the ordinal ignore-case
                // helper below is used.
                if (item.distinguish) {
                    replaceData = allText.Replace(item.searchWord, item.replaceWord);
                } else {
                    replaceData = StringReplace(allText, item.searchWord, item.replaceWord,
                        System.Globalization.CultureInfo.InvariantCulture.CompareInfo,
                        System.Globalization.CompareOptions.OrdinalIgnoreCase);
                }
            } catch {
                // Any error during replacement is rethrown as a plain Exception, which Replace
                // catches.
                throw new Exception();
            }
            try {
                // A failure writing the cell is ignored, and Replace still counts the replacement.
                this.dataGrid.Rows[this.hitRow].Cells[this.hitCol].Value = replaceData;
            } catch {
            }
            return;
        }
        /// <summary>
        /// 文字列の置換処理を行うメソッド
        /// </summary>
        /// <param name="input">置換する対象の文字列</param>
        /// <param name="oldValue">置換する対象の文字列</param>
        /// <param name="newValue">置き換える文字列</param>
        /// <param name="compInfo">比較に使用するCompareInfo</param>
        /// <param name="compOptions">実行する比較オプション</param>
        /// <returns>置換後の文字列</returns>
        private string StringReplace(string input, string oldValue, string newValue,
            System.Globalization.CompareInfo compInfo, System.Globalization.CompareOptions compOptions) {

            //検索が大文字と小文字を区別しない時に使用する
            int inputLen = input.Length;
            // Each occurrence is found from index with compInfo and the given options. The text
            // before it is copied, newValue is appended, and the search resumes after the matched
            // length. For example, aBcab with ab to X, ignoring case, gives XcX.
            int oldValueLen = oldValue.Length;
            string output = string.Empty;
            int index = 0;
            int startIndex = -1;

            // An empty input skips the loop and returns an empty string.
            while (index < inputLen) {
                //oldValueの出現位置を探す
                startIndex = compInfo.IndexOf(input, oldValue, index, compOptions);
                //出現しなければ終了
                if (startIndex < 0) {
                    // No further occurrence: the rest of the input is copied unchanged.
                    output += input.Substring(index);
                    break;
                }

                //見つかるまでをoutputに追加
                output += input.Substring(index, startIndex - index);

                //置換後の文字列を追加
                output += newValue;

                //oldValueの長さだけ移動して探す
                index = startIndex + oldValueLen;
            }

            return output;
        }

        /// <summary>
        /// セル全体を置き換える
        /// </summary>
        /// <param name="item"></param>
        private void ChangeCellValue(FindItem item) {
            // Overwrites the whole hit cell with the replacement word. Write errors are ignored,
            // and Replace still counts the change.
            try {
                this.dataGrid.Rows[this.hitRow].Cells[this.hitCol].Value = item.replaceWord;
            } catch {
            }
        }

        /// <summary>
        /// セルの順序リマインド
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="cellIndex"></param>
        private void SetScrollPosition(int rowIndex, int cellIndex) {
            // No first displayed cell means nothing is shown, so there is nothing to scroll.
            if (this.dataGrid.FirstDisplayedCell == null) {
                return;
            }
            try {
                // Scrolls only when the cell is visible but off-screen, making it the first
                // scrolled row and column. Out-of-range indices are absorbed by the catch.
                if (this.dataGrid.Rows[rowIndex].Cells[cellIndex].Displayed == false &&
                    this.dataGrid.Rows[rowIndex].Cells[cellIndex].Visible == true) {
                    this.dataGrid.FirstDisplayedScrollingRowIndex = rowIndex;
                    this.dataGrid.FirstDisplayedScrollingColumnIndex = cellIndex;
                }
            } catch {
            }
        }

        /// <summary>
        /// 検索件履歴保存
        /// </summary>
        /// <param name="items"></param>
        public void FindHistorySave(List<String> items) {
            // Replaces the saved search words with the given list, in order. It does nothing when
            // the settings list is null, and items must not be null otherwise.
            if (UserSettings.Current.ReplaceDlgSearchWords != null) {
                UserSettings.Current.ReplaceDlgSearchWords.Clear();
                for (int idx = 0; idx < items.Count; idx++) {
                    UserSettings.Current.ReplaceDlgSearchWords.Add(items[idx]);
                }
            }
        }

        /// <summary>
        /// 置換え文字列履歴保存
        /// </summary>
        /// <param name="items"></param>
        public void ReplaceHistorySave(List<String> items) {
            // Replaces the saved replacement words with the given list, in order, under the same
            // null rules as FindHistorySave.
            if (UserSettings.Current.ReplaceDlgReplaceWords != null) {
                UserSettings.Current.ReplaceDlgReplaceWords.Clear();
                for (int idx = 0; idx < items.Count; idx++) {
                    UserSettings.Current.ReplaceDlgReplaceWords.Add(items[idx]);
                }
            }
        }
    }
}
