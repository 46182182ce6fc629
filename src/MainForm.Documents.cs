/*
 * Handles the main form's documents and their form tabs. Creating a new document and opening a
 * file both back up the shown document into the binder as a clone and clear every tab. They then
 * set _document along with the shared AppShareCommand.activeDoc and nowDoc, wire its frame table
 * to the data window, and add one ViewHost tab per page. Last, they register the document in the
 * binder and rebuild the document selector. _document must be assigned before any tab is inserted,
 * because InsertTabPage reads its Pages. Other helpers fit the menus to the tab count and the
 * edition's form limit, clear modified flags, watch the external database file and reapply barcode
 * adjustment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template
{
    public partial class MainForm : Form
    {
        #region ◆ 入れ子の型 ◆

        /// <summary>
        /// 保存の種類
        /// </summary>
        public enum DOC_TYPE
        {
            /// <summary>上書き保存</summary>
            SE,
            /// <summary>新規保存</summary>
            NEW_SE,
            /// <summary>コピーとして保存（読み取り専用のドキュメント）</summary>
            COPY_SE,
        }

        /// <summary>
        /// 列編集の許可（ユーザーモード画面から呼ばれる）
        /// </summary>
        public delegate void DelegatePermitColumnEdit();

        /// <summary>
        /// ドキュメントを開く（別スレッドからの呼び出し用）
        /// </summary>
        private delegate DocOpenResult OpenDocFile(string pathName);

        /// <summary>
        /// 印刷履歴の自動保存（非同期呼び出し用）
        /// </summary>
        private delegate void HistoryAutoSave(DateTime logTime);

        /// <summary>
        /// GetWindow: 指定ウィンドウが所有する有効なポップアップウィンドウ
        /// </summary>
        private const uint GW_ENABLEDPOPUP = 6;

        /// <summary>
        /// Win32 RECT
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            /// <summary>
            /// Sequential layout keeps these four fields in the Win32 RECT order.
            /// </summary>
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Win32 WINDOWINFO（GetWindowInfo の結果）
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct WINDOWINFO
        {
            /// <summary>
            /// As Win32 requires, callers set this to the struct's size before passing it to
            /// GetWindowInfo.
            /// </summary>
            public uint cbSize;
            public RECT rcWindow;
            public RECT rcClient;
            public uint dwStyle;
            public uint dwExStyle;
            public uint dwWindowStatus;
            public uint cxWindowBorders;
            public uint cyWindowBorders;
            public ushort atomWindowType;
            public ushort wCreatorVersion;
        }
        #endregion

        #region ◆ タイトル・ツールバー ◆

        /// <summary>
        /// メインフォームのタイトルを設定します。ドキュメントがあれば「ドキュメント名 - 製品名」です。
        /// </summary>
        private void SetTitle()
        {
            // With no document the title is the product name alone.
            string productName = UtilityResource.GetProductName();
            if (this._document == null)
            {
                this.Text = productName;
                return;
            }
            // An empty name falls back to the default document title, which is then placed into
            // the title-bar format together with the product name.
            string docName = string.IsNullOrEmpty(this._document.Name) ? Resources.DocumentTitle : this._document.Name;
            this.Text = string.Format(Resources.DisplayFormat_TitleBar, docName, productName);
        }

        /// <summary>
        /// レイアウトの均等配置（左右・上下に整列）の表示を製品に合わせます。ライト版にはありません。
        /// </summary>
        private void ViewToolLayoutSpace()
        {
            // Only the Lite edition hides the six spacing commands; every other product type shows
            // them.
            bool visible = (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE);
            this.toolLayoutMoveSpaceX.Visible = visible;
            this.toolLayoutMoveSpaceY.Visible = visible;
            this.menuLayoutMoveSpaceX.Visible = visible;
            this.menuLayoutMoveSpaceY.Visible = visible;
            this.menuPageMoveSpaceX.Visible = visible;
            this.menuPageMoveSpaceY.Visible = visible;
        }

        /// <summary>
        /// フォーム（タブ）メニューの有効・無効をフォーム数に合わせます。
        /// </summary>
        private void TabPageMenuEnable()
        {
            // Example: with a limit of 3 and 3 tabs, Insert and Copy are off while Remove stays
            // on. With a limit of 0 they are on for any count.
            int tabCount = this.tabControl.TabCount;
            // A limit of 0 means the edition sets none.
            bool canAdd = (this.tabCountLimit <= 0 || tabCount < this.tabCountLimit);

            this.menuTabInsert.Enabled = canAdd;
            this.formInscertToolStripMenuItem.Enabled = canAdd;
            // Copy also needs at least one existing tab to copy from.
            this.menuTabCopy.Enabled = canAdd && tabCount > 0;
            this.formCopyToolStripMenuItem.Enabled = canAdd && tabCount > 0;
            // The last form cannot be removed.
            this.menuTabRemove.Enabled = tabCount > 1;
            this.formDeleteToolStripMenuItem.Enabled = tabCount > 1;
            // Rename and move/copy need at least one tab.
            this.menuTabRename.Enabled = tabCount > 0;
            this.formNameChangeToolStripMenuItem.Enabled = tabCount > 0;
            this.copyMoveToolStripMenuItem.Enabled = tabCount > 0;
            this.moveCopyToolStripMenuItem.Enabled = tabCount > 0;
        }
        #endregion

        #region ◆ ドキュメント ◆

        /// <summary>
        /// 新規作成：既定の用紙のフォームを1つ持つ新しいドキュメントを作り、表示します。
        /// </summary>
        protected virtual void OnFileNew()
        {
            // 無題のドキュメントは新しいドキュメントに置き換わるので、変更があれば保存を確認する
            if (this._document != null && Path.GetExtension(this._document.PathName) == string.Empty && !this.ConfirmSaveDoc())
            {
                // The shown document is left as it is when the user cancels the save prompt.
                return;
            }
            // 表示中のドキュメントはバインダーに退避する
            if (this._document != null)
            {
                // Runs before the clone, so the copy placed in the binder reflects this step.
                this.ChangeDocNeedBackUp();
                this.binder.AddDoc(this._document.Clone());
            }
            // Tabs are removed before _document is replaced, while they still belong to the old
            // document.
            this.ClearTabPages();

            // Assigned before FormTabInsert, because InsertTabPage binds each view to
            // this._document.Pages.
            this._document = new Document();
            this._document.Name = Resources.DocumentTitle;
            // 開いたドキュメントと同じく、ドキュメントの印字解像度をアプリケーションに設定する
            Program.SetResulution(double.Parse(this._document.DocEnv.Resulution));
            // 新しいドキュメントは内部データベースの空の表から始める
            this._document.DbLinkType = DBLink.NONE.ToString();
            // Runs after DbLinkType is set, so the data window shows this document's empty table.
            this.SetDocumentTable(this._document);
            // Other components read these shared fields; the user-mode panel, for example, reads
            // nowDoc.
            AppShareCommand.activeDoc = this._document;
            AppShareCommand.nowDoc = this._document;

            // 最初のフォーム（既定の用紙）
            this.FormTabInsert();

            // Adds the new document next to the backed-up clone and selects it in the document
            // list.
            this.AddDocument(this._document);
            // Binds the tool manager to the selected tab, since its SelectedIndexChanged may not
            // have fired.
            this.SetTab();
            // Starts from an empty undo history and unmodified flags; InitModified also resets the
            // title.
            this.ResetUndoRedo();
            this.InitModified();
        }

        /// <summary>
        /// ドキュメントファイルを開いて表示します。
        /// </summary>
        /// <param name="pathName">ドキュメントファイル</param>
        /// <returns>結果</returns>
        private DocOpenResult OpenDocumentFile(string pathName)
        {
            // A missing or empty path gives a warning and Failed, and nothing shown is changed.
            if (string.IsNullOrEmpty(pathName) || !File.Exists(pathName))
            {
                MessageBox.Show(string.Format(Resources.Message_UserOpenError, pathName), Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return DocOpenResult.Failed;
            }
            // 表示中のドキュメントならそのまま、開いているドキュメントならそれに切り替える
            if (this._document != null && this._document.PathName == pathName)
            {
                // The document already shown is not reloaded.
                return DocOpenResult.Success;
            }
            // FindIndex returns -1 when no document in the binder has this path.
            int opened = this.binder.DocCollection.FindIndex(delegate(Document d) { return d.PathName == pathName; });
            if (opened >= 0)
            {
                // A document already in the binder is shown again instead of being loaded a second
                // time.
                this.ShowDocument(opened);
                return DocOpenResult.Success;
            }

            Document doc = null;
            string message = string.Empty;
            // The previous cursor is restored in finally, even if the loader throws; any exception
            // still propagates to the caller.
            Cursor preCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The loader can fill message through ref to explain a failure.
                doc = Files.LoadDocumentFile(pathName, ref message, this._propertyManager);
            }
            finally
            {
                Cursor.Current = preCursor;
            }
            // A null result counts as failure, with the generic open error used when the loader
            // gave no text.
            if (doc == null)
            {
                if (string.IsNullOrEmpty(message))
                {
                    message = string.Format(Resources.Message_UserOpenError, pathName);
                }
                MessageBox.Show(message, Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DocOpenResult.Failed;
            }
            // A document with more forms than the edition allows is not opened.
            if (this.tabCountLimit > 0 && doc.Pages.Count > this.tabCountLimit)
            {
                // Example: with a limit of 5, a document of 6 forms is disposed and LimitOver is
                // returned, and the shown document is kept.
                MessageBox.Show(string.Format("{0}\r\nフォーム数が上限（{1}）を超えています。", doc.Name, this.tabCountLimit), Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                doc.Dispose();
                return DocOpenResult.LimitOver;
            }

            // 表示中のドキュメントはバインダーに退避する
            if (this._document != null)
            {
                // Backup happens only after the new file loaded and passed the limit, so a failed
                // open leaves the shown document in place.
                this.ChangeDocNeedBackUp();
                this.binder.AddDoc(this._document.Clone());
            }
            this.ClearTabPages();

            // Set before the loop below, because InsertTabPage reads this._document.Pages.
            this._document = doc;
            AppShareCommand.activeDoc = this._document;
            AppShareCommand.nowDoc = this._document;
            this.SetDocumentTable(doc);
            // One tab per page, in page order, each starting at label position 0.
            for (int i = 0; i < doc.Pages.Count; i++)
            {
                this.InsertTabPage(i, doc.Pages[i], 0);
            }
            this.AddDocument(this._document);
            // Runs last, once the document's tabs and binder entry exist.
            this.AfterDocReading(doc, pathName);
            return DocOpenResult.Success;
        }

        /// <summary>
        /// ドキュメントの差し込みデータの表をデータウィンドウに表示します（表のないドキュメントは空の表）。
        /// </summary>
        /// <param name="doc">表示するドキュメント</param>
        private void SetDocumentTable(Document doc)
        {
            // The handler is removed from the previous table first, so an old table stops
            // reporting row changes and a reused table is not hooked twice.
            if (this._frameTable != null)
            {
                this._frameTable.PageIndexChanged -= this.dataWindow_RowChanged;
            }
            // A document without a table gets a new empty one, which is stored back so the
            // document and the form share the same instance.
            doc.FrameTable = this._frameTable = (doc.FrameTable != null) ? doc.FrameTable : new FrameTable();
            this._frameTable.PageIndexChanged += this.dataWindow_RowChanged;
            this._dataWindow.ActiveDocument = doc;
            this._dataWindow.Table = this._frameTable;
            this._dataWindow.ColmunsNameList();
            // The drawing library's static colour table is switched to this document's table, or
            // to a new empty one.
            CftDrawing.Fx20.Drawing.InsertColortable = (doc.ColorTables != null) ? doc.ColorTables : new CftDrawing.Fx20.InsertColorTable();
        }

        /// <summary>
        /// ドキュメントをバインダーに登録し、ドキュメント選択の一覧を更新します。
        /// </summary>
        /// <param name="doc">ドキュメント</param>
        private void AddDocument(Document doc)
        {
            // The binder gets the document itself here, unlike the clones added when a document is
            // backed up.
            this.binder.AddDoc(doc);
            this.DocItemUpdate(doc);
        }

        /// <summary>
        /// ドキュメント選択の一覧をバインダーの内容で作り直し、指定のドキュメントを選択状態にします。
        /// </summary>
        /// <param name="doc">選択するドキュメント</param>
        private void DocItemUpdate(Document doc)
        {
            // The list is rebuilt without raising the selection handler, which would switch documents.
            this.docSelectToolStripComboBox.SelectedIndexChanged -= new EventHandler(this.docSelectToolStripComboBox_SelectedIndexChanged);
            try
            {
                // Rebuilt from the binder's names in the binder's order, so combo index and binder
                // index match.
                this.docSelectToolStripComboBox.Items.Clear();
                foreach (string name in this.binder.GetDocNames())
                {
                    this.docSelectToolStripComboBox.Items.Add(name);
                }
                int index = this.binder.GetDocIndex(doc);
                // When the document is not in the binder (index -1), nothing is selected.
                if (index >= 0 && index < this.docSelectToolStripComboBox.Items.Count)
                {
                    this.docSelectToolStripComboBox.SelectedIndex = index;
                }
            }
            finally
            {
                // Reattached in finally, so an exception while rebuilding does not leave the
                // selector detached.
                this.docSelectToolStripComboBox.SelectedIndexChanged += new EventHandler(this.docSelectToolStripComboBox_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// 変更フラグをクリアします（表示中のドキュメント）。
        /// </summary>
        private void InitModified()
        {
            this.InitModified(this._document);
        }

        /// <summary>
        /// 変更フラグをクリアします。表示中のドキュメントなら画面側のフラグもクリアします。
        /// </summary>
        /// <param name="doc">ドキュメント</param>
        private void InitModified(Document doc)
        {
            // A null document is ignored.
            if (doc == null)
            {
                return;
            }
            // All four modified flags are cleared together.
            doc.IsModified = false;
            doc.DbModified = false;
            doc.TmModified = false;
            doc.AvhModified = false;
            // Screen-side flags (data window, tool manager, every tab's ViewHost) belong only to
            // the shown document, so documents held in the binder skip them.
            if (doc == this._document)
            {
                this._dataWindow.DataIsModified = false;
                this._toolManager.IsModified = false;
                foreach (TabPage tabPage in this.tabControl.TabPages)
                {
                    ViewHost viewHost = this.GetViewHost(tabPage);
                    if (viewHost != null)
                    {
                        viewHost.IsModified = false;
                    }
                }
                // The title is refreshed once the flags are clear.
                this.SetTitle();
            }
        }

        /// <summary>
        /// ドキュメントの設定をユーザー設定に反映します（ガイド、ファイルの場所）。
        /// </summary>
        /// <param name="doc">読み込んだドキュメント</param>
        /// <param name="pathName">ドキュメントファイル</param>
        private void SetUserSettingFromDoc(Document doc, string pathName)
        {
            if (doc == null)
            {
                return;
            }
            // The document's guide settings become the user's current guide settings.
            UserSettings.Current.GuideVisible = doc.GuideVisible;
            UserSettings.Current.GuideSnap = doc.GuideSnap;
            UserSettings.Current.GuideStyle = doc.GuideStyle;
            UserSettings.Current.GuideColor = doc.GuideColor;
            if (!string.IsNullOrEmpty(pathName))
            {
                // GetFullPath resolves a relative path against the current directory first, so the
                // stored folder is absolute.
                UserSettings.Current.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(pathName));
            }
        }

        /// <summary>
        /// メニューとツールバーの有効・無効を現在の状態に合わせます。
        /// </summary>
        private void UpdataMenuEnableSet()
        {
            // The edit-state handler is called directly with empty args to recompute edit commands
            // outside any event.
            this.toolManager_EditStateChanged(this, EventArgs.Empty);
            this.TabPageMenuEnable();
            this.ChangeCtrlEnableForDBType();
            this.DBMenuEnable();
        }
        #endregion

        #region ◆ タブ（フォーム） ◆

        /// <summary>
        /// フォームのタブを作って指定位置に挿入します。タブにはページを表示する ViewHost を置きます。
        /// </summary>
        /// <param name="index">挿入位置</param>
        /// <param name="page">表示するページ</param>
        /// <param name="labelPos">表示するラベル位置</param>
        /// <returns>挿入したタブ</returns>
        private TabPage InsertTabPage(int index, Page page, int labelPos)
        {
            // Each tab hosts its own ViewHost, sharing the form's page context menu.
            ViewHost viewHost = new ViewHost(this.pageContextMenuStrip);
            viewHost.Dock = DockStyle.Fill;
            viewHost.Page = page;
            // Requires _document to be set already; callers assign it before inserting tabs.
            viewHost.Pages = this._document.Pages;
            viewHost.CurLayout = page.GetLayout(labelPos);

            // Wrapped as tabControl_SelectedIndexChanged wraps it, so its -= and += on selection
            // leave one handler attached.
            viewHost.ViewControl.Enter += new EventHandler(this.viewHost_ViewFocusedOn_EventHandler);
            viewHost.ViewControl.Leave += new EventHandler(this.viewHost_ViewFocusedOff_EventHandler);

            // The tab caption is the page's name.
            TabPage tabPage = new TabPage(page.Name);
            tabPage.Controls.Add(viewHost);
            this.tabControl.TabPages.Insert(index, tabPage);

            // Attached once the tab is in place: the view raises ZoomRatioChanged while it is laid
            // out, and the handler reads the active view. The same delegate instances are
            // detached again in RemoveTabPage.
            viewHost.ZoomRatioChanged += this.viewHost_ZoomRatioChanged_EventHandler;
            viewHost.MouseLocationChanged += this.viewHost_MouseLocationChanged_EventHandler;
            viewHost.ViewDragEnter += this.viewHost_ViewDragEnter_EventHandler;
            viewHost.ViewDragDrop += this.viewHost_ViewDragDrop_EventHandler;
            viewHost.MousePositionChanged += this.viewHost_MousePositionChanged_EventHandler;
            viewHost.ZoomShowUpdate += this.viewHost_ZoomShowUpdate_EventHandler;
            viewHost.DoubleClickInParts += this.viewHost_DoubleClickInParts_EventHandler;

            // Sized for sheet or single-label layout after the handlers are attached.
            viewHost.SetLayoutSize(this._toolManager.IsSheet);
            // Keeps the tab menus in step with the new count.
            this.TabPageMenuEnable();
            return tabPage;
        }

        /// <summary>
        /// フォームのタブを取り除き、その ViewHost を破棄します。
        /// </summary>
        /// <param name="tabPage">取り除くタブ</param>
        private void RemoveTabPage(TabPage tabPage)
        {
            // A tab without a ViewHost is still removed and disposed.
            ViewHost viewHost = this.GetViewHost(tabPage);
            if (viewHost != null)
            {
                if (this._toolManager.ViewHost == viewHost)
                {
                    // The tool manager drops its reference before the view is disposed.
                    this._toolManager.ViewHost = null;
                }
                // The same delegate instances that InsertTabPage attached are removed, so the
                // disposed view keeps no link to the form.
                viewHost.ZoomRatioChanged -= this.viewHost_ZoomRatioChanged_EventHandler;
                viewHost.MouseLocationChanged -= this.viewHost_MouseLocationChanged_EventHandler;
                viewHost.ViewDragEnter -= this.viewHost_ViewDragEnter_EventHandler;
                viewHost.ViewDragDrop -= this.viewHost_ViewDragDrop_EventHandler;
                viewHost.MousePositionChanged -= this.viewHost_MousePositionChanged_EventHandler;
                viewHost.ZoomShowUpdate -= this.viewHost_ZoomShowUpdate_EventHandler;
                viewHost.DoubleClickInParts -= this.viewHost_DoubleClickInParts_EventHandler;
                // A new delegate for the same target and method compares equal, so this removes
                // the handler attached earlier.
                viewHost.ViewControl.Enter -= new EventHandler(this.viewHost_ViewFocusedOn_EventHandler);
                viewHost.ViewControl.Leave -= new EventHandler(this.viewHost_ViewFocusedOff_EventHandler);
            }
            // The tab leaves the control before its view and the tab itself are disposed.
            this.tabControl.TabPages.Remove(tabPage);
            if (viewHost != null)
            {
                viewHost.Dispose();
            }
            tabPage.Dispose();
            // The menus are recomputed after every single removal.
            this.TabPageMenuEnable();
        }

        /// <summary>
        /// すべてのフォームのタブを取り除きます。
        /// </summary>
        private void ClearTabPages()
        {
            // Removes from the last tab backwards, so the index of each tab still to be removed
            // stays valid.
            while (this.tabControl.TabCount > 0)
            {
                this.RemoveTabPage(this.tabControl.TabPages[this.tabControl.TabCount - 1]);
            }
            // Once no tabs remain, the property palette goes back to its default view.
            this.SetPropertyDefault();
        }

        /// <summary>
        /// 選択中のタブをツールマネージャに結び付け、各タブの表示サイズとメニューを整えます。
        /// </summary>
        private void SetTab()
        {
            // Every tab is resized for the current sheet mode, not only the selected one.
            foreach (TabPage tabPage in this.tabControl.TabPages)
            {
                ViewHost viewHost = this.GetViewHost(tabPage);
                if (viewHost != null)
                {
                    viewHost.SetLayoutSize(this._toolManager.IsSheet);
                }
            }
            // SelectedIndexChanged binds the tool manager only when the index changes, so a
            // selection that stayed put is bound here.
            if (this.ActiveViewHost != null && this._toolManager.ViewHost != this.ActiveViewHost)
            {
                // The selection handler is called directly to bind the tool manager without
                // changing tabs.
                this.tabControl_SelectedIndexChanged(this.tabControl, EventArgs.Empty);
            }
            this.TabPageMenuEnable();
        }

        /// <summary>
        /// 使われているフォームIDの一覧を返します。
        /// </summary>
        private List<int> GetFormIDList()
        {
            // IDs that are not integers are skipped.
            List<int> ids = new List<int>();
            foreach (Page page in this._document.Pages)
            {
                int id;
                if (int.TryParse(page.Id, out id))
                {
                    ids.Add(id);
                }
            }
            return ids;
        }

        /// <summary>
        /// 使われていない最小のフォームID（1から）を返します。
        /// </summary>
        /// <param name="ids">使われているID</param>
        private int GetFormID(List<int> ids)
        {
            // Example: with used IDs [1, 2, 4] the result is 3; an empty list gives 1.
            int id = 1;
            while (ids.Contains(id))
            {
                id++;
            }
            return id;
        }

        /// <summary>
        /// プロパティパレットを既定の表示（用紙）にします。
        /// </summary>
        private void SetPropertyDefault()
        {
            // Passing null selects nothing, so the palette shows the active view's default.
            this._propertyManager.SetControl(null, this.ActiveViewHost, false);
        }
        #endregion

        #region ◆ データベース ◆

        /// <summary>
        /// データベース画面の状態（表示・内部／外部）をメニューとタイトルに反映します。
        /// </summary>
        private void ChangeDBRefrectionMenu()
        {
            // The menu tick follows the data window's visibility.
            this.dataViewToolStripMenuItem.Checked = this._dataWindow.Visible;
            // DB画面のタイトルに内部と外部をつける
            this._dataWindow.Text = UserSettings.Current.ReferenceDBSetting ? INNNER_DB_TEXT : OUT_DB_TEXT;
            // Controls that depend on the database type are updated after the title is set.
            this.ChangeCtrlEnableForDBType();
        }

        /// <summary>
        /// 外部データベースのファイルが無くなっていないかを調べ、無ければ参照を解除します。
        /// </summary>
        private void CheckExistDBFile()
        {
            // Only documents linked to an outer database are checked.
            if (this._document == null || this._document.DbLinkType != DBLink.OUTER.ToString())
            {
                return;
            }
            string path = this._document.FrameDataFullPath;
            // Server databases have no file; only file sources (a path with an extension) are checked.
            if (string.IsNullOrEmpty(path) || !Path.HasExtension(path) || File.Exists(path))
            {
                // Nothing happens when no path is set, when the path has no extension, or when the
                // file exists.
                return;
            }
            MessageBox.Show("参照しているデータベースファイルが見つかりません。\r\n" + path, Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // The reference is released after the warning has been shown.
            this.ReleaseDB();
            // True is the setting that ChangeDBRefrectionMenu shows as the internal database.
            UserSettings.Current.ReferenceDBSetting = true;
        }

        /// <summary>
        /// データウィンドウの列が変わった：差し込み枠とプロパティパレットを新しい列に合わせます。
        /// </summary>
        private void dataWindow_ColumnsChanged(object sender, EventArgs e)
        {
            // The shared table is updated first; the user-mode panel builds its column list from
            // it.
            AppShareCommand.dbTable = this._dataWindow.Table.DataTable;
            // Insert frames are re-texted before the palette reads the new columns.
            this.dataWindow_ResetFrameText(sender, e);
            this._propertyManager.UpdateProperties();
        }

        /// <summary>
        /// ユーザーモードで編集を許可された列をデータウィンドウに反映します。
        /// </summary>
        private void PermitColumnEdit()
        {
            // Applies the shown document's Authority, including EditableColumns, to the data
            // window's column limits.
            this._dataWindow.SetLimitColmun(this._document.Authority);
        }
        #endregion

        #region ◆ 印刷・履歴・共通設定 ◆

        /// <summary>
        /// 印刷ダイアログからのプレビュー要求
        /// </summary>
        /// <param name="sender">プレビューする印刷素材（PrintMaterial）</param>
        private void _printManager_DoPreview(object sender, EventArgs e)
        {
            // Senders that are not a PrintMaterial are ignored.
            PrintMaterial material = sender as PrintMaterial;
            if (material != null)
            {
                this.OnFilePrintPreview(material);
            }
        }

        /// <summary>
        /// 印刷履歴ファイルを読み込みます。
        /// </summary>
        private void ReadPrintHistory()
        {
            // The common settings go to the reader before it deserializes.
            this.historyIO.Setting = this.commonSetting;
            this.history = this.historyIO.Deserialize(string.Empty);
        }

        /// <summary>
        /// 共通設定のバー幅調整値を、表示中のドキュメントのバーコードに解像度に合わせて反映します。
        /// </summary>
        /// <param name="resulution">印字解像度（dpi）</param>
        private void UpadateCommonBarAdustParam(double resulution)
        {
            // No resolution is known until a document has been read.
            if (this._document == null || resulution <= 0)
            {
                // Returns without changes when no document is shown or when the resolution is zero
                // or negative.
                return;
            }
            // Both fields are assigned below before the struct is passed on.
            BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam;
            // When adjustment is not enabled for this product, an adjustment of 0 is used in place
            // of the setting.
            autoBarAdjustParam.adjustValue = BarcodePropertyAdjuster.GetBarAdjustEnable() ? Program.ComSetting.BarcodeAdjust : 0;
            // High-quality paper counts only when it is both enabled and chosen in the common
            // settings.
            autoBarAdjustParam.useHighQualityPaper = BarcodePropertyAdjuster.GetUseHighQualityPaperEnable() && Program.ComSetting.UseHighQualityPaper;
            // Only a true result, meaning a bar value changed, leads to a redraw.
            if (BarcodeValue.BarValueChange(resulution, autoBarAdjustParam, this._document.Pages))
            {
                if (this.ActiveViewHost != null)
                {
                    // Only the active view is redrawn.
                    this.ActiveViewHost.ViewControl.Refresh();
                }
            }
        }
        #endregion
    }
}
