/*
 * Loads an external data file into the form's frame data grid and handles that grid's edit menus,
 * find and replace, insertion and save prompts. The file is delimited text, Excel or Access,
 * chosen by extension. OpenDatabase builds a DataFileParam through SetDBParam, which may ask the
 * user to pick a table, and points it at the cleared temporary image folder. It then starts a
 * background worker for the progress view and calls ReflectDB, which loads the file into the
 * grid's table. ReReGistrationDB reloads the same source from the document's stored path without
 * the table prompt. Grid columns 0 to 2 are fixed; data columns start at index 3, and the
 * cell-enter handler copies the current row into AppShareCommand.dbTable.
 */
namespace EvvoDex.Template.Database
{
    using EvvoDex.Core.Common;
    using EvvoDex.Core.Drawing;
    using EvvoDex.Core.Drawing.Fx20;
    using EvvoDex.Core.Parts;
    using EvvoDex.Core.Parts.Barcode;
    using EvvoDex.Core.Parts.CFTBarcode;
    using EvvoDex.Core.Parts.Frames;
    using EvvoDex.Core.Parts.Tables;
    using EvvoDex.Library.Controls;
    using EvvoDex.Library.Database;
    using EvvoDex.Library.ExpressionParser;
    using EvvoDex.Template;
    using EvvoDex.Template.Authority;
    using EvvoDex.Template.Common;
    using EvvoDex.Template.Documents;
    using EvvoDex.Template.Printing;
    using EvvoDex.Template.Properties;
    using EvvoDex.Library.Barcode;
    using EvvoDex.Library.Barcode.Fx20;
    using EvvoDex.Library.CFTBarcode.Fx20;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Web;
    using System.Windows.Forms;

    public partial class ImageFrameWindow : Form
    {
        // Methods
        public void toolFileOpen_Click(object sender, EventArgs e)
        {
            // OpenDatabase throws a plain Exception when SetDBParam reports failure (unreadable
            // table list, cancelled or empty table choice), so every failed open, thrown or
            // returned, leaves BDBOpen false.
            try
            {
                if (this.OpenDatabase())
                {
                    // On success query mode is switched off and the grid is flagged as modified
                    // before BDBOpen is set.
                    this.QueryExecute = false;
                    this.dataGridView1.IsModified = true;
                    this.BDBOpen = true;
                }
                else
                {
                    this.BDBOpen = false;
                }
            }
            catch
            {
                this.BDBOpen = false;
                // For CARD_SE a failed open takes the document's authority manager, or a new
                // AuthorityManagement when the document has none, if no manager is held yet, then
                // clears its InitialWait.
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    if ((this.AManage == null) && (this.ActiveDocument != null))
                    {
                        this.AManage = (this.ActiveDocument.Authority != null) ? this.ActiveDocument.Authority : new AuthorityManagement();
                    }
                    this.AManage.InitialWait = false;
                }
            }
            finally
            {
                if (this.BDBOpen)
                {
                    this.QueryExecute = false;
                }
            }
            // Runs after every attempt, since all exceptions from the open are caught above.
            this.QueryColumnDelMsg();
        }

        /// <summary>
        /// Reloads the data source recorded in the active document without asking for a table. A
        /// relative path takes priority over the full path. If a document is active but neither
        /// path yields a name, it returns false before anything is loaded. With no active document
        /// pathName stays empty and loading still proceeds. Returns the success flag set by
        /// ReflectDB.
        /// </summary>
        public bool ReRegistrationDB()
        {
            bool res = true;
            string pathName = string.Empty;
            if (this.ActiveDocument != null)
            {
                if (this.ActiveDocument.FrameDataRelativePath != string.Empty)
                {
                    // The value from Files.ChangeFullPath becomes DbPath and is also written back
                    // into FrameDataRelativePath, so after a reload that property holds the
                    // resolved path.
                    this.DbPath = pathName = Files.ChangeFullPath(this.ActiveDocument.FrameDataRelativePath, this.ActiveDocument.PathName);
                    this.ActiveDocument.FrameDataRelativePath = this.DbPath;
                }
                else if (this.ActiveDocument.FrameDataFullPath != string.Empty)
                {
                    this.DbPath = pathName = this.ActiveDocument.FrameDataFullPath;
                }
                if (string.IsNullOrEmpty(pathName))
                {
                    return false;
                }
            }
            bool result = true;
            // bReLoad true makes SetDBParam reuse the document's FrameSheetName for Excel and
            // Access sources, so only an unreadable table list can fail here.
            DataFileParam parameter = this.SetDBParam(pathName, ref result, true);
            if (!result)
            {
                return false;
            }
            parameter = MakeTempFolderForAccess(parameter);
            if (this.ActiveDocument != null)
            {
                // For Excel and Access sources this is the table reused in SetDBParam; it is
                // stored back so the next reload picks the same one.
                this.ActiveDocument.FrameSheetName = parameter.tableName;
            }
            this.ReflectDB(ref res, ref parameter);
            return res;
        }

