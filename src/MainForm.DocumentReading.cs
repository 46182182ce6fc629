/*
 * Loads a freshly read document into the main window and writes the active document back to disk,
 * with the image swap-back done before writing. After a read, AfterDocReading restores the
 * per-document print settings and pushes copy counts and the record range into the data grid. It
 * then applies the login and delegation rules for the CARD_SE product, restores the tab, guide
 * bars and undo state, and records the path in the recent-files list. Both OnFileSave overloads
 * follow the same order: make the file writable, prepare a clone of the document, replace images
 * on the clone through the ImageBack walk, write it, and set the file back to READ. The print
 * settings and the recent-files list are updated at the end of a save.
 */
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Representation;
using EvvoDex.Template.Tools;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Schema;

namespace EvvoDex.Template
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs after a document has been read. The menu and grid setup comes first, then the print
        /// settings are restored, then the authority, tab, guide and undo state. The final step
        /// moves the grid cursor to the row shown by toolStripNumeric, which is 1-based, so a value
        /// of 3 selects row index 2.
        /// </summary>
        private void AfterDocReading(Document doc, string pathName)
        {
            // Grouping and lock commands start disabled after a load; they are enabled again
            // through later edit-state handling.
            this.menuLayoutGroup.Enabled = false;
            this.menuLayoutRegroup.Enabled = false;
            this.menuLayoutUngroup.Enabled = false;
            this.menuLayoutLock.Enabled = false;
            this.menuLayoutUnlock.Enabled = false;
            // The numeric maximum is set from the grid's row count before the record index and
            // grid cell are chosen further down.
            this.ChangeNumericMax();
            this.ChangeDBRefrectionMenu();
            this.UpdataMenuEnableSet();
            try
            {
                if (this._document != null)
                {
                    // The IO helper is built from the current settings object and the document
                    // path; its Path locates the print-settings file stored for this document.
                    IO printSettingIO = new IO(this.basePrintSetting, this._document.PathName);
                    if (File.Exists(printSettingIO.Path))
                    {
                        // A null result from Deserialize means the file could not be read, so the
                        // defaults are used and the user is told the print dialog will open with
                        // initial values.
                        this.basePrintSetting = printSettingIO.Deserialize();
                        if (this.basePrintSetting == null)
                        {
                            MessageBox.Show("印刷設定ファイルが読み取れません。パスが存在しないか他のアプリケーションで使用されている可能性があります。\r\n初期値で印刷設定ダイアログを開きます。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.basePrintSetting = new CustomSettingInfo();
                        }
                        else if (!this._printManager.IsExistPrinter(this.basePrintSetting.PrinterName))
                        {
                            string message = "最後に印刷に使用したプリンター:\"" + this.basePrintSetting.PrinterName + "\" は現在のシステムに存在しません。\r\n初期値で印刷設定ダイアログを開きます。";
                            // The form is made TopMost only while the warning box is shown, so the
                            // box comes up in front; the previous TopMost value is then restored.
                            bool topMost = this.TopMost;
                            this.TopMost = true;
                            MessageBox.Show(this, message, EvvoDex.Template.Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.TopMost = topMost;
                            CreateDebug.WriteLine(TraceLevel.Error, "プリンター \"{0}\" は現在のシステムに存在しません。", new string[] { this.basePrintSetting.PrinterName });
                            this.basePrintSetting = new CustomSettingInfo();
                        }
                        // When at least one printer is installed and the print manager's custom
                        // info has no printer name, it takes the printer name from the print
                        // manager's PrinterSettings.
                        if (PrintDialogAction.GetInstalledPrinter().Count > 0 && string.IsNullOrEmpty(this._printManager.PrintCustomInfo.PrinterName))
                            this._printManager.PrintCustomInfo.PrinterName = this._printManager.PrinterSettings.PrinterName;
                    }
                    else
                        this.basePrintSetting = new CustomSettingInfo();
                    // This order matters. The custom info is installed first and a clone is kept
                    // as PrintInfoOrig. The document then receives the settings, and RefreshDBInfo
                    // writes copies and the record range into the grid.
                    this._printManager.PrintCustomInfo = this.basePrintSetting;
                    this._document.PrintInfoOrig = this.basePrintSetting.Clone();
                    this._printManager.RefrectPrintCustomInfo(this._document);
                    this.RefreshDBInfo(this._printManager.PrintCustomInfo);
                }
            }
            catch
            {
            }
            // Any exception while restoring print settings is swallowed, so loading continues with
            // whatever settings were reached.
            this.SetTitle();
            this.SetAttribWithDocReading();
            // In CARD_SE the authority rules decide the starting record and which controls are
            // enabled; other products only apply the reference-database setting to the data
            // window.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                this.ISDDocAttrib();
                this._dataWindow.InfoRefrection();
            }
            else
                this._dataWindow.SelectRefrectionDBType(UserSettings.Current.ReferenceDBSetting);
            // The saved tab index is skipped for a restricted user (management mode on, not an
            // authority manager), as IsOkChangeIndex returns false in that case.
            bool canChangeIndex = this.IsOkChangeIndex();
            if (canChangeIndex && this.tabControl.TabPages.Count > 0)
            {
                if (this._document != null)
                    this.tabControl.SelectedIndex = this._document.DocState.FormIndex;
                else
                    this.tabControl.SelectedTab = this.tabControl.TabPages[0];
            }
            this.SetDBTable(true);
            this.SetTab();
            this.SetUserSettingFromDoc(this._document, pathName);
            // In LABEL_CREATE_LITE the guide bars are not copied from the loaded document.
            if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this._toolManager.GuideBars.CloneCopy(doc.GuideBars);
                this.toolManager_EditStateChanged((object)this, EventArgs.Empty);
            }
            // Loading counts as an unmodified state: the grid's modified flag, the selection,
            // undo/redo and the modified markers are all reset.
            this._dataWindow.DataIsModified = false;
            this.tabControl.Refresh();
            this._toolManager.DoEditSelectCancel();
            this.toolEditUndo.Enabled = false;
            this.toolEditRedo.Enabled = false;
            this.ResetUndoRedo();
            if (this._document.CManager != null)
            {
                // A NotImplementedException from the compatibility step is written to the console
                // and the load goes on; other exceptions are not caught here.
                try
                {
                    this._document.SetCompatibilityItem();
                }
                catch (NotImplementedException ex)
                {
                    Console.WriteLine(ex.ToString() + Environment.NewLine + ex.Message);
                }
            }
            this.UpdateRecentFiles(this._document.PathName);
            this.UpdatePagesPaper();
            this.InitModified();
            // AppShareCommand.activeDoc is shared state that other code reads to find the current
            // document.
            AppShareCommand.activeDoc = this._document;
            ((DataGridView)this._dataWindow.GridView).CurrentCell = ((DataGridView)this._dataWindow.GridView).Rows[(int)this.toolStripNumeric.Value - 1].Cells[EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex];
        }

        /// <summary>
        /// Makes every page use the active view's paper settings. The comparison is by reference
        /// (both sides cast to object), so only the active page object itself is skipped, and each
        /// other page gets the result of its own Clone() call.
        /// </summary>
        private void UpdatePagesPaper()
        {
            Page page = this.ActiveViewHost.Page;
            foreach (Page page1 in (Collection<Page>)this._document.Pages)
            {
                if ((object)page1 != (object)page)
                    page1.Paper = page.Paper.Clone();
            }
        }

        /// <summary>
        /// Prepares a grid table for reuse and reports whether its user data changed. Rows are
        /// walked over an ArrayList snapshot because AcceptChanges on a deleted row removes it from
        /// dt.Rows, which would break a live enumeration. On return every remaining row that was
        /// Modified or Unchanged is in the Added state; rows already Added are left as they are.
        /// </summary>
        public static bool CheckModifiedDataTable(DataTable dt)
        {
            bool modified = false;
            foreach (DataRow dataRow in new ArrayList(dt.Rows))
            {
                switch (dataRow.RowState)
                {
                    // A deleted row always counts as a change, and AcceptChanges drops it from the
                    // table.
                    case DataRowState.Deleted:
                        modified = true;
                        dataRow.AcceptChanges();
                        break;
                    case DataRowState.Modified:
                        // Only columns after index 2 are compared, so edits in columns 0 to 2
                        // alone do not make the method return true. For example, a row whose
                        // column 2 went from "1" to "2" is not reported, while a change in column
                        // 3 is.
                        foreach (DataColumn column in dt.Columns)
                        {
                            if (dt.Columns.IndexOf(column) > 2 && !dataRow[column, DataRowVersion.Original].Equals(dataRow[column, DataRowVersion.Current]))
                            {
                                modified = true;
                                dataRow.AcceptChanges();
                                break;
                            }
                        }
                        // SetAdded only works on an Unchanged row, so AcceptChanges is called
                        // first; calling it again after the inner loop's AcceptChanges does no
                        // harm.
                        dataRow.AcceptChanges();
                        dataRow.SetAdded();
                        break;
                    case DataRowState.Unchanged:
                        dataRow.SetAdded();
                        break;
                }
            }
            return modified;
        }

        /// <summary>
        /// Rebuilds the grid's control columns from the print settings. Column 2 gets the copy
        /// count and column 0 a true/false flag for whether the row is in the record range. The
        /// work is done on a copy of the table, which is pushed back with DBUpdate only after all
        /// rows succeed.
        /// </summary>
        private void RefreshDBInfo(CustomSettingInfo PrintInfo)
        {
            ((DataGridView)this._dataWindow.dataGridView1).EndEdit();
            // Pending cell edits are committed first, so CheckModifiedDataTable and Copy see the
            // values last typed.
            MainForm.CheckModifiedDataTable(this._dataWindow.dataGridView1.Table);
            DataTable dataTable = this._dataWindow.dataGridView1.Table.Copy();
            List<int> intList = new List<int>();
            // SentenceToIndexList fills intList with the row indexes chosen by the record-range
            // text; an index missing from the list gets false in column 0.
            PrintCommonMethod.SentenceToIndexList(PrintInfo.RecordRangeWord, intList);
            int index = 0;
            while (index < dataTable.Rows.Count)
            {
                try
                {
                    // Example: with CopiesTemp [3, 0] and four rows, row 0 gets "3", row 1 gets an
                    // empty string because zero copies shows as blank, and rows 2 and 3 are blank
                    // because they lie past the list.
                    if (index < PrintInfo.CopiesTemp.Count)
                    {
                        if (PrintInfo.CopiesTemp[index] != 0)
                            MainForm.SetData(dataTable, 2, index, (object)Conversions.ToString(PrintInfo.CopiesTemp[index]));
                        else
                            MainForm.SetData(dataTable, 2, index, (object)string.Empty);
                    }
                    else
                        MainForm.SetData(dataTable, 2, index, (object)string.Empty);
                    if (intList.Contains(index))
                    {
                        if (index <= dataTable.Rows.Count - 1)
                            MainForm.SetData(dataTable, 0, index, (object)true);
                    }
                    else if (index <= dataTable.Rows.Count - 1)
                        MainForm.SetData(dataTable, 0, index, (object)false);
                }
                catch (Exception ex)
                {
                    // On any row failure the message is logged and the method returns at once, so
                    // the copied table is never applied and the grid keeps its earlier contents.
                    Console.WriteLine(string.Format("ImageFrameWindow::RefreshDBInfo() : catch Exception {0}", (object)ex.Message));
                    return;
                }
                checked { ++index; }
            }
            this._dataWindow.DBUpdate(dataTable);
            // When DBUpdate leaves no current cell, the cursor goes back to the row
            // AppShareCommand.realIndex. Column 0 is used for CARD_SE with a reference database,
            // otherwise the first data column.
            if (((DataGridView)this._dataWindow.dataGridView1).CurrentCell == null)
            {
                if (UserSettings.Current.ReferenceDBSetting && Program.pType == PRODUCT_TYPE.CARD_SE)
                    ((DataGridView)this._dataWindow.dataGridView1).CurrentCell = ((DataGridView)this._dataWindow.dataGridView1).Rows[AppShareCommand.realIndex].Cells[0];
                else
                    ((DataGridView)this._dataWindow.dataGridView1).CurrentCell = ((DataGridView)this._dataWindow.dataGridView1).Rows[AppShareCommand.realIndex].Cells[EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex];
            }
        }

        /// <summary>
        /// Sets one cell by reading the row's whole ItemArray, replacing a single slot and
        /// assigning the array back, so the row is updated through one ItemArray write.
        /// </summary>
        private static void SetData(DataTable dt, int col, int row, object data)
        {
            object[] itemArray = dt.Rows[row].ItemArray;
            itemArray[col] = data;
            dt.Rows[row].ItemArray = itemArray;
        }

        /// <summary>
        /// Returns false only for CARD_SE documents in management mode whose user is not an
        /// authority manager; every other case allows the tab index to change.
        /// </summary>
        private bool IsOkChangeIndex()
        {
            if (Program.pType != PRODUCT_TYPE.CARD_SE)
                return true;
            if (this._document != null && this._document.Authority.ManagementMode && !this._document.Authority.IsAuthorityManagement)
                return false;
            return true;
        }

        /// <summary>
        /// Moves pathName to the front of the recent-files list and saves the settings. The list is
        /// read after LoadSettings, while the clone made before that call becomes Current again, so
        /// the in-memory settings are what gets saved along with the list.
        /// </summary>
        private void UpdateRecentFiles(string pathName)
        {
            UserSettings userSettings = UserSettings.Current.Clone();
            UserSettings.LoadSettings();
            List<string> recentFiles = UserSettings.Current.RecentFiles;
            if (recentFiles != null)
            {
                int index = recentFiles.IndexOf(pathName);
                if (index == -1)
                {
                    // The last entry is dropped only when the list is already longer than
                    // RecentFilesMaximum. With a maximum of 10, a list of 10 grows to 11, and a
                    // list of 11 loses its last entry and stays at 11.
                    if (recentFiles.Count > UserSettings.RecentFilesMaximum)
                        recentFiles.RemoveAt(checked(recentFiles.Count - 1));
                    recentFiles.Insert(0, pathName);
                }
                else
                {
                    // A path that is already listed is moved to position 0, so the count does not
                    // change.
                    recentFiles.RemoveAt(index);
                    recentFiles.Insert(0, pathName);
                }
                userSettings.RecentFiles = recentFiles;
                UserSettings.Current = userSettings;
                ImageSourceOperator.imageQuality = userSettings.ImageQuality;
                UserSettings.Current.Save();
            }
            // This runs whether or not a list was found, and attaches the handler to whatever
            // object is Current at this point.
            UserSettings.Current.referenceChanged += new EventHandler(this.Current_referenceChanged);
        }

        /// <summary>
        /// CARD_SE authority setup after a load. A restricted user is moved to their own record and
        /// gets the list of records they may act for. The numeric control is enabled only if such
        /// delegations exist; every other user keeps the record control enabled.
        /// </summary>
        private void ISDDocAttrib()
        {
            this._dataWindow.AManage = this._document.Authority;
            if (this._document.Authority.ManagementMode && !this._document.Authority.IsAuthorityManagement)
            {
                this.LoginUserRecord();
                this.logingNow = false;
                this.RepresentationList();
                this.ToolStripEnable();
            }
            else
                this.toolStripNumeric.Enabled = true;
            this.SetDBToAuthority();
            this.SetLoginRecord();
            this.AuthorityMenuEnable();
            this.RepModeSetting();
        }

        /// <summary>
        /// Moves the record control to the login user's record. Nothing happens outside management
        /// mode, when IsManegementMode is set, or when the login index is 0. The control is
        /// 1-based, so index 4 sets the value to 5 and realIndex to 4.
        /// </summary>
        private void SetLoginRecord()
        {
            if (!this._document.Authority.ManagementMode || this._document.Authority.IsManegementMode)
                return;
            int loginUserIndex = this._document.Authority.GetLoginUserIndex();
            if (loginUserIndex == 0)
                return;
            this.toolStripNumeric.Value = (Decimal)checked(loginUserIndex + 1);
            AppShareCommand.realIndex = loginUserIndex;
        }

        /// <summary>
        /// Tells a logged-in user that delegation requests exist. This happens only in management
        /// mode, with a non-empty request collection, for a user who is not an authority manager
        /// and has at least one entry in GetRepList.
        /// </summary>
        private void RepModeSetting()
        {
            bool hasRequests = false;
            if (!this._document.Authority.ManagementMode)
                return;
            hasRequests = this._document.RCollection != null && this._document.RCollection.Count > 0;
            if (!hasRequests || this._document.Authority.IsAuthorityManagement)
                return;
            bool hasOwnRequests = this._document.RCollection.GetRepList(this._document.Authority.LoginUser).Count > 0;
            if (!hasOwnRequests)
                return;
            // Rendering is allowed again before the modal message box blocks.
            AppShareCommand.mainRenderStop = false;
            MessageBox.Show("代行者の依頼があります。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// The record control is enabled only when the request collection exists and the login user
        /// has at least one delegated entry.
        /// </summary>
        private void ToolStripEnable()
        {
            if (this._document.RCollection == null)
                this.toolStripNumeric.Enabled = false;
            else if (this._document.RCollection.GetRepList(this._document.Authority.LoginUser).Count == 0)
                this.toolStripNumeric.Enabled = false;
            else
                this.toolStripNumeric.Enabled = true;
        }

        /// <summary>
        /// Turns the login user's delegation list into grid row indexes through the ID column
        /// chosen by the authority settings; the list is left unchanged when there are no requests.
        /// </summary>
        private void RepresentationList()
        {
            if (this._document.RCollection == null || this._document.RCollection.Count == 0)
                return;
            List<string> repList = this._document.RCollection.GetRepList(this._document.Authority.LoginUser);
            string idColumnName = this._document.Authority.GetIdColumnName();
            this.representationList = this._dataWindow.GetIndexes(repList, idColumnName);
        }

        /// <summary>
        /// Converts the 0-based login index to the control's 1-based value and clamps it to the
        /// maximum. Index 9 gives 10, and with a maximum of 8 the control shows 8.
        /// </summary>
        private void LoginUserRecord()
        {
            int loginUserIndex = this._document.Authority.GetLoginUserIndex();
            checked { ++loginUserIndex; }
            if (this.toolStripNumeric.NumericUpDown.Maximum < (Decimal)loginUserIndex)
                loginUserIndex = (int)this.toolStripNumeric.NumericUpDown.Maximum;
            this.toolStripNumeric.Value = (Decimal)loginUserIndex;
        }

        /// <summary>
        /// Marks a newly opened document file with the READ attribute. Files with one of three
        /// resource-defined extensions are skipped entirely, including the path assignment. Because
        /// the extension is uppercased and compared with a binary (case-sensitive) compare, the
        /// resource strings must be uppercase to match.
        /// </summary>
        private void SetAttribWithDocReading()
        {
            string upper = Path.GetExtension(this._document.PathName).ToUpper();
            if (Operators.CompareString(upper, ((EvvoDex.Template.Properties.Resources.LabelPro1_Document_Ext)), false) == 0 || Operators.CompareString(upper, ((EvvoDex.Template.Properties.Resources.ImageCreate2_Document_Ext)), false) == 0 || Operators.CompareString(upper, ((EvvoDex.Template.Properties.Resources.ImageCreateDBL_Document_Ext)), false) == 0)
                return;
            this._fileAttribChanger.PathName = this._document.PathName;
            // A document opened read-only keeps its current attribute; the path is still recorded
            // so later attribute calls can use it.
            if (this._document.ReadOnly)
                return;
            try
            {
                this._fileAttribChanger.SetAttribToDoc(this._document.PathName, DOC_ATTRIB.READ);
            }
            catch (UnauthorizedAccessException ex)
            {
                this.UnauthorizedAccessExceptionMsg(ex.Message);
            }
        }

        /// <summary>
        /// Sets the record control's maximum from the data window's row count. An empty grid leaves
        /// the maximum as it was, and any exception is swallowed so a load is not stopped here.
        /// </summary>
        private void ChangeNumericMax()
        {
            try
            {
                if (((DataGridView)this._dataWindow.GridView).RowCount < 1)
                    return;
                this.toolStripNumeric.NumericUpDown.Maximum = (Decimal)this._dataWindow.GetRowCount();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enables or disables the Save menu item and toolbar button together; OnFileSave turns
        /// them off for the length of a save.
        /// </summary>
        private void SaveLimit(bool state)
        {
            this.menuFileSave.Enabled = state;
            this.toolFileSave.Enabled = state;
        }

        private void UnauthorizedAccessExceptionMsg(string message)
        {
            MessageBox.Show(message + "\r\n上書き保存は出来ません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Saves the given document. LABEL_CREATE_LITE returns true without writing. Because the
        /// file is kept at READ, it is switched to READWRITE before the write and back to READ
        /// after a successful one. A document with no file yet goes through OnFileSaveAs.
        /// </summary>
        protected virtual bool OnFileSave(MainForm.DOC_TYPE code, Document doc)
        {
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                return true;
            // A restricted CARD_SE user cannot save over a file that was opened read-only, so the
            // method stops before any state changes.
            if (File.Exists(doc.PathName) && Program.pType == PRODUCT_TYPE.CARD_SE && (doc.Authority.ManagementMode && !doc.Authority.IsAuthorityManagement) && doc.ReadOnly)
            {
                MessageBox.Show("管理モードが設定されています。\r\n読み取り専用で開かれている場合は保存ができません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            bool saved = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.SaveLimit(false);
                // Before conversion, CARD_SE pulls data from the database. Management mode gives
                // the data window the authority and loads delegation data. Unrestricted users with
                // a reference database merge print data from the database.
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    if (doc.Authority.ManagementMode)
                    {
                        this._dataWindow.AManage = doc.Authority;
                        this.SetRepFromDB();
                    }
                    if (!doc.Authority.ManagementMode || doc.Authority.IsAuthorityManagement)
                    {
                        if (UserSettings.Current.ReferenceDBSetting)
                            this._dataWindow.MargePrintFromDB();
                    }
                }
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE)
                    this.LabelPro1Convert();
                else if (Program.pType == PRODUCT_TYPE.CARD_SE)
                    this.ImageCreateConvert();
                if (File.Exists(doc.PathName))
                {
                    if (doc.ReadOnly)
                    {
                        // For a read-only file the user can save a copy under a new name with
                        // COPY_SE. This return skips the title, print-setting and recent-file
                        // steps below, though the finally block still restores the controls and
                        // cursor.
                        if (MessageBox.Show(doc.Name + "は読み取り専用です。\r\nコピーを保存するには[OK]をクリックし、[名前を付けて保存]ダイアログ ボックスで新しい名前を付けてください。", "注意", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {
                            saved = this.OnFileSaveAs(DOC_TYPE.COPY_SE, doc);
                            return saved;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        // The print settings being saved become the new baseline in PrintInfoOrig.
                        this._document.PrintInfoOrig = this._printManager.PrintCustomInfo.Clone();
                        doc.ReadOnly = false;
                        try
                        {
                            this._fileAttribChanger.SetAttribToDoc(doc.PathName, DOC_ATTRIB.READWRITE);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            this.UnauthorizedAccessExceptionMsg(ex.Message);
                            return false;
                        }
                        bool isChange = true;
                        // Empty parts are removed and column names stored before the clone, so
                        // doc1 is built from the cleaned document.
                        this._toolManager.DeleteEmptyParts(ref isChange);
                        this.OnlyColunmNameSave();
                        doc.FrameTable = this._frameTable;
                        if (code == DOC_TYPE.NEW_SE)
                            doc.SetProductCord();
                        this.SetDBSetting();
                        // doc1, the result of doc.Clone(), is the object that has its images
                        // swapped, gets written and is then disposed.
                        Document doc1 = doc.Clone();
                        try
                        {
                            this.ImageBack(ref doc1);
                        }
                        catch
                        {
                            // A failure in the image step is reported as a possibly oversized
                            // image, and doc1 is disposed before returning.
                            MessageBox.Show("ファイル保存に失敗しました。\r\n使用されているイメージ画像のサイズが大き過ぎる可能性があります。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            if (doc1 != null)
                                doc1.Dispose();
                            return false;
                        }
                        // For a restricted CARD_SE user the pages from pColTemp replace doc1's
                        // pages when that collection is set.
                        if (Program.pType == PRODUCT_TYPE.CARD_SE && this.pColTemp != null && (doc.Authority.ManagementMode && !doc.Authority.IsAuthorityManagement))
                            ((CollectionBase<Page>)doc1.Pages).CloneCopy(this.pColTemp);
                        // Without a reference database the frame table is not written with the
                        // file.
                        if (!UserSettings.Current.ReferenceDBSetting)
                            doc1.FrameTable = null;
                        try
                        {
                            if (this._fileAttribChanger.GetAttribFromDoc(this._document.PathName) == DOC_ATTRIB.READ)
                                this._fileAttribChanger.SetAttribToDoc(this._document.PathName, DOC_ATTRIB.READWRITE);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            this.UnauthorizedAccessExceptionMsg(ex.Message);
                            return false;
                        }
                        // The guide settings are taken from the user settings and the tool manager
                        // at save time, not from the document.
                        doc1.GuideVisible = UserSettings.Current.GuideVisible;
                        doc1.GuideSnap = UserSettings.Current.GuideSnap;
                        doc1.GuideStyle = UserSettings.Current.GuideStyle;
                        doc1.GuideColor = UserSettings.Current.GuideColor;
                        doc1.GuideBars.CloneCopy((CollectionBase<GuideBar>)this._toolManager.GuideBars);
                        saved = Files.SaveDocumentFile(doc1.PathName, doc1);
                        if (saved)
                        {
                            // After a successful write the modified flags are cleared and the file
                            // is set back to READ.
                            this.toolManager_EditStateChanged((object)this, EventArgs.Empty);
                            this.InitModified(doc);
                            try
                            {
                                this._fileAttribChanger.SetAttribToDoc(doc1.PathName, DOC_ATTRIB.READ);
                            }
                            catch (UnauthorizedAccessException ex)
                            {
                                this.UnauthorizedAccessExceptionMsg(ex.Message);
                                return false;
                            }
                        }
                        // The frame table reference set above is cleared from the live document
                        // once the write is finished.
                        doc.FrameTable = null;
                        doc1.Dispose();
                    }
                }
                else
                    saved = this.OnFileSaveAs(code, doc);
                // The title is refreshed only after a successful save. Print settings are saved
                // beside the document only when the file exists. The recent-files list is updated
                // whatever the result.
                if (saved)
                    this.SetTitle();
                if (saved && File.Exists(doc.PathName))
                    this.SavePrintSetting(doc.PathName);
                this.UpdateRecentFiles(doc.PathName);
            }
            finally
            {
                // The finally block runs on every early return inside the try, so the save
                // controls and cursor are always restored.
                this.SaveLimit(true);
                Cursor.Current = Cursors.Default;
            }
            return saved;
        }

        /// <summary>
        /// Saves the current document. It follows the same steps as the overload that takes a
        /// document, but builds the frame table from a clone of the data window's table. After
        /// writing, it passes a separate clone of the prepared document to AddDocument.
        /// </summary>
        protected virtual bool OnFileSave(MainForm.DOC_TYPE code)
        {
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                return true;
            // A restricted CARD_SE user cannot save over a file opened read-only.
            if (File.Exists(this._document.PathName) && Program.pType == PRODUCT_TYPE.CARD_SE && (this._document.Authority.ManagementMode && !this._document.Authority.IsAuthorityManagement) && this._document.ReadOnly)
            {
                MessageBox.Show("管理モードが設定されています。\r\n読み取り専用で開かれている場合は保存ができません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            bool saved = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.SaveLimit(false);
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    if (this._document.Authority.ManagementMode)
                    {
                        this._dataWindow.AManage = this._document.Authority;
                        this.SetRepFromDB();
                    }
                    if (!this._document.Authority.ManagementMode || this._document.Authority.IsAuthorityManagement)
                    {
                        if (UserSettings.Current.ReferenceDBSetting)
                            this._dataWindow.MargePrintFromDB();
                    }
                }
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE)
                    this.LabelPro1Convert();
                else if (Program.pType == PRODUCT_TYPE.CARD_SE)
                    this.ImageCreateConvert();
                if (File.Exists(this._document.PathName))
                {
                    if (this._document.ReadOnly)
                    {
                        if (MessageBox.Show(this._document.Name + "は読み取り専用です。\r\nコピーを保存するには[OK]をクリックし、[名前を付けて保存]ダイアログ ボックスで新しい名前を付けてください。", "注意", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {
                            // A read-only file can only be saved as a copy under a new name, and
                            // this path returns before the title and settings updates below.
                            saved = this.OnFileSaveAs(DOC_TYPE.COPY_SE);
                            return saved;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        this._document.PrintInfoOrig = this._printManager.PrintCustomInfo.Clone();
                        this._document.ReadOnly = false;
                        try
                        {
                            this._fileAttribChanger.SetAttribToDoc(this._document.PathName, DOC_ATTRIB.READWRITE);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            this.UnauthorizedAccessExceptionMsg(ex.Message);
                            return false;
                        }
                        bool isChange = true;
                        this._toolManager.DeleteEmptyParts(ref isChange);
                        this.OnlyColunmNameSave();
                        try
                        {
                            // When the table clone fails, the live table is assigned, an error is
                            // shown and the save stops.
                            this._document.FrameTable = this._dataWindow.Table.Clone();
                        }
                        catch
                        {
                            this._document.FrameTable = this._dataWindow.Table;
                            MessageBox.Show(EvvoDex.Template.Properties.Resources.Message_CloneError, EvvoDex.Template.Properties.Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        if (code == DOC_TYPE.NEW_SE)
                            this._document.SetProductCord();
                        this.SetDBSetting();
                        // doc here shadows nothing outside this method; it is the clone that is
                        // prepared, image-swapped and written.
                        Document doc = this._document.Clone();
                        try
                        {
                            this.ImageBack(ref doc);
                        }
                        catch
                        {
                            MessageBox.Show("ファイル保存に失敗しました。\r\n使用されているイメージ画像のサイズが大き過ぎる可能性があります。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            if (doc != null)
                                doc.Dispose();
                            return false;
                        }
                        if (Program.pType == PRODUCT_TYPE.CARD_SE && this.pColTemp != null && (this._document.Authority.ManagementMode && !this._document.Authority.IsAuthorityManagement))
                            ((CollectionBase<Page>)doc.Pages).CloneCopy(this.pColTemp);
                        try
                        {
                            if (this._fileAttribChanger.GetAttribFromDoc(this._document.PathName) == DOC_ATTRIB.READ)
                                this._fileAttribChanger.SetAttribToDoc(this._document.PathName, DOC_ATTRIB.READWRITE);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            this.UnauthorizedAccessExceptionMsg(ex.Message);
                            return false;
                        }
                        doc.GuideVisible = UserSettings.Current.GuideVisible;
                        doc.GuideSnap = UserSettings.Current.GuideSnap;
                        doc.GuideStyle = UserSettings.Current.GuideStyle;
                        doc.GuideColor = UserSettings.Current.GuideColor;
                        doc.GuideBars.CloneCopy((CollectionBase<GuideBar>)this._toolManager.GuideBars);
                        // outputDoc is cloned before FrameTable is cleared, so it keeps the frame
                        // table even when the written file leaves it out.
                        Document outputDoc = doc.Clone();
                        if (!UserSettings.Current.ReferenceDBSetting)
                            doc.FrameTable = null;
                        saved = Files.SaveDocumentFile(doc.PathName, doc);
                        if (saved)
                        {
                            // After a successful write, outputDoc is marked unmodified and handed
                            // to AddDocument before the file is set back to READ.
                            this.InitModified();
                            outputDoc.IsModified = false;
                            this.AddDocument(outputDoc);
                            this.toolManager_EditStateChanged((object)this, EventArgs.Empty);
                            try
                            {
                                this._fileAttribChanger.SetAttribToDoc(this._document.PathName, DOC_ATTRIB.READ);
                            }
                            catch (UnauthorizedAccessException ex)
                            {
                                this.UnauthorizedAccessExceptionMsg(ex.Message);
                                return false;
                            }
                        }
                        doc.Dispose();
                        outputDoc.Dispose();
                    }
                }
                else
                    saved = this.OnFileSaveAs(code);
                // The title is set only after a successful save. Print settings are written only
                // if the file exists. The recent-files list is updated in every case.
                if (saved)
                    this.SetTitle();
                if (saved && File.Exists(this._document.PathName))
                    this.SavePrintSetting(this._document.PathName);
                this.UpdateRecentFiles(this._document.PathName);
            }
            finally
            {
                this.SaveLimit(true);
                Cursor.Current = Cursors.Default;
            }
            return saved;
        }

        /// <summary>
        /// Walks every page and layout of outputDoc, handling first the background and then each
        /// part. Groups are unpacked recursively; all other parts go through NonGroupImageBack.
        /// </summary>
        private void ImageBack(ref Document outputDoc)
        {
            ImageSourceParam param = (ImageSourceParam)null;
            foreach (Page current in (Collection<Page>)outputDoc.Pages)
            {
                foreach (Layout layout in (Collection<Layout>)current.LayoutList)
                {
                    BackGround drawBackGround = layout.BackGround;
                    this.BackGroundImageBack(param, drawBackGround);
                    foreach (PartsBase parts in (Collection<PartsBase>)layout.PartsList)
                    {
                        if (parts is GroupBase)
                            this.GroupImageBack(param, parts);
                        else
                            this.NonGroupImageBack(param, parts);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the background's fill brush to the stored original image, or to the app base
        /// image when no original is stored. The thumbnail data is then cleared in every case.
        /// </summary>
        private void BackGroundImageBack(ImageSourceParam param, BackGround drawBackGround)
        {
            ImageSourceParam thumbInfo2 = drawBackGround.GetThumbInfo(ImageTarget.BackGround);
            ImageBrush fill = drawBackGround.Fill as ImageBrush;
            if (thumbInfo2.OrgBaseImage != null)
                this.ResetBrushImage(fill, thumbInfo2.OrgBaseImage);
            else if (thumbInfo2.AppBaseImage != null)
                this.ResetBrushImage(fill, thumbInfo2.AppBaseImage);
            thumbInfo2.DataClear();
        }

        /// <summary>
        /// Recurses into nested groups to any depth, so parts inside groups within groups are also
        /// visited.
        /// </summary>
        private void GroupImageBack(ImageSourceParam param, PartsBase parts)
        {
            GroupBase g = parts as GroupBase;
            foreach (PartsBase parts1 in (Collection<PartsBase>)g.PartsList)
            {
                if (parts1 is GroupBase)
                    this.GroupImageBack(param, parts1);
                else
                    this.NonGroupImageBack(param, parts1);
            }
        }

        /// <summary>
        /// Chooses the per-type image step from the part's runtime type. For a DataFrame it looks
        /// at its internal part: an image or a text field. A CftNumberFrame is handled only when
        /// its internal part is a FieldText. Other types return param unchanged.
        /// </summary>
        private ImageSourceParam NonGroupImageBack(ImageSourceParam param, PartsBase parts)
        {
            if (parts is DataFrame)
            {
                PartsBase internalParts = (parts as DataFrame).InternalParts;
                if (internalParts is FieldImage)
                    param = this.ImageBackImage(param, internalParts);
                else if (internalParts is FieldText)
                {
                    FieldText textObj = internalParts as FieldText;
                    this.TextObjImageBack(textObj);
                }
            }
            else if (parts is ArcAtl)
                param = this.ArcImageBack(param, parts);
            else if (parts is EllipseAtl)
                param = this.EllipseImageBack(param, parts);
            else if (parts is LineAtl)
                param = this.LineImageBack(param, parts);
            else if (parts is PolyBezierAtl)
                param = this.PolyBezierImageBack(param, parts);
            else if (parts is PolygonAtl)
                param = this.PolygonImageBack(param, parts);
            else if (parts is PolyLineAtl)
                param = this.PolyLineImageBack(param, parts);
            else if (parts is RectangleAtl)
            {
                param = this.RectangleImageBack(param, parts);
            }
            else
            {
                // Number frames reach this branch only after every shape type above has been ruled
                // out.
                if (parts is CftNumberFrame)
                {
                    FieldText fieldText = ((CftNumberFrame)parts).InternalParts as FieldText;
                    if (fieldText != null)
                        this.TextObjImageBack(fieldText);
                }
            }
            return param;
        }
    }
}
