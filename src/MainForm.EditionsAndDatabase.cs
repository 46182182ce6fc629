/*
 * Connects the main form to the data window, the tool manager and an external database. It reacts
 * to grid and print events and trims menus and toolbars for the reduced LITE layout. On close it
 * syncs and closes documents and saves window and toolbar settings. An import starts in
 * OnFileDBLink, which disables the record and print controls and runs DbConnection to show the
 * database selection dialog. CSV and text sources go to the data window's file-open handler; other
 * kinds go through OutDbConection, which opens the database, builds a FrameTable in MakeDataTable
 * and closes the connection. AfterDBConnection then refreshes settings, menus and the record
 * counter, while the current document, the data window and the static AppShareCommand fields carry
 * state between these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;

using EvvoDex.Core;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Tools;
using EvvoDex.Core.Data;
using Macro = EvvoDex.Template.Documents.SampleMacro;

namespace EvvoDex.Template
{
    /// <summary>
    /// テンプレートアプリケーションのメインフォームを表現するクラスです。
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// データウィンドウでプリントダイアログの呼び出しが発生時に起動するハンドラです。
        /// <para lang="ja">Call handler when print dialog call appears indata window.</para>
        /// </summary>
        /// <param name="sender">Call from。</param>
        /// <param name="e">event argument。</param>
        private void _dataWindow_PrintDlgOpenCall(object sender, EventArgs e)
        {
            // Passes a new PrintMaterial with nothing set on it, the same call the File menu's
            // print item makes for users without restrictions.
            OnFilePrint(new PrintMaterial());
        }

        /// <summary>
        /// データウィンドウのテーブルコンテンツ状態が切り替わった場合に起動するハンドラです。
        /// <para lang="ja">Call handler when we switch data window's the state of contents.</para>
        /// </summary>
        /// <param name="sender">Call from。</param>
        /// <param name="e">event argument。</param>
        void _dataWindow_ModifiChanged(object sender, EventArgs e)
        {
            // All three save commands follow the data window's modified flag, so save and save-as
            // are only enabled while the grid holds unsaved changes.
            this.toolFileSave.Enabled = _dataWindow.DataIsModified;
            this.menuFileSave.Enabled = _dataWindow.DataIsModified;
            this.menuFileSaveAs.Enabled = _dataWindow.DataIsModified;
        }

        /// <summary>
        /// セル値のコンテンツが一度でもクリックされた場合発生されるイベントです。
        /// <para lang="ja">Event generated if content of cell value is clicked any time.</para>
        /// </summary>
        /// <param name="sender">Call from。</param>
        /// <param name="e">event argument(row,column)。</param>
        private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clears the tool manager's FromMainAction flag on every grid content click.
            _toolManager.FromMainAction = false;
        }

        /// <summary>
        /// データウィンドウからフォーカスを失ってから起動するイベントです。
        /// <para lang="ja">Event started from data window after lost focus.</para>
        /// </summary>
        /// <param name="sender">Call from。</param>
        /// <param name="e">event argument。</param>
        private void GridView_LostFocus(object sender, EventArgs e)
        {
            // Runs when the grid loses focus, so the record counter's maximum and the column name
            // list reflect rows or columns edited in the grid.
            ChangeNumericMax();
            _dataWindow.ColmunsNameList();
        }

        /// <summary>
        /// ツールマネージャーのイベントをメインフォームに紐付けるためのメソッドです。
        /// 紐付けると、すべてのアクションがここを通る、紐付けを削除するとメインフォーム単独での起動となる
        /// <para lang="ja">It is method for associating event of tool manager in main form.
        /// If it associates, all actions go through here, and it becomes starting of only the main form if the link is erased.</para>
        /// </summary>
        /// <param name="add">add or removal。</param>
        private void SetToolManagerEvent(bool add)
        {
            // The same ten events are added in one branch and removed in the other. Calling with
            // true twice would subscribe each handler twice, so each add needs exactly one
            // matching removal.
            if (add)
            {
                this._toolManager.ToolEventChanged += this.toolManager_ToolEventChanged;
                this._toolManager.SelectedPartsChanged += this.toolManager_SelectedPartsChanged;
                this._toolManager.EditStateChanged += this.toolManager_EditStateChanged;
                this._toolManager.TargetPageChanged += this.toolManager_TargetPageChanged;
                this._toolManager.TargetLayoutChanged += this.toolManager_TargetLayoutChanged;
                this._toolManager.SelectedLabelChanged += this.toolManager_SelectedLabelChanged;
                this._toolManager.PaperChanged += this.toolManager_PaperChanged;
                this._toolManager.ViewModeChanged += this.toolManager_ViewModeChanged;
                this._toolManager.BackGroundSelected += this.toolManager_BackGroundSelected;
                this._toolManager.RefreshDBField += this._toolManager_RefreshDBField;
            }
            else
            {
                this._toolManager.ToolEventChanged -= this.toolManager_ToolEventChanged;
                this._toolManager.SelectedPartsChanged -= this.toolManager_SelectedPartsChanged;
                this._toolManager.EditStateChanged -= this.toolManager_EditStateChanged;
                this._toolManager.TargetPageChanged -= this.toolManager_TargetPageChanged;
                this._toolManager.TargetLayoutChanged -= this.toolManager_TargetLayoutChanged;
                this._toolManager.SelectedLabelChanged -= this.toolManager_SelectedLabelChanged;
                this._toolManager.PaperChanged -= this.toolManager_PaperChanged;
                this._toolManager.ViewModeChanged -= this.toolManager_ViewModeChanged;
                this._toolManager.BackGroundSelected -= this.toolManager_BackGroundSelected;
                this._toolManager.RefreshDBField -= this._toolManager_RefreshDBField;
            }
        }

        /// <summary>
        /// DBレコードフィールドの変更が行われた場合、フィールド名をリストアップ再送するメソッドです。
        /// <para lang="ja">When change of DB record field is carried out, it's the method which relists field name and transmits.</para>
        /// </summary>
        /// <param name="sender">Call from。</param>
        /// <param name="e">event argument。</param>
        private void _toolManager_RefreshDBField(object sender, EventArgs e)
        {
            // Publishes the grid's current table through the shared static field, replacing
            // whatever table was stored there before.
            AppShareCommand.dbTable = _dataWindow.GridView.Table;
        }

        /// <summary>
        /// LITEモードへの切り替えメソッドです。
        /// <para lang="ja">It is a method of switching to LITE mode.</para>
        /// </summary>
        /// <param name="state">状態。</param>
        private void LiteView(bool state)
        {
            // Menus are changed first, then the layout and import strips, then the main toolbar;
            // only the strip step receives state.
            this.MenuVisibleForLITE();
            this.StripVisibleForLITE(state);
            this.ToolVisibleForLITE();
        }

        /// <summary>
        /// ツールバーをLITE状態へ切り替えるメソッドです。
        /// <para lang="ja">It is a method of switching toolbar to LITE state.</para>
        /// </summary>
        private void ToolVisibleForLITE()
        {
            // Hides main toolbar items by position: indexes 0, 2 and 7 through 13 become invisible
            // and every other index is left as it is. The indexes follow the designer order of the
            // toolbar, so adding or moving a button changes which buttons get hidden.
            for (int c = 0; c < this.mainToolStrip.Items.Count; c++)
            {
                switch (c)
                {
                case 0:
                case 2:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    ToolStripItem item = this.mainToolStrip.Items[c];
                    item.Visible = false;
                    break;
                default:
                    continue;
                }
            }
        }

        /// <summary>
        /// 操作ストリップをLITE状態へ切り替えるメソッドです。
        /// <para lang="ja">It is a method of switching operation strip to LITE state.</para>
        /// </summary>
        /// <param name="state">状態。</param>
        private void StripVisibleForLITE(bool state)
        {
            // With state false the layout and import toolbars disappear and Clear is disabled;
            // with true they are shown and Clear is enabled.
            this.layoutToolStrip.Visible = state;
            this.importToolStrip.Visible = state;
            this.menuEditClear.Enabled = state;
            if (!state)
            {
                // The tab control's context menu is dropped only when hiding, and a later call
                // with true does not put it back.
                this.tabControl.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// メニューをLITE状態へ切り替えるメソッドです。
        /// <para lang="ja">It is a method of switching menu to LITE state.</para>
        /// </summary>
        private void MenuVisibleForLITE()
        {
            // Walks the top-level menus. Edit, Import and Layout are hidden outright, File, View,
            // Database and Settings are trimmed by their own methods, and Help is left as it is.
            for (int c = 0; c < this.mainMenuStrip.Items.Count; c++)
            {
                ToolStripItem item = this.mainMenuStrip.Items[c];
                if (item == this.menuFile)
                {
                    this.FileMenuForLITE();
                }
                else if (item == this.menuEdit)
                {
                    item.Visible = false;
                }
                else if (item == this.menuView)
                {
                    this.ViewMenuForLITE();
                }
                else if (item == this.menuImport)
                {
                    item.Visible = false;
                }
                else if (item == this.menuLayout)
                {
                    item.Visible = false;
                }
                else if (item == this.menuDataBase)
                {
                    this.DataBaseMenuForLITE();
                }
                else if (item == this.menuSettings)
                {
                    this.SettingMenuForLITE();
                }
                else if (item == this.menuHelp)
                {
                    // Help, and any top-level item matched by none of these branches, is left
                    // unchanged.
                    continue;
                }
            }
        }

        /// <summary>
        /// 設定メニューをLITE状態へ切り替えるメソッドです。
        /// <para lang="ja">It is a method of switching setting menu to LITE state.</para>
        /// </summary>
        private void SettingMenuForLITE()
        {
            // Counts down because RemoveAt shifts later items left; counting up would skip items
            // and change what each index refers to. Items at original positions 0, 3 and 4 are
            // kept and every other item is removed, so with six items positions 1, 2 and 5 go.
            for (int num = this.menuSettings.DropDown.Items.Count - 1; num >= 0; num--)
            {
                switch (num)
                {
                case 0:
                    continue;
                case 4:
                    continue;
                case 3:
                    continue;
                default:
                    this.menuSettings.DropDown.Items.RemoveAt(num);
                    break;
                }
            }
        }

        /// <summary>
        /// データベースメニューをLITE状態へ切り替えるメソッドです。
        /// <para lang="ja">It is a method of switching database menu to LITE state.</para>
        /// </summary>
        private void DataBaseMenuForLITE()
        {
            // Hides every database menu item except positions 0, 1 and 10. Items are only hidden,
            // not removed, so their indexes stay stable.
            for (int c = 0; c < this.menuDataBase.DropDown.Items.Count; c++)
            {
                if ((c != 0) && (c != 1) && (c != 10))
                {
                    this.menuDataBase.DropDown.Items[c].Visible = false;
                }
            }
            // Set after the loop, so the data view item stays visible even if its position was
            // among the hidden ones.
            this.dataViewToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// データベースメニューをLITE状態へ切り替えるメソッドです。
        /// <para lang="ja">It is a method of switching database menu to LITE state.</para>
        /// </summary>
        private void DataBaseMenuForCard()
        {
            // Removes the LITE setting item and its separator by reference rather than by index,
            // so their position in the drop-down does not matter.
            this.menuDataBase.DropDown.Items.Remove(this.liteSettingToolStripMenuItem);
            this.menuDataBase.DropDown.Items.Remove(this.toolStripSeparator8);
            this.dataViewToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// ビューメニューをLITE状態へ切り替えるメソッドです。
        /// <para lang="ja">It is a method of switching setting menu to LITE state.</para>
        /// </summary>
        private void ViewMenuForLITE()
        {
            // Hides items 0, 12 and 13 of the database menu's drop-down. A case whose index is
            // beyond the item count is never reached by the loop.
            for (int c = 0; c < this.menuDataBase.DropDown.Items.Count; c++)
            {
                switch (c)
                {
                case 0:
                case 12:
                case 13:
                    this.menuDataBase.DropDown.Items[c].Visible = false;
                    break;
                }
            }
            // The guide bar and grid menu items are hidden, and the loops below still trim their
            // drop-downs, keeping only the first entry of the toolbar, guide bar and grid
            // submenus.
            this.menuViewGuideBar.Visible = false;
            this.menuViewGrid.Visible = false;
            for (int d = 0; d < this.menuViewToolBar.DropDown.Items.Count; d++)
            {
                if (d != 0)
                {
                    this.menuViewToolBar.DropDown.Items[d].Visible = false;
                }
            }
            for (int e = 0; e < this.menuViewGuideBar.DropDown.Items.Count; e++)
            {
                if (e != 0)
                {
                    this.menuViewGuideBar.DropDown.Items[e].Visible = false;
                }
            }
            for (int f = 0; f < this.menuViewGrid.DropDown.Items.Count; f++)
            {
                if (f != 0)
                {
                    this.menuViewGrid.DropDown.Items[f].Visible = false;
                }
            }
        }

        /// <summary>
        /// ファイルメニューをLITE状態へ切り替えるメソッドです。
        /// <para lang="ja">It is a method of switching setting menu to LITE state.</para>
        /// </summary>
        private void FileMenuForLITE()
        {
            // Removes from the highest index down, so each earlier index still points at the
            // original item. This deletes original positions 6, 5, 4, 3, 2 and 0, keeping 1 and
            // anything from 7 onward. The File menu needs at least seven items or RemoveAt throws,
            // and a second call would remove different items.
            this.menuFile.DropDown.Items.RemoveAt(6);
            this.menuFile.DropDown.Items.RemoveAt(5);
            this.menuFile.DropDown.Items.RemoveAt(4);
            this.menuFile.DropDown.Items.RemoveAt(3);
            this.menuFile.DropDown.Items.RemoveAt(2);
            this.menuFile.DropDown.Items.RemoveAt(0);
        }

        /// <summary>
        /// 現在のディレクトリをアプリケーションパスに設定するメソッドです。
        /// <para lang="ja">It is a method to set current directory to application path.</para>
        /// </summary>
        /// <returns>カレントパス。</returns>
        private string SetCurrentDir()
        {
            // Stays empty unless a document is loaded, so callers get an empty string when no
            // document is open even if the directory was changed.
            string currentDir = string.Empty;
            try
            {
                // Tries the saved initial directory first. If that directory does not exist, the
                // user's documents path becomes both the new saved setting and the working
                // directory.
                Directory.SetCurrentDirectory(UserSettings.Current.InitialDirectory);
            }
            catch (DirectoryNotFoundException)
            {
                try
                {
                    UserSettings.Current.InitialDirectory = Folder.UserDocumentPath;
                    Directory.SetCurrentDirectory(UserSettings.Current.InitialDirectory);
                }
                catch (Exception e3)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "MainForm::SetCurrentDirectoryByDocPath() catch Exception, msg:\"{0}\"", e3.Message);
                    // If the documents path also fails, the setting is reset to the Personal
                    // special folder without changing the working directory.
                    UserSettings.Current.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            catch (Exception e2)
            {
                // Any other failure is only logged, and both the saved setting and the working
                // directory stay unchanged.
                CreateDebug.WriteLine(TraceLevel.Error, "MainForm::SetCurrentDirectoryByDocPath() catch Exception, msg:\"{0}\"", e2.Message);
            }
            if (this._document != null)
            {
                try
                {
                    currentDir = Directory.GetCurrentDirectory();
                }
                catch (Exception e)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "MainForm::SetCurrentDirectoryByDocPath() catch Exception, msg:\"{0}\"", e.Message);
                }
            }

            return currentDir;
        }

        /// <summary>
        /// コマンドラインの引数処理メソッドです。
        /// <para lang="ja">It is method of argument processing of the command line.</para>
        /// </summary>
        private void CheckCommandLine()
        {
            // Element 0 is the program path, so only the first real argument is treated as a file
            // to open; any further arguments are ignored.
            string[] commandLineArgs = Environment.GetCommandLineArgs();
            if (commandLineArgs.Length > 1)
            {
                string path = commandLineArgs[1];
                // Remove only runs when the option occurs, so idx is never -1 there. Only the
                // first occurrence is stripped: an argument made of the option followed by a path
                // leaves just the path, and an argument without the option is opened unchanged.
                int idx = path.IndexOf(Settings.Default.OtherProcessOption);
                bool contains = path.Contains(Settings.Default.OtherProcessOption);
                //ファイルパスの先頭に引数が付いている場合は削除する
                if (contains)
                {
                    path = path.Remove(idx, Settings.Default.OtherProcessOption.Length);
                }

                OpenDocumentFile(path);
            }
        }

        /// <summary>
        /// 終了待ち時間表示メソッドです。
        /// <para lang="ja">It is a method of end-waiting time display.</para>
        /// </summary>
        private void EndProgressView()
        {
            // Blocks its thread until the end-wait dialog closes; it runs on the separate thread
            // started in MainForm_FormClosing.
            EndProgress form = new EndProgress();
            form.ShowDialog();
        }

        /// <summary>
        /// メインフォームクローズイベント発生時に起動するイベントです。
        /// <para lang="ja">Event started when main form close event occurs.</para>
        /// </summary>
        /// <param name="sender">Call from。</param>
        /// <param name="e">event argument。</param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DeleteEmptyParts runs first, before the active document is cloned into the binder
            // below.
            bool isChange = true;
            _toolManager.DeleteEmptyParts(ref isChange);

            //認証時、クローズが発生するとTrueです。
            bool cardClose = false;

            // The active document is first filled from the UI, and a clone is added to the binder
            // so it is closed along with the other open documents in the loop.
            if (_document != null)
            {
                this.ChangeDocNeedBackUp();
                binder.AddDoc(this._document.Clone());
            }
            // The count is read once and CloseDoc is called that many times. A false return from
            // any call cancels the close and leaves the rest of the documents and all settings
            // untouched.
            int tabNum = binder.GetDocCount();
            for (int i = 0; i < tabNum; i++)
            {
                // cardClose records that a CARD_SE document was open in management mode without
                // management rights. It is used later to put the saved toolbar visibility back
                // before that visibility is written to settings.
                if ((this._document != null) && (Program.pType == PRODUCT_TYPE.CARD_SE) && this._document.Authority.ManagementMode && !this._document.Authority.IsAuthorityManagement)
                {
                    cardClose = true;
                }
                bool status = this.CloseDoc();
                if (!status)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // If the history has not finished saving, a separate thread shows the wait dialog and
            // Join blocks the UI thread until that dialog closes.
            if (!this.historyIO.SaveEnd)
            {
                this.progressThread = new Thread(new ThreadStart(this.EndProgressView));
                this.progressThread.Start();
                this.progressThread.Join();
            }

            // A minimized window is saved as Normal, so the next start does not open minimized.
            // For a maximized window RestoreBounds is stored, so a later restore gives the normal
            // size rather than the maximized bounds.
            UserSettings.Current.WindowState = (this.WindowState == FormWindowState.Minimized) ? FormWindowState.Normal : this.WindowState;
            if (this.WindowState != FormWindowState.Normal)
            {
                UserSettings.Current.WindowBounds = this.RestoreBounds;
            }
            else
            {
                UserSettings.Current.WindowBounds = this.Bounds;
            }

            try
            {
                // Putting the saved toolbar visibility back first means the values written below
                // are the stored choices, not the hidden state shown for a restricted card user.
                if (cardClose)
                {
                    this.layoutToolStrip.Visible = UserSettings.Current.ToolbarLayoutVisible;
                    this.importToolStrip.Visible = UserSettings.Current.ToolbarImportVisible;
                }

                // Splitter position and bar visibility are saved inside a try, so a failure here
                // is only logged and closing carries on.
                UserSettings.Current.SplitterDistance = this.splitContainer.SplitterDistance;
                UserSettings.Current.ToolbarMainVisible = this.mainToolStrip.Visible;
                UserSettings.Current.ToolbarLayoutVisible = this.layoutToolStrip.Visible;
                UserSettings.Current.ToolbarImportVisible = this.importToolStrip.Visible;
                UserSettings.Current.StatusBarVisible = this.statusStrip.Visible;
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "MainForm_Closing() UserSettingError {0}", ex.Message);
            }

            //一時フォルダを削除
            this.ClearTemp();
            // Temporary files are cleared, the binder's documents dropped and the form disposed
            // last, after every setting has been read from its controls.
            this.binder.ClearDocCollection();
            this.Dispose();
        }

        /// <summary>
        /// 選択されたドキュメントデータをバックアップに変換するメソッドです。
        /// <para lang="ja">It is a method to convert the selected document data into a backup.</para>
        /// </summary>
        private void ChangeDocNeedBackUp()
        {
            try
            {
                // Copies UI state into the active document in one pass: shared print settings, the
                // grid's table, a clone of the print settings, database settings, the selected tab
                // and record, guide bars and guide options, and the three modified flags.
                this._dataWindow.PrintInfo = this.basePrintSetting;
                this._printManager.PrintCustomInfo = this.basePrintSetting;
                this._document.FrameTable = this._dataWindow.Table.Clone();
                this._document.PrintInfoTemp = this.basePrintSetting.Clone();
                this.SetDBSetting();
                this._document.DocState.FormIndex = this.tabControl.SelectedIndex;
                // The record index is taken from the static realIndex rather than from the grid.
                this._document.DocState.RecordIndex = AppShareCommand.realIndex;
                this._document.GuideBars.CloneCopy(this._toolManager.GuideBars);
                this._document.GuideVisible = UserSettings.Current.GuideVisible;
                this._document.GuideSnap = UserSettings.Current.GuideSnap;
                this._document.GuideStyle = UserSettings.Current.GuideStyle;
                this._document.GuideColor = UserSettings.Current.GuideColor;
                this._document.DbModified = this._dataWindow.DataIsModified;
                this._document.TmModified = this._toolManager.IsModified;
                this._document.AvhModified = this.ActiveViewHost.IsModified;
            }
            catch
            {
                // If any step throws, the steps after it are skipped. The document is then given
                // the grid's own table object rather than a clone, and an error box is shown.
                this._document.FrameTable = this._dataWindow.Table;
                MessageBox.Show(Resources.Message_CloneError, Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// DBフォームから雛形情報素材をセットするメソッドです。
        /// <para lang="ja">It is a method that sets the model information material from the DB form.</para>
        /// </summary>
        private void SetRepFromDB()
        {
            // Both indexes start at 0 and are filled by the data window through ref. They are then
            // passed with the login ID column name so the data window can fill the document's
            // RCollection from the grid.
            int uniqIdIndex = 0;
            int repIndex = 0;
            _dataWindow.GetRepColumnIndex(ref uniqIdIndex, ref repIndex);

            _dataWindow.SetRepFromDB(_document.RCollection, _document.Authority.GetIdColumnName(), uniqIdIndex, repIndex);
        }

        /// <summary>
        /// 共通情報をレジストリに登録するメソッドです。
        /// <para lang="ja">It is the method to register common information to registry.</para>
        /// </summary>
        private void SaveCommonInfo()
        {
            // A null commonSetting is replaced by a default CommonSetting, so Selealize always has
            // a setting to write.
            CommonSettingIO io = new CommonSettingIO();
            if (commonSetting != null)
            {
                io.Setting = this.commonSetting;
            }
            else
            {
                io.Setting = new CommonSetting();
            }

            io.Selealize();
        }

        /// <summary>
        /// 一時フォルダーを掃除するメソッドです。
        /// ライセンス認証時ファイルダウンロード用で使用
        /// <para lang="ja">It is a method to clean the temporary folder.Used file download at license activation.</para>
        /// </summary>
        private void ClearTemp()
        {
            // The count includes this process. With more than one matching process running, only
            // ClearTemporaryFolder runs; with 0 or 1, ClearAllTempFolder runs instead.
            if (this.GetLabelProcess() > 1)
            {
                Folder.ClearTemporaryFolder();
            }
            else
            {//ラベル関係のアプリケーションが一つの場合はすべてのテンポラリフォルダを掃除
                Folder.ClearAllTempFolder();
            }
        }

        /// <summary>
        /// ラベル関係のプロセスが起動している数を取得するメソッドです。
        /// <para lang="ja">It is the method to get the number in the process on the label system.</para>
        /// </summary>
        /// <returns>ラベル関係のプロセス数。</returns>
        private int GetLabelProcess()
        {
            int processCount = 0;
            // Takes one snapshot of all processes; processes started after this call are not
            // counted.
            Process[] processAll = Process.GetProcesses();
            foreach (Process process in processAll)
            {
                // Only these four process names are counted, this process included, so a count of
                // 1 means no other such application is running. Mono reads the name only when asked,
                // and a process that has ended since the list was taken throws; it is not counted.
                try
                {
                    if (process.ProcessName == Resources.LabelSEProcess
                        || process.ProcessName == Resources.LabelLITEProcess
                        || process.ProcessName == Resources.ImageSEProcess
                        || process.ProcessName == Resources.ImageLITEProcess)
                    {
                        processCount++;
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
            return processCount;
        }

        /// <summary>
        /// 破棄イベント発生でメソッドです。
        /// <para lang="ja">It is a method at the time of occurrence of the discard event.</para>
        /// </summary>
        /// <param name="sender">Call from。</param>
        /// <param name="e">event argument。</param>
        private void MainForm_Disposed(object sender, EventArgs e)
        {
            // Each helper is disposed only if it exists; the null checks cover helpers that were
            // never created.
            if (_propertyManager != null)
            {
                _propertyManager.Dispose();
            }

            if (_dataWindow != null)
            {
                _dataWindow.Dispose();
            }

            if (_frameTable != null)
            {
                _frameTable.Dispose();
            }

            if (_printManager != null)
            {
                _printManager.Dispose();
            }
        }

        /// <summary>
        /// プリントマネージャーでプリンター切り替え時起動するイベントです。
        /// <para lang="ja">Event to start when switching printers in print manager.</para>
        /// </summary>
        /// <param name="sender">Call from。</param>
        /// <param name="e">event argument。</param>
        private void printManager_PrinterSettingsChanged(object sender, EventArgs e)
        {
            // Redraws the active view so the page reflects the new printer settings; with no
            // active view there is nothing to redraw.
            if (this.ActiveViewHost != null)
            {
                this.ActiveViewHost.ViewControl.Refresh();
            }
        }

        /// <summary>
        /// メニューストリップの表示イベント発生時に起動するハンドラです。
        /// <para lang="ja">The handler which starts when the display event of the menu strip generates.</para>
        /// </summary>
        /// <param name="sender">Call from。</param>
        /// <param name="e">event argument。</param>
        private void menuStrip_DropDownOpening(object sender, EventArgs e)
        {
            // Each menu is filled just before it opens, so check marks and enabled states reflect
            // the current state when the user sees them.
            if (sender == this.menuFile)
            {
                //Edit menu tabChangeのメニュー状態分け
                this.TabPageMenuEnable();

                //ファイメニューの表示作成
                this.menuFileRecent.DropDownItems.Clear();
                // The recent list is rebuilt on every opening. Paths whose files no longer exist
                // are skipped but not removed from the settings.
                List<string> recentFiles = UserSettings.Current.RecentFiles;
                foreach (string path in recentFiles)
                {
                    if (System.IO.File.Exists(path) == true)
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem();
                        // The first format argument is the number of items already added, so the
                        // first existing file is numbered 0 and skipped files leave no gaps.
                        item.Text = string.Format(Resources.DisplayFormat_RecentFile, this.menuFileRecent.DropDownItems.Count, path);
                        item.Tag = path;
                        item.Click += new EventHandler(this.menuFile_ItemClicked);
                        this.menuFileRecent.DropDownItems.Add(item);

                        // Stops once RecentFilesMaximum entries are shown; with a maximum of 4 and
                        // six existing files, only the first four appear.
                        if (this.menuFileRecent.DropDownItems.Count >= UserSettings.RecentFilesMaximum)
                        {
                            break;
                        }
                    }
                }

            }
            else if (sender == this.menuEdit)
            {
            }
            else if (sender == this.menuView)
            {
                // View menu check marks are copied from the live visibility of each bar and from
                // the ruler, grid and guide state.
                this.menuViewToolBarMain.Checked = this.mainToolStrip.Visible;
                this.menuViewToolBarLayout.Checked = this.layoutToolStrip.Visible;
                this.menuViewToolBarImport.Checked = this.importToolStrip.Visible;
                this.menuViewStatusBar.Checked = this.statusStrip.Visible;
                this.menuViewRuler.Checked = RulerVisible;
                this.menuViewGridVisible.Checked = GridVisible;
                this.menuViewGridSnap.Checked = GridSnap;
                this.menuViewGuideVisible.Checked = GuideVisible;
                this.menuViewGuideSnap.Checked = GuideSnap;
                // Guide options are enabled only when a guide bar exists, and guide snap also
                // needs the guides to be visible.
                this.menuViewGuideVisible.Enabled = IsGuideBar;
                this.menuViewGuideSnap.Enabled = IsGuideBar && GuideVisible;
                // A CARD_SE document in management mode without management rights cannot clear
                // guides or use guide snap, and the snap item is also unchecked. This check reads
                // _document directly, so a document must be open when the View menu opens.
                if ((Program.pType == PRODUCT_TYPE.CARD_SE)
                    && this._document.Authority.ManagementMode
                    && !this._document.Authority.IsAuthorityManagement)
                {
                    this.menuViewGuideClear.Enabled = false;
                    this.menuViewGuideSnap.Checked = false;
                    this.menuViewGuideSnap.Enabled = false;
                }
                else
                {
                    this.menuViewGuideClear.Enabled = IsGuideBar;
                }

                // ズーム監視のチェック
                ZoomType zoomType = ZoomType;
                double zoomRatio = ZoomRatio;
                // For a fixed ratio, only zoom items whose Tag text equals the ratio as text are
                // checked, for example a ratio of 1.5 matches a Tag of "1.5". The tag must match
                // how Convert.ToString formats the number in the current culture, and the three
                // fit items are cleared.
                if (zoomType == ZoomType.Ratio)
                {
                    string zoomText = Convert.ToString(zoomRatio);
                    foreach (ToolStripItem itemObj in this.menuViewZoom.DropDownItems)
                    {
                        ToolStripMenuItem item = itemObj as ToolStripMenuItem;
                        if ((item != null) && (item.Tag != null))
                        {
                            string itemText = item.Tag.ToString();
                            if (!(string.IsNullOrEmpty(itemText)))
                            {
                                item.Checked = itemText.Equals(zoomText);
                            }
                        }
                    }

                    this.menuViewZoomFitWidth.Checked = false;
                    this.menuViewZoomFitHeight.Checked = false;
                    this.menuViewZoomFitBoth.Checked = false;
                }
                else
                {
                    // For a fit mode, only the matching fit item is checked and every tagged ratio
                    // item is cleared.
                    this.menuViewZoomFitWidth.Checked = (zoomType == ZoomType.FitWidth);
                    this.menuViewZoomFitHeight.Checked = (zoomType == ZoomType.FitHeight);
                    this.menuViewZoomFitBoth.Checked = (zoomType == ZoomType.FitBoth);
                    foreach (ToolStripItem itemObj in this.menuViewZoom.DropDownItems)
                    {
                        ToolStripMenuItem item = itemObj as ToolStripMenuItem;
                        if ((item != null) && (item.Tag != null))
                        {
                            item.Checked = false;
                        }
                    }
                }

                // Sheet view is offered only when the paper's SurfacesType is non-zero; this reads
                // the active view host's page, so one must exist.
                if (this.ActiveViewHost.Page.Paper.SurfacesType == 0)
                {
                    this.menuViewSheetView.Enabled = false;
                }
                else
                {
                    this.menuViewSheetView.Enabled = true;
                }
            }
            else if (sender == this.menuImport)
            {
            }
            else if (sender == this.menuLayout)
            {
            }
            else if (sender == this.menuSettings)
            {
                // Refreshes the Settings menu's database items as it opens, including the record
                // info item and the reflection items.
                this.DBMenuEnable();
                this.ChangeDBRefrectionMenu();
            }
            else if (sender == this.menuHelp)
            {
            }
        }

        /// <summary>
        /// データベースの修正メニューを変更するメソッドです。
        /// <para lang="ja">The method to change the modification menu of the database.</para>
        /// </summary>
        private void QueryRefrectionMenu()
        {
            if (this._dataWindow != null)
            {
                // &= can only turn the item off: while a query is executing it becomes disabled,
                // otherwise it keeps its earlier state.
                this.authoritySettingToolStripMenuItem.Enabled &= !this._dataWindow.QueryExecute;
            }
            else
            {
                this.authoritySettingToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// データベースメニューのストラットアイテムを切り替えるメソッドです。
        /// <para lang="ja">It is a method to switch the strat item of the database menu.</para>
        /// </summary>
        private void DBMenuEnable()
        {
            bool flag = false;
            // Record info is enabled only when the grid's table has at least one row; zero rows
            // disables it.
            if (this._dataWindow.dataGridView1.Table.Rows.Count > 0)
            {
                flag = true;
            }
            this.recordInfoToolStripMenuItem.Enabled = flag;
        }

        /// <summary>
        /// メニューのアイテムをクリックした際に起動するハンドラです。
        /// <para lang="ja">It is a handler to start menu when you click the item.</para>
        /// </summary>
        /// <param name="sender">Call from。</param>
        /// <param name="e">event argument。</param>
        private void menuFile_ItemClicked(object sender, EventArgs e)
        {
            if (sender == this.menuFileNew)
            {
                //プロジェクトも込み
                // ラベル作人はnewを使用不可とする処理
                if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    this.OnFileNew();
                }
            }
            else if (sender == this.menuFileOpen)
            {
                this.OnFileOpen();
            }
            else if (sender == this.menuFileSave)
            {
                this.OnFileSave(DOC_TYPE.SE);
            }
            else if (sender == this.menuFileSaveAs)
            {
                // A read-only document is saved as COPY_SE; any other document is saved as SE.
                if (this._document.ReadOnly)
                {
                    this.OnFileSaveAs(DOC_TYPE.COPY_SE);
                }
                else
                {
                    this.OnFileSaveAs(DOC_TYPE.SE);
                }

            }
            else if (sender == this.menuFilePrint)
            {
                // For a CARD_SE user in management mode without management rights, printing is
                // limited to that user's records before the print call.
                if ((Program.pType == PRODUCT_TYPE.CARD_SE)
                && (!this._document.Authority.IsAuthorityManagement)
                && this._document.Authority.ManagementMode)
                {
                    // The login user's rep strings give the client list. The selection list is
                    // simply 0 to n-1 for those n clients, and DBIndex turns it into a list of
                    // record indexes.
                    List<string> repStrList = this._document.RCollection.GetRepList(this._document.Authority.LoginUser);
                    List<string> clientNameList = this._document.Authority.GetClientList(repStrList);
                    int loginIndex = this._document.Authority.GetLoginUserIndex();
                    List<int> selectLimmitList = new List<int>();
                    for (int i = 0; i < clientNameList.Count; i++)
                    {
                        selectLimmitList.Add(i);
                    }
                    List<int> noJudgementKeyList = this._dataWindow.DBIndex(this._document.Authority.GetLoginIndex(), repStrList, selectLimmitList);

                    // The login user's own index is added as loginIndex + 1 and the list is sorted
                    // before RemakeSentence builds the range text. For example, {5, 2} with a
                    // login index of 0 becomes {1, 2, 5}.
                    noJudgementKeyList.Add(loginIndex + 1);
                    noJudgementKeyList.Sort();
                    this._printManager.SetClient(noJudgementKeyList);
                    this.basePrintSetting.RecordSelectCheckState = true;

                    string noJudgementClient = PrintCommonMethod.RemakeSentence(noJudgementKeyList);
                    this.basePrintSetting.RecordRangeWord = noJudgementClient;

                    // An empty printer name falls back to the document's stored printer name.
                    if (this.basePrintSetting.PrinterName == string.Empty)
                    {
                        this.basePrintSetting.PrinterName = this._document.DocEnv.PrinterName;
                    }
                    this.OnFilePrint(new PrintMaterial());
                }
                else
                {
                    this.OnFilePrint(new PrintMaterial());
                }
            }
            else if (sender == this.menuFilePrintPreview)
            {
                PrintMaterial material = new PrintMaterial();
                //セットを共通化
                this.SetPreviewMaterial(material);
                this.OnFilePrintPreview(material);
            }
            else if (sender == this.menuFileExit)
            {
                this.OnFileExit();
            }
            else
            {
                // Any other sender is compared with the recent-file items by reference, and the
                // file path comes from the Tag set when the menu was built.
                foreach (ToolStripItem itemObj in this.menuFileRecent.DropDownItems)
                {
                    if (sender == itemObj)
                    {
                        if (itemObj is ToolStripMenuItem)
                        {
                            ToolStripMenuItem item = itemObj as ToolStripMenuItem;
                            this.OpenDocumentFile(item.Tag.ToString());
                            break;
                        }
                    }
                }
            }
            //タブの変更を行った場合の前処理後のメニュー処理を行う
            this.TabPageMenuEnable();
        }

        /// <summary>
        /// DB関連の読み込みのコネクトを行うメソッドです。
        /// <para lang="ja">It is a method that performs the connection of the reading related to the DB.</para>
        /// </summary>
        /// <param name="caller">外部から起動した場合Ｔｒｕｅ。</param>
        /// <param name="selectDBdefsetting">DB選択のデフォルト設定をするか否か。</param>
        /// <returns>読み込み成否結果。</returns>
        private bool OnFileDBLink(bool caller, bool selectDBdefsetting)
        {
            // Returns true for any result other than Cancel. The record and print controls are
            // disabled for the whole connection and re-enabled in finally, even if the connection
            // throws.
            bool flag = false;

            try
            {
                // The argument is the enabled state: false disables the controls, true re-enables
                // them.
                DbImportingUILimitter(false);
                if (DBConnection.Cancel != DbConnection(caller, selectDBdefsetting))
                {
                    flag = true;
                }
            }
            finally
            {
                DbImportingUILimitter(true);
            }

            return flag;
        }

        /// <summary>
        /// DBコネクトを作った後にインポートを行うメソッドです。
        /// <para lang="ja">It is a method of importing after making the DB connection.</para>
        /// </summary>
        /// <param name="caller">External start Ｔｒｕｅ。</param>
        private void AfterDBConnection(bool caller)
        {
            // The data window's owner is saved here and restored in finally, so ownership is reset
            // even if a refresh step throws.
            Form dbowner = _dataWindow.Owner;
            try
            {
                // Only a successful open resets the record counter to 1 and sets the end message:
                // caller true selects dbImportFinishViewForm, false selects dbImportFinish.
                if (_dataWindow.BDBOpen)
                {
                    this.toolStripNumeric.Value = 1;
                    if (caller)
                    {
                        AppShareCommand.thEndMessage = dbImportFinishViewForm;
                    }
                    else
                    {
                        AppShareCommand.thEndMessage = dbImportFinish;
                    }
                }
                
				// Settings, menus, counter maximum, reflection menus and authority data are
				// refreshed whether or not the open succeeded, and then QueryExecute is cleared.
				this.SetDBSetting();
                this.UpdataMenuEnableSet();
                this.ChangeNumericMax();
                this.ChangeDBRefrectionMenu();
                this.SetDBToAuthority();
                this._dataWindow.QueryExecute = false;
            }
            finally
            {
                // The main form drops TopMost. If the data window was topmost, it is lowered and
                // activated so it comes to the front without staying pinned there.
                this.TopMost = false;
                this._dataWindow.Owner = dbowner;
                if (this._dataWindow.TopMost)
                {
                    this._dataWindow.TopMost = false;
                    this._dataWindow.Activate();
                }
            }
        }

        /// <summary>
        /// DB関連の読み込みのコネクトを行うメソッドです。
        /// <para lang="ja">It is a method that performs the connection of the reading related to the DB.</para>
        /// </summary>
        /// <param name="caller">File name。</param>
        /// <param name="selectDBdefsetting">Setting of import menu。</param>
        /// <returns>DBの接続の状態を返します。</returns>
        private DBConnection DbConnection(bool caller, bool selectDBdefsetting)
        {
            // BDBOpen is cleared first so the later check reflects only this attempt; the readers
            // set it to true on success.
            this._dataWindow.BDBOpen = false;

            // If CheckDataSave returns false, nothing is changed and Cancel is returned.
            if (!_dataWindow.CheckDataSave())
            {
                return DBConnection.Cancel;
            }
            // The dialog works on a new ExternalDatabase built from the document's settings, so a
            // cancelled dialog leaves the document's own object untouched.
            ExternalDatabase eDB = new ExternalDatabase(this._document.ExternalDatabase);

            //DB設定を参照元にする場合はクリアする
            if (UserSettings.Current.ReferenceDBSetting)
            {
                // With ReferenceDBSetting on, the kind, server, user, password, database and table
                // are blanked, so the dialog starts empty instead of from the stored settings.
                eDB.DbKind = ExternalDatabase.DbKinds.Nothing;
                eDB.ServerName = "";
                eDB.UserId = "";
                eDB.PassWord = "";
                eDB.DatabaseName = "";
                eDB.TableName = "";
            }

            //パスの情報を他のドキュメントから取得
            SetDBPathInfo(eDB, this._document);

            // The dialog edits eDB; only OK builds a new ExternalDatabase from it for the
            // document.
            SelectExDBForm form = new SelectExDBForm(eDB, selectDBdefsetting, SelectExDBFormUI.Normal);
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                //読み込んだ情報を設定
                this._document.ExternalDatabase = new ExternalDatabase(eDB);

                // The full database name is stored in both cases; the relative path is set for a
                // relative path type and cleared otherwise.
                if (eDB.PathType == PATH_TYPE.FULL)
                {
                    this._document.FrameDataFullPath = this._document.ExternalDatabase.DatabaseName;
                    this._document.FrameDataRelativePath = string.Empty;
                }
                else
                {
                    this._document.FrameDataFullPath = this._document.ExternalDatabase.DatabaseName;
                    this._document.FrameDataRelativePath = this._document.ExternalDatabase.RelativeDBPath;
                }

                // CSV and text sources are read by the data window's own file-open handler, with
                // the authority data handed over for CARD_SE. Every other kind goes through
                // OutDbConection.
                ExternalDatabase.DbKinds kind = GetDbKind();
                if ((kind == ExternalDatabase.DbKinds.Csv) || (kind == ExternalDatabase.DbKinds.Txt))
                {
                    //認証に渡す
                    if (Program.pType == PRODUCT_TYPE.CARD_SE)
                    {
                        _dataWindow.AManage = _document.Authority;
                    }
                    this._dataWindow.ActiveDocument = this._document;
                    this._dataWindow.toolFileOpen_Click(null, null);
                    Form owner = this._dataWindow.Owner;
                }
                else
                {
                    this.OutDbConection();
                }

                // Success is judged by BDBOpen whichever reader ran. A successful read marks the
                // data as modified and runs AfterDBConnection. A failed read returns Cancel,
                // although the document's database settings were already replaced above.
                if (_dataWindow.BDBOpen)
                {
                    this._dataWindow.DataIsModified = true;
                    this.AfterDBConnection(caller);
                }
                else
                {
                    return DBConnection.Cancel;
                }
            }
            else
            {
                return DBConnection.Cancel;
            }
            // ODBC is returned for every successful import, including CSV and text.
            return DBConnection.ODBC;
        }

        /// <summary>
        /// 外部DBの格納先を設定するメソッドです。
        /// 標準では絶対パス
        /// ドキュメントに情報がある場合は相対
        /// <para lang="ja">It is a method to set the storage location of the external DB.
        /// In the case of the standard absolute path and if there is information in the document it is relative.</para>
        /// </summary>
        /// <param name="exdb">External database。</param>
        /// <param name="doc">document。</param>
        private void SetDBPathInfo(ExternalDatabase exdb, Document doc)
        {
            // With a null document nothing is set, and the dialog shows eDB as given.
            if (doc != null)
            {
                // The document's PathName is the base path; an empty PathName falls back to
                // SysCurrentPath of the active document, not of doc.
                if (doc.PathName != string.Empty)
                {
                    exdb.CurrentPath = doc.PathName;
                }
                else
                {
                    exdb.CurrentPath = this._document.SysCurrentPath;
                }

                // A stored relative path makes the path type relative; otherwise it is full.
                if (doc.FrameDataRelativePath != string.Empty)
                {
                    exdb.PathType = PATH_TYPE.RELACTIVE;
                }
                else
                {
                    exdb.PathType = PATH_TYPE.FULL;
                }

                exdb.DatabaseName = doc.FrameDataFullPath;
                // RelativeDBPath is filled only when empty, using the stored relative path if
                // there is one and the full path otherwise.
                if (string.IsNullOrEmpty(exdb.RelativeDBPath))
                {
                    exdb.RelativeDBPath = (doc.FrameDataRelativePath != string.Empty) ? doc.FrameDataRelativePath : doc.FrameDataFullPath;
                }
            }
        }

        /// <summary>
        /// DBへ接続するメソッドです。
        /// <para lang="ja">It is a method of connecting to DB.</para>
        /// </summary>
        private void OutDbConection()
        {
            bool result = false;
            //待ち時間の開始
            this.CommonProgressStart(ProgressEnum.DBReadProgress);
            // The progress display starts before Open. Each failure path ends it and sets
            // thEndMessage to the text for that failure.
            result = this._document.ExternalDatabase.Open();

            if (!result)
            {
                this.CommonProgressEnd();
                AppShareCommand.thEndMessage = "指定されたデータベースに接続出来ません。";
            }
            else
            {
                // If CreateDataSet fails, the connection is closed here before returning; the
                // finally below closes it on the later paths.
                result = this._document.ExternalDatabase.CreateDataSet(false);
                if (!result)
                {
                    this.CommonProgressEnd();
                    AppShareCommand.thEndMessage = "指定されたテーブルの読み込みに失敗しました。";
                    this._document.ExternalDatabase.Close();
                    return;
                }
                try
                {
                    //前回のテーブルが残っている場合、ハンドラを削除する
                    if (this._frameTable != null)
                    {
                        // The handler is removed from the previous table before _frameTable is
                        // replaced, so the old table no longer calls dataWindow_RowChanged.
                        this._frameTable.PageIndexChanged -= this.dataWindow_RowChanged;
                    }

                    // The document's table moves into _frameTable and the document's own reference
                    // is cleared.
                    this._frameTable = this._document.FrameTable;
                    this._document.FrameTable = null;
                    this._dataWindow.Table.PageIndexChanged += this.dataWindow_RowChanged;

                    //テーブル(DB)判定をして、該当しないDBの場合、挿入を行わない
                    int column_count = this._document.ExternalDatabase.GetColumnsCount();
                    // A table with more columns than DBMaxCount is rejected before MakeDataTable
                    // runs, which reads at most DBMaxCount field values per row plus one flag.
                    if (column_count > Settings.Default.DBMaxCount)
                    {
                        this.CommonProgressEnd();
                        AppShareCommand.thEndMessage = "指定されたテーブルの読み込みに失敗しました。";
                        return;
                    }
                    else
                    {
                        //読み込んだDB情報をグリッドに表示可能な形状に変更
                        if (!this.MakeDataTable())
                        {
                            this.CommonProgressEnd();
                            AppShareCommand.thEndMessage = "インポートに指定されたデータベースにはデータが存在しません。ファイルの内容を確認してやりなおしてください。";
                            return;
                        }

                        // After a successful build, column frames are made and linked to dbColmuns
                        // by name, and the column list is refreshed before BDBOpen is set to true.
                        List<DataFrame> dfs = this.SetDBColmuns();
                        this.NameIntervalConnect(dfs, this.dbColmuns);
                        this._dataWindow.ColmunsNameList();
                        this._dataWindow.BDBOpen = true;
                    }
                }
                finally
                {
                    // Whether reading finished or returned early, the finally records the row
                    // count for LABEL_CREATE_LITE, closes the database and ends the progress
                    // display.
                    if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                    {
                        _dataWindow.paramCount = _dataWindow.dataGridView1.Table.Rows.Count;
                    }
                                      
                    //DBのアクセス終了
                    this._document.ExternalDatabase.Close();

                    //時間取得終了（待ち時間の終了）
                    this.CommonProgressEnd();
                }
            }
        }

        /// <summary>
        /// DBのインポート時のInput制限です。
        /// <para lang="ja">It is a method of input restriction at the time of import of DB.</para>
        /// </summary>
        /// <param name="limit">外部から起動した場合Ｔｒｕｅ。</param>
        private void DbImportingUILimitter(bool limit)
        {
            // The record selector, print button and preview button all take the same enabled
            // value.
            this.toolStripNumeric.Enabled = limit;
            this.toolFilePrint.Enabled = limit;
            this.toolFilePreview.Enabled = limit;
        }

        /// <summary>
        /// DBの値からデータテーブルを作成するメソッドです。
        /// <para lang="ja">It is a method of creating a data table from the value of DB.</para>
        /// </summary>
        /// <returns>インポート結果。</returns>
        private bool MakeDataTable()
        {
            bool result = true;
            // A row may carry one extra trailing value beyond DBMaxCount; when it is a bool, it
            // marks the row as having image data. With DBMaxCount 10, an 11-value row has its last
            // value checked and then removed.
            int maxDBColumns = Settings.Default.DBMaxCount + 1;

            FrameTable table = new FrameTable();

            ArrayList colmuns = this._document.ExternalDatabase.GetFieldNames();
            if (colmuns.Count > 0)
            {
                // Captions are written for DBMaxCount columns starting at DataColumnFirstIndex.
                // colmuns must hold at least DBMaxCount names, since indexes 0 to DBMaxCount-1 are
                // read.
                for (int i = 0; i < Settings.Default.DBMaxCount; i++)
                {
                    table.DataTable.Columns[i + EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex].Caption = colmuns[i].ToString();
                }
            }

            // Rows are read one at a time by index from 0 to the record count minus 1.
            int rows = this._document.ExternalDatabase.GetRecordsCount();
            if (rows > 0)
            {
                // Old temporary images are cleared once, before any row can create new ones.
                Folder.ClearTemporaryImageFolder();

                for (int i = 0; i < rows; i++)
                {
                    ArrayList colmunsData = this._document.ExternalDatabase.GetFieldDatas(i);
                    bool imageColmun = false;
                    // The flag is read only when the row has exactly DBMaxCount + 1 values and the
                    // last one is a bool; any other row counts as having no image.
                    if (colmunsData.Count == maxDBColumns)
                    {
                        if (colmunsData[colmunsData.Count - 1].GetType() == typeof(bool))
                        {
                            imageColmun = (bool)colmunsData[colmunsData.Count - 1];
                        }
                    }

                    if (imageColmun)
                    {
                        // Images are created only when the row is flagged and the database reports
                        // that an image check is needed.
                        bool checkImageNum = this._document.ExternalDatabase.IsNeedImageCheck();
                        if (checkImageNum)
                        {
                            this.CreateImage(colmunsData, i);
                        }
                    }

                    if (colmunsData.Count == maxDBColumns)
                    {
                        // The flag is removed before AddRow, so the row passed on holds only field
                        // values.
                        colmunsData.RemoveAt(colmunsData.Count - 1);
                    }

                    table.AddRow(colmunsData);
                    // After each row is added, its first column is overwritten with the string
                    // "False" through a copy of the item array, which is then assigned back.
                    object[] objs = table.DataTable.Rows[i].ItemArray;
                    objs[0] = "False";
                    table.DataTable.Rows[i].ItemArray = objs;
                }
            }
            
            // The new table replaces _frameTable and the grid's table when there were field names
            // or rows. With neither, false is returned and the previous table stays in place.
            if ((colmuns.Count > 0) || (rows > 0))
            {
                this._frameTable = table;
                this._dataWindow.Table = this._frameTable;
                AppShareCommand.dbTable = this._dataWindow.Table.DataTable;
            }
            else
            {
                result = false;
            }

            return result;
        }
    }
}