        /// <summary>
        /// Points the load at the shared temporary image folder and empties that folder first. The
        /// changed parameter is returned and callers reassign it, which keeps the change whether
        /// DataFileParam is a class or a struct.
        /// </summary>
        private static DataFileParam MakeTempFolderForAccess(DataFileParam param)
        {
            param.imageFolderPath = Folder.TemporaryImageFolderPath;
            Folder.ClearTemporaryImageFolder();
            return param;
        }

        /// <summary>
        /// Replaces the grid's contents with the data described by param. A copy of the current
        /// table is taken first and the grid is cleared with FileNew(false). DataFiles.Load then
        /// fills param.dataTable, and the column-name list is rebuilt. On any exception
        /// ImportFailed is raised, AppShareCommand gets the close flag and the load-error message,
        /// res becomes false, and the copy is written back through DBUpdate. The wait cursor and
        /// the copy are released in the finally block on both paths.
        /// </summary>
        private void ReflectDB(ref bool res, ref DataFileParam param)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            DataTable table = null;
            try
            {
                try
                {
                    // The copy must be taken before FileNew clears the grid, or a failed load
                    // would have nothing to restore.
                    table = this.dataGridView1.Table.Copy();
                    this.dataGridView1.FileNew(false);
                    // param.dataTable is the grid's table as captured in SetDBParam. Its rows are
                    // emptied and, while the grid still has columns, every caption is blanked. Any
                    // caption that is non-empty afterwards therefore came from DataFiles.Load, and
                    // ColmunsNameList skips the blank ones.
                    if (param.dataTable != null)
                    {
                        param.dataTable.Rows.Clear();
                        if (this.dataGridView1.Table.Columns.Count != 0)
                        {
                            for (int i = 0; i < param.dataTable.Columns.Count; i++)
                            {
                                param.dataTable.Columns[i].Caption = string.Empty;
                            }
                        }
                    }
                    DataFiles.Load(param);
                    this.ColmunsNameList(param);
                    this.dataGridView1.ResetDataTable();
                    this.QueryExecute = false;
                    // Only .xls and .xlsx sources skip duplicate-name renaming. The test uses
                    // DbPath, which both callers set to the loaded path before calling here.
                    if ((System.IO.Path.GetExtension(this.DbPath).Trim().ToLower() != ".xls") && (System.IO.Path.GetExtension(this.DbPath).Trim().ToLower() != ".xlsx"))
                    {
                        this.AdjustColumnName();
                    }
                }
                catch (Exception)
                {
                    if (this.ImportFailed != null)
                    {
                        this.ImportFailed(null, null);
                    }
                    // These shared flags record the failure for code outside this method; res
                    // false is what the callers return.
                    AppShareCommand.dbImportClose = true;
                    AppShareCommand.thEndMessage = Resources.DatabaseLoadError;
                    res = false;
                    // The backup exists only if the failure came after the Copy call, so DBUpdate
                    // is skipped when the copy itself failed.
                    if (table != null)
                    {
                        this.DBUpdate(table);
                    }
                    this.dataGridView1.ResetDataTable();
                }
            }
            finally
            {
                Cursor.Current = current;
                if (table != null)
                {
                    table.Dispose();
                }
            }
        }

        /// <summary>
        /// Makes the names in ColmunsName unique. Later copies of a name get a counter appended,
        /// and the first copy keeps its name. Example: ["A","B","A","A"] gives, for i=0, the copy
        /// at index 2 renamed "A1" and the one at 3 renamed "A2", so the result is
        /// ["A","B","A1","A2"]. The counter restarts at 1 for each i. Grid headers are rewritten
        /// only if something changed.
        /// </summary>
        private void AdjustColumnName()
        {
            bool flag = false;
            for (int i = 0; i < this.ColmunsName.Count; i++)
            {
                int num2 = 1;
                // The search begins at the first occurrence, and each step looks only past the
                // previous hit, so the first entry is never renamed.
                int index = this.ColmunsName.IndexOf(this.ColmunsName[i]);
                while (true)
                {
                    if (index == -1)
                    {
                        break;
                    }
                    index = this.ColmunsName.IndexOf(this.ColmunsName[i], index + 1);
                    if (index == -1)
                    {
                        break;
                    }
                    this.ColmunsName[index] = this.ColmunsName[index] + num2.ToString();
                    num2++;
                    flag = true;
                }
            }
            if (flag)
            {
                this.ResetDBColumns();
            }
        }

        /// <summary>
        /// Writes each collected name into grid column i+3, the offset of the first data column.
        /// </summary>
        private void ResetDBColumns()
        {
            for (int i = 0; i < this.ColmunsName.Count; i++)
            {
                this.dataGridView1.SetColumnText(i + 3, this.ColmunsName[i]);
            }
        }

        /// <summary>
        /// Opens the document's external database. Its DatabaseName is recorded as
        /// FrameDataFullPath and a bare Exception is thrown when SetDBParam fails, which
        /// toolFileOpen_Click catches. The grid position is reset to row 0 and the import progress
        /// view starts on a background worker. ReflectDB then runs the load on the calling thread,
        /// after which the worker is cancelled and disposed. Returns ReflectDB's result and flags
        /// the data as modified on success.
        /// </summary>
        private bool OpenDatabase()
        {
            bool res = true;
            string pathName = this.ActiveDocument.FrameDataFullPath = this.ActiveDocument.ExternalDatabase.DatabaseName;
            bool result = true;
            DataFileParam parameter = this.SetDBParam(pathName, ref result, false);
            if (!result)
            {
                throw new Exception();
            }
            this.SetDBCurrent(0);
            this.DbPath = pathName;
            parameter = MakeTempFolderForAccess(parameter);
            this.ActiveDocument.FrameSheetName = parameter.tableName;
            // dbImportClose stays false for the length of the load and is set true right after
            // ReflectDB returns; ReflectDB also sets it true itself on failure.
            AppShareCommand.dbImportClose = false;
            this.bgWorker = new BackgroundWorker();
            this.bgWorker.WorkerSupportsCancellation = true;
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.DoWork += new DoWorkEventHandler(this.bgWorkder_DoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // DoWork calls ImportProgressView on a thread-pool thread, and RunWorkerCompleted
            // raises ImportFinished. The load below does not wait for either.
            this.bgWorker.RunWorkerAsync();
            if (this.DataChanged != null)
            {
                this.DataChanged(null, null);
            }
            this.ReflectDB(ref res, ref parameter);
            AppShareCommand.dbImportClose = true;
            if (this.bgWorker != null)
            {
                try
                {
                    // CancelAsync only sets CancellationPending on the worker. Any exception from
                    // cancelling or disposing is swallowed so the open still returns its result.
                    this.bgWorker.CancelAsync();
                    this.bgWorker.Dispose();
                }
                catch
                {
                }
            }
            // For CARD_SE, a manager is chosen as in the open handler, and ClearManagement runs
            // only if InitialWait is still set.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                if ((this.AManage == null) && (this.ActiveDocument != null))
                {
                    this.AManage = (this.ActiveDocument.Authority != null) ? this.ActiveDocument.Authority : new AuthorityManagement();
                }
                if (this.AManage.InitialWait)
                {
                    this.AManage.ClearManagement();
                }
            }
            if (res)
            {
                this.DataIsModified = true;
            }
            return res;
        }

        /// <summary>
        /// Raised when ImportProgressView returns and turns that into the ImportFinished event with
        /// null arguments.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.ImportFinished(null, null);
        }

        private void bgWorkder_DoWork(object sender, DoWorkEventArgs e)
        {
            this.ImportProgressView();
        }

        /// <summary>
        /// Does nothing when no table manager is attached.
        /// </summary>
        public void SetDBCurrent(int current)
        {
            if (this.TManager != null)
            {
                this.TManager.GridCurrentIndex = current;
            }
        }

        /// <summary>
        /// Collects the captions of data columns (index 3 on) from the loaded table, skipping blank
        /// ones. The list can therefore be shorter than the number of data columns.
        /// </summary>
        private void ColmunsNameList(DataFileParam param)
        {
            DataTable dataTable = param.dataTable;
            this.ColmunsName.Clear();
            for (int i = 3; i < dataTable.Columns.Count; i++)
            {
                string caption = dataTable.Columns[i].Caption;
                if (!string.IsNullOrEmpty(caption))
                {
                    this.ColmunsName.Add(caption);
                }
            }
        }

        /// <summary>
        /// Same collection, but read from the grid's visible header texts after
        /// PrintCommonMethod.RejectColmunHeader has processed each one.
        /// </summary>
        internal void ColmunsNameList()
        {
            this.ColmunsName.Clear();
            for (int i = 3; i < this.dataGridView1.ColumnCount; i++)
            {
                string item = PrintCommonMethod.RejectColmunHeader(this.dataGridView1.Columns[i].HeaderText);
                if (!string.IsNullOrEmpty(item))
                {
                    this.ColmunsName.Add(item);
                }
            }
        }

        /// <summary>
        /// Builds the load parameters for pathName and targets the grid's current table. The
        /// separator is a comma unless the extension matches Resources.TextExtention;
        /// Path.GetExtension includes the dot and the value is lowercased before comparing. For
        /// Excel and Access extensions the table list is read, and a table is either asked for or,
        /// when bReLoad is true, taken from FrameSheetName. result is set false, and the partly
        /// filled param returned, when the list can't be read, the dialog isn't OK or the chosen
        /// name is empty. Other files never change result.
        /// </summary>
        private DataFileParam SetDBParam(string pathName, ref bool result, bool bReLoad)
        {
            DataFileParam param = new DataFileParam();
            param.pathName = pathName;
            param.dataTable = this.dataGridView1.Table;
            param.separater = ',';
            // A tab separator is used only for this extension; every other delimited file is split
            // on commas.
            if (System.IO.Path.GetExtension(pathName).ToLower() == Resources.TextExtention)
            {
                param.separater = '\t';
            }
            param.offsetColumns = ConfigSettings.FrameTable.DataColumnFirstIndex;
            if (((System.IO.Path.GetExtension(pathName).ToLower() == Resources.ExcelExtention) || (System.IO.Path.GetExtension(pathName).ToLower() == Resources.Excel2Extention)) || ((System.IO.Path.GetExtension(pathName).ToLower() == Resources.AccessExtention) || (System.IO.Path.GetExtension(pathName).ToLower() == Resources.Access2Extention)))
            {
                List<string> list = new List<string>();
                try
                {
                    DataFiles.GetDBTableList(list, param);
                }
                catch
                {
                    // With an ImportFailed listener the message is passed through thEndMessage and
                    // the event; without one it is shown in a warning box.
                    if (this.ImportFailed != null)
                    {
                        AppShareCommand.thEndMessage = Resources.Message_CannotReadFile;
                        this.ImportFailed(null, null);
                    }
                    else
                    {
                        MessageBox.Show(Resources.Message_CannotReadFile, Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    result = false;
                    return param;
                }
                SelectDBTableForm form = new SelectDBTableForm();
                form.tableList = list;
                // A first open shows the table-selection dialog; a reload skips it and reuses the
                // stored sheet name.
                if (!bReLoad)
                {
                    DialogResult result3 = form.ShowDialog();
                    if (result3 != DialogResult.OK)
                    {
                        result = false;
                        return param;
                    }
                    if (form.TableName == string.Empty)
                    {
                        result = false;
                        return param;
                    }
                    param.tableName = form.TableName;
                }
                else
                {
                    param.tableName = this.ActiveDocument.FrameSheetName;
                }
            }
            return param;
        }

        /// <summary>
        /// Turns fullPath into a path relative to the document's own file. Returns null when the
        /// document has no path, and an empty string if Uri construction fails. Example: document
        /// C:\work\doc.xml and full path C:\work\data\a.csv give "data/a.csv" from MakeRelativeUri.
        /// Unescaping turns %20 back into spaces, and the slashes are then replaced, giving
        /// "data\a.csv".
        /// </summary>
        public string ChangeRelativePath(string fullPath)
        {
            if (this.ActiveDocument.PathName == string.Empty)
            {
                return null;
            }
            string path = this.ActiveDocument.PathName;
            string str2 = string.Empty;
            try
            {
                Uri baseUri = new Uri(path);
                Uri uri2 = new Uri(baseUri, fullPath);
                str2 = baseUri.MakeRelativeUri(uri2).ToString();
                str2 = Uri.UnescapeDataString(str2).Replace('/', '\\');
            }
            catch (Exception)
            {
            }
            return str2;
        }

        /// <summary>
        /// Asks for a file name and writes the grid's table there through DataFiles.Save. The
        /// separator follows the same extension rule as SetDBParam. Returns false on a cancelled
        /// dialog, an empty name or a failed save; a failed save also shows an error box. The wait
        /// cursor is restored after the catch block, so it is reset on both outcomes.
        /// </summary>
        private bool FileSave()
        {
            string fileName = string.Empty;
            SaveFileDialog dialog = new SaveFileDialog();
            try
            {
                dialog.Title = Resources.DialogExportDatabaseTitle;
                dialog.Filter = Resources.DialogExportDatabaseFilter;
                dialog.AddExtension = true;
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = dialog.FileName;
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                dialog.Dispose();
            }
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            bool flag = false;
            DataFileParam param = new DataFileParam();
            param.pathName = fileName;
            param.dataTable = this.dataGridView1.Table;
            param.separater = ',';
            if (System.IO.Path.GetExtension(fileName).ToLower() == Resources.TextExtention)
            {
                param.separater = '\t';
            }
            param.offsetColumns = ConfigSettings.FrameTable.DataColumnFirstIndex;
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DataFiles.Save(param);
                flag = true;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseSaveError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            Cursor.Current = current;
            return flag;
        }

        /// <summary>
        /// Renames the current data column. For columns 0 to 2 a warning box is shown instead. The
        /// rename runs only when CheckRepColumn returns false and a current cell exists, and it
        /// uses the current cell's column index. menuActive stays true for the duration and is
        /// cleared in the finally block.
        /// </summary>
        private void menuEditColumnSettings_Click(object sender, EventArgs e)
        {
            int row = -1;
            int column = -1;
            this.GetCurrent(ref row, ref column);
            if (column < 3)
            {
                MessageBox.Show("項目名の変更はできません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                try
                {
                    this.menuActive = true;
                    if (!this.CheckRepColumn(column) && (this.dataGridView1.CurrentCell != null))
                    {
                        this.ColumnNameChange(this.dataGridView1.CurrentCell.ColumnIndex);
                    }
                }
                finally
                {
                    this.menuActive = false;
                }
            }
        }

        /// <summary>
        /// Runs only when UserSettings.Current.ReferenceDBSetting is on. CellEnter is detached
        /// while the find dialog is open, so cell moves it makes do not run
        /// dataGridView1_CellEnter. Afterwards the first selected cell, if visible, becomes
        /// current, and dbReSelect makes the handler fire once for it. Exceptions are swallowed.
        /// </summary>
        private void menuEditFind_Click(object sender, EventArgs e)
        {
            try
            {
                this.menuActive = true;
                if (UserSettings.Current.ReferenceDBSetting)
                {
                    this.dataGridView1.CellEnter -= new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
                    this.Find();
                    this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
                    if ((this.dataGridView1.SelectedCells.Count > 0) && this.dataGridView1.SelectedCells[0].Visible)
                    {
                        this.dataGridView1.CurrentCell = this.dataGridView1.SelectedCells[0];
                        this.dbReSelect();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.menuActive = false;
            }
        }

        private void Find()
        {
            new FrameDataFind(this.dataGridView1, null) { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// Same pattern as find, but after the dialog the row of the new current cell is copied
        /// into dbTable, and DataChanged is raised whenever the setting is on, since replacements
        /// may have altered data.
        /// </summary>
        private void menuEditReplace_Click(object sender, EventArgs e)
        {
            try
            {
                this.menuActive = true;
                if (UserSettings.Current.ReferenceDBSetting)
                {
                    this.dataGridView1.CellEnter -= new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
                    this.Replace();
                    this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
                    if ((this.dataGridView1.SelectedCells.Count > 0) && this.dataGridView1.SelectedCells[0].Visible)
                    {
                        this.dataGridView1.CurrentCell = this.dataGridView1.SelectedCells[0];
                        this.SetCurrentTable(this.dataGridView1.CurrentCell.RowIndex);
                        this.dbReSelect();
                    }
                    if (this.DataChanged != null)
                    {
                        this.DataChanged(null, EventArgs.Empty);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.menuActive = false;
            }
        }

        /// <summary>
        /// Moves the current cell one column away and back so that CellEnter fires for the cell
        /// that is already current; setting CurrentCell to the same cell raises no event. Example:
        /// current column 5 of 8 goes to 6 and back to 5. In the last column it goes left and back
        /// instead. If the right-hand neighbour is hidden, nothing happens.
        /// </summary>
        private void dbReSelect()
        {
            if (this.dataGridView1.CurrentCell != null)
            {
                if ((this.dataGridView1.CurrentCell.ColumnIndex + 1) < this.dataGridView1.ColumnCount)
                {
                    if (this.dataGridView1[this.dataGridView1.CurrentCell.ColumnIndex + 1, this.dataGridView1.CurrentCell.RowIndex].Visible)
                    {
                        this.dataGridView1.CurrentCell = this.dataGridView1[this.dataGridView1.CurrentCell.ColumnIndex + 1, this.dataGridView1.CurrentCell.RowIndex];
                        this.dataGridView1.CurrentCell = this.dataGridView1[this.dataGridView1.CurrentCell.ColumnIndex - 1, this.dataGridView1.CurrentCell.RowIndex];
                    }
                }
                else
                {
                    this.dataGridView1.CurrentCell = this.dataGridView1[this.dataGridView1.CurrentCell.ColumnIndex - 1, this.dataGridView1.CurrentCell.RowIndex];
                    this.dataGridView1.CurrentCell = this.dataGridView1[this.dataGridView1.CurrentCell.ColumnIndex + 1, this.dataGridView1.CurrentCell.RowIndex];
                }
            }
        }

        private void Replace()
        {
            new FrameDataReplace(this.dataGridView1, null) { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// Shows the insert-cell dialog; importMethod 0 shifts cells to the right, and any other
        /// value shifts them down. DataChanged is raised even when the dialog is cancelled.
        /// </summary>
        private void menuImportCell_Click(object sender, EventArgs e)
        {
            try
            {
                this.menuActive = true;
                ImportCellMethod method = new ImportCellMethod {
                    Owner = this
                };
                if (method.ShowDialog() == DialogResult.OK)
                {
                    if (method.importMethod == 0)
                    {
                        this.dataGridView1.InsertCell(InsertCellDirection.Right);
                    }
                    else
                    {
                        this.dataGridView1.InsertCell(InsertCellDirection.Down);
                    }
                }
                if (this.DataChanged != null)
                {
                    this.DataChanged(null, EventArgs.Empty);
                }
            }
            finally
            {
                this.menuActive = false;
            }
        }

        /// <summary>
        /// CellEnter is detached while the row is inserted and the current cell is repositioned,
        /// then reattached in the finally block. The handler is therefore back in place even when
        /// an exception is swallowed.
        /// </summary>
        private void menuImportRow_Click(object sender, EventArgs e)
        {
            try
            {
                this.dataGridView1.CellEnter -= new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
                this.dataGridView1.InsertRow();
                this.SetCurrentCellEnter(false);
                if (this.DataChanged != null)
                {
                    this.DataChanged(null, EventArgs.Empty);
                }
            }
            catch
            {
            }
            finally
            {
                this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            }
        }

        /// <summary>
        /// Inserts a column with no dialog and then raises DataChanged.
        /// </summary>
        private void menuImportColumn_Click(object sender, EventArgs e)
        {
            this.dataGridView1.InsertColumn();
            if (this.DataChanged != null)
            {
                this.DataChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// New and Open only raise events with null arguments; the work is done by whoever
        /// subscribes to them.
        /// </summary>
        private void menuFileNew_Click(object sender, EventArgs e)
        {
            this.FileNewRequested(null, null);
        }

        private void menuFileOpen_Click(object sender, EventArgs e)
        {
            this.FileOpenRequested(null, null);
        }

        /// <summary>
        /// The menu's Save, Undo, Redo, Cut, Copy and Paste items forward to the matching toolbar
        /// handlers with the same sender and arguments, so both entry points behave alike.
        /// </summary>
        public void menuFileSave_Click(object sender, EventArgs e)
        {
            this.toolFileSave_Click(sender, e);
        }

        private void menuEditUndo_Click(object sender, EventArgs e)
        {
            this.toolEditUndo_Click(sender, e);
        }

        private void menuEditRedo_Click(object sender, EventArgs e)
        {
            this.toolEditRedo_Click(sender, e);
        }

        private void menuEditCut_Click(object sender, EventArgs e)
        {
            this.toolEditCut_Click(sender, e);
        }

        private void menuEditCopy_Click(object sender, EventArgs e)
        {
            this.toolEditCopy_Click(sender, e);
        }

        private void menuEditPaste_Click(object sender, EventArgs e)
        {
            this.toolEditPaste_Click(sender, e);
        }

        /// <summary>
        /// Closing goes through the normal Form.Close path, so the form's closing events still run.
        /// </summary>
        private void menuFileExit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Makes the given row current while keeping the current column (0 if there is none). A row
        /// past the end is clamped to the last row; for example, row 9 with 5 rows becomes row 4.
        /// When ReferenceDBSetting is off, columns 0 to 2 are moved to column 3, so only data
        /// columns become current.
        /// </summary>
        internal void SetCurrentCell(int row)
        {
            int columnIndex = 0;
            if (this.dataGridView1.CurrentCell != null)
            {
                columnIndex = this.dataGridView1.CurrentCell.ColumnIndex;
            }
            if (this.dataGridView1.RowCount <= row)
            {
                row = this.dataGridView1.RowCount - 1;
            }
            if (!UserSettings.Current.ReferenceDBSetting && (columnIndex < 3))
            {
                columnIndex = 3;
            }
            this.dataGridView1.CurrentCell = this.dataGridView1.Rows[row].Cells[columnIndex];
        }

        /// <summary>
        /// Selects the first data column of row 0, if the grid has any rows.
        /// </summary>
        private void SetDefaultCurrentCell()
        {
            if (this.dataGridView1.Rows.Count > 0)
            {
                this.dataGridView1.CurrentCell = this.dataGridView1.Rows[0].Cells[3];
            }
        }

        /// <summary>
        /// Reacts to the user entering a cell. The query grid's selection is cleared first. The
        /// handler then stops early when there is no table part, an open is under way, Alt is held,
        /// or the new last row is entered with two or more rows and no currentMove. Otherwise the
        /// row is copied into dbTable with undo recording off, and the table part's column and row
        /// are updated. DBSelectChanged is raised unless events are stopped, and the IME mode is
        /// then set per column.
        /// </summary>
        public void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            this.DbSelectClear(this.queryDataGridView);
            bool doEditUndoRedo = false;
            try
            {
                if (this._table == null)
                {
                    return;
                }
                if (this.DuaringOpenFlag)
                {
                    return;
                }
                if (this.altKeyDown)
                {
                    return;
                }
                // GetRowCount marks the row index treated as the trailing row; entering it is
                // ignored unless currentMove is set.
                if ((this.dataGridView1.RowCount >= 2) && ((e.RowIndex == this.GetRowCount()) && !this.currentMove))
                {
                    return;
                }
                if (this.dataGridView1.SelectionMode != DataGridViewSelectionMode.FullRowSelect)
                {
                    this.setCopiesNumToolStripMenuItem.Enabled = false;
                }
                // DoUndo is off while SetCurrentTable runs and back on before the table part's
                // indices change.
                this.TManager.DoUndo = false;
                this.SetCurrentTable(e.RowIndex);
                doEditUndoRedo = this.TManager.doEditUndoRedo;
                this.TManager.doEditUndoRedo = true;
                this.TManager.DoUndo = true;
                // The previous isModifiedAvoidance value is saved and restored in a finally, so
                // the flag is forced true only while the row and column indices are assigned, even
                // if a setter throws.
                bool isModifiedAvoidance = AppShareCommand.isModifiedAvoidance;
                try
                {
                    AppShareCommand.isModifiedAvoidance = true;
                    this._table.ColumnIndex = e.ColumnIndex;
                    this._table.RowIndex = e.RowIndex;
                }
                finally
                {
                    AppShareCommand.isModifiedAvoidance = isModifiedAvoidance;
                }
                if (!(this.DuaringOpenFlag || this.eventStop))
                {
                    this.DBSelectChanged(sender, e);
                }
            }
            finally
            {
                // This finally also runs on the early returns above; doEditUndoRedo is then set to
                // false, the local's starting value, and DoUndo to true.
                this.TManager.doEditUndoRedo = doEditUndoRedo;
                this.TManager.DoUndo = true;
            }
            // Column 2 gets ImeMode.Alpha; every other column leaves the IME uncontrolled.
            if (e.ColumnIndex == 2)
            {
                this.dataGridView1.ImeMode = ImeMode.Alpha;
            }
            else
            {
                this.dataGridView1.ImeMode = ImeMode.NoControl;
            }
        }

        /// <summary>
        /// Copies one grid row into AppShareCommand.dbTable as a single-row table with the grid's
        /// schema. Nothing happens when the render scene is NONE, or when a label is being rendered
        /// in Sheet view with the document holding pages. A row outside the table leaves dbTable
        /// unchanged. Example: row 2 of 5 produces a table holding one row with row 2's values.
        /// </summary>
        private void SetCurrentTable(int row)
        {
            if (AppShareCommand.scene != RenderScene.NONE)
            {
                if (((this.ActiveDocument != null) && (this.ActiveDocument.Pages.Count > 0)) && ((AppShareCommand.scene == RenderScene.RenderLabel) && (AppShareCommand.vType == ViewType.Sheet)))
                {
                    return;
                }
                if ((this.dataGridView1.Table.Rows.Count > 0) && (row < this.dataGridView1.Table.Rows.Count))
                {
                    DataTable table = new DataTable();
                    table = this.dataGridView1.Table.Clone();
                    DataRow row2 = table.NewRow();
                    row2 = this.dataGridView1.Table.Rows[row];
                    // ImportRow adds the values of the grid's row to the clone; the row from
                    // NewRow is replaced before use and never added.
                    table.ImportRow(row2);
                    AppShareCommand.dbTable = table;
                }
            }
        }

        /// <summary>
        /// Unless events are stopped, the table part is pointed at whatever table the grid now
        /// holds, so later index changes act on the current data.
        /// </summary>
        private void dataGridView1_TableChanged(object sender, EventArgs e)
        {
            if (!this.eventStop)
            {
                if (this._table != null)
                {
                    this._table.DataTable = this.dataGridView1.Table;
                }
            }
        }

        /// <summary>
        /// Raises RowChanged with this form as sender and EventArgs.Empty.
        /// </summary>
        protected void OnRowChanged()
        {
            if (this.RowChanged != null)
            {
                this.RowChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Pass-through to the grid's own modified flag; setting it here sets it on the grid.
        /// </summary>
        public bool DataIsModified
        {
            get { return this.dataGridView1.DataIsModified; }
            set { this.dataGridView1.DataIsModified = value; }
        }

        /// <summary>
        /// Asks whether to save the grid's data before it is discarded; true means continue. A new
        /// file always continues. With ReferenceDBSetting on, a prompt appears once the row count
        /// plus one in query mode exceeds 1. Example: one row gives 1 and no prompt, but one row in
        /// query mode gives 2 and a prompt. Unlinked documents use the inner-database message; Yes
        /// returns FileSave's result, No returns true and Cancel false. Others use the general
        /// message: Cancel or a failed save returns false.
        /// </summary>
        public bool CheckDataSave()
        {
            if (this.FileNew)
            {
                return true;
            }
            if (UserSettings.Current.ReferenceDBSetting && (this.ActiveDocument.DbLinkType == DBLink.NONE.ToString()))
            {
                if ((this.dataGridView1.Rows.Count + (this.QueryExecute ? 1 : 0)) > 1)
                {
                    DialogResult result = MessageBox.Show(Resources.InnerDBMessage_SaveDataFile, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                    if (result == DialogResult.Yes)
                    {
                        return this.FileSave();
                    }
                    // Reached for No or Cancel only, so this is true for No and false for Cancel.
                    return result != DialogResult.Cancel;
                }
            }
            if (UserSettings.Current.ReferenceDBSetting && ((this.dataGridView1.Rows.Count + (this.QueryExecute ? 1 : 0)) > 1))
            {
                DialogResult result2 = MessageBox.Show(Resources.Message_SaveDataFile, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                switch (result2)
                {
                    case DialogResult.Yes:
                        if (this.FileSave())
                        {
                            break;
                        }
                        return false;

                    case DialogResult.Cancel:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reports whether cut, copy and clear may act on the selection. An empty selection gives
        /// false and several cells give true. A single cell gives false only when it sits in the
        /// grid's last row outside query mode.
        /// </summary>
        private bool CanEdit()
        {
            bool flag = false;
            if (this.dataGridView1.SelectedCells.Count > 0)
            {
                if (this.dataGridView1.SelectedCells.Count == 1)
                {
                    if ((this.dataGridView1.SelectedCells[0].RowIndex == (this.dataGridView1.RowCount - 1)) && !this.QueryExecute)
                    {
                        flag = false;
                    }
                    else
                    {
                        flag = true;
                    }
                    return flag;
                }
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Sets the frame context menu's items each time it opens. Without grid focus every listed
        /// item is disabled. With focus, the first matching case applies: fewer than two rows
        /// outside query mode, query mode with selected rows, query mode without them, selected
        /// rows outside query mode, or the general case. Items a case does not assign keep the
        /// state left by an earlier opening.
        /// </summary>
        private void frameContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (sender == this.frameContextMenuStrip)
            {
                // Counts whole selected rows only; a selection of separate cells gives 0 here.
                int rowCount = this.dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Selected);
                if (!this.dataGridView1.Focused)
                {
                    this.menuFrameColumnSettings.Enabled = false;
                    this.menuFrameCut.Enabled = false;
                    this.menuFrameCopy.Enabled = false;
                    this.menuFramePaste.Enabled = false;
                    this.menuFrameClear.Enabled = false;
                    this.menuFrameInsert.Enabled = false;
                    this.menuFrameDelete.Enabled = false;
                    this.menuFrameInsertCell.Enabled = false;
                    this.menuFrameInsertRow.Enabled = false;
                    this.menuFrameInsertColumn.Enabled = false;
                }
                else
                {
                    if ((this.dataGridView1.Rows.Count < 2) && !this.QueryExecute)
                    {
                        this.menuFrameColumnSettings.Enabled = true;
                        this.menuFrameCut.Enabled = false;
                        this.menuFrameCopy.Enabled = false;
                        this.menuFramePaste.Enabled = this.dataGridView1.CanPaste;
                        this.menuFrameClear.Enabled = false;
                        this.menuFrameInsertCell.Enabled = false;
                        this.menuFrameInsertRow.Enabled = false;
                        this.menuFrameInsertColumn.Enabled = this.dataGridView1.CanInsertColumn;
                        this.menuFrameDelete.Enabled = false;
                        return;
                    }
                    if (this.QueryExecute && (rowCount > 0))
                    {
                        this.menuFrameColumnSettings.Enabled = false;
                        this.menuFrameCut.Enabled = this.CanEdit();
                        this.menuFrameCopy.Enabled = this.CanEdit();
                        this.menuFramePaste.Enabled = this.dataGridView1.CanPaste;
                        this.menuFrameClear.Enabled = this.CanEdit();
                        this.menuFrameInsert.Enabled = false;
                        this.menuFrameDelete.Enabled = this.dataGridView1.CanDelete;
                        return;
                    }
                    if (this.QueryExecute)
                    {
                        this.menuFrameColumnSettings.Enabled = true;
                        this.menuFrameCut.Enabled = this.CanEdit();
                        this.menuFrameCopy.Enabled = this.CanEdit();
                        this.menuFramePaste.Enabled = this.dataGridView1.CanPaste;
                        this.menuFrameClear.Enabled = this.CanEdit();
                        this.menuFrameInsert.Enabled = false;
                        // In query mode, Delete is disabled while the grid selects whole columns.
                        if (this.dataGridView1.SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect)
                        {
                            this.menuFrameDelete.Enabled = false;
                        }
                        else
                        {
                            this.menuFrameDelete.Enabled = this.dataGridView1.CanDelete;
                        }
                        return;
                    }
                    if (rowCount > 0)
                    {
                        this.menuFrameColumnSettings.Enabled = false;
                        this.menuFrameCut.Enabled = this.CanEdit();
                        this.menuFrameCopy.Enabled = this.CanEdit();
                        this.menuFramePaste.Enabled = this.dataGridView1.CanPaste;
                        this.menuFrameClear.Enabled = this.CanEdit();
                        this.menuFrameInsert.Enabled = this.CanEdit();
                        this.menuFrameInsertCell.Enabled = false;
                        this.menuFrameInsertRow.Enabled = this.dataGridView1.CanInsertColumn;
                        this.menuFrameInsertColumn.Enabled = false;
                        this.menuFrameDelete.Enabled = this.dataGridView1.CanDelete;
                        return;
                    }
                    this.menuFrameColumnSettings.Enabled = true;
                    this.menuFrameInsert.Enabled = true;
                    this.menuFrameCut.Enabled = this.CanEdit();
                    this.menuFrameCopy.Enabled = this.CanEdit();
                    this.menuFramePaste.Enabled = this.dataGridView1.CanPaste;
                    this.menuFrameClear.Enabled = this.CanEdit();
                    this.menuFrameInsertCell.Enabled = this.CanEdit();
                    this.menuFrameInsertRow.Enabled = this.dataGridView1.CanInsertColumn;
                    this.menuFrameInsertColumn.Enabled = this.dataGridView1.CanInsertColumn;
                    this.menuFrameDelete.Enabled = this.dataGridView1.CanDelete;
                }
            }
        }
    }
}
